/*
 * Keeps this page's working state alive across postbacks by storing it in the ASP.NET session
 * under keys that start with a per-instance prefix. Page_Init gets a database connection for the
 * Catalog cookie and builds the UniqCode prefix from the Iframe request parameter. Only on a
 * postback does it then read every stored field back. At the end of each request, Page_Unload
 * writes ujUgyfel and calls save_session to write the rest, so the session always holds the values
 * the fields had when the request finished. The Cim, 2H3H, EgAll, SzuloGyam and Munkahely groups
 * each keep a flag, an integer pointer, a data object and the DataRow being edited, and the log
 * keeps its object and pointer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Class.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel : System.Web.UI.Page
    {
        #region<<<<<<<<<<<<<<<<<<<<<<<<<ügyfél>>>>>>>>>>>>>>>>>>>>>>>>
        private System.Web.UI.WebControls.SqlDataSource ugyfelDS;
        private System.Web.UI.WebControls.SqlDataSource ugyfelreszlDS;

        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Restored on postback by an is-bool test, so it reads false when the session has no entry
        /// or the entry is not a bool.
        /// </summary>
        private bool IratmintaNyomtatas = false;
        private int MenuNumber = 0;
        /// <summary>
        /// Restored on postback by a plain cast, so it is null when nothing is stored under its key
        /// and throws InvalidCastException if a non-string value was stored there.
        /// </summary>
        private string POPUPTYPE;
        private bool cimDefaultTelep;
        private string[,] Tipus;
        /// <summary>
        /// Unlike the other flags, this one is written in Page_Unload itself rather than in
        /// save_session, so a call to save_session alone does not store it.
        /// </summary>
        private bool ujUgyfel;
        private DataTable CsaladTable;
        /// <summary>
        /// Each of these properties reads Request.Params again on every access, searching the
        /// current request's query string, form, cookies and server variables. It returns null when
        /// the parameter named by the matching PARAM_ key is absent, so callers must handle null
        /// rather than an empty string.
        /// </summary>
        private string POPUP { get { return Request.Params[PARAM_POPUP]; } }
        private string CSALADTAG { get { return Request.Params[PARAM_CSALADTAG]; } }
        private string TYPE { get { return Request.Params[PARAM_TYPE]; } }
        private string ANYA { get { return Request.Params[PARAM_ANYA]; } }
        private string APA { get { return Request.Params[PARAM_APA]; } }
        private string GYAM { get { return Request.Params[PARAM_GYAM]; } }
        private string GONDNOK { get { return Request.Params[PARAM_GONDNOK]; } }
        private string VAGYONKEZELO { get { return Request.Params[PARAM_VAGYONKEZELO]; } }
        private string HH_HHH { get { return Request.Params[PARAM_HH_HHH]; } }
        private string EGYEB { get { return Request.Params[PARAM_EGYEB]; } }
        private string KERES { get { return Request.Params[PARAM_KERES]; } }
        private string FORGALOM { get { return Request.Params[PARAM_FORGALOM]; } }
        private string MEDIACIO { get { return Request.Params[PARAM_MEDIACIO]; } }
        private string KAPCSTARTJOGSZ { get { return Request.Params[PARAM_KAPCSTARTJOGSZ]; } }

        #region<<<<<<<<<<<<<<<<<<<<<<<<<ELÉRHETŐSÉGEK>>>>>>>>>>>>>>>>>>>>>>>>
        #endregion
        #region<<<<<<<<<<<<<<<<<<<<<<<<CSALÁD>>>>>>>>>>>>>>>>>>>>>>>>
        #endregion

        #region<<<<<<<<<<<<<<<<<<<<<<<<<CÍM>>>>>>>>>>>>>>>>>>>>>>>>
        //A CÍMHEZ TARTOZÓ ADATOK
        private UgyfelCimClass UgyfelCimData;
        /// <summary>
        /// Stored in the session together with ujCim, cimMutato and UgyfelCimData. After a postback
        /// it holds the DataRow the previous request left, or null if none was stored.
        /// </summary>
        private DataRow cimEditRow;
        /// <summary>
        /// Defaults to false after a postback when the session has no bool under its key.
        /// </summary>
        private bool ujCim;
        #endregion
        #region<<<<<<<<<<<<<<<<<<<<<<<<<2H3H>>>>>>>>>>>>>>>>>>>>>>>>
        /// <summary>
        /// The 2H3H group follows the same round trip as the Cim group: flag, pointer, data object
        /// and edit row are all saved in save_session and read back in Page_Init.
        /// </summary>
        private Ugyfel2H3H Ugyfel2H3HData;
        private bool uj2H3H;
        private DataRow u2H3HEditRow;
        #endregion
        #region<<<<<<<<<<<<<<<<<<<<<<<<<EGÉSZSÉGI ÁLLAPOT>>>>>>>>>>>>>>>>>>>>>>>>
        //AZ EGÉSZSÉGI ÁLLAPOTHOZ TARTOZÓ ADATOK.
        private UgyfelEgAllapot UgyfelEgAllData;
        /// <summary>
        /// The EgAll group uses the same four-part session round trip, with egAllMutato falling
        /// back to -1.
        /// </summary>
        private bool ujEgAll;
        private DataRow egAllEditRow;
        #endregion
        #region<<<<<<<<<<<<<<<<<<<<<<<<<SZÜLŐ/GYÁM/GONDNOK>>>>>>>>>>>>>>>>>>>>>>>>
        //SZÜLŐ ÉS GYÁMADATOK
        private SzuloGyamClass SzuloData;
        /// <summary>
        /// GyamData, VagyonkezeloData and GondnokData are saved under their own keys but share a
        /// single ujSzuloGyam flag, szuloGyamMutato pointer, szuloGyamEditRow and szuloGyamState
        /// with SzuloData.
        /// </summary>
        private SzuloGyamClass GyamData;
        private SzuloGyamClass VagyonkezeloData;
        private SzuloGyamClass GondnokData;
        private bool ujSzuloGyam;
        private DataRow szuloGyamEditRow;
        /// <summary>
        /// Restored with a default of 0, not the -1 the pointer fields use, when the session holds
        /// no int under its key.
        /// </summary>
        private int szuloGyamState;
        #endregion
        #region<<<<<<<<<<MUNKAHELYI ADATOK>>>>>>>>>>>>>>>>>
        /// <summary>
        /// The Munkahely group is saved and restored like the others, with munkahelyMutato falling
        /// back to -1.
        /// </summary>
        private MunkahelyData munkahelyData;
        private DataRow MunkahelyiAdatokEditRow;
        private bool ujMunkahely;
        #endregion
        #region<<<<<<<<<<MEGJEGYZÉS>>>>>>>>>>>>>>>>>
        #endregion
        #region<<<<<<<<<<<<<<<<<<<<<<<<<LOG>>>>>>>>>>>>>>>>>>>>>>>>
        /// <summary>
        /// Saved together with logMutato, and restored last in Page_Init.
        /// </summary>
        private SzeugyfelLog mySzeugyfelLog;
        #endregion
        public bool CBSzolgKpChecked;
        /// <summary>
        /// Assigned on every request in Page_Init before the postback check, so first loads get a
        /// connection too.
        /// </summary>
        private SqlConnection con;
        private int szolgVKp;

        #region<<<<<<<<<<<<<<<<<<<<<<<<<IRATMINTATÖLTÖTT>>>>>>>>>>>>>>>>>>>>>>>>
        #endregion

        #region<<<<<<<<<<<<<<<<<<<<<NÉVMÓDOSÍTÁS>>>>>>>>>>>>>>>>>>>>>>>>

        #endregion

        /// <summary>
        /// These protected fields give the code-behind typed access to the page's server controls.
        /// ASP.NET assigns each field from the control whose ID matches the field name, so renaming
        /// a field without renaming the control leaves the field null.
        /// </summary>
        protected ErrorMsgController CsGyJUErrorMsgController;
        protected Panel SzurokPanel;
        protected DropDownDataBase TipusaDDB;
        protected LineBreak SzurokLB;
        protected Panel UgyfelPanel;
        protected SzukitoGridControl UgyfelSzGC;
        protected Panel UgyfelReszletesAdatokPanel;
        protected BtnNyitZar BtnNyitZar;
        protected Panel AdatokPanel;
        protected Panel AlapAdatok;
        /// <summary>
        /// Every collapsible section in this list follows this pattern: a header panel holding a
        /// Label and an Image, a CollapsiblePanelExtender, and a content panel, often with an
        /// UpdatePanel.
        /// </summary>
        protected Panel AlapadatokVezPanel;
        protected Label AlapadatokLabel;
        protected Image AlapadatokImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected Panel AlapadatokPanel;
        protected UpdatePanel AlapadatokUpdatePanel;
        protected DropDownDataBase DDDBTitulus;
        protected TextBoxLabel TBLblVezNev;
        protected TextBoxLabel TBLblUtoNev;
        protected TextBoxLabel TBLblLeanyKoriVezNev;
        protected TextBoxLabel TBLblLeanykoriUtoNev;
        protected Image CsaladbaSorolas;
        protected Panel NevModPanel;
        protected TextBoxLabel TBLblNetNevMod;
        protected TextBoxLabel TBLblUtoNevMod;
        protected InputDate IDNevModDate;
        protected TextBoxLabel TBLblAnyjaVezNev;
        protected TextBoxLabel TBLblAnyjaUtoNev;
        protected PopupWindow SzulHelyPopoupWindow;
        protected TextBoxLabel TBLSzulHelyKerulet;
        protected InputDate SzulIdoInputDate;
        protected Panel PanelAlapVisable;
        protected InputDate NagykoruvaValasInputDate;
        protected LineBreak LBnagykoru;
        protected DropDownDataBase NemeDDDB;
        protected DropDownDataBase CsaladiAllapotDDDB;
        protected DropDownDataBase CsaladiAllapotDDDBMod;
        protected InputDate InputDateCsalAllMod;
        protected DropDownDataBase TipusIDDDDB;
        protected CheckBoxDB ChkBxNincsTAJ;
        protected MaskTextBoxLabel TBLblTAJ;
        protected TextBoxLabel TBLblSzemIgSzam;
        protected TextBoxLabel TBLblAdoszam;
        protected CheckBoxDB NincsEgyuttMCheckBoxDB;
        protected TextBoxLabel TBLblAzonosito;
        protected TextBoxLabel TBLblAzonosito2;
        protected DropDownDataBase VegzettsegDropDownDataBase;
        protected CheckBoxDB ChkBxSzocRaszorult;
        protected CheckBoxDB ChkBxHajlektalan;
        protected CheckBoxDB ChkBxGyermekVedelmiProblema;
        protected CheckBoxDB ChkBxAktiv;
        protected DropDownDataBase DDDBCselekvokepes;
        protected UpdatePanel SzuloGyamUpPanel;
        protected Panel SzuloGyamVezPanel;
        protected Label LabelSzuloGyam;
        protected Image ImageSzuloGyam;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderSzuloGyam;
        protected Panel SzuloGyamPanel;
        protected Panel SzuloListPanel;
        protected Label LblSzulo;
        protected SzinMagyarazo SzinSzulo;
        /// <summary>
        /// Each SzuloGyam list (Szulo, Gyam, Gondnok, Vagyonkezelo) has a CheckBox, a GridView and
        /// a Button. The Cim, 2H3H and EgAll lists repeat that trio, while the Munkahely list has
        /// only a GridView and a Button.
        /// </summary>
        protected CheckBox ChkBxSzuloRontott;
        protected GridView GridViewSzulo;
        protected Button BtnNewSzulo;
        protected Panel GyamListPanel;
        protected Label LabelGyam;
        protected CheckBox ChkBxGyamRontott;
        protected GridView GridViewGyam;
        protected Button BtnNewGyam;
        protected Panel GopndnokListPanel;
        protected Label LabelGongnok;
        protected CheckBox ChkBxGondnokRontott;
        protected GridView GridViewGondnok;
        protected Button BtnNewGondnok;
        protected Panel VagyonkezeloListPanel;
        protected Label LabelVagyonkezelo;
        protected CheckBox ChkBxVagyonkezeloRontott;
        protected GridView GridViewVagyonkezelo;
        protected Button BtnNewVagyonkezelo;
        protected Panel MagyarorszagonTartozkodasJogcime;
        protected Panel PnlVezMoTartJogcim;
        protected Label LblMoTartJogcim;
        protected Image ImgMoTartJogcim;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderMoTartJogcim;
        protected Panel PnlMoTartJogcim;
        protected UpdatePanel UpdatePanelMOT;
        protected CheckBoxDB ChkBxMagyar;
        protected PopupWindow AllampolgarsagPopupWindow;
        protected DropDownDataBase MoTartozkodasJogcimIDDropDownDataBase;
        protected TextBoxLabel TBLBLBeszeltNyelv;
        protected CheckBoxDB CheckBoxDBKellTolnacs;
        protected Panel GazdasagiAktivitas;
        protected Panel GazdAktivVezPanel;
        protected Label GazdAktivLabel;
        protected Image GazdAktivImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender GazdLabelColPanExt;
        protected Panel GazdAktivPanel;
        protected UpdatePanel GazdAktivUpdatePanel;
        protected DropDownDataBase GazdAktBesorolasDropDownDataBase;
        protected Panel PnlIskolaAdatai;
        protected TextBoxLabel TBLBLIskolaNve;
        protected TextBoxLabel TBLBLIskolaCime;
        protected synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.RendHavJov KerelemRendHavJov;
        protected Panel elerhetosegek;
        protected Panel PnlVezElerhetosegek;
        protected Label ElerhetosegekLabel;
        protected Image ElerhetosegekImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender ElerhetosegekColPanExt;
        protected Panel PnlElerhetosegek;
        protected TextBoxLabel TBLblTelefon;
        protected TextBoxLabel TBLblMobil;
        protected TextBoxLabel TBLblEMail;
        protected TextBoxLabel TBLblSkype;
        protected UpdatePanel Cimek;
        protected Panel UgyfelCimVezPanel;
        protected Label CimPanelLabel;
        protected Image UgyfelCimImg;
        protected AjaxControlToolkit.CollapsiblePanelExtender CimPanelColPanExt;
        protected Panel UgyfelCimPanel;
        protected CheckBox CheckBoxShCimRontott;
        protected GridView CimGridView;
        protected Button NewCimButton;
        protected UCCsaladTagok CsaladTagok;
        protected Kepviseltek Kepviseltek;
        protected UpdatePanel Hatranyossag;
        protected Panel PnlVez2H3H;
        protected Label Lbl2H3H;
        protected Image Img2H3H;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender2H3H;
        protected Panel Panel2H3H;
        protected InputDate ID2H3HKovFelulv;
        protected CheckBox CheckBox2h3hRontottak;
        protected GridView GridView2H3H;
        protected Button BtnNew2H3H;
        protected UpdatePanel EgeszsegiAllapot;
        protected Panel EgAllVezPanel;
        protected Label LabelEgAll;
        protected Image ImageEgAll;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderEgAll;
        protected Panel EgAllPanel;
        protected CheckBox CheckBoxEgAllRontMegj;
        protected GridView GridViewEgAll;
        protected Button BtnNewEgAll;
        protected UpdatePanel PanelMunkahelyiAdatok;
        protected Panel MunkahelyiAdatokVezPanel;
        protected Label LabelMunkahelyiAdatokvez;
        protected Image ImageMunkahelyiAdatok;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderMunkahelyiAdatok;
        protected Panel MunkahelyiAdatokReszletesPanel;
        protected GridView MunkahelyiAdatGridView;
        protected Button BtnNewMunkAdat;
        protected Panel Megjegyzes;
        protected Panel MegjegyzesVezPanel;
        protected Label MegjegyzesLabel;
        protected Image MegjegyzesImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender MegjegyzesColPanExt;
        protected Panel MegjegyzesPanel;
        protected TextBoxLabel TextBoxMegjegyzes;
        protected UpdatePanel LogViewerUpdatePanel;
        protected Panel LogViewerVezPanel;
        protected Label LogViewerVezLabel;
        protected Image LogViewerVezImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender LogViewerCPE;
        protected Panel LogViewerPanel;
        protected GridView LogViewerGridView;
        protected TextBoxLabel TBLBLUtsoModositoUser;
        protected InputDate IDUtsoModositasDatuma;
        protected Button PrintUgyfelButton;
        protected Button IratFeltoltButton;
        protected SzukitoButtonsControl SzukitoButtonsControl1;
        /// <summary>
        /// From here on come the detail panels. The Cim, 2H3H, EgAll, Munkahely and SzuloGyam
        /// groups each end with a ButtonPanelControl, a Button and an AjaxControlToolkit
        /// ModalPopupExtender. The log detail group has a plain Button instead of the
        /// ButtonPanelControl.
        /// </summary>
        protected Panel CimReszletesAdatokPanel;
        protected UpdatePanel CimUpdatePanel;
        protected Label CimReszLabel;
        protected DropDownDataBase CimTipusIDDropDownDataBase;
        protected DropDownDataBase OttartMinDropDownDataBase;
        protected LineBreak LineBreak1;
        protected CheckBoxDB ElsodlegesCheckBoxDB;
        protected LineBreak LineBreak2;
        protected DropDownDataBase HSZvHRSZDropDownDataBase;
        protected LineBreak LineBreak8;
        protected LineBreak LineBreak11;
        protected TextBoxLabel IrSzamTextBoxLabel;
        protected PopupWindow TelepulesIDPopupWindow;
        protected TextBoxLabel TBLblKerulet;
        protected Panel KozteruletPanel;
        protected LineBreak LineBreak10;
        protected LineBreak LineBreak13;
        protected PopupWindow KozterIDPopupWindow;
        protected PopupWindow KoztJellegIDPopoupWindow;
        protected LineBreak LineBreak5;
        protected LineBreak LineBreak12;
        protected TextBoxLabel HazszamTextBoxLabel;
        protected TextBoxLabel EpuletTextBoxLabel;
        protected TextBoxLabel LepcsoHazTextBoxLabel;
        protected TextBoxLabel EmeletTextBoxLabel;
        protected TextBoxLabel AjtoTextBoxLabel;
        protected TextBoxLabel HelyrajziszamTextBoxLabel;
        protected LineBreak LineBreak6;
        protected CheckBoxDB CheckBoxDBCimRontott;
        protected LineBreak LineBreak9;
        protected Label LblCimError;
        protected ButtonPanelControl ReszletesCimBPC;
        protected Button KamuButton0;
        protected AjaxControlToolkit.ModalPopupExtender CimPopup;
        protected Panel ReszletesAdatok2H3HPanel;
        protected UpdatePanel HHHUpdatePanel;
        protected Label Ugyfel2H3HReszLabel;
        protected DropDownDataBase DropDownDataBase2H3H;
        protected DropDownDataBase DDDB2H3HAllapot;
        protected DropDownDataBase DDDB2H3HEljarasiCsel;
        protected Panel HHHHatarozatPanel;
        protected TextBoxLabel TBLbl2H3HHastszam;
        protected InputDate ID2H3HHatszamKelte;
        protected InputDate ID2H3HVegleges;
        protected Panel NemElutasitvaPanel;
        protected InputDateRange HHRange;
        protected Label HHHOkai;
        protected DropDownDataBase DDDB2H3HOka;
        protected Panel PnlHHHOkok;
        protected DropDownDataBase DDDB2H3HOka1;
        protected DropDownDataBase DDDB2H3HOka2;
        protected PopupWindow PopupWindow2H3HIntezmeny;
        protected CheckBoxDB ChkBx2H3HGyamhivElrendelt;
        protected CheckBoxDB CheckBoxDB2h3hRontott;
        protected Label LblError;
        protected ButtonPanelControl Reszletes2H3HBPC;
        protected Button KamuButton1;
        protected AjaxControlToolkit.ModalPopupExtender u2H3Hpopup;
        protected Panel ReszsletesAdatokEgAllPanel;
        protected UpdatePanel EgAllUpdatePanel;
        protected Label EgállPnlLabel;
        protected TextBoxLabel TBLblHaziorvos;
        protected TextBoxLabel TBLblOrvosElerheto;
        protected TextBoxLabel TBLblOrvosCim;
        protected TextBoxLabel TBLMunkKepCsokk;
        protected InputDate FelulvInputDate;
        protected CheckBoxDB CheckBoxDBEgAllRontott;
        protected ButtonPanelControl ReszletesEgAllBPC;
        protected Button KamuButton2;
        protected AjaxControlToolkit.ModalPopupExtender Egallpopup;
        protected Panel ReszletesMunkahelyiAdatokPanel;
        protected UpdatePanel EgAllUpdatePanelUP;
        protected Label LabelMunkahelyiAdatok;
        protected Label Label3;
        protected Label Label1;
        protected Label Label2;
        protected CheckBoxDB CheckBoxDBRegMunkanelk;
        protected Panel MunkahelyiAdatokNemóMunkanelkuli;
        protected PopupWindow PopupWindowFoglalkozasok;
        protected TextBoxLabel TBLblMunkahelyNeve;
        protected TextBoxLabel TBLblMunkahelyCime;
        protected InputDateRange MunkavegzesRange;
        protected Panel MunkahelyiAdatokMunkanelkuli;
        protected InputDate InputDateMunkNelkValas;
        protected CheckBoxDB CheckBoxDBAlkMunkVeg;
        protected TextBoxLabel TextBoxLabelAlkMunka;
        protected CheckBoxDB ChkBxMunkahelyRontott;
        protected ButtonPanelControl BPCMunkahelyiAdatok;
        protected Button KamuButton3;
        protected AjaxControlToolkit.ModalPopupExtender MunkAdatpopup;
        protected Panel PnlSzuloGyamReszlAdatok;
        protected UpdatePanel SzuloGyamUpdatePanel;
        protected Label PnlSzuloGyamLabel;
        protected DropDownDataBase DDDBRecordTipusa;
        protected Panel GyamPanel;
        protected DropDownDataBase DDDBGyamTipus;
        protected DropDownDataBase DDDBJogcimRokoniFok;
        protected Panel SzuloGyamadatokPanel;
        protected PopupWindow SzemelyPopupWindow;
        protected TextBoxLabel TxtBxLblSzulhelyido;
        protected TextBoxLabel TxtBxLblAnyjaNeve;
        protected GridView GridViewSzuloGyamCimek;
        protected TextBoxLabel TxtBxLblTelefon;
        protected TextBoxLabel TxtBxLblMobil;
        protected TextBoxLabel TBLblGondnokEmail;
        protected TextBoxLabel TBLblKapcsSkype;
        protected Panel GondnokPanel;
        protected DropDownDataBase DDDBGondnokTipus;
        protected Panel SzuloPanel;
        protected CheckBoxDB ChkBxSzuloiJogok;
        protected TextBoxLabel TxtBxLblMiertNem;
        protected CheckBoxDB CheckBoxDBAktivKapcsolat;
        protected CheckBoxDB CheckBoxDBRontott;
        protected ButtonPanelControl ReszletesSzGyVkPC;
        protected Button KamuButton4;
        protected AjaxControlToolkit.ModalPopupExtender SzuloGyampopup;
        protected Panel LogViewerReszletesPanel;
        protected UpdatePanel LogViewerReszletesUpdatePanel;
        protected Label LogViewerReszletesLabel;
        protected TextBoxLabel LogDateTextBoxLabel;
        protected TextBoxLabel UserNameTextBoxLabel;
        protected STreeView EventSTreeView;
        protected Button VegeButton;
        protected Button KamuButton5;
        protected AjaxControlToolkit.ModalPopupExtender LogViewerPopUp;
        protected IratmintaNyomtato UgyfelINy;

        protected void Page_Init(object sender, EventArgs e)
        {
            // The request must carry a Catalog cookie: without it, Request.Cookies returns null
            // and reading Value throws NullReferenceException before anything else runs.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // The Iframe parameter keeps apart the state of page instances open in different
            // iframes of one session. For example, Iframe=3 gives the prefix "CsU3" and keys such
            // as "CsU3ujCim". When the parameter is absent, Request.Params yields null, the prefix
            // is just "CsU", and all such instances share it.
            UniqCode = "CsU" + Request.Params["Iframe"];
            // On a first load nothing is restored, so the fields keep their initial values, and
            // Page_Unload later writes those values over whatever an earlier visit left under the
            // same prefix.
            if (!IsPostBack) return;
            // The is-bool test turns a missing or wrongly typed entry into false instead of
            // letting the unboxing cast throw.
            ujUgyfel = Session[UniqCode + "ujUgyfel"] is bool && (bool)Session[UniqCode + "ujUgyfel"];
            POPUPTYPE = (string)Session[UniqCode + "POPUPTYPE"];
            IratmintaNyomtatas = Session[UniqCode + "IratmintaNyomtatas"] is bool && (bool)Session[UniqCode + "IratmintaNyomtatas"];
            ujCim = Session[UniqCode + "ujCim"] is bool && (bool)Session[UniqCode + "ujCim"];
            // Integer pointers use an is-int test and fall back to -1. Reference-typed entries,
            // such as the next line, use a direct cast that gives null when the key is absent and
            // throws InvalidCastException if another type is stored.
            cimMutato = Session[UniqCode + "cimMutato"] is int ? (int)Session[UniqCode + "cimMutato"] : -1;
            UgyfelCimData = (UgyfelCimClass)Session[UniqCode + "UgyfelCimData"];
            cimEditRow = (DataRow)Session[UniqCode + "cimEditRow"];
            uj2H3H = Session[UniqCode + "uj2H3H"] is bool && (bool)Session[UniqCode + "uj2H3H"];
            u2H3HMutato = Session[UniqCode + "u2H3HMutato"] is int ? (int)Session[UniqCode + "u2H3HMutato"] : -1;
            Ugyfel2H3HData = (Ugyfel2H3H)Session[UniqCode + "Ugyfel2H3HData"];
            u2H3HEditRow = (DataRow)Session[UniqCode + "u2H3HEditRow"];
            ujEgAll = Session[UniqCode + "ujEgAll"] is bool && (bool)Session[UniqCode + "ujEgAll"];
            egAllMutato = Session[UniqCode + "egAllMutato"] is int ? (int)Session[UniqCode + "egAllMutato"] : -1;
            UgyfelEgAllData = (UgyfelEgAllapot)Session[UniqCode + "UgyfelEgAllData"];
            egAllEditRow = (DataRow)Session[UniqCode + "egAllEditRow"];
            ujSzuloGyam = Session[UniqCode + "ujSzuloGyam"] is bool && (bool)Session[UniqCode + "ujSzuloGyam"];
            // szuloGyamMutato is one pointer for all four SzuloGyamClass objects restored below
            // it.
            szuloGyamMutato = Session[UniqCode + "szuloGyamMutato"] is int ? (int)Session[UniqCode + "szuloGyamMutato"] : -1;
            SzuloData = (SzuloGyamClass)Session[UniqCode + "SzuloData"];
            GyamData = (SzuloGyamClass)Session[UniqCode + "GyamData"];
            VagyonkezeloData = (SzuloGyamClass)Session[UniqCode + "VagyonkezeloData"];
            GondnokData = (SzuloGyamClass)Session[UniqCode + "GondnokData"];
            szuloGyamEditRow = (DataRow)Session[UniqCode + "szuloGyamEditRow"];
            // The only int read here that defaults to 0 rather than -1 when its entry is missing.
            szuloGyamState = Session[UniqCode + "szuloGyamState"] is int ? (int)Session[UniqCode + "szuloGyamState"] : 0;
            ujMunkahely = Session[UniqCode + "ujMunkahely"] is bool && (bool)Session[UniqCode + "ujMunkahely"];
            munkahelyMutato = Session[UniqCode + "munkahelyMutato"] is int ? (int)Session[UniqCode + "munkahelyMutato"] : -1;
            munkahelyData = (MunkahelyData)Session[UniqCode + "munkahelyData"];
            MunkahelyiAdatokEditRow = (DataRow)Session[UniqCode + "MunkahelyiAdatokEditRow"];
            mySzeugyfelLog = (SzeugyfelLog)Session[UniqCode + "mySzeugyfelLog"];
            // logMutato is read last and, like the other pointers, falls back to -1.
            logMutato = Session[UniqCode + "logMutato"] is int ? (int)Session[UniqCode + "logMutato"] : -1;
        }

        /// <summary>
        /// Runs at the end of every request, first loads included, so every first load resets the
        /// stored state for this UniqCode to the fields' initial values.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "ujUgyfel"] = ujUgyfel;
            save_session();
        }

        /// <summary>
        /// Writes the same keys Page_Init reads, one group at a time. The key strings must match on
        /// both sides: a key renamed on only one side makes Page_Init fall back to false, -1, 0 or
        /// null on the next postback.
        /// </summary>
        protected void save_session()
        {
            // Cim group, written in the same order Page_Init reads it: flag, pointer, data object,
            // edit row.
            Session[UniqCode + "ujCim"] = ujCim;
            Session[UniqCode + "cimMutato"] = cimMutato;
            Session[UniqCode + "UgyfelCimData"] = UgyfelCimData;
            Session[UniqCode + "cimEditRow"] = cimEditRow;

            // 2H3H group; u2H3HMutato is written as an int, so the is-int test in Page_Init finds
            // it on the next postback.
            Session[UniqCode + "uj2H3H"] = uj2H3H;
            Session[UniqCode + "u2H3HMutato"] = u2H3HMutato;
            Session[UniqCode + "Ugyfel2H3HData"] = Ugyfel2H3HData;
            Session[UniqCode + "u2H3HEditRow"] = u2H3HEditRow;

            // EgAll group, with the same four entries as the Cim group.
            Session[UniqCode + "ujEgAll"] = ujEgAll;
            Session[UniqCode + "egAllMutato"] = egAllMutato;
            Session[UniqCode + "UgyfelEgAllData"] = UgyfelEgAllData;
            Session[UniqCode + "egAllEditRow"] = egAllEditRow;

            // All four SzuloGyamClass objects are written, along with the one flag, pointer, edit
            // row and state value the group shares.
            Session[UniqCode + "ujSzuloGyam"] = ujSzuloGyam;
            Session[UniqCode + "szuloGyamMutato"] = szuloGyamMutato;
            Session[UniqCode + "SzuloData"] = SzuloData;
            Session[UniqCode + "GyamData"] = GyamData;
            Session[UniqCode + "VagyonkezeloData"] = VagyonkezeloData;
            Session[UniqCode + "GondnokData"] = GondnokData;
            Session[UniqCode + "szuloGyamEditRow"] = szuloGyamEditRow;
            // Written as an int, matching the is-int test that restores it with a default of 0.
            Session[UniqCode + "szuloGyamState"] = szuloGyamState;

            // Munkahely group; its edit row key is "MunkahelyiAdatokEditRow", spelled the same in
            // Page_Init.
            Session[UniqCode + "ujMunkahely"] = ujMunkahely;
            Session[UniqCode + "munkahelyMutato"] = munkahelyMutato;
            Session[UniqCode + "munkahelyData"] = munkahelyData;
            Session[UniqCode + "MunkahelyiAdatokEditRow"] = MunkahelyiAdatokEditRow;
            
            // The log object and its pointer close the list, matching the last two reads in
            // Page_Init.
            Session[UniqCode + "mySzeugyfelLog"] = mySzeugyfelLog;
            Session[UniqCode + "logMutato"] = logMutato;

        }


        #endregion //ügyfél
    }
}
