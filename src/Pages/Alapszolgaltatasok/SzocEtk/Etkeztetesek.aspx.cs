/*
 * Drives a list-and-detail screen over EtkezFelvetel records. Page_Load builds two SqlDataSource
 * queries, one for the filtered list and one for the detail row, and hands them to
 * EtkeztetesekSzGC, whose New_Item_Event and Edit_Mode_Event prepare the detail panel. Three child
 * collections (EtkezFelulvizsg, panasz and szunetel rows) and a monthly per-day sheet are edited
 * in modal popups against in-memory DataTables, and none of them reaches the database until OnSave
 * stamps the rows with the saved record's index and runs their adapters. Editing state lives in
 * Session under keys prefixed with UniqCode: Page_PreInit restores it, Page_Unload writes it back,
 * and a popup pointer above -1 (or vanEtkezHavi) makes Page_Load reopen that popup on the next
 * postback. Each popup follows one cycle: a New or grid-select handler sets its new-flag, pointer
 * and edit row, Save or Delete changes the table and resets the pointer to -1, and Cancel only
 * resets.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Class.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;
using InputDateRange = synoro.Pages.UserControls.InputDateRange;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    /// <summary>
    /// The fields before the control declarations hold the editing state that has to survive
    /// postbacks; the page rebuilds everything else on each request.
    /// </summary>
    public class Etkeztetesek : System.Web.UI.Page
    {
        /// <summary>
        /// Cast from Page.Master in Page_Load and used to show error messages, both on the page and
        /// inside popups.
        /// </summary>
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Rebuilt on every request in Page_Load, because its WHERE clause depends on the current
        /// filter checkboxes and on the logged-in user.
        /// </summary>
        System.Web.UI.WebControls.SqlDataSource EtkeztetesekDS;
        /// <summary>
        /// Holds the detail query for one record and, in UpdateCommand, the column list handed to
        /// the grid control with it.
        /// </summary>
        System.Web.UI.WebControls.SqlDataSource EtkeztetesekReszlDS;

        /// <summary>
        /// Selects which group of popup fields save_session copies into Session.
        /// </summary>
        protected enum popups
        {
            Felulvizsg,Panasz,Szunet,EtkezHavi
        }

        /// <summary>
        /// True between New_Item_Event and the next save or cancel; OnSave uses it to seed the Akt
        /// free-meal flags and to skip logging for records that did not exist before.
        /// </summary>
        bool ujEtkeztetes;

        /// <summary>
        /// Review popup state: ujFelulvizsgalat marks a row not yet in the table,
        /// FelulvizsgalatEditRow holds that detached row, and FelulvizsgalatMutato is the
        /// EtkezFelulvizsgID being shown, with -1 meaning the popup is closed.
        /// </summary>
        bool ujFelulvizsgalat;
        EtkFelulvizsgalatClass Felulvizsgalat;
        DataRow FelulvizsgalatEditRow;
        int FelulvizsgalatMutato = -1;

        /// <summary>
        /// Same pattern as the review popup, for the panasz rows held by Panaszka.
        /// </summary>
        bool ujPanasz;
        EtkezPanaszClass Panaszka;
        DataRow PanaszkaEditRow;
        int PanaszMutato = -1;

        /// <summary>
        /// Same pattern for the szunetel rows held by Szunetke; Load_EtkezHavi also reads their
        /// Kezdete and Vege dates to lock days.
        /// </summary>
        bool ujSzunet;
        EtkezSzunetelClass Szunetke;
        DataRow SzunetkeEditRow;
        int SzunetMutato = -1;

        /// <summary>
        /// vanEtkezHavi keeps the monthly popup open across postbacks; EtkezHavi holds the loaded
        /// month, its year and month, and its edit row.
        /// </summary>
        bool vanEtkezHavi;
        EtkezHaviClass EtkezHavi;

        /// <summary>
        /// While true, Page_Load shows the document printer control again on every postback.
        /// </summary>
        bool IratmintaNyomtatas;

        /// <summary>
        /// Obtained in Page_PreInit for the catalog named by the Catalog cookie; opened on demand
        /// before adapter updates and commands.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Session key prefix, replaced in Page_PreInit by "ETK" plus the Iframe query value so
        /// each frame keeps separate state; Iframe=2 gives keys such as ETK2ujPanasz.
        /// </summary>
        string UniqCode = "U0";
        /// <summary>
        /// Passed to the grid control and to NewLog; being static, one value is shared by every
        /// instance of the page.
        /// </summary>
        static int MenuNumber = 1315;

        protected ErrorMsgController ETKErrorMsgController;
        protected Panel SzurokPanel;
        protected CheckBoxDB SajatCheckBoxDB;
        protected CheckBoxDB RontSzurCheckBoxDB;
        protected LineBreak SzurokLB;
        protected Panel EtkeztetesekPanel;
        protected SzukitoGridControl EtkeztetesekSzGC;
        protected EtkezToltsdKi HsnyKEtkezToltsdKi;
        protected Panel EtkeztetesekReszletesAdatokPanel;
        protected Label LblRontott;
        protected BtnNyitZar EtkeztetesekBtnNyitZar;
        protected Panel AdatokPanel;
        protected TextBoxLabel TelephelyIDTextBoxLabel;
        protected TextBoxLabel UgyintezoIDTextBoxLabel;
        protected TextBoxLabel UgyfelIDTextBoxLabel;
        protected TextBoxLabel MasFizetDijatIDTextBoxLabel;
        protected TextBoxLabel EtkFelvetelIDTextBoxLabel;
        protected TextBoxLabel KonyhaIDTextBoxLabel;
        protected TextBoxLabel EtkezModjaTextBoxLabel;
        protected CheckBoxDB AktMegszuntCheckBoxDB;
        protected TextBoxLabel AktIncomeTextBoxLabel;
        protected CheckBoxDB AktIngyenKajaCheckBoxDB;
        protected TextBoxLabel AktSzemTerDijTextBoxLabel;
        protected TextBoxLabel AktSzallDijTextBoxLabel;
        protected TextBoxLabel AktSzallDijSzabTextBoxLabel;
        protected CheckBoxDB AktIngyenSzallCheckBoxDB;
        protected CheckBoxDB AktMasFizetDijatCheckBoxDB;
        protected TextBoxLabel AktMasFizetDijatIDTextBoxLabel;
        protected UpdatePanel EtkeztetesekUpdatePanel;
        protected Panel EtkeztetesekVezPanel;
        protected Label EtkeztetesekLabel;
        protected System.Web.UI.WebControls.Image EtkeztetesekImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender EtkeztetesekColPanExt;
        protected Panel EtkeztetesekCsukiPanel;
        protected InputDate BeerkezesDatumaInputDate;
        protected PopupWindow KerelemIDPopupWindow;
        protected TextBoxLabel Kerbrivemex_NevTextBoxLabel;
        protected UpdatePanel UgyfelUpdatePanel;
        protected Panel UgyfelVezPanel;
        protected Label UgyfelLabel;
        protected System.Web.UI.WebControls.Image UgyfelImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender UgyfelColPanExt;
        protected Panel UgyfelPanelCsukiPanel;
        protected TextBoxLabel FelvUgyiratszamTextBoxLabel;
        protected InputDate FelvetelDatumaInputDate;
        protected LineBreak LineBreak19;
        protected DropDownDataBase DDDBTitulus;
        protected TextBoxLabel UgyfelNevTextBoxLabel;
        protected InputDate SzulIdoInputDate;
        protected TextBoxLabel AnyjaNeveTextBoxLabel;
        protected TextBoxLabel TAJSzamTextBoxLabel;
        protected TextBoxLabel NyugSzamTextBoxLabel;
        protected DropDownDataBase EllatasIdotartamaDropDownDataBase;
        protected InputDateRange JogosultsagInputDateRange;
        protected TextBoxLabel KonyhaNeveTextBoxLabel;
        protected TextBoxLabel EtkezModjaNeveTextBoxLabel;
        protected CheckBoxDB DietasCheckBoxDB;
        protected CheckBoxDB IngyenKajaCheckBoxDB;
        protected TextBoxLabel IncomeTextBoxLabel;
        protected TextBoxLabel SzemTerDijTextBoxLabel;
        protected CheckBoxDB MasFizetDijatCheckBoxDB;
        protected TextBoxLabel SzallDijTextBoxLabel;
        protected TextBoxLabel SzallDijSzabTextBoxLabel;
        protected LineBreak SzallLineBreak;
        protected CheckBoxDB IngyenSzallCheckBoxDB;
        protected CheckBoxDB ElfogadCheckBoxDB;
        protected LineBreak LineBreak20;
        protected CheckBoxDB VarBentlakCheckBoxDB;
        protected CheckBoxDB FellebezettCheckBoxDB;
        protected LineBreak LineBreak31;
        protected InputDate FellebezettDatumInputDate;
        protected LineBreak LineBreak30;
        protected TextBoxLabel FellebezettEredmenyTextBoxLabel;
        protected SelMonth TargyHoSelMonth;
        protected Button INaploButton;
        protected Button EtkezHaviKamuButton;
        protected AjaxControlToolkit.ModalPopupExtender EtkezHaviModalPopupExtender;
        protected UpdatePanel MasFizetUpdatePanel;
        protected Panel MasFizetVezPanel;
        protected Label MasFizetLabel;
        protected System.Web.UI.WebControls.Image MasFizetImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender MasFizetColPanExt;
        protected Panel MasFizetPanel;
        protected TextBoxLabel FizetUgyfelNevTextBoxLabel;
        protected TextBoxLabel FizetTelTextBoxLabel;
        protected TextBoxLabel FizetoEMailTextBoxLabel;
        protected TextBoxLabel FizetoCimeTextBoxLabel;
        protected InputDateRange FizetoInputDateRange;
        protected Panel MegjegyzVezPanel;
        protected Label MegjegyzLabel;
        protected System.Web.UI.WebControls.Image MegjegyzImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender MegjegyzColPanExt;
        protected Panel MegjegyzPanel;
        protected TextBoxLabel MegjegyzTextBoxLabel;
        protected UpdatePanel FelulvizsgUpdatePanel;
        protected Panel EtkezFelulvizsgVezPanel;
        protected Label EtkezFelulvizsgPanelLabel;
        protected System.Web.UI.WebControls.Image EtkezFelulvizsgImg;
        protected AjaxControlToolkit.CollapsiblePanelExtender EtkezFelulvizsgPanelColPanExt;
        protected Panel EtkezFelulvizsgPanel;
        protected CheckBoxDB ShowRontFvCheckBoxDB;
        protected GridView FelulvizsgGridView;
        protected Button NewFelulvizsgButton;
        protected Button FelulvizsgKamuButton;
        protected AjaxControlToolkit.ModalPopupExtender FelulvizsgPopup;
        protected UpdatePanel PanaszUpdatePanel;
        protected Panel EtkezPanaszVezPanel;
        protected Label EtkezPanaszPanelLabel;
        protected System.Web.UI.WebControls.Image EtkezPanaszImg;
        protected AjaxControlToolkit.CollapsiblePanelExtender CimPanelColPanExt;
        protected Panel EtkezPanaszCsukiPanel;
        protected GridView EtkezPanaszGridView;
        protected Button EtkezPanaszButton;
        protected Button PanaszKamuButton;
        protected AjaxControlToolkit.ModalPopupExtender PanaszPopup;
        protected UpdatePanel SzunetUpdatePanel;
        protected Panel EtkezSzunetelVezPanel;
        protected Label EtkezSzunetelPanelLabel;
        protected System.Web.UI.WebControls.Image EtkezSzunetelImg;
        protected AjaxControlToolkit.CollapsiblePanelExtender EtkezSzunetelPanelColPanExt;
        protected Panel EtkezSzunetelCsukiPanel;
        protected GridView SzunetelGridView;
        protected Button NewSzunetelButton;
        protected Button SzunetKamuButton;
        protected AjaxControlToolkit.ModalPopupExtender SzunetPopup;
        protected CheckBoxDB rontottCheckBoxDB;
        protected TextBoxLabel RogzitoTextBoxLabel;
        protected TextBoxLabel RogzitesDatumaTextBoxLabel;
        protected Button PrintUgyfelButton;
        protected Button IratFeltoltButton;
        protected SzukitoButtonsControl EtkeztetesekSzukButCont;
        protected Panel EtkezFelulvizsgReszlPanel;
        protected UpdatePanel FelviPanel;
        protected Label FelulvLabel;
        protected InputDate DatumInputDate;
        protected PopupWindow VegeztePopupWindow;
        protected PopupWindow EllenorPopupWindow;
        protected DropDownDataBase FelvizsgTipDDDB;
        protected HSNYRendHavJov EtkezFelulvizsgRendHavJov;
        protected CheckBoxDB FVIngyenKajaCheckBoxDB;
        protected TextBoxLabel FVSzemTerDijTextBoxLabel;
        protected CheckBoxDB FVIngyenSzallCheckBoxDB;
        protected TextBoxLabel FVSzallDijTextBoxLabel;
        protected TextBoxLabel FVSzallDijSzabTextBoxLabel;
        protected CheckBoxDB EgyeniCheckBoxDB;
        protected Button SzamitasButton;
        protected CheckBoxDB FVMasFizetCheckBoxDB;
        protected Panel FVMasFizetPopPanel;
        protected Panel FVMasFizetVezPanel;
        protected Label FVMasFizetLabel;
        protected System.Web.UI.WebControls.Image FVMasFizetImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender FVMasFizetColPanExt;
        protected Panel Csuki1Panel;
        protected PopupWindow FVMasFizetPopupWindow;
        protected LineBreak LineBreak24;
        protected TextBoxLabel FVFizTelTextBoxLabel;
        protected TextBoxLabel FVFizEMailTextBoxLabel;
        protected TextBoxLabel FVFizCimeTextBoxLabel;
        protected InputDateRange FVFizetoInputDateRange;
        protected CheckBoxDB MegszuntCheckBoxDB;
        protected Panel MegszuntPanel;
        protected Panel MegszuntVezPanel;
        protected Label MegszuntLabel;
        protected System.Web.UI.WebControls.Image MegszuntImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender MegszuntCollapsiblePanelExtender;
        protected Panel Csuki2Panel;
        protected TextBoxLabel MegszUgyiratszamTextBoxLabel;
        protected InputDate Megsz_HatKelteInputDate;
        protected DropDownDataBase MegszOkaIDDDB;
        protected TextBoxLabel Terti2megjegyTextBoxLabel;
        protected TextBoxLabel EredmenyTextBoxLabel;
        protected TextBoxLabel EtkezFelulvizsgIDTextBoxLabel;
        protected CheckBoxDB FvRontottCheckBoxDB;
        protected ButtonPanelControl ReszletesFelulvizsgBPC;
        protected Panel EtkezPanaszReszlPanel;
        protected UpdatePanel PanaszReszlUpdatePanel;
        protected Label PanaszLabel;
        protected TextBoxLabel EtkezPanaszIDTextBoxLabel;
        protected PopupWindow UgyfelIDPopupWindow;
        protected LineBreak LineBreak14;
        protected InputDate PanDatumInputDate;
        protected TextBoxLabel PanaszTargyaTextBoxLabel;
        protected CheckBoxDB lezarvaCheckBoxDB;
        protected LineBreak LineBreak12;
        protected TextBoxLabel PanaszSzovegeTextBoxLabel;
        protected TextBoxLabel EredmenyeTextBoxLabel;
        protected LineBreak LineBreak13;
        protected TextBoxLabel JogKepviNevTextBoxLabel1;
        protected TextBoxLabel JogKepvTelTextBoxLabel;
        protected TextBoxLabel JogKepvEmailTextBoxLabel;
        protected LineBreak LineBreak21;
        protected TextBoxLabel JogKepvCimeTextBoxLabel;
        protected LineBreak LineBreak22;
        protected ButtonPanelControl EtkezPanaszReszlBPC;
        protected Panel EtkezSzunetelReszlPanel;
        protected UpdatePanel SzunetReszlUpdatePanel;
        protected Label SzunetLabel;
        protected InputDate SzunDatumInputDate;
        protected InputDateRange MunkaInputDateRange;
        protected DropDownDataBase EtkezSzunOkIDDDB;
        protected LineBreak LineBreak1;
        protected ButtonPanelControl EtkezSzunetelReszlBPC;
        protected Panel EtkezHaviPanel;
        protected UpdatePanel EtkezHaviUpdatePanel;
        protected Label HaviLabel;
        protected HtmlTable FoTabla;
        protected Label informLabel;
        protected Label inform2Label;
        /// <summary>
        /// One plan checkbox per day number 1 to 31; the monthly handlers reach them through
        /// FindControl with the day number appended to the name.
        /// </summary>
        protected CheckBox TervCheckBox1, TervCheckBox2, TervCheckBox3, TervCheckBox4, TervCheckBox5, TervCheckBox6, TervCheckBox7, TervCheckBox8,
            TervCheckBox9, TervCheckBox10, TervCheckBox11, TervCheckBox12, TervCheckBox13, TervCheckBox14, TervCheckBox15, TervCheckBox16,
            TervCheckBox17, TervCheckBox18, TervCheckBox19, TervCheckBox20, TervCheckBox21, TervCheckBox22, TervCheckBox23, TervCheckBox24,
            TervCheckBox25, TervCheckBox26, TervCheckBox27, TervCheckBox28, TervCheckBox29, TervCheckBox30, TervCheckBox31;
        protected Button MindJel1Button;
        protected Button MindNemJel1Button;
        protected Label Label1;
        /// <summary>
        /// Second row of day checkboxes, stored in the d1 to d31 columns of the monthly edit row.
        /// </summary>
        protected CheckBox dCheckBox1, dCheckBox2, dCheckBox3, dCheckBox4, dCheckBox5, dCheckBox6, dCheckBox7, dCheckBox8,
            dCheckBox9, dCheckBox10, dCheckBox11, dCheckBox12, dCheckBox13, dCheckBox14, dCheckBox15, dCheckBox16,
            dCheckBox17, dCheckBox18, dCheckBox19, dCheckBox20, dCheckBox21, dCheckBox22, dCheckBox23, dCheckBox24,
            dCheckBox25, dCheckBox26, dCheckBox27, dCheckBox28, dCheckBox29, dCheckBox30, dCheckBox31;
        protected Label inform3Label;
        /// <summary>
        /// Transport row of day checkboxes; Load_EtkezHavi shows them for real days only when
        /// inform3Label is visible.
        /// </summary>
        protected CheckBox SzallCheckBox1, SzallCheckBox2, SzallCheckBox3, SzallCheckBox4, SzallCheckBox5, SzallCheckBox6, SzallCheckBox7, SzallCheckBox8,
            SzallCheckBox9, SzallCheckBox10, SzallCheckBox11, SzallCheckBox12, SzallCheckBox13, SzallCheckBox14, SzallCheckBox15, SzallCheckBox16,
            SzallCheckBox17, SzallCheckBox18, SzallCheckBox19, SzallCheckBox20, SzallCheckBox21, SzallCheckBox22, SzallCheckBox23, SzallCheckBox24,
            SzallCheckBox25, SzallCheckBox26, SzallCheckBox27, SzallCheckBox28, SzallCheckBox29, SzallCheckBox30, SzallCheckBox31;
        protected Label inform4Label;
        /// <summary>
        /// Second transport row, stored in the szabszall columns and shown under the same rule as
        /// the row above.
        /// </summary>
        protected CheckBox SzabSzallCheckBox1, SzabSzallCheckBox2, SzabSzallCheckBox3, SzabSzallCheckBox4, SzabSzallCheckBox5, SzabSzallCheckBox6, SzabSzallCheckBox7, SzabSzallCheckBox8,
            SzabSzallCheckBox9, SzabSzallCheckBox10, SzabSzallCheckBox11, SzabSzallCheckBox12, SzabSzallCheckBox13, SzabSzallCheckBox14, SzabSzallCheckBox15, SzabSzallCheckBox16,
            SzabSzallCheckBox17, SzabSzallCheckBox18, SzabSzallCheckBox19, SzabSzallCheckBox20, SzabSzallCheckBox21, SzabSzallCheckBox22, SzabSzallCheckBox23, SzabSzallCheckBox24,
            SzabSzallCheckBox25, SzabSzallCheckBox26, SzabSzallCheckBox27, SzabSzallCheckBox28, SzabSzallCheckBox29, SzabSzallCheckBox30, SzabSzallCheckBox31;
        protected ButtonPanelControl EtkezHaviBPC;
        /// <summary>
        /// Document printer control; its Close_Nyomtato_Event clears IratmintaNyomtatas so
        /// Page_Load stops reopening it.
        /// </summary>
        protected IratmintaNyomtato UgyfelINy;

        /// <summary>
        /// Raw POPUP query value; only "1" switches to popup mode, and a missing parameter gives
        /// null, which counts as normal mode.
        /// </summary>
        string POPUP
        {
            get
            {
                return Request.QueryString["POPUP"];
            }
        }
        /// <summary>
        /// Copies one group's fields into Session under UniqCode-prefixed keys; Page_PreInit reads
        /// the same key names back, so a key renamed here must be renamed there as well.
        /// </summary>
        protected void save_session(popups part)
        {
            switch (part)
            {
                case popups.Felulvizsg:
                    Session[UniqCode + "ujFelulvizsgalat"] = ujFelulvizsgalat;
                    Session[UniqCode + "FelulvizsgalatMutato"] = FelulvizsgalatMutato;
                    Session[UniqCode + "Felulvizsgalat"] = Felulvizsgalat;
                    Session[UniqCode + "FelulvizsgalatEditRow"] = FelulvizsgalatEditRow;
                    break;
                case popups.Panasz:
                    Session[UniqCode + "ujPanasz"] = ujPanasz;
                    Session[UniqCode + "PanaszMutato"] = PanaszMutato;
                    Session[UniqCode + "Panaszka"] = Panaszka;
                    Session[UniqCode + "PanaszkaEditRow"] = PanaszkaEditRow;
                    break;
                case popups.Szunet:
                    Session[UniqCode + "ujSzunet"] = ujSzunet;
                    Session[UniqCode + "SzunetMutato"] = SzunetMutato;
                    Session[UniqCode + "Szunetke"] = Szunetke;
                    Session[UniqCode + "SzunetkeEditRow"] = SzunetkeEditRow;
                    break;
                case popups.EtkezHavi:
                    Session[UniqCode + "vanEtkezHavi"] = vanEtkezHavi;
                    Session[UniqCode + "EtkezHavi"] = EtkezHavi;
                    break;
            }
        }

        /// <summary>
        /// Runs after OnPreInit has chosen the master page: gets the connection for the catalog in
        /// the Catalog cookie, then restores the editing state written by the previous Page_Unload.
        /// </summary>
        protected void Page_PreInit(object sender, System.EventArgs e)
        {
            // Request.Cookies yields null for a missing cookie, so the page needs the Catalog
            // cookie before anything else can run.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // A first, non-popup request abandons the session, dropping state from an earlier
            // visit; popup requests and postbacks keep it.
            if (this.POPUP != "1" && !this.IsPostBack)
            {
                Session.Abandon();
            }

            // Has to run before the restore below, since every key is read with this prefix.
            UniqCode = "ETK" + Request.QueryString["Iframe"];
            // The ujEtkeztetes key serves as the marker that the whole set was written; the
            // unboxing casts below would throw on a missing key, so they run only once it exists.
            if (Session[UniqCode + "ujEtkeztetes"] != null)
            {
                ujEtkeztetes = (bool)Session[UniqCode + "ujEtkeztetes"];

                ujFelulvizsgalat = (bool)Session[UniqCode + "ujFelulvizsgalat"];
                FelulvizsgalatMutato = (int)Session[UniqCode + "FelulvizsgalatMutato"];
                Felulvizsgalat = (EtkFelulvizsgalatClass)Session[UniqCode + "Felulvizsgalat"];
                FelulvizsgalatEditRow = (DataRow)Session[UniqCode + "FelulvizsgalatEditRow"];

                ujPanasz = (bool)Session[UniqCode + "ujPanasz"];
                PanaszMutato = (int)Session[UniqCode + "PanaszMutato"];
                Panaszka = (EtkezPanaszClass)Session[UniqCode + "Panaszka"];
                PanaszkaEditRow = (DataRow)Session[UniqCode + "PanaszkaEditRow"];

                ujSzunet = (bool)Session[UniqCode + "ujSzunet"];
                SzunetMutato = (int)Session[UniqCode + "SzunetMutato"];
                Szunetke = (EtkezSzunetelClass)Session[UniqCode + "Szunetke"];
                SzunetkeEditRow = (DataRow)Session[UniqCode + "SzunetkeEditRow"];

                vanEtkezHavi = (bool)Session[UniqCode + "vanEtkezHavi"];
                EtkezHavi = (EtkezHaviClass)Session[UniqCode + "EtkezHavi"];

                IratmintaNyomtatas = (bool)Session[UniqCode + "IratmintaNyomtatas"];

            }
        }

        /// <summary>
        /// Runs at the end of every request and writes all groups back, so whatever any handler
        /// changed during this request is present for the next Page_PreInit.
        /// </summary>
        protected void Page_Unload(object sender, System.EventArgs e)
        {
            Session[UniqCode + "ujEtkeztetes"] = ujEtkeztetes;

            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;

            save_session(popups.Felulvizsg);
            save_session(popups.Panasz);
            save_session(popups.Szunet);
            save_session(popups.EtkezHavi);
        }
        /// <summary>
        /// MasterPageFile can only be set up to the PreInit stage, so the empty popup layout is
        /// chosen here before base.OnPreInit raises the PreInit event handled by Page_PreInit.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
                MasterPageFile = "~/EmptyMasterPage.master";
            base.OnPreInit(e);
        }
        /// <summary>
        /// Runs on every request: builds both data sources, hands them to the grid control,
        /// re-attaches the dynamic event handlers that postback events need, and reopens any popup
        /// whose state says it was open. Postback event handlers run after this method, so they see
        /// the controls as left here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // In popup mode the list is made selectable and the print and upload buttons are
            // hidden; otherwise the master page's menu caption is set.
            if (POPUP == "1")
            {
                EtkeztetesekSzGC.Kivalaszthato = true;
                PrintUgyfelButton.Visible = IratFeltoltButton.Visible = false;
            }
            else
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Ellátások";
            // Dropdowns and the default filters are filled only on the first load; on postbacks
            // the posted selections stand.
            if (!IsPostBack)
            {
                EllatasIdotartamaDropDownDataBase.FillFromArray(Szoveg.HSNYEllatasIdotartam, true);
                FelvizsgTipDDDB.FillFromArray(Szoveg.FelvizsgTip, true);
                MegszOkaIDDDB.FillFromArray(Szoveg.EtkezMegszunOkok, true);
                EtkezSzunOkIDDDB.FillFromArray(Szoveg.EtkezSzunOkok, true);

                // Titles come from SzeTitulus ordered by Megnevezes, with ID as the item value.
                SelectString sStrUgyintezo = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(sStrUgyintezo, true, false);

                // By default the list shows only the current user's records that are not rontott.
                SajatCheckBoxDB.Checked = true;
                RontSzurCheckBoxDB.Checked = false;
            }

            #region select EtkeztetesekDS
            // List query. The URL column picks a status image: AktMegszunt=1 wins; otherwise a
            // JogosultsagVege earlier than now picks the expired image, and a missing end date is
            // compared as 2222.01.01, so it does not count as expired.
            StringBuilder S = new StringBuilder();

            S.AppendLine("SELECT EtkFelvetelID,FelvUgyiratszam,");
            S.AppendLine("UgyfelNev,AnyjaNeve,TAJSzam,AktMegszunt,EF.UgyfelID,EF.RogzitesDatuma,UgyintezoID,uf.TitulusNev,");
            S.AppendLine("(SELECT ISNULL(UgyfelNev,' ') FROM EtkUgyfelAdatok AS fuf WHERE fuf.UgyfelID = EF.AktMasFizetDijatID) AS FUgyfelNev,");
            S.AppendLine("(CASE");
            S.AppendLine("WHEN AktMegszunt = 1 THEN '~/images_elemek/KSZH_TAMOGATAS_MEGSZUNT.png'");
            S.AppendLine("ELSE");
            S.AppendLine("(CASE WHEN ISNULL(JogosultsagVege,'2222.01.01')<SYSDATETIME() THEN '~/images_elemek/KSZH_TAMOGATAS_LEJART.png' ELSE");
            S.AppendLine("'~/images_elemek/kszh_elfogadvalila_80x33.png' END)");
            S.AppendLine("END) AS URL,");
            // Style 102 renders a date as yyyy.mm.dd text; the outer ISNULL turns a missing date
            // into an empty string for the grid.
            S.AppendLine("ISNULL(convert(nvarchar(10),EF.JogosultsagKezd,102),'') AS JogosultsagKezdS,");
            S.AppendLine("ISNULL(convert(nvarchar(10),EF.JogosultsagVege,102),'') AS JogosultsagVegeS,");
            S.AppendLine("ISNULL(convert(nvarchar(10),uf.SzulIdo,102),'') AS SzulIdoS,");
            S.AppendLine("ISNULL(convert(nvarchar(10),EF.RogzitesDatuma,102),'') AS RogzitesDatumaS,");
            // Takes the end date from an EtkezFelulvizsg row of this record with Megszunt=1, or an
            // empty string when there is none.
            S.AppendLine("ISNULL(convert(nvarchar(10),(SELECT TOP 1 ISNULL(ke.Megsz_HatKelte,0) FROM EtkezFelulvizsg AS ke WHERE ke.Megszunt=1 AND ke.EtkezFelvetelID=EF.EtkFelvetelID),102),'') AS Megsz_HatKelteS,");
            // Start and end come from the szunetel row with the highest EtkezSzunetelID of the
            // record; both are empty when it has none.
            S.AppendLine("ISNULL(convert(nvarchar(10),(SELECT TOP 1 ISNULL(SZ1.Kezdete,0) FROM EtkezSzunetel AS SZ1 WHERE SZ1.EtkezFelvetelID=EF.EtkFelvetelID ORDER BY SZ1.EtkezSzunetelID DESC),102),'') AS SzunetKezdS,");
            S.AppendLine("ISNULL(convert(nvarchar(10),(SELECT TOP 1 ISNULL(SZ2.Vege,0) FROM EtkezSzunetel AS SZ2 WHERE SZ2.EtkezFelvetelID=EF.EtkFelvetelID ORDER BY SZ2.EtkezSzunetelID DESC),102),'') AS SzunetVegeS");
            S.AppendLine(" FROM EtkezFelvetel EF");
            S.AppendLine(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel AS uf ON uf.UgyfelID = EF.UgyfelID");
            // The rontott filter is an equality, so a checked box shows only rontott records and
            // an unchecked one only the others; the two sets never appear together.
            S.AppendLine(string.Format(" WHERE EF.rontott = {0}", RontSzurCheckBoxDB.Checked == true ? 1 : 0));
            // With Sajat checked only records whose UgyintezoID equals the logged-in user's
            // ProviderUserKey are listed; Membership.GetUser() returns null without an
            // authenticated user, so this needs one.
            if (SajatCheckBoxDB.Checked)
                S.AppendLine(string.Format(" AND EF.UgyintezoID = '{0}'", System.Web.Security.Membership.GetUser().ProviderUserKey));
            // Newest recorded first.
            S.AppendLine(" ORDER BY EF.RogzitesDatuma DESC");

            EtkeztetesekDS = new SqlDataSource();
            EtkeztetesekDS.SelectCommand = S.ToString();
            EtkeztetesekDS.ConnectionString = con.ConnectionString;
            #endregion

            #region select EtkeztetesekReszlDS
            S = new StringBuilder();
            // Detail query: joins the client, the request in EtkezKerelem and, through
            // MasFizetDijatID, a second client row as payer (the Fizet... columns).
            S.Append("SELECT EtkFelvetelID,EF.KerelemID,EF.UgyfelID,FelvUgyiratszam,FelvetelDatuma,uf.TitulusNev,");
            S.Append("LakTamogat,VarBentlak,IdotartamID,Elfogadta,EF.Income,");
            S.Append("EF.IngyenKaja,SzemTerDij,SzallDij,SzallDijSzab,IngyenSzall,");
            S.Append("EF.MasFizetDijat,EF.MasFizetDijatID,EF.FizetoKezd,EF.FizetoVege,");
            S.Append("JogosultsagKezd,JogosultsagVege,EF.Megjegyzes,");
            S.Append("fu.UgyfelNev AS FizetUgyfelNev, fu.EMail AS FizetoEMail,fu.Telefon AS FizetoTel,fu.UgyfelCim AS FizetoCime,");
            S.Append("uf.UgyfelNev,uf.SzulIdo,uf.AnyjaNeve,uf.TAJSzam,uf.NyugSzam,uf.TitulusID,");
            S.Append("EK.BeerkezesDatuma,EK.Iktatoszam,EK.Kerbrivemex_Nev,");
            S.Append("AktIncome,AktIngyenKaja,AktSzemTerDij,AktSzallDij,AktSzallDijSzab,AktIngyenSzall,AktMasFizetDijat,AktMasFizetDijatID,AktMegszunt,");
            S.Append("EF.EtkezModja,EF.rontott,EF.KonyhaID,EF.Dietas,");
            S.Append("Fellebezett,FellebezettDatum,FellebezettEredmeny,");
            // Builds a CASE that maps each code in column 1 of Szoveg.EtkezModja to the text in
            // column 0; a row {"A","5"} adds WHEN '5' THEN 'A', and a code without an entry yields
            // NULL.
            S.Append("(CASE EF.EtkezModja");
            for (int i = 0; i < Szoveg.EtkezModja.GetLength(0); i++)
            {
                S.Append(" WHEN '" + Szoveg.EtkezModja[i, 1] + "' THEN '" + Szoveg.EtkezModja[i, 0] + "'");
            }
            S.Append(" END) AS EtkezModjaNeve,");
            S.Append("(SELECT KonyhaNeve FROM EtkezFozoKonyha WHERE EtkezFozoKonyha.EtkFozoKonyhaID = EF.KonyhaID) AS KonyhaNeve,");
            S.Append("EF.UgyintezoID,EF.Rogzito,EF.RogzitesDatuma,EF.TelephelyID");
            S.Append(" FROM EtkezFelvetel EF");
            S.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = EF.UgyfelID");
            S.Append(" LEFT OUTER JOIN EtkezKerelem EK ON EK.EtkKerelemID = EF.KerelemID");
            S.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON fu.UgyfelID = EF.MasFizetDijatID");

            // The query carries no filter of its own.
            S.Append(" WHERE 0 = 0");

            S.Append(" ORDER BY EF.RogzitesDatuma DESC");

            EtkeztetesekReszlDS = new SqlDataSource();
            EtkeztetesekReszlDS.SelectCommand = S.ToString();

            // UpdateCommand here is a plain comma list rather than SQL: the table EtkezFelvetel,
            // then the key EtkFelvetelID, then the writable columns. Columns joined from other
            // tables, such as client names, are not in it.
            S = new StringBuilder();

            S.Append("EtkezFelvetel,EtkFelvetelID,KerelemID,UgyfelID,FelvUgyiratszam,FelvetelDatuma,");
            S.Append("VarBentlak,IdotartamID,Elfogadta,EtkezModja,rontott,KonyhaID,Dietas,TelephelyID,");
            S.Append("JogosultsagKezd,JogosultsagVege,Fellebezett,FellebezettDatum,FellebezettEredmeny,");
            S.Append("Megjegyzes,UgyintezoID,Income,IngyenKaja,SzemTerDij,SzallDij,SzallDijSzab,IngyenSzall,");
            S.Append("MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,AktIncome,AktIngyenKaja,AktSzemTerDij,");
            S.Append("AktSzallDij,AktSzallDijSzab,AktIngyenSzall,AktMasFizetDijat,AktMasFizetDijatID,AktMegszunt,Rogzito");
            EtkeztetesekReszlDS.UpdateCommand = S.ToString();
            EtkeztetesekReszlDS.ConnectionString = con.ConnectionString;

            #endregion

            #region value((Membership.GetUser().UserName as Guid?)).Exception
            // Refreshed on every request from the logged-in user's ProviderUserKey.
            UgyintezoIDTextBoxLabel.Text = Membership.GetUser().ProviderUserKey.ToString();
            #endregion

            // Hands the list and detail panels, key column EtkFelvetelID, display column
            // UgyfelNev, both data sources, MenuNumber and IsPostBack to the grid control.
            EtkeztetesekSzGC.InitSzukitoControl(EtkeztetesekPanel, EtkeztetesekReszletesAdatokPanel, "EtkFelvetelID", "UgyfelNev",
                    EtkeztetesekDS, EtkeztetesekReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);

            EtkeztetesekSzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(EtkeztetesekSzGC_New_Item_Event);
            EtkeztetesekSzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(EtkeztetesekSzGC_Edit_Mode_Event);

            // Both filter checkboxes share SzuroValtozas.
            SajatCheckBoxDB.CheckedChanged += new System.EventHandler(SzuroValtozas);
            RontSzurCheckBoxDB.CheckedChanged += new System.EventHandler(SzuroValtozas);

            // Save, cancel and delete of the main record go through the button bar to OnSave,
            // OnCancel and EtkeztetesekDeletButton_Click.
            EtkeztetesekSzukButCont.BtnSave_Click += new System.EventHandler(this.OnSave);
            EtkeztetesekSzukButCont.BtnCancel_Click += new System.EventHandler(this.OnCancel);
            EtkeztetesekSzukButCont.BtnDelete_Click += new System.EventHandler(this.EtkeztetesekDeletButton_Click);

            // OK on the request picker fills the detail panel from that request; its delete button
            // clears those fields.
            KerelemIDPopupWindow.GetOKButton.Click += new EventHandler(KerelemPopUpOKButton_Click);
            KerelemIDPopupWindow.GetPopupDeleteButton.Click += new EventHandler(KerelemPopupDeleteButton_Click);
            EllatasIdotartamaDropDownDataBase.SelectedIndexChanged += new EventHandler(EllatasIdotartamaDropDownDataBase_SelectedIndexChanged);
            FellebezettCheckBoxDB.CheckedChanged += new EventHandler(Fellebez_CheckedChanged);
            FellebezettCheckBoxDB.CheckedChanged += new EventHandler(Fellebez_CheckedChanged);
            ElfogadCheckBoxDB.CheckedChanged += new EventHandler(ElfogadCheckBox_CheckedChanged);
            IngyenKajaCheckBoxDB.CheckedChanged += new EventHandler(IngyenKajaCheckBox_CheckedChanged);
            IngyenSzallCheckBoxDB.CheckedChanged += new EventHandler(IngyenSzallCheckBox_CheckedChanged);
            // Applies visibility from the posted checkbox states before any change handler runs;
            // handlers fired later in the request adjust it further.
            kaja_visible();

            ShowRontFvCheckBoxDB.CheckedChanged += new EventHandler(ShowRontFvCheckBox_CheckedChanged);
            FVMasFizetCheckBoxDB.CheckedChanged += new EventHandler(FVMasFizetCheckBox_CheckedChanged);
            FVIngyenKajaCheckBoxDB.CheckedChanged += new EventHandler(FVIngyenKajaCheckBox_CheckedChanged);
            FVIngyenSzallCheckBoxDB.CheckedChanged += new EventHandler(FVIngyenSzallCheckBox_CheckedChanged);
            MegszuntCheckBoxDB.CheckedChanged += new EventHandler(MegszuntCheckBox_CheckedChanged);

            FVMasFizetPopupWindow.GetOKButton.Click += new EventHandler(FVMasFizetOKButton_Click);
            FVMasFizetPopupWindow.GetPopupDeleteButton.Click += new EventHandler(FVMasFizetDeleteButton_Click);

            // The review popup's own button bar; its save only changes the in-memory table.
            ReszletesFelulvizsgBPC.BtnSave_Click += new System.EventHandler(this.FelulvSaveButton_Click);
            ReszletesFelulvizsgBPC.BtnCancel_Click += new System.EventHandler(this.FelulvCancelButton_Click);
            ReszletesFelulvizsgBPC.BtnDelete_Click += new System.EventHandler(this.FelulvDeletButton_Click);

            FelulvizsgGridView.SelectedIndexChanged += new System.EventHandler(FelulvizsgGridView_SelectedIndexChanged);

            EgyeniCheckBoxDB.CheckedChanged += new System.EventHandler(Egyeni_CheckBox_CheckedChanged);

            // A pointer above -1 means the review popup was open in the previous response;
            // Felulvizsg_Javit restores its editability, editable only for a new review, before it
            // is shown again.
            if (FelulvizsgalatMutato > -1)
            {
                Felulvizsg_Javit(ujFelulvizsgalat);
                FelulvizsgPopup.Show();
            }

            // Once the eligibility period has ended, no new szunetel can be started.
            if (JogosultsagInputDateRange.VanDatumIg && JogosultsagInputDateRange.GetDateTimeIg < System.DateTime.Now)
            {
                NewSzunetelButton.Enabled = false;
            }

            EtkezSzunetelReszlBPC.BtnSave_Click += new System.EventHandler(this.EtkezSzunetelSaveButton_Click);
            EtkezSzunetelReszlBPC.BtnCancel_Click += new System.EventHandler(this.EtkezSzunetelCancelButton_Click);
            EtkezSzunetelReszlBPC.BtnDelete_Click += new System.EventHandler(this.EtkezSzunetelDeletButton_Click);

            SzunetelGridView.SelectedIndexChanged += new System.EventHandler(SzunetelGridView_SelectedIndexChanged);

            // Reopens the szunetel popup left open by the previous response; its fields keep their
            // posted values.
            if (SzunetMutato > -1)
            {
                SzunetPopup.Show();
            }

            EtkezPanaszReszlBPC.BtnSave_Click += new System.EventHandler(this.EtkezPanaszSaveButton_Click);
            EtkezPanaszReszlBPC.BtnCancel_Click += new System.EventHandler(this.EtkezPanaszCancelButton_Click);
            EtkezPanaszReszlBPC.BtnDelete_Click += new System.EventHandler(this.EtkezPanaszDeletButton_Click);

            EtkezPanaszGridView.SelectedIndexChanged += new System.EventHandler(EtkezPanaszGridView_SelectedIndexChanged);

            // Reopens the panasz popup in the same way.
            if (PanaszMutato > -1)
            {
                PanaszPopup.Show();
            }

            EtkezHaviBPC.BtnSave_Click += new System.EventHandler(this.EtkezHaviSaveButton_Click);
            EtkezHaviBPC.BtnCancel_Click += new System.EventHandler(this.EtkezHaviCancelButton_Click);
            // The monthly popup stays open while vanEtkezHavi is set; its save and cancel clear
            // the flag.
            if (vanEtkezHavi)
            {
                EtkezHaviModalPopupExtender.Show();
            }
            #region Iratmintanyomtató
            UgyfelINy.Close_Nyomtato_Event += new synoro.Pages.UserControls.IratmintaNyomtato.Close_Nyomtato_Delegate(UgyfelINy_Close_Nyomtato_Event);
            // While a print or upload is in progress the printer is shown again on each postback,
            // in upload or template mode depending on its feltolt flag.
            if (IratmintaNyomtatas)
            {
                if (UgyfelINy.feltolt)
                    UgyfelINy.Show_Feltoltes(con);
                else
                    UgyfelINy.Show_Iratmintak(con);
            }
            #endregion
        }

        /// <summary>
        /// Shows the appeal date and result fields only while Fellebezett is checked. Also called
        /// with null arguments from the edit and new-item events to resync the layout.
        /// </summary>
        private void Fellebez_CheckedChanged(object sender, EventArgs e)
        {
            InputDate FellebezDatum = FellebezettDatumInputDate;
            TextBoxLabel FellebezEredmeny = FellebezettEredmenyTextBoxLabel;

            LineBreak30.Visible = LineBreak31.Visible = FellebezEredmeny.Visible = FellebezDatum.Visible = FellebezettCheckBoxDB.Checked;

            // Fellebezett and Elfogad are kept exclusive: checking this one clears Elfogad and
            // locks it until Fellebezett is unchecked.
            if (FellebezettCheckBoxDB.Checked) ElfogadCheckBoxDB.Checked = false;
            ElfogadCheckBoxDB.Enabled = !FellebezettCheckBoxDB.Checked;
        }

        /// <summary>
        /// Mirror rule of Fellebez_CheckedChanged, so through these handlers at most one of the two
        /// boxes ends up checked.
        /// </summary>
        private void ElfogadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ElfogadCheckBoxDB.Checked) FellebezettCheckBoxDB.Checked = false;
            FellebezettCheckBoxDB.Enabled = !ElfogadCheckBoxDB.Checked;
        }

        /// <summary>
        /// A free meal implies free transport: checking IngyenKaja also checks IngyenSzall, while
        /// unchecking leaves IngyenSzall as it is.
        /// </summary>
        private void IngyenKajaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SzemTerDijTextBoxLabel.Visible = !IngyenKajaCheckBoxDB.Checked;
            if (this.IngyenKajaCheckBoxDB.Checked) IngyenSzallCheckBoxDB.Checked = true;
            // Called directly because setting Checked in code raises no CheckedChanged event.
            this.IngyenSzallCheckBox_CheckedChanged(null, null);
        }
        private void IngyenSzallCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Both transport fee fields are hidden while transport is free.
            SzallDijTextBoxLabel.Visible = SzallDijSzabTextBoxLabel.Visible = !this.IngyenSzallCheckBoxDB.Checked;
        }

        /// <summary>
        /// Raised by the printer control when closed; the flag is written to Session at once as
        /// well as in Page_Unload.
        /// </summary>
        private void UgyfelINy_Close_Nyomtato_Event()
        {
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }
        protected void IratFeltoltButton_Click(object sender, System.EventArgs e)
        {
            // ClsEtkUgyfelIratMintaSQL supplies the variable and help sets for argument 2, which
            // the printer control receives before it is reset and shown in upload mode.
            synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.ClsEtkUgyfelIratMintaSQL ES = new synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.ClsEtkUgyfelIratMintaSQL();
            UgyfelINy.IratVariables = ES.IratVariables(2);
            UgyfelINy.IratHelps = ES.IratHelps(2);

            // Setting the flag keeps the printer reappearing on later postbacks until its close
            // event clears it.
            IratmintaNyomtatas = true;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;

            UgyfelINy.Reset();
            UgyfelINy.Show_Feltoltes(con);
        }
        /// <summary>
        /// Prints documents for the record whose id is in the session key EtkeztetesekSzGC + Iframe
        /// + InsUpgIndex. The query is the base text from ClsEtkUgyfelIratMintaSQL for argument 3
        /// plus a WHERE on that id.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, System.EventArgs e)
        {
            StringBuilder SQL = new StringBuilder();
            synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.ClsEtkUgyfelIratMintaSQL ES = new synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.ClsEtkUgyfelIratMintaSQL();
            SQL.Append(ES.SQLString(3));
            SQL.Append(string.Format(" WHERE EF.EtkFelvetelID = {0}", Session["EtkeztetesekSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"]));
            System.Data.DataTable MyDataTable = new System.Data.DataTable();
            MyDataTable = synoro.Class.DataBaseFuncClass.RetriveWholeTable(SQL.ToString(), con);
            // The printer opens only when exactly one row comes back; zero or several rows leave
            // the page unchanged.
            if (MyDataTable.Rows.Count == 1)
            {
                IratmintaNyomtatas = true;
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;

                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, MyDataTable);
            }
        }

        /// <summary>
        /// Value "2" takes the open-ended branch of SetJogosultsagVegeControls; any other value
        /// makes the range required.
        /// </summary>
        private void EllatasIdotartamaDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EllatasIdotartamaDropDownDataBase.SelectedValue == "2") SetJogosultsagVegeControls(false);
            else SetJogosultsagVegeControls(true);
        }

        /// <summary>
        /// true sets Required on the eligibility range; false sets RequiredOne and clears the end
        /// date text.
        /// </summary>
        private void SetJogosultsagVegeControls(bool _value)
        {
            if (_value == true)
            {
                JogosultsagInputDateRange.Required = true;
            }
            else
            {
                JogosultsagInputDateRange.RequiredOne = true;
                JogosultsagInputDateRange.IgText = "";
            }
        }

        /// <summary>
        /// Recomputes visibility from the current checkbox states in order, so later rules override
        /// earlier ones. With MasFizetDijat and IngyenKaja both checked, the first rule shows the
        /// payer panel and hides IngyenKaja, and the IngyenKaja rule then hides the panel and
        /// MasFizetDijat as well.
        /// </summary>
        protected void kaja_visible()
        {
            if (MasFizetDijatCheckBoxDB.Checked)
            {
                IngyenKajaCheckBoxDB.Visible = false;
                MasFizetVezPanel.Visible = this.MasFizetColPanExt.Enabled = true;
            }
            else
            {
                IngyenKajaCheckBoxDB.Visible = true;
                MasFizetVezPanel.Visible = this.MasFizetColPanExt.Enabled = false;
            }
            // A checked Megszunt shows its panel and makes the reason dropdown required.
            if (MegszuntCheckBoxDB.Checked)
            {
                MegszuntPanel.Visible = MegszOkaIDDDB.Required = true;
            }
            else
            {
                MegszuntPanel.Visible = MegszOkaIDDDB.Required = false;
            }
            if (IngyenKajaCheckBoxDB.Checked)
            {
                SzemTerDijTextBoxLabel.Visible = false;
                MasFizetDijatCheckBoxDB.Visible = false;
                MasFizetVezPanel.Visible = this.MasFizetColPanExt.Enabled = false;
            }
            else
            {
                SzemTerDijTextBoxLabel.Visible = MasFizetDijatCheckBoxDB.Visible = true;
            }

            // Transport fees and their line break are hidden while transport is free.
            if (IngyenSzallCheckBoxDB.Checked)
            {
                SzallDijTextBoxLabel.Visible = this.SzallDijSzabTextBoxLabel.Visible = SzallLineBreak.Visible = false;
            }
            else
            {
                SzallDijTextBoxLabel.Visible = this.SzallDijSzabTextBoxLabel.Visible = SzallLineBreak.Visible = true;
            }
        }
        /// <summary>
        /// Runs when a filter checkbox changes: clears the grid control's t_SzCoStatusz session
        /// entry and registers a script that posts back once more through PanaszUpdatePanel as soon
        /// as the page loads in the browser. That second request runs Page_Load, and so the list
        /// query, with the new checkbox states.
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            string Applic = "EtkeztetesekSzGC" + Request.QueryString["Iframe"];
            Session[Applic + "t_SzCoStatusz"] = null;

            StringBuilder S = new StringBuilder();
            S.Append("<script language='JavaScript' type='text/javascript'>\n");
            S.Append("<!--\n");
            S.Append(this.ClientScript.GetPostBackEventReference(this.PanaszUpdatePanel, "PBArg") + ";\n");
            S.Append("// -->\n");
            S.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", S.ToString());
        }

        /// <summary>
        /// true unlocks the request-derived fields for a new record; false locks them, as
        /// Edit_Mode_Event does for existing records. FelvUgyiratszam and ElvUgyiratszam refer to
        /// the same control.
        /// </summary>
        private void no_javit(bool mosaza)
        {
            PopupWindow KerelemID = KerelemIDPopupWindow;
            CheckBoxDB Elfogad = ElfogadCheckBoxDB;
            CheckBoxDB VarBent = VarBentlakCheckBoxDB;
            TextBoxLabel FelvUgyiratszam = FelvUgyiratszamTextBoxLabel;
            TextBoxLabel ElvUgyiratszam = FelvUgyiratszamTextBoxLabel;
            InputDate FelvetelDatuma = FelvetelDatumaInputDate;

            EllatasIdotartamaDropDownDataBase.Enabled = FellebezettCheckBoxDB.Enabled = VarBent.Enabled = Elfogad.Enabled = KerelemID.Enabled = mosaza;
            JogosultsagInputDateRange.ReadOnly = FelvetelDatuma.ReadOnly = ElvUgyiratszam.ReadOnly = FelvUgyiratszam.ReadOnly = !mosaza;
        }
        /// <summary>
        /// Runs when the grid control opens a record for editing: enables the child-list buttons,
        /// reloads the three child tables for InsUpgIndex, clears any popup state and reapplies the
        /// layout from the loaded field values.
        /// </summary>
        private void EtkeztetesekSzGC_Edit_Mode_Event()
        {
            #region buttons Enabled
            PrintUgyfelButton.Enabled = IratFeltoltButton.Enabled = ShowRontFvCheckBoxDB.Enabled = NewFelulvizsgButton.Enabled = NewSzunetelButton.Enabled = EtkezPanaszButton.Enabled = true;
            #endregion

            #region visible false
            // The filter panel is hidden while a record is open; OnSave and OnCancel show it
            // again.
            SzurokPanel.Visible = false;
            #endregion

            int i = EtkeztetesekSzGC.InsUpgIndex;

            #region ujonnan
            // Child tables are reloaded from the database here, which discards unsaved child edits
            // of a previously open record.
            load_Felulvizsgalatok(i);
            load_Panaszok(i);
            load_Szunetek(i);

            // Resetting every pointer to -1 and saving at once keeps Page_Load from reopening a
            // popup that belonged to the previous record.
            ujFelulvizsgalat = ujPanasz = ujSzunet = vanEtkezHavi = false;
            FelulvizsgalatMutato = PanaszMutato = SzunetMutato = -1;
            save_session(popups.Felulvizsg);
            save_session(popups.Panasz);
            save_session(popups.Szunet);
            save_session(popups.EtkezHavi);
            #endregion

            this.EtkeztetesekBtnNyitZar.SzukitoGC_Edit_Mode_Event();

            // The monthly sheet needs a saved record, so its controls are enabled only here and
            // disabled for new items.
            INaploButton.Enabled = TargyHoSelMonth.Enabled = true;

            EtkezFelulvizsgRendHavJov.Reset();

            // Only value "1" selects the required range here; any other value, including none,
            // takes the open-ended branch.
            SetJogosultsagVegeControls(EllatasIdotartamaDropDownDataBase.SelectedValue == "1");

            // Transport fee controls appear only when the meal-mode name reads Kiszállítás.
            if (EtkezModjaNeveTextBoxLabel.Text == "Kiszállítás")
            {
                SzallDijSzabTextBoxLabel.Visible = IngyenSzallCheckBoxDB.Visible = SzallDijTextBoxLabel.Visible = true;
            }
            else
            {
                SzallDijSzabTextBoxLabel.Visible = IngyenSzallCheckBoxDB.Visible = SzallDijTextBoxLabel.Visible = false;
            }
            // Both branches hide the payer panels and differ only in IngyenKaja: with a payer it
            // is cleared and locked. kaja_visible below can show MasFizetVezPanel again when
            // MasFizetDijat is checked.
            if (MasFizetDijatCheckBoxDB.Checked)
            {
                IngyenKajaCheckBoxDB.Enabled = IngyenKajaCheckBoxDB.Checked = false;
                this.MasFizetVezPanel.Visible = this.MasFizetColPanExt.Enabled = MasFizetPanel.Visible = false;
            }
            else
            {
                this.IngyenKajaCheckBoxDB.Enabled = true;
                this.MasFizetVezPanel.Visible = this.MasFizetColPanExt.Enabled = MasFizetPanel.Visible = false;
            }
            Fellebez_CheckedChanged(null, null);

            // A rontott record stays rontott in the form: once checked, its box is locked.
            if (rontottCheckBoxDB.Checked)
            {
                rontottCheckBoxDB.Enabled = false;
            }
            else
            {
                rontottCheckBoxDB.Enabled = true;
            }
            LblRontott.Visible = rontottCheckBoxDB.Checked;

            kaja_visible();

            // Request-derived fields are read-only for existing records.
            no_javit(false);
        }
        /// <summary>
        /// Prepares an empty detail panel for a new record. The child-list, print and upload
        /// buttons stay disabled because the record has no saved index yet, and the child tables
        /// are loaded for index 0.
        /// </summary>
        private void EtkeztetesekSzGC_New_Item_Event()
        {
            System.Web.UI.WebControls.Button Nyomtato = PrintUgyfelButton;
            System.Web.UI.WebControls.Button Feltolt = IratFeltoltButton;
            System.Web.UI.WebControls.Button NewFelvizs = NewFelulvizsgButton;
            System.Web.UI.WebControls.Button NewSzun = NewSzunetelButton;
            System.Web.UI.WebControls.Button NewPanasz = EtkezPanaszButton;
            CheckBoxDB ShowRontFV = ShowRontFvCheckBoxDB;

            #region buttons Enabled
            NewPanasz.Enabled = NewSzun.Enabled = false;
            NewFelvizs.Enabled = ShowRontFV.Enabled = Feltolt.Enabled = Nyomtato.Enabled = false;
            #endregion

            EtkeztetesekSzGC.reset_controls(EtkeztetesekReszletesAdatokPanel);
            SzurokPanel.Visible = false;

            // A new record starts with the open-ended eligibility branch.
            SetJogosultsagVegeControls(false);

            no_javit(true);

            EtkezFelulvizsgRendHavJov.Reset();
            // The monthly sheet is unavailable until the record is saved and reopened.
            INaploButton.Enabled = TargyHoSelMonth.Enabled = false;

            ujEtkeztetes = true;

            DietasCheckBoxDB.Checked = false;

            #region ujonnan
            load_Felulvizsgalatok(0);
            load_Szunetek(0);
            load_Panaszok(0);

            ujFelulvizsgalat = ujPanasz = ujSzunet = vanEtkezHavi = false;
            FelulvizsgalatMutato = PanaszMutato = SzunetMutato = -1;
            save_session(popups.Felulvizsg);
            save_session(popups.Panasz);
            save_session(popups.Szunet);
            save_session(popups.EtkezHavi);
            #endregion

            // "0" stands for no payer in MasFizetDijatID.
            MasFizetDijatIDTextBoxLabel.Text = "0";

            VarBentlakCheckBoxDB.Checked = false;

            Fellebez_CheckedChanged(null, null);

            // Recording time and recorder are filled from the server clock and the logged-in user
            // name.
            RogzitesDatumaTextBoxLabel.GetTextBox.Text = System.DateTime.Now.ToString();
            RogzitoTextBoxLabel.Text = Membership.GetUser().UserName;

            LblRontott.Visible = rontottCheckBoxDB.Checked = false;

            // Clears the fields a previously chosen request may have filled.
            KerelemPopupDeleteButton_Click(null, null);

            // The Telephely cookie supplies TelephelyID; without the cookie the user is sent to
            // SetTelephely.aspx, and Response.Redirect ends the current response there.
            HttpCookie TelephelyCookie = Request.Cookies["Telephely"];
            if (TelephelyCookie != null)
                TelephelyIDTextBoxLabel.Text = TelephelyCookie["TelephelyID"].ToString();
            else
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=6&M131011");

            rontottCheckBoxDB.Enabled = true;
        }
        /// <summary>
        /// Leaves editing through the grid control, clears the new-record flag and shows the
        /// filters again.
        /// </summary>
        private void OnCancel(object sender, System.EventArgs e)
        {
            EtkeztetesekSzGC.CancelButton_Click(null, null);
            ujEtkeztetes = false;
            SzurokPanel.Visible = true;
        }
        /// <summary>
        /// Saves the main record through the grid control, then writes the child tables, marks the
        /// chosen request and writes the monthly sheet. Validation group AlapAdatok must pass
        /// first; on failure nothing is written and ujEtkeztetes stays set.
        /// </summary>
        private void OnSave(object sender, System.EventArgs e)
        {
            // For a new record the Akt flags start from the entered free meal and transport flags.
            if (ujEtkeztetes)
            {
                AktIngyenKajaCheckBoxDB.Checked = IngyenKajaCheckBoxDB.Checked;
                AktIngyenSzallCheckBoxDB.Checked = IngyenSzallCheckBoxDB.Checked;
            }

            this.EtkeztetesekBtnNyitZar.SzukitoGC_Edit_Mode_Event();

            // Turns on error display for the detail panel before validating, so failed fields are
            // marked.
            ETKErrorMsgController.Set_Show_Errors(EtkeztetesekReszletesAdatokPanel, true);
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;

            // Child rows below take EtkeztetesekSzGC.InsUpgIndex as read after this call.
            EtkeztetesekSzGC.SaveButton_Click(null, null);

            #region naplo
            // Only changes to records that already existed are logged; Etk_Log_DDL_naplo turns
            // coded values into text for the log.
            if (!ujEtkeztetes)
            {
                NewLog Naplo = new NewLog(6, MenuNumber, con);
                if (Naplo.ErrorCode == 0)
                {
                    Naplo.DDL_naplo += new NewLog.DDL_Delegate(Etk_Log_DDL_naplo);
                    StringBuilder LOGSTR = new StringBuilder();
                    LOGSTR.AppendLine("<LogText>");

                    // The main row, the panasz table and the szunetel table are written into the
                    // log text; review rows are not.
                    Naplo.Write_MainTable_Log(ref LOGSTR, EtkeztetesekSzGC.EditDataRowSzGC, "Main");
                    Naplo.Write_TempTable_Log(ref LOGSTR, Panaszka.EtkezPanaszDataTable, "Panasz");
                    Naplo.Write_TempTable_Log(ref LOGSTR, Szunetke.EtkezSzunetelDataTable, "Szunet");

                    // "<LogText>" plus a Windows line break is 11 characters, so a length above 15
                    // means the Write_ calls added something; otherwise no log entry is written.
                    if (LOGSTR.Length > 15)
                    {
                        LOGSTR.AppendLine("</LogText>");
                        Naplo.Event = LOGSTR.ToString();
                        Naplo.EventType = 0;
                        Naplo.Write_Log();
                    }
                }
            }
            #endregion

            // Each review row gets the record index before the adapter writes it, replacing
            // whatever the popup stored there; DataAdapter.Update then inserts, updates or deletes
            // each row according to its state.
            if (Felulvizsgalat != null)
            {
                foreach (DataRow row in Felulvizsgalat.FelulvizsgalatDataTable.Rows)
                {
                    row["EtkezFelvetelID"] = EtkeztetesekSzGC.InsUpgIndex;
                }
                if (con.State != ConnectionState.Open) con.Open();
                Felulvizsgalat.FelulvizsgalatSqlDataAdapter.Update(Felulvizsgalat.FelulvizsgalatDataTable);
            }

            // The panasz table names its foreign key EtkFelvetelID, unlike the EtkezFelvetelID of
            // the other two tables.
            if (Panaszka != null)
            {
                foreach (DataRow row in Panaszka.EtkezPanaszDataTable.Rows)
                {
                    row["EtkFelvetelID"] = EtkeztetesekSzGC.InsUpgIndex;
                }
                if (con.State != ConnectionState.Open) con.Open();
                Panaszka.EtkezPanaszSqlDataAdapter.Update(Panaszka.EtkezPanaszDataTable);
            }

            // The szunetel rows follow the same pattern.
            if (Szunetke != null)
            {
                foreach (DataRow row in Szunetke.EtkezSzunetelDataTable.Rows)
                {
                    row["EtkezFelvetelID"] = EtkeztetesekSzGC.InsUpgIndex;
                }
                if (con.State != ConnectionState.Open) con.Open();
                Szunetke.EtkezSzunetelSqlDataAdapter.Update(Szunetke.EtkezSzunetelDataTable);
            }

            // Marks the chosen request with Tamogat=1 through a parameter; this runs on every save
            // that passes validation, new or existing, and closes the connection afterwards.
            SqlCommand Command = con.CreateCommand();
            Command.CommandText = "UPDATE EtkezKerelem SET Tamogat=1 WHERE EtkKerelemID = @EtkKerelemID";
            Command.Parameters.AddWithValue("@EtkKerelemID", KerelemIDPopupWindow.IDErtek.Text);
            if (con.State != ConnectionState.Open) con.Open();
            Command.ExecuteNonQuery();
            con.Close();

            // A loaded monthly sheet is tied to the record and written through Update_New.
            if (EtkezHavi != null)
            {
                EtkezHavi.EtkezHaviEditRow["EtkezFelvetelID"] = EtkeztetesekSzGC.InsUpgIndex;
                EtkezHavi.Update_New();
            }

            // Editing ends: the new-record flag is cleared and the filters come back.
            ujEtkeztetes = false;
            SzurokPanel.Visible = true;

            
            // Posts back once more through PanaszUpdatePanel when the page loads in the browser.
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.PanaszUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Log callback that turns a coded value mit into text, with miben selecting the source:
        /// '1' looks up DolgozoNev by DolgozoID, '2' to '4' search column 1 of FelvizsgTip,
        /// EtkezMegszunOkok or EtkezSzunOkok and return column 0. With a row {"X","4"}, mit 4
        /// returns "X"; no match or any other miben gives an empty string.
        /// </summary>
        private string Etk_Log_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
            {
                return synoro.Class.DataBaseFuncClass.RetriveOneCell(string.Format("SELECT ISNULL(DolgozoNev,' ') FROM Dolgozo WHERE DolgozoID={0}", mit), "DolgozoNev", con);
            }
            else if (miben == '2')
            {
                for (int i = 0; i < Szoveg.FelvizsgTip.GetLength(0); i++)
                    if (Szoveg.FelvizsgTip[i, 1] == mit.ToString())
                        return Szoveg.FelvizsgTip[i, 0];
            }
            else if (miben == '3')
            {
                for (int i = 0; i < Szoveg.EtkezMegszunOkok.GetLength(0); i++)
                    if (Szoveg.EtkezMegszunOkok[i, 1] == mit.ToString())
                        return Szoveg.EtkezMegszunOkok[i, 0];
            }
            else if (miben == '4')
            {
                for (int i = 0; i < Szoveg.EtkezSzunOkok.GetLength(0); i++)
                    if (Szoveg.EtkezSzunOkok[i, 1] == mit.ToString())
                        return Szoveg.EtkezSzunOkok[i, 0];
            }
            return "";
        }
        /// <summary>
        /// Deletes the record only when no EtkezHavi row refers to it; otherwise an error message
        /// is shown and the record stays.
        /// </summary>
        private void EtkeztetesekDeletButton_Click(object sender, System.EventArgs e)
        {
            int i = System.Convert.ToInt32(Session["EtkeztetesekSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"]);
            if (synoro.Class.DataBaseFuncClass.NumOfOccurence("EtkezHavi", string.Format("EtkezFelvetelID={0}", i), con) == 0)
                EtkeztetesekSzGC.DeleteButton_Click(null, null);
            else
                MyMasterPage.SetErrorMessage("Nem törölhető! Erre van étkeztetés rögzítve!");
        }
        /// <summary>
        /// Fills the detail panel from the request chosen in KerelemIDPopupWindow and computes fees
        /// with CalcTeritesiDij from kitchen, diet flag, client and Income. On a fee error, or when
        /// no row is found, the popup selection is cleared and the rest of the form stays as it
        /// was.
        /// </summary>
        private void KerelemPopUpOKButton_Click(object sender, EventArgs e)
        {
            StringBuilder S = new StringBuilder();
            S.Append("SELECT BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,uf.UgyfelNev,uf.TitulusID,uf.SzulIdo,");
            S.Append("uf.AnyjaNeve,uf.NyugSzam,uf.TAJSzam,CB16,IngyenKaja,");
            S.Append("EtkKerelemID,EK.Kerbrivemex_Nev,EK.UgyfelID,Allapot,");
            S.Append("MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,");
            S.Append("fu.UgyfelNev AS FizetUgyfelNev,fu.UgyfelID AS FizetoID, ");
            S.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
            S.Append("(CASE EK.EtkezModja");
            for (int i = 0; i < Szoveg.EtkezModja.GetLength(0); i++)
            {
                S.Append(" WHEN '" + Szoveg.EtkezModja[i, 1] + "' THEN '" + Szoveg.EtkezModja[i, 0] + "'");
            }
            S.Append(" END) AS EtkezModjaNeve,");
            S.Append("(SELECT KonyhaNeve FROM EtkezFozoKonyha WHERE EtkezFozoKonyha.EtkFozoKonyhaID = EK.KonyhaID) AS KonyhaNeve,");
            S.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            S.Append("KonyhaID,Dietas,EtkezModja");
            S.Append(" FROM EtkezKerelem EK");
            S.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = EK.UgyfelID");
            S.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON EK.MasFizetDijatID = fu.UgyfelID");
            S.Append(" WHERE 1=1 ORDER BY EtkKerelemID");

            // The chosen id becomes the EtkKerelemID filter of the query.
            SelectString SelStr = new SelectString(S.ToString(), "EtkKerelemID");
            SelStr.AddIDFilter = KerelemIDPopupWindow.IDErtek.Text;
            bool uresvan = false;

            DataRow Row = synoro.Class.DataBaseFuncClass.RetriveOneRow(SelStr, ref uresvan, con);
            // The row is used only when uresvan comes back true.
            if (uresvan == true)
            {
                // Convert and the bool casts throw when the request has a null UgyfelID, KonyhaID,
                // Dietas or Income.
                int UgyfelID = System.Convert.ToInt32(Row["UgyfelID"]);
                int KonyhaID = System.Convert.ToInt32(Row["KonyhaID"]);
                bool dietas = (bool)Row["Dietas"];
                DietasCheckBoxDB.Checked = dietas;
                KonyhaIDTextBoxLabel.Text = KonyhaID.ToString();

                decimal FoKeresmeny = System.Convert.ToDecimal(Row["Income"]);

                CalcTeritesiDij calcTeritesiDij = new CalcTeritesiDij(KonyhaID, dietas, UgyfelID, FoKeresmeny, con);
                // Codes 1 to 5 are mapped to a label for the message, so code 4 shows "(Konyha)";
                // any other non-zero code shows empty parentheses.
                if (calcTeritesiDij.Error_Code != 0)
                {
                    string HolANyomod = "";
                    switch (calcTeritesiDij.Error_Code)
                    {
                        case 1:
                            HolANyomod = "TerDijSzamMod";
                            break;
                        case 2:
                            HolANyomod = "EtkezDijSavok";
                            break;
                        case 3:
                            HolANyomod = "Csalad";
                            break;
                        case 4:
                            HolANyomod = "Konyha";
                            break;
                        case 5:
                            HolANyomod = "Ismeretlen";
                            break;
                    }
                    MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításban hiba történt! (" + HolANyomod + ")");
                    KerelemIDPopupWindow.IDErtek.Text = "";
                    KerelemIDPopupWindow.Text = "";
                    return;
                }


                EtkezModjaTextBoxLabel.Text = Row["EtkezModja"].ToString();
                KonyhaNeveTextBoxLabel.Text = Row["KonyhaNeve"].ToString();
                EtkezModjaNeveTextBoxLabel.Text = Row["EtkezModjaNeve"].ToString();

                // Current (Akt) and initial values are filled alike, so a new record starts with
                // both equal.
                AktIncomeTextBoxLabel.Text = IncomeTextBoxLabel.Text = FoKeresmeny.ToString();

                AktIngyenKajaCheckBoxDB.Checked = IngyenKajaCheckBoxDB.Checked = (bool)Row["IngyenKaja"];
                // A free meal excludes a payer: the payer box is hidden and cleared, and the
                // review popup's payer handler runs.
                if (IngyenKajaCheckBoxDB.Checked)
                {
                    MasFizetDijatCheckBoxDB.Visible = MasFizetDijatCheckBoxDB.Checked = false;
                    FVMasFizetCheckBox_CheckedChanged(null, null);
                }
                AktSzemTerDijTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text = calcTeritesiDij.TerDij.ToString();

                // Transport starts as paid with the calculated fees. The IngyenKaja handler below
                // re-checks IngyenSzall when the meal is free, while AktIngyenSzall stays false
                // until OnSave copies it for a new record.
                AktIngyenSzallCheckBoxDB.Checked = IngyenSzallCheckBoxDB.Checked = false;
                AktSzallDijTextBoxLabel.Text = SzallDijTextBoxLabel.Text = calcTeritesiDij.SzallDij.ToString();
                AktSzallDijSzabTextBoxLabel.Text = SzallDijSzabTextBoxLabel.Text = calcTeritesiDij.SzallDijSzun.ToString();

                bool MasFizetDijat = false;
                MasFizetDijat = (bool)Row["MasFizetDijat"];
                AktMasFizetDijatCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Checked = MasFizetDijat;
                AktMasFizetDijatIDTextBoxLabel.Text = MasFizetDijatIDTextBoxLabel.Text = Row["MasFizetDijatID"].ToString();

                // Payer dates and contact fields are copied only when the request names a payer.
                if (MasFizetDijat)
                {
                    FizetoInputDateRange.FromDateFieldTol(Row);
                    FizetoInputDateRange.FromDateFieldIg(Row);
                    FizetoEMailTextBoxLabel.Text = Row["FizetoEMail"].ToString();
                    FizetTelTextBoxLabel.Text = Row["FizetoTel"].ToString();
                    FizetoCimeTextBoxLabel.Text = Row["FizetoCime"].ToString();
                    FizetUgyfelNevTextBoxLabel.Text = Row["FizetUgyfelNev"].ToString();
                }
                this.IngyenKajaCheckBox_CheckedChanged(null, null);

                BeerkezesDatumaInputDate.FromDateField(Row);
                DDDBTitulus.SelectedValue = Row["TitulusID"].ToString();
                Kerbrivemex_NevTextBoxLabel.Text = Row["Kerbrivemex_Nev"].ToString();
                UgyfelNevTextBoxLabel.Text = Row["UgyfelNev"].ToString();
                SzulIdoInputDate.FromDateField(Row);
                AnyjaNeveTextBoxLabel.Text = Row["AnyjaNeve"].ToString();
                TAJSzamTextBoxLabel.Text = Row["TAJSzam"].ToString();
                NyugSzamTextBoxLabel.Text = Row["NyugSzam"].ToString();

                UgyfelIDTextBoxLabel.Text = UgyfelID.ToString();
            }
            else
            {
                KerelemIDPopupWindow.IDErtek.Text = "";
                KerelemIDPopupWindow.Text = "";
            }
        }
        /// <summary>
        /// Clears the request-derived fields, then reapplies visibility; New_Item_Event also calls
        /// it to start from a blank form.
        /// </summary>
        private void KerelemPopupDeleteButton_Click(object sender, EventArgs e)
        {
            EtkezModjaTextBoxLabel.Text = "";
            KonyhaNeveTextBoxLabel.Text = "";
            EtkezModjaNeveTextBoxLabel.Text = "";

            IncomeTextBoxLabel.Text = "";

            IngyenKajaCheckBoxDB.Checked = false;
            SzemTerDijTextBoxLabel.Text = "";

            IngyenSzallCheckBoxDB.Checked = false;
            SzallDijTextBoxLabel.Text = "";
            SzallDijSzabTextBoxLabel.Text = "";

            MasFizetDijatCheckBoxDB.Checked = false;
            FizetoInputDateRange.TolText = "";
            FizetoInputDateRange.IgText = "";
            FizetoEMailTextBoxLabel.Text = "";
            FizetTelTextBoxLabel.Text = "";
            FizetoCimeTextBoxLabel.Text = "";
            FizetUgyfelNevTextBoxLabel.Text = "";

            BeerkezesDatumaInputDate.Text = "";
            UgyfelNevTextBoxLabel.Text = "";
            SzulIdoInputDate.Text = "";
            AnyjaNeveTextBoxLabel.Text = "";
            TAJSzamTextBoxLabel.Text = "";
            NyugSzamTextBoxLabel.Text = "";
            UgyfelIDTextBoxLabel.Text = "";

            MegszuntCheckBoxDB.Checked = false;

            kaja_visible();
        }

        /// <summary>
        /// Switches the review grid between the rontott rows and the normal rows of Felulvizsgalat;
        /// a new review can only be started while the normal list is shown.
        /// </summary>
        private void ShowRontFvCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowRontFvCheckBoxDB.Checked)
            {
                NewFelulvizsgButton.Enabled = false;
                FelulvizsgGridView.DataSource = Felulvizsgalat.RontottDataTable;
            }
            else
            {
                NewFelulvizsgButton.Enabled = true;
                FelulvizsgGridView.DataSource = Felulvizsgalat.FelulvizsgalatDataTable;
            }
            FelulvizsgGridView.DataBind();
        }
        /// <summary>
        /// Unlocks the review's three fee fields for manual values; the box then disables itself,
        /// and the next Felulvizsg_Javit call locks the fields again.
        /// </summary>
        private void Egyeni_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FVSzemTerDijTextBoxLabel.ReadOnly = FVSzallDijTextBoxLabel.ReadOnly = FVSzallDijSzabTextBoxLabel.ReadOnly = false;
            EgyeniCheckBoxDB.Enabled = false;
        }

        /// <summary>
        /// Sets how far the review popup can be edited. Callers pass ujFelulvizsgalat, so a new
        /// review is editable and an existing one opens read-only with saving disabled.
        /// </summary>
        private void Felulvizsg_Javit(bool javite)
        {
            PopupWindow Vegezte = VegeztePopupWindow;
            PopupWindow Ellenor = EllenorPopupWindow;
            TextBoxLabel SzemTerDij = FVSzemTerDijTextBoxLabel;
            DropDownDataBase FelvizTipus = FelvizsgTipDDDB;
            HSNYRendHavJov RendszeresHavJov = EtkezFelulvizsgRendHavJov;
            CheckBoxDB FVMasFizetCheckBox = FVMasFizetCheckBoxDB;
            CheckBoxDB MegszuntNaChB = MegszuntCheckBoxDB;
            PopupWindow FizEmail = FVMasFizetPopupWindow;
            CheckBoxDB FVIngyenKajaChB = FVIngyenKajaCheckBoxDB;
            CheckBoxDB FVIngyenSzallChB = FVIngyenSzallCheckBoxDB;
            System.Web.UI.WebControls.Button SzamitasBut = SzamitasButton;
            InputDate Datum = DatumInputDate;
            InputDateRange Intervallum = FVFizetoInputDateRange;

            TextBoxLabel Eredmeny = EredmenyTextBoxLabel;
            TextBoxLabel MegszUgyiratszam = MegszUgyiratszamTextBoxLabel;

            // Fee fields are locked in both modes; only EgyeniCheckBoxDB unlocks them.
            FVSzallDijTextBoxLabel.ReadOnly = FVSzallDijSzabTextBoxLabel.ReadOnly = SzemTerDij.ReadOnly = true;

            Megsz_HatKelteInputDate.ReadOnly = Terti2megjegyTextBoxLabel.ReadOnly = !javite;

            MegszUgyiratszam.ReadOnly = Intervallum.ReadOnly = Eredmeny.ReadOnly = Datum.ReadOnly = !javite;
            Vegezte.Enabled = Ellenor.Enabled = FelvizTipus.Enabled = RendszeresHavJov.Enabled = FVMasFizetCheckBox.Enabled = MegszuntNaChB.Enabled = FizEmail.Enabled = FVIngyenKajaChB.Enabled = FVIngyenSzallChB.Enabled = SzamitasBut.Enabled = MegszOkaIDDDB.Enabled = ReszletesFelulvizsgBPC.SaveEnable = javite;
        }
        /// <summary>
        /// Opens an existing review: the grid's selected data key, which has to be the
        /// EtkezFelulvizsgID, becomes the pointer, and Rows.Find needs a primary key on
        /// FelulvizsgalatDataTable to look it up.
        /// </summary>
        private void FelulvizsgGridView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FelulvizsgalatMutato = System.Convert.ToInt32(FelulvizsgGridView.SelectedDataKey.Value.ToString());
            save_session(popups.Felulvizsg);
            load_Felulvizsgalat(Felulvizsgalat.FelulvizsgalatDataTable.Rows.Find(FelulvizsgalatMutato));
            // ujFelulvizsgalat is false after any save, cancel or delete, so the review is shown
            // read-only.
            Felulvizsg_Javit(ujFelulvizsgalat);
            MegszuntCheckBox_CheckedChanged(null, null);
            FelulvizsgPopup.Show();
        }

        /// <summary>
        /// Fills payer contact fields from EtkUgyHoztartView for the chosen id; "0" and non-numeric
        /// ids are ignored, and TryParse ensures the id appended to the query is an integer.
        /// </summary>
        private void FVMasFizetOKButton_Click(object sender, EventArgs e)
        {
            int MasFizetID;
            if (FVMasFizetPopupWindow.IDErtek.Text != "0" && int.TryParse(FVMasFizetPopupWindow.IDErtek.Text, out MasFizetID))
            {
                StringBuilder Str = new StringBuilder();
                Str.Append("SELECT UgyfelNev AS MasFizetNev,EMail AS FizetoEMail,");
                Str.Append("Telefon AS FizTel,UgyfelCim AS FizCime");
                Str.Append(" FROM EtkUgyHoztartView WHERE UgyfelID = " + MasFizetID.ToString());

                DataRow MasFizetRow = synoro.Class.DataBaseFuncClass.RetriveOneRow(Str.ToString(), con);

                FVFizEMailTextBoxLabel.Text = MasFizetRow["FizetoEMail"].ToString();
                FVFizTelTextBoxLabel.Text = MasFizetRow["FizTel"].ToString();
                FVFizCimeTextBoxLabel.Text = MasFizetRow["FizCime"].ToString();
            }
        }
        /// <summary>
        /// Clears only the contact fields; the payer id and name in the popup remain.
        /// </summary>
        private void FVMasFizetDeleteButton_Click(object sender, EventArgs e)
        {
            FVFizEMailTextBoxLabel.Text = "";
            FVFizTelTextBoxLabel.Text = "";
            FVFizCimeTextBoxLabel.Text = "";
        }
        /// <summary>
        /// Payer panel visibility and required flags follow FVMasFizetCheckBoxDB. Unchecking resets
        /// the payer id to "0" and clears its fields; checking clears and locks FVIngyenKaja, so
        /// this handler never leaves a payer and a free meal together.
        /// </summary>
        private void FVMasFizetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FVMasFizetPopPanel.Visible = this.FVMasFizetPopupWindow.Required = this.FVFizetoInputDateRange.Required = this.FVMasFizetCheckBoxDB.Checked;
            if (!this.FVMasFizetCheckBoxDB.Checked)
            {
                FVMasFizetPopupWindow.IDErtek.Text = "0";
                FVFizEMailTextBoxLabel.Text = FVFizTelTextBoxLabel.Text = FVFizCimeTextBoxLabel.Text = "";
                FVMasFizetPopupWindow.Text = "";
                FVIngyenKajaCheckBoxDB.Enabled = true;
            }
            else
                this.FVIngyenKajaCheckBoxDB.Enabled = this.FVIngyenKajaCheckBoxDB.Checked = false;
        }
        /// <summary>
        /// The termination panel and the required reason follow the checkbox; unchecking clears the
        /// case number, date, note and sets the reason to "0".
        /// </summary>
        private void MegszuntCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            MegszuntPanel.Visible = MegszOkaIDDDB.Required = MegszuntCheckBoxDB.Checked;
            if (!MegszuntCheckBoxDB.Checked)
            {
                MegszUgyiratszamTextBoxLabel.Text = Megsz_HatKelteInputDate.Text = Terti2megjegyTextBoxLabel.Text = "";
                MegszOkaIDDDB.SelectedValue = "0";
            }
        }
        /// <summary>
        /// Hides the meal fee for a free meal and reapplies the transport rule.
        /// </summary>
        private void FVIngyenKajaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FVSzemTerDijTextBoxLabel.Visible = !FVIngyenKajaCheckBoxDB.Checked;
            // SzamitasButton is hidden only when meal and transport are both free; a free meal
            // with paid transport keeps it visible.
            SzamitasButton.Visible = !FVIngyenSzallCheckBoxDB.Checked || !this.FVIngyenKajaCheckBoxDB.Checked;
            this.FVIngyenSzallCheckBox_CheckedChanged(null, null);
        }
        private void FVIngyenSzallCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FVSzallDijTextBoxLabel.Visible = this.FVSzallDijSzabTextBoxLabel.Visible = !FVIngyenSzallCheckBoxDB.Checked;
            SzamitasButton.Visible = !FVIngyenSzallCheckBoxDB.Checked || !this.FVIngyenKajaCheckBoxDB.Checked;
        }

        /// <summary>
        /// Starts a new review: its id is one above the largest EtkezFelulvizsgID in the table, so
        /// rows 3 and 7 give 8 and an empty table gives 1. The detached row joins the table only on
        /// save; the form is cleared and then seeded from the record's current Akt values.
        /// </summary>
        protected void NewFelulvizsgButton_Click(object sender, EventArgs e)
        {
            ujFelulvizsgalat = true;
            EtkezFelulvizsgRendHavJov.Reset();
            int EtkezFelulvizsgID = 0;
            foreach (DataRow row in Felulvizsgalat.FelulvizsgalatDataTable.Rows)
            {
                int masik = System.Convert.ToInt32(row["EtkezFelulvizsgID"]);
                if (masik > EtkezFelulvizsgID) EtkezFelulvizsgID = masik;
            }
            EtkezFelulvizsgID++;
            FelulvizsgalatEditRow = Felulvizsgalat.FelulvizsgalatDataTable.NewRow();
            FelulvizsgalatEditRow["EtkezFelulvizsgID"] = EtkezFelulvizsgID;
            EtkezFelulvizsgIDTextBoxLabel.Text = EtkezFelulvizsgID.ToString();
            FelulvizsgalatMutato = EtkezFelulvizsgID;

            // Meal-mode code "3" shows the transport fields, required unless transport is free;
            // other codes hide them and set both fees to "0".
            if (EtkezModjaTextBoxLabel.Text == "3")
            {
                this.FVIngyenSzallCheckBoxDB.Visible = true;
                if (!FVIngyenSzallCheckBoxDB.Checked)
                {
                    FVSzallDijTextBoxLabel.Visible = FVSzallDijSzabTextBoxLabel.Visible = true;
                    FVSzallDijTextBoxLabel.Required = FVSzallDijSzabTextBoxLabel.Required = true;
                }
                else
                {
                    FVSzallDijTextBoxLabel.Visible = FVSzallDijSzabTextBoxLabel.Visible = false;
                    FVSzallDijTextBoxLabel.Required = FVSzallDijSzabTextBoxLabel.Required = false;
                    FVSzallDijTextBoxLabel.Text = FVSzallDijSzabTextBoxLabel.Text = "0";
                }
            }
            else
            {
                this.FVIngyenSzallCheckBoxDB.Visible = FVSzallDijTextBoxLabel.Visible = FVSzallDijSzabTextBoxLabel.Visible = false;
                FVSzallDijTextBoxLabel.Required = FVSzallDijSzabTextBoxLabel.Required = false;
                FVSzallDijTextBoxLabel.Text = FVSzallDijSzabTextBoxLabel.Text = "0";
            }



            EtkezFelulvizsgIDTextBoxLabel.Text = EtkezFelulvizsgID.ToString();
            DatumInputDate.Text = FVFizetoInputDateRange.TolText = FVFizetoInputDateRange.IgText = "";
            FelvizsgTipDDDB.Reset();
            EtkezFelulvizsgRendHavJov.Reset();

            FVIngyenKajaCheckBoxDB.Checked = FVIngyenSzallCheckBoxDB.Checked = FVMasFizetCheckBoxDB.Checked = MegszuntCheckBoxDB.Checked = false;

            EredmenyTextBoxLabel.GetTextBox.Text = "";

            FVFizEMailTextBoxLabel.Text = FVFizTelTextBoxLabel.Text = FVFizCimeTextBoxLabel.Text = "";
            FVSzemTerDijTextBoxLabel.Text = FVSzallDijTextBoxLabel.Text = FVSzallDijSzabTextBoxLabel.Text = "0";

            FVMasFizetPopPanel.Visible = FVMasFizetPopupWindow.Required = FVFizetoInputDateRange.Required = false;
            FVMasFizetPopupWindow.IDErtek.Text = "0";
            FVMasFizetPopupWindow.Text = "";

            VegeztePopupWindow.IDErtek.Text = "0";
            VegeztePopupWindow.Text = "";
            EllenorPopupWindow.IDErtek.Text = "0";
            EllenorPopupWindow.Text = "";

            // Seeding from the Akt fields makes a new review start from the last saved state of
            // the record.
            EtkezFelulvizsgRendHavJov.Income = AktIncomeTextBoxLabel.Text;
            FVIngyenKajaCheckBoxDB.Checked = AktIngyenKajaCheckBoxDB.Checked;
            FVSzemTerDijTextBoxLabel.Text = AktSzemTerDijTextBoxLabel.Text;

            FVIngyenSzallCheckBoxDB.Checked = AktIngyenSzallCheckBoxDB.Checked;
            FVSzallDijTextBoxLabel.Text = AktSzallDijTextBoxLabel.Text;
            FVSzallDijSzabTextBoxLabel.Text = AktSzallDijSzabTextBoxLabel.Text;

            EgyeniCheckBoxDB.Checked = EgyeniCheckBoxDB.Enabled = false;

            // Saved before showing so that a postback from inside the popup finds the pointer and
            // reopens it.
            save_session(popups.Felulvizsg);

            // Hides the termination panel, which the reset above left unchecked.
            MegszuntCheckBox_CheckedChanged(null, null);
            Felulvizsg_Javit(ujFelulvizsgalat);
            FelulvizsgPopup.Show();
        }
        /// <summary>
        /// Closes the review popup without touching the table.
        /// </summary>
        private void FelulvCancelButton_Click(object sender, System.EventArgs e)
        {
            EtkezFelulvizsgRendHavJov.Reset();
            FelulvizsgalatMutato = -1;
            ujFelulvizsgalat = false;
            save_session(popups.Felulvizsg);
            FelulvizsgPopup.Hide();
        }
        /// <summary>
        /// Validation group FelulvAdatok must pass. An existing review is updated in place through
        /// Rows.Find; a new one is filled and then added. The row stays in memory until OnSave runs
        /// the adapter.
        /// </summary>
        private void FelulvSaveButton_Click(object sender, System.EventArgs e)
        {
            ETKErrorMsgController.Set_Show_Errors(EtkezFelulvizsgReszlPanel, true);
            Page.Validate("FelulvAdatok");

            if (!Page.IsValid) return;
            if (!ujFelulvizsgalat)
            {
                DataRow Aktualis = Felulvizsgalat.FelulvizsgalatDataTable.Rows.Find(FelulvizsgalatMutato);
                save_Felulvizsgalat(Aktualis);
            }
            else
            {
                save_Felulvizsgalat(FelulvizsgalatEditRow);
                Felulvizsgalat.FelulvizsgalatDataTable.Rows.Add(FelulvizsgalatEditRow);
            }
            FelulvizsgGridView.DataSource = Felulvizsgalat.FelulvizsgalatDataTable;
            FelulvizsgGridView.DataBind();

            ujFelulvizsgalat = false;
            FelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            FelulvizsgPopup.Hide();
        }

        /// <summary>
        /// DataRow.Delete on a loaded row marks it for deletion by the adapter in OnSave; an
        /// unsaved new review has no row in the table, so only the popup closes.
        /// </summary>
        private void FelulvDeletButton_Click(object sender, System.EventArgs e)
        {
            if (!ujFelulvizsgalat)
            {
                Felulvizsgalat.FelulvizsgalatDataTable.Rows.Find(FelulvizsgalatMutato).Delete();
                FelulvizsgGridView.DataSource = Felulvizsgalat.FelulvizsgalatDataTable;
                FelulvizsgGridView.DataBind();
            }
            ujFelulvizsgalat = false;
            FelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            FelulvizsgPopup.Hide();
        }

        /// <summary>
        /// Recomputes the review's fees from the record's client, kitchen and diet flag and the
        /// popup's income. Transport fees are zeroed first, so after an error they read "0" while
        /// the meal fee keeps its old value.
        /// </summary>
        protected void SzamitasButton_Click(object sender, EventArgs e)
        {
            FVSzallDijTextBoxLabel.Text = "0";
            FVSzallDijSzabTextBoxLabel.Text = "0";

            // Convert throws on empty text, so a request must already have filled UgyfelID and
            // KonyhaID.
            int UgyfelID = System.Convert.ToInt32(this.UgyfelIDTextBoxLabel.Text);
            decimal FoKeresmeny = System.Convert.ToDecimal(this.EtkezFelulvizsgRendHavJov.Income);
            int KonyhaID = System.Convert.ToInt32(KonyhaIDTextBoxLabel.Text);
            bool dietas = this.DietasCheckBoxDB.Checked;

            CalcTeritesiDij calcTeritesiDij = new CalcTeritesiDij(KonyhaID, dietas, UgyfelID, FoKeresmeny, con);
            if (calcTeritesiDij.Error_Code == 0)
            {
                FVSzemTerDijTextBoxLabel.Text = calcTeritesiDij.TerDij.ToString();
                FVSzallDijTextBoxLabel.Text = calcTeritesiDij.SzallDij.ToString();
                FVSzallDijSzabTextBoxLabel.Text = calcTeritesiDij.SzallDijSzun.ToString();
            }
            else
            {
                string HolANyomod = "";
                switch (calcTeritesiDij.Error_Code)
                {
                    case 1:
                        HolANyomod = "TerDijSzamMod";
                        break;
                    case 2:
                        HolANyomod = "EtkezDijSavok";
                        break;
                    case 3:
                        HolANyomod = "Csalad";
                        break;
                    case 4:
                        HolANyomod = "Konyha";
                        break;
                    case 5:
                        HolANyomod = "Ismeretlen";
                        break;
                }
                MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + HolANyomod + ")");
            }
        }
        /// <summary>
        /// Copies the popup into the row and, through chained assignments, into the main record's
        /// Akt fields, so the latest saved review becomes the record's current state. In each chain
        /// the Akt control is set first and the row column then takes the same value.
        /// </summary>
        private void save_Felulvizsgalat(DataRow ParamRow)
        {
            ParamRow["EtkezFelulvizsgID"] = EtkezFelulvizsgIDTextBoxLabel.Text;
            ParamRow["EtkezFelvetelID"] = EtkFelvetelIDTextBoxLabel.Text;

            DatumInputDate.FillDataRow(ref ParamRow, "Datum");

            ParamRow["VegezteDolgozoID"] = VegeztePopupWindow.IDErtek.Text;
            ParamRow["VegezteDolgozoNev"] = VegeztePopupWindow.Text;
            ParamRow["EllenorDolgozoID"] = EllenorPopupWindow.IDErtek.Text;
            ParamRow["EllenorDolgozoNev"] = EllenorPopupWindow.Text;

            ParamRow["IncomeWage"] = EtkezFelulvizsgRendHavJov.IncomeWage;
            ParamRow["IncomeBusiness"] = EtkezFelulvizsgRendHavJov.IncomeBusiness;
            ParamRow["IncomeSick"] = EtkezFelulvizsgRendHavJov.IncomeSick;
            ParamRow["IncomeRetired"] = EtkezFelulvizsgRendHavJov.IncomeRetired;
            ParamRow["IncomeAutonomy"] = EtkezFelulvizsgRendHavJov.IncomeAutonomy;
            ParamRow["IncomeOther"] = EtkezFelulvizsgRendHavJov.IncomeOther;
            ParamRow["Income"] = AktIncomeTextBoxLabel.Text = EtkezFelulvizsgRendHavJov.Income;

            ParamRow["IngyenKaja"] = AktIngyenKajaCheckBoxDB.Checked = FVIngyenKajaCheckBoxDB.Checked;
            ParamRow["SzemTerDij"] = AktSzemTerDijTextBoxLabel.Text = FVSzemTerDijTextBoxLabel.Text;

            ParamRow["SzallDij"] = AktSzallDijTextBoxLabel.Text = FVSzallDijTextBoxLabel.Text;
            ParamRow["SzallDijSzab"] = AktSzallDijSzabTextBoxLabel.Text = FVSzallDijSzabTextBoxLabel.Text;
            ParamRow["IngyenSzall"] = AktIngyenSzallCheckBoxDB.Checked = FVIngyenSzallCheckBoxDB.Checked;

            // The payer reaches the Akt fields only when checked; unchecking leaves the Akt payer
            // as it was.
            if (FVMasFizetCheckBoxDB.Checked)
            {
                AktMasFizetDijatCheckBoxDB.Checked = true;
                AktMasFizetDijatIDTextBoxLabel.Text = FVMasFizetPopupWindow.IDErtek.Text;
            }
            ParamRow["MasFizetDijat"] = FVMasFizetCheckBoxDB.Checked;
            ParamRow["MasFizetDijatID"] = FVMasFizetPopupWindow.IDErtek.Text;
            ParamRow["MasFizetNev"] = FVMasFizetPopupWindow.Text;

            ParamRow["FizetoEMail"] = FVFizEMailTextBoxLabel.Text;
            ParamRow["FizTel"] = FVFizTelTextBoxLabel.Text;
            ParamRow["FizCime"] = FVFizCimeTextBoxLabel.Text;


            // Termination status is mirrored into AktMegszunt the same way.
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

            // The payer date range writes into the row through the range control's own field
            // names.
            FVFizetoInputDateRange.FillDateFieldTol(ref ParamRow);
            FVFizetoInputDateRange.FillDateFieldIg(ref ParamRow);

        }
        /// <summary>
        /// Fills the popup from a review row. Vegezte, Ellenor, FelvizsgTip and MegszOkaID are
        /// guarded against DBNull; the income, fee and flag columns are converted or cast directly,
        /// so they must hold values.
        /// </summary>
        private void load_Felulvizsgalat(DataRow ParamRow)
        {
            bool boolValue = false;

            EtkezFelulvizsgIDTextBoxLabel.Text = ParamRow["EtkezFelulvizsgID"].ToString();

            DatumInputDate.FromDateField(ParamRow);

            if (!(Convert.IsDBNull(ParamRow["VegezteDolgozoID"])))
            {
                VegeztePopupWindow.IDErtek.Text = ParamRow["VegezteDolgozoID"].ToString();
                VegeztePopupWindow.Text = ParamRow["VegezteDolgozoNev"].ToString();
            }
            if (!(Convert.IsDBNull(ParamRow["EllenorDolgozoID"])))
            {
                EllenorPopupWindow.IDErtek.Text = ParamRow["EllenorDolgozoID"].ToString();
                EllenorPopupWindow.Text = ParamRow["EllenorDolgozoNev"].ToString();
            }

            // Income parts go into the income control as decimals.
            EtkezFelulvizsgRendHavJov.dIncome = System.Convert.ToDecimal(ParamRow["Income"]);

            EtkezFelulvizsgRendHavJov.dIncomeWage = System.Convert.ToDecimal(ParamRow["IncomeWage"]);
            EtkezFelulvizsgRendHavJov.dIncomeBusiness = System.Convert.ToDecimal(ParamRow["IncomeBusiness"]);
            EtkezFelulvizsgRendHavJov.dIncomeSick = System.Convert.ToDecimal(ParamRow["IncomeSick"]);
            EtkezFelulvizsgRendHavJov.dIncomeRetired = System.Convert.ToDecimal(ParamRow["IncomeRetired"]);
            EtkezFelulvizsgRendHavJov.dIncomeAutonomy = System.Convert.ToDecimal(ParamRow["IncomeAutonomy"]);
            EtkezFelulvizsgRendHavJov.dIncomeOther = System.Convert.ToDecimal(ParamRow["IncomeOther"]);

            FVIngyenKajaCheckBoxDB.Checked = (bool)ParamRow["IngyenKaja"];
            // {0:##0} shows a whole number: 1234.6 becomes "1235", and 0 stays "0" because the
            // last digit is required.
            FVSzemTerDijTextBoxLabel.Text = String.Format("{0:##0}", (decimal)ParamRow["SzemTerDij"]);

            FVSzallDijTextBoxLabel.Text = String.Format("{0:##0}", (decimal)ParamRow["SzallDij"]);
            FVSzallDijSzabTextBoxLabel.Text = String.Format("{0:##0}", (decimal)ParamRow["SzallDijSzab"]);
            FVIngyenSzallCheckBoxDB.Checked = (bool)ParamRow["IngyenSzall"];
            if (!(Convert.IsDBNull(ParamRow["FelvizsgTip"])))
                FelvizsgTipDDDB.SelectedValue = ParamRow["FelvizsgTip"].ToString();

            EredmenyTextBoxLabel.Text = ParamRow["Eredmeny"].ToString();

            FVMasFizetCheckBoxDB.Checked = (bool)ParamRow["MasFizetDijat"];
            FVMasFizetPopPanel.Visible = FVMasFizetPopupWindow.Required = FVFizetoInputDateRange.Required = FVMasFizetCheckBoxDB.Checked;

            FVMasFizetPopupWindow.IDErtek.Text = ParamRow["MasFizetDijatID"].ToString();
            FVMasFizetPopupWindow.Text = ParamRow["MasFizetNev"].ToString();

            FVFizEMailTextBoxLabel.Text = ParamRow["FizetoEMail"].ToString();
            FVFizTelTextBoxLabel.Text = ParamRow["FizTel"].ToString();
            FVFizCimeTextBoxLabel.Text = ParamRow["FizCime"].ToString();
            FVFizetoInputDateRange.FromDateFieldTol(ParamRow);
            FVFizetoInputDateRange.FromDateFieldIg(ParamRow);

            // Loading a review also sets AktMegszunt to that review's value.
            boolValue = (bool)ParamRow["Megszunt"];

            AktMegszuntCheckBoxDB.Checked = MegszuntCheckBoxDB.Checked = boolValue;
            MegszUgyiratszamTextBoxLabel.Text = ParamRow["MegszUgyiratszam"].ToString();
            Megsz_HatKelteInputDate.FromDateField(ParamRow);
            if (!(Convert.IsDBNull(ParamRow["MegszOkaID"])))
                MegszOkaIDDDB.SelectedValue = ParamRow["MegszOkaID"].ToString();

            Terti2megjegyTextBoxLabel.Text = ParamRow["Terti2megjegy"].ToString();

            FvRontottCheckBoxDB.Checked = (bool)ParamRow["Rontott"];
            EgyeniCheckBoxDB.Checked = (bool)ParamRow["Egyeni"];

            // Reapplies visibility for the loaded free-meal and free-transport flags.
            this.FVIngyenKajaCheckBox_CheckedChanged(null, null);
            this.FVIngyenSzallCheckBox_CheckedChanged(null, null);
        }
        /// <summary>
        /// Replaces the review data with an EtkFelulvizsgalatClass built for record muti and
        /// rebinds the grid to it.
        /// </summary>
        private void load_Felulvizsgalatok(int muti)
        {
            Felulvizsgalat = new EtkFelulvizsgalatClass(muti, con);
            FelulvizsgGridView.DataSource = Felulvizsgalat.FelulvizsgalatDataTable;
            FelulvizsgGridView.DataBind();
        }
        /// <summary>
        /// New panasz: the id is one above the largest EtkezPanaszID, so ids 1, 2 and 5 give 6; the
        /// form is cleared and the popup opens for the detached row.
        /// </summary>
        protected void EtkezPanaszButton_Click(object sender, System.EventArgs e)
        {
            int EtkezPanaszID = 0;
            foreach (DataRow row in Panaszka.EtkezPanaszDataTable.Rows)
            {
                int masik = System.Convert.ToInt32(row["EtkezPanaszID"]);
                if (masik > EtkezPanaszID) EtkezPanaszID = masik;
            }
            EtkezPanaszID++;
            PanaszkaEditRow = Panaszka.EtkezPanaszDataTable.NewRow();
            PanaszkaEditRow["EtkezPanaszID"] = EtkezPanaszID;

            UgyfelIDPopupWindow.IDErtek.Text = "0";
            UgyfelIDPopupWindow.Text = " ";

            PanDatumInputDate.Text = "";
            PanaszTargyaTextBoxLabel.Text = "";
            PanaszSzovegeTextBoxLabel.Text = "";
            EredmenyeTextBoxLabel.Text = "";
            lezarvaCheckBoxDB.Checked = false;

            JogKepviNevTextBoxLabel1.Text = JogKepvTelTextBoxLabel.Text = JogKepvEmailTextBoxLabel.Text = JogKepvCimeTextBoxLabel.Text = "";

            EtkezPanaszIDTextBoxLabel.Text = EtkezPanaszID.ToString();
            PanaszMutato = EtkezPanaszID;
            ujPanasz = true;
            save_session(popups.Panasz);
            PanaszPopup.Show();
        }
        /// <summary>
        /// Opens an existing panasz by the grid's selected key, found with Rows.Find on the panasz
        /// table.
        /// </summary>
        private void EtkezPanaszGridView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PanaszMutato = System.Convert.ToInt32(EtkezPanaszGridView.SelectedDataKey.Value.ToString());
            ujPanasz = false;
            save_session(popups.Panasz);
            load_Panasz(Panaszka.EtkezPanaszDataTable.Rows.Find(PanaszMutato));
            PanaszPopup.Show();
        }
        /// <summary>
        /// Marks a loaded panasz for deletion in OnSave and closes the popup; then posts back
        /// through PanaszUpdatePanel to refresh that area.
        /// </summary>
        private void EtkezPanaszDeletButton_Click(object sender, System.EventArgs e)
        {
            if (!ujPanasz)
            {
                Panaszka.EtkezPanaszDataTable.Rows.Find(PanaszMutato).Delete();
                EtkezPanaszGridView.DataSource = Panaszka.EtkezPanaszDataTable;
                EtkezPanaszGridView.DataBind();
            }

            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);
            PanaszPopup.Hide();

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.PanaszUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }
        /// <summary>
        /// Closes the panasz popup without touching the table.
        /// </summary>
        private void EtkezPanaszCancelButton_Click(object sender, System.EventArgs e)
        {
            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);
            PanaszPopup.Hide();
        }
        /// <summary>
        /// Validation group PanaszAdatok must pass; an existing panasz is updated in place and a
        /// new one added, then the panel posts back once more to refresh.
        /// </summary>
        private void EtkezPanaszSaveButton_Click(object sender, System.EventArgs e)
        {
            ETKErrorMsgController.Set_Show_Errors(EtkezPanaszReszlPanel, true);
            Page.Validate("PanaszAdatok");

            if (!Page.IsValid) return;
            if (!ujPanasz)
            {
                DataRow Aktualis = Panaszka.EtkezPanaszDataTable.Rows.Find(PanaszMutato);
                save_Panasz(Aktualis);
            }
            else
            {
                save_Panasz(PanaszkaEditRow);
                Panaszka.EtkezPanaszDataTable.Rows.Add(PanaszkaEditRow);
            }
            EtkezPanaszGridView.DataSource = Panaszka.EtkezPanaszDataTable;
            EtkezPanaszGridView.DataBind();

            ujPanasz = false;
            PanaszMutato = -1;
            save_session(popups.Panasz);
            PanaszPopup.Hide();

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.PanaszUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }
        /// <summary>
        /// Writes the popup fields into a panasz row; PanaszkodoID and UgyfelNev come from the
        /// person picker.
        /// </summary>
        private void save_Panasz(DataRow ParamRow)
        {
            ParamRow["EtkFelvetelID"] = EtkFelvetelIDTextBoxLabel.Text;
            ParamRow["PanaszkodoID"] = UgyfelIDPopupWindow.IDErtek.Text;
            ParamRow["UgyfelNev"] = UgyfelIDPopupWindow.Text;
            PanDatumInputDate.FillDataRow(ref ParamRow, "Datum");
            ParamRow["PanaszTargya"] = PanaszTargyaTextBoxLabel.Text;
            ParamRow["PanaszSzovege"] = PanaszSzovegeTextBoxLabel.Text;
            ParamRow["Eredmenye"] = EredmenyeTextBoxLabel.Text;
            ParamRow["lezarva"] = lezarvaCheckBoxDB.Checked;


        }
        /// <summary>
        /// Fills the panasz popup from a row; lezarva must be non-null for the bool cast.
        /// </summary>
        private void load_Panasz(DataRow ParamRow)
        {
            UgyfelIDPopupWindow.IDErtek.Text = ParamRow["PanaszkodoID"].ToString();
            UgyfelIDPopupWindow.Text = ParamRow["UgyfelNev"].ToString();

            PanDatumInputDate.FromDateField(ParamRow);
            PanaszTargyaTextBoxLabel.Text = ParamRow["PanaszTargya"].ToString();
            PanaszSzovegeTextBoxLabel.Text = ParamRow["PanaszSzovege"].ToString();
            EredmenyeTextBoxLabel.Text = ParamRow["Eredmenye"].ToString();
            lezarvaCheckBoxDB.Checked = (bool)ParamRow["lezarva"];
        }
        /// <summary>
        /// Replaces the panasz data with an EtkezPanaszClass built for record muti and rebinds the
        /// grid.
        /// </summary>
        private void load_Panaszok(int muti)
        {
            Panaszka = new EtkezPanaszClass(muti, con);
            EtkezPanaszGridView.DataSource = Panaszka.EtkezPanaszDataTable;
            EtkezPanaszGridView.DataBind();
        }
        /// <summary>
        /// Opens an existing szunetel by the grid's selected key; Page_Unload writes the szunet
        /// group, which carries SzunetMutato to the next request.
        /// </summary>
        private void SzunetelGridView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SzunetMutato = System.Convert.ToInt32(SzunetelGridView.SelectedDataKey.Value.ToString());
            ujSzunet = false;
            save_session(popups.Panasz);
            load_Szunet(Szunetke.EtkezSzunetelDataTable.Rows.Find(SzunetMutato));
            SzunetPopup.Show();
        }
        /// <summary>
        /// New szunetel: the id is one above the largest EtkezSzunetelID, and the date fields and
        /// reason are cleared before the popup opens.
        /// </summary>
        protected void NewSzunetelButton_Click(object sender, System.EventArgs e)
        {
            int EtkezSzunetelID = 0;
            foreach (DataRow row in Szunetke.EtkezSzunetelDataTable.Rows)
            {
                int masik = System.Convert.ToInt32(row["EtkezSzunetelID"]);
                if (masik > EtkezSzunetelID) EtkezSzunetelID = masik;
            }
            EtkezSzunetelID++;
            SzunetkeEditRow = Szunetke.EtkezSzunetelDataTable.NewRow();
            SzunetkeEditRow["EtkezSzunetelID"] = EtkezSzunetelID;

            SzunDatumInputDate.Text = MunkaInputDateRange.GetTolBox.Text = MunkaInputDateRange.GetIgBox.Text = "";
            EtkezSzunOkIDDDB.Reset();

            ujSzunet = true;
            SzunetMutato = EtkezSzunetelID;
            save_session(popups.Panasz);
            SzunetPopup.Show();
        }
        /// <summary>
        /// Closes the szunetel popup without touching the table, then posts back through
        /// SzunetUpdatePanel.
        /// </summary>
        private void EtkezSzunetelCancelButton_Click(object sender, System.EventArgs e)
        {
            ujSzunet = false;
            SzunetMutato = -1;
            save_session(popups.Panasz);
            SzunetPopup.Hide();

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.SzunetUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }
        /// <summary>
        /// Validation group SzunetelAdatok must pass; an existing szunetel is updated in place and
        /// a new one added, then SzunetUpdatePanel posts back once more.
        /// </summary>
        private void EtkezSzunetelSaveButton_Click(object sender, System.EventArgs e)
        {
            ETKErrorMsgController.Set_Show_Errors(EtkezSzunetelReszlPanel, true);
            Page.Validate("SzunetelAdatok");

            if (!Page.IsValid) return;
            if (!ujSzunet)
            {
                DataRow Aktualis = Szunetke.EtkezSzunetelDataTable.Rows.Find(SzunetMutato);
                save_Szunet(Aktualis);
            }
            else
            {
                save_Szunet(SzunetkeEditRow);
                Szunetke.EtkezSzunetelDataTable.Rows.Add(SzunetkeEditRow);
            }
            SzunetelGridView.DataSource = Szunetke.EtkezSzunetelDataTable;
            SzunetelGridView.DataBind();

            ujSzunet = false;
            SzunetMutato = -1;
            save_session(popups.Panasz);
            SzunetPopup.Hide();

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.SzunetUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Marks a loaded szunetel for deletion in OnSave; a new, unsaved one simply closes.
        /// </summary>
        private void EtkezSzunetelDeletButton_Click(object sender, System.EventArgs e)
        {
            if (!ujSzunet)
            {
                Szunetke.EtkezSzunetelDataTable.Rows.Find(SzunetMutato).Delete();
                SzunetelGridView.DataSource = Szunetke.EtkezSzunetelDataTable;
                SzunetelGridView.DataBind();
            }

            ujSzunet = false;
            SzunetMutato = -1;
            save_session(popups.Panasz);
            SzunetPopup.Hide();

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(this.ClientScript.GetPostBackEventReference(this.SzunetUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }
        /// <summary>
        /// Writes the popup into a szunetel row; the range control fills its own start and end
        /// columns, and megtart is set to true on every save.
        /// </summary>
        private void save_Szunet(DataRow ParamRow)
        {
            SzunDatumInputDate.FillDataRow(ref ParamRow, "Datum");
            MunkaInputDateRange.FillDateFieldTol(ref ParamRow);
            MunkaInputDateRange.FillDateFieldIg(ref ParamRow);

            ParamRow["EtkezFelvetelID"] = EtkFelvetelIDTextBoxLabel.Text;
            ParamRow["EtkezSzunOkID"] = EtkezSzunOkIDDDB.SelectedValue;
            ParamRow["EtkSzunOk"] = EtkezSzunOkIDDDB.SelectedText;
            ParamRow["megtart"] = true;

        }
        /// <summary>
        /// Start and end are read only when the range control has a field name and the row holds a
        /// DateTime, so missing dates leave the boxes as they are.
        /// </summary>
        private void load_Szunet(DataRow ParamRow)
        {
            SzunDatumInputDate.FromDateField(ParamRow);
            if (MunkaInputDateRange.TolField.Length > 0 && ParamRow["Kezdete"] is DateTime)
                MunkaInputDateRange.FromDataRowTol(ParamRow, "Kezdete");
            if (MunkaInputDateRange.IgField.Length > 0 && ParamRow["Vege"] is DateTime)
                MunkaInputDateRange.FromDataRowIg(ParamRow, "Vege");
            EtkezSzunOkIDDDB.SelectedValue = ParamRow["EtkezSzunOkID"].ToString();
        }

        /// <summary>
        /// Replaces the szunetel data with an EtkezSzunetelClass built for record muti and rebinds
        /// the grid.
        /// </summary>
        private void load_Szunetek(int muti)
        {
            Szunetke = new EtkezSzunetelClass(muti, con);
            SzunetelGridView.DataSource = Szunetke.EtkezSzunetelDataTable;
            SzunetelGridView.DataBind();
        }


        /// <summary>
        /// Opens the monthly sheet for the client and chosen month. UgyfelIDTextBoxLabel has to
        /// hold a number, as it is converted before the month check.
        /// </summary>
        protected void INaploButton_Click(object sender, System.EventArgs e)
        {

            int UgyfelID = System.Convert.ToInt32(UgyfelIDTextBoxLabel.Text);

            if (!TargyHoSelMonth.VanDatum) return;
            Load_EtkezekHavi(UgyfelID);
            Load_EtkezHavi();
            vanEtkezHavi = true;
            save_session(popups.EtkezHavi);
            EtkezHaviModalPopupExtender.Show();
        }

        /// <summary>
        /// Checks the plan box of each real day of the loaded month and clears the rest; in a
        /// 30-day month boxes 1 to 30 are checked and box 31 is cleared.
        /// </summary>
        protected void MindJel1Button_Click(object sender, System.EventArgs e)
        {
            int napokSzama = System.DateTime.DaysInMonth(EtkezHavi.ev, EtkezHavi.honap);
            for (int i = 1; i < 32; i++)
            {
                CheckBox CBox = (CheckBox)EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                if (i > napokSzama) CBox.Checked = false;
                else CBox.Checked = true;
            }
        }
        /// <summary>
        /// Clears all 31 plan boxes.
        /// </summary>
        protected void MindNemJel1Button_Click(object sender, System.EventArgs e)
        {
            int napokSzama = System.DateTime.DaysInMonth(EtkezHavi.ev, EtkezHavi.honap);
            for (int i = 1; i < 32; i++)
            {
                CheckBox CBox = (CheckBox)EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                CBox.Checked = false;
            }
        }

        /// <summary>
        /// Closes the monthly popup; the edit row keeps any values saved before.
        /// </summary>
        private void EtkezHaviCancelButton_Click(object sender, System.EventArgs e)
        {
            vanEtkezHavi = false;
            save_session(popups.EtkezHavi);
            EtkezHaviModalPopupExtender.Hide();
        }
        /// <summary>
        /// Copies the checkboxes into EtkezHavi's edit row and closes the popup; the database write
        /// happens later in OnSave.
        /// </summary>
        private void EtkezHaviSaveButton_Click(object sender, System.EventArgs e)
        {
            vanEtkezHavi = false;
            save_EtkezHavi();
            save_session(popups.EtkezHavi);
            EtkezHaviModalPopupExtender.Hide();
        }

        /// <summary>
        /// All 31 days are copied, hidden days past the month's end included; each day sets four
        /// columns with its number appended, so day 5 writes terv5, d5, szall5 and szabszall5.
        /// </summary>
        private void save_EtkezHavi()
        {
            for (int i = 1; i < 32; i++)
            {
                CheckBox CBoxT = (CheckBox)EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                CheckBox CBoxD = (CheckBox)EtkezHaviPanel.FindControl(string.Format("dCheckBox{0}", i));
                CheckBox CBoxS = (CheckBox)EtkezHaviPanel.FindControl(string.Format("szallCheckBox{0}", i));
                CheckBox CBoxSS = (CheckBox)EtkezHaviPanel.FindControl(string.Format("SzabSzallCheckBox{0}", i));
                EtkezHavi.EtkezHaviEditRow[string.Format("terv{0}", i)] = CBoxT.Checked;
                EtkezHavi.EtkezHaviEditRow[string.Format("d{0}", i)] = CBoxD.Checked;
                EtkezHavi.EtkezHaviEditRow[string.Format("szall{0}", i)] = CBoxS.Checked;
                EtkezHavi.EtkezHaviEditRow[string.Format("szabszall{0}", i)] = CBoxSS.Checked;
            }
            // Meal mode and record index are stored with the sheet.
            EtkezHavi.EtkezHaviEditRow["EtkezModja"] = EtkezModjaTextBoxLabel.Text;
            EtkezHavi.EtkezHaviEditRow["EtkezFelvetelID"] = this.EtkeztetesekSzGC.InsUpgIndex;
        }
        /// <summary>
        /// Drops the time of day, so 14:30 on the 10th becomes 00:00 on the 10th and range checks
        /// compare whole days.
        /// </summary>
        private DateTime ejfel(DateTime bepari)
        {
            return new DateTime(bepari.Year, bepari.Month, bepari.Day);
        }
        /// <summary>
        /// Lays out the loaded month: days past its length are hidden, days inside a szunetel are
        /// locked, weekends are red, and every box is then checked from the edit row.
        /// </summary>
        private void Load_EtkezHavi()
        {
            inform3Label.Visible = inform4Label.Visible = false;
            // With meal-mode code "3", the transport rows appear when either the first review row
            // or the main record has paid transport.
            if (EtkezModjaTextBoxLabel.Text == "3")
            {
                if (Felulvizsgalat.FelulvizsgalatDataTable.Rows.Count > 0)
                {
                    if (!(Boolean)Felulvizsgalat.FelulvizsgalatDataTable.Rows[0]["IngyenSzall"])
                        inform3Label.Visible = inform4Label.Visible = true;
                }
                if (!IngyenSzallCheckBoxDB.Checked)
                    inform3Label.Visible = inform4Label.Visible = true;
            }
            int napokSzama = System.DateTime.DaysInMonth(EtkezHavi.ev, EtkezHavi.honap);
            for (int i = 1; i < 32; i++)
            {
                CheckBox CBoxT = (CheckBox)EtkezHaviPanel.FindControl(string.Format("TervCheckBox{0}", i));
                CheckBox CBoxD = (CheckBox)EtkezHaviPanel.FindControl(string.Format("dCheckBox{0}", i));
                CheckBox CBoxS = (CheckBox)EtkezHaviPanel.FindControl(string.Format("szallCheckBox{0}", i));
                CheckBox CBoxSS = (CheckBox)EtkezHaviPanel.FindControl(string.Format("SzabSzallCheckBox{0}", i));
                if (i > napokSzama)
                {
                    CBoxT.Visible = CBoxD.Visible = CBoxS.Visible = CBoxSS.Visible = false;
                }
                else
                {
                    CBoxT.Visible = CBoxD.Visible = CBoxS.Visible = CBoxSS.Visible = true;
                    // Transport boxes of a real day follow the label visibility decided above.
                    CBoxS.Visible = CBoxSS.Visible = inform3Label.Visible;
                    CBoxD.Enabled = CBoxS.Enabled = CBoxSS.Enabled = true;

                    DateTime cdt = new DateTime(EtkezHavi.ev, EtkezHavi.honap, i);
                    // A day is locked when it is on or after a pause's start and the pause either
                    // has no end or ends on or after that day. A pause from the 10th at 14:00 to
                    // the 12th at 08:00 locks days 10, 11 and 12.
                    if (Szunetke.EtkezSzunetelDataTable != null)
                    {
                        foreach (DataRow r in Szunetke.EtkezSzunetelDataTable.Rows)
                        {
                            if (cdt >= ejfel((DateTime)r["Kezdete"]))
                            {
                                if (r["Vege"] == DBNull.Value)
                                {
                                    CBoxD.Enabled = CBoxS.Enabled = CBoxSS.Enabled = false;
                                }
                                else if (cdt <= ejfel((DateTime)r["Vege"]))
                                {
                                    CBoxD.Enabled = CBoxS.Enabled = CBoxSS.Enabled = false;
                                }
                            }
                        }
                    }
                    // Saturdays and Sundays are shown in red, other days in black.
                    if (cdt.DayOfWeek == System.DayOfWeek.Saturday || cdt.DayOfWeek == System.DayOfWeek.Sunday)
                    {
                        CBoxT.ForeColor = CBoxD.ForeColor = CBoxS.ForeColor = CBoxSS.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        CBoxT.ForeColor = CBoxD.ForeColor = CBoxS.ForeColor = CBoxSS.ForeColor = System.Drawing.Color.Black;
                    }
                }
                // Checked states load for all 31 days, hidden ones included; each column must be
                // non-null for the casts.
                CBoxT.Checked = (bool)EtkezHavi.EtkezHaviEditRow[string.Format("terv{0}", i)];
                CBoxD.Checked = (bool)EtkezHavi.EtkezHaviEditRow[string.Format("d{0}", i)];
                CBoxS.Checked = (bool)EtkezHavi.EtkezHaviEditRow[string.Format("szall{0}", i)];
                CBoxSS.Checked = (bool)EtkezHavi.EtkezHaviEditRow[string.Format("szabszall{0}", i)];
            }
        }
        /// <summary>
        /// Loads the month only when one is chosen; otherwise EtkezHavi keeps its previous value.
        /// </summary>
        private void Load_EtkezekHavi(int kiaz)
        {
            if (TargyHoSelMonth.VanDatum)
            {
                DateTime ho = TargyHoSelMonth.GetDateTime;
                EtkezHavi = new EtkezHaviClass(kiaz, ho.Year, ho.Month, con);
            }
        }
    }
}
