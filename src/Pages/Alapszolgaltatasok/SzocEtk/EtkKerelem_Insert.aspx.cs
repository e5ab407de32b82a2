/*
 * Code-behind for an ASP.NET Web Forms page that creates or edits one request record through an
 * InsertFormControl, whose data object the calling page leaves in Session under the LOAD query
 * key. Page_PreInit restores the page's working state from Session and Page_Unload writes it back,
 * under keys prefixed by UniqCode. Page_Load re-attaches every handler on each request. The chosen
 * state value in AllapotDDDB decides which sections are shown and which fields are required. Four
 * lookup fields share one selection popup, and a child table of rows is edited in its own popup
 * and saved after the main record.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using synoro.Class;
using synoro.Class.SzocEtk;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    /// <summary>
    /// Page class for the request form. Its master page must implement IErrorMasterP, because
    /// Page_Load casts Master to that interface without checking.
    /// </summary>
    public class EtkKerelem_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load from the cast master page and used by EllenorzesButton_Click to show
        /// its messages.
        /// </summary>
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Prefix for every Session key of this page. Page_PreInit replaces the "U0" default with
        /// "EtkKerelemIFC" plus the Iframe query value, so two instances in different iframes keep
        /// separate state. For example, Iframe=7 gives the key "EtkKerelemIFC7SelMindPopUp".
        /// </summary>
        string UniqCode = "U0";

        /// <summary>
        /// Rebuilt whenever a client is chosen, cleared or loaded for editing. It is not kept in
        /// Session, so it only holds data within the request that assigns it.
        /// </summary>
        UgyfelCimClass UgyfelCimData;
        /// <summary>
        /// Set to true by EtkKerelemIFC_New_Item_Event and to false after a save. SaveButton_Click
        /// uses it to decide whether the IktatoszamVG group runs and how many earlier matches the
        /// 60-day check allows.
        /// </summary>
        bool ujKerelem;

        /// <summary>
        /// Tells IndokoltsagSaveButton_Click whether to fill and add the detached
        /// IndokoltsagEditRow or to update the existing row found by IndokoltsagMutato.
        /// </summary>
        bool ujIndokoltsag;
        /// <summary>
        /// Key of the child row open in IndokoltsagPopup. The value -1 means the popup is closed,
        /// and Page_Load reopens the popup on each request while the value is above -1. It is
        /// stored under the Session key suffix "PanaszMutato".
        /// </summary>
        int IndokoltsagMutato = -1;
        /// <summary>
        /// Menu number passed to NewLog when an edit is logged after a save.
        /// </summary>
        private static int MenuNumber = 1314;
        /// <summary>
        /// Holds the child rows in EtkIndokDataTable together with the adapter that writes them. It
        /// is kept in Session between postbacks because the rows are only written to the database
        /// at the end of SaveButton_Click.
        /// </summary>
        EtkKerelemIndokoltsagClass Indokoltsag;
        /// <summary>
        /// New child row created by ButtonNewIndokoltsag_Click. It is not part of the table until
        /// IndokoltsagSaveButton_Click adds it, so a cancel simply drops it.
        /// </summary>
        System.Data.DataRow IndokoltsagEditRow = null;

        //MindPopUp
        int intSelMindPopUp = 0;
        /// <summary>
        /// Not stored in Session. Only YesButton_Click sets it, in the same request in which it
        /// calls SaveButton_Click, so one confirmation skips the duplicate warning for exactly one
        /// save.
        /// </summary>
        bool mentesMegerositve = false;
        /// <summary>
        /// Connection opened for the database named by the Catalog cookie. Methods open it only
        /// when it is not already open and close it after their queries.
        /// </summary>
        System.Data.SqlClient.SqlConnection con;
        /// <summary>
        /// Raw POPUP query value. "1" means the page is hosted in a popup: it gets the empty master
        /// page, sets no menu title, skips the duplicate warning, and hides the detail panel
        /// instead of redirecting after save or cancel.
        /// </summary>
        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }

        #region ViewStateFunk
        /// <summary>
        /// Runs in PreInit because MasterPageFile can only be changed at that stage. The Session
        /// restore also has to happen here, before Page_Load reads intSelMindPopUp and
        /// IndokoltsagMutato.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {

            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }


            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // UniqCode must be built before the Session reads below and before Page_Unload writes,
            // because both use it as the key prefix.
            UniqCode = "EtkKerelemIFC" + Request.QueryString["Iframe"];

            // Page_Unload writes all six keys together, so the presence of SelMindPopUp stands in
            // for all of them. On the first request nothing is stored yet, and the field defaults
            // stay in place.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                intSelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                ujKerelem = (bool)Session[UniqCode + "ujKerelem"];
                ujIndokoltsag = (bool)Session[UniqCode + "ujIndokoltsag"];
                // The index is read from the "PanaszMutato" key. Every writer in this class uses
                // that same suffix, so a rename has to change all of them together.
                IndokoltsagMutato = (int)Session[UniqCode + "PanaszMutato"];
                Indokoltsag = (EtkKerelemIndokoltsagClass)Session[UniqCode + "Indokoltsag"];
                IndokoltsagEditRow = (System.Data.DataRow)Session[UniqCode + "IndokoltsagEditRow"];
            }

        }
        /// <summary>
        /// Persists the working state at the end of every request, including the first one, so the
        /// next Page_PreInit always finds all six keys.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;
            Session[UniqCode + "ujKerelem"] = ujKerelem;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;

        }

        #endregion

        /// <summary>
        /// Shows or hides a panel by switching its CssClass between "ShowControl" and "HideControl"
        /// rather than by setting Visible, so the panel is still rendered.
        /// </summary>
        private void Set_Panel_Display(Panel mit, bool late)
        {
            if (late) mit.CssClass = "ShowControl";
            else mit.CssClass = "HideControl";
        }
        /// <summary>
        /// Array overload that applies the same CssClass switch to each panel in turn.
        /// </summary>
        private void Set_Panel_Display(Panel[] mitTomb, bool late)
        {
            foreach (Panel mit in mitTomb)
            {
                if (late) mit.CssClass = "ShowControl";
                else mit.CssClass = "HideControl";
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {

            // The cast throws if the master page does not implement IErrorMasterP, and that
            // includes the empty master page used in popup mode.
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            if (POPUP != "1")
            {
                ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális étkeztetés/Kérelmek";
            }
            // Gives the form control the detail panel it works with.
            EtkKerelemIFC.reszletesPanel = EtkKerelemReszletesAdatokPanel;
            // One-time setup on the first request: fill the dropdowns, take the data object from
            // Session, attach the new and edit events, and then run EtkKerelemIFC.Init. The events
            // are attached first so they are in place when Init runs.
            if (!IsPostBack)
            {
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
                EtkezModjaDDDB.FillFromArray(Szoveg.EtkezModja, true);
                KerelmezesModjaDDDB.FillFromArray(Szoveg.KerelmezesModja, true);
                EtkezJogcimIDDDB.FillFromArray(Szoveg.EtkezJogcim, true);
                IndokoltsagDDDB.FillFromArray(Szoveg.HSNYKerelemIndokoltsag, true);

                // Title list read from SzeTitulus and ordered by name, with ID as the key column.
                SelectString littleSelect = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(littleSelect, true, false);

                string pageAdatKod = Request.QueryString["LOAD"];
                // The caller page must have stored an InsData_EtkKerelem under the key passed in
                // LOAD. Otherwise the cast yields null and the Init call fails.
                EtkKerelemIFC.myAdatok = (InsData_EtkKerelem)Session[pageAdatKod];
                EtkKerelemIFC.myAdatok.Init();

                EtkKerelemIFC.New_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(EtkKerelemIFC_New_Item_Event);
                EtkKerelemIFC.Edit_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(EtkKerelemIFC_Edit_Item_Event);

                EtkKerelemIFC.Init();

                // Records the current membership user's provider key as the case handler on the
                // first load only.
                UgyintezoIDTextBoxLabel.Text = System.Web.Security.Membership.GetUser().ProviderUserKey.ToString();

            }
            // Event subscriptions are not kept across postbacks, so these handlers are attached
            // again on every request. They must be attached in Load so the postback events raised
            // after Load can find them.
            EtkKerelemSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            EtkKerelemSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);
            AllapotDDDB.SelectedIndexChanged += new EventHandler(AllapotDropDownList_SelectedIndexChanged);
            // Called directly so that section visibility matches the current state value on every
            // request. It runs before MasFizetGetCheckBox_CheckedChanged, which then decides the
            // visibility of the other-payer panels.
            AllapotDropDownList_SelectedIndexChanged(null, null);


            MasFizetDijatCheckBoxDB.CheckedChanged += new EventHandler(MasFizetGetCheckBox_CheckedChanged);
            MasFizetGetCheckBox_CheckedChanged(null, null);
            IngyenKajaCheckBoxDB.CheckedChanged += new EventHandler(IngyenKajaCheckBoxDB_CheckBox_CheckedChanged);

            UgyfelPopupButtons.BtnSearch_Click += new EventHandler(UgyfelPopupButtons_ButtonPopupSearch_Click);
            UgyfelPopupButtons.BtnDelete_Click += new EventHandler(UgyfelPopupButtons_BtnDelete_Click);

            MasFizetPopupButtons.BtnSearch_Click += new EventHandler(MasFizetPopupButtons_ButtonPopupSearch_Click);
            MasFizetPopupButtons.BtnDelete_Click += new EventHandler(MasFizetPopupButtons_BtnDelete_Click);


            ElutindokPopupButtons.BtnSearch_Click += new EventHandler(ElutindokPopupButtons_ButtonPopupSearch_Click);
            ElutindokPopupButtons.BtnDelete_Click += new EventHandler(ElutindokPopupButtons_BtnDelete_Click);

            KonyhaIDPopupButtons.BtnSearch_Click += new EventHandler(KonyhaIDPopupButtons_ButtonPopupSearch_Click);
            KonyhaIDPopupButtons.BtnDelete_Click += new EventHandler(KonyhaIDPopupButtons_BtnDelete_Click);

            IndokoltsagReszlBPC.BtnSave_Click += new EventHandler(IndokoltsagSaveButton_Click);
            IndokoltsagReszlBPC.BtnCancel_Click += new EventHandler(IndokoltsagCancelButton_Click);



            IndokoltsagGridView.SelectedIndexChanged += new EventHandler(IndokoltsagGridView_SelectedIndexChanged);



            // A value from 1 to 4 restored from Session means the shared selection popup was open
            // for that lookup. Its handlers are attached again and it is shown again. Only when it
            // is closed does an open child-row popup get reshown.
            if (intSelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
            else
            {
                if (IndokoltsagMutato > -1)
                {
                    IndokoltsagPopup.Show();
                }
            }
        }

        #region MindPopUp

        /// <summary>
        /// Closes the selection popup and leaves the current lookup values unchanged. Session is
        /// written at once as well as in Page_Unload.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();

        }
        /// <summary>
        /// Clears the fields of whichever lookup the popup was opened for, then stops the table
        /// control and marks the popup closed.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Cancel(); break;
                case 2: MasFizet_Cancel(); break;
                case 3: Elutindok_Cancel(); break;
                case 4: KonyhaID_Cancel(); break;
            }
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();

        }
        /// <summary>
        /// Fills the fields of the active lookup from the chosen ID and resets the mode to 0.
        /// Unlike the two button handlers, it does not call Stop_Control.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Selected(selvalue); break;
                case 2: MasFizet_Selected(selvalue); break;
                case 3: Elutindok_Selected(selvalue); break;
                case 4: KonyhaID_Selected(selvalue); break;

            }
            intSelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;

        }
        /// <summary>
        /// Opens the editor page of the active lookup in EditPEW. The data object goes into Session
        /// under the fixed Stat_UniqCode literal, and the page gets that key through LOAD, so each
        /// call replaces the previous payload. Log.UniqCode is incremented so each opened editor
        /// gets its own Iframe value. For example, a counter of 41 gives "&amp;Iframe=EdNew42".
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas InsData_myMindPopUp;
            string Stat_UniqCode = "gkihggb34fiu65heru";
            string mypage_url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Edit(ref mypage_url, out InsData_myMindPopUp); break;
                case 2: MasFizet_Edit(ref mypage_url, out InsData_myMindPopUp); break;
                case 3: Elutindok_Edit(ref mypage_url, out InsData_myMindPopUp); break;
                case 4: KonyhaID_Edit(ref mypage_url, out InsData_myMindPopUp); break;
                // With no lookup active, an InsData_EtkUgyfel is still created so the code below
                // has an object, but the URL stays empty.
                default: InsData_myMindPopUp = new InsData_EtkUgyfel(); break;
            }
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + Stat_UniqCode + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[Stat_UniqCode] = InsData_myMindPopUp;
            SelMinPopUp.Hide();
            EditPEW.Show();

        }
        /// <summary>
        /// New entries take the same path as edits, with EditID 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }



        #endregion

        #region Ugyfel_Esetek
        //_0_1_Ugyfel____________________________________________________________
        //Ugyfel lehetséges események:
        //val_Show: A popup megjelenésével kapcsolatos teendõk
        //val_Cancel: Akkor fut le gyenge nem választ elemet, és elveti a kiválasztott elemet.
        //val_Selected: Akkor fut le, amikor a lista elemei közül kiválaszt egyet.
        //val_Edit: Akkor fut le, amikor  lista elemei közül választhatunk a szerkesztés gombra gát 
        //          ha ezt a funkciót kérjük. Ez a funkció csak a mindenek becsinálása popupban lehetséges.
        //val_Button: Akkor fut le, amikor  az alap popup feletti action gombokat akarjuk használni.
        #region Ugyfel

        private void Ugyfel_Show()
        {


        }
        /// <summary>
        /// Clears the client and representative fields, hides the representative fields, and binds
        /// the address grid to UgyfelCimClass built for ID 0.
        /// </summary>
        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();
            SzulIdoInputDate.Text = "";
            AnyjaNeveTextBoxLabel.Text = "";
            CselekvoKepessegTB.Text = "";
            KepviseloTB.Text = "";
            KTelefonTextBoxLabel.Text = KEMailTextBoxLabel.Text = KepviseloTB.Text = KCimeTextBoxLabel.Text = "";
            KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KepviseloTB.Visible = KCimeTextBoxLabel.Visible = false;
            UgyfelCimData = new UgyfelCimClass(0, con);
            CimGridView.DataSource = UgyfelCimData.DTdataTable;
            CimGridView.DataBind();


        }
        /// <summary>
        /// Loads the chosen client joined with its representative's data. AddIDFilter limits the
        /// select to this ID. When RetriveOneRow reports failure through ok, the form is left as it
        /// was.
        /// </summary>
        private void Ugyfel_Selected(int indike)
        {
            System.Text.StringBuilder myquery = new System.Text.StringBuilder();
            myquery.Append("SELECT uf.UgyfelNev,uf.SzulIdo AS SzulIdo, uf.AnyjaNeve AS AnyjaNeve,");
            myquery.Append("K.UgyfelNevTitu AS KUgyfelNev, K.Telefon as KTelefon,K.EMail as KEMail,K.UgyfelCim AS KUgyfelCim,");
            myquery.Append("uf.TitulusID,uf.CselekvokepesID");
            myquery.Append(" FROM EtkUgyfelAdatok uf");
            myquery.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel K ON uf.KepviseloID = K.UgyfelID ");
            myquery.Append(" WHERE 1=1 ORDER BY uf.UgyfelID");
            SelectString littleSelect = new SelectString(myquery.ToString(), "uf.UgyfelID");
            littleSelect.AddIDFilter = indike.ToString();
            bool ok = false;
            System.Data.DataRow selrow = DataBaseFuncClass.RetriveOneRow(littleSelect, ref ok, con);
            if (ok)
            {
                UgyfelPopupButtons.IDErtek.Text = indike.ToString();
                UgyfelPopupButtons.NameErtek.Text = selrow["UgyfelNev"].ToString();

                SzulIdoInputDate.FromDateField(selrow);
                AnyjaNeveTextBoxLabel.Text = selrow["AnyjaNeve"].ToString();
                DDDBTitulus.SelectedValue = selrow["TitulusID"].ToString();
                CselekvoKepessegTB.Text = "";
                // Finds the display text for CselekvokepesID by scanning the pairs in
                // Szoveg.HSNYCselekvokepes, where element 1 is the code and element 0 the text.
                // The text stays empty when no pair matches.
                foreach (string[] a in Szoveg.HSNYCselekvokepes)
                {
                    if (a[1] == selrow["CselekvokepesID"].ToString())
                    {
                        CselekvoKepessegTB.Text = a[0].ToString();
                    }
                }
                // The representative fields are shown for every value other than "1". A NULL
                // CselekvokepesID converts to "" and therefore also shows them.
                if (selrow["CselekvokepesID"].ToString() != "1")
                {
                    KTelefonTextBoxLabel.Text = selrow["KTelefon"].ToString();
                    KEMailTextBoxLabel.Text = selrow["KEMail"].ToString();
                    KepviseloTB.Text = selrow["KUgyfelNev"].ToString();
                    KCimeTextBoxLabel.Text = selrow["KUgyfelCim"].ToString();
                    KepviseloTB.Visible = KCimeTextBoxLabel.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = true;
                }
                else
                {
                    KTelefonTextBoxLabel.Text = KEMailTextBoxLabel.Text = KepviseloTB.Text = KCimeTextBoxLabel.Text = "";
                    KepviseloTB.Visible = KCimeTextBoxLabel.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = false;
                }

                // Rebinds the address grid for the chosen client, so the grid always follows the
                // client shown in UgyfelPopupButtons.
                UgyfelCimData = new UgyfelCimClass(indike, con);
                CimGridView.DataSource = UgyfelCimData.DTdataTable;
                CimGridView.DataBind();
            }
        }
        /// <summary>
        /// Marks the editor's data object with POPUPTYPE "1", as the client search does.
        /// </summary>
        private void Ugyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
            InsData_myMindPopUp.POPUPTYPE = "1";
        }


        private void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }
        /// <summary>
        /// Prepares the shared selection table for a client search with POPUPTYPE "1" and an extra
        /// filter on SzocTipusID. The filter is set on the control and also stored in Session under
        /// "SzTab" plus the Iframe value plus "extFilter".
        /// </summary>
        private void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.POPUPTYPE = "1"; //Csak jogosultak
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID = 1";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Ügyfél";

            // The popup handlers are attached here because Page_Load only attaches them when
            // intSelMindPopUp was already above 0 at load, which is not the case in this request.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Mode 1 tells MindPopUpCancelButton_Click, MindPopUp_Selected_Index_Changed and
            // MindPopUp_Edit_Event to use the client handlers. It is saved at once so the next
            // request reopens the popup.
            intSelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();

        }
        #endregion
        #endregion

        #region Masfizet_Esetek

        private void MasFizet_Show()
        {


        }
        /// <summary>
        /// Clears the payer's ID, name, phone, e-mail and address.
        /// </summary>
        private void MasFizet_Cancel()
        {
            MasFizetPopupButtons.reset();
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
        }
        /// <summary>
        /// Reads the payer's contact data. The ID is placed in the WHERE clause through
        /// string.Format and is also set as the ID filter.
        /// </summary>
        private void MasFizet_Selected(int indike)
        {
            System.Text.StringBuilder myquery = new System.Text.StringBuilder();
            myquery.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Telefon,EMail");
            myquery.Append(" FROM EtkUgyfelAdatok EUA");
            myquery.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            myquery.Append(" WHERE EUA.UgyfelID={0} ORDER BY UgyfelID");

            SelectString littleSelect = new SelectString(string.Format(myquery.ToString(), indike), "EUA.UgyfelID");
            littleSelect.AddIDFilter = indike.ToString();
            bool ok = false;
            System.Data.DataRow selrow = DataBaseFuncClass.RetriveOneRow(littleSelect, ref ok, con);
            if (ok)
            {
                MasFizetPopupButtons.IDErtek.Text = indike.ToString();
                MasFizetPopupButtons.NameErtek.Text = selrow["UgyfelNev"].ToString();
                FizetoEMailTextBoxLabel.Text = selrow["EMail"].ToString();
                FizetTelTextBoxLabel.Text = selrow["Telefon"].ToString();
                FizetoCimeTextBoxLabel.Text = selrow["UgyfelCim"].ToString();
            }





        }
        private void MasFizet_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
        }
        private void MasFizetPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MasFizet_Cancel();
        }
        /// <summary>
        /// Same setup as the client search, but with POPUPTYPE "3", an extra filter
        /// CselekvokepesID&lt;2, and mode 2.
        /// </summary>
        private void MasFizetPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3"; //Csak nem jogosultak
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND CselekvokepesID<2";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Fizető személy";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            intSelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Elutindok
        //Elutindokok lehetséges események:
        //val_Show: A popup megjelenésével kapcsolatos teendõk
        //val_Cancel: Akkor fut le gyenge nem választ elemet, és elveti a kiválasztott elemet.
        //val_Selected: Akkor fut le, amikor a lista elemei közül kiválaszt egyet.
        //val_Edit: Akkor fut le, amikor  lista elemei közül választhatunk a szerkesztés gombra gát ha ezt a funkciót kérjük. Ez a funkció csak a mindenek becsinálása popupban lehetséges.
        //val_Button: Akkor fut le, amikor  az alap popup feletti action gombokat akarjuk használni.

        #region Elutindok

        private void Elutindok_Show()
        {

        }
        private void Elutindok_Cancel()
        {
            ElutindokPopupButtons.reset();
        }
        /// <summary>
        /// Only the name of the chosen item is read, through RetriveOneCell. Elutindok_Show is then
        /// called.
        /// </summary>
        private void Elutindok_Selected(int indike)
        {
            ElutindokPopupButtons.IDErtek.Text = indike.ToString();
            ElutindokPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT EtkElutindok FROM EtkezElutindok WHERE EtkElutindokID = {0} ORDER BY EtkElutindok", indike), "EtkElutindok", con);
            Elutindok_Show();
        }
        private void Elutindok_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezElutindok_Insert.aspx";
            InsData_myMindPopUp = new kodtarak.InsData_EtkezElutindok();
        }


        private void ElutindokPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Elutindok_Cancel();
        }
        /// <summary>
        /// The extra filter is set to an empty string. Because SelectMindenSzTC is shared, this
        /// removes any filter left by an earlier client or payer search. Mode 3 routes the popup
        /// events to the Elutindok handlers.
        /// </summary>
        private void ElutindokPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new kodtarak.SelData_EtkezElutindok();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Elutasítás oka";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            intSelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();

        }
        #endregion

        #endregion

        #region KonyhaID_Esetek_EtkFozoKonyha

        private void KonyhaID_Show()
        {

        }
        /// <summary>
        /// Clears the kitchen ID and name and its address text.
        /// </summary>
        private void KonyhaID_Cancel()
        {
            KonyhaIDPopupButtons.reset();
            KoCimeTextBoxLabel.Text = "";
        }
        /// <summary>
        /// Loads the kitchen name and builds its address in SQL. HSZvHRSZ 0 builds a full street
        /// address, 1 builds postal code, settlement and the "Helyrajzi szám" value, and any other
        /// value gives only postal code and settlement. Each optional part is wrapped as ISNULL(' '
        /// + part, ''), so a NULL part drops out together with its space and suffix. For example,
        /// Epulet 'A' adds " A ép.".
        /// </summary>
        private void KonyhaID_Selected(int indike)
        {
            KonyhaIDPopupButtons.IDErtek.Text = indike.ToString();
            KonyhaIDPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT KonyhaNeve FROM EtkFozoKonyhaView WHERE EtkFozoKonyhaID = {0} ORDER BY KonyhaNeve", indike), "KonyhaNeve", con);

            System.Text.StringBuilder szoveg = new System.Text.StringBuilder();
            szoveg.AppendLine("SELECT CASE EFK.HSZvHRSZ");
            szoveg.AppendLine("WHEN 0 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ISNULL(' ' + ct.Kerulet, '') + ',' + ISNULL(' ' + cu.KozteruletNev, '') + ISNULL(' ' + ckj.Megnevezes, '') + ISNULL(' ' + EFK.Hazszam + '.', '') +");
            szoveg.AppendLine("ISNULL(' ' + TRIM(EFK.Epulet) + ' ép.', '') + ISNULL(' ' + TRIM(EFK.LepcsoHaz) + ' lph.', '') + ISNULL(' ' + TRIM(EFK.Emelet) + ' em.', '') + ISNULL(' ' + TRIM(EFK.Ajto) + ' ajtó', '')");
            szoveg.AppendLine("WHEN 1 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ', Helyrajzi szám: ' + EFK.Helyrajziszam");
            szoveg.AppendLine("ELSE TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev");

            szoveg.AppendLine("END AS KCim");

            szoveg.AppendLine(" FROM EtkezFozoKonyha EFK");
            szoveg.AppendLine(" LEFT OUTER JOIN CimTelepules as ct ON EFK.TelepulesID = ct.TelepulesID");
            szoveg.AppendLine(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = EFK.KozterID");
            szoveg.AppendLine(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = EFK.KoztJellegeID");

            szoveg.AppendLine(string.Format(" WHERE EtkFozoKonyhaID={0}", indike));
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = szoveg.ToString();
            // The scalar query needs an open connection. It is closed right after the address is
            // read.
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            KoCimeTextBoxLabel.Text = cmd.ExecuteScalar().ToString();
            con.Close();
            KonyhaID_Show();
        }
        private void KonyhaID_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezFozoKonyha_Insert.aspx";
            InsData_myMindPopUp = new kodtarak.InsData_EtkezFozoKonyha();
        }


        private void KonyhaIDPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            KonyhaID_Cancel();
        }
        /// <summary>
        /// Same setup as the Elutindok search, with mode 4 for the kitchen lookup.
        /// </summary>
        private void KonyhaIDPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new kodtarak.SelData_EtkezFozoKonyha();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Főzőkonyha";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            intSelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        /// <summary>
        /// Ticking IngyenKajaCheckBoxDB hides and unticks MasFizetDijatCheckBoxDB.
        /// MasFizetGetCheckBox_CheckedChanged then runs so the other-payer panels follow the new
        /// state.
        /// </summary>
        private void IngyenKajaCheckBoxDB_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (IngyenKajaCheckBoxDB.Checked)
                MasFizetDijatCheckBoxDB.Visible = MasFizetDijatCheckBoxDB.Checked = false;
            else
                MasFizetDijatCheckBoxDB.Visible = true;
            MasFizetGetCheckBox_CheckedChanged(null, null);


        }
        /// <summary>
        /// When MasFizetDijatCheckBoxDB is ticked, the Kerelmezes section is collapsed, the
        /// other-payer panels are shown and expanded, and IngyenKajaCheckBoxDB is hidden. When it
        /// is not ticked, the panels are hidden and the checkbox shown. The Kerelmezes section is
        /// only ever collapsed here, never expanded.
        /// </summary>
        private void MasFizetGetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (MasFizetDijatCheckBoxDB.Checked)
                KerelmezesColPanExt.Collapsed = true;
            MasFizetVezPanel.Visible = MasFizetPanel.Visible = MasFizetDijatCheckBoxDB.Checked;
            IngyenKajaCheckBoxDB.Visible = MasFizetColPanExt.Collapsed = !MasFizetDijatCheckBoxDB.Checked;
        }

        /// <summary>
        /// With true, the listed fields become editable. With false, they become read-only and the
        /// lookup buttons, dropdowns and checkboxes are disabled.
        /// </summary>
        private void no_javit(bool mosaza)
        {
            BeerkezesDatumaInputDate.ReadOnly = !mosaza;
            IktatoszamTextBoxLabel.ReadOnly = !mosaza;
            Kerbrivemex_NevTextBoxLabel.ReadOnly = !mosaza;
            AllapotDatumInputDate.ReadOnly = !mosaza;
            FizetoInputDateRange.ReadOnly = !mosaza;
            TextBoxLabel1.ReadOnly = !mosaza;
            PotlasDatumaInputDate.ReadOnly = !mosaza;
            PotlasHatIdoInputDate.ReadOnly = !mosaza;
            EgyebTextBoxLabel.ReadOnly = !mosaza;

            ElutIktatoSzamTextBoxLabel.ReadOnly = !mosaza;
            ElutDatumInputDate.ReadOnly = !mosaza;
            FellebbezettCheckBoxDB.ReadOnly = !mosaza;


            KikuldDatumaInputDate.ReadOnly = !mosaza;
            MasFizetDijatCheckBoxDB.ReadOnly = !mosaza;
            LakTamogatCheckBoxDB.ReadOnly = !mosaza;
            AtvetelDatumaInputDate.ReadOnly = !mosaza;
            JogeroreEmelkedesDatumaInputDate.ReadOnly = !mosaza;

            KerelmezesModjaDDDB.ReadOnly = !mosaza;

            // Only controls placed directly in KerelmezesCsukiPanel.Controls are affected. A
            // CheckBoxDB nested inside another container is not reached.
            foreach (Control c in KerelmezesCsukiPanel.Controls)
            {
                if (c is CheckBoxDB)
                {
                    ((CheckBoxDB)c).Enabled = mosaza;
                }
            }


            UgyfelPopupButtons.Enabled = EllenorzesButton.Enabled = MasFizetDijatCheckBoxDB.Enabled = LakTamogatCheckBoxDB.Enabled = KerelemRendHavJov.Enabled =
            AllapotDDDB.Enabled = MasFizetPopupButtons.Enabled = KonyhaIDPopupButtons.Enabled = EtkezModjaDDDB.Enabled = DietasCheckBoxDB.Enabled = EtkezJogcimIDDDB.Enabled = ElutindokPopupButtons.Enabled = IngyenKajaCheckBoxDB.Enabled = mosaza;
        }

        /// <summary>
        /// InsertFormControl-ban új adatot rögzítünk. Alapadatok beállítása eseméynkezelő.
        /// </summary>
        /// <param name="hm">Új item</param>
        private void EtkKerelemIFC_New_Item_Event(int hm)
        {
            // Resets the form for a new record. The child table is loaded for ID 0, and the payer,
            // address grid and spoiled-flag fields are cleared before the current state's
            // visibility is applied.
            ujKerelem = true;
            AllapotDDDB.Enabled = true;
            LakTamogatCheckBoxDB.Checked = EllatasraCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Checked = false;
            KerelemRendHavJov.Reset();
            load_Indokoltsagok(0);
            MasFizetPopupButtons.reset();
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
            MasFizetGetCheckBox_CheckedChanged(null, null);
            UgyfelCimData = new UgyfelCimClass(0, con);
            CimGridView.DataSource = UgyfelCimData.DTdataTable;
            CimGridView.DataBind();
            CheckBoxDB31.Checked = false;

            rontottCheckBoxDB.Checked = false;
            LblRontott.Visible = false;
            AllapotDropDownList_SelectedIndexChanged(null, null);

            // Filled with the server's current time in the current culture's format.
            RogzitesDatumaTextBoxLabel.GetTextBox.Text = DateTime.Now.ToString();
            RogzitoTextBoxLabel.Text = System.Web.Security.Membership.GetUser().UserName;
            KoCimeTextBoxLabel.Text = " ";

            rontottCheckBoxDB.Enabled = true;

            // A new record needs the site ID from the Telephely cookie. Without the cookie the
            // user is redirected to the page that sets it.
            System.Web.HttpCookie cookie = Request.Cookies["Telephely"];
            if (cookie != null)
            {
                TelephelyIDTextBoxLabel.Text = cookie.Values["TelephelyID"].ToString();
            }
            else
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=6&M131011");
            }

            no_javit(true);

        }


        /// <summary>
        /// InsertFormControl-ban szerkesztünk. Alapadatok beállítása eseméynkezelő.
        /// </summary>
        /// <param name="akt_ind">Szerkesztésre kijelölt item-hez tartozó ID</param>
        private void EtkKerelemIFC_Edit_Item_Event(int akt_ind)
        {
            // Loads the child rows stored for the edited record. The client ID is then taken from
            // UgyfelPopupButtons, which the form control has already filled, to rebind the address
            // grid.
            load_Indokoltsagok(akt_ind);

            int id= Convert.ToInt32(UgyfelPopupButtons.IDErtek.Text);

            UgyfelCimData = new UgyfelCimClass(id, con);
            CimGridView.DataSource = UgyfelCimData.DTdataTable;
            CimGridView.DataBind();
            EtkKerelemBtnNyitZar.SzukitoGC_Edit_Mode_Event();


            MasFizetGetCheckBox_CheckedChanged(null, null);


            if (AllapotDDDB.SelectedValue.Equals("6"))
            {
                AllapotDDDB.Enabled = true;
            }
            AllapotDropDownList_SelectedIndexChanged(null, null);

            // Only state "3" keeps the state dropdown and the fields editable. Every other state
            // locks them through no_javit(false).
            if (AllapotDDDB.SelectedValue != "3")
            {
                AllapotDDDB.Enabled = false;
                no_javit(false);
            }
            else
            {
                AllapotDDDB.Enabled = true;
                no_javit(true);
            }

            LblRontott.Visible = rontottCheckBoxDB.Checked;
            string allap = AllapotDDDB.SelectedValue;
            AllapotDDDB.SelectedValue = allap;
            // A record already marked as spoiled cannot be unmarked.
            if (rontottCheckBoxDB.Checked)
                rontottCheckBoxDB.Enabled = false;
            else
                rontottCheckBoxDB.Enabled = true;

            // Uses the same rule as Ugyfel_Selected, applied to the edited row: the representative
            // fields are shown unless CselekvokepesID is "1".
            if (EtkKerelemIFC.EditDataRowSzGC["CselekvokepesID"].ToString() != "1")
            {
                KepviseloTB.Visible = KCimeTextBoxLabel.Visible =
                KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = true;

            }
            else
            {
                KepviseloTB.Visible = KCimeTextBoxLabel.Visible =
                KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = false;
            }
            // The client of an existing request cannot be changed.
            UgyfelPopupButtons.Enabled = false;


        }

        /// <summary>
        /// Clears the "t_SzCoStatusz" Session entry. It then registers a startup script whose
        /// postback reference targets IndokoltsagUpdatePanel with the argument "PBArg", so the
        /// browser posts back as soon as the page loads.
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            string Session_Adat_T_kod = "EtkKerelemIFC" + Request.QueryString["Iframe"];
            Session[Session_Adat_T_kod + "t_SzCoStatusz"] = null; //t adat eltávozott
            System.Text.StringBuilder strSc = new System.Text.StringBuilder();

            strSc.Append("<script language='JavaScript' type='text/javascript'>\n");
            strSc.Append("<!--\n");

            strSc.Append(this.ClientScript.GetPostBackEventReference(this.IndokoltsagUpdatePanel, "PBArg") + ";\n");

            strSc.Append("// -->\n");
            strSc.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", strSc.ToString());
        }

        /// <summary>
        /// First sets the default layout, where every section except Elutasit and Atad is visible
        /// and the Kerelmezes and meal fields are required, then applies the overrides for the
        /// selected value. The order matters because each later block overwrites what the earlier
        /// ones set.
        /// </summary>
        private void AllapotDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ElutasitVezPanel.Visible = ElutasitPanel.Visible = false;
            KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = true;
            MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = true;
            HideIlletekessegbol.Visible = true;
            IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = true;

            EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible =

            EtkezJogcimIDDDB.Required =
            KonyhaIDPopupButtons.Required =
            EtkezModjaDDDB.Required =
            true;

            LakTamogatCheckBoxDB.Visible =
            KerelemRendHavJov.Visible =
            MasFizetDijatCheckBoxDB.Visible = true;

            AtadPanel.Visible = AtadVezPanel.Visible = false;

            EllatasraCheckBoxDB.Visible = false;
            // The EllatasraCheckBoxDB checkbox is only offered for state "1".
            if (AllapotDDDB.SelectedValue == "1")
            {
                EllatasraCheckBoxDB.Visible = true;
            }

            // State "2" shows the expanded Elutasit section and hides the Kerelmezes, Megjegyz,
            // other-payer, Indokoltsag, Atad and meal-data sections, making their fields optional.
            if (AllapotDDDB.SelectedValue == "2")
            {
                ElutasitVezPanel.Visible = ElutasitPanel.Visible = true;
                ElutasitLabelColPanExt.Collapsed = false;

                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;

                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                HideIlletekessegbol.Visible = false;

                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                AtadPanel.Visible = AtadVezPanel.Visible = false;

                EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible =
                EtkezJogcimIDDDB.Required = KonyhaIDPopupButtons.Required = EtkezModjaDDDB.Required = false;
            }

            // States "3" and "2" make the meal fields optional, and every other state makes them
            // required. States "4" and "5" then set them to optional again below, so in practice
            // only states other than 2, 3, 4 and 5 keep them required.
            if (AllapotDDDB.SelectedValue == "3" || AllapotDDDB.SelectedValue == "2")
                EtkezJogcimIDDDB.Required = KonyhaIDPopupButtons.Required = EtkezModjaDDDB.Required = false;
            else
                EtkezJogcimIDDDB.Required = KonyhaIDPopupButtons.Required = EtkezModjaDDDB.Required = true;

            // State "4" resets the meal, kitchen and Kerelmezes selections to "0", hides those
            // sections, shows Atad, and resets KerelemRendHavJov.
            if (AllapotDDDB.SelectedValue == "4")
            {
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                MegjegyzPanel.Visible = MegjegyzVezPanel.Visible = false;

                KerelmezesModjaDDDB.SelectedValue = "0";

                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                HideIlletekessegbol.Visible = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                EtkezModjaDDDB.SelectedValue = "0";
                EtkezJogcimIDDDB.SelectedValue = "0";
                KonyhaIDPopupButtons.IDErtek.Text = "0";
                KonyhaIDPopupButtons.NameErtek.Text = " ";
                EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible =
                EtkezJogcimIDDDB.Required = KonyhaIDPopupButtons.Required = EtkezModjaDDDB.Required = false;

                LakTamogatCheckBoxDB.Visible =
KerelemRendHavJov.Visible =
MasFizetDijatCheckBoxDB.Visible = false;
                AtadPanel.Visible = AtadVezPanel.Visible = true;
                KerelemRendHavJov.Reset();
            }
            // State "5" does the same as state "4" but does not call KerelemRendHavJov.Reset.
            if (AllapotDDDB.SelectedValue == "5")
            {
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;

                KerelmezesModjaDDDB.SelectedValue = "0";

                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                HideIlletekessegbol.Visible = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                EtkezModjaDDDB.SelectedValue = "0";
                EtkezJogcimIDDDB.SelectedValue = "0";
                KonyhaIDPopupButtons.IDErtek.Text = "0";
                KonyhaIDPopupButtons.NameErtek.Text = " ";
                EtkezAdatVezPanel.Visible = EtkezAdatPanel.Visible =
                EtkezJogcimIDDDB.Required = KonyhaIDPopupButtons.Required = EtkezModjaDDDB.Required = false;

                AtadPanel.Visible = AtadVezPanel.Visible = true;

                LakTamogatCheckBoxDB.Visible =
KerelemRendHavJov.Visible =
MasFizetDijatCheckBoxDB.Visible = false;
            }


        }


        /// <summary>
        /// Outside popup mode, returns to the caller's ReturnURL. Inside a popup it only hides the
        /// detail panel.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(EtkKerelemIFC.myAdatok.ReturnURL);
            }
            else
            {
                EtkKerelemReszletesAdatokPanel.Visible = false;
            }
        }


        /// <summary>
        /// Server validation: the Iktatoszam is valid only when no EtkezKerelem row already has it.
        /// The value is passed as a parameter, and a null text is sent as an empty string.
        /// </summary>
        protected void MarVanIlyenIktatoszam(object sender, ServerValidateEventArgs args)
        {
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM EtkezKerelem WHERE Iktatoszam=@Iktatoszam";
            cmd.Parameters.AddWithValue("@Iktatoszam", IktatoszamTextBoxLabel.Text ?? "");
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            int actcount = Convert.ToInt32(cmd.ExecuteScalar());

            if (actcount == 0)
            {
                args.IsValid = true;
            }
            else
            {
                con.Close();
                args.IsValid = false;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Calls EtkKerelemBtnNyitZar.SzukitoGC_Edit_Mode_Event before the alapAdatok
            // validation group runs.
            EtkKerelemBtnNyitZar.SzukitoGC_Edit_Mode_Event();
            Page.Validate("alapAdatok");
            if (!Page.IsValid)
                return;

            // The duplicate Iktatoszam check runs only for new records, because an edited record
            // would always find its own number.
            if (ujKerelem)
            {
                Page.Validate("IktatoszamVG");
                if (!Page.IsValid)
                    return;
            }

            // Ellenőrzés: egyazon ellátotnak ne legyen 60 napnál rövidebb idő elteltével új kérelme, hanem módosítsák az előzőt.
            DateTime ma = System.DateTime.Now;
            DateTime hatvan_nappal_ezelott = ma.AddDays(-60);

            // Counts requests of the same client in the same state with a receipt date from 60
            // days ago up to today.
            SqlCommand DBCommand = con.CreateCommand();
            DBCommand.CommandText = "SELECT COUNT(*) FROM EtkezKerelem";
            DBCommand.CommandText += " WHERE BeerkezesDatuma BETWEEN " +
                            "'" + hatvan_nappal_ezelott.ToString("yyyy.MM.dd") + "' AND '" + ma.ToString("yyyy.MM.dd") + "'" +
                            " AND UgyfelID = @UgyfelID AND Allapot = @Allapot ";
            DBCommand.Parameters.AddWithValue("@UgyfelID", UgyfelPopupButtons.IDErtek.Text ?? "");
            DBCommand.Parameters.AddWithValue("@Allapot", AllapotDDDB.SelectedValue ?? "");

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            int actcount = Convert.ToInt32(DBCommand.ExecuteScalar());
            con.Close();

            // A new record is warned about on any match, and an edit only on more than one, since
            // the edited record itself can be counted. For example, an edit with a count of 1
            // saves directly, while a count of 2 shows ConfirmPanel. The warning is never shown in
            // popup mode or after YesButton_Click.
            if ((POPUP != "1") && !mentesMegerositve && (actcount > (ujKerelem ? 0 : 1)))
            {
                // a rögzítés idejére figyelmeztetés
                chcekInfo.Text = "<strong>" + HttpUtility.HtmlEncode(UgyfelPopupButtons.Text) + "</strong> jogosult részére már van ilyen állapotú kérelem rögzítve az utolsó 60 napban, biztos menteni akarja?";
                PopupControl.PopupControlID = "ConfirmPanel";
                PopupControl.Show();
                return;
            }
            else
            {
                // Saves the main record through the form control, then fills the state list again.
                EtkKerelemIFC.Save_Main();

                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);

                // Only edits are logged: the main row and the child table are written as text
                // inside a LogText element. DDL_naplo turns coded values into text through
                // Kerelem_DDL_naplo.
                if (!ujKerelem)
                {
                    NewLog evLog = new NewLog(6, MenuNumber, con);
                    if (evLog.ErrorCode == 0)
                    {
                        evLog.DDL_naplo += new NewLog.DDL_Delegate(Kerelem_DDL_naplo);


                        System.Text.StringBuilder strLogTxt = new System.Text.StringBuilder();
                        strLogTxt.AppendLine("<LogText>");
                        evLog.Write_MainTable_Log(ref strLogTxt, EtkKerelemIFC.EditDataRowSzGC, "Main");
                        evLog.Write_TempTable_Log(ref strLogTxt, Indokoltsag.EtkIndokDataTable, "Indok");

                        // The opening "<LogText>" plus its line break is at most 11 characters. A
                        // length above 15 therefore means the Write_* calls added content, and
                        // only then is the entry closed and written.
                        if (strLogTxt.Length > 15)
                        {
                            strLogTxt.AppendLine("</LogText>");
                            evLog.Event = strLogTxt.ToString();
                            evLog.EventType = 0;
                            evLog.Write_Log();
                        }
                    }
                }
                #region Segéd táblák mentése

                ujKerelem = false;
                if (Indokoltsag != null)
                {
                    // Every child row is stamped with the saved record's EditID before the adapter
                    // writes them. Rows created while the record was still new therefore end up
                    // linked to the stored record.
                    foreach (System.Data.DataRow myrow in Indokoltsag.EtkIndokDataTable.Rows)
                    {
                        myrow["EtkKerelemID"] = EtkKerelemIFC.myAdatok.EditID;
                    }
                    if (con.State != System.Data.ConnectionState.Open)
                        con.Open();
                    // The adapter inserts, updates or deletes each row according to its row state,
                    // on the connection opened just before.
                    Indokoltsag.EtkIndokSqlDataAdapter.Update(Indokoltsag.EtkIndokDataTable);
                }
                #endregion

                con.Close();

                if (POPUP != "1")
                {
                    Response.Redirect(EtkKerelemIFC.myAdatok.ReturnURL);
                }
                else
                {
                    EtkKerelemReszletesAdatokPanel.Visible = false;
                }
            }
        }
        /// <summary>
        /// For the code '1', translates a state number into its text through
        /// Szoveg.HSNYKerelemAllapota, where column 1 holds the code and column 0 the text. For
        /// example, mit 2 returns the text of the row whose code is "2". Any other code, or a
        /// number not in the table, returns "".
        /// </summary>
        private string Kerelem_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
            {
                for (int b = 0; b < Szoveg.HSNYKerelemAllapota.GetLength(0); b++)
                {
                    if (Szoveg.HSNYKerelemAllapota[b, 1] == mit.ToString())
                    {
                        return Szoveg.HSNYKerelemAllapota[b, 0];
                    }
                }
            }
            return "";
        }


        /// <summary>
        /// Returns the earlier requests that the check button lists. These are the same client's
        /// requests in the same state received in the 60 days up to the entered receipt date, plus
        /// any EtkezFelvetel record of the client whose entitlement period covers that date. A
        /// missing end date is replaced by a far-future constant, so open periods always count.
        /// </summary>
        DataTable GetKerelemData()
        {
            // The receipt date is split on '.' and parts 0, 1 and 2 are read as year, month and
            // day. A trailing dot adds an empty fourth part, which is not read.
            string[] datumok = BeerkezesDatumaInputDate.Text.Split('.');
            DateTime ha_beerk_ekkor = new DateTime(int.Parse(datumok[0]), int.Parse(datumok[1]), int.Parse(datumok[2]));
            DateTime hatvan_nappal_ezelott = ha_beerk_ekkor.AddDays(-60);

            int ugyfelID;
            // If parsing fails, TryParse leaves 0, so the query then matches client ID 0 or state
            // 0.
            int.TryParse(UgyfelPopupButtons.IDErtek.Text, out ugyfelID);
            int allapot;
            int.TryParse(AllapotDDDB.SelectedValue, out allapot);

            System.Text.StringBuilder myquery = new System.Text.StringBuilder();
            myquery.Append("SELECT EK.EtkKerelemID,Iktatoszam,EK.UgyfelID,Allapot,");
            myquery.Append("EK.Kerbrivemex_Nev,EK.UgyintezoID,PotlasHatIdo,");
            myquery.Append("ISNULL(convert(nvarchar(10),BeerkezesDatuma,102),'') AS BeerkezesDatumaS,");
            myquery.Append("(SELECT UgyfelNev FROM EtkUgyfelAdatok AS EUA4 WHERE EUA4.UgyfelID = EK.UgyfelID) AS UgyfelNev,");
            myquery.Append("(SELECT SzulIdoS FROM EtkUgyfelAdatok AS EUA2 WHERE EUA2.UgyfelID = EK.UgyfelID) AS SzulIdoS,");
            myquery.Append("(CASE Allapot");
            // Each pair in Szoveg.EtkezAllapotaURL adds one WHEN branch mapping a state code
            // (element 1) to a URL (element 0). States without a pair get NULL.
            foreach (string[] ta in Szoveg.EtkezAllapotaURL)
            {
                myquery.Append(" WHEN '" + ta[1] + "' THEN '" + ta[0] + "'");
            }
            myquery.Append(" END) AS URL");
            myquery.Append(" FROM EtkezKerelem EK");
            myquery.Append(" LEFT OUTER JOIN EtkezFelvetel HF ON EK.EtkKerelemID=HF.KerelemID");
            myquery.Append(" WHERE ((BeerkezesDatuma BETWEEN ");
            myquery.Append("'" + hatvan_nappal_ezelott.ToString("yyyy.MM.dd") + "' AND '" + ha_beerk_ekkor.ToString("yyyy.MM.dd") + "'");
            myquery.Append(" AND EK.UgyfelID = " + ugyfelID + " AND Allapot = " + allapot + ") ");
            myquery.Append("OR ");
            myquery.Append("(HF.JogosultsagKezd <= '" + ha_beerk_ekkor.ToString("yyyy.MM.dd") + "' AND ISNULL(HF.JogosultsagVege,'2099.12.31') >=");
            myquery.Append(" '" + ha_beerk_ekkor.ToString("yyyy.MM.dd") + "' AND HF.UgyfelID = " + ugyfelID + " ))");
            myquery.Append(" ORDER BY BeerkezesDatuma ");
            SelectString littlesel = new SelectString(myquery.ToString(), "Result");
            return DataBaseFuncClass.RetriveWholeTable(littlesel, con);
        }


        /// <summary>
        /// Confirms the duplicate warning: sets the flag and runs the save again in this same
        /// request. If the save redirects, Response.Redirect ends the request, so the refill below
        /// only takes effect in popup mode.
        /// </summary>
        protected void YesButton_Click(object sender, EventArgs e)
        {
            PopupControl.Hide();
            mentesMegerositve = true;
            SaveButton_Click(sender, e);

            AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
        }

        protected void NoButton_Click(object sender, EventArgs e)
        {

            PopupControl.Hide();
        }


        /// <summary>
        /// Before listing earlier requests it needs a receipt date, a state other than "0", and a
        /// client ID other than "0" or empty. The label nincsInfo is shown when nothing is found,
        /// and the result popup opens either way.
        /// </summary>
        protected void EllenorzesButton_Click(object sender, EventArgs e)
        {
            MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Beérkezés dátuma' mező kitöltése kötelező!");
            if (BeerkezesDatumaInputDate.Text.Length == 0)
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Beérkezés dátuma' mező kitöltése kötelező!");
                return;
            }
            if (AllapotDDDB.SelectedValue == "0")
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Kérelem állalpota' lista kitöltése kötelező!");
                return;
            }
            if (UgyfelPopupButtons.IDErtek.Text.Equals("0") || UgyfelPopupButtons.IDErtek.Text.Equals(""))
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Ellátott neve' mező kitöltése kötelező!");
                return;
            }

            DataTable myrows = GetKerelemData();
            KerelemGridView.DataSource = myrows;
            KerelemGridView.DataBind();

            if (myrows.Rows.Count == 0)
            {
                nincsInfo.Visible = true;
            }
            else
            {
                nincsInfo.Visible = false;
            }

            EllenorzesModalPopup.Show();
        }

        protected void CloseButton_Click(object sender, EventArgs e)
        {

            EllenorzesModalPopup.Hide();
        }





        #region Indokoltsag

        /// <summary>
        /// The grid's data key is the child row's EtkIndokID. The row is looked up with Rows.Find,
        /// which relies on that column being the table's primary key, and its values are loaded
        /// into the popup.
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
        protected void ButtonNewIndokoltsag_Click(object sender, EventArgs e)
        {
            // The new key is one more than the largest EtkIndokID in the table, and 1 when the
            // table is empty. For example, keys 3 and 7 give 8. It is unique only within this
            // table.
            int Max = 0;
            foreach (System.Data.DataRow drj in Indokoltsag.EtkIndokDataTable.Rows)
            {
                int act_indepID = System.Convert.ToInt32(drj["EtkIndokID"]);
                if (act_indepID > Max) Max = act_indepID;
            }

            Max++;
            IndokoltsagEditRow = Indokoltsag.EtkIndokDataTable.NewRow();
            IndokoltsagEditRow["EtkIndokID"] = Max;
            IndokoltsagDDDB.SelectedValue= "0";

            ujIndokoltsag = true;
            IndokoltsagMutato = Max;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
            IndokoltsagPopup.Show();
        }

        /// <summary>
        /// Closes the popup without changes. Setting IndokoltsagMutato to -1 stops Page_Load from
        /// reopening it.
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
        /// Validates the popup, then sets the main state from the result: "1" leads to state "1",
        /// and any other value to state "2". Setting SelectedValue in code raises no
        /// SelectedIndexChanged, so the section layout is updated by the postback that the script
        /// at the end of this method triggers.
        /// </summary>
        private void IndokoltsagSaveButton_Click(object sender, EventArgs e)
        {
            EKErrorMsgController.Set_Show_Errors(IndokoltsagVizsgalatPanel, true);
            Page.Validate("IndokoltsagAdatok");
            if (!Page.IsValid)
                return;

            if (IndokoltsagDDDB.SelectedValue == "1")
            {
                EllatasraCheckBoxDB.Checked = false;
                AllapotDDDB.SelectedValue = "1";
            }
            else
            {
                EllatasraCheckBoxDB.Checked = false;
                AllapotDDDB.SelectedValue = "2";
            }

            // An existing row is updated where it stands, while a new row is filled first and then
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

            // Registers a script that posts back IndokoltsagUpdatePanel once the response has
            // loaded, so the updated state layout is applied on the next request.
            System.Text.StringBuilder strSc = new System.Text.StringBuilder();
            strSc.Append("<script language='JavaScript' type='text/javascript'>\n");
            strSc.Append("<!--\n");
            strSc.Append(this.ClientScript.GetPostBackEventReference(this.IndokoltsagUpdatePanel, "PBArg") + ";\n");
            strSc.Append("// -->\n");
            strSc.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", strSc.ToString());

        }



        /// <summary>
        /// Copies the popup values into the row. IndokTXT is "Indokolt" for value "1" and "Nem
        /// indokolt" for any other value. EtkKerelemID gets the current EditID, which
        /// SaveButton_Click overwrites with the saved ID.
        /// </summary>
        void save_Indokoltsag(System.Data.DataRow ParamRow)
        {
            ParamRow["EtkKerelemID"] = EtkKerelemIFC.myAdatok.EditID;
            ParamRow["EtkIndokoltsagAllapota"] = IndokoltsagDDDB.SelectedValue;
            ParamRow["VizsgalatIdeje"] = VizsgalatIdejeID.Text;
            if (IndokoltsagDDDB.SelectedValue.Equals("1"))
            {
                ParamRow["IndokTXT"] = "Indokolt";
            }
            else
            {
                ParamRow["IndokTXT"] = "Nem indokolt";
            }
        }
        /// <summary>
        /// Besides filling the popup from the row, it also writes the current EditID into the row's
        /// EtkKerelemID.
        /// </summary>
        void load_Indokoltsag(System.Data.DataRow ParamRow)
        {
            ParamRow["EtkKerelemID"] = EtkKerelemIFC.myAdatok.EditID;
            IndokoltsagDDDB.SelectedValue = ParamRow["EtkIndokoltsagAllapota"].ToString();

            VizsgalatIdejeID.FromDateField(ParamRow);
        }
        /// <summary>
        /// Replaces the whole child set with the rows stored for the given request ID and rebinds
        /// the grid. ID 0 is used for a new request.
        /// </summary>
        void load_Indokoltsagok(int muti)
        {
            Indokoltsag = new EtkKerelemIndokoltsagClass(muti, con);
            IndokoltsagGridView.DataSource = Indokoltsag.EtkIndokDataTable;
            IndokoltsagGridView.DataBind();
        }

        #endregion

        #region Vezérlők

        /// <summary>
        /// Control fields of the page. ASP.NET assigns each of these fields to the markup control
        /// whose ID matches its name, so a renamed field no longer receives its control.
        /// </summary>
        protected InsertFormControl EtkKerelemIFC;
        protected ErrorMsgController EKErrorMsgController;
        protected Panel EtkKerelemPanel;
        protected UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;
        protected Panel EtkKerelemReszletesAdatokPanel;
        protected Label LblRontott;
        protected BtnNyitZar EtkKerelemBtnNyitZar;
        protected UpdatePanel KerelemUpdatePanel;
        protected Panel AlapadatokVezPanel;
        protected Label AlapadatokLabel;
        protected Image AlapadatokImage;
        protected CollapsiblePanelExtender AlapadatokColPanExt;
        protected Panel AlapadatokPanel;
        protected TextBoxLabel TelephelyIDTextBoxLabel;
        protected TextBoxLabel UgyintezoIDTextBoxLabel;
        protected InputDate BeerkezesDatumaInputDate;
        protected TextBoxLabel IktatoszamTextBoxLabel;
        protected TextBoxLabel Kerbrivemex_NevTextBoxLabel;
        protected DropDownDataBase AllapotDDDB;
        protected InputDate AllapotDatumInputDate;
        protected CheckBoxDB EllatasraCheckBoxDB;
        protected UpdatePanel JogosultUpdatePanel;
        protected Panel JogosultVezPanel;
        protected Label JogosultLabel;
        protected Image JogosultImage;
        protected CollapsiblePanelExtender JogosultColPanExt;
        protected Panel JogosultPanel;
        protected UpdatePanel UpdatePanel2;
        protected DropDownDataBase DDDBTitulus;
        protected PopupButtons UgyfelPopupButtons;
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
        protected UserControls.HSNYRendHavJov KerelemRendHavJov;
        protected CheckBoxDB IngyenKajaCheckBoxDB;
        protected CheckBoxDB MasFizetDijatCheckBoxDB;
        protected LineBreak LineBreak28;
        protected CheckBoxDB LakTamogatCheckBoxDB;
        protected LineBreak LineBreak16;
        protected UpdatePanel MasFizetUpdatePanel;
        protected Panel MasFizetVezPanel;
        protected Label MasFizetLabel;
        protected Image MasFizetImage;
        protected CollapsiblePanelExtender MasFizetColPanExt;
        protected Panel MasFizetPanel;
        protected PopupButtons MasFizetPopupButtons;
        protected TextBoxLabel FizetTelTextBoxLabel;
        protected TextBoxLabel FizetoEMailTextBoxLabel;
        protected TextBoxLabel FizetoCimeTextBoxLabel;
        protected LineBreak LineBreak29;
        protected InputDateRange FizetoInputDateRange;
        protected UpdatePanel KerelmezesUpdatePanel;
        protected Panel KerelmezesVezPanel;
        protected Label KerelmezesLabel;
        protected Image KerelmezesImage;
        protected CollapsiblePanelExtender KerelmezesColPanExt;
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
        protected CollapsiblePanelExtender AtadLabelColPanExt;
        protected Panel AtadPanel;
        protected TextBoxLabel AtadIktatoSzamTextBoxLabel;
        protected InputDate AtadDatumInputDate;
        protected UpdatePanel ElutasitUpdatePanel;
        protected Panel ElutasitVezPanel;
        protected Label ElutasitLabel;
        protected Image ElutasitImage;
        protected CollapsiblePanelExtender ElutasitLabelColPanExt;
        protected Panel ElutasitPanel;
        protected TextBoxLabel ElutIktatoSzamTextBoxLabel;
        protected InputDate ElutDatumInputDate;
        protected CheckBoxDB FellebbezettCheckBoxDB;
        protected LineBreak LineBreak3;
        protected PopupButtons ElutindokPopupButtons;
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
        protected CollapsiblePanelExtender EtkezAdatColPanExt;
        protected Panel EtkezAdatPanel;
        protected DropDownDataBase EtkezJogcimIDDDB;
        protected PopupButtons KonyhaIDPopupButtons;
        protected TextBoxLabel KoCimeTextBoxLabel;
        protected DropDownDataBase EtkezModjaDDDB;
        protected CheckBoxDB DietasCheckBoxDB;
        protected UpdatePanel MegjegyzUpdatePanel;
        protected Panel MegjegyzVezPanel;
        protected Label MegjegyzLabel;
        protected Image MegjegyzImage;
        protected CollapsiblePanelExtender MegjegyzColPanExt;
        protected Panel MegjegyzPanel;
        protected TextBoxLabel MegjegyzTextBoxLabel;
        protected UpdatePanel IndokoltsagUpdatePanel;
        protected Panel IndokoltsagVezPanel;
        protected Label IndokoltsagPanelLabel;
        protected Image IndokoltsagImg;
        protected CollapsiblePanelExtender IndokoltsagPanelColPanExt;
        protected Panel IndokoltsagPanel;
        protected GridView IndokoltsagGridView;
        protected Button NewIndokoltsagButton;
        protected Button IndokoltsagKamuButton;
        /// <summary>
        /// Modal popup for editing one child row. Page_Load reshows it while IndokoltsagMutato is
        /// above -1.
        /// </summary>
        protected ModalPopupExtender IndokoltsagPopup;
        protected CheckBoxDB rontottCheckBoxDB;
        protected TextBoxLabel RogzitoTextBoxLabel;
        protected TextBoxLabel RogzitesDatumaTextBoxLabel;
        protected SzukitoButtonsControl EtkKerelemSzBC;
        protected Panel EllenorzesInfo;
        protected UpdatePanel EllenorzesInfoUpdatePanel;
        protected Label nincsInfo;
        protected GridView KerelemGridView;
        protected Button CloseButton;
        protected Button EllenorzesKamuButton;
        protected ModalPopupExtender EllenorzesModalPopup;
        protected Button Kamu1Button;
        /// <summary>
        /// Modal popup for the duplicate warning. SaveButton_Click points it at ConfirmPanel before
        /// showing it, and YesButton_Click and NoButton_Click hide it.
        /// </summary>
        protected ModalPopupExtender PopupControl;
        protected Panel ConfirmPanel;
        protected Label chcekInfo;
        protected Button YesButton;
        protected Button NoButton;
        protected Panel IndokoltsagVizsgalatPanel;
        protected UpdatePanel IndokoltsagVizsgalatUpdatePanel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ErrorMessageFO;
        protected Label IndokoltsagLabel;
        protected InputDate VizsgalatIdejeID;
        protected DropDownDataBase IndokoltsagDDDB;
        protected LineBreak LineBreak14;
        protected ButtonPanelControl IndokoltsagReszlBPC;
        protected Panel SelectMindenPanel;
        protected UpdatePanel SelectMindenUpdatePanel;
        protected Button KamuButton10;
        protected Label SelectMindenLabel;
        /// <summary>
        /// Selection table shared by the four lookups. Each search handler replaces its data object
        /// and filter before showing it.
        /// </summary>
        protected SzukitoTablaControl SelectMindenSzTC;
        protected Button SelectMindenMaradButton;
        protected Button SelectMindenCancelButton;
        protected Button SM_Button;
        /// <summary>
        /// Modal popup around the shared selection table. intSelMindPopUp records whether it is
        /// open and for which lookup.
        /// </summary>
        protected ModalPopupExtender SelMinPopUp;
        /// <summary>
        /// Popup window that loads a lookup's editor page from the URL built in
        /// MindPopUp_Edit_Event.
        /// </summary>
        protected PopupEditWindow EditPEW;

        #endregion

    }
}
