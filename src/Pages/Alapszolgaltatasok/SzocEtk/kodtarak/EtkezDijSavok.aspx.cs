/*
 * Maintains the EtkezDijSavok rows with csalados=0, each a MinLove-MaxLove income range with fee
 * values, through a SzukitoGridControl fed by a list data source and a detail data source.
 * Page_Load builds both sources and hooks the save, cancel and delete buttons of the button
 * control on every request. The ujelem flag records whether the current edit is a new item. It is
 * restored from session in Page_PreInit, set by the grid's New_Item_Event, cleared by cancel and
 * save, and stored again in Page_Unload. OnSave validates the range before saving and writes a
 * change log only for edits of existing rows.
 */
using System;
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
    public partial class EtkezDijSavok : System.Web.UI.Page
    {
        /// <summary>
        /// Passed to the grid control and to NewLog as this page's menu number.
        /// </summary>
        int MenuNumber = 131111; // mindegyik usercontrol lényegében ilyen, csak ezt a programozó kell beállítsa
        string UniqCode = "U0";

        private IErrorMasterP MyMasterPage;
        private SqlDataSource EtkezDijSavokDS;
        private SqlDataSource EtkezDijSavokReszDS;
        private bool ujelem = false;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {                      // kötelezően kell használni ezt a sort minden Pagein
                Session.Abandon();
            }
            
            // For example Iframe=2 gives the key "Savok2ujelem", so the same page open in two
            // frames keeps two separate flags.
            UniqCode = "Savok" + Request.Params["Iframe"]; // ez a lapspecifikus session elemek kulcsa

            if (Session[UniqCode+ "ujelem"] != null) // itt kapjuk vissza a session állapotát
                ujelem = (bool)Session[UniqCode + "ujelem"];
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Unload runs after all event handlers, so whatever value New_Item_Event, OnCancel or
            // OnSave set in this request carries into the next one.
            Session[UniqCode + "ujelem"] = ujelem; // session állapot mentése
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // kötelező rész minden oldalon!
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            ((HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Étkeztetés törzsadatok/Jövedelem sávok egyedülállóknak";

            // The Catalog cookie picks the connection; only its ConnectionString is used, by both
            // data sources.
            SqlConnection MyConnection1 = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            EtkezDijSavokDS = new SqlDataSource();
            // The list is sorted by MinLove so bands appear in income order; the detail source
            // below is sorted by EtkezTerDijSavokID instead.
            this.EtkezDijSavokDS.SelectCommand = "SELECT EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun" +               
                                                 " FROM EtkezDijSavok WHERE csalados=0 ORDER BY MinLove";        
            this.EtkezDijSavokDS.ConnectionString = MyConnection1.ConnectionString;
            
            EtkezDijSavokReszDS = new SqlDataSource();        
            this.EtkezDijSavokReszDS.SelectCommand = "SELECT EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun,csalados" +               
                                 " FROM EtkezDijSavok WHERE csalados=0 ORDER BY EtkezTerDijSavokID";

            // This is not SQL: it gives the table name and then the column list, with
            // EtkezTerDijSavokID first.
            this.EtkezDijSavokReszDS.UpdateCommand = "EtkezDijSavok,EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun,csalados";

            this.EtkezDijSavokReszDS.ConnectionString = MyConnection1.ConnectionString;

            // The grid and button handlers are attached on every request, postbacks included,
            // because event subscriptions are not kept between requests and click events are
            // raised after Page_Load.
            this.EtkezDijSavokSzGC.InitSzukitoControl(EtkezDijSavokPanel, EtkezDijSavokReszletesPanel, "EtkezTerDijSavokID", "EtkezTerDijSavokID", EtkezDijSavokDS, EtkezDijSavokReszDS, MenuNumber, IsPostBack, null, false);
            this.EtkezDijSavokSzGC.New_Item_Event += new synoro.Pages.UserControls.SzukitoGridControl.Sajat_Delegate(EtkezDijSavokSzGC_New_Item_Event);

            EtkezDijSavokSzukButCont.GetSaveButton.Click += new EventHandler(OnSave);
            EtkezDijSavokSzukButCont.GetCancelButton.Click += new EventHandler(OnCancel);
            // Delete goes straight to the grid, with no log entry and no change to ujelem.
            EtkezDijSavokSzukButCont.GetDeletButton.Click += new EventHandler(EtkezDijSavokSzGC.DeleteButton_Click);
        }

        private void EtkezDijSavokSzGC_New_Item_Event()
        {
            ujelem = true;
        }
        
        private void OnCancel(object sender, EventArgs e)
        {
            ujelem = false;
            EtkezDijSavokSzGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// Steps run in order: the "AlapAdatok" validation group, the range checks, the grid save,
        /// then the log. Int32.Parse runs only after validation passes and still throws on text
        /// that is not an integer.
        /// </summary>
        private void OnSave(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(EtkezDijSavokReszletesPanel, true);
            this.Page.Validate("AlapAdatok");
            if (this.Page.IsValid == false)
                return;

            int iMin = Int32.Parse(MinLoveTextBoxLabel.GetTextBox.Text);
            int iMax = Int32.Parse(MaxLoveTextBoxLabel.GetTextBox.Text);

            // Example: Min 50000 and Max 30000 pass this check but fail the next one, so nothing
            // is saved; Min 0 and Max 0 is accepted.
            if (iMin < 0 || iMax < 0)
            {
                MyMasterPage.SetErrorMessage("Negatív jövedelemre nem lehet sávot beállítani!");
                return;
            }
                 
            if (iMax<iMin)
            {
                MyMasterPage.SetErrorMessage("A 'Maximum összeg' nem lehet kisebb mint a 'Minimum összeg'!");
                return;
            }
            
            EtkezDijSavokSzGC.SaveButton_Click(null, null);
            MyMasterPage.HideErrorMessage();
            // Only saves of existing rows are logged; a save that follows New_Item_Event skips the
            // log.
            if (ujelem == false)
            {
                SqlConnection LogConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);
                NewLog NLog = new NewLog(6, MenuNumber, LogConnection);
                if (NLog.ErrorCode == 0)
                {
                    System.Text.StringBuilder strLogText = new System.Text.StringBuilder();
                    strLogText.AppendLine("<LogText>");
                    NLog.Write_MainTable_Log(ref strLogText, EtkezDijSavokSzGC.EditDataRowSzGC, "Main");
                    // "<LogText>" and its line break alone are shorter than 16 characters, so the
                    // log is written only when Write_MainTable_Log appended something.
                    if (strLogText.Length > 15)
                    {
                        strLogText.AppendLine("</LogText>");
                        NLog.Event = strLogText.ToString();
                        NLog.EventType = 0;
                        NLog.Write_Log();
                    }
                }
            }
            // Cleared after every save that passes the checks, so the next save counts as an edit
            // unless New_Item_Event fires again.
            ujelem = false;
        }
    }
}
