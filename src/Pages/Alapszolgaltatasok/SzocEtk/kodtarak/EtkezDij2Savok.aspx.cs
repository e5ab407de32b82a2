/*
 * Maintains the family income bands (rows of EtkezDijSavok with csalados=1) on one page, using a
 * grid control that shows a list panel and an edit panel. Page_PreInit restores the new-item flag
 * from session state and Page_Unload writes it back, so the flag lasts across postbacks. The
 * grid's new-item event sets the flag. OnSave validates the minimum and maximum amounts, lets the
 * grid save the row, and writes a change log only for edits of existing rows. OnCancel and the end
 * of OnSave clear the flag.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezDij2Savok : System.Web.UI.Page
    {
        /// <summary>
        /// Passed to the grid control and to the change log as this page's menu identifier.
        /// </summary>
        private int MenuNumber = 131112;
        String UniqCode = "U0";
        IErrorMasterP MyMasterPage;
        private SqlDataSource EtkezDijSavokDS;
        private SqlDataSource EtkezDijSavokReszDS;
        /// <summary>
        /// True from the grid's new-item event until the next cancel or save; it decides whether
        /// OnSave writes a change log.
        /// </summary>
        private bool ujelem = false;

        protected void Page_PreInit(Object sender, EventArgs e)
        {


            // A first, non-postback request abandons the session, so values kept there from
            // earlier visits, such as the new-item flag, do not carry over.
            if (!IsPostBack) { Session.Abandon(); }



            // The session key includes the Iframe query value, so the same page open in different
            // frames keeps separate flags.
            this.UniqCode = "Savok" + Request.QueryString["Iframe"];

            if (Session[this.UniqCode + "ujelem"] != null) ujelem = (bool)Session[this.UniqCode + "ujelem"];

          
        }

        protected void Page_Unload(Object sender, EventArgs e)
        {

        
            // Unload runs after every event handler, so the flag changes made by New, Cancel or
            // Save reach the next postback.
            Session[this.UniqCode + "ujelem"] = ujelem;
        

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            HtmlGenericControl myMenu_sor = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            myMenu_sor.InnerText = "Szociális Étkeztetés/Étkeztetés törzsadatok/Jövedelem sávok családban élőknek";

            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            EtkezDijSavokDS = new SqlDataSource();
            // The list shows only family bands (csalados=1) in order of the minimum amount.
            EtkezDijSavokDS.SelectCommand = "SELECT EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun FROM EtkezDijSavok WHERE csalados=1 ORDER BY MinLove";
            EtkezDijSavokDS.ConnectionString = con.ConnectionString;

            EtkezDijSavokReszDS = new SqlDataSource();
            EtkezDijSavokReszDS.SelectCommand = "SELECT EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun,csalados FROM EtkezDijSavok WHERE csalados=1 ORDER BY EtkezTerDijSavokID";
            // This is not SQL but a comma list: the table name, then the ID column, then the
            // editable columns.
            EtkezDijSavokReszDS.UpdateCommand = "EtkezDijSavok,EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun,csalados";
            EtkezDijSavokReszDS.ConnectionString = con.ConnectionString;

            EtkezDijSavokSzGC.InitSzukitoControl(EtkezDijSavokPanel, EtkezDijSavokReszletesPanel, "EtkezTerDijSavokID", "EtkezTerDijSavokID",
                EtkezDijSavokDS, EtkezDijSavokReszDS, MenuNumber, IsPostBack, null,false);

            // Handlers are attached again on every load because event subscriptions are not kept
            // between requests.
            EtkezDijSavokSzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(EtkezDijSavokSzGC_New_Item_Event);

            EtkezDijSavokSzukButCont.BtnSave_Click += new EventHandler(OnSave);
            EtkezDijSavokSzukButCont.BtnCancel_Click += new EventHandler(OnCancel);
            // Delete goes straight to the grid control, so deletions pass through neither OnSave's
            // checks nor its logging.
            EtkezDijSavokSzukButCont.BtnDelete_Click += new EventHandler(EtkezDijSavokSzGC.DeleteButton_Click);

            // Forcing the flag on means a saved row keeps csalados=1 and stays inside both WHERE
            // csalados=1 queries.
            csaladosCheckBoxDB.Checked = true;
        }
       

        #region esemenyek

        private void EtkezDijSavokSzGC_New_Item_Event()
        {
            ujelem = true;
        }

        private void OnCancel(object sender, EventArgs e)
        {


            ujelem = false;
            EtkezDijSavokSzGC.CancelButton_Click(null, null);
        }


        private void OnSave(object sender, EventArgs e)
        {
            csaladosCheckBoxDB.Checked = true;
            this.ErrorMsgController.Set_Show_Errors(EtkezDijSavokReszletesPanel, true);

            // int.Parse below relies on the AlapAdatok validators having already rejected empty or
            // non-numeric amounts.
            this.Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;

            int minnum = int.Parse(MinLoveTextBoxLabel.GetTextBox.Text);
            int maxnum = int.Parse(MaxLoveTextBoxLabel.GetTextBox.Text);
            if ((minnum < 0) || (maxnum < 0))
            {
                MyMasterPage.SetErrorMessage("Negatív jövedelemre nem lehet sávot beállítani!");
                return;
            }

            // Equal bounds are allowed: with min 50000 and max 40000 the save is refused, while
            // 50000 and 50000 passes.
            if (maxnum < minnum)
            {
                MyMasterPage.SetErrorMessage("A 'Maximum összeg' nem lehet kisebb mint a 'Minimum összeg'!");
                return;
            }

            this.EtkezDijSavokSzGC.SaveButton_Click(null, null);

            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // New rows are saved without a change log, and only edits of existing rows are logged.
            if (!ujelem)
            {
                NewLog Log = new NewLog(6, this.MenuNumber, con);
                if (Log.ErrorCode == 0)
                {
                    StringBuilder SB = new StringBuilder();
                    SB.AppendLine("<LogText>");
                    Log.Write_MainTable_Log(ref SB, this.EtkezDijSavokSzGC.EditDataRowSzGC, "Main");
                    // The opening tag plus a two-character Windows line break is 11 characters, so
                    // the length passes 15 only when Write_MainTable_Log appended changed fields.
                    if (SB.Length > 15)
                    {
                        SB.AppendLine("</LogText>");
                        Log.Event = SB.ToString();
                        Log.EventType = 0;
                        Log.Write_Log();
                    }

                }

            }
            ujelem = false;
        }


        #endregion
    }
}
