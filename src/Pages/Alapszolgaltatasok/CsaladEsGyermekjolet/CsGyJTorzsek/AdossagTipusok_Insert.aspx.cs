/*
 * Edits one debt-type record in an InsertFormControl, or creates one. It takes the form's data
 * object from the session entry named by LOAD on the first GET. It wires Save and Cancel on every
 * request. When finished in normal mode it clears the session and redirects to ReturnURL. In popup
 * mode (POPUP=1) it uses the empty master page and just hides the details panel.
 */
using AjaxControlToolkit;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class AdossagTipusok_Insert : Page
    {
        protected InsertFormControl AdossagTipusokIFC;
        protected Panel AdossagTipusokReszletesAdatokPanel;
        protected Panel AdatokPanel;
        protected Panel AlapadatokVezPanel;
        protected Label AlapadatokLabel;
        protected System.Web.UI.WebControls.Image AlapadatokImage;
        protected CollapsiblePanelExtender AlapadatokColPanExt;
        protected Panel AlapadatokPanel;
        protected TextBoxLabel TBLblNev;
        protected CheckBoxDB ChkBxAktiv;
        protected SzukitoButtonsControl AdossagTipusokSzBC;

        /// <summary>
        /// Popup mode needs the exact string "1"; null or any other value means the normal page
        /// flow.
        /// </summary>
        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        /// <summary>
        /// Swapping the master page is only allowed in PreInit. The popup branch returns before the
        /// session timeout is set.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
                return;
            }
            // The timeout is in minutes: 20 minutes of idleness.
            Session.Timeout = 20;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                HtmlGenericControl MenuNevLabel = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                // MODUL "3" gives the szolgálat breadcrumb and "4" the központ one. Anything else
                // leaves the label untouched.
                switch (MODUL)
                {
                    case "3":
                        MenuNevLabel.InnerText =
                            "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Adósság típusok";
                        break;
                    case "4":
                        MenuNevLabel.InnerText =
                            "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Adósság típusok";
                        break;
                }
            }
            // The panel reference is set on every request, before the form control's Init on the
            // first GET.
            AdossagTipusokIFC.reszletesPanel = AdossagTipusokReszletesAdatokPanel;
            if (!IsPostBack)
            {
                // The key comes from the Select page, which stored the object under it before
                // redirecting. A missing entry casts to null and makes the Init call throw.
                String DataVarName = Request.QueryString["LOAD"];
                AdossagTipusokIFC.myAdatok = (InsData_AdossagTipusok)Session[DataVarName];
                // Init only rebuilds SIS, so this repeat of Edit_Event's call is harmless.
                AdossagTipusokIFC.myAdatok.Init();
                AdossagTipusokIFC.Init();
            }
            // A new page object serves each request, so without re-attaching these, postback
            // clicks would not run the handlers.
            AdossagTipusokSzBC.BtnSave_Click += SaveButton_Click;
            AdossagTipusokSzBC.BtnCancel_Click += CancelButton_Click;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                // Clearing the session removes the LOAD entry too, before returning to ReturnURL.
                Session.RemoveAll();
                Response.Redirect(AdossagTipusokIFC.myAdatok.ReturnURL);
            }
            else
            {
                // Popup cancel neither redirects nor clears the session; it only hides the details
                // panel.
                AdossagTipusokReszletesAdatokPanel.Visible = false;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The name field's error display is enabled before the group validation runs.
            TBLblNev.Set_Show_Errors(true);
            this.Page.Validate("UgyfelAlapAdatok");
            // When the "UgyfelAlapAdatok" group fails, the method returns early, so Save_Main
            // never runs on invalid input.
            if (!this.Page.IsValid)
            {
                return;
            }
            AdossagTipusokIFC.Save_Main();
            if (POPUP != "1")
            {
                Session.RemoveAll();
                Response.Redirect(AdossagTipusokIFC.myAdatok.ReturnURL);
            }
            else
            {
                AdossagTipusokReszletesAdatokPanel.Visible = false;
            }
        }
    }
}
