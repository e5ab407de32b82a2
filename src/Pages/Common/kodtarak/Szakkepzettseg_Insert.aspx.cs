/*
 * Edit form for one qualification record, plus the grid definition that the qualification list
 * page uses. On first load the page takes an InsData_Szakkepzettseg object from session, under the
 * key named by the LOAD query value, and hands it to the insert form control. Save validates the
 * "AlapAdatok" group and, for new records only, refuses a name that an active row already has.
 * After saving it redirects to the object's ReturnURL, or in popup mode hides the detail panel.
 * SelData_Szakkepzettseg builds its columns and query parts in its constructor; paging and the
 * insert URL are set only when Init is called.
 */
using System;
using System.Data.SqlClient;
using synoro.Class;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace synoro.Pages.Common.kodtarak
{
    public partial class Szakkepzettseg_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// A value of "1" means popup mode: the page uses the empty master page, shows no menu
        /// caption, and cancel or save hide the panel instead of redirecting.
        /// </summary>
        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                // The master page can only be switched in PreInit; changing it later in the page
                // lifecycle throws.
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Törzsadatok/Személy/Szakképzettség";
            }
            // Assigned on every request, postbacks included, so the form control has its panel
            // before any button handler runs.
            SzakkepzettsegIFC.reszletesPanel = SzakkepzettsegReszletesPanel;
            if (!IsPostBack)
            {
                //Paraméterek betöltése
                String LOAD = Request.QueryString["LOAD"];
                // If LOAD is absent or the session entry has expired, myAdatok stays null and form
                // initialisation is skipped.
                SzakkepzettsegIFC.myAdatok = (InsData_Szakkepzettseg)Session[LOAD];

                if (SzakkepzettsegIFC.myAdatok != null)
                {
                    SzakkepzettsegIFC.Init();
                }
            }
            // Event subscriptions do not survive a postback, so the button handlers are attached
            // again on every load.
            SzakkepzettsegSzBC.BtnSave_Click += SaveButton_Click;
            SzakkepzettsegSzBC.BtnCancel_Click += CancelButton_Click;
        }
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(SzakkepzettsegIFC.myAdatok.ReturnURL);
            }
            else
            {
                SzakkepzettsegReszletesPanel.Visible = false;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            //validálás
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            // Only new records (EditID 0) get the duplicate check; edits of an existing record are
            // saved without it.
            if (SzakkepzettsegIFC.myAdatok.EditID == 0)
            {
                SqlConnection con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
                // Counts active rows with the same trimmed name, with quotes doubled for the SQL
                // literal (O'Neil becomes O''Neil); any count above zero stops the save with an
                // error.
                if (DataBaseFuncClass.NumOfOccurence("SzeSzakkepzettseg", "Aktiv = 1 AND Megnevezes='" + TBLblMegnevezes.Text.Trim().Replace("'", "''") + "'", con) > 0)
                {
                    ((IErrorMasterP)this.Page.Master).SetErrorMessage("Már van ilyen rögzítve!");
                    return;
                }
            }
            //mentés
            SzakkepzettsegIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(SzakkepzettsegIFC.myAdatok.ReturnURL);
            }
            else
            {
                SzakkepzettsegReszletesPanel.Visible = false;
            }
        }
    }
    /// <summary>
    /// Query and column definition for the qualification grid; its default filter shows only active
    /// rows.
    /// </summary>
    public class SelData_Szakkepzettseg : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("Megnevezes", "Szakképzettség", 350, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }
        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            SSS.select_string = "SELECT ID,Megnevezes,Aktiv";

            SSS.from_string = "FROM SzeSzakkepzettseg";

            // The list page replaces this with "WHERE 1=1" so inactive rows appear too, and then
            // narrows through its checkbox filter.
            SSS.where_string = "WHERE Aktiv = 1";

            SSS.orderby_string = "ORDER BY Megnevezes";
        }
        public override void Init()
        {
            // Must name the same key column that the select string returns (ID).
            MainIndex = "ID";
            orderNev = "";

            RowPerPage = 10;
            PagerPage = 1;
            InsertURL = "~/Pages/Common/kodtarak/Szakkepzettseg_Insert.aspx";
        }
        /// <summary>
        /// Builds only the columns and query parts; callers must still call Init for paging and the
        /// insert URL.
        /// </summary>
        public SelData_Szakkepzettseg()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }
    }

}
