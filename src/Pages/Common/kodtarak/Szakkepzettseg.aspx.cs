/*
 * Maintains qualification records in SzeSzakkepzettseg on one page: a grid control lists them and
 * a detail panel edits the selected row. Each load opens a connection from the Catalog cookie,
 * builds one SqlDataSource for the list and one for the detail row, and hands both to the grid
 * control together with the panel and the postback flag. The save and cancel buttons are forwarded
 * to the grid control, and entering edit or new mode expands the details section. In popup mode
 * rows are selectable, only active records are listed, and the empty master page is used.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    public partial class Szakkepzettseg : Page
    {
        private SqlDataSource szakkepzetsegDS;
        private SqlDataSource szakkepzettsegReszlDS;
        private IErrorMasterP MyMasterPage;
        private SqlConnection con;
        private readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Read from the query string on each access, so PreInit and Page_Load see the same mode.
        /// </summary>
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }
        protected override void OnPreInit(EventArgs e)
        {
            // POPUP ablak nem ugyanazt a master pagelapot hasznalja mint a
            // sima bongeszeskor
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            // Called after the master page is set; base.OnPreInit raises the PreInit event, so its
            // handlers still run.
            base.OnPreInit(e);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Adatbazis kapcsolat letrehozasa
            con = Log.Get_Connection((string)Request.Cookies["Catalog"].Value);
            MyMasterPage = ((IErrorMasterP)Page.Master);
            if (POPUP == "1")
            {
                // Popup use makes rows selectable, while the normal page sets the menu caption
                // instead.
                SzakkepzettsegSzGC.Kivalaszthato = true;
            }
            else
            {
                HtmlGenericControl menunameholder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                menunameholder.InnerText = "Törzsadatok/Szakképzettség";
            }

            #region Forrasok beallitasa
            StringBuilder query = new StringBuilder();
            query.Append(@"SELECT ID,Megnevezes,Aktiv");
            query.Append(" FROM SzeSzakkepzettseg");
            // Only the WHERE part differs between modes. For example, popup mode gives "SELECT
            // ID,Megnevezes,Aktiv FROM SzeSzakkepzettseg WHERE Aktiv = 1 ORDER BY Megnevezes",
            // while the normal page uses WHERE 1 = 1.
            if (POPUP == "1")
            {
                query.Append(" WHERE Aktiv = 1 ORDER BY Megnevezes");
            }
            else
            {
                query.Append(" WHERE 1 = 1 ORDER BY Megnevezes");
            }
            szakkepzetsegDS = new SqlDataSource();
            szakkepzetsegDS.SelectCommand = query.ToString();
            szakkepzetsegDS.ConnectionString = con.ConnectionString;


            // The detail source covers all rows, active or not, in both modes.
            StringBuilder egyQuery = new StringBuilder();
            egyQuery.Append(@"SELECT ID,Megnevezes,Aktiv");
            egyQuery.Append(" FROM SzeSzakkepzettseg");
            egyQuery.Append(" WHERE 1 = 1 ORDER BY Megnevezes");
            szakkepzettsegReszlDS = new SqlDataSource();
            szakkepzettsegReszlDS.SelectCommand = egyQuery.ToString();
            // Holds a comma-separated list of table name, key column and edited fields, not an SQL
            // statement.
            szakkepzettsegReszlDS.UpdateCommand = "SzeSzakkepzettseg,ID,Megnevezes,Aktiv";
            szakkepzettsegReszlDS.ConnectionString = con.ConnectionString;
            #endregion

            // Called on every load, including postbacks, with IsPostBack passed in. The same
            // details panel is given for both panel arguments.
            SzakkepzettsegSzGC.InitSzukitoControl(SzakkepzettsegAdatokPanel, SzakkepzettsegAdatokPanel, "ID", "Megnevezes", szakkepzetsegDS, szakkepzettsegReszlDS, 101111, IsPostBack, null, false);

            // Edit and new modes share one handler, since both only need the details section
            // expanded.
            this.SzakkepzettsegSzGC.Edit_Mode_Event += new Pages.UserControls.SzukitoGridControl.Sajat_Delegate(this.SzukitoGC_Edit_Mode_Event);
            this.SzakkepzettsegSzGC.New_Item_Event += new Pages.UserControls.SzukitoGridControl.Sajat_Delegate(this.SzukitoGC_Edit_Mode_Event);

            this.SzukitoButtonsControl1.BtnSave_Click += new EventHandler(this.OnSave);
            this.SzukitoButtonsControl1.BtnCancel_Click += new EventHandler(this.OnCancel);


        }

        private void OnSave(object sender, EventArgs e)
        {
            // Only validators in the UgyfelAlapAdatok group are checked; on failure nothing is
            // forwarded to the grid control.
            Page.Validate("UgyfelAlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            // The grid control performs the save; its handler is called directly, so both
            // arguments are null.
            SzakkepzettsegSzGC.SaveButton_Click(null, null);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel is forwarded unchanged to the grid control.
            SzakkepzettsegSzGC.CancelButton_Click(null, null);
        }


        private void SzukitoGC_Edit_Mode_Event()
        {
            // Both the server Collapsed flag and the extender's client state are set to expanded,
            // keeping the two in step.
            this.AlapadatokColPanExt.Collapsed = false;
            this.AlapadatokColPanExt.ClientState = "false";
        }
    }
}
