/*
 * Edits one family and its list of members, keeping the members in an in-memory DataTable held by
 * EgyCsalad until the family is saved. Page state lives in Session under keys prefixed by
 * UniqCode: Page_Init restores it, Page_Unload writes it back, and handlers change the fields in
 * between. Clicking a grid row or the new-member button opens the member detail popup, and its
 * search button swaps to a client selection table whose choice fills the popup. OnSave checks the
 * rows, allocates a family id if needed, stamps it on the rows and calls EgyCsalad.Update.
 * SelData_HSNYCsalad describes the columns and query of the family list table.
 */
using System;
using synoro.Class;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYCsalad_Insert : System.Web.UI.Page
    {

        /// <summary>
        /// Replaced in Page_Init by "HSNYCs" plus the Iframe query value, so each iframe instance
        /// keeps its own Session keys.
        /// </summary>
        private string UniqCode = "CsCs";
        private string MODUL { get { return Request.QueryString["MODUL"]; } }
        private ClsHSNYCsaladTag EgyCsalad;
        private bool ujCsalad;
        private bool ujCsaladTag;
        /// <summary>
        /// Row shown in the detail popup. For a new member it is created by NewRow and joins the
        /// table only when the popup is saved.
        /// </summary>
        private DataRow popupRow;
        synoro.Class.IErrorMasterP MyMasterPage;
        private int csalad;
        public bool CBSzolgKpChecked;
        /// <summary>
        /// Greater than 0 while the client selection popup is open. Page_Load then re-wires its
        /// events and shows it again.
        /// </summary>
        int SelMindPopUp;
        /// <summary>
        /// -1 means the member popup is closed, 0 means it is open for a new member, and any other
        /// value is the key of the row being edited.
        /// </summary>
        int popupMutato = -1;
        int MenuNumber;
        SqlConnection con;
        /// <summary>
        /// Static, so it is shared by every request in the application process; OnSave serializes
        /// the id allocation and save on it.
        /// </summary>
        private static readonly object CsaladIdLock = new object();
        

        
        protected void Page_Init(Object sender, EventArgs e)
        {
            // Runs before Page_Load so that con and the restored fields are ready for every
            // handler.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
            UniqCode = "HSNYCs" + Request.QueryString["Iframe"];
            // The SelMindPopUp key is the marker for saved state. Because save_session writes
            // every key on each unload, after the first request all the casts below find values.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                csalad = Convert.ToInt32(Session[UniqCode + "csalad"] );
                ujCsaladTag = (bool)Session[UniqCode + "ujCsaladTag"];
                ujCsalad = Convert.ToBoolean(Session[UniqCode + "ujCsalad"]);
                EgyCsalad = (ClsHSNYCsaladTag)Session[UniqCode + "EgyCsalad"];
                popupRow = (DataRow)Session[UniqCode + "popupRow"];
                CBSzolgKpChecked = (bool)Session[UniqCode + "CBSzolgKpChecked"];
                popupMutato = Convert.ToInt32(Session[UniqCode + "popupMutato"]);
            }
        }
        /// <summary>
        /// Writes every field read back in Page_Init; the two methods must list the same keys.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "ujCsaladTag"] = ujCsaladTag;
            Session[UniqCode + "popupMutato"] = popupMutato;
            Session[UniqCode + "ujCsalad"] = ujCsalad;
            Session[UniqCode + "EgyCsalad"] = EgyCsalad;
            Session[UniqCode + "popupRow"] = popupRow;
            Session[UniqCode + "csalad"] = csalad;
            Session[UniqCode + "CBSzolgKpChecked"] = CBSzolgKpChecked;

        }
        protected void Page_Unload(Object sender, EventArgs e)
        {
            // Runs at the end of every request, so changes made by the handlers carry over to the
            // next postback.
            save_session();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Legend colours match the row colours set in GridView_RowDataBound: LightBlue for
            // lives with the family, Turquoise for does not.
            Dictionary<string, string> legend1 = new Dictionary<string, string>();
            legend1.Add(System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.LightBlue), "Családdal együtt él");
            legend1.Add(System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.Turquoise), "Családdal nem él együtt");
            CsaladSzin2.Init(legend1);

            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;
            System.Web.UI.HtmlControls.HtmlGenericControl lblMenuName = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
            // MODUL "5" and "6" set the header text and MenuNumber. Any other value leaves both
            // unchanged.
            switch (MODUL)
            {
                case "5":
                    lblMenuName.InnerText = "Házi segítségnyújtás/Családok";
                    MenuNumber = 1216;
                    break;
                case "6":
                    lblMenuName.InnerText = "Szociális Étkeztetés/Családok";
                    MenuNumber = 1316;
                    break;                
            }
            // Handlers are attached on every request, not only the first, so that postback events
            // reach them.
            ChkBxCsaladdalEl.CheckedChanged += new System.EventHandler(ChkBxCsaladdalEl_CheckedChanged);            
            ReszletesCsaladtagBPC.BtnSave_Click += new System.EventHandler(this.ReszletesCsaladtagBPCSaveButton_Click);
            ReszletesCsaladtagBPC.BtnCancel_Click += new System.EventHandler(this.ReszletesCsaladtagBPCCancelButton_Click);
            ReszletesCsaladtagBPC.BtnDelete_Click += new System.EventHandler(this.ReszletesCsaladtagBPCDeletButton_Click);            
            NewCsaladtagBtn.Click += new EventHandler(NewCsaladtagBtn_Click);
            CsaladTagokGridView.SelectedIndexChanged += new EventHandler(CsaladTagokGridView_SelectedIndexChanged);
            UjCsaladTagPopupButtons.BtnSearch_Click += new System.EventHandler(this.UjCsaladTagPBSearchButton_Click);
            UjCsaladTagPopupButtons.BtnDelete_Click += new System.EventHandler(this.UjCsaladTagPBDeleteButton_Click);
            CsaladIFC.reszletesPanel = CsaladReszlPanel;            
            if (!IsPostBack)
            {
                DDDBCsaladiOsszetetel.FillFromArray(synoro.Class.Szoveg.CsaladiOsszetetel, true);
                SelectString egy_ss;
                egy_ss = new SelectString("SELECT Megnevezes,RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1  ORDER BY Megnevezes", "Megnevezes");
                DDDBRokoniAg.FillFromArray(synoro.Class.Szoveg.RokoniAg, true);
                var LoadedName = Request.QueryString["LOAD"];
                // The caller stores the family's form data in Session under the name passed as
                // LOAD. EditID 0 marks a new family.
                CsaladIFC.myAdatok = (InsData_HSNYCsalad)Session[LoadedName];
                CsaladIFC.myAdatok.Init();
                CsaladIFC.Init();
                ujCsalad = CsaladIFC.myAdatok.EditID == 0;
                LoadCsaladTag(CsaladIFC.myAdatok.EditID);
                
                
            }
            CsaladSzBC.BtnSave_Click += new System.EventHandler(this.OnSave);
            CsaladSzBC.BtnCancel_Click += new System.EventHandler(this.OnCancel);

            // The selection popup takes priority over the member popup. Its handlers need wiring
            // again on each postback while it is open.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new System.EventHandler(this.MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new System.EventHandler(this.MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(this.MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
            else if (popupMutato > -1)
            {
                Popup.Show();
            }
                        
        }
        /// <summary>
        /// Closing the selection table without choosing returns to the member popup and keeps what
        /// it already held.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            Popup.Show();
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }
        /// <summary>
        /// Cancelling also clears the chosen client id (set to "0"), the name and the title in the
        /// member popup.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            Popup.Show();
            UjCsaladTagPopupButtons.IDErtek.Text = "0";
            UjCsaladTagPopupButtons.NameErtek.Text = "";
            TBLBLTitulus.Text = "";
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }
        /// <summary>
        /// selvalue is the chosen client id, which is written into the popup and used to read that
        /// client's name, title and birth date.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            UjCsaladTagPopupButtons.IDErtek.Text = selvalue.ToString();           
            DataRow SelRow = synoro.Class.DataBaseFuncClass.RetriveOneRow($@"SELECT TitulusNev,TitulusNelkuliNev,SzulIdo FROM HSNYUgyfelAdatok WHERE UgyfelID = {selvalue}", con);
            UjCsaladTagPopupButtons.NameErtek.Text = SelRow["TitulusNelkuliNev"].ToString();                      
            TBLBLTitulus.Text = SelRow["TitulusNev"].ToString();
            // A birth date that does not convert, for example a DBNull, falls back to the text
            // "1900.01.01".
            try
            {
                TBLSzulIdo.Text = Convert.ToDateTime(SelRow["SzulIdo"]).ToShortDateString();
            }
            catch
            {                
                TBLSzulIdo.Text = "1900.01.01";
            }            
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = (int)SelMindPopUp;
            Popup.Show();            
        }
        /// <summary>
        /// Opens the client edit page in an iframe popup. Its form data goes into Session under a
        /// fixed LoadName key, and the page reads it back from the LOAD parameter.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas NewInsData;
            String LoadName = "gh67ui76h5654343r436";
            String url__ = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            NewInsData = new Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
            // Increments the shared static counter so that each opening gets a new Iframe suffix,
            // and with it separate Session keys on the opened page.
            synoro.Class.Log.UniqCode = synoro.Class.Log.UniqCode + 1;
            EditPEW.page_url = url__ + "?LOAD=" + LoadName + "&POPUP=1&Iframe=EdNew" + synoro.Class.Log.UniqCode.ToString();
            NewInsData.ReturnURL = "";
            NewInsData.POPUP = "1";
            NewInsData.POPUPTYPE = "4";
            NewInsData.EditID = editvalue;
            NewInsData.Init( );
            Session[LoadName] = NewInsData;
            
          
            EditPEW.PopupExtender.Show();
            
        }
        private void MindPopUp_New_Event(string hova)
        {
            // A new client is the edit path called with 0 as EditID.
            MindPopUp_Edit_Event(0, "");
        }
        /// <summary>
        /// Clears the chosen client from the member popup without closing it.
        /// </summary>
        private void UjCsaladTagPBDeleteButton_Click(object sender, EventArgs e)
        {
            UjCsaladTagPopupButtons.IDErtek.Text = "0";
            UjCsaladTagPopupButtons.NameErtek.Text = "";
            TBLBLTitulus.Text = "";

        }
        /// <summary>
        /// Swaps the member popup for the client selection table. SelMindPopUp = 1 makes later
        /// postbacks reopen the table and re-wire the same handlers in Page_Load.
        /// </summary>
        private void UjCsaladTagPBSearchButton_Click(object sender, EventArgs e)
        {
            Popup.Hide();

            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.POPUPTYPE = "4";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.noRontott = true;
            SelectMindenSzTC.myAdatok.Init();

            // Clears the selection table's extra filter both in Session and on the control, so an
            // earlier search does not narrow this one.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Családtag";
            SelectMindenMaradButton.Click += new System.EventHandler(this.MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new System.EventHandler(this.MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(this.MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = (int)SelMindPopUp;
            SelMinPopUp.Show();
        }
        private void ChkBxCsaladdalEl_CheckedChanged(object sender, EventArgs e)
        {
            // The reason field is shown only when the member does not live with the family.
            TBLblNemACsaladdalElesOka.Visible = !ChkBxCsaladdalEl.Checked;
        }
        private void OnSave(object sender, EventArgs e)
        {
            // Checks the family form first, then the member rows. Each failure shows a message and
            // returns before anything is saved.
            DDDBCsaladiOsszetetel.Set_Show_Errors(true);
            this.Page.Validate("CsaladValGroup");
            if (!this.Page.IsValid)
            {
                return;
            }
            if (EgyCsalad.DTdataTable.Rows.Count<1)
            {
                MyMasterPage.SetPopupErrorMessage("Legalább egy családtag rögzítése kötelező");
                return;
            }
            // Counts members per RokoniAgID, which indexes 0 to 17. Ids that are missing, not
            // numeric or out of that range throw inside the try and are skipped by the catch.
            int[] y = new int[18];
            foreach (DataRow dr in EgyCsalad.DTdataTable.Rows)
            {
                int resz = 0;
                try
                {
                    resz = Convert.ToInt32(dr["RokoniAgID"]);
                    y[resz]++;                    
                }
                catch (Exception)
                {
                    // nincs megadva rokoni ág
                }

            }
            // Limits per kinship id as the messages name them. For example, three rows with
            // RokoniAgID 8 give y[8] = 3, which is more than 2, so the save is rejected.
            if (y[2]>1)
            {
                MyMasterPage.SetPopupErrorMessage("Csak 1 apa lehet egy családban!");
                return;
            }
            if (y[3] > 1)
            {
                MyMasterPage.SetPopupErrorMessage("Csak 1 anya lehet egy családban!");
                return;
            }
            if (y[4] > 2)
            {
                MyMasterPage.SetPopupErrorMessage("Csak 2 mostohaszülő lehet egy családban!");
                return;
            }
            if (y[8] > 2)
            {
                MyMasterPage.SetPopupErrorMessage("Csak 2 házastárs lehet egy családban!");
                return;
            }
            if (y[15] > 2)
            {
                MyMasterPage.SetPopupErrorMessage("Csak 2 örökbefogadó lehet egy családban!");
                return;
            }
            if (y[17] > 2)
            {
                MyMasterPage.SetPopupErrorMessage("Csak 2 nevelőszülő lehet egy családban!");
                return;
            }


            lock (CsaladIdLock)
            {
            // A new family gets MAX(CsaladID)+1. With a highest id of 41 it gets 42, and on an
            // empty table ISNULL yields 0, giving 1. An existing family keeps the id already in
            // the label.
            if (ujCsalad)
            {
                TBLblCsaladId.Text = (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(@"SELECT ISNULL(MAX(CsT.CsaladID),0) AS Counter FROM HSNYCsaladTag CsT
                    WHERE 1 =1", "Counter", con)) + 1).ToString();                              
            }
            int csaladID = Convert.ToInt32(TBLblCsaladId.Text);
            CsaladIFC.Save_Main();            
            // Deleted rows are skipped because their fields cannot be written. Every other row
            // gets the final family id, replacing the EditID set in SaveCsaladTag.
            foreach (DataRow SaveRow in EgyCsalad.DTdataTable.Rows)
            {                
                if (SaveRow.RowState != DataRowState.Deleted)
                {
                    SaveRow["CsaladID"] = csaladID;
                }                
            }
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            EgyCsalad.Update();            
            }
            // Redirects only after a successful save. Each validation failure returned earlier.
            Response.Redirect(CsaladIFC.myAdatok.ReturnURL);
            
        }
        private void OnCancel(object sender, EventArgs e)
        {
            Response.Redirect(CsaladIFC.myAdatok.ReturnURL);
        }
        /// <summary>
        /// Builds the member table for family id (0 for a new family) and binds it to the grid.
        /// </summary>
        private void LoadCsaladTag(int id)
        {
            EgyCsalad = new ClsHSNYCsaladTag(id,con);

            CsaladTagokGridView.DataSource = EgyCsalad.DTdataTable;
            CsaladTagokGridView.DataBind();
        }
        /// <summary>
        /// Copies a member row into the popup controls. Each control's Field property names its
        /// column.
        /// </summary>
        private void LoadCsaladTag(DataRow loadRow)
        {

            TBLBLTitulus.Text = loadRow[TBLBLTitulus.Field].ToString();
            ChkBxCsaladdalEl.Checked = Convert.ToBoolean(loadRow[ChkBxCsaladdalEl.Field].ToString());
            // An empty kinship value leaves the drop-down at its current selection.
            if (!string.IsNullOrEmpty(loadRow[DDDBRokoniAg.Field].ToString()))
            {
                DDDBRokoniAg.SelectedValue = loadRow[DDDBRokoniAg.Field].ToString();
            }
                        
            
            UjCsaladTagPopupButtons.Text = loadRow[UjCsaladTagPopupButtons.ViewField].ToString();
            UjCsaladTagPopupButtons.IDErtek.Text = loadRow[UjCsaladTagPopupButtons.Field].ToString();
            
            TBLblNemACsaladdalElesOka.Text = loadRow[TBLblNemACsaladdalElesOka.Field].ToString();
            // Dates are copied only when not DBNull, otherwise the date range keeps its current
            // text.
            if (loadRow[InputDateRangeMikor.TolField]!=DBNull.Value)
            {
                InputDateRangeMikor.TolText = ((DateTime)loadRow[InputDateRangeMikor.TolField]).ToShortDateString();
            }
            if (loadRow[InputDateRangeMikor.IgField] != DBNull.Value)
            {
                InputDateRangeMikor.IgText = ((DateTime)loadRow[InputDateRangeMikor.IgField]).ToShortDateString();
            }
        }
        
        /// <summary>
        /// Reverse of LoadCsaladTag: writes the popup controls into the row and then adds the
        /// client's birth date and address looked up by client id.
        /// </summary>
        private void SaveCsaladTag(DataRow SaveRow)
        {
            SaveRow[TBLBLTitulus.Field] = TBLBLTitulus.Text;
            SaveRow[ChkBxCsaladdalEl.Field] = ChkBxCsaladdalEl.Checked;            
            SaveRow[DDDBRokoniAg.Field] = DDDBRokoniAg.SelectedValue;
           
            SaveRow[UjCsaladTagPopupButtons.ViewField] = UjCsaladTagPopupButtons.Text;
            SaveRow[UjCsaladTagPopupButtons.Field] = UjCsaladTagPopupButtons.IDErtek.Text;            
            


            // Unset dates are not written, so an edited row keeps its earlier values.
            if (InputDateRangeMikor.VanDatumTol)
            {
                SaveRow[InputDateRangeMikor.TolField] = InputDateRangeMikor.TolText;
            }
            if (InputDateRangeMikor.VanDatumIg)
            {
                SaveRow[InputDateRangeMikor.IgField] = InputDateRangeMikor.IgText;
            }
            SaveRow["CsaladID"] = CsaladIFC.myAdatok.EditID;
            int ugyfelID;
            // An id text that does not parse leaves ugyfelID at 0.
            int.TryParse(UjCsaladTagPopupButtons.IDErtek.Text, out ugyfelID);
            SelectString SiCim = new SelectString("SELECT SzulIdoS,UgyfelCim AS Cim FROM EtkUgyfelAdatokCimmel WHERE UgyfelID = " + ugyfelID.ToString() + " ORDER BY SzulIdoS", "SzulIdoS");
                                   
                                   
            DataRow SelRow = synoro.Class.DataBaseFuncClass.RetriveOneRow(SiCim, con);

            SaveRow["SzulIdoS"] = SelRow["SzulIdoS"];
            SaveRow["UgyfelCim"] = SelRow["Cim"];
            SaveRow[TBLblNemACsaladdalElesOka.Field] = TBLblNemACsaladdalElesOka.Text;

            
        }
        
        /// <summary>
        /// Returns the popup to a blank new member: lives with the family, reason hidden and empty,
        /// first kinship entry.
        /// </summary>
        private void ResetCsTControls()
        {
            TBLBLTitulus.Text = "";            
            InputDateRangeMikor.reset();
            ChkBxCsaladdalEl.Checked = true;
            DDDBRokoniAg.SelectedIndex = 0;
            UjCsaladTagPopupButtons.reset();                     
            TBLblNemACsaladdalElesOka.Visible = false;
            TBLblNemACsaladdalElesOka.Text = "";
        }
        private void NewCsaladtagBtn_Click(object sender, EventArgs e)
        {
            ujCsaladTag = true;
            ResetCsTControls();
            // Setting 0 keeps the popup open across postbacks through the check in Page_Load.
            popupMutato = 0;
            popupRow = EgyCsalad.DTdataTable.NewRow();
            popupRow["TagID"] = new Fuggvenyek().Find_Next_Free_Index(EgyCsalad.DTdataTable, "TagID");
            save_session();
            Popup.Show();
            // A row not yet in the table has nothing to delete.
            ReszletesCsaladtagBPC.GetDeletButton.Visible = false;
            ErrorPanel.Visible = false;
            // Called directly so the reason field's visibility follows the reset checkbox.
            ChkBxCsaladdalEl_CheckedChanged(null, null);
        }
        private void ReszletesCsaladtagBPCCancelButton_Click(object sender, EventArgs e)
        {
            ResetCsTControls();
            ujCsaladTag = false;
            popupMutato = -1;
            Popup.Hide();

        }
        private void ReszletesCsaladtagBPCSaveButton_Click(object sender, EventArgs e)
        {

            CsaladErrorMsgController.Set_Show_Errors(CsaladTagReszletesAdatokPanel, true);           
            this.Page.Validate("CsaladTagVG");
            if (!this.Page.IsValid)
            {
                return;
            }
            // If TBLSzulIdo does not hold a date, the catch skips the check. Otherwise a start
            // date before the birth date, such as starting in 1949 for someone born in 1950, is
            // rejected.
            try
            {
                DateTime sz = System.Convert.ToDateTime(TBLSzulIdo.Text);
                if (InputDateRangeMikor.VanDatumTol && (InputDateRangeMikor.GetDateTimeTol < sz))
                {
                    ErrorPanel.Visible = true;
                    ErrorMessage.Text = "Együtt élés időszaka hibás!";
                    return;
                }                
            }
            
            catch { }
                // A start date later than the end date is rejected when both are set.
                if (InputDateRangeMikor.VanDatumTol && InputDateRangeMikor.VanDatumIg && InputDateRangeMikor.GetDateTimeTol > InputDateRangeMikor.GetDateTimeIg)
            {
                ErrorPanel.Visible = true;
                ErrorMessage.Text = "Együtt élés időszaka hibás!";
                return;
            }

            int ugyfelID;
            int.TryParse(UjCsaladTagPopupButtons.IDErtek.Text, out ugyfelID);
            // Counts rows in other families where this client lives with the family. Any count
            // above 0 blocks the save.
            SelectString SiOssz = new SelectString("SELECT COUNT(*) AS Osszeg FROM HSNYCsaladTag WHERE UgyfelID = " + ugyfelID.ToString()
                + " AND CsaladID <> " + CsaladIFC.myAdatok.EditID.ToString()
                + " AND CsaladdalEgyuttEl = 1 ORDER BY Osszeg", "Osszeg");

            foreach (var item in EgyCsalad.DTdataTable.Rows)
            {
                // The same client in another row of this family is a duplicate. The row with
                // popupRow's own TagID is excluded, so re-saving an edited member passes.
                if (((DataRow)item)["UgyfelID"].ToString() == UjCsaladTagPopupButtons.IDErtek.Text && ((DataRow)item)["TagID"].ToString() != popupRow["TagID"].ToString() )
                {
                    ErrorPanel.Visible = true;
                    ErrorMessage.Text = "Ez a személy már szerepel ebben a családban";                    
                    return;
                }
            }
            if (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(SiOssz, "Osszeg", con))>0)
            {
               
                    ErrorPanel.Visible = true;
                    ErrorMessage.Text = "Ez a személy már szerepel egy családban";                    
                    return;                
            }

            ErrorPanel.Visible = false;
            // Editing writes into the row found by its key. A new member's row is filled first and
            // then added to the table.
            if (!ujCsaladTag)
            {
                SaveCsaladTag(EgyCsalad.DTdataTable.Rows.Find(popupMutato));                                                                   
            }
            else
            {
                SaveCsaladTag(popupRow);                
                EgyCsalad.DTdataTable.Rows.Add(popupRow);
                                
            }
            CsaladTagokGridView.DataSource = EgyCsalad.DTdataTable;
            CsaladTagokGridView.DataBind();
            ujCsaladTag = false;
            popupMutato = -1;
            Popup.Hide();           
        }
        /// <summary>
        /// Only rows already in the table are deleted. For a new member, cancelling the popup is
        /// enough.
        /// </summary>
        private void ReszletesCsaladtagBPCDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujCsaladTag)
            {
                EgyCsalad.DTdataTable.Rows.Find(popupMutato).Delete();
                CsaladTagokGridView.DataSource = EgyCsalad.DTdataTable;
                CsaladTagokGridView.DataBind();
            }
            ujCsaladTag = false;
            Popup.Hide();
            popupMutato = -1;


        }
        private void CsaladTagokGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid's data key is the value Rows.Find uses to locate the row in the member
            // table.
            popupMutato = Convert.ToInt32(CsaladTagokGridView.SelectedDataKey.Value.ToString());
            popupRow = EgyCsalad.DTdataTable.Rows.Find(popupMutato);            
            LoadCsaladTag(popupRow);
            Popup.Show();
            // Deleting is offered only for rows added since the table was loaded.
            ReszletesCsaladtagBPC.GetDeletButton.Visible = popupRow.RowState == DataRowState.Added;
            ErrorPanel.Visible = false;
        }
        protected void GridView_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // Header, footer and pager rows keep their default colour.
            if ((e.Row.RowType != DataControlRowType.DataRow) ) return;            

            
                // Both grids must have the lives-with-family checkbox as the first control in
                // their last cell.
                if((((GridView)sender).ID == "CsaladTagokGridView") || (((GridView)sender).ID == "CsaladGridView"))
                { if (((CheckBox)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).Checked)
                    {
                        e.Row.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else
                    {
                        e.Row.BackColor = System.Drawing.Color.Turquoise;
                    }

                }
            
        }
        

    }
    /// <summary>
    /// Column and query settings for the searchable family list, read from ViewHSNYCsalad.
    /// </summary>
    public class SelData_HSNYCsalad : OsSzukitoTablaAdatok
    {
        
        /// <summary>
        /// Each entry gives the column name, header text, width, alignment, filter type and a flag.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("CsaladID", "Család azonosító", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TitulusNev", "Titulus", 60, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TitulusNelkuliNev", "Név", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelCim", "Címe", 400, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("RokoniAg_Nev", "Rokoni ág", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);            
            TOK.Add("CsaladdalEgyuttEl", "Családdal együtt él", 150, HorizontalAlign.Center, SzuroType.Logikai, true);




        }
        public override void Set_SzukitoSelectString()
        {            
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("SELECT TagID,UgyfelID,CsaladID,TitulusNelkuliNev,TitulusNev,SzulIdoS,AnyjaNeve,UgyfelCim");
            sb.AppendLine(",(CASE RokoniAgID");
            // Turns each row of Szoveg.RokoniAg into WHEN column 1 THEN column 0, so a row
            // {"name","3"} produces WHEN '3' THEN 'name'. Ids not in the array show as a single
            // space.
            for (int i = 0; i < synoro.Class.Szoveg.RokoniAg.GetLength(0); i++)
            {
                sb.AppendLine("WHEN '" + Szoveg.RokoniAg[i, 1] + "' THEN '" + Szoveg.RokoniAg[i, 0] + "'");
            }
            sb.AppendLine(" ELSE ' '");
            sb.AppendLine("END) AS RokoniAg_Nev,CsaladdalEgyuttEl");


            SSS = new SzukitoSelectString();
            SSS.select_string = sb.ToString();
            SSS.from_string = "FROM ViewHSNYCsalad";
            SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY TitulusNelkuliNev";
        }
        
        
        /// <summary>
        /// Sets the key column and paging (10 rows, page 1) before building the columns and query.
        /// InsertURL points back to this page.
        /// </summary>
        public override void Init()
        {           
            MainIndex = "CsaladID";            
            orderNev = "";            
            RowPerPage = 10;
            PagerPage = 1;            
            Set_TablaOszlopok();                                   
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYCsalad_Insert.aspx";
        }
    }
}
