/*
 * Code-behind for a popup-capable form that edits one jelzőrendszer record and one address row for
 * it. Page_PreInit picks the master page, Page_Init restores the page's state from Session under
 * keys prefixed by UniqCode, and Page_Unload writes that state back through save_session.
 * Page_Load wires the controls on each request and, on the first request only, loads the
 * InsData_JelzoRend prepared by the calling page. The three address pickers share one modal lookup
 * table, and SelMindPopUp records which picker it is serving. onSave validates, rejects
 * duplicates, saves the main record and then writes the address rows through a data adapter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.Common.kodtarak;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public class JelzoRend_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load replaces this with 1213 when MODUL is "5" and 1320 when it is "6"; any other
        /// MODUL keeps 111011.
        /// </summary>
        int MenuNumber = 111011;
        /// <summary>
        /// Address rows for the edited record, built by load_cimek; saved in Session so that
        /// onSave, which runs on a later postback, still has the same DataTable.
        /// </summary>
        CimTelephely TelephelyCimData;
        /// <summary>
        /// Being static, this value is shared by every request this class serves in the process;
        /// Page_Init overwrites it from Session whenever saved state exists, and onSave sets it to
        /// the first row's TelephelyID.
        /// </summary>
        private static int cimMutato = -1;
        DataRow TelephelyEditRow;
        /// <summary>
        /// Static like cimMutato, so shared across requests, and also saved to and restored from
        /// Session with the other state.
        /// </summary>
        private static bool ujCim = false;
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Session key prefix. Page_Init replaces it with "JelRen" plus the Iframe query value, so
        /// Iframe=2 gives keys such as "JelRen2SelMindPopUp", and the page in each iframe keeps its
        /// own state.
        /// </summary>
        String UniqCode = "JSz";
        /// <summary>
        /// True after the new-item event and false after the edit event; onSave fills in the
        /// recording user and date only when it is true.
        /// </summary>
        bool ujJogiSzem;
        /// <summary>
        /// "1" means the page runs inside a popup: a different master page, no menu caption, and
        /// after save or cancel the panel is hidden rather than redirected.
        /// </summary>
        private string POPUP { get { return Request.QueryString["POPUP"]; } }
        /// <summary>
        /// Selects the module: "5" and "6" set the caption, MenuNumber and panel styles in
        /// Page_Load.
        /// </summary>
        private string MODUL { get { return Request.QueryString["MODUL"]; } }
        SqlConnection con;
        /// <summary>
        /// Which lookup the shared selection popup is serving: 0 none, 1 the CimTelepules table, 2
        /// CimKozterulet, 3 CimKozterJellege. A value above 0 at Page_Load reopens the popup and
        /// rewires its events.
        /// </summary>
        private int SelMindPopUp;

        protected ErrorMsgController JogiSzemelyErrorMsgController;
        protected InsertFormControl JelzoRendIFC;
        protected Panel JogiSzemelyPanel;
        protected Panel JogiSzemelyReszletesAdatokPanel;
        protected BtnNyitZar BtnNyitZar;
        protected Panel AdatokPanel;
        protected Panel AlapadatokVezPanel;
        protected Label AlapadatokLabel;
        protected System.Web.UI.WebControls.Image AlapadatokImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected Panel AlapadatokPanel;
        protected UpdatePanel AlapadatokUpdatePanel;
        protected TextBoxLabel TBLblNev;
        protected LineBreak LineBreak4;
        protected TextBoxLabel TBLblAdoszam;
        protected LineBreak LineBreak1;
        protected DropDownDataBase DDDBHSzVHRSz;
        protected MaskTextBoxLabel SzekhelyTelefon;
        protected MaskTextBoxLabel SzekhelyMobil;
        protected TextBoxLabel SzekhelyEmail;
        protected LineBreak LineBreak3;
        protected TextBoxLabel JogiSzemelyIDTextBoxLabel;
        protected UpdatePanel telepulesUpdatePanel;
        protected TextBoxLabel IrSzamTextBoxLabel;
        protected PopupButtons CimTelPopupButtons;
        protected TextBoxLabel TBLKerulet;
        protected Panel HazszamPanel;
        protected LineBreak LineBreak5;
        protected PopupButtons CimKozterPopupButtons;
        protected PopupButtons CimKozterJellegPopupButtons;
        protected LineBreak LineBreak7;
        protected TextBoxLabel HazszamTextBoxLabel;
        protected TextBoxLabel EpuletTextBoxLabel;
        protected TextBoxLabel LepcsohazTextBoxLabel;
        protected TextBoxLabel EmeletTextBoxLabel;
        protected TextBoxLabel AjtoTextBoxLabel;
        protected Panel HelyrajziSzamPanel;
        protected TextBoxLabel HelyrajziszamTextBoxLabel;
        protected LineBreak LineBreak8;
        protected CheckBoxDB ChkBxAktiv;
        protected Panel PnlVezTelephely;
        protected Label LblTelephely;
        protected System.Web.UI.WebControls.Image ImgTelephely;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderTelephely;
        protected Panel PnlTelephely;
        protected TextBoxLabel TBLblKontaktSzemelyNeve;
        protected MaskTextBoxLabel KontaktSzemelyTelSzam;
        protected MaskTextBoxLabel KontaktSzemelyMobil;
        protected TextBoxLabel TBLblKontaktSzemelyEmail;
        protected Panel MegjegyzesVezPanel;
        protected Label MegjegyzesLabel;
        protected System.Web.UI.WebControls.Image MegjegyzesImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender MegjegyzesColPanExt;
        protected Panel MegjegyzesPanel;
        protected TextBoxLabel TextBoxMegjegyzes;
        protected TextBoxLabel TBLBLRogzitoUser;
        protected InputDate IDRogzitesDatuma;
        protected LineBreak LineBreak2;
        protected SzukitoButtonsControl JelzoRendSzBC;
        protected Panel CimReszletesAdatokPanel;
        protected Label CimReszLabel;
        protected ButtonPanelControl ReszletesCimBPC;
        protected Button Kamu1Button;
        protected AjaxControlToolkit.ModalPopupExtender CimPopup;
        protected Panel SelectMindenPanel;
        protected UpdatePanel SelectMindenUpdatePanel;
        protected Label SelectMindenLabel;
        protected SzukitoTablaControl SelectMindenSzTC;
        protected Button SelectMindenMaradButton;
        protected Button SelectMindenCancelButton;
        protected Button SM_Button;
        protected AjaxControlToolkit.ModalPopupExtender SelMinPopUp;
        protected PopupEditWindow EditPEW;

        /// <summary>
        /// Söt he mentjük a session()-be
        /// </summary>
        protected void save_session()
        {
            // Each key must match the one Page_Init reads back. The DataTable and DataRow objects
            // are stored as they are, so the next request continues with the same rows and row
            // states.
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "ujJogiSzem"] = ujJogiSzem;
            Session[UniqCode + "TelephelyCimData"] = TelephelyCimData;
            Session[UniqCode + "TelephelyEditRow"] = TelephelyEditRow;
            Session[UniqCode + "ujCim"] = ujCim;
            Session[UniqCode + "cimMutato"] = cimMutato;

        }

        /// <summary>
        /// Runs before Page_Load, so the restored fields are in place when the event handlers of
        /// this request run. A request without the Catalog cookie throws at the first line.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // UniqCode must be built before any Session read, because every key depends on it.
            UniqCode = "JelRen" + Request.QueryString["Iframe"];
            // Only the SelMindPopUp key is tested. save_session writes all six keys together, so
            // its presence means the other five can be read and cast. On the first request for
            // this iframe the fields keep their defaults.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                ujJogiSzem = (bool)Session[UniqCode + "ujJogiSzem"];
                TelephelyCimData = (CimTelephely)Session[UniqCode + "TelephelyCimData"];
                TelephelyEditRow = (DataRow)Session[UniqCode + "TelephelyEditRow"];
                ujCim = (bool)Session[UniqCode + "ujCim"];
                cimMutato = (int)Session[UniqCode + "cimMutato"];
            }

        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }

        /// <summary>
        /// The master page can be changed only in PreInit; EmptyMasterPage is used in popup mode.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Opens a new connection object, replacing the one created in Page_Init, so all later
            // database work in this request uses this one.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            // ha nem popup módban van
            if (POPUP != "1")
            {
                // The caption holder is looked up only outside popup mode, where the normal master
                // page is in use.
                HtmlGenericControl Label = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "5":
                        {
                            Label.InnerText = "Házi segítségnyújtás/Jelzőrendszerek";
                            break;
                        }
                    case "6":
                        {
                            Label.InnerText = "Szociális Étkeztetés/Jelzőrendszerek";
                            break;
                        }
                    default: break;
                }
            }

            // MODUL values other than "5" and "6" leave MenuNumber and the panels' CSS classes
            // unchanged.
            switch (MODUL)
            {
                case "5":
                    {
                        MenuNumber = 1213;
                        JogiSzemelyReszletesAdatokPanel.CssClass = "HSNYReszletesPanelBackGround";
                        CimReszletesAdatokPanel.CssClass = "HSNYReszletesPanelBackGround";
                        break;
                    }
                case "6":
                    {
                        MenuNumber = 1320;
                        JogiSzemelyReszletesAdatokPanel.CssClass = "SzEtkCollPanel";
                        CimReszletesAdatokPanel.CssClass = "SzEtkCollPanel";
                        break;
                    }
                default:
                    {
                        break;
                    }

            }

            // Assigned on every request, postbacks included, before any control event handler can
            // use it.
            JelzoRendIFC.reszletesPanel = JogiSzemelyReszletesAdatokPanel;

            if (!IsPostBack)
            {
                // LOAD names the Session key under which the calling page stored an
                // InsData_JelzoRend. A missing or wrong key gives null and Init throws.
                string LOAD_ID = Request.QueryString["LOAD"];
                JelzoRendIFC.myAdatok = (InsData_JelzoRend)Session[LOAD_ID];
                JelzoRendIFC.myAdatok.Init();

                // These handlers are attached only on the first request and before
                // JelzoRendIFC.Init, so they respond only to events raised during that request.
                JelzoRendIFC.New_Item_Event += this.JelzoRendIFC_New_Item_Event;
                JelzoRendIFC.Edit_Item_Event += this.JelzoRendIFC_Edit_Mode_Event;

                // The dropdown is filled only once; its selected value decides between the
                // house-number and parcel-number fields.
                DDDBHSzVHRSz.FillFromArray(Szoveg.HSZvHRSZ, false);

                JelzoRendIFC.Init();
            }

            // Control events must be wired again on every request for a postback click to reach
            // its handler, so these lines sit outside the IsPostBack test.
            CimTelPopupButtons.BtnSearch_Click += this.CimTelPBSearchButton_Click;
            CimTelPopupButtons.BtnDelete_Click += this.CimTelPBDeleteButton_Click;
            CimKozterPopupButtons.BtnSearch_Click += this.CimKozterPBSearchButton_Click;
            CimKozterPopupButtons.BtnDelete_Click += this.CimKozterPBDeleteButton_Click;
            CimKozterJellegPopupButtons.BtnSearch_Click += this.CimKozterJellegPBSearchButton_Click;
            CimKozterJellegPopupButtons.BtnDelete_Click += this.CimKozterJellegPBDeleteButton_Click;

            // The search-button handlers attach the popup events only for the request that opened
            // the popup. When a popup is still open, its events are wired here and it is shown
            // again so the next click inside it is handled.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }

            DDDBHSzVHRSz.SelectedIndexChanged += this.DDDBHSzVHRSz_SelectedIndexChanged;

            JelzoRendSzBC.BtnSave_Click += onSave;
            JelzoRendSzBC.BtnCancel_Click += onCancel;
        }

        private void DDDBHSzVHRSz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "0" selects the house-number form; any other value selects the parcel-number
            // form. The item events call this with nulls to apply the dropdown value that load_cim
            // has just set.
            HSzVHRSzVisible(DDDBHSzVHRSz.SelectedValue == "0");
        }

        private void HSzVHRSzVisible(bool visible)
        {
            // true shows the house-number panel and both public-area pickers and hides the
            // parcel-number panel; false does the reverse.
            HazszamPanel.Visible = CimKozterPopupButtons.Visible = CimKozterJellegPopupButtons.Visible = visible;
            HelyrajziSzamPanel.Visible = !visible;
        }
        #region JelzoRendIFC Event(ek)

        /// <summary>
        /// Új jogi személy felvétele event
        /// </summary>
        /// <param name="hm"></param>
        private void JelzoRendIFC_New_Item_Event(int hm)
        {
            // Marks the record as new and loads the address set for owner id 0 before opening the
            // panel and setting field visibility.
            ujJogiSzem = true;
            load_cimek(0);
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            DDDBHSzVHRSz_SelectedIndexChanged(null, null);
        }

        private void JelzoRendIFC_Edit_Mode_Event(int akt_ind)
        {
            // akt_ind is the id of the edited record; its address rows are loaded and the id is
            // shown in the form.
            ujJogiSzem = false;
            load_cimek(akt_ind);
            //meglévő jogi személy szerkesztő mód event
            JogiSzemelyIDTextBoxLabel.Text = akt_ind.ToString();
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            DDDBHSzVHRSz_SelectedIndexChanged(null, null);
        }
        #endregion

        #region Segéd Methodok
        private void Set_Panel_Display(Panel mit, bool late)
        {
            // Hides or shows through a CSS class instead of Visible, so the panel is still
            // rendered and is only styled hidden.
            if (late)
            {
                mit.CssClass = "ShowControl";
            }
            else
            {
                mit.CssClass = "HideControl";
            }
        }
        #endregion

        # region Save Cancel

        public void onSave(object sender, System.EventArgs e)
        {
            // Megjelenítjük a mentés gombot
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            // Error display is turned on for the details panel before validation, so messages from
            // the validation group appear there.
            JogiSzemelyErrorMsgController.Set_Show_Errors(JogiSzemelyReszletesAdatokPanel, true);

            // Validálunk
            Page.Validate("JSZAdatokval");
            // Nothing is written to the database when any validator in the group fails.
            if (!Page.IsValid)
            {
                // Ha nem sikerült a validálás
                return;
            }
            if (ujJogiSzem)
            {
                // The date is written as four-digit year, month and day separated by dots.
                TBLBLRogzitoUser.Text = User.Identity.Name;
                IDRogzitesDatuma.Text = System.DateTime.Now.ToString("yyyy.MM.dd");
            }

            // The "<> @ID" test leaves the edited record out of the count, so saving record 42
            // again with its own name and tax number counts 0 and passes.
            int ID = JelzoRendIFC.myAdatok.EditID;
            int Mennyi;
            using (SqlCommand cmd = new SqlCommand(@"SELECT COUNT(*) AS Mennyi FROM HSNYJelzoRend WHERE Adoszam = @Adoszam 
                AND Nev = @Nev AND JogiSzemelyID <> @ID", con))
            {
                // The ?? fallback gives each parameter a string even when the control's text is
                // null.
                cmd.Parameters.AddWithValue("@Adoszam", TBLblAdoszam.Text ?? "");
                cmd.Parameters.AddWithValue("@Nev", TBLblNev.Text ?? "");
                cmd.Parameters.AddWithValue("@ID", ID);
                // The connection is opened only if it was closed and is closed again only in that
                // case, so a caller's open connection is left as it was.
                bool nyitva = con.State == ConnectionState.Open;
                if (!nyitva)
                    con.Open();
                Mennyi = Convert.ToInt32(cmd.ExecuteScalar());
                if (!nyitva)
                    con.Close();
            }
            // Any other record with the same tax number and name blocks the save before Save_Main
            // runs.
            if (Mennyi > 0)
            {
                MyMasterPage.SetErrorMessage("Ezt a jelzőrendszert már rögzítették!");
                return;
            }
            // The main record is saved first; the address rows below are linked through EditID,
            // which is read after this call.
            JelzoRendIFC.Save_Main();

            // The address is written in parcel-number mode, or in house-number mode when a public
            // area id other than "0" is set. House-number mode with the public area cleared to "0"
            // writes no address row.
            if (DDDBHSzVHRSz.SelectedValue != "0" || CimKozterPopupButtons.IDErtek.Text != "0")
            {
                if (TelephelyCimData.TelephelyDataTable.Rows.Count > 0)
                {
                    // Only the first row is updated: its TelephelyID is the key passed to
                    // Rows.Find, which needs a primary key on the DataTable.
                    cimMutato = Convert.ToInt32(TelephelyCimData.TelephelyDataTable.Rows[0]["TelephelyID"]);
                    save_cim(TelephelyCimData.TelephelyDataTable.Rows.Find(cimMutato));
                }
                else
                {
                    // With no existing row, a new row is given TelephelyID 1, filled by save_cim
                    // and only then added to the table.
                    TelephelyEditRow = TelephelyCimData.TelephelyDataTable.NewRow();
                    TelephelyEditRow["TelephelyID"] = 1;
                    save_cim(TelephelyEditRow);
                    TelephelyCimData.TelephelyDataTable.Rows.Add(TelephelyEditRow);
                }
            }
            foreach (DataRow atm in TelephelyCimData.TelephelyDataTable.Rows)
            {
                // Rows marked Deleted are skipped because their fields cannot be read or written;
                // the adapter still sends their deletion.
                if (atm.RowState != DataRowState.Deleted)
                    atm["JogiSzemelyID"] = JelzoRendIFC.myAdatok.EditID;
            }

            if (con.State != ConnectionState.Open)
                con.Open();
            // The adapter sends an insert, update or delete for each row according to its
            // RowState, so the table must still hold the rows loaded by load_cimek.
            TelephelyCimData.TelephelySqlDataAdapter.Update(TelephelyCimData.TelephelyDataTable);
            con.Close();

            // In popup mode the form is hidden and the page stays loaded; otherwise the browser
            // goes back to the URL chosen by the calling page.
            if (POPUP == "1")
            {
                JogiSzemelyPanel.Visible = false;
            }
            else
            {
                Response.Redirect(JelzoRendIFC.myAdatok.ReturnURL);
            }
        }

        public void onCancel(object sender, System.EventArgs e)
        {
            // Nothing is saved. In popup mode the panel is hidden by CSS class, unlike onSave,
            // which sets Visible.
            if (POPUP == "1")
            {
                Set_Panel_Display(JogiSzemelyPanel, false);
            }
            else
            {
                Response.Redirect(JelzoRendIFC.myAdatok.ReturnURL);
            }
        }
        #endregion

        #region Cim Methodok
        protected void load_cim(DataRow LoadRow)
        {
            // Id and name fields are copied unconditionally, and a DBNull value turns into an
            // empty string through ToString.
            IrSzamTextBoxLabel.Text = LoadRow["IrSzam"].ToString();
            TBLKerulet.Text = LoadRow["Kerulet"].ToString();

            CimTelPopupButtons.IDErtek.Text = LoadRow["TelepulesID"].ToString();
            CimTelPopupButtons.NameErtek.Text = LoadRow["TelepulesNev"].ToString();

            CimKozterPopupButtons.IDErtek.Text = LoadRow["KozterID"].ToString();
            CimKozterPopupButtons.NameErtek.Text = LoadRow["KozteruletNev"].ToString();

            CimKozterJellegPopupButtons.IDErtek.Text = LoadRow["KoztJellegeID"].ToString();
            CimKozterJellegPopupButtons.NameErtek.Text = LoadRow["KoztJellegeNev"].ToString();

            // Optional fields are copied only when not DBNull, so a null column leaves whatever
            // text the control already held.
            if (!DBNull.Value.Equals(LoadRow["Hazszam"]))
            {
                HazszamTextBoxLabel.Text = LoadRow["Hazszam"].ToString();
            }

            if (!DBNull.Value.Equals(LoadRow["Helyrajziszam"]))
            {
                HelyrajziszamTextBoxLabel.Text = LoadRow["Helyrajziszam"].ToString();
            }

            if (!DBNull.Value.Equals(LoadRow["Epulet"]))
            {
                EpuletTextBoxLabel.Text = LoadRow["Epulet"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["LepcsoHaz"]))
            {
                LepcsohazTextBoxLabel.Text = LoadRow["LepcsoHaz"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["Emelet"]))
            {
                EmeletTextBoxLabel.Text = LoadRow["Emelet"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["Ajto"]))
            {
                AjtoTextBoxLabel.Text = LoadRow["Ajto"].ToString();
            }

            if (!DBNull.Value.Equals(LoadRow["HSzVHRSz"]))
            {
                // Going through int gives the plain number text the dropdown items use, so a
                // stored 0 selects "0".
                DDDBHSzVHRSz.SelectedValue = Convert.ToInt32(LoadRow["HSzVHRSz"]).ToString();
            }

        }

        protected void save_cim(DataRow SaveRow)
        {
            SaveRow["IrSzam"] = IrSzamTextBoxLabel.Text.Trim();
            SaveRow["Kerulet"] = TBLKerulet.Text.Trim();
            // An empty settlement id is stored as 0 instead of failing the conversion.
            if (CimTelPopupButtons.IDErtek.Text != "")
            {
                SaveRow["TelepulesID"] = Convert.ToInt32(CimTelPopupButtons.IDErtek.Text);
            }
            else
            {
                SaveRow["TelepulesID"] = 0;
            }

            SaveRow["TelepulesNev"] = CimTelPopupButtons.NameErtek.Text.Trim();
            SaveRow["JogiSzemelyID"] = JelzoRendIFC.myAdatok.EditID;

            // Cim is a display string built up as fields are written. With postcode 1111,
            // settlement "A" and an empty district it starts as "1111 A  ".
            SaveRow["Cim"] = IrSzamTextBoxLabel.Text + " " + CimTelPopupButtons.NameErtek.Text + " " + TBLKerulet.Text + " ";

            if (DDDBHSzVHRSz.SelectedValue == "0")
            {
                // The public area and its type ids are parsed without a guard; the delete and
                // cancel actions reset them to "0", so a cleared picker stores 0.
                SaveRow["KozterID"] = Convert.ToInt32(CimKozterPopupButtons.IDErtek.Text);
                SaveRow["KozteruletNev"] = CimKozterPopupButtons.NameErtek.Text.Trim();
                SaveRow["Cim"] += CimKozterPopupButtons.NameErtek.Text + " ";

                SaveRow["KoztJellegeID"] = Convert.ToInt32(CimKozterJellegPopupButtons.IDErtek.Text);
                SaveRow["KoztJellegeNev"] = CimKozterJellegPopupButtons.NameErtek.Text.Trim();
                SaveRow["Cim"] += CimKozterJellegPopupButtons.NameErtek.Text + " ";

                SaveRow["Hazszam"] = HazszamTextBoxLabel.Text.Trim();
                SaveRow["Cim"] += HazszamTextBoxLabel.Text + " ";

                // Each optional part is added to Cim with its abbreviation only when filled; an
                // empty one is stored as DBNull. With building "B", floor "2" and door "3" the
                // tail is "B ép. 2 em. 3ajtó".
                if (!String.IsNullOrEmpty(EpuletTextBoxLabel.Text))
                {
                    SaveRow["Epulet"] = EpuletTextBoxLabel.Text.Trim();
                    SaveRow["Cim"] += EpuletTextBoxLabel.Text + " ép. ";
                }
                else SaveRow["Epulet"] = DBNull.Value;
                if (!String.IsNullOrEmpty(LepcsohazTextBoxLabel.Text))
                {
                    SaveRow["LepcsoHaz"] = LepcsohazTextBoxLabel.Text.Trim();
                    SaveRow["Cim"] += LepcsohazTextBoxLabel.Text.Trim() + " lph. ";
                }
                else SaveRow["LepcsoHaz"] = DBNull.Value;
                if (!String.IsNullOrEmpty(EmeletTextBoxLabel.Text))
                {
                    SaveRow["Emelet"] = EmeletTextBoxLabel.Text.Trim();
                    SaveRow["Cim"] += EmeletTextBoxLabel.Text.Trim() + " em. ";
                }
                else SaveRow["Emelet"] = DBNull.Value;
                if (!String.IsNullOrEmpty(AjtoTextBoxLabel.Text))
                {
                    SaveRow["Ajto"] = AjtoTextBoxLabel.Text.Trim();
                    SaveRow["Cim"] += AjtoTextBoxLabel.Text.Trim() + "ajtó";
                }
                else SaveRow["Ajto"] = DBNull.Value;

                // House-number mode clears the parcel number so only one address form is stored.
                SaveRow["Helyrajziszam"] = DBNull.Value;

            }
            else
            {
                // Parcel-number mode nulls every street-level column and then writes the parcel
                // number, giving a Cim such as "1111 A  , Helyrajzi szám: 123".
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

            // The chosen address form is stored as a number so load_cim can restore the dropdown
            // from it.
            SaveRow["HSzVHRSz"] = Convert.ToInt32(DDDBHSzVHRSz.SelectedValue);

        }

        private void load_cimek(int muti)
        {
            // Replaces the previous address set with the rows for owner muti; only the first row
            // is shown in the form.
            TelephelyCimData = new CimTelephely(muti, con);
            if (TelephelyCimData.TelephelyDataTable.Rows.Count > 0)
            {
                load_cim(TelephelyCimData.TelephelyDataTable.Rows[0]);
            }
        }

        #endregion

        #region MindPopUp
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // Closes the popup and keeps whatever the picker holds. The mode is written to Session
            // at once, so the reset does not depend on Page_Unload alone.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();

        }

        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            // Cancelling clears the picker that opened the popup, like its delete button; the
            // settlement picker also clears postcode and district.
            switch (SelMindPopUp)
            {
                case 1:
                    {
                        CimTelPopupButtons.IDErtek.Text = "0";
                        CimTelPopupButtons.NameErtek.Text = "";
                        IrSzamTextBoxLabel.Text = TBLKerulet.Text = "";

                        break;
                    }
                case 2:
                    {
                        CimKozterPopupButtons.IDErtek.Text = "0";
                        CimKozterPopupButtons.NameErtek.Text = "";
                        break;
                    }
                case 3:
                    {
                        CimKozterJellegPopupButtons.IDErtek.Text = "0";
                        CimKozterJellegPopupButtons.NameErtek.Text = "";
                        break;
                    }
                default: break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        private void MindPopUp_Selected_Index_Changed(Int32 selvalue)
        {
            // selvalue is the chosen row's id; the matching names are read back with separate
            // single-cell queries on the current connection.
            switch (SelMindPopUp)
            {
                case 1:
                    {
                        // The settlement also fills postcode and district, each with its own query
                        // on the same id.
                        CimTelPopupButtons.IDErtek.Text = selvalue.ToString();
                        CimTelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                        IrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                        TBLKerulet.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT Kerulet FROM CimTelepules WHERE TelepulesID = {0} ORDER BY Kerulet", selvalue), "Kerulet"), "Kerulet", con);
                        break;
                    }
                case 2:
                    {
                        CimKozterPopupButtons.IDErtek.Text = selvalue.ToString();
                        CimKozterPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);

                        break;
                    }
                case 3:
                    {
                        CimKozterJellegPopupButtons.IDErtek.Text = selvalue.ToString();
                        CimKozterJellegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);

                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // The mode is reset and saved so the next Page_Load does not reopen the popup.
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }


        private void MindPopUp_Edit_Event(Int32 editvalue, String hova)
        {
            OsInsFormDatas myAdatok;
            // The target page reads its data from Session under this key, which is passed to it in
            // the LOAD parameter.
            String SessionName = "gkihggb34fiu65heru";
            String edit_url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            // The mode picks the insert page and data object for the table being browsed. The
            // default case leaves the URL empty, so page_url starts with "?LOAD=".
            switch (SelMindPopUp)
            {
                case 1:
                    {
                        edit_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                        myAdatok = new InsData_CimTelepules();
                        break;
                    }
                case 2:
                    {
                        edit_url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                        myAdatok = new InsData_CimKozter();
                        break;
                    }
                case 3:
                    {
                        edit_url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                        myAdatok = new InsData_CimKozterJelleg();
                        break;
                    }
                default:
                    {
                        myAdatok = new InsData_CimTelepules();
                        break;
                    }

            }

            // The opened page runs in popup mode with its own Iframe value, so its Session keys
            // differ from this page's.
            EditPEW.page_url = edit_url + "?LOAD=" + SessionName + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            myAdatok.ReturnURL = "";
            myAdatok.POPUP = "1";
            myAdatok.EditID = editvalue;
            myAdatok.Init();
            Session[SessionName] = myAdatok;
            // SelMindPopUp is not reset here, so the selection popup is shown again at the next
            // Page_Load after the edit window is done.
            SelMinPopUp.Hide();
            EditPEW.Show();
        }


        private void MindPopUp_New_Event(String hova)
        {
            OsInsFormDatas myAdatok;
            // Uses a different Session key from the edit action, so a pending edit and a pending
            // new item do not overwrite each other.
            String SessionName = "gkihggb34fiu65heruin";
            String edit_url = "";
            switch (SelMindPopUp)
            {
                case 1:
                    {
                        edit_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                        myAdatok = new InsData_CimTelepules();
                        break;
                    }
                case 2:
                    {
                        edit_url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                        myAdatok = new InsData_CimKozter();
                        break;
                    }
                case 3:
                    {
                        edit_url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                        myAdatok = new InsData_CimKozterJelleg();
                        break;
                    }
                default:
                    {
                        myAdatok = new InsData_CimTelepules();
                        break;
                    }
            }


            EditPEW.page_url = edit_url + "?LOAD=" + SessionName + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            myAdatok.ReturnURL = "";
            myAdatok.POPUP = "1";
            // EditID 0 opens the target page for a new item.
            myAdatok.EditID = 0;
            myAdatok.Init();
            Session[SessionName] = myAdatok;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }
        #endregion

        #region PopupButtons_Click
        private void CimTelPBDeleteButton_Click(object sender, EventArgs e)
        {
            // The id goes back to "0", the value the save logic treats as no public area and that
            // save_cim can still parse.
            CimTelPopupButtons.IDErtek.Text = "0";
            CimTelPopupButtons.NameErtek.Text = "";
            IrSzamTextBoxLabel.Text = TBLKerulet.Text = "";
        }

        private void CimTelPBSearchButton_Click(object sender, EventArgs e)
        {

            // The shared table is reloaded for settlements. Its external filter is cleared both on
            // the control and in the Session key the table uses for this iframe, so a filter from
            // an earlier lookup does not carry over.
            SelectMindenSzTC.myAdatok = new SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Válassz települést!";
            // The popup events are wired here for this request; later requests wire them in
            // Page_Load while SelMindPopUp is above 0.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Mode 1 tells the popup handlers to fill the settlement picker; it is saved at once
            // so the next request reopens the popup.
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        private void CimKozterPBDeleteButton_Click(object sender, EventArgs e)
        {
            // Clears only the public-area picker; the other address fields stay as they are.
            CimKozterPopupButtons.IDErtek.Text = "0";
            CimKozterPopupButtons.NameErtek.Text = "";
        }

        private void CimKozterPBSearchButton_Click(object sender, EventArgs e)
        {

            // Same setup as the settlement search, pointed at the public-area table, with mode 2.
            SelectMindenSzTC.myAdatok = new SelData_CimKozter();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Válassz közterületet!";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        private void CimKozterJellegPBDeleteButton_Click(object sender, EventArgs e)
        {
            // Clears only the public-area type picker.
            CimKozterJellegPopupButtons.IDErtek.Text = "0";
            CimKozterJellegPopupButtons.NameErtek.Text = "";
        }

        private void CimKozterJellegPBSearchButton_Click(object sender, EventArgs e)
        {

            // Same setup as the other searches, pointed at the public-area type table, with mode
            // 3.
            SelectMindenSzTC.myAdatok = new SelData_CimKozterJelleg();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Válassz közterület jelleget!";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion
    }
}
