/*
 * Edits an existing CimKozterulet row or adds a new one through an InsertFormControl, and saves it
 * with Save_Main. The data object arrives from the select page through Session, keyed by the LOAD
 * query value. InsData_CimKozter gives the query pieces, the written columns and the blank-row
 * defaults. With POPUP "1", an empty master page is used, and save and cancel hide CimKozterPanel
 * instead of redirecting to ReturnURL.
 */
using synoro.Pages.UserControls.SzuroControl;
using synoro.Class;
using AjaxControlToolkit;
using System.Data;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace synoro.Pages.Common.kodtarak
{

        public class InsData_CimKozter : OsInsFormDatas
        {
            override public void Set_InsertString()
            {
                SIS = new SzukitoInsertString();

                SIS.select_string = "SELECT KozteruletID,KozteruletNev,Aktiv";
                SIS.from_string = "FROM CimKozterulet";
                SIS.where_string = "WHERE 1=1";
                SIS.orderby_string = "";

                // KozteruletID is left out, so only the name and the active flag are inserted or
                // updated.
                SIS.Insert_string = "KozteruletNev,Aktiv";
                SIS.table_string = "CimKozterulet";
                SIS.ID_string = "KozteruletID";
            }

            override public void Get_New_Row(ref DataRow ujsor)
            {
                // A new street name starts with key 0, an empty name and Aktiv true.
                ujsor["KozteruletID"] = 0;
                ujsor["KozteruletNev"] = "";
                ujsor["Aktiv"] = true;
            }

            override public void Init()
            {
                // Init rebuilds the SQL pieces on every call, including after the object is read
                // back from Session.
                Set_InsertString();
            }
        }

    public partial class CimKozter_Insert : System.Web.UI.Page
    {
        private string POPUP { get { return Request.QueryString["POPUP"]; } }

        protected void Page_PreInit(Object sender, EventArgs e)
        {
            // The master page file may only be set in PreInit, which is why popup mode is decided
            // here.
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Törzsadatok/Cím/Közterület";
            }
            // The control gets the detail panel on every request, before the first-load setup
            // below runs.
            CimKozterIFC.reszletesPanel = CimKozterReszletesPanel;

            if (IsPostBack == false)
            {
                String LoadString = Request.QueryString["LOAD"];
                // A missing LOAD key or session entry gives null here, and setting POPUP on the
                // next line then throws.
                CimKozterIFC.myAdatok = (InsData_CimKozter)Session[LoadString];
                CimKozterIFC.myAdatok.POPUP = POPUP;
                CimKozterIFC.myAdatok.Init();
                CimKozterIFC.Init();
            }

            // The handlers must be reattached on each request, because code-made subscriptions do
            // not survive a postback.
            CimKozterSzBC.BtnSave_Click += SaveButton_Click;
            CimKozterSzBC.BtnCancel_Click += CancelButton_Click;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(CimKozterIFC.myAdatok.ReturnURL);
            }
            else
            {
                // In popup mode the whole outer CimKozterPanel is hidden, not only the detail
                // panel.
                CimKozterPanel.Visible = false;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            //validalok
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            //ellenorzes, rogzitve van e mar?
            if (CimKozterIFC.myAdatok.EditID == 0)
            {
                SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
                // Only active rows count as duplicates: an inactive row named Fő utca does not
                // stop a new active Fő utca. The name is trimmed and its apostrophes are doubled
                // to fit the quoted literal.
                if (DataBaseFuncClass.NumOfOccurence("CimKozterulet", "Aktiv = 1 AND KozteruletNev='" + KozteruletNevTextBoxLabel.Text.Trim().Replace("'", "''") + "'", con) > 0)
                {
                    IErrorMasterP MyMasterPage = (IErrorMasterP)this.Page.Master;
                    MyMasterPage.SetErrorMessage("Már van ilyen rögzítve!");
                    return;
                }
            }

            // This runs only after both the validator group and, for new records, the duplicate
            // check have passed.
            CimKozterIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(CimKozterIFC.myAdatok.ReturnURL);
            }
            else
            {
                CimKozterPanel.Visible = false;
            }
        }

    }
}
