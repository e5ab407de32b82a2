/*
 * Maintains EtkezElutindok entries, each a text with an Aktiv flag, either as a menu page or as a
 * popup chooser. With POPUP=1 in the request, OnPreInit switches to EmptyMasterPage, the grid
 * becomes selectable and only Aktiv=1 rows are listed. Otherwise MODUL picks the menu caption, the
 * CSS classes and the MenuNumber used for logging. Page_Load builds the list and detail data
 * sources and passes them to the SzukitoGridControl. OnSave validates, saves through the grid and
 * writes a change log.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezElutindok : System.Web.UI.Page
    {
        /// <summary>
        /// Stays 0 unless the page is not a popup and MODUL is "5" or "6"; that value goes to
        /// NewLog in OnSave.
        /// </summary>
        int MenuNumber; // mindegyik usercontrol lényegében ilyen, csak ezt a programozó kell beállítsa
        private readonly string PARAM_POPUP = "POPUP";
        private string POPUP { get { return Request.Params[PARAM_POPUP]; } }
        private string MODUL { get { return Request.Params["MODUL"]; } }

        SqlConnection con = null;

        private SqlDataSource EtkezSzunOkokDS;
        private SqlDataSource EtkezSzunOkokReszDS;

        /// <summary>
        /// The master page can be changed only in PreInit, before it is applied, so the popup check
        /// must happen here rather than in Page_Load.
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

            // In popup mode no menu caption or module styling is set and MenuNumber stays 0.
            if (POPUP == "1"/* is Selectable*/)                           
            {
                this.EtkezSzunOkokSzGC.Kivalaszthato = true;
            }
            else
            {
                HtmlGenericControl MenuNameControl = (HtmlGenericControl)this.Master.FindControl("MenuNameHolder");
                if (MODUL == "5")
                {
                    MenuNameControl.InnerText = "Házi segítségnyújtás/Törzsadatok/Elutasítás oka";
                    this.EtkezSzunOkokSzGC.CssClass = "HSNYSzukGrid";
                    this.EtkezSzunOkokSzGC.SzukitoGombokCssClass = "HSNYCollPanel";
                    this.EtkezSzunOkokReszletesPanel.CssClass = "HSNYReszletesPanelBackGround";

                    MenuNumber = 121012;
                }
                else
                    if (MODUL == "6")
                    {
                        MenuNameControl.InnerText = "Szociális Étkeztetés/Törzsadatok/Elutasítás oka";
                        this.EtkezSzunOkokSzGC.CssClass = "SzEtkCollPanel";
                        this.EtkezSzunOkokReszletesPanel.CssClass = "SzEtkCollPanel";
                        this.EtkezSzunOkokSzGC.SzukitoGombokCssClass = "SzEtkSzukBackground";

                        MenuNumber = 131013;
                    }
                    else
                    {
                        MenuNameControl.InnerText = "Elutasítás oka";
                    }

            }

            EtkezSzunOkokDS = new SqlDataSource();
            
            {
                System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
                sbSQL.Append("SELECT EtkElutindokID,EtkElutindok,Aktiv");
                sbSQL.Append(" FROM EtkezElutindok");
                if (POPUP == "1")
                {
                    sbSQL.Append(" WHERE Aktiv=1");
                }
                else
                {
                    // In the non-popup case no filter is applied, so inactive entries are listed
                    // as well.
                    sbSQL.Append(" WHERE 1=1");                
                }
                sbSQL.Append(" ORDER BY EtkElutindok");
                // A new SqlDataSource has an empty SelectCommand, so += leaves exactly the built
                // text.
                this.EtkezSzunOkokDS.SelectCommand += sbSQL;
            }

            this.EtkezSzunOkokDS.ConnectionString = con.ConnectionString;

            EtkezSzunOkokReszDS = new SqlDataSource();
            // The detail source lists all entries, active or not, in both popup and menu mode.
            this.EtkezSzunOkokReszDS.SelectCommand = "SELECT EtkElutindokID,EtkElutindok,Aktiv FROM EtkezElutindok WHERE 1=1 ORDER BY EtkElutindok";

            // As with the other grid pages, this gives the table name followed by its columns, not
            // an SQL statement.
            this.EtkezSzunOkokReszDS.UpdateCommand = "EtkezElutindok,EtkElutindokID,EtkElutindok,Aktiv";

            this.EtkezSzunOkokReszDS.ConnectionString = con.ConnectionString;
                           
            // The grid receives the fixed value 131914 + 1, not the MenuNumber chosen above.
            this.EtkezSzunOkokSzGC.InitSzukitoControl(EtkezSzunOkokPanel, this.EtkezSzunOkokReszletesPanel, "EtkElutindokID", "EtkElutindok", this.EtkezSzunOkokDS, this.EtkezSzunOkokReszDS, 131914 + 1, this.IsPostBack, null, false);

            // Attached on every request for the same reason as the grid setup; no delete button is
            // wired on this page.
            this.SzunOkokSzukButCont.GetSaveButton.Click += new EventHandler(OnSave);
            this.SzunOkokSzukButCont.GetCancelButton.Click += new EventHandler(OnCancel);         
        }

        private void OnCancel(object sender, EventArgs e)
        {
            EtkezSzunOkokSzGC.CancelButton_Click(null, null);
        }

        private void OnSave(object sender, EventArgs e)
        {
            // The collapsible panel is opened both on the server and in its ClientState, so the
            // detail panel is visible when validation errors are shown.
            SzunOkokColPanExt.Collapsed = false;
            SzunOkokColPanExt.ClientState = "false";
            this.EEErrorMsgController.Set_Show_Errors(this.EtkezSzunOkokReszletesPanel, true);
            this.Page.Validate("AlapAdatok");
                    
            if (this.Page.IsValid == false)
                return;

            EtkezSzunOkokSzGC.SaveButton_Click(null, null);
            // Every successful save is logged, new entries included, using the connection from
            // Page_Load and the MenuNumber chosen there, which may be 0.
            NewLog NLog = new NewLog(6, MenuNumber, con);
            if (NLog.ErrorCode == 0)
            {
                System.Text.StringBuilder strLogText = new System.Text.StringBuilder();
                strLogText.AppendLine("<LogText>");
                NLog.Write_MainTable_Log(ref strLogText, EtkezSzunOkokSzGC.EditDataRowSzGC, "Main");
                // The header alone is under 16 characters, so an entry is written only when
                // Write_MainTable_Log added content.
                if (strLogText.Length > 15)
                {
                    strLogText.AppendLine("</LogText>");
                    NLog.Event = strLogText.ToString();
                    NLog.EventType = 0;
                    NLog.Write_Log();
                }
            }       
        }
    }
}
