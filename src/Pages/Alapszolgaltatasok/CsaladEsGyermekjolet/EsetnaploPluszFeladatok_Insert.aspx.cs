/*
 * Drives an ASP.NET form that edits one case record together with several child lists held in
 * memory: SzabsertBuncsel rows, MasSzolg rows, Adossagkezeles rows, Hatralek rows, per-Hatralek
 * AdossagTipus sets and Befizetes rows. Every list, plus the state of its popup, lives in page
 * fields that Page_Init restores from the session and Page_Unload writes back under a key prefix
 * built from the Iframe query value, so each postback resumes where the previous one stopped. Each
 * list follows the same cycle: a grid click or New button fills a held row and shows a modal
 * popup, Save copies the controls into the table, and Cancel sets the pointer back to -1. A shared
 * lookup popup, routed by SelMindPopUp, picks Ugyfel, MasSzolg, reason, AdossagTipus and Hitelezo
 * values. SaveButton_Click writes the main record, logs changes for existing cases, then pushes
 * every child table to the database and remaps temporary keys between the saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class EsetnaploPluszFeladatok_Insert : System.Web.UI.Page
    {
        #region Page fuggvenyek
        /// <summary>
        /// Master page cast to IErrorMasterP in Page_Load; SaveButton_Click uses it to show the
        /// message when a second record for the same client is refused.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Menu number handed to NewLog when changes are logged; Page_Load overwrites it for MODUL
        /// 3 and 4, so this initial value only remains for other MODUL values.
        /// </summary>
        private int MenuNumber = 161411;
        /// <summary>
        /// True while the main record has not been saved yet: set by the New event, cleared by the
        /// Edit event and by SaveButton_Click. It gates the duplicate-client check, skips change
        /// logging, and hides CBDBRontott for new cases.
        /// </summary>
        bool ujEset;

        /// <summary>
        /// Prefix for every session key this page uses; Page_Init replaces it with one that
        /// includes the Iframe query value, so two frames showing this page keep separate state.
        /// </summary>
        string UniqCode = "U0";
        /// <summary>
        /// Each *Mutato field tracks one detail popup: -1 means closed, 0 means a new row is being
        /// entered, and any other value is the key of the row being edited. When no lookup is open,
        /// Page_Load reshows each popup whose pointer is above -1, which keeps modal popups open
        /// across postbacks.
        /// </summary>
        int adossagkezelesMutato = -1;
        /// <summary>
        /// Holds hatralekMutato while AdossagTipusPopup sits on top of HatralekPopup; popupValtas
        /// moves the value back and forth between the two fields.
        /// </summary>
        int adossagkezelesMutato2 = -1;
        int adossagTipusMutato = -1;
        int hatralekMutato = -1;
        int AdosKezBefizMutato = -1;
        int SzabsertBuncselMutato = -1;
        int MasSzolgMutato = -1;
        /// <summary>
        /// 1 for MODUL 3 and 2 for MODUL 4; decides whether Adossagkez is visible and which module
        /// number NewLog receives.
        /// </summary>
        int szolgVKp;
        /// <summary>
        /// Connection fetched from Log.Get_Connection in every Page_Load and closed in Page_Unload;
        /// every query and data adapter on the page runs through it.
        /// </summary>
        SqlConnection con;
        string szolgVKpS;
        /// <summary>
        /// Which lookup the shared SelMinPopUp is serving: 0 none, 1 Ugyfel, 2 MasSzolg, 3
        /// IdoElottiMegszuntetesOka, 4 AdossagTipusa, 5 Hitelezo. A value above 0 makes Page_Load
        /// rewire and reshow the lookup instead of the detail popups.
        /// </summary>
        int SelMindPopUp = 0;
        #region lekérdezett adaták a sessionbol
        /// <summary>
        /// Each list keeps three fields: the data object holding its DataTables, the row currently
        /// shown in the popup, and a flag telling Save whether that row must be added or already
        /// sits in the table.
        /// </summary>
        SzabalysertesBuncselekmeny SzabsertBuncselData;
        DataRow SzabsertBuncselTempEditRow;
        bool UjSzabsertBuncsel;

        MasSzolgaltatonal MasSzolgData;
        DataRow MasSzolgTempEditRow;
        bool UjMasSzolg;

        Adossagkezeles adossagkezelesData;
        DataRow adossagkezelesDataRow;
        bool ujAdossagkezeles = false;

        /// <summary>
        /// AdossagTipus sets per Hatralek row, keyed by HatralekID as text; a Hatralek row that is
        /// not yet saved is keyed by its negative temporary ID. Filled by the Edit event and by
        /// HatralekBPCSaveButton_Click, read by FillBefizetes, the payment checks and
        /// SaveButton_Click.
        /// </summary>
        Dictionary<string, AdossagTipusData> adossagTipusDatas;
        /// <summary>
        /// The AdossagTipus set the types grid and popup currently work on; several methods
        /// reassign it, so its value depends on which Hatralek row or lookup ran last.
        /// </summary>
        AdossagTipusData adossagTipusData;
        DataRow adossagTipusDataRow;
        bool ujAdossagTipus = false;

        HatralekData hatralekData;
        DataRow hatralekDataRow;
        bool ujHatralek = false;

        AdosKezBefizetesek AdosKezBefizData;
        DataRow AdosKezBefizTempEditRow;
        bool UjAdosKezBefiz = false;

        /// <summary>
        /// Writes every stateful field to the session under UniqCode. It runs from Page_Unload at
        /// the very end of the request, so the next postback's Page_Init sees the final values.
        /// Page_Init casts each entry straight back, so any key added here must also be read there,
        /// and the int and bool entries must always be written.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "SzabsertBuncselData"] = SzabsertBuncselData;
            Session[UniqCode + "SzabsertBuncselTempEditRow"] = SzabsertBuncselTempEditRow;
            Session[UniqCode + "SzabsertBuncselMutato"] = SzabsertBuncselMutato;
            Session[UniqCode + "UjSzabsertBuncsel"] = UjSzabsertBuncsel;
            Session[UniqCode + "MasSzolgData"] = MasSzolgData;
            Session[UniqCode + "MasSzolgTempEditRow"] = MasSzolgTempEditRow;
            Session[UniqCode + "MasSzolgMutato"] = MasSzolgMutato;
            Session[UniqCode + "UjMasSzolg"] = UjMasSzolg;
            Session[UniqCode + "adossagkezelesData"] = adossagkezelesData;
            Session[UniqCode + "adossagkezelesDataRow"] = adossagkezelesDataRow;
            Session[UniqCode + "adossagkezelesMutato"] = adossagkezelesMutato;
            Session[UniqCode + "adossagkezelesMutato2"] = adossagkezelesMutato2;
            Session[UniqCode + "ujAdossagkezeles"] = ujAdossagkezeles;
            Session[UniqCode + "adossagTipusDatas"] = adossagTipusDatas;
            Session[UniqCode + "adossagTipusData"] = adossagTipusData;
            Session[UniqCode + "adossagTipusDataRow"] = adossagTipusDataRow;
            Session[UniqCode + "adossagTipusMutato"] = adossagTipusMutato;
            Session[UniqCode + "ujAdossagTipus"] = ujAdossagTipus;
            Session[UniqCode + "hatralekData"] = hatralekData;
            Session[UniqCode + "hatralekDataRow"] = hatralekDataRow;
            Session[UniqCode + "hatralekMutato"] = hatralekMutato;
            Session[UniqCode + "ujHatralek"] = ujHatralek;
            Session[UniqCode + "AdosKezBefizData"] = AdosKezBefizData;
            Session[UniqCode + "AdosKezBefizTempEditRow"] = AdosKezBefizTempEditRow;
            Session[UniqCode + "AdosKezBefizMutato"] = AdosKezBefizMutato;
            Session[UniqCode + "UjAdosKezBefiz"] = UjAdosKezBefiz;
            Session[UniqCode + "SzolgVKp"] = szolgVKp;
            Session[UniqCode + "ujEset"] = ujEset;
        }
        /// <summary>
        /// Restores page state before Load and before postback events run. SelMindPopUp serves as
        /// the marker: save_session writes it on every request, so its presence means the other
        /// keys were written too. On a first visit nothing is restored and the fields keep their
        /// initial values.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //Sessioon kezelese
            UniqCode = "CSGYJENP" + Request.QueryString["Iframe"];
            // Session.Timeout is measured in minutes, so idle state survives 300 minutes.
            Session.Timeout = 300;
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                SzabsertBuncselData = (SzabalysertesBuncselekmeny)Session[UniqCode + "SzabsertBuncselData"];
                SzabsertBuncselTempEditRow = (DataRow)Session[UniqCode + "SzabsertBuncselTempEditRow"];
                SzabsertBuncselMutato = (int)Session[UniqCode + "SzabsertBuncselMutato"];
                UjSzabsertBuncsel = (bool)Session[UniqCode + "UjSzabsertBuncsel"];
                MasSzolgData = (MasSzolgaltatonal)Session[UniqCode + "MasSzolgData"];
                MasSzolgTempEditRow = (DataRow)Session[UniqCode + "MasSzolgTempEditRow"];
                MasSzolgMutato = (int)Session[UniqCode + "MasSzolgMutato"];
                UjMasSzolg = (bool)Session[UniqCode + "UjMasSzolg"];
                adossagkezelesData = (Adossagkezeles)Session[UniqCode + "adossagkezelesData"];
                adossagkezelesDataRow = (DataRow)Session[UniqCode + "adossagkezelesDataRow"];
                adossagkezelesMutato = (int)Session[UniqCode + "adossagkezelesMutato"];
                adossagkezelesMutato2 = (int)Session[UniqCode + "adossagkezelesMutato2"];
                ujAdossagkezeles = (bool)Session[UniqCode + "ujAdossagkezeles"];
                adossagTipusDatas = (Dictionary<string, AdossagTipusData>)Session[UniqCode + "adossagTipusDatas"];
                adossagTipusData = (AdossagTipusData)Session[UniqCode + "adossagTipusData"];
                adossagTipusDataRow = (DataRow)Session[UniqCode + "adossagTipusDataRow"];
                adossagTipusMutato = (int)Session[UniqCode + "adossagTipusMutato"];
                ujAdossagTipus = (bool)Session[UniqCode + "ujAdossagTipus"];
                hatralekData = (HatralekData)Session[UniqCode + "hatralekData"];
                hatralekDataRow = (DataRow)Session[UniqCode + "hatralekDataRow"];
                hatralekMutato = (int)Session[UniqCode + "hatralekMutato"];
                ujHatralek = (bool)Session[UniqCode + "ujHatralek"];
                AdosKezBefizData = (AdosKezBefizetesek)Session[UniqCode + "AdosKezBefizData"];
                AdosKezBefizTempEditRow = (DataRow)Session[UniqCode + "AdosKezBefizTempEditRow"];
                AdosKezBefizMutato = (int)Session[UniqCode + "AdosKezBefizMutato"];
                UjAdosKezBefiz = (bool)Session[UniqCode + "UjAdosKezBefiz"];
                szolgVKp = (int)Session[UniqCode + "SzolgVKp"];
                ujEset = (bool)Session[UniqCode + "ujEset"];
            }
        }
        /// <summary>
        /// Persists state at the end of every request and closes the connection opened in
        /// Page_Load.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
            if (con != null)
            {
                con.Close();
            }
        }
        /// <summary>
        /// MasterPageFile can only be changed before Init, so popup mode (POPUP=1) switches to
        /// ~/EmptyMasterPage.master here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1")
                MasterPageFile = "~/EmptyMasterPage.master";
        }

        #endregion
        #endregion

        #region Page read funkcional
        public EsetnaploPluszFeladatok_Insert()
        {

        }
        /// <summary>
        /// Both values are read from the query string on each access and are null when the
        /// parameter is missing.
        /// </summary>
        private string POPUP { get { return Request.QueryString["POPUP"]; } }
        private string MODUL { get { return Request.QueryString["MODUL"]; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The Catalog cookie selects the connection; a request without that cookie throws
            // NullReferenceException here because .Value is read directly.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // Outside popup mode the master's MenuNameHolder label gets a title chosen by MODUL;
            // other MODUL values leave it unchanged.
            if (POPUP != "1")
            {

                HtmlGenericControl MenuLabel = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3":
                        MenuLabel.InnerText = "Család-és gyermekjólét szolgálat/Egyéb feladatok";
                        break;
                    case "4":
                        MenuLabel.InnerText = "Család-és gyermekjólét központ/Egyéb feladatok";
                        break;
                }
            }
            // MODUL fixes the menu number, szolgVKp and its label; for any other value these keep
            // their restored or initial values.
            switch (MODUL)
            {
                case "3":
                    this.MenuNumber = 161411;
                    szolgVKp = 1;
                    szolgVKpS = "Szolgálat";
                    SzolgVKpTBLbl.Text = "1";
                    break;
                case "4":
                    this.MenuNumber = 111411;
                    szolgVKp = 2;
                    szolgVKpS = "Központ";
                    SzolgVKpTBLbl.Text = "2";
                    break;
            }
            // Adossagkez is shown only when szolgVKp is 1, which is the MODUL 3 case.
            Adossagkez.Visible = szolgVKp == 1;
            EsetnaploPluszFeladatokIFC.reszletesPanel = this.EsetnaploPluszFeladatokReszletesAdatokPanel;

            // First load only: the form data object is taken from the session slot named by the
            // LOAD query value, and the New and Edit handlers, which build every child list, are
            // attached before EsetnaploPluszFeladatokIFC.Init is called.
            if (!IsPostBack)
            {
                DDDBSzabSertBuncs.FillFromArray(Szoveg.SzabSertBuncs, true);
                string load;
                load = Request.QueryString["LOAD"];
                EsetnaploPluszFeladatokIFC.myAdatok = (InsData_EsetnaploPluszFeladatok)Session[load];
                EsetnaploPluszFeladatokIFC.myAdatok.Init();
                EsetnaploPluszFeladatokIFC.New_Item_Event += EsetnaploPluszFeladatokIFC_New_Item_Event;
                EsetnaploPluszFeladatokIFC.Edit_Item_Event += EsetnaploPluszFeladatokIFC_Edit_Mode_Event;
                EsetnaploPluszFeladatokIFC.Init();
            }
            #region kezdo beallitasok

            // Event subscriptions do not survive between requests, so every one below is repeated
            // on each Load; they must be in place here, before postback control events are raised.
            EsetnaploPluszFeladatokSzBC.BtnSave_Click += new EventHandler(this.SaveButton_Click);
            EsetnaploPluszFeladatokSzBC.BtnCancel_Click += new EventHandler(this.CancelButton_Click);

            #region popupek
            this.UgyfelPopupButtons.BtnSearch_Click += UgyfelPopupButtons_ButtonPopupSearch_Click;
            this.UgyfelPopupButtons.BtnDelete_Click += UgyfelPopupButtons_BtnDelete_Click;

            this.MasSzolgPopupButtons.BtnSearch_Click += MasSzolgPopupButtons_ButtonPopupSearch_Click;
            this.MasSzolgPopupButtons.BtnDelete_Click += MasSzolgPopupButtons_BtnDelete_Click;

            this.IdoElottiMegszuntetesOkaPopupButtons.BtnSearch_Click += IdoElottiMegszuntetesOkaPopupButtons_ButtonPopupSearch_Click;
            this.IdoElottiMegszuntetesOkaPopupButtons.BtnDelete_Click += IdoElottiMegszuntetesOkaPopupButtons_BtnDelete_Click;

            this.AdossagTipusaPopupButtons.BtnSearch_Click += AdossagTipusaPopupButtons_ButtonPopupSearch_Click;
            this.AdossagTipusaPopupButtons.BtnDelete_Click += AdossagTipusaPopupButtons_BtnDelete_Click;

            this.HitelezoPopupButtons.BtnSearch_Click += HitelezoPopupButtons_ButtonPopupSearch_Click;
            this.HitelezoPopupButtons.BtnDelete_Click += HitelezoPopupButtons_BtnDelete_Click;

            #endregion
            #region select Minden
            // While a lookup is open, its handlers are wired again and it is reshown; otherwise
            // each detail popup whose pointer is not -1 is reshown so that it stays open after the
            // postback.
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
                if (SzabsertBuncselMutato > -1) SzavSertBuncselPopup.Show();
                if (MasSzolgMutato > -1) MasSzolgPopup.Show();
                if (adossagkezelesMutato > -1) AdossagPopup.Show();
                if (adossagTipusMutato > -1) AdossagTipusPopup.Show();
                if (hatralekMutato > -1) HatralekPopup.Show();
                if (AdosKezBefizMutato > -1) BefizetesPopup.Show();
            }

            #endregion
            #endregion
            #region szabalysértés/bűncselekmény
            BPCSzabSertBunCsel.BtnCancel_Click += new EventHandler(this.BPCSzabSertBunCselCancelButton_Click);
            BPCSzabSertBunCsel.BtnSave_Click += new EventHandler(this.BPCSzabSertBunCselSaveButton_Click);
            GridViewSzabSertBuncs.SelectedIndexChanged += new EventHandler(this.GridViewSzabSertBuncs_SelectedIndexChanged);
            this.BtnNewSzabSertBuncs.Click += BtnNewSzabSertBuncs_Click;
            CBSzabSertBuncsRontott.CheckedChanged += CBSzabSertBuncsRontott_CheckedChanged;
            #endregion
            #region Más szolg
            BPCMasSzolg.BtnCancel_Click += new EventHandler(this.GetCancelButton_Click);
            BPCMasSzolg.BtnSave_Click += new EventHandler(this.BPCMasSzolgSaveButton_Click);
            BtnNewMasSzolg.Click += BtnNewMasSzolg_Click;
            GridViewMasSzolg.SelectedIndexChanged += MasSzolgGridView_SelectedIndexChanged;
            ChkBxMasSzolgRontott.CheckedChanged += ChkBxMasSzolgRontott_CheckedChanged;
            ChkBxDBIdoElottiMegszuntetes.CheckedChanged += ChkBxDBIdoElottiMegszuntetes_CheckedChanged;
            #endregion
            #region adossagkezelés
            this.GridViewAdossagkezeles.SelectedIndexChanged += new EventHandler(this.GridViewAdossagkezeles_SelectedIndexChanged);
            this.BPCAdossagkezeles.BtnCancel_Click += new EventHandler(this.BPCAdossagkezelesCancelButton_Click);
            this.BPCAdossagkezeles.BtnSave_Click += new EventHandler(this.BPCAdossagkezelesSaveButton_Click);
            this.BtnNewAdossagKezeles.Click += BtnNewAdossagKezeles_Click;
            DDDBHatralek.SelectedIndexChanged += DDDBHatralek_SelectedIndexChanged;
            CBRontottAdossagkezeles.CheckedChanged += CBRontottAdossagkezeles_CheckedChanged;
            #endregion
            #region Adóságtípusok
            BtnNewAdossagTipusok.Click += BtnNewAdossagTipusok_Click;
            GridViewAdossagTipusok.SelectedIndexChanged += GridViewAdossagTipusok_SelectedIndexChanged;
            this.AdossagTipusokBPC.BtnCancel_Click += new EventHandler(this.AdossagTipusokBPCCancelButton_Click);
            this.AdossagTipusokBPC.BtnSave_Click += new EventHandler(this.AdossagTipusokBPCSaveButton_Click);
            CBRontottAdossagTipusok.CheckedChanged += CBRontottAdossagTipusok_CheckedChanged;
            #endregion
            #region hatralek
            this.BtnNewHatralek.Click += BtnNewHatralek_Click;
            GridViewHatralekok.SelectedIndexChanged += GridViewHatralekok_SelectedIndexChanged;
            this.HatralekBPC.BtnCancel_Click += new EventHandler(this.HatralekBPCCancelButton_Click);
            this.HatralekBPC.BtnSave_Click += new EventHandler(this.HatralekBPCSaveButton_Click);
            HatralekShowlejart.CheckedChanged += HatralekShowlejart_CheckedChanged;
            TBLblTorlesztesek.GetTextBox.TextChanged += TBLblTorlesztesek_TextChanged;
            CBRontottHatralekok.CheckedChanged += CBRontottHatralekok_CheckedChanged;
            #endregion
            #region adossagkezelesi reszletek
            BtnNewBefizetes.Click += BtnNewBefizetes_Click;
            this.GridViewBefizetes.SelectedIndexChanged += new EventHandler(this.GridViewAdossagkezelesiReszletek_SelectedIndexChanged);
            this.AdosKezBefizBPC.BtnCancel_Click += new EventHandler(this.AdosKezBefizBPCCancelButton_Click);
            this.AdosKezBefizBPC.BtnSave_Click += new EventHandler(this.AdosKezBefizBPCSaveButton_Click);
            CBRontottBefizetes.CheckedChanged += CBRontottBefizetes_CheckedChanged;
            #endregion
        }
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
        }
        #endregion
        #region Page Controls funkcional
        /// <summary>
        /// Closes the lookup without changing the selection and reopens the popup it came from;
        /// code 1 has no popup to return to. The code is reset to 0 and stored at once, so the
        /// lookup is not reopened on the next request.
        /// </summary>
        private void MindPopUpMaradButton_Click(Object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 2:
                    MasSzolg_Show();
                    break;
                case 3:
                    IdoElottiMegszuntetesOka_Show();
                    break;
                case 4:
                    AdossagTipusa_Show();
                    break;
                case 5:
                    Hitelezo_Show();
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        /// <summary>
        /// Cancel in the lookup clears the value of the field that opened it, then returns to that
        /// field's popup.
        /// </summary>
        private void MindPopUpCancelButton_Click(Object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1:
                    Ugyfel_Cancel();
                    Ugyfel_Show();
                    break;
                case 2:
                    MasSzolg_Cancel();
                    MasSzolg_Show();
                    break;
                case 3:
                    IdoElottiMegszuntetesOka_Cancel();
                    IdoElottiMegszuntetesOka_Show();

                    break;
                case 4:
                    AdossagTipusa_Cancel();
                    AdossagTipusa_Show();
                    break;
                case 5:
                    Hitelezo_Cancel();
                    Hitelezo_Show();
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        /// <summary>
        /// A row picked in the lookup: selvalue is its key, routed by SelMindPopUp to the matching
        /// *_Selected method, which stores the ID and fetches the display name.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1:
                    Ugyfel_Selected(selvalue);
                    break;
                case 2:
                    MasSzolg_Selected(selvalue);
                    break;
                case 3:
                    IdoElottiMegszuntetesOka_Selected(selvalue);
                    break;
                case 4:
                    AdossagTipusa_Selected(selvalue);
                    break;
                case 5:
                    Hitelezo_Selected(selvalue);
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        /// <summary>
        /// Opens a separate edit page for the lookup's entity inside EditPEW. The matching *_Edit
        /// method supplies the page URL and a fresh form data object; editvalue becomes its EditID,
        /// so 0 opens the page for a new entry. The object is stored in the session under a fixed
        /// key that is also passed as LOAD, which is how the opened page finds it.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas InsData_myMindPopUp;
            string SzT_LOAD_STR = "93t348th483th34t34";
            string MyPage_url = "";

            EditPEW.PopupUzenetLabelText = this.SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1:
                    Ugyfel_Edit(ref MyPage_url, out InsData_myMindPopUp);
                    break;
                case 2:
                    MasSzolg_Edit(ref MyPage_url, out InsData_myMindPopUp);
                    break;
                case 3:
                    IdoElottiMegszuntetesOka_Edit(ref MyPage_url, out InsData_myMindPopUp);
                    break;
                case 4:
                    AdossagTipusa_Edit(ref MyPage_url, out InsData_myMindPopUp);
                    break;
                case 5:
                    Hitelezo_Edit(ref MyPage_url, out InsData_myMindPopUp);
                    break;
                // An unknown code still needs an object for the out parameter; the URL stays empty
                // in that case.
                default:
                    InsData_myMindPopUp = new CsaladEsGyermekjolet.InsData_CsGyJUgyfel();
                    break;
            }
            // The shared Log.UniqCode counter is incremented, so each opened editor gets a
            // different Iframe value, e.g. EdNew7 and then EdNew8, and with it its own session
            // keys.
            synoro.Class.Log.UniqCode++;
            EditPEW.page_url = MyPage_url + "?LOAD=" + SzT_LOAD_STR + "&POPUP=1&Iframe=EdNew" +
                               synoro.Class.Log.UniqCode.ToString();

            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[SzT_LOAD_STR] = InsData_myMindPopUp;
            EditPEW.PopupExtender.Show();
        }
        /// <summary>
        /// The lookup's New button reuses the edit path with EditID 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }
        #region Ügyfél
        /// <summary>
        /// Client ID as SQL text: a parsable integer is returned as its digits and anything else as
        /// NULL, e.g. "42" gives 42 and "" gives NULL. In SQL an equality with NULL matches no row,
        /// so the duplicate count is then 0.
        /// </summary>
        private string UgyfelIdSql()
        {
            int ugyfelId;
            return int.TryParse(UgyfelPopupButtons.IDErtek.Text, out ugyfelId) ? ugyfelId.ToString() : "NULL";
        }
        /// <summary>
        /// Loads the client chosen in UgyfelPopupButtons: the name, NevMod, SzulhelyIdo and
        /// AnyjaNeve columns from UgyfelViewCsGyJ, then the address grid. For an unsaved case it
        /// shows ErrorMessage when the client already has a non-Rontott CsGyJEgyebFeladatok record;
        /// SaveButton_Click repeats that check and refuses to save. Finally the picker is disabled,
        /// so the client cannot be changed once loaded.
        /// </summary>
        private void UgyfelExtension()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT U.UgyfelId,U.UgyfelNev,U.SzulHelyNev+' '+U.SzulIdoS AS SzulhelyIdo,U.AnyjaNeve,NevMod");
            sb.Append(" FROM UgyfelViewCsGyJ U");
            sb.Append(" WHERE UgyfelId = " + UgyfelIdSql() + " ORDER BY UgyfelNev");
            DataRow loadrow = DataBaseFuncClass.RetriveOneRow(new SelectString(sb.ToString(), "UgyfelNev"), con);

            UgyfelPopupButtons.Text = loadrow["UgyfelNev"].ToString();
            TLblModNeve.Text = loadrow["NevMod"].ToString();
            EllatottSzulidoTBLbl.Text = loadrow["SzulhelyIdo"].ToString();
            AnyjaNeveTBLbl.Text = loadrow["AnyjaNeve"].ToString();

            StringBuilder sbcim = new StringBuilder();
            sbcim.Append("SELECT CimID,CimTipus,UgyfelCim,Elsodleges,OttTartMin FROM UgyfelCimView");
            // Addresses are fetched by the UgyfelId returned from the first query and ordered by
            // CimID.
            sbcim.Append(" WHERE UgyfelID = " + loadrow["UgyfelId"].ToString() + " ORDER BY CimID");
            DataTable cimDataTable = DataBaseFuncClass.RetriveWholeTable(new SelectString(sbcim.ToString(), "CimID"), con);
            Fuggvenyek.ReloadGrid(GridViewEllatottCim, cimDataTable);
            if (ujEset && DataBaseFuncClass.NumOfOccurence("CsGyJEgyebFeladatok", "UgyfelID = " + UgyfelIdSql() + " AND Rontott = 0", con) > 0)
            {
                ErrorMessage.Visible = true;
            }
            UgyfelPopupButtons.Enabled = false;
        }
        /// <summary>
        /// Ugyfel has no popup of its own to return to, so there is nothing to show.
        /// </summary>
        private void Ugyfel_Show()
        {

        }
        /// <summary>
        /// Clears the client selection and every field that UgyfelExtension filled, including the
        /// address grid.
        /// </summary>
        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();
            TLblModNeve.Text = "";
            EllatottSzulidoTBLbl.Text = "";
            AnyjaNeveTBLbl.Text = "";
            Fuggvenyek.ReloadGrid(GridViewEllatottCim, null);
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
            InsData_myMindPopUp = new CsaladEsGyermekjolet.InsData_CsGyJUgyfel();
        }
        private void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }
        /// <summary>
        /// Sets up the shared lookup for clients with VanUjGomb false, passing POPUP and MODUL to
        /// its data object. The stored extFilter session entry for this Iframe is reset, the
        /// lookup's events are wired for this request, and code 1 is recorded before the lookup is
        /// shown.
        /// </summary>
        private void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok =
                new CsGyJTorzsek.SelData_CsGyJUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Egyéb feladathoz kapcsolt személy";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion
        #region Más szolgáltató
        /// <summary>
        /// Fills the MasSzolg name and contact fields for the JogiSzemely ID held by the picker. A
        /// title is put before the name when one exists: T.Megnevezes + ' ' + J.Nev is NULL when no
        /// title row joins, and ISNULL then falls back to J.Nev alone.
        /// </summary>
        private void MasSzolgExtension()
        {

            MasSzolgPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev" +
                                                                                    " FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = "
                                                                                    + MasSzolgPopupButtons.IDErtek.Text, "Nev", con);

            DataRow loadrow = DataBaseFuncClass.RetriveOneRow("SELECT JSz.KontaktSzemelyTelSzam, JSzT.Cim, JSz.Mobil, JSz.KontaktSzemelyEmail"
                                                              + " FROM JogiSzemely JSz"
                                                              + " LEFT OUTER JOIN JogiSzemelyTelephelyView JSzT ON JSz.JogiSzemelyID = JSzT.JogiSzemelyID"
                                                              + " WHERE JSz.JogiSzemelyID = " + MasSzolgPopupButtons.IDErtek.Text
                                                              + " ORDER BY KontaktSzemelyTelSzam", con);

            TextBoxLabelMasSzolgCim.Text = loadrow["Cim"].ToString();
            TextBoxLabelMasSzolgTelefon.Text = loadrow["KontaktSzemelyTelSzam"].ToString();
            TextBoxLabelMobil.Text = loadrow["Mobil"].ToString();
            TextBoxLabelMasSzolgMail.Text = loadrow["KontaktSzemelyEmail"].ToString();
        }
        /// <summary>
        /// Reopens the MasSzolg popup once the lookup closes.
        /// </summary>
        private void MasSzolg_Show()
        {
            MasSzolgPopup.Show();
        }
        /// <summary>
        /// Clears the picked provider and its contact fields but leaves the date, note and Rontott
        /// box as they are.
        /// </summary>
        private void MasSzolg_Cancel()
        {
            MasSzolgPopupButtons.reset();
            TextBoxLabelMasSzolgCim.Text = "";
            TextBoxLabelMasSzolgTelefon.Text = "";
            TextBoxLabelMobil.Text = "";
            TextBoxLabelMasSzolgMail.Text = "";
        }
        private void MasSzolg_Selected(int indike)
        {
            MasSzolgPopupButtons.IDErtek.Text = indike.ToString();
            MasSzolgExtension();
            MasSzolg_Show();
        }
        private void MasSzolg_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JogiSzemelyek();
        }
        private void MasSzolgPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MasSzolg_Cancel();
        }

        /// <summary>
        /// Same setup as the client lookup, but over JogiSzemelyek with VanUjGomb true. The
        /// MasSzolg popup is hidden while the lookup is up, and code 2 lets the lookup's buttons
        /// return to it.
        /// </summary>
        private void MasSzolgPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Szolgáltató intézmény";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            MasSzolgPopup.Hide();
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        #endregion
        #region Idö elötti megszüntetés oka
        /// <summary>
        /// The reason picker sits in AdossagPopup, so returning from its lookup reopens that popup.
        /// </summary>
        private void IdoElottiMegszuntetesOka_Show()
        {
            AdossagPopup.Show();
        }
        private void IdoElottiMegszuntetesOka_Cancel()
        {
            IdoElottiMegszuntetesOkaPopupButtons.reset();
        }
        /// <summary>
        /// Stores the picked reason ID and looks up its Megnevezes by MegszunOkId.
        /// </summary>
        private void IdoElottiMegszuntetesOka_Selected(int indike)
        {
            IdoElottiMegszuntetesOkaPopupButtons.IDErtek.Text = indike.ToString();
            IdoElottiMegszuntetesOkaPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(
                $"SELECT Megnevezes FROM CsGyJAdosKezelIdoElottMegszunOka WHERE MegszunOkId = {indike} ORDER BY Megnevezes", "Megnevezes", con);
            IdoElottiMegszuntetesOka_Show();
        }
        private void IdoElottiMegszuntetesOka_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdoskezelIdoElottiMegszunOka_Insert.aspx";
            InsData_myMindPopUp = new CsaladEsGyermekjolet.CsGyJTorzsek.InsData_AdoskezelIdoElottiMegszunOka();
        }
        private void IdoElottiMegszuntetesOkaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            IdoElottiMegszuntetesOka_Cancel();
        }

        /// <summary>
        /// Lookup for reasons, code 3; unlike the client and provider lookups no MODUL parameter is
        /// passed. AdossagPopup is hidden until the lookup closes.
        /// </summary>
        private void IdoElottiMegszuntetesOkaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok =
                new CsaladEsGyermekjolet.CsGyJTorzsek.SelData_AdoskezelIdoElottiMegszunOka();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Idő előtti megszüntetés oka";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            AdossagPopup.Hide();
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        #endregion
        #region Adósságtípusa
        private void AdossagTipusa_Show()
        {
            AdossagTipusPopup.Show();
        }
        private void AdossagTipusa_Cancel()
        {
            AdossagTipusaPopupButtons.reset();
        }
        /// <summary>
        /// Stores the picked type ID and reads its Megnevezes from CsGyJAdossagTipusok by
        /// AdossagID.
        /// </summary>
        private void AdossagTipusa_Selected(int indike)
        {
            AdossagTipusaPopupButtons.IDErtek.Text = indike.ToString();
            AdossagTipusaPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell($"SELECT Megnevezes FROM CsGyJAdossagTipusok WHERE AdossagID = {indike} ORDER BY Megnevezes", "Megnevezes", con);
            AdossagTipusa_Show();
        }
        private void AdossagTipusa_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdossagTipusok_Insert.aspx";
            InsData_myMindPopUp = new CsaladEsGyermekjolet.CsGyJTorzsek.InsData_AdossagTipusok();
        }
        private void AdossagTipusaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            AdossagTipusa_Cancel();
        }

        /// <summary>
        /// Lookup for AdossagTipusok, code 4; AdossagTipusPopup is hidden meanwhile and reopened by
        /// AdossagTipusa_Show.
        /// </summary>
        private void AdossagTipusaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok =
                new CsaladEsGyermekjolet.CsGyJTorzsek.SelData_AdossagTipusok();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Adósság típusa";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            AdossagTipusPopup.Hide();
            SelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion
        #region Hitelező
        /// <summary>
        /// The Hitelezo picker sits in HatralekPopup, so that popup is reopened.
        /// </summary>
        private void Hitelezo_Show()
        {
            HatralekPopup.Show();
        }
        private void Hitelezo_Cancel()
        {
            HitelezoPopupButtons.reset();
        }
        /// <summary>
        /// The name comes from CsJyJJeltRView with the same title-or-name ISNULL pattern used for
        /// MasSzolg.
        /// </summary>
        private void Hitelezo_Selected(int indike)
        {
            HitelezoPopupButtons.IDErtek.Text = indike.ToString();
            HitelezoPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(Titulus + ' ' + Nev,Nev) AS nev FROM CsJyJJeltRView WHERE JogiSzemelyID = " + HitelezoPopupButtons.IDErtek.Text + " ", "nev", con);
            Hitelezo_Show();
        }
        private void Hitelezo_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JogiSzemelyek();
        }
        private void HitelezoPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Hitelezo_Cancel();
        }

        /// <summary>
        /// Hitelezo lookup over JogiSzemelyek, code 5. When the freshly built list definition has
        /// more than seven entries in TOK.Tarolo, the eighth one (index 7) is hidden for this
        /// lookup.
        /// </summary>
        private void HitelezoPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {

            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            if (SelectMindenSzTC.myAdatok.TOK.Tarolo.Count() > 7)
            {
                SelectMindenSzTC.myAdatok.TOK.Tarolo[7].Visible = false;
            }
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Hitelező";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            HatralekPopup.Hide();
            SelMindPopUp = 5;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Szabálysértés/bűnvelekmény
        /// <summary>
        /// Switches the grid between active rows (DTDataTable) and Rontott rows
        /// (DTrontottDataTable); while Rontott rows are shown the New button is disabled and the
        /// grid's second column is hidden.
        /// </summary>
        private void CBSzabSertBuncsRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CBSzabSertBuncsRontott.Checked)
            {
                BtnNewSzabSertBuncs.Enabled = GridViewSzabSertBuncs.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewSzabSertBuncs, SzabsertBuncselData.DTrontottDataTable);
            }
            else
            {
                BtnNewSzabSertBuncs.Enabled = GridViewSzabSertBuncs.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewSzabSertBuncs, SzabsertBuncselData.DTDataTable);
            }
        }
        /// <summary>
        /// enable false makes the three editors read-only; the default true makes them editable.
        /// </summary>
        private void setSzabBuncsControlsEnable(bool enable = true)
        {
            DDDBSzabSertBuncs.ReadOnly = InputDateSzabSertBuncsIdopontja.ReadOnly = CheckBoxDBTulajdonElleni.ReadOnly = !enable;
        }
        /// <summary>
        /// Copies the popup's controls into the given row; Mikor gets the date text as typed.
        /// </summary>
        private void SaveSzabsertBuncs(DataRow saveRow)
        {
            saveRow["SzabSertBuncs"] = DDDBSzabSertBuncs.SelectedValue;
            saveRow["Mikor"] = InputDateSzabSertBuncsIdopontja.Text;
            saveRow["TulajdonElleni"] = CheckBoxDBTulajdonElleni.Checked;
            saveRow["SzabBuncsMegnevezes"] = DDDBSzabSertBuncs.SelectedItem;
            saveRow["Rontott"] = CBDBRontottSzabSertBunCsel.Checked;
        }
        /// <summary>
        /// Shows a row in the popup; Mikor is parsed and redisplayed as yyyy.MM.dd.
        /// </summary>
        private void LoadSzabsertBuncs(DataRow loadRow)
        {
            DDDBSzabSertBuncs.SelectedValue = loadRow["SzabSertBuncs"].ToString();
            InputDateSzabSertBuncsIdopontja.Text = DateTime.Parse(loadRow["Mikor"].ToString()).ToString("yyyy.MM.dd");
            CheckBoxDBTulajdonElleni.Checked = Convert.ToBoolean(loadRow["TulajdonElleni"]);
            CBDBRontottSzabSertBunCsel.Checked = Convert.ToBoolean(loadRow["Rontott"]);
        }
        /// <summary>
        /// Builds the list for case id from the database (0 for a new case) and binds its active
        /// rows.
        /// </summary>
        private void LoadSzabsertBuncs(int id)
        {
            SzabsertBuncselData = new SzabalysertesBuncselekmeny(id, con);
            Fuggvenyek.ReloadGrid(GridViewSzabSertBuncs, SzabsertBuncselData.DTDataTable);
        }

        /// <summary>
        /// Resets the popup for a new entry: list value "1", blank date and both boxes unticked.
        /// </summary>
        private void ResetSzabsertBuncselControls()
        {
            DDDBSzabSertBuncs.SelectedValue = "1";
            InputDateSzabSertBuncsIdopontja.Text = "";
            CheckBoxDBTulajdonElleni.Checked = CBDBRontottSzabSertBunCsel.Checked = false;
        }
        /// <summary>
        /// Cancel discards the held row and closes the popup; the table is not touched.
        /// </summary>
        private void BPCSzabSertBunCselCancelButton_Click(object sender, System.EventArgs e)
        {
            UjSzabsertBuncsel = false;
            SzabsertBuncselMutato = -1;
            SzavSertBuncselPopup.Hide();
        }
        /// <summary>
        /// New entry: a detached row from NewRow gets its key from Find_Next_Free_Index, and
        /// pointer 0 keeps the popup open across postbacks. The Rontott box was cleared by the
        /// reset and is hidden for new rows.
        /// </summary>
        private void BtnNewSzabSertBuncs_Click(object sender, EventArgs e)
        {
            UjSzabsertBuncsel = true;
            SzabsertBuncselTempEditRow = SzabsertBuncselData.DTDataTable.NewRow();
            SzabsertBuncselTempEditRow["SzabSertBuncsID"] = new Fuggvenyek().Find_Next_Free_Index(SzabsertBuncselData.DTDataTable, "SzabSertBuncsID");
            ResetSzabsertBuncselControls();
            SzabsertBuncselMutato = 0;
            setSzabBuncsControlsEnable();
            CBDBRontottSzabSertBunCsel.Enabled = CBDBRontottSzabSertBunCsel.Visible = false;
            SzavSertBuncselPopup.Show();
        }
        /// <summary>
        /// Edit: the grid's DataKey becomes the pointer and Fuggvenyek.GetLoadRow supplies the row
        /// loaded into the popup; the Rontott box is shown for existing rows.
        /// </summary>
        private void GridViewSzabSertBuncs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SzabsertBuncselMutato = Convert.ToInt32(GridViewSzabSertBuncs.SelectedDataKey.Value.ToString());
            SzabsertBuncselTempEditRow = Fuggvenyek.GetLoadRow(SzabsertBuncselData.DTDataTable, null, SzabsertBuncselMutato, false);
            LoadSzabsertBuncs(SzabsertBuncselTempEditRow);
            setSzabBuncsControlsEnable();
            CBDBRontottSzabSertBunCsel.Enabled = CBDBRontottSzabSertBunCsel.Visible = true;
            SzavSertBuncselPopup.Show();
        }
        /// <summary>
        /// Runs the SzabBuncsValidGrup validators and stops if any fail, leaving the popup open. An
        /// edited row is written to the table row found by key and to the held row; a new one is
        /// filled and then added to DTDataTable. Afterwards the grid is rebound, the pointer
        /// returns to -1 and the popup closes.
        /// </summary>
        private void BPCSzabSertBunCselSaveButton_Click(object sender, System.EventArgs e)
        {
            this.EnPFErrorMsgController.Set_Show_Errors(SzabSertBunCselReszlPanel, true);
            this.Page.Validate("SzabBuncsValidGrup");
            if (!Page.IsValid) return;
            if (!UjSzabsertBuncsel)
            {
                SaveSzabsertBuncs(SzabsertBuncselData.DTDataTable.Rows.Find(SzabsertBuncselMutato));
                SaveSzabsertBuncs(SzabsertBuncselTempEditRow);
            }
            else
            {
                SaveSzabsertBuncs(SzabsertBuncselTempEditRow);
                SzabsertBuncselData.DTDataTable.Rows.Add(SzabsertBuncselTempEditRow);
            }
            Fuggvenyek.ReloadGrid(this.GridViewSzabSertBuncs, SzabsertBuncselData.DTDataTable);
            UjSzabsertBuncsel = false;
            SzabsertBuncselMutato = -1;
            SzavSertBuncselPopup.Hide();
        }
        /// <summary>
        /// Deletes the edited row from the table and rebinds; for a new row there is nothing in the
        /// table to delete, so only the state is reset.
        /// </summary>
        private void BPCSzabSertBunCselDeletButton_Click(object sender, System.EventArgs e)
        {
            if (!UjSzabsertBuncsel)
            {
                SzabsertBuncselData.DTDataTable.Rows.Find(SzabsertBuncselMutato).Delete();
                Fuggvenyek.ReloadGrid(GridViewSzabSertBuncs, SzabsertBuncselData.DTDataTable);
            }
            UjSzabsertBuncsel = false;
            SzabsertBuncselMutato = -1;
            SzavSertBuncselPopup.Hide();
        }
        #endregion
        #region masSzolg
        /// <summary>
        /// Same active/Rontott switch as for SzabsertBuncsel, applied to the MasSzolg grid and its
        /// New button.
        /// </summary>
        private void ChkBxMasSzolgRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxMasSzolgRontott.Checked)
            {
                BtnNewMasSzolg.Enabled = GridViewMasSzolg.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewMasSzolg, MasSzolgData.DTrontottDataTable);
            }
            else
            {
                BtnNewMasSzolg.Enabled = GridViewMasSzolg.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewMasSzolg, MasSzolgData.DataTable);
            }
        }
        /// <summary>
        /// Also enables or disables the provider picker, besides the date and note fields.
        /// </summary>
        private void setMasSzolgControlsEnable(bool enable = true)
        {
            InputDateMasSzolgKezdete.ReadOnly = TBLblMasSzolgReszlMegj.ReadOnly = !enable;
            MasSzolgPopupButtons.Enabled = enable;
        }
        /// <summary>
        /// Blanks every MasSzolg field, including the Rontott box, for a new entry.
        /// </summary>
        private void ClearMasSzolgControl()
        {
            MasSzolgPopupButtons.reset();
            TextBoxLabelMasSzolgCim.Text = "";
            TextBoxLabelMasSzolgTelefon.Text = "";
            TextBoxLabelMobil.Text = "";
            InputDateMasSzolgKezdete.Text = "";
            TBLblMasSzolgReszlMegj.Text = "";
            TextBoxLabelMasSzolgMail.Text = "";
            CBDBRontottMasSzolg.Checked = false;
        }
        /// <summary>
        /// Empty date and note become DBNull. Telefon combines both numbers: KontaktSzemelyTelSzam
        /// 123 with Mobil 456 gives "123 456", only Mobil gives "456", only the first gives "123".
        /// </summary>
        private void SaveMasSzolg(DataRow saveRow)
        {
            saveRow["JogiSzemelyID"] = MasSzolgPopupButtons.IDErtek.Text;
            saveRow["JogiSzemNev"] = MasSzolgPopupButtons.Text;
            saveRow["Cim"] = TextBoxLabelMasSzolgCim.Text;
            saveRow["KontaktSzemelyTelSzam"] = TextBoxLabelMasSzolgTelefon.Text;
            if (!string.IsNullOrEmpty(InputDateMasSzolgKezdete.Text))
            {
                saveRow["Datum"] = InputDateMasSzolgKezdete.Text;
            }
            else { saveRow["Datum"] = System.DBNull.Value; }
            if (!string.IsNullOrEmpty(TBLblMasSzolgReszlMegj.Text))
            {
                saveRow[TBLblMasSzolgReszlMegj.Field] = TBLblMasSzolgReszlMegj.Text;
            }
            else { saveRow[TBLblMasSzolgReszlMegj.Field] = System.DBNull.Value; }
            saveRow["Telefon"] = TextBoxLabelMasSzolgTelefon.Text;
            saveRow["Mobil"] = TextBoxLabelMobil.Text;
            saveRow["KontaktSzemelyEmail"] = TextBoxLabelMasSzolgMail.Text;
            saveRow["Rontott"] = CBDBRontottMasSzolg.Checked;

            if (!string.IsNullOrEmpty(TextBoxLabelMobil.Text))
            {
                if (!string.IsNullOrEmpty(TextBoxLabelMasSzolgTelefon.Text))
                {
                    saveRow["Telefon"] += " ";
                }
                saveRow["Telefon"] += TextBoxLabelMobil.Text;
            }
        }
        /// <summary>
        /// Reverse of SaveMasSzolg; a DBNull date or note shows as empty text and the date is
        /// redisplayed as yyyy.MM.dd.
        /// </summary>
        private void LoadMasSzolg(DataRow loadRow)
        {
            MasSzolgPopupButtons.IDErtek.Text = loadRow["JogiSzemelyID"].ToString();
            MasSzolgPopupButtons.Text = loadRow["JogiSzemNev"].ToString();
            TextBoxLabelMasSzolgCim.Text = loadRow["Cim"].ToString();
            TextBoxLabelMasSzolgTelefon.Text = loadRow["KontaktSzemelyTelSzam"].ToString();
            TextBoxLabelMasSzolgMail.Text = loadRow["KontaktSzemelyEmail"].ToString();
            TextBoxLabelMobil.Text = loadRow["Mobil"].ToString();

            if (loadRow["Datum"] != System.DBNull.Value)
            {
                InputDateMasSzolgKezdete.Text = DateTime.Parse(loadRow["Datum"].ToString()).ToString("yyyy.MM.dd");
            }
            else { InputDateMasSzolgKezdete.Text = ""; }

            if (loadRow[TBLblMasSzolgReszlMegj.Field] != System.DBNull.Value)
            {
                TBLblMasSzolgReszlMegj.Text = loadRow[TBLblMasSzolgReszlMegj.Field].ToString();
            }
            else { TBLblMasSzolgReszlMegj.Text = ""; }
            CBDBRontottMasSzolg.Checked = Convert.ToBoolean(loadRow["Rontott"]);

        }
        /// <summary>
        /// Builds the MasSzolg list for case id and binds its rows.
        /// </summary>
        private void LoadMasSzolg(int id)
        {
            MasSzolgData = new MasSzolgaltatonal(id, con);
            Fuggvenyek.ReloadGrid(GridViewMasSzolg, MasSzolgData.DataTable);
        }
        /// <summary>
        /// Cancel for the MasSzolg popup: clears the new-row flag, sets the pointer to -1 and
        /// closes it.
        /// </summary>
        private void GetCancelButton_Click(object sender, EventArgs e)
        {
            UjMasSzolg = false;
            MasSzolgMutato = -1;
            MasSzolgPopup.Hide();
        }
        /// <summary>
        /// Edit: the DataKey becomes the pointer, the row is loaded, the delete button and Rontott
        /// box are enabled and the popup opens.
        /// </summary>
        private void MasSzolgGridView_SelectedIndexChanged(object sender, EventArgs e)
        {

            MasSzolgMutato = Convert.ToInt32(GridViewMasSzolg.SelectedDataKey.Value.ToString());
            MasSzolgTempEditRow = Fuggvenyek.GetLoadRow(MasSzolgData.DataTable, null, MasSzolgMutato, false);
            LoadMasSzolg(MasSzolgTempEditRow);
            BPCMasSzolg.DeleteEnable = true;
            CBDBRontottMasSzolg.Visible = CBDBRontottMasSzolg.Enabled = true;
            setMasSzolgControlsEnable();
            MasSzolgPopup.Show();
        }
        /// <summary>
        /// New MasSzolg row keyed by the next free MasSzolgID; the Rontott box is hidden for new
        /// rows.
        /// </summary>
        private void BtnNewMasSzolg_Click(object sender, EventArgs e)
        {
            UjMasSzolg = true;
            MasSzolgTempEditRow = MasSzolgData.DataTable.NewRow();
            MasSzolgTempEditRow["MasSzolgID"] = new Fuggvenyek().Find_Next_Free_Index(MasSzolgData.DataTable, "MasSzolgID");
            ClearMasSzolgControl();
            MasSzolgMutato = 0;
            setMasSzolgControlsEnable();
            CBDBRontottMasSzolg.Visible = CBDBRontottMasSzolg.Enabled = false;
            MasSzolgPopup.Show();
        }
        /// <summary>
        /// Validated by MasSzolgValidGrup; saving follows the same edit-or-add pattern as the other
        /// lists, then rebinds and closes.
        /// </summary>
        private void BPCMasSzolgSaveButton_Click(object sender, EventArgs e)
        {
            this.EnPFErrorMsgController.Set_Show_Errors(MasSzolgReszletesPanel, true);
            this.Page.Validate("MasSzolgValidGrup");
            if (!Page.IsValid) return;
            if (!UjMasSzolg)
            {
                SaveMasSzolg(MasSzolgData.DataTable.Rows.Find(MasSzolgMutato));
                SaveMasSzolg(MasSzolgTempEditRow);
            }
            else
            {
                SaveMasSzolg(MasSzolgTempEditRow);
                MasSzolgData.DataTable.Rows.Add(MasSzolgTempEditRow);
            }
            Fuggvenyek.ReloadGrid(this.GridViewMasSzolg, MasSzolgData.DataTable);
            UjMasSzolg = false;
            MasSzolgMutato = -1;
            MasSzolgPopup.Hide();
        }
        /// <summary>
        /// Removes the edited MasSzolg row from the table; nothing to remove for a new row.
        /// </summary>
        private void BPCMasSzolgDeletButton_Click(object sender, EventArgs e)
        {
            if (!UjMasSzolg)
            {
                MasSzolgData.DataTable.Rows.Find(MasSzolgMutato).Delete();
                Fuggvenyek.ReloadGrid(GridViewMasSzolg, MasSzolgData.DataTable);
            }
            UjMasSzolg = false;
            MasSzolgMutato = -1;
            MasSzolgPopup.Hide();
        }
        #endregion
        #region adossagkezelesiReszletek
        /// <summary>
        /// Builds the [text, value] pairs for both DDDBBefizetes and DDDBHatralek from the Hatralek
        /// rows. With adossagkezeles true each entry is a Hatralek row (HitelezoNeve, HatralekID);
        /// otherwise there is one entry per AdossagTipus row, labelled HitelezoNeve plus
        /// AdossagTipusaNev and valued by AdTipDataID. load names an ID that must stay in the list
        /// even when its balance is 0.
        /// </summary>
        private void FillBefizetes(string esetID, bool lejart, bool adossagkezeles = false, string load = "")
        {
            List<string[]> Lista = new List<string[]>();
            // The lejart branch lists every expired row with no balance filter, and in type mode
            // reads each one's types from the database through LoadAdossagTipusok, which also
            // replaces adossagTipusData and rebinds the types grid.
            if (lejart)
            {
                foreach (DataRow item in hatralekData.DTlejartDataTable.Rows)
                {
                    if (adossagkezeles)
                    {
                        Lista.Add(new string[] { item["HitelezoNeve"].ToString(), item["HatralekID"].ToString() });
                    }
                    else
                    {
                        LoadAdossagTipusok((int)item["HatralekID"]);
                        foreach (DataRow item2 in adossagTipusData.DTdataTable.Rows)
                        {
                            Lista.Add(new string[] { item["HitelezoNeve"].ToString() + " " + item2["AdossagTipusaNev"].ToString(), item2["AdTipDataID"].ToString() });
                        }
                    }
                }
            }
            else
            {
                foreach (DataRow item in hatralekData.DTdataTable.Rows)
                {
                    // Example: a row with Hatralek 0 is skipped when load is "", but kept when
                    // load equals its HatralekID. In type mode, rows whose types are not in
                    // adossagTipusDatas contribute nothing.
                    if (Convert.ToDouble(item["Hatralek"].ToString()) > 0 || load == item["HatralekID"].ToString())
                    {
                        if (adossagkezeles)
                        {
                            Lista.Add(new string[] { item["HitelezoNeve"].ToString(), item["HatralekID"].ToString() });
                        }
                        else
                        {
                            if (adossagTipusDatas.ContainsKey(item["HatralekID"].ToString()))
                            {
                                adossagTipusData = adossagTipusDatas[item["HatralekID"].ToString()];
                                foreach (DataRow item2 in adossagTipusData.DTdataTable.Rows)
                                {
                                    if (Convert.ToDouble(item2["JelenlegiAdossag"].ToString()) > 0 || load == item2["AdTipDataID"].ToString())
                                    {
                                        Lista.Add(new string[] { item["HitelezoNeve"].ToString() + " " + item2["AdossagTipusaNev"].ToString(), item2["AdTipDataID"].ToString() });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Both dropdowns receive the same list, whichever mode built it.
            DDDBBefizetes.FillFromArray(Lista.ToArray(), true);
            DDDBHatralek.FillFromArray(Lista.ToArray(), true);
        }
        #region adósságtípusok
        /// <summary>
        /// Sums the remaining amount column, named by TBLblHatralekMerteke.Field, over the
        /// non-deleted Hatralek rows into LblTeljesAdossagNum. A non-zero total uses the custom
        /// format ".0 Ft" with one decimal, e.g. 12500 prints as 12500.0 Ft with the culture's
        /// decimal separator; zero is written as "0 Ft" because that format would render it as ".0
        /// Ft".
        /// </summary>
        public void TeljesAdossagSzamitasa()
        {
            double osszeg = 0;
            foreach (DataRow hitelezo in hatralekData.DTdataTable.Rows)
            {
                if (hitelezo.RowState != DataRowState.Deleted && hitelezo.RowState != DataRowState.Deleted)
                {
                    osszeg += Convert.ToDouble(hitelezo[TBLblHatralekMerteke.Field].ToString());
                }
            }
            if (osszeg != 0)
            {
                LblTeljesAdossagNum.Text = osszeg.ToString(".0 Ft");
            }
            else
            {
                LblTeljesAdossagNum.Text = "0 Ft";
            }
        }
        #region adósságtipus
        /// <summary>
        /// Active/Rontott switch for the AdossagTipus grid of the current set.
        /// </summary>
        private void CBRontottAdossagTipusok_CheckedChanged(object sender, EventArgs e)
        {
            if (CBRontottAdossagTipusok.Checked)
            {
                BtnNewAdossagTipusok.Enabled = GridViewAdossagTipusok.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewAdossagTipusok, adossagTipusData.DTrontottDataTable);
            }
            else
            {
                BtnNewAdossagTipusok.Enabled = GridViewAdossagTipusok.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewAdossagTipusok, adossagTipusData.DTdataTable);
            }
        }
        /// <summary>
        /// Makes the amount box and the type picker editable or read-only.
        /// </summary>
        private void setAdossagTipControlsEnable(bool enable = true)
        {
            TBLblAdossagMerteke.ReadOnly = !enable;
            AdossagTipusaPopupButtons.Enabled = enable;
        }
        /// <summary>
        /// A new type row starts with today's date as its recording date.
        /// </summary>
        private void ClearAdossagTipusControls()
        {
            AdossagTipusaPopupButtons.reset();
            TBLblAdossagMerteke.Text = "";
            TBLblRogzitesIdopontja.Text = DateTime.Now.ToString("yyyy.MM.dd");
        }
        /// <summary>
        /// JelenlegiAdossag is set to the full entered amount; it only drops by payments when
        /// ReszadossagSzamitas runs after a payment is saved or deleted.
        /// </summary>
        private void SaveAdossagTipus(DataRow saveRow)
        {
            saveRow[AdossagTipusaPopupButtons.Field] = AdossagTipusaPopupButtons.IDErtek.Text;
            saveRow[AdossagTipusaPopupButtons.ViewField] = AdossagTipusaPopupButtons.Text;
            saveRow[TBLblAdossagMerteke.Field] = TBLblAdossagMerteke.Text;
            saveRow[TBLblRogzitesIdopontja.Field] = TBLblRogzitesIdopontja.Text;
            saveRow["JelenlegiAdossag"] = TBLblAdossagMerteke.Text;
            saveRow[CBDBRontottAdossagTipusok.Field] = CBDBRontottAdossagTipusok.Checked;
        }
        /// <summary>
        /// The amount is shown with the N0 format, grouped with no decimals (1234567 as 1,234,567
        /// in an English culture); the date as yyyy.MM.dd.
        /// </summary>
        private void LoadAdossagTipusok(DataRow loadRow)
        {
            AdossagTipusaPopupButtons.IDErtek.Text = loadRow[AdossagTipusaPopupButtons.Field].ToString();
            AdossagTipusaPopupButtons.Text = loadRow[AdossagTipusaPopupButtons.ViewField].ToString();
            TBLblAdossagMerteke.Text = Convert.ToDouble(loadRow[TBLblAdossagMerteke.Field].ToString()).ToString("N0");
            TBLblRogzitesIdopontja.Text = DateTime.Parse(loadRow[TBLblRogzitesIdopontja.Field].ToString()).ToString("yyyy.MM.dd");
            CBDBRontottAdossagTipusok.Checked = Convert.ToBoolean(loadRow[CBDBRontottAdossagTipusok.Field]);
        }
        /// <summary>
        /// Reads the type set for a Hatralek ID from the database, makes it current, binds its
        /// active rows, and shows the Rontott filter only when Rontott rows exist. Called with 0
        /// for a new Hatralek row.
        /// </summary>
        private void LoadAdossagTipusok(int id)
        {
            adossagTipusData = new AdossagTipusData(id, con);
            Fuggvenyek.ReloadGrid(GridViewAdossagTipusok, adossagTipusData.DTdataTable);
            Rontott_CB_Enable(CBRontottAdossagTipusok, adossagTipusData.DTrontottDataTable);
        }
        /// <summary>
        /// Moves popup ownership between HatralekPopup and AdossagTipusPopup. Hiding parks
        /// hatralekMutato in adossagkezelesMutato2 and sets it to -1, so Page_Load does not reshow
        /// HatralekPopup while the type popup is open; showing copies it back. Trace:
        /// hatralekMutato 5, hide gives Mutato2 5 and hatralekMutato -1, show gives hatralekMutato
        /// 5 and HatralekPopup reopened.
        /// </summary>
        private void popupValtas(AjaxControlToolkit.ModalPopupExtender popup, bool show = true)
        {
            if (show)
            {
                hatralekMutato = adossagkezelesMutato2;
                popup.Show();
            }
            else
            {
                adossagkezelesMutato2 = hatralekMutato;
                hatralekMutato = -1;
                popup.Hide();
            }

        }
        /// <summary>
        /// Sums the amounts of non-deleted, non-Rontott type rows into TBLblHatralekMerteke, so the
        /// Hatralek popup shows the total of its types. Convert.ToInt32 rounds each amount to the
        /// nearest integer with ties to even: 1000.4 and 2000.6 give 1000 + 2001 = 3001.
        /// </summary>
        private void tipusOsszegSzamitas()
        {
            long osszeg = 0;
            foreach (DataRow item in adossagTipusData.DTdataTable.Rows)
            {
                if ((item.RowState != DataRowState.Deleted) && (bool)item["Rontott"] == false)
                {
                    double itemertek = Convert.ToDouble(item[TBLblAdossagMerteke.Field].ToString());
                    osszeg += Convert.ToInt32(itemertek);
                }
            }

            TBLblHatralekMerteke.Text = osszeg.ToString();

        }
        /// <summary>
        /// Deletes the current type row, rebinds, recomputes the Hatralek total and returns to
        /// HatralekPopup through the Cancel handler.
        /// </summary>
        private void AdossagTipusokBPCDeletButton_Click(object sender, EventArgs e)
        {
            adossagTipusData.DTdataTable.Rows.Find(adossagTipusMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewAdossagTipusok, adossagTipusData.DTdataTable);
            tipusOsszegSzamitas();
            AdossagTipusokBPCCancelButton_Click(null, null);
        }
        /// <summary>
        /// Validated by AdossagTipusValiGroup; saves like the other lists, recomputes the Hatralek
        /// total and returns to HatralekPopup. Changes go into adossagTipusData; for a Hatralek row
        /// not yet in adossagTipusDatas that set is registered when the Hatralek row is saved.
        /// </summary>
        private void AdossagTipusokBPCSaveButton_Click(object sender, EventArgs e)
        {
            this.EnPFErrorMsgController.Set_Show_Errors(AdossagTipusokReszletesPanel, true);
            this.Page.Validate("AdossagTipusValiGroup");
            if (!Page.IsValid) return;
            if (!ujAdossagTipus)
            {
                SaveAdossagTipus(adossagTipusData.DTdataTable.Rows.Find(adossagTipusMutato));
                SaveAdossagTipus(adossagTipusDataRow);

            }
            else
            {
                SaveAdossagTipus(adossagTipusDataRow);
                adossagTipusData.DTdataTable.Rows.Add(adossagTipusDataRow);
            }
            Fuggvenyek.ReloadGrid(GridViewAdossagTipusok, adossagTipusData.DTdataTable);
            tipusOsszegSzamitas();
            AdossagTipusokBPCCancelButton_Click(null, null);
        }
        /// <summary>
        /// Closes the type popup and hands control back to HatralekPopup via popupValtas.
        /// </summary>
        private void AdossagTipusokBPCCancelButton_Click(object sender, EventArgs e)
        {
            ujAdossagTipus = false;
            adossagTipusMutato = -1;
            this.AdossagTipusPopup.Hide();
            popupValtas(this.HatralekPopup, true);
        }
        /// <summary>
        /// Editing a type row opens its popup over the Hatralek one and parks the Hatralek pointer
        /// through popupValtas.
        /// </summary>
        private void GridViewAdossagTipusok_SelectedIndexChanged(object sender, EventArgs e)
        {
            adossagTipusMutato = Convert.ToInt32(GridViewAdossagTipusok.SelectedDataKey.Value.ToString());
            adossagTipusDataRow = Fuggvenyek.GetLoadRow(adossagTipusData.DTdataTable, null, adossagTipusMutato, false);
            LoadAdossagTipusok(adossagTipusDataRow);
            setAdossagTipControlsEnable();
            CBDBRontottAdossagTipusok.Visible = true;
            AdossagTipusPopup.Show();
            popupValtas(this.HatralekPopup, false);
        }
        /// <summary>
        /// AdTipDataID and TempID both get the next free index; after the type rows are saved,
        /// SaveButton_Click matches the payments' AdosTipusID against tempID to rewrite them to the
        /// AdTipDataID then in the row.
        /// </summary>
        private void BtnNewAdossagTipusok_Click(object sender, EventArgs e)
        {
            ujAdossagTipus = true;
            adossagTipusDataRow = adossagTipusData.DTdataTable.NewRow();
            adossagTipusDataRow["AdTipDataID"] = adossagTipusDataRow["TempID"] = new Fuggvenyek().Find_Next_Free_Index(adossagTipusData.DTdataTable, "AdTipDataID");
            ClearAdossagTipusControls();
            adossagTipusMutato = 0;
            setAdossagTipControlsEnable();
            AdossagTipusPopup.Show();
            CBDBRontottAdossagTipusok.Visible = false;
            popupValtas(this.HatralekPopup, false);
            LblAdossagTipusError.Visible = false;
        }
        #endregion
        #region hatralek
        /// <summary>
        /// Active/Rontott switch for the Hatralek grid.
        /// </summary>
        private void CBRontottHatralekok_CheckedChanged(object sender, EventArgs e)
        {
            if (CBRontottHatralekok.Checked)
            {
                BtnNewHatralek.Enabled = GridViewHatralekok.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTrontottDataTable);
            }
            else
            {
                BtnNewHatralek.Enabled = GridViewHatralekok.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTdataTable);
            }
        }
        /// <summary>
        /// The From date follows enable directly. The other fields become read-only only when
        /// enable is false, the lejart view is on and the field is not empty: with enable false and
        /// lejart on, an empty SzerzodesSzam stays editable and "X" is locked; with lejart off
        /// everything stays editable. The Ig-date test sets ReadOnly on the whole range control.
        /// </summary>
        private void setHatralekControlsEnable(bool enable = true)
        {
            InputDateHatralekRange.GetTolBox.ReadOnly = !enable;
            InputDateHatralekRange.ReadOnly = !(String.IsNullOrEmpty(InputDateHatralekRange.GetIgBox.Text) | enable) && HatralekShowlejart.Checked;
            TBLblTorlesztesek.ReadOnly = !(String.IsNullOrEmpty(TBLblTorlesztesek.Text) | enable) && HatralekShowlejart.Checked;
            TBLblSzerzodesSzam.ReadOnly = !(String.IsNullOrEmpty(TBLblSzerzodesSzam.Text) | enable) && HatralekShowlejart.Checked;

            HitelezoPopupButtons.Enabled = enable;
        }
        /// <summary>
        /// Blanks the Hatralek popup and loads an empty type set through LoadAdossagTipusok(0),
        /// which becomes the set for the new row.
        /// </summary>
        private void CleareHatralekControlls()
        {
            HitelezoPopupButtons.reset();
            TBLblHatralekMerteke.Text = "";
            InputDateHatralekRange.GetTolBox.Text = "";
            InputDateHatralekRange.GetIgBox.Text = "";
            TBLblTorlesztesek.Text = "";
            TBLblTorlHaviOsszeg.Text = "";
            TBLblSzerzodesSzam.Text = "";
            LoadAdossagTipusok(0);
        }
        /// <summary>
        /// An empty Ig date, Torlesztesek, TorlHaviOsszeg or SzerzodesSzam is stored as DBNull; the
        /// From date and amount are stored as typed.
        /// </summary>
        private void SaveHatralek(DataRow saveRow)
        {
            saveRow[HitelezoPopupButtons.Field] = HitelezoPopupButtons.IDErtek.Text;
            saveRow[HitelezoPopupButtons.ViewField] = HitelezoPopupButtons.Text;
            saveRow[TBLblHatralekMerteke.Field] = TBLblHatralekMerteke.Text;
            saveRow[InputDateHatralekRange.TolField] = InputDateHatralekRange.GetTolBox.Text;
            if (InputDateHatralekRange.GetIgBox.Text != "") { saveRow[InputDateHatralekRange.IgField] = InputDateHatralekRange.GetIgBox.Text; }
            else { saveRow[InputDateHatralekRange.IgField] = System.DBNull.Value; }
            if (TBLblTorlesztesek.Text != "") { saveRow[TBLblTorlesztesek.Field] = TBLblTorlesztesek.Text; }
            else { saveRow[TBLblTorlesztesek.Field] = System.DBNull.Value; }
            if (TBLblTorlHaviOsszeg.Text != "") { saveRow[TBLblTorlHaviOsszeg.Field] = TBLblTorlHaviOsszeg.Text; }
            else { saveRow[TBLblTorlHaviOsszeg.Field] = System.DBNull.Value; }
            if (TBLblSzerzodesSzam.Text != "") { saveRow[TBLblSzerzodesSzam.Field] = TBLblSzerzodesSzam.Text; }
            else { saveRow[TBLblSzerzodesSzam.Field] = System.DBNull.Value; }
            saveRow[CBDBRontottHatralekok.Field] = CBDBRontottHatralekok.Checked;

        }
        private void LoadHatralek(DataRow loadRow)
        {

            HitelezoPopupButtons.IDErtek.Text = loadRow[HitelezoPopupButtons.Field].ToString();
            HitelezoPopupButtons.Text = loadRow[HitelezoPopupButtons.ViewField].ToString();
            TBLblHatralekMerteke.Text = Convert.ToDouble(loadRow[TBLblHatralekMerteke.Field].ToString()).ToString("0.");
            InputDateHatralekRange.GetTolBox.Text = DateTime.Parse(loadRow[InputDateHatralekRange.TolField].ToString()).ToString("yyyy.MM.dd");
            if (loadRow[InputDateHatralekRange.IgField] != System.DBNull.Value) { InputDateHatralekRange.GetIgBox.Text = DateTime.Parse(loadRow[InputDateHatralekRange.IgField].ToString()).ToString("yyyy.MM.dd"); }
            else { InputDateHatralekRange.GetIgBox.Text = ""; }
            TBLblTorlesztesek.Text = loadRow[TBLblTorlesztesek.Field].ToString();
            try { TBLblTorlHaviOsszeg.Text = Convert.ToDouble(loadRow[TBLblTorlHaviOsszeg.Field].ToString()).ToString("0."); }
            catch (Exception) { TBLblTorlHaviOsszeg.Text = ""; }
            TBLblSzerzodesSzam.Text = loadRow[TBLblSzerzodesSzam.Field].ToString();
            CBDBRontottHatralekok.Checked = Convert.ToBoolean(loadRow[CBDBRontottHatralekok.Field]);
        }
        /// <summary>
        /// Reads the Hatralek rows for case id and binds the active ones.
        /// </summary>
        private void LoadHatralek(int id)
        {
            hatralekData = new HatralekData(id, con);
            Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTdataTable);

        }
        /// <summary>
        /// Deletes the current Hatralek row, rebinds the grid and closes the popup through the
        /// Cancel handler.
        /// </summary>
        private void HatralekBPCDeletButton_Click(object sender, EventArgs e)
        {
            hatralekData.DTdataTable.Rows.Find(hatralekMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTdataTable);
            HatralekBPCCancelButton_Click(null, null);
        }
        /// <summary>
        /// Recomputes TBLblTorlHaviOsszeg when Torlesztesek changes. uint divided by int is
        /// evaluated in long and truncates: 100000 over 12 gives 8333. A non-integer or negative
        /// amount, a non-numeric count or a count of 0 or less blanks the result.
        /// </summary>
        private void TBLblTorlesztesek_TextChanged(object sender, EventArgs e)
        {
            uint hatralekOsszeg;
            int torlesztesekSzama;
            if (uint.TryParse(TBLblHatralekMerteke.Text, out hatralekOsszeg) && int.TryParse(TBLblTorlesztesek.Text, out torlesztesekSzama) && torlesztesekSzama > 0)
            {
                TBLblTorlHaviOsszeg.Text = (hatralekOsszeg / torlesztesekSzama).ToString();
            }
            else
            {
                TBLblTorlHaviOsszeg.Text = "";
            }
        }
        /// <summary>
        /// Switches the Hatralek, Adossagkezeles and Befizetes grids together between active and
        /// lejart tables, and disables the four New buttons while lejart rows are shown.
        /// </summary>
        private void HatralekShowlejart_CheckedChanged(object sender, EventArgs e)
        {
            if (HatralekShowlejart.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTlejartDataTable);
                Fuggvenyek.ReloadGrid(GridViewAdossagkezeles, adossagkezelesData.DTlejartDataTable);
                Fuggvenyek.ReloadGrid(GridViewBefizetes, AdosKezBefizData.DTlejartDataTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTdataTable);
                Fuggvenyek.ReloadGrid(GridViewAdossagkezeles, adossagkezelesData.DTdataTable);
                Fuggvenyek.ReloadGrid(GridViewBefizetes, AdosKezBefizData.DTdataTable);
            }
            BtnNewHatralek.Enabled = BtnNewAdossagKezeles.Enabled = BtnNewBefizetes.Enabled = BtnNewAdossagTipusok.Enabled = !HatralekShowlejart.Checked;
        }
        /// <summary>
        /// After validation, an edited row is written to the table row and the held row, and its
        /// type set replaces the dictionary entry: Remove comes before Add because Add throws on an
        /// existing key, while Remove of a missing key just returns false. A new row is added and
        /// its negative temporary HatralekID becomes the key. Then the popup closes and the case
        /// total is recomputed.
        /// </summary>
        private void HatralekBPCSaveButton_Click(object sender, EventArgs e)
        {
            this.EnPFErrorMsgController.Set_Show_Errors(HatralekReszletesPanel, true);
            this.Page.Validate("HartalekValGroup");
            if (!Page.IsValid) return;
            if (!ujHatralek)
            {
                SaveHatralek(hatralekData.DTdataTable.Rows.Find(hatralekMutato));
                SaveHatralek(hatralekDataRow);
                adossagTipusDatas.Remove(hatralekMutato.ToString());
                adossagTipusDatas.Add(hatralekMutato.ToString(), adossagTipusData);
            }
            else
            {
                SaveHatralek(hatralekDataRow);
                hatralekData.DTdataTable.Rows.Add(hatralekDataRow);
                hatralekMutato = Convert.ToInt32(hatralekDataRow["HatralekID"].ToString());
                adossagTipusDatas.Add(hatralekMutato.ToString(), adossagTipusData);
            }
            Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTdataTable);
            HatralekBPCCancelButton_Click(null, null);
            TeljesAdossagSzamitasa();
        }
        /// <summary>
        /// Closes the Hatralek popup and resets its pointer and new-row flag.
        /// </summary>
        private void HatralekBPCCancelButton_Click(object sender, EventArgs e)
        {
            ujHatralek = false;
            hatralekMutato = -1;
            HatralekPopup.Hide();
        }
        /// <summary>
        /// Loads the row from the active or lejart table depending on the view. Its types come from
        /// the cache when present, otherwise from the database; in both cases the types grid is
        /// reset to active rows by clearing its Rontott filter.
        /// </summary>
        private void GridViewHatralekok_SelectedIndexChanged(object sender, EventArgs e)
        {
            hatralekMutato = Convert.ToInt32(GridViewHatralekok.SelectedDataKey.Value.ToString());
            if (!HatralekShowlejart.Checked)
            { hatralekDataRow = Fuggvenyek.GetLoadRow(hatralekData.DTdataTable, null, hatralekMutato, false); }
            else
            {
                hatralekDataRow = hatralekData.DTlejartDataTable.Rows.Find(hatralekMutato);
            }

            LoadHatralek(hatralekDataRow);
            if (adossagTipusDatas.ContainsKey(hatralekMutato.ToString()))
            {
                adossagTipusData = adossagTipusDatas[hatralekMutato.ToString()];
                Fuggvenyek.ReloadGrid(GridViewAdossagTipusok, adossagTipusData.DTdataTable);
            }
            else
            {
                LoadAdossagTipusok(hatralekMutato);
            }
            CBDBRontottHatralekok.Visible = true;
            setHatralekControlsEnable();
            CBRontottAdossagTipusok.Checked = false;
            CBRontottAdossagTipusok_CheckedChanged(null, null);
            HatralekPopup.Show();
        }
        /// <summary>
        /// A new row gets a negative temporary key: index drops once per row in DTdataTable and
        /// once more, so with 3 rows it is -4. The same value goes into tempID for remapping after
        /// the database save. The popup is then cleared, the types filter is unticked and hidden,
        /// and both grids are rebound for their current filter state.
        /// </summary>
        private void BtnNewHatralek_Click(object sender, EventArgs e)
        {
            ujHatralek = true;
            int index = 0;
            foreach (DataRow item in hatralekData.DTdataTable.Rows) { index--; }
            index--;
            hatralekDataRow = hatralekData.DTdataTable.NewRow();
            hatralekDataRow["HatralekID"] = index;
            hatralekDataRow["tempID"] = index;
            CleareHatralekControlls();
            hatralekMutato = 0;
            setHatralekControlsEnable();
            CBDBRontottHatralekok.Visible = false;
            CBRontottAdossagTipusok.Checked = CBRontottAdossagTipusok.Visible = false;
            CBRontottAdossagTipusok_CheckedChanged(null, null);
            CBRontottHatralekok_CheckedChanged(null, null);
            HatralekPopup.Show();
        }
        #endregion
        /// <summary>
        /// Active/Rontott switch for the Adossagkezeles grid.
        /// </summary>
        private void CBRontottAdossagkezeles_CheckedChanged(object sender, EventArgs e)
        {
            if (CBRontottAdossagkezeles.Checked)
            {
                BtnNewAdossagKezeles.Enabled = GridViewAdossagkezeles.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewAdossagkezeles, adossagkezelesData.DTrontottDataTable);
            }
            else
            {
                BtnNewAdossagKezeles.Enabled = GridViewAdossagkezeles.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewAdossagkezeles, adossagkezelesData.DTdataTable);
            }
        }
        /// <summary>
        /// Prepares the Adossagkezeles popup for a new entry: DDDBHatralek is filled with Hatralek
        /// rows, dates and texts are blanked, ChkBxDBSzolgLezarva is cleared and made read-only,
        /// the reason panel is hidden through its CheckedChanged handler, and
        /// AdossagkezelesEnabled(false) applies the lock rules.
        /// </summary>
        private void CleareAdossagketelesKontrolls()
        {
            FillBefizetes(EsetnaploPluszFeladatokIFC.myAdatok.EditID.ToString(), HatralekShowlejart.Checked, true, "");
            InputDateTanacsadasRange.GetTolBox.Text = "";
            InputDateTanacsadasRange.GetIgBox.Text = "";
            ChkBxDBSzolgLezarva.Checked = false;

            ChkBxDBSzolgLezarva.ReadOnly = true;
            ChkBxDBIdoElottiMegszuntetes.Checked = false;
            ChkBxDBIdoElottiMegszuntetes_CheckedChanged(null, null);
            InputDateIdoElottiMegszuntetes.Text = "";
            IdoElottiMegszuntetesOkaPopupButtons.reset();
            TBLblTanacsadoMegit.Text = "";
            TBLblAdosSzerint.Text = "";
            TBLblTanacsadas.Text = "";
            TBLblVagyontargyak.Text = "";
            TBLblEgyeb.Text = "";
            AdossagkezelesEnabled(false);
        }
        /// <summary>
        /// Besides copying the fields, AdossagOsszege is the sum of Merteke over the non-deleted
        /// type rows of the Hatralek row picked in DDDBHatralek, taken from adossagTipusDatas; if
        /// no set is cached it is 0. This also makes the picked set the current adossagTipusData.
        /// </summary>
        private void SaveAdossagkezeles(DataRow saveRow)
        {
            saveRow[InputDateTanacsadasRange.TolField] = InputDateTanacsadasRange.GetTolBox.Text;
            if (!String.IsNullOrEmpty(InputDateTanacsadasRange.GetIgBox.Text))
            { saveRow[InputDateTanacsadasRange.IgField] = InputDateTanacsadasRange.GetIgBox.Text; }
            else { saveRow[InputDateTanacsadasRange.IgField] = System.DBNull.Value; }
            saveRow[ChkBxDBSzolgLezarva.Field] = ChkBxDBSzolgLezarva.Checked;
            saveRow[ChkBxDBIdoElottiMegszuntetes.Field] = ChkBxDBIdoElottiMegszuntetes.Checked;
            if (!String.IsNullOrEmpty(InputDateIdoElottiMegszuntetes.Text))
            { saveRow[InputDateIdoElottiMegszuntetes.Field] = InputDateIdoElottiMegszuntetes.Text; }
            else { saveRow[InputDateIdoElottiMegszuntetes.Field] = System.DBNull.Value; }
            saveRow[IdoElottiMegszuntetesOkaPopupButtons.Field] = IdoElottiMegszuntetesOkaPopupButtons.IDErtek.Text;
            saveRow[IdoElottiMegszuntetesOkaPopupButtons.ViewField] = IdoElottiMegszuntetesOkaPopupButtons.Text;
            saveRow[TBLblTanacsadoMegit.Field] = TBLblTanacsadoMegit.Text;
            saveRow[TBLblAdosSzerint.Field] = TBLblAdosSzerint.Text;
            saveRow[TBLblTanacsadas.Field] = TBLblTanacsadas.Text;
            saveRow[TBLblVagyontargyak.Field] = TBLblVagyontargyak.Text;
            saveRow[TBLblEgyeb.Field] = TBLblEgyeb.Text;
            saveRow[DDDBHatralek.Field] = DDDBHatralek.SelectedValue;
            saveRow["HitelezoNeve"] = DDDBHatralek.SelectedText;
            int osszeg = 0;
            if (adossagTipusDatas.ContainsKey(DDDBHatralek.SelectedValue))
            {
                adossagTipusData = adossagTipusDatas[DDDBHatralek.SelectedValue];
                foreach (var item in adossagTipusData.DTdataTable.Rows)
                {
                    if (((DataRow)item).RowState != DataRowState.Deleted)
                        osszeg += Convert.ToInt32(((DataRow)item)["Merteke"]);
                }
            }
            saveRow["AdossagOsszege"] = osszeg;

            saveRow[CBDBRontottAdossagkezeles.Field] = CBDBRontottAdossagkezeles.Checked;

        }
        /// <summary>
        /// Refills DDDBHatralek while keeping this row's own Hatralek selectable, shows the fields,
        /// then applies the locks: rows not added in this session (RowState other than Added) pass
        /// loaded=true, which makes DDDBHatralek and three text fields read-only.
        /// </summary>
        private void LoadAdossagkesel(DataRow loadRow)
        {
            FillBefizetes(EsetnaploPluszFeladatokIFC.myAdatok.EditID.ToString(), HatralekShowlejart.Checked, true, loadRow[DDDBHatralek.Field].ToString());

            InputDateTanacsadasRange.GetTolBox.Text = DateTime.Parse(loadRow[InputDateTanacsadasRange.TolField].ToString()).ToString("yyyy.MM.dd");
            if (loadRow[InputDateTanacsadasRange.IgField] != System.DBNull.Value)
            { InputDateTanacsadasRange.GetIgBox.Text = DateTime.Parse(loadRow[InputDateTanacsadasRange.IgField].ToString()).ToString("yyyy.MM.dd"); }
            else { InputDateTanacsadasRange.GetIgBox.Text = ""; }
            ChkBxDBSzolgLezarva.Checked = (bool)loadRow[ChkBxDBSzolgLezarva.Field];
            ChkBxDBIdoElottiMegszuntetes.Checked = (bool)loadRow[ChkBxDBIdoElottiMegszuntetes.Field];
            if (loadRow[InputDateIdoElottiMegszuntetes.Field] != System.DBNull.Value)
            { InputDateIdoElottiMegszuntetes.Text = DateTime.Parse(loadRow[InputDateIdoElottiMegszuntetes.Field].ToString()).ToString("yyyy.MM.dd"); }
            else { InputDateIdoElottiMegszuntetes.Text = ""; }
            IdoElottiMegszuntetesOkaPopupButtons.IDErtek.Text = loadRow[IdoElottiMegszuntetesOkaPopupButtons.Field].ToString();
            IdoElottiMegszuntetesOkaPopupButtons.Text = loadRow[IdoElottiMegszuntetesOkaPopupButtons.ViewField].ToString();
            TBLblTanacsadoMegit.Text = loadRow[TBLblTanacsadoMegit.Field].ToString();
            TBLblAdosSzerint.Text = loadRow[TBLblAdosSzerint.Field].ToString();
            TBLblTanacsadas.Text = loadRow[TBLblTanacsadas.Field].ToString();
            TBLblVagyontargyak.Text = loadRow[TBLblVagyontargyak.Field].ToString();
            TBLblEgyeb.Text = loadRow[TBLblEgyeb.Field].ToString();
            DDDBHatralek.SelectedValue = loadRow[DDDBHatralek.Field].ToString();
            CBDBRontottAdossagkezeles.Checked = Convert.ToBoolean(loadRow[CBDBRontottAdossagkezeles.Field]);

            AdossagkezelesEnabled(!(loadRow.RowState == DataRowState.Added));
        }
        /// <summary>
        /// Reads the Adossagkezeles rows for case id and binds the active ones.
        /// </summary>
        private void LoadAdossagkesel(int id)
        {
            adossagkezelesData = new Adossagkezeles(id, con);
            Fuggvenyek.ReloadGrid(GridViewAdossagkezeles, adossagkezelesData.DTdataTable);


        }
        /// <summary>
        /// When ChkBxDBSzolgLezarva or ChkBxDBIdoElottiMegszuntetes is ticked, or the lejart view
        /// is on, the reason picker is disabled and the dates, two text fields and
        /// ChkBxDBIdoElottiMegszuntetes become read-only. DDDBHatralek and the other three text
        /// fields are read-only in that case and also when loaded is true.
        /// </summary>
        private void AdossagkezelesEnabled(bool loaded = false)
        {
            var enable = ChkBxDBSzolgLezarva.Checked || ChkBxDBIdoElottiMegszuntetes.Checked
                || HatralekShowlejart.Checked;
            IdoElottiMegszuntetesOkaPopupButtons.Enabled = !enable;
            InputDateTanacsadasRange.ReadOnly = TBLblVagyontargyak.ReadOnly = TBLblEgyeb.ReadOnly =
                InputDateIdoElottiMegszuntetes.ReadOnly = ChkBxDBIdoElottiMegszuntetes.ReadOnly = enable;
            DDDBHatralek.ReadOnly = TBLblTanacsadas.ReadOnly = TBLblAdosSzerint.ReadOnly =
                TBLblTanacsadoMegit.ReadOnly = enable || loaded;
        }
        /// <summary>
        /// Deletes the current Adossagkezeles row, rebinds, recomputes the case total and closes
        /// through Cancel.
        /// </summary>
        private void BPCAdossagkezelesDeletButton_Click(object sender, EventArgs e)
        {
            adossagkezelesData.DTdataTable.Rows.Find(adossagkezelesMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewAdossagkezeles, adossagkezelesData.DTdataTable);
            TeljesAdossagSzamitasa();
            BPCAdossagkezelesCancelButton_Click(null, null);
        }
        /// <summary>
        /// ChkBxDBSzolgLezarva becomes changeable only when the Hatralek row picked in DDDBHatralek
        /// has a remaining amount that prints as "0", and then only while unticked, so once ticked
        /// it stays read-only. Rows are scanned in order: each non-matching row sets read-only and
        /// the loop stops at the first match. With no Hatralek rows the setting is left as it was.
        /// </summary>
        private void DDDBHatralek_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (DataRow hatralek in hatralekData.DTdataTable.Rows)
            {
                if (hatralek["HatralekID"].ToString() == DDDBHatralek.SelectedValue && hatralek[TBLblHatralekMerteke.Field].ToString() == "0")
                {
                    ChkBxDBSzolgLezarva.ReadOnly = ChkBxDBSzolgLezarva.Checked;
                    break;
                }
                else { ChkBxDBSzolgLezarva.ReadOnly = true; }
            }
        }
        /// <summary>
        /// Loads the row from the active or lejart table, shows the popup, then applies the
        /// reason-panel visibility and the ChkBxDBSzolgLezarva rule for its Hatralek row.
        /// </summary>
        private void GridViewAdossagkezeles_SelectedIndexChanged(object sender, EventArgs e)
        {
            adossagkezelesMutato = Convert.ToInt32(GridViewAdossagkezeles.SelectedDataKey.Value.ToString());
            ujAdossagkezeles = false;
            if (!HatralekShowlejart.Checked)
            { adossagkezelesDataRow = Fuggvenyek.GetLoadRow(adossagkezelesData.DTdataTable, null, adossagkezelesMutato, false); }
            else
            {
                adossagkezelesDataRow = adossagkezelesData.DTlejartDataTable.Rows.Find(adossagkezelesMutato);
            }

            LoadAdossagkesel(adossagkezelesDataRow);
            AdossagPopup.Show();
            LblAdossagTipusError.Visible = false;
            ChkBxDBIdoElottiMegszuntetes_CheckedChanged(null, null);
            DDDBHatralek_SelectedIndexChanged(null, null);
            CBDBRontottAdossagkezeles.Visible = true;
        }
        /// <summary>
        /// New Adossagkezeles row keyed by the next free AdossagID; the controls are reset and the
        /// Rontott box is hidden.
        /// </summary>
        private void BtnNewAdossagKezeles_Click(object sender, EventArgs e)
        {
            ujAdossagkezeles = true;
            adossagkezelesDataRow = adossagkezelesData.DTdataTable.NewRow();
            adossagkezelesDataRow["AdossagID"] = new Fuggvenyek().Find_Next_Free_Index(adossagkezelesData.DTdataTable, "AdossagID");
            CleareAdossagketelesKontrolls();
            adossagkezelesMutato = 0;
            CBDBRontottAdossagkezeles.Visible = false;
            AdossagPopup.Show();
            LblAdossagTipusError.Visible = false;
        }
        /// <summary>
        /// Validated by AdossagkezelesValGroup; an edited row is written to the held row and to the
        /// table row found by key, and a new row is added. Then the grid and case total are
        /// refreshed and the popup closes through Cancel.
        /// </summary>
        private void BPCAdossagkezelesSaveButton_Click(object sender, EventArgs e)
        {
            this.EnPFErrorMsgController.Set_Show_Errors(AdossagkezelesReszletesPanel, true);
            this.Page.Validate("AdossagkezelesValGroup");
            if (!Page.IsValid) return;
            if (!ujAdossagkezeles)
            {
                SaveAdossagkezeles(adossagkezelesDataRow);
                SaveAdossagkezeles(adossagkezelesData.DTdataTable.Rows.Find(adossagkezelesMutato));
            }
            else
            {
                SaveAdossagkezeles(adossagkezelesDataRow);
                adossagkezelesData.DTdataTable.Rows.Add(adossagkezelesDataRow);
            }
            Fuggvenyek.ReloadGrid(GridViewAdossagkezeles, adossagkezelesData.DTdataTable);
            TeljesAdossagSzamitasa();
            this.BPCAdossagkezelesCancelButton_Click(null, null);
        }
        private void BPCAdossagkezelesCancelButton_Click(object sender, EventArgs e)
        {
            ujAdossagkezeles = false;
            adossagkezelesMutato = -1;
            AdossagPopup.Hide();
            LblAdossagTipusError.Visible = false;
        }
        /// <summary>
        /// The reason panel is visible only while ChkBxDBIdoElottiMegszuntetes is ticked.
        /// </summary>
        private void ChkBxDBIdoElottiMegszuntetes_CheckedChanged(object sender, EventArgs e)
        {
            PnlIdoElottiMegszuntetes.Visible = ChkBxDBIdoElottiMegszuntetes.Checked;
        }
        #endregion
        #region BefizetesReszletek
        /// <summary>
        /// Active/Rontott switch for the Befizetes grid.
        /// </summary>
        private void CBRontottBefizetes_CheckedChanged(object sender, EventArgs e)
        {
            if (CBRontottBefizetes.Checked)
            {
                BtnNewBefizetes.Enabled = GridViewBefizetes.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewBefizetes, AdosKezBefizData.DTrontottDataTable);
            }
            else
            {
                BtnNewBefizetes.Enabled = GridViewBefizetes.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewBefizetes, AdosKezBefizData.DTdataTable);
            }
        }
        /// <summary>
        /// Amount, target dropdown and date are editable when enable is true.
        /// </summary>
        private void setAdossagControlsEnable(bool enable = true)
        {

            TBLblBefizErtek.ReadOnly = DDDBBefizetes.ReadOnly = InputDateBefizNap.ReadOnly = !enable;
        }
        /// <summary>
        /// Fills DDDBBefizetes with AdossagTipus entries (in the active view only those with a
        /// positive JelenlegiAdossag), selects the first item and blanks the rest.
        /// </summary>
        private void ClearBefizetesControls()
        {
            BefizError.Visible = false;
            FillBefizetes(EsetnaploPluszFeladatokIFC.myAdatok.EditID.ToString(), HatralekShowlejart.Checked, false, "");
            DDDBBefizetes.SelectedIndex = 0;
            InputDateBefizNap.Text = "";
            TBLblBefizErtek.Text = "";
            CBDBRontottBefizetes.Checked = false;
            setAdossagControlsEnable();
        }
        /// <summary>
        /// Reads the Befizetes rows for case id and binds the active ones.
        /// </summary>
        private void LoadBefizetes(int id)
        {
            AdosKezBefizData = new AdosKezBefizetesek(id, con);
            Fuggvenyek.ReloadGrid(GridViewBefizetes, AdosKezBefizData.DTdataTable);
        }
        /// <summary>
        /// The dropdown keeps this row's own type selectable even when its balance is 0. Only rows
        /// added in this session stay editable; rows that came from the database are shown
        /// read-only.
        /// </summary>
        private void LoadBefizetes(DataRow loadRow)
        {
            FillBefizetes(EsetnaploPluszFeladatokIFC.myAdatok.EditID.ToString(), HatralekShowlejart.Checked, false, loadRow[DDDBBefizetes.Field].ToString());
            DDDBBefizetes.SelectedValue = loadRow[DDDBBefizetes.Field].ToString();
            InputDateBefizNap.Text = DateTime.Parse(loadRow[InputDateBefizNap.Field].ToString()).ToString("yyyy.MM.dd");
            TBLblBefizErtek.Text = Convert.ToDouble(loadRow[TBLblBefizErtek.Field].ToString()).ToString("0");
            CBDBRontottBefizetes.Checked = Convert.ToBoolean(loadRow[CBDBRontottBefizetes.Field]);
            setAdossagControlsEnable((loadRow.RowState == DataRowState.Added));
        }
        /// <summary>
        /// AdosTipusaNev stores the dropdown text, HitelezoNeve plus AdossagTipusaNev as built by
        /// FillBefizetes.
        /// </summary>
        private void SaveBefizetes(DataRow saveRow)
        {
            BefizError.Visible = false;
            saveRow[DDDBBefizetes.Field] = DDDBBefizetes.SelectedValue;
            saveRow[InputDateBefizNap.Field] = InputDateBefizNap.Text;
            saveRow[TBLblBefizErtek.Field] = TBLblBefizErtek.Text;
            saveRow["AdosTipusaNev"] = DDDBBefizetes.SelectedText;
            saveRow[CBDBRontottBefizetes.Field] = CBDBRontottBefizetes.Checked;
        }
        /// <summary>
        /// Deletes the current payment, then recomputes the per-type balances and the case total
        /// before closing.
        /// </summary>
        private void AdosKezBefizBPCDeletButton_Click(object sender, EventArgs e)
        {
            AdosKezBefizData.DTdataTable.Rows.Find(AdosKezBefizMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewBefizetes, AdosKezBefizData.DTdataTable);
            ReszadossagSzamitas();
            TeljesAdossagSzamitasa();
            AdosKezBefizBPCCancelButton_Click(null, null);
        }
        private void AdosKezBefizBPCSaveButton_Click(object sender, EventArgs e)
        {
            this.EnPFErrorMsgController.Set_Show_Errors(GridViewBefizetes, true);
            this.Page.Validate("BefizValGroup");
            if (!Page.IsValid) return;
            // Cap check over every cached type set of the active Hatralek rows. For an edited,
            // non-Rontott payment, its old amount on the same type is added back so it is not
            // counted twice. Example: a type with JelenlegiAdossag 30000 and an edited 10000
            // payment allows up to 40000; entering 45000 shows BefizError with 40000 Ft and
            // nothing is saved.
            foreach (DataRow hitelezoSor in hatralekData.DTdataTable.Rows)
            {
                if (adossagTipusDatas.ContainsKey(hitelezoSor["HatralekID"].ToString()))
                {
                    adossagTipusData = adossagTipusDatas[hitelezoSor["HatralekID"].ToString()];
                    foreach (DataRow tipusSor in adossagTipusData.DTdataTable.Rows)
                    {
                        double elozoBefizetes = 0;
                        if (!UjAdosKezBefiz && AdosKezBefizTempEditRow["AdosTipusID"].ToString() == tipusSor["AdTipDataID"].ToString() && !Convert.ToBoolean(AdosKezBefizTempEditRow[CBDBRontottBefizetes.Field]))
                        {
                            elozoBefizetes = Convert.ToDouble(AdosKezBefizTempEditRow["BefizErtek"].ToString());
                        }
                        if (tipusSor["AdTipDataID"].ToString() == DDDBBefizetes.SelectedValue && Convert.ToDouble(tipusSor["JelenlegiAdossag"].ToString()) + elozoBefizetes < Convert.ToDouble(TBLblBefizErtek.Text))
                        {
                            BefizError.Text = "A befizetés összege nem lehet nagyobb mint a tartozási tétel jelenleg fennálló összege: " + (Convert.ToDouble(tipusSor["JelenlegiAdossag"].ToString()) + elozoBefizetes).ToString("0 Ft");
                            BefizError.Visible = true;
                            return;
                        }
                    }
                }

            }
            // Saved with the same edit-or-add pattern; the balances and the case total are then
            // recomputed from all payments.
            if (!UjAdosKezBefiz)
            {
                SaveBefizetes(AdosKezBefizData.DTdataTable.Rows.Find(AdosKezBefizMutato));
                SaveBefizetes(AdosKezBefizTempEditRow);
            }
            else
            {
                SaveBefizetes(AdosKezBefizTempEditRow);
                AdosKezBefizData.DTdataTable.Rows.Add(AdosKezBefizTempEditRow);
            }
            Fuggvenyek.ReloadGrid(GridViewBefizetes, AdosKezBefizData.DTdataTable);
            ReszadossagSzamitas();
            TeljesAdossagSzamitasa();
            AdosKezBefizBPCCancelButton_Click(null, null);
        }
        /// <summary>
        /// For each Hatralek row with a cached type set, each type's JelenlegiAdossag becomes
        /// Merteke minus its non-Rontott payments, and the Hatralek amount becomes the sum of those
        /// balances over non-Rontott types. Example: type A 50000 with payments 10000 and a Rontott
        /// 5000 gives 40000; type B 20000 marked Rontott keeps 20000 but is left out, so the
        /// Hatralek amount is 40000.
        /// </summary>
        private void ReszadossagSzamitas()
        {
            foreach (DataRow hitelezoSor in hatralekData.DTdataTable.Rows)
            {
                if (adossagTipusDatas.ContainsKey(hitelezoSor["HatralekID"].ToString()))
                {
                    double hitelezoOsszeg = 0;
                    adossagTipusData = adossagTipusDatas[hitelezoSor["HatralekID"].ToString()];
                    foreach (DataRow tipusSor in adossagTipusData.DTdataTable.Rows)
                    {
                        bool tipusRontott = Convert.ToBoolean(tipusSor["Rontott"]);
                        if (!tipusRontott)
                            hitelezoOsszeg += Convert.ToDouble(tipusSor["Merteke"].ToString());
                        double tipusOsszeg = 0;
                        foreach (DataRow befizetesSor in AdosKezBefizData.DTdataTable.Rows)
                        {
                            if (tipusSor["AdTipDataID"].ToString() == befizetesSor["AdosTipusID"].ToString() && !Convert.ToBoolean(befizetesSor[CBDBRontottBefizetes.Field]))
                            {
                                tipusOsszeg += Convert.ToDouble(befizetesSor["BefizErtek"].ToString());
                            }
                        }
                        if (!tipusRontott)
                            hitelezoOsszeg -= tipusOsszeg;
                        tipusSor["JelenlegiAdossag"] = Convert.ToDouble(tipusSor["Merteke"].ToString()) - tipusOsszeg;
                    }
                    hitelezoSor[TBLblHatralekMerteke.Field] = hitelezoOsszeg;
                }
            }
            Fuggvenyek.ReloadGrid(GridViewHatralekok, hatralekData.DTdataTable);
        }
        /// <summary>
        /// Closes the payment popup and resets its pointer and new-row flag.
        /// </summary>
        private void AdosKezBefizBPCCancelButton_Click(object sender, EventArgs e)
        {
            UjAdosKezBefiz = false;
            AdosKezBefizMutato = -1;
            BefizetesPopup.Hide();
        }
        /// <summary>
        /// Loads the payment from the active or lejart table depending on the view and shows it
        /// with its Rontott box.
        /// </summary>
        private void GridViewAdossagkezelesiReszletek_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdosKezBefizMutato = Convert.ToInt32(GridViewBefizetes.SelectedDataKey.Value.ToString());
            UjAdosKezBefiz = false;
            if (!HatralekShowlejart.Checked)
            { AdosKezBefizTempEditRow = Fuggvenyek.GetLoadRow(AdosKezBefizData.DTdataTable, null, AdosKezBefizMutato, false); }
            else
            {
                AdosKezBefizTempEditRow = AdosKezBefizData.DTlejartDataTable.Rows.Find(AdosKezBefizMutato);
            }

            LoadBefizetes(AdosKezBefizTempEditRow);
            CBDBRontottBefizetes.Visible = true;

            BefizetesPopup.Show();
        }
        /// <summary>
        /// New payment keyed by the next free BefizetesID; the Rontott box is cleared and hidden so
        /// new payments start non-Rontott.
        /// </summary>
        private void BtnNewBefizetes_Click(object sender, EventArgs e)
        {
            UjAdosKezBefiz = true;
            AdosKezBefizTempEditRow = AdosKezBefizData.DTdataTable.NewRow();
            AdosKezBefizTempEditRow["BefizetesID"] = new Fuggvenyek().Find_Next_Free_Index(AdosKezBefizData.DTdataTable, "BefizetesID");
            ClearBefizetesControls();
            AdosKezBefizMutato = 0;
            BefizetesPopup.Show();
            CBDBRontottBefizetes.Checked = CBDBRontottBefizetes.Visible = false;
        }
        #endregion
        #endregion
        #region Page insert events
        /// <summary>
        /// Starts a new case: each child list is loaded for id 0, the type cache is emptied, the
        /// total is recomputed, and the lejart view and duplicate warning are reset before the
        /// Rontott filters are shown or hidden.
        /// </summary>
        protected void EsetnaploPluszFeladatokIFC_New_Item_Event(int hm)
        {
            ujEset = true;
            int ures = 0;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            LoadSzabsertBuncs(ures);
            LoadMasSzolg(ures);
            LoadAdossagkesel(ures);
            LoadBefizetes(ures);
            LoadHatralek(ures);
            adossagTipusDatas = new Dictionary<string, AdossagTipusData>();
            TeljesAdossagSzamitasa();
            HatralekShowlejart.Checked = ErrorMessage.Visible = false;
            RontottMegjelenitokEngedelyezes();
        }
        /// <summary>
        /// Loads every child list for case akt_ind and fills the type cache by reading each
        /// Hatralek row's types from the database; each read also rebinds the types grid, so the
        /// last Hatralek row's set stays current. Client details are then loaded. When CBDBRontott
        /// is ticked the whole case is frozen: the New buttons, the lejart toggle and CBDBRontott
        /// are disabled and all editors become read-only.
        /// </summary>
        protected void EsetnaploPluszFeladatokIFC_Edit_Mode_Event(int akt_ind)
        {
            ujEset = false;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            LoadSzabsertBuncs(akt_ind);
            LoadMasSzolg(akt_ind);
            LoadAdossagkesel(akt_ind);
            LoadBefizetes(akt_ind);
            LoadHatralek(akt_ind);
            adossagTipusDatas = new Dictionary<string, AdossagTipusData>();
            foreach (DataRow hitelezo in hatralekData.DTdataTable.Rows)
            {
                LoadAdossagTipusok((int)hitelezo["HatralekID"]);
                adossagTipusDatas.Add(hitelezo["HatralekID"].ToString(), adossagTipusData);
            }
            TeljesAdossagSzamitasa();
            UgyfelExtension();
            HatralekShowlejart.Checked = ErrorMessage.Visible = false;
            RontottMegjelenitokEngedelyezes();
            if (CBDBRontott.Checked)
            {
                BtnNewSzabSertBuncs.Enabled = BtnNewMasSzolg.Enabled = BtnNewAdossagTipusok.Enabled =
        BtnNewHatralek.Enabled = HatralekShowlejart.Enabled = BtnNewAdossagKezeles.Enabled= BtnNewBefizetes.Enabled = CBDBRontott.Enabled = false;
                setSzabBuncsControlsEnable(false);
                setMasSzolgControlsEnable(false);
                setAdossagTipControlsEnable(false);
                setHatralekControlsEnable(false);
                setAdossagControlsEnable(false);
            }
        }
        /// <summary>
        /// Shows and enables a filter checkbox only when its table has rows; an empty table hides
        /// it.
        /// </summary>
        private void Rontott_CB_Enable(System.Web.UI.WebControls.CheckBox CB, DataTable DT)
        {
            CB.Enabled = CB.Visible = DT.Rows.Count > 0;
        }
        /// <summary>
        /// The lejart toggle is offered only when expired Hatralek rows exist, and CBDBRontott is
        /// hidden for a new case.
        /// </summary>
        private void RontottMegjelenitokEngedelyezes()
        {
            Rontott_CB_Enable(CBRontottBefizetes, AdosKezBefizData.DTrontottDataTable);
            Rontott_CB_Enable(CBRontottAdossagkezeles, adossagkezelesData.DTrontottDataTable);
            Rontott_CB_Enable(CBRontottHatralekok, hatralekData.DTrontottDataTable);
            Rontott_CB_Enable(ChkBxMasSzolgRontott, MasSzolgData.DTrontottDataTable);
            Rontott_CB_Enable(CBSzabSertBuncsRontott, SzabsertBuncselData.DTrontottDataTable);
            Rontott_CB_Enable(HatralekShowlejart, hatralekData.DTlejartDataTable);
            CBDBRontott.Visible = !ujEset;
        }
        /// <summary>
        /// Colours a data row orange when any of its CheckBoxField cells bound to Rontott is
        /// checked; the cell's first control is read as that CheckBox.
        /// </summary>
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell cbCell in e.Row.Cells)
                {
                    if (cbCell.ContainingField is CheckBoxField &&
                    ((CheckBoxField)cbCell.ContainingField).DataField.Equals("Rontott")
                    && (((CheckBox)cbCell.Controls[0]).Checked))
                    {
                        e.Row.BackColor = Color.Orange;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// In page mode returns to ReturnURL; in popup mode only hides the detail panel.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(EsetnaploPluszFeladatokIFC.myAdatok.ReturnURL);
            }
            else
            {
                EsetnaploPluszFeladatokReszletesAdatokPanel.Visible = false;
            }
        }
        /// <summary>
        /// Order: validate the main form, refuse a second non-Rontott record for the same client on
        /// a new case, save the main record so EditID holds its ID, log child-table changes for
        /// existing cases, then push the child tables with that ID. Hatralek goes before
        /// AdossagTipus, and both go before Adossagkezeles and Befizetes, because the later tables
        /// get their HatralekID and AdosTipusID rewritten from tempID values after the earlier
        /// saves.
        /// </summary>
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            UgyfelPopupButtons.Set_Show_Errors(true);
            this.Page.Validate("AlapAdatokVG");
            if (!Page.IsValid) return;
            if (ujEset && DataBaseFuncClass.NumOfOccurence("CsGyJEgyebFeladatok", "UgyfelID = " + UgyfelIdSql() + " AND Rontott = 0", con) > 0)
            {
                MyMasterPage.SetPopupErrorMessage("Ennek a személynek már van Egyéb feladatok rekord rögzítve. A rögzítés folytatását abban a rekordban javasoljuk.");
                return;
            }
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();


            EsetnaploPluszFeladatokIFC.Save_Main();

            // After Save_Main, EditID is the case ID that is written into the child rows below.
            int inser_id = EsetnaploPluszFeladatokIFC.myAdatok.EditID;
            if (!ujEset)
            {
                // Module number 3 for szolgVKp 1, otherwise 4; the log is written only when NewLog
                // reports ErrorCode 0.
                NewLog nlog = new NewLog(szolgVKp == 1 ? 3 : 4, this.MenuNumber, con);
                if (nlog.ErrorCode == 0)
                {
                    StringBuilder WriteLog = new StringBuilder();
                    WriteLog.AppendLine("<LogText>");
                    if (adossagkezelesData != null)
                    {
                        nlog.Write_TempTable_Log(ref WriteLog, adossagkezelesData.DTdataTable, "E2_A");
                    }
                    if (adossagTipusData != null)
                    {
                        nlog.Write_TempTable_Log(ref WriteLog, adossagTipusData.DTdataTable, "E2_T");
                    }
                    if (hatralekData != null)
                    {
                        nlog.Write_TempTable_Log(ref WriteLog, hatralekData.DTdataTable, "E2_H");
                    }
                    if (AdosKezBefizData != null)
                    {
                        nlog.Write_TempTable_Log(ref WriteLog, AdosKezBefizData.DTdataTable, "E2_F");
                    }
                    if (SzabsertBuncselData != null)
                    {
                        nlog.Write_TempTable_Log(ref WriteLog, SzabsertBuncselData.DTDataTable, "E2_B");
                    }
                    if (MasSzolgData != null)
                    {
                        nlog.Write_TempTable_Log(ref WriteLog, MasSzolgData.DataTable, "E2_M");
                    }
                    // The opening tag plus newline stays under 16 characters, so only a text that
                    // a table appended to is logged.
                    if (WriteLog.Length > 15)
                    {
                        WriteLog.AppendLine("</LogText>");
                        nlog.Event = WriteLog.ToString();
                        nlog.EventType = 0; //módosítás
                        nlog.Write_Log();
                    }

                }
            }
            // Cleared here so a later save from this page treats the case as existing.
            ujEset = false;
            if (SzabsertBuncselData != null)
            {
                // Deleted rows are skipped because their values cannot be set; they are still
                // passed to Update with the rest.
                foreach (DataRow Row in SzabsertBuncselData.DTDataTable.Rows)
                {
                    if (Row.RowState != DataRowState.Deleted)
                    {
                        Row["EsetnaploID"] = inser_id;
                    }
                }
                // The connection is opened if needed before each Update.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                SzabsertBuncselData.SDAdataAdapter.Update(SzabsertBuncselData.DTDataTable);
            }
            if (MasSzolgData != null)
            {
                foreach (DataRow Row in MasSzolgData.DataTable.Rows)
                {
                    if (Row.RowState != DataRowState.Deleted)
                    {
                        Row["EsetnaploID"] = inser_id;
                    }
                }
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                MasSzolgData.DataAdapter.Update(MasSzolgData.DataTable);
            }

            if (hatralekData != null)
            {
                foreach (DataRow Row in hatralekData.DTdataTable.Rows)
                {
                    if (Row.RowState != DataRowState.Deleted)
                    {
                        // Hatralek rows are linked to the case through their AdossagID column.
                        Row["AdossagID"] = inser_id;
                    }
                }
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                hatralekData.SDAdataAdapter.Update(hatralekData.DTdataTable);
                // Adossagkezeles rows that point at a Hatralek row's tempID are repointed to its
                // HatralekID as it stands after Update; when the two are equal nothing changes.
                foreach (DataRow hitelezoRow in hatralekData.DTdataTable.Rows)
                {
                    foreach (DataRow adossagkezeles in adossagkezelesData.DTdataTable.Rows)
                    {
                        if (adossagkezeles["HatralekID"].ToString() == hitelezoRow["tempID"].ToString())
                        {
                            adossagkezeles["HatralekID"] = hitelezoRow["HatralekID"].ToString();
                        }
                    }
                }
                // Each Hatralek row's types are looked up by its current HatralekID, or by tempID
                // when that key is not in the cache, as with rows first cached under their
                // negative temporary ID. The type rows get AdossagID set to the HatralekID and are
                // saved; then payments whose AdosTipusID equals a type's tempID take that type's
                // AdTipDataID.
                if (adossagTipusDatas != null)
                {
                    foreach (DataRow hitelezoRow in hatralekData.DTdataTable.Rows)
                    {
                        if (adossagTipusDatas.Keys.Contains(hitelezoRow["HatralekID"].ToString()))
                        {
                            AdossagTipusData TipusTablaAdatok = adossagTipusDatas[hitelezoRow["HatralekID"].ToString()];
                            foreach (DataRow TipusRow in TipusTablaAdatok.DTdataTable.Rows)
                            {
                                if (TipusRow.RowState != DataRowState.Deleted)
                                {
                                    TipusRow["AdossagID"] = hitelezoRow["HatralekID"];
                                }
                            }
                            if (con.State != ConnectionState.Open)
                            {
                                con.Open();
                            }
                            TipusTablaAdatok.SDAdataAdapter.Update(TipusTablaAdatok.DTdataTable);
                            foreach (DataRow TipusRow in TipusTablaAdatok.DTdataTable.Rows)
                            {
                                foreach (DataRow AdossagTipus in AdosKezBefizData.DTdataTable.Rows)
                                {
                                    if (AdossagTipus["AdosTipusID"].ToString() == TipusRow["tempID"].ToString())
                                    {
                                        AdossagTipus["AdosTipusID"] = TipusRow["AdTipDataID"].ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            AdossagTipusData TipusTablaAdatok = adossagTipusDatas[hitelezoRow["tempID"].ToString()];
                            foreach (DataRow TipusRow in TipusTablaAdatok.DTdataTable.Rows)
                            {
                                if (TipusRow.RowState != DataRowState.Deleted)
                                {
                                    TipusRow["AdossagID"] = hitelezoRow["HatralekID"];
                                }
                            }
                            if (con.State != ConnectionState.Open)
                            {
                                con.Open();
                            }
                            TipusTablaAdatok.SDAdataAdapter.Update(TipusTablaAdatok.DTdataTable);
                            foreach (DataRow TipusRow in TipusTablaAdatok.DTdataTable.Rows)
                            {
                                foreach (DataRow AdossagTipus in AdosKezBefizData.DTdataTable.Rows)
                                {
                                    if (AdossagTipus["AdosTipusID"].ToString() == TipusRow["tempID"].ToString())
                                    {
                                        AdossagTipus["AdosTipusID"] = TipusRow["AdTipDataID"].ToString();
                                    }
                                }
                            }
                        }

                    }
                }
            }
            // Adossagkezeles and Befizetes are saved last, after their foreign keys were rewritten
            // above.
            if (adossagkezelesData != null)
            {
                foreach (DataRow Row in adossagkezelesData.DTdataTable.Rows)
                {
                    if (Row.RowState != DataRowState.Deleted)
                    {
                        Row["EsetnaploID"] = inser_id;
                    }
                }
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                adossagkezelesData.SDAdataAdapter.Update(adossagkezelesData.DTdataTable);
            }
            if (AdosKezBefizData != null)
            {
                foreach (DataRow Row in AdosKezBefizData.DTdataTable.Rows)
                {
                    if (Row.RowState != DataRowState.Deleted)
                    {
                        Row["EsetnaploID"] = inser_id;
                    }
                }
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                AdosKezBefizData.SDAdataAdapter.Update(AdosKezBefizData.DTdataTable);
            }
            // Same exit as CancelButton_Click: redirect in page mode, hide the panel in popup
            // mode.
            if (POPUP != "1")
            {
                Response.Redirect(EsetnaploPluszFeladatokIFC.myAdatok.ReturnURL);
            }
            else
            {
                EsetnaploPluszFeladatokReszletesAdatokPanel.Visible = false;
            }
        }
        #endregion
    }
}
