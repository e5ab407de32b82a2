/*
 * Serves a list-and-detail page over the CimOrszag table, either as a full page or, when the query
 * string has POPUP=1, as a popup on the empty master that lists only rows with Aktiv=1. OnPreInit
 * sets the master. Page_Load builds a list SqlDataSource, filtered in popup mode, and an
 * unfiltered detail source carrying the table and column list. It passes both with the panels to
 * OrszagSzGC and wires the save and cancel buttons. A save here is gated only by the AlapAdatok
 * validation group.
 */
using synoro.Class;
using synoro.Pages.UserControls;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Common.kodtarak
{
    public partial class CimOrszag : System.Web.UI.Page
    {
        readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Null without the parameter, which means full mode.
        /// </summary>
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }

        SqlDataSource OrszagDS;
        SqlDataSource OrszagreszlDS;

        IErrorMasterP MyMasterPage;
        SqlConnection con;

        /// <summary>
        /// Changing the master page is allowed only up to PreInit, hence the override.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            //jogosultsag a szerkesztesre
            if (User.IsInRole("Admin"))
            {
                // Only Admin users get these set to true.
                OrszagSzGC.VanUjGomb = true;
                OrszagSzGC.Szerkesztheto = true;
            }
            //jogosultsag a szerkesztesre

            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Requires the active master, in either mode, to implement IErrorMasterP.
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            //ha altalanos, nem pedig popup
            if (POPUP == "1")
            {
                OrszagSzGC.Kivalaszthato = true;
            }
            else
            {
                // Only the default master, used outside popup mode, carries MenuNameHolder.
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Törzsadatok/Cím/Ország";
            }
            //ha altalanos, nem pedig popup vege

            
            //***************************************

            StringBuilder SelectSb = new StringBuilder();
            SelectSb.Append(@"SELECT OrszagID,/*OrszagKod,*/OrszagNev,Aktiv");
            SelectSb.Append(@" FROM CimOrszag");
            if (POPUP=="1")
            {
                SelectSb.Append(@" WHERE Aktiv=1");
            }
            else
            {
                // WHERE 1=1 keeps the query shape equal in both branches, so ORDER BY appends the
                // same way.
                SelectSb.Append(@" WHERE 1=1");
            }
            SelectSb.Append(@" ORDER BY OrszagNev");

            OrszagDS = new SqlDataSource();
            OrszagDS.SelectCommand = SelectSb.ToString();
            OrszagDS.ConnectionString = con.ConnectionString;

            //***************************************

            SelectSb = new StringBuilder();

            // The detail query never filters on Aktiv, so inactive countries remain available
            // here.
            SelectSb.Append(@"SELECT OrszagID/*,OrszagKod*/,OrszagNev,Aktiv");
            SelectSb.Append(@" FROM CimOrszag");
            SelectSb.Append(@" WHERE 1=1");
            SelectSb.Append(@" ORDER BY OrszagNev");

            StringBuilder UpdateSb = new StringBuilder();
            // A table name followed by column names rather than SQL; OrszagSzGC receives it
            // through UpdateCommand.
            UpdateSb.Append(@"CimOrszag,OrszagID,OrszagNev,Aktiv");

            OrszagreszlDS = new SqlDataSource();
            OrszagreszlDS.SelectCommand = SelectSb.ToString();
            OrszagreszlDS.UpdateCommand = UpdateSb.ToString();
            OrszagreszlDS.ConnectionString = con.ConnectionString;

            //****************************************
            //belecsavarom a gridcontrolba
            OrszagSzGC.InitSzukitoControl(OrszagPanel, OrszagReszletesPanel, "OrszagID", "OrszagNev", OrszagDS, OrszagreszlDS, 101010, IsPostBack, null, false);

            // Re-attached on every request, because event subscriptions are not persisted between
            // postbacks.
            SzukitoButtonsControl1.BtnSave_Click += OnSave;
            SzukitoButtonsControl1.BtnCancel_Click += OnCancel;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            OrszagSzGC.CancelButton_Click(null, null);          
        }

        private void OnSave(object sender, EventArgs e)
        {
            //validalok
            Page.Validate("AlapAdatok");
            // Only validators in the AlapAdatok group are checked; on failure nothing is saved.
            if (!Page.IsValid)
            {
                return;
            }

            // Passes null sender and args into the grid control's own save handler.
            OrszagSzGC.SaveButton_Click(null, null);
        }
    }
}
