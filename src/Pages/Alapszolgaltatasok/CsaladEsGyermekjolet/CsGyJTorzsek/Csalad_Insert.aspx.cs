/*
 * Edits one record through the CsaladIFC form together with a child table of member rows
 * (EgyCsalad.CsaladTagDataTable) that is changed only in memory until the final save. The page's
 * own fields are stored in Session under keys that start with UniqCode: Page_Init reads them back
 * and save_session writes them again in Page_Unload, so each postback resumes where the last one
 * stopped. A member is edited in the Popup modal. Its person is picked in a second modal,
 * SelMinPopUp, whose selection fills the member fields and presets the relationship dropdown from
 * the person's Jogallas. OnSave validates, then under a static lock writes the main form, stamps
 * the record id on every member row and pushes the table through a data adapter, then clears the
 * session and redirects. SelData_Csalad sets up the list of ViewCsalad rows and points its insert
 * URL back to this page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class Csalad_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Built by LoadCsaladTag(int) on the first request and restored from Session afterwards;
        /// the grid, the popup handlers and OnSave all work on its CsaladTagDataTable and
        /// CsaladTagSqlDataAdapter.
        /// </summary>
        CsaladTagClass EgyCsalad;
        /// <summary>
        /// True when the edited record's EditID is 0; OnSave then computes a new id instead of
        /// using the one already in TBLblCsaladId.
        /// </summary>
        private bool ujCsalad;
        /// <summary>
        /// True only while the popup is editing a row that is not yet in the table, so the popup's
        /// save adds popupRow instead of looking it up by key.
        /// </summary>
        private bool ujCsaladTag;
        /// <summary>
        /// For a new member this is a detached NewRow with a preset TagID; for an existing member
        /// it is the table row found by key.
        /// </summary>
        private DataRow popupRow;
        private IErrorMasterP MyMasterPage;
        private int csalad;
        public bool CBSzolgKpChecked;

        //modal hívása miatt
        int popupMutato = -1;
        /// <summary>
        /// Set to 1 while the person lookup modal is open and 0 once it is closed; Page_Load
        /// re-attaches the lookup handlers and reopens the modal whenever it is above 0.
        /// </summary>
        int SelMindPopUp;
        /// <summary>
        /// Page_Init appends the Iframe query value, so copies of the page in different iframes
        /// keep separate session entries.
        /// </summary>
        private string UniqCode = "CsCs";
        /// <summary>
        /// Taken from the Catalog cookie; every query here passes it to DataBaseFuncClass, and only
        /// OnSave opens and closes it explicitly.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Static, so one lock object is shared by every request in the application domain; it
        /// makes the max-plus-one id and the save that uses it run one request at a time.
        /// </summary>
        internal static readonly object CsaladIdLock = new object();

        //adatok
        private string MODUL { get { return Request.QueryString["MODUL"]; } }


        protected void Page_PreInit(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            // Page_Init runs after PreInit, so this second request for a connection replaces the
            // one PreInit stored.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            UniqCode = "CsCs" + Request.QueryString["Iframe"];
            // save_session writes all these keys together, so the presence of this one means the
            // others exist. On the first request none exist, and the fields keep their defaults
            // (popupMutato -1, SelMindPopUp 0).
            if ((Session[UniqCode + "SelMindPopUp"] != null))
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                csalad = Convert.ToInt32(Session[UniqCode + "csalad"]);
                ujCsaladTag = (bool)Session[UniqCode + "ujCsaladTag"];
                ujCsalad = Convert.ToBoolean(Session[UniqCode + "ujCsalad"]);
                EgyCsalad = (CsaladTagClass)Session[UniqCode + "EgyCsalad"];
                popupRow = (DataRow)Session[UniqCode + "popupRow"];
                CBSzolgKpChecked = (bool)Session[UniqCode + "CBSzolgKpChecked"];
                popupMutato = Convert.ToInt32(Session[UniqCode + "popupMutato"]);
            }
        }
        /// <summary>
        /// The key names must match those read in Page_Init; it is called on every unload and also
        /// directly when a new member popup is opened.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "ujCsaladTag"] = ujCsaladTag;
            Session[UniqCode + "popupMutato"] = popupMutato;
            Session[UniqCode + "ujCsalad"] = ujCsalad;
            Session[UniqCode + "EgyCsalad"] = EgyCsalad;
            Session[UniqCode + "popupRow"] = popupRow;
            Session[UniqCode + "csalad"] = csalad;
            Session[UniqCode + "CBSzolgKpChecked"] = CBSzolgKpChecked;
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }
        /// <summary>
        /// Event handlers are attached again on every request because attached handlers are not
        /// kept across postbacks. Dropdown contents and the member grid are loaded only on the
        /// first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // The legend's two colours are the same ones GridView_RowDataBound gives to rows whose
            // last checkbox is checked or unchecked.
            Dictionary<string, string> a = new Dictionary<string, string>();

            a.Add(System.Drawing.ColorTranslator.ToHtml(Color.LightBlue), "Családdal együtt él");
            a.Add(System.Drawing.ColorTranslator.ToHtml(Color.Turquoise), "Családdal nem él együtt");
            CsaladSzin2.Init(a);

            MyMasterPage = ((IErrorMasterP)this.Page.Master);

            // Only MODUL values "3" and "4" set the title; any other value leaves the master
            // page's text unchanged.
            HtmlGenericControl Menu_NameHolder_Label = this.Master.FindControl("MenuNameHolder") as HtmlGenericControl;
            switch (MODUL)
            {
                case ("3"):
                    Menu_NameHolder_Label.InnerText = "Család-és gyermekjólét szolgálat/Családok"; break;

                case ("4"):
                    Menu_NameHolder_Label.InnerText = "Család-és gyermekjólét központ/Családok"; break;

            }

            //Eventek
            this.DDDBLakHasznJogcime.SelectedIndexChanged += new EventHandler(DDDBLakHasznJogcime_SelectedIndexChanged);
            // These handlers show or hide the free-text fields that belong to the dropdowns and
            // the checkbox.
            this.DDDBLakasJellege.SelectedIndexChanged += new EventHandler(DDDBLakasJellege_SelectedIndexChanged);
            this.ChkBxCsaladdalEl.CheckedChanged += new EventHandler(ChkBxCsaladdalEl_CheckedChanged);
            this.ReszletesCsaladtagBPC.BtnSave_Click += new EventHandler(ReszletesCsaladtagBPCSaveButton_Click);
            this.ReszletesCsaladtagBPC.BtnCancel_Click += new EventHandler(ReszletesCsaladtagBPCCancelButton_Click);
            this.ReszletesCsaladtagBPC.BtnDelete_Click += new EventHandler(ReszletesCsaladtagBPCDeletButton_Click);
            this.NewCsaladtagBtn.Click += new EventHandler(NewCsaladtagBtn_Click);
            this.CsaladTagokGridView.SelectedIndexChanged += new EventHandler(CsaladTagokGridView_SelectedIndexChanged);
            this.UjCsaladTagPopupButtons.BtnSearch_Click += new EventHandler(UjCsaladTagPBSearchButton_Click);
            this.UjCsaladTagPopupButtons.BtnDelete_Click += new EventHandler(UjCsaladTagPBDeleteButton_Click);
            //CSaladAdatokat összerakjuk
            CsaladIFC.reszletesPanel = this.CsaladReszlPanel;
            //Ha ez az első alkalom
            if (!IsPostBack)
            {
                // The Szoveg arrays fill these dropdowns only once, on the first request.
                this.DDDBCsaladiOsszetetel.FillFromArray(Szoveg.CsaladiOsszetetel, true);
                this.DDDBLakasJellege.FillFromArray(Szoveg.CsGyJLakasJellege, true);
                this.DDDBLakHasznJogcime.FillFromArray(Szoveg.CsGyJLakasHasznJogcime, true);
                this.DDDBLakKomfort.FillFromArray(Szoveg.CsGyJKomfort, true);

                //Dropdownok feltöltése
                SelectString SWRokoniAg = new SelectString("SELECT Megnevezes,RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 " +
                                               " ORDER BY Megnevezes", "Megnevezes");
                this.DDDBRokoniAg.FillFromDataBase(SWRokoniAg, true, false);

                //itt csak már az a tábla jelenik meg amelyiket valóban választottunk
                string IFrameLoadurl = Request.QueryString["LOAD"];
                // The caller must have put an InsData_Csalad into Session under the key given in
                // the LOAD query value; otherwise the Init call below fails on a null reference.
                CsaladIFC.myAdatok = ((InsData_Csalad)Session[IFrameLoadurl]);
                CsaladIFC.myAdatok.Init();
                //Ez segít abban, hogy a mentéskor jó main_id-t adjunk a újonnan felvitt subT-k számára
                CsaladIFC.Init();//Ha egyb esubt nincs akkor nem fog lefutni
                // EditID 0 marks a new record; OnSave relies on this flag to decide whether to
                // compute a new id.
                ujCsalad = (CsaladIFC.myAdatok.EditID == 0);
                LoadCsaladTag(CsaladIFC.myAdatok.EditID);

            }

            // Attached on every request, before postback events are raised, so the form's save and
            // cancel clicks reach OnSave and OnCancel.
            CsaladSzBC.BtnSave_Click += new System.EventHandler(OnSave);
            CsaladSzBC.BtnCancel_Click += new System.EventHandler(OnCancel);
            //Ha ez egy felugró ablak azaz visszatértünk a bkönyvtárba kattintással arról az oldalról 
            //akkor onnan kell egy sor
            if (SelMindPopUp > 0)
            {

                // The lookup modal was open when the previous request ended, so its handlers must
                // be attached again before events fire, or its selection, edit and new clicks
                // would be lost. If it was closed but popupMutato is 0 or more, the member popup
                // is reopened instead.
                SelectMindenMaradButton.Click += new System.EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new System.EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();

            }//ha csak sima volt akkor csak az eredetit adjuk vissza
            else if ((popupMutato > -1))
            {
                //és rátesszük az eredeti adatokat az ablakra
                Popup.Show();
            }

        }
        //Ez a metódus akkor fut amikor befejeződött a szülőhelyválasztás
        private void MindPopUpMaradButton_Click(object sender, System.EventArgs e)
        {

            // Leaves the chosen person unchanged and returns to the member popup. SelMindPopUp is
            // reset and written to Session at once, so the next Page_Load does not reopen the
            // lookup.
            Popup.Show();
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();

        }
        private void MindPopUpCancelButton_Click(object sender, System.EventArgs e)
        {

            // Cancelling the lookup clears any previously chosen person: the id goes back to "0"
            // and the name and title are emptied.
            UjCsaladTagPopupButtons.IDErtek.Text = "0";
            UjCsaladTagPopupButtons.NameErtek.Text = "";
            this.TBLBLTitulus.Text = "";
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();

        }

        /// <summary>
        /// Fills the member popup from the chosen UgyfelID: name, title and a relationship picked
        /// from the person's Jogallas. For example, "anya" selects the active SzeRokoniAg row named
        /// 'anya', and "kiskorú", "önjogú" and "fiatal felnőtt" all select 'gyermek'. Any other
        /// Jogallas leaves the dropdown as it was.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            UjCsaladTagPopupButtons.IDErtek.Text = selvalue.ToString();
            UjCsaladTagPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT TitulusNelkuliNev " +
                                                                                                       "FROM UgyfelViewCsGyJ " +
                                                                                                       "WHERE UgyfelID = " + selvalue +
                                                                                                       " ORDER BY TitulusNelkuliNev", "TitulusNelkuliNev"),
                                                                                                       "TitulusNelkuliNev", con);
            // The id is read back from IDErtek, which now holds selvalue as text.
            DataRow EgyUgyfel = DataBaseFuncClass.RetriveOneRow("SELECT U.Titulus,U.Jogallas FROM UgyfelViewCsGyJ U WHERE U.UgyfelID = " +
                                                                 UjCsaladTagPopupButtons.IDErtek.Text, con);

            this.TBLBLTitulus.Text = EgyUgyfel["Titulus"].ToString();
            string Jogallas = EgyUgyfel["Jogallas"].ToString();
            if ((Jogallas == "kiskorú") ||
                (Jogallas == "önjogú") ||
                (Jogallas == "fiatal felnőtt"))
            {
                this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE " +
                                                                                    "Aktiv = 1 AND Megnevezes = 'gyermek'", "RokoniAgID", con);
            }
            else if (Jogallas == "anya")
            {
                this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE " +
                                                                                    "Aktiv = 1 AND Megnevezes = 'anya'", "RokoniAgID", con);
            }
            else if (Jogallas == "apa")
            {
                this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE " +
                                                                                    "Aktiv = 1 AND Megnevezes = 'apa'", "RokoniAgID", con);
            }
            else if (Jogallas == "egyéb")
            {
                this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE " +
                                                                                    "Aktiv = 1 AND Megnevezes = 'egyéb'", "RokoniAgID", con);
            }
            else if (Jogallas == "gyám")
            {
                this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE " +
                                                                                    "Aktiv = 1 AND Megnevezes = 'gyám'", "RokoniAgID", con);
            }
            // Marks the lookup as closed so Page_Load will not reopen it, and shows the member
            // popup again, which the search click had hidden.
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Popup.Show();

        }
        /// <summary>
        /// Opens CsGyJUgyfel_Insert.aspx in the EditPEW window. Its edit data is handed over
        /// through Session under LoadId, and editvalue 0 opens it for a new entry (see
        /// MindPopUp_New_Event). The Iframe value is built from an incremented Log.UniqCode, so
        /// each opening gets its own session prefix on the target page.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas InitedInsertData;
            String LoadId = "gkihggb34fiu65heru";
            String url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/" +
                               "CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";

            InitedInsertData = new InsData_CsGyJUgyfel();
            Log.UniqCode++;
            //Ezt a Pager-hez ragaszkodó Iframe karaktersorozatot a session bejegyzéshez választott kóde-al azonosak kell hogy legenek
            //És mivel 2T-s a betöltés a kód típusa alapján azonosítja a betöltött Aday osztály típusát
            //a LOAD elemet prefixként kell hogy betegyük ahhoz hogy a Session változó visszakeressel jól működjön
            EditPEW.page_url = url + "?" + "LOAD=" + LoadId + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            InitedInsertData.ReturnURL = "";
            InitedInsertData.POPUP = "1";
            InitedInsertData.EditID = editvalue;
            // Init runs before the object is put into Session, so the target page receives it
            // ready to use.
            InitedInsertData.Init();
            Session[LoadId] = InitedInsertData;
            EditPEW.PopupExtender.Show();

        }
        private void MindPopUp_New_Event(string hova)
        {
            // Reuses the edit path with id 0, which the target page treats as a new entry.
            MindPopUp_Edit_Event(0, "");
        }

        private void UjCsaladTagPBDeleteButton_Click(object sender, System.EventArgs e)
        {
            // Clears the chosen person in the same way the lookup's cancel does.
            UjCsaladTagPopupButtons.IDErtek.Text = "0";
            UjCsaladTagPopupButtons.NameErtek.Text = "";
            this.TBLBLTitulus.Text = "";
        }
        private void UjCsaladTagPBSearchButton_Click(object sender, System.EventArgs e)
        {
            //van kereső a címhez csak akkor ha nem módosító gombos
            Popup.Hide();
            // A new SelData_CsGyJUgyfel is created on each search, and the extFilter session entry
            // is reset, so no earlier filter carries over into this opening.
            this.SelectMindenSzTC.myAdatok = new SelData_CsGyJUgyfel();
            this.SelectMindenSzTC.myAdatok.POPUP = "0";
            this.SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            this.SelectMindenSzTC.myAdatok.Init();
            //ez azért kell hogy az ablak alkalmanként más legyen( nem csak a rendezés és a lapozó-oldal)
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = this.SelectMindenSzTC.extFilter = "";
            this.SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Családtag";

            // Page_Load attached these handlers only if SelMindPopUp was already above 0, so they
            // are attached here for the current request, and SelMindPopUp is set to 1 so later
            // postbacks attach them again.
            SelectMindenMaradButton.Click += new System.EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new System.EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            //itt valójában gukrositjuk a modal popupot
            SelMinPopUp.Show();
        }
        void ChkBxCsaladdalEl_CheckedChanged(object sender, EventArgs e)
        {
            // The reason field is shown only when the checkbox is unchecked.
            this.TBLblNemACsaladdalElesOka.Visible = (this.ChkBxCsaladdalEl.Checked == false);
        }
        void DDDBLakHasznJogcime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The extra text field is shown only while the selected value is "5".
            this.TBLblLakHasznJogcime.Visible = (this.DDDBLakHasznJogcime.SelectedValue == "5");
        }

        void DDDBLakasJellege_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The extra text field is shown only while the selected value is "4".
            this.TBLblEgyebLakasJellege.Visible = (this.DDDBLakasJellege.SelectedValue == "4");
        }
        private void LoadCsaladTag(int id)
        {
            // Builds the member table for record id; the grid is bound straight to it.
            EgyCsalad = new CsaladTagClass(id, con);
            CsaladTagokGridView.DataSource = EgyCsalad.CsaladTagDataTable;
            CsaladTagokGridView.DataBind();
        }
        private void LoadCsaladTag(DataRow loadRow)
        {
            // Each control's Field property names the row column it reads, so the columns and the
            // controls must agree. The checkbox column must hold a value, because
            // Convert.ToBoolean of an empty string throws FormatException.
            this.TBLBLTitulus.Text = loadRow[this.TBLBLTitulus.Field].ToString();
            this.ChkBxCsaladdalEl.Checked = Convert.ToBoolean(loadRow[this.ChkBxCsaladdalEl.Field].ToString());
            //tartalom megjelenítés csak ha nem üres
            if ((loadRow[this.DDDBRokoniAg.Field].ToString() != ""))
            {
                this.DDDBRokoniAg.SelectedValue = loadRow[this.DDDBRokoniAg.Field].ToString();
            }

            UjCsaladTagPopupButtons.Text = loadRow[UjCsaladTagPopupButtons.ViewField].ToString();
            UjCsaladTagPopupButtons.IDErtek.Text = loadRow[UjCsaladTagPopupButtons.Field].ToString();
            this.TBLblNemACsaladdalElesOka.Text = loadRow[this.TBLblNemACsaladdalElesOka.Field].ToString();
        }
        private void SaveCsaladTag(DataRow SaveRow)
        {
            // Copies the popup controls into the row. CsaladID gets the current EditID for now;
            // OnSave later replaces it on every live row.
            SaveRow[this.TBLBLTitulus.Field] = this.TBLBLTitulus.Text;
            SaveRow[this.ChkBxCsaladdalEl.Field] = this.ChkBxCsaladdalEl.Checked;
            SaveRow[this.DDDBRokoniAg.Field] = this.DDDBRokoniAg.SelectedValue;

            SaveRow[UjCsaladTagPopupButtons.ViewField] = UjCsaladTagPopupButtons.Text;
            SaveRow[UjCsaladTagPopupButtons.Field] = UjCsaladTagPopupButtons.IDErtek.Text;
            SaveRow["CsaladID"] = CsaladIFC.myAdatok.EditID;

            int ugyfelId;
            // If the id text is not a number, TryParse leaves ugyfelId at 0 and the lookup below
            // runs for UgyfelID 0.
            int.TryParse(UjCsaladTagPopupButtons.IDErtek.Text, out ugyfelId);
            DataRow UgyfelDataRow = DataBaseFuncClass.RetriveOneRow(new SelectString("SELECT SzulIdoS,Cim AS Cim FROM UgyfelViewCsGyJ WHERE UgyfelID = " +
                                                                                      ugyfelId.ToString() +
                                                                                      " ORDER BY SzulIdoS", "SzulIdoS"), con);
            // Birth date and address are copied from UgyfelViewCsGyJ so the grid can show them
            // before anything is saved.
            SaveRow["SzulIdoS"] = UgyfelDataRow["SzulIdoS"];
            SaveRow["UgyfelCim"] = UgyfelDataRow["Cim"];
            SaveRow[this.TBLblNemACsaladdalElesOka.Field] = this.TBLblNemACsaladdalElesOka.Text;





        }
        private void ResetCsTControls()
        {
            this.TBLBLTitulus.Text = "";
            // Default state for a new member: "lives with the family" is checked, so the reason
            // field is hidden and empty.
            this.ChkBxCsaladdalEl.Checked = true;
            this.DDDBRokoniAg.SelectedIndex = 0;
            this.UjCsaladTagPopupButtons.reset();
            this.TBLblNemACsaladdalElesOka.Visible = false;
            this.TBLblNemACsaladdalElesOka.Text = "";
        }

        /// <summary>
        /// Starts a new member. popupMutato 0 only marks the popup as open, so Page_Load shows it
        /// again on later postbacks. popupRow stays detached from the table until the popup's save
        /// adds it.
        /// </summary>
        void NewCsaladtagBtn_Click(object sender, EventArgs e)
        {
            this.ujCsaladTag = true;
            this.ResetCsTControls();
            this.popupMutato = 0;
            this.popupRow = this.EgyCsalad.CsaladTagDataTable.NewRow();
            // Find_Next_Free_Index gives a TagID that is not used by any row of the table, so the
            // row's key stays unique once it is added.
            this.popupRow["TagID"] =
                new Fuggvenyek().Find_Next_Free_Index(this.EgyCsalad.CsaladTagDataTable, "TagID");
            save_session();
            Popup.Show();
            // A row that is not yet in the table has nothing to delete, so the delete button is
            // hidden; calling the checkbox handler makes the reason field's visibility match the
            // reset checkbox.
            this.ReszletesCsaladtagBPC.GetDeletButton.Visible = false;
            this.ErrorPanel.Visible = false;
            this.ChkBxCsaladdalEl_CheckedChanged(null, null);

        }

        private void ReszletesCsaladtagBPCCancelButton_Click(object sender, System.EventArgs e)
        {
            // Nothing is written to the table; a new popupRow that was never added is simply
            // dropped.
            this.ResetCsTControls();
            this.ujCsaladTag = false;
            this.popupMutato = -1;
            this.Popup.Hide();
        }
        private void ReszletesCsaladtagBPCSaveButton_Click(object sender, System.EventArgs e)
        {
            // The checks run in this order: validation group, then the same person twice in this
            // record, then the same person in another record with CsaladdalEgyuttEl = 1. For
            // example, client 17 living with record 3 while record 5 is edited gives a count of 1
            // and is refused.
            CsaladErrorMsgController.Set_Show_Errors(this.CsaladTagReszletesAdatokPanel, true);

            this.Page.Validate("CsaladTagVG");
            if (!this.Page.IsValid)
            {
                return;
            }
            //Akkor amikor egy ügyfél már egy más család tagja de nem volt válaszva hogy él a családdal
            //Ebben az esetben nem engedi hozzáadni ezt a tagot még egyszer
            int ugyfelId;
            int.TryParse(UjCsaladTagPopupButtons.IDErtek.Text, out ugyfelId);
            SelectString Select = new SelectString("SELECT COUNT(*) AS Osszeg " +
                                                   "FROM SzeCsaladTag " +
                                                   "WHERE UgyfelID = " + ugyfelId.ToString() +
                                                   " AND CsaladID <> " + CsaladIFC.myAdatok.EditID.ToString() +
                                                   " AND CsaladdalEgyuttEl = 1 " +
                                                   "ORDER BY Osszeg", "Osszeg");
            foreach (DataRow Row in EgyCsalad.CsaladTagDataTable.Rows)
            {
                // A row with the same UgyfelID is a conflict only when it is not the row being
                // edited, so re-saving an unchanged member passes.
                if ((Row["UgyfelID"].ToString() == UjCsaladTagPopupButtons.IDErtek.Text) &&
                    (Row["TagID"].ToString() != popupRow["TagID"].ToString())) //Egy adott személynek csak egyetlen tagja lehet
                {
                    ErrorPanel.Visible = true;
                    ErrorMessage.Text = "Ez a személy már szerepel ebben a családban";
                    return;
                }
            }
            if (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(Select, "Osszeg", con)) > 0)
            {
                ErrorPanel.Visible = true;
                ErrorMessage.Text = "Ez a személy már szerepel egy családban";
                return;
            }

            ErrorPanel.Visible = false;

            // For an existing member, popupMutato holds the primary key value taken from the grid;
            // Rows.Find needs the table to have a primary key. A new member is filled first and
            // then added.
            if (!this.ujCsaladTag)
            {
                SaveCsaladTag(EgyCsalad.CsaladTagDataTable.Rows.Find(popupMutato));
            }
            else
            {
                SaveCsaladTag(this.popupRow);
                EgyCsalad.CsaladTagDataTable.Rows.Add(popupRow);
            }
            CsaladTagokGridView.DataSource = this.EgyCsalad.CsaladTagDataTable;
            CsaladTagokGridView.DataBind();
            // Resetting the flags tells Page_Load not to reopen the popup on later postbacks.
            ujCsaladTag = false;
            this.popupMutato = -1;
            this.Popup.Hide();

        }

        private void ReszletesCsaladtagBPCDeletButton_Click(object sender, System.EventArgs e)
        {
            // The delete button is shown only for rows added in this session. DataRow.Delete
            // removes such an Added row from the table outright, so it never reaches the database.
            if (!ujCsaladTag)
            {
                EgyCsalad.CsaladTagDataTable.Rows.Find(popupMutato).Delete();
                CsaladTagokGridView.DataSource = this.EgyCsalad.CsaladTagDataTable;
                CsaladTagokGridView.DataBind();
            }
            ujCsaladTag = false;
            this.Popup.Hide();
            popupMutato = -1;
        }

        void CsaladTagokGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected data key is used as the table's primary key value both here and in the
            // popup's save and delete.
            popupMutato = Convert.ToInt32((this.CsaladTagokGridView.SelectedDataKey.Value.ToString()));
            popupRow = this.EgyCsalad.CsaladTagDataTable.Rows.Find(popupMutato);
            this.LoadCsaladTag(popupRow);
            //elindítjuk a felugró ablakot
            Popup.Show();
            // Rows loaded from the database have no delete button; only rows still in the Added
            // state can be removed.
            this.ReszletesCsaladtagBPC.GetDeletButton.Visible = (popupRow.RowState == System.Data.DataRowState.Added);
            this.ErrorPanel.Visible = false;
        }

        private void OnSave(object sender, System.EventArgs e)
        {
            // A save needs a valid form and at least one member row; either failure returns before
            // the lock is taken.
            DDDBCsaladiOsszetetel.Set_Show_Errors(true);
            this.Page.Validate("CsaladValGroup");
            if (!this.Page.IsValid)
                return;
            if (EgyCsalad.CsaladTagDataTable.Rows.Count < 1)
            {
                MyMasterPage.SetPopupErrorMessage("Legalább egy családtag rögzítése kötelező");
                return;
            }
            try
            {
                lock (CsaladIdLock)
                {
                // New id = largest CsaladID in SzeCsaladTag + 1; with a maximum of 41 the new id
                // is 42, and with an empty table ISNULL gives 0, so the id is 1.
                if (ujCsalad)
                {
                    TBLblCsaladId.Text = (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(MAX(CsT.CsaladID),0) AS Counter FROM SzeCsaladTag CsT\r\n                    WHERE 1 =1", "Counter", con)) + 1).ToString();
                }
                int TagokID = Convert.ToInt32(TBLblCsaladId.Text);
                // The main form is written first, then the same id is stamped on the member rows.
                CsaladIFC.Save_Main();

                foreach (DataRow Row in EgyCsalad.CsaladTagDataTable.Rows)
                {
                    // Deleted rows are skipped because reading or writing their current values
                    // throws DeletedRowInaccessibleException.
                    if (Row.RowState != DataRowState.Deleted)
                    {
                        Row["CsaladID"] = TagokID;
                    }
                }
                // Opened explicitly here; the finally block closes it whether the save succeeds or
                // fails.
                if (con.State != ConnectionState.Open)
                    con.Open();

                // The adapter sends an insert, update or delete for each row according to its
                // RowState.
                EgyCsalad.CsaladTagSqlDataAdapter.Update(EgyCsalad.CsaladTagDataTable);
                }
            }
            catch (Exception SaveError)
            {
                // On error the message is shown and the method returns before the session is
                // cleared, so the user stays on the page with the in-memory changes.
                MyMasterPage.SetPopupErrorMessage("A mentés közben a következő hiba történt:" + SaveError.ToString());
                return;
            }
            finally
            {
                con.Close();
            }
            //session is ki van kapcsolva postback-nél és ha pager-t használunk
            Session.RemoveAll();
            // Session.RemoveAll above clears every key of the user's session, not only this page's
            // UniqCode entries, before returning to the caller's URL.
            Response.Redirect(CsaladIFC.myAdatok.ReturnURL);

        }
        private void OnCancel(object sender, System.EventArgs e)
        {
            //session is ki van kapcsolva postback-nél és ha pager-t használunk
            //ez csak azarelkerülése miatt fut utoljára hogy ne storkolja
            Session.RemoveAll();
            // No save is made, and in-memory member changes are dropped together with the session.
            Response.Redirect(CsaladIFC.myAdatok.ReturnURL);
        }
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // The last cell's first control must be the CheckBox of the lives-with column; a
            // checked box colours the row LightBlue and an unchecked one Turquoise, matching the
            // legend.
            if ((e.Row.RowType == DataControlRowType.DataRow))
            {
                if (((GridView)sender).ID == "CsaladTagokGridView" ||
                    ((GridView)sender).ID == "CsaladGridView")
                {
                    if (((CheckBox)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).Checked)
                    {
                        e.Row.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        e.Row.BackColor = Color.Turquoise;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Column and query settings for the list of ViewCsalad rows, keyed by CsaladID and shown ten
    /// rows a page, whose insert URL opens this page.
    /// </summary>
    public class SelData_Csalad : OsSzukitoTablaAdatok
    {

        public override void Set_TablaOszlopok()
        {
            #region Oszloplista
            this.TOK = new TablaOszlopok();
            // Arguments: column name, header text, width, alignment and filter type;
            // CsaladdalEgyuttEl uses the Logikai filter type instead of Szoveg.
            this.TOK.Add("CsaladID", "Család azonosító", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            this.TOK.Add("Titulus", "Titulus", 60, HorizontalAlign.Center, SzuroType.Szoveg, true);
            this.TOK.Add("TitulusNelkuliNev", "Név", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            this.TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            this.TOK.Add("AnyjaNeve", "Anyja neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            this.TOK.Add("UgyfelCim", "Címe", 400, HorizontalAlign.Left, SzuroType.Szoveg, true);
            this.TOK.Add("RokoniAgNev", "Rokoni ág", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            this.TOK.Add("CsaladdalEgyuttEl", "Családdal együtt él", 150, HorizontalAlign.Center, SzuroType.Logikai, true);
            #endregion
        }

        public override void Set_SzukitoSelectString()
        {
            this.SSS = new SzukitoSelectString();
            // TagID and UgyfelID are selected although no column shows them.
            this.SSS.select_string = "SELECT TagID,UgyfelID,CsaladID,TitulusNelkuliNev,Titulus,SzulIdoS,AnyjaNeve,UgyfelCim,RokoniAgNev,CsaladdalEgyuttEl";
            this.SSS.from_string = "FROM ViewCsalad";
            // A condition that is always true, so the base query returns every row.
            this.SSS.where_string = "WHERE 1=1";
            this.SSS.orderby_string = "ORDER BY TitulusNelkuliNev";
        }
        public override void Init()
        {
            // Columns and select string are built inside Init, so they are ready before the insert
            // URL is set.
            this.MainIndex = "CsaladID";
            this.orderNev = "";
            this.RowPerPage = 10;
            this.PagerPage = 1;
            this.Set_TablaOszlopok();
            this.Set_SzukitoSelectString();
            this.InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/Csalad_Insert.aspx";
        }

    }

}
