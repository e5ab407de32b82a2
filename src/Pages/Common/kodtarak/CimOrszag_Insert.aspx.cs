/*
 * Edit form for one country record. It reads an InsData_CimOrszag object from the session, using
 * the key given in the LOAD query parameter, and passes it to the insert form control. On save it
 * checks for an active duplicate name before calling Save_Main. When POPUP is "1", the page uses
 * the empty master page, skips the menu caption, and save and cancel hide the detail panel instead
 * of redirecting to the stored return URL.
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
    public partial class CimOrszag_Insert : Page
    {
        /// <summary>
        /// Read from the query string on each access, so PreInit, Load and both button handlers see
        /// the same mode within one request.
        /// </summary>
        private string POPUP { get { return Request.QueryString["POPUP"]; } }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // POPUP ablak nem ugyanazt a master pagelapot hasznalja mint a
            // sima bongeszeskor
            if (POPUP == "1")
            {
                // ASP.NET only accepts a master page change in PreInit or earlier, so the popup
                // switch cannot move to Page_Load.
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                // The caption lookup is done only outside popup mode, where the regular master
                // page is in use.
                HtmlGenericControl menunameholder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                menunameholder.InnerText = "Törzsadatok/Cím/Ország";
            }
            // Assigned on every request, not only the first, so the form control has its panel on
            // postbacks as well.
            CimOrszagIFC.reszletesPanel = OrszagReszletesPanel;
            if (!IsPostBack)
            {
                string indi = Request.QueryString["LOAD"] as string;
                // LOAD carries the session key written by the selection page's Edit_Event, and the
                // stored object brings EditID and ReturnURL with it. The object is loaded only on
                // the first request.
                CimOrszagIFC.myAdatok = (InsData_CimOrszag)Session[indi];
                CimOrszagIFC.myAdatok.POPUP = POPUP;
                CimOrszagIFC.myAdatok.Init();
                CimOrszagIFC.Init();
            }
            // Event subscriptions are not kept across postbacks, so both button handlers are
            // attached again on every load.
            CimOrszagSzBC.BtnSave_Click += new EventHandler(this.SaveButton_Click);
            CimOrszagSzBC.BtnCancel_Click += new EventHandler(this.CancelButton_Click);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // normal terben egy panelbe kell visszamenni, popupnal csak visszarejtjuk
            if (POPUP == "1")
            {
                OrszagReszletesPanel.Visible = false;
            }
            else
            {
                Response.Redirect(CimOrszagIFC.myAdatok.ReturnURL);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {

                return;
            }
            // EditID 0 marks a new record (the selection page's New_Event passes 0). Only new
            // records get the duplicate check; edits of existing rows skip it.
            if (CimOrszagIFC.myAdatok.EditID == 0) // ha ujat akarunk berakni, ellenorizni kell, hogy nem e letezik egy ilyen
            {
                SqlConnection conn = Log.Get_Connection((string)Request.Cookies["Catalog"].Value);
                // The name is trimmed and its single quotes are doubled to keep it inside the SQL
                // literal, e.g. O'Neill becomes 'O''Neill'. A count above zero stops the save and
                // shows the message.
                if (DataBaseFuncClass.NumOfOccurence("CimOrszag", "Aktiv = 1 AND OrszagNev='" + OrszagNevTextBoxLabel.Text.Trim().Replace("'", "''") + "'", conn) > 0)
                {
                    ((IErrorMasterP)Page.Master).SetErrorMessage("Már van ilyen rögzítve!");
                    return;
                }
            }
            // Reached only after validation and, for new records, the duplicate check have passed.
            CimOrszagIFC.Save_Main();

            if (POPUP == "1")
            {
                OrszagReszletesPanel.Visible = false;
            }
            else
            {
                Response.Redirect(CimOrszagIFC.myAdatok.ReturnURL);
            }
        }
    }
}
