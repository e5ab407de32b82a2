/*
 * Maintains the same csalados=1 bands of HSNYJovSavok as a fee entered directly instead of a
 * percentage, so the list shows only the fee and saving sets the percentage to 0. A
 * SzukitoGridControl lists the bands and edits one in a detail panel. This page builds its data
 * sources, wires the buttons and checks the MinLove to MaxLove range before the grid saves. The
 * ujelem flag, set when the grid starts a new item, is kept in the session across postbacks and
 * decides whether a save is written to the change log.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public class HSNYCsalJovedelemSavok2 : System.Web.UI.Page
    {
        #region Fields
        private System.Web.UI.WebControls.SqlDataSource HSNYJovedelemSavokDS;
        private System.Web.UI.WebControls.SqlDataSource HSNYJovedelemSavokReszDS;
        private string UniqCode = "U0";
        private IErrorMasterP MyMasterPage;
        private SqlConnection con;
        private int MenuNumber;
        private bool ujelem = false;


        #endregion

        #region Controls

        protected Panel HSNYJovSavokPanel;
        protected SzukitoGridControl HSNYJovSavokSzGC;
        protected Panel HSNYJovSavokReszletesPanel;
        protected Panel HSNYJovSavokVezPanel;
        protected Label HSNYJovSavokLabel;
        protected Image HSNYJovSavokImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender HSNYJovSavokColPanExt;
        protected Panel HSNYJovSavokCsukiPanel;
        protected TextBoxLabel MinLoveTextBoxLabel;
        protected TextBoxLabel MaxLoveTextBoxLabel;
        protected TextBoxLabel TerDijTextBoxLabel;
        protected TextBoxLabel TerDijSzazalekTextBoxLabel;
        protected CheckBoxDB csaladosCheckBoxDB;
        protected SzukitoButtonsControl HSNYJovSavokSzukButCont;

        #endregion

        #region Page Events

        protected void Page_PreInit(object sender , EventArgs e)
        {
            // On a fresh request, drops any flag left by an earlier visit; the key is built the
            // same way as UniqCode just below, one per Iframe value.
            if (!IsPostBack)
                Session.Remove("Savok" + Request.Params["Iframe"] + "ujelem");

            UniqCode = "Savok" + Request.Params["Iframe"];
            if (Session[UniqCode + "ujelem"] != null)
                ujelem = (bool)Session[UniqCode + "ujelem"];
        }

        protected void Page_Unload(object sender , EventArgs e)
        {

            #region ------------------------------- STORE CONTROL VALUES -------------------------------

            // Runs after the event handlers, so the flag they left is what the next postback's
            // PreInit restores.
            Session[UniqCode + "ujelem"] = ujelem;

            #endregion ------------------------- END of STORE CONTROL VALUES -------------------------
        }

        protected void Page_Load(object sender , EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Iframe parameter minus its first character, used as the menu number for the change
            // log.
            MenuNumber = Convert.ToInt32(Request.Params["Iframe"].Substring(1));
            MyMasterPage = (IErrorMasterP)Page.Master;

            #region ------------------------------- FIND CONTROLS -------------------------------
            System.Web.UI.HtmlControls.HtmlGenericControl _MenuHolder =
                (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
            _MenuHolder.InnerText = "Házi segítségnyújtás/Törzsadatok/Jövedelem sávok családban élőknek [Ft/óra]";

            #endregion ------------------------- END of FIND CONTROLS -------------------------

            #region ------------------------------- SqlDataSource -------------------------------
            var _sbSelect = new StringBuilder();
            _sbSelect.Append("SELECT HSNYJovSavokID,MinLove,MaxLove,TerDij");
            _sbSelect.Append(" FROM HSNYJovSavok WHERE csalados=1 ORDER BY MinLove");
            HSNYJovedelemSavokDS = new System.Web.UI.WebControls.SqlDataSource();
            HSNYJovedelemSavokDS.SelectCommand = _sbSelect.ToString();
            HSNYJovedelemSavokDS.ConnectionString = con.ConnectionString;

            HSNYJovedelemSavokReszDS = new System.Web.UI.WebControls.SqlDataSource();
            // Unlike the list, the detail source orders by key and includes TerDijSzazalek and
            // csalados, the two columns OnSave sets.
            HSNYJovedelemSavokReszDS.SelectCommand = "SELECT HSNYJovSavokID,MinLove,MaxLove,TerDij,TerDijSzazalek,csalados FROM HSNYJovSavok WHERE 1=1 ORDER BY HSNYJovSavokID";
            // A comma list of table, key and editable columns for the grid control, not SQL.
            HSNYJovedelemSavokReszDS.UpdateCommand = "HSNYJovSavok,HSNYJovSavokID,MinLove,MaxLove,TerDij,TerDijSzazalek,csalados";
            HSNYJovedelemSavokReszDS.ConnectionString = con.ConnectionString;


            #endregion //DataSource

            HSNYJovSavokSzGC.InitSzukitoControl(
                HSNYJovSavokPanel, HSNYJovSavokReszletesPanel, "HSNYJovSavokID", "TerDij",
                HSNYJovedelemSavokDS, HSNYJovedelemSavokReszDS, 131817, IsPostBack , null , false);

            HSNYJovSavokSzGC.New_Item_Event +=
                new SzukitoGridControl.Sajat_Delegate(HSNYJovSavokSzGC_New_Item_Event);
            // Re-attached on each request, since ASP.NET does not keep handlers across postbacks.
            HSNYJovSavokSzukButCont.GetSaveButton.Click += new EventHandler(OnSave);
            HSNYJovSavokSzukButCont.GetCancelButton.Click += new EventHandler(OnCancel);
            HSNYJovSavokSzukButCont.GetDeletButton.Click += new EventHandler(HSNYJovSavokSzGC.DeleteButton_Click);

            csaladosCheckBoxDB.Checked = true;
        }

        private void HSNYJovSavokSzGC_New_Item_Event()
        {
            ujelem = true;
            // The session is written here as well as in Unload, so the flag is stored as soon as
            // it changes.
            Session[UniqCode + "ujelem"] = ujelem;
        }
        #endregion

        private void OnCancel(object sender, EventArgs e)
        {
            ujelem = false;
            Session[UniqCode + "ujelem"] = ujelem;
            this.HSNYJovSavokSzGC.CancelButton_Click(null, null);
            this.MyMasterPage.HideErrorMessage();
        }

        private void OnSave(object sender, EventArgs e)
        {
            // Both values are set before validation so they are in place whenever the save
            // proceeds; no fee is calculated on this page.
            csaladosCheckBoxDB.Checked = true;
            TerDijSzazalekTextBoxLabel.Text = "0";
            MinLoveTextBoxLabel.Set_Show_Errors(true);
            MaxLoveTextBoxLabel.Set_Show_Errors(true);
            TerDijTextBoxLabel.Set_Show_Errors(true);
            TerDijSzazalekTextBoxLabel.Set_Show_Errors(true);
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;

            // Limits must parse as integers; negatives are refused and min must not exceed max,
            // e.g. 100000 to 50000 is rejected while 50000 to 50000 is accepted.
            int _min = int.Parse(MinLoveTextBoxLabel.GetTextBox.Text);
            int _max = int.Parse(MaxLoveTextBoxLabel.GetTextBox.Text);
            if (_min < 0 || _max < 0)
            {
                MyMasterPage.SetErrorMessage("Negatív jövedelemre nem lehet sávot beállítani!");
                return;
            }
            if (_max < _min)
            {
                MyMasterPage.SetErrorMessage("A 'Maximum összeg' nem lehet kisebb mint a 'Minimum összeg'!");
                return;
            }

            this.HSNYJovSavokSzGC.SaveButton_Click(null, null);
            this.MyMasterPage.HideErrorMessage();

            // Only edits of existing rows are logged, and only if Write_MainTable_Log added text
            // beyond the 11-character opening tag and newline.
            if (!ujelem)
            {
                NewLog _newlog = new NewLog(5, MenuNumber, con);
                if (_newlog.ErrorCode == 0)
                {
                    StringBuilder _LogText = new StringBuilder();
                    _LogText.AppendLine("<LogText>");
                    _newlog.Write_MainTable_Log(ref _LogText, HSNYJovSavokSzGC.EditDataRowSzGC, "Main");
                    if (_LogText.Length > 15)
                    {
                        _LogText.AppendLine("</LogText>");
                        _newlog.Event = _LogText.ToString();
                        _newlog.EventType = 0;
                        _newlog.Write_Log();
                    }
                }
            }
            // Reset after every save that reached the grid, so the next save counts as an edit
            // unless a new item is started.
            ujelem = false;
            Session[UniqCode + "ujelem"] = ujelem;
        }
    }
}
