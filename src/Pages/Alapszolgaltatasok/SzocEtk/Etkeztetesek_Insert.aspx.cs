using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using synoro;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.Class;
using synoro.Class.SzocEtk;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class Etkeztetesek_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Key of the Felulvizsgalat row open in its popup, or -1 when that popup is closed. While
        /// it is above -1 and no picker lookup is active, Page_Load reopens the popup on every
        /// postback. PanaszMutato and SzunetMutato follow the same rule for their own popups.
        /// </summary>
        private int FelulvizsgalatMutato = -1;
        private int PanaszMutato = -1;
        private int SzunetMutato = -1;
        /// <summary>
        /// Prefix for every Session key this page uses. Page_PreInit replaces this default with
        /// "ETK" plus the Iframe query value, so copies of the page running in different iframes
        /// keep separate state.
        /// </summary>
        private string UniqCode = "U0";

        /// <summary>
        /// Raw POPUP query value. "1" switches the page into popup mode: empty master page, no menu
        /// caption, and the details panel is hidden instead of redirecting on save or cancel. Any
        /// other value, including null, means normal mode.
        /// </summary>
        private string POPUP
        {
            get { return (Request.QueryString["POPUP"]); }
        }

        /// <summary>
        /// Writes one state group to Session under UniqCode-prefixed keys; SelMindPopUp is written
        /// on every call, whatever the group. Page_Unload calls this for all four groups, while
        /// handlers call it for one group right after changing that group's fields.
        /// </summary>
        protected void save_session(popups part)
        {
            this.Session[this.UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            switch (part)
            {
                case popups.Felulvizsg:
                    this.Session[this.UniqCode + "ujFelulvizsgalat"] = this.ujFelulvizsgalat;
                    this.Session[this.UniqCode + "FelulvizsgalatMutato"] = this.FelulvizsgalatMutato;
                    this.Session[this.UniqCode + "Felulvizsgalat"] = this.myEtkFelulvizsgalatClass;
                    this.Session[this.UniqCode + "FelulvizsgalatEditRow"] = this.RowFelulvizsgalatEdit;
                    break;
                case popups.Panasz:
                    this.Session[this.UniqCode + "ujPanasz"] = this.ujPanasz;
                    this.Session[this.UniqCode + "PanaszMutato"] = this.PanaszMutato;
                    this.Session[this.UniqCode + "Panaszka"] = this.myEtkezPanaszClass;
                    this.Session[this.UniqCode + "PanaszkaEditRow"] = this.RowPanaszkaEdit;
                    break;

                case popups.Szunet:
                    this.Session[this.UniqCode + "ujSzunet"] = this.ujSzunet;
                    this.Session[this.UniqCode + "SzunetMutato"] = this.SzunetMutato;
                    this.Session[this.UniqCode + "Szunetke"] = this.Szunetke;
                    this.Session[this.UniqCode + "SzunetkeEditRow"] = this.RowSzunetkeEdit;
                    break;

                case popups.EtkezHavi:
                    this.Session[this.UniqCode + "vanEtkezHavi"] = this.vanEtkezHavi;
                    this.Session[this.UniqCode + "EtkezHavi"] = this.EtkezHaviClassmy;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Swaps in the empty master page for popup mode. MasterPageFile can only be set during
        /// PreInit, so it is assigned before base.OnPreInit raises the PreInit event that runs
        /// Page_PreInit.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }

        /// <summary>
        /// Menu identifier handed to NewLog when SaveButton_Click writes the change log for an
        /// edited record.
        /// </summary>
        private static int MenuNumber = 1315;

        /// <summary>
        /// Selects which state group save_session writes; the numeric values themselves are not
        /// used elsewhere on this page.
        /// </summary>
        protected enum popups
        {
            Felulvizsg = 0,
            Panasz = 1,
            Szunet = 2,
            EtkezHavi = 3
        }

        /// <summary>
        /// Builds the connection for the catalog named in the Catalog cookie, fixes UniqCode, and
        /// from the second request onward restores all page state from Session. The ujEtkeztetes
        /// key acts as the marker: Page_Unload writes it together with every other key read below,
        /// so when it exists the direct casts find their values.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            this.con = Log.Get_Connection(this.Request.Cookies["Catalog"].Value);
            // Including the Iframe value keeps one iframe's state apart from another's.
            // MindPopUp_Edit_Event gives each page it opens a distinct Iframe value for the same
            // reason.
            this.UniqCode = "ETK" + this.Request.QueryString["Iframe"];
            if (this.Session[this.UniqCode + "ujEtkeztetes"] != null)
            {
                this.SelMindPopUp = (int)this.Session[this.UniqCode + "SelMindPopUp"];
                this.ujEtkeztetes = (bool)this.Session[this.UniqCode + "ujEtkeztetes"];
                this.ujFelulvizsgalat = (bool)this.Session[this.UniqCode + "ujFelulvizsgalat"];
                this.FelulvizsgalatMutato = (int)this.Session[this.UniqCode + "FelulvizsgalatMutato"];
                this.myEtkFelulvizsgalatClass = (EtkFelulvizsgalatClass)(this.Session[this.UniqCode + "Felulvizsgalat"]);
                this.RowFelulvizsgalatEdit = (DataRow)this.Session[this.UniqCode + "FelulvizsgalatEditRow"];
                this.ujPanasz = (bool)this.Session[this.UniqCode + "ujPanasz"];
                this.PanaszMutato = (int)this.Session[this.UniqCode + "PanaszMutato"];
                this.myEtkezPanaszClass = (EtkezPanaszClass)(this.Session[this.UniqCode + "Panaszka"]);
                this.RowPanaszkaEdit = (DataRow)this.Session[this.UniqCode + "PanaszkaEditRow"];
                this.ujSzunet = (bool)this.Session[this.UniqCode + "ujSzunet"];
                this.SzunetMutato = (int)this.Session[this.UniqCode + "SzunetMutato"];
                this.Szunetke = (EtkezSzunetelClass)(this.Session[this.UniqCode + "Szunetke"]);
                this.RowSzunetkeEdit = (DataRow)this.Session[this.UniqCode + "SzunetkeEditRow"];
                this.vanEtkezHavi = (bool)this.Session[this.UniqCode + "vanEtkezHavi"];
                this.EtkezHaviClassmy = (EtkezHaviClass)(this.Session[this.UniqCode + "EtkezHavi"]);
                this.boolIratmintaNyomtatas = (bool)Session[UniqCode + "IratmintaNyomtatas"];
            }
        }

        /// <summary>
        /// Persists every piece of page state at the end of each request, so changes made by any
        /// handler are captured even when that handler did not call save_session itself.
        /// Page_PreInit reads these keys back on the next postback.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            this.Session[this.UniqCode + "ujEtkeztetes"] = this.ujEtkeztetes;
            this.Session[this.UniqCode + "IratmintaNyomtatas"] = this.boolIratmintaNyomtatas;
            this.save_session(popups.Felulvizsg);
            this.save_session(popups.Panasz);
            this.save_session(popups.Szunet);
            this.save_session(popups.EtkezHavi);
        }

        /// <summary>
        /// Set true by IFCEtkeztetesek_New_Item_Event and carried across requests through Session;
        /// nothing on this page sets it back to false. SaveButton_Click copies the free flags into
        /// the Akt* controls only when it is true and writes the change log only when it is false.
        /// </summary>
        bool ujEtkeztetes;

        /// <summary>
        /// True while the Felulvizsgalat popup holds a row created by NewFelulvizsgButton_Click
        /// that has not yet been added to the table; RowFelulvizsgalatEdit is that row. Saving adds
        /// the row, while cancel or delete just drop it. It also makes the popup fields editable
        /// through Felulvizsg_Javit.
        /// </summary>
        bool ujFelulvizsgalat;
        /// <summary>
        /// Loaded Felulvizsgalat rows for the current record, plus the rontott view and the adapter
        /// that SaveButton_Click uses to write them.
        /// </summary>
        EtkFelulvizsgalatClass myEtkFelulvizsgalatClass;
        DataRow RowFelulvizsgalatEdit;

        /// <summary>
        /// Same new-row pattern as ujFelulvizsgalat, for the Panasz popup and RowPanaszkaEdit.
        /// </summary>
        bool ujPanasz;
        EtkezPanaszClass myEtkezPanaszClass;
        DataRow RowPanaszkaEdit;

        /// <summary>
        /// Same new-row pattern, for the Szunet popup and RowSzunetkeEdit.
        /// </summary>
        bool ujSzunet;
        EtkezSzunetelClass Szunetke;
        DataRow RowSzunetkeEdit;

        /// <summary>
        /// True while the EtkezHavi popup is open, so Page_Load reopens it after each postback.
        /// </summary>
        bool vanEtkezHavi;
        EtkezHaviClass EtkezHaviClassmy;

        /// <summary>
        /// Which lookup the shared picker serves: 0 none, 1 EtkKerelem, 2 Vegezte, 3 Ellenor, 4
        /// FVMasFizet, 5 Panasztevo, as set by the matching search-button handler. While it is
        /// above 0, Page_Load rewires the picker and shows it again.
        /// </summary>
        int SelMindPopUp;

        /// <summary>
        /// True while the document print/upload control is open. Page_Load redisplays it on each
        /// postback until its close event clears the flag.
        /// </summary>
        bool boolIratmintaNyomtatas;

        SqlConnection con;

        /// <summary>
        /// The master page seen through the IErrorMasterP interface; used to show popup error
        /// messages for fee calculation failures.
        /// </summary>
        synoro.Class.IErrorMasterP MyMasterPage;

        /// <summary>
        /// Runs on every request. The first-request block fills the lists and starts the main form
        /// control. The wiring below repeats on each request because handlers attached in code are
        /// not kept between postbacks, and it has to happen here, before ASP.NET raises the
        /// postback change and click events. The final block reopens the popups that the restored
        /// state marks as open.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;
            if (POPUP != "1")
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Ellátások";

            // Gives the form control the panel holding the detailed fields, which it shows or
            // hides itself.
            IFCEtkeztetesek.reszletesPanel = EtkeztetesekReszletesAdatokPanel;
            if (!IsPostBack)
            {
                EllatasIdotartamaDropDownDataBase.FillFromArray(Szoveg.HSNYEllatasIdotartam, true);
                FelvizsgTipDDDB.FillFromArray(Szoveg.FelvizsgTip, true);
                MegszOkaIDDDB.FillFromArray(Szoveg.EtkezMegszunOkok, true);
                EtkezSzunOkIDDDB.FillFromArray(Szoveg.EtkezSzunOkok, true);

                // Title list read from SzeTitulus, sorted by name and keyed by ID.
                SelectString SelDDDB = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(SelDDDB, true, false);
                // The caller stores an InsData_Etkeztetesek object in Session under the key passed
                // as the LOAD query value, the same hand-off MindPopUp_Edit_Event uses for the
                // pages it opens. If no object is found under that key, myAdatok is null and the
                // Init call throws.
                string id_value = Request.QueryString["LOAD"];
                IFCEtkeztetesek.myAdatok = (InsData_Etkeztetesek)(this.Session[id_value]);
                IFCEtkeztetesek.myAdatok.Init();

                // Both events are attached before IFCEtkeztetesek.Init runs, so they are in place
                // if Init raises either one. They are attached on the first request only.
                IFCEtkeztetesek.New_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(IFCEtkeztetesek_New_Item_Event);
                IFCEtkeztetesek.Edit_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(IFCEtkeztetesek_Edit_Item_Event);

                IFCEtkeztetesek.Init();

                // Records the current membership user's provider key as the Ugyintezo value.
                this.UgyintezoIDTextBoxLabel.Text = System.Web.Security.Membership.GetUser().ProviderUserKey.ToString();
            }

            EtkeztetesekSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            EtkeztetesekSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);
            EllatasIdotartamaDropDownDataBase.SelectedIndexChanged += new System.EventHandler(EllatasIdotartamaDropDownDataBase_SelectedIndexChanged);

            FellebezettCheckBoxDB.CheckedChanged += new EventHandler(Fellebez_CheckedChanged);

            FellebezettCheckBoxDB.CheckedChanged += new EventHandler(Fellebez_CheckedChanged);
            ElfogadCheckBoxDB.CheckedChanged += new EventHandler(ElfogadCheckBox_CheckedChanged);

            this.IngyenKajaCheckBoxDB.CheckedChanged += new EventHandler(IngyenKajaCheckBox_CheckedChanged);
            this.IngyenSzallCheckBoxDB.CheckedChanged += new EventHandler(IngyenSzallCheckBox_CheckedChanged);
            // Fee and payer visibility is recomputed from the checkbox states on every load,
            // before any change handler for this postback runs.
            this.kaja_visible();

            ShowRontFvCheckBoxDB.CheckedChanged += new EventHandler(ShowRontFvCheckBox_CheckedChanged);
            FVMasFizetCheckBoxDB.CheckedChanged += new EventHandler(FVMasFizetCheckBox_CheckedChanged);

            FVIngyenKajaCheckBoxDB.CheckedChanged += new EventHandler(FVIngyenKajaCheckBox_CheckedChanged);
            FVIngyenSzallCheckBoxDB.CheckedChanged += new EventHandler(FVIngyenSzallCheckBox_CheckedChanged);

            MegszuntCheckBoxDB.CheckedChanged += new EventHandler(MegszuntCheckBox_CheckedChanged);

            ReszletesFelulvizsgBPC.BtnSave_Click += new EventHandler(FelulvSaveButton_Click);
            ReszletesFelulvizsgBPC.BtnCancel_Click += new EventHandler(FelulvCancelButton_Click);
            ReszletesFelulvizsgBPC.BtnDelete_Click += new EventHandler(FelulvDeletButton_Click);
            FelulvizsgGridView.SelectedIndexChanged += new EventHandler(FelulvizsgGridView_SelectedIndexChanged);
            EgyeniCheckBoxDB.CheckedChanged += new EventHandler(Egyeni_CheckBox_CheckedChanged);

            // A new Szunet row cannot be started once the entitlement range has an end date that
            // is already in the past.
            if ((JogosultsagInputDateRange.VanDatumIg == true) && (JogosultsagInputDateRange.GetDateTimeIg < DateTime.Now))
            {
                NewSzunetelButton.Enabled = false;
            }
            EtkezSzunetelReszlBPC.BtnSave_Click += new EventHandler(EtkezSzunetelSaveButton_Click);
            EtkezSzunetelReszlBPC.BtnCancel_Click += new EventHandler(EtkezSzunetelCancelButton_Click);
            EtkezSzunetelReszlBPC.BtnDelete_Click += new EventHandler(EtkezSzunetelDeletButton_Click);
            SzunetelGridView.SelectedIndexChanged += new EventHandler(SzunetelGridView_SelectedIndexChanged);

            EtkezPanaszReszlBPC.BtnSave_Click += new EventHandler(EtkezPanaszSaveButton_Click);
            EtkezPanaszReszlBPC.BtnCancel_Click += new EventHandler(EtkezPanaszCancelButton_Click);
            EtkezPanaszReszlBPC.BtnDelete_Click += new EventHandler(EtkezPanaszDeletButton_Click);
            EtkezPanaszGridView.SelectedIndexChanged += new EventHandler(EtkezPanaszGridView_SelectedIndexChanged);


            EtkezHaviBPC.BtnSave_Click += new EventHandler(EtkezHaviSaveButton_Click);
            EtkezHaviBPC.BtnCancel_Click += new EventHandler(EtkezHaviCancelButton_Click);

            UgyfelINy.Close_Nyomtato_Event += new IratmintaNyomtato.Close_Nyomtato_Delegate(UgyfelINy_Close_Nyomtato_Event);

            PopupButtonsEtkKerelem.BtnSearch_Click += new EventHandler(PopupButtonsEtkKerelem_ButtonPopupSearch_Click);
            PopupButtonsEtkKerelem.BtnDelete_Click += new EventHandler(PopupButtonsEtkKerelem_BtnDelete_Click);

            PopupButtonsVegezte.BtnSearch_Click += new EventHandler(PopupButtonsVegezte_ButtonPopupSearch_Click);
            PopupButtonsVegezte.BtnDelete_Click += new EventHandler(PopupButtonsVegezte_BtnDelete_Click);

            PopupButtonsEllenor.BtnSearch_Click += new EventHandler(PopupButtonsEllenor_ButtonPopupSearch_Click);
            PopupButtonsEllenor.BtnDelete_Click += new EventHandler(PopupButtonsEllenor_BtnDelete_Click);

            PopupButtonsFVMasFizet.BtnSearch_Click += new EventHandler(PopupButtonsFVMasFizet_ButtonPopupSearch_Click);
            PopupButtonsFVMasFizet.BtnDelete_Click += new EventHandler(PopupButtonsFVMasFizet_BtnDelete_Click);

            PopupButtonsPanasztevo.BtnSearch_Click += new EventHandler(PopupButtonsPanasztevo_ButtonPopupSearch_Click);
            PopupButtonsPanasztevo.BtnDelete_Click += new EventHandler(PopupButtonsPanasztevo_BtnDelete_Click);

            // While a lookup is active, the picker is reopened and its events rewired. None of the
            // other popups is reshown in that case, so the popup that launched the lookup stays
            // hidden until a picker handler shows it again.
            if (SelMindPopUp > 0)
            {
                this.ButtonSelectMindenMarad.Click += new EventHandler(ButtonMindPopUpMarad_Click);
                this.ButtonSelectMindenCancel.Click += new EventHandler(ButtonMindPopUpCancel_Click);
                this.SzTCSelectMinden.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                this.SzTCSelectMinden.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                this.SzTCSelectMinden.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

                this.PopUpExtSelMin.Show();
            }
            else
            {
                // Existing Felulvizsgalat rows reopen read-only, because Felulvizsg_Javit receives
                // ujFelulvizsgalat, which is false for them.
                if (this.FelulvizsgalatMutato > -1)
                {
                    this.Felulvizsg_Javit(ujFelulvizsgalat);
                    this.PopupExtFelulvizsg.Show();
                }
                if (this.SzunetMutato > -1)
                {
                    this.PopupExtSzunet.Show();
                }
                if (this.PanaszMutato > -1)
                {
                    this.PopupExtPanasz.Show();
                }
                if (this.vanEtkezHavi == true)
                {
                    this.PopupExtEtkezHavi.Show();
                }

                // Redisplays the document control in the mode it was last in: the upload view when
                // its feltolt flag is set, otherwise the template list.
                if (this.boolIratmintaNyomtatas)
                {
                    if (this.UgyfelINy.feltolt)
                    {
                        this.UgyfelINy.Show_Feltoltes(this.con);
                    }
                    else
                    {
                        this.UgyfelINy.Show_Iratmintak(this.con);
                    }
                }
            }

        }

        /// <summary>
        /// Picker keep button. For lookups 4 and 5, the popup that launched the picker is shown
        /// again; lookups 1 to 3 get no reshow here. In every case the picker stops, SelMindPopUp
        /// returns to 0 and is written to Session at once, and the picker hides.
        /// </summary>
        private void ButtonMindPopUpMarad_Click(object sender, EventArgs e)
        {
            switch (SelMindPopUp)
            {
                case 4:
                    FVMasFizet_Show();
                    break;

                case 5:
                    Panasztevo_Show();
                    break;
                default:
                    break;
            }
            this.SzTCSelectMinden.Stop_Control();
            SelMindPopUp = 0;
            this.Session[this.UniqCode + "SelMindPopUp"] = SelMindPopUp;
            this.PopUpExtSelMin.Hide();
        }

        /// <summary>
        /// Picker cancel button. It runs the active lookup's *_Cancel, which clears the chosen
        /// value (lookups 2 and 3 also reshow the Felulvizsgalat popup), then resets the picker
        /// state the same way as the keep button.
        /// </summary>
        private void ButtonMindPopUpCancel_Click(object sender, EventArgs e)
        {
            switch (SelMindPopUp)
            {
                case 1:
                    EtkKerelem_Cancel();
                    break;
                case 2:
                    Vegezte_Cancel();
                    break;
                case 3:
                    Ellenor_Cancel();
                    break;
                case 4:
                    FVMasFizet_Cancel();
                    break;
                case 5:
                    Panasztevo_Cancel();
                    break;
                default:
                    break;
            }

            this.SzTCSelectMinden.Stop_Control();
            SelMindPopUp = 0;
            this.Session[this.UniqCode + "SelMindPopUp"] = SelMindPopUp;
            this.PopUpExtSelMin.Hide();
        }

        /// <summary>
        /// A row was chosen in the picker. The active lookup's *_Selected receives the row key,
        /// fills its fields and, for lookups 2 to 5, reshows the popup that launched it; then
        /// SelMindPopUp goes back to 0.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            PopUpExtSelMin.Hide();
            switch (SelMindPopUp)
            {
                case 1:
                    EtkKerelem_Selected(selvalue);
                    break;
                case 2:
                    Vegezte_Selected(selvalue);
                    break;
                case 3:
                    Ellenor_Selected(selvalue);
                    break;
                case 4:
                    FVMasFizet_Selected(selvalue);
                    break;
                case 5:
                    Panasztevo_Selected(selvalue);
                    break;
                default:
                    break;
            }
            SelMindPopUp = 0;
            this.Session[this.UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the edit-or-create page for the active lookup's entity in the EditPEW iframe. The
        /// lookup's *_Edit method picks the page URL and a fresh InsData object. That object gets
        /// the row key (0 when called from MindPopUp_New_Event), POPUP "1" and an empty return URL,
        /// and is stored in Session under InsKulcs. The target page reads it back through its LOAD
        /// query value, as this page does at startup.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas InsData_myMindPopUp;
            // Fixed Session key shared with the opened page through the LOAD query value.
            string InsKulcs = "kfij8hd9j29jd48dfh";
            string mypage_url = "";
            EditPEW.PopupUzenetLabelText = LabelSelectMinden.Text;
            switch (SelMindPopUp)
            {
                case 1:
                    EtkKerelem_Edit(out mypage_url, out InsData_myMindPopUp);
                    break;
                case 2:
                    Vegezte_Edit(out mypage_url, out InsData_myMindPopUp);
                    break;
                case 3:
                    Ellenor_Edit(out mypage_url, out InsData_myMindPopUp);
                    break;
                case 4:
                    FVMasFizet_Edit(out mypage_url, out InsData_myMindPopUp);
                    break;
                case 5:
                    Panasztevo_Edit(out mypage_url, out InsData_myMindPopUp);
                    break;
                // With no active lookup, mypage_url stays empty and a blank InsData_EtkKerelem is
                // used, so the out parameter is assigned on every path.
                default:
                    InsData_myMindPopUp = new InsData_EtkKerelem();
                    break;
            }
            // The shared Log.UniqCode counter is bumped so each opened page gets a distinct Iframe
            // value (EdNew1, EdNew2, and so on). Pages that build their Session prefix from
            // Iframe, as this one does, therefore keep separate state.
            synoro.Class.Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + InsKulcs + "&POPUP=1&Iframe=EdNew" + synoro.Class.Log.UniqCode.ToString();
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[InsKulcs] = InsData_myMindPopUp;
            PopUpExtSelMin.Hide();
            EditPEW.Show();
        }

        /// <summary>
        /// New in the picker reuses the edit path with key 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }

        //Kerelmező
        //__________________________________________________________________________________________

        private void EtkKerelem_Show()
        {
        }

        private void EtkKerelem_Hide()
        {
        }

        /// <summary>
        /// Clears the picker's chosen request and every field that EtkKerelem_Selected fills, then
        /// recomputes visibility through kaja_visible.
        /// </summary>
        private void EtkKerelem_Cancel()
        {
            PopupButtonsEtkKerelem.reset();
            this.EtkezModjaTextBoxLabel.Text = "";
            this.KonyhaNeveTextBoxLabel.Text = "";
            this.EtkezModjaNeveTextBoxLabel.Text = "";
            this.IncomeTextBoxLabel.Text = "";
            this.IngyenKajaCheckBoxDB.Checked = false;
            this.SzemTerDijTextBoxLabel.Text = "";
            this.IngyenSzallCheckBoxDB.Checked = false;
            this.SzallDijTextBoxLabel.Text = "";
            this.SzallDijSzabTextBoxLabel.Text = "";
            this.MasFizetDijatCheckBoxDB.Checked = false;
            this.FizetoInputDateRange.TolText = "";
            this.FizetoInputDateRange.IgText = "";
            this.FizetoEMailTextBoxLabel.Text = "";
            this.FizetTelTextBoxLabel.Text = "";
            this.FizetoCimeTextBoxLabel.Text = "";

            this.FizetUgyfelNevTextBoxLabel.Text = "";

            this.BeerkezesDatumaInputDate.Text = "";

            this.UgyfelNevTextBoxLabel.Text = "";
            this.SzulIdoInputDate.Text = "";
            this.AnyjaNeveTextBoxLabel.Text = "";
            this.TAJSzamTextBoxLabel.Text = "";
            this.NyugSzamTextBoxLabel.Text = "";
            this.UgyfelIDTextBoxLabel.Text = "";
            this.MegszuntCheckBoxDB.Checked = false;
            kaja_visible();
        }

        /// <summary>
        /// Loads the chosen EtkKerelem row together with its client and optional payer, and
        /// computes fees through CalcTeritesiDij. The results go into both the visible controls and
        /// the hidden Akt* controls that later seed new Felulvizsgalat rows. If no row is found, or
        /// the fee calculation reports an error, the picker is reset; on a fee error, the Dietas
        /// and KonyhaID fields set before the check keep their new values.
        /// </summary>
        private void EtkKerelem_Selected(int indike)
        {
            PopupButtonsEtkKerelem.IDErtek.Text = indike.ToString();
            StringBuilder SEtkKerelem = new StringBuilder();
            SEtkKerelem.Append("SELECT BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,uf.UgyfelNev,uf.TitulusID,uf.SzulIdo,");
            SEtkKerelem.Append("uf.AnyjaNeve,uf.NyugSzam,uf.TAJSzam,CB16,IngyenKaja,");
            SEtkKerelem.Append("EtkKerelemID,EK.Kerbrivemex_Nev,EK.UgyfelID,Allapot,");
            SEtkKerelem.Append("MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,");
            SEtkKerelem.Append("fu.UgyfelNev AS FizetUgyfelNev,fu.UgyfelID AS FizetoID, ");
            SEtkKerelem.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
            // Builds a CASE expression that turns the stored EtkezModja code into its display
            // text, with one WHEN per Szoveg.EtkezModja row (column 1 is the code, column 0 the
            // text). For rows {A,"1"} and {B,"2"} it yields CASE EK.EtkezModja WHEN '1' THEN 'A'
            // WHEN '2' THEN 'B' END.
            SEtkKerelem.Append("(CASE EK.EtkezModja");
            for (int i = 0; i < Szoveg.EtkezModja.GetLength(0); i++)
            {
                SEtkKerelem.Append(" WHEN '" + Szoveg.EtkezModja[i, 1] + "' THEN '" + Szoveg.EtkezModja[i, 0] + "'");
            }
            SEtkKerelem.Append(" END) AS EtkezModjaNeve,");
            SEtkKerelem.Append("(SELECT KonyhaNeve FROM EtkezFozoKonyha WHERE EtkezFozoKonyha.EtkFozoKonyhaID = EK.KonyhaID) AS KonyhaNeve,");
            SEtkKerelem.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            SEtkKerelem.Append("KonyhaID,Dietas,EtkezModja");
            SEtkKerelem.Append(" FROM EtkezKerelem EK");
            // Both joins are outer, so the request row comes back even without a matching client
            // or payer; the missing side's columns are then null.
            SEtkKerelem.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = EK.UgyfelID");
            SEtkKerelem.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON EK.MasFizetDijatID = fu.UgyfelID");
            SEtkKerelem.Append(" WHERE 1=1 ORDER BY EtkKerelemID");

            SelectString EtkKerelemSelect = new SelectString(SEtkKerelem.ToString(), "EtkKerelemID");
            // Restricts the query to the chosen EtkKerelemID; ruru reports whether RetriveOneRow
            // found a row.
            EtkKerelemSelect.AddIDFilter = PopupButtonsEtkKerelem.IDErtek.Text;
            bool ruru = false;
            DataRow RowEtkKerelem = DataBaseFuncClass.RetriveOneRow(EtkKerelemSelect, ref ruru, con);
                if (ruru == true)
                {
                    PopupButtonsEtkKerelem.NameErtek.Text = RowEtkKerelem["Iktatoszam"].ToString();
                    int KisUgyID = Convert.ToInt32(RowEtkKerelem["UgyfelID"]);
                    int KonyhaID = Convert.ToInt32(RowEtkKerelem["KonyhaID"]);
                    bool AktDietas = (bool)RowEtkKerelem["Dietas"];
                    this.DietasCheckBoxDB.Checked = AktDietas;
                    this.KonyhaIDTextBoxLabel.Text = KonyhaID.ToString();
                    decimal AktIncome = Convert.ToDecimal(RowEtkKerelem["Income"]);
                    CalcTeritesiDij CsTD = new CalcTeritesiDij(KonyhaID, AktDietas, KisUgyID, AktIncome, con);
                    // A nonzero Error_Code is turned into a short tag for the message. Codes 1 to
                    // 5 each have a tag; any other code leaves it empty.
                    if (CsTD.Error_Code != 0)
                    {
                        string hibauzi = "";
                        switch (CsTD.Error_Code)
                        {
                            case 1:
                                hibauzi = "TerDijSzamMod";
                                break;
                            case 2:
                                hibauzi = "EtkezDijSavok";
                                break;
                            case 3:
                                hibauzi = "Csalad";
                                break;
                            case 4:
                                hibauzi = "Konyha";
                                break;
                            case 5:
                                hibauzi = "Ismeretlen";
                                break;
                        }
                        MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításban hiba történt! (" + hibauzi + ")");
                        PopupButtonsEtkKerelem.reset();
                        return;
                    }
                    else
                    {
                        this.EtkezModjaTextBoxLabel.Text = RowEtkKerelem["EtkezModja"].ToString();
                        this.KonyhaNeveTextBoxLabel.Text = RowEtkKerelem["KonyhaNeve"].ToString();
                        this.EtkezModjaNeveTextBoxLabel.Text = RowEtkKerelem["EtkezModjaNeve"].ToString();
                        this.IncomeTextBoxLabel.Text = AktIncome.ToString();
                        AktIncomeTextBoxLabel.Text = AktIncome.ToString();
                        this.IngyenKajaCheckBoxDB.Checked = (bool)RowEtkKerelem["IngyenKaja"];
                        AktIngyenKajaCheckBoxDB.Checked = IngyenKajaCheckBoxDB.Checked;
                        // A free-meal request hides and unchecks the main payer box, and the
                        // Felulvizsgalat payer controls are resynced through their handler.
                        if (IngyenKajaCheckBoxDB.Checked == true)
                        {
                            MasFizetDijatCheckBoxDB.Visible = MasFizetDijatCheckBoxDB.Checked = false;
                            this.FVMasFizetCheckBox_CheckedChanged(null, null);
                        }
                        this.SzemTerDijTextBoxLabel.Text = CsTD.TerDij.ToString();
                        AktSzemTerDijTextBoxLabel.Text = CsTD.TerDij.ToString();
                        // IngyenSzall starts unchecked for a freshly chosen request; only a true
                        // IngyenKaja turns it on, through IngyenKajaCheckBox_CheckedChanged below.
                        this.IngyenSzallCheckBoxDB.Checked = false;
                        AktIngyenSzallCheckBoxDB.Checked = false;
                        this.SzallDijTextBoxLabel.Text = CsTD.SzallDij.ToString();
                        AktSzallDijTextBoxLabel.Text = CsTD.SzallDij.ToString();
                        this.SzallDijSzabTextBoxLabel.Text = CsTD.SzallDijSzun.ToString();
                        AktSzallDijSzabTextBoxLabel.Text = CsTD.SzallDijSzun.ToString();


                        bool MasfizetIde = false;
                        // One value from the row sets the visible box, its Akt* copy and the local
                        // flag in a single chained assignment.
                        AktMasFizetDijatCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Checked = MasfizetIde = (bool)RowEtkKerelem["MasFizetDijat"];

                        AktMasFizetDijatIDTextBoxLabel.Text = MasFizetDijatIDTextBoxLabel.Text = RowEtkKerelem["MasFizetDijatID"].ToString();
                        // Payer dates and contact details are copied only when another person
                        // pays; otherwise the fields keep their current contents.
                        if (MasfizetIde)
                        {
                            this.FizetoInputDateRange.FromDateFieldTol(RowEtkKerelem);
                            this.FizetoInputDateRange.FromDateFieldIg(RowEtkKerelem);

                            this.FizetoEMailTextBoxLabel.Text = RowEtkKerelem["FizetoEMail"].ToString();
                            this.FizetTelTextBoxLabel.Text = RowEtkKerelem["FizetoTel"].ToString();
                            this.FizetoCimeTextBoxLabel.Text = RowEtkKerelem["FizetoCime"].ToString();
                            this.FizetUgyfelNevTextBoxLabel.Text = RowEtkKerelem["FizetUgyfelNev"].ToString();
                        }
                        // Runs the free-meal handler so visibility and the IngyenSzall box follow
                        // the loaded IngyenKaja value.
                        this.IngyenKajaCheckBox_CheckedChanged(null, null);
                        this.BeerkezesDatumaInputDate.FromDateField(RowEtkKerelem);
                        this.DDDBTitulus.SelectedValue = RowEtkKerelem["TitulusID"].ToString();

                        this.Kerbrivemex_NevTextBoxLabel.Text = RowEtkKerelem["Kerbrivemex_Nev"].ToString();

                        this.UgyfelNevTextBoxLabel.Text = RowEtkKerelem["UgyfelNev"].ToString();
                        this.SzulIdoInputDate.FromDateField(RowEtkKerelem);
                        this.AnyjaNeveTextBoxLabel.Text = RowEtkKerelem["AnyjaNeve"].ToString();
                        this.TAJSzamTextBoxLabel.Text = RowEtkKerelem["TAJSzam"].ToString();
                        this.NyugSzamTextBoxLabel.Text = RowEtkKerelem["NyugSzam"].ToString();
                        this.UgyfelIDTextBoxLabel.Text = KisUgyID.ToString();
                    }
                }
                else
                {
                    PopupButtonsEtkKerelem.reset();
                }
        }

        /// <summary>
        /// Target page and InsData type used by MindPopUp_Edit_Event while the EtkKerelem lookup is
        /// active.
        /// </summary>
        private void EtkKerelem_Edit(out string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkKerelem_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkKerelem();
        }

        private void PopupButtonsEtkKerelem_BtnDelete_Click(object sender, EventArgs e)
        {
            EtkKerelem_Cancel();
        }

        /// <summary>
        /// Starts lookup 1. It configures the shared picker with SelData_EtkKerelem, clears the
        /// extra filter both on the control and in Session, wires the picker events for this
        /// request, records lookup 1 and shows the picker.
        /// </summary>
        private void PopupButtonsEtkKerelem_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SzTCSelectMinden.VanUjGomb = false;
            SzTCSelectMinden.myAdatok = new SelData_EtkKerelem();
            SzTCSelectMinden.myAdatok.POPUP = POPUP;
            SzTCSelectMinden.myAdatok.VanValasztGomb = true;
            SzTCSelectMinden.myAdatok.Init();
            // The extra filter is kept in Session under a key built from the Iframe value, so it
            // survives the picker's own postbacks.
            this.Session["SzTab" + this.Request.QueryString["Iframe"] + "extFilter"] = SzTCSelectMinden.extFilter = "";
            SzTCSelectMinden.Init();

            LabelSelectMinden.Text = "Kérelem";

            // Wired here as well, because Page_Load wires these only when SelMindPopUp was already
            // above 0 at load time.
            this.ButtonSelectMindenMarad.Click += new EventHandler(ButtonMindPopUpMarad_Click);
            this.ButtonSelectMindenCancel.Click += new EventHandler(ButtonMindPopUpCancel_Click);
            this.SzTCSelectMinden.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SzTCSelectMinden.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SzTCSelectMinden.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 1;
            this.Session[this.UniqCode + "SelMindPopUp"] = SelMindPopUp;

            this.EtkKerelem_Hide();
            this.PopUpExtSelMin.Show();
        }

        //Vegzet - HSNYDolgozo
        //__________________________________________________________________________________________

        private void Vegezte_Show()
        {
            // The Vegezte and Ellenor fields sit in the Felulvizsgalat popup, so showing or hiding
            // them means showing or hiding that popup.
            this.PopupExtFelulvizsg.Show();

        }

        private void Vegezte_Hide()
        {
            this.PopupExtFelulvizsg.Hide();
        }

        /// <summary>
        /// Clears the chosen worker and brings the Felulvizsgalat popup back.
        /// </summary>
        private void Vegezte_Cancel()
        {
            PopupButtonsVegezte.reset();
            Vegezte_Show();
        }

        /// <summary>
        /// Stores the worker key, reads its DolgozoNev from HSNYDolgozo, and reopens the
        /// Felulvizsgalat popup.
        /// </summary>
        private void Vegezte_Selected(int indike)
        {
            PopupButtonsVegezte.IDErtek.Text = indike.ToString();
            PopupButtonsVegezte.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT DolgozoNev FROM HSNYDolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike), "DolgozoNev", con);
            Vegezte_Show();
        }

        private void Vegezte_Edit(out string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.HSNY.InsData_HSNYDolgozo();
        }

        private void PopupButtonsVegezte_BtnDelete_Click(object sender, EventArgs e)
        {
            Vegezte_Cancel();
        }

        /// <summary>
        /// Starts lookup 2 over HSNYDolgozo. The Felulvizsgalat popup is hidden while the picker is
        /// open and is reshown by Vegezte_Selected or Vegezte_Cancel.
        /// </summary>
        private void PopupButtonsVegezte_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SzTCSelectMinden.VanUjGomb = false;
            this.SzTCSelectMinden.myAdatok = new SelData_HSNYDolgozo();
            this.SzTCSelectMinden.myAdatok.POPUP = POPUP;

            this.SzTCSelectMinden.myAdatok.VanValasztGomb = true;
            this.SzTCSelectMinden.myAdatok.Init();
            this.Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SzTCSelectMinden.extFilter = "";
            SzTCSelectMinden.Init();

            LabelSelectMinden.Text = "Felülvizsgálatot végző";

            this.ButtonSelectMindenMarad.Click += new EventHandler(ButtonMindPopUpMarad_Click);
            this.ButtonSelectMindenCancel.Click += new EventHandler(ButtonMindPopUpCancel_Click);
            this.SzTCSelectMinden.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SzTCSelectMinden.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SzTCSelectMinden.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);


            SelMindPopUp = 2;
            this.Session[this.UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Vegezte_Hide();
            PopUpExtSelMin.Show();
        }

        //Ellenor - HSNYDolgozo
        //__________________________________________________________________________________________

        private void Ellenor_Show()
        {
            PopupExtFelulvizsg.Show();
        }

        private void Ellenor_Hide()
        {
            PopupExtFelulvizsg.Hide();
        }

        /// <summary>
        /// Clears the Ellenor choice and reopens the Felulvizsgalat popup.
        /// </summary>
        private void Ellenor_Cancel()
        {
            PopupButtonsEllenor.reset();
            Ellenor_Show();
        }

        /// <summary>
        /// Same as Vegezte_Selected, but fills the Ellenor field.
        /// </summary>
        private void Ellenor_Selected(int indike)
        {
            PopupButtonsEllenor.IDErtek.Text = indike.ToString();
            PopupButtonsEllenor.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT DolgozoNev FROM HSNYDolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike), "DolgozoNev", con);
            Ellenor_Show();
        }

        private void Ellenor_Edit(out string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.HSNY.InsData_HSNYDolgozo();
        }

        private void PopupButtonsEllenor_BtnDelete_Click(object sender, EventArgs e)
        {
            Ellenor_Cancel();
        }

        /// <summary>
        /// Lookup 3 uses the same HSNYDolgozo picker as lookup 2, but its result goes to the
        /// Ellenor field.
        /// </summary>
        private void PopupButtonsEllenor_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SzTCSelectMinden.VanUjGomb = false;
            this.SzTCSelectMinden.myAdatok = new SelData_HSNYDolgozo();
            this.SzTCSelectMinden.myAdatok.POPUP = POPUP;

            this.SzTCSelectMinden.myAdatok.VanValasztGomb = true;
            this.SzTCSelectMinden.myAdatok.Init();
            this.Session["SzTab" + this.Request.QueryString["Iframe"] + "extFilter"] = SzTCSelectMinden.extFilter = "";
            SzTCSelectMinden.Init();

            LabelSelectMinden.Text = "Ellenőrizte";

            this.ButtonSelectMindenMarad.Click += new EventHandler(ButtonMindPopUpMarad_Click);
            this.ButtonSelectMindenCancel.Click += new EventHandler(ButtonMindPopUpCancel_Click);
            this.SzTCSelectMinden.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SzTCSelectMinden.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SzTCSelectMinden.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);


            SelMindPopUp = 3;
            this.Session[this.UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Ellenor_Hide();
            PopUpExtSelMin.Show();


        }

        //MasFizető
        //__________________________________________________________________________________________

        private void FVMasFizet_Show()
        {
            this.PopupExtFelulvizsg.Show();
        }

        private void FVMasFizet_Hide()
        {
            this.PopupExtFelulvizsg.Hide();
        }

        /// <summary>
        /// Clears the payer choice and its contact fields. The Felulvizsgalat popup is not reshown
        /// here.
        /// </summary>
        private void FVMasFizet_Cancel()
        {
            PopupButtonsFVMasFizet.reset();
            this.FVFizEMailTextBoxLabel.Text = "";
            this.FVFizTelTextBoxLabel.Text = "";
            this.FVFizCimeTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Reads the payer's name, EMail, Telefon and UgyfelCim from EtkUgyHoztartView by the
        /// chosen key, fills the payer fields, and reopens the Felulvizsgalat popup.
        /// </summary>
        private void FVMasFizet_Selected(int indike)
        {
            PopupButtonsFVMasFizet.IDErtek.Text = indike.ToString();

            StringBuilder Serdo = new StringBuilder();
            Serdo.Append("SELECT UgyfelNev AS MasFizetNev,EMail AS FizetoEMail,");
            Serdo.Append("Telefon AS FizTel,UgyfelCim AS FizCime");
            Serdo.Append(" FROM EtkUgyHoztartView WHERE UgyfelID = " + PopupButtonsFVMasFizet.IDErtek.Text);

            DataRow Ugyfelek = DataBaseFuncClass.RetriveOneRow(Serdo.ToString(), con);

            PopupButtonsFVMasFizet.Text = Ugyfelek["MasFizetNev"].ToString();
            this.FVFizEMailTextBoxLabel.Text = Ugyfelek["FizetoEMail"].ToString();
            this.FVFizTelTextBoxLabel.Text = Ugyfelek["FizTel"].ToString();
            this.FVFizCimeTextBoxLabel.Text = Ugyfelek["FizCime"].ToString();
            FVMasFizet_Show();
        }

        private void FVMasFizet_Edit(out string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.HSNY.InsData_HSNYDolgozo();
        }

        private void PopupButtonsFVMasFizet_BtnDelete_Click(object sender, EventArgs e)
        {
            FVMasFizet_Cancel();
        }

        /// <summary>
        /// Lookup 4 lists EtkUgyfel rows, with an extra filter appended to the picker's query and
        /// kept in Session like the other lookups' filters.
        /// </summary>
        private void PopupButtonsFVMasFizet_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SzTCSelectMinden.VanUjGomb = false;
            this.SzTCSelectMinden.myAdatok = new SelData_EtkUgyfel();
            this.SzTCSelectMinden.myAdatok.POPUP = POPUP;

            this.SzTCSelectMinden.myAdatok.VanValasztGomb = true;
            this.SzTCSelectMinden.myAdatok.Init();

            this.Session["SzTab" + this.Request.QueryString["Iframe"] + "extFilter"] = SzTCSelectMinden.extFilter = "AND SzocTipusID IN (1,3) AND CselekvokepesID<2";
            SzTCSelectMinden.Init();

            LabelSelectMinden.Text = "Fizető személy";

            this.ButtonSelectMindenMarad.Click += new EventHandler(ButtonMindPopUpMarad_Click);
            this.ButtonSelectMindenCancel.Click += new EventHandler(ButtonMindPopUpCancel_Click);
            this.SzTCSelectMinden.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SzTCSelectMinden.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SzTCSelectMinden.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);


            // SelMindPopUp is not written to Session at this point; save_session, called from
            // Page_Unload, stores it at the end of the request.
            SelMindPopUp = 4;
            this.Session[this.UniqCode + "PopUpExtSelMin"] = this.PopUpExtSelMin;

            FVMasFizet_Hide();
            PopUpExtSelMin.Show();
        }

        //Panasztevo
        //__________________________________________________________________________________________

        private void Panasztevo_Show()
        {
            PopupExtPanasz.Show();
        }

        private void Panasztevo_Hide()
        {
            PopupExtPanasz.Hide();
        }

        /// <summary>
        /// Clears the chosen complaint author only; the Panasz popup is not reshown here.
        /// </summary>
        private void Panasztevo_Cancel()
        {
            PopupButtonsPanasztevo.reset();
        }

        /// <summary>
        /// Fills the complaint author's name from EtkUgyfelAdatok and reopens the Panasz popup.
        /// </summary>
        private void Panasztevo_Selected(int indike)
        {
            PopupButtonsPanasztevo.IDErtek.Text = indike.ToString();
            PopupButtonsPanasztevo.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT UgyfelNev FROM EtkUgyfelAdatok WHERE UgyfelID = {0} ORDER BY UgyfelNev", indike), "UgyfelNev", con);
            Panasztevo_Show();
        }

        private void Panasztevo_Edit(out string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
        }

        private void PopupButtonsPanasztevo_BtnDelete_Click(object sender, EventArgs e)
        {
            Panasztevo_Cancel();
        }

        /// <summary>
        /// Lookup 5 uses the EtkUgyfel picker with POPUPTYPE "2" and no extra filter. The Panasz
        /// popup stays hidden until a picker handler shows it again.
        /// </summary>
        private void PopupButtonsPanasztevo_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SzTCSelectMinden.VanUjGomb = false;
            this.SzTCSelectMinden.myAdatok = new SelData_EtkUgyfel();
            this.SzTCSelectMinden.myAdatok.POPUP = POPUP;
            this.SzTCSelectMinden.myAdatok.POPUPTYPE = "2";
            this.SzTCSelectMinden.myAdatok.VanValasztGomb = true;
            this.SzTCSelectMinden.myAdatok.Init();
            this.Session["SzTab" + this.Request.QueryString["Iframe"] + "extFilter"] = SzTCSelectMinden.extFilter = "";
            SzTCSelectMinden.Init();

            LabelSelectMinden.Text = "Panaszt tevő személy";
            this.ButtonSelectMindenMarad.Click += new EventHandler(ButtonMindPopUpMarad_Click);
            this.ButtonSelectMindenCancel.Click += new EventHandler(ButtonMindPopUpCancel_Click);
            this.SzTCSelectMinden.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SzTCSelectMinden.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SzTCSelectMinden.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);


            SelMindPopUp = 5;
            this.Session[this.UniqCode + "PopUpExtSelMin"] = this.PopUpExtSelMin;
            Panasztevo_Hide();
            PopUpExtSelMin.Show();
        }

        /// <summary>
        /// Binds the SzTCIgenybe list to the given client through its UgyfelID parameter, without
        /// new or select buttons.
        /// </summary>
        void load_Igenybe(int akt_ind)
        {
            this.SzTCIgenybe.myAdatok = new SelData_IgenybEtkeztetes();
            this.SzTCIgenybe.CookieName = "";
            this.SzTCIgenybe.myAdatok.POPUP = "1";
            this.SzTCIgenybe.VanUjGomb = false;
            this.SzTCIgenybe.myAdatok.VanValasztGomb = false;
            this.SzTCIgenybe.myAdatok.paramok["UgyfelID"] = akt_ind.ToString();
            this.SzTCIgenybe.myAdatok.Init();
            this.SzTCIgenybe.Init();
        }

        /// <summary>
        /// Refreshes the SzTCIgenybe list; called after EtkezHavi days are saved.
        /// </summary>
        void LoadIgenyekEtk()
        {
            this.SzTCIgenybe.Reload();
        }

        /// <summary>
        /// Prepares the page for a new record. Controls that need a saved record (printing, upload,
        /// child-row buttons, monthly log) are disabled and the base fields unlocked. Child tables
        /// are loaded for key 0, every popup state is cleared and saved, and defaults such as
        /// recording time and user are filled in.
        /// </summary>
        void IFCEtkeztetesek_New_Item_Event(int hm)
        {
            this.PrintUgyfelButton.Enabled = false;
            this.IratFeltoltButton.Enabled = false;

            this.ShowRontFvCheckBoxDB.Enabled = false;
            this.NewFelulvizsgButton.Enabled = false;
            this.EtkezPanaszButton.Enabled = false;
            this.NewSzunetelButton.Enabled = false;

            SetJogosultsagVegeControls(false);
            no_javit(true);
            EtkezFelulvizsgRendHavJov.Reset();

            this.INaploButton.Enabled = false;
            this.TargyHoInputDate.Enabled = false;

            ujEtkeztetes = true;

            this.DietasCheckBoxDB.Checked = false;
            this.load_Felulvizsgalatok(0);
            this.load_Szunetek(0);
            this.load_Panaszok(0);

            ujFelulvizsgalat = false;
            FelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);

            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);

            ujSzunet = false;
            SzunetMutato = -1;
            save_session(popups.Szunet);

            vanEtkezHavi = false;
            save_session(popups.EtkezHavi);

            this.MasFizetDijatIDTextBoxLabel.Text = "0";
            this.VarBentlakCheckBoxDB.Checked = false;
            this.Fellebez_CheckedChanged(null, null);
            this.RogzitesDatumaTextBoxLabel.GetTextBox.Text = System.DateTime.Now.ToString();
            this.RogzitoTextBoxLabel.Text = System.Web.Security.Membership.GetUser().UserName;
            this.LblRontott.Visible = this.rontottCheckBoxDB.Checked = false;
            // Clears any request data left over from an earlier record.
            EtkKerelem_Cancel();

            // The site comes from the Telephely cookie; without that cookie, the user is
            // redirected to the site-selection page.
            HttpCookie Telephelycookie = Request.Cookies["Telephely"];
            if (Telephelycookie != null)
                this.TelephelyIDTextBoxLabel.Text = Telephelycookie["TelephelyID"].ToString();
            else
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=6&M131011");

            rontottCheckBoxDB.Enabled = true;
        }

        /// <summary>
        /// Prepares the page for an existing record. Child tables load for akt_ind, and the
        /// SzTCIgenybe list loads for the UgyfelID read from the form field, which must hold a
        /// number or Convert.ToInt32 throws. Popup state is cleared, the base fields are locked,
        /// and TargyHoInputDate is set from the client's latest EtkezHavi row.
        /// </summary>
        void IFCEtkeztetesek_Edit_Item_Event(int akt_ind)
        {
            this.PrintUgyfelButton.Enabled = true;
            this.IratFeltoltButton.Enabled = true;

            this.ShowRontFvCheckBoxDB.Enabled = true;
            this.NewFelulvizsgButton.Enabled = true;
            this.EtkezPanaszButton.Enabled = true;
            this.NewSzunetelButton.Enabled = true;

            this.load_Felulvizsgalatok(akt_ind);
            this.load_Panaszok(akt_ind);
            this.load_Szunetek(akt_ind);
            int UgyfelID = Convert.ToInt32(this.UgyfelIDTextBoxLabel.Text);
            this.load_Igenybe(UgyfelID);

            ujFelulvizsgalat = false;
            FelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);

            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);

            ujSzunet = false;
            SzunetMutato = -1;
            save_session(popups.Szunet);

            vanEtkezHavi = false;
            save_session(popups.EtkezHavi);

            EtkeztetesekBtnNyitZar.SzukitoGC_Edit_Mode_Event();

            this.INaploButton.Enabled = true;
            this.TargyHoInputDate.Enabled = true;

            EtkezFelulvizsgRendHavJov.Reset();

            // The entitlement end date is required only when the duration value is "1".
            SetJogosultsagVegeControls(EllatasIdotartamaDropDownDataBase.SelectedValue == "1");
            // Shipping fields are shown only when the meal mode's display text is "Kiszállítás".
            if (this.EtkezModjaNeveTextBoxLabel.Text == "Kiszállítás")
            {
                this.IngyenSzallCheckBoxDB.Visible = this.SzallDijTextBoxLabel.Visible = this.SzallDijSzabTextBoxLabel.Visible = true;
            }
            else
            {
                this.IngyenSzallCheckBoxDB.Visible = this.SzallDijTextBoxLabel.Visible = this.SzallDijSzabTextBoxLabel.Visible = false;
            }

            // Both branches hide the payer panel and disable its collapse extender; a separate
            // payer additionally locks IngyenKaja unchecked.
            if (this.MasFizetDijatCheckBoxDB.Checked == true)
            {
                this.IngyenKajaCheckBoxDB.Enabled = false;
                this.IngyenKajaCheckBoxDB.Checked = false;
                this.MasFizetVezPanel.Visible = ((AjaxControlToolkit.ExtenderControlBase)this.MasFizetColPanExt).Enabled = this.MasFizetPanel.Visible = false;
            }
            else
            {
                this.IngyenKajaCheckBoxDB.Enabled = true;
                this.MasFizetVezPanel.Visible = ((AjaxControlToolkit.ExtenderControlBase)this.MasFizetColPanExt).Enabled = this.MasFizetPanel.Visible = false;
            }

            Fellebez_CheckedChanged(null, null);

            // A record already marked rontott cannot be unmarked from this page.
            if (rontottCheckBoxDB.Checked == true)
            {
                rontottCheckBoxDB.Enabled = false;
            }
            else
            {
                rontottCheckBoxDB.Enabled = true;
            }
            LblRontott.Visible = rontottCheckBoxDB.Checked;

            this.kaja_visible();
            no_javit(false);
            // Selects the EtkezHavi row with the highest EtkezHaviID for this client, passing
            // UgyfelID as a parameter.
            StringBuilder JoSqlString = new StringBuilder();
            JoSqlString.AppendLine("SELECT * FROM EtkezHavi WHERE EtkezHaviID = ");
            JoSqlString.AppendLine("(SELECT MAX(EtkezHaviID) FROM EtkezHavi WHERE UgyfelID = @UgyfelID)");
            SqlCommand Parancs = con.CreateCommand();
            Parancs.CommandText = JoSqlString.ToString();
            Parancs.Parameters.AddWithValue("@UgyfelID", UgyfelID);
            SqlDataAdapter Adapcsi = new SqlDataAdapter(Parancs);
            if (con.State != ConnectionState.Open) con.Open();
            DataTable EtkTabla = new DataTable();
            Adapcsi.Fill(EtkTabla);
            con.Close();
            if (EtkTabla.Rows.Count > 0)
            {
            DataRow AktRow = EtkTabla.Rows[0];
            // Scans d31 down to d1 and stops at the first day flagged true, giving the last
            // flagged day. If d10 and d3 are set the result is 10; with no day set it stays 1. The
            // text becomes ev.honap.day, so honap 4 gives <ev>.4.10.
            int UtolsoNap = 1;
            for (int x = 31; x > 0; x--)
            {
                if ((bool)AktRow[string.Format("d{0}", x)])
                {
                    UtolsoNap = x;
                    break;
                }
            }
            TargyHoInputDate.Text = AktRow["ev"].ToString() + "." + AktRow["honap"].ToString() + "." + UtolsoNap.ToString();
            }
            // The request picker stays locked for existing records.
            PopupButtonsEtkKerelem.Enabled = false;
        }

        /// <summary>
        /// The appeal result and date are shown only while Fellebezett is checked. Fellebezett and
        /// Elfogad exclude each other: checking one unchecks and disables the other.
        /// </summary>
        private void Fellebez_CheckedChanged(object sender, EventArgs e)
        {
            this.FellebezettEredmenyTextBoxLabel.Visible = LineBreak30.Visible = LineBreak31.Visible = this.FellebezettDatumInputDate.Visible = this.FellebezettCheckBoxDB.Checked;
            if (this.FellebezettCheckBoxDB.Checked == true)
                this.ElfogadCheckBoxDB.Checked = false;
            this.ElfogadCheckBoxDB.Enabled = !this.FellebezettCheckBoxDB.Checked;
        }

        /// <summary>
        /// Mirror of Fellebez_CheckedChanged for the Elfogad box.
        /// </summary>
        private void ElfogadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ElfogadCheckBoxDB.Checked == true)
                this.FellebezettCheckBoxDB.Checked = false;
            this.FellebezettCheckBoxDB.Enabled = !this.ElfogadCheckBoxDB.Checked;
        }
        /// <summary>
        /// Free meals hide the personal fee and force free shipping on; unchecking free meals does
        /// not turn free shipping off. Shipping visibility is then resynced.
        /// </summary>
        private void IngyenKajaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SzemTerDijTextBoxLabel.Visible = !IngyenKajaCheckBoxDB.Checked;
            if (this.IngyenKajaCheckBoxDB.Checked == true)
            {
                this.IngyenSzallCheckBoxDB.Checked = true;
            }
            this.IngyenSzallCheckBox_CheckedChanged(null, null);
        }

        private void IngyenSzallCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SzallDijTextBoxLabel.Visible = SzallDijSzabTextBoxLabel.Visible = !IngyenSzallCheckBoxDB.Checked;
        }

        /// <summary>
        /// Close event of the document control; clears the flag so Page_Load stops reshowing the
        /// control.
        /// </summary>
        void UgyfelINy_Close_Nyomtato_Event()
        {
            this.Session[this.UniqCode + "IratmintaNyomtatas"] = boolIratmintaNyomtatas = false;
        }

        /// <summary>
        /// Opens the document control in upload mode. The flag kept in Session makes Page_Load show
        /// it again on each postback until it is closed.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            ClsEtkUgyfelIratMintaSQL azosz = new ClsEtkUgyfelIratMintaSQL();

            this.UgyfelINy.IratVariables = azosz.IratVariables(2);
            this.UgyfelINy.IratHelps = azosz.IratHelps(2);

            this.Session[this.UniqCode + "IratmintaNyomtatas"] = boolIratmintaNyomtatas = true;
            this.UgyfelINy.Reset();
            this.UgyfelINy.Show_Feltoltes(con);
        }

        /// <summary>
        /// Loads the print data for this record's EtkFelvetelID and opens the template list only
        /// when exactly one row comes back; with any other row count nothing is shown.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            StringBuilder IratTable = new StringBuilder();
            ClsEtkUgyfelIratMintaSQL azosz = new ClsEtkUgyfelIratMintaSQL();

            IratTable.Append(azosz.SQLString(3));
            IratTable.Append(string.Format(" WHERE EF.EtkFelvetelID = {0}",this.EtkFelvetelIDTextBoxLabel.Text));

            DataTable DatumokTabla = new DataTable();
            DatumokTabla = DataBaseFuncClass.RetriveWholeTable(IratTable.ToString(), con);

            if (DatumokTabla.Rows.Count == 1)
            {
                this.Session[this.UniqCode + "IratmintaNyomtatas"] = boolIratmintaNyomtatas = true;
                this.UgyfelINy.Reset();
                this.UgyfelINy.Show_Iratmintak(con, DatumokTabla);
            }
        }

        /// <summary>
        /// Duration "2" makes the entitlement end date optional and clears it; any other value
        /// makes the range required.
        /// </summary>
        private void EllatasIdotartamaDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EllatasIdotartamaDropDownDataBase.SelectedValue == "2")
            {
                this.SetJogosultsagVegeControls(false);
            }
            else
            {
                this.SetJogosultsagVegeControls(true);
            }
        }

        /// <summary>
        /// true sets Required on the entitlement range; false sets RequiredOne and empties the end
        /// date.
        /// </summary>
        void SetJogosultsagVegeControls(bool _value)
        {
            if (_value)
            {
                this.JogosultsagInputDateRange.Required = true;
            }
            else
            {
                this.JogosultsagInputDateRange.RequiredOne = true;
                this.JogosultsagInputDateRange.IgText = "";
            }
        }

        /// <summary>
        /// Recomputes fee and payer visibility from the current checkboxes. Order matters:
        /// IngyenKaja is applied after MasFizetDijat, so free meals hide the payer box and panel
        /// even when a separate payer is checked.
        /// </summary>
        protected void kaja_visible()
        {
            this.IngyenKajaCheckBoxDB.Visible = !MasFizetDijatCheckBoxDB.Checked;
            this.MasFizetVezPanel.Visible = ((AjaxControlToolkit.ExtenderControlBase)MasFizetColPanExt).Enabled = MasFizetDijatCheckBoxDB.Checked;

            this.MegszuntPanel.Visible = this.MegszOkaIDDDB.Required = this.MegszuntCheckBoxDB.Checked;

            if (IngyenKajaCheckBoxDB.Checked == true)
            {
                this.SzemTerDijTextBoxLabel.Visible = false;
                this.MasFizetDijatCheckBoxDB.Visible = false;
                this.MasFizetVezPanel.Visible = ((AjaxControlToolkit.ExtenderControlBase)MasFizetColPanExt).Enabled = false;
            }
            else
            {
                this.SzemTerDijTextBoxLabel.Visible = this.MasFizetDijatCheckBoxDB.Visible = true;
            }
            if (IngyenSzallCheckBoxDB.Checked == true)
            {
                this.SzallDijTextBoxLabel.Visible = this.SzallDijSzabTextBoxLabel.Visible = this.SzallLineBreak.Visible = false;
            }
            else
            {
                this.SzallDijTextBoxLabel.Visible = this.SzallDijSzabTextBoxLabel.Visible = this.SzallLineBreak.Visible = true;
            }

        }

        /// <summary>
        /// true unlocks the base fields for a new record; false locks them for an existing one.
        /// </summary>
        private void no_javit(bool mosaza)
        {
            EllatasIdotartamaDropDownDataBase.Enabled = FellebezettCheckBoxDB.Enabled = ElfogadCheckBoxDB.Enabled = PopupButtonsEtkKerelem.Enabled = VarBentlakCheckBoxDB.Enabled = mosaza;
            FelvUgyiratszamTextBoxLabel.ReadOnly = FelvUgyiratszamTextBoxLabel.ReadOnly = FelvetelDatumaInputDate.ReadOnly = JogosultsagInputDateRange.ReadOnly = !mosaza;
        }

        /// <summary>
        /// Switches the grid between rontott rows and live rows; adding a new row is disabled while
        /// the rontott rows are shown.
        /// </summary>
        private void ShowRontFvCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowRontFvCheckBoxDB.Checked)
            {
                NewFelulvizsgButton.Enabled = false;
                FelulvizsgGridView.DataSource = myEtkFelulvizsgalatClass.RontottDataTable;
                FelulvizsgGridView.DataBind();
            }
            else
            {
                NewFelulvizsgButton.Enabled = true;
                FelulvizsgGridView.DataSource = myEtkFelulvizsgalatClass.FelulvizsgalatDataTable;
                FelulvizsgGridView.DataBind();
            }
        }

        /// <summary>
        /// Lets the user overwrite the computed fees. The box disables itself;
        /// NewFelulvizsgButton_Click unchecks it again, and Felulvizsg_Javit makes the fee fields
        /// read-only again.
        /// </summary>
        private void Egyeni_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FVSzemTerDijTextBoxLabel.ReadOnly = FVSzallDijTextBoxLabel.ReadOnly = FVSzallDijSzabTextBoxLabel.ReadOnly = false;
            EgyeniCheckBoxDB.Enabled = false;
        }

        /// <summary>
        /// Fee fields become read-only in both modes, until Egyeni unlocks them. Every other
        /// Felulvizsgalat field, and the save button, is editable only when javite is true; callers
        /// pass ujFelulvizsgalat.
        /// </summary>
        private void Felulvizsg_Javit(bool javite)
        {
            FVSzemTerDijTextBoxLabel.ReadOnly = FVSzallDijTextBoxLabel.ReadOnly = FVSzallDijSzabTextBoxLabel.ReadOnly = true;

            this.DatumInputDate.ReadOnly = FVFizetoInputDateRange.ReadOnly = EredmenyTextBoxLabel.ReadOnly = MegszUgyiratszamTextBoxLabel.ReadOnly = Megsz_HatKelteInputDate.ReadOnly = Terti2megjegyTextBoxLabel.ReadOnly = !javite;

            this.PopupButtonsVegezte.Enabled = PopupButtonsEllenor.Enabled = FelvizsgTipDDDB.Enabled = EtkezFelulvizsgRendHavJov.Enabled = FVMasFizetCheckBoxDB.Enabled = MegszuntCheckBoxDB.Enabled = PopupButtonsFVMasFizet.Enabled = FVIngyenKajaCheckBoxDB.Enabled = FVIngyenSzallCheckBoxDB.Enabled = SzamitasButton.Enabled = ReszletesFelulvizsgBPC.SaveEnable = this.MegszOkaIDDDB.Enabled = javite;
        }

        /// <summary>
        /// The grid's data key is EtkezFelulvizsgID, which is looked up with Rows.Find, so the
        /// table needs a primary key. The pointer is saved before loading so the popup reopens on
        /// the next postback.
        /// </summary>
        private void FelulvizsgGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            FelulvizsgalatMutato = Convert.ToInt32(FelulvizsgGridView.SelectedDataKey.Value.ToString());
            save_session(popups.Felulvizsg);
            load_Felulvizsgalat(myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows.Find(FelulvizsgalatMutato));
            Felulvizsg_Javit(ujFelulvizsgalat);
            this.MegszuntCheckBox_CheckedChanged(null, null);
            PopupExtFelulvizsg.Show();
        }

        /// <summary>
        /// The payer lookup and payer date range are shown and required only while this box is
        /// checked. Checking it unchecks and locks free meals; unchecking it clears the payer.
        /// </summary>
        private void FVMasFizetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.PopupButtonsFVMasFizet.Required = this.FVFizetoInputDateRange.Required = this.FVMasFizetPopPanel.Visible = this.FVMasFizetCheckBoxDB.Checked;
            if (this.FVMasFizetCheckBoxDB.Checked == false)
            {
                this.PopupButtonsFVMasFizet.reset();
                this.FVFizEMailTextBoxLabel.Text = this.FVFizTelTextBoxLabel.Text = this.FVFizCimeTextBoxLabel.Text = "";
                this.FVIngyenKajaCheckBoxDB.Enabled = true;
            }
            else
            {
                this.FVIngyenKajaCheckBoxDB.Enabled = false;
                this.FVIngyenKajaCheckBoxDB.Checked = false;
            }
        }

        /// <summary>
        /// The termination panel is shown, and its reason required, only while the box is checked.
        /// Unchecking clears the termination fields and sets the reason to "0".
        /// </summary>
        private void MegszuntCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.MegszuntPanel.Visible = this.MegszOkaIDDDB.Required = this.MegszuntCheckBoxDB.Checked;

            if (this.MegszuntCheckBoxDB.Checked == false)
            {
                this.MegszUgyiratszamTextBoxLabel.Text = this.Megsz_HatKelteInputDate.Text = this.Terti2megjegyTextBoxLabel.Text = "";
                this.MegszOkaIDDDB.SelectedValue = "0";
            }
        }

        /// <summary>
        /// SzamitasButton stays visible while at least one of meals or shipping is not free;
        /// checking both hides it.
        /// </summary>
        private void FVIngyenKajaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FVSzemTerDijTextBoxLabel.Visible = !FVIngyenKajaCheckBoxDB.Checked;
            this.SzamitasButton.Visible = !FVIngyenSzallCheckBoxDB.Checked || !FVIngyenKajaCheckBoxDB.Checked;

            this.FVIngyenSzallCheckBox_CheckedChanged(null, null);

        }

        private void FVIngyenSzallCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            this.FVSzallDijTextBoxLabel.Visible = FVSzallDijSzabTextBoxLabel.Visible = !FVIngyenSzallCheckBoxDB.Checked;
            this.SzamitasButton.Visible = !FVIngyenSzallCheckBoxDB.Checked || !FVIngyenKajaCheckBoxDB.Checked;
        }

        /// <summary>
        /// Starts a new Felulvizsgalat row. Its key is one more than the largest key in the table:
        /// keys 3 and 7 give 8, and an empty table gives 1, so the key cannot clash with loaded
        /// rows. The row is created here but added to the table only by FelulvSaveButton_Click.
        /// </summary>
        protected void NewFelulvizsgButton_Click(object sender, EventArgs e)
        {
            ujFelulvizsgalat = true;
            int max_ind = 0;
            foreach (DataRow Felul in myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows)
            {
                int rekord_ind = Convert.ToInt32(Felul["EtkezFelulvizsgID"]);

                if (rekord_ind > max_ind)
                {
                    max_ind = rekord_ind;
                }
            }
            max_ind++;
            RowFelulvizsgalatEdit = myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.NewRow();
            RowFelulvizsgalatEdit["EtkezFelulvizsgID"] = max_ind;

            EtkezFelulvizsgIDTextBoxLabel.Text = max_ind.ToString();
            FelulvizsgalatMutato = max_ind;

            // Shipping inputs appear and become required only when EtkezModja is "3" and free
            // shipping is off; otherwise they are hidden, optional and set to zero.
            if (this.EtkezModjaTextBoxLabel.Text == "3")
            {
                this.FVIngyenSzallCheckBoxDB.Visible = true;
                if (!this.FVIngyenSzallCheckBoxDB.Checked)
                {
                    this.FVSzallDijTextBoxLabel.Visible = true;
                    this.FVSzallDijSzabTextBoxLabel.Visible = true;
                    this.FVSzallDijTextBoxLabel.Required = true;
                    this.FVSzallDijSzabTextBoxLabel.Required = true;
                }
                else
                {
                    this.FVSzallDijTextBoxLabel.Visible = false;
                    this.FVSzallDijSzabTextBoxLabel.Visible = false;
                    this.FVSzallDijTextBoxLabel.Required = false;
                    this.FVSzallDijSzabTextBoxLabel.Required = false;
                    this.FVSzallDijTextBoxLabel.Text = "0";
                    this.FVSzallDijSzabTextBoxLabel.Text = "0";
                }
            }
            else
            {
                this.FVIngyenSzallCheckBoxDB.Visible = false;
                this.FVSzallDijTextBoxLabel.Visible = false;
                this.FVSzallDijSzabTextBoxLabel.Visible = false;
                this.FVSzallDijTextBoxLabel.Required = false;
                this.FVSzallDijSzabTextBoxLabel.Required = false;
                this.FVSzallDijTextBoxLabel.Text = "0";
                this.FVSzallDijSzabTextBoxLabel.Text = "0";
            }

            EtkezFelulvizsgIDTextBoxLabel.Text = max_ind.ToString();
            DatumInputDate.Text = "";
            FVFizetoInputDateRange.TolText = "";
            FVFizetoInputDateRange.IgText = "";

            FelvizsgTipDDDB.Reset();

            FVIngyenKajaCheckBoxDB.Checked = false;
            FVIngyenSzallCheckBoxDB.Checked = false;
            FVMasFizetCheckBoxDB.Checked = false;
            MegszuntCheckBoxDB.Checked = false;
            EredmenyTextBoxLabel.GetTextBox.Text = "";
            FVFizEMailTextBoxLabel.Text = "";
            FVFizTelTextBoxLabel.Text = "";
            FVFizCimeTextBoxLabel.Text = "";

            FVSzemTerDijTextBoxLabel.Text = "0";
            FVSzallDijTextBoxLabel.Text = "0";
            FVSzallDijSzabTextBoxLabel.Text = "0";
            FVMasFizetPopPanel.Visible = PopupButtonsFVMasFizet.Required = FVFizetoInputDateRange.Required = false; 

            PopupButtonsFVMasFizet.reset();
            PopupButtonsVegezte.reset();
            PopupButtonsEllenor.reset();

            // The fields above are reset first and then seeded from the Akt* controls, which hold
            // the values of the chosen request or of the last saved Felulvizsgalat. These copies
            // win over the earlier zeros and unchecked states.
            EtkezFelulvizsgRendHavJov.Reset();
            EtkezFelulvizsgRendHavJov.Income = AktIncomeTextBoxLabel.Text;

            FVIngyenKajaCheckBoxDB.Checked = AktIngyenKajaCheckBoxDB.Checked;
            FVSzemTerDijTextBoxLabel.Text = AktSzemTerDijTextBoxLabel.Text;

            FVIngyenSzallCheckBoxDB.Checked = AktIngyenSzallCheckBoxDB.Checked;
            FVSzallDijTextBoxLabel.Text = AktSzallDijTextBoxLabel.Text;
            FVSzallDijSzabTextBoxLabel.Text = AktSzallDijSzabTextBoxLabel.Text;

            EgyeniCheckBoxDB.Checked = EgyeniCheckBoxDB.Enabled = false;

            // Pointer and new-row flag are saved before the popup is shown, so it survives the
            // next postback.
            save_session(popups.Felulvizsg);
            MegszuntCheckBox_CheckedChanged(null, null);

            Felulvizsg_Javit(ujFelulvizsgalat);

            PopupExtFelulvizsg.Show();
        }
        
        /// <summary>
        /// Closes the popup. A new row is dropped simply because it was never added to the table.
        /// </summary>
        private void FelulvCancelButton_Click(object sender, EventArgs e)
        {
            EtkezFelulvizsgRendHavJov.Reset();
            FelulvizsgalatMutato = -1;
            ujFelulvizsgalat = false;
            save_session(popups.Felulvizsg);
            PopupExtFelulvizsg.Hide();
        }
        //is_save_felulv
        private void FelulvSaveButton_Click(object sender, EventArgs e)
        {
            // Validates only the FelulvAdatok group; on failure the popup stays open showing its
            // errors. An existing row is overwritten in place, a new one is filled and then added,
            // and the grid is rebound.
            this.MsgControllerETKError.Set_Show_Errors(EtkezFelulvizsgReszlPanel, true);
            this.Page.Validate("FelulvAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }
            if (!ujFelulvizsgalat)
            {
                save_Felulvizsgalat(myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows.Find(FelulvizsgalatMutato));
            }
            else
            {
                save_Felulvizsgalat(RowFelulvizsgalatEdit);
                myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows.Add(RowFelulvizsgalatEdit);
            }
            FelulvizsgGridView.DataSource = myEtkFelulvizsgalatClass.FelulvizsgalatDataTable;
            FelulvizsgGridView.DataBind();
            ujFelulvizsgalat = false;
            FelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            PopupExtFelulvizsg.Hide();
        }

        /// <summary>
        /// Only an existing row is removed. Delete marks a loaded row so the adapter's Update
        /// issues the delete at save time, and removes a row added during this session outright.
        /// </summary>
        private void FelulvDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujFelulvizsgalat)
            {
                myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows.Find(FelulvizsgalatMutato).Delete();
                FelulvizsgGridView.DataSource = myEtkFelulvizsgalatClass.FelulvizsgalatDataTable;
                FelulvizsgGridView.DataBind();
            }
            ujFelulvizsgalat = false;
            FelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            PopupExtFelulvizsg.Hide();
        }

        /// <summary>
        /// Recomputes fees from the income in EtkezFelulvizsgRendHavJov, using the request's
        /// kitchen and diet flag. Shipping fees are zeroed first, so after a failed calculation
        /// they read 0 while the personal fee keeps its old value.
        /// </summary>
        protected void SzamitasButton_Click(object sender, EventArgs e)
        {
            FVSzallDijTextBoxLabel.Text = "0";
            FVSzallDijSzabTextBoxLabel.Text = "0";
            int KisUgyID = Convert.ToInt32(UgyfelIDTextBoxLabel.Text);
            decimal AktIncome = Convert.ToDecimal(EtkezFelulvizsgRendHavJov.Income);
            int KonyhaID = Convert.ToInt32(KonyhaIDTextBoxLabel.Text);
            bool AktDietas = this.DietasCheckBoxDB.Checked;
            CalcTeritesiDij CsTD = new CalcTeritesiDij(KonyhaID, AktDietas, KisUgyID, AktIncome, con);

            if (CsTD.Error_Code == 0)
            {
                FVSzemTerDijTextBoxLabel.Text = CsTD.TerDij.ToString();
                FVSzallDijTextBoxLabel.Text = CsTD.SzallDij.ToString();
                FVSzallDijSzabTextBoxLabel.Text = CsTD.SzallDijSzun.ToString();
            }
            else
            {
                string hibauzi = "";
                switch (CsTD.Error_Code)
                {
                    case 1:
                        hibauzi = "TerDijSzamMod";
                        break;
                    case 2:
                        hibauzi = "EtkezDijSavok";
                        break;
                    case 3:
                        hibauzi = "Csalad";
                        break;
                    case 4:
                        hibauzi = "Konyha";
                        break;
                    case 5:
                        hibauzi = "Ismeretlen";
                        break;
                }
                MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + hibauzi + ")");
            }
        }

        /// <summary>
        /// Copies the popup into a Felulvizsgalat row and mirrors income, fees, free flags and
        /// termination into the Akt* controls, so the latest saved row seeds the next new one. The
        /// Akt* payer fields are updated only when the payer box is checked.
        /// </summary>
        void save_Felulvizsgalat(DataRow ParamRow)
        {
            ParamRow["EtkezFelulvizsgID"] = EtkezFelulvizsgIDTextBoxLabel.Text;

            ParamRow["EtkezFelvetelID"] = EtkFelvetelIDTextBoxLabel.Text;
            DatumInputDate.FillDataRow(ref ParamRow, "Datum");

            ParamRow["VegezteDolgozoID"] = PopupButtonsVegezte.IDErtek.Text;
            ParamRow["VegezteDolgozoNev"] = PopupButtonsVegezte.Text;
            ParamRow["EllenorDolgozoID"] = PopupButtonsEllenor.IDErtek.Text;
            ParamRow["EllenorDolgozoNev"] = PopupButtonsEllenor.Text;

            ParamRow["IncomeWage"] = (EtkezFelulvizsgRendHavJov.IncomeWage);
            ParamRow["IncomeBusiness"] = (EtkezFelulvizsgRendHavJov.IncomeBusiness);
            ParamRow["IncomeSick"] = (EtkezFelulvizsgRendHavJov.IncomeSick);
            ParamRow["IncomeRetired"] = (EtkezFelulvizsgRendHavJov.IncomeRetired);
            ParamRow["IncomeAutonomy"] = (EtkezFelulvizsgRendHavJov.IncomeAutonomy);
            ParamRow["IncomeOther"] = (EtkezFelulvizsgRendHavJov.IncomeOther);
            ParamRow["Income"] = (EtkezFelulvizsgRendHavJov.Income);

            AktIncomeTextBoxLabel.Text = EtkezFelulvizsgRendHavJov.Income.ToString();

            ParamRow["IngyenKaja"] = AktIngyenKajaCheckBoxDB.Checked = FVIngyenKajaCheckBoxDB.Checked;
            ParamRow["SzemTerDij"] = AktSzemTerDijTextBoxLabel.Text = FVSzemTerDijTextBoxLabel.Text;

            ParamRow["SzallDij"] = AktSzallDijTextBoxLabel.Text = FVSzallDijTextBoxLabel.Text;
            ParamRow["SzallDijSzab"] = AktSzallDijSzabTextBoxLabel.Text = FVSzallDijSzabTextBoxLabel.Text;

            ParamRow["IngyenSzall"] = AktIngyenSzallCheckBoxDB.Checked = FVIngyenSzallCheckBoxDB.Checked;

            if (FVMasFizetCheckBoxDB.Checked == true)
            {
                AktMasFizetDijatCheckBoxDB.Checked = true;
                AktMasFizetDijatIDTextBoxLabel.Text = PopupButtonsFVMasFizet.IDErtek.Text;
            }
            ParamRow["MasFizetDijat"] = FVMasFizetCheckBoxDB.Checked;
            ParamRow["MasFizetDijatID"] = PopupButtonsFVMasFizet.IDErtek.Text;
            ParamRow["MasFizetNev"] = PopupButtonsFVMasFizet.Text;
            ParamRow["FizetoEMail"] = FVFizEMailTextBoxLabel.Text;
            ParamRow["FizTel"] = FVFizTelTextBoxLabel.Text;
            ParamRow["FizCime"] = FVFizCimeTextBoxLabel.Text;

            ParamRow["Megszunt"] = AktMegszuntCheckBoxDB.Checked = MegszuntCheckBoxDB.Checked;
            ParamRow["MegszUgyiratszam"] = MegszUgyiratszamTextBoxLabel.Text;
            Megsz_HatKelteInputDate.FillDataRow(ref ParamRow, "Megsz_HatKelte");
            ParamRow["MegszOkaID"] = MegszOkaIDDDB.SelectedValue;
            ParamRow["Terti2megjegy"] = Terti2megjegyTextBoxLabel.Text;

            ParamRow["FelvizsgTip"] = FelvizsgTipDDDB.SelectedValue;
            ParamRow["FelvizsgTipNev"] = FelvizsgTipDDDB.SelectedItem.Text;

            ParamRow["Eredmeny"] = EredmenyTextBoxLabel.GetTextBox.Text.Trim();
            ParamRow["Rontott"] = FvRontottCheckBoxDB.Checked;
            ParamRow["Egyeni"] = EgyeniCheckBoxDB.Checked;

            FVFizetoInputDateRange.FillDateFieldTol(ref ParamRow);
            FVFizetoInputDateRange.FillDateFieldIg(ref ParamRow);
        }

        /// <summary>
        /// Fills the popup from a row. The worker, type and termination reason fields are set only
        /// when the row holds a value, so a null leaves what the controls already show. The
        /// checkbox handlers run at the end to fix visibility.
        /// </summary>
        void load_Felulvizsgalat(DataRow ParamRow)
        {
            EtkezFelulvizsgIDTextBoxLabel.Text = ParamRow["EtkezFelulvizsgID"].ToString();
            DatumInputDate.FromDateField(ParamRow);

            if (!DBNull.Value.Equals(ParamRow["VegezteDolgozoID"]))
            {
                PopupButtonsVegezte.IDErtek.Text = ParamRow["VegezteDolgozoID"].ToString();
                PopupButtonsVegezte.Text = ParamRow["VegezteDolgozoNev"].ToString();
            }
            if (!DBNull.Value.Equals(ParamRow["EllenorDolgozoID"]))
            {
                PopupButtonsEllenor.IDErtek.Text = ParamRow["EllenorDolgozoID"].ToString();
                PopupButtonsEllenor.Text = ParamRow["EllenorDolgozoNev"].ToString();
            }

            EtkezFelulvizsgRendHavJov.dIncome = Convert.ToDecimal(ParamRow["Income"]);
            EtkezFelulvizsgRendHavJov.dIncomeWage = Convert.ToDecimal(ParamRow["IncomeWage"]);
            EtkezFelulvizsgRendHavJov.dIncomeBusiness = Convert.ToDecimal(ParamRow["IncomeBusiness"]);
            EtkezFelulvizsgRendHavJov.dIncomeSick = Convert.ToDecimal(ParamRow["IncomeSick"]);
            EtkezFelulvizsgRendHavJov.dIncomeRetired = Convert.ToDecimal(ParamRow["IncomeRetired"]);
            EtkezFelulvizsgRendHavJov.dIncomeAutonomy = Convert.ToDecimal(ParamRow["IncomeAutonomy"]);
            EtkezFelulvizsgRendHavJov.dIncomeOther = Convert.ToDecimal(ParamRow["IncomeOther"]);

            FVIngyenKajaCheckBoxDB.Checked = (bool)ParamRow["IngyenKaja"];

            // Fees are shown as whole numbers: the ##0 format rounds, so 1234.5 becomes "1235" and
            // 0.4 becomes "0".
            FVSzemTerDijTextBoxLabel.Text = string.Format("{0:##0}", (decimal)ParamRow["SzemTerDij"]);
            FVSzallDijTextBoxLabel.Text = string.Format("{0:##0}", (decimal)ParamRow["SzallDij"]);
            FVSzallDijSzabTextBoxLabel.Text = string.Format("{0:##0}", (decimal)ParamRow["SzallDijSzab"]);

            FVIngyenSzallCheckBoxDB.Checked = (bool)ParamRow["IngyenSzall"];
            if (!DBNull.Value.Equals(ParamRow["FelvizsgTip"]))
            {
                FelvizsgTipDDDB.SelectedValue = ParamRow["FelvizsgTip"].ToString();
            }

            EredmenyTextBoxLabel.Text = ParamRow["Eredmeny"].ToString();

            FVMasFizetCheckBoxDB.Checked = (bool)ParamRow["MasFizetDijat"];

            this.PopupButtonsFVMasFizet.Required = this.FVFizetoInputDateRange.Required = this.FVMasFizetPopPanel.Visible = this.FVMasFizetCheckBoxDB.Checked;
            PopupButtonsFVMasFizet.IDErtek.Text = ParamRow["MasFizetDijatID"].ToString();
            PopupButtonsFVMasFizet.Text = ParamRow["MasFizetNev"].ToString();
            FVFizEMailTextBoxLabel.Text = ParamRow["FizetoEMail"].ToString();
            FVFizTelTextBoxLabel.Text = ParamRow["FizTel"].ToString();
            FVFizCimeTextBoxLabel.Text = ParamRow["FizCime"].ToString();
            FVFizetoInputDateRange.FromDateFieldTol(ParamRow);

            FVFizetoInputDateRange.FromDateFieldIg(ParamRow);

            AktMegszuntCheckBoxDB.Checked = MegszuntCheckBoxDB.Checked = (bool)ParamRow["Megszunt"];

            MegszUgyiratszamTextBoxLabel.Text = ParamRow["MegszUgyiratszam"].ToString();
            Megsz_HatKelteInputDate.FromDateField(ParamRow);
            if (!DBNull.Value.Equals(ParamRow["MegszOkaID"]))
            {
                MegszOkaIDDDB.SelectedValue = ParamRow["MegszOkaID"].ToString();
            }

            Terti2megjegyTextBoxLabel.Text = ParamRow["Terti2megjegy"].ToString();

            FvRontottCheckBoxDB.Checked = (bool)ParamRow["Rontott"];
            EgyeniCheckBoxDB.Checked = (bool)ParamRow["Egyeni"];

            FVIngyenKajaCheckBox_CheckedChanged(null, null);
            FVIngyenSzallCheckBox_CheckedChanged(null, null);
        }

        /// <summary>
        /// Replaces the Felulvizsgalat data with a fresh load for the given record key and rebinds
        /// the grid.
        /// </summary>
        void load_Felulvizsgalatok(int muti)
        {
            myEtkFelulvizsgalatClass = new EtkFelulvizsgalatClass(muti, con);
            FelulvizsgGridView.DataSource = myEtkFelulvizsgalatClass.FelulvizsgalatDataTable;
            FelulvizsgGridView.DataBind();
        }

        /// <summary>
        /// Starts a new Panasz row using the same largest-key-plus-one rule as
        /// NewFelulvizsgButton_Click; the row is added only on save.
        /// </summary>
        protected void EtkezPanaszButton_Click(object sender, EventArgs e)
        {
            int max_ind = 0;
            foreach (DataRow Felul in myEtkezPanaszClass.EtkezPanaszDataTable.Rows)
            {
                int rekord_ind = Convert.ToInt32(Felul["EtkezPanaszID"]);

                if (rekord_ind > max_ind)
                {
                    max_ind = rekord_ind;
                }
            }
            max_ind++;
            RowPanaszkaEdit = myEtkezPanaszClass.EtkezPanaszDataTable.NewRow();
            RowPanaszkaEdit["EtkezPanaszID"] = max_ind;
            this.PopupButtonsPanasztevo.reset();
            this.PanDatumInputDate.Text = "";
            this.PanaszTargyaTextBoxLabel.Text = "";
            this.PanaszSzovegeTextBoxLabel.Text = "";
            this.EredmenyeTextBoxLabel.Text = "";
            this.lezarvaCheckBoxDB.Checked = false;
            this.JogKepviNevTextBoxLabel1.Text = this.JogKepvTelTextBoxLabel.Text = this.JogKepvEmailTextBoxLabel.Text = this.JogKepvCimeTextBoxLabel.Text = "";

            this.EtkezPanaszIDTextBoxLabel.Text = max_ind.ToString();
            PanaszMutato = max_ind;
            this.ujPanasz = true;
            save_session(popups.Panasz);
            this.PopupExtPanasz.Show();
        }

        /// <summary>
        /// Opens an existing Panasz row by its grid data key, in edit mode rather than as a new
        /// row.
        /// </summary>
        private void EtkezPanaszGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            PanaszMutato = Convert.ToInt32(EtkezPanaszGridView.SelectedDataKey.Value.ToString());
            ujPanasz = false;
            save_session(popups.Panasz);
            load_Panasz(myEtkezPanaszClass.EtkezPanaszDataTable.Rows.Find(PanaszMutato));
            this.PopupExtPanasz.Show();
        }

        /// <summary>
        /// Same delete rule as FelulvDeletButton_Click. The startup script then posts back
        /// PanaszUpdatePanel with the argument "PBArg" once the page has loaded, forcing another
        /// postback aimed at that panel.
        /// </summary>
        private void EtkezPanaszDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujPanasz)
            {
                myEtkezPanaszClass.EtkezPanaszDataTable.Rows.Find(PanaszMutato).Delete();
                EtkezPanaszGridView.DataSource = myEtkezPanaszClass.EtkezPanaszDataTable;
                EtkezPanaszGridView.DataBind();
            }
            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);
            PopupExtPanasz.Hide();
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.PanaszUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            // Registered under the key AutoPostBackScript; a second registration with the same key
            // in one request is ignored.
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Closes the Panasz popup without touching the table; a new row is dropped because it was
        /// never added.
        /// </summary>
        private void EtkezPanaszCancelButton_Click(object sender, EventArgs e)
        {
            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);
            PopupExtPanasz.Hide();
        }

        //is_save_panasz
        private void EtkezPanaszSaveButton_Click(object sender, EventArgs e)
        {
            // Same save pattern as FelulvSaveButton_Click, using the PanaszAdatok group, followed
            // by the same postback script.
            this.MsgControllerETKError.Set_Show_Errors(this.EtkezPanaszReszlPanel, true);
            this.Page.Validate("PanaszAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }
            if (!ujPanasz)
            {
                save_Panasz(myEtkezPanaszClass.EtkezPanaszDataTable.Rows.Find(PanaszMutato));
            }
            else
            {
                save_Panasz(RowPanaszkaEdit);
                myEtkezPanaszClass.EtkezPanaszDataTable.Rows.Add(RowPanaszkaEdit);
            }
            EtkezPanaszGridView.DataSource = myEtkezPanaszClass.EtkezPanaszDataTable;
            EtkezPanaszGridView.DataBind();
            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);
            PopupExtPanasz.Hide();
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.PanaszUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Writes the popup into a Panasz row, linked to the main record through EtkFelvetelID.
        /// </summary>
        void save_Panasz(DataRow ParamRow)
        {
            ParamRow["EtkFelvetelID"] = this.EtkFelvetelIDTextBoxLabel.Text;
            ParamRow["PanaszkodoID"] = this.PopupButtonsPanasztevo.IDErtek.Text;
            ParamRow["UgyfelNev"] = this.PopupButtonsPanasztevo.Text;
            this.PanDatumInputDate.FillDataRow(ref ParamRow, "Datum");
            ParamRow["PanaszTargya"] = this.PanaszTargyaTextBoxLabel.Text;
            ParamRow["PanaszSzovege"] = this.PanaszSzovegeTextBoxLabel.Text;
            ParamRow["Eredmenye"] = this.EredmenyeTextBoxLabel.Text;
            ParamRow["lezarva"] = this.lezarvaCheckBoxDB.Checked;
        }

        /// <summary>
        /// Fills the Panasz popup from a row; the JogKepv fields are not part of the row.
        /// </summary>
        void load_Panasz(DataRow ParamRow)
        {
            this.PopupButtonsPanasztevo.IDErtek.Text = ParamRow["PanaszkodoID"].ToString();
            PopupButtonsPanasztevo.Text = ParamRow["UgyfelNev"].ToString();
            PanDatumInputDate.FromDateField(ParamRow);
            PanaszTargyaTextBoxLabel.Text = ParamRow["PanaszTargya"].ToString();
            PanaszSzovegeTextBoxLabel.Text = ParamRow["PanaszSzovege"].ToString();
            EredmenyeTextBoxLabel.Text = ParamRow["Eredmenye"].ToString();
            this.lezarvaCheckBoxDB.Checked = (bool)ParamRow["lezarva"];
        }

        void load_Panaszok(int muti)
        {
            myEtkezPanaszClass = new EtkezPanaszClass(muti, con);
            EtkezPanaszGridView.DataSource = myEtkezPanaszClass.EtkezPanaszDataTable;
            EtkezPanaszGridView.DataBind();
        }

        /// <summary>
        /// Opens an existing Szunet row by its grid data key.
        /// </summary>
        private void SzunetelGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SzunetMutato = Convert.ToInt32(SzunetelGridView.SelectedDataKey.Value.ToString());
            ujSzunet = false;
            save_session(popups.Panasz);
            load_Szunet(this.Szunetke.EtkezSzunetelDataTable.Rows.Find(this.SzunetMutato));
            this.PopupExtSzunet.Show();
        }

        /// <summary>
        /// Starts a new Szunet row keyed as largest plus one; the row is added only on save.
        /// </summary>
        protected void NewSzunetelButton_Click(object sender, EventArgs e)
        {
            int max_ind = 0;
            foreach (DataRow Felul in this.Szunetke.EtkezSzunetelDataTable.Rows)
            {
                int rekord_ind = Convert.ToInt32(Felul["EtkezSzunetelID"]);
                if (rekord_ind > max_ind)
                {
                    max_ind = rekord_ind;
                }
            }
            max_ind++;
            RowSzunetkeEdit = this.Szunetke.EtkezSzunetelDataTable.NewRow();
            RowSzunetkeEdit["EtkezSzunetelID"] = max_ind;
            this.SzunDatumInputDate.Text = "";
            MunkaInputDateRange.GetTolBox.Text = "";
            MunkaInputDateRange.GetIgBox.Text = "";
            EtkezSzunOkIDDDB.Reset();
            ujSzunet = true;
            SzunetMutato = max_ind;
            save_session(popups.Panasz);
            this.PopupExtSzunet.Show();
        }

        /// <summary>
        /// Closes the Szunet popup and posts back SzunetUpdatePanel through a startup script.
        /// </summary>
        private void EtkezSzunetelCancelButton_Click(object sender, EventArgs e)
        {
            this.ujSzunet = false;
            this.SzunetMutato = -1;
            save_session(popups.Panasz);
            this.PopupExtSzunet.Hide();
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.SzunetUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }
        //is_save_szunet
        private void EtkezSzunetelSaveButton_Click(object sender, EventArgs e)
        {
            // Same save pattern as the other popups, validating the SzunetelAdatok group.
            MsgControllerETKError.Set_Show_Errors(EtkezSzunetelReszlPanel, true);
            this.Page.Validate("SzunetelAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }
            if (!ujSzunet)
            {
                save_Szunet(this.Szunetke.EtkezSzunetelDataTable.Rows.Find(this.SzunetMutato));
            }
            else
            {
                save_Szunet(RowSzunetkeEdit);
                this.Szunetke.EtkezSzunetelDataTable.Rows.Add(RowSzunetkeEdit);
            }
            SzunetelGridView.DataSource = this.Szunetke.EtkezSzunetelDataTable;
            SzunetelGridView.DataBind();
            this.ujSzunet = false;
            this.SzunetMutato = -1;
            this.save_session(popups.Panasz);
            this.PopupExtSzunet.Hide();
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.SzunetUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Same delete rule as the other popups, followed by the SzunetUpdatePanel postback script.
        /// </summary>
        private void EtkezSzunetelDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujSzunet)
            {
                this.Szunetke.EtkezSzunetelDataTable.Rows.Find(SzunetMutato).Delete();
                SzunetelGridView.DataSource = this.Szunetke.EtkezSzunetelDataTable;
                SzunetelGridView.DataBind();
            }
            this.ujSzunet = false;
            this.SzunetMutato = -1;
            this.save_session(popups.Panasz);
            this.PopupExtSzunet.Hide();
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.SzunetUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Copies the Szunet popup into the row, storing the reason text next to its key and
        /// setting megtart to true.
        /// </summary>
        void save_Szunet(DataRow ParamRow)
        {
            this.SzunDatumInputDate.FillDataRow(ref ParamRow, "Datum");
            MunkaInputDateRange.FillDateFieldTol(ref ParamRow);
            MunkaInputDateRange.FillDateFieldIg(ref ParamRow);
            ParamRow["EtkezFelvetelID"] = this.EtkFelvetelIDTextBoxLabel.Text;
            ParamRow["EtkezSzunOkID"] = this.EtkezSzunOkIDDDB.SelectedValue;
            ParamRow["EtkSzunOk"] = this.EtkezSzunOkIDDDB.SelectedText;
            ParamRow["megtart"] = true;
        }

        /// <summary>
        /// Dates are loaded only when the range control has field names and the row holds real
        /// DateTime values, so a null end leaves the box as it is.
        /// </summary>
        void load_Szunet(DataRow ParamRow)
        {
            SzunDatumInputDate.FromDateField(ParamRow);
            if (MunkaInputDateRange.TolField.Length > 0 && ParamRow["Kezdete"] is DateTime)
            {
                MunkaInputDateRange.FromDataRowTol(ParamRow, "Kezdete");
            }
            if (MunkaInputDateRange.IgField.Length > 0 && ParamRow["Vege"] is DateTime)
            {
                MunkaInputDateRange.FromDataRowIg(ParamRow, "Vege");
            }
            this.EtkezSzunOkIDDDB.SelectedValue = ParamRow["EtkezSzunOkID"].ToString();
        }

        /// <summary>
        /// Replaces the Szunet data for the given record key and rebinds the grid.
        /// </summary>
        void load_Szunetek(int muti)
        {
            Szunetke = new EtkezSzunetelClass(muti, con);
            SzunetelGridView.DataSource = this.Szunetke.EtkezSzunetelDataTable;
            SzunetelGridView.DataBind();
        }

        /// <summary>
        /// Opens the monthly grid for the month in TargyHoInputDate; without a date nothing
        /// happens. vanEtkezHavi keeps the popup open across postbacks.
        /// </summary>
        protected void INaploButton_Click(object sender, EventArgs e)
        {
            int kisugyfel = Convert.ToInt32(this.UgyfelIDTextBoxLabel.Text);
            if (!this.TargyHoInputDate.VanDatum)
            {
                return;
            }
            this.Load_EtkezekHavi(kisugyfel);
            this.Load_EtkezHavi();
            this.vanEtkezHavi = true;
            this.save_session(popups.EtkezHavi);
            this.PopupExtEtkezHavi.Show();
        }

        /// <summary>
        /// Checks the planning box for every day of the loaded month and unchecks the rest. For
        /// honap 2 in a non-leap ev there are 28 days, so boxes 29 to 31 are cleared.
        /// </summary>
        protected void MindJel1Button_Click(object sender, EventArgs e)
        {
            int mennyi_nap = System.DateTime.DaysInMonth(this.EtkezHaviClassmy.ev, this.EtkezHaviClassmy.honap);
            for (int i = 1; i < 32; i++)
            {
                CheckBox CheckBoxSzur = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                if (i > mennyi_nap)
                {
                    CheckBoxSzur.Checked = false;
                }
                else
                {
                    CheckBoxSzur.Checked = true;
                }
            }
        }

        /// <summary>
        /// Clears all 31 planning boxes.
        /// </summary>
        protected void MindNemJel1Button_Click(object sender, EventArgs e)
        {
            int mennyi_nap = System.DateTime.DaysInMonth(this.EtkezHaviClassmy.ev, this.EtkezHaviClassmy.honap);
            for (int i = 1; i < 32; i++)
            {
                CheckBox CheckBoxSzur = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                CheckBoxSzur.Checked = false;
            }
        }

        /// <summary>
        /// Closes the monthly grid without saving.
        /// </summary>
        private void EtkezHaviCancelButton_Click(object sender, EventArgs e)
        {
            vanEtkezHavi = false;
            save_session(popups.EtkezHavi);
            PopupExtEtkezHavi.Hide();
        }
        //is_save_EtkezHavi
        private void EtkezHaviSaveButton_Click(object sender, EventArgs e)
        {
            // Saves the grid into the EtkezHavi row, closes the popup and refreshes the
            // SzTCIgenybe list.
            vanEtkezHavi = false;
            save_EtkezHavi();
            save_session(popups.EtkezHavi);
            PopupExtEtkezHavi.Hide();
            LoadIgenyekEtk();
        }

        /// <summary>
        /// Copies the four checkbox rows for days 1 to 31 into the terv, d, szall and szabszall
        /// columns, including days past the month end whose boxes are hidden. It then sets
        /// EtkezModja and the record key, and Update_New writes the row.
        /// </summary>
        void save_EtkezHavi()
        {
            for (int i = 1; i < 32; i++)
            {
                CheckBox TervCheckBox = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                CheckBox DCheckBox = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("dCheckBox{0}", i));
                CheckBox SzallCheckBox = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("szallCheckBox{0}", i));
                CheckBox SzabSzallCheckBox = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("SzabSzallCheckBox{0}", i));
                this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("terv{0}", i)] = TervCheckBox.Checked;
                this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("d{0}", i)] = DCheckBox.Checked;
                this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("szall{0}", i)] = SzallCheckBox.Checked;
                this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("szabszall{0}", i)] = SzabSzallCheckBox.Checked;
            }
            this.EtkezHaviClassmy.EtkezHaviEditRow["EtkezModja"] = EtkezModjaTextBoxLabel.Text;
            this.EtkezHaviClassmy.EtkezHaviEditRow["EtkezFelvetelID"] = this.IFCEtkeztetesek.myAdatok.EditID;
            this.EtkezHaviClassmy.Update_New();
        }

        /// <summary>
        /// Drops the time of day so date comparisons work by calendar day; 15:30 on a day becomes
        /// midnight of that same day.
        /// </summary>
        DateTime ejfel(DateTime bepari)
        {
            return new DateTime(bepari.Year, bepari.Month, bepari.Day);
        }


        /// <summary>
        /// Builds the monthly grid. Shipping columns appear only when EtkezModja is "3" and
        /// shipping is not free, either in the main form or in the first Felulvizsgalat row of the
        /// table. Each day of the month is enabled unless it falls inside a Szunet period, days
        /// beyond the month are hidden, and weekends are shown in red.
        /// </summary>
        void Load_EtkezHavi()
        {
            this.inform3Label.Visible = this.inform4Label.Visible = false;

            if (this.EtkezModjaTextBoxLabel.Text == "3")
            {
                if (this.myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows.Count > 0 && (bool)this.myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows[0]["IngyenSzall"] == false)
                {
                    this.inform3Label.Visible = this.inform4Label.Visible = true;
                }
                if (IngyenSzallCheckBoxDB.Checked == false)
                    this.inform3Label.Visible = this.inform4Label.Visible = true;
            }

            int mennyi_nap = System.DateTime.DaysInMonth(this.EtkezHaviClassmy.ev, this.EtkezHaviClassmy.honap);

            for (int i = 1; i < 32; i++)
            {
                CheckBox CheckBoxSzur = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                CheckBox CheckBoxSzur2 = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("dCheckBox{0}", i));
                CheckBox CheckBoxSzur3 = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("szallCheckBox{0}", i));
                CheckBox CheckBoxSzur4 = (CheckBox)this.EtkezHaviPanel.FindControl(string.Format("SzabSzallCheckBox{0}", i));
                if (i > mennyi_nap)
                {
                    CheckBoxSzur.Visible = CheckBoxSzur2.Visible = CheckBoxSzur3.Visible = CheckBoxSzur4.Visible = false;
                }
                else
                {
                    CheckBoxSzur.Visible = CheckBoxSzur2.Visible = CheckBoxSzur3.Visible = CheckBoxSzur4.Visible = true;
                    CheckBoxSzur3.Visible = this.inform3Label.Visible;
                    CheckBoxSzur4.Visible = this.inform3Label.Visible;
                    CheckBoxSzur2.Enabled = true;
                    CheckBoxSzur3.Enabled = true;
                    CheckBoxSzur4.Enabled = true;
                    DateTime ProbaDateTime = new DateTime(this.EtkezHaviClassmy.ev, this.EtkezHaviClassmy.honap, i);

                    // A day is locked when it is on or after a period's start day and either the
                    // period has no end or the day is on or before its end day. A Kezdete on the
                    // 10th at 15:00 with a Vege on the 12th locks days 10, 11 and 12.
                    if (this.Szunetke.EtkezSzunetelDataTable != null)
                    {
                        foreach (DataRow Szunetr in Szunetke.EtkezSzunetelDataTable.Rows)
                        {
                            if (ProbaDateTime >= ejfel((DateTime)Szunetr["Kezdete"]))
                            {
                                if (Szunetr["Vege"] == DBNull.Value)
                                {
                                    CheckBoxSzur2.Enabled = false;
                                    CheckBoxSzur3.Enabled = false;
                                    CheckBoxSzur4.Enabled = false;
                                }
                                else if (ProbaDateTime <= ejfel((DateTime)Szunetr["Vege"]))
                                {
                                    CheckBoxSzur2.Enabled = false;
                                    CheckBoxSzur3.Enabled = false;
                                    CheckBoxSzur4.Enabled = false;
                                }
                            }
                        }
                    }
                    System.DayOfWeek ProbaDay = ProbaDateTime.DayOfWeek;
                    switch (ProbaDay)
                    {
                        case DayOfWeek.Sunday:
                        case DayOfWeek.Saturday:
                            {
                                CheckBoxSzur.ForeColor = CheckBoxSzur4.ForeColor = CheckBoxSzur3.ForeColor = CheckBoxSzur2.ForeColor = System.Drawing.Color.Red;
                            }
                            break;
                        default:
                            {
                                CheckBoxSzur.ForeColor = CheckBoxSzur4.ForeColor = CheckBoxSzur3.ForeColor = CheckBoxSzur2.ForeColor = System.Drawing.Color.Black;
                            }
                            break;
                    }
                }

                // Values are loaded for all 31 days, hidden ones included.
                CheckBoxSzur.Checked = (bool)this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("terv{0}", i)];
                CheckBoxSzur2.Checked = (bool)this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("d{0}", i)];
                CheckBoxSzur3.Checked = (bool)this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("szall{0}", i)];
                CheckBoxSzur4.Checked = (bool)this.EtkezHaviClassmy.EtkezHaviEditRow[string.Format("szabszall{0}", i)];
            }
        }

        /// <summary>
        /// Creates the EtkezHavi data for the client and for the year and month of
        /// TargyHoInputDate; without a date the previous instance remains.
        /// </summary>
        void Load_EtkezekHavi(int kiaz)
        {
            if (this.TargyHoInputDate.VanDatum)
            {
                DateTime AktDateTime = this.TargyHoInputDate.GetDateTime;
                this.EtkezHaviClassmy = new EtkezHaviClass(kiaz, AktDateTime.Year, AktDateTime.Month, con);
            }
        }

        /// <summary>
        /// Returns to the stored return URL, or in popup mode just hides the details panel.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(this.IFCEtkeztetesek.myAdatok.ReturnURL);
            }
            else
            {
                EtkeztetesekReszletesAdatokPanel.Visible = false;
            }
        }

        //is_save
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Saves the main record first so its key exists, then writes the change log for edits,
            // saves the child tables, marks the linked request and leaves the page. For a new
            // record, the free flags are copied into the Akt* controls before anything else.
            if (ujEtkeztetes)
            {
                AktIngyenKajaCheckBoxDB.Checked = IngyenKajaCheckBoxDB.Checked;
                AktIngyenSzallCheckBoxDB.Checked = IngyenSzallCheckBoxDB.Checked;
            }
            this.EtkeztetesekBtnNyitZar.SzukitoGC_Edit_Mode_Event();
            this.MsgControllerETKError.Set_Show_Errors(EtkeztetesekReszletesAdatokPanel, true);
            // Only the AlapAdatok group is validated; on failure nothing is saved.
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            this.IFCEtkeztetesek.Save_Main();

            // The change log is written only for existing records. NewLog collects main-row and
            // child-table changes into a LogText block and writes it when there is something to
            // log.
            if (!ujEtkeztetes)
            {
                NewLog EtkLog = new NewLog(6, MenuNumber, con);
                if (EtkLog.ErrorCode == 0)
                {
                    // This callback turns coded values into text while the log is being built.
                    EtkLog.DDL_naplo += new NewLog.DDL_Delegate(Etk_Log_DDL_naplo);
                    StringBuilder Valaszto = new StringBuilder();
                    Valaszto.AppendLine("<LogText>");
                    EtkLog.Write_MainTable_Log(ref Valaszto, IFCEtkeztetesek.EditDataRowSzGC, "Main");
                    EtkLog.Write_TempTable_Log(ref Valaszto, this.myEtkezPanaszClass.EtkezPanaszDataTable, "Panasz");
                    EtkLog.Write_TempTable_Log(ref Valaszto, this.Szunetke.EtkezSzunetelDataTable, "Szunet");
                    // The opening line is "<LogText>" plus a line break, 11 characters, so the log
                    // is written only when the Write_* calls added at least 5 more.
                    if (Valaszto.Length > 15)
                    {
                        Valaszto.AppendLine("</LogText>");
                        EtkLog.Event = Valaszto.ToString();
                        EtkLog.EventType = 0;
                        EtkLog.Write_Log();
                    }
                }
            }

            // Each loaded child table gets the main record's EditID on every row before its
            // adapter writes the inserts, updates and deletes; a null check skips any table that
            // was never loaded.
            if (this.myEtkFelulvizsgalatClass != null)
            {
                foreach (DataRow AktFelulRow in this.myEtkFelulvizsgalatClass.FelulvizsgalatDataTable.Rows)
                {
                    AktFelulRow["EtkezFelvetelID"] = IFCEtkeztetesek.myAdatok.EditID;
                }
                if (con.State != ConnectionState.Open) con.Open();
                this.myEtkFelulvizsgalatClass.FelulvizsgalatSqlDataAdapter.Update(this.myEtkFelulvizsgalatClass.FelulvizsgalatDataTable);
            }

            if (this.myEtkezPanaszClass != null)
            {
                foreach (DataRow AktPanaszRow in this.myEtkezPanaszClass.EtkezPanaszDataTable.Rows)
                {
                    AktPanaszRow["EtkFelvetelID"] = IFCEtkeztetesek.myAdatok.EditID;
                }
                if (con.State != ConnectionState.Open) con.Open();
                this.myEtkezPanaszClass.EtkezPanaszSqlDataAdapter.Update(this.myEtkezPanaszClass.EtkezPanaszDataTable);
            }

            if (this.Szunetke != null)
            {
                foreach (DataRow AktSzunetRow in this.Szunetke.EtkezSzunetelDataTable.Rows)
                {
                    AktSzunetRow["EtkezFelvetelID"] = IFCEtkeztetesek.myAdatok.EditID;
                }
                if (con.State != ConnectionState.Open) con.Open();
                this.Szunetke.EtkezSzunetelSqlDataAdapter.Update(this.Szunetke.EtkezSzunetelDataTable);
            }

            // The request chosen for this record is flagged Tamogat=1, using a parameter for its
            // key.
            SqlCommand RendbeTesz = con.CreateCommand();
            RendbeTesz.CommandText = "UPDATE EtkezKerelem SET Tamogat=1 WHERE EtkKerelemID = @EtkKerelemID";
            RendbeTesz.Parameters.AddWithValue("@EtkKerelemID", PopupButtonsEtkKerelem.IDErtek.Text);
            if (con.State != ConnectionState.Open) con.Open();
            RendbeTesz.ExecuteNonQuery();
            con.Close();
            if (POPUP != "1")
            {
                Response.Redirect(this.IFCEtkeztetesek.myAdatok.ReturnURL);
            }
            else
            {
                EtkeztetesekReszletesAdatokPanel.Visible = false;
            }
        }

        /// <summary>
        /// Log callback that turns a coded value into text. miben '1' reads a Dolgozo name; '2' to
        /// '4' look the code up in column 1 of a Szoveg table and return column 0; anything
        /// unmatched returns an empty string. With a row {X,"5"} in FelvizsgTip, (5,'2') returns X.
        /// </summary>
        string Etk_Log_DDL_naplo(int mit, char miben)
        {
            if (miben == '1') //Dolgozó
            {
                return DataBaseFuncClass.RetriveOneCell(string.Format("SELECT ISNULL(DolgozoNev,' ') FROM Dolgozo WHERE DolgozoID={0}", mit), "DolgozoNev", con);
            }
            else if (miben == '2') //Felülvizsgálat_tipus
            {
                for (int i = 0; i < Szoveg.FelvizsgTip.GetLength(0); i++)
                {
                    if (Szoveg.FelvizsgTip[i, 1] == mit.ToString())
                    {
                        return Szoveg.FelvizsgTip[i, 0];
                    }
                }
            }
            else if (miben == '3') //Megszünés_ok
            {
                for (int i = 0; i < Szoveg.EtkezMegszunOkok.GetLength(0); i++)
                {
                    if (Szoveg.EtkezMegszunOkok[i, 1] == mit.ToString())
                    {
                        return Szoveg.EtkezMegszunOkok[i, 0];
                    }
                }
            }
            else if (miben == '4') //Szüneteltetés_ok
            {
                for (int i = 0; i < Szoveg.EtkezSzunOkok.GetLength(0); i++)
                {
                    if (Szoveg.EtkezSzunOkok[i, 1] == mit.ToString())
                    {
                        return Szoveg.EtkezSzunOkok[i, 0];
                    }
                }
            }
            return "";
        }
    }
}
