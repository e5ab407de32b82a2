/*
 * Shows the Log table entries of one module through a narrowing grid control with a detail panel.
 * Each load opens a connection named by the Catalog cookie and styles the list panel by module. It
 * then builds a filtered list source and an unfiltered detail source and hands both to
 * LogViewerSzGC, while the end button calls that control's cancel handler.
 */
using AjaxControlToolkit;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Naplo
{
    public partial class LogViewer : System.Web.UI.Page
    {
        /// <summary>
        /// Read from the query string on every access; null when the MODUL parameter is absent.
        /// </summary>
        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        private SqlDataSource LogViewerDS;
        private SqlDataSource LogViewerReszlDS;
        private Class.IErrorMasterP MyMasterPage;
        SqlConnection con;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Needs the Catalog cookie; if it is missing, the Value access throws before anything
            // else runs. Only this connection's connection string is used below.
            con = Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            if (MODUL == "5") LogViewerPanel.CssClass = "HSNYSzukGrid";
            if (MODUL == "6") LogViewerPanel.CssClass = "SzEtkCollPanel";
            
            MyMasterPage = (Class.IErrorMasterP)this.Page.Master;
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Naplózás/Naplózás megtekintése";
                      
            int modulId;
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ID,MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito,");
            sb.Append("(CASE EventType WHEN 0 THEN 'Javítás' WHEN 1 THEN 'Törlés' END) AS MuvNev");
            sb.Append(" FROM Log");
            // A parsable MODUL such as "5" gives "WHERE ModulID=5"; a missing or non-numeric one
            // gives "WHERE ModulID=NULL", which matches no rows when ANSI_NULLS is on.
            sb.Append(" WHERE ModulID=" + (int.TryParse(MODUL, out modulId) ? modulId.ToString() : "NULL"));
            sb.Append(" ORDER BY LogDate DESC");
            LogViewerDS = new SqlDataSource();
            LogViewerDS.SelectCommand = sb.ToString();
            LogViewerDS.ConnectionString = con.ConnectionString;

            sb = new StringBuilder();
            sb.Append("SELECT ID,MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito,");
            sb.Append("(CASE EventType WHEN 0 THEN 'Javítás' WHEN 1 THEN 'Törlés' END) AS MuvNev");
            sb.Append(" FROM Log");
            // The detail source has no module filter, unlike the list source above.
            sb.Append(" WHERE 1=1");
            sb.Append(" ORDER BY LogDate DESC");
            LogViewerReszlDS = new SqlDataSource();
            LogViewerReszlDS.SelectCommand = sb.ToString();
            // Holds the table name followed by column names, not an SQL statement.
            LogViewerReszlDS.UpdateCommand = "Log,ID,MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito";
            LogViewerReszlDS.ConnectionString = con.ConnectionString;

            // Called on every request, postbacks included, since both data sources are plain
            // fields rebuilt per request; IsPostBack is passed through to the control.
            LogViewerSzGC.InitSzukitoControl(LogViewerPanel, LogViewerReszletesPanel, "ID", "LogDate", LogViewerDS, LogViewerReszlDS, 9110, IsPostBack, null, false);        
        }

        protected void VegeButton_Click(object sender, EventArgs e)
        {
            LogViewerSzGC.CancelButton_Click(null, null);
        }        
    }
}
