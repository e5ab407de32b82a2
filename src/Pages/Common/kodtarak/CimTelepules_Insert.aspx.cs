/*
 * Edit form for one settlement record. On first load it fills the country drop-down from CimOrszag
 * and takes the InsData_CimTelepules object from the session key given in LOAD. On save, a new
 * record is refused if an active row already has the same name, postal code, district and country.
 * When POPUP is "1", the page uses the empty master page, skips the menu caption, and save and
 * cancel hide TelepulesPanel instead of redirecting to the stored return URL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.UserControls;

namespace synoro.Pages.Common.kodtarak
{
    public partial class CimTelepules_Insert : Page
    {
        private string POPUP { get { return Request.QueryString["POPUP"]; } }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // POPUP ablak nem ugyanazt a master pagelapot hasznalja mint a
            // sima bongeszeskor
            if (POPUP == "1")
            {
                // ASP.NET only accepts a master page change in PreInit or earlier.
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                HtmlGenericControl menunameholder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                menunameholder.InnerText = "Törzsadatok/Cím/Település";
            }
            // Assigned on every request so the form control keeps its detail panel on postbacks.
            CimTelepulesIFC.reszletesPanel = TelepulesReszletesPanel;
            if (!IsPostBack)
            {
                // Lists every country, active or not, ordered by name, with OrszagID as the value
                // column.
                SelectString CimOrszag = new SelectString("SELECT Orszagnev,OrszagID FROM cimorszag WHERE 1=1 ORDER BY Orszagnev", "OrszagID");
                OrszagDropDownDataBase.FillFromDataBase(CimOrszag, true, false);



                string indi = Request.QueryString["LOAD"] as string;
                // LOAD carries the session key written by the selection page's Edit_Event, which
                // holds EditID and ReturnURL.
                CimTelepulesIFC.myAdatok = (InsData_CimTelepules)Session[indi];
                CimTelepulesIFC.myAdatok.POPUP = POPUP;
                CimTelepulesIFC.myAdatok.Init();
                CimTelepulesIFC.Init();
            }

            // Event subscriptions are not kept across postbacks, so the handlers are attached
            // again on every load.
            CimTelSzBC.BtnSave_Click += new EventHandler(this.SaveButton_Click);
            CimTelSzBC.BtnCancel_Click += new EventHandler(this.CancelButton_Click);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // normal terben egy panelbe kell visszamenni, popupnal csak visszarejtjuk
            if (POPUP == "1")
            {
                // Popup mode hides TelepulesPanel, while the form control was given
                // TelepulesReszletesPanel.
                TelepulesPanel.Visible = false;
            }
            else
            {
                Response.Redirect(CimTelepulesIFC.myAdatok.ReturnURL);
            }
        }
        private void SaveButton_Click(object sender, EventArgs e)
        {
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {

                return;
            }
            // EditID 0 marks a new record; edits of existing rows skip the duplicate check.
            if (CimTelepulesIFC.myAdatok.EditID == 0) // ha ujat akarunk berakni, ellenorizni kell, hogy nem e letezik egy ilyen
            {
                SqlConnection conn = Log.Get_Connection((string)Request.Cookies["Catalog"].Value);
                // Counts as a duplicate only if an active row matches all four fields. For
                // example, the same name and postal code with a different district is accepted.
                // Text values are trimmed and have their quotes doubled; the selected country ID
                // is appended as it is.
                if (DataBaseFuncClass.NumOfOccurence("CimTelepules", "Aktiv=1 AND TelepulesNev='" + TelepulesNevTextBoxLabel.Text.Trim().Replace("'", "''") + "' AND IrSzam='" + IrszamTextBoxLabel.Text.Trim().Replace("'", "''") + "' AND  Kerulet='" + KeruletTextBoxLabel.Text.Trim().Replace("'", "''") + "' AND OrszagID=" + OrszagDropDownDataBase.SelectedValue, conn) > 0)
                {

                    ((IErrorMasterP)Page.Master).SetErrorMessage("Már van ilyen rögzítve!");
                    return;
                }
            }

            // Reached only after validation and, for new records, the duplicate check have passed.
            CimTelepulesIFC.Save_Main();

            if (POPUP == "1")
            {
                TelepulesPanel.Visible = false;
            }
            else
            {
                // Outside popup mode, returns to the URL stored by the selection page.
                Response.Redirect(CimTelepulesIFC.myAdatok.ReturnURL);
            }
        }
    }
}
