/*
 * Shows and edits the rows of the aspnet_DataBases table through the DataBasesSzGC grid control,
 * which this page only sets up and forwards button clicks to. Page_Load builds two SqlDataSource
 * objects on the SynoroMain connection, one for the list with the expiry date as text and one with
 * the raw columns, and hands both to InitSzukitoControl together with the list and detail panels.
 * Save is forwarded only after the AlapAdatok validation group passes. Delete is forwarded only
 * when no aspnet_UsersInDataBases row refers to the selected database.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using synoro.Class;

namespace synoro.Admin
{
    public partial class aspnet_DataBases : System.Web.UI.Page
	{
        readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Read from the query string on every access; only the value "1" switches the page into
        /// popup mode.
        /// </summary>
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }

        /// <summary>
        /// The master page can only be swapped during PreInit, so POPUP=1 selects the empty master
        /// before the base call runs.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {  //Iframeben a POPUPolandó page-ken használjuk
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }

        SqlDataSource DataBasesDS;
        SqlDataSource DataBasesReszDS;
        IErrorMasterP MyMasterPage;
        SqlConnection con;

        protected void Page_Load(object sender, EventArgs e)
        {
            string connstring = ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString;
            con = new SqlConnection(connstring);

            // Whichever master page is in use must implement IErrorMasterP, or this cast throws.
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            if (POPUP == "1")
            {
                DataBasesSzGC.Kivalaszthato = true;
            }
            else
            {
                var menualcim = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
                menualcim.InnerText = "Admin/DataBases";
            }

            #region  DataBases
            DataBasesDS = new SqlDataSource();
            // Style 102 renders Lejar as yyyy.mm.dd, exactly the ten characters nvarchar(10)
            // holds, and ISNULL shows a missing date as an empty string.
            DataBasesDS.SelectCommand = "SELECT DataBasesID,DataBaseName,Catalog,ISNULL(convert(nvarchar(10),Lejar,102),'') AS LejarS,ChangePasswd";
            DataBasesDS.SelectCommand += " FROM aspnet_DataBases WHERE 1=1 ORDER BY Catalog";
            DataBasesDS.ConnectionString = con.ConnectionString;

            DataBasesReszDS = new SqlDataSource();
            DataBasesReszDS.SelectCommand = "SELECT DataBasesID,DataBaseName,Catalog,Lejar,ChangePasswd FROM aspnet_DataBases WHERE 1=1 ORDER BY Catalog";
            // This holds the table name followed by column names as a comma-separated list rather
            // than an SQL statement, and it reaches InitSzukitoControl along with the data source.
            DataBasesReszDS.UpdateCommand = "aspnet_DataBases,DataBasesID,DataBaseName,Catalog,Lejar,ChangePasswd";
            DataBasesReszDS.ConnectionString = con.ConnectionString;

            DataBasesSzGC.InitSzukitoControl(DataBasesPanel, DataBasesReszletesPanel, "DataBasesID", "Catalog", DataBasesDS, DataBasesReszDS, PageFunkcio.Admin_aspnet_DataBases, IsPostBack, null, false);

            // Event subscriptions are not kept across postbacks, so they are attached on every
            // load; without this a button click would reach none of the handlers below.
            DataBasesSzukButCont.BtnSave_Click += OnSave;
            DataBasesSzukButCont.BtnCancel_Click += OnCancel;
            DataBasesSzukButCont.BtnDelete_Click += DatabasesDeletButton_Click;
            #endregion         
        }
        private void DatabasesDeletButton_Click(object sender, EventArgs e)
        {
            // The key comes from a session entry named after DataBasesSzGC and the Iframe query
            // value; a missing entry converts to 0.
            int myIndex = Convert.ToInt32(Session["DataBasesSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"]);
            // The delete is forwarded only when the count of user links for this key is 0;
            // otherwise the master page shows the error instead.
            if (DataBaseFuncClass.NumOfOccurence("aspnet_UsersInDataBases", string.Format("DataBaseID={0}", myIndex), con) == 0)
            {
                DataBasesSzGC.DeleteButton_Click(null, null);
            }
            else
            {
                MyMasterPage.SetErrorMessage("First delete all users from this database!");
            }
        }
        private void OnCancel(Object sender, System.EventArgs e)
        {
            DataBasesSzGC.CancelButton_Click(null, null);
        }
        private void OnSave(Object sender, System.EventArgs e)
        { 
            // Only controls in the AlapAdatok group are checked, and a failed check leaves the
            // grid control untouched.
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            DataBasesSzGC.SaveButton_Click(null, null);
        }
    }
}
