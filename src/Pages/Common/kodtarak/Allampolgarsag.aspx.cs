/*
 * Maintains the Allampolgarsag list. It builds one data source for the list and one for the detail
 * view, then hands both, with their panels, to the grid control. In popup mode (POPUP=1) the page
 * uses the empty master, rows can be selected, and only rows with Aktiv=1 are listed. Otherwise
 * the page sets the menu caption and lists every row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using AjaxControlToolkit;
using System.Data.SqlClient;


namespace synoro.Pages.Common.kodtarak
{
    public partial class Allampolgarsag : System.Web.UI.Page
    {
        SqlDataSource AllampolgarsagDS, AllampolgarsagReszlDS;
        SqlConnection con;

        private readonly String PARAM_POPUP = "POPUP";
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }

        /// <summary>
        /// The master page can only be changed here, before it is applied to the page.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only users in the Admin role get the new button and editing.
            if (User.IsInRole("Admin"))
                AllampolgarsagSzGC.VanUjGomb = AllampolgarsagSzGC.Szerkesztheto = true;

            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);


            if (POPUP == "1")
            {
                AllampolgarsagSzGC.Kivalaszthato = true;
            }
            else
            {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Törzsadatok/Állampolgárság";
            }

            AllampolgarsagDS = new SqlDataSource();
            // In non-popup mode, "WHERE 1=1" keeps the query shape the same, so ORDER BY is always
            // appended after a WHERE clause.
            AllampolgarsagDS.SelectCommand = "SELECT ID,Megnevezes/*,AllampolgarsagKod*/,Aktiv FROM SzeAllampolgarsag";
            if (POPUP == "1")
                AllampolgarsagDS.SelectCommand += " WHERE Aktiv=1";
            else
                AllampolgarsagDS.SelectCommand += " WHERE 1=1";
            AllampolgarsagDS.SelectCommand += " ORDER BY Megnevezes";

            AllampolgarsagDS.ConnectionString = con.ConnectionString;

            AllampolgarsagReszlDS = new SqlDataSource();
            AllampolgarsagReszlDS.SelectCommand = 
                "SELECT ID,Megnevezes/*,AllampolgarsagKod*/,Aktiv FROM SzeAllampolgarsag WHERE 1=1 ORDER BY Megnevezes";
            // This holds a comma-separated list of table, key column and columns rather than an
            // SQL statement.
            AllampolgarsagReszlDS.UpdateCommand = "SzeAllampolgarsag,ID,Megnevezes,Aktiv";

            AllampolgarsagReszlDS.ConnectionString = con.ConnectionString;

            // IsPostBack is passed so that the control can tell the first load from a postback.
            AllampolgarsagSzGC.InitSzukitoControl(AllampolgarsagPanel, AllampolgarsagReszletesPanel, "ID", "Megnevezes", AllampolgarsagDS, AllampolgarsagReszlDS, 101110, IsPostBack);

            AllampolgarsagSzukButCont.BtnSave_Click += OnSave;
            AllampolgarsagSzukButCont.BtnCancel_Click += OnCancel;

        }

        private void OnCancel(Object sender, EventArgs e)
        {
            AllampolgarsagSzGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// The AlapAdatok validation group must pass before the grid control saves.
        /// </summary>
        private void OnSave(Object sender, EventArgs e)
        {
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            AllampolgarsagSzGC.SaveButton_Click(null, null);
        }
    }
}
