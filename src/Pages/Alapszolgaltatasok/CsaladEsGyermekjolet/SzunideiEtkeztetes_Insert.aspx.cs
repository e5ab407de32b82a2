/*
 * Drives an ASP.NET Web Forms page that records holiday-meal entries (CsGyJSzunEtk), either one
 * through the InsertFormControl or as a group for every matching client. Page_PreInit restores the
 * page's flags from session, and Page_Unload writes them back, under keys prefixed by "SzunEtk"
 * plus the Iframe query value. Page_Load wires the controls and, on the first request only, loads
 * the form data from the session key named by LOAD. A shared modal list (SelMinPopUp) serves three
 * pickers, client, settlement and worker, and SelMindPopUp (1, 2, 3, or 0 for closed) tells its
 * handlers which PopupButtons to fill or reset. Saving validates the "AlapAdatok" group, saves
 * through the form control, writes a change log for edits, then redirects or hides the panel.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.UserControls;
using AjaxControlToolkit;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek;
using synoro.Pages.Common.kodtarak;
using System.Text;
using System.Data;
using System.Data.Common;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class SzunideiEtkeztetes_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Kept in session per page instance together with SelMindPopUp, ujSzunEtk and ujRekord, so
        /// the value survives postbacks.
        /// </summary>
        int SzolgalaltVagyKozpont = 1;
        /// <summary>
        /// Which picker the shared list popup is serving: 1 client, 2 settlement, 3 worker, 0 when
        /// it is closed.
        /// </summary>
        int SelMindPopUp;
        bool ujSzunEtk;
        /// <summary>
        /// True from a New event until a save finishes; it decides whether recorder and date are
        /// filled and whether a change log is written.
        /// </summary>
        bool ujRekord;

        /// <summary>
        /// Menu identifier passed to NewLog when an edit is logged.
        /// </summary>
        int MenuNumber = 1616;

        IErrorMasterP MyMasterPage;
        SqlConnection con;
        private string UniqCode = "Sz";
        /// <summary>
        /// Read from the query string on every access; "1" means the page runs inside a popup with
        /// the empty master page.
        /// </summary>
        private string POPUP { get { return Request.QueryString["POPUP"]; } }
        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        #region Page load

        /// <summary>
        /// Runs before the master page is fixed, which is why the POPUP master switch has to happen
        /// here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1")
                MasterPageFile = "~/EmptyMasterPage.master";

            // The database connection is chosen by the Catalog cookie, so a request without that
            // cookie fails here.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Suffixing the key with the Iframe query value gives each page instance its own
            // session entries, so two open instances do not overwrite each other's flags.
            UniqCode = "SzunEtk" + Request.QueryString["Iframe"];
            Session.Timeout = 300;

            // Only the SelMindPopUp key is checked; the other three are assumed present because
            // Page_Unload always writes all four together. On a first visit the field defaults
            // stay.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                SzolgalaltVagyKozpont = (int)Session[UniqCode + "SzolgalaltVagyKozpont"];
                ujSzunEtk = (bool)Session[UniqCode + "ujSzunEkt"];
                ujRekord = (bool)Session[UniqCode + "ujRekord"];
            }
        }

        /// <summary>
        /// Stores the four flags at the end of every request so Page_PreInit can restore them on
        /// the next postback.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "ujSzunEkt"] = ujSzunEtk;
            Session[UniqCode + "ujRekord"] = ujRekord;
            Session[UniqCode + "SzolgalaltVagyKozpont"] = SzolgalaltVagyKozpont;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Kept for SaveButton_Click, which reports the date-order error through the master
            // page.
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            if (POPUP != "1")
            {
                #region Setting title

                HtmlGenericControl MyMenu = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3":
                        MyMenu.InnerText = "Család-és gyermekjólét szolgálat/Szünidei étkeztetés";
                        break;
                    case "4":
                        MyMenu.InnerText = "Család-és gyermekjólét központ/Szünidei étkeztetés";
                        break;
                }
                #endregion
            }

            // The panel reference is handed to the form control on every request, postbacks
            // included.
            SzunideiEtkeztetesIFC.reszletesPanel = SzunideiEtkeztetesReszletesAdatokPanel;

            if (!IsPostBack)
            {
                SzunetTipusDDDB.FillFromArray(synoro.Class.Szoveg.SzunetTipus, true);

                // LOAD names a session key under which the calling page left an
                // InsData_SzunideiEtkeztetes; a missing entry makes the Init call below throw.
                string MyLoad = Request.QueryString["LOAD"];
                SzunideiEtkeztetesIFC.myAdatok = (InsData_SzunideiEtkeztetes)Session[MyLoad];
                SzunideiEtkeztetesIFC.myAdatok.Init();

                // The New/Edit handlers are attached only on the first request and before
                // SzunideiEtkeztetesIFC.Init(), so they are in place for anything Init raises.
                SzunideiEtkeztetesIFC.New_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(SzunideiEtkeztetes_New_Item_Event);
                SzunideiEtkeztetesIFC.Edit_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(SzunideiEtkeztetes_Edit_Mode_Event);

                SzunideiEtkeztetesIFC.Init();
            }

            // Dynamically attached handlers do not survive a postback, so the save, cancel and
            // picker handlers are attached again on every load.
            SzunideiEtkeztetesSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            SzunideiEtkeztetesSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);

            #region Popupok beállítása
            CsGyJUgyfelPopupButtons.BtnSearch_Click += new EventHandler(CsGyJUgyfelPopupButtons_ButtonPopupSearch_Click);
            CsGyJUgyfelPopupButtons.BtnDelete_Click += new EventHandler(CsGyJUgyfelPopupButtons_BtnDelete_Click);

            TelepulesPopupButtons.BtnSearch_Click += new EventHandler(TelepulesPopupButtons_ButtonPopupSearch_Click);
            TelepulesPopupButtons.BtnDelete_Click += new EventHandler(TelepulesPopupButtons_BtnDelete_Click);

            DolgozoPopupButtons.BtnSearch_Click += new EventHandler(DolgozoPopupButtons_ButtonPopupSearch_Click);
            DolgozoPopupButtons.BtnDelete_Click += new EventHandler(DolgozoPopupButtons_BtnDelete_Click);
            #endregion

            // While the list popup is open, its handlers are attached again and it is shown again,
            // so a click inside it on this postback reaches the right handler.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

                SelMinPopUp.Show();
            }

            // The clerk field always shows the membership key of the logged-in user.
            TBLUgyintezoID.Text = Membership.GetUser().ProviderUserKey.ToString();

            // These two handlers keep Helyben and Hazhoz from both being checked.
            ChkBxHelyben.CheckedChanged += new EventHandler(ChkBxHelyben_CheckedChanged);
            ChkBxHazhoz.CheckedChanged += new EventHandler(ChkBxHazhoz_CheckedChanged);
        }

        #endregion

        #region Szűrő indexek

        // Popupok működtetése

        #region PopUpok
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // Closes the list and keeps the current selection; the session entry is also updated
            // right away, besides the write in Page_Unload.
            SelMinPopUp.Hide();
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }


        /// <summary>
        /// Closes the list and clears the PopupButtons of whichever picker opened it.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1: CsGyJUgyfel_Cancel(); break;
                case 2: Telepules_Cancel(); break;
                case 3: Dolgozo_Cancel(); break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Receives the chosen row's ID and passes it to the picker that opened the list, which
        /// fills its ID and display name.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1: CsGyJUgyfel_Selected(selvalue); break;
                case 2: Telepules_Selected(selvalue); break;
                case 3: Dolgozo_Selected(selvalue); break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        #endregion

        #region Ügyfél
        /// <summary>
        /// Opens the edit page of the chosen picker in EditPEW as a popup; the target page finds
        /// its data in session under the fixed Loadpage key.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas InsData_myMindPopUp;
            string Loadpage = "f348fh378fhfir8ug3";
            string mypage_url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (SelMindPopUp)
            {
                case 1:
                    CsGyJUgyfel_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case 2:
                    Telepules_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case 3:
                    Dolgozo_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                // Keeps the out variable assigned when SelMindPopUp is 0 or unknown.
                default:
                    InsData_myMindPopUp = new InsData_CsGyJUgyfel();
                    break;
            }

            // Incrementing the counter gives each opened editor a new Iframe suffix ("EdNew" plus
            // the number), so its own session keys differ from any earlier one.
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + Loadpage + "&POPUP=1" + "&Iframe=EdNew" + Log.UniqCode.ToString();
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            // An editvalue of 0 comes from MindPopUp_New_Event and opens the editor for a new
            // record.
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[Loadpage] = InsData_myMindPopUp;
            EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// The "new" button reuses the edit path with ID 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }

        // Cancel rutin
        private void CsGyJUgyfel_Cancel()
        {
            CsGyJUgyfelPopupButtons.reset();
        }

        // Kiválasztott tétel betöltése
        private void CsGyJUgyfel_Selected(int indike)
        {
            CsGyJUgyfelPopupButtons.IDErtek.Text = indike.ToString();
            // Builds the display name as optional title, family name, given name and the birth
            // date in yyyy.mm.dd form (CONVERT style 102) in brackets; ISNULL turns a missing
            // title or birth date into an empty string, giving for example "Family Given ()".
            CsGyJUgyfelPopupButtons.NameErtek.Text =
                DataBaseFuncClass.RetriveOneCell(String.Format(@"SELECT  ISNULL(T.Megnevezes + ' ', '') + U.Vez_Nev + ' ' + U.Uto_Nev  
                + ' (' +ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') + ')' AS UgyfelNev
                FROM SzeUgyfel AS U LEFT OUTER JOIN SzeTitulus AS T ON U.TitulusID = T.ID 
                WHERE U.UgyfelID = {0}", indike), "UgyfelNev", con);
        }

        // Kiválasztott tétel szerkesztése
        private void CsGyJUgyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_CsGyJUgyfel();
        }
        #endregion

        #region ButtonUgyfelPopupEvent
        private void CsGyJUgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            CsGyJUgyfel_Cancel();
        }

        /// <summary>
        /// Sets up the shared list for clients; this is the only picker whose list has a "new"
        /// button (VanUjGomb true).
        /// </summary>
        private void CsGyJUgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            // Listázó control beállítása
            SelectMindenSzTC.VanUjGomb = true;

            SelectMindenSzTC.myAdatok = new SelData_CsGyJUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // Clears the extra filter both on the control and in the session entry keyed by the
            // Iframe value, so no earlier picker's filter stays in place.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Ellátott";
            // Attached here because Page_Load attached these only when SelMindPopUp was already
            // above 0, which it was not during this request.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);


            // GridView
            SelMindPopUp = 1;

            // Stored right away so the next postback, in Page_PreInit, knows the popup is open and
            // for which picker.
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Települések
        // Cancel rutin
        private void Telepules_Cancel()
        {
            TelepulesPopupButtons.reset();
        }

        // Kiválasztott tétel betöltése
        private void Telepules_Selected(int indike)
        {
            TelepulesPopupButtons.IDErtek.Text = indike.ToString();
            // The display text is the settlement name looked up by its ID.
            TelepulesPopupButtons.NameErtek.Text =
                DataBaseFuncClass.RetriveOneCell(string.Format(
                @"SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", indike), 
                "TelepulesNev", con);
        }

        // Kiválasztott tétel szerkesztése
        private void Telepules_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
            InsData_myMindPopUp = new InsData_CimTelepules();
        }
        #endregion

        #region ButtonTelepulesPopup
        private void TelepulesPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Telepules_Cancel();
        }

        /// <summary>
        /// Same setup as the client picker but for settlements, without a "new" button and with no
        /// extra filter.
        /// </summary>
        private void TelepulesPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            // Listázó control beállítása
            SelectMindenSzTC.VanUjGomb = false;

            SelectMindenSzTC.myAdatok = new SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Ellátást bizosító település";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);


            // GridView
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Dolgozok
        // Cancel rutin
        private void Dolgozo_Cancel()
        {
            DolgozoPopupButtons.reset();
        }

        // Kiválasztott tétel betöltése
        private void Dolgozo_Selected(int indike)
        {
            DolgozoPopupButtons.IDErtek.Text = indike.ToString();
            // The display text is the worker name looked up by its ID.
            DolgozoPopupButtons.NameErtek.Text =
                DataBaseFuncClass.RetriveOneCell(string.Format(
                @"SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike), 
                "DolgozoNev", con);
        }

        // Kiválasztott tétel szerkesztése
        private void Dolgozo_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
            InsData_myMindPopUp = new InsData_CsGyJDolgozo();
        }
        #endregion

        #region ButtonDolgozoPopup
        private void DolgozoPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Dolgozo_Cancel();
        }

        /// <summary>
        /// Worker list: POPUP is fixed to "1", DOLGOZO_TIPUS "4" and the page's MODUL go in as
        /// parameters, and the extra filter limits rows to rontott=0 and Aktiv=1.
        /// </summary>
        private void DolgozoPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            // Listázó control beállítása
            SelectMindenSzTC.VanUjGomb = false;

            SelectMindenSzTC.myAdatok = new SelData_CsGyJDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = "1";
            SelectMindenSzTC.myAdatok.paramok["DOLGOZO_TIPUS"] = "4";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND rontott=0 AND Aktiv=1";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Családsegítő";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);


            // GridView
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #endregion

        /// <summary>
        /// Locks the form by the Rontott box: once it is checked, the pickers and checkboxes are
        /// disabled, including Rontott itself so it cannot be cleared here, and the text, type and
        /// date fields become read-only.
        /// </summary>
        private void SetControlsVisable(bool visable = false)
        {
            ChkBxMindenNap.Enabled = ChkBxHazhoz.Enabled = ChkBxHelyben.Enabled = DolgozoPopupButtons.Enabled =
                TelepulesPopupButtons.Enabled = CsGyJUgyfelPopupButtons.Enabled = ChkBxRontott.Enabled = !ChkBxRontott.Checked;
            TBLblIntezmeny.ReadOnly = SzunetTipusDDDB.ReadOnly = SzunIdoRange.ReadOnly = ChkBxRontott.Checked;
        }

        private void ChkBxHazhoz_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxHazhoz.Checked)
                ChkBxHelyben.Checked = false;
        }

        private void ChkBxHelyben_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxHelyben.Checked)
                ChkBxHazhoz.Checked = false; 
        }

        #region LOG

        /// <summary>
        /// Supplies display text for drop-down values in the change log: for field kind '1' it
        /// finds the SzunetTipus row whose second column equals mit and returns that row's first
        /// column, e.g. mit 2 returns the label of the row holding "2"; any other kind or no match
        /// gives an empty string.
        /// </summary>
        private string MainTLog_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
            {
                for (int i = 0; i < synoro.Class.Szoveg.SzunetTipus.GetLength(0); i++)
                    if (synoro.Class.Szoveg.SzunetTipus[i, 1] == mit.ToString())
                        return synoro.Class.Szoveg.SzunetTipus[i, 0].ToString();
            }
            return "";
        }

        #endregion

        #region addOn

        #region csoportos étkeztetés

        /// <summary>
        /// Végigmegy azokon a személyeken, akiknek az időszaka lefedi
        /// a rögzítendő szünidei időszakot, és mindegyikre felvesz egy új
        /// szünidei étkeztetés rekordot, ha az adott időszakra még nincs
        /// érvényes szünidei étkeztetése.
        /// </summary>
        protected void BtnCsoportosFelvetel_Click(object sender, EventArgs e)
        {
            // Group recording, started by a button that is not wired in Page_Load; it uses the
            // same validation group as a single save.
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid) return;

            StringBuilder SelectCommand = new StringBuilder();
            // Selects the clients whose HHKezdete–HHVege period fully covers the entered holiday
            // range; the range goes in as the text of the two date boxes.
            SelectCommand.Append("SELECT U.UgyfelID, HHKezdete, HHVege FROM UgyfelSzocEtkView U ");
            SelectCommand.Append(" WHERE HHKezdete <= @mySzunKezdete AND @mySzunVege <= HHVege");
            SqlCommand ugyfelCommand = con.CreateCommand();
            ugyfelCommand.CommandText = SelectCommand.ToString();
            ugyfelCommand.Parameters.Add("@mySzunKezdete", SqlDbType.VarChar, 50).Value = SzunIdoRange.GetTolBox.Text;
            ugyfelCommand.Parameters.Add("@mySzunVege", SqlDbType.VarChar, 50).Value = SzunIdoRange.GetIgBox.Text;
            DataTable ugyfel_dt = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter(ugyfelCommand))
                adapter.Fill(ugyfel_dt);
            // A client is skipped when a non-voided record with exactly the same start and end
            // already exists; any other overlap does not stop the insert.
            foreach (DataRow dr in ugyfel_dt.Rows)
            {
                SqlCommand checkCommand = con.CreateCommand();
                checkCommand.CommandText = "SELECT UgyfelID FROM CsGyJSzunEtk WHERE Rontott = 0 AND UgyfelID=@myUgyfelID AND " +
                    "SzunKezdete = @mySzunKezdete AND SzunVege = @mySzunVege";
                checkCommand.Parameters.Add("@myUgyfelID", SqlDbType.Int).Value = dr["UgyfelID"];
                checkCommand.Parameters.Add("@mySzunKezdete", SqlDbType.VarChar, 50).Value = SzunIdoRange.GetTolBox.Text;
                checkCommand.Parameters.Add("@mySzunVege", SqlDbType.VarChar, 50).Value = SzunIdoRange.GetIgBox.Text;
                // The open check is repeated in each pass because insertSzunEtkRecord closes the
                // shared connection at its end.
                if (con.State != System.Data.ConnectionState.Open) con.Open();
                object found = checkCommand.ExecuteScalar();
                // No matching row gives null, which is read as 0 and leads to an insert.
                int user = (found == null || found == DBNull.Value) ? 0 : Convert.ToInt32(found);
                if (user == 0)
                    this.insertSzunEtkRecord((Int32)dr["UgyfelID"]);
            }
            con.Close();
            // After the batch the page leaves the same way as on cancel: redirect, or hide the
            // panel in popup mode.
            CancelButton_Click(null, null);
        }

        /// <summary>
        /// Inserts one CsGyJSzunEtk row for the client from the form's current values, then one
        /// CsGyJSzunEtkHavi row for each weekday of the range.
        /// </summary>
        private void insertSzunEtkRecord(Int32 ugyfelID)
        {
            StringBuilder insertCommand = new StringBuilder();
            insertCommand.Append("INSERT INTO CsGyJSzunEtk (SzunEtkDatum,RogzitesDatuma,UgyintezoID,UgyfelID,DolgozoID,TelepulesID,Intezmeny,SzunetTipus,SzunKezdete,SzunVege,Rontott,Helyben,Hazhoz,MindenNap) ");
            // SCOPE_IDENTITY() returns the new row's ID, which ExecuteScalar hands back for the
            // day rows.
            insertCommand.Append("VALUES (@mySzunEtkDatum,@myRogzitesDatuma,@myUgyintezoID,@myUgyfelID,@myDolgozoID,@myTelepulesID,@myIntezmeny,@mySzunetTipus,@mySzunKezdete,@mySzunVege,@myRontott,@myHelyben,@myHazhoz,@myMindenNap);SELECT SCOPE_IDENTITY();");

            SqlCommand Command = con.CreateCommand();
            Command.CommandText = insertCommand.ToString();

            // Both the meal date and the recording date are set to today.
            Command.Parameters.Add("@mySzunEtkDatum", SqlDbType.DateTime, 1).Value = DateTime.Now.ToString("yyyy.MM.dd");
            Command.Parameters.Add("@myRogzitesDatuma", SqlDbType.DateTime, 1).Value = DateTime.Now.ToString("yyyy.MM.dd");
            Command.Parameters.Add("@myUgyintezoID", SqlDbType.VarChar, 50).Value = Membership.GetUser().ProviderUserKey.ToString();
            Command.Parameters.Add("@myUgyfelId", SqlDbType.Int, 1).Value = ugyfelID;
            // Worker and settlement come from the two pickers' current selections, not from the
            // client.
            Command.Parameters.Add("@myDolgozoID", SqlDbType.Int, 1).Value = DolgozoPopupButtons.selected_value;
            Command.Parameters.Add("@myRontott", SqlDbType.Bit, 1).Value = 0;
            Command.Parameters.Add("@myHelyben", SqlDbType.Bit, 1).Value = ChkBxHelyben.Checked;
            Command.Parameters.Add("@myHazhoz", SqlDbType.Bit, 1).Value = ChkBxHazhoz.Checked;
            Command.Parameters.Add("@myMindenNap", SqlDbType.Bit, 1).Value = ChkBxMindenNap.Checked;
            Command.Parameters.Add("@myTelepulesID", SqlDbType.Int, 1).Value = TelepulesPopupButtons.selected_value;
            Command.Parameters.Add("@myIntezmeny", SqlDbType.VarChar, 100).Value = TBLblIntezmeny.Text;
            Command.Parameters.Add("@mySzunetTipus", SqlDbType.Int, 1).Value = SzunetTipusDDDB.SelectedIndex;
            Command.Parameters.Add("@mySzunKezdete", SqlDbType.DateTime, 1).Value = SzunIdoRange.GetTolBox.Text;
            Command.Parameters.Add("@mySzunVege", SqlDbType.DateTime, 1).Value = SzunIdoRange.GetIgBox.Text;
            if (con.State != System.Data.ConnectionState.Open) con.Open();
            int SzunEtkID = Convert.ToInt32(Command.ExecuteScalar());
            DateTime tempDate;
            // Walks every day from start to end inclusive and skips Saturdays and Sundays; a range
            // from a Friday to the next Monday gives two day rows, Friday and Monday. The box
            // texts are parsed with Convert.ToDateTime in the current culture.
            for (tempDate = Convert.ToDateTime(SzunIdoRange.GetTolBox.Text); tempDate <= Convert.ToDateTime(SzunIdoRange.GetIgBox.Text);
                tempDate = tempDate.AddDays(1))
                if ((tempDate.DayOfWeek != System.DayOfWeek.Sunday) && (tempDate.DayOfWeek != System.DayOfWeek.Saturday))
                {
                    insertCommand.Clear();
                    insertCommand.Append("INSERT INTO CsGyJSzunEtkHavi (SzunEtkID,Datum) ");
                    insertCommand.Append("VALUES (@mySzunEtkID,@myDatum);SELECT SCOPE_IDENTITY();");
                    Command = con.CreateCommand();
                    Command.CommandText = insertCommand.ToString();

                    Command.Parameters.Add("@mySzunEtkID", SqlDbType.Int, 1).Value = SzunEtkID;
                    Command.Parameters.Add("@myDatum", SqlDbType.DateTime, 1).Value = tempDate.ToString("yyyy.MM.dd.");
                    Convert.ToInt32(Command.ExecuteScalar());
                }
            // Closes the connection after each client, so the caller must reopen it before the
            // next query.
            con.Close();
        }
        #endregion

        #region InsertFormControl events

        /// <summary>
        /// New record: both flags are set and all four checkboxes cleared; since Rontott ends up
        /// unchecked, SetControlsVisable enables every field.
        /// </summary>
        private void SzunideiEtkeztetes_New_Item_Event(int hm)
        {
            ujRekord = ujSzunEtk = true;
            ChkBxRontott.Checked = ChkBxHazhoz.Checked = ChkBxHelyben.Checked = ChkBxMindenNap.Checked = false;
            SetControlsVisable(false);
        }

        /// <summary>
        /// Edit mode: after SetControlsVisable, the listed fields are disabled and text and range
        /// made read-only, so the Rontott box is all that can change, and only while it is still
        /// unchecked.
        /// </summary>
        private void SzunideiEtkeztetes_Edit_Mode_Event(int akt_ind)
        {
            ujSzunEtk = false;
            SetControlsVisable(false);
            ChkBxMindenNap.Enabled = ChkBxHazhoz.Enabled = ChkBxHelyben.Enabled = DolgozoPopupButtons.Enabled =
                SzunetTipusDDDB.Enabled = TBLblIntezmeny.Enabled = TelepulesPopupButtons.Enabled =
                CsGyJUgyfelPopupButtons.Enabled = false;
            TBLblIntezmeny.ReadOnly = SzunIdoRange.ReadOnly = true;
            ChkBxRontott.Enabled = !ChkBxRontott.Checked;
        }

        #endregion

        #region Button events

        /// <summary>
        /// ReturnURL comes from the data the caller placed in session; in popup mode the details
        /// panel is only hidden.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
                Response.Redirect(SzunideiEtkeztetesIFC.myAdatok.ReturnURL);
            else
            {
                SzunideiEtkeztetesReszletesAdatokPanel.Visible = false;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Called before validation, and errors are switched on for the details panel so the
            // validation result is shown there.
            SzunEtkBtnNyitZar.SzukitoGC_Edit_Mode_Event();
            SzunEtkErrorMsgController.Set_Show_Errors(SzunideiEtkeztetesReszletesAdatokPanel, true);
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid) return;
            // kezdőidő és a záró idő összehasonlítása
            if (SzunIdoRange.TolText.CompareTo(SzunIdoRange.IgText) > 0)
            {
                MyMasterPage.SetErrorMessage("Az 'Időszak kezdete' nem lehet nagyobb mint az 'Időszak vége'!");
                return;
            }
            // Recorder name and time are filled only for a new record, before Save_Main, so they
            // are saved with it.
            if (ujRekord)
            {
                RogzitoTextBoxLabel.Text = Membership.GetUser().UserName;
                RogzitesDatumaInputDate.Text = DateTime.Now.ToString();
            }
            SzunideiEtkeztetesIFC.Save_Main();

            // Only edits are logged; the change text comes from the edited row of the form
            // control.
            if (!ujRekord)
            {
                NewLog Log = new NewLog(3, MenuNumber, con);
                if (Log.ErrorCode == 0)
                {
                    StringBuilder EventText = new StringBuilder();
                    // Lets the logger turn stored drop-down values into text through
                    // MainTLog_DDL_naplo.
                    Log.DDL_naplo += MainTLog_DDL_naplo;

                    EventText.AppendLine("<LogText>");
                    Log.Write_MainTable_Log(ref EventText, SzunideiEtkeztetesIFC.EditDataRowSzGC, "SZE");
                    // The opening tag with its line break is under 15 characters, so a longer text
                    // means Write_MainTable_Log appended changes; with nothing appended, no log
                    // entry is written.
                    if (EventText.Length > 15)
                    {
                        EventText.AppendLine("</LogText>");
                        Log.Event = EventText.ToString();
                        Log.EventType = 0;
                        Log.Write_Log();
                    }
                }
            }

            // Resetting both flags keeps a later postback in popup mode from being treated as a
            // new record again.
            ujRekord = false;
            ujSzunEtk = false;

            if (POPUP != "1")
                Response.Redirect(SzunideiEtkeztetesIFC.myAdatok.ReturnURL);
            else SzunideiEtkeztetesReszletesAdatokPanel.Visible = false;
        }
        #endregion

        #endregion
    }
}
