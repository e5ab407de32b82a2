/*
 * Runs an ASP.NET Web Forms page that creates or edits a legal-entity record together with one
 * address (site) row. Page_Init restores the page's fields from Session under keys prefixed by
 * UniqCode, and Page_Unload writes them back through save_session, so values set by event handlers
 * outlive each request. Page_Load sets module-specific labels and styles; on the first request it
 * fills the dropdowns and subscribes to the insert-form control's new and edit events, which load
 * the address into the form through load_cimek and load_cim. Settlement, public-space and
 * public-space-type lookups share one selection popup, with SelMindPopUp recording which field is
 * being chosen. onSave validates the form, rejects a duplicate tax number and name pair, saves the
 * main record, copies the form into the address row with save_cim and pushes the address table
 * through its data adapter.
 */
using System;
using System.Web;
using System.Data;
using synoro.Class;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class JogiSzemelyek_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// TelephelyID of the address row being edited; -1 when the session holds no value. onSave
        /// sets it from the first address row before looking that row up.
        /// </summary>
        private int cimMutato = -1;

        /// <summary>
        /// Page_Load replaces this for MODUL values 3 to 6; any other MODUL keeps this default.
        /// </summary>
        private int MenuNumber = 111011;

        /// <summary>
        /// Raw POPUP query value. "1" selects the empty master page and makes save and cancel hide
        /// the panel instead of redirecting; when the parameter is absent the value is null, and
        /// comparisons with "1" are false.
        /// </summary>
        private string POPUP
        {
            get
            {
                 return Request.QueryString["POPUP"]; 
            }
        }

        /// <summary>
        /// Raw MODUL query value; Page_Load matches it against "3" to "6" for header text, menu
        /// number and panel CSS classes, and other values change nothing.
        /// </summary>
        private string MODUL
        {
            get
            {
                 return Request.QueryString["MODUL"];
            }
        }

        /// <summary>
        /// Prefix of every session key this page uses. Page_Init appends the Iframe query value, so
        /// frames with different Iframe values keep separate state; with Iframe=A a key becomes
        /// "JSzAujCim". Because the initializer runs again on each request, the suffix is appended
        /// once per request.
        /// </summary>
        private string UniqCode = "JSz";

        //ezek ezek ok akik átkerülnek a session-be
        synoro.Class.CimTelephely TelephelyCimData;
        /// <summary>
        /// Address row created by onSave when the address table is empty; it is carried in the
        /// session with the other state.
        /// </summary>
        DataRow TelephelyEditRow;
        /// <summary>
        /// Set in Page_Load from the master page; onSave uses it to report a duplicate entity.
        /// </summary>
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// True after the new-item event and false after the edit event; onSave fills the recording
        /// user and date only when it is true.
        /// </summary>
        bool ujJogiSzem = false;

        /// <summary>
        /// Writes the six state fields under UniqCode-prefixed keys. Page_Init reads the same keys,
        /// so a key renamed here must also be renamed there; it runs from Page_Unload at the end of
        /// every request.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "ujJogiSzem"] = ujJogiSzem;
            Session[UniqCode + "TelephelyCimData"] = TelephelyCimData;
            Session[UniqCode + "TelephelyEditRow"] = TelephelyEditRow;
            Session[UniqCode + "ujCim"] = ujCim;
            Session[UniqCode + "cimMutato"] = cimMutato;
        }

        private bool ujCim = false;

        /// <summary>
        /// Connection chosen by the Catalog cookie; Page_Init and Page_Load each assign a fresh
        /// one.
        /// </summary>
        System.Data.SqlClient.SqlConnection con;

        /// <summary>
        /// Which lookup popup is open: 0 none, 1 settlement, 2 public space, 3 public-space type. A
        /// value above 0 makes Page_Load reattach the popup's handlers and show it again on the
        /// next request.
        /// </summary>
        int SelMindPopUp = 0;

        protected void Page_Init(object sender, EventArgs e)
        {
            // The request must carry a Catalog cookie; its value picks the connection.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            UniqCode += Request.QueryString["Iframe"];
            Session.Timeout = 300; //a munkamenet időkerete 5 óra
            // Each field is restored only when its key exists; otherwise the field keeps its
            // initializer value, and cimMutato is reset to -1 explicitly.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
            }
            if (Session[UniqCode + "ujJogiSzem"] != null)
            {
                ujJogiSzem = (bool)Session[UniqCode + "ujJogiSzem"];
            }
            if (Session[UniqCode + "TelephelyCimData"] != null)
            {
                TelephelyCimData = (synoro.Class.CimTelephely)Session[UniqCode + "TelephelyCimData"];
            }
            if (Session[UniqCode + "TelephelyEditRow"] != null)
            {
                TelephelyEditRow = (DataRow)Session[UniqCode + "TelephelyEditRow"];
            }
            if (Session[UniqCode + "ujCim"] != null)
            {
                ujCim = (bool)Session[UniqCode + "ujCim"];
            }
            if (Session[UniqCode + "cimMutato"] != null)
            {
                cimMutato = (int)Session[UniqCode + "cimMutato"];
            }
            else cimMutato = -1;
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }

        /// <summary>
        /// The master page can only be switched at PreInit, so popup mode swaps in the empty master
        /// here, before the control tree is built.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // The master page must implement IErrorMasterP, or this cast throws.
            MyMasterPage = (IErrorMasterP)(this.Page.Master);
            // The MenuNameHolder header is only looked up in full-page mode, where the normal
            // master page is in use.
            if (POPUP != "1")
            {
                System.Web.UI.HtmlControls.HtmlGenericControl AlapSzolgaltLabel = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3":
                        AlapSzolgaltLabel.InnerText = "Család-és gyermekjólét szolgálat/Észlelő -és jelzőrendszerek";
                        break;
                    case "4":
                        AlapSzolgaltLabel.InnerText = "Család-és gyermekjólét központ/Észlelő -és jelzőrendszerek";
                        break;
                    case "5":
                        AlapSzolgaltLabel.InnerText = "Házi segítségnyújtás/Személyek/Jogiszemélyek";
                        break;
                    case "6":
                        AlapSzolgaltLabel.InnerText = "Szociális Étkeztetés/Személyek adatai/Jogiszemélyek";
                        break;
                }
            }
            switch (MODUL)
            {
                case "3":
                    MenuNumber = 1611;
                    JogiSzemelyPanel.CssClass = "CsGyJSzukGrid";
                    break;
                case "4":
                    MenuNumber = 1111;
                    JogiSzemelyPanel.CssClass = "CsGyJSzukGrid";
                    break;
                case "5":
                    MenuNumber = 121111;
                    JogiSzemelyReszletesAdatokPanel.CssClass = "HSNYReszletesPanelBackGround";
                    CimReszletesAdatokPanel.CssClass = "HSNYReszletesPanelBackGround";
                    break;
                case "6":
                    MenuNumber = 131811;
                    JogiSzemelyReszletesAdatokPanel.CssClass = "SzEtkCollPanel";
                    CimReszletesAdatokPanel.CssClass = "SzEtkCollPanel";
                    break;
            }

            // Gives the insert-form control the details panel that it is expected to show or hide.
            JogiSzemelyekIFC.reszletesPanel = JogiSzemelyReszletesAdatokPanel;

            // First request only: the form data comes from the session, the new and edit events
            // are subscribed ahead of JogiSzemelyekIFC.Init at the end of this block, and the
            // dropdowns are filled once and then kept through postbacks.
            if (!IsPostBack)
            {
                // The LOAD query value names the session key under which the calling page stored
                // the InsData_JogiSzemelyek object; the cast and Init that follow expect it to be
                // there.
                string LdStr = Request.QueryString["LOAD"];

                JogiSzemelyekIFC.myAdatok = (InsData_JogiSzemelyek)Session[LdStr];
                JogiSzemelyekIFC.myAdatok.Init();
                JogiSzemelyekIFC.New_Item_Event += new Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(JogiSzemelyekIFC_New_Item_Event);
                JogiSzemelyekIFC.Edit_Item_Event += new Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(JogiSzemelyekIFC_Edit_Mode_Event);

                // Default type list: active signalling-system types, minus the listed
                // private-person and own-service entries. The two flag checks below can replace
                // it, and because HAZIORVOS is tested last it wins when both flags are "1".
                SelectString sqlstr = new SelectString(@"SELECT Megnevezes,ID FROM CsGyTJelzorendszer WHERE Megnevezes NOT IN ('magánszemély','más személy','önkéntes'
                    ,'önkéntes (szülővel közösen)','saját család és gyermekjóléti szolgálat','saját család és gyermekjóléti központ','más család és gyermekjóléti szolgálat'
                    ,'más család és gyermekjóléti központ') AND Aktiv = 1 ORDER BY Megnevezes","ID");

                if (JogiSzemelyekIFC.myAdatok.paramok["JAVHATINT"] == "1")
                {
                    sqlstr = new SelectString(@"SELECT Megnevezes,ID FROM CsGyTJelzorendszer WHERE Megnevezes IN ('Járási Hivatal Gyámhivatala'
                        ,'személyes gondoskodást nyújtó szociális szolgáltatók család- és gyermekjóléti központ'
                        ,'személyes gondoskodást nyújtó szociális szolgáltatók család- és gyermekjóléti szolgálat') ORDER BY Megnevezes","ID");
                }
                if (JogiSzemelyekIFC.myAdatok.paramok["HAZIORVOS"] == "1")
                {
                    // The health-provider list also makes the type required; the new-item handler
                    // then selects index 1 and makes the dropdown read-only.
                    sqlstr = new SelectString(@"SELECT Megnevezes,ID FROM CsGyTJelzorendszer WHERE Megnevezes LIKE 'egészségügyi szolgáltató' ORDER BY Megnevezes","ID");
                    DDDBTipusId.Required = true;
                }
                DDDBTipusId.FillFromDataBase(sqlstr, true, false);
                // In this dropdown the value "0" means a house-number address; any other value
                // switches the form to a plot number.
                DDDBHSzVHRSz.FillFromArray(synoro.Class.Szoveg.HSZvHRSZ, false);
                sqlstr = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(sqlstr, true, false);

                JogiSzemelyekIFC.Init();
            }
            // Runs on every request. JELZORENDSZER takes precedence over JAVHATINT, and the
            // fallback branch changes only the label, leaving the error message as it was.
            if (JogiSzemelyekIFC.myAdatok.paramok["JELZORENDSZER"]=="1")
            {
                DDDBTipusId.Label = "Jelzőrendszer típusa:";
                DDDBTipusId.ErrorMessage = "A 'Jelzőrendszer típusa' kötelező";
            }
            else if (JogiSzemelyekIFC.myAdatok.paramok["JAVHATINT"] == "1")
            {
                DDDBTipusId.Label = "Intézmény típusa:";
                DDDBTipusId.ErrorMessage = "A 'Intézmény típusa' kötelező";
            }
            else
                DDDBTipusId.Label = "Szervezet típusa:";
            // ASP.NET does not keep event subscriptions across requests, so the lookup buttons'
            // handlers are attached again on every load.
            CimTelPopupButtons.BtnSearch_Click += new EventHandler(CimTelPBSearchButton_Click);
            CimTelPopupButtons.BtnDelete_Click += new EventHandler(CimTelPBDeleteButton_Click);

            CimKozterPopupButtons.BtnSearch_Click += new EventHandler(CimKozterPBSearchButton_Click);
            CimKozterPopupButtons.BtnDelete_Click += new EventHandler(CimKozterPBDeleteButton_Click);

            CimKozterJellegPopupButtons.BtnSearch_Click += new EventHandler(CimKozterJellegPBSearchButton_Click);
            CimKozterJellegPopupButtons.BtnDelete_Click += new EventHandler(CimKozterJellegPBDeleteButton_Click);

            // A lookup popup that was open on the previous request is reattached and shown again,
            // so the user's choice inside it reaches the handlers below.
            if (SelMindPopUp > 0)
            {

                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
            DDDBHSzVHRSz.SelectedIndexChanged += new EventHandler(DDDBHSzVHRSz_SelectedIndexChanged);

            JogiSzemelyekSzBC.BtnSave_Click += new EventHandler(onSave);
            JogiSzemelyekSzBC.BtnCancel_Click += new EventHandler(onCancel);
        }

        /// <summary>
        /// Value "0" (house number) shows the house-number panel and the street lookups and hides
        /// the plot-number panel; any other value does the reverse.
        /// </summary>
        protected void DDDBHSzVHRSz_SelectedIndexChanged(object sender, EventArgs e)
        {
            HSzVHRSzVisible(DDDBHSzVHRSz.SelectedValue == "0");
        }

        private void HSzVHRSzVisible(bool visible)
        {
            HazszamPanel.Visible = CimKozterPopupButtons.Visible = CimKozterJellegPopupButtons.Visible = visible;
            HelyrajziSzamPanel.Visible = !visible;
        }

        /// <summary>
        /// New-entity mode: builds the address table for ID 0 and resets the title, the type label
        /// and the other-service flag from the form parameters before editing starts.
        /// </summary>
        private void JogiSzemelyekIFC_New_Item_Event(int hm)
        {
            ujJogiSzem = true;
            load_cimek(0);
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            DDDBTitulus.SelectedIndex = 0;
            // Called with null arguments only to sync panel visibility with the dropdown's current
            // value; the handler does not use its arguments.
            DDDBHSzVHRSz_SelectedIndexChanged(null, null);
            TBLblFajta.Text = "";
            if (JogiSzemelyekIFC.myAdatok.paramok["TIPUS"] != null)
            {
                TBLblFajta.Text = JogiSzemelyekIFC.myAdatok.paramok["TIPUS"];
            }

            CBDBMasSzolg.Checked = false;
            // An other-service entity gets its name field relabelled as a provider institution and
            // the checkbox ticked.
            if (JogiSzemelyekIFC.myAdatok.paramok["MASSZOLGALAT"] == "1")
            {
                TBLblNev.Label = "Szolgáltató intézmény";
                CBDBMasSzolg.Checked = true;
            }
            if (JogiSzemelyekIFC.myAdatok.paramok["HAZIORVOS"] == "1")
            {
                DDDBTipusId.SelectedIndex = 1;
                DDDBTipusId.ReadOnly = true;
            }
        }

        /// <summary>
        /// Edit mode: akt_ind is the record's ID. It is shown in the ID label and used to load the
        /// record's addresses, whose first row fills the address controls.
        /// </summary>
        private void JogiSzemelyekIFC_Edit_Mode_Event(int akt_ind)
        {
            ujJogiSzem = false;
            load_cimek(akt_ind);
            JogiSzemelyIDTextBoxLabel.Text = akt_ind.ToString();
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            DDDBHSzVHRSz_SelectedIndexChanged(null, null);
            TBLblFajta.Text = "";
            if (JogiSzemelyekIFC.myAdatok.paramok["TIPUS"] != null)
            {
                TBLblFajta.Text = JogiSzemelyekIFC.myAdatok.paramok["TIPUS"];
            }

            CBDBMasSzolg.Checked = false;
            if (JogiSzemelyekIFC.myAdatok.paramok["MASSZOLGALAT"] == "1")
            {
                CBDBMasSzolg.Checked = true;
            }
        }

        /// <summary>
        /// Shows or hides the panel only by CSS class, so it stays in the rendered page, unlike
        /// setting Visible to false.
        /// </summary>
        private void Set_Panel_Display(System.Web.UI.WebControls.Panel mit, bool late)
        {
            if (late) mit.CssClass = "ShowControl";
            else mit.CssClass = "HideControl";
        }

        /// <summary>
        /// Order matters: validation, duplicate check, Save_Main, then the address rows, which read
        /// the EditID available after Save_Main; any early return leaves the database untouched.
        /// </summary>
        public void onSave(object sender, EventArgs e)
        {

            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            CsGyJUErrorMsgController.Set_Show_Errors(JogiSzemelyReszletesAdatokPanel, true);
            this.Page.Validate("JSZAdatokval");
            if (!this.Page.IsValid) return;
            // The site-address validation group is enforced only for a plain entity: TIPUS is null
            // and none of HAZIORVOS, JAVHATINT or MASSZOLGALAT is "1".
            if (JogiSzemelyekIFC.myAdatok.paramok["HAZIORVOS"] != "1"
                && JogiSzemelyekIFC.myAdatok.paramok["JAVHATINT"] != "1"
                && JogiSzemelyekIFC.myAdatok.paramok["TIPUS"] != "Hitelező"
                && JogiSzemelyekIFC.myAdatok.paramok["MASSZOLGALAT"] != "1"
                && JogiSzemelyekIFC.myAdatok.paramok["TIPUS"] == null)
            {
                this.Page.Validate("TelephelyAdatok");
                if (!this.Page.IsValid) return;
            }
            if (ujJogiSzem)
            {
                TBLBLRogzitoUser.Text = User.Identity.Name;
                IDRogzitesDatuma.Text = System.DateTime.Now.ToString("yyyy.MM.dd");

            }
            // The current EditID is excluded from the duplicate count, so saving an existing
            // record does not match itself.
            int hol = JogiSzemelyekIFC.myAdatok.EditID;

            string adoszam = TBLblAdoszam.Text ?? "";
            string nev = TBLblNev.Text ?? "";
            int mennyi;
            // The connection is opened only if it was closed and is closed only in that case, so a
            // connection that was already open is left open.
            bool marNyitott = con.State == ConnectionState.Open;
            using (SqlCommand cmd = new SqlCommand(@"SELECT COUNT(*) AS Mennyi FROM JogiSzemely WHERE Adoszam = @adoszam 
                AND Nev = @nev AND JogiSzemelyID <> @hol", con))
            {
                cmd.Parameters.AddWithValue("@adoszam", adoszam);
                cmd.Parameters.AddWithValue("@nev", nev);
                cmd.Parameters.AddWithValue("@hol", hol);
                if (!marNyitott) con.Open();
                try
                {
                    mennyi = Convert.ToInt32(cmd.ExecuteScalar());
                }
                finally
                {
                    if (!marNyitott) con.Close();
                }
            }
            // Any other row with the same tax number and name blocks the save and shows an error
            // on the master page.
            if (mennyi > 0)
            {
                MyMasterPage.SetErrorMessage("Ezt a jogi személyt már rögzítették!");
                return;
            }

            JogiSzemelyekIFC.Save_Main();

            // An address is written when a public-space ID other than "0" is set, or when
            // plot-number mode is selected. In house-number mode with the street cleared (ID "0"),
            // the address row is not touched.
            if (CimKozterPopupButtons.IDErtek.Text != "0" || DDDBHSzVHRSz.SelectedValue != "0")
            {
                // An existing address is updated in place: its TelephelyID from row 0 is looked up
                // again with Rows.Find, which needs the table to have a primary key.
                if (TelephelyCimData.TelephelyDataTable.Rows.Count > 0)
                {
                    cimMutato = Convert.ToInt32(TelephelyCimData.TelephelyDataTable.Rows[0]["TelephelyID"]);
                    save_cim(TelephelyCimData.TelephelyDataTable.Rows.Find(cimMutato));
                }
                else
                {
                    // With no address yet, a row with TelephelyID 1 is filled and added, so the
                    // adapter update inserts it.
                    TelephelyEditRow = TelephelyCimData.TelephelyDataTable.NewRow();
                    TelephelyEditRow["TelephelyID"] = 1;
                    save_cim(TelephelyEditRow);
                    TelephelyCimData.TelephelyDataTable.Rows.Add(TelephelyEditRow);
                }
            }
            // Every live row is tied to the saved entity. Deleted rows are skipped because reading
            // or writing fields of a deleted DataRow throws.
            foreach (DataRow sor in TelephelyCimData.TelephelyDataTable.Rows)
            {
                if (sor.RowState != DataRowState.Deleted)
                {
                    sor["JogiSzemelyID"] = JogiSzemelyekIFC.myAdatok.EditID;
                }
            }
            if (con.State != ConnectionState.Open) con.Open();
            // The adapter applies all inserts, updates and deletes pending in the table; the
            // connection is opened for it and closed afterwards.
            TelephelyCimData.TelephelySqlDataAdapter.Update(TelephelyCimData.TelephelyDataTable);
            con.Close();

            // In popup mode the panel is hidden and the page stays put; otherwise the browser
            // returns to the caller's ReturnURL.
            if (POPUP == "1") JogiSzemelyPanel.Visible = false;
            else Response.Redirect(JogiSzemelyekIFC.myAdatok.ReturnURL);
        }

        public void onCancel(object sender, EventArgs e)
        {
            // Popup mode hides the panel by CSS class; full-page mode redirects back without
            // saving.
            if (POPUP == "1")
            {
                Set_Panel_Display(JogiSzemelyPanel, false);
            }
            else Response.Redirect(JogiSzemelyekIFC.myAdatok.ReturnURL);
        }

        /// <summary>
        /// Copies one address row into the controls. IDs and names are always copied, while house
        /// number, plot number and address kind are copied only when not DBNull, so otherwise the
        /// controls keep their previous text. A stored kind of 1 selects the dropdown value "1".
        /// </summary>
        protected void load_cim(DataRow LoadRow)
        {
            IrSzamTextBoxLabel.Text = LoadRow["IrSzam"].ToString();
            CimTelPopupButtons.IDErtek.Text = LoadRow["TelepulesID"].ToString();
            CimTelPopupButtons.NameErtek.Text = LoadRow["TelepulesNev"].ToString();

            CimKozterPopupButtons.IDErtek.Text = LoadRow["KozterID"].ToString();
            CimKozterPopupButtons.NameErtek.Text = LoadRow["KozteruletNev"].ToString();

            CimKozterJellegPopupButtons.IDErtek.Text = LoadRow["KoztJellegeID"].ToString();
            CimKozterJellegPopupButtons.NameErtek.Text = LoadRow["KoztJellegeNev"].ToString();
            if (!DBNull.Value.Equals(LoadRow["Hazszam"]))
            {
                HazszamTextBoxLabel.Text = LoadRow["Hazszam"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["Helyrajziszam"]))
            {
                HelyrajziszamTextBoxLabel.Text = LoadRow["Helyrajziszam"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["HSzVHRSz"]))
            {
                DDDBHSzVHRSz.SelectedValue = Convert.ToInt32(LoadRow["HSzVHRSz"]).ToString();
            }
        }

        /// <summary>
        /// Fills the row from the controls and builds the Cim display text. With postal code 1234,
        /// settlement S, street R, type utca, house 5 and floor 2, Cim becomes "1234 S R utca 5 2
        /// em. ". In plot mode with plot 12/3 it becomes "1234 S , Helyrajzi szám: 12/3".
        /// </summary>
        protected void save_cim(DataRow SaveRow)
        {
            SaveRow["IrSzam"] = IrSzamTextBoxLabel.Text.Trim();
            
            // An empty settlement ID is stored as 0, whereas empty street and street-type IDs
            // below are stored as DBNull. Non-numeric ID text makes Convert.ToInt32 throw.
            if (CimTelPopupButtons.IDErtek.Text != "")
                SaveRow["TelepulesID"] = Convert.ToInt32(CimTelPopupButtons.IDErtek.Text);
            else
                SaveRow["TelepulesID"] = 0;
            SaveRow["TelepulesNev"] = CimTelPopupButtons.NameErtek.Text.Trim();
            // The entity ID is written here as well as in onSave's loop over all rows.
            SaveRow["JogiSzemelyID"] = JogiSzemelyekIFC.myAdatok.EditID;
            SaveRow["Cim"] = IrSzamTextBoxLabel.Text + " " + CimTelPopupButtons.NameErtek.Text + " ";
            if (DDDBHSzVHRSz.SelectedValue == "0") //Ha az elérhetőség HSZ
            {
                if (CimKozterPopupButtons.IDErtek.Text != "")
                    SaveRow["KozterID"] = Convert.ToInt32(CimKozterPopupButtons.IDErtek.Text);
                else
                    SaveRow["KozterID"] = DBNull.Value;
                SaveRow["KozteruletNev"] = CimKozterPopupButtons.NameErtek.Text.Trim();
                SaveRow["Cim"] += CimKozterPopupButtons.NameErtek.Text + " ";
                if (CimKozterJellegPopupButtons.IDErtek.Text != "")
                    SaveRow["KoztJellegeID"] = Convert.ToInt32(CimKozterJellegPopupButtons.IDErtek.Text);
                else
                    SaveRow["KoztJellegeID"] = DBNull.Value;
                SaveRow["KoztJellegeNev"] = CimKozterJellegPopupButtons.NameErtek.Text.Trim();
                SaveRow["Cim"] += CimKozterJellegPopupButtons.NameErtek.Text + " ";

                SaveRow["Hazszam"] = HazszamTextBoxLabel.Text.Trim();
                SaveRow["Cim"] += HazszamTextBoxLabel.Text + " ";
                if (!string.IsNullOrEmpty(EpuletTextBoxLabel.Text)) { SaveRow["Epulet"] = EpuletTextBoxLabel.Text.Trim(); SaveRow["Cim"] += EpuletTextBoxLabel.Text + " ép. "; }
                else SaveRow["Epulet"] = DBNull.Value;
                if (!string.IsNullOrEmpty(LepcsohazTextBoxLabel.Text)) { SaveRow["LepcsoHaz"] = LepcsohazTextBoxLabel.Text.Trim(); SaveRow["Cim"] += LepcsohazTextBoxLabel.Text.Trim() + " lph. "; }
                else SaveRow["LepcsoHaz"] = DBNull.Value;
                if (!string.IsNullOrEmpty(EmeletTextBoxLabel.Text)) { SaveRow["Emelet"] = EmeletTextBoxLabel.Text.Trim(); SaveRow["Cim"] += EmeletTextBoxLabel.Text.Trim() + " em. "; }
                else SaveRow["Emelet"] = DBNull.Value;
                if (!string.IsNullOrEmpty(AjtoTextBoxLabel.Text)) { SaveRow["Ajto"] = AjtoTextBoxLabel.Text.Trim(); SaveRow["Cim"] += AjtoTextBoxLabel.Text.Trim() + "ajtó"; }
                else SaveRow["Ajto"] = DBNull.Value;

                // House-number mode clears the plot number, so only one addressing scheme is kept
                // in the row.
                SaveRow["Helyrajziszam"] = DBNull.Value;
            }
            else
            {
                // Plot-number mode nulls every street-level field and keeps only the plot number.
                SaveRow["KozterID"] = DBNull.Value;
                SaveRow["KozteruletNev"] = DBNull.Value;
                SaveRow["KoztJellegeID"] = DBNull.Value;
                SaveRow["KoztJellegeNev"] = DBNull.Value;
                SaveRow["Hazszam"] = DBNull.Value;
                SaveRow["Helyrajziszam"] = DBNull.Value;
                SaveRow["Epulet"] = DBNull.Value;
                SaveRow["LepcsoHaz"] = DBNull.Value;
                SaveRow["Emelet"] = DBNull.Value;
                SaveRow["Ajto"] = DBNull.Value;
                SaveRow["Helyrajziszam"] = HelyrajziszamTextBoxLabel.Text;
                SaveRow["Cim"] += ", Helyrajzi szám: " + HelyrajziszamTextBoxLabel.Text;
            }
            // The dropdown value is stored as an integer; it must be numeric text.
            SaveRow["HSzVHRSz"] = Convert.ToInt32(DDDBHSzVHRSz.SelectedValue);
        }

        /// <summary>
        /// Replaces the address table with a fresh CimTelephely for the given entity ID. An empty
        /// table leaves the address controls as they were.
        /// </summary>
        private void load_cimek(int muti)
        {
            TelephelyCimData = new synoro.Class.CimTelephely(muti, con);
            if (TelephelyCimData.TelephelyDataTable.Rows.Count > 0)
            {
                load_cim(TelephelyCimData.TelephelyDataTable.Rows[0]);
            }
        }

        /// <summary>
        /// Closes the lookup and keeps the current field values. The session is updated at once,
        /// and Page_Unload writes the same value again.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Cancelling clears the field that belongs to the open lookup: its ID becomes "0" and its
        /// name empty, and the settlement lookup also clears the postal code.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            switch (SelMindPopUp)
            {
                case 1:
                    CimTelPopupButtons.IDErtek.Text = "0";
                    CimTelPopupButtons.NameErtek.Text = "";
                    IrSzamTextBoxLabel.Text = "";
                    break;
                case 2:
                    CimKozterPopupButtons.IDErtek.Text = "0";
                    CimKozterPopupButtons.NameErtek.Text = "";
                    break;
                case 3:
                    CimKozterJellegPopupButtons.IDErtek.Text = "0";
                    CimKozterJellegPopupButtons.NameErtek.Text = "";
                    break;
                default:
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Copies the chosen ID into the open lookup's field and fetches its display name with a
        /// single-cell query on con; a settlement also fills the postal code. The popup is then
        /// marked closed and hidden.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            switch (SelMindPopUp)
            {
                case 1:
                    CimTelPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimTelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    IrSzamTextBoxLabel.Text=DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    break;
                case 2:
                    CimKozterPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);
                    break;
                case 3:
                    CimKozterJellegPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterJellegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    break;
                default:
                    break;
            }
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Opens the chosen lookup entry for editing in the EditPEW window. Its data object is
        /// stored in the session under a fixed key and that key is passed as LOAD, the same
        /// convention this page follows on its first request. With no matching lookup the URL stays
        /// empty but a settlement data object is still created.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string tipusid = "gkihggb34fiu65heru";
            string url = "";

            OsInsFormDatas myadat;

            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (SelMindPopUp)
            {
                case 1:
                    url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    myadat = new Common.kodtarak.InsData_CimTelepules();
                    break;
                case 2:
                    url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    myadat = new Common.kodtarak.InsData_CimKozter();
                    break;
                case 3:
                    url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    myadat = new Common.kodtarak.InsData_CimKozterJelleg();
                    break;
                default:
                    myadat = new Common.kodtarak.InsData_CimTelepules();
                    break;
            }
            // The Iframe suffix gives the child page its own session-key prefix, separate from
            // this page's.
            EditPEW.page_url = url + "?LOAD=" + tipusid + "&POPUP=1" + "&Iframe=EdNew" + Log.UniqCode;

            myadat.ReturnURL = "";
            myadat.POPUP = "1";
            myadat.EditID = editvalue;

            myadat.Init();
            Session[tipusid] = myadat;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }

        /// <summary>
        /// Same as the edit handler, but with EditID 0 for a new entry and a separate session key,
        /// so the new and edit windows do not share a data object.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            string tipusid = "gkihggb34fiu65heruin";
            string url = "";

            OsInsFormDatas myadat;

            switch (SelMindPopUp)
            {
                case 1:
                    url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    myadat = new Common.kodtarak.InsData_CimTelepules();
                    break;
                case 2:
                    url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    myadat = new Common.kodtarak.InsData_CimKozter();
                    break;
                case 3:
                    url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    myadat = new Common.kodtarak.InsData_CimKozterJelleg();
                    break;
                default:
                    myadat = new Common.kodtarak.InsData_CimTelepules();
                    break;
            }
            EditPEW.page_url = url + "?LOAD=" + tipusid + "&POPUP=1" + "&Iframe=EdNew" + Log.UniqCode;

            myadat.ReturnURL = "";
            myadat.POPUP = "1";
            myadat.EditID = 0;

            myadat.Init();
            Session[tipusid] = myadat;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }

        /// <summary>
        /// Clearing the settlement also clears the postal code, which is derived from it.
        /// </summary>
        private void CimTelPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimTelPopupButtons.IDErtek.Text = "0";
            CimTelPopupButtons.NameErtek.Text = "";
            IrSzamTextBoxLabel.Text = "";

        }

        /// <summary>
        /// Prepares the shared selection table for settlements. The external filter is reset both
        /// on the control and under the Iframe-based session key.
        /// </summary>
        private void CimTelPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_CimTelepules();

            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Település";

            // Page_Load attaches these handlers only when a popup was already open at load time,
            // so the first opening attaches them here.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            // Recording 1 tells the popup handlers that the settlement field is being chosen, and
            // the session keeps this for the next postback.
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// Empties the public-space field; the ID "0" also keeps onSave from writing a house-number
        /// address.
        /// </summary>
        private void CimKozterPBDeleteButton_Click(object sender, EventArgs e)
        {

            CimKozterPopupButtons.IDErtek.Text = "0";
            CimKozterPopupButtons.NameErtek.Text = "";

        }

        /// <summary>
        /// Same setup as the settlement lookup, with the public-space list and SelMindPopUp 2.
        /// </summary>
        private void CimKozterPBSearchButton_Click(object sender, EventArgs e)
        {

            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_CimKozter();

            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Közterület";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// Empties the public-space-type field, using the same "0" ID convention as the other
        /// lookups.
        /// </summary>
        private void CimKozterJellegPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimKozterJellegPopupButtons.IDErtek.Text = "0";
            CimKozterJellegPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same setup as the settlement lookup, with the public-space-type list and SelMindPopUp 3.
        /// </summary>
        private void CimKozterJellegPBSearchButton_Click(object sender, EventArgs e)
        {

            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_CimKozterJelleg();

            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Közterület jellege";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

    }
}
