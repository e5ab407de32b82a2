/*
 * Drives an insert/edit form for one HSNYEllatas record together with its child lists:
 * Felulvizsgalat, Panasz, TevNap, EllatMod and the SzemTerDij fee history. Page_PreInit reads the
 * page's fields back from Session under keys that start with UniqCode, and Page_Unload writes them
 * all out again, so state carries across postbacks. Page_Load fills the dropdowns on the first
 * request, binds HSNYEllatasIFC to a data object taken from Session, wires every handler again on
 * each request, and reopens any modal whose pointer field is above -1. A shared lookup popup
 * dispatches on SelMindPopUp codes 1 to 6. SaveButton_Click validates the form, calls Save_Main,
 * stamps the resulting EditID onto the child rows and pushes each child table's Update.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.Class;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.UserControls;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;
using InputDateRange = synoro.Pages.UserControls.InputDateRange;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYEllatas_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load from the master page; every popup error message on this form goes
        /// through SetPopupErrorMessage on it.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Set true by HSNYEllatasIFC_New_Item_Event and kept in Session. SaveButton_Click reads it
        /// to skip change logging and to insert the first fee row, then clears it after saving.
        /// </summary>
        private bool ujHSNYEllatas = false;
        /// <summary>
        /// Fee history for the record. Load_SzemTerDij builds it, FelulvSaveButton_Click and
        /// SaveButton_Click append rows with Insert_New_Row, and SaveButton_Click writes them with
        /// Update. It travels in the Felulvizsg session group.
        /// </summary>
        private ClsHSNYSzemTerDij myHSNYSzemTerDij;

        //1111,09,11  Ez az Insert oldal Felulvizsgalat kezelését valósítja meg.
        private bool ujHSNYFelulvizsgalat = false;
        /// <summary>
        /// Holds the Felulvizsgalat rows in DTdataTable and the rontott ones in RontottDataTable.
        /// Rows are edited in memory and reach the database only in SaveButton_Click.
        /// </summary>
        private ClsHSNYEllatasFelulvizsgalat HSNYFelulvizsgalat;
        /// <summary>
        /// Detached row created by NewFelulvizsgButton_Click. It joins DTdataTable only in
        /// FelulvSaveButton_Click, so cancelling just lets it go.
        /// </summary>
        private DataRow HSNYFelulvizsgalatEditRow;
        /// <summary>
        /// Primary key of the Felulvizsgalat row open in the popup; -1 means the popup is closed.
        /// While it is above -1, Page_Load reshows FelulvizsgPopup on every postback.
        /// </summary>
        private int HSNYFelulvizsgalatMutato = -1;
        //Ezen a szinten minden HSNYEllatásNak van egy saját változata

        //1111,09,12  Ez az Insert oldal Panaszkezelését valósítja meg.
        private bool ujPanasz = false;
        /// <summary>
        /// Panasz rows in memory. New and edited rows are written by Update only in
        /// SaveButton_Click.
        /// </summary>
        private ClsHSNYPanaszClass Panaszka;
        /// <summary>
        /// Detached new Panasz row, added to DTdataTable only by HSNYPanaszSaveButton_Click.
        /// </summary>
        private DataRow PanaszkaEditRow;
        /// <summary>
        /// Key of the Panasz row being edited, or -1. Page_Load reopens PanaszPopup while it is
        /// above -1.
        /// </summary>
        private int PanaszMutato = -1;
        //Ezen a szinten minden HSNYEllatásNak van egy saját változata

        //1111,09,15  Ez az Insert oldal Tevékenységnaplo kezelését valósítja meg.
        private bool ujTevNap = false;
        /// <summary>
        /// TevNap entries for the month in SMAktHo. Unlike the other child lists,
        /// TevNapSaveButton_Click writes them to the database at once.
        /// </summary>
        private ClsHSNYTevNap myClsHSNYTevNap;
        /// <summary>
        /// Kept in Session with the TevNap group but never assigned on this page;
        /// TevNapSaveButton_Click builds or finds its own row.
        /// </summary>
        private DataRow TevNapEditRow;
        /// <summary>
        /// Key of the TevNap entry being edited, 0 while a new entry is open, -1 when closed. Any
        /// value above -1 makes Page_Load reshow TevNaploPopup.
        /// </summary>
        private int TevNapMutato = -1;
        //Ezen a szinten minden HSNYEllatásNak van egy saját változata

        //1111,08,18  Ez az Insert oldal Ellatási módok kezelését valósítja meg.
        private bool ujEllatMod = false;
        /// <summary>
        /// EllatMod rows in memory. SaveButton_Click stamps HSNYFelvID on them and calls Update.
        /// </summary>
        private ClsHSNYEllatMod myClsHSNYEllatMod;
        /// <summary>
        /// Detached row for a new EllatMod entry, or the found row when an existing one is saved.
        /// </summary>
        private DataRow EllatModEditRow;
        /// <summary>
        /// Key of the EllatMod row being edited, or -1. Page_Load reopens EllatModPopup while it is
        /// above -1.
        /// </summary>
        private int EllatModMutato = -1;

        /// <summary>
        /// Created in Page_Load on every request from the Catalog cookie and shared by every
        /// database helper here. SaveButton_Click opens it itself before the updates that follow
        /// Save_Main, and closes it at the end.
        /// </summary>
        SqlConnection con;
        //SelMin Begin
        //A PopupWindow-on belül megejelennek további szűrő ablakok. Oda vissza ellenörizni kell
        //melyik ablakra mit kell beilleszteni. Ez a változó jelzi, hogy poppal kell foglalkozni
        //je.: felvevő, szolgáltató, ez a rurtin válasszal egyszerűsíti a dolgunkat
        private bool IratmintaNyomtatas = false;
        /// <summary>
        /// Tells which lookup the shared SelectMinden popup is serving: 1 Kerelem, 2 Ellato, 3
        /// Vegezte, 4 Ellenor, 5 MasFizetFel, 6 Ugyfel, and 0 for none. While it is above 0,
        /// Page_Load wires the lookup handlers again and shows only that popup.
        /// </summary>
        private int SelMindPopUp = 0;
        /// <summary>
        /// Prefix for every Session key this page uses. Page_PreInit replaces it with "ELL" plus
        /// the Iframe query value, so with Iframe=EdNew7 the keys look like "ELLEdNew7ujPanasz",
        /// and copies of the page in different iframes keep separate state.
        /// </summary>
        private string UniqCode = "U0";
        /// <summary>
        /// Passed to NewLog in SaveButton_Click when changes to an existing record are logged.
        /// </summary>
        private static int MenuNumber = 1218;
        protected ErrorMsgController HSNyElErrorMsgController;
        protected InsertFormControl HSNYEllatasIFC;
        protected System.Web.UI.WebControls.Panel HSNYEllatasReszletesAdatokPanel;
        protected System.Web.UI.WebControls.Label LblRontott;
        protected Panel AdatokPanel;
        protected TabContainer TCmain;
        protected TabPanel TPoldal1;
        protected UpdatePanel UPEllatas;
        //Eltárolt Adatok
        protected TextBoxLabel TelephelyIDTextBoxLabel;
        protected TextBoxLabel UgyintezoIDTextBoxLabel;
        protected TextBoxLabel UgyfelIDTextBoxLabel;
        protected TextBoxLabel HSNYFelvetelIDTextBoxLabel;
        protected TextBoxLabel MasFizetDijatIDTextBoxLabel;
        protected CheckBoxDB AktMegszuntCheckBoxDB;
        /// <summary>
        /// The Akt controls mirror the current income, fee and payment flags. Kerelem_Selected
        /// fills them along with the visible fields, and save_Felulvizsgalat overwrites them from
        /// any new Felulvizsgalat that is not rontott, so the main record keeps the latest state.
        /// </summary>
        protected TextBoxLabel AktIncomeTextBoxLabel;
        protected TextBoxLabel AktSzemTerDijTextBoxLabel;
        protected CheckBoxDB AktIngyenHSNYCheckBoxDB;
        protected CheckBoxDB AktCBDBFulltFizet;
        protected CheckBoxDB AktMasFizetDijatCheckBoxDB;
        protected TextBoxLabel AktMasFizetDijatIDTextBoxLabel;
        protected TextBoxLabel TBLAktGondozasiSzuks;
        protected CheckBoxDB CBDBAktVarBentlak;

        //Objektumok

        protected System.Web.UI.WebControls.Label HSNYKerLabel;
        /// <summary>
        /// Request data shown on the first tab; Kerelem_Selected fills these fields from the chosen
        /// HSNYKerelem row.
        /// </summary>
        protected InputDate BeerkezesDatumaInputDate;
        protected PopupButtons KerelemPopupButtons;
        protected TextBoxLabel Kerbrivemex_NevTextBoxLabel;
        protected TextBoxLabel TBLJelzoRendszer;
        protected TextBoxLabel TBLblKontaktSzemelyNeve;
        protected TextBoxLabel TBLKontaktSzemelyTelSzam;
        protected TextBoxLabel TBLKontaktSzemelyMobil;
        protected TextBoxLabel TBLblKontaktSzemelyEmail;

        protected System.Web.UI.WebControls.Label HSNYAdatLabel;
        protected TextBoxLabel IktatoszamTextBoxLabel;
        protected InputDate MegkotesDatumaInputDate;
        protected DropDownDataBase DDDBTitulus;
        protected TextBoxLabel UgyfelNevTextBoxLabel;
        protected TextBoxLabel TBLSzulHely;
        protected InputDate SzulIdoInputDate;
        protected TextBoxLabel AnyjaNeveTextBoxLabel;
        protected TextBoxLabel TAJSzamTextBoxLabel;
        /// <summary>
        /// Income on the main form. DijSzamolasButton_Click and NewFelulvizsgButton_Click read it,
        /// and AktJovButton_Click overwrites it.
        /// </summary>
        protected TextBoxLabel IncomeTextBoxLabel;
        protected System.Web.UI.WebControls.Panel KoltsegSzamoloPanel;
        protected DropDownDataBase HSNYJogcimDDDB;
        protected DropDownDataBase DDDBEllatasIdotartama;
        protected InputDateRange JogosultsagInputDateRange;
        protected CheckBoxDB CBDBVanGondSzuks;
        protected DropDownDataBase DDDBGondozasiSzuk;
        protected CheckBoxDB CheckBoxDBH4;
        protected PopupButtons EllatoPopupButtons;
        protected GridView HSNYEllatModGridView;
        protected Button BtnNewEllatMod;
        protected System.Web.UI.WebControls.Label LblTerDij;
        /// <summary>
        /// Fee on the main form. Kerelem_Selected and DijSzamolasButton_Click compute it, and
        /// SaveButton_Click inserts it as the first fee row of a new record.
        /// </summary>
        protected TextBoxLabel SzemTerDijTextBoxLabel;
        protected Button SzamolButton;
        protected CheckBoxDB IngyenHSNYCheckBoxDB;
        protected CheckBoxDB CBDBFulltFizet;
        protected CheckBoxDB MasFizetDijatCheckBoxDB;
        protected CheckBoxDB EtkezestIsKerCheckBoxDB;
        protected System.Web.UI.WebControls.Label LblDijValt;
        protected GridView GridViewHSNYSzemTerDij;
        //1111,09,15  Ez az Insert oldal Fellebbezettségének megvalósítása.
        protected CheckBoxDB FellebbezettCheckBoxDB;
        protected LineBreak LineBreak31;
        protected DropDownDataBase DDDBFellebbezo;
        protected TextBoxLabel TBLFellebbezoNev;
        protected InputDate FellebbezettDatumInputDate;
        protected TextBoxLabel TBLFellebbSzemTerDij;
        protected LineBreak LineBreak30;
        protected TextBoxLabel FellebbezettEredmenyTextBoxLabel;
        //1111,09,15 Ez az Insert oldal fizetési adatainak megvalósítása
        protected System.Web.UI.WebControls.Panel MasFizetPanel;
        protected TextBoxLabel FizetUgyfelNevTextBoxLabel;
        protected TextBoxLabel FizetTelTextBoxLabel;
        protected TextBoxLabel FizetoEMailTextBoxLabel;
        protected TextBoxLabel FizetoCimeTextBoxLabel;
        protected InputDateRange FizetoInputDateRange;
        protected TextBoxLabel MegjegyzTextBoxLabel;

        protected CheckBoxDB ElfogadCheckBoxDB;
        protected CheckBoxDB CBDBMegszunt;
        protected InputDate IDMegsz_HatKelte;
        protected DropDownDataBase DDDBMegszOkaID;
        protected CheckBoxDB rontottCheckBoxDB;
        protected TextBoxLabel RogzitoTextBoxLabel;
        protected TextBoxLabel RogzitesDatumaTextBoxLabel;
        protected TabPanel TPoldal2;
        protected UpdatePanel UPSzocSeg;
        protected System.Web.UI.WebControls.Panel PanelTab2;
        protected System.Web.UI.WebControls.Label Label01;
        /// <summary>
        /// ExCBDB1 to ExCBDB11 take their captions from Szoveg.strSzocSeg in set_ExCBDB_Text.
        /// SaveButton_Click counts how many are checked.
        /// </summary>
        protected ExtendedCheckBoxDB ExCBDB1;
        protected ExtendedCheckBoxDB ExCBDB2;
        protected ExtendedCheckBoxDB ExCBDB3;
        protected System.Web.UI.WebControls.Label Label02;
        protected ExtendedCheckBoxDB ExCBDB4;
        protected ExtendedCheckBoxDB ExCBDB5;
        protected ExtendedCheckBoxDB ExCBDB6;
        protected ExtendedCheckBoxDB ExCBDB7;
        protected ExtendedCheckBoxDB ExCBDB8;
        protected ExtendedCheckBoxDB ExCBDB9;
        protected ExtendedCheckBoxDB ExCBDB10;
        protected ExtendedCheckBoxDB ExCBDB11;
        protected CheckBoxDB CheckBoxDBH1;
        protected CheckBoxDB CheckBoxDBH2;
        protected TabPanel TPoldal3;
        protected UpdatePanel UPSzemGond;
        protected System.Web.UI.WebControls.Panel PanelTab3;
        protected System.Web.UI.WebControls.Label Label03;
        /// <summary>
        /// ExCBDB12 to ExCBDB35 take their captions from Szoveg.strSzemGond. They are counted only
        /// when HSNYJogcimDDDB is "1".
        /// </summary>
        protected ExtendedCheckBoxDB ExCBDB12;
        protected ExtendedCheckBoxDB ExCBDB13;
        protected ExtendedCheckBoxDB ExCBDB14;
        protected ExtendedCheckBoxDB ExCBDB15;
        protected System.Web.UI.WebControls.Label Label4;
        protected ExtendedCheckBoxDB ExCBDB16;
        protected ExtendedCheckBoxDB ExCBDB17;
        protected ExtendedCheckBoxDB ExCBDB18;
        protected ExtendedCheckBoxDB ExCBDB19;
        protected ExtendedCheckBoxDB ExCBDB20;
        protected ExtendedCheckBoxDB ExCBDB21;
        protected ExtendedCheckBoxDB ExCBDB22;
        protected ExtendedCheckBoxDB ExCBDB23;
        protected ExtendedCheckBoxDB ExCBDB24;
        protected ExtendedCheckBoxDB ExCBDB25;
        protected ExtendedCheckBoxDB ExCBDB26;
        protected ExtendedCheckBoxDB ExCBDB27;
        protected ExtendedCheckBoxDB ExCBDB28;
        protected ExtendedCheckBoxDB ExCBDB29;
        protected ExtendedCheckBoxDB ExCBDB30;
        protected ExtendedCheckBoxDB ExCBDB31;
        protected ExtendedCheckBoxDB ExCBDB32;
        protected ExtendedCheckBoxDB ExCBDB33;
        protected ExtendedCheckBoxDB ExCBDB34;
        protected ExtendedCheckBoxDB ExCBDB35;
        protected CheckBoxDB CheckBoxDBH3;
        protected TabPanel TPoldal4;
        protected UpdatePanel UPTevNap;
        protected SelMonth SMAktHo;
        protected Button BtnRefreshTN;
        protected GridView HSNYTevNapGridView;
        protected InputDate IDpredatumja;
        protected Button HSNYTevNapButton;
        protected Button ExcelTevNapButton;
        protected TabPanel TPoldal5;
        protected UpdatePanel UPEllatFelulvizsg;
        protected Panel EllatFelulvizsgPanel;
        protected CheckBoxDB ShowRontFvCheckBoxDB;
        protected GridView FelulvizsgGridView;
        protected Button NewFelulvizsgButton;
        protected TabPanel TPoldal6;
        protected UpdatePanel PanaszUpdatePanel;
        protected Panel HSNYPanaszCsukiPanel;
        protected CheckBoxDB CBDBShowRontPanasz;
        protected GridView HSNYPanaszGridView;
        protected Button HSNYPanaszButton;
        protected Button Kamu1Button;
        /// <summary>
        /// Modal for one Felulvizsgalat. It is also reused as the return target after the Vegezte,
        /// Ellenor and MasFizetFel lookups close.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender FelulvizsgPopup;
        protected Button Kamu2Button;
        /// <summary>
        /// Modal for one Panasz; the Ugyfel lookup returns to it.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender PanaszPopup;
        protected Button Kamu3Button;
        protected AjaxControlToolkit.ModalPopupExtender TevNaploPopup;
        protected Button Kamu4Button;
        /// <summary>
        /// Modal for one EllatMod row.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender EllatModPopup;
        protected Button PrintUgyfelButton;
        protected Button IratFeltoltButton;
        protected SzukitoButtonsControl HSNYEllatasSzBC;
        protected Panel HSNYFelulvizsgReszlPanel;
        protected UpdatePanel FelviUpdatePanel;
        protected Label FelulvLabel;
        protected InputDate FVDatumInputDate;
        protected PopupButtons VegeztePopupButtons;
        protected PopupButtons EllenorPopupButtons;
        protected DropDownDataBase FelvizsgTipDDDB;
        protected DropDownDataBase DDDBFelvizsOka;
        protected CheckBoxDB CBDBFelulvValtSzemTerDij;
        protected System.Web.UI.WebControls.Panel PanelFelulvDijValt;
        /// <summary>
        /// Income component inside the Felulvizsg popup. Its decIncome and strIncome feed the fee
        /// calculation and the saved Income column, and it keeps its own session state through
        /// save_session.
        /// </summary>
        protected CsalRendHavJov RendHavJovEllatasFelulvizsg;
        protected LineBreak LB03;
        protected CheckBoxDB IngyenHSNYFelCheckBoxDB;
        protected LineBreak LB01;
        protected CheckBoxDB CBDBFelFulltFizet;
        protected LineBreak LB02;
        protected InputDate IDSzemTerDijDatum;
        protected TextBoxLabel SzemTerDijAktTextBoxLabel;
        protected Button AktJovButton;
        protected CheckBoxDB MasFizetDijatFelCheckBoxDB;
        protected Panel MasFizetFelPanel;
        protected System.Web.UI.WebControls.Label FVMasFizetLabel;
        protected PopupButtons MasFizetFelPopupButtons;
        protected TextBoxLabel FizTelTextBoxLabel;
        protected TextBoxLabel FizEMailTextBoxLabel;
        protected TextBoxLabel FizCimeTextBoxLabel;
        protected InputDateRange FVFizInputDateRange;
        protected CheckBoxDB CBDBValtGondSzuks;
        protected DropDownDataBase DDDBFVGondozasiSzuk;
        protected CheckBoxDB CBDBTIEHVar;
        protected TextBoxLabel HSNYFelulvizsgIDTextBoxLabel;
        protected InputDate IDMegallModKelte;
        protected TextBoxLabel EredmenyTextBoxLabel;
        protected CheckBoxDB FvRontottCheckBoxDB;
        protected ButtonPanelControl ReszletesFelulvizsgBPC;
        protected Panel HSNYPanaszReszlPanel;
        protected UpdatePanel PanaszReszlUpdatePanel;
        protected Label PanaszLabel;
        protected TextBoxLabel HSNYPanaszIDTextBoxLabel;
        protected TextBoxLabel PanEtkFelvetelIDTextBoxLabel;
        protected PopupButtons UgyfelPopupButtons;
        protected InputDate PanDatumInputDate;
        protected TextBoxLabel PanaszTargyaTextBoxLabel;
        protected CheckBoxDB lezarvaCheckBoxDB;
        protected TextBoxLabel PanaszSzovegeTextBoxLabel;
        protected TextBoxLabel EredmenyeTextBoxLabel;
        protected TextBoxLabel JogKepviNevTextBoxLabel1;
        protected TextBoxLabel JogKepvTelTextBoxLabel;
        protected TextBoxLabel JogKepvEmailTextBoxLabel;
        protected TextBoxLabel JogKepvCimeTextBoxLabel;
        protected CheckBoxDB CBDBPanaszRont;
        protected ButtonPanelControl HSNYPanaszReszlBPC;
        protected Panel TevNaploPanel;
        protected UpdatePanel TevNaploUpdatePanel;
        protected System.Web.UI.WebControls.Label TevNaploLabel;
        protected TextBoxLabel TBLSorszam;
        protected Button BtnOldSor;
        protected Button BtnUjSor;
        protected InputDate IDdatumja;
        protected DropDownDataBase DDDBSzolForm;
        protected WebTimePicker WTPkezd;
        protected WebTimePicker WTPveg;
        protected TextBoxLabel TBLutazido;
        protected TextBoxLabel TBLidohossz;
        protected Button BtnCalculate;
        protected UCDualListBox DLBTevekenys;
        protected Panel ErrorPanel;
        protected System.Web.UI.WebControls.Label ErrorMessageLabel;
        protected ButtonPanelControl BPCTevNaplo;
        protected Panel EllatModPanel;
        protected UpdatePanel EllatModUpdatePanel;
        protected System.Web.UI.WebControls.Label EllatModLabel;
        protected InputDate IDEllatMod;
        protected TextBoxLabel TBLvaltoz;
        protected ButtonPanelControl BPCEllatMod;
        /// <summary>
        /// Document-template dialog. It stays open across postbacks while IratmintaNyomtatas is
        /// true, and its Close_Nyomtato_Event clears that flag.
        /// </summary>
        protected IratmintaNyomtato UgyfelINy;
        protected Panel SelectMindenPanel;
        protected UpdatePanel SelectMindenUpdatePanel;
        protected Button KamuButton10;
        protected System.Web.UI.WebControls.Label SelectMindenLabel;
        protected SzukitoTablaControl SelectMindenSzTC;
        protected Button SelectMindenMaradButton;
        protected Button SelectMindenCancelButton;
        protected Button SM_Button;
        /// <summary>
        /// Shared lookup modal. One of the PopupButtons search handlers configures it and
        /// SelMindPopUp records which one.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender SelMinPopUp;
        /// <summary>
        /// Iframe popup that loads another insert page. MindPopUp_Edit_Event sets its page_url.
        /// </summary>
        protected PopupEditWindow EditPEW;

        /// <summary>
        /// "1" means the page runs inside a popup iframe. PreInit then uses the empty master page,
        /// Page_Load leaves the menu caption alone, and Save and Cancel hide the details panel
        /// instead of clearing Session and redirecting. The value is also passed on to each
        /// lookup's data object.
        /// </summary>
        private string POPUP   // Ez az oldal hívásakor meghatározza a popup változó értéket. ezzeltudjuk eldönteni, hogy új, vagy már mentett kérelem javítását akarjuk megjeleníteni
        {
            get { return this.Request.QueryString["POPUP"]; }
        }

        private string MODUL
        {
            get { return this.Request.QueryString["MODUL"]; }
        }
        //1111,11,28 Tároljuk a session-ban a kezdeti változókat, hogy ezen site belüli botron változatlanul tovább lehessen
        //lépni. Az adatokat egy elindított rutin változtatja meg, amelyet mindenhova át lehet tenni, Tehát minden RUTIN-nak mits egy
        //UniqCode-ja is, amikor eltároljuk/kiolvassuk a session-okat, az kell illeszteni a változó nevehez.

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // PreInit is the last stage at which MasterPageFile may be changed, so the popup
            // master is chosen here.
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            // Session.Timeout is in minutes, so the in-memory edit state survives 200 idle
            // minutes.
            Session.Timeout = 200;
            // Computed before any Session read, so every key below uses this page instance's
            // prefix.
            UniqCode = "ELL" + Request.QueryString["Iframe"];
            // The ujHSNYEllatas key is written by Page_Unload together with every other key read
            // here, so once it exists they all exist. The value-type casts below would throw if
            // any were absent.
            if (Session[UniqCode + "ujHSNYEllatas"] != null)
            {
                // Fields are restored before Page_Load, so handlers and the popup reopen checks
                // see the state left by the previous request.
                myHSNYSzemTerDij = (ClsHSNYSzemTerDij)Session[UniqCode + "myHSNYSzemTerDij"];

                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                ujHSNYEllatas = (bool)Session[UniqCode + "ujHSNYEllatas"];
                //1111,09,11 Test session for the new lines
                ujHSNYFelulvizsgalat = (bool)Session[UniqCode + "ujHSNYFelulvizsgalat"];
                HSNYFelulvizsgalatMutato = (int)Session[UniqCode + "HSNYFelulvizsgalatMutato"];
                HSNYFelulvizsgalat = (ClsHSNYEllatasFelulvizsgalat)Session[UniqCode + "HSNYFelulvizsgalat"];
                HSNYFelulvizsgalatEditRow = (DataRow)Session[UniqCode + "HSNYFelulvizsgalatEditRow"];
                //1111,09,12
                ujPanasz = (bool)Session[UniqCode + "ujPanasz"];
                PanaszMutato = (int)Session[UniqCode + "PanaszMutato"];
                Panaszka = (ClsHSNYPanaszClass)Session[UniqCode + "Panaszka"];
                PanaszkaEditRow = (DataRow)Session[UniqCode + "PanaszkaEditRow"];
                //1111,09,15
                ujTevNap = (bool)Session[UniqCode + "ujTevNap"];
                TevNapMutato = (int)Session[UniqCode + "TevNapMutato"];
                myClsHSNYTevNap = (ClsHSNYTevNap)Session[UniqCode + "myClsHSNYTevNap"];
                TevNapEditRow = (DataRow)Session[UniqCode + "TevNapEditRow"];
                //1111,10,24 Ellátási módok eltárolása a session-ba
                ujEllatMod = (bool)Session[UniqCode + "ujEllatMod"];
                EllatModMutato = (int)Session[UniqCode + "EllatModMutato"];
                myClsHSNYEllatMod = (ClsHSNYEllatMod)Session[UniqCode + "myClsHSNYEllatMod"];
                EllatModEditRow = (DataRow)Session[UniqCode + "EllatModEditRow"];
                //1111,10,25 Iratminta nyomtatás
                IratmintaNyomtatas = (bool)Session[UniqCode + "IratmintaNyomtatas"];
            }
        }

        /// <summary>
        /// One member per editable child popup; save_session uses it to pick which group of fields
        /// to write.
        /// </summary>
        protected enum popups
        {
            Felulvizsg,
            Panasz,
            TevekenysegNaplo,
            EllatMod
        }

        /// <summary>
        /// Writes one popup's flag, pointer, data object and edit row under UniqCode-prefixed keys.
        /// Handlers call it right after changing a pointer so that Session is already current
        /// before Page_Unload rewrites everything. The Felulvizsg group also stores
        /// myHSNYSzemTerDij, because saving a Felulvizsgalat can append fee rows.
        /// </summary>
        protected void save_session(popups part)
        {
            switch (part)
            {
                case popups.Felulvizsg:
                    {
                        Session[UniqCode + "myHSNYSzemTerDij"] = myHSNYSzemTerDij;
                        Session[UniqCode + "ujHSNYFelulvizsgalat"] = ujHSNYFelulvizsgalat;
                        Session[UniqCode + "HSNYFelulvizsgalatMutato"] = HSNYFelulvizsgalatMutato;
                        Session[UniqCode + "HSNYFelulvizsgalat"] = HSNYFelulvizsgalat;
                        Session[UniqCode + "HSNYFelulvizsgalatEditRow"] = HSNYFelulvizsgalatEditRow;
                        break;
                    }
                case popups.Panasz:
                    {
                        Session[UniqCode + "ujPanasz"] = ujPanasz;
                        Session[UniqCode + "PanaszMutato"] = PanaszMutato;
                        Session[UniqCode + "Panaszka"] = Panaszka;
                        Session[UniqCode + "PanaszkaEditRow"] = PanaszkaEditRow;
                        break;
                    }
                case popups.TevekenysegNaplo:
                    {
                        Session[UniqCode + "ujTevNap"] = ujTevNap;
                        Session[UniqCode + "TevNapMutato"] = TevNapMutato;
                        Session[UniqCode + "myClsHSNYTevNap"] = myClsHSNYTevNap;
                        Session[UniqCode + "TevNapEditRow"] = TevNapEditRow;
                        break;
                    }
                case popups.EllatMod:
                    {
                        Session[UniqCode + "ujEllatMod"] = ujEllatMod;
                        Session[UniqCode + "EllatModMutato"] = EllatModMutato;
                        Session[UniqCode + "myClsHSNYEllatMod"] = myClsHSNYEllatMod;
                        Session[UniqCode + "EllatModEditRow"] = EllatModEditRow;
                        break;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Runs at the end of every request and writes all state back, which is why most handlers
        /// only change fields.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "ujHSNYEllatas"] = ujHSNYEllatas;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;

            save_session(popups.Felulvizsg);
            save_session(popups.Panasz);
            save_session(popups.TevekenysegNaplo);
            save_session(popups.EllatMod);
        }

        /// <summary>
        /// Shows or hides a whole tab through its Visible property.
        /// </summary>
        private void Set_TabPanel_Display(TabPanel PanelMost, bool late)
        {
            PanelMost.Visible = late;
        }

        /// <summary>
        /// Takes column 0 of each row of the two caption arrays: strSzocSeg rows 0 to 10 go to
        /// ExCBDB1 to ExCBDB11 and strSzemGond rows 0 to 23 go to ExCBDB12 to ExCBDB35. The arrays
        /// need at least 11 and 24 rows.
        /// </summary>
        private void set_ExCBDB_Text()
        {
            ExCBDB1.Text = Szoveg.strSzocSeg[0, 0];
            ExCBDB2.Text = Szoveg.strSzocSeg[1, 0];
            ExCBDB3.Text = Szoveg.strSzocSeg[2, 0];
            ExCBDB4.Text = Szoveg.strSzocSeg[3, 0];
            ExCBDB5.Text = Szoveg.strSzocSeg[4, 0];
            ExCBDB6.Text = Szoveg.strSzocSeg[5, 0];
            ExCBDB7.Text = Szoveg.strSzocSeg[6, 0];
            ExCBDB8.Text = Szoveg.strSzocSeg[7, 0];
            ExCBDB9.Text = Szoveg.strSzocSeg[8, 0];
            ExCBDB10.Text = Szoveg.strSzocSeg[9, 0];
            ExCBDB11.Text = Szoveg.strSzocSeg[10, 0];
            //Személyi gondozás
            ExCBDB12.Text = Szoveg.strSzemGond[0, 0];
            ExCBDB13.Text = Szoveg.strSzemGond[1, 0];
            ExCBDB14.Text = Szoveg.strSzemGond[2, 0];
            ExCBDB15.Text = Szoveg.strSzemGond[3, 0];
            ExCBDB16.Text = Szoveg.strSzemGond[4, 0];
            ExCBDB17.Text = Szoveg.strSzemGond[5, 0];
            ExCBDB18.Text = Szoveg.strSzemGond[6, 0];
            ExCBDB19.Text = Szoveg.strSzemGond[7, 0];
            ExCBDB20.Text = Szoveg.strSzemGond[8, 0];
            ExCBDB21.Text = Szoveg.strSzemGond[9, 0];
            ExCBDB22.Text = Szoveg.strSzemGond[10, 0];
            ExCBDB23.Text = Szoveg.strSzemGond[11, 0];
            ExCBDB24.Text = Szoveg.strSzemGond[12, 0];
            ExCBDB25.Text = Szoveg.strSzemGond[13, 0];
            ExCBDB26.Text = Szoveg.strSzemGond[14, 0];
            ExCBDB27.Text = Szoveg.strSzemGond[15, 0];
            ExCBDB28.Text = Szoveg.strSzemGond[16, 0];
            ExCBDB29.Text = Szoveg.strSzemGond[17, 0];
            ExCBDB30.Text = Szoveg.strSzemGond[18, 0];
            ExCBDB31.Text = Szoveg.strSzemGond[19, 0];
            ExCBDB32.Text = Szoveg.strSzemGond[20, 0];
            ExCBDB33.Text = Szoveg.strSzemGond[21, 0];
            ExCBDB34.Text = Szoveg.strSzemGond[22, 0];
            ExCBDB35.Text = Szoveg.strSzemGond[23, 0];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Needs the Catalog cookie; without it the .Value access throws before anything else
            // runs.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)(this.Page.Master);
            // Outside popup mode the master page has a MenuNameHolder element whose text names the
            // current menu.
            if (POPUP != "1")
            {
                ((HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Ellátások";
            }


            // Assigned on every request so the form control always refers to this request's panel
            // instance.
            HSNYEllatasIFC.reszletesPanel = HSNYEllatasReszletesAdatokPanel;
            // Dropdown contents and the bound data object persist through view state, so they are
            // loaded only on the first request.
            if (!IsPostBack)
            {

                // Keeps the first seven characters of a yyyy.MM.dd string, which leaves year and
                // month in yyyy.MM form for the month picker that drives load_TevNap.
                SMAktHo.Text = System.DateTime.Now.ToString("yyyy.MM.dd").Substring(0, 7);
                DDDBEllatasIdotartama.FillFromArray(Szoveg.HSNYEllatasIdotartam, true);
                HSNYJogcimDDDB.FillFromArray(Szoveg.HSNYJogcimek, true);
                DDDBSzolForm.FillFromArray(Szoveg.HSNYJogcimek, true);
                FelvizsgTipDDDB.FillFromArray(Szoveg.FelvizsgTip, true);
                DDDBMegszOkaID.FillFromArray(Szoveg.HSNYMegszunOkok, true);
                // Titles come from SzeTitulus ordered by Megnevezes, with ID as the item value.
                SelectString strokbe = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(strokbe, true, false);
                DDDBGondozasiSzuk.FillFromArray(Szoveg.HSNYGondozasiSzukseglet, true);
                DDDBFVGondozasiSzuk.FillFromArray(Szoveg.HSNYGondozasiSzukseglet, true);

                set_ExCBDB_Text();
                // Each inner array is a text and value pair; the appellant choices get values "0",
                // "1" and "2".
                string[][] ttv_strings = { new string[] { "Ellátott", "0" }, new string[] { "Törvényes képviselő", "1" }, new string[] { "Térítésidíjat fizető személy", "2" } };
                DDDBFellebbezo.FillFromArray(ttv_strings, false);
                // The four reason texts get the values "1" to "4", which are stored in the
                // FelvizsOka column.
                string[][] ttv_string2 = 
                { new string[] { "Az a pénzvagyon, melynek terhére személyi térítési díjat megállapítottak, a személyi térítési díj megfizetésére teljes egészében felhasználásra került.", "1" }
                , new string[] { "Az ellátott jövedelme olyan mértékben csökkent, hogy a személyi térítési díj fizetési kötelezettségének nem tud eleget tenni.", "2" }
                , new string[] { "Az ellátott jövedelme az öregségi nyugdíj mindenkori legkisebb összegének 25%-át meghaladó mértékben növekedett.", "3" }
                , new string[] { "Az ellátott korábban térítésmentesen vette igénybe az ellátást és részére szt. 4 par (1 bek. i. pont) szerinti rendszeres pénzellátásra került sor.", "4" } 
                };
                DDDBFelvizsOka.FillFromArray(ttv_string2, true);
                // The LOAD query value names the Session key under which the calling page left an
                // InsData_HSNYEllatas. If the key is empty or holds nothing, the Init call on the
                // next line throws.
                string uk = this.Request.QueryString["LOAD"];
                HSNYEllatasIFC.myAdatok = (InsData_HSNYEllatas)Session[uk];
                HSNYEllatasIFC.myAdatok.Init();
                // The New and Edit handlers load the child tables and set the form up for a new or
                // an existing record; they are attached before HSNYEllatasIFC.Init runs.
                HSNYEllatasIFC.New_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(HSNYEllatasIFC_New_Item_Event);
                HSNYEllatasIFC.Edit_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(HSNYEllatasIFC_Edit_Item_Event);
                HSNYEllatasIFC.Init();
                // Stores the ProviderUserKey of the signed-in member as the clerk ID.
                UgyintezoIDTextBoxLabel.Text = Membership.GetUser().ProviderUserKey.ToString();
            }

            // Event handlers added in code are not kept across postbacks, so every subscription
            // below is made on each request before the control events fire.
            DDDBGondozasiSzuk.SelectedIndexChanged += new EventHandler(DDDBGondozasiSzuk_SelectedIndexChanged);
            DDDBFVGondozasiSzuk.SelectedIndexChanged += new EventHandler(DDDBFVGondozasiSzuk_SelectedIndexChanged);

            //Ezt akkor is meg kell tennei, amikor a betöltések nem postbackoltak.
            HSNYEllatasSzBC.BtnSave_Click += SaveButton_Click;
            HSNYEllatasSzBC.BtnCancel_Click += CancelButton_Click;

            //1111,09,15 A két popup fellebbezése és megállapodásának elfogadása egymást kizáróak!
            FellebbezettCheckBoxDB.CheckedChanged += Fellebez_CheckedChanged;
            HSNYJogcimDDDB.SelectedIndexChanged += HSNYJogcimDDL_SelectedIndexChanged;
            // Called with null arguments on every request to bring tab visibility, termination
            // fields and need-dropdown visibility in line with the restored values. A null sender
            // keeps CBDBVanGondSzuks_CheckedChanged from resetting the jogcim.
            HSNYJogcimDDL_SelectedIndexChanged(null, null);
            CBDBMegszunt.CheckedChanged += CBDBMegszunt_CheckedChanged;
            CBDBMegszunt_CheckedChanged(null, null);
            CBDBVanGondSzuks.CheckedChanged += CBDBVanGondSzuks_CheckedChanged;
            CBDBVanGondSzuks_CheckedChanged(null, null);
            //****************************************************  FELÜLVIZSGÁLAT TAB
            //1111,09,12 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
            IngyenHSNYFelCheckBoxDB.CheckedChanged += IngyenHSNYFelCheckBoxDB_CheckedChanged;
            CBDBFelFulltFizet.CheckedChanged += CBDBFelFulltFizet_CheckedChanged;
            ElfogadCheckBoxDB.CheckedChanged += ElfogadCheckBoxDB_CheckedChanged;
            CheckBoxDBH4.CheckedChanged += CheckBoxDBH4_CheckedChanged;
            ShowRontFvCheckBoxDB.CheckedChanged += ShowRontFvCheckBox_CheckedChanged;
            ReszletesFelulvizsgBPC.BtnSave_Click += FelulvSaveButton_Click;
            ReszletesFelulvizsgBPC.BtnCancel_Click += FelulvCancelButton_Click;
            ReszletesFelulvizsgBPC.BtnDelete_Click += FelulvDeletButton_Click;
            FelulvizsgGridView.SelectedIndexChanged += FelulvizsgGridView_SelectedIndexChanged;
            DDDBEllatasIdotartama.SelectedIndexChanged += DDDBEllatasIdotartama_SelectedIndexChanged;
            CBDBFelulvValtSzemTerDij.CheckedChanged += CBDBFelulvValtSzemTerDij_CheckedChanged;
            MasFizetDijatFelCheckBoxDB.CheckedChanged += MasFizetCheckBox_CheckedChanged;
            CBDBValtGondSzuks.CheckedChanged += CBDBValtGondSzuks_CheckedChanged;

            //****************************************************  PANASZ TAB
            //1111,09,12 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
            CBDBShowRontPanasz.CheckedChanged += CBDBShowRontPanasz_CheckedChanged;
            HSNYPanaszReszlBPC.BtnSave_Click += HSNYPanaszSaveButton_Click;
            HSNYPanaszReszlBPC.BtnCancel_Click += HSNYPanaszCancelButton_Click;
            HSNYPanaszReszlBPC.BtnDelete_Click += HSNYPanaszDeletButton_Click;
            HSNYPanaszGridView.SelectedIndexChanged += HSNYPanaszGridView_SelectedIndexChanged;
            //****************************************************  TEVEKENYSÉGNAPLÓ TAB
            //1111,09,15 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
            HSNYTevNapGridView.SelectedIndexChanged += HSNYTevNapGridView_SelectedIndexChanged;
            BPCTevNaplo.BtnSave_Click += TevNapSaveButton_Click;
            BPCTevNaplo.BtnCancel_Click += TevNapCancelButton_Click;
            DDDBSzolForm.SelectedIndexChanged += DDDBSzolForm_SelectedIndexChanged;
            BtnUjSor.Click += BtnUjSor_Click;
            BtnOldSor.Click += BtnOldSor_Click;
            BtnCalculate.Click += BtnCalculate_Click;
            ExcelTevNapButton.Click += ExcelTevNapButton_Click;
            //****************************************************  ELLÁTÁSI MÓDOK TAB
            //1111,10,24 Beállítjuk az eseménykezelőket a popup Ellátási mód ablak eseményeihez
            HSNYEllatModGridView.SelectedIndexChanged += HSNYEllatModGridView_SelectedIndexChanged;
            BPCEllatMod.BtnSave_Click += EllatMod_SaveButton_Click;
            BPCEllatMod.BtnCancel_Click += EllatMod_CancelButton_Click;
            BtnNewEllatMod.Click += BtnNewEllatMod_Click;
            //1111,10,25 Iratminta nyomtatás eseménykezelője
            UgyfelINy.Close_Nyomtato_Event += UgyfelINy_Close_Nyomtato_Event;



            //*************************************************************************************************
            //Popup szűrő ablakok megnyílásakor bekövetkező események eseménykezelői az alábbiak:
            KerelemPopupButtons.BtnSearch_Click += KerelemPopupButtons_ButtonPopupSearch_Click;
            KerelemPopupButtons.BtnDelete_Click += KerelemPopupButtons_BtnDelete_Click;
            EllatoPopupButtons.BtnSearch_Click += EllatoPopupButtons_ButtonPopupSearch_Click;
            EllatoPopupButtons.BtnDelete_Click += EllatoPopupButtons_BtnDelete_Click;
            VegeztePopupButtons.BtnSearch_Click += VegeztePopupButtons_ButtonPopupSearch_Click;
            VegeztePopupButtons.BtnDelete_Click += VegeztePopupButtons_BtnDelete_Click;
            EllenorPopupButtons.BtnSearch_Click += EllenorPopupButtons_ButtonPopupSearch_Click;
            EllenorPopupButtons.BtnDelete_Click += EllenorPopupButtons_BtnDelete_Click;
            MasFizetFelPopupButtons.BtnSearch_Click += MasFizetFelPopupButtons_ButtonPopupSearch_Click;
            MasFizetFelPopupButtons.BtnDelete_Click += MasFizetFelPopupButtons_BtnDelete_Click;
            UgyfelPopupButtons.BtnSearch_Click += UgyfelPopupButtons_ButtonPopupSearch_Click;
            UgyfelPopupButtons.BtnDelete_Click += UgyfelPopupButtons_BtnDelete_Click;
            // While a lookup is open, its handlers are attached again and the modal is shown, and
            // the method returns. This skips reopening the child popups and the template dialog
            // for this request, so only the lookup is on screen.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();
                return;
            }
            // Felulvizsg_Javit is applied again because enabled and read-only states depend on
            // whether the open row is new.
            if (HSNYFelulvizsgalatMutato > -1)
            {
                Felulvizsg_Javit(ujHSNYFelulvizsgalat);
                FelulvizsgPopup.Show();
            }
            if (PanaszMutato > -1)
            {
                PanaszPopup.Show();
            }
            if (TevNapMutato > -1)
            {
                TevNaploPopup.Show();
            }
            if (EllatModMutato > -1)
            {
                EllatModPopup.Show();
            }
            // The template dialog reopens in the mode it was in: upload when feltolt is set,
            // otherwise the template list.
            if (IratmintaNyomtatas)
            {
                if (UgyfelINy.feltolt)
                {
                    UgyfelINy.Show_Feltoltes(con);
                }
                else
                {
                    UgyfelINy.Show_Iratmintak(con);
                }
            }
        }

        /// <summary>
        /// Value "4" shows both CheckBoxDBH4 and CheckBoxDBH2; any other value hides them. The
        /// chosen value is also copied into the hidden current-need field.
        /// </summary>
        private void DDDBGondozasiSzuk_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckBoxDBH4.Visible = CheckBoxDBH2.Visible =
                DDDBGondozasiSzuk.SelectedValue == "4";
            TBLAktGondozasiSzuks.Text = DDDBGondozasiSzuk.SelectedValue;
        }

        /// <summary>
        /// Copies the checkbox state into the hidden CBDBAktVarBentlak field saved with the main
        /// record.
        /// </summary>
        private void CheckBoxDBH4_CheckedChanged(object sender, EventArgs e)
        {
            CBDBAktVarBentlak.Checked = CheckBoxDBH4.Checked;
        }

        /// <summary>
        /// Termination date and reason are shown and required only while CBDBMegszunt is checked,
        /// so an unchecked box never blocks validation.
        /// </summary>
        private void CBDBMegszunt_CheckedChanged(object sender, EventArgs e)
        {
            IDMegsz_HatKelte.Visible = DDDBMegszOkaID.Visible = IDMegsz_HatKelte.Required =
                DDDBMegszOkaID.Required = CBDBMegszunt.Checked;
        }

        /// <summary>
        /// Each time this box changes while it is enabled, the appeal box is disabled, whether the
        /// change checked or unchecked it.
        /// </summary>
        private void ElfogadCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            if (ElfogadCheckBoxDB.Enabled)
            {
                FellebbezettCheckBoxDB.Enabled = false;
            }
        }

        /// <summary>
        /// A real click (non-null sender) also changes the jogcim. Unchecking sets need "0" and
        /// jogcim "2" and locks the jogcim dropdown; checking unlocks it and sets "0". Calls with a
        /// null sender only set visibility and the required flag.
        /// </summary>
        private void CBDBVanGondSzuks_CheckedChanged(object sender, EventArgs e)
        {
            DDDBGondozasiSzuk.Visible = DDDBGondozasiSzuk.Required = CBDBVanGondSzuks.Checked;
            if (sender != null)
                if (!CBDBVanGondSzuks.Checked)
                {
                    DDDBGondozasiSzuk.SelectedValue = "0";
                    TBLAktGondozasiSzuks.Text = "0";
                    HSNYJogcimDDDB.SelectedValue = "2";
                    HSNYJogcimDDDB.Enabled = false;
                }
                else
                {
                    HSNYJogcimDDDB.Enabled = HSNYJogcimDDDB.Enabled = true;
                    HSNYJogcimDDDB.SelectedValue = "0";
                }
        }

        /// <summary>
        /// Codes 3 to 6 reopen the popup that was hidden when their lookup opened; codes 1 and 2
        /// came from the main form, so nothing needs reopening. The code is reset and written to
        /// Session at once so the next Page_Load does not reshow the lookup.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            switch (SelMindPopUp)
            {
                case 3: { Vegezte_Show(); break; }
                case 4: { Ellenor_Show(); break; }
                case 5: { MasFizetFel_Show(); break; }
                case 6: { Ugyfel_Show(); break; }
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Each code clears its own PopupButtons value through reset; for codes 3 to 6 the matching
        /// Cancel method also reopens the popup that started the lookup.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            switch (SelMindPopUp)
            {
                case 1: { Kerelem_Cancel(); break; }
                case 2: { Ellato_Cancel(); break; }
                case 3: { Vegezte_Cancel(); break; }
                case 4: { Ellenor_Cancel(); break; }
                case 5: { MasFizetFel_Cancel(); break; }
                case 6: { Ugyfel_Cancel(); break; }
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// The lookup is hidden first, because the Selected methods for codes 3 to 6 show another
        /// modal. The chosen ID goes to the handler for the current code.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1: { Kerelem_Selected(selvalue); break; }
                case 2: { Ellato_Selected(selvalue); break; }
                case 3: { Vegezte_Selected(selvalue); break; }
                case 4: { Ellenor_Selected(selvalue); break; }
                case 5: { MasFizetFel_Selected(selvalue); break; }
                case 6: { Ugyfel_Selected(selvalue); break; }
            }
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the insert page for the lookup's entity in EditPEW. The hova argument is not read;
        /// the switch sets the page URL and the data object, and the default branch only satisfies
        /// the compiler's definite-assignment rule for the out variable.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            const string LoadName = "kfij8hd9j29jd48dfh";
            String mypage_url = "";
            OsInsFormDatas InsData_myMindPopUp;
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1: { Kerelem_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                case 2: { Ellato_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                case 3: { Vegezte_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                case 4: { Ellenor_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                case 5: { MasFizetFel_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                case 6: { Ugyfel_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                default: { InsData_myMindPopUp = new InsData_HSNYKerelem(); break; }
            }
            // Log.UniqCode is incremented before use, so each popup load gets a fresh Iframe
            // value: if it becomes 8, the URL ends with Iframe=EdNew8, and the loaded page builds
            // its Session keys from that.
            Log.UniqCode++;
            EditPEW.page_url = String.Format("{0}?LOAD={1}&POPUP=1&Iframe=EdNew{2}", mypage_url, LoadName,Log.UniqCode);
            // The data object is handed over in Session under the fixed LoadName key that goes
            // into the URL's LOAD value. A later edit overwrites it under the same key.
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[LoadName] = InsData_myMindPopUp;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }

        /// <summary>
        /// New records go through the edit path with 0 as the EditID.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }

        //****************************************************  KERELEM popup ablak
        //1111,09,10 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
        private void Kerelem_Show()
        {
        }

        private void Kerelem_Hide()
        {
        }

        /// <summary>
        /// Clears the chosen Kerelem from its PopupButtons.
        /// </summary>
        private void Kerelem_Cancel()
        {
            KerelemPopupButtons.reset();
        }

        /// <summary>
        /// Reads one row of HSNYJelzoRendView for the given JogiSzemelyID and copies its name and
        /// contact fields into the labels on the first tab.
        /// </summary>
        private void JelzoRendszer_Selected(int indike)
        {
            StringBuilder mySB = new StringBuilder();
            mySB.AppendLine("SELECT Nev,KontaktSzemelyNeve,KontaktSzemelyTelSzam,KontaktSzemelyEmail,Mobil");
            mySB.AppendLine(String.Format("FROM HSNYJelzoRendView WHERE JogiSzemelyID = {0} ORDER BY Nev", indike));

            DataRow myrow = DataBaseFuncClass.RetriveOneRow(mySB.ToString(), con);

            TBLJelzoRendszer.Text = myrow["Nev"].ToString();
            TBLblKontaktSzemelyNeve.Text = myrow["KontaktSzemelyNeve"].ToString();
            TBLKontaktSzemelyTelSzam.Text = myrow["KontaktSzemelyTelSzam"].ToString();
            TBLKontaktSzemelyMobil.Text = myrow["Mobil"].ToString();
            TBLblKontaktSzemelyEmail.Text = myrow["KontaktSzemelyEmail"].ToString();
        }

        /// <summary>
        /// Fills the form from the chosen HSNYKerelem and works out the starting fee. Free service
        /// hides the fee; full payment takes FixDij from ClsHSNYTerDijSzamMod; otherwise
        /// ClsCalcTeritesiDij computes it from income and client ID. An ID of "0" leaves the form
        /// unchanged.
        /// </summary>
        private void Kerelem_Selected(int indike)
        {
            KerelemPopupButtons.IDErtek.Text = indike.ToString();
            if (KerelemPopupButtons.IDErtek.Text != "0")
            {
                StringBuilder mySB = new StringBuilder();

                mySB.Append("SELECT BeerkezesDatuma,Iktatoszam,IngyenHSNY,EtkezestIsKer,");
                mySB.Append("uf.UgyfelNev,uf.SzulIdo,uf.AnyjaNeve,uf.TAJSzam,uf.TitulusID,uf.SzulHelyNev,");
                mySB.Append("HSNYKerelemID,HSNYK.UgyfelID,HSNYK.Allapot,MasFizetDijat,MasFizetDijatID,");
                mySB.Append("fu.UgyfelNev AS FizetUgyfelNev,fu.UgyfelID AS FizetoID,");
                mySB.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
                mySB.Append("HSNYK.JelRendID,HSNYK.BoolJelRend,HSNYK.Kerbrivemex_Nev");
                mySB.Append(",HSNYK.Income,FizetoKezd,FizetoVege,FulltFizet");
                mySB.Append(" FROM HSNYKerelem HSNYK");
                // The same client view is joined twice: alias fu through MasFizetDijatID for the
                // payer and alias uf through UgyfelID for the client. The Fizet aliases in the
                // select list keep the payer's columns apart.
                mySB.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON HSNYK.MasFizetDijatID = fu.UgyfelID");
                mySB.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON HSNYK.UgyfelID = uf.UgyfelID");
                mySB.Append(String.Format(" WHERE HSNYK.HSNYKerelemID={0} ORDER BY HSNYKerelemID", indike));

                DataRow myrow = DataBaseFuncClass.RetriveOneRow(mySB.ToString(), con);
                BeerkezesDatumaInputDate.FromDateField(myrow);
                EtkezestIsKerCheckBoxDB.Checked = (bool)myrow["EtkezestIsKer"];
                IktatoszamTextBoxLabel.Text = KerelemPopupButtons.NameErtek.Text = myrow["Iktatoszam"].ToString();

                UgyfelNevTextBoxLabel.Text = myrow["UgyfelNev"].ToString();
                Kerbrivemex_NevTextBoxLabel.Text = myrow["Kerbrivemex_Nev"].ToString();
                TBLSzulHely.Text = myrow["SzulHelyNev"].ToString();
                SzulIdoInputDate.FromDateField(myrow);
                AnyjaNeveTextBoxLabel.Text = myrow["AnyjaNeve"].ToString();
                // The TAJ field is made visible only when the request has a value for it.
                if (myrow["TAJSzam"].ToString().Length > 0)
                {
                    TAJSzamTextBoxLabel.Text = myrow["TAJSzam"].ToString();
                    TAJSzamTextBoxLabel.Visible = true;
                }
                
                // The request either names a signalling system, shown with its contact fields, or
                // a free-text name in Kerbrivemex_Nev. Exactly one of the two sets of controls is
                // visible.
                if ((bool)myrow["BoolJelRend"] == true)
                {
                    JelzoRendszer_Selected(Convert.ToInt32(myrow["JelRendID"]));
                    TBLJelzoRendszer.Visible = TBLblKontaktSzemelyNeve.Visible =
                        TBLKontaktSzemelyTelSzam.Visible = TBLKontaktSzemelyMobil.Visible =
                        TBLblKontaktSzemelyEmail.Visible = true;
                    Kerbrivemex_NevTextBoxLabel.Visible = false;
                }
                else
                {
                    TBLJelzoRendszer.Visible = TBLblKontaktSzemelyNeve.Visible =
                        TBLKontaktSzemelyTelSzam.Visible = TBLKontaktSzemelyMobil.Visible =
                        TBLblKontaktSzemelyEmail.Visible = false;
                    Kerbrivemex_NevTextBoxLabel.Visible = true;
                }
                bool MasFizetDijat = (bool)myrow["MasFizetDijat"];
                AktIngyenHSNYCheckBoxDB.Checked = IngyenHSNYCheckBoxDB.Checked = (bool)myrow["IngyenHSNY"];
                AktCBDBFulltFizet.Checked = CBDBFulltFizet.Checked = (bool)myrow["FulltFizet"];
                // Free service takes precedence: the payer box and fee are hidden even if
                // MasFizetDijat is set. Payer details are loaded only when the service is not
                // free.
                if ((bool)myrow["IngyenHSNY"] == true)
                {
                    AktMasFizetDijatCheckBoxDB.Checked =
                        MasFizetDijatCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Visible = false;
                    SzemTerDijTextBoxLabel.Visible = false;
                }
                else if (MasFizetDijat == true)
                {
                    AktMasFizetDijatCheckBoxDB.Checked =
                    MasFizetDijatCheckBoxDB.Checked = true;
                    MasFizetDijatCheckBoxDB.Visible = true;
                    IngyenHSNYCheckBoxDB.Visible = false;
                    FizetoInputDateRange.FromDateFieldTol(myrow);
                    FizetoInputDateRange.FromDateFieldIg(myrow);
                    FizetoEMailTextBoxLabel.Text = myrow["FizetoEMail"].ToString();
                    FizetTelTextBoxLabel.Text = myrow["FizetoTel"].ToString();
                    FizetoCimeTextBoxLabel.Text = myrow["FizetoCime"].ToString();
                    FizetUgyfelNevTextBoxLabel.Text = myrow["FizetUgyfelNev"].ToString();
                }
                AktMasFizetDijatIDTextBoxLabel.Text = MasFizetDijatIDTextBoxLabel.Text =
                    myrow["MasFizetDijatID"].ToString();
                AktIncomeTextBoxLabel.Text = IncomeTextBoxLabel.Text = myrow["Income"].ToString();
                UgyfelIDTextBoxLabel.Text = myrow["UgyfelID"].ToString();

                DDDBTitulus.SelectedValue = myrow["TitulusID"].ToString();
                // The fee starts at "0", so a failed calculation leaves 0 in both the visible and
                // the hidden field.
                AktSzemTerDijTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text = "0";

                if (!IngyenHSNYCheckBoxDB.Checked)
                {
                    if (CBDBFulltFizet.Checked)
                    {
                        ClsHSNYTerDijSzamMod bbb = new ClsHSNYTerDijSzamMod(con,false);
                        AktSzemTerDijTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text = bbb.FixDij.ToString();
                    }
                    else
                    {
                        ClsCalcTeritesiDij Ctd = new ClsCalcTeritesiDij(Convert.ToDecimal(myrow["Income"]), (int)myrow["UgyfelID"], con);
                        if (Ctd.Error_Code == 0)
                        {
                            AktSzemTerDijTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text = Ctd.SzemTerDij.ToString();
                        }
                        else
                        {
                            string Hibaok = "";
                            // Maps the calculator's error code to a name shown in the message; for
                            // example, code 2 gives "(HSNYDijSavok)".
                            switch (Ctd.Error_Code)
                            {
                                case 1: Hibaok = "HSNYTerDijSzamMod"; break;
                                case 2: Hibaok = "HSNYDijSavok"; break;
                                case 3: Hibaok = "Csalad"; break;
                                case 4: Hibaok = "Ismeretlen"; break;
                            }
                            MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + Hibaok + ")");
                        }
                        // For SzamolasModja 6 the fee box is made editable, so the user can type
                        // the amount.
                        if (Ctd.myClsHSNYTerDijSzamMod.SzamolasModja == 6)
                        {
                            SzemTerDijTextBoxLabel.ReadOnly = false;
                        }
                    }
                }
                else
                {
                    SzemTerDijTextBoxLabel.Visible = FellebbezettCheckBoxDB.Visible = false;
                }
                // The appeal fee starts as a copy of the fee shown, or "0" when the service is
                // free.
                TBLFellebbSzemTerDij.Text = SzemTerDijTextBoxLabel.Text;
                // A null sender sets only the visibility and required flag of the need dropdown
                // and leaves the jogcim as it is.
                CBDBVanGondSzuks_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// Tells MindPopUp_Edit_Event which page and data type to open for a Kerelem.
        /// </summary>
        private void Kerelem_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/HSNY/HSNYKerelem_Insert.aspx";
            InsData_myMindPopUp = new InsData_HSNYKerelem();
        }

        private void KerelemPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Kerelem_Cancel();
        }

        /// <summary>
        /// Sets up the shared lookup for Kerelem rows. extFilter admits only rows that are not
        /// rontott, have VarEllat equal to VarEllatVege and Allapot=1, and are not referenced by
        /// any HSNYFelvetel that is not rontott. The filter is also stored in Session under a key
        /// built from the Iframe value.
        /// </summary>
        private void KerelemPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_HSNYKerelem();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] =
                SelectMindenSzTC.extFilter = " AND rontott=0 AND VarEllat = VarEllatVege AND Allapot=1 AND HSNYKerelemID NOT IN (SELECT HSNYKerelemID FROM HSNYFelvetel WHERE rontott=0)";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Kérelmek";
            // Handlers are attached here because Page_Load wires them only when SelMindPopUp was
            // already above 0 at load time, which is not yet the case in this request.
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            // Written to Session at once so the next postback's Page_Load shows and wires the
            // lookup.
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Kerelem_Hide();
            SelMinPopUp.Show();

        }
        //****************************************************  ELLATÓ popup ablak
        //1114,03,24 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
        private void Ellato_Show()
        {
        }

        private void Ellato_Hide()
        {
        }

        private void Ellato_Cancel()
        {
            EllatoPopupButtons.reset();
        }

        /// <summary>
        /// Stores the chosen ID and looks up the worker's name in HSNYDolgozoView.
        /// </summary>
        private void Ellato_Selected(int indike)
        {
            EllatoPopupButtons.IDErtek.Text = indike.ToString();
            EllatoPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(
                 String.Format("SELECT DolgozoNev FROM HSNYDolgozoView WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike),
                 "DolgozoNev", con);
        }

        private void Ellato_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Insert.aspx";
            InsData_myMindPopUp = new InsData_HSNYDolgozo();
        }

        private void EllatoPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ellato_Cancel();
        }

        /// <summary>
        /// Worker lookup for Ellato, with no extra filter and no New button.
        /// </summary>
        private void EllatoPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_HSNYDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Ellátást végző";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Ellato_Hide();
            SelMinPopUp.Show();
        }

        //****************************************************  VÉGEZTE popup ablak
        //1111,09,15 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
        private void Vegezte_Show()
        {
            // This lookup is opened from inside the Felulvizsg popup, so showing and hiding
            // toggles that popup and only one modal is visible at a time.
            FelulvizsgPopup.Show();
        }

        private void Vegezte_Hide()
        {
            FelulvizsgPopup.Hide();
        }

        /// <summary>
        /// Clears the choice and returns to the Felulvizsg popup.
        /// </summary>
        private void Vegezte_Cancel()
        {
            VegeztePopupButtons.reset();
            Vegezte_Show();
        }

        /// <summary>
        /// Stores the worker ID and name, then reopens the Felulvizsg popup.
        /// </summary>
        private void Vegezte_Selected(int indike)
        {
            VegeztePopupButtons.IDErtek.Text = indike.ToString();
            VegeztePopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(
                 String.Format("SELECT DolgozoNev FROM HSNYDolgozoView WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike),
                 "DolgozoNev", con);
            Vegezte_Show();
        }

        private void Vegezte_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Insert.aspx";
            InsData_myMindPopUp = new InsData_HSNYDolgozo();
        }

        private void VegeztePopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Vegezte_Cancel();
        }

        /// <summary>
        /// Hides the Felulvizsg popup and opens the worker lookup as code 3.
        /// HSNYFelulvizsgalatMutato stays as it is, so that popup comes back after the lookup
        /// closes.
        /// </summary>
        private void VegeztePopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_HSNYDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] =
                SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Felülvizsgálatot végző";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Vegezte_Hide();
            SelMinPopUp.Show();
        }

        //****************************************************  ELLENŐR popup ablak
        //1111,09,15 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
        private void Ellenor_Show()
        {
            // Same as Vegezte: the Ellenor lookup hides and reopens the Felulvizsg popup.
            FelulvizsgPopup.Show();
        }

        private void Ellenor_Hide()
        {
            FelulvizsgPopup.Hide();
        }

        private void Ellenor_Cancel()
        {
            EllenorPopupButtons.reset();
            Ellenor_Show();
        }

        /// <summary>
        /// Stores the worker ID and name for the checking worker, then reopens the Felulvizsg
        /// popup.
        /// </summary>
        private void Ellenor_Selected(int indike)
        {
            EllenorPopupButtons.IDErtek.Text = indike.ToString();
            EllenorPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(
                 String.Format("SELECT DolgozoNev FROM HSNYDolgozoView WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike),
                 "DolgozoNev", con);
            Ellenor_Show();
        }

        private void Ellenor_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Insert.aspx";
            InsData_myMindPopUp = new InsData_HSNYDolgozo();
        }

        private void EllenorPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ellenor_Cancel();
        }

        /// <summary>
        /// Worker lookup as code 4, opened from the Felulvizsg popup.
        /// </summary>
        private void EllenorPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_HSNYDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] =
                SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Ellenőrizte";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Ellenor_Hide();
            SelMinPopUp.Show();
        }

        //****************************************************  EGYÉB FIZ SZEMÉLY popup ablak
        //1111,09,15 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
        private void MasFizetFel_Show()
        {
            FelulvizsgPopup.Show();
        }

        private void MasFizetFel_Hide()
        {
            FelulvizsgPopup.Hide();
        }

        private void MasFizetFel_Cancel()
        {
            MasFizetFelPopupButtons.reset();
            MasFizetFel_Show();
        }

        /// <summary>
        /// Loads the payer's name, e-mail, phone and address from EtkUgyHoztartView. The ID is put
        /// into the SQL text as a string, and an ID of "0" leaves the contact fields unchanged.
        /// </summary>
        private void MasFizetFel_Selected(int indike)
        {
            MasFizetFelPopupButtons.IDErtek.Text = indike.ToString();
            if (MasFizetFelPopupButtons.IDErtek.Text != "0")
            {
                StringBuilder mySB = new StringBuilder();
                mySB.Append("SELECT UgyfelNev AS MasFizetNev,EMail AS FizetoEMail,");
                mySB.Append("Telefon AS FizTel,UgyfelCim AS FizCime");
                mySB.Append(" FROM EtkUgyHoztartView WHERE UgyfelID = " + MasFizetFelPopupButtons.IDErtek.Text);

                DataRow myrow = DataBaseFuncClass.RetriveOneRow(mySB.ToString(), con);
                MasFizetFelPopupButtons.NameErtek.Text = myrow["MasFizetNev"].ToString();
                FizEMailTextBoxLabel.Text = myrow["FizetoEMail"].ToString();
                FizTelTextBoxLabel.Text = myrow["FizTel"].ToString();
                FizCimeTextBoxLabel.Text = myrow["FizCime"].ToString();
            }
            MasFizetFel_Show();
        }

        /// <summary>
        /// The client insert page is opened with POPUPTYPE "3" set on its data object.
        /// </summary>
        private void MasFizetFel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
            ((InsData_EtkUgyfel)InsData_myMindPopUp).POPUPTYPE = "3";
        }

        private void MasFizetFelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MasFizetFel_Cancel();
        }

        /// <summary>
        /// Client lookup as code 5. It is the only lookup here with VanUjGomb true, so new payers
        /// can be created from it.
        /// </summary>
        private void MasFizetFelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] =
                SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fizető személy";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 5;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            MasFizetFel_Hide();
            SelMinPopUp.Show();
        }

        //****************************************************  ÜGYFEL popup ablak
        //1111,09,15 Beállítjuk az eseménykezelőket a popup ablak eseményeihez
        private void Ugyfel_Show()
        {
            // The Ugyfel lookup is opened from the Panasz popup, so that popup is the one toggled.
            PanaszPopup.Show();
        }

        private void Ugyfel_Hide()
        {
            PanaszPopup.Hide();
        }

        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();
            Ugyfel_Show();
        }

        /// <summary>
        /// Stores the client ID and looks up the name in EtkUgyfelAdatok, then reopens the Panasz
        /// popup.
        /// </summary>
        private void Ugyfel_Selected(int indike)
        {
            UgyfelPopupButtons.IDErtek.Text = indike.ToString();
            UgyfelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(
                 String.Format("SELECT UgyfelNev FROM EtkUgyfelAdatok WHERE UgyfelID = {0} ORDER BY UgyfelNev", indike),
                 "UgyfelNev", con);
            Ugyfel_Show();
        }

        private void Ugyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
            ((InsData_EtkUgyfel)InsData_myMindPopUp).POPUPTYPE = "3";
        }

        private void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }

        /// <summary>
        /// Client lookup as code 6, with POPUPTYPE "1" on the selection data and no New button.
        /// </summary>
        private void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.POPUPTYPE = "1";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] =
                SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Panaszt tevő";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 6;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Ugyfel_Hide();
            SelMinPopUp.Show();
        }

        //CheckStyle oda vissza mindent a true false szerint!!!
        private void no_javit(bool mosaza)
        {
            // Locks (false) or unlocks (true) the fields that may not change on an existing
            // record. Read-only flags take the inverse value.
            KerelemPopupButtons.Enabled =
            JogosultsagInputDateRange.Enabled =
            HSNYJogcimDDDB.Enabled = DDDBEllatasIdotartama.Enabled =
            DDDBGondozasiSzuk.Enabled = EtkezestIsKerCheckBoxDB.Enabled = ElfogadCheckBoxDB.Enabled =
                CBDBVanGondSzuks.Enabled = FellebbezettCheckBoxDB.Enabled = mosaza;
            MegjegyzTextBoxLabel.ReadOnly = IktatoszamTextBoxLabel.ReadOnly = MegkotesDatumaInputDate.ReadOnly =
                FVFizInputDateRange.ReadOnly = !mosaza;
            // Only the direct children of PanelTab2 and PanelTab3 are visited, so checkboxes
            // nested deeper keep their state. EllatMod_SaveButton_Click enables the
            // ExtendedCheckBoxDB ones again.
            foreach (System.Web.UI.Control cs in PanelTab2.Controls)
            {
                if (cs is ExtendedCheckBoxDB)
                {
                    ((ExtendedCheckBoxDB)cs).Enabled = mosaza;
                }
                if (cs is CheckBoxDB)
                {
                    ((CheckBoxDB)cs).Enabled = mosaza;
                }
            }
            foreach (System.Web.UI.Control cs in PanelTab3.Controls)
            {
                if (cs is ExtendedCheckBoxDB)
                {
                    ((ExtendedCheckBoxDB)cs).Enabled = mosaza;
                }
                if (cs is CheckBoxDB)
                {
                    ((CheckBoxDB)cs).Enabled = mosaza;
                }
            }
        }

        //****************************************************
        //SelMin End
        //****************************************************

        private void HSNYEllatasIFC_Edit_Item_Event(int akt_ind)
        {
            // Sets the form up for an existing record: loads every child table for akt_ind, makes
            // the fee read-only without recalculation, shows the jogcim tabs, locks the main
            // fields, and further locks the termination and appeal fields once those are set.
            NewFelulvizsgButton.Enabled = HSNYPanaszButton.Enabled = ShowRontFvCheckBoxDB.Enabled = true;
            load_Felulvizsgalatok(akt_ind);
            load_Panaszok(akt_ind);
            load_TevNap(akt_ind);
            load_EllatMod(akt_ind);
            Load_SzemTerDij(akt_ind);

            // The client ID field has to hold an integer by now, because the income component
            // needs it for its own lookups.
            RendHavJovEllatasFelulvizsg.UgyfelID = Convert.ToInt32(UgyfelIDTextBoxLabel.Text);
            SzemTerDijTextBoxLabel.ReadOnly = true;
            SzamolButton.Visible = false;
            MasFizetDijatCheckBoxDB.Enabled = false;
            Fellebez_CheckedChanged(null, null);
            // Duration "1" requires both eligibility dates; every other value asks for the start
            // only.
            SetJogosultsagVegeControls(DDDBEllatasIdotartama.SelectedValue == "1");
            EllatFelulvizsgPanel.Visible = true;
            if (TAJSzamTextBoxLabel.GetTextBox.Text.Length > 0) { TAJSzamTextBoxLabel.Visible = true; }
            // TAJ is shown only when it has text.
            if (TAJSzamTextBoxLabel.GetTextBox.Text.Length > 0)
            {
                TAJSzamTextBoxLabel.Visible = true;
            }
            else
            {
                TAJSzamTextBoxLabel.Visible = false;
            }
            HSNYJogcimDDL_SelectedIndexChanged(null, null);
            // A record marked rontott cannot be unmarked, because the checkbox is disabled.
            if ((bool)rontottCheckBoxDB.Checked)
            {
                rontottCheckBoxDB.Enabled = false;
            }
            else
            {
                rontottCheckBoxDB.Enabled = true;
            }
            // Same signalling-system display as in Kerelem_Selected, but read from the row the
            // form control loaded.
            if ((bool)HSNYEllatasIFC.OrigDataRowSzGC["BoolJelRend"] == true)
            {
                JelzoRendszer_Selected(
                    Convert.ToInt32(HSNYEllatasIFC.OrigDataRowSzGC["JelRendID"]));
                TBLJelzoRendszer.Visible = TBLblKontaktSzemelyNeve.Visible =
                    TBLKontaktSzemelyTelSzam.Visible = TBLKontaktSzemelyMobil.Visible =
                    TBLblKontaktSzemelyEmail.Visible = true;
                Kerbrivemex_NevTextBoxLabel.Visible = false;
            }
            else
            {
                TBLJelzoRendszer.Visible = TBLblKontaktSzemelyNeve.Visible =
                    TBLKontaktSzemelyTelSzam.Visible = TBLKontaktSzemelyMobil.Visible =
                    TBLblKontaktSzemelyEmail.Visible = false;
                Kerbrivemex_NevTextBoxLabel.Visible = true;
            }
            NewFelulvizsgButton.Enabled = HSNYPanaszButton.Enabled = true;
            LblRontott.Visible = rontottCheckBoxDB.Checked;
            no_javit(false);
            KerelemPopupButtons.Enabled = false;
            // For free service the fee and the appeal box stay hidden.
            if (AktIngyenHSNYCheckBoxDB.Checked)
            {
                SzemTerDijTextBoxLabel.Visible = FellebbezettCheckBoxDB.Visible = false;
            }
            // Called with null to set H4 and H2 visibility and copy the need into the hidden
            // field. CheckBoxDBH4 is then locked.
            DDDBGondozasiSzuk_SelectedIndexChanged(null, null);
            CheckBoxDBH4.Enabled = false;
            // Once a record is terminated, its termination fields and the New Felulvizsgalat
            // button are locked.
            if (CBDBMegszunt.Checked)
            {
                CBDBMegszunt.Enabled = IDMegsz_HatKelte.Enabled = DDDBMegszOkaID.Enabled
                    = NewFelulvizsgButton.Enabled = false;
            }
            // Once an appeal is recorded, its fields are locked.
            if (FellebbezettCheckBoxDB.Checked)
            {
                FellebbezettCheckBoxDB.Enabled = DDDBFellebbezo.Enabled = TBLFellebbezoNev.Enabled
                    = FellebbezettDatumInputDate.Enabled = TBLFellebbSzemTerDij.Enabled =
                    FellebbezettEredmenyTextBoxLabel.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the form up for a new record: child tables are loaded with key 0, tabs 2 to 6 are
        /// hidden, the entry time and user are stamped, and the jogcim is fixed at "2". Printing
        /// stays off until the record exists.
        /// </summary>
        private void HSNYEllatasIFC_New_Item_Event(int hm)
        {
            ujHSNYEllatas = true;
            SzamolButton.Visible = false;
            load_Felulvizsgalatok(0);
            load_TevNap(0);
            load_Panaszok(0);
            load_EllatMod(0);
            Load_SzemTerDij(0);
            TAJSzamTextBoxLabel.Visible = false;
            rontottCheckBoxDB.Checked = false;
            NewFelulvizsgButton.Enabled = HSNYPanaszButton.Enabled = false;
            Set_TabPanel_Display(TPoldal2, false);
            Set_TabPanel_Display(TPoldal3, false);
            Set_TabPanel_Display(TPoldal4, false);
            Set_TabPanel_Display(TPoldal5, false);
            Set_TabPanel_Display(TPoldal6, false);
            RogzitesDatumaTextBoxLabel.Text = DateTime.Now.ToString();
            RogzitoTextBoxLabel.Text = Membership.GetUser().UserName;
            Fellebez_CheckedChanged(null, null);
            CBDBMegszunt.Visible = false;
            HSNYJogcimDDDB.SelectedValue = "2";
            HSNYJogcimDDDB.Enabled = false;
            PrintUgyfelButton.Enabled = IratFeltoltButton.Enabled = false;

            // A site has to be chosen first; without the Telephely cookie the user is redirected
            // to the site selection page, and Response.Redirect ends the request.
            HttpCookie mycookie = Request.Cookies["Telephely"];
            if (mycookie != null)
            {
                TelephelyIDTextBoxLabel.Text = mycookie["TelephelyID"].ToString();
            }
            else
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=5&M121011");
            }
        }

        /// <summary>
        /// The appeal fields are visible only while the box is checked. Checking it also clears
        /// ElfogadCheckBoxDB, so the two never stay checked together.
        /// </summary>
        private void Fellebez_CheckedChanged(object sender, EventArgs e)
        {
            FellebbezettDatumInputDate.Visible = FellebbezettEredmenyTextBoxLabel.Visible =
                TBLFellebbezoNev.Visible = LineBreak30.Visible = LineBreak31.Visible =
                DDDBFellebbezo.Visible = TBLFellebbSzemTerDij.Visible =
                FellebbezettCheckBoxDB.Checked;
            if (FellebbezettCheckBoxDB.Checked)
            {
                ElfogadCheckBoxDB.Checked = false;
            }
        }

        /// <summary>
        /// Clearing the flag stops Page_Load from reopening the template dialog on later postbacks.
        /// </summary>
        private void UgyfelINy_Close_Nyomtato_Event()
        {
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }

        /// <summary>
        /// Opens the template dialog in upload mode with the same category argument, 2, that
        /// PrintUgyfelButton_Click uses.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            ClsEtkUgyfelIratMintaSQL IMSQL = new ClsEtkUgyfelIratMintaSQL();
            UgyfelINy.IratVariables = IMSQL.IratVariables(2);
            UgyfelINy.IratHelps = IMSQL.IratHelps(2);
            IratmintaNyomtatas = true;
            UgyfelINy.Reset();
            UgyfelINy.Show_Feltoltes(con);
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }

        /// <summary>
        /// Builds the template data query for this HSNYFelvetelID. If the text does not parse,
        /// TryParse leaves 0. The dialog opens only when the query returns exactly one row;
        /// otherwise nothing happens.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            StringBuilder mySB = new StringBuilder();
            ClsEtkUgyfelIratMintaSQL IMSQL = new ClsEtkUgyfelIratMintaSQL();
            mySB.Append(IMSQL.SQLString(2));
            int felvetelID;
            int.TryParse(HSNYFelvetelIDTextBoxLabel.Text, out felvetelID);
            mySB.Append(" WHERE EF.HSNYFelvetelID = " + felvetelID);
            DataTable DTdataTable = new DataTable();
            DTdataTable = DataBaseFuncClass.RetriveWholeTable(mySB.ToString(), con);
            if (DTdataTable.Rows.Count == 1)
            {
                IratmintaNyomtatas = true;
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, DTdataTable);
            }
        }

        /// <summary>
        /// Jogcim "1" shows tabs 2 and 3, and "2" shows only tab 2. Any other value leaves tab
        /// visibility as it was.
        /// </summary>
        private void HSNYJogcimDDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (HSNYJogcimDDDB.SelectedValue)
            {
                case "1":
                    Set_TabPanel_Display(TPoldal3, true);
                    Set_TabPanel_Display(TPoldal2, true);
                    break;
                case "2":
                    Set_TabPanel_Display(TPoldal3, false);
                    Set_TabPanel_Display(TPoldal2, true);
                    break;
            }
        }

        /// <summary>
        /// Duration "2" asks only for a start date; every other value requires both dates.
        /// </summary>
        private void DDDBEllatasIdotartama_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DDDBEllatasIdotartama.SelectedValue == "2")
            {
                SetJogosultsagVegeControls(false);
            }
            else
            {
                SetJogosultsagVegeControls(true);
            }
        }

        /// <summary>
        /// The fee is made optional while the AlapAdatok group is validated, so the still-empty fee
        /// cannot fail the check that guards its own calculation. It is required again once the
        /// group passes.
        /// </summary>
        protected void DijSzamolasButton_Click(object sender, EventArgs e)
        {
            SzemTerDijTextBoxLabel.Required = false;
            HSNyElErrorMsgController.Set_Show_Errors(KoltsegSzamoloPanel, true);
            Page.Validate("AlapAdatok");
            if (Page.IsValid)
            {
                SzemTerDijTextBoxLabel.Required = true;
                ClsCalcTeritesiDij Ctd = new ClsCalcTeritesiDij(Convert.ToDecimal(IncomeTextBoxLabel.Text), Convert.ToInt32(UgyfelIDTextBoxLabel.Text), con);
                if (Ctd.Error_Code == 0)
                {
                    SzemTerDijTextBoxLabel.Text = Ctd.SzemTerDij.ToString();
                }
                else
                {
                    SzemTerDijTextBoxLabel.Text = "0";
                    string Hibaok = "";
                    // Codes 1 to 3 map to names for the message; any other code leaves the name
                    // empty, giving "()". A failure sets the fee to "0".
                    switch (Ctd.Error_Code)
                    {
                        case 1:
                            Hibaok = "HSNYTerDijSzamMod";
                            break;
                        case 2:
                            Hibaok = "EtkezDijSavok";
                            break;
                        case 3:
                            Hibaok = "Eseti díjmeghatározás";
                            break;
                    }
                    MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + Hibaok + ")");
                }
                // The appeal fee follows the newly computed fee.
                TBLFellebbSzemTerDij.Text = SzemTerDijTextBoxLabel.Text;
            }
        }

        /// <summary>
        /// Loads the fee history for the record and binds it. LblDijValt is shown only when the
        /// history has rows.
        /// </summary>
        private void Load_SzemTerDij(int muti)
        {
            myHSNYSzemTerDij = new ClsHSNYSzemTerDij(muti, con, true);
            GridViewHSNYSzemTerDij.DataSource = myHSNYSzemTerDij.DTdataTable;
            GridViewHSNYSzemTerDij.DataBind();
            LblDijValt.Visible = myHSNYSzemTerDij.DTdataTable.Rows.Count > 0;
        }

        /// <summary>
        /// Need "4" in the Felulvizsg popup shows CBDBTIEHVar and CheckBoxDBH2.
        /// </summary>
        private void DDDBFVGondozasiSzuk_SelectedIndexChanged(object sender, EventArgs e)
        {
            CBDBTIEHVar.Visible = CheckBoxDBH2.Visible =
                DDDBFVGondozasiSzuk.SelectedValue == "4";
        }

        /// <summary>
        /// The free flag is copied to the main form's IngyenHSNYCheckBoxDB at once, before any
        /// save. Free service hides the fee, the income button, the full-payment box and the income
        /// component, and unchecks full payment.
        /// </summary>
        private void IngyenHSNYFelCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            IngyenHSNYCheckBoxDB.Checked = IngyenHSNYFelCheckBoxDB.Checked;
            if (IngyenHSNYFelCheckBoxDB.Checked)
            {
                SzemTerDijAktTextBoxLabel.Visible = LB02.Visible = AktJovButton.Visible = LB03.Visible = AktJovButton.Enabled =
                CBDBFelFulltFizet.Visible = false;
                CBDBFelFulltFizet.Checked = RendHavJovEllatasFelulvizsg.Visible = false;
            }
            else
            {
                SzemTerDijAktTextBoxLabel.Visible = LB02.Visible = AktJovButton.Visible = LB03.Visible = AktJovButton.Enabled =
                CBDBFelFulltFizet.Visible = true;
                RendHavJovEllatasFelulvizsg.Visible = true;
            }
        }

        /// <summary>
        /// Full payment hides the free option and unchecks it, so at most one of the two can be
        /// set.
        /// </summary>
        private void CBDBFelFulltFizet_CheckedChanged(object sender, EventArgs e)
        {
            if (CBDBFelFulltFizet.Checked)
            {
                LB01.Visible = IngyenHSNYFelCheckBoxDB.Visible = false;
                IngyenHSNYFelCheckBoxDB.Checked = false;
            }
            else
            {
                IngyenHSNYFelCheckBoxDB.Visible = true;
                LB01.Visible = true;
            }
        }

        /// <summary>
        /// The new-need dropdown is shown and required only while CBDBValtGondSzuks is checked.
        /// </summary>
        private void CBDBValtGondSzuks_CheckedChanged(object sender, EventArgs e)
        {
            DDDBFVGondozasiSzuk.Visible = DDDBFVGondozasiSzuk.Required =
                CBDBValtGondSzuks.Checked;
        }

        /// <summary>
        /// With rontott rows shown, the grid binds RontottDataTable, hides column index 1 and
        /// disables New; FelulvizsgGridView_SelectedIndexChanged also returns early in this mode,
        /// so these rows cannot be opened.
        /// </summary>
        private void ShowRontFvCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowRontFvCheckBoxDB.Checked)
            {
                FelulvizsgGridView.Columns[1].Visible = false;
                NewFelulvizsgButton.Enabled = false;
                FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.RontottDataTable;
                FelulvizsgGridView.DataBind();
            }
            else
            {
                FelulvizsgGridView.Columns[1].Visible = true;
                NewFelulvizsgButton.Enabled = true;
                FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.DTdataTable;
                FelulvizsgGridView.DataBind();
            }
        }

        /// <summary>
        /// A fee-change date is shown and required only when the fee changes, and
        /// FelulvSaveButton_Click relies on that date.
        /// </summary>
        private void CBDBFelulvValtSzemTerDij_CheckedChanged(object sender, EventArgs e)
        {
            PanelFelulvDijValt.Visible =
            IDSzemTerDijDatum.Required = CBDBFelulvValtSzemTerDij.Checked;
        }

        /// <summary>
        /// Called with ujHSNYFelulvizsgalat, so new rows are editable and existing rows are
        /// read-only. FvRontottCheckBoxDB is not in the list, which matches save_Felulvizsgalat: an
        /// existing row can change only its Rontott flag.
        /// </summary>
        private void Felulvizsg_Javit(bool javite)
        {
            // Payer dates are required only while a payer is set.
            FVFizInputDateRange.Required = MasFizetDijatFelCheckBoxDB.Checked;
            SzemTerDijAktTextBoxLabel.ReadOnly = EredmenyTextBoxLabel.ReadOnly
                = !javite;
            FVFizInputDateRange.ReadOnly = !javite;
            FVDatumInputDate.ReadOnly = !javite;
            VegeztePopupButtons.Enabled = EllenorPopupButtons.Enabled =
                FelvizsgTipDDDB.Enabled = AktJovButton.Enabled =
                DDDBFVGondozasiSzuk.Enabled = CBDBValtGondSzuks.Enabled = CBDBTIEHVar.Enabled =
                RendHavJovEllatasFelulvizsg.Enabled = MasFizetDijatFelCheckBoxDB.Enabled =
                MasFizetFelPopupButtons.Enabled = IngyenHSNYFelCheckBoxDB.Enabled =
                CBDBFelFulltFizet.Enabled = IDSzemTerDijDatum.Enabled = CBDBFelulvValtSzemTerDij.Enabled =
                DDDBFelvizsOka.Enabled = IDMegallModKelte.Enabled = AktJovButton.Enabled = javite;
        }

        /// <summary>
        /// Finds the row by the selected DataKey through Rows.Find, which needs the table's primary
        /// key, fills the popup and runs the visibility handlers with null. Storing the pointer in
        /// Session keeps the popup open on later postbacks.
        /// </summary>
        private void FelulvizsgGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ShowRontFvCheckBoxDB.Checked)
            {
                return;
            }
            HSNYFelulvizsgalatMutato =
                Convert.ToInt32(FelulvizsgGridView.SelectedDataKey.Value.ToString());
            save_session(popups.Felulvizsg);
            bind_Felulvizsgalat(HSNYFelulvizsgalat.DTdataTable.Rows.Find(HSNYFelulvizsgalatMutato));
            IngyenHSNYFelCheckBoxDB_CheckedChanged(null, null);
            CBDBFelFulltFizet_CheckedChanged(null, null);
            Felulvizsg_Javit(ujHSNYFelulvizsgalat);
            FelulvizsgPopup.Show();
        }

        /// <summary>
        /// Clears the chosen payer and its contact fields.
        /// </summary>
        private void MasFizetDeleteButton_Click(object sender, EventArgs e)
        {
            MasFizetFelPopupButtons.reset();
            FizEMailTextBoxLabel.Text = "";
            FizTelTextBoxLabel.Text = "";
            FizCimeTextBoxLabel.Text = "";
        }

        /// <summary>
        /// A payer makes its panel visible and its fields required; unchecking clears them. A
        /// client whose birth date plus 18 years is later than now needs only a payer start date.
        /// For example, a 10-year-old reaches 18 in 8 years, so only RequiredFrom is set.
        /// </summary>
        private void MasFizetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            MasFizetFelPanel.Visible = MasFizetFelPopupButtons.Required =
                FVFizInputDateRange.Required = MasFizetDijatFelCheckBoxDB.Checked;
            if (MasFizetDijatFelCheckBoxDB.Checked == false)
            {
                MasFizetFelPopupButtons.reset();
                FizTelTextBoxLabel.Text = "";
                FizEMailTextBoxLabel.Text = "";
                FizCimeTextBoxLabel.Text = "";
            }
            else
            {
                if (SzulIdoInputDate.VanDatum)
                    if (SzulIdoInputDate.GetDateTime.AddYears(18) > DateTime.Now)
                    {
                        FVFizInputDateRange.RequiredFrom = true;
                    }
                    else
                    {
                        FVFizInputDateRange.Required = true;
                    }
            }
        }

        /// <summary>
        /// Prepares a detached row with the next free HSNYFelulvizsgID and resets every popup
        /// field. When that index is above 1, the income component starts from the Income of the
        /// table's first row; otherwise it starts from the main form's income.
        /// </summary>
        protected void NewFelulvizsgButton_Click(object sender, EventArgs e)
        {
            ujHSNYFelulvizsgalat = true;
            System.Data.DataRow myrow;
            Fuggvenyek myFv = new Fuggvenyek();
            int mutat = myFv.Find_Next_Free_Index(HSNYFelulvizsgalat.DTdataTable,
                "HSNYFelulvizsgID");
            HSNYFelulvizsgalatEditRow = HSNYFelulvizsgalat.DTdataTable.NewRow();
            RendHavJovEllatasFelulvizsg.Reset();
            RendHavJovEllatasFelulvizsg.UgyfelID =
                        Convert.ToInt32(UgyfelIDTextBoxLabel.Text);
            if (mutat > 1)
            {
                myrow = HSNYFelulvizsgalat.DTdataTable.Rows[0];
                RendHavJovEllatasFelulvizsg.decIncome =
                            Convert.ToDecimal(myrow["Income"]);
                SzemTerDijAktTextBoxLabel.Text = myrow["SzemTerDij"].ToString();
            }
            else
            {
                RendHavJovEllatasFelulvizsg.decIncome =
                    Convert.ToDecimal(IncomeTextBoxLabel.Text);
                SzemTerDijAktTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text;
            }
            // The income component keeps its own Session state, so its seeded values are saved
            // before the popup opens.
            RendHavJovEllatasFelulvizsg.save_session();
            HSNYFelulvizsgalatEditRow["HSNYFelulvizsgID"] = mutat;
            HSNYFelulvizsgIDTextBoxLabel.Text = mutat.ToString();
            HSNYFelulvizsgalatMutato = mutat;
            FVDatumInputDate.Text = "";
            FelvizsgTipDDDB.Reset();
            DDDBFelvizsOka.Reset();
            FVFizInputDateRange.TolText = FVFizInputDateRange.IgText =
                IDSzemTerDijDatum.Text = IDMegallModKelte.Text = "";
            MasFizetDijatFelCheckBoxDB.Checked = CBDBTIEHVar.Checked =
                CBDBFelulvValtSzemTerDij.Checked = IngyenHSNYFelCheckBoxDB.Checked =
                CBDBFelFulltFizet.Checked = FvRontottCheckBoxDB.Checked = false;
            EredmenyTextBoxLabel.Text = FizEMailTextBoxLabel.Text =
                FizTelTextBoxLabel.Text = FizCimeTextBoxLabel.Text = "";
            SzemTerDijAktTextBoxLabel.Text = "0";
            MasFizetFelPanel.Visible = MasFizetFelPopupButtons.Required = FVFizInputDateRange.Required = false;
            MasFizetFelPopupButtons.reset();
            VegeztePopupButtons.reset();
            EllenorPopupButtons.reset();
            MasFizetFelPopupButtons.reset();
            DDDBFVGondozasiSzuk.Reset();
            DDDBFVGondozasiSzuk.Visible = DDDBFVGondozasiSzuk.Required = CBDBValtGondSzuks.Checked = false;
            CBDBValtGondSzuks_CheckedChanged(null, null);
            // Stores the new flag, edit row and pointer, so Page_Load reopens the popup in
            // editable mode on the postbacks that follow.
            save_session(popups.Felulvizsg);
            CBDBFelulvValtSzemTerDij_CheckedChanged(null, null);
            Felulvizsg_Javit(ujHSNYFelulvizsgalat);
            IngyenHSNYFelCheckBoxDB_CheckedChanged(null, null);
            CBDBFelFulltFizet_CheckedChanged(null, null);
            FelulvizsgPopup.Show();
        }

        /// <summary>
        /// Clearing the pointer lets the detached new row go and stops Page_Load from reopening the
        /// popup.
        /// </summary>
        private void FelulvCancelButton_Click(object sender, EventArgs e)
        {
            ujHSNYFelulvizsgalat = false;
            HSNYFelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            FelulvizsgPopup.Hide();
        }

        /// <summary>
        /// Page_Load has already reshown the popup because the pointer is above -1, so returning on
        /// failed validation leaves it open with its error messages.
        /// </summary>
        private void FelulvSaveButton_Click(object sender, EventArgs e)
        {
            HSNyElErrorMsgController.Set_Show_Errors(HSNYFelulvizsgReszlPanel, true);
            this.Page.Validate("FelulvAdatok");
            if (!this.Page.IsValid)
            {
                var validators = Validators.Cast<IValidator>().Where(v => !v.IsValid).ToList();

                string x = "";
                foreach (BaseValidator bv in validators)
                {
                    x += bv.ClientID + ":" + bv.ErrorMessage + ";";
                }
                return;
            }
            // An existing row takes only its Rontott flag. A new row is filled, added to the table
            // and, when the fee changes, also appended to the fee history under the main record's
            // EditID.
            if (!ujHSNYFelulvizsgalat)
            {
                save_Felulvizsgalat(HSNYFelulvizsgalat.DTdataTable.Rows.Find(HSNYFelulvizsgalatMutato), false);
            }
            else
            {
                //Átégetjük ezt is a HSNYEllatasIFC teljes pagében LAyouttára
                save_Felulvizsgalat(HSNYFelulvizsgalatEditRow);
                HSNYFelulvizsgalat.DTdataTable.Rows.Add(HSNYFelulvizsgalatEditRow);
                // The date cast holds because IDSzemTerDijDatum is required whenever
                // ValtSzemTerDij is checked.
                if ((bool)HSNYFelulvizsgalatEditRow["ValtSzemTerDij"] == true)
                {
                    myHSNYSzemTerDij.Insert_New_Row(HSNYEllatasIFC.myAdatok.EditID,
                        (DateTime)HSNYFelulvizsgalatEditRow["SzemTerDijDatum"],
                    (decimal)HSNYFelulvizsgalatEditRow["SzemTerDij"],
                    (bool)HSNYFelulvizsgalatEditRow["IngyenHSNY"],
                    (bool)HSNYFelulvizsgalatEditRow["FulltFizet"]);
                }
            }
            // Clearing the flag and pointer after rebinding closes the popup for good.
            FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.DTdataTable;
            FelulvizsgGridView.DataBind();
            ujHSNYFelulvizsgalat = false;
            HSNYFelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            FelulvizsgPopup.Hide();
        }

        /// <summary>
        /// Only rows already in the table are marked with Delete; Update removes them from the
        /// database later. A new detached row is simply dropped.
        /// </summary>
        private void FelulvDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujHSNYFelulvizsgalat)
            {
                HSNYFelulvizsgalat.DTdataTable.Rows.Find(HSNYFelulvizsgalatMutato).Delete();
                FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.DTdataTable;
                FelulvizsgGridView.DataBind();
            }
            ujHSNYFelulvizsgalat = false;
            HSNYFelulvizsgalatMutato = -1;
            FelulvizsgPopup.Hide();
        }

        /// <summary>
        /// Copies the component's income and the full-payment flag to the main form, then works out
        /// the popup fee: FixDij for full payment, otherwise ClsCalcTeritesiDij on the component's
        /// income. On failure the fee is "0" and an error names the cause.
        /// </summary>
        protected void AktJovButton_Click(object sender, EventArgs e)
        {
            IncomeTextBoxLabel.Text = RendHavJovEllatasFelulvizsg.strIncome;
            CBDBFulltFizet.Checked = CBDBFelFulltFizet.Checked;
            if (CBDBFelFulltFizet.Checked)
            {
                ClsHSNYTerDijSzamMod bbb = new ClsHSNYTerDijSzamMod(con,false);
                SzemTerDijAktTextBoxLabel.Text = bbb.FixDij.ToString();
                return;
            }
            ClsCalcTeritesiDij Ctd = new ClsCalcTeritesiDij(RendHavJovEllatasFelulvizsg.decIncome,
                Convert.ToInt32(UgyfelIDTextBoxLabel.Text), con);
            if (Ctd.Error_Code == 0)
            {
                SzemTerDijAktTextBoxLabel.Text = Ctd.SzemTerDij.ToString();
            }
            else
            {
                SzemTerDijAktTextBoxLabel.Text = "0";
                string Hibaok = "";
                switch (Ctd.Error_Code)
                {
                    case 1:
                        Hibaok = "HSNYTerDijSzamMod";
                        break;
                    case 2:
                        Hibaok = "HSNYDijSavok";
                        break;
                    case 3:
                        Hibaok = "HSNYDijSavok";
                        break;
                    case 4:
                        Hibaok = "Ismeretlen";
                        break;
                }
                MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + Hibaok + ")");
            }
        }

        /// <summary>
        /// Rontott is always written. For an existing row (ujsor false) it is the only change. For
        /// a new row every popup field is copied, and unless the row is rontott its values also
        /// update the Akt hidden fields on the main form.
        /// </summary>
        private void save_Felulvizsgalat(DataRow ParamRow, bool ujsor = true)
        {
            ParamRow["Rontott"] = FvRontottCheckBoxDB.Checked;
            if (!ujsor) return;
            // Text values are assigned to the columns, and the DataRow converts them to each
            // column's type.
            ParamRow["HSNYFelulvizsgID"] = HSNYFelulvizsgIDTextBoxLabel.Text;
            ParamRow["HSNYFelvetelID"] = HSNYFelvetelIDTextBoxLabel.Text;
            FVDatumInputDate.FillDataRow(ref ParamRow, "Datum");
            ParamRow["VegezteDolgozoID"] = VegeztePopupButtons.IDErtek.Text;
            ParamRow["VegezteDolgozoNev"] = VegeztePopupButtons.Text;
            ParamRow["EllenorDolgozoID"] = EllenorPopupButtons.IDErtek.Text;
            ParamRow["EllenorDolgozoNev"] = EllenorPopupButtons.Text;
            ParamRow["Income"] = RendHavJovEllatasFelulvizsg.decIncome;
            if (!FvRontottCheckBoxDB.Checked)
            {
                AktIncomeTextBoxLabel.Text = RendHavJovEllatasFelulvizsg.strIncome;
                // For example, with the fee change checked and 1500 in the popup, AktSzemTerDij
                // becomes "1500" and the row's SzemTerDij is 1500. Unchecked, the row stores 0 and
                // the current fee is left unchanged.
                if (CBDBFelulvValtSzemTerDij.Checked)
                {
                    AktSzemTerDijTextBoxLabel.Text = SzemTerDijAktTextBoxLabel.Text;
                    AktIngyenHSNYCheckBoxDB.Checked = IngyenHSNYFelCheckBoxDB.Checked;
                    AktCBDBFulltFizet.Checked = CBDBFelFulltFizet.Checked;
                }
                if (MasFizetDijatFelCheckBoxDB.Checked)
                {
                    AktMasFizetDijatCheckBoxDB.Checked = true;
                    AktMasFizetDijatIDTextBoxLabel.Text = MasFizetFelPopupButtons.IDErtek.Text;
                }
                if (CBDBValtGondSzuks.Checked)
                {
                    TBLAktGondozasiSzuks.Text = DDDBFVGondozasiSzuk.SelectedValue;
                    CBDBAktVarBentlak.Checked = CBDBTIEHVar.Checked;
                }
            }
            ParamRow["ValtSzemTerDij"] = CBDBFelulvValtSzemTerDij.Checked;
            if (CBDBFelulvValtSzemTerDij.Checked)
            {
                ParamRow["SzemTerDij"] = SzemTerDijAktTextBoxLabel.Text;
            }
            else
            {
                ParamRow["SzemTerDij"] = 0;
            }
            IDSzemTerDijDatum.FillDataRow(ref ParamRow, "SzemTerDijDatum");
            ParamRow["IngyenHSNY"] = IngyenHSNYFelCheckBoxDB.Checked;
            ParamRow["FulltFizet"] = CBDBFelFulltFizet.Checked;
            ParamRow["MasFizetDijat"] = MasFizetDijatFelCheckBoxDB.Checked;
            ParamRow["MasFizetDijatID"] = MasFizetFelPopupButtons.IDErtek.Text;
            ParamRow["MasFizetNev"] = MasFizetFelPopupButtons.Text;
            ParamRow["FelvizsgTip"] = FelvizsgTipDDDB.SelectedValue;
            ParamRow["FelvizsgTipNev"] = FelvizsgTipDDDB.SelectedItem.Text;
            ParamRow["FelvizsOka"] = DDDBFelvizsOka.SelectedValue;
            ParamRow["Eredmeny"] = EredmenyTextBoxLabel.GetTextBox.Text.Trim();
            FVFizInputDateRange.FillDataRowTol(ref ParamRow, "FizetoKezd");
            FVFizInputDateRange.FillDataRowIg(ref ParamRow, "FizetoVege");
            ParamRow["GondozasiSzuks"] = DDDBFVGondozasiSzuk.SelectedValue;
            ParamRow["GondozasiSzuksNev"] = DDDBFVGondozasiSzuk.SelectedText;
            ParamRow["ValtGondSzuks"] = CBDBValtGondSzuks.Checked;
            ParamRow["TIEHVar"] = CBDBTIEHVar.Checked;
        }

        /// <summary>
        /// Fills the popup from a stored row. Optional key and dropdown columns are checked for
        /// DBNull before use, while the bool columns are cast directly and must hold values. The
        /// trailing handler calls set visibility for the restored flags.
        /// </summary>
        private void bind_Felulvizsgalat(DataRow ParamRow)
        {
            HSNYFelulvizsgIDTextBoxLabel.Text = ParamRow["HSNYFelulvizsgID"].ToString();
            HSNYFelvetelIDTextBoxLabel.Text = ParamRow["HSNYFelvetelID"].ToString();
            FVDatumInputDate.FromDateField(ParamRow);
            if (!DBNull.Value.Equals(ParamRow["VegezteDolgozoID"]))
            {
                VegeztePopupButtons.IDErtek.Text = ParamRow["VegezteDolgozoID"].ToString();
                VegeztePopupButtons.Text = ParamRow["VegezteDolgozoNev"].ToString();
            }
            if (!DBNull.Value.Equals(ParamRow["EllenorDolgozoID"]))
            {
                EllenorPopupButtons.IDErtek.Text = ParamRow["EllenorDolgozoID"].ToString();
                EllenorPopupButtons.Text = ParamRow["EllenorDolgozoNev"].ToString();
            }
            RendHavJovEllatasFelulvizsg.decIncome = Convert.ToDecimal(ParamRow["Income"]);

            SzemTerDijAktTextBoxLabel.Text = ParamRow["SzemTerDij"].ToString();
            if (!DBNull.Value.Equals(ParamRow["FelvizsgTip"]))
            {
                FelvizsgTipDDDB.SelectedValue = ParamRow["FelvizsgTip"].ToString();
            }
            EredmenyTextBoxLabel.Text = ParamRow["Eredmeny"].ToString();
            if (!DBNull.Value.Equals(ParamRow["FelvizsOka"]))
            {
                DDDBFelvizsOka.SelectedValue = ParamRow["FelvizsOka"].ToString();
            }
            CBDBFelulvValtSzemTerDij.Checked = (bool)ParamRow["ValtSzemTerDij"];
            IDSzemTerDijDatum.FromDataRow(ParamRow, "SzemTerDijDatum");

            IngyenHSNYFelCheckBoxDB.Checked = (bool)ParamRow["IngyenHSNY"];
            CBDBFelFulltFizet.Checked = (bool)ParamRow["FulltFizet"];
            MasFizetDijatFelCheckBoxDB.Checked = (bool)ParamRow["MasFizetDijat"];
            MasFizetFelPopupButtons.IDErtek.Text = ParamRow["MasFizetDijatID"].ToString();
            MasFizetFelPopupButtons.Text = ParamRow["MasFizetNev"].ToString();
            FizTelTextBoxLabel.Text = ParamRow["FizetoTel"].ToString();
            FizEMailTextBoxLabel.Text = ParamRow["FizetoEMail"].ToString();
            FizCimeTextBoxLabel.Text = ParamRow["FizetoCime"].ToString();
            FVFizInputDateRange.FromDataRowTol(ParamRow, "FizetoKezd");
            FVFizInputDateRange.FromDataRowIg(ParamRow, "FizetoVege");
            FvRontottCheckBoxDB.Checked = (bool)ParamRow["Rontott"];
            if (!DBNull.Value.Equals(ParamRow["GondozasiSzuks"]))
            {
                DDDBFVGondozasiSzuk.SelectedValue = ParamRow["GondozasiSzuks"].ToString();
            }
            CBDBValtGondSzuks.Checked = (bool)ParamRow["ValtGondSzuks"];
            CBDBValtGondSzuks_CheckedChanged(null, null);
            CBDBFelulvValtSzemTerDij_CheckedChanged(null, null);
            CBDBTIEHVar.Checked = (bool)ParamRow["TIEHVar"];
            DDDBFVGondozasiSzuk_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Creates the helper for the given record key and binds its table to the grid.
        /// </summary>
        private void load_Felulvizsgalatok(int muti)
        {
            HSNYFelulvizsgalat = new ClsHSNYEllatasFelulvizsgalat(muti, con);
            FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.DTdataTable;
            FelulvizsgGridView.DataBind();
        }

        /// <summary>
        /// true requires and shows both eligibility dates. false shows only the start, requires it,
        /// and clears any end date.
        /// </summary>
        private void SetJogosultsagVegeControls(bool _value)
        {
            if (_value)
            {
                JogosultsagInputDateRange.Required = true;
                JogosultsagInputDateRange.ShowOne = false;
            }
            else
            {
                JogosultsagInputDateRange.RequiredOne = true;
                JogosultsagInputDateRange.ShowOne = true;
                JogosultsagInputDateRange.IgText = "";
            }
        }

        /// <summary>
        /// For grids that route RowDataBound here, a data row is coloured orange when any checked
        /// CheckBoxField in it is bound to "Rontott" or "rontott". cell.Controls[0] is the CheckBox
        /// that a CheckBoxField renders.
        /// </summary>
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell cell in e.Row.Cells)
                {
                    if (cell.ContainingField is CheckBoxField &&
                        ((CheckBox)cell.Controls[0]).Checked)
                    {
                        string apu = ((CheckBoxField)cell.ContainingField).DataField;
                        if (apu.Equals("Rontott") || apu.Equals("rontott"))
                        {
                            e.Row.BackColor = System.Drawing.Color.Orange;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the Felulvizsgalat grid: rontott Panasz rows are listed read-only, with
        /// column index 1 hidden and New disabled.
        /// </summary>
        private void CBDBShowRontPanasz_CheckedChanged(object sender, EventArgs e)
        {
            if (CBDBShowRontPanasz.Checked)
            {
                HSNYPanaszGridView.Columns[1].Visible = false;
                HSNYPanaszButton.Enabled = false;
                HSNYPanaszGridView.DataSource = Panaszka.RontottDataTable;
                HSNYPanaszGridView.DataBind();
            }
            else
            {
                HSNYPanaszGridView.Columns[1].Visible = true;
                HSNYPanaszButton.Enabled = true;
                HSNYPanaszGridView.DataSource = Panaszka.DTdataTable;
                HSNYPanaszGridView.DataBind();
            }
        }

        /// <summary>
        /// The next free index becomes both the new row's key and PanaszMutato, so Page_Load
        /// reopens the popup. Page_Unload stores the state, and PanEtkFelvetelID starts at "0".
        /// </summary>
        protected void HSNYPanaszButton_Click(object sender, EventArgs e)
        {
            ujPanasz = true;
            Fuggvenyek myFv = new Fuggvenyek();
            PanaszkaEditRow = Panaszka.DTdataTable.NewRow();
            PanaszkaEditRow["HSNYPanaszID"] =
                PanaszMutato = myFv.Find_Next_Free_Index(Panaszka.DTdataTable,
                "HSNYPanaszID");
            UgyfelPopupButtons.reset();
            PanDatumInputDate.Text = "";
            PanaszTargyaTextBoxLabel.Text = "";
            PanaszSzovegeTextBoxLabel.Text = "";
            EredmenyeTextBoxLabel.Text = "";
            JogKepviNevTextBoxLabel1.Text = "";
            JogKepvTelTextBoxLabel.Text = "";
            JogKepvEmailTextBoxLabel.Text = "";
            JogKepvCimeTextBoxLabel.Text = "";
            lezarvaCheckBoxDB.Checked = false;
            HSNYPanaszIDTextBoxLabel.Text = PanaszkaEditRow["HSNYPanaszID"].ToString();
            PanEtkFelvetelIDTextBoxLabel.Text = "0";
            PanaszPopup.Show();
        }

        /// <summary>
        /// Opens an existing Panasz; rows are located by primary key with Rows.Find.
        /// </summary>
        private void HSNYPanaszGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CBDBShowRontPanasz.Checked)
            {
                return;
            }
            PanaszMutato = Convert.ToInt32(HSNYPanaszGridView.SelectedDataKey.Value.ToString());
            load_Panasz(Panaszka.DTdataTable.Rows.Find(PanaszMutato));
            PanaszPopup.Show();
        }

        /// <summary>
        /// Existing rows are marked with Delete and removed by Update in SaveButton_Click; a new
        /// detached row is discarded.
        /// </summary>
        private void HSNYPanaszDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujPanasz)
            {
                Panaszka.DTdataTable.Rows.Find(PanaszMutato).Delete();
                HSNYPanaszGridView.DataSource = Panaszka.DTdataTable;
                HSNYPanaszGridView.DataBind();
            }
            ujPanasz = false;
            PanaszMutato = -1;
            PanaszPopup.Hide();
        }

        private void HSNYPanaszCancelButton_Click(object sender, EventArgs e)
        {
            ujPanasz = false;
            PanaszMutato = -1;
            PanaszPopup.Hide();
        }

        /// <summary>
        /// Validates the PanaszAdatok group; a failure returns with the popup still reopened by
        /// Page_Load. New rows are added after being filled, and existing ones are updated in
        /// place.
        /// </summary>
        private void HSNYPanaszSaveButton_Click(object sender, EventArgs e)
        {
            HSNyElErrorMsgController.Set_Show_Errors(HSNYPanaszReszlPanel, true);
            this.Page.Validate("PanaszAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }
            if (!ujPanasz)
            {
                save_Panasz(Panaszka.DTdataTable.Rows.Find(PanaszMutato));
            }
            else
            {
                save_Panasz(PanaszkaEditRow);
                Panaszka.DTdataTable.Rows.Add(PanaszkaEditRow);
            }
            HSNYPanaszGridView.DataSource = Panaszka.DTdataTable;
            HSNYPanaszGridView.DataBind();
            ujPanasz = false;
            PanaszMutato = -1;
            PanaszPopup.Hide();
        }

        /// <summary>
        /// Copies the popup into the row. The legal representative fields are read through
        /// GetTextBox.Text.
        /// </summary>
        private void save_Panasz(DataRow ParamRow)
        {
            ParamRow["PanaszkodoID"] = UgyfelPopupButtons.IDErtek.Text;
            ParamRow["UgyfelNev"] = UgyfelPopupButtons.Text;
            PanDatumInputDate.FillDataRow(ref ParamRow, "Datum");
            ParamRow["PanaszTargya"] = PanaszTargyaTextBoxLabel.Text;
            ParamRow["PanaszSzovege"] = PanaszSzovegeTextBoxLabel.Text;
            ParamRow["Eredmenye"] = EredmenyeTextBoxLabel.Text;
            ParamRow["lezarva"] = lezarvaCheckBoxDB.Checked;
            ParamRow["JogKepvNeve"] = JogKepviNevTextBoxLabel1.GetTextBox.Text;
            ParamRow["JogKepvTel"] = JogKepvTelTextBoxLabel.GetTextBox.Text;
            ParamRow["JogKepvEmail"] = JogKepvEmailTextBoxLabel.GetTextBox.Text;
            ParamRow["JogKepvCime"] = JogKepvCimeTextBoxLabel.GetTextBox.Text;
            ParamRow["Rontott"] = CBDBPanaszRont.Checked;
        }

        /// <summary>
        /// Reverse of save_Panasz; lezarva and Rontott are cast directly and must not be DBNull.
        /// </summary>
        private void load_Panasz(DataRow ParamRow)
        {
            UgyfelPopupButtons.IDErtek.Text = ParamRow["PanaszkodoID"].ToString();
            UgyfelPopupButtons.Text = ParamRow["UgyfelNev"].ToString();
            PanDatumInputDate.FromDataRow(ParamRow, "Datum");
            PanaszTargyaTextBoxLabel.Text = ParamRow["PanaszTargya"].ToString();
            PanaszSzovegeTextBoxLabel.Text = ParamRow["PanaszSzovege"].ToString();
            EredmenyeTextBoxLabel.Text = ParamRow["Eredmenye"].ToString();
            lezarvaCheckBoxDB.Checked = (bool)ParamRow["lezarva"];
            JogKepviNevTextBoxLabel1.Text = ParamRow["JogKepvNeve"].ToString();
            JogKepvTelTextBoxLabel.Text = ParamRow["JogKepvTel"].ToString();
            JogKepvEmailTextBoxLabel.Text = ParamRow["JogKepvEmail"].ToString();
            JogKepvCimeTextBoxLabel.Text = ParamRow["JogKepvCime"].ToString();
            CBDBPanaszRont.Checked = (bool)ParamRow["Rontott"];
        }

        private void load_Panaszok(int muti)
        {
            Panaszka = new ClsHSNYPanaszClass(muti, con);
            HSNYPanaszGridView.DataSource = Panaszka.DTdataTable;
            HSNYPanaszGridView.DataBind();
        }

        /// <summary>
        /// The export title is the selected title plus the client name, with TAJ appended when it
        /// is shown. ClsPrintTevNap writes the export through Response.
        /// </summary>
        private void ExcelTevNapButton_Click(object sender, EventArgs e)
        {
            String Neve = DDDBTitulus.SelectedText + " " + UgyfelNevTextBoxLabel.Text;
            if (TAJSzamTextBoxLabel.Visible)
            {
                Neve += " TAJ száma:" + TAJSzamTextBoxLabel.Text;
            }
            new ClsPrintTevNap(myClsHSNYTevNap.DTdataTable, Neve, Response);
        }

        /// <summary>
        /// An entry with Feladva set is refused and its pointer reset. Otherwise the activity list
        /// is rebuilt for the entry's form by DDDBSzolForm_SelectedIndexChanged, which also clears
        /// the selection, and only then is the stored selection applied. Reversing that order would
        /// lose it.
        /// </summary>
        private void HSNYTevNapGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            TevNapMutato = Convert.ToInt32(HSNYTevNapGridView.SelectedDataKey.Value.ToString());
            save_session(popups.TevekenysegNaplo);
            ujTevNap = false;
            DataRow SorMost = myClsHSNYTevNap.DTdataTable.Rows.Find(TevNapMutato);
            if ((bool)SorMost["Feladva"])
            {
                TevNapMutato = -1;
                save_session(popups.TevekenysegNaplo);
                MyMasterPage.SetPopupErrorMessage("Ez már fel van adva, nem javítható!");
            }
            else
            {
                bind_TevNap(SorMost);
                bool Szoc = (bool)SorMost["SzocSeg"];
                myClsHSNYTevNap.Load_Tev(TevNapMutato, Szoc);
                DDDBSzolForm_SelectedIndexChanged(null, null);
                DLBTevekenys.SetSelected(myClsHSNYTevNap.DTTevData);
                bool Feladva = (bool)SorMost["Feladva"];
                TevNap_Javit(Feladva == false);
                TevNaploPopup.Show();
            }
        }

        /// <summary>
        /// With no month chosen the previous table stays in place.
        /// </summary>
        private void load_TevNap(int muti)
        {
            if (SMAktHo.VanDatum)
            {
                myClsHSNYTevNap = new ClsHSNYTevNap(muti, SMAktHo.GetDateTime, con);
                HSNYTevNapGridView.DataSource = myClsHSNYTevNap.DTdataTable;
                HSNYTevNapGridView.DataBind();
            }
        }

        /// <summary>
        /// Enables the entry fields. An existing entry keeps its Sorszam, and both Sorszam buttons
        /// are disabled. For a new entry Sorszam is read-only and set only through BtnOldSor or
        /// BtnUjSor.
        /// </summary>
        private void TevNap_Javit(bool javite)
        {
            HSNYFelvetelIDTextBoxLabel.Enabled = UgyfelIDTextBoxLabel.Enabled
                = TBLSorszam.Enabled = IDdatumja.Enabled = WTPkezd.Enabled = WTPveg.Enabled
                = BtnOldSor.Enabled = BtnUjSor.Enabled = BtnCalculate.Enabled =
                DDDBSzolForm.Enabled = TBLutazido.Enabled = TBLidohossz.Enabled
                = javite;
            if (javite && !ujTevNap)
            {
                TBLSorszam.ReadOnly = BtnUjSor.Enabled = BtnOldSor.Enabled = false;
            }
            else
            {
                TBLSorszam.ReadOnly = true;
            }
        }

        /// <summary>
        /// Reloads the month's entries using the main record's EditID as the key.
        /// </summary>
        protected void BtnRefreshTN_Click(object sender, EventArgs e)
        {
            if (SMAktHo.VanDatum)
            {
                myClsHSNYTevNap = new ClsHSNYTevNap(HSNYEllatasIFC.myAdatok.EditID, SMAktHo.GetDateTime, con);
                HSNYTevNapGridView.DataSource = myClsHSNYTevNap.DTdataTable;
                HSNYTevNapGridView.DataBind();
            }
        }

        /// <summary>
        /// Opens a new TevNap entry for the date in IDpredatumja, after checking it falls within
        /// the service period: not after the termination date, not before the eligibility start,
        /// and, for duration "1", not after its end. Set_Sorszam then gives the highest Sorszam for
        /// that date, and 0 means the first entry.
        /// </summary>
        protected void HSNYTevNapButton_Click(object sender, EventArgs e)
        {
            Page.Validate("VGPreTevNap");
            if (!Page.IsValid)
            {
                return;
            }
            if (!IDpredatumja.VanDatum)
            {
                return;
            }
            DateTime muti = IDpredatumja.GetDateTime;
            if (CBDBMegszunt.Checked && IDMegsz_HatKelte.VanDatum && muti > IDMegsz_HatKelte.GetDateTime)
            {
                MyMasterPage.SetPopupErrorMessage("Ellátás időszakán kívül eső dátum!");
                return;
            }
            if (JogosultsagInputDateRange.VanDatumTol && muti < JogosultsagInputDateRange.GetDateTimeTol)
            {
                MyMasterPage.SetPopupErrorMessage("Ellátás időszakán kívül eső dátum!");
                return;
            }
            if (DDDBEllatasIdotartama.SelectedValue == "1" &&
                JogosultsagInputDateRange.VanDatumIg && muti > JogosultsagInputDateRange.GetDateTimeIg)
            {
                MyMasterPage.SetPopupErrorMessage("Ellátás időszakán kívül eső dátum!");
                return;
            }
            IDpredatumja.Text = "";
            DLBTevekenys.Reset();
            myClsHSNYTevNap.Set_Sorszam(Convert.ToInt32(HSNYFelvetelIDTextBoxLabel.Text), muti);
            TBLidohossz.Text = TBLutazido.Text = "0";
            ErrorPanel.CssClass = "HideControl";
            WTPkezd.reset();
            WTPveg.reset();
            DLBTevekenys.Erase_All_Items();
            DLBTevekenys.Enabled = false;
            // The service form starts from the jogcim value, and the handler call fills the
            // activity list to match.
            DDDBSzolForm.SelectedValue = HSNYJogcimDDDB.SelectedValue;
            DDDBSzolForm_SelectedIndexChanged(null, null);
            IDdatumja.Text = muti.ToShortDateString();
            // With no earlier entry Sorszam is "1" and the buttons are hidden. Otherwise the user
            // picks: if Sorszam is 3, BtnOldSor gives 3 and BtnUjSor gives 4.
            if (myClsHSNYTevNap.Sorszam == 0)
            {
                TBLSorszam.Text = "1";
                BtnOldSor.Visible = BtnUjSor.Visible = BtnUjSor.Enabled = BtnOldSor.Enabled = false;
            }
            else
            {
                TBLSorszam.Text = "";
                BtnOldSor.Visible = BtnUjSor.Visible = BtnUjSor.Enabled = BtnOldSor.Enabled = true;
            }
            ujTevNap = true;
            // 0 is above -1, so Page_Load keeps TevNaploPopup open while the new entry is edited.
            TevNapMutato = 0;
            TevNap_Javit(ujTevNap);
            TevNaploPopup.Show();
        }

        private void BtnOldSor_Click(object sender, EventArgs e)
        {
            TBLSorszam.Text = myClsHSNYTevNap.Sorszam.ToString();
        }

        private void BtnUjSor_Click(object sender, EventArgs e)
        {
            TBLSorszam.Text = (myClsHSNYTevNap.Sorszam + 1).ToString();
        }

        /// <summary>
        /// "0" leaves the list empty and disabled, "1" loads strSzemGond and "2" loads strSzocSeg.
        /// Reset at the end clears any selection in every case.
        /// </summary>
        private void DDDBSzolForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (DDDBSzolForm.SelectedValue)
            {
                case "0":
                    DLBTevekenys.Erase_All_Items();
                    DLBTevekenys.Enabled = false;
                    break;
                case "1":
                    DLBTevekenys.Erase_All_Items();
                    DLBTevekenys.Insert_New2_Items(Szoveg.strSzemGond);
                    DLBTevekenys.Update_Item_Lists();
                    DLBTevekenys.Enabled = true;
                    break;
                case "2":
                    DLBTevekenys.Erase_All_Items();
                    DLBTevekenys.Insert_New2_Items(Szoveg.strSzocSeg);
                    DLBTevekenys.Update_Item_Lists();
                    DLBTevekenys.Enabled = true;
                    break;
            }
            DLBTevekenys.Reset();
        }

        /// <summary>
        /// Duration in minutes is travel time plus the span between the two times; for 15 minutes
        /// of travel and 09:00 to 10:30 this gives 15 + 90 = 105. Any conversion failure leaves
        /// "0".
        /// </summary>
        private void BtnCalculate_Click(object sender, EventArgs e)
        {
            TBLidohossz.Text = "0";
            try
            {
                TBLidohossz.Text = (Convert.ToDecimal(TBLutazido.Text) +
                (decimal)(WTPveg.Idopont - WTPkezd.Idopont).TotalMinutes).ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Recomputes the duration first so the saved values agree. rafordido is the duration in
        /// hours: 105 minutes gives 1.75. Service form "0" leaves both SzocSeg and SzemGond false.
        /// </summary>
        private void save_TevNap(DataRow ParamRow)
        {
            BtnCalculate_Click(null, null);
            ParamRow["HSNYFelvID"] = HSNYFelvetelIDTextBoxLabel.Text;
            ParamRow["UgyfelID"] = UgyfelIDTextBoxLabel.Text;
            ParamRow["Sorszam"] = TBLSorszam.Text;
            IDdatumja.FillDataRow(ref ParamRow, "Datum");
            ParamRow["SzocSeg"] = (DDDBSzolForm.SelectedValue == "2");
            ParamRow["SzemGond"] = (DDDBSzolForm.SelectedValue == "1");
            ParamRow["kezd"] = WTPkezd.Idopont;
            ParamRow["veg"] = WTPveg.Idopont;
            ParamRow["utazido"] = TBLutazido.Text;
            ParamRow["idohossz"] = TBLidohossz.Text;
            ParamRow["rafordido"] = Convert.ToDecimal(TBLidohossz.Text) / 60;
            ParamRow["TevNev"] = DLBTevekenys.GetSelectedNames;
        }

        /// <summary>
        /// If a row had both flags set, SzemGond would win, because it is applied last.
        /// </summary>
        private void bind_TevNap(DataRow ParamRow)
        {
            HSNYFelvetelIDTextBoxLabel.Text = ParamRow["HSNYFelvID"].ToString();
            UgyfelIDTextBoxLabel.Text = ParamRow["UgyfelID"].ToString();
            TBLSorszam.Text = ParamRow["Sorszam"].ToString();
            IDdatumja.FromDataRow(ParamRow, "Datum");
            if ((bool)ParamRow["SzocSeg"])
            {
                DDDBSzolForm.SelectedValue = "2";
            }
            if ((bool)ParamRow["SzemGond"])
            {
                DDDBSzolForm.SelectedValue = "1";
            }
            WTPkezd.Idopont = Convert.ToDateTime(ParamRow["kezd"]);
            WTPveg.Idopont = Convert.ToDateTime(ParamRow["veg"]);
            TBLutazido.Text = ParamRow["utazido"].ToString();
            TBLidohossz.Text = ParamRow["idohossz"].ToString();
            DDDBSzolForm_SelectedIndexChanged(null, null);

        }

        /// <summary>
        /// Rejects 00:00 as a start or end time, a start later than the end, and an empty activity
        /// selection, showing each in ErrorPanel. New entries are written with WriteNewRecord and
        /// existing ones with Update plus Write_Tev, so TevNap changes reach the database here and
        /// not in SaveButton_Click.
        /// </summary>
        protected void TevNapSaveButton_Click(object sender, EventArgs e)
        {
            ErrorPanel.CssClass = "HideControl";
            this.Page.Validate("VGTevNap");
            if (!this.Page.IsValid)
            {
                return;
            }
            if (WTPkezd.ora == 0 && WTPkezd.perc == 0) { ErrorMessageLabel.Text = "Hibás időpont!"; ErrorPanel.CssClass = "ShowControl"; return; }
            if (WTPveg.ora == 0 && WTPveg.perc == 0) { ErrorMessageLabel.Text = "Hibás időpont!"; ErrorPanel.CssClass = "ShowControl"; return; }
            if (WTPkezd.Idopont > WTPveg.Idopont) { ErrorMessageLabel.Text = "Hibás időtartam!"; ErrorPanel.CssClass = "ShowControl"; return; }
            if (!DLBTevekenys.Van_alul) { ErrorMessageLabel.Text = "Válassz tevékenységet!"; ErrorPanel.CssClass = "ShowControl"; return; }
            if (ujTevNap)
            {
                DataRow ParamRow = myClsHSNYTevNap.DTdataTable.NewRow();
                save_TevNap(ParamRow);
                myClsHSNYTevNap.WriteNewRecord(ParamRow, DLBTevekenys.GetSelected);
            }
            else
            {
                DataRow ParamRow = myClsHSNYTevNap.DTdataTable.Rows.Find(TevNapMutato);
                save_TevNap(ParamRow);
                myClsHSNYTevNap.Update();
                myClsHSNYTevNap.Write_Tev(TevNapMutato, DDDBSzolForm.SelectedValue == "2", DLBTevekenys.GetSelected);
            }
            // Reloads by HSNYFelvetelID to show the stored rows of the current month.
            load_TevNap(Convert.ToInt32(HSNYFelvetelIDTextBoxLabel.Text));
            ujTevNap = false;
            TevNapMutato = -1;
            save_session(popups.TevekenysegNaplo);
            TevNaploPopup.Hide();
        }

        protected void TevNapCancelButton_Click(object sender, EventArgs e)
        {
            ujTevNap = false;
            TevNapMutato = -1;
            TevNaploPopup.Hide();
        }

        /// <summary>
        /// Opens an existing EllatMod row found by primary key and stores the pointer so the popup
        /// stays open.
        /// </summary>
        private void HSNYEllatModGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ujEllatMod = false;
            EllatModMutato = Convert.ToInt32(HSNYEllatModGridView.SelectedDataKey.Value.ToString());
            DataRow SorMost = myClsHSNYEllatMod.DTdataTable.Rows.Find(EllatModMutato);
            bind_EllatMod(SorMost);
            save_session(popups.EllatMod);
            EllatModPopup.Show();
        }

        /// <summary>
        /// The next free index becomes both the row key and the pointer, so Page_Load reopens the
        /// popup until save or cancel.
        /// </summary>
        protected void BtnNewEllatMod_Click(object sender, EventArgs e)
        {
            ujEllatMod = true;
            EllatModEditRow = myClsHSNYEllatMod.DTdataTable.NewRow();
            Fuggvenyek myFv = new Fuggvenyek();
            EllatModEditRow["HSNYEllatModID"] =
                EllatModMutato = myFv.Find_Next_Free_Index(myClsHSNYEllatMod.DTdataTable,
                "HSNYEllatModID");
            IDEllatMod.Text = TBLvaltoz.Text = "";
            EllatModPopup.Show();
        }

        private void load_EllatMod(int muti)
        {
            myClsHSNYEllatMod = new ClsHSNYEllatMod(muti, con);
            HSNYEllatModGridView.DataSource = myClsHSNYEllatMod.DTdataTable;
            HSNYEllatModGridView.DataBind();
        }

        /// <summary>
        /// Only the date and description are edited; the HSNYFelvID column is stamped in
        /// SaveButton_Click.
        /// </summary>
        private void save_EllatMod(DataRow ParamRow)
        {
            IDEllatMod.FillDataRow(ref ParamRow, "Datum");
            ParamRow["Leiras"] = TBLvaltoz.Text;
        }

        private void bind_EllatMod(DataRow ParamRow)
        {
            IDEllatMod.FromDataRow(ParamRow, "Datum");
            TBLvaltoz.Text = ParamRow["Leiras"].ToString();
        }

        private void EllatMod_CancelButton_Click(object sender, EventArgs e)
        {
            ujEllatMod = false;
            EllatModMutato = -1;
            EllatModPopup.Hide();
        }

        /// <summary>
        /// Validates the VGEllatMod group. It then enables every ExtendedCheckBoxDB in tabs 2 and 3
        /// again, undoing the lock set by no_javit. A new row is added after being filled; an
        /// existing one is found again by its key.
        /// </summary>
        private void EllatMod_SaveButton_Click(object sender, EventArgs e)
        {
            Page.Validate("VGEllatMod");
            if (!Page.IsValid)
            {
                return;
            }
            foreach (System.Web.UI.Control cs in PanelTab2.Controls)
            {
                if (cs is ExtendedCheckBoxDB)
                {
                    ((ExtendedCheckBoxDB)cs).Enabled = true;
                }
            }
            foreach (System.Web.UI.Control cs in PanelTab3.Controls)
            {
                if (cs is ExtendedCheckBoxDB)
                {
                    ((ExtendedCheckBoxDB)cs).Enabled = true;
                }
            }

            if (ujEllatMod)
            {
                save_EllatMod(EllatModEditRow);
                myClsHSNYEllatMod.DTdataTable.Rows.Add(EllatModEditRow);
            }
            else
            {
                EllatModEditRow = myClsHSNYEllatMod.DTdataTable.Rows.Find(EllatModMutato);
                save_EllatMod(EllatModEditRow);
            }
            HSNYEllatModGridView.DataSource = myClsHSNYEllatMod.DTdataTable;
            HSNYEllatModGridView.DataBind();
            ujEllatMod = false;
            EllatModMutato = -1;
            save_session(popups.EllatMod);
            EllatModPopup.Hide();
        }

        /// <summary>
        /// Outside popup mode Session.RemoveAll clears every key in the session, not only this
        /// page's, before redirecting to ReturnURL. In popup mode the details panel is just hidden.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Session.RemoveAll();
                Response.Redirect(HSNYEllatasIFC.myAdatok.ReturnURL);
            }
            else
            {
                HSNYEllatasReszletesAdatokPanel.Visible = false;
            }
        }

        /// <summary>
        /// Counts the checked ExtendedCheckBoxDB in tabs 2 and 3. Jogcim "1" needs at least one in
        /// either tab, and "2" needs one in tab 2; with "2", three boxes checked in tab 3 and none
        /// in tab 2 still fail and open tab index 1. Acceptance or appeal must be checked before
        /// AlapAdatok is validated.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            HSNyElErrorMsgController.Set_Show_Errors(HSNYEllatasReszletesAdatokPanel, true);
            int Szocseg = 0;
            foreach (System.Web.UI.Control cs in PanelTab2.Controls)
            {
                if (cs is ExtendedCheckBoxDB)
                {
                    if (((ExtendedCheckBoxDB)cs).Checked)
                    {
                        Szocseg++;
                    }
                }
            }
            int Szocgond = 0;
            foreach (System.Web.UI.Control cs in PanelTab3.Controls)
            {
                if (cs is ExtendedCheckBoxDB)
                {
                    if (((ExtendedCheckBoxDB)cs).Checked)
                    {
                        Szocgond++;
                    }
                }
            }
            if ((HSNYJogcimDDDB.SelectedValue == "1" && (Szocseg + Szocgond) == 0))
            {
                TCmain.ActiveTabIndex = 2;
                MyMasterPage.SetPopupErrorMessage("Válassz legalább 1 tevékenységet!");
            }
            else if ((HSNYJogcimDDDB.SelectedValue == "2" && Szocseg == 0))
            {
                TCmain.ActiveTabIndex = 1;
                MyMasterPage.SetPopupErrorMessage("Válassz legalább 1 tevékenységet!");
            }
            else if (!ElfogadCheckBoxDB.Checked && !FellebbezettCheckBoxDB.Checked)
            {
                TCmain.ActiveTabIndex = 0;
                MyMasterPage.SetPopupErrorMessage("A megállapodás tartalmát nem ismerte meg és fogadta el illetve nem fellebbezett!");
            }
            else
            {
                this.Page.Validate("AlapAdatok");
                if (this.Page.IsValid)
                {
                    if (DDDBEllatasIdotartama.SelectedValue == "1")
                    {
                        // Dates are stored as year.month.day text, so each is split on the dots
                        // into three integers and compared; an end before the start stops the
                        // save.
                        string[] tempTolText = JogosultsagInputDateRange.TolText.Split('.');
                        string[] tempIgText = JogosultsagInputDateRange.IgText.ToString().Split('.');
                        DateTime TolDatum = new DateTime(int.Parse(tempTolText[0]), int.Parse(tempTolText[1]), int.Parse(tempTolText[2]));
                        DateTime IgDatum = new DateTime(int.Parse(tempIgText[0]), int.Parse(tempIgText[1]), int.Parse(tempIgText[2]));
                        if (TolDatum > IgDatum)
                        {
                            MyMasterPage.SetPopupErrorMessage("Az ellátás nem érhet hamarabb véget mint ahogy elkezdődik!");
                            return;
                        }
                    }

                    // The main record is saved first so that myAdatok.EditID holds the key the
                    // child rows are stamped with below.
                    HSNYEllatasIFC.Save_Main();
                    // Only changes to existing records are logged: the main row and the Panasz
                    // table are written into a LogText element.
                    if (!ujHSNYEllatas)
                    {
                        NewLog myNewLog = new NewLog(5, MenuNumber, con);
                        if (myNewLog.ErrorCode == 0)
                        {
                            myNewLog.DDL_naplo += HSNY_Log_DDL_naplo;
                            StringBuilder mylog = new StringBuilder();
                            mylog.AppendLine("<LogText>");
                            myNewLog.Write_MainTable_Log(ref mylog,
                                HSNYEllatasIFC.EditDataRowSzGC, "Main");
                            myNewLog.Write_TempTable_Log(ref mylog,
                                Panaszka.DTdataTable, "Panasz");
                            // "<LogText>" with its line break is 11 characters, so the length test
                            // passes only when the Write_*_Log calls added text, and an empty log
                            // is not written.
                            if (mylog.Length > 15)
                            {
                                mylog.AppendLine("</LogText>");
                                myNewLog.Event = mylog.ToString();
                                myNewLog.EventType = 0;
                                myNewLog.Write_Log();
                            }
                        }
                    }
                    // A new record gets its first fee row dated at the eligibility start, using
                    // the form's fee or 0 when that text does not convert.
                    if (ujHSNYEllatas) //Az ujHSNYEllatas változó a HSNYEllatasIFC.myAdatok.EditID beállítását csak egyszer végzi el!!!!!
                    {
                        decimal aktSZT;
                        try
                        {
                            aktSZT = Convert.ToDecimal(SzemTerDijTextBoxLabel.Text);
                        }
                        catch (Exception)
                        {
                            aktSZT = 0;
                        }
                        if (JogosultsagInputDateRange.VanDatumTol)
                        {
                            myHSNYSzemTerDij.Insert_New_Row(HSNYEllatasIFC.myAdatok.EditID,
                                JogosultsagInputDateRange.GetDateTimeTol, aktSZT, IngyenHSNYCheckBoxDB.Checked,
                                CBDBFulltFizet.Checked);
                        }
                    }
                    myHSNYSzemTerDij.Update();

                    // Every Felulvizsgalat and Panasz row is stamped with the record key before
                    // Update. Deleted rows are skipped because reading or writing their fields
                    // throws DeletedRowInaccessibleException.
                    if (HSNYFelulvizsgalat != null)
                    {
                        foreach (System.Data.DataRow ssor in HSNYFelulvizsgalat.DTdataTable.Rows)
                        {
                            if (ssor.RowState != System.Data.DataRowState.Deleted)
                                ssor["HSNYFelvetelID"] = HSNYEllatasIFC.myAdatok.EditID;
                        }
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }
                        HSNYFelulvizsgalat.Update();
                    }
                    if (Panaszka != null)
                    {
                        foreach (System.Data.DataRow ssor in Panaszka.DTdataTable.Rows)
                        {
                            if (ssor.RowState != System.Data.DataRowState.Deleted)
                                ssor["HSNYFelvetelID"] = HSNYEllatasIFC.myAdatok.EditID;
                        }
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }
                        Panaszka.Update();
                    }
                    if (myClsHSNYEllatMod != null)
                    {
                        foreach (System.Data.DataRow ssor in myClsHSNYEllatMod.DTdataTable.Rows)
                        {
                            ssor["HSNYFelvID"] = HSNYEllatasIFC.myAdatok.EditID;
                        }
                        myClsHSNYEllatMod.Update();
                    }
                    // Sets Tamogat=1 on the source HSNYKerelem through a parameterized command,
                    // after opening the connection if needed; the connection is then closed.
                    SqlCommand moscom = con.CreateCommand();
                    moscom.CommandText = "UPDATE HSNYKerelem SET Tamogat=1 WHERE HSNYKerelemID = @HSNYKerelemID";
                    moscom.Parameters.AddWithValue("@HSNYKerelemID", KerelemPopupButtons.IDErtek.Text);
                    if (con.State != System.Data.ConnectionState.Open)
                    {
                        con.Open();
                    }
                    moscom.ExecuteNonQuery();
                    con.Close();
                    // Cleared so that another save in popup mode does not insert the first fee row
                    // a second time.
                    ujHSNYEllatas = false;
                    if (POPUP != "1")
                    {
                        Session.RemoveAll();
                        Response.Redirect(HSNYEllatasIFC.myAdatok.ReturnURL);
                    }
                    else
                    {
                        HSNYEllatasReszletesAdatokPanel.Visible = false;
                    }
                }
                else
                {
                    // Failed AlapAdatok validation switches to the first tab, where those fields
                    // are.
                    TCmain.ActiveTabIndex = 0;
                }
            }
        }

        /// <summary>
        /// Given to NewLog as its DDL_naplo callback; it returns an empty string for every
        /// argument.
        /// </summary>
        private string HSNY_Log_DDL_naplo(int mit, char miben)
        {
            string valasz = "";
            return valasz;
        }

        private void Set_Actual_Values()
        {
        }
    }
}
