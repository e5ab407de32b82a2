/*
 * Opens a single Log entry in the insert-form control. InsData_LogViewer describes the Log table's
 * query, insertable columns and key for that control. The page picks its style and header from
 * MODUL and takes the prepared InsData_LogViewer from the session under the key given in LOAD.
 * With POPUP=1 it switches to an empty master page, and the end button hides the panel instead of
 * redirecting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Data;
using AjaxControlToolkit;

namespace synoro.Pages.Naplo
{
    public class InsData_LogViewer : Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            // Rebuilt on each call, so repeated Init calls replace the strings rather than extend
            // them.
            SIS = new Class.SzukitoInsertString();


            SIS.select_string = "SELECT ID,MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito,";
            SIS.select_string += "(CASE EventType WHEN 0 THEN 'Javítás' WHEN 1 THEN 'Törlés' END) AS MuvNev";
            SIS.from_string = "FROM Log";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // ID is left out of the insert column list; the key column is given separately as
            // ID_string.
            SIS.Insert_string = "MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito";
            SIS.table_string = "Log";
            SIS.ID_string = "ID";
        }
        public override void Get_New_Row(ref DataRow ujsor) { }
        public override void Init()
        {
            Set_InsertString();
        }
    }

    public partial class LogViewer_Insert : System.Web.UI.Page
    {        
        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                // MasterPageFile can only be changed in PreInit or earlier, which is why this is
                // not done in Page_Load.
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }  

        protected void Page_Load(object sender, EventArgs e)
        {
            string fejlec="";
            switch (MODUL)
            {
                case "3":
                    LogViewerReszletesAdatokPanel.CssClass = "CsGyJSzukGrid";
                    fejlec = "Család-és gyermekjólét szolgálat/Naplózás megtekintése";
                    break;
                case "4":
                    LogViewerReszletesAdatokPanel.CssClass = "CsGyJSzukGrid";
                    fejlec = "Család-és gyermekjólét központ/Naplózás megtekintése";
                    break;
                case "5":
                    LogViewerReszletesAdatokPanel.CssClass = "HSNYSzukGrid";
                    fejlec = "Házi segítségnyújtás/Naplózás megtekintése";
                    break;
                case "6":
                    LogViewerReszletesAdatokPanel.CssClass = "SzEtkCollPanel";
                    fejlec = "Szociális étkeztetés/Naplózás megtekintése";
                    break;
            }
            // Outside popups the master must contain a MenuNameHolder control; MODUL values other
            // than 3 to 6 leave fejlec empty, so the header is cleared.
            if (POPUP != "1")
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = fejlec;           

            LogViewerIFC.reszletesPanel = LogViewerReszletesAdatokPanel;
            if (!IsPostBack)
            {
                string LOAD = Request.QueryString["LOAD"];
                // Only on the first request. A missing session entry leaves myAdatok null and
                // skips both Init calls, while an entry of another type throws on the cast. The
                // data object's Init runs before the control's.
                LogViewerIFC.myAdatok = (InsData_LogViewer)Session[LOAD];
                if (LogViewerIFC.myAdatok != null)
                {
                    LogViewerIFC.myAdatok.Init();
                    LogViewerIFC.Init();
                }
            }

            // Attached again on every request because handler attachments are not kept across
            // postbacks.
            VegeButton.Click += new EventHandler(VegeButton_Click);
        }

        private void VegeButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
                Response.Redirect(LogViewerIFC.myAdatok.ReturnURL);
            else
                LogViewerReszletesAdatokPanel.Visible = false;  
        }
    }
}
