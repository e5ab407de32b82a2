/*
 * Declares the state of the ForgalmiNaplo_Insert Web Forms page and holds no methods. Private
 * fields hold the record being edited, grouped by sections with Hungarian comments. Most list
 * sections get a data object, a DataRow and a bool flag. Protected fields are typed as server
 * controls and follow recurring layouts: collapsible header-and-content panels, a GridView with a
 * "new" button, and detail panels that pair an UpdatePanel and a ButtonPanelControl with a
 * ModalPopupExtender. ASP.NET builds a new Page instance for every request, so each field here
 * starts from its initializer or default on every postback.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// IratmintaNyomtatas and CommonFileUpload are explicitly false. Since the page object is
        /// rebuilt per request, a true value set during one request is gone on the next postback
        /// unless it is assigned again.
        /// </summary>
        private bool IratmintaNyomtatas = false;
        /// <summary>
        /// Inside this class an expression that uses the simple name CommonFileUpload binds to this
        /// bool field. It does not bind to the user control type of the same name used for
        /// CommonFileUploadForg.
        /// </summary>
        private bool CommonFileUpload = false;

        /// <summary>
        /// Typed by the IErrorMasterP interface and given no initializer, so it stays null until
        /// assigned. Any member access before that throws NullReferenceException.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// MenuNumber has no initializer and so starts at 0 on every request.
        /// </summary>
        private int MenuNumber;
        /// <summary>
        /// idokorlatLejart is reset to false with each new page instance.
        /// </summary>
        private bool idokorlatLejart = false;
        /// <summary>
        /// ujNaplo starts false on every request, like the other bool flags in this class.
        /// </summary>
        private bool ujNaplo = false;

        /// <summary>
        /// A SqlConnection field with no initializer, so it is null until some code creates a
        /// connection. Its lifetime is tied to this page instance, which ends with the request.
        /// </summary>
        private SqlConnection con;

        /// <summary>
        /// SelMindPopUp is an int that starts at 0. Its name differs by a single letter from the
        /// SelMinPopUp ModalPopupExtender field further down, so references to the two are easy to
        /// swap by mistake.
        /// </summary>
        private int SelMindPopUp = 0;

        //Veszélyeztettség
        private ForgVeszelyez VeszelyeztetettsegData;
        /// <summary>
        /// The ForgVeszelyez object, this DataRow and the UjVeszelyeztetettseg flag form the
        /// per-section triple that recurs below. Any DataRow kept here can be added only to the
        /// DataTable that created it; DataRowCollection.Add on a different table throws
        /// ArgumentException.
        /// </summary>
        private DataRow VeszelyeztetettsegTempEditRow;
        /// <summary>
        /// UjVeszelyeztetettseg starts false each request, the same as every other Uj… flag in the
        /// class.
        /// </summary>
        private bool UjVeszelyeztetettseg = false;


        //Javaslatok, határozatok
        public ForgJavHatInt JavaslattetelHatIntData;
        /// <summary>
        /// JavHatIntTempEditRow is the DataRow slot for the javaslat/határozat section and holds
        /// one row reference at a time.
        /// </summary>
        private DataRow JavHatIntTempEditRow;
        /// <summary>
        /// UjJavHatInt starts false and, being a plain field, does not carry over between requests.
        /// </summary>
        private bool UjJavHatInt = false;

        /// <summary>
        /// Public and null until a dictionary is created, so lookups must check for null first.
        /// With string keys, Add on an existing key throws ArgumentException, the indexer setter
        /// replaces the value, and the indexer getter throws KeyNotFoundException on a missing key.
        /// </summary>
        public Dictionary<string, ForgJavaslatFelulvizsgalat> JavHatIntFelulvList;
        /// <summary>
        /// JavaslattetelFelulvizsgalatData is a single public ForgJavaslatFelulvizsgalat object,
        /// separate from the values held in JavHatIntFelulvList.
        /// </summary>
        public ForgJavaslatFelulvizsgalat JavaslattetelFelulvizsgalatData;
        /// <summary>
        /// ujJavaslatFelulv is lower-case, unlike the other Uj… flags, and starts false on each
        /// request.
        /// </summary>
        private bool ujJavaslatFelulv = false;
        /// <summary>
        /// felulvTempEditRow holds one DataRow reference for the felülvizsgálat entries and is null
        /// until assigned.
        /// </summary>
        private DataRow felulvTempEditRow;

        //Adományozás
        private Adomany AdomanyData;
        /// <summary>
        /// AdomanyTempEditRow is the DataRow slot of the Adományozás section.
        /// </summary>
        private DataRow AdomanyTempEditRow;
        /// <summary>
        /// UjAdomany starts false per request.
        /// </summary>
        private bool UjAdomany = false;

        //Jelzőrendszerek jelzései
        private JelzorJelzes JelzesData;
        /// <summary>
        /// JelzorJelzTempEditRow is the DataRow slot paired with JelzesData.
        /// </summary>
        private DataRow JelzorJelzTempEditRow;
        /// <summary>
        /// UjJelzorJelz is false on every new page instance.
        /// </summary>
        private bool UjJelzorJelz = false;

        //Mediáció résztvevők
        private MedResztvevo MedResztvData;
        /// <summary>
        /// MedResztvTempEditRow belongs to the MedResztvevo section.
        /// </summary>
        private DataRow MedResztvTempEditRow;
        /// <summary>
        /// UjMedResztv starts false each request.
        /// </summary>
        private bool UjMedResztv = false;

        //Mediáció résztvevők
        private MedResztvevoJsz MedResztvJSzData;
        /// <summary>
        /// MedResztvJSzTempEditRow is kept apart from MedResztvTempEditRow, so the MedResztvevo and
        /// MedResztvevoJsz sections can each hold a row at the same time.
        /// </summary>
        private DataRow MedResztvJSzTempEditRow;
        /// <summary>
        /// UjMedResztvJSz is the flag for the MedResztvevoJsz section and starts false.
        /// </summary>
        private bool UjMedResztvJSz = false;

        //Problémák
        private ForgNaplProblema ProblemaData;
        /// <summary>
        /// ProblemaTempEditRow is the DataRow slot for the ForgNaplProblema data.
        /// </summary>
        private DataRow ProblemaTempEditRow;
        /// <summary>
        /// UjProblema starts false on every request.
        /// </summary>
        private bool UjProblema = false;

        //Bántalmazás elhanyagolás
        private ForgNaploBantElhanyagol CsalBelBantData;
        /// <summary>
        /// CsalBelBantData, CsalKivBantData and ElhanyagolasData share the type
        /// ForgNaploBantElhanyagol. They also share the single BantElhanyagolTempEditRow and
        /// UjBantElhanyagol fields.
        /// </summary>
        private ForgNaploBantElhanyagol CsalKivBantData;
        private ForgNaploBantElhanyagol ElhanyagolasData;
        /// <summary>
        /// Only one DataRow reference fits in this field. Of the three ForgNaploBantElhanyagol
        /// sections, at most one can have a row held here at any moment.
        /// </summary>
        private DataRow BantElhanyagolTempEditRow;
        /// <summary>
        /// A single flag serves all three ForgNaploBantElhanyagol sections, so it can't record
        /// which of them it refers to.
        /// </summary>
        private bool UjBantElhanyagol = false;
        /// <summary>
        /// bantElhanyagol is an int starting at 0. It is the only per-section integer in the class,
        /// declared beside the shared row and flag of the three ForgNaploBantElhanyagol fields.
        /// </summary>
        private int bantElhanyagol = 0;

        //Esetkezelés
        private ForgNaplEsetkezeles EsetkezelesData;
        /// <summary>
        /// EsetkezelesTempEditRow is the DataRow slot for the Esetkezelés section.
        /// </summary>
        private DataRow EsetkezelesTempEditRow;
        /// <summary>
        /// UjEsetkezeles starts false per request.
        /// </summary>
        private bool UjEsetkezeles = false;

        //Intézkedések
        private ForgNaploIntezkedesek IntezData;
        /// <summary>
        /// IntezTempEditRow is one of two DataRow fields in the Intézkedések group;
        /// ForgIntezTempEditRow below is the other.
        /// </summary>
        private DataRow IntezTempEditRow;
        /// <summary>
        /// UjIntez starts false on each new page instance.
        /// </summary>
        private bool UjIntez = false;

        /// <summary>
        /// ForgIntPath is a string with no initializer, so it is null until assigned.
        /// </summary>
        private string ForgIntPath;
        /// <summary>
        /// ForgIntezTempEditRow is a second DataRow slot in the Intézkedések group, separate from
        /// IntezTempEditRow, so two rows can be held at once.
        /// </summary>
        private DataRow ForgIntezTempEditRow;
        /// <summary>
        /// Explicitly null, so callers must create the list before adding to it. List&lt;string&gt;
        /// keeps duplicates, so the same name can appear twice unless checked.
        /// </summary>
        private List<string> postedForgIntFiles = null;
        /// <summary>
        /// Explicitly null until created. With the default comparer, string keys are compared
        /// ordinally and case-sensitively, so names differing only in letter case are separate
        /// entries.
        /// </summary>
        private Dictionary<string, bool> deletedForgIntFiles = null;
        /// <summary>
        /// ForgIntUploadData has the type ForgIntUploads and sits with the other ForgInt… fields of
        /// the Intézkedések group.
        /// </summary>
        private ForgIntUploads ForgIntUploadData;

        //Forgalmak
        private Forgalmak forgalmakData;


      
        #region Webmatrix

        /// <summary>
        /// In Web Forms a protected control field is filled by the page only when the markup
        /// declares a control with the same ID. Renaming one of these fields without the markup ID
        /// leaves it null.
        /// </summary>
        protected synoro.Pages.UserControls.ErrorMsgController ForgNapErrorMsgController;

        /// <summary>
        /// ForgalmiNaploIFC is typed as the InsertFormControl user control from the SzuroControl
        /// namespace.
        /// </summary>
        protected synoro.Pages.UserControls.SzuroControl.InsertFormControl ForgalmiNaploIFC;

        /// <summary>
        /// ForgNaploPanel is a plain Panel; the section panels below follow a repeating collapsible
        /// layout.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ForgNaploPanel;

        /// <summary>
        /// ForgalomSzin is typed as the SzinMagyarazo user control.
        /// </summary>
        protected synoro.Pages.UserControls.SzinMagyarazo ForgalomSzin;

        protected System.Web.UI.WebControls.Panel NaploAdatokPanel;

        protected System.Web.UI.WebControls.Label LblInfo;

        /// <summary>
        /// An UpdatePanel re-renders only its own content on an asynchronous postback. Controls
        /// outside it keep their old client-side markup even if the server changes them.
        /// </summary>
        protected System.Web.UI.UpdatePanel InfoUpdatePanel;

        protected System.Web.UI.WebControls.Label LblEsethez;

        protected System.Web.UI.WebControls.Label Label3;

        protected System.Web.UI.WebControls.Label Label1;

        protected System.Web.UI.WebControls.Label Label2;

        /// <summary>
        /// BtnNyitZar is typed as the user control of the same name.
        /// </summary>
        protected synoro.Pages.UserControls.BtnNyitZar BtnNyitZar;

        /// <summary>
        /// Header panel, label, image, CollapsiblePanelExtender and content panel recur for each
        /// collapsible section. The extender works through control IDs, so a rename must also be
        /// made in any extender property that names the control.
        /// </summary>
        protected System.Web.UI.WebControls.Panel AlapAdatokPanel;

        protected System.Web.UI.WebControls.Panel NaploAdatokVezPanel;

        protected System.Web.UI.WebControls.Label NaploAdatokLabel;

        protected System.Web.UI.WebControls.Image NaploAdatokImg;

        protected AjaxControlToolkit.CollapsiblePanelExtender NaploAdatokColPanExt;

        protected System.Web.UI.WebControls.Panel NaploAdatok;

        /// <summary>
        /// InputDateForgBejDatum and InputDateZarasDatuma are single-date InputDate controls,
        /// unlike the InputDateRange controls further down.
        /// </summary>
        protected synoro.Pages.UserControls.InputDate InputDateForgBejDatum;

        /// <summary>
        /// TextBoxLabel fields make up most of the alapadatok block.
        /// </summary>
        protected synoro.Pages.UserControls.TextBoxLabel TBLblSorszam;

        protected synoro.Pages.UserControls.TextBoxLabel TBLAzonosito;

        protected synoro.Pages.UserControls.TextBoxLabel TBLAzonosito1;

        protected synoro.Pages.UserControls.InputDate InputDateZarasDatuma;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblMegszuntetesOka;

        protected synoro.Pages.UserControls.TextBoxLabel TBLEsetAzon;

        protected synoro.Pages.UserControls.TextBoxLabel TBLEsetNaploID;

        protected synoro.Pages.UserControls.TextBoxLabel TBLSzolgKP;

        /// <summary>
        /// UgyfelUpdatePanel is declared before the ügyfél controls it is named after.
        /// </summary>
        protected System.Web.UI.UpdatePanel UgyfelUpdatePanel;

        /// <summary>
        /// RegiUjUgyfel and EgyenCsaladDDDB are DropDownDataBase user controls.
        /// </summary>
        protected synoro.Pages.UserControls.DropDownDataBase RegiUjUgyfel;

        protected synoro.Pages.UserControls.DropDownDataBase EgyenCsaladDDDB;

        /// <summary>
        /// UgyfelPopupButtons is the first of many PopupButtons controls from the SzuroControl
        /// namespace.
        /// </summary>
        protected synoro.Pages.UserControls.SzuroControl.PopupButtons UgyfelPopupButtons;

        protected synoro.Pages.UserControls.TextBoxLabel TBLSzulido;

        protected synoro.Pages.UserControls.TextBoxLabel TBLAnyjaNeve;

        protected synoro.Pages.UserControls.TextBoxLabel TBLesetnaplo;

        protected System.Web.UI.WebControls.Panel CsaladtagokPanel;

        protected System.Web.UI.WebControls.Label CsaladtagokLbl;

        /// <summary>
        /// With a CheckBoxList, SelectedValue returns only the first checked item, so reading
        /// several ticked family members means walking Items and testing Selected.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList CsaladTagChkBxLst;

        /// <summary>
        /// PipalButton and NoPipaButton are plain Buttons declared right after the checkbox list.
        /// </summary>
        protected System.Web.UI.WebControls.Button PipalButton;

        protected System.Web.UI.WebControls.Button NoPipaButton;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons UgyintTipPopupButtons;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblRovidintezkedes;

        /// <summary>
        /// PipakUpdatePanel is declared just before the CheckBoxDB fields of this block.
        /// </summary>
        protected System.Web.UI.UpdatePanel PipakUpdatePanel;

        /// <summary>
        /// CheckBoxDB user controls are used for the yes/no fields throughout the page.
        /// </summary>
        protected synoro.Pages.UserControls.CheckBoxDB ChkBoxTajekoztatva;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxSzolgalathozKihelyezett;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxDBAtvett;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxEgyszeriAlk;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblFoglalkoztatottNeve;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons FoglalkoztatottPopupButtons;

        /// <summary>
        /// TextBoxLabelAdatotRogzitoIntezmeny is a TextBoxLabel declared between the
        /// foglalkoztatott controls and the ChkBoxKozpAltTov checkbox.
        /// </summary>
        protected synoro.Pages.UserControls.TextBoxLabel TextBoxLabelAdatotRogzitoIntezmeny;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBoxKozpAltTov;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBoxJogerosHatIntEr;

        /// <summary>
        /// The outer Probléma/Esetkezelés collapsible group is declared first. The inner
        /// PnlVezProblem group follows with its own CollapsiblePanelExtender.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ProblemaEsetkezelesPanel;

        protected System.Web.UI.WebControls.Panel ProblemaEsetkezesesVezPanel;

        protected System.Web.UI.WebControls.Label LabelProblemaEsetkezeses;

        protected System.Web.UI.WebControls.Image ImageProblemaEsetkezeses;

        /// <summary>
        /// CollapsiblePanelExtenderProblemaEsetkezeses belongs to the outer group;
        /// CollapsiblePanelExtenderProblem is the inner one.
        /// </summary>
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderProblemaEsetkezeses;

        protected System.Web.UI.WebControls.Panel ProblemaEsetkezeses;

        protected System.Web.UI.WebControls.Panel PnlVezProblem;

        protected System.Web.UI.WebControls.Label LabelProblem;

        protected System.Web.UI.WebControls.Image ImageProblem;

        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderProblem;

        protected System.Web.UI.WebControls.Panel PnlProblem;

        protected System.Web.UI.UpdatePanel ProblemaUpdatePanel;

        /// <summary>
        /// The grid-plus-"new"-button pairing starts here and recurs for each list section.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridViewProblema;

        protected System.Web.UI.WebControls.Button BtnNewProblema;

        /// <summary>
        /// LineBreak user controls are declared before each bántalmazás and elhanyagolás sub-panel.
        /// </summary>
        protected synoro.Pages.UserControls.LineBreak CsalBelBL;

        protected System.Web.UI.WebControls.Panel PnlCsalBelBantalmazas;

        protected System.Web.UI.WebControls.Label PnlCsalBelBantalmazasLabel;

        /// <summary>
        /// GridViewCsalBelBant, GridViewCsalKivBant and GridViewElhanyagol match the three
        /// ForgNaploBantElhanyagol data fields one to one.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridViewCsalBelBant;

        protected System.Web.UI.WebControls.Button BtnNewCsalBelBant;

        protected synoro.Pages.UserControls.LineBreak CsalKivBL;

        protected System.Web.UI.WebControls.Panel PnlCsalKivBantalmazas;

        protected System.Web.UI.WebControls.Label PnlCsalKivBantalmazasLabel;

        protected System.Web.UI.WebControls.GridView GridViewCsalKivBant;

        protected System.Web.UI.WebControls.Button BtnNewCsalKivBant;

        protected synoro.Pages.UserControls.LineBreak ElhanyBL;

        protected System.Web.UI.WebControls.Panel PNLelhanyagolas;

        protected System.Web.UI.WebControls.Label PNLelhanyagolasLabel;

        protected System.Web.UI.WebControls.GridView GridViewElhanyagol;

        protected System.Web.UI.WebControls.Button BtnNewElhanyagol;

        protected System.Web.UI.WebControls.Panel EsetkVezPnl;

        protected System.Web.UI.WebControls.Label EsetkLabel;

        protected System.Web.UI.WebControls.Image EsetkImage;

        /// <summary>
        /// CollapsiblePanelExtender1 has a generic name, but it sits in the Esetkezelés header
        /// group, between EsetkImage and EsetkPnl.
        /// </summary>
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;

        protected System.Web.UI.WebControls.Panel EsetkPnl;

        protected System.Web.UI.UpdatePanel EsetkezelesUpdatePanel;

        /// <summary>
        /// GridViewEsetkezeles and BtnNewEsetkezeles follow the same grid-and-button pattern.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridViewEsetkezeles;

        protected System.Web.UI.WebControls.Button BtnNewEsetkezeles;

        protected synoro.Pages.UserControls.LineBreak KapcsTartBL;

        /// <summary>
        /// The kapcsolattartási block holds single-valued inputs rather than a grid.
        /// </summary>
        protected System.Web.UI.WebControls.Panel PNLKapcsolattartasi;

        protected System.Web.UI.WebControls.Label PNLKapcsolattartasiLabel;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons KapcsTartElrendSzervPopupButtons;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblKapcsTartHatSzama;

        /// <summary>
        /// KapcsTartHatKelteInputDate and KapcsTartHatJogeroInputDate are two separate InputDate
        /// controls, not one InputDateRange.
        /// </summary>
        protected synoro.Pages.UserControls.InputDate KapcsTartHatKelteInputDate;

        protected synoro.Pages.UserControls.InputDate KapcsTartHatJogeroInputDate;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons KapcsTartJogSzemPopupButtons;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBKapcsTartRokoniAg;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxJavTetFelVizsg;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxMediacio;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxKapcsTartElmaradt;

        protected synoro.Pages.UserControls.TextBoxLabel TBLKapcsTartHely;

        protected synoro.Pages.UserControls.TextBoxLabel KapcsTartDolg;

        protected synoro.Pages.UserControls.TextBoxLabel TextBoxKapcsTartTartalma;

        protected synoro.Pages.UserControls.LineBreak MedBL;

        /// <summary>
        /// PNLMediacio contains two participant grids, matching the MedResztvevo and
        /// MedResztvevoJsz data fields.
        /// </summary>
        protected System.Web.UI.WebControls.Panel PNLMediacio;

        protected System.Web.UI.WebControls.Label PNLMediacioLabel;

        protected synoro.Pages.UserControls.InputDate InputDateMediacio;

        protected synoro.Pages.UserControls.TextBoxLabel TBLMedHelye;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblMediator;

        protected System.Web.UI.WebControls.Panel MedResztvevokGridPanel;

        protected System.Web.UI.WebControls.Label MedResztGridLbl;

        /// <summary>
        /// MedReszVGridView and MedResztvJogiSzemGV each have their own add button and their own
        /// detail popup further down.
        /// </summary>
        protected System.Web.UI.WebControls.GridView MedReszVGridView;

        protected System.Web.UI.WebControls.Button BtnAddMedResztvevo;

        protected System.Web.UI.WebControls.Panel MedResztvJogiSzemPnl;

        protected System.Web.UI.WebControls.Label MedResztvJogiSzemLbl;

        protected System.Web.UI.WebControls.GridView MedResztvJogiSzemGV;

        protected System.Web.UI.WebControls.Button BtnNewMedRvJsz;

        protected synoro.Pages.UserControls.TextBoxLabel RTBLMedEredm;

        protected System.Web.UI.WebControls.Panel JelzorendszerekJelzeseiPanel;

        protected System.Web.UI.WebControls.Panel JelzorendszerekjelzeseiVezPanel;

        protected System.Web.UI.WebControls.Label LabelJelzorendszerekjelzesei;

        protected System.Web.UI.WebControls.Image ImageJelzorendszerekjelzesei;

        protected AjaxControlToolkit.CollapsiblePanelExtender CPExtenderJelzrendszjelzesei;

        protected System.Web.UI.WebControls.Panel Jelzorendszerekjelzesei;

        protected System.Web.UI.UpdatePanel JelzrendszjelzeseiUpdatePanel;

        /// <summary>
        /// JelzesGridView and NewJelzesButton form the Jelzőrendszerek jelzései list.
        /// </summary>
        protected System.Web.UI.WebControls.GridView JelzesGridView;

        protected System.Web.UI.WebControls.Button NewJelzesButton;

        protected System.Web.UI.WebControls.Panel VeszPanel;

        protected System.Web.UI.WebControls.Panel VeszelyeztetettsegVezPanel;

        protected System.Web.UI.WebControls.Label VeszelyeztetettsegLabel;

        protected System.Web.UI.WebControls.Image VeszelyeztetettsegImage;

        protected AjaxControlToolkit.CollapsiblePanelExtender VeszelyeztetettsegCollapsiblePanelExtender;

        protected System.Web.UI.WebControls.Panel PanelVeszelyeztetettseg;

        protected System.Web.UI.UpdatePanel VeszUpdatePanel;

        protected System.Web.UI.WebControls.Label LblKozpontFeleTov;

        protected System.Web.UI.WebControls.Panel PanelKozpontFeleTov;

        /// <summary>
        /// CBDBHatIntKezdMiatt, CBDBKozpSpecSzolg and CBDBSulyosVesz are CheckBoxDB controls
        /// declared before VeszelyeztetettsegGridView.
        /// </summary>
        protected synoro.Pages.UserControls.CheckBoxDB CBDBHatIntKezdMiatt;

        protected synoro.Pages.UserControls.CheckBoxDB CBDBKozpSpecSzolg;

        protected synoro.Pages.UserControls.CheckBoxDB CBDBSulyosVesz;

        protected System.Web.UI.WebControls.GridView VeszelyeztetettsegGridView;

        protected System.Web.UI.WebControls.Button BtnNewVeszelyeztetettseg;

        protected System.Web.UI.WebControls.Panel JavTetHatIntPanel;

        protected System.Web.UI.WebControls.Panel JavHatIntEsEredmVezPanel;

        protected System.Web.UI.WebControls.Label JavHatIntEsEredmLabel;

        protected System.Web.UI.WebControls.Image JavHatIntEsEredmImage;

        protected AjaxControlToolkit.CollapsiblePanelExtender JavHatIntEsEredmCollapsiblePanelExtender;

        protected System.Web.UI.WebControls.Panel JavHatIntEsEredm;

        protected System.Web.UI.UpdatePanel JavTetHatIntUpdatePanel;

        /// <summary>
        /// JavHatIntGridView and BtnNewJavHatInt form the javaslat/határozat list.
        /// </summary>
        protected System.Web.UI.WebControls.GridView JavHatIntGridView;

        protected System.Web.UI.WebControls.Button BtnNewJavHatInt;

        /// <summary>
        /// UtogondPanel holds CBDBUtogondIgenyel and a nested UtogondozoiEllatasPanel with three
        /// DropDownDataBase controls.
        /// </summary>
        protected System.Web.UI.WebControls.Panel UtogondPanel;

        protected synoro.Pages.UserControls.CheckBoxDB CBDBUtogondIgenyel;

        protected System.Web.UI.WebControls.Panel UtogondozoiEllatasPanel;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBUtogondElrendOka;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBUtogondEllatasiSzukseglet;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBUtogondTEGYESZ;

        /// <summary>
        /// IDRUtogondozoiEllatas is an InputDateRange, one of two in the page;
        /// InputDataVeszelyeztetettsegRange is the other.
        /// </summary>
        protected synoro.Pages.UserControls.InputDateRange IDRUtogondozoiEllatas;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblUtgondHatSzam;

        /// <summary>
        /// TBLblUtGondHatSzamKelte and TBLblUtGondHatSzamVeglValas are typed InputDate even though
        /// they carry the TBLbl prefix.
        /// </summary>
        protected synoro.Pages.UserControls.InputDate TBLblUtGondHatSzamKelte;

        protected synoro.Pages.UserControls.InputDate TBLblUtGondHatSzamVeglValas;

        protected System.Web.UI.WebControls.Panel IntezkedesPanel;

        protected System.Web.UI.WebControls.Panel IntezkedesVezPanel;

        protected System.Web.UI.WebControls.Label LabelIntezkedes;

        protected System.Web.UI.WebControls.Image ImageIntezkedes;

        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderIntezkedes;

        protected System.Web.UI.WebControls.Panel Intezkedes;

        protected System.Web.UI.UpdatePanel IntezkedesekUpdatePanel;

        protected System.Web.UI.WebControls.GridView GridViewIntezkedesek;

        protected System.Web.UI.WebControls.Button BtnNewIntezkedes;

        /// <summary>
        /// A standard FileUpload sends its file only with a full postback. During an asynchronous
        /// UpdatePanel postback HasFile is false.
        /// </summary>
        protected System.Web.UI.WebControls.FileUpload AsyncFileUploadForgInt;

        protected System.Web.UI.WebControls.Button ButtonUploadForgIntFiles;

        /// <summary>
        /// GridViewForgIntFiles is declared beside the ForgInt upload button.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridViewForgIntFiles;

        /// <summary>
        /// The Adományozás collapsible section declares AdomanyGridView and NewAdomanyBtn.
        /// </summary>
        protected System.Web.UI.WebControls.Panel AdomanyozasPanel;

        protected System.Web.UI.WebControls.Panel AdomanyozasVezPanel;

        protected System.Web.UI.WebControls.Label LabelAdomanyozas;

        protected System.Web.UI.WebControls.Image ImageAdomanyozas;

        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderAdomanyozas;

        protected System.Web.UI.WebControls.Panel Adomanyozas;

        protected System.Web.UI.UpdatePanel AdomanyozasGridUpdatePanel;

        protected System.Web.UI.WebControls.GridView AdomanyGridView;

        protected System.Web.UI.WebControls.Button NewAdomanyBtn;

        /// <summary>
        /// The Rontott section holds CheckBoxDBRontott and two TextBoxLabels.
        /// </summary>
        protected System.Web.UI.WebControls.Panel RontottPanel;

        protected System.Web.UI.WebControls.Panel RontottVezPanel;

        protected System.Web.UI.WebControls.Label LabelRontott;

        protected System.Web.UI.WebControls.Image ImageRontott;

        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderRontott;

        protected System.Web.UI.WebControls.Panel PanelRontott;

        protected synoro.Pages.UserControls.CheckBoxDB CheckBoxDBRontott;

        protected synoro.Pages.UserControls.TextBoxLabel LblRogzitoUser;

        protected synoro.Pages.UserControls.TextBoxLabel LblRogzDatum;

        /// <summary>
        /// PrintUgyfelButton, IratFeltoltButton and CommonFileUploadBtn are plain Buttons.
        /// UgyfelINy and CommonFileUploadForg, typed IratmintaNyomtato and CommonFileUpload, are
        /// declared near the end.
        /// </summary>
        protected System.Web.UI.WebControls.Button PrintUgyfelButton;

        protected System.Web.UI.WebControls.Button IratFeltoltButton;

        protected System.Web.UI.WebControls.Button CommonFileUploadBtn;

        /// <summary>
        /// SzukitoButtonsControl1 is the only SzukitoButtonsControl field.
        /// </summary>
        protected synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;

        /// <summary>
        /// First detail popup group: panel, UpdatePanel, inputs, ButtonPanelControl, a Button and a
        /// ModalPopupExtender. The extender also offers server-side Show and Hide methods.
        /// </summary>
        protected System.Web.UI.WebControls.Panel VeszelyhelyzetReszletesPanel;

        protected System.Web.UI.UpdatePanel VeszReszlUpdatePanel;

        protected System.Web.UI.WebControls.Label Label10;

        protected System.Web.UI.WebControls.Label Label11;

        protected System.Web.UI.WebControls.Label Label12;

        protected synoro.Pages.UserControls.CheckBoxDB CheckBoxDBFoOk;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons VeszOkaPopupButtons;

        protected synoro.Pages.UserControls.InputDateRange InputDataVeszelyeztetettsegRange;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblVeszMegjegyzes;

        protected synoro.Pages.UserControls.ButtonPanelControl BPCVeszelyezt;

        /// <summary>
        /// KamuVeszButton is a plain Button declared immediately before the VeszPopup extender, as
        /// each Kamu… button is before its extender.
        /// </summary>
        protected System.Web.UI.WebControls.Button KamuVeszButton;

        protected AjaxControlToolkit.ModalPopupExtender VeszPopup;

        protected System.Web.UI.WebControls.Panel JavHatIntReszletesPanel;

        protected System.Web.UI.UpdatePanel JavHatIntUpdatePanel;

        /// <summary>
        /// NemMentettFelulvizsgalatError and NemMentettFvErrorLbl sit at the top of the javaslat
        /// detail panel.
        /// </summary>
        protected System.Web.UI.WebControls.Panel NemMentettFelulvizsgalatError;

        protected System.Web.UI.WebControls.Label NemMentettFvErrorLbl;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons JavaslatotTevoIntPopupButtons;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons JavaslatotFogadoIntPopupButtons;

        protected synoro.Pages.UserControls.TextBoxLabel TextBoxLabelJavTevFogl;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons HatHozoSzervPopupButtons;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxDBHatKozvErt;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxDBKozpNemlegesJavaslat;

        protected synoro.Pages.UserControls.CheckBoxDB CheckBoxDBNemlegesJavbolHatInt;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBJavaslatTart;

        protected synoro.Pages.UserControls.InputDate InputDateJavaslatIdopontja;

        protected synoro.Pages.UserControls.CheckBoxDB ChkBxDBCsaladiPotlekFelulvizsgalata;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblJavHatIntTartalma;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBJavaslatAllapota;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblHatszam;

        protected synoro.Pages.UserControls.InputDate InputDateHatszamKelte;

        protected synoro.Pages.UserControls.InputDate InputDateHatszamJogero;

        /// <summary>
        /// JavaslatErrorPanel and JavaslatErrorLabel form a second panel-and-label pair in the
        /// javaslat detail.
        /// </summary>
        protected System.Web.UI.WebControls.Panel JavaslatErrorPanel;

        protected System.Web.UI.WebControls.Label JavaslatErrorLabel;

        /// <summary>
        /// ElfogadottJavaslatPanel and ElutasitottPanel are separate panels in the javaslat detail,
        /// each with its own controls.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ElfogadottJavaslatPanel;

        protected System.Web.UI.WebControls.Panel JavHatIntFelulvizsgPanel;

        protected System.Web.UI.WebControls.Label LblFelulvizsgalat;

        /// <summary>
        /// JavHatIntFelulvizsgGridView and BtnNewJavHatIntFelulv are nested inside the javaslat
        /// detail popup. That makes the felülvizsgálat popup below a second level of editing.
        /// </summary>
        protected System.Web.UI.WebControls.GridView JavHatIntFelulvizsgGridView;

        protected System.Web.UI.WebControls.Button BtnNewJavHatIntFelulv;

        protected System.Web.UI.WebControls.Panel ElutasitottPanel;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons JavHatIntElutasitasOkaPopupButtons;

        protected synoro.Pages.UserControls.ButtonPanelControl BPCJavHatInt;

        protected System.Web.UI.WebControls.Button KamuHatIntButton;

        protected AjaxControlToolkit.ModalPopupExtender JavHatIntPopup;

        /// <summary>
        /// The felülvizsgálat detail has its own UpdatePanel, ButtonPanelControl and
        /// ModalPopupExtender, separate from JavHatIntPopup.
        /// </summary>
        protected System.Web.UI.WebControls.Panel JavaslatFelulvizsgalatReszletesPanel;

        protected System.Web.UI.UpdatePanel JavaslatFelulvizsgalatReszletesUpdatePanel;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBJavHatIntFelulvDontes;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblJavHatIntFelulvHatSzam;

        protected synoro.Pages.UserControls.InputDate InputDateJavHatIntFelulvHatszamKelte;

        protected synoro.Pages.UserControls.InputDate InputDateJavHatIntFelulvJogero;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons JavHatIntMegszuntOkaPopupButtons;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblJavHatIntFelulvMegj;

        protected synoro.Pages.UserControls.ButtonPanelControl JavHatIntFelulvBPC;

        protected System.Web.UI.WebControls.Button KamuJavFelulVizsgButton;

        protected AjaxControlToolkit.ModalPopupExtender PopupJavTetFelulv;

        /// <summary>
        /// The MedResztvevo detail group declares two read-only-style TextBoxLabels for birth date
        /// and mother's name.
        /// </summary>
        protected System.Web.UI.WebControls.Panel MedResztvevokReszletesAdatokPanel;

        protected System.Web.UI.UpdatePanel MedResztvevokUpdatePanel;

        protected System.Web.UI.WebControls.Label MedResztvevokReszLabel;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons MedResztvevPopupButtons;

        protected synoro.Pages.UserControls.TextBoxLabel TBLMedResztvSzulido;

        protected synoro.Pages.UserControls.TextBoxLabel TBLMedResztvAnyjaNeve;

        protected synoro.Pages.UserControls.ButtonPanelControl ReszletesMedResztvevokBPC;

        protected System.Web.UI.WebControls.Button Kamu1Button;

        protected AjaxControlToolkit.ModalPopupExtender MedResztvevokPopup;

        protected System.Web.UI.WebControls.Panel MedResztvJogiSzemReszlAdatokPanel;

        protected System.Web.UI.UpdatePanel MedResztvJogiSzemUpdatePanel;

        protected System.Web.UI.WebControls.Label MedResztvJogiSzemReszlLbl;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons MedResztvJogiSzemPopupButtons;

        /// <summary>
        /// LblMRJSZTelefon and LblMRJSZMail are plain Labels rather than TextBoxLabel controls.
        /// </summary>
        protected System.Web.UI.WebControls.Label LblMRJSZTelefon;

        protected System.Web.UI.WebControls.Label LblMRJSZMail;

        protected synoro.Pages.UserControls.ButtonPanelControl MedResztvJogiSzemReszlAdatokBPC;

        protected System.Web.UI.WebControls.Button KamuButton1;

        protected AjaxControlToolkit.ModalPopupExtender MedResztvJogiSzemPopup;

        /// <summary>
        /// The Jelzőrendszer detail group holds JelzorJelzPopup.
        /// </summary>
        protected System.Web.UI.WebControls.Panel JelzorJelzReszlAdatokPnl;

        protected System.Web.UI.UpdatePanel JelzorJelzUpdatePanel;

        protected System.Web.UI.WebControls.Label JelzRendLbl;

        /// <summary>
        /// maganVJogiszemelyDDDB starts with a lower-case letter, unlike the other DropDownDataBase
        /// fields.
        /// </summary>
        protected synoro.Pages.UserControls.DropDownDataBase maganVJogiszemelyDDDB;

        protected synoro.Pages.UserControls.InputDate JelzesInputDate;

        protected synoro.Pages.UserControls.TextBoxLabel TblblJelzestAdo;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons JogiSzemelyPopupButtons;

        protected synoro.Pages.UserControls.TextBoxLabel JszJrTipus;

        protected synoro.Pages.UserControls.CheckBoxDB CBDBNemKozvetlenJelzes;

        protected synoro.Pages.UserControls.TextBoxLabel jelzesTartalmaTBLbl;

        protected synoro.Pages.UserControls.ButtonPanelControl ReszletesJelzesekBPC;

        protected System.Web.UI.WebControls.Button KamuButton2;

        protected AjaxControlToolkit.ModalPopupExtender JelzorJelzPopup;

        /// <summary>
        /// The Adományozás detail group holds AdomanyozasPopup and ReszletesAdomanyBPC.
        /// </summary>
        protected System.Web.UI.WebControls.Panel AdomanyozasReszlAdatokPnl;

        protected System.Web.UI.UpdatePanel AdomanyozasUpdatePanel;

        protected System.Web.UI.WebControls.Label AdomanyozasLbl;

        protected synoro.Pages.UserControls.SzuroControl.PopupButtons AdomanyTipusPopupButtons;

        protected synoro.Pages.UserControls.InputDate AdomanyInputDate;

        protected synoro.Pages.UserControls.TextBoxLabel AdomanyTBLbl;

        protected synoro.Pages.UserControls.ButtonPanelControl ReszletesAdomanyBPC;

        protected System.Web.UI.WebControls.Button KamuButton3;

        protected AjaxControlToolkit.ModalPopupExtender AdomanyozasPopup;

        protected System.Web.UI.WebControls.Panel ProblemaReszletesPanel;

        protected System.Web.UI.UpdatePanel ProblemaReszletesUpdatePanel;

        protected System.Web.UI.WebControls.Label ProblemaReszletesLabel;

        protected synoro.Pages.UserControls.CheckBoxDB CBDBElsodleges;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBProblema;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblEspedig;

        protected synoro.Pages.UserControls.ButtonPanelControl ProblemaBPC;

        /// <summary>
        /// GridViewOldProblema is a second grid inside the probléma detail popup, separate from
        /// GridViewProblema.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridViewOldProblema;

        protected System.Web.UI.WebControls.Button KamuButton4;

        protected AjaxControlToolkit.ModalPopupExtender ProblemaPopup;

        /// <summary>
        /// The Esetkezelés detail group has two DropDownDataBase controls and BPCEsetkezeles.
        /// </summary>
        protected System.Web.UI.WebControls.Panel EsetkezelesReszletesPanel;

        protected System.Web.UI.UpdatePanel EsetkezelesReszletesUpdatePanel;

        protected System.Web.UI.WebControls.Label EsetkezelesLabel;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBEsetkezeles;

        protected synoro.Pages.UserControls.TextBoxLabel TBLblEsetkezEspedig;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBKozpontnalVegzett;

        protected synoro.Pages.UserControls.ButtonPanelControl BPCEsetkezeles;

        protected System.Web.UI.WebControls.Button KamuButton5;

        protected AjaxControlToolkit.ModalPopupExtender EsetkezelesPopup;

        protected System.Web.UI.WebControls.Panel IntezkedesekReszletesPanel;

        protected System.Web.UI.UpdatePanel IntezkedesekReszletesUpdatePanel;

        protected System.Web.UI.WebControls.Label IntezkedesekLabel;

        protected synoro.Pages.UserControls.InputDate IntezkedesekInputDate;

        /// <summary>
        /// IntezkedesekTextBoxLabel is the only HtmlTextBoxLabel field in the class.
        /// </summary>
        protected synoro.Pages.UserControls.HtmlTextBoxLabel IntezkedesekTextBoxLabel;

        protected synoro.Pages.UserControls.ButtonPanelControl BPCIntezkedesek;

        protected System.Web.UI.WebControls.Button KamuButton6;

        protected AjaxControlToolkit.ModalPopupExtender IntezkedesekPopup;

        /// <summary>
        /// A single bántalmazás/elhanyagolás detail group is declared for all three grids, just as
        /// one DataRow and one flag serve all three data fields.
        /// </summary>
        protected System.Web.UI.WebControls.Panel BantelhanyagolReszletesPanel;

        protected System.Web.UI.UpdatePanel BantelhanyagolUpdatePanel;

        protected System.Web.UI.WebControls.Label LabelBantelhanyagol;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBElkoveto;

        protected synoro.Pages.UserControls.DropDownDataBase DDDBBantelhanyagolTipus;

        protected synoro.Pages.UserControls.CheckBoxDB CheckBoxDBCsalbel;

        protected synoro.Pages.UserControls.CheckBoxDB CheckBoxDBBantalmazott;

        protected synoro.Pages.UserControls.ButtonPanelControl BPCBantelhanyagol;

        protected System.Web.UI.WebControls.Button KamuButton7;

        protected AjaxControlToolkit.ModalPopupExtender PopupBantElhanyagol;

        protected synoro.Pages.UserControls.IratmintaNyomtato UgyfelINy;

        protected synoro.Pages.UserControls.CommonFileUpload CommonFileUploadForg;

        /// <summary>
        /// The SelectMinden group has two named buttons plus SM_Button and SelMinPopUp, but no
        /// ButtonPanelControl.
        /// </summary>
        protected System.Web.UI.WebControls.Panel SelectMindenPanel;

        protected System.Web.UI.UpdatePanel SelectMindenUpdatePanel;

        protected System.Web.UI.WebControls.Label SelectMindenLabel;

        protected synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;

        protected System.Web.UI.WebControls.Button SelectMindenMaradButton;

        protected System.Web.UI.WebControls.Button SelectMindenCancelButton;

        protected System.Web.UI.WebControls.Button SM_Button;

        protected AjaxControlToolkit.ModalPopupExtender SelMinPopUp;

        /// <summary>
        /// EditPEW is the only PopupEditWindow field.
        /// </summary>
        protected synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;

        #endregion
    }
}
