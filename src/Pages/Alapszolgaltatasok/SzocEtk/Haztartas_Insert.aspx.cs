/*
 * Edits the member list of one household, held in memory as an EgyHaztartasClass table.
 * Page_PreInit restores that object, UjHazt and SelMindPopUp from session, and Page_Unload writes
 * them back, so handler changes persist across postbacks. The insert form's new and edit events
 * load the table. A modal picker (SelMinPopUp with SelectMindenSzTC) puts a chosen client ID and
 * name into UjHaztartTagPopupButtons, then UjHaztartTagButton appends that client as a row.
 * Selecting a grid row sets its rontott flag. Saving creates the household record when needed,
 * logs changed rows, pushes the table through its data adapter, then redirects or hides the panel.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using synoro.Pages.UserControls.SzuroControl;
using AjaxControlToolkit;
using synoro.Class.SzocEtk;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class Haztartas_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Prefix for this page's session keys. The household object itself is stored under the
        /// unprefixed key "EgyHaztartas".
        /// </summary>
        private string UniqCode = "Hazt_";
        /// <summary>
        /// Passed to NewLog when saving.
        /// </summary>
        private int MenuNumber = 1313;

        private EgyHaztartasClass EgyHaztartas;
        private bool UjHazt;
        /// <summary>
        /// 0 when the picker is closed, 1 while it is open to choose a new member. Any nonzero
        /// value makes Page_Load rewire and reshow the picker.
        /// </summary>
        private int SelMindPopUp;

        private SqlConnection con;

        private IErrorMasterP MyMasterPage;

        /// <summary>
        /// "1" selects the empty master page and skips the menu title. It also makes save and
        /// cancel hide the details panel instead of redirecting.
        /// </summary>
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
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // The master page can only be switched in PreInit, which is why this check is not in
            // Page_Load.
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }

            // Save_Sessions writes all three keys together, so the presence of the UjHazt key is
            // taken to mean the other two are there as well.
            if (Session[UniqCode + "UjHazt"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                UjHazt = (bool)Session[UniqCode + "UjHazt"];
                EgyHaztartas = (EgyHaztartasClass)Session["EgyHaztartas"];
            }
        }

        private void Save_Sessions()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "UjHazt"] = UjHazt;
            Session["EgyHaztartas"] = EgyHaztartas;
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            Save_Sessions();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            if (POPUP != "1")
            {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Szociális Étkeztetés/Háztartás/";
            }

            // Assigned on every request, so the form control always has the panel it shows and
            // hides.
            HaztartasIFC.reszletesPanel = HaztartasReszletesAdatokPanel;
            if (!IsPostBack)
            {
                // LOAD names the session key under which the calling page stored the form data.
                // That object must be an InsData_Haztartas. The new and edit handlers are attached
                // before Init, on the first request only.
                string LoadSession = Request.QueryString["LOAD"];
                HaztartasIFC.myAdatok = (InsData_Haztartas)Session[LoadSession];
                HaztartasIFC.myAdatok.Init();
                HaztartasIFC.New_Item_Event += Haztartas_New_Item_Event;
                HaztartasIFC.Edit_Item_Event += Haztartas_Edit_Item_Event;
                HaztartasIFC.Init();
            }

            HaztartasSzBC.BtnSave_Click += SaveButton_Click;
            HaztartasSzBC.BtnCancel_Click += CancelButton_Click;

            UjHaztartTagPopupButtons.BtnSearch_Click += UjHaztartTagPopupButtons_ButtonPopupSearch_Click;
            UjHaztartTagPopupButtons.BtnDelete_Click += UjHaztartTagPopupButtons_BtnDelete_Click;
            UjHaztartTagButton.Click += UjTagNewButton_Click;

            HaztartasTagokGridView.SelectedIndexChanged += HaztartasTagokGridView_SelectedIndexChanged;

            // While the picker is open, each postback must reattach its handlers and call Show
            // again. Otherwise its buttons do nothing and the popup disappears.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();
            }
        }

        /// <summary>
        /// Closes the picker and keeps whatever was already chosen. The mode is written to session
        /// immediately rather than waiting for unload.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// In new-member mode this also clears the picker's ID and name fields before closing.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            if (SelMindPopUp == 1)
                UjHaztartTag_Cancel();

            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Hides the popup first, then in new-member mode copies the chosen client into the picker
        /// fields, and resets the mode to 0.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            if (SelMindPopUp == 1)
                UjHaztartTag_Selected(selvalue);

            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the edit window for a client from inside the picker. The page URL comes from
        /// UjHaztartTag_Edit only in mode 1. Log.UniqCode is incremented so each opened window gets
        /// its own Iframe value, for example EdNew42. The form data is passed through the fixed
        /// session key named in LOAD.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string uCode = "gkihggb34fiu65heru";
            string url = "";

            OsInsFormDatas InsData_myMindPopUp;

            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            if (SelMindPopUp == 1)
                UjHaztartTag_Edit(ref url, out InsData_myMindPopUp);
            else
                InsData_myMindPopUp = new InsData_EtkUgyfel();

            Log.UniqCode++;
            EditPEW.page_url = url + "?LOAD=" + uCode + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[uCode] = InsData_myMindPopUp;
            EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// A new client is an edit with ID 0. hova is not used.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }

        private void UjHaztartTag_Show()
        {
        }

        private void UjHaztartTag_Cancel()
        {
            UjHaztartTagPopupButtons.reset();
        }

        /// <summary>
        /// Shows the chosen ID as text and looks up the display name from EtkUgyfelAdatok.
        /// </summary>
        private void UjHaztartTag_Selected(int indike)
        {
            UjHaztartTagPopupButtons.IDErtek.Text = indike.ToString();
            UjHaztartTagPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT UgyfelNev FROM EtkUgyfelAdatok WHERE UgyfelID = {0} ORDER BY UgyfelNev", indike), "UgyfelNev", con);
            UjHaztartTag_Show();
        }

        private void UjHaztartTag_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
        }

        private void UjHaztartTagPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            UjHaztartTag_Cancel();
        }

        /// <summary>
        /// Configures the picker to list clients with a choose button and no new button. It clears
        /// the extra filter both on the control and in the session key tied to this Iframe.
        /// Handlers are attached here because Page_Load ran while the mode was still 0.
        /// </summary>
        private void UjHaztartTagPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;

            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.POPUPTYPE = "1";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Háztartás új tagja";

            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// An empty ID field gives 0, in which case only the session state is saved. A client who
        /// already has a SzeTag row with rontott=0 is refused with an error message.
        /// </summary>
        private void UjTagNewButton_Click(object sender, EventArgs e)
        {
            int SzeUgyfelID = 0;
            if (UjHaztartTagPopupButtons.IDErtek.Text.Length > 0)
                SzeUgyfelID = Convert.ToInt32(UjHaztartTagPopupButtons.IDErtek.Text);
            if (SzeUgyfelID > 0)
            {
                if (DataBaseFuncClass.NumOfOccurence("SzeTag", "TagID=" + SzeUgyfelID + " AND rontott=0", con) > 0)
                {
                    MyMasterPage.SetErrorMessage("Ez a személy már tagja egy háztartásnak!");
                }
                else
                {
                    int ujID = 0;
                    // The new row's SzeTagID is the largest one in the table plus one. For
                    // example, rows 3 and 7 give 8, and an empty table gives 1.
                    foreach (DataRow dr in EgyHaztartas.EgyHaztartasDataTable.Rows)
                    {
                        int intkod = Convert.ToInt32(dr["SzeTagID"]);
                        if (intkod > ujID)
                            ujID = intkod;
                    }
                    ujID++;

                    // Name, birth date, mother's name and address are copied so the grid can show
                    // the new member before saving.
                    DataRow ujUgyfelSor = DataBaseFuncClass.RetriveOneRow(string.Format("SELECT UgyfelNev,SzulIdoS,AnyjaNeve,UgyfelCim FROM UgyfelAdatokAll WHERE UgyfelID={0}", SzeUgyfelID), con);

                    DataRow ujsor = EgyHaztartas.EgyHaztartasDataTable.NewRow();
                    ujsor["SzeTagID"] = ujID;
                    ujsor["HaztartasID"] = EgyHaztartas.HaztartID;
                    ujsor["HaztSzam"] = EgyHaztartas.HaztSzama;
                    ujsor["TagID"] = SzeUgyfelID;
                    ujsor["rontott"] = false;

                    ujsor["UgyfelNev"] = ujUgyfelSor["UgyfelNev"];
                    ujsor["SzulIdoS"] = ujUgyfelSor["SzulIdoS"];
                    ujsor["AnyjaNeve"] = ujUgyfelSor["AnyjaNeve"];
                    ujsor["UgyfelCim"] = ujUgyfelSor["UgyfelCim"];

                    EgyHaztartas.EgyHaztartasDataTable.Rows.Add(ujsor);

                    HaztartasTagokGridView.DataSource = EgyHaztartas.EgyHaztartasDataTable;
                    HaztartasTagokGridView.DataBind();
                    UjHaztartTagPopupButtons.reset();

                    // Stores the picker values as they stand after the reset above.
                    Session["UjHazTagPWID"] = UjHaztartTagPopupButtons.IDErtek.Text;
                    Session["UjHazTagPWName"] = UjHaztartTagPopupButtons.NameErtek.Text;
                }
            }
            Save_Sessions();
        }

        /// <summary>
        /// mely is the household ID, and 0 for a new household.
        /// </summary>
        private void Load_Haztartas(int mely)
        {
            EgyHaztartas = new EgyHaztartasClass(mely, con);
            HaztartasTagokGridView.DataSource = EgyHaztartas.EgyHaztartasDataTable;
            HaztartasTagokGridView.DataBind();
        }

        private void Haztartas_New_Item_Event(int hm)
        {
            UjHazt = true;
            Load_Haztartas(0);
        }

        private void Haztartas_Edit_Item_Event(int akt_ind)
        {
            UjHazt = false;
            Load_Haztartas(akt_ind);
        }

        /// <summary>
        /// Discards nothing explicitly; the edited table simply stays in session until it is
        /// replaced.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
                Response.Redirect(HaztartasIFC.myAdatok.ReturnURL);
            else
                HaztartasReszletesAdatokPanel.Visible = false;
        }

        /// <summary>
        /// For a new household with at least one member, a new HaztSzama comes from newid. The
        /// household row is inserted and its ID is read back by that number in one batch, then
        /// stamped onto every member row. A new household with no rows skips this and goes straight
        /// to logging and Update.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (UjHazt)
            {
                if (EgyHaztartas.EgyHaztartasDataTable.Rows.Count > 0)
                {
                    EgyHaztartas.HaztSzama = DataBaseFuncClass.newid("SzeHaztartas", con);
                    SqlCommand insert_cmd = con.CreateCommand();
                    insert_cmd.CommandText = string.Format("INSERT INTO SzeHaztartas (HaztSzama,RogzitesDatuma) VALUES({0},getdate()); SELECT HaztartasID FROM SzeHaztartas WHERE HaztSzama={1};"
                        , EgyHaztartas.HaztSzama, EgyHaztartas.HaztSzama);
                    if (con.State != ConnectionState.Open)
                        con.Open();
                    int ujHaztartasId = Convert.ToInt32(insert_cmd.ExecuteScalar());
                    EgyHaztartas.HaztartID = ujHaztartasId;
                    foreach (DataRow dr in EgyHaztartas.EgyHaztartasDataTable.Rows)
                    {
                        dr["HaztartasID"] = ujHaztartasId;
                        dr["HaztSzam"] = EgyHaztartas.HaztSzama;
                    }
                }
            }

            NewLog HaztartasLog = new NewLog(6, MenuNumber, con);
            if (HaztartasLog.ErrorCode == 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<LogText>");
                foreach (DataRow dr in EgyHaztartas.EgyHaztartasDataTable.Rows)
                {
                    // Deleted, modified and added rows are all logged the same way, and unchanged
                    // rows are skipped.
                    if (dr.RowState == DataRowState.Deleted)
                        HaztartasLog.Write_MainTable_Log(ref sb, dr, "Main");
                    if (dr.RowState == DataRowState.Modified)
                        HaztartasLog.Write_MainTable_Log(ref sb, dr, "Main");
                    if (dr.RowState == DataRowState.Added)
                        HaztartasLog.Write_MainTable_Log(ref sb, dr, "Main");
                }

                // The opening tag with a Windows line break is 11 characters, so a length over 15
                // means at least one row was appended and a log entry is worth writing.
                if (sb.Length > 15)
                {
                    sb.AppendLine("</LogText>");
                    HaztartasLog.Event = sb.ToString();
                    HaztartasLog.EventType = 1;
                    HaztartasLog.Write_Log();
                }
            }

            if (con.State != ConnectionState.Open)
                con.Open();

            // Writes added, modified and deleted rows using the adapter's commands. The connection
            // is opened beforehand if needed and closed afterwards.
            EgyHaztartas.EgyHaztartasSqlDataAdapter.Update(EgyHaztartas.EgyHaztartasDataTable);

            con.Close();


            if (POPUP != "1")
                Response.Redirect(HaztartasIFC.myAdatok.ReturnURL);
            else
                HaztartasReszletesAdatokPanel.Visible = false;
        }

        private void HaztartasTagokGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows.Find needs the table to have a primary key. The selected row is flagged rontott
            // rather than removed, so the change is saved by the next Update.
            int selsorind = Convert.ToInt32(HaztartasTagokGridView.SelectedDataKey.Value);
            EgyHaztartas.EgyHaztartasDataTable.Rows.Find(selsorind)["rontott"] = true;
            HaztartasTagokGridView.DataSource = EgyHaztartas.EgyHaztartasDataTable;
            HaztartasTagokGridView.DataBind();
        }
    }
}
