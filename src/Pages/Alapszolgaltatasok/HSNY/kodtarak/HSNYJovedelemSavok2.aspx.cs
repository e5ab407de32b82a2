/*
 * Maintains the same csalados=0 income bands with an hourly fee, where TerDij is entered directly
 * instead of being derived from a percentage. Page_Load builds a list source of the csalados=0
 * rows and a detail source over all rows, passes them to the grid control and wires the Save,
 * Cancel and Delete buttons on every request. The grid's new-item event raises the ujelem flag,
 * which survives postbacks in session through Page_PreInit and Page_Unload. OnSave uses the flag
 * to skip the change log for new rows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using synoro.Class;
using System.Data.SqlClient;
using System.Text;
namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class HSNYJovedelemSavok2 : System.Web.UI.Page
    {
        SqlDataSource HSNYJovedelemSavokDS, HSNYJovedelemSavokReszDS;
        IErrorMasterP MyMasterPage;
        SqlConnection con;
        int MenuNumber;
        /// <summary>
        /// True while a new row is being entered; it is kept in session between postbacks.
        /// </summary>
        bool ujelem;
        string UniqCode = "U0";
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // A first visit clears any leftover flag, so the page does not start in new-item mode.
            if (!IsPostBack)
                this.Session.Remove("Savok" + Request.Params["Iframe"] + "ujelem");

            // The key includes the Iframe parameter, so each Iframe value keeps a separate flag.
            UniqCode = "Savok" + Request.Params["Iframe"];
            if (this.Session[UniqCode + "ujelem"] != null)
                ujelem = (bool)this.Session[UniqCode + "ujelem"];
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            // Runs after the event handlers and saves the value they set.
            this.Session[UniqCode + "ujelem"] = ujelem;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Skips the first character of Iframe and parses the rest, e.g. "x7" gives 7, for the
            // log's menu number.
            MenuNumber = Convert.ToInt32(Request.Params["Iframe"].Substring(1));
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            HtmlGenericControl infolab = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

            infolab.InnerText = "Házi segítségnyújtás/Törzsadatok/Jövedelem sávok egyedülállóknak [Ft/óra]";

            StringBuilder HSNYJovedelemSavokDSSelectCommand = new StringBuilder();
            // The list omits the percentage column, which this page does not calculate with.
            HSNYJovedelemSavokDSSelectCommand.Append("SELECT HSNYJovSavokID,MinLove,MaxLove,TerDij");
            HSNYJovedelemSavokDSSelectCommand.Append(" FROM HSNYJovSavok WHERE csalados=0 ORDER BY MinLove");

            HSNYJovedelemSavokDS = new SqlDataSource();
            HSNYJovedelemSavokDS.SelectCommand = HSNYJovedelemSavokDSSelectCommand.ToString();
            HSNYJovedelemSavokDS.ConnectionString = con.ConnectionString;

            HSNYJovedelemSavokReszDS = new SqlDataSource();
            // The detail source still reads TerDijSzazalek and csalados for all rows, matching the
            // column list of the update string below.
            HSNYJovedelemSavokReszDS.SelectCommand = "SELECT HSNYJovSavokID,MinLove,MaxLove,TerDij,TerDijSzazalek,csalados " +
                                                     "FROM HSNYJovSavok WHERE 1=1 " +
                                                     "ORDER BY HSNYJovSavokID";
            // A comma-separated table and column list rather than SQL, handed to the grid control;
            // TerDijSzazalek is among the columns, and OnSave sets it to 0.
            HSNYJovedelemSavokReszDS.UpdateCommand = "HSNYJovSavok,HSNYJovSavokID,MinLove,MaxLove,TerDij,TerDijSzazalek,csalados";
            HSNYJovedelemSavokReszDS.ConnectionString = con.ConnectionString;

            HSNYJovSavokSzGC.InitSzukitoControl(HSNYJovSavokPanel, HSNYJovSavokReszletesPanel, "HSNYJovSavokID", "TerDij",
                                                  HSNYJovedelemSavokDS, HSNYJovedelemSavokReszDS, 131817, IsPostBack,null,false);

            // Subscriptions are redone on each request because they are not kept between requests,
            // and they must exist before button events fire after Page_Load.
            HSNYJovSavokSzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(HSNYJovSavokSzGC_New_Item_Event);
            HSNYJovSavokSzukButCont.GetSaveButton.Click += new EventHandler(OnSave);
            HSNYJovSavokSzukButCont.GetCancelButton.Click += new EventHandler(OnCancel);

            // The grid control handles Delete alone, without validation or a log entry.
            HSNYJovSavokSzukButCont.GetDeletButton.Click += new EventHandler(HSNYJovSavokSzGC.DeleteButton_Click);
        }

        void HSNYJovSavokSzGC_New_Item_Event()
        {
            ujelem = true;
        }
        void OnCancel(object sender, EventArgs e)
        {
            ujelem = false;
            HSNYJovSavokSzGC.CancelButton_Click(null, null);
            MyMasterPage.HideErrorMessage();
        }
        void OnSave(object sender, EventArgs e)
        {
            // The percentage is forced to 0 before validation, so its validators pass and 0 is the
            // value saved with the row.
            TerDijSzazalekTextBoxLabel.Text = "0";
            MinLoveTextBoxLabel.Set_Show_Errors(true);
            MaxLoveTextBoxLabel.Set_Show_Errors(true);
            TerDijTextBoxLabel.Set_Show_Errors(true);
            TerDijSzazalekTextBoxLabel.Set_Show_Errors(true);
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
                return;
            // No fee is calculated here: TerDij is saved as entered, and only the limits are
            // checked.
            int MinOsszegTemp = int.Parse(MinLoveTextBoxLabel.GetTextBox.Text);
            int MaxOsszegTemp = int.Parse(MaxLoveTextBoxLabel.GetTextBox.Text);

            if (MinOsszegTemp < 0 || MaxOsszegTemp < 0)
            {
                MyMasterPage.SetErrorMessage("Negatív jövedelemre nem lehet sávot beállítani!");
                return;
            }

            // A band with equal limits passes; only a maximum below the minimum is rejected.
            if (MaxOsszegTemp < MinOsszegTemp)
            {
                MyMasterPage.SetErrorMessage("A 'Maximum összeg' nem lehet kisebb mint a 'Minimum összeg'!");
                return;
            }

            HSNYJovSavokSzGC.SaveButton_Click(null, null);
            MyMasterPage.HideErrorMessage();

            // Only edits of existing rows are logged; new rows are saved without an entry.
            if (ujelem == false)
            {
                NewLog log = new NewLog(5, MenuNumber, con);
                if (log.ErrorCode == 0)
                {
                    StringBuilder LogSB = new StringBuilder();
                    LogSB.AppendLine("<LogText>");
                    log.Write_MainTable_Log(ref LogSB, HSNYJovSavokSzGC.EditDataRowSzGC, "Main");
                    // The opening tag and line break are under 16 characters, so a log is written
                    // only when Write_MainTable_Log added content.
                    if (LogSB.Length > 15)
                    {
                        LogSB.AppendLine("</LogText>");
                        log.Event = LogSB.ToString();
                        log.EventType = 0;
                        log.Write_Log();
                    }
                }

            }
            // Reset after each completed save, so the next save is treated as an edit.
            ujelem = false;
        }
    }
}
