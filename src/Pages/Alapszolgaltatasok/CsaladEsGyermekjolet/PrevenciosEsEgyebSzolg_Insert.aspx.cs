/*
 * Drives the edit form for one preventive or other service record together with two in-memory
 * child lists, responsible workers and participants. The main record is loaded and saved through
 * PrevenciosEsEgyebSzolgIFC, whose data object arrives in Session under the LOAD query value; that
 * control's new and edit events reload both child DataTables from the database. Child rows are
 * added, changed and deleted through modal popups, and each popup's fields are filled from a
 * shared selector popup whose current purpose is held in SelMindPopUp. All of this state survives
 * postbacks: Page_Unload writes it to Session and Page_Init reads it back, under keys prefixed
 * with UniqCode. Saving validates the form, writes the main record, logs changes for existing
 * records, then writes both child tables against the record's EditID and either redirects or hides
 * the panel.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using synoro.Pages.UserControls;
using System.Data;
using synoro.Class;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class PrevenciosEsEgyebSzolg_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Set from Page.Master in Page_Load; SaveButton_Click uses it to show form-level error
        /// messages, so both master pages this page can use must implement IErrorMasterP.
        /// </summary>
        IErrorMasterP MyMasterPage;
        
        /// <summary>
        /// Prefix for every Session key this page writes. Page_Init replaces it with "Psz" plus the
        /// Iframe query value, so copies of the page in different iframes keep separate state.
        /// </summary>
        private string UniqCode = "PSz";
        /// <summary>
        /// -1 means the responsible popup is closed, 0 means a new row is being added, and any
        /// other value is the FelelosID key of the row being edited, which is passed to Rows.Find.
        /// Page_Load reopens the popup whenever the value is above -1.
        /// </summary>
        private int FelelosPopupMutato = -1;
        /// <summary>
        /// Same convention as FelelosPopupMutato, applied to the participant popup and to
        /// ResztvevoID keys.
        /// </summary>
        private int ResztvevoPopupMutato = -1;
        private int UgyfelPopupMutato = -1;
        /// <summary>
        /// Passed to NewLog and SaveTempTable on save; both MODUL cases in Page_Load assign this
        /// same value.
        /// </summary>
        private int MenuNumber = 1615;

        private bool ujPrevSzolg;
        /// <summary>
        /// While adding, a detached row from NewRow that joins the table only after a successful
        /// save; while editing, the row found by key.
        /// </summary>
        DataRow FelelosEditRow;
        DataRow ResztvevoEditRow;

        /// <summary>
        /// True from BtnAddFelelos_Click until save or cancel; tells the save handler to add
        /// FelelosEditRow instead of updating the row found by FelelosPopupMutato.
        /// </summary>
        bool UjFelelosPopupElem;
        bool UjResztvevoPopupElem;


        /// <summary>
        /// Holds the DataTable and DataAdapter for the responsible rows; LoadFelelos(int) replaces
        /// it whenever a record is loaded.
        /// </summary>
        synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Felelos FelelosData;
        synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Resztvevo ResztvevoData;

        /// <summary>
        /// Set by the new item event. On save it decides whether the recorder fields are filled and
        /// whether the change log is skipped.
        /// </summary>
        private bool ujRekord;

        /// <summary>
        /// Opened from the Catalog cookie in Page_Init; every query, log write and table save in
        /// this class runs on it.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Which field the shared selector popup is filling, as a MindPopUpAction value; 0 means no
        /// selector is open.
        /// </summary>
        private int SelMindPopUp;
        /// <summary>
        /// Values run 1 to 4 and are stored in Session as plain ints, so reordering them would
        /// change what a stored value means.
        /// </summary>
        private enum MindPopUpAction { Felelos = 1, Resztvevo, Ugyfel, Telepules }

        /// <summary>
        /// Set when a participant is selected in the grid or a new one is started, and carried
        /// through Session.
        /// </summary>
        string selectedUgyfelID = "";

        /// <summary>
        /// "1" when the page runs inside another page's popup. It switches to the empty master
        /// page, skips the menu title, and makes save and cancel hide the panel instead of
        /// redirecting.
        /// </summary>
        private string POPUP
        {
            get
            {
                return Request.QueryString["POPUP"];
            }
        }

        /// <summary>
        /// "3" and "4" choose the menu title text; the value is also passed to the selectors as the
        /// MODUL parameter.
        /// </summary>
        private string MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }

        /// <summary>
        /// Called from Page_Unload at the end of every request. Every key read in Page_Init must
        /// also be written here, because the direct int and bool casts there fail on a missing
        /// entry. Page_Init restores only when the SelMindPopUp key exists, and this method always
        /// writes it, so from the second request onward the restore always runs.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "FelelosEditRow"] = FelelosEditRow;
            Session[UniqCode + "ResztvevoEditRow"] = ResztvevoEditRow;

            Session[UniqCode + "ujPrevSzolg"] = ujPrevSzolg;

            Session[UniqCode + "UjFelelosPopupElem"] = UjFelelosPopupElem;
            Session[UniqCode + "UjResztvevoPopupElem"] = UjResztvevoPopupElem;

            Session[UniqCode + "FelelosPopupMutato"] = FelelosPopupMutato;
            Session[UniqCode + "ResztvevoPopupMutato"] = ResztvevoPopupMutato;
            Session[UniqCode + "UgyfelPopupMutato"] = UgyfelPopupMutato;

            Session[UniqCode + "FelelosData"] = FelelosData;
            Session[UniqCode + "ResztvevoData"] = ResztvevoData;

            Session[UniqCode + "ujRekord"] = ujRekord;
            Session[UniqCode + "selectedUgyfelID"] = selectedUgyfelID;
        }

        /// <summary>
        /// Runs before Page_Load, so the restored popup pointers and SelMindPopUp are in place when
        /// Page_Load decides which popups to reopen and which handlers to attach.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // Request.Cookies returns null for a missing cookie, so a request without Catalog
            // fails here before anything else runs.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
        
           // Must come before the Session reads below, because those keys depend on the Iframe
           // value.
           UniqCode = "Psz" + Request.QueryString["Iframe"];
            
            // HttpSessionState.Timeout is in minutes, so this keeps the session for 300 minutes
            // (five hours).
            Session.Timeout = 300;

            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                //a GridView esetében használatos valtozok helyreallitasa

                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                FelelosEditRow = (DataRow)Session[UniqCode + "FelelosEditRow"];
                UjFelelosPopupElem = (bool)Session[UniqCode + "UjFelelosPopupElem"];
                FelelosPopupMutato = (int)Session[UniqCode + "FelelosPopupMutato"];
                ResztvevoEditRow = (DataRow)Session[UniqCode + "ResztvevoEditRow"];
                UjResztvevoPopupElem = (bool)Session[UniqCode + "UjResztvevoPopupElem"];
                ResztvevoPopupMutato = (int)Session[UniqCode + "ResztvevoPopupMutato"];
                UgyfelPopupMutato = (int)Session[UniqCode + "UgyfelPopupMutato"];

                ujPrevSzolg = (bool)Session[UniqCode + "ujPrevSzolg"];

                ujRekord = (bool)Session[UniqCode + "ujRekord"];

                FelelosData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Felelos)Session[UniqCode + "FelelosData"];

                ResztvevoData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Resztvevo)Session[UniqCode + "ResztvevoData"];

                selectedUgyfelID = (string)Session[UniqCode + "selectedUgyfelID"];
            }

        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();

        }

        /// <summary>
        /// MasterPageFile can only be changed in PreInit, so popup mode has to choose
        /// EmptyMasterPage here rather than in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (IErrorMasterP)Page.Master;


            // MenuNameHolder is looked up only on the normal master; in popup mode it is skipped,
            // since the empty master is not used for it.
            if (POPUP != "1")
            {
                System.Web.UI.HtmlControls.HtmlGenericControl MenuNameHolder = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");

                switch (MODUL)
                {
                    case "3":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Prevenciós foglalkozások";
                        break;
                    case "4":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét központ/Prevenciós foglalkozások";
                        break;
                    default:
                        break;
                }
            }

            switch (MODUL)
            {
                case "3":
                    MenuNumber = 1615;
                    break;
                case "4":
                    MenuNumber = 1615;
                    break;
                default:
                    break;
            }

            // Control fields are not kept between requests, so the detail panel reference is
            // handed to the control on every load.
            PrevenciosEsEgyebSzolgIFC.reszletesPanel = PrevenciosEsEgyebSzolgReszletesAdatokPanel;

            if (!IsPostBack)
            {
                // Fills the type dropdown from Szoveg.PrevSzolgTipus, the same table
                // MainTLog_DDL_naplo uses to turn a type code back into its text for the log.
                PrevSzolgTipusIdDDDB.FillFromArray(Szoveg.PrevSzolgTipus, true);

                string key = Request.QueryString["LOAD"];

                // Session must already hold an InsData_PrevenciosEsEgyebSzolg under the LOAD query
                // value; a missing entry leaves myAdatok null and the Init call on the next line
                // fails.
                PrevenciosEsEgyebSzolgIFC.myAdatok = (InsData_PrevenciosEsEgyebSzolg)Session[key];
                PrevenciosEsEgyebSzolgIFC.myAdatok.Init();
                // Both events are subscribed before the control's Init is called, and only on the
                // first request.
                PrevenciosEsEgyebSzolgIFC.New_Item_Event += PrevSzolgGC_New_Item_Event;
                PrevenciosEsEgyebSzolgIFC.Edit_Item_Event += PrevSzolgGC_Edit_Mode_Event;
                PrevenciosEsEgyebSzolgIFC.Init();
            }

            // Event subscriptions do not persist between requests, so every handler is attached
            // again on each load, before the control raises its postback event.
            PrevenciosEsEgyebSzolgSzBC.BtnSave_Click += SaveButton_Click;
            PrevenciosEsEgyebSzolgSzBC.BtnCancel_Click += CancelButton_Click;
            TelepulesPopupButtons.BtnSearch_Click += TelepulesPopupButtons_ButtonPopupSearch_Click;
            TelepulesPopupButtons.BtnDelete_Click += TelepulesPopupButtons_BtnDelete_Click;

            ResztvevoPopupButtons.BtnSearch_Click += ResztvevoPopupButtons_ButtonPopupSearch_Click;
            ResztvevoPopupButtons.BtnDelete_Click += ResztvevoPopupButtons_BtnDelete_Click;

            UgyfelPopupButtons.BtnSearch_Click += UgyfelPopupButtons_ButtonPopupSearch_Click;
            UgyfelPopupButtons.BtnDelete_Click += UgyfelPopupButtons_BtnDelete_Click;

            FelelosPopupButtons.BtnSearch_Click += FelelosPopupButtons_ButtonPopupSearch_Click;
            FelelosPopupButtons.BtnDelete_Click += FelelosPopupButtons_BtnDelete_Click;

            // A selector was left open by the previous request: its handlers are reattached so its
            // buttons and grid events reach this page, and it is shown again.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;


                SelMinPopUp.Show();
            }
            else
            {
                // With no selector open, any child popup still being edited (pointer above -1,
                // including 0 for a new row) is kept on screen.
                if (FelelosPopupMutato > -1) FelelosPopup.Show();
                if (ResztvevoPopupMutato > -1) ResztvevoPopup.Show();
            }

            BPCResztvevo.BtnCancel_Click += ResztvevokCancelButton_Click;
            BPCResztvevo.BtnSave_Click += ResztvevokSaveButton_Click;
            BPCResztvevo.BtnDelete_Click += BPCResztvevoDeletButton_Click;
            BPCFelelos.BtnSave_Click += FelelosSaveButton_Click;
            BPCFelelos.BtnCancel_Click += FelelosCancelButton_Click;
            BPCFelelos.BtnDelete_Click += BPCFelelosDeletButton_Click;


            ResztvevoGridView.SelectedIndexChanged += ResztvevoGridView_SelectedIndexChanged;
            FelelosGridView.SelectedIndexChanged += FelelosGridView_SelectedIndexChanged;

            BtnAddFelelos.Click += BtnAddFelelos_Click;
            BtnAddResztvevo.Click += BtnAddResztvevo_Click;
            
            ChkBxSzolgVegzi.CheckedChanged += ChkBxSzolgVegzi_CheckedChanged;
            ChkBxEllatott.CheckedChanged += ChkBxEllatott_CheckedChanged;

            NapiCheckBoxDB.CheckedChanged += GetCheckBox_CheckedChanged;
            // Called directly so the hours label and end-date box match the checkbox on every
            // request, not only when it changes.
            GetCheckBox_CheckedChanged(null, null);
        }


        /// <summary>
        /// In daily mode the hours label is shown and the end-date box hidden; SaveButton_Click
        /// then copies the start date into the end date.
        /// </summary>
        private void GetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (NapiCheckBoxDB.Checked)
            {
                OrakTextBoxLabel.Visible = true;
                PrevSzolgIdoRange.GetIgBox.Visible = false;
            }
            else
            {
                OrakTextBoxLabel.Visible = false;
                PrevSzolgIdoRange.GetIgBox.Visible = true;
            }
        }

        /// <summary>
        /// Closes the selector and reopens the popup it was opened from, leaving the field as it
        /// was. Telepules has no case because its field sits on the main form and has no popup.
        /// SelMindPopUp is reset and written to Session at once, so a later load does not reopen
        /// the selector.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case (int)MindPopUpAction.Resztvevo:
                    Resztvevo_Show();
                    break;
                case (int)MindPopUpAction.Ugyfel:
                    Ugyfel_Show();
                    break;
                case (int)MindPopUpAction.Felelos:
                    Felelos_Show();
                    break;
                default:
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Clears the field the selector was opened for, then reopens its popup; for Telepules only
        /// the field is cleared.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case (int)MindPopUpAction.Telepules:
                    Telepules_Cancel();
                    break;
                case (int)MindPopUpAction.Resztvevo:
                    Resztvevo_Cancel();
                    Resztvevo_Show();
                    break;
                case (int)MindPopUpAction.Ugyfel:
                    Ugyfel_Cancel();
                    Ugyfel_Show();
                    break;
                case (int)MindPopUpAction.Felelos:
                    Felelos_Cancel();
                    Felelos_Show();
                    break;
                default:
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// selvalue is the ID of the row chosen in the selector; the matching _Selected method
        /// loads the display data for it and reopens the popup it belongs to.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case (int)MindPopUpAction.Telepules:
                    Telepules_Selected(selvalue);
                    break;
                case (int)MindPopUpAction.Resztvevo:
                    Resztvevo_Selected(selvalue);
                    break;
                case (int)MindPopUpAction.Ugyfel:
                    Ugyfel_Selected(selvalue);
                    break;
                case (int)MindPopUpAction.Felelos:
                    Felelos_Selected(selvalue);
                    break;
                default:
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the editor page that matches the current selector in the EditPEW iframe. The data
        /// object goes through Session under the key given as LOAD, the same handover this page
        /// reads in its own Page_Load. The default case gives CimTelepules data with an empty URL,
        /// so the out variable is always assigned.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue,string hova)
        {
            OsInsFormDatas InsData_myMindPopUp;
            string key_to_insdata = "f348fh378fhfir8ug3"; // key_to_insdata_PrevSzolg  Itt elegendő egy azonosító, hiszen egyszerre csak egy lehet aktiv.
            string mypage_url = "";

            // Reuses the selector's caption as the message shown in the edit popup.
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case (int)MindPopUpAction.Telepules:
                    Telepules_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case (int)MindPopUpAction.Resztvevo:
                    Resztvevo_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case (int)MindPopUpAction.Ugyfel:
                    Ugyfel_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case (int)MindPopUpAction.Felelos:
                    Felelos_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                default:
                    InsData_myMindPopUp = new synoro.Pages.Common.kodtarak.InsData_CimTelepules();
                    break;
            }

            // Incrementing the shared counter gives each opening its own Iframe value, for example
            // EdNew followed by the new counter value.
            Log.UniqCode ++;
            EditPEW.page_url = mypage_url + "?LOAD=" + key_to_insdata + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();


            //Add Params "EditID" - hoz lesz forditva a kulso oldalon
            //         "POPUP" - Ha  POPUP=1 akkor nincs return a kulso oldalon
            //         "LOAD" - key to Kulso oldal InsData adat a Session adatokban.
            InsData_myMindPopUp.ReturnURL = "";
            // EditID 0 comes from MindPopUp_New_Event and asks for a new item; any other value is
            // the ID chosen for editing in the selector.
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();// Itt frissitem az adatokat amit a Session-ban elhelyerek.

            // Stored only after Init, so the editor page receives the refreshed object.
            Session[key_to_insdata] = InsData_myMindPopUp;

            // Shown last, after the URL and the Session data are both in place for the iframe.
            EditPEW.PopupExtender.Show();


        }
        /// <summary>
        /// A new item is an edit with EditID 0; hova is not used.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0,"");
        }



        /// <summary>
        /// Empty because the settlement field lives on the main form, so there is no popup to
        /// reopen.
        /// </summary>
        private void Telepules_Show()
        {
        }

        private void Telepules_Cancel()
        {
            TelepulesPopupButtons.reset();
        }

        /// <summary>
        /// Shows the chosen ID and looks up the settlement name for it on the shared connection.
        /// </summary>
        private void Telepules_Selected(int indike)
        {
            TelepulesPopupButtons.IDErtek.Text = indike.ToString();
            TelepulesPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(String.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", indike), "TelepulesNev", con);

            Telepules_Show();
        }

        private void Telepules_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";

            //Az objektumot KÜlsö oldalon létre kell hozni, mert különböző insert oldal (külső, belsö) más adatokat használ
            InsData_myMindPopUp = new synoro.Pages.Common.kodtarak.InsData_CimTelepules();
        }

        protected void TelepulesPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Telepules_Cancel();
        }
        /// <summary>
        /// Opens the selector over settlements with the choose button on and no new button. The
        /// handlers are attached here because Page_Load attached them only when SelMindPopUp was
        /// already set. SelMindPopUp is written to Session before the popup is shown.
        /// </summary>
        protected void TelepulesPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {

            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;

            SelectMindenSzTC.myAdatok.VanValasztGomb = true;

            SelectMindenSzTC.myAdatok.Init();


            // Clears the selector's external filter both on the control and in the Session entry
            // under the SzTab key for this Iframe.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Település";

            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            
            SelMindPopUp = (int)MindPopUpAction.Telepules;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }


        /// <summary>
        /// Treats the ID in ResztvevoPopupButtons as a journal NaploID and fetches that journal
        /// entry joined with its client and the client's primary, non-voided address. It fills the
        /// participant fields, including UgyfelID and NaploID, which SaveResztvevo reads back. The
        /// left joins keep the row when the client has no such address, leaving Telepules empty.
        /// </summary>
        private void ResztvevoExtension()
        {
            System.Data.DataRow LoadRowUgyfel;
            LoadRowUgyfel = DataBaseFuncClass.RetriveOneRow(new SelectString("SELECT N.UgyfelID, U.Vez_Nev + ' ' + U.Uto_Nev AS UgyfelNev," +
                                                                                    "U.TajSzam,U.Neme," +
                                                                                    "U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve, CONVERT(VARCHAR(10), U.SzulIdo, 102) AS SzulIdo," +
                                                                                    "CT.TelepulesNev AS Telepules, NaploID " +
                                                                       "FROM CsGyJForNaploView N " +
                                                                        "LEFT OUTER JOIN SzeUgyfel U ON N.UgyfelID = U.UgyfelID " +
                                                                        "LEFT OUTER JOIN SzeUgyfelCim UC ON UC.UgyfelID = U.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott=0" + //Szakmailag jó ha az Ugyfel megjelenitési lekérdezésében is rontott feltételt használunk.
                                                                        "LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID " +
                                                                        "WHERE NaploID = " + ResztvevoPopupButtons.IDErtek.Text + " ORDER BY UgyfelNev", "UgyfelNev"), con);

            
            ResztvevoPopupButtons.Text = LoadRowUgyfel["UgyfelNev"].ToString();

            TBLResztvevoAnyjaNeve.Text = LoadRowUgyfel["AnyjaNeve"].ToString();
            TBLResztvevoSzulIdo.Text = LoadRowUgyfel["SzulIdo"].ToString();
            TBLResztvevoTajSzam.Text = LoadRowUgyfel["TajSzam"].ToString();
            TBLResztvevoTelepules.Text = LoadRowUgyfel["Telepules"].ToString();
            TBLUgyfelID.Text = LoadRowUgyfel["UgyfelID"].ToString();
            TBLForgalmiNaploID.Text = LoadRowUgyfel["NaploID"].ToString();

           
        }

        private void Resztvevo_Show()
        {
            ResztvevoPopup.Show();
        }

        /// <summary>
        /// Clears the participant picker and every field ResztvevoExtension fills, so a cancelled
        /// choice leaves no values behind for SaveResztvevo.
        /// </summary>
        private void Resztvevo_Cancel()
        {
            ResztvevoPopupButtons.reset();

            TBLResztvevoAnyjaNeve.Text = "";
            TBLResztvevoSzulIdo.Text = "";
            TBLResztvevoTajSzam.Text = "";
            TBLResztvevoTelepules.Text = "";
            TBLForgalmiNaploID.Text = "";
            TBLUgyfelID.Text = "";
        }

        /// <summary>
        /// Selection path for the journal-based picker: store the ID, fill the fields from the
        /// database, then reopen the participant popup.
        /// </summary>
        private void Resztvevo_Selected(int indike)
        {
            ResztvevoPopupButtons.IDErtek.Text = indike.ToString();
            ResztvevoExtension();


            Resztvevo_Show();
        }

        /// <summary>
        /// Opens the same editor page and data type as Felelos_Edit.
        /// </summary>
        private void Resztvevo_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
            InsData_myMindPopUp = new CsGyJTorzsek.InsData_CsGyJDolgozo();
        }

        protected void ResztvevoPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Resztvevo_Cancel();
        }
        /// <summary>
        /// Opens the selector over journal entries, with MODUL and PREVENCIOS=1 as parameters. The
        /// participant popup is hidden first so only one modal is on screen; Marad and Cancel
        /// reopen it afterwards.
        /// </summary>
        protected void ResztvevoPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_ForgalmiNaplo();
            SelectMindenSzTC.myAdatok.POPUP = "1";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.paramok["PREVENCIOS"] = "1";

            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Ellátott adatai";

            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;

            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            ResztvevoPopup.Hide();
            SelMindPopUp = (int)MindPopUpAction.Resztvevo;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }


        /// <summary>
        /// Looks up the client directly by UgyfelID, with no journal entry, so ForgalmiNaploID is
        /// cleared and SaveResztvevo stores 0 for it when the participant is not marked Ellatott.
        /// </summary>
        private void UgyfelExtension()
        {
            System.Data.DataRow LoadRowUgyfel;
            LoadRowUgyfel = DataBaseFuncClass.RetriveOneRow(new SelectString("SELECT U.UgyfelID, U.Vez_Nev + ' ' + U.Uto_Nev AS UgyfelNev," +
                                                                                    "U.TAJSzam,U.Neme," +
                                                                                    "U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve, CONVERT(VARCHAR(10), U.SzulIdo, 102) AS SzulIdo," +
                                                                                    "CT.TelepulesNev AS Telepules " +
                                                                       "FROM SzeUgyfel U " +
                                                                        "LEFT OUTER JOIN SzeUgyfelCim UC ON UC.UgyfelID = U.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott=0" + //Szakmailag jó ha az Ugyfel megjelenitési lekérdezésében is rontott feltételt használunk.
                                                                        "LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID " +
                                                                        "WHERE U.UgyfelID = " + UgyfelPopupButtons.IDErtek.Text + " ORDER BY UgyfelNev", "UgyfelNev"), con);


            UgyfelPopupButtons.Text = LoadRowUgyfel["UgyfelNev"].ToString();

            TBLResztvevoAnyjaNeve.Text = LoadRowUgyfel["AnyjaNeve"].ToString();
            TBLResztvevoSzulIdo.Text = LoadRowUgyfel["SzulIdo"].ToString();
            TBLResztvevoTajSzam.Text = LoadRowUgyfel["TajSzam"].ToString();
            TBLResztvevoTelepules.Text = LoadRowUgyfel["Telepules"].ToString();
            TBLUgyfelID.Text = LoadRowUgyfel["UgyfelID"].ToString();
            TBLForgalmiNaploID.Text = "";

 
        }

        /// <summary>
        /// Opens the participant popup, because the client picker sits inside it.
        /// </summary>
        private void Ugyfel_Show()
        {
            ResztvevoPopup.Show();
        }
        /// <summary>
        /// Same clearing as Resztvevo_Cancel, but it resets the client picker instead of the
        /// journal picker.
        /// </summary>
        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();

            TBLResztvevoAnyjaNeve.Text = "";
            TBLResztvevoSzulIdo.Text = "";
            TBLResztvevoTajSzam.Text = "";
            TBLResztvevoTelepules.Text = "";
            TBLForgalmiNaploID.Text = "";
            TBLUgyfelID.Text = "";
        }

        private void Ugyfel_Selected(int indike)
        {
            UgyfelPopupButtons.IDErtek.Text = indike.ToString();
            UgyfelExtension();


            Ugyfel_Show();
        }

        private void Ugyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_CsGyJUgyfel();
        }

        protected void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }
        /// <summary>
        /// Opens the selector over clients for this MODUL and hides the participant popup while it
        /// is open.
        /// </summary>
        protected void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();


            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Résztvevő adatai";

            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            ResztvevoPopup.Hide();
            SelMindPopUp = (int)MindPopUpAction.Ugyfel;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }


        /// <summary>
        /// Fills the worker name by DolgozoID and then the worker's job name in a second query.
        /// </summary>
        private void FelelosExtension()
        {
            FelelosPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell("SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = " + FelelosPopupButtons.IDErtek.Text + " ORDER BY DolgozoNev", "DolgozoNev", con);

            // The CASE is built from Szoveg.DolgozoTipusSz, mapping each column 1 code to its
            // column 0 name. With two entries it reads CASE DM.MunkakorID WHEN 'code0' THEN
            // 'name0' WHEN 'code1' THEN 'name1' ELSE ' ' END, so an unknown code gives a single
            // space.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT TOP 1");
            sb.Append("(CASE DM.MunkakorID");
            for (int i = 0; i < Szoveg.DolgozoTipusSz.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + Szoveg.DolgozoTipusSz[i, 1] + "' THEN '" + Szoveg.DolgozoTipusSz[i, 0] + "'");
            }
            sb.Append(" ELSE ' '");
            sb.Append(" END) AS MunkakorNev FROM Dolgozo D ");
            sb.Append(" LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DM ON DM.DolgozoID=D.DolgozoID ");
            sb.Append(" WHERE D.DolgozoID = " + FelelosPopupButtons.IDErtek.Text + " ORDER BY MunkakorNev");


            // The left join keeps a row for a worker with no job entry, which gives ' '. TOP 1
            // with ORDER BY returns one row even when the worker has several job entries.
            System.Data.DataRow LoadRowMunkaKorNev;
            LoadRowMunkaKorNev = DataBaseFuncClass.RetriveOneRow(new SelectString(sb.ToString(), "MunkakorNev"), con);
            TBLMunkakorNev.Text = LoadRowMunkaKorNev["MunkakorNev"].ToString();

        }

        private void Felelos_Show()
        {
            FelelosPopup.Show();
        }

        /// <summary>
        /// Also clears the job name, which FelelosExtension fills separately from the picker.
        /// </summary>
        private void Felelos_Cancel()
        {
            FelelosPopupButtons.reset();
            TBLMunkakorNev.Text = "";
        }

        /// <summary>
        /// Selection path for the responsible picker: store the ID, fill the name and job name,
        /// reopen the popup.
        /// </summary>
        private void Felelos_Selected(int indike)
        {
            FelelosPopupButtons.IDErtek.Text = indike.ToString();
            FelelosExtension();

            Felelos_Show();
        }

        private void Felelos_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
            InsData_myMindPopUp = new CsGyJTorzsek.InsData_CsGyJDolgozo();
        }

        protected void FelelosPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Felelos_Cancel();
        }
        /// <summary>
        /// Opens the selector over workers for this MODUL, with an empty caption, after hiding the
        /// responsible popup.
        /// </summary>
        protected void FelelosPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_CsGyJDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = "1";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "";

            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;


            FelelosPopup.Hide();
            SelMindPopUp = (int)MindPopUpAction.Felelos;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;


            SelMinPopUp.Show();
        }



        /// <summary>
        /// LoadComplete runs after the postback event handlers, so visibility here reflects
        /// checkbox values those handlers just set. When ChkBxSzolgVegzi is checked, responsible
        /// persons are entered as free text and the grid panel is hidden.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (ChkBxSzolgVegzi.Checked)
            {
                TBLblFelelosok.GetTextBox.Visible = true;
                FelelosUpdatePanel.Visible = false;
            }
            else
            {
                TBLblFelelosok.GetTextBox.Visible = false;
                FelelosUpdatePanel.Visible = true;
            }

            // Settlement and birth date are always visible and required, whichever picker is
            // active.
            TBLResztvevoTelepules.Visible = TBLResztvevoTelepules.Required = true;
            TBLResztvevoSzulIdo.Visible = TBLResztvevoSzulIdo.Required = true;

            // Exactly one of the two participant pickers is visible and required: the journal
            // picker when Ellatott is checked, the client picker otherwise.
            if (ChkBxEllatott.Checked)
            {
                ResztvevoPopupButtons.Visible = ResztvevoPopupButtons.Required = true;
                UgyfelPopupButtons.Visible = UgyfelPopupButtons.Required = false;
            }
            else
            {
                ResztvevoPopupButtons.Visible = ResztvevoPopupButtons.Required = false;
                UgyfelPopupButtons.Visible = UgyfelPopupButtons.Required = true;
            }

        }

        /// <summary>
        /// Checking the box deletes every responsible row and closes any edit in progress;
        /// unchecking clears the free text. The loop runs backwards because Delete on an Added row
        /// removes it from Rows: with three added rows, a forward loop would shift the second row
        /// into index 0 after the first delete and skip it.
        /// </summary>
        protected void ChkBxSzolgVegzi_CheckedChanged(object sender, EventArgs e)
        {

            if (ChkBxSzolgVegzi.Checked)
            {
                for (int i = FelelosData.Table.Rows.Count - 1; i >= 0; i--)
                {
                    FelelosData.Table.Rows[i].Delete();
                }

                FelelosGridView.DataSource = FelelosData.Table;
                FelelosGridView.DataBind();

                FelelosPopupMutato = -1;

                UjFelelosPopupElem = false;

                // Written to Session at once as well as in Page_Unload.
                Session[UniqCode + "FelelosData"] = FelelosData;
                Session[UniqCode + "FelelosPopupMutato"] = FelelosPopupMutato;
                Session[UniqCode + "UjFelelosPopupElem"] = UjFelelosPopupElem;

                TBLblFelelosok.GetTextBox.Visible = true;
                FelelosUpdatePanel.Visible = false;
            }
            else
            {
                TBLblFelelosok.Text = "";
                TBLblFelelosok.GetTextBox.Visible = false;
                FelelosUpdatePanel.Visible = true;
            }
        }

        protected void ChkBxEllatott_CheckedChanged(object sender, EventArgs e)
        {

            if (ChkBxEllatott.Checked)
            {
                ResztvevoPopupButtons.Visible = ResztvevoPopupButtons.Required = true;
                UgyfelPopupButtons.Visible = UgyfelPopupButtons.Required = false;
            }
            else
            {
                ResztvevoPopupButtons.Visible = ResztvevoPopupButtons.Required = false;
                UgyfelPopupButtons.Visible = UgyfelPopupButtons.Required = true;
            }
            TBLResztvevoTajSzam.Text = "";//Mielőtt eltüntetjük a tajszámot tegyük üressé, ha esetleg ismét checked legyen.
        }



        /// <summary>
        /// The delete button is hidden in add mode, so FelelosPopupMutato here is the key of a row
        /// already in the table. Delete removes an Added row outright and marks any other row
        /// Deleted, so SaveTempTable can still see it.
        /// </summary>
        protected void BPCFelelosDeletButton_Click(object sender, EventArgs e)
        {
            FelelosData.Table.Rows.Find(FelelosPopupMutato).Delete();
            FelelosGridView.DataSource = FelelosData.Table;
            FelelosGridView.DataBind();
            UjFelelosPopupElem = false;
            FelelosPopupMutato = -1;

            FelelosPopup.Hide();
        }

        /// <summary>
        /// FelelosData is null until a record has been loaded. The new row stays detached until a
        /// successful save, and the pointer set to 0 keeps the popup open across postbacks.
        /// </summary>
        protected void BtnAddFelelos_Click(object sender, EventArgs e)
        {
            if (FelelosData == null)
            {
                //nincs megfelelő táblanév beállítva, az adathalmaz nem hozható létre
                return;
            }

            UjFelelosPopupElem = true;
            FelelosEditRow = FelelosData.Table.NewRow();
            FelelosEditRow["FelelosID"] = new Fuggvenyek().Find_Next_Free_Index(FelelosData.Table, "FelelosID");
            ClearFelelosControls();
            FelelosPopupMutato = 0;

            BPCFelelos.GetDeletButton.Visible = false;

            FelelosPopupVisable(FelelosReszlAdatokPanel, true);
            
        }

        protected void FelelosGridView_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The grid's DataKey is FelelosID, and Rows.Find needs it to be the table's primary
            // key.
            FelelosPopupMutato = Convert.ToInt32(FelelosGridView.SelectedDataKey.Value.ToString());
            FelelosEditRow = FelelosData.Table.Rows.Find(FelelosPopupMutato);
            LoadFelelos(FelelosEditRow);
            BPCFelelos.GetDeletButton.Visible = true;
            FelelosPopup.Show();
        }

        /// <summary>
        /// Validates only the FelelosVG group. If SaveFelelos finds a duplicate it returns false:
        /// an edited row stays as it was, a new row is not added, and the popup still closes
        /// without a message.
        /// </summary>
        protected void FelelosSaveButton_Click(object sender, EventArgs e)
        {
            PrevErrorMsgController.Set_Show_Errors(FelelosReszlAdatokPanel, true);
            Page.Validate("FelelosVG");

            if (!Page.IsValid)
            {
                return;
            }

            if (!UjFelelosPopupElem)
            {
                SaveFelelos(FelelosData.Table.Rows.Find(FelelosPopupMutato));
            }
            else if (SaveFelelos(FelelosEditRow))
            {
                FelelosData.Table.Rows.Add(FelelosEditRow);
            }

            FelelosGridView.DataSource = FelelosData.Table;
            FelelosGridView.DataBind();
            UjFelelosPopupElem = false;
            FelelosPopupMutato = -1;


            FelelosPopup.Hide();
        }

        /// <summary>
        /// Replaces FelelosData with the rows loaded for id and rebinds the grid; the new item
        /// event passes -1, the edit event passes the record's index.
        /// </summary>
        private void LoadFelelos(int id)
        {
            FelelosData = new Class.Felelos(id, con);

            FelelosGridView.DataSource = FelelosData.Table;
            FelelosGridView.DataBind();
        }

        /// <summary>
        /// Fills the popup from a grid row; the name and job name come from the row, not from the
        /// database.
        /// </summary>
        private void LoadFelelos(System.Data.DataRow LoadRow)
        {
            FelelosPopupButtons.IDErtek.Text = LoadRow["DolgozoID"].ToString();
            FelelosPopupButtons.Text = LoadRow["DolgozoNev"].ToString();
            TBLMunkakorNev.Text = LoadRow["MunkakorNev"].ToString();
        }


        /// <summary>
        /// A row is a duplicate when a non-deleted row has the same DolgozoID and a different
        /// FelelosID. With TBLFelelosID empty, FelelosID is 0, so choosing DolgozoID 5 while any
        /// live row already has DolgozoID 5 returns false. IDErtek must hold a number, because
        /// Convert.ToInt32 throws on empty text.
        /// </summary>
        private bool SaveFelelos(System.Data.DataRow SaveRow)
        {

            //duplikációk vizsgálata----------------------------
            int FelelosID = Convert.ToInt32(TBLFelelosID.Text.Length > 0 ? TBLFelelosID.Text : "0");
            int DolgozoID;
            DolgozoID = Convert.ToInt32(FelelosPopupButtons.IDErtek.Text);

            foreach (DataRow item in FelelosData.Table.Rows)
            {
                if ((item.RowState != DataRowState.Deleted) && (DolgozoID == Convert.ToInt32(item["DolgozoID"])) && (FelelosID != Convert.ToInt32(item["FelelosID"])))
                {
                    //ez a rekord már szerepel
                    return false;
                }
            }
            //--------------------------------------------------

            SaveRow["DolgozoID"] = DolgozoID;
            SaveRow["DolgozoNev"] = FelelosPopupButtons.Text;
            SaveRow["MunkakorNev"] = TBLMunkakorNev.Text;


            return true;
        }


        private void ClearFelelosControls()
        {

            FelelosPopupButtons.reset();
            TBLMunkakorNev.Text = "";

        }


        /// <summary>
        /// Deletes the row under ResztvevoPopupMutato and refreshes the participant count, which
        /// leaves out Deleted rows.
        /// </summary>
        protected void BPCResztvevoDeletButton_Click(object sender, EventArgs e)
        {
            ResztvevoData.Table.Rows.Find(ResztvevoPopupMutato).Delete();

            TBLblResztvettekSzama.Text = Convert.ToString(validCount(ResztvevoData.Table));


            ResztvevoGridView.DataSource = ResztvevoData.Table;
            ResztvevoGridView.DataBind();
            UjResztvevoPopupElem = false;
            ResztvevoPopupMutato = -1;

            ResztvevoPopup.Hide();
        }




        /// <summary>
        /// ChkBxEllatott is enabled only for rows added in this session, so a participant already
        /// stored cannot switch between journal-based and client-based.
        /// </summary>
        protected void ResztvevoGridView_SelectedIndexChanged(object sender, EventArgs e)
        {

            ResztvevoPopupMutato = Convert.ToInt32(ResztvevoGridView.SelectedDataKey.Value.ToString());
            ResztvevoEditRow = ResztvevoData.Table.Rows.Find(ResztvevoPopupMutato);
            LoadResztvevo(ResztvevoEditRow);
            ChkBxEllatott.Enabled = (DataRowState.Added == ResztvevoEditRow.RowState ? true : false);
            BPCResztvevo.GetDeletButton.Visible = true;

            if (!ChkBxEllatott.Checked && (DataRowState.Added != ResztvevoEditRow.RowState))
            {
                // Ez a tartalom olyan esetben frissülhet, amikor nem ellátott résztvevőt nem az ÚJ gombbal hozok létre.
                selectedUgyfelID = TBLUgyfelID.Text;
            }
            else
            {
                // Ha új résztvevőt hoztam létre akkor biztos, hogy nem lehet ugyanaz az Ugyfel érték
                // másik résztvevő adatait vizsgálom.
                selectedUgyfelID = "";
            }

            ResztvevoPopup.Show();
        }

        /// <summary>
        /// Validates only the ResztvevoVG group. The participant count is refreshed only when a new
        /// row is added, since editing does not change it; a duplicate leaves the table unchanged
        /// and the popup still closes.
        /// </summary>
        protected void ResztvevokSaveButton_Click(object sender, EventArgs e)
        {
            PrevErrorMsgController.Set_Show_Errors(ResztvevoReszlAdatokPanel, true);
            Page.Validate("ResztvevoVG");

            if (!Page.IsValid)
            {
                return;
            }

            if (!UjResztvevoPopupElem)
            {
                SaveResztvevo(ResztvevoData.Table.Rows.Find(ResztvevoPopupMutato));
            }
            else if (SaveResztvevo(ResztvevoEditRow))
            {
                ResztvevoData.Table.Rows.Add(ResztvevoEditRow);//csak akkor adja hozza, ha jok a dolgok

                TBLblResztvettekSzama.Text = Convert.ToString(validCount(ResztvevoData.Table));
            }

            ResztvevoGridView.DataSource = ResztvevoData.Table;
            ResztvevoGridView.DataBind();
            UjResztvevoPopupElem = false;
            ResztvevoPopupMutato = -1;

            ResztvevoPopup.Hide();
        }

        /// <summary>
        /// Starts a new participant in a detached row with the next free ResztvevoID.
        /// ClearResztvevoControls checks ChkBxEllatott, so a new participant starts as
        /// journal-based, and the checkbox is enabled so the user can switch.
        /// </summary>
        protected void BtnAddResztvevo_Click(object sender, EventArgs e)
        {
            if (ResztvevoData == null)
            {
                //nincs megfelelő táblanév beállítva, az adathalmaz nem hozható létre
                return;
            }

            UjResztvevoPopupElem = true;
            selectedUgyfelID = "";

            ResztvevoEditRow = ResztvevoData.Table.NewRow();
            ResztvevoEditRow["ResztvevoID"] = new Fuggvenyek().Find_Next_Free_Index(ResztvevoData.Table, "ResztvevoID");
            ClearResztvevoControls();
            ResztvevoPopupMutato = 0;

            ResztvevoPopupVisable(ResztvevoReszlAdatokPanel, true);
            ResztvevoPopupButtons.Enabled = true;
            ChkBxEllatott.Enabled = true;

            BPCResztvevo.GetDeletButton.Visible = false;
        }



        /// <summary>
        /// Replaces ResztvevoData for id, rebinds the grid and sets the participant count label.
        /// </summary>
        private void LoadResztvevo(int id)
        {
            ResztvevoData = new Class.Resztvevo(id, con);

            ResztvevoGridView.DataSource = ResztvevoData.Table;
            ResztvevoGridView.DataBind();
            TBLblResztvettekSzama.Text = Convert.ToString(validCount(ResztvevoData.Table));
        }

        /// <summary>
        /// The stored UgyfelNev goes into both pickers, because which picker is visible depends on
        /// Ellatott.
        /// </summary>
        private void LoadResztvevo(System.Data.DataRow LoadRow)
        {
            ResztvevoPopupButtons.IDErtek.Text = LoadRow["ResztvevoID"].ToString();
            ResztvevoPopupButtons.Text = LoadRow["UgyfelNev"].ToString(); // Itt az ellátott neve, mivel ehhez kapcsolodik a CheckBoxok vezérlése

            UgyfelPopupButtons.Text = LoadRow["UgyfelNev"].ToString();
            TBLResztvevoAnyjaNeve.Text = LoadRow["AnyjaNeve"].ToString();
            TBLResztvevoSzulIdo.Text = LoadRow["SzulIdo"].ToString();
            TBLResztvevoTajSzam.Text = LoadRow["TajSzam"].ToString();
            TBLResztvevoTelepules.Text = LoadRow["Telepules"].ToString();
            TBLUgyfelID.Text = LoadRow["UgyfelID"].ToString();
            ChkBxEllatott.Checked = (Boolean)LoadRow["Ellatott"];
        }


        /// <summary>
        /// A participant is a duplicate when a non-deleted row has the same UgyfelID and a
        /// different ResztvevoID. For example, if a live row holds UgyfelID 12 with ResztvevoID 3,
        /// saving UgyfelID 12 with ResztvevoID 4 returns false. TBLUgyfelID must hold a number,
        /// because Convert.ToInt32 throws on empty text.
        /// </summary>
        private bool SaveResztvevo(System.Data.DataRow SaveRow)
        {
            //duplikációk vizsgálata----------------------------------------------------

            int UgyfelID = Convert.ToInt32(TBLUgyfelID.Text);
            int ResztvevoID;

            ResztvevoID = Convert.ToInt32(ResztvevoPopupButtons.IDErtek.Text.Length > 0 ? ResztvevoPopupButtons.IDErtek.Text : "0");

            foreach (DataRow item in ResztvevoData.Table.Rows)
            {
                if ((item.RowState != DataRowState.Deleted) && (UgyfelID == Convert.ToInt32(item["UgyfelID"])) && (ResztvevoID != Convert.ToInt32(item["ResztvevoID"])))
                {
                    //ez a rekord már szerepel
                    return false;
                }
            }


            //A Save--------------------------------------------------------------------


            SaveRow["UgyfelID"] = UgyfelID;
            // A journal-based participant keeps its NaploID (0 when empty) and the journal
            // picker's name; a client-based one gets ForgalmiNaploID 0 and the client picker's
            // name.
            if (ChkBxEllatott.Checked)
            {
                SaveRow["ForgalmiNaploID"] = Convert.ToInt32(TBLForgalmiNaploID.Text.Length > 0 ? TBLForgalmiNaploID.Text : "0");
                SaveRow["UgyfelNev"] = ResztvevoPopupButtons.Text;
                SaveRow["Telepules"] = TBLResztvevoTelepules.Text;
                SaveRow["SzulIdo"] = TBLResztvevoSzulIdo.Text;
            }
            else
            {
                SaveRow["ForgalmiNaploID"] = 0;
                SaveRow["UgyfelNev"] = UgyfelPopupButtons.Text;
                SaveRow["Telepules"] = TBLResztvevoTelepules.Text;
                SaveRow["SzulIdo"] = TBLResztvevoSzulIdo.Text;
            }
            SaveRow["AnyjaNeve"] = TBLResztvevoAnyjaNeve.Text;
            SaveRow["TajSzam"] = TBLResztvevoTajSzam.Text;
            SaveRow["Ellatott"] = ChkBxEllatott.Checked;

             return true;
        }

        /// <summary>
        /// Resets both pickers and every derived field, and checks ChkBxEllatott, the default for a
        /// new participant.
        /// </summary>
        private void ClearResztvevoControls()
        {

            ResztvevoPopupButtons.reset();
            UgyfelPopupButtons.reset();
            TBLResztvevoAnyjaNeve.Text = "";
            TBLResztvevoSzulIdo.Text = "";
            TBLResztvevoTelepules.Text = "";
            TBLForgalmiNaploID.Text = "";
            TBLUgyfelID.Text = "";
            ChkBxEllatott.Checked = true;
            TBLUgyfelID.Text = "";

            TBLResztvevoTajSzam.Text = "";

        }





        /// <summary>
        /// A row being added is simply dropped, since it joins the table only on save.
        /// </summary>
        protected void FelelosCancelButton_Click(object sender, EventArgs e)
        {
            UjFelelosPopupElem = false;
            FelelosPopupMutato = -1;
            FelelosPopup.Hide();
        }
        protected void ResztvevokCancelButton_Click(object sender, EventArgs e)
        {

            UjResztvevoPopupElem = false;
            ResztvevoPopupMutato = -1;
            ResztvevoPopup.Hide();
        }

        /// <summary>
        /// Clears all four picker fields; used when a new record is started.
        /// </summary>
        private void PopupReset()
        {
            TelepulesPopupButtons.reset();
            FelelosPopupButtons.reset();
            ResztvevoPopupButtons.reset();
            UgyfelPopupButtons.reset();
       }

        /// <summary>
        /// Makes the panel visible and sets it as the extender's popup control before showing, so
        /// the extender displays that panel.
        /// </summary>
        private void FelelosPopupVisable(System.Web.UI.WebControls.Panel PopupControl, bool Show = false)
        {
            PopupControl.Visible = Show;
            FelelosPopup.PopupControlID = PopupControl.ID;

            if (Show)
                FelelosPopup.Show();
            else
                FelelosPopup.Hide();
        }

        private void ResztvevoPopupVisable(System.Web.UI.WebControls.Panel PopupControl, bool Show = false)
        {
            PopupControl.Visible = Show;
            ResztvevoPopup.PopupControlID = PopupControl.ID;

            if (Show)
                ResztvevoPopup.Show();
            else
                ResztvevoPopup.Hide();
        }


        /// <summary>
        /// New record: ujRekord is written to Session at once, Rontott is cleared, the pickers are
        /// reset, and both child tables are loaded for id -1 before the controls are enabled.
        /// </summary>
        private void PrevSzolgGC_New_Item_Event(int hm)
        {
            ujRekord = true;
            Session[UniqCode + "ujRekord"] = ujRekord;

            ujPrevSzolg = true;

            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
                        
            ChkBxRontott.Checked = false;

            PopupReset();

            LoadFelelos(-1);
            LoadResztvevo(-1);

            FelelosPopupMutato = -1;
            ResztvevoPopupMutato = -1;

            SetControlsVisable();
        }

        /// <summary>
        /// Existing record: both child tables are loaded for akt_ind and all popup pointers are
        /// closed.
        /// </summary>
        private void PrevSzolgGC_Edit_Mode_Event(int akt_ind)
        {
            ujPrevSzolg = false;

            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            LoadFelelos(akt_ind);
            LoadResztvevo(akt_ind);

            FelelosPopupMutato = -1;
            ResztvevoPopupMutato = -1;
            UgyfelPopupMutato = -1;

            SetControlsVisable();
        }



        /// <summary>
        /// With Rontott checked, adding is disabled, grid column 1 is hidden in both grids and
        /// every main field becomes read-only, ChkBxRontott itself included. Column 1 must be a
        /// CommandField in both grids or the cast fails.
        /// </summary>
        private void SetControlsVisable()
        {
            TelepulesPopupButtons.Enabled = BtnAddFelelos.Enabled =
                ((System.Web.UI.WebControls.CommandField)FelelosGridView.Columns[1]).Visible =
                BtnAddResztvevo.Enabled = ((System.Web.UI.WebControls.CommandField)ResztvevoGridView.Columns[1]).Visible = !ChkBxRontott.Checked;

            TBLblMegnevezes.ReadOnly = PrevSzolgIdoRange.ReadOnly = PrevSzolgTipusIdDDDB.ReadOnly = ChkBxSzolgVegzi.ReadOnly = ChkBxRontott.ReadOnly =
                TBLblFelelosok.ReadOnly = TextBoxMegjegyzes.ReadOnly = TBLblIndulokSzama.ReadOnly = ChkBxRontott.Checked;
        }




        /// <summary>
        /// The checks run in order: participant count, responsible count, date range, then
        /// validators, so the custom messages appear before validator errors are considered.
        /// </summary>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();


            PrevErrorMsgController.Set_Show_Errors(PrevenciosEsEgyebSzolgReszletesAdatokPanel, true);
            Page.Validate("PrevSzolgAlapAdatok");

            // validCount leaves out Deleted rows, so a list whose rows were all deleted counts as
            // empty.
            if (validCount(ResztvevoData.Table) < 1)
            {
                MyMasterPage.SetErrorMessage("Legalább egy részvevő rögzítése kötelező");
                return;
            }
            // Either a responsible row or the free-text field is enough.
            if ((validCount(FelelosData.Table) < 1) && (TBLblFelelosok.Text.Length == 0))
            {
                MyMasterPage.SetErrorMessage("Legalább egy felelős rögzítése kötelező");
                return;
            }

            if (NapiCheckBoxDB.Checked)
            {
                
                // A daily entry has one date, so the end date is made equal to the start date.
                PrevSzolgIdoRange.IgText = PrevSzolgIdoRange.TolText;
            }
            else
            {
                // Compares the two date texts as strings, not as parsed dates.
                if (PrevSzolgIdoRange.TolText.CompareTo(PrevSzolgIdoRange.IgText) > 0)
                {
                    MyMasterPage.SetErrorMessage("Az 'Időszak kezdete' nem lehet nagyobb mint az 'Időszak vége'!");
                    return;
                }
            }

            // Checked after the custom checks so their messages take precedence.
            if (!Page.IsValid)
            {
                return;
            }

            // Recorder name and time are filled only for a new record, before Save_Main writes
            // them.
            if (ujRekord)
            {
                RogzitoTextBoxLabel.Text = System.Web.Security.Membership.GetUser().UserName;
                RogzitesDatumaInputDate.Text = DateTime.Now.ToString();
            }

            PrevenciosEsEgyebSzolgIFC.Save_Main();

            // The change log is written only when an existing record is edited.
            if (!ujRekord)
            {
                NewLog newlog;

                newlog = new NewLog(3, MenuNumber, con);
                if (newlog.ErrorCode == 0)
                {
                    System.Text.StringBuilder Esemeny = new System.Text.StringBuilder();


                    // Lets the log turn dropdown codes into their text through MainTLog_DDL_naplo.
                    newlog.DDL_naplo += MainTLog_DDL_naplo;
                    Esemeny.AppendLine("<LogText>");
                    newlog.Write_MainTable_Log(ref Esemeny, PrevenciosEsEgyebSzolgIFC.EditDataRowSzGC, "PSZ");
                    newlog.Write_TempTable_Log(ref Esemeny, ResztvevoData.Table, "PSZ_R");
                    newlog.Write_TempTable_Log(ref Esemeny, FelelosData.Table, "PSZ_F");


                    // "<LogText>" plus the line break from AppendLine is 11 characters on Windows,
                    // so a length above 15 means at least one change entry was appended.
                    if (Esemeny.Length > 15)//csak ha volt valami bejegyzes
                    {
                        Esemeny.AppendLine("</LogText>");
                        newlog.Event = Esemeny.ToString();
                        newlog.EventType = 0;
                        newlog.Write_Log();
                    }
                }

            }
            ujRekord = false;


            // Read after Save_Main, so the child rows are saved against the EditID the main save
            // left in myAdatok.
            int pszaid = PrevenciosEsEgyebSzolgIFC.myAdatok.EditID;

            // Both child tables are written with SzolgaltatasID set to that ID; deletions are
            // included because Deleted rows were kept in the tables.
            Fuggvenyek.SaveTempTable(FelelosData.DataAdapter, FelelosData.Table, "SzolgaltatasID", pszaid, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(ResztvevoData.DataAdapter, ResztvevoData.Table, "SzolgaltatasID", pszaid, con, MenuNumber, Request.Cookies["Catalog"].Value);

            // Outside popup mode the user returns to ReturnURL; inside a popup only the panel is
            // hidden.
            if (POPUP != "1")
                Response.Redirect(PrevenciosEsEgyebSzolgIFC.myAdatok.ReturnURL);
            else
                PrevenciosEsEgyebSzolgReszletesAdatokPanel.Visible = false;
        }

        //igy is lehet beilleszteni statikus naplózásra
        private string MainTLog_DDL_naplo(int mit, char miben)
        {
            // For miben '1', returns the column 0 text of the PrevSzolgTipus row whose column 1
            // equals mit. For example, with mit 2 and a row whose column 1 is "2", it returns that
            // row's column 0; any other miben, or no match, returns an empty string.
            if (miben == '1')
                for (int i = 0; i < Szoveg.PrevSzolgTipus.GetLength(0); i++)
                {
                    if (Szoveg.PrevSzolgTipus[i, 1] == mit.ToString())
                        return Szoveg.PrevSzolgTipus[i, 0];

                }
            return "";
        }


        /// <summary>
        /// Leaves without saving; child table changes stay only in Session.
        /// </summary>
        protected void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
                Response.Redirect(PrevenciosEsEgyebSzolgIFC.myAdatok.ReturnURL);
            else
                PrevenciosEsEgyebSzolgReszletesAdatokPanel.Visible = false;
        }


        /// <summary>
        /// Counts rows that are not Deleted. For rows in states Added, Unchanged and Deleted the
        /// result is 2.
        /// </summary>
        public int validCount(DataTable Table)
        {
            int actcount = 0;

            foreach (DataRow item in Table.Rows)
            {
                if (item.RowState != DataRowState.Deleted)
                {
                    actcount++;
                }
            }

            return actcount;
        }

        //rontott dokumentum kiemelese sarga szinnel
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Colours a data row orange when any of its CheckBoxField cells bound to Rontott is
            // checked; header and footer rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell cell in e.Row.Cells)
                    if (cell.ContainingField is CheckBoxField && ((CheckBoxField)cell.ContainingField).DataField.Equals("Rontott") &&
                        ((CheckBox)cell.Controls[0]).Checked)
                        e.Row.BackColor = System.Drawing.Color.Orange;
            }
        }

        
    }
}
