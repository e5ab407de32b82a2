/*
 * Lists and edits meal-service requests stored in EtkezKerelem, with the list, the detail form and
 * the saving all handled by the KerelemSzGC grid control. Page_PreInit restores per-iframe editing
 * state from Session. Page_Load rebuilds the list and detail SQL, hands them to the grid and
 * re-wires every event handler. The handlers then switch panels according to the selected state in
 * AllapotDDDB, ask for confirmation before saving a likely duplicate, and let the user edit child
 * Indokoltsag rows in a modal popup. Page_Unload writes the state back to Session. When the POPUP
 * request parameter is "1", the page runs as a picker with a reduced list.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Class.SzocEtk;
using System.Text;
using synoro.Pages.UserControls;


namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class EtkKerelem : System.Web.UI.Page
    {
        /// <summary>
        /// Rebuilt whenever the selected client changes, and its UgyfelCimDataTable feeds
        /// CimGridView. Passing ID 0 is how the address grid gets cleared.
        /// </summary>
        private UgyfelCimClass UgyfelCimData;
        /// <summary>
        /// The list data source, recreated on every Page_Load because its WHERE clause depends on
        /// the filter controls.
        /// </summary>
        private SqlDataSource KerelemDS;
        /// <summary>
        /// The detail data source. Its SelectCommand is a join query, while its UpdateCommand holds
        /// a comma-separated string of the table name followed by column names, in the form
        /// KerelemSzGC receives it.
        /// </summary>
        private SqlDataSource KerelemReszlDS;
        /// <summary>
        /// True from New_Item_Event until a save or cancel. It is kept in Session between requests
        /// and decides whether OnSave runs the IktatoszamVG validation and which duplicate count
        /// triggers the confirmation.
        /// </summary>
        private bool ujKerelem;
        /// <summary>
        /// Not persisted, so it is true only within the request where YesButton_Click sets it. This
        /// makes one confirmation cover exactly one save.
        /// </summary>
        bool mentesMegerositve = false;
        /// <summary>
        /// True while the popup is editing a freshly created row that has not yet been added to
        /// EtkIndokDataTable.
        /// </summary>
        private bool ujIndokoltsag = false;
        /// <summary>
        /// The EtkIndokID of the row open in the popup, or -1 when no popup is open. Page_Load
        /// reopens the popup whenever this is above -1. It is stored under the Session key suffix
        /// "PanaszMutato".
        /// </summary>
        private int IndokoltsagMutato = -1;

        private readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// The raw POPUP request parameter. Throughout the page, the value "1" selects picker mode.
        /// </summary>
        private string POPUP
        {
            get { return Request.Params[PARAM_POPUP]; }
        }
        /// <summary>
        /// ASP.NET only lets MasterPageFile change during PreInit, so picker mode swaps to the
        /// empty master here, before base processing applies it.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }

            base.OnPreInit(e);
        }
        /// <summary>
        /// Passed both to InitSzukitoControl and to NewLog when a save is logged.
        /// </summary>
        private static int MenuNumber = 1314;
        /// <summary>
        /// Prefix for every Session key this page writes. Page_PreInit replaces it with "ETK" plus
        /// the Iframe parameter, so two iframes in the same session keep separate state.
        /// </summary>
        private string UniqCode = "U0";
        /// <summary>
        /// Holds EtkIndokDataTable and its data adapter for the current request, and is created by
        /// load_Indokoltsagok. It travels between postbacks through Session and stays null until an
        /// edit or a new item loads it.
        /// </summary>
        private EtkKerelemIndokoltsagClass Indokoltsag = null;
        /// <summary>
        /// A detached row made by ButtonNewIndokoltsag_Click. It joins EtkIndokDataTable only when
        /// the popup is saved.
        /// </summary>
        private DataRow IndokoltsagEditRow;
        /// <summary>
        /// Assigned in Page_Load by casting the master page. Error messages for deletion and for
        /// the check button go through it.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Obtained from Log.Get_Connection with the Catalog cookie value. The handlers open it
        /// when it is not already open and mostly close it after their command.
        /// </summary>
        SqlConnection con;

        /// <summary>
        /// The protected fields that follow are the server controls of the markup, bound by name.
        /// </summary>
        protected ErrorMsgController EKErrorMsgController;
        protected Panel SzurokPanel;
        protected DropDownDataBase AllapotSzuroDDDB;
        protected CheckBoxDB SajatCheckBoxDB;
        protected CheckBoxDB RontSzurCheckBoxDB;
        protected LineBreak SzurokLB;
        protected Panel EtkKerelemPanel;
        protected SzukitoGridControl KerelemSzGC;
        protected UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;
        protected Panel EtkKerelemReszletesAdatokPanel;
        protected Label LblRontott;
        protected BtnNyitZar EtkKerelemBtnNyitZar;
        protected Panel AdatokPanel;
        protected UpdatePanel KerelemUpdatePanel;
        protected Panel KerelemVezPanel;
        protected Label KerelemLabel;
        protected Image KerelemImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender KerelemColPanExt;
        protected Panel KerelemCsukiPanel;
        protected TextBoxLabel TelephelyIDTextBoxLabel;
        protected TextBoxLabel UgyintezoIDTextBoxLabel;
        protected InputDate BeerkezesDatumaInputDate;
        protected CustomValidator BeerkezesCV;
        protected TextBoxLabel IktatoszamTextBoxLabel;
        protected CustomValidator IktatoszamCV;
        protected TextBoxLabel Kerbrivemex_NevTextBoxLabel;
        protected DropDownDataBase AllapotDDDB;
        protected InputDate AllapotDatumInputDate;
        protected CheckBoxDB EllatasraCheckBoxDB;
        protected UpdatePanel JogosultUpdatePanel;
        protected Panel JogosultVezPanel;
        protected Label JogosultLabel;
        protected Image JogosultImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender JogosultColPanExt;
        protected Panel JogosultPanel;
        protected UpdatePanel UpdatePanel2;
        protected DropDownDataBase DDDBTitulus;
        protected PopupWindow UgyfelPopupWindow;
        protected InputDate SzulIdoInputDate;
        protected TextBoxLabel AnyjaNeveTextBoxLabel;
        protected Button EllenorzesButton;
        protected LineBreak LineBreak4;
        protected GridView CimGridView;
        protected Panel HideIlletekessegbol;
        protected TextBoxLabel CselekvoKepessegTB;
        protected TextBoxLabel KepviseloTB;
        protected TextBoxLabel KTelefonTextBoxLabel;
        protected TextBoxLabel KEMailTextBoxLabel;
        protected TextBoxLabel KCimeTextBoxLabel;
        protected UserControls.RendHavJov KerelemRendHavJov;
        protected CheckBoxDB IngyenKajaCheckBoxDB;
        protected CheckBoxDB MasFizetDijatCheckBoxDB;
        protected LineBreak LineBreak28;
        protected CheckBoxDB LakTamogatCheckBoxDB;
        protected LineBreak LineBreak16;
        protected UpdatePanel MasFizetUpdatePanel;
        protected Panel MasFizetVezPanel;
        protected Label MasFizetLabel;
        protected Image MasFizetImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender MasFizetColPanExt;
        protected Panel MasFizetPanel;
        protected PopupWindow MasFizetPopupWindow;
        protected TextBoxLabel FizetTelTextBoxLabel;
        protected TextBoxLabel FizetoEMailTextBoxLabel;
        protected TextBoxLabel FizetoCimeTextBoxLabel;
        protected LineBreak LineBreak29;
        protected InputDateRange FizetoInputDateRange;
        protected UpdatePanel KerelmezesUpdatePanel;
        protected Panel KerelmezesVezPanel;
        protected Label KerelmezesLabel;
        protected Image KerelmezesImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender KerelmezesColPanExt;
        protected Panel KerelmezesCsukiPanel;
        protected DropDownDataBase KerelmezesModjaDDDB;
        protected CheckBoxDB CheckBoxDB1;
        protected CheckBoxDB CheckBoxDB2;
        protected CheckBoxDB CheckBoxDB3;
        protected CheckBoxDB CheckBoxDB4;
        protected CheckBoxDB CheckBoxDB5;
        protected CheckBoxDB CheckBoxDB6;
        protected CheckBoxDB CheckBoxDB7;
        protected CheckBoxDB CheckBoxDB8;
        protected CheckBoxDB CheckBoxDB9;
        protected CheckBoxDB CheckBoxDB10;
        protected LineBreak LB1;
        protected Label BefogadLabel;
        protected TextBoxLabel TextBoxLabel1;
        protected InputDate PotlasDatumaInputDate;
        protected InputDate PotlasHatIdoInputDate;
        protected CheckBoxDB CheckBoxDB20;
        protected CheckBoxDB CheckBoxDB21;
        protected CheckBoxDB CheckBoxDB22;
        protected CheckBoxDB CheckBoxDB23;
        protected CheckBoxDB CheckBoxDB24;
        protected CheckBoxDB CheckBoxDB25;
        protected CheckBoxDB CheckBoxDB26;
        protected CheckBoxDB CheckBoxDB27;
        protected CheckBoxDB CheckBoxDB28;
        protected CheckBoxDB CheckBoxDB29;
        protected LineBreak LineBreak6;
        protected TextBoxLabel EgyebTextBoxLabel;
        protected LineBreak LineBreak1;
        protected Label Label1;
        protected LineBreak LineBreak2;
        protected CheckBoxDB CheckBoxDB11;
        protected CheckBoxDB CheckBoxDB12;
        protected CheckBoxDB CheckBoxDB13;
        protected CheckBoxDB CheckBoxDB14;
        protected CheckBoxDB CheckBoxDB15;
        protected CheckBoxDB CheckBoxDB16;
        protected CheckBoxDB CheckBoxDB17;
        protected CheckBoxDB CheckBoxDB18;
        protected CheckBoxDB CheckBoxDB19;
        protected CheckBoxDB CheckBoxDB30;
        protected CheckBoxDB CheckBoxDB31;
        protected UpdatePanel AtadUpdatePanel;
        protected Panel AtadVezPanel;
        protected Label AtadLabel;
        protected Image AtadImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender AtadLabelColPanExt;
        protected Panel AtadPanel;
        protected TextBoxLabel AtadIktatoSzamTextBoxLabel;
        protected InputDate AtadDatumInputDate;
        protected UpdatePanel ElutasitUpdatePanel;
        protected Panel ElutasitVezPanel;
        protected Label ElutasitLabel;
        protected Image ElutasitImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender ElutasitLabelColPanExt;
        protected Panel ElutasitPanel;
        protected TextBoxLabel ElutIktatoSzamTextBoxLabel;
        protected InputDate ElutDatumInputDate;
        protected CheckBoxDB FellebbezettCheckBoxDB;
        protected LineBreak LineBreak3;
        protected PopupWindow ElutindokIDPopupWindow;
        protected LineBreak LB3;
        protected InputDate KikuldDatumaInputDate;
        protected InputDate AtvetelDatumaInputDate;
        protected LineBreak LB4;
        protected InputDate JogeroreEmelkedesDatumaInputDate;
        protected TextBoxLabel TertimegjegyTextBoxLabel;
        protected UpdatePanel EtkezAdatUpdatePanel;
        protected Panel EtkezAdatVezPanel;
        protected Label EtkezAdatLabel;
        protected Image EtkezAdatImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender EtkezAdatColPanExt;
        protected Panel EtkezAdatPanel;
        protected DropDownDataBase EtkezJogcimIDDDB;
        protected PopupWindow KonyhaIDPopupWindow;
        protected TextBoxLabel KoCimeTextBoxLabel;
        protected DropDownDataBase EtkezModjaDDDB;
        protected CheckBoxDB DietasCheckBoxDB;
        protected UpdatePanel MegjegyzUpdatePanel;
        protected Panel MegjegyzVezPanel;
        protected Label MegjegyzLabel;
        protected Image MegjegyzImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender MegjegyzColPanExt;
        protected Panel MegjegyzPanel;
        protected TextBoxLabel MegjegyzTextBoxLabel;
        protected UpdatePanel IndokoltsagUpdatePanel;
        protected Panel IndokoltsagVezPanel;
        protected Label IndokoltsagPanelLabel;
        protected Image IndokoltsagImg;
        protected AjaxControlToolkit.CollapsiblePanelExtender IndokoltsagPanelColPanExt;
        protected Panel IndokoltsagPanel;
        protected GridView IndokoltsagGridView;
        protected Button NewIndokoltsagButton;
        protected Button IndokoltsagKamuButton;
        protected AjaxControlToolkit.ModalPopupExtender IndokoltsagPopup;
        protected CheckBoxDB rontottCheckBoxDB;
        protected TextBoxLabel RogzitoTextBoxLabel;
        protected TextBoxLabel RogzitesDatumaTextBoxLabel;
        protected SzukitoButtonsControl KerelemSzukButCont;
        protected Panel EllenorzesInfo;
        protected UpdatePanel EllenorzesInfoUpdatePanel;
        protected Label nincsInfo;
        protected GridView KerelemGridView;
        protected Button CloseButton;
        protected Button EllenorzesKamuButton;
        protected AjaxControlToolkit.ModalPopupExtender EllenorzesModalPopup;
        protected Button Kamu1Button;
        protected AjaxControlToolkit.ModalPopupExtender PopupControl;
        protected Panel ConfirmPanel;
        protected Label chcekInfo;
        protected Button YesButton;
        protected Button NoButton;
        protected Panel IndokoltsagVizsgalatPanel;
        protected UpdatePanel IndokoltsagVizsgalatUpdatePanel;
        protected HtmlGenericControl ErrorMessageFO;
        protected Label IndokoltsagLabel;
        protected InputDate VizsgalatIdejeID;
        protected DropDownDataBase IndokoltsagDDDB;
        protected LineBreak LineBreak14;
        protected ButtonPanelControl IndokoltsagReszlBPC;

        /// <summary>
        /// On a first, non-picker GET the whole session is abandoned, so editing state left by
        /// earlier visits does not leak into a new one. The Catalog cookie must exist, because its
        /// Value is read unguarded.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP != "1" && !IsPostBack)
            {
                Session.Abandon();
            }

            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Different Iframe parameters give different prefixes. For example, Iframe=2 yields
            // "ETK2", so keys such as "ETK2ujKerelem" are used.
            UniqCode = "ETK" + Request.Params["Iframe"];
            // Page_Unload writes all five keys together, so the presence of the ujIndokoltsag key
            // is used as the sign that the other four can be unboxed. A fresh session skips this
            // and keeps the field defaults, with IndokoltsagMutato at -1.
            if (Session[UniqCode + "ujIndokoltsag"] != null)
            {
                ujKerelem = (bool)Session[UniqCode + "ujKerelem"];
                ujIndokoltsag = (bool)Session[UniqCode + "ujIndokoltsag"];
                // The Session key suffix differs from the field name. Page_Unload and the
                // Indokoltsag handlers all use "PanaszMutato", so renaming it in one place would
                // break the restore.
                IndokoltsagMutato = (int)Session[UniqCode + "PanaszMutato"];

                Indokoltsag = (EtkKerelemIndokoltsagClass)Session[UniqCode + "Indokoltsag"];
                IndokoltsagEditRow = (DataRow)Session[UniqCode + "IndokoltsagEditRow"];
            }
        }
        /// <summary>
        /// Runs at the end of every request and persists the five fields, which closes the loop
        /// with the restore in Page_PreInit.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "ujKerelem"] = ujKerelem;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;

            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
        }

        /// <summary>
        /// Runs on every request, postbacks included. It fills the dropdowns on first load,
        /// rebuilds both SQL commands from the current filters, initialises the grid control and
        /// wires all event handlers, because dynamically attached handlers do not survive across
        /// requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            if (POPUP == "1")
            {
                // In picker mode the grid lets the user select a row and hides its new-item
                // button.
                KerelemSzGC.Kivalaszthato = true;
                KerelemSzGC.VanUjGomb = false;
            }
            else
            {
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális étkeztetés/Kérelmek";
            }


            // The dropdown items are filled only once; on postbacks view state keeps them along
            // with their selection.
            if (!IsPostBack)
            {
                
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
                AllapotSzuroDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
                EtkezModjaDDDB.FillFromArray(Szoveg.EtkezModja, true);
                KerelmezesModjaDDDB.FillFromArray(Szoveg.KerelmezesModja, true);
                EtkezJogcimIDDDB.FillFromArray(Szoveg.EtkezJogcim, true);

                // By default, only requests handled by the current user are listed, and spoiled
                // ones are excluded.
                SajatCheckBoxDB.GetCheckBox.Checked = true;
                RontSzurCheckBoxDB.GetCheckBox.Checked = false;
                IndokoltsagDDDB.FillFromArray(Szoveg.HSNYKerelemIndokoltsag, true);
                SelectString GetTitulus = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(GetTitulus, true);
            }

            // The list query is rebuilt each request so that it picks up the filter values posted
            // back with it.
            StringBuilder KerelemSQLString = new StringBuilder();
            KerelemSQLString.Append("SELECT EK.EtkKerelemID,Iktatoszam,Kerbrivemex_Nev,EK.UgyfelID,Allapot,VarEllat,");
            KerelemSQLString.Append("Kerbrivemex_Nev,UgyintezoID,PotlasHatIdo,UA.TitulusNev,");
            KerelemSQLString.Append("(CASE EtkezModja");
            // Turns the stored EtkezModja code into its display text inside SQL. Column 1 of each
            // array row is the stored code and column 0 is the text, so a row {text, code} emits
            // WHEN 'code' THEN 'text'.
            for (int i = 0; i < Szoveg.EtkezModja.GetLength(0); i++)
            {
                KerelemSQLString.Append(" WHEN '" + Szoveg.EtkezModja[i, 1] + "' THEN '" + Szoveg.EtkezModja[i, 0] + "'");
            }
            KerelemSQLString.Append(" END) AS EtkezModjaNeve,");
            KerelemSQLString.Append("(CASE Allapot");
            // The same translation for Allapot, producing a per-row URL from EtkezAllapotaURL.
            // This array is enumerated as string[] rows rather than indexed as a 2D array.
            foreach (string[] sor in Szoveg.EtkezAllapotaURL)
            {
                KerelemSQLString.Append(" WHEN '" + sor[1] + "' THEN '" + sor[0] + "'");
            }
            KerelemSQLString.Append(" END) AS URL,");
            // Style 102 formats the date as yyyy.mm.dd, and ISNULL turns a missing date into an
            // empty string for display.
            KerelemSQLString.Append("ISNULL(convert(nvarchar(10),BeerkezesDatuma,102),'') AS BeerkezesDatumaS,");
            KerelemSQLString.Append("UA.SzulIdo,UA.SzulIdoS,UA.AnyjaNeve,UA.UgyfelNev,");
            KerelemSQLString.Append("ISNULL(convert(nvarchar(10),PotlasHatIdo,102),'') AS PotlasHatIdoS,");
            KerelemSQLString.Append("ISNULL(convert(nvarchar(10),RogzitesDatuma,102),'') AS RogzitesDatumaS,");
            // Shows the deadline only while CB31 is 0. Once CB31 is set, this column is NULL.
            KerelemSQLString.Append("(CASE CB31 WHEN 0 THEN ISNULL(convert(nvarchar(10),PotlasHatIdo,102),'') ELSE NULL END) AS PotlasHatIdo2");
            KerelemSQLString.Append(" FROM EtkezKerelem EK");
            KerelemSQLString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel UA ON UA.UgyfelID = EK.UgyfelID");
            // The spoiled-filter checkbox selects one side only. Checked lists rows with rontott =
            // 1, and unchecked lists rows with rontott = 0.
            KerelemSQLString.Append(string.Format(" WHERE EK.rontott = {0}", RontSzurCheckBoxDB.GetCheckBox.Checked ? 1 : 0));
            // In picker mode, the list keeps only unspoiled requests in state 1 with VarEllat = 0
            // that no EtkezFelvetel row references yet, and the state filter is locked.
            if (POPUP == "1")
            {
                AllapotSzuroDDDB.GetDropDownList.Enabled = false;
                KerelemSQLString.Append(" AND VarEllat=0 AND EK.rontott=0 AND Allapot = 1");
                KerelemSQLString.Append(" AND (SELECT COUNT(*) FROM EtkezFelvetel WHERE EtkezFelvetel.KerelemID = EK.EtkKerelemID)=0");
            }
            else
            {
                // Value "0" means that no state filter is applied. Single quotes are doubled
                // before the value goes into the literal.
                if (AllapotSzuroDDDB.GetDropDownList.SelectedValue != "0")
                {
                    KerelemSQLString.Append(" AND Allapot='" + AllapotSzuroDDDB.GetDropDownList.SelectedValue.Replace("'", "''") + "'");
                }
            }
            // Compares UgyintezoID with the ProviderUserKey of the logged-in membership user.
            if (SajatCheckBoxDB.GetCheckBox.Checked)
            {
                KerelemSQLString.Append(string.Format(" AND UgyintezoID = '{0}'", Membership.GetUser().ProviderUserKey));
            }
            KerelemSQLString.Append(" ORDER BY RogzitesDatuma DESC");
            KerelemDS = new SqlDataSource();
            KerelemDS.SelectCommand = KerelemSQLString.ToString();
            KerelemDS.ConnectionString = con.ConnectionString;

            // The detail query left-joins EtkUgyfelAdatokCimmel three times: uf for the client, kv
            // for that client's KepviseloID and fu for the MasFizetDijatID payer. A missing
            // representative or payer therefore yields NULL columns rather than dropping the
            // request.
            StringBuilder ReszleteskerelemSQLString = new StringBuilder();

            ReszleteskerelemSQLString.Append("SELECT EtkKerelemID,BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,EK.UgyfelID,");
            ReszleteskerelemSQLString.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,");
            ReszleteskerelemSQLString.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,CB30,CB31,");
            ReszleteskerelemSQLString.Append("Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,PotlasHatIdo,VarEllat,");
            ReszleteskerelemSQLString.Append("EK.rontott,KonyhaID,Dietas,Tamogat,");
            ReszleteskerelemSQLString.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            ReszleteskerelemSQLString.Append("ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,EtkezModja,");
            ReszleteskerelemSQLString.Append("EtkezJogcimID,KikuldDatuma,AtvetelDatuma,Tertimegjegy,EK.Megjegyzes,");
            ReszleteskerelemSQLString.Append("uf.SzulIdo AS SzulIdo, uf.AnyjaNeve AS AnyjaNeve,uf.UgyfelNev AS UgyfelNev,uf.KepviseloID,uf.TitulusID,");
            ReszleteskerelemSQLString.Append("(SELECT KonyhaNeve FROM EtkezFozoKonyha WHERE EtkezFozoKonyha.EtkFozoKonyhaID = EK.KonyhaID) AS KonyhaNeve,");
            ReszleteskerelemSQLString.Append("EK.MasFizetDijat,EK.MasFizetDijatID,fu.UgyfelNev AS FizetUgyfelNev,EK.TelephelyID,");
            ReszleteskerelemSQLString.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
            ReszleteskerelemSQLString.Append("EK.FizetoKezd,EK.FizetoVege,EOk.EtkElutindok AS ElutOkaNev,uf.CselekvokepesID,IngyenKaja,");
            ReszleteskerelemSQLString.Append("kv.UgyfelNevTitu AS KUgyfelNev,kv.Telefon as KTelefon,kv.EMail as KEMail,kv.UgyfelCim AS KUgyfelCim,");
            // Translates CselekvokepesID into display text from HSNYCselekvokepes. Column 1 of
            // each row is matched and column 0 is returned.
            ReszleteskerelemSQLString.Append("(CASE uf.CselekvokepesID ");
            foreach (string[] sor in Szoveg.HSNYCselekvokepes)
            {
                ReszleteskerelemSQLString.Append(" WHEN '" + sor[1] + "' THEN '" + sor[0] + "'");
            }
            ReszleteskerelemSQLString.Append(" END ) AS CselekvoKepesseg,Rogzito,RogzitesDatuma,AtadIktatoSzam,AtadDatum");

            ReszleteskerelemSQLString.Append(" FROM EtkezKerelem EK");
            ReszleteskerelemSQLString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = EK.UgyfelID");
            ReszleteskerelemSQLString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel kv ON kv.UgyfelID = uf.KepviseloID");
            ReszleteskerelemSQLString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON fu.UgyfelID = EK.MasFizetDijatID");
            ReszleteskerelemSQLString.Append(" LEFT OUTER JOIN EtkezElutindok EOk ON EOk.EtkElutindokID = EK.ElutOkaID");

            ReszleteskerelemSQLString.Append(" WHERE 1=1 ORDER BY Iktatoszam");
            KerelemReszlDS = new SqlDataSource();
            KerelemReszlDS.SelectCommand = ReszleteskerelemSQLString.ToString();

            // Reuses the builder for the UpdateCommand string: the table name EtkezKerelem first,
            // then only its own columns. Joined display columns such as KonyhaNeve, UgyfelNev or
            // FizetoEMail are read by the select but are absent here.
            ReszleteskerelemSQLString = new StringBuilder();
            ReszleteskerelemSQLString.Append("EtkezKerelem,EtkKerelemID,BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,UgyfelID,");
            ReszleteskerelemSQLString.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,");
            ReszleteskerelemSQLString.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,CB30,CB31,");
            ReszleteskerelemSQLString.Append("Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,PotlasHatIdo,VarEllat,Tamogat,");
            ReszleteskerelemSQLString.Append("rontott,KonyhaID,Dietas,EtkezJogcimID,TelephelyID,IngyenKaja,");
            ReszleteskerelemSQLString.Append("ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,EtkezModja,");
            ReszleteskerelemSQLString.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            ReszleteskerelemSQLString.Append("KikuldDatuma,AtvetelDatuma,Tertimegjegy,Megjegyzes,AtadIktatoSzam,AtadDatum,");
            ReszleteskerelemSQLString.Append("MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,Rogzito");
            KerelemReszlDS.UpdateCommand = ReszleteskerelemSQLString.ToString();
            KerelemReszlDS.ConnectionString = con.ConnectionString;

            // Overwritten on every request with the current user's key, so whoever saves the form
            // becomes its UgyintezoID.
            UgyintezoIDTextBoxLabel.Text = Membership.GetUser().ProviderUserKey.ToString();
            // Hands the grid its list and detail panels, the key column EtkKerelemID, the display
            // column Iktatoszam, both data sources, the menu number, the postback flag and the
            // filter panel.
            KerelemSzGC.InitSzukitoControl(EtkKerelemPanel, EtkKerelemReszletesAdatokPanel, "EtkKerelemID", "Iktatoszam", KerelemDS, KerelemReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);
            KerelemSzGC.New_Item_Event += KerelemSzGC_New_Item_Event;
            KerelemSzGC.Edit_Mode_Event += KerelemSzGC_Edit_Mode_Event;
            KerelemSzukButCont.GetSaveButton.Click += new EventHandler(OnSave);
            KerelemSzukButCont.GetCancelButton.Click += new EventHandler(OnCancel);
            KerelemSzukButCont.GetDeletButton.Click += new EventHandler(KerelemDeletButton_Click);

            AllapotDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(AllapotDropDownList_SelectedIndexChanged);

            UgyfelPopupWindow.GetOKButton.Click += new EventHandler(UgyfelPopUpOKButton_Click);
            UgyfelPopupWindow.GetPopupDeleteButton.Click += new EventHandler(UgyfelPopupDeleteButton_Click);

            // Called directly so that panel visibility and required flags match the posted state
            // on every request, before any control event runs.
            AllapotDropDownList_SelectedIndexChanged(null,null);

            // The filter handlers are attached after the grid is initialised. A change therefore
            // only clears grid status and schedules a follow-up postback.
            AllapotSzuroDDDB.GetDropDownList.SelectedIndexChanged += SzuroValtozas;
            SajatCheckBoxDB.GetCheckBox.CheckedChanged += SzuroValtozas;
            RontSzurCheckBoxDB.GetCheckBox.CheckedChanged += SzuroValtozas;

            CheckBoxDB31.GetCheckBox.CheckedChanged += BefogadCheckBox_CheckedChanged;
            MasFizetDijatCheckBoxDB.GetCheckBox.CheckedChanged += MasFizetGetCheckBox_CheckedChanged;
            // Same idea for the payer panels: they are synchronised with the MasFizet checkbox on
            // every request.
            MasFizetGetCheckBox_CheckedChanged(null,null);
            MasFizetPopupWindow.GetOKButton.Click += new EventHandler(MasFizetOKButton_Click);
            MasFizetPopupWindow.GetPopupDeleteButton.Click += new EventHandler(MasFizetDeleteButton_Click);
            KonyhaIDPopupWindow.GetOKButton.Click += new EventHandler(KonyhaIDOKButton_Click);

            IngyenKajaCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(IngyenKajaCheckBoxDB_CheckBox_CheckedChanged);

            IndokoltsagReszlBPC.GetSaveButton.Click += new EventHandler(IndokoltsagSaveButton_Click);
            IndokoltsagReszlBPC.GetCancelButton.Click += new EventHandler(IndokoltsagCancelButton_Click);
            IndokoltsagGridView.SelectedIndexChanged+=IndokoltsagGridView_SelectedIndexChanged;

            // Keeps the modal Indokoltsag editor open across unrelated postbacks while a row is
            // still being edited.
            if (IndokoltsagMutato > -1)
            {
                IndokoltsagPopup.Show();
            }
        }


        /// <summary>
        /// Free meals and a different payer exclude each other. Ticking IngyenKaja unchecks and
        /// hides the payer checkbox (the chained assignment sets Checked, then Visible), and
        /// unticking it shows the checkbox again. The payer handler then re-syncs the panels.
        /// </summary>
        void IngyenKajaCheckBoxDB_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (IngyenKajaCheckBoxDB.Checked)
            {
                MasFizetDijatCheckBoxDB.Visible = MasFizetDijatCheckBoxDB.Checked = false;

            }
            else
            {
                MasFizetDijatCheckBoxDB.Visible = true;
            }
            MasFizetGetCheckBox_CheckedChanged(null, null);
        }


        /// <summary>
        /// Fills the kitchen address label from the chosen kitchen. ID text "0" means no kitchen
        /// was chosen, and a single space is written instead.
        /// </summary>
        private void KonyhaIDOKButton_Click(object sender, EventArgs e)
        {
            if (KonyhaIDPopupWindow.IDErtek.Text != "0")
            {
                StringBuilder SQLString = new StringBuilder();
                // HSZvHRSZ selects the format: 0 gives a street address, 1 gives postcode, town
                // and lot number, and anything else gives only postcode and town. Each optional
                // part is wrapped as ISNULL(' ' + part + suffix, ''), so with NULL concatenation a
                // missing part vanishes. For example, Epulet 'A' yields ' A ép.', and NULL yields
                // ''.
                SQLString.AppendLine("SELECT CASE EFK.HSZvHRSZ");
                SQLString.AppendLine("WHEN 0 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ISNULL(' ' + ct.Kerulet, '') + ',' + ISNULL(' ' + cu.KozteruletNev, '') + ISNULL(' ' + ckj.Megnevezes, '') + ISNULL(' ' + EFK.Hazszam + '.', '') +");
                SQLString.AppendLine("ISNULL(' ' + TRIM(EFK.Epulet) + ' ép.', '') + ISNULL(' ' + TRIM(EFK.LepcsoHaz) + ' lph.', '') + ISNULL(' ' + TRIM(EFK.Emelet) + ' em.', '') + ISNULL(' ' + TRIM(EFK.Ajto) + ' ajtó', '')");
                SQLString.AppendLine("WHEN 1 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ', Helyrajzi szám: ' + EFK.Helyrajziszam");
                SQLString.AppendLine("ELSE TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev");
                SQLString.AppendLine("END AS KCim");
                SQLString.AppendLine(" FROM EtkezFozoKonyha EFK");
                SQLString.AppendLine(" LEFT OUTER JOIN CimTelepules as ct ON EFK.TelepulesID = ct.TelepulesID");
                SQLString.AppendLine(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = EFK.KozterID");
                SQLString.AppendLine(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = EFK.KoztJellegeID");
                SQLString.AppendLine(" WHERE EtkFozoKonyhaID=@KonyhaID");

                SqlCommand KCimeCommand = con.CreateCommand();
                KCimeCommand.CommandText = SQLString.ToString();
                KCimeCommand.Parameters.AddWithValue("@KonyhaID", KonyhaIDPopupWindow.IDErtek.Text);
                // The shared connection may already be open from an earlier step in the request,
                // so it is opened only when needed.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                KoCimeTextBoxLabel.Text = KCimeCommand.ExecuteScalar().ToString();
                con.Close();
            }
            else {
                KoCimeTextBoxLabel.Text = " ";
            }
        }
        /// <summary>
        /// Clears only the payer's contact labels; the payer popup's own selection is left as it
        /// is.
        /// </summary>
        void MasFizetDeleteButton_Click(object sender, EventArgs e)
        {
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
        }
        
        /// <summary>
        /// Loads the chosen payer's e-mail, phone and address by filtering the client query on
        /// EUA.UgyfelID. ID "0" means nothing was picked, and the labels are left unchanged.
        /// </summary>
        void MasFizetOKButton_Click(object sender, EventArgs e)
        {
            if (MasFizetPopupWindow.IDErtek.Text != "0")
            {
                StringBuilder UgyfelSQLString = new StringBuilder();
                UgyfelSQLString.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Telefon,EMail");
                UgyfelSQLString.Append(" FROM EtkUgyfelAdatok EUA");
                UgyfelSQLString.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
                UgyfelSQLString.Append(" WHERE 1=1 ORDER BY UgyfelID");

                SelectString adatok = new SelectString(UgyfelSQLString.ToString(), "EUA.UgyfelID");
                adatok.AddIDFilter = MasFizetPopupWindow.IDErtek.Text;

                DataRow rowSelected = DataBaseFuncClass.RetriveOneRow(adatok, con);

                FizetoEMailTextBoxLabel.Text = rowSelected["EMail"].ToString();
                FizetTelTextBoxLabel.Text = rowSelected["Telefon"].ToString();
                FizetoCimeTextBoxLabel.Text = rowSelected["UgyfelCim"].ToString();
            }
        }

        /// <summary>
        /// Keeps the payer section and the free-meal box mutually exclusive. When the payer box is
        /// checked, the payer panels are shown expanded, the Kerelmezes panel collapses and
        /// IngyenKaja is hidden. When it is unchecked, the payer panels are hidden and IngyenKaja
        /// is shown.
        /// </summary>
        void MasFizetGetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (MasFizetDijatCheckBoxDB.Checked)
            {
                KerelmezesColPanExt.Collapsed = true;
            }
            MasFizetVezPanel.Visible = MasFizetPanel.Visible = MasFizetDijatCheckBoxDB.Checked;
            IngyenKajaCheckBoxDB.Visible = MasFizetColPanExt.Collapsed = !MasFizetDijatCheckBoxDB.Checked;
        }

        /// <summary>
        /// Swaps the state list offered by AllapotDDDB: true loads the
        /// HSNYKerelemAllapotaBefogadott items and false loads HSNYKerelemAllapotaIndulo. Edit mode
        /// saves and restores the selected value around this call.
        /// </summary>
        void SetAllapotDDDBItems(bool _vale)
        {
            if (_vale)
            {
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapotaBefogadott, true);
            }
            else
            {
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapotaIndulo, true);
            }
        }

        void BefogadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetAllapotDDDBItems(CheckBoxDB31.Checked);
        }

        /// <summary>
        /// The current record's ID is read from the grid's Session key "KerelemSzGC" + Iframe +
        /// "InsUpgIndex". Deletion goes ahead only when no EtkezFelvetel row has that KerelemID;
        /// otherwise an error message is shown and the row stays.
        /// </summary>
        void KerelemDeletButton_Click(object sender, EventArgs e)
        {
            int kerelemid = Convert.ToInt32(Session["KerelemSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            if (DataBaseFuncClass.NumOfOccurence("EtkezFelvetel", string.Format("KerelemID={0}", kerelemid), con) == 0)
            {
                KerelemSzGC.DeleteButton_Click(null, null);
            }
            else
            {
                MyMasterPage.SetErrorMessage("Nem törölhető! Erre van étkeztetés rögzítve!");
            }
        }

        /// <summary>
        /// Switches the detail form between editable (true) and locked (false). Text and date
        /// inputs get ReadOnly = !mosaza, while checkboxes, popups and dropdowns get Enabled =
        /// mosaza.
        /// </summary>
        void no_javit(bool mosaza)
        {
            BeerkezesDatumaInputDate.ReadOnly = IktatoszamTextBoxLabel.ReadOnly = Kerbrivemex_NevTextBoxLabel.ReadOnly =
                AllapotDatumInputDate.ReadOnly =FizetoInputDateRange.ReadOnly =
                TextBoxLabel1.ReadOnly = PotlasDatumaInputDate.ReadOnly = PotlasHatIdoInputDate.ReadOnly = EgyebTextBoxLabel.ReadOnly = ElutIktatoSzamTextBoxLabel.ReadOnly =
                ElutDatumInputDate.ReadOnly = FellebbezettCheckBoxDB.ReadOnly = KikuldDatumaInputDate.ReadOnly = MasFizetDijatCheckBoxDB.ReadOnly = LakTamogatCheckBoxDB.ReadOnly =
                AtvetelDatumaInputDate.ReadOnly = JogeroreEmelkedesDatumaInputDate.ReadOnly =KerelmezesModjaDDDB.ReadOnly = !mosaza;
            // Only direct children of KerelmezesCsukiPanel are visited, so a CheckBoxDB nested
            // inside another container there is not reached.
            foreach (Control ocso in KerelmezesCsukiPanel.Controls)
            {
                if (ocso is CheckBoxDB)
                {
                    (ocso as CheckBoxDB).Enabled = mosaza;
                }
            }
            UgyfelPopupWindow.Enabled = EllenorzesButton.Enabled = MasFizetDijatCheckBoxDB.Enabled =
                LakTamogatCheckBoxDB.Enabled = KerelemRendHavJov.Enabled = AllapotDDDB.Enabled = MasFizetPopupWindow.Enabled = KonyhaIDPopupWindow.Enabled =
                EtkezModjaDDDB.Enabled = DietasCheckBoxDB.Enabled = EtkezJogcimIDDDB.Enabled = ElutindokIDPopupWindow.Enabled = IngyenKajaCheckBoxDB.Enabled = mosaza;
        }
        /// <summary>
        /// Runs when the grid opens a row for editing. It loads that request's Indokoltsag rows and
        /// the client's addresses, then re-syncs the payer and state panels. After that it decides
        /// editability from the state: value "3" leaves the form editable, and any other value
        /// locks it along with AllapotDDDB.
        /// </summary>
        void KerelemSzGC_Edit_Mode_Event()
        {
            int miTan1 = KerelemSzGC.InsUpgIndex;
            load_Indokoltsagok(miTan1);

            // The client popup already holds the loaded row's client ID at this point, and the
            // text must parse as an integer.
            int UgyfelID = Convert.ToInt32(UgyfelPopupWindow.IDErtek.Text);
            UgyfelCimData = new UgyfelCimClass(UgyfelID, con);
            CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
            CimGridView.DataBind();
            EtkKerelemBtnNyitZar.SzukitoGC_Edit_Mode_Event();
            MasFizetGetCheckBox_CheckedChanged(null, null);

                if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("6"))
                {
                    AllapotDDDB.Enabled = true;
                }
                // Re-applies the panel layout for the state of the loaded row.
                AllapotDropDownList_SelectedIndexChanged(null, null);
            if (AllapotDDDB.GetDropDownList.SelectedValue != "3")//hsfel
            {
                AllapotDDDB.Enabled = false;
                no_javit(false);
            }
            else {
                AllapotDDDB.Enabled = true;
                no_javit(true);
            }
            
            LblRontott.Visible = rontottCheckBoxDB.Checked;
            // Refilling the state list could lose the selection, so the value is saved before and
            // written back after.
            string temp = AllapotDDDB.SelectedValue;
            SetAllapotDDDBItems(CheckBoxDB31.Checked);
            AllapotDDDB.SelectedValue = temp;
            // Reused to show the kitchen address of the loaded row without a click.
            KonyhaIDOKButton_Click(null, null);
            // Once a request is marked spoiled, the checkbox is locked, so it cannot be unmarked
            // from this form.
            if (rontottCheckBoxDB.Checked)
            {
                rontottCheckBoxDB.Enabled = false;
            }
            else {
                rontottCheckBoxDB.Enabled = true;
            }

            // Representative fields appear for any CselekvokepesID other than "1", including an
            // empty value from a row with no client.
            if (KerelemSzGC.EditDataRowSzGC["CselekvokepesID"].ToString() != "1")
            {
                KepviseloTB.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = true;
            }
            else
            {
                KepviseloTB.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = false;
            }

        }
        /// <summary>
        /// Prepares a blank form for a new request. It zeroes the income columns of the edit row,
        /// unchecks the Kerelmezes boxes, loads an empty Indokoltsag set through ID 0, clears the
        /// payer and the addresses, restores the Indulo state list and stamps the creator and time.
        /// </summary>
        void KerelemSzGC_New_Item_Event()
        {
            KerelemSzGC.reset_controls(EtkKerelemReszletesAdatokPanel);
            ujKerelem = true;
            KerelemSzGC.EditDataRowSzGC["IncomeWage"] = 0;
            KerelemSzGC.EditDataRowSzGC["IncomeBusiness"] = 0;
            KerelemSzGC.EditDataRowSzGC["IncomeSick"] = 0;
            KerelemSzGC.EditDataRowSzGC["IncomeRetired"] = 0;
            KerelemSzGC.EditDataRowSzGC["IncomeAutonomy"] = 0;
            KerelemSzGC.EditDataRowSzGC["IncomeOther"] = 0;
            KerelemSzGC.EditDataRowSzGC["Income"] = 0;
            // As in no_javit, only direct CheckBoxDB children of the panel are reset.
            foreach (Control ocsocso in KerelmezesCsukiPanel.Controls)
            {
                if (ocsocso is CheckBoxDB)
                {
                    (ocsocso as CheckBoxDB).Checked = false;
                }
            }

            AllapotDDDB.Enabled = true;

            LakTamogatCheckBoxDB.Checked = EllatasraCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Checked = false;
            KerelemRendHavJov.Reset();

            load_Indokoltsagok(0);

            MasFizetPopupWindow.reset();

            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
            MasFizetGetCheckBox_CheckedChanged(null, null);

            UgyfelCimData = new UgyfelCimClass(0, con);
            CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
            CimGridView.DataBind();
            CheckBoxDB31.Checked = false;
            SetAllapotDDDBItems(false);
            rontottCheckBoxDB.Checked = false;
            LblRontott.Visible = false;
            AllapotDropDownList_SelectedIndexChanged(null, null);
            RogzitesDatumaTextBoxLabel.GetTextBox.Text = System.DateTime.Now.ToString();
            RogzitoTextBoxLabel.Text = Membership.GetUser().UserName;
            KoCimeTextBoxLabel.Text = " ";
            rontottCheckBoxDB.Enabled = true;

            // The site comes from the Telephely cookie. Without that cookie, the user is
            // redirected to pick one, and Response.Redirect ends the request, so the form is not
            // unlocked.
            HttpCookie gondcsomag = Request.Cookies["Telephely"];
            if (gondcsomag != null)
            {
                TelephelyIDTextBoxLabel.Text = gondcsomag["TelephelyID"].ToString();
            }
            else
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=6&M131011");

            no_javit(true);
        }
        /// <summary>
        /// Clears the grid's stored status for this iframe. It then registers a startup script that
        /// posts back through IndokoltsagUpdatePanel, so the list is built again with the new
        /// filter values.
        /// </summary>
        void SzuroValtozas(object sender, EventArgs e)
        {
            string gridname = "KerelemSzGC" + Request.Params["Iframe"];
            Session[gridname + "t_SzCoStatusz"] = null;

            StringBuilder szovegezs = new StringBuilder();
            szovegezs.Append("<script language='JavaScript' type='text/javascript'>\n");
            szovegezs.Append("<!--\n");
            szovegezs.Append(this.Page.GetPostBackEventReference(IndokoltsagUpdatePanel, "PBArg") + ";\n");
            szovegezs.Append("// -->\n");
            szovegezs.Append("</script>\n");
            // The "AutoPostBackScript" key is shared with IndokoltsagSaveButton_Click, so at most
            // one such script is registered per request.
            RegisterStartupScript("AutoPostBackScript", szovegezs.ToString());
        }
        /// <summary>
        /// Clears every field derived from the client, hides the representative fields and empties
        /// the address grid through ID 0.
        /// </summary>
        void UgyfelPopupDeleteButton_Click(object sender, EventArgs e)
        {
            SzulIdoInputDate.GetTextBox.Text = "";
            AnyjaNeveTextBoxLabel.Text = "";
            CselekvoKepessegTB.Text = "";
            KepviseloTB.Text = "";
            KTelefonTextBoxLabel.Text = "";
            KEMailTextBoxLabel.Text = "";
            KCimeTextBoxLabel.Text = "";
            KepviseloTB.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = false;
            UgyfelCimData = new UgyfelCimClass(0, con);
            CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
            CimGridView.DataBind();
        }
        /// <summary>
        /// Fills the birth date, mother's name, title, legal capacity text and representative
        /// contact data for the chosen client. When the query finds no row, every field is left
        /// unchanged.
        /// </summary>
        void UgyfelPopUpOKButton_Click(object sender, EventArgs e)
        {
            StringBuilder UgyfelSQLString = new StringBuilder();
            UgyfelSQLString.Append("SELECT uf.SzulIdo AS SzulIdo, uf.AnyjaNeve AS AnyjaNeve,");
            UgyfelSQLString.Append("K.UgyfelNevTitu AS KUgyfelNev, K.Telefon as KTelefon,K.EMail as KEMail,K.UgyfelCim AS KUgyfelCim,");
            UgyfelSQLString.Append("uf.TitulusID,uf.CselekvokepesID");
            UgyfelSQLString.Append(" FROM EtkUgyfelAdatok uf");
            UgyfelSQLString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel K ON uf.KepviseloID = K.UgyfelID ");
            UgyfelSQLString.Append(" WHERE 1=1 ORDER BY uf.UgyfelID");
            SelectString adatok = new SelectString(UgyfelSQLString.ToString(), "uf.UgyfelID");
     
            adatok.AddIDFilter = UgyfelPopupWindow.IDErtek.Text;
            
            bool foundrows = false;
            DataRow rowSelected = DataBaseFuncClass.RetriveOneRow(adatok, ref foundrows, con);
            if (foundrows)
            {
                SzulIdoInputDate.FromDateField(rowSelected);
                AnyjaNeveTextBoxLabel.Text = rowSelected["AnyjaNeve"].ToString();
                DDDBTitulus.SelectedValue = rowSelected["TitulusID"].ToString();
                CselekvoKepessegTB.Text = "";
                // Looks up the display text whose code column matches CselekvokepesID. With no
                // match, the box stays empty.
                foreach (string[] sor in Szoveg.HSNYCselekvokepes)
                {
                    if (sor[1] == rowSelected["CselekvokepesID"].ToString())
                    {
                        CselekvoKepessegTB.Text = sor[0].ToString();
                    }
                }
                if (rowSelected["CselekvokepesID"].ToString() != "1")
                {
                    //kepviselo
                    KTelefonTextBoxLabel.Text = rowSelected["KTelefon"].ToString();
                    KEMailTextBoxLabel.Text = rowSelected["KEMail"].ToString();
                    KepviseloTB.Text = rowSelected["KUgyfelNev"].ToString();
                    KCimeTextBoxLabel.Text = rowSelected["KUgyfelCim"].ToString();
                    KepviseloTB.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = true;
                }
                else
                {
                    KepviseloTB.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = false;
                }
                int popupid = Convert.ToInt32(UgyfelPopupWindow.IDErtek.Text);
                UgyfelCimData = new UgyfelCimClass(popupid, con);
                CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
                CimGridView.DataBind();
            }
        }
        /// <summary>
        /// First resets every section to its default: visible and required, with the Elutasit and
        /// Atad sections hidden and Ellatasra hidden. Each state value then overrides it: "1" shows
        /// Ellatasra; "2" shows the rejection section and hides the rest; "3" drops the three
        /// meal-data required flags; "4" and "5" hide the application sections and clear their
        /// selections.
        /// </summary>
        void AllapotDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ElutasitVezPanel.Visible = ElutasitPanel.Visible = false;
            KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = true;
            MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = true;
            HideIlletekessegbol.Visible = true;
            IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = true;

            EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible = EtkezJogcimIDDDB.Required = KonyhaIDPopupWindow.Required = EtkezModjaDDDB.Required = true;
            LakTamogatCheckBoxDB.Visible = KerelemRendHavJov.Visible = MasFizetDijatCheckBoxDB.Visible = true;
            AtadPanel.Visible = AtadVezPanel.Visible =  false;

            EllatasraCheckBoxDB.Visible = false;

            if (AllapotDDDB.GetDropDownList.SelectedValue == "1")
            {
                EllatasraCheckBoxDB.Visible = true;
            }

            if (AllapotDDDB.GetDropDownList.SelectedValue == "2")
            {//elutasitott
                ElutasitVezPanel.Visible = ElutasitPanel.Visible = true;
                ElutasitLabelColPanExt.Collapsed = false;

                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;
                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                HideIlletekessegbol.Visible = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;
                AtadPanel.Visible = AtadVezPanel.Visible = false;
                
                EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible = EtkezJogcimIDDDB.Required = KonyhaIDPopupWindow.Required = EtkezModjaDDDB.Required = false;
            }
            if (AllapotDDDB.GetDropDownList.SelectedValue == "3")
            {//helyszineles
                EtkezJogcimIDDDB.Required = KonyhaIDPopupWindow.Required = EtkezModjaDDDB.Required = false;
            }
            else
            {
                EtkezJogcimIDDDB.Required = KonyhaIDPopupWindow.Required = EtkezModjaDDDB.Required = true;
            }
            if (AllapotDDDB.GetDropDownList.SelectedValue == "4")
            {//atadott
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                MegjegyzPanel.Visible = MegjegyzVezPanel.Visible = false;

                // Hidden fields are also reset to "0" or blank, so that a saved handed-over
                // request does not keep stale application or kitchen data.
                KerelmezesModjaDDDB.GetDropDownList.SelectedValue = "0";

                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                HideIlletekessegbol.Visible = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                EtkezModjaDDDB.GetDropDownList.SelectedValue = "0";
                EtkezJogcimIDDDB.SelectedValue = "0";
                KonyhaIDPopupWindow.IDErtek.Text = "0";
                KonyhaIDPopupWindow.NameErtek.Text = " ";
                EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible = EtkezJogcimIDDDB.Required = KonyhaIDPopupWindow.Required = EtkezModjaDDDB.Required = false;
                LakTamogatCheckBoxDB.Visible = KerelemRendHavJov.Visible = MasFizetDijatCheckBoxDB.Visible = false;
                AtadPanel.Visible = AtadVezPanel.Visible = true;
                // Only state "4" also resets the monthly income control, while state "5" leaves it
                // as it is.
                KerelemRendHavJov.Reset();
            }
            if (AllapotDDDB.GetDropDownList.SelectedValue == "5")
            {//atvett

                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;

                KerelmezesModjaDDDB.GetDropDownList.SelectedValue = "0";

                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                HideIlletekessegbol.Visible = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                EtkezModjaDDDB.GetDropDownList.SelectedValue = "0";
                EtkezJogcimIDDDB.SelectedValue = "0";
                KonyhaIDPopupWindow.IDErtek.Text = "0";
                KonyhaIDPopupWindow.NameErtek.Text = " ";
                EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible = EtkezJogcimIDDDB.Required = KonyhaIDPopupWindow.Required = EtkezModjaDDDB.Required = false;
                AtadPanel.Visible = AtadVezPanel.Visible = true;
                LakTamogatCheckBoxDB.Visible = KerelemRendHavJov.Visible = MasFizetDijatCheckBoxDB.Visible = false;
            }
        }
        /// <summary>
        /// Leaves new-item mode and lets the grid discard the edit. It then refills the full state
        /// list, because edit and new modes may have left a narrower list.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            ujKerelem = false;
            KerelemSzGC.CancelButton_Click(null, null);
            AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);

        }
        /// <summary>
        /// Server-side validator that passes only when no EtkezKerelem row already carries the
        /// typed Iktatoszam. OnSave runs its IktatoszamVG group only for new requests.
        /// </summary>
        protected void MarVanIlyenIktatoszam(object source, ServerValidateEventArgs args)
        {
            SqlCommand VanHovaICommand = con.CreateCommand();
            VanHovaICommand.CommandText = "SELECT COUNT(*) FROM EtkezKerelem WHERE Iktatoszam=@Iktatoszam";
            VanHovaICommand.Parameters.AddWithValue("@Iktatoszam", IktatoszamTextBoxLabel.Text);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            if (Convert.ToInt32(VanHovaICommand.ExecuteScalar()) == 0)
            {//nem létezik ilyen iktatoszám
                args.IsValid = true;
            }
            else
            {
                con.Close();
                args.IsValid = false;
            }
        }
        /// <summary>
        /// Validates the form, then counts requests of the same client and state received within
        /// the last 60 days of today. If the count is too high, the confirmation popup opens;
        /// otherwise the grid saves the row, existing rows are logged and the Indokoltsag rows are
        /// written.
        /// </summary>
        void OnSave(object sender, EventArgs e)
        {
            EtkKerelemBtnNyitZar.SzukitoGC_Edit_Mode_Event();
            EKErrorMsgController.Set_Show_Errors(EtkKerelemReszletesAdatokPanel, true);
            Page.Validate("alapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            // Editing keeps its own Iktatoszam, so the uniqueness check runs only for new
            // requests.
            if (ujKerelem)
            {
                this.Page.Validate("IktatoszamVG");
                if (!Page.IsValid)
                {
                    return;
                }
            }

            #region bebetonozaskempingszaras60nap
            //Bebetonozás
            DateTime ma = DateTime.Now;
            DateTime datumKezd = ma.AddDays(-60);//visszamenve 60 natot
            // The window runs from today minus 60 days to today, not around the entered receipt
            // date that GetKerelemData uses.
            SqlCommand VanHovaCommand = con.CreateCommand();
            VanHovaCommand.CommandText = "SELECT COUNT(*) FROM EtkezKerelem";
            VanHovaCommand.CommandText += " WHERE BeerkezesDatuma BETWEEN '" + datumKezd.ToString("yyyy.MM.dd") + "' AND '" + ma.ToString("yyyy.MM.dd") + "'"
                + " AND UgyfelID = @UgyfelID AND Allapot = @Allapot ";
            VanHovaCommand.Parameters.AddWithValue("@UgyfelID", UgyfelPopupWindow.IDErtek.Text);
            VanHovaCommand.Parameters.AddWithValue("@Allapot", AllapotDDDB.GetDropDownList.SelectedValue);

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            int talalat = Convert.ToInt32(VanHovaCommand.ExecuteScalar());
            con.Close();
            // An edited row may count itself, so the threshold is 0 for new rows and 1 for
            // existing ones. For example, editing a row whose stored receipt date lies in the
            // window, with one other row of the same client and state there, counts 2, which
            // exceeds 1 and prompts. Picker mode and a confirmed save skip the prompt.
            if (POPUP != "1"  && !mentesMegerositve && talalat > (ujKerelem ? 0 : 1))
            {
                chcekInfo.Text = "<strong>" + HttpUtility.HtmlEncode(UgyfelPopupWindow.Text) + "</strong> jogosult részére már van ilyen állapotú kérelem rögzítve az utolsó 60 napban, biztos menteni akarja?";
                PopupControl.PopupControlID = "ConfirmPanel";
                PopupControl.Show();
            }
            else
            {
                KerelemSzGC.SaveButton_Click(null, null);
                // The grid may have left the Befogadott or Indulo subset loaded, so the full state
                // list is restored.
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
                if (!ujKerelem)
                {
                    NewLog mentes = new NewLog(6, MenuNumber, con);
                    if (mentes.ErrorCode == 0)
                    {
                        // Lets the logger turn dropdown codes into text through Kerelem_DDL_naplo.
                        mentes.DDL_naplo += Kerelem_DDL_naplo;
                        StringBuilder logStr = new StringBuilder();
                        logStr.AppendLine("<LogText>");
                        mentes.Write_MainTable_Log(ref logStr, KerelemSzGC.EditDataRowSzGC, "Main");
                        mentes.Write_TempTable_Log(ref logStr, Indokoltsag.EtkIndokDataTable, "Indok");
                        // "<LogText>" plus the line break from AppendLine is 11 characters, so a
                        // length above 15 means the Write_*_Log calls appended something and there
                        // is a change worth logging.
                        if (logStr.Length > 15)
                        {
                            logStr.AppendLine("</LogText>");
                            mentes.Event = logStr.ToString();
                            mentes.EventType = 0;
                            mentes.Write_Log();
                        }
                    }
                }
                ujKerelem = false;

                if (Indokoltsag != null)
                {
                    // Rows added for a new request carry no parent ID yet, so each row is stamped
                    // with the grid's InsUpgIndex before the adapter writes added and changed
                    // rows.
                    foreach (DataRow row in Indokoltsag.EtkIndokDataTable.Rows)
                    {
                        row["EtkKerelemID"] = KerelemSzGC.InsUpgIndex;
                    }
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }
                    Indokoltsag.EtkIndokSqlDataAdapter.Update(Indokoltsag.EtkIndokDataTable);
                }
                con.Close();
            }
            #endregion
        }

        /// <summary>
        /// Logger callback that translates a code into text. For miben '1' it returns the
        /// HSNYKerelemAllapota text whose code column equals mit; for example, mit 2 returns the
        /// text of the row whose code is "2". Any other miben, or a code with no match, gives an
        /// empty string.
        /// </summary>
        private string Kerelem_DDL_naplo(int mit, char miben)
        {
            if (miben == '1') {
                for (int i = 0; i < Szoveg.HSNYKerelemAllapota.GetLength(0); i++)
                {
                    if(Szoveg.HSNYKerelemAllapota[i, 1] == mit.ToString()){
                        return Szoveg.HSNYKerelemAllapota[i, 0];
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Hides the confirmation and re-runs OnSave with mentesMegerositve set, which bypasses the
        /// duplicate prompt for this request only.
        /// </summary>
        protected void YesButton_Click(object sender, EventArgs e)
        {
            PopupControl.Hide();
            mentesMegerositve = true;
            OnSave(sender, e);
            AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
        }
        protected void NoButton_Click(object sender, EventArgs e)
        {
            PopupControl.Hide();
        }

        /// <summary>
        /// Needs the receipt date, a state other than "0" and a client before it queries. It then
        /// shows the matches in a modal, and nincsInfo is shown when none are found.
        /// </summary>
        protected void EllenorzesButton_Click(object sender, EventArgs e)
        {
            if (BeerkezesDatumaInputDate.GetTextBox.Text.Length == 0)
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Beérkezés dátuma' mező kitöltése kötelező!");
                return;
            }
            if (AllapotDDDB.GetDropDownList.SelectedValue == "0")
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Kérelem állalpota' lista kitöltése kötelező!");
                return;
            }
            
            if (UgyfelPopupWindow.IDErtek.Text.Equals("0") || UgyfelPopupWindow.IDErtek.Text.Equals(""))
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Ellátott neve' mező kitöltése kötelező!");
                return;
            }
            DataTable resultstable = GetKerelemData();
            KerelemGridView.DataSource = resultstable;
            KerelemGridView.DataBind();

            if (resultstable.Rows.Count == 0)
            {
                nincsInfo.Visible = true;
            }
            else
            {
                nincsInfo.Visible = false;
            }

            EllenorzesModalPopup.Show();
        }

        /// <summary>
        /// Parses the receipt date as three dot-separated integers in year.month.day order; any
        /// other shape makes int.Parse or the DateTime constructor throw. The window is that date
        /// minus 60 days up to the date itself.
        /// </summary>
        DataTable GetKerelemData()
        {
            string[] datumok = BeerkezesDatumaInputDate.GetTextBox.Text.Split('.');
            DateTime ma = new DateTime(int.Parse(datumok[0]), int.Parse(datumok[1]), int.Parse(datumok[2]));
            DateTime datumKezd = ma.AddDays(-60);//visszamenve 60 natot
            int ugyfelID = Convert.ToInt32(UgyfelPopupWindow.IDErtek.Text);
            int allapot = Convert.ToInt32(AllapotDDDB.GetDropDownList.SelectedValue);
            StringBuilder HovaICommandString = new StringBuilder();
            HovaICommandString.Append("SELECT EK.EtkKerelemID,Iktatoszam,EK.UgyfelID,Allapot,");
            HovaICommandString.Append("EK.Kerbrivemex_Nev,EK.UgyintezoID,PotlasHatIdo,");
            HovaICommandString.Append("ISNULL(convert(nvarchar(10),BeerkezesDatuma,102),'') AS BeerkezesDatumaS,");
            HovaICommandString.Append("(SELECT UgyfelNev FROM EtkUgyfelAdatok AS EUA4 WHERE EUA4.UgyfelID = EK.UgyfelID) AS UgyfelNev,");
            HovaICommandString.Append("(SELECT SzulIdoS FROM EtkUgyfelAdatok AS EUA2 WHERE EUA2.UgyfelID = EK.UgyfelID) AS SzulIdoS,");
            HovaICommandString.Append("(CASE Allapot");
            foreach (string[] sor in Szoveg.EtkezAllapotaURL)
            {
                HovaICommandString.Append(" WHEN '" + sor[1] + "' THEN '" + sor[0] + "'");
            }
            HovaICommandString.Append(" END) AS URL");
            HovaICommandString.Append(" FROM EtkezKerelem EK");
            // The LEFT JOIN adds a second way to match: any request of the same client whose
            // EtkezFelvetel entitlement covers the receipt date. A missing JogosultsagVege is
            // treated as open-ended. A request with several matching EtkezFelvetel rows can appear
            // once per joined row.
            HovaICommandString.Append(" LEFT OUTER JOIN EtkezFelvetel HF ON EK.EtkKerelemID=HF.KerelemID");
            HovaICommandString.Append(" WHERE ((BeerkezesDatuma BETWEEN '" + datumKezd.ToString("yyyy.MM.dd") + "' AND '" + ma.ToString("yyyy.MM.dd") + "'");
            HovaICommandString.Append(" AND EK.UgyfelID = " + ugyfelID + " AND Allapot = " + allapot + ") ");
            HovaICommandString.Append("OR ");
            HovaICommandString.Append("(HF.JogosultsagKezd <= '" + ma.ToString("yyyy.MM.dd") + "' AND ISNULL(HF.JogosultsagVege,'2099.12.31') >=");
            HovaICommandString.Append(" '" + ma.ToString("yyyy.MM.dd") + "' AND HF.UgyfelID = " + ugyfelID + " ))");
            HovaICommandString.Append(" ORDER BY BeerkezesDatuma ");

            return DataBaseFuncClass.RetriveWholeTable(new SelectString(HovaICommandString.ToString(), "Result"), con);
        }
        protected void CloseButton_Click(object sender, EventArgs e)
        {
            EllenorzesModalPopup.Hide();
        }
        #region indokoltsag

        /// <summary>
        /// Opens the popup on the selected Indokoltsag row. The grid's data key is its EtkIndokID,
        /// and Rows.Find looks it up through the table's primary key.
        /// </summary>
        private void IndokoltsagGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            IndokoltsagMutato = Convert.ToInt32(IndokoltsagGridView.SelectedDataKey.Value.ToString());
            ujIndokoltsag = false;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
            load_Indokoltsag(Indokoltsag.EtkIndokDataTable.Rows.Find(IndokoltsagMutato));
            IndokoltsagPopup.Show();
        }


        /// <summary>
        /// Creates a temporary key one above the largest EtkIndokID in the table. For example, IDs
        /// 3 and 7 give 8, and an empty table gives 1. The new row stays detached until it is
        /// saved, so cancelling leaves the table untouched.
        /// </summary>
        protected void ButtonNewIndokoltsag_Click(object sender, EventArgs e)
        {
            int maxi = 0;
            foreach (object sor in Indokoltsag.EtkIndokDataTable.Rows)
            {
                int b = Convert.ToInt32(((DataRow)sor)["EtkIndokID"]);
                if (b > maxi)
                {
                    maxi = b;
                }
            }
            maxi++;


            IndokoltsagEditRow = Indokoltsag.EtkIndokDataTable.NewRow();
            IndokoltsagEditRow["EtkIndokID"] = maxi;
            IndokoltsagDDDB.GetDropDownList.SelectedValue = "0";
            ujIndokoltsag = true;
            IndokoltsagMutato = maxi;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;

            IndokoltsagPopup.Show();

        }
        /// <summary>
        /// Leaves the popup without touching the table. A pending new row is simply dropped the
        /// next time IndokoltsagEditRow is replaced.
        /// </summary>
        private void IndokoltsagCancelButton_Click(object sender, EventArgs e)
        {
            ujIndokoltsag = false;
            IndokoltsagMutato = -1;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
            IndokoltsagPopup.Hide();

        }
        /// <summary>
        /// Validates the popup. It then sets the request state from the verdict: value "1" sets
        /// AllapotDDDB to "1", and anything else sets it to "2", with Ellatasra cleared either way.
        /// After that it writes the row back, rebinds the grid, clears popup state and forces a
        /// postback so that Page_Load re-applies the panel layout for the new state.
        /// </summary>
        private void IndokoltsagSaveButton_Click(object sender, EventArgs e)
        {
            EKErrorMsgController.Set_Show_Errors(IndokoltsagVizsgalatPanel, true);
            Page.Validate("IndokoltsagAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            if (IndokoltsagDDDB.GetDropDownList.SelectedValue == "1")
            {//ha indokolt -> akkor ellátásra ajánljuk
                EllatasraCheckBoxDB.Checked = false;
                AllapotDDDB.GetDropDownList.SelectedValue = "1";

            }
            else
            {//ha nem indokolt, akkor ezt eltohhatja fontos
                EllatasraCheckBoxDB.Checked = false;
                AllapotDDDB.GetDropDownList.SelectedValue = "2";
            }
            // An existing row is found again by its key, while a new row is filled first and then
            // added to the table.
            if (!ujIndokoltsag)
            {
                save_Indokoltsag(Indokoltsag.EtkIndokDataTable.Rows.Find(IndokoltsagMutato));
            }
            else
            {
                save_Indokoltsag(IndokoltsagEditRow);
                Indokoltsag.EtkIndokDataTable.Rows.Add(IndokoltsagEditRow);
            }
            IndokoltsagGridView.DataSource = Indokoltsag.EtkIndokDataTable;
            IndokoltsagGridView.DataBind();

            ujIndokoltsag = false;
            IndokoltsagMutato = -1;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
            IndokoltsagPopup.Hide();
            StringBuilder szovegezs = new StringBuilder();
            szovegezs.Append("<script language='JavaScript' type='text/javascript'>\n");
            szovegezs.Append("<!--\n");
            szovegezs.Append(this.Page.GetPostBackEventReference(IndokoltsagUpdatePanel, "PBArg") + ";\n");
            szovegezs.Append("// -->\n");
            szovegezs.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", szovegezs.ToString());
        }
        /// <summary>
        /// Copies the popup values into the row and stamps the parent request ID from the grid's
        /// Session key. IndokTXT is "Indokolt" only for value "1".
        /// </summary>
        private void save_Indokoltsag(DataRow ParamRow)
        {
            ParamRow["EtkKerelemID"] = (int)Session["KerelemSzGC" + Request.Params["Iframe"] + "InsUpgIndex"];
            ParamRow["EtkIndokoltsagAllapota"] = IndokoltsagDDDB.GetDropDownList.SelectedValue;
            ParamRow["VizsgalatIdeje"] = VizsgalatIdejeID.GetTextBox.Text;
            if (IndokoltsagDDDB.GetDropDownList.SelectedValue.Equals("1"))
            { //indokolt
                ParamRow["IndokTXT"] = "Indokolt";
            }
            else
            {
                ParamRow["IndokTXT"] = "Nem indokolt";
            }
        }
        /// <summary>
        /// Fills the popup from a row. It also writes the current parent request ID into that row,
        /// so merely opening a row changes it.
        /// </summary>
        private void load_Indokoltsag(DataRow ParamRow)
        {
            ParamRow["EtkKerelemID"] = (int)Session["KerelemSzGC" + Request.Params["Iframe"] + "InsUpgIndex"];
            IndokoltsagDDDB.GetDropDownList.SelectedValue = ParamRow["EtkIndokoltsagAllapota"].ToString();
            VizsgalatIdejeID.FromDateField(ParamRow);
        }
        /// <summary>
        /// Replaces the Indokoltsag set with the rows for the given request ID and rebinds the
        /// grid. New requests pass 0.
        /// </summary>
        private void load_Indokoltsagok(int muti)
        {
            Indokoltsag = new EtkKerelemIndokoltsagClass(muti, con);
            IndokoltsagGridView.DataSource = Indokoltsag.EtkIndokDataTable;
            IndokoltsagGridView.DataBind();
        }

        #endregion

        }
}
