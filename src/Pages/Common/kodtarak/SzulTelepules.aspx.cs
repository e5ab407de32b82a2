/*
 * Combined grid and detail page for birth towns. Each load opens a connection from the Catalog
 * cookie and builds two SqlDataSources. The list source shows only active rows in popup mode. The
 * detail source covers every row and carries a table-and-column string as its UpdateCommand. Both
 * go to the grid control together with the page's panels. Save validates the input and rejects a
 * name that another row already uses before delegating to the grid control; cancel is delegated
 * directly. InsData_SzulTelepules defines the query parts and default values for a new row on the
 * insert form.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Common.kodtarak
{
    public partial class SzulTelepules : System.Web.UI.Page
    {
        readonly string PARAM_POPUP = "POPUP";

        private string POPUP
        {
            get { return Request.QueryString[PARAM_POPUP]; }
        }

        private SqlDataSource TelepulesDS, TelepulesreszlDS;
        private IErrorMasterP MyMasterPage;
        private SqlConnection con;

        /// <summary>
        /// The master page is switched before base.OnPreInit runs, because the framework accepts
        /// the change no later than PreInit.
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
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)Page.Master;
            if (POPUP == "1")
            {
                // In popup mode the grid rows can be picked; otherwise the menu caption is set
                // instead.
                TelepulesSzGC.Kivalaszthato = true;
            }
            else
            {
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Törzsadatok/Személy/Születési település";
            }

            StringBuilder sb1 = new StringBuilder();
            sb1.Append("SELECT TelepulesID,TelepulesNev,Kerulet,T.Aktiv ");
            sb1.Append(" FROM SzeSzulTelepules T");
            // Popup lists offer only active towns; the full page lists inactive ones too.
            if (POPUP == "1")
            {
                sb1.Append(" WHERE T.Aktiv=1");
            }
            else
            {
                sb1.Append(" WHERE 1=1");
            }
            sb1.Append(" ORDER BY TelepulesNev");

            TelepulesDS = new SqlDataSource();
            TelepulesDS.SelectCommand = sb1.ToString();
            TelepulesDS.ConnectionString = con.ConnectionString;

            StringBuilder sb2 = new StringBuilder();
            sb2.Append("SELECT TelepulesID,TelepulesNev,Kerulet,T.Aktiv ");
            sb2.Append(" FROM SzeSzulTelepules T");
            sb2.Append(" WHERE 1=1");
            sb2.Append(" ORDER BY TelepulesNev");


            StringBuilder sb3 = new StringBuilder();
            // Not SQL: it lists the table name, the key column and then the editable columns,
            // comma-separated, and reaches the grid control through UpdateCommand.
            sb3.Append("SzeSzulTelepules,TelepulesID,TelepulesNev,Kerulet,Aktiv");


            TelepulesreszlDS = new SqlDataSource();
            TelepulesreszlDS.SelectCommand = sb2.ToString();
            TelepulesreszlDS.UpdateCommand = sb3.ToString();
            TelepulesreszlDS.ConnectionString = con.ConnectionString;

            // Rebuilt on every request, postbacks included; IsPostBack is passed so the control
            // itself can tell a first load from a postback.
            TelepulesSzGC.InitSzukitoControl(TelepulesPanel, TelepulesReszletesPanel, "TelepulesID", "TelepulesNev", TelepulesDS, TelepulesreszlDS, 101011, IsPostBack, null, true);

            // Attached again on each load, because subscriptions are lost between postbacks.
            SzukitoButtonsControl1.BtnSave_Click += OnSave;
            SzukitoButtonsControl1.BtnCancel_Click += OnCancel;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            TelepulesSzGC.CancelButton_Click(null, null);
        }

        private void OnSave(object sender, EventArgs e)
        {
            //validálás
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            // The name must be unique across all rows, active or not; the row being edited is
            // excluded through the index the grid control keeps in session under "TelepulesSzGC" +
            // Iframe + "InsUpgIndex" (for Iframe M1, "TelepulesSzGCM1InsUpgIndex").
            if (DataBaseFuncClass.NumOfOccurence("SzeSzulTelepules", "TelepulesNev='" + TelepulesNevTextBoxLabel.Text.Replace("'", "''") + "' and TelepulesID<>" + Session["TelepulesSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"].ToString(), con) > 0)
            {
                MyMasterPage.SetErrorMessage("Település ismétlődés!");
                return;
            }

            // The actual write is left to the grid control; this handler only guards it.
            TelepulesSzGC.SaveButton_Click(null, null);
        }
    }
    /// <summary>
    /// Insert-form data for a birth town: the query parts and defaults the insert form control uses
    /// for reading and writing SzeSzulTelepules.
    /// </summary>
    public class InsData_SzulTelepules : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            SIS.select_string = "SELECT TelepulesID,TelepulesNev,Kerulet,OrszagID,Aktiv ";
            SIS.from_string = "FROM SzeSzulTelepules";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            SIS.Insert_string = "TelepulesNev,Kerulet,OrszagID,Aktiv";
            SIS.table_string = "SzeSzulTelepules";
            SIS.ID_string = "TelepulesID";
        }
        /// <summary>
        /// Default values for a new row: key 0, empty name and district, OrszagID 1, active.
        /// </summary>
        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            ujsor["TelepulesID"] = 0;
            ujsor["TelepulesNev"] = "";
            ujsor["Kerulet"] = "";
            ujsor["OrszagID"] = 1;
            ujsor["Aktiv"] = true;
        }
        /// <summary>
        /// Only rebuilds the insert string, so it can run more than once; both the select and
        /// insert pages call it.
        /// </summary>
        public override void Init()
        {
            Set_InsertString();
        }
    }
}
