/*
 * Edits or creates a job-title record through a shared insert form control. The select page stores
 * a loader object in Session and passes its key in the LOAD query value; on first load this page
 * takes that loader, initialises it and hands it to the form. Saving calls Save_Main. Both save
 * and cancel then redirect to the loader's ReturnURL, or, when POPUP is "1", hide the details
 * panel instead.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkMunkakor_Insert : System.Web.UI.Page
    {

        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page can only be swapped this early in the page life cycle; popup mode
            // uses the empty master page.
            if (POPUP == "1")
                this.MasterPageFile = "~/EmptyMasterPage.master";

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés / Törzsadatok / Munkakörök";

            // Assigned on every request, because the control reference is not kept across
            // postbacks.
            EtkMunkakorIFC.reszletesPanel = EtkMunkakorReszletesAdatokPanel;
            if (!IsPostBack)
            {
                string loadKey = Request.QueryString["LOAD"];
                // Expects the select page to have stored a loader under this key beforehand.
                EtkMunkakorIFC.myAdatok = (InsData_EtkMunkakor)Session[loadKey];
                EtkMunkakorIFC.myAdatok.Init();
                EtkMunkakorIFC.Init();
            }

            // The button handlers are reattached on every load, since event subscriptions are not
            // persisted.
            EtkMunkakorSzBC.BtnSave_Click += new System.EventHandler(SaveButton_Click);
            EtkMunkakorSzBC.BtnCancel_Click += new System.EventHandler(CancelButton_Click);
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(EtkMunkakorIFC.myAdatok.ReturnURL);
                return;
            }

            EtkMunkakorReszletesAdatokPanel.Visible = false;
            return;
        }

        void SaveButton_Click(object sender, EventArgs e)
        {
            // The record is saved first; only then is the user redirected or the panel hidden.
            EtkMunkakorIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(EtkMunkakorIFC.myAdatok.ReturnURL);
                return;
            }

            EtkMunkakorReszletesAdatokPanel.Visible = false;
            return;
        }
    }
}
