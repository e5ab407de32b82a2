/*
 * Shows one institution's master data, lets the user switch the form into edit mode, validate it
 * and save it, and lists the institution's gesztor settlements in a SzukitoTablaControl. The
 * loaded IntezmenyClass, the edit flag and the open code-list popup are kept in Session under a
 * key built from the Iframe query value. Page_PreInit restores them and Page_Unload writes them
 * back on every request. Address fields are filled from settlement, street or street-type code
 * lists that share one modal popup, and SelMindPopUp records which list is open so Page_Load can
 * rewire its handlers after a postback. load_Intez and save_Intez copy between the first data row
 * and the controls, and javit_Intez enables the controls to match the edit flag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class CsGyJIntezmenyAdat_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;

        /// <summary>
        /// Institution record created on the first request and then carried between postbacks in
        /// Session; row 0 of its IntezDataTable is the only row the form shows and saves.
        /// </summary>
        IntezmenyClass Intezm;
        /// <summary>
        /// IntezmenyID of row 0, set only when Intezm is freshly created. On a first GET that
        /// happens before the gesztor list filter reads it.
        /// </summary>
        int IntezmenyMutato;

        /// <summary>
        /// Which code list the shared popup is showing: 0 none, 1 settlement, 2 street, 3 street
        /// type. The edit handler also maps 4 to 7, but nothing in this page sets those values.
        /// </summary>
        int SelMindPopUp;

        /// <summary>
        /// Connection used by every lookup and by Intezm.Save.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Iframe without its first character, parsed as a number; for example Iframe "M12" gives
        /// 12.
        /// </summary>
        int MenuNumber;
        string MODUL { get { return Request.QueryString["MODUL"]; } }
        string Iframe { get { return Request.QueryString["Iframe"]; } }

        /// <summary>
        /// Replaced in Page_PreInit by "CsGyjInti" plus the Iframe value, so two frames of this
        /// page keep separate Session entries.
        /// </summary>
        String UniqCode = "CsGyJTelep";

        /// <summary>
        /// True while the institution form is in edit mode; javit_Intez enables or disables the
        /// controls from it.
        /// </summary>
        bool IntJav = false;

        protected ErrorMsgController CsGyJIntErrorMsgController;
        protected Panel IntezmPanel;
        protected Panel IntVezPanel;
        protected Label LabelIntez;
        protected System.Web.UI.WebControls.Image IntezImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender IntColPanExt;
        protected Panel IntezAdatokPanel;
        protected UpdatePanel IntezAdatokUpdatePanel;
        protected TextBoxLabel TBLblIntNev;
        protected TextBoxLabel TBLblTorzsszam;
        protected TextBoxLabel TBLblStatFotev;
        protected TextBoxLabel TBLblMegyekod;
        protected TextBoxLabel TBLblSzekhelyTelepulesAzon;
        protected TextBoxLabel TBLblSzekhelyTelephelyAzon;
        protected TextBoxLabel TBLblTelefon;
        protected TextBoxLabel TBLblEmail;
        protected TextBoxLabel TBLblHonlap;
        protected CimMegadasa IHSZvHRSZCimMegadasa;
        protected TextBoxLabel IIrSzamTextBoxLabel;
        protected PopupButtons CimTelPopupButtons;
        protected Panel IKozteruletPanel;
        protected PopupButtons CimKozterPopupButtons;
        protected PopupButtons CimKozterJellegPopupButtons;
        protected TextBoxLabel IHazszamTextBoxLabel;
        protected TextBoxLabel IEpuletTextBoxLabel;
        protected TextBoxLabel ILepcsoHazTextBoxLabel;
        protected TextBoxLabel IEmeletTextBoxLabel;
        protected TextBoxLabel IAjtoTextBoxLabel;
        protected TextBoxLabel IHelyrajziszamTextBoxLabel;
        protected Button ISzerkButton;
        protected Button ICancelButton;
        protected Panel GesztorPanel;
        protected Panel GesztorVezPanel;
        protected Label LabelGesztor;
        protected System.Web.UI.WebControls.Image ImageGesztor;
        protected AjaxControlToolkit.CollapsiblePanelExtender GesztorColPanExt;
        protected Panel GesztorCsukiPanel;
        protected SzukitoTablaControl GesztorSzTC;
        protected Panel TelephelyPanel;
        protected Panel TelephelyVezPanel;
        protected Label TelephelyLabel;
        protected System.Web.UI.WebControls.Image TelephelyImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender TelephelyColPanExt;
        protected Panel TelephelyCsukiPanel;
        protected Panel SzurokPanel;
        protected CheckBox AktivSzurCheckBox;
        protected SzukitoTablaControl TelephelySzTC;
        protected Panel IDolgozoAdatokPanel;
        protected Panel IDolgozoAdatokVezPanel;
        protected Label LabelIDolgozo;
        protected System.Web.UI.WebControls.Image ImageIDolgozo;
        protected AjaxControlToolkit.CollapsiblePanelExtender IDolgozoCollapsiblePanelExtender;
        protected Panel IDolgozoAdatok;
        protected UpdatePanel DolgozoAdatokUpdatePanel;
        protected DropDownDataBase TelephelyIdDDDB;
        protected Button ShowDolgButton;
        protected GridView IDolgozoGridView;
        protected Panel SelectMindenPanel;
        protected UpdatePanel SelectMindenUpdatePanel;
        protected Label SelectMindenLabel;
        protected SzukitoTablaControl SelectMindenSzTC;
        protected Button SelectMindenMaradButton;
        protected Button SelectMindenCancelButton;
        protected Button SM_Button;
        protected AjaxControlToolkit.ModalPopupExtender SelMinPopUp;
        protected PopupEditWindow EditPEW;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The connection comes from the catalog named in the Catalog cookie and is set before
            // any other handler needs it.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            UniqCode = "CsGyjInti" + Iframe;
            // A first GET drops any state left by an earlier visit with the same Iframe value, so
            // Intezm is null and Page_Load loads it again.
            if (!IsPostBack)
            {
                Session.Remove(UniqCode + "SelMindPopUp");
                Session.Remove(UniqCode + "Intezm");
                Session.Remove(UniqCode + "IntJav");
            }
            // IntJav guards all three values together, because Page_Unload writes all three at the
            // end of every request.
            if (IsPostBack && Session[UniqCode + "IntJav"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                Intezm = (IntezmenyClass)Session[UniqCode + "Intezm"];
                IntJav = (bool)Session[UniqCode + "IntJav"];
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Runs at the end of every request, so whatever the handlers left in these fields is
            // what the next postback restores.
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "Intezm"] = Intezm;
            Session[UniqCode + "IntJav"] = IntJav;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            MenuNumber = Convert.ToInt32(Iframe.Substring(1));
            MyMasterPage = (IErrorMasterP)Page.Master;

            HtmlGenericControl lblKulFejlec = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            IntezmPanel.CssClass = "CsGyJSzukGrid";
            // MODUL "4" and "3" choose the header text; any other value leaves the master's header
            // as it is.
            switch (MODUL)
            {
                case "4":
                    lblKulFejlec.InnerText = @"Család-és Gyermekjólét Központ/Intézmény adatok";
                    break;
                case "3":
                    lblKulFejlec.InnerText = @"Család-és Gyermekjólét Szolgálat/Intézmény adatok";
                    break;
                default:
                    break;
            }

            // True on a first GET, because Session was cleared, or on any postback where restore
            // didn't run. The institution for MODUL is read, the controls are filled, and its ID
            // is recorded.
            if (Intezm == null)
            {
                Intezm = new IntezmenyClass(MODUL, con);
                Session[UniqCode + "Intezm"] = Intezm;
                load_Intez();
                IntezmenyMutato = Convert.ToInt32(Intezm.IntezDataTable.Rows[0]["IntezmenyID"]);
            }

            // The gesztor list is configured only once. myAdatok.Init must run before where_string
            // is overwritten, because Set_SzukitoSelectString resets it to a no-filter default.
            if (!IsPostBack)
            {
                GesztorSzTC.myAdatok = new SelData_Gesztor();
                GesztorSzTC.myAdatok.Init();
                GesztorSzTC.myAdatok.SSS.where_string = String.Format("WHERE IntezmenyID = {0}", IntezmenyMutato);
                GesztorSzTC.Init();
            }

            // ------------ Kódtár segédletek -------------------------------------------
            CimTelPopupButtons.BtnSearch_Click += new EventHandler(CimTelPBSearchButton_Click);
            // These search and delete handlers are attached on every load, because delegates added
            // in code are not kept across postbacks.
            CimTelPopupButtons.BtnDelete_Click += new EventHandler(CimTelPBDeleteButton_Click);

            CimKozterPopupButtons.BtnSearch_Click += new EventHandler(CimKozterPBSearchButton_Click);
            CimKozterPopupButtons.BtnDelete_Click += new EventHandler(CimKozterPBDeleteButton_Click);

            CimKozterJellegPopupButtons.BtnSearch_Click += new EventHandler(CimKozterJellegPBSearchButton_Click);
            CimKozterJellegPopupButtons.BtnDelete_Click += new EventHandler(CimKozterJellegPBDeleteButton_Click);

            // ---------- Kódtár segédletek ----------
            if (SelMindPopUp > 0)
            {
                // While a popup is still open from an earlier request, its buttons and table
                // events need their handlers again and the modal must be shown again. Otherwise a
                // click inside it would reach no handler and the popup would close.
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();

            }
            // ------------ Kódtár segédletek -------------------------------------------

            javit_Intez();
        }

        // ------------ Kódtár segédletek --------------------------------------

        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // Closes the popup and keeps whatever the field already holds. Resetting SelMindPopUp
            // to 0 stops Page_Load from reopening it on the next postback.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            // Clears the field the popup was opened for. Clearing the settlement also clears the
            // postcode, which comes from the settlement. IDs are reset to "0", not to an empty
            // string.
            switch (SelMindPopUp)
            {
                case 1:
                    CimTelPopupButtons.IDErtek.Text = "0";
                    CimTelPopupButtons.NameErtek.Text = "";
                    IIrSzamTextBoxLabel.Text = "";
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
        // "Kódtárválasztás" Selected_Index_Changed Delegáltja-----------------------------------------------
        // A SzukitoTablaControl Selected_Index_Changed-je hívja meg,
        // Ebben feltételezzük hogy a selvalue az egy szám, ID mezőt ad vissza.
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            // Writes the chosen ID and looks up its display text in the table for the open list.
            // For example, with SelMindPopUp 1 and selvalue 42 it writes 42, then the TelepulesNev
            // and IrSzam of TelepulesID 42.
            switch (SelMindPopUp)
            {
                case 1: //TelepulesID
                    CimTelPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimTelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    IIrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    break;
                case 2: //KozteruletID
                    CimKozterPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);
                    break;
                case 3: //KoztJellegeID
                    CimKozterJellegPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterJellegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    break;
                default:
                    break;
            }
            // Reset so the next Page_Load neither rewires nor reshows the popup.
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        // "Kódtár szerkesztés" :-) "Kódtárválasztás" Edited_Index_Changed Delegáltja-----------------------------------------------
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            // Opens the insert page of the open code list in the EditPEW window with the row to
            // edit. The data object goes into Session under loadnumber, and the same value is
            // passed as the LOAD query parameter so the opened page can look it up.
            OsInsFormDatas mybackdata;
            string loadnumber = "gkihggb34fiu65heru";
            string url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1: //Telepules
                    url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    mybackdata = new InsData_CimTelepules();
                    break;
                case 2: //Kozter
                    url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    mybackdata = new InsData_CimKozter();
                    break;
                case 3: //KozterJell
                    url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    mybackdata = new InsData_CimKozterJelleg();
                    break;
                case 4: //Telepules
                    url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    mybackdata = new InsData_CimTelepules();
                    break;
                case 5: //Telepules
                    url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    mybackdata = new InsData_CimTelepules();
                    break;
                case 6: //Kozter
                    url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    mybackdata = new InsData_CimKozter();
                    break;
                case 7: //KozterJell
                    url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    mybackdata = new InsData_CimKozterJelleg();
                    break;
                default:
                    // Reached only when SelMindPopUp is outside 1 to 7; url then stays empty.
                    mybackdata = new InsData_SzulTelepules(); //Sose juthat ide
                    break;
            }

            // Incrementing the shared counter gives each opened window a distinct Iframe value,
            // for example EdNew5 and then EdNew6.
            Log.UniqCode++;
            EditPEW.page_url = url + "?LOAD=" + loadnumber + "&POPUP=1&Iframe=EdNew" + Log.UniqCode;
            mybackdata.ReturnURL = "";
            mybackdata.POPUP = "1";
            mybackdata.EditID = editvalue;
            mybackdata.Init();
            Session[loadnumber] = mybackdata;
            EditPEW.PopupExtender.Show();
        }

        private void MindPopUp_New_Event(string hova)
        {
            // New goes through the edit path with EditID 0.
            MindPopUp_Edit_Event(0, "");
        }

        // ------------ Kódtár segédletek -------------------------------------------
        private void CimTelPBDeleteButton_Click(object sender, EventArgs e)
        {
            // The postcode goes with the settlement, because load and selection both take it from
            // the settlement.
            CimTelPopupButtons.IDErtek.Text = "0";
            CimTelPopupButtons.NameErtek.Text = "";
            IIrSzamTextBoxLabel.Text = "";
        }

        private void CimTelPBSearchButton_Click(object sender, EventArgs e)
        {
            // ------- SzukitoTablaControl inicializálása Insalja que, és Selects okkal együtt ------
            SelectMindenSzTC.myAdatok = new SelData_CimTelepules();
            // Builds a fresh settlement list with a choose button. It clears any filter left in
            // the shared table, both on the control and in its Session entry keyed by Iframe, and
            // only then initialises the control.
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Település";
            // Handlers are attached here for this request; on later postbacks Page_Load attaches
            // them because SelMindPopUp is now 1.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }

        private void CimKozterPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimKozterPopupButtons.IDErtek.Text = "0";
            CimKozterPopupButtons.NameErtek.Text = "";
        }

        private void CimKozterPBSearchButton_Click(object sender, EventArgs e)
        {
            // ------- SzukitoTablaControl inicializálása Insalja que, és Selects okkal együtt ------
            SelectMindenSzTC.myAdatok = new SelData_CimKozter();
            // Same sequence as the settlement search, using the street list and code 2.
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Közterület";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }

        private void CimKozterJellegPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimKozterJellegPopupButtons.IDErtek.Text = "0";
            CimKozterJellegPopupButtons.NameErtek.Text = "";
        }

        private void CimKozterJellegPBSearchButton_Click(object sender, EventArgs e)
        {
            // ------- SzukitoTablaControl inicializálása Insalja que, és Selects okkal együtt ------
            SelectMindenSzTC.myAdatok = new SelData_CimKozterJelleg();
            // Same sequence as the settlement search, using the street-type list and code 3.
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Közterület jellege";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }

        private void IHSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Checked selects the Helyrajziszam form of address; unchecked selects the street and
            // house-number form.
            if (IHSZvHRSZCimMegadasa.Checked) IHideCimKozteruletPanel(true);
            else IHideCimKozteruletPanel(false);
        }

        private void IHideCimKozteruletPanel(bool _value)
        {
            // The two address forms exclude each other. With _value true the street panel is
            // hidden, house number, street and street type are not required, and Helyrajziszam
            // becomes visible and required; false reverses all of this.
            IKozteruletPanel.Visible = IHazszamTextBoxLabel.Required = !_value;

            CimKozterPopupButtons.Required = CimKozterJellegPopupButtons.Required = !_value;

            IHelyrajziszamTextBoxLabel.Visible = IHelyrajziszamTextBoxLabel.Required = _value;

            // Sets the checkbox as well, so direct calls keep it in step with the layout.
            IHSZvHRSZCimMegadasa.Checked = _value;
        }

        protected void load_Intez()
        {
            // Only row 0 is used; on an empty table Rows[0] throws IndexOutOfRangeException.
            DataRow IntezDR = Intezm.IntezDataTable.Rows[0];

            TBLblIntNev.Text = IntezDR["IntezmenyNeve"].ToString();
            TBLblTorzsszam.Text = IntezDR["Torzsszam"].ToString();
            TBLblStatFotev.Text = IntezDR["StatFotev"].ToString();
            TBLblMegyekod.Text = IntezDR["MegyeKod"].ToString();
            // These two columns are named by the controls' Field property rather than by a
            // literal, and save_Intez writes back to the same columns.
            TBLblSzekhelyTelepulesAzon.Text = IntezDR[TBLblSzekhelyTelepulesAzon.Field].ToString(); 
            TBLblSzekhelyTelephelyAzon.Text = IntezDR[TBLblSzekhelyTelephelyAzon.Field].ToString();
            TBLblTelefon.Text = IntezDR["Telefon"].ToString();
            TBLblEmail.Text = IntezDR["Email"].ToString();
            TBLblHonlap.Text = IntezDR["HonlapCim"].ToString();

            // HSzVHRSz must hold a bool for this cast. The handler is then called directly with
            // null arguments to apply the matching address layout.
            IHSZvHRSZCimMegadasa.Checked = (bool)IntezDR["HSzVHRSz"];
            IHSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);

            IIrSzamTextBoxLabel.Text = IntezDR["IrSzam"].ToString();
            CimTelPopupButtons.IDErtek.Text = IntezDR["TelepulesID"].ToString();
            CimTelPopupButtons.NameErtek.Text = IntezDR["TelepulesNev"].ToString();
            CimKozterPopupButtons.IDErtek.Text = IntezDR["KozterID"].ToString();
            CimKozterPopupButtons.NameErtek.Text = IntezDR["KozteruletNev"].ToString();
            CimKozterJellegPopupButtons.IDErtek.Text = IntezDR["KoztJellegeID"].ToString();
            CimKozterJellegPopupButtons.NameErtek.Text = IntezDR["KoztJellegeNev"].ToString();
            IHazszamTextBoxLabel.Text = IntezDR["Hazszam"].ToString();
            IEpuletTextBoxLabel.Text = IntezDR["Epulet"].ToString();
            ILepcsoHazTextBoxLabel.Text = IntezDR["LepcsoHaz"].ToString();
            IEmeletTextBoxLabel.Text = IntezDR["Emelet"].ToString();
            IAjtoTextBoxLabel.Text = IntezDR["Ajto"].ToString();
            IHelyrajziszamTextBoxLabel.Text = IntezDR["Helyrajziszam"].ToString();
        }

        protected void save_Intez()
        {
            // Writes the controls back into row 0 only; nothing reaches the database until
            // ISzerkButton_Click calls Intezm.Save. IDs are stored as the popup text, for example
            // "0" after a clear.
            DataRow IntezDR = Intezm.IntezDataTable.Rows[0];

            IntezDR["IntezmenyNeve"] = TBLblIntNev.Text;
            IntezDR["Torzsszam"] = TBLblTorzsszam.Text;
            IntezDR["StatFotev"] = TBLblStatFotev.Text;
            IntezDR["MegyeKod"] = TBLblMegyekod.Text;
            IntezDR[TBLblSzekhelyTelepulesAzon.Field] = TBLblSzekhelyTelepulesAzon.Text;
            IntezDR[TBLblSzekhelyTelephelyAzon.Field] = TBLblSzekhelyTelephelyAzon.Text;
            IntezDR["Telefon"] = TBLblTelefon.Text;
            IntezDR["Email"] = TBLblEmail.Text;
            IntezDR["HonlapCim"] = TBLblHonlap.Text;

            IntezDR["HSzVHRSz"] = IHSZvHRSZCimMegadasa.Checked;

            IntezDR["IrSzam"] = IIrSzamTextBoxLabel.Text;
            IntezDR["TelepulesID"] = CimTelPopupButtons.IDErtek.Text;
            IntezDR["TelepulesNev"] = CimTelPopupButtons.NameErtek.Text;
            IntezDR["KozterID"] = CimKozterPopupButtons.IDErtek.Text;
            IntezDR["KozteruletNev"] = CimKozterPopupButtons.NameErtek.Text;
            IntezDR["KoztJellegeID"] = CimKozterJellegPopupButtons.IDErtek.Text;
            IntezDR["KoztJellegeNev"] = CimKozterJellegPopupButtons.NameErtek.Text;
            IntezDR["Hazszam"] = IHazszamTextBoxLabel.Text;
            IntezDR["Epulet"] = IEpuletTextBoxLabel.Text;
            IntezDR["LepcsoHaz"] = ILepcsoHazTextBoxLabel.Text;
            IntezDR["Emelet"] = IEmeletTextBoxLabel.Text;
            IntezDR["Ajto"] = IAjtoTextBoxLabel.Text;
            IntezDR["Helyrajziszam"] = IHelyrajziszamTextBoxLabel.Text;
        }

        protected void javit_Intez()
        {
            // Every editable field follows IntJav.
            TBLblIntNev.Enabled = TBLblTorzsszam.Enabled =
            TBLblStatFotev.Enabled = TBLblMegyekod.Enabled =
            TBLblTelefon.Enabled = TBLblEmail.Enabled =
            CimTelPopupButtons.Enabled = IHSZvHRSZCimMegadasa.Enabled =
            CimKozterPopupButtons.Enabled = CimKozterJellegPopupButtons.Enabled =
            IHazszamTextBoxLabel.Enabled = IEpuletTextBoxLabel.Enabled =
            ILepcsoHazTextBoxLabel.Enabled = IEmeletTextBoxLabel.Enabled =
            IAjtoTextBoxLabel.Enabled = IHelyrajziszamTextBoxLabel.Enabled =
            TBLblHonlap.Enabled
            = IntJav;

            // The two seat identifier fields are set in a separate statement with the same value.
            TBLblSzekhelyTelepulesAzon.Enabled = TBLblSzekhelyTelephelyAzon.Enabled = IntJav;
        }

        protected void ISzerkButton_Click(object sender, EventArgs e)
        {
            // In edit mode the button acts as Save. It validates the IntezmenyAlapAdatok group
            // with errors shown in IntezAdatokPanel, and on failure it returns still in edit mode.
            if (IntJav) //Először megkérdezzük, hogy mentve akarja-e?
            {
 
                CsGyJIntErrorMsgController.Set_Show_Errors(IntezAdatokPanel, true);
                Page.Validate("IntezmenyAlapAdatok");
                if (!Page.IsValid) return;
                // Edit mode ends and the related panels reappear. Then save_Intez copies the
                // controls into the row, and Intezm.Save writes the row through con.
                IntJav = !IntJav;
                javit_Intez();
                ISzerkButton.Text = "Szerkeszt";
                ICancelButton.Visible = false;
                TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;

                VanEGesztor();

                save_Intez();
                Intezm.Save(con);
            }
            else
            {
                // Entering edit mode hides GesztorPanel, TelephelyPanel and IDolgozoAdatokPanel,
                // so only the institution form is in play.
                IntJav = !IntJav;
                javit_Intez();
                ISzerkButton.Text = "Mentés";
                ICancelButton.Visible = true;
                TelephelyPanel.Visible = GesztorPanel.Visible = IDolgozoAdatokPanel.Visible = false;
            }

            // Written now as well as in Page_Unload.
            Session[UniqCode + "IntJav"] = IntJav;
        }

        protected void ICancelButton_Click(object sender, EventArgs e)
        {
            // Discards edits by reloading the controls from row 0, which save_Intez has not
            // changed since the last save.
            IntJav = false;
            javit_Intez();
            load_Intez();
            TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            VanEGesztor();
            ISzerkButton.Text = "Szerkeszt";
            ICancelButton.Visible = false;
            Session[UniqCode + "IntJav"] = IntJav;
        }

        private void VanEGesztor()
        {
            // Shows the gesztor panel in every case.
            GesztorPanel.Visible = true;
        }

        protected void ShowDolgButton_Click(object sender, EventArgs e)
        {

        }
    }
}
