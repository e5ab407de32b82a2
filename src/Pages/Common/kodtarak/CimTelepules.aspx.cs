/*
 * Drives an admin page for settlements that shows a list and a detail editor, both managed by the
 * TelepulesSzGC control. On every load it builds two SqlDataSources on the connection picked from
 * the Catalog cookie: a list query, which in popup mode shows only active rows, and a detail query
 * joined to the country table. Both sources are handed to TelepulesSzGC. On save, the page runs
 * the AlapAdatok validators, rejects a postal code and name pair already used by another row, and
 * only then lets the control save.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Common.kodtarak
{

    public partial class CimTelepules : Page
    {
        private SqlDataSource TelepulesDS;
        private SqlDataSource TelepulesreszlDS;
        private IErrorMasterP MyMasterPage;
        private SqlConnection con;
        /// <summary>
        /// Read from the query string on each access; the value "1" means popup mode, and any other
        /// value or none means normal browsing.
        /// </summary>
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }
        private readonly string PARAM_POPUP = "POPUP";
        protected override void OnPreInit(EventArgs e)
        {
            // POPUP ablak nem ugyanazt a master pagelapot hasznalja mint a
            // sima bongeszeskor
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (User.IsInRole("Admin"))
            {
                // Only the Admin role gets the new button and editing; other users see the data
                // read-only.
                TelepulesSzGC.VanUjGomb = TelepulesSzGC.Szerkesztheto = true;
            }

            // The connection is chosen per request from the Catalog cookie, so the page needs that
            // cookie to be present.
            con = Log.Get_Connection((string)Request.Cookies["Catalog"].Value);
            MyMasterPage = ((IErrorMasterP)Page.Master);
            if (POPUP == "1")
            {
                TelepulesSzGC.Kivalaszthato = true;
            }
            else
            {
                // Looked up only outside popup mode, since popups use the empty master page.
                HtmlGenericControl menunameholder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                menunameholder.InnerText = "Törzsadatok/Település";
            }

            StringBuilder cs = new StringBuilder();
            cs.Append("SELECT TelepulesID,TelepulesNev,IrSzam,Kerulet,T.OrszagID,hasznalt/*,O.Orszagnev*/,T.Aktiv ");
            cs.Append(" FROM CimTelepules T");
            cs.Append(@"/* LEFT OUTER JOIN cimorszag O on (O.OrszagID = T.OrszagID)*/");
            if (POPUP == "1")
            {
                // Popup selection offers only active settlements, while the normal list shows all
                // of them; "1=1" keeps the WHERE clause in both branches.
                cs.Append(" WHERE T.Aktiv=1");
            }
            else
            {
                cs.Append(" WHERE 1=1");
            }
            cs.Append(" ORDER BY TelepulesNev");
            TelepulesDS = new System.Web.UI.WebControls.SqlDataSource();
            TelepulesDS.SelectCommand = cs.ToString();
            TelepulesDS.ConnectionString = con.ConnectionString;

            StringBuilder cs2 = new StringBuilder();
            cs2.Append("SELECT TelepulesID,TelepulesNev,IrSzam,Kerulet,T.OrszagID,O.Orszagnev,T.Aktiv ");
            cs2.Append(" FROM CimTelepules T");
            cs2.Append(" LEFT OUTER JOIN cimorszag O on (O.OrszagID = T.OrszagID)");
            cs2.Append(" WHERE 1=1");
            cs2.Append(" ORDER BY TelepulesNev");

            StringBuilder csUp = new StringBuilder();
            // Holds a table name followed by column names, not an SQL statement; how it is used is
            // left to TelepulesSzGC.
            csUp.Append("CimTelepules,TelepulesID,TelepulesNev,IrSzam,Kerulet,OrszagID,Aktiv");
            TelepulesreszlDS = new System.Web.UI.WebControls.SqlDataSource();
            TelepulesreszlDS.SelectCommand = cs2.ToString();
            TelepulesreszlDS.UpdateCommand = csUp.ToString();
            TelepulesreszlDS.ConnectionString = con.ConnectionString;

            // Runs on every request, postbacks included, so the control is rebuilt each time and
            // gets IsPostBack to decide what to reload.
            TelepulesSzGC.InitSzukitoControl(TelepulesPanel, TelepulesReszletesPanel, "TelepulesID", "TelepulesNev", TelepulesDS, TelepulesreszlDS, 101011, IsPostBack, null, true);

            // Handlers are attached again on each load because event subscriptions do not survive
            // between requests.
            SzukitoButtonsControl1.BtnSave_Click += new EventHandler(this.OnSave);
            SzukitoButtonsControl1.BtnCancel_Click += new EventHandler(this.OnCancel);

            if (!IsPostBack)
            {
                // The country list is filled only on the first load; postbacks rely on the
                // dropdown keeping its items.
                SelectString CimOrszag = new SelectString("SELECT Orszagnev,OrszagID FROM cimorszag WHERE 1=1 ORDER BY Orszagnev", "OrszagID");
                OrszagDropDownDataBase.FillFromDataBase(CimOrszag, true, false);
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            TelepulesSzGC.CancelButton_Click(null, null);
        }

        private void OnSave(object sender, EventArgs e)
        {
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {

                return;
            }
            // Counts other rows with the same postal code and name, with single quotes doubled for
            // the SQL literals. The current ID comes from a session key built from the Iframe
            // query value, for example Iframe "2" gives "TelepulesSzGC2InsUpgIndex". Excluding
            // that ID lets an unchanged record be saved again.
            int kod = DataBaseFuncClass.NumOfOccurence("CimTelepules",
                "IrSzam='" + IrszamTextBoxLabel.Text.Replace("'", "''") + "' and TelepulesNev='"
                + TelepulesNevTextBoxLabel.Text.Replace("'", "''") + "' and TelepulesID<>"
                + Session["TelepulesSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"].ToString(), con);
            if (kod > 0)
            {
                // The duplicate is reported through the master page, and nothing is saved.
                MyMasterPage.SetErrorMessage("Település ismétlődés!");
                return;
            }            
            TelepulesSzGC.SaveButton_Click(null, null);
        }
    }
}
