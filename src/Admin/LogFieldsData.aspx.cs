/*
 * Admin page for listing and editing rows of the LogField table. Page_Load resets the session on
 * the first request, builds a list data source and a detail data source on the catalog's
 * connection, and hands both to the SzukitoGridControl. It then wires the buttons control's Save
 * and Cancel events to the grid. Everything is rebuilt on every request, postbacks included,
 * because none of it is kept between requests.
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
    public class LogFieldsData : System.Web.UI.Page
    {
        // **************  SqlDataSource változók **************
        SqlDataSource LogFieldsDS;
        /// <summary>
        /// Detail-side data source; unlike LogFieldsDS it also carries an UpdateCommand.
        /// </summary>
        private SqlDataSource LogFieldsReszlDS;

        synoro.Class.IErrorMasterP MyMasterPage;
        private SqlConnection con;

        protected Panel LogFieldsPanel;
        protected synoro.Pages.UserControls.SzukitoGridControl LogFieldsSzGC;
        protected Panel LogFieldsReszletesPanel;
        protected synoro.Pages.UserControls.TextBoxLabel MenuIDTextBoxLabel;
        protected synoro.Pages.UserControls.TextBoxLabel TableNameTextBoxLabel;
        protected synoro.Pages.UserControls.TextBoxLabel FieldNameTextBoxLabel;
        protected synoro.Pages.UserControls.TextBoxLabel FieldCaptionTextBoxLabel;
        protected synoro.Pages.UserControls.TextBoxLabel FieldTypeTextBoxLabel;
        protected synoro.Pages.UserControls.CheckBoxDB ToLogCheckBoxDB;
        protected synoro.Pages.UserControls.SzukitoButtonsControl LogFieldsSzukButCont;


        /// <summary>
        /// Relies on a Catalog cookie; without it, reading Value throws.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Abandoning the session only on a fresh GET keeps session data across postbacks
                // on this page. Abandon itself takes effect at the end of the request.
                Session.Abandon();
            }

            con = Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Throws InvalidCastException if the master page does not implement IErrorMasterP.
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;
            ((HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Admin/LogFields";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("SELECT ID,MenuID,TableName,FieldName,FieldCaption,ToLog,FieldType FROM LogField");
            sb.Append(" WHERE 1=1");
            sb.Append(" ORDER BY MenuID,TableName,FieldName"); 


            LogFieldsDS                = new SqlDataSource();
            LogFieldsDS.SelectCommand = sb.ToString();
            LogFieldsDS.ConnectionString = con.ConnectionString;

            sb = new System.Text.StringBuilder();
            sb.Append("SELECT ID,MenuID,TableName,FieldName,FieldCaption,ToLog,FieldType FROM LogField");
            sb.Append(" WHERE 1=1");
            sb.Append(" ORDER BY MenuID,TableName,FieldName");

            LogFieldsReszlDS                = new SqlDataSource();
            LogFieldsReszlDS.SelectCommand    = sb.ToString();
            
            // Not an SQL statement. It holds the LogField table name from the SELECT followed by
            // the column names, comma separated, in the form given to InitSzukitoControl.
            LogFieldsReszlDS.UpdateCommand   = "LogField,ID,MenuID,TableName,FieldName,FieldCaption,ToLog,FieldType";
            
            LogFieldsReszlDS.ConnectionString = con.ConnectionString;

            // Receives IsPostBack so the grid can tell a first load from a postback. The key
            // column is ID and the display column is FieldName.
            LogFieldsSzGC.InitSzukitoControl(LogFieldsPanel, LogFieldsReszletesPanel,
                                            "ID",
                                            "FieldName",
                                            LogFieldsDS, LogFieldsReszlDS,
                                            9013, IsPostBack, null, false);
            
            // ASP.NET does not keep event subscriptions between requests, so these handlers are
            // attached again on every load.
            LogFieldsSzukButCont.BtnSave_Click += new EventHandler(OnSave);
            LogFieldsSzukButCont.BtnCancel_Click += new EventHandler(OnCancel);

        }
        /// <summary>
        /// Forwards the buttons control's Cancel to the grid, passing null sender and arguments.
        /// </summary>
        private void OnCancel(Object sender, EventArgs e)
        {
            LogFieldsSzGC.CancelButton_Click(null, null);
        }
        /// <summary>
        /// Forwards Save to the grid in the same way, passing null sender and arguments.
        /// </summary>
        private void OnSave(Object sender, EventArgs e)
        {
            LogFieldsSzGC.SaveButton_Click(null, null);
        }
    }
}
