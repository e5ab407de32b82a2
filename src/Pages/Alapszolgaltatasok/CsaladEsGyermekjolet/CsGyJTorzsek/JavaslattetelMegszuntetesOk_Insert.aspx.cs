/*
 * Code-behind of the edit form for one termination-reason record, shown as a full page or, when
 * POPUP is 1, on an empty master page. The first load fetches from session the
 * InsData_JavaslattetelMegszuntetesOk that the Select page stored under the LOAD key, and
 * initialises it and then the form control. Save validates the UgyfelAlapAdatok group, calls
 * Save_Main, then leaves through ReturnURL or hides the detail panel. Cancel does the same without
 * saving.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class JavaslattetelMegszuntetesOk_Insert : System.Web.UI.Page
    {
        private String POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }

        private String MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // MasterPageFile may only be changed during PreInit, which is why the popup check
            // happens here.
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The breadcrumb is written only outside popup mode, and only for MODUL 3 or 4.
            if (POPUP != "1")
            {
                var myMenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3":
                        myMenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Javaslattétel hatósági intézkedésre és eredménye/Megszüntetés oka";
                        break;
                    case "4":
                        myMenuNameHolder.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Javaslattétel hatósági intézkedésre és eredménye/Megszüntetés oka";
                        break;
                }
            }

            // Assigned on every request, since the control is recreated for each request and the
            // shown code does not restore this reference.
            JavaslattetelMegszuntetesOkIFC.reszletesPanel = JavMegszuntOkaReszletesAdatokPanel;

            if (!IsPostBack)
            {
                String LOAD = Request.QueryString["LOAD"];

                // A missing or expired session entry gives null here, and the following Init then
                // throws.
                JavaslattetelMegszuntetesOkIFC.myAdatok = (InsData_JavaslattetelMegszuntetesOk)Session[LOAD];
                // Runs before the control's Init so that SIS is already built on the data object.
                JavaslattetelMegszuntetesOkIFC.myAdatok.Init();
                JavaslattetelMegszuntetesOkIFC.Init();
            }

            // Click handlers must be attached on each request to receive postback events.
            JavaslattetelMegszuntetesOkSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            JavaslattetelMegszuntetesOkSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(JavaslattetelMegszuntetesOkIFC.myAdatok.ReturnURL);
            }
            else
            {
                JavMegszuntOkaReszletesAdatokPanel.Visible = false;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // An invalid group stops here, before Save_Main, and the user stays on the form.
            Page.Validate("UgyfelAlapAdatok");

            //Hiba, nem mehet tovabb a lekeres
            if (!Page.IsValid)
            {
                return;
            }

            JavaslattetelMegszuntetesOkIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(JavaslattetelMegszuntetesOkIFC.myAdatok.ReturnURL);
            }
            else
            {
                JavMegszuntOkaReszletesAdatokPanel.Visible = false;
            }
        }
    }
}
