/*
 * Admin page for listing and editing rows of the LogForms table. It follows the same flow as the
 * LogField page: on the first request it abandons the session, then builds list and detail
 * SqlDataSources for the catalog connection and initialises the SzukitoGridControl with them. It
 * also re-attaches the Save and Cancel handlers on every load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace synoro.Admin
{
    public class LogFormsData : System.Web.UI.Page
    {
        // **************  SqlDataSource változók **************
        SqlDataSource LogFormsDS;
        private SqlDataSource LogFormsReszlDS;

        synoro.Class.IErrorMasterP MyMasterPage;
        private SqlConnection con;

        protected Panel LogFormsPanel;
        protected synoro.Pages.UserControls.SzukitoGridControl LogFormsSzGC;
        protected Panel LogFormsReszletesPanel;
        protected synoro.Pages.UserControls.TextBoxLabel MenuIDTextBoxLabel;
        protected synoro.Pages.UserControls.TextBoxLabel FormCaptionTextBoxLabel;
        protected synoro.Pages.UserControls.TextBoxLabel RekordAzonositoTextBoxLabel;
        protected synoro.Pages.UserControls.CheckBoxDB ToLogCheckBoxDB;
        protected synoro.Pages.UserControls.SzukitoButtonsControl LogFormsSzukButCont;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs only on a fresh GET, so postbacks on this page keep their session data.
                Session.Abandon();
            }

            // The Catalog cookie must exist; reading Value on a missing cookie throws.
            con = Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;
            ((HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Admin/LogForms";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("SELECT ID,MenuID,FormCaption,ToLog,RekordAzonosito FROM LogForms");
            sb.Append(" WHERE 1=1");
            sb.Append(" ORDER BY MenuID");


            LogFormsDS                = new SqlDataSource();
            LogFormsDS.SelectCommand = sb.ToString();
            LogFormsDS.ConnectionString = con.ConnectionString;

            sb = new System.Text.StringBuilder();
            sb.Append("SELECT ID,MenuID,FormCaption,ToLog,RekordAzonosito FROM LogForms");
            sb.Append(" WHERE 1=1");
            sb.Append(" ORDER BY MenuID");

            LogFormsReszlDS                = new SqlDataSource();
            LogFormsReszlDS.SelectCommand   = sb.ToString();
            
            // Uses the same comma-separated form as the other grid pages: first the LogForms table
            // from the SELECT, then the column names. It is not SQL text.
            LogFormsReszlDS.UpdateCommand   = "LogForms,ID,MenuID,FormCaption,ToLog,RekordAzonosito";
            
            LogFormsReszlDS.ConnectionString = con.ConnectionString;

            // ID is the key column and FormCaption is the display column. IsPostBack lets the grid
            // tell a first load from a postback.
            LogFormsSzGC.InitSzukitoControl(LogFormsPanel, LogFormsReszletesPanel,
                                            "ID",
                                            "FormCaption",
                                            LogFormsDS, LogFormsReszlDS,
                                            9014, IsPostBack, null, false);
            // Subscriptions are lost after each request, so they are attached again here every
            // time.
            LogFormsSzukButCont.BtnSave_Click += new EventHandler(OnSave);
            LogFormsSzukButCont.BtnCancel_Click += new EventHandler(OnCancel);

        }
        /// <summary>
        /// Passes Cancel through to the grid with null arguments.
        /// </summary>
        private void OnCancel(Object sender, EventArgs e)
        {
            LogFormsSzGC.CancelButton_Click(null, null);
        }
        /// <summary>
        /// Passes Save through to the grid with null arguments.
        /// </summary>
        private void OnSave(Object sender, EventArgs e)
        {
            LogFormsSzGC.SaveButton_Click(null, null);
        }
    }
}
