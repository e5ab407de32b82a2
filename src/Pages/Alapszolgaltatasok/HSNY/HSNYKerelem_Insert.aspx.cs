/*
 * Code-behind of a Web Forms page that creates or edits a request record through the
 * HSNYKerelemIFC insert-form control. That control receives its data object from the session entry
 * named by the LOAD query value. Per-instance state is kept in session under a prefix built from
 * the Iframe query value: which selection popup is open, the new-record and payer-needed flags,
 * and the ClsKerTorvKepv data. Page_PreInit restores that state and Page_Unload writes it back.
 * Page_Load re-attaches every handler on each request and replays the check-box and state
 * handlers, so panels and required flags follow the posted values. One shared popup, SelMinPopUp
 * with its SelectMindenSzTC table, serves the Ugyfel, MasFizet and JelzoRendszer lookups, and
 * intSelMindPopUp routes its events.
 */
using System;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.UserControls;
using System.Text;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;


using synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYKerelem_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Both properties read the query string on every access, so they always reflect the
        /// current request. POPUP equal to "1" changes the master page and skips the menu label. It
        /// also changes what Save and Cancel do at the end.
        /// </summary>
        private string POPUP { get { return Request.QueryString["POPUP"]; } }
        private string MODUL { get { return Request.QueryString["MODUL"]; } }
        /// <summary>
        /// Says which lookup the shared selection popup is serving: 0 when closed, 1 for Ugyfel, 2
        /// for MasFizet, 3 for JelzoRendszer. It is kept in session so the popup can be reopened
        /// and its handlers re-attached in Page_Load.
        /// </summary>
        private int intSelMindPopUp = 0;
        /// <summary>
        /// Rebuilt whenever an Ugyfel is selected or cleared, or load_cimek runs. In the shown code
        /// it is only used to bind CimGridView.
        /// </summary>
        private UgyfelCimClass UgyfelCimData;

        /// <summary>
        /// Filled by ClsKerTorvKepv in Ugyfel_Selected when the chosen Ugyfel's CselekvokepesID is
        /// not "1". It is bound to GridViewTorvKepviselo and carried across requests in session.
        /// </summary>
        private ClsKerTorvKepv myClsKerTorvKepv;
        /// <summary>
        /// Set to true by HSNYKerelemIFC_New_Item_Event and persisted in session with the other
        /// per-instance fields.
        /// </summary>
        private bool ujKerelem = false;
        /// <summary>
        /// Becomes true in Ugyfel_Selected when CselekvokepesID differs from "1". SaveButton_Click
        /// then refuses state "1" unless MasFizetDijatCheckBoxDB or IngyenHSNYCheckBoxDB is
        /// checked.
        /// </summary>
        private bool KellFizeto = false;

        /// <summary>
        /// Assigned in Page_Load by casting the master page, so both the normal master and the
        /// empty popup master must implement IErrorMasterP.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Created per request in Page_PreInit and shared by every query helper in this page. Only
        /// MarVanIlyenIktatoszam opens and closes it explicitly.
        /// </summary>
        private SqlConnection con;

        /// <summary>
        /// PreInit is the last stage where MasterPageFile may be changed, and it runs before
        /// Page_Load reads the restored fields.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (POPUP == "1") this.MasterPageFile = "~/EmptyMasterPage.master";

            // The Catalog cookie selects the connection for this request. Its Value is read
            // directly, so the cookie has to be present.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // The Iframe value makes the session prefix distinct per page instance. Two instances
            // open in different iframes therefore do not overwrite each other's popup kind and
            // flags.
            UniqCode = "HSNYKer" + Request.QueryString["Iframe"];

            // Only the intSelMindPopUp key is tested, because Page_Unload always writes all four
            // keys together. On the very first request none of them exist, and the field
            // initializers stand.
            if (Session[UniqCode + "intSelMindPopUp"] != null)
            {
                intSelMindPopUp = (int)Session[UniqCode + "intSelMindPopUp"];
                ujKerelem = (bool)Session[UniqCode + "ujKerelem"];
                KellFizeto = (bool)Session[UniqCode + "KellFizeto"];
                myClsKerTorvKepv = (ClsKerTorvKepv)Session[UniqCode + "myClsKerTorvKepv"];
            }
        }

        /// <summary>
        /// Runs at the end of every request, the first one included, so the next postback of this
        /// instance finds all four values saved.
        /// </summary>
        protected void Page_Unload(Object sender, EventArgs e)
        {
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            Session[UniqCode + "ujKerelem"] = ujKerelem;
            Session[UniqCode + "KellFizeto"] = KellFizeto;

            Session[UniqCode + "myClsKerTorvKepv"] = myClsKerTorvKepv;
        }

        /// <summary>
        /// Switches the panel through its CssClass instead of Visible, so the panel stays in the
        /// rendered output either way and only its class changes.
        /// </summary>
        private void Set_Panel_Display(Panel mit, bool late)
        {
            if (late) mit.CssClass = "ShowControl"; else mit.CssClass = "HideControl";
        }

        /// <summary>
        /// Unlike the panels, these three tabs are toggled through Visible, so a hidden tab is not
        /// rendered at all.
        /// </summary>
        private void Set_TabPanel_Display(bool late)
        {
            TPoldal2.Visible = TPoldal3.Visible = TPoldal4.Visible = late;
        }

        /// <summary>
        /// Event subscriptions made in code are not kept between postbacks, which is why everything
        /// below is wired again on each request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // Only the non-popup layout gets its menu label set; a popup uses the empty master
            // page.
            if (POPUP != "1")
            {
                HtmlGenericControl lblMenu = (HtmlGenericControl)this.Master.FindControl("MenuNameHolder");
                lblMenu.InnerText = "Házi segítségnyújtás/Kérelem";
            }

            // Hands the details panel to the insert control on every request, before any of its
            // events can fire.
            HSNYKerelemIFC.reszletesPanel = HSNYKerelemReszletesAdatokPanel;

            // Check lists, drop-downs and the insert control are set up only on the first request,
            // not on postbacks.
            if (!IsPostBack)
            {
                DLBKerelmezes.Insert_New_Items(tar1);
                DLBKerelmezes.Update_Item_Lists();

                DLBhianypotlas.Insert_New_Items(tar2);
                DLBhianypotlas.Update_Item_Lists();

                DLBUPkerbefog.Insert_New_Items(tar3);
                DLBUPkerbefog.Update_Item_Lists();

                // Each pair holds a text and a code, in the same text-then-code order the Szoveg
                // arrays use elsewhere in this page.
                string[][] elutasitasOk = new string[2][]{
                        new string[2] { "Gondozási szükséglettel nem rendelkezik, egyéb körülmények alapján jogosultság nem áll fenn", "1" }, 
                        new string[2] { "Hiánypótlási kötelezettségének nem tett eleget!", "2" } };
                DDDBElutOkaID.FillFromArray(elutasitasOk, true);

                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, false);
                KerelmezesModjaDDDB.FillFromArray(Szoveg.KerelmezesModja, true);

                UgyintezoIDTextBoxLabel.Text = Membership.GetUser().ProviderUserKey.ToString();

                var LOAD = Request.QueryString["LOAD"];

                // The data object comes from the session entry whose key arrived in LOAD;
                // MindPopUp_Edit_Event prepares child pages the same way. If the entry is missing
                // the cast yields null, and the Init call then throws.
                HSNYKerelemIFC.myAdatok = (InsData_HSNYKerelem)Session[LOAD];
                HSNYKerelemIFC.myAdatok.Init();
                // Both handlers are attached before HSNYKerelemIFC.Init is called, so if Init
                // raises either event this page is already listening. They are attached on the
                // first request only.
                HSNYKerelemIFC.New_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(HSNYKerelemIFC_New_Item_Event);
                HSNYKerelemIFC.Edit_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(HSNYKerelemIFC_Edit_Item_Event);
                HSNYKerelemIFC.Init();

                UgyintezoIDTextBoxLabel.Text = Membership.GetUser().ProviderUserKey.ToString();
            }

            // Save and Cancel come from the HSNYKerelemSzBC button control and must be re-attached
            // on every request for a click to reach this page.
            HSNYKerelemSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            HSNYKerelemSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);

            AllapotDDDB.SelectedIndexChanged += new EventHandler(AllapotDropDownList_SelectedIndexChanged);
            // Replaying the handlers with null arguments recomputes panel visibility and required
            // flags from the posted values. Order matters here: the state handler runs first and
            // may hide MasFizetPanel. MasFizetDijatCheckBoxDB_CheckedChanged then sets that panel
            // again from its check box, and CBDBFulltFizet_CheckedChanged can still hide it
            // afterwards.
            AllapotDropDownList_SelectedIndexChanged(null, null);
            BefogadvaCheckBoxDB.CheckedChanged += new EventHandler(BefogadvaCheckBoxDB_CheckedChanged);
            SoronKivuliCB.CheckedChanged += new EventHandler(SoronKivuliCB_CheckedChanged);

            MasFizetDijatCheckBoxDB.CheckedChanged += new EventHandler(MasFizetDijatCheckBoxDB_CheckedChanged);
            MasFizetDijatCheckBoxDB_CheckedChanged(null, null);

            EllatasraCheckBoxDB.CheckedChanged += new EventHandler(EllatasraCheckBoxDB_CheckedChanged);
            EllatasraCheckBoxDB_CheckedChanged(null, null);

            CBDBVarEllatVege.CheckedChanged += new EventHandler(CBDBVarEllatVege_CheckedChanged);
            CBDBVarEllatVege_CheckedChanged(null, null);

            CBDBFulltFizet.CheckedChanged += new EventHandler(CBDBFulltFizet_CheckedChanged);
            CBDBFulltFizet_CheckedChanged(null, null);

            // IngyenHSNYCheckBoxDB is attached but not replayed, so its effect lasts only through
            // the control state it changed when it actually fired.
            IngyenHSNYCheckBoxDB.CheckedChanged += new EventHandler(IngyenHSNYCheckBoxDB_CheckBox_CheckedChanged);

            CBDBBoolJelRend.CheckedChanged += new EventHandler(CBDBBoolJelRend_CheckedChanged);
            CBDBBoolJelRend_CheckedChanged(null, null);

            CBDBNemPotol.CheckedChanged += new EventHandler(CBDBNemPotol_CheckedChanged);
            CBDBNemPotol_CheckedChanged(null, null);

            CBDBKerNemValt.CheckedChanged += new EventHandler(CBDBKerNemValt_CheckedChanged);

            TCmain.ActiveTabChanged += new EventHandler(TCmain_ActiveTabChanged);

            // Each popup-button control opens or clears one lookup, and its search handler sets
            // intSelMindPopUp to the matching kind.
            UgyfelPopupButtons.BtnSearch_Click += new EventHandler(UgyfelPopupButtons_ButtonPopupSearch_Click);
            UgyfelPopupButtons.BtnDelete_Click += new EventHandler(UgyfelPopupButtons_BtnDelete_Click);

            MasFizetPopupButtons.BtnSearch_Click += new EventHandler(MasFizetPopupButtons_ButtonPopupSearch_Click);
            MasFizetPopupButtons.BtnDelete_Click += new EventHandler(MasFizetPopupButtons_BtnDelete_Click);

            PopupButtonsJelzoRendszer.BtnSearch_Click += new EventHandler(PopupButtonsJelzoRendszer_ButtonPopupSearch_Click);
            PopupButtonsJelzoRendszer.BtnDelete_Click += new EventHandler(PopupButtonsJelzoRendszer_BtnDelete_Click);

            // A non-zero value means the shared selection popup was open when this postback was
            // sent. Its handlers are therefore re-attached and the popup is shown again, so clicks
            // inside it still reach this page.
            if (intSelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);

                SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

                SelMinPopUp.Show();
            }
        }

        /// <summary>
        /// When tab index 2 is reached, the main Iktatoszam is copied into TBLPotlasIktatoszam as a
        /// default. This happens only when that box is empty and editable, so a typed or locked
        /// value is kept.
        /// </summary>
        private void TCmain_ActiveTabChanged(object sender, EventArgs e)
        {

            if (TCmain.ActiveTabIndex == 2 && TBLPotlasIktatoszam.Text.Length == 0 && !TBLPotlasIktatoszam.ReadOnly)
                TBLPotlasIktatoszam.Text = IktatoszamTextBoxLabel.Text;
        }

        /// <summary>
        /// The contact fields and the JelzoRendszer lookup are shown only while the check box is
        /// on; Kerbrivemex_NevTextBoxLabel gets the opposite visibility and requirement.
        /// </summary>
        private void CBDBBoolJelRend_CheckedChanged(object sender, EventArgs e)
        {
            LBJelRend1.Visible = LBJelRend2.Visible =
            TBLblKontaktSzemelyEmail.Visible = TBLblKontaktSzemelyNeve.Visible =
            TBLblKontaktSzemelyNeve.Visible = TBLKontaktSzemelyMobil.Visible =
            TBLKontaktSzemelyTelSzam.Visible = PopupButtonsJelzoRendszer.Visible = CBDBBoolJelRend.Checked;
            Kerbrivemex_NevTextBoxLabel.Required = Kerbrivemex_NevTextBoxLabel.Visible = !CBDBBoolJelRend.Checked;

            // The hidden name field is filled with "-" so it still holds non-empty text.
            // Unchecking the box leaves the "-" in place.
            if (CBDBBoolJelRend.Checked) Kerbrivemex_NevTextBoxLabel.Text = "-";
        }


        /// <summary>
        /// With CBDBNemPotol checked, BefogadvaCheckBoxDB cannot be changed.
        /// </summary>
        private void CBDBNemPotol_CheckedChanged(object sender, EventArgs e)
        {
            BefogadvaCheckBoxDB.Enabled = !CBDBNemPotol.Checked;
        }

        private void CBDBKerNemValt_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// CBDBVarEllatVege and its date are offered only while EllatasraCheckBoxDB is checked. The
        /// state handler in turn shows EllatasraCheckBoxDB only for state "1".
        /// </summary>
        private void EllatasraCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            CBDBVarEllatVege.Visible =
            IDVarEllatVegeMikor.Visible =
            EllatasraCheckBoxDB.Checked;
        }

        /// <summary>
        /// IDVarEllatVegeMikor is mandatory exactly while CBDBVarEllatVege is checked.
        /// </summary>
        private void CBDBVarEllatVege_CheckedChanged(object sender, EventArgs e)
        {
            IDVarEllatVegeMikor.Required = CBDBVarEllatVege.Checked;
        }

        /// <summary>
        /// This handler and the next two keep CBDBFulltFizet, IngyenHSNYCheckBoxDB and
        /// MasFizetDijatCheckBoxDB apart. Checking one hides or unchecks controls belonging to the
        /// others, and unchecking shows them again without re-checking anything.
        /// </summary>
        private void CBDBFulltFizet_CheckedChanged(object sender, EventArgs e)
        {
            if (CBDBFulltFizet.Checked)
            {
                // The chained assignment runs right to left, so IngyenHSNYCheckBoxDB is unchecked
                // first, and then it and KerelemRendHavJov are hidden.
                KerelemRendHavJov.Visible = IngyenHSNYCheckBoxDB.Visible = IngyenHSNYCheckBoxDB.Checked = false;

                Set_Panel_Display(MasFizetPanel, false);
            }
            else
            {
                KerelemRendHavJov.Visible = IngyenHSNYCheckBoxDB.Visible = true;
            }
        }

        /// <summary>
        /// Checking IngyenHSNYCheckBoxDB unchecks and hides both CBDBFulltFizet and
        /// MasFizetDijatCheckBoxDB, hides KerelemRendHavJov and collapses MasFizetPanel.
        /// </summary>
        private void IngyenHSNYCheckBoxDB_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (IngyenHSNYCheckBoxDB.Checked)
            {
                KerelemRendHavJov.Visible = MasFizetDijatCheckBoxDB.Visible = CBDBFulltFizet.Visible = CBDBFulltFizet.Checked = MasFizetDijatCheckBoxDB.Checked = false;
                Set_Panel_Display(MasFizetPanel, false);
            }
            else
            {
                KerelemRendHavJov.Visible = MasFizetDijatCheckBoxDB.Visible = CBDBFulltFizet.Visible = true;
            }
        }

        /// <summary>
        /// Shows MasFizetPanel in step with the check box. When the box is checked, it also decides
        /// how much of FizetoInputDateRange must be filled.
        /// </summary>
        private void MasFizetDijatCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            Set_Panel_Display(MasFizetPanel, MasFizetDijatCheckBoxDB.Checked);
            if (MasFizetDijatCheckBoxDB.Checked)
            {
                IngyenHSNYCheckBoxDB.Visible = IngyenHSNYCheckBoxDB.Checked = false;
                // The else belongs to the inner if. If the birth date plus 18 years still lies
                // after now, only the start of the range is required; otherwise the whole range
                // is. For example, a 16-year-old gets RequiredFrom and a 40-year-old gets
                // Required. With no birth date, neither flag is set.
                if (SzulIdoInputDate.VanDatum)
                    if (SzulIdoInputDate.GetDateTime.AddYears(18) > DateTime.Now) FizetoInputDateRange.RequiredFrom = true;
                    else FizetoInputDateRange.Required = true;
            }
            else IngyenHSNYCheckBoxDB.Visible = true;
        }

        private void BefogadvaCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            // Checking BefogadvaCheckBoxDB while state "3" is selected moves the state to "0" and
            // returns to the first tab. In any other state the box has no side effect here.
            if (BefogadvaCheckBoxDB.Checked && AllapotDDDB.SelectedValue == "3")
            {
                AllapotDDDB.SelectedValue = "0";
                TCmain.ActiveTabIndex = 0;
            }
        }

        private void SoronKivuliCB_CheckedChanged(object sender, EventArgs e)
        {
            // The edit and new-record handlers apply this same visibility rule directly.
            ElogondozasInputDateRange.Visible = SoronKivuliCB.Checked;
        }


        //speciális kezelés szükséges, hogy csak az aktuális popupra hasson
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // Closes the popup and keeps whatever was chosen before. The session entry is written
            // at once, in addition to the write in Page_Unload.
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            // Uses the kind stored in intSelMindPopUp, read before it is reset to 0, to clear the
            // fields of the lookup the popup was serving.
            switch (intSelMindPopUp)
            {
                case 1:
                    Ugyfel_Cancel();
                    break;
                case 2:
                    MasFizet_Cancel();
                    break;
                case 3:
                    JelzoRendszer_Cancel();
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Receives the ID of the chosen row. The kind-specific method then copies that row into
        /// the page's fields, after which the popup counts as closed.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();

            switch (intSelMindPopUp)
            {
                case 1:
                    Ugyfel_Selected(selvalue);
                    break;
                case 2:
                    MasFizet_Selected(selvalue);
                    break;
                case 3:
                    JelzoRendszer_Selected(selvalue);
                    break;
            }
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;

        }

        //szerkesztés eseménye a mindenképp popup-ból
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {

            // Declared as the common base type, so it can hold whichever form-data object the edit
            // popup will load.
            OsInsFormDatas InsData_myMindPopUp;
            // Fixed session key under which the data object is stored, and which the child page
            // receives as LOAD. Because the key does not vary, a later edit replaces the entry of
            // an earlier one.
            string mostani_querystring = "gkihggb34fiu65heru";
            string mypage_url = "";
            // The edit popup reuses the caption of the selection popup it was opened from.
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (intSelMindPopUp)
            {
                case 1:
                    Ugyfel_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case 2:
                    MasFizet_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case 3:
                    JelzoRendszer_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;

                default:
                    // Gives the variable a value for any other kind, as the language requires
                    // before it is used below.
                    InsData_myMindPopUp = new InsData_EtkUgyfel(); // ez soha nem fog elő fordulni.
                    break;
            }
            // The counter in Log is incremented so that each edit popup gets a different Iframe
            // value, and so its own session prefix in the child page.
            synoro.Class.Log.UniqCode += 1;
            // The child page gets the session key through LOAD and runs in popup mode. Its Iframe
            // value is EdNew followed by the counter.
            EditPEW.page_url = mypage_url + "?LOAD=" + mostani_querystring + "&POPUP=1&Iframe=EdNew" + synoro.Class.Log.UniqCode;
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1"; // a szülő oldal
            // EditID selects the record to edit; MindPopUp_New_Event passes 0 through this same
            // path.
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[mostani_querystring] = InsData_myMindPopUp;

            // intSelMindPopUp keeps its value while the edit popup is open, so Page_Load shows the
            // selection popup again on the next postback.
            SelMinPopUp.Hide();
            EditPEW.Show();

        }

        //új rögzítése eseménye a mindenképp popup-ból
        private void MindPopUp_New_Event(string hova)
        {
            // New and edit share one path, with 0 in place of a record ID.
            MindPopUp_Edit_Event(0, "");
        }




        /******************Ügyfél Control**********************/

        private void Ugyfel_Show()
        {
        }

        /// <summary>
        /// Resets the Ugyfel lookup and every field filled from it, and hides
        /// GridViewTorvKepviselo. The address grid is rebound with the data for ID 0.
        /// </summary>
        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();
            TBLSzulHely.Text = TBLAnyjaNeve.Text = SzulIdoInputDate.Text = CselekvoKepessegTB.Text = MTBLTAJSzam.Text = TBLTelefon.Text = TBLmobil.Text = TBLAllampolgarsag.Text = "";

            GridViewTorvKepviselo.Visible = false;
            UgyfelCimData = new UgyfelCimClass(0, con);
            CimGridView.DataSource = UgyfelCimData.DTdataTable;
            CimGridView.DataBind();
        }

        /// <summary>
        /// Loads one Ugyfel row by ID and copies it into the page. If RetriveOneRow finds no row,
        /// the found flag stays false and nothing on the page changes.
        /// </summary>
        private void Ugyfel_Selected(int indike)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendLine("SELECT uf.UgyfelNevTitu AS UgyfelNev,uf.SzulIdo,uf.AnyjaNeve,uf.TAJSzam,uf.SzulHelyNev,u.Neme");
            SqlString.AppendLine(",u.Telefon,u.Mobil,u.EMail,u.CselekvokepesID,u.Income");
            SqlString.AppendLine(",u.AllampolgarsagID,u.Magyar,al.Megnevezes AS AllampolgarsagNev");
            SqlString.AppendLine("FROM SzeUgyfel u");
            SqlString.AppendLine("LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = u.UgyfelID");
            SqlString.AppendLine("LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = u.TitulusID");
            SqlString.AppendLine("LEFT OUTER JOIN SzeAllampolgarsag al ON al.ID = u.AllampolgarsagID");
            SqlString.AppendLine(String.Format("WHERE u.UgyfelID={0}", indike));

            bool van_e = false;
            DataRow OneRow = DataBaseFuncClass.RetriveOneRow(SqlString.ToString(), ref van_e, con);
            if (van_e)
            {
                //// ha az intézményben ellátott a kérelmező, akkor vizsgáljuk, hogy volt-e előző 3 hónapban ellátott,
                //// ha van nem mondhatjuk, hogy nyilatkozott igazságnak jövedelméről
                if (BeerkezesDatumaInputDate.VanDatum)
                {
                    // The window starts three months before the arrival date. When ClsElozoEllatas
                    // reports VanFriss, CBDBKerNemValt is made visible.
                    ClsElozoEllatas myElozo = new ClsElozoEllatas(BeerkezesDatumaInputDate.GetDateTime.AddMonths(-3), indike, con);
                    if (myElozo.VanFriss) CBDBKerNemValt.Visible = true;
                }

                // KerelemRendHavJov receives both the Ugyfel ID and, below, the Income value from
                // this row.
                KerelemRendHavJov.UgyfelID = indike;

                UgyfelPopupButtons.IDErtek.Text = indike.ToString();
                UgyfelPopupButtons.NameErtek.Text = OneRow["UgyfelNev"].ToString();
                SzulIdoInputDate.FromDataRow(OneRow, "SzulIdo");
                TBLSzulHely.Text = OneRow["SzulHelyNev"].ToString();
                TBLAnyjaNeve.Text = OneRow["AnyjaNeve"].ToString();
                MTBLTAJSzam.Text = OneRow["TAJSzam"].ToString();
                TBLTelefon.Text = OneRow["Telefon"].ToString();
                TBLmobil.Text = OneRow["Mobil"].ToString();
                // The cast needs a non-NULL Magyar. When it is true, the fixed text "magyar" is
                // shown instead of the stored name.
                TBLAllampolgarsag.Text = ((bool)OneRow["Magyar"]) ? "magyar" : OneRow["AllampolgarsagNev"].ToString();
                // Convert.ToDecimal needs a numeric Income; a NULL value would raise an error
                // here.
                KerelemRendHavJov.decIncome = Convert.ToDecimal(OneRow["Income"]);

                CselekvoKepessegTB.Text = "";
                // The CselekvokepesID code is looked up in the code column of
                // Szoveg.HSNYCselekvokepes. With no match the box stays empty, and if a code
                // repeats the last match wins.
                foreach (string[] be in Szoveg.HSNYCselekvokepes)
                {
                    if (be[1] == OneRow["CselekvokepesID"].ToString())
                        CselekvoKepessegTB.Text = be[0].ToString();
                }

                // Any CselekvokepesID other than "1" sets KellFizeto and loads ClsKerTorvKepv data
                // into the grid. This includes NULL, which converts to an empty string.
                if (OneRow["CselekvokepesID"].ToString() != "1")
                {
                    KellFizeto = true;
                    myClsKerTorvKepv = new ClsKerTorvKepv(indike, con);
                    GridViewTorvKepviselo.DataSource = myClsKerTorvKepv.DTDataTable;
                    GridViewTorvKepviselo.DataBind();

                    GridViewTorvKepviselo.Visible = true;
                }
                else
                {
                    GridViewTorvKepviselo.Visible = false;
                }

                // Same rebinding of the address grid that load_cimek performs.
                UgyfelCimData = new UgyfelCimClass(indike, con);
                CimGridView.DataSource = UgyfelCimData.DTdataTable;
                CimGridView.DataBind();
            }
        }

        /// <summary>
        /// Points the edit popup at the EtkUgyfel insert page. POPUPTYPE "1" matches the value the
        /// Ugyfel search sets on its selection data.
        /// </summary>
        private void Ugyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = @"/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
            ((synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel)InsData_myMindPopUp).POPUPTYPE = "1"; //ez a kontroll hívta meg így kell visszatérni hozzá. 
        }


        /// <summary>
        /// Clearing the lookup is the same as cancelling the popup for this kind.
        /// </summary>
        private void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }

        /// <summary>
        /// Runs validation group FirstAlapAdatok first, so the popup opens only when those fields
        /// are valid. The shared table is then set to EtkUgyfel rows with no new button and the
        /// extra filter SzocTipusID = 1.
        /// </summary>
        private void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            this.Page.Validate("FirstAlapAdatok");
            if (!this.Page.IsValid) return;
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.SzocEtk.SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.POPUPTYPE = "1";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            SelectMindenSzTC.myAdatok.noRontott = true;
            // The filter is set on the control and also stored in session, under a key built from
            // the Iframe value.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID = 1"; //csak ez az intézmény ellátottjai

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Ellátott";
            // Handlers are attached here for the current request, since Page_Load attaches them
            // only when the popup was already open at load time.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);

            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            // Storing the kind makes the next postback reopen the popup and route its events to
            // the Ugyfel methods.
            intSelMindPopUp = 1;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;

            SelMinPopUp.Show();
        }

        //******************Fizető szemely Control*************************************

        private void MasFizet_Show()
        {

        }

        private void MasFizet_Cancel()
        {
            MasFizetPopupButtons.reset();
            FizetoEMailTextBoxLabel.Text = MTBLFizetTel.Text = MTBLMobil.Text = FizetoCimeTextBoxLabel.Text = "";
        }
        /// <summary>
        /// Copies name, contact data and address of the chosen row into the MasFizet fields. If no
        /// row is found, the fields stay unchanged.
        /// </summary>
        private void MasFizet_Selected(int indike)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.Append("SELECT UgyfelID,UgyfelNevTitu,AnyjaNeve,SzulIdoS,SzulHelyNev,UgyfelCim,Mobil,Telefon,EMail");
            SqlString.Append(" FROM EtkUgyfelAdatokCimmel");
            SqlString.Append(" WHERE UgyfelID=" + indike.ToString() + " ORDER BY UgyfelID");

            bool van_e = false;
            DataRow Row = DataBaseFuncClass.RetriveOneRow(SqlString.ToString(), ref van_e, con);
            if (van_e)
            {
                MasFizetPopupButtons.IDErtek.Text = indike.ToString();
                MasFizetPopupButtons.NameErtek.Text = Row["UgyfelNevTitu"].ToString();
                FizetoEMailTextBoxLabel.Text = Row["EMail"].ToString();
                MTBLFizetTel.Text = Row["Telefon"].ToString();
                MTBLMobil.Text = Row["Mobil"].ToString();
                FizetoCimeTextBoxLabel.Text = Row["UgyfelCim"].ToString();
            }
        }

        /// <summary>
        /// Same target page as Ugyfel_Edit, but with POPUPTYPE "3", the value the MasFizet search
        /// uses.
        /// </summary>
        private void MasFizet_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = @"/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
            ((synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel)InsData_myMindPopUp).POPUPTYPE = "3"; //ez a kontroll hívta meg így kell visszatérni hozzá. 
        }

        /// <summary>
        /// Clearing the lookup is the same as cancelling the popup for this kind.
        /// </summary>
        private void MasFizetPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MasFizet_Cancel();
        }

        /// <summary>
        /// Same setup as the Ugyfel search, but with the new button allowed, no prior validation,
        /// and rows limited to CselekvokepesID below 2.
        /// </summary>
        private void MasFizetPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.SzocEtk.SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            SelectMindenSzTC.myAdatok.noRontott = true;
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND CselekvokepesID<2";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fizető személy";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);

            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            // Kind 2 here pairs with POPUPTYPE "3" on the data objects; the two numbers are
            // separate codes.
            intSelMindPopUp = 2;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;

            SelMinPopUp.Show();
        }

        private void JelzoRendszer_Show()
        {
        }

        private void JelzoRendszer_Hide()
        {
        }

        //********************Jelzőrendszeri közgond.szolgáltató*****************************************

        private void JelzoRendszer_Cancel()
        {
            // Resets the JelzoRendszer lookup and its four contact fields.
            PopupButtonsJelzoRendszer.reset();
            TBLblKontaktSzemelyNeve.Text = TBLKontaktSzemelyTelSzam.Text = TBLKontaktSzemelyMobil.Text = TBLblKontaktSzemelyEmail.Text = "";
        }
        /// <summary>
        /// Loads the HSNYJelzoRendView row with this JogiSzemelyID. This RetriveOneRow overload
        /// returns no found flag, and the returned row is read directly.
        /// </summary>
        private void JelzoRendszer_Selected(int indike)
        {
            PopupButtonsJelzoRendszer.IDErtek.Text = indike.ToString();
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendLine("SELECT Nev,KontaktSzemelyNeve,KontaktSzemelyTelSzam,KontaktSzemelyEmail,Mobil");
            SqlString.AppendLine(String.Format("FROM HSNYJelzoRendView WHERE JogiSzemelyID = {0} ORDER BY Nev", indike));
            DataRow tmpDR = DataBaseFuncClass.RetriveOneRow(SqlString.ToString(), con);

            PopupButtonsJelzoRendszer.NameErtek.Text = tmpDR["Nev"].ToString();
            TBLblKontaktSzemelyNeve.Text = tmpDR["KontaktSzemelyNeve"].ToString();
            TBLKontaktSzemelyTelSzam.Text = tmpDR["KontaktSzemelyTelSzam"].ToString();
            TBLKontaktSzemelyMobil.Text = tmpDR["Mobil"].ToString();
            TBLblKontaktSzemelyEmail.Text = tmpDR["KontaktSzemelyEmail"].ToString();
        }

        /// <summary>
        /// Edits open the JelzoRend insert page with a fresh InsData_JelzoRend. No POPUPTYPE is set
        /// for this kind.
        /// </summary>
        private void JelzoRendszer_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = @"/Pages/Alapszolgaltatasok/HSNY/kodtarak/JelzoRend_Insert.aspx";
            InsData_myMindPopUp = new InsData_JelzoRend();
        }

        /// <summary>
        /// Clearing the lookup is the same as cancelling the popup for this kind.
        /// </summary>
        private void PopupButtonsJelzoRendszer_BtnDelete_Click(object sender, EventArgs e)
        {
            JelzoRendszer_Cancel();
        }

        private void PopupButtonsJelzoRendszer_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            // Sets up the shared table with SelData_JelzoRend and a new button. The extra filter
            // is empty, both on the control and in session.
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new SelData_JelzoRend();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Jelzőrendszer";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpCancelButton_Click);

            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            intSelMindPopUp = 3;
            Session[UniqCode + "PopUpExtSelMin"] = intSelMindPopUp;

            JelzoRendszer_Hide();
            SelMinPopUp.Show();
        }


        //ha nem egész havi ellátottként szerepel a kérelem vagy nincs mentve akkor átírható bizonyos mezők

        private void javithat_e(bool mosaza)
        {
            // One flag switches the whole request section. False makes text and date fields
            // read-only and disables lists, check boxes and lookup buttons; true reverses both.
            TBLElutIktatoSzam.ReadOnly = ElutDatumInputDate.ReadOnly = AtadDatumInputDate.ReadOnly = AtadIktatoSzamTextBoxLabel.ReadOnly =
            EgyebTextBoxLabel.ReadOnly = PotlasHatIdoInputDate.ReadOnly = PotlasDatumaInputDate.ReadOnly = TBLPotlasIktatoszam.ReadOnly =
            MegjegyzTextBoxLabel.ReadOnly = FizetoInputDateRange.ReadOnly = ElogondozasInputDateRange.ReadOnly =
            AllapotDatumInputDate.ReadOnly = Kerbrivemex_NevTextBoxLabel.ReadOnly = IktatoszamTextBoxLabel.ReadOnly = BeerkezesDatumaInputDate.ReadOnly = !mosaza;

            DLBKerelmezes.Enabled = DLBhianypotlas.Enabled = DLBUPkerbefog.Enabled =
            AllapotDDDB.Enabled = UgyfelPopupButtons.Enabled = EllenorzesButton.Enabled = KerelemRendHavJov.Enabled =
            EtkezestIsKerCheckBoxDB.Enabled = SoronKivuliCB.Enabled = MasFizetDijatCheckBoxDB.Enabled = LakTamogatCheckBoxDB.Enabled =
            IngyenHSNYCheckBoxDB.Enabled = PopupButtonsJelzoRendszer.Enabled = MasFizetPopupButtons.Enabled = FellebbezettCheckBoxDB.Enabled =
            CBDBFulltFizet.Enabled = BefogadvaCheckBoxDB.Enabled = EllatasraCheckBoxDB.Enabled =
            KerelmezesModjaDDDB.Enabled = DDDBElutOkaID.Enabled = mosaza;

            // When locking, CBDBVarEllatVege and IDVarEllatVegeMikor are disabled only if the box
            // is checked. Unlocking leaves their Enabled state as it was.
            if (!mosaza && CBDBVarEllatVege.Checked)
                CBDBVarEllatVege.Enabled = IDVarEllatVegeMikor.Enabled = false;
        }

        //***********************szerkesztettük az aktuálisat***************************
        private void HSNYKerelemIFC_Edit_Item_Event(int akt_ind)
        {
            // Prepares the page for an existing record. Panels are first set for states "2", "4"
            // and "5", then the Ugyfel is reloaded from UgyfelIDTextBoxLabel. Editing is allowed
            // only in state "3", and state "6" re-enables just the state list.
            string regi = AllapotDDDB.SelectedValue;
            AllapotDDDB.SelectedValue = regi; // a lecserélés hatására az indokoltság tabjelek mérete helyesen töltődik be
            Set_Panel_Display(AtadPanel, false);
            Set_TabPanel_Display(true);
            KerelmezesModjaDDDB.Required = true;
            Set_Panel_Display(HideIlletekessegbolPanel, true);

            Set_Panel_Display(MasFizetPanel, MasFizetDijatCheckBoxDB.Checked);

            if (AllapotDDDB.SelectedValue.Equals("2"))
            {
                Set_Panel_Display(ElutasitPanel, true);
                TBLElutIktatoSzam.Required = ElutDatumInputDate.Required = true;

            }
            if (AllapotDDDB.SelectedValue.Equals("4"))
            {
                Set_Panel_Display(AtadPanel, true);
                Set_TabPanel_Display(false);
                KerelmezesModjaDDDB.Required = false;
                Set_Panel_Display(HideIlletekessegbolPanel, false);

            }

            if (AllapotDDDB.SelectedValue.Equals("5"))
            {
                Set_Panel_Display(HideIlletekessegbolPanel, false);
                Set_TabPanel_Display(false);
                KerelmezesModjaDDDB.Required = false;
            }

            // int.Parse needs UgyfelIDTextBoxLabel to hold a whole number. Ugyfel_Selected then
            // recomputes KellFizeto, GridViewTorvKepviselo and the address grid for that ID.
            int muti = int.Parse(UgyfelIDTextBoxLabel.Text);
            Ugyfel_Selected(muti);
            // Once rontottCheckBoxDB is checked on a saved record it is locked, and LblRontott
            // below is shown.
            if (rontottCheckBoxDB.Checked)
            {
                rontottCheckBoxDB.Enabled = false;
            }
            else
            {
                rontottCheckBoxDB.Enabled = true;
            }

            ElogondozasInputDateRange.Visible = SoronKivuliCB.Checked;

            if (AllapotDDDB.SelectedValue != "3")        // ha nem beérkezett akkor ez a rész nem módosítható
            {
                AllapotDDDB.Enabled = false;
                javithat_e(false);
            }
            else
            {
                AllapotDDDB.Enabled = true;
                javithat_e(true);
            }
            // Runs after javithat_e and resets panels and required flags from the state. It does
            // not touch Enabled, so the lock set above stays in place.
            AllapotDropDownList_SelectedIndexChanged(null, null);


            if (AllapotDDDB.SelectedValue.Equals("6"))    // ha újra befogadásra kerül a ügyfél akkor az allapodat mododosíthatjuk
            {
                AllapotDDDB.Enabled = true;
            }

            LblRontott.Visible = rontottCheckBoxDB.Checked;// figyelmezes a kártyán már nem vésünk tovább


            string old = AllapotDDDB.SelectedValue;
            AllapotDDDB.SelectedValue = old;

            // Re-applies the JelzoRendszer visibility rule for the loaded value. It then locks
            // that check box and both the JelzoRendszer and Ugyfel lookups, even in state "3".
            CBDBBoolJelRend_CheckedChanged(null, null);
            CBDBBoolJelRend.Enabled = PopupButtonsJelzoRendszer.Enabled = UgyfelPopupButtons.Enabled = false;
        }

        //***********************új rögzítése***************************
        private void HSNYKerelemIFC_New_Item_Event(int hm)
        {
            // Resets the form for a new record. It clears MasFizet and JelzoRendszer data,
            // unchecks flags, binds addresses for ID 0, unlocks every field and fills in the
            // recording time and user.
            ujKerelem = true;
            AllapotDDDB.Enabled = true;

            Set_TabPanel_Display(true);
            KerelmezesModjaDDDB.Required = true;
            Set_Panel_Display(HideIlletekessegbolPanel, true);

            LakTamogatCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Checked = false;

            Set_Panel_Display(MasFizetPanel, false);
            FizetoEMailTextBoxLabel.Text = MTBLFizetTel.Text = MTBLMobil.Text = FizetoCimeTextBoxLabel.Text = "";
            MasFizetPopupButtons.reset();
            PopupButtonsJelzoRendszer.reset();
            BefogadvaCheckBoxDB.Checked = false;
            load_cimek(0);
            rontottCheckBoxDB.Checked = false;
            LblRontott.Visible = false;
            AllapotDropDownList_SelectedIndexChanged(null, null);
            ElogondozasInputDateRange.Visible = SoronKivuliCB.Checked;
            rontottCheckBoxDB.Enabled = true;
            KerelemRendHavJov.Enabled = false;
            javithat_e(true);
            // Current server time in the default DateTime.ToString format.
            RogzitesDatumaTextBoxLabel.GetTextBox.Text = DateTime.Now.ToString();
            RogzitoTextBoxLabel.Text = Membership.GetUser().UserName;

            HttpCookie MyTelepCookie = Request.Cookies["Telephely"];

            // The Telephely cookie must carry TelephelyID. Without the cookie the user is sent to
            // SetTelephely.aspx, and Response.Redirect ends the request there.
            if (MyTelepCookie != null)
            {
                TelephelyIDTextBoxLabel.Text = MyTelepCookie["TelephelyID"].ToString();
            }
            else
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=5&M121011");
            }
        }

        /// <summary>
        /// False hides the request tabs, BefogadvaCheckBoxDB, HideIlletekessegbolPanel and
        /// MasFizetPanel, and drops the KerelmezesModjaDDDB requirement. True restores all of these
        /// except MasFizetPanel, which keeps its current class.
        /// </summary>
        private void Show_Kerelmezes(bool latszik)
        {
            if (!latszik)
            {
                Set_Panel_Display(HideIlletekessegbolPanel, false);
                Set_Panel_Display(MasFizetPanel, false);
            }

            Set_TabPanel_Display(latszik);
            BefogadvaCheckBoxDB.Visible = KerelmezesModjaDDDB.Required = latszik;
            Set_Panel_Display(HideIlletekessegbolPanel, latszik);
        }

        /// <summary>
        /// Starts from a baseline: request section shown, AtadPanel and ElutasitPanel hidden,
        /// PanelElutasitva shown and rejection fields optional. It then adjusts by state code. "1"
        /// shows EllatasraCheckBoxDB; "2" swaps in ElutasitPanel and requires its number, date and
        /// DDDBElutOkaID; "4" and "5" show AtadPanel and hide the request section. Any other code
        /// keeps the baseline.
        /// </summary>
        private void AllapotDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_Panel_Display(AtadPanel, false);
            Show_Kerelmezes(true);
            MegjegyzTextBoxLabel.Visible = true;
            Set_Panel_Display(ElutasitPanel, false);
            Set_Panel_Display(PanelElutasitva, true);
            TBLElutIktatoSzam.Required = ElutDatumInputDate.Required = false;
            EllatasraCheckBoxDB.Visible = false;


            Set_TabPanel_Display(true);

            if (AllapotDDDB.SelectedValue == "1") EllatasraCheckBoxDB.Visible = true;

            if (AllapotDDDB.SelectedValue.Equals("2"))    // ha az álapota elutasítva akkor kell
            {
                Set_Panel_Display(ElutasitPanel, true);
                Set_Panel_Display(MasFizetPanel, false);
                TBLElutIktatoSzam.Required = ElutDatumInputDate.Required = true;
                Set_Panel_Display(PanelElutasitva, false);
                //barmilyen elutasítás esetén kell elutasitasi ok
                DDDBElutOkaID.Required = true;

                MegjegyzTextBoxLabel.Visible = false;
                Set_Panel_Display(AtadPanel, false);
                Set_TabPanel_Display(false);

            }
            else
            {
                Set_Panel_Display(ElutasitPanel, false);
                DDDBElutOkaID.Required = false;
            }
            // For "4", ElutasitPanel was already hidden by the else branch above.
            if (AllapotDDDB.SelectedValue.Equals("4"))    // ha az alapotja átadva akkor kell
            {
                Set_Panel_Display(AtadPanel, true);
                Show_Kerelmezes(false);
            }
            if (AllapotDDDB.SelectedValue.Equals("5"))    // ha az álapodja visszaadva 
            {
                // Unlike "4", state "5" hides the tabs directly and leaves BefogadvaCheckBoxDB
                // visible.
                Set_Panel_Display(AtadPanel, true);
                Set_Panel_Display(MasFizetPanel, false);
                Set_Panel_Display(HideIlletekessegbolPanel, false);
                Set_TabPanel_Display(false);
                KerelmezesModjaDDDB.Required = false;
            }


        }
        protected void MarVanIlyenIktatoszam(object sender, ServerValidateEventArgs args)
        {
            // Server validator that counts HSNYKerelem rows with the entered Iktatoszam and
            // reports valid only when the count is zero. The value is passed as a parameter. The
            // connection is opened only if not already open, and it is closed in finally even when
            // the query fails.
            using (SqlCommand cmd1 = con.CreateCommand())
            {
            cmd1.CommandText = "SELECT COUNT(*) FROM HSNYKerelem WHERE Iktatoszam=@Iktatoszam";
            cmd1.Parameters.AddWithValue("@Iktatoszam", IktatoszamTextBoxLabel.Text ?? "");
            if (con.State != ConnectionState.Open) con.Open();
            int van_e;
            try
            {
                van_e = Convert.ToInt32(cmd1.ExecuteScalar());
            }
            finally
            {
                con.Close();     // Hogy ne legyen thread probléma
            }
            if (van_e == 0)
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;

            }
            }
        }

        protected void BeerkezesBeerkezesDatumaMaig(object sender, ServerValidateEventArgs args)
        {

            // Valid only when a date is present and strictly earlier than the current server time;
            // an empty field is invalid.
            if (BeerkezesDatumaInputDate.VanDatum)
            {
                if (BeerkezesDatumaInputDate.GetDateTime < DateTime.Now)
                {
                    args.IsValid = true;
                }
                else
                {
                    args.IsValid = false;
                }
            }
            else
            { // nem volt dátum
                args.IsValid = false;
            }
        }


        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Outside a popup the page returns to ReturnURL of the form data; inside one it only
            // hides the details panel.
            if (POPUP != "1")
            {
                Response.Redirect(HSNYKerelemIFC.myAdatok.ReturnURL);
            }
            else
            {
                HSNYKerelemReszletesAdatokPanel.Visible = false;
            }
        }

        //&&&&&&&&&&&&&&&&&&&&&&&&&&   Save  &&&&&&&&&&&&&&
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Errors are shown inside the details panel. The checks run in this order, and each
            // failure stops the save: the state "1" document checks, groups alapAdatok and
            // BeerkezesVG, the KellFizeto rule, then VGMasFizetAdatok if MasFizetDijatCheckBoxDB
            // is checked.
            HSNYKErrorMsgController.Set_Show_Errors(HSNYKerelemReszletesAdatokPanel, true);

            //ha befogat a kérelmező
            if (this.AllapotDDDB.SelectedValue == "1" && !CBDBKerNemValt.Checked)
            {
                if (!BefogadvaCheckBoxDB.Checked)
                {
                    TCmain.ActiveTabIndex = 3;
                    MyMasterPage.SetPopupErrorMessage("Kérelem hiánytalan befogadásának véglegesítése nem történt meg!");
                    return;
                }

                if (!DLBUPkerbefog.Van_alul)
                {
                    TCmain.ActiveTabIndex = 3;
                    MyMasterPage.SetPopupErrorMessage("Válasszon legalább 1 dokumentumot!"); // Nem történt hiánytalansági ellenőrzés
                    return;
                }
            }

            // Tab 0 is selected before the validation groups run.
            TCmain.ActiveTabIndex = 0;

            Page.Validate("alapAdatok");

            if (!(this.Page.IsValid))
                return;

            Page.Validate("BeerkezesVG");

            if (!(this.Page.IsValid))
                return;

            // KellFizeto comes from Ugyfel_Selected and is restored from session. In state "1" it
            // requires either MasFizetDijatCheckBoxDB or IngyenHSNYCheckBoxDB.
            if (KellFizeto && !MasFizetDijatCheckBoxDB.Checked && !IngyenHSNYCheckBoxDB.Checked && this.AllapotDDDB.SelectedValue == "1")
            {
                MyMasterPage.SetPopupErrorMessage("Fizető személy szükséges!");
                return;
            }

            if (MasFizetDijatCheckBoxDB.Checked)
            {
                Page.Validate("VGMasFizetAdatok");

                if (!(this.Page.IsValid))
                    return;
            }

            // Save_Main is reached only after every check above has passed. Afterwards the same
            // popup/non-popup split as in Cancel applies.
            this.HSNYKerelemIFC.Save_Main();
            if (POPUP != "1") Response.Redirect(HSNYKerelemIFC.myAdatok.ReturnURL); else HSNYKerelemReszletesAdatokPanel.Visible = false;
        }

        private string Kerelem_DDL_naplo(int mit, char miben)
        {
            // Returns the text for state code mit from Szoveg.HSNYKerelemAllapota when miben is
            // '1'; otherwise, or when no row matches, it returns an empty string. For mit 2, it
            // scans column 1 for "2" and returns column 0 of that row.
            if (miben == '1')
                for (int i = 0; i < Szoveg.HSNYKerelemAllapota.GetLength(0); i++)
                    if (Szoveg.HSNYKerelemAllapota[i, 1] == mit.ToString())
                        return Szoveg.HSNYKerelemAllapota[i, 0];
            return "";
        }

        protected void EllenorzesButton_Click(object sender, EventArgs e)
        {
            // The check needs an arrival date, a state other than "0" and an Ugyfel ID other than
            // "0" or empty. The first failure uses the popup message, the other two the inline
            // one.
            if (BeerkezesDatumaInputDate.Text.Length == 0)
            {
                this.MyMasterPage.SetPopupErrorMessage("Ehhez az ellenőrzéshez a 'Beérkezés dátuma' mező kitöltése kötelező!");
                return;
            }

            if (AllapotDDDB.SelectedValue == "0")
            {
                this.MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Kérelem állalpota' lista kitöltése kötelező!");
                return;
            }

            if (UgyfelPopupButtons.IDErtek.Text.Equals("0") || UgyfelPopupButtons.IDErtek.Text.Equals(""))
            {
                this.MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Ellátott neve' mező kitöltése kötelező!");
                return;
            }

            DataTable Result = GetKerelemData();

            KerelemGridView.DataSource = Result;
            KerelemGridView.DataBind();

            // nincsInfo is shown when the query returns no rows; the check popup opens either way.
            if (Result.Rows.Count == 0)
            {
                nincsInfo.Visible = true;
            }
            else
            {
                nincsInfo.Visible = false;
            }

            this.EllenorzesModalPopup.Show();
        }

        protected void CloseButton_Click(object sender, EventArgs e)
        {
            this.EllenorzesModalPopup.Hide();
        }

        private DataTable GetKerelemData()
        {
            // The date text is split on '.' and read as year, month and day. int.Parse throws if a
            // part is not a number, and fewer than three parts make the indexing fail.
            string[] datum = BeerkezesDatumaInputDate.Text.Split('.');

            DateTime beerkezesDatuma = new DateTime(int.Parse(datum[0]), int.Parse(datum[1]), int.Parse(datum[2]));
            // The window starts 30 days before arrival. For example, an arrival on the 31st of a
            // 31-day month starts the window on the 1st of that month.
            DateTime kerelemPluszminusz = beerkezesDatuma.AddDays(-30);

            int ugyfelID, allapot;
            int.TryParse(UgyfelPopupButtons.IDErtek.Text, out ugyfelID);
            // TryParse leaves 0 on failure, but EllenorzesButton_Click has already rejected an
            // empty or "0" ID and state "0" before calling here.
            int.TryParse(AllapotDDDB.SelectedValue, out allapot);

            StringBuilder SqlString = new StringBuilder();
            SqlString.Append("SELECT HKV.HSNYKerelemID,HKV.UgyfelNev,SzulIdo,BeerkezesDatuma,Iktatoszam, ");
            SqlString.Append("(CASE HKV.Allapot");
            // Builds a CASE that maps each state code to its URL text from
            // Szoveg.EtkezAllapotaURL. Codes without a pair give NULL.
            foreach (string[] be in Szoveg.EtkezAllapotaURL) SqlString.Append(" WHEN '" + be[1] + "' THEN '" + be[0] + "'");
            SqlString.Append(" END) AS URL ");
            SqlString.Append("FROM HSNYKerelemView HKV ");
            SqlString.Append("LEFT OUTER JOIN HSNYFelvetel HF ON HKV.HSNYKerelemID=HF.HSNYKerelemID ");
            // First branch: requests of the same Ugyfel in the same state whose arrival falls in
            // the 30-day window, with both ends included by BETWEEN. Dates are written as
            // yyyy.MM.dd text.
            SqlString.Append("WHERE ((BeerkezesDatuma BETWEEN '" + kerelemPluszminusz.ToString("yyyy.MM.dd") + "' AND '" + beerkezesDatuma.ToString("yyyy.MM.dd") +
                                  "' AND HKV.UgyfelID = " + ugyfelID + " AND Allapot = " + allapot + ") ");
            SqlString.Append("OR ");
            // Second branch: any HSNYFelvetel of the same Ugyfel whose period covers the arrival
            // date. A NULL end is replaced by a far-future constant, so an open period matches.
            SqlString.Append("(HF.JogosultsagKezd <= '" + beerkezesDatuma.ToString("yyyy.MM.dd") + "' AND ISNULL(HF.JogosultsagVege,'2099.12.31') >= '" + beerkezesDatuma.ToString("yyyy.MM.dd") +
                                  "' AND HF.UgyfelID = " + ugyfelID + " )) ");
            SqlString.Append("ORDER BY BeerkezesDatuma ");

            // The resulting table, named "Result", is bound directly to KerelemGridView.
            return DataBaseFuncClass.RetriveWholeTable(new SelectString(SqlString.ToString(), "Result"), con);
        }

        private void load_cimek(int muti)
        {
            // Binds the address grid to UgyfelCimClass data for the given ID; new records pass 0.
            UgyfelCimData = new UgyfelCimClass(muti, con);
            CimGridView.DataSource = UgyfelCimData.DTdataTable;
            CimGridView.DataBind();
        }

        /// <summary>
        /// Key and caption pairs for DLBKerelmezes, inserted on the first request, with keys CB1 to
        /// CB10.
        /// </summary>
        private string[,] tar1 = {
                        {"CB1","Adatlap"},
                        {"CB2","Orvosi igazolás"},
                        {"CB3","Jövedelemnyilatkozat" },
                        {"CB4","Személyi igazolvány fénymásolat"},
                        {"CB5","Lakcímkártya fénymásolat"},
                        {"CB6","Nyugdíjszelvény fénymásolat"},
                        {"CB7","Szakorvosi leletek, zárójelentések"},
                        {"CB8","Amennyiben korlátozottan cselekvőképes az igénylő, gondnokának kirendelő határozata"},
                        {"CB9","Fogyatékosság esetén a fogyatékossági támogatás megállapításának határozata"},
                        {"CB10","Amennyiben az igénybe vevő nem képes aláírni a dokumentációt, a helyette aláíró személy részére közjegyző által kiállított meghatalmazás"}
                          };

        /// <summary>
        /// Same captions as tar1 under the distinct keys CB20 to CB29, for DLBhianypotlas, so no
        /// key repeats across the lists.
        /// </summary>
        private string[,] tar2 = { 
                        {"CB20","Adatlap"},
                        {"CB21","Orvosi igazolás"},
                        {"CB22","Jövedelemnyilatkozat"},
                        {"CB23","Személyi igazolvány fénymásolat"},
                        {"CB24","Lakcímkártya fénymásolat"},
                        {"CB25","Nyugdíjszelvény fénymásolat"},
                        {"CB26","Szakorvosi leletek, zárójelentések"},
                        {"CB27","Amennyiben korlátozottan cselekvőképes az igénylő, gondnokának kirendelő határozata"},
                        {"CB28","Fogyatékosság esetén a fogyatékossági támogatás megállapításának határozata"},
                        {"CB29","Amennyiben az igénybe vevő nem képes aláírni a dokumentációt, a helyette aláíró személy részére közjegyző által kiállított meghatalmazás"}
                        };

        /// <summary>
        /// Items for DLBUPkerbefog, with keys CB11 to CB19 plus HSTajekoztatas. For state "1",
        /// SaveButton_Click requires DLBUPkerbefog.Van_alul to be true.
        /// </summary>
        private string[,] tar3 = { 
                                    {"CB11","Az értékelő adatlapon minden adat fel van tüntetve"},
                                    {"CB12","Az igénybe vevő írta alá a kérvényt és a jövedelemnyilatkozatot"},
                                    {"CB13","Ha nem az igénybe vevő írta alá, csatolták az aláíró meghatalmazását (csak közjegyzői vagy ügyvédi meghatalmazás fogadható el)"},
                                    {"CB14","Ha gondnokság alatt áll, csatolták a gondnok kirendelő határozatát"},
                                    {"CB15","Orvosi igazolást az orvos írta alá (nem a jelentkezőnek kell kitölteni)"},
                                    {"CB16","Jövedelemnyilatkozaton jelölték, hogy vállalják az intézményi térítési díj teljes összegének megfizetését (Nem kell a havi jövedelem összegét feltüntetni)"},
                                    {"CB17","Ha vállalták, akkor nem kell a havi jövedelem összegét feltüntetni"},
                                    {"CB18","Nem vállalták az intézményi térítési díj teljes összegének megfizetését (Fel kell tüntetni a havi jövedelem összegét)"},
                                    {"CB19","Csatolták a megfelelő mellékleteket:fénymásolatban a személyi igazolvány, lakcímkártya, nyugdíjszelvény, orvosi papírok, meghatalmazások, határozatok (szükség esetén az intézményben térítés nélkül lehet fénymásolni)"},
                                    {"HSTajekoztatas","Házi segítségnyújtás igénybevételével kapcsolatos tájékoztatást megkapta"}
                                };

        /// <summary>
        /// Overwritten in Page_PreInit with the Iframe-based prefix before any session access.
        /// </summary>
        string UniqCode = "U0";
        int MenuNumber = 1217;

        /// <summary>
        /// Static, so a single table is shared by every instance of this page in the process.
        /// </summary>
        static DataTable DeletedIndokoltsag = new DataTable();




    }
}
