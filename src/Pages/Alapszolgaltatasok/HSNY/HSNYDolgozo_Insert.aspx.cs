/*
 * Drives a web form that creates or edits one person record through DolgozoIFC, together with a
 * child table of rows (myMunkakorok.DTdataTable) that are edited one at a time in a modal popup
 * and written to the database after the main record. Four picker fields (birthplace, settlement,
 * street, street type) share one lookup popup, SelectMindenSzTC, and SelMindPopUp records which
 * picker the popup is serving. A Page object lives for only one request, so the popup and
 * child-table state is restored from Session in Page_Init and written back in Page_Unload, under
 * keys built from the Iframe query value. Page_Load re-subscribes the control events on every
 * request and reopens any popup that was open. Saving runs validation groups and checks on
 * education and on summed working time, calls Save_Main, logs changes for existing records, stamps
 * the saved parent ID onto the child rows and then calls their Update.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class HSNYDolgozo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Cast from the master page in Page_Load and used to show popup error messages in onSave;
        /// the master must implement IErrorMasterP or the cast throws.
        /// </summary>
        IErrorMasterP MyMasterPage;

        Dictionary<string, string> telephelyek;

        /// <summary>
        /// Child rows of the edited record. Load_Munkakorok rebuilds it on the New and Edit events,
        /// and Session carries it across other postbacks.
        /// </summary>
        ClsMunkakorok myMunkakorok;
        /// <summary>
        /// ID of the child row open in the popup, or -1 when none is open; a value above -1 makes
        /// Page_Load reopen MunkakorPopup on the next postback.
        /// </summary>
        int MunkakorokMutato = -1;
        /// <summary>
        /// Detached row built by Uj_Monkakor_Row. It joins the table only when Save_Munkakor adds
        /// it, so cancelling the popup simply drops it.
        /// </summary>
        DataRow MunkakorokEditRow;
        /// <summary>
        /// True while the popup holds a row that is not yet in the table. It decides whether
        /// Save_Munkakor adds ParamRow and whether the delete button touches the table.
        /// </summary>
        bool UjMunkakor;
        bool _AdminVagy = false;

        /// <summary>
        /// Connection from Log.Get_Connection for the catalog named by the Catalog cookie. Every
        /// lookup on this page and myMunkakorok share it, and it is closed at the end of onSave.
        /// </summary>
        SqlConnection con;

        /// <summary>
        /// Set to true by the New event and to false by the Edit event; onSave writes a change log
        /// only when it is false.
        /// </summary>
        bool UjDolgozo;
        /// <summary>
        /// Holds 0 when no lookup popup is open. The values 1 to 4 stand for the birthplace,
        /// settlement, street and street-type pickers and choose which fields the select, cancel
        /// and edit handlers work on.
        /// </summary>
        int SelMindPopUp;

        /// <summary>
        /// Built in Page_Load only for MODUL 5 or 6. Its Ertek feeds Akt_Int and ClsMunkakorok, so
        /// any other MODUL value leaves it null for both.
        /// </summary>
        ClsGetDBParam myGetDBParam;

        /// <summary>
        /// Page_Init replaces this with a value built from the Iframe query string before any
        /// Session access, so two framed instances of the page keep separate Session entries.
        /// </summary>
        private string UniqCode = "HSNYDolg";
        /// <summary>
        /// Passed to NewLog in onSave; Page_Load overwrites it for MODUL 5 and 6.
        /// </summary>
        int MenuNumber = 161910;

        protected ErrorMsgController HSNYDolgErrorMsgController;
        protected InsertFormControl DolgozoIFC;
        protected Panel DolgozoPanel;
        protected Panel DolgozoReszletesAdatokPanel;
        protected BtnNyitZar DolgozoBtnNyitZar;
        protected Panel AdatokPanel;
        protected Panel AlapadatokVezPanel;
        protected Label AlapadatokLabel;
        protected Image AlapadatokImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected Panel AlapadatokPanel;
        protected UpdatePanel AlapadatokUpdatePanel;
        protected TextBoxLabel RogzitoUserTextBoxLabel;
        protected TextBoxLabel RogzitesDatumTextBoxLabel;
        protected TextBoxLabel ModulIDTextBoxLabel;
        protected DropDownDataBase DDDBTitulus;
        protected TextBoxLabel Vez_NevTextBoxLabel;
        protected TextBoxLabel Uto_NevTextBoxLabel;
        protected TextBoxLabel LeanyKoriVezNevTextBoxLabel;
        protected TextBoxLabel LeanykoriUtoNevTextBoxLabel;
        protected InputDateRange MunkaInputDateRange;
        protected CheckBoxDB AktivCheckBoxDB;
        protected TextBoxLabel AnyjaVezNevTextBoxLabel;
        protected TextBoxLabel AnyjaUtoNevTextBoxLabel;
        protected PopupButtons SzulHelyPopupButtons;
        protected TextBoxLabel KeruletTB;
        protected InputDate SzulIdoInputDate;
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
        protected LineBreak LB3;
        protected DropDownDataBase VegzettsegDDB;
        protected CheckBoxDB CBDBReszmunkaidos;
        protected CheckBoxDB AlapfokuVegzRendCheckBoxDB;
        protected CheckBoxDB KozepfokujaVanChkBoxDB;
        protected DubCheckBoxDB ErettsegiChkBoxDB;
        protected CheckBoxDB VanFelsofokuChkBoxDB;
        protected CustomValidator VegzetCV;
        protected CheckBoxDB KozfogisCheckBoxDB;
        protected CheckBoxDB CBDBOKJ;
        protected CheckBoxDB CBDBFOKSZ;
        protected CheckBoxDB CBDBKOP;
        protected CheckBoxDB EloirtSzakkRendCheckBoxDB;
        protected MaskTextBoxLabel MTBLTelefon;
        protected MaskTextBoxLabel MTBLMobil;
        protected TextBoxLabel EmailTextBoxLabel;
        protected TextBoxLabel SkypeTextBoxLabel;
        protected TextBoxLabel UserNameTextBoxLabel;
        protected Panel MunkakorAdatokPanel;
        protected UpdatePanel MunkakorAdatokUpdatePanel;
        protected Panel MunkakorAdatokVezPanel;
        protected Label LabelMunkakor;
        protected Image ImageMunkakor;
        protected AjaxControlToolkit.CollapsiblePanelExtender MunkakorCollapsiblePanelExtender;
        protected Panel MunkakorAdatok;
        protected DropDownDataBase JogviszonyDDB;
        protected Panel MunkakorGridViewPanel;
        protected GridView MunkakorGridView;
        protected Button BtnNewMunkakor;
        protected CheckBoxDB rontottCheckBoxDB;
        protected SzukitoButtonsControl DolgozoSzBC;
        protected Panel MunkakorReszletesPanel;
        protected UpdatePanel MunkakorReszlUpdatePanel;
        protected Label MunkakorLabel;
        protected LineBreak LineBreak7;
        protected DropDownDataBase MunkakorDDB;
        protected RadioButtonListDb MunkarendRBLDB;
        protected TextBoxLabel TBLblMunkaora;
        protected CheckBoxListDataBase TelephelyIDCBLDB;
        protected TextBoxLabel MunkakorokIDTextBoxLabel;
        protected ButtonPanelControl MunkakorBPC;
        protected Button Kamu1Button;
        protected AjaxControlToolkit.ModalPopupExtender MunkakorPopup;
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
        /// Raw POPUP query value, null when absent. The value "1" switches to the empty master page
        /// and makes save and cancel hide the panel instead of redirecting.
        /// </summary>
        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }

        /// <summary>
        /// Raw MODUL query value. It selects the DB parameter, the menu caption and the menu
        /// number, and it is stored in the form data's paramok.
        /// </summary>
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        /// <summary>
        /// The master page can only be changed during PreInit, which is why the POPUP check is made
        /// here and not in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (this.POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // The request must carry a Catalog cookie; its value selects the database for the
            // connection.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            UniqCode = "CsDolg" + Request.QueryString["Iframe"];

            // Save_Munkakorok_Sessions writes all these keys together, so the presence of the
            // UjDolgozo key is taken to mean the other five exist too. On a first visit nothing is
            // restored, and the fields keep their defaults (MunkakorokMutato -1, SelMindPopUp 0).
            if (Session[UniqCode + "UjDolgozo"] != null)
            {
                UjDolgozo = (bool)Session[UniqCode + "UjDolgozo"];
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                myMunkakorok = (ClsMunkakorok)Session[UniqCode + "myMunkakorok"];

                UjMunkakor = (bool)Session[UniqCode + "UjMunkakorok"];
                MunkakorokMutato = (int)Session[UniqCode + "MunkakorokMutato"];
                MunkakorokEditRow = (DataRow)Session[UniqCode + "MunkakorokEditRow"];
            }

            if (this.Session[UniqCode + "telephelyek"] != null)
            {
                this.telephelyek = (Dictionary<string, string>)this.Session[UniqCode + "telephelyek"];
            }
        }

        /// <summary>
        /// Writes the page-state fields to Session under UniqCode-prefixed keys. It is called at
        /// unload and also right before MunkakorPopup is shown or hidden.
        /// </summary>
        private void Save_Munkakorok_Sessions()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "UjDolgozo"] = UjDolgozo;
            Session[UniqCode + "myMunkakorok"] = myMunkakorok;
            Session[UniqCode + "UjMunkakorok"] = UjMunkakor;
            Session[UniqCode + "MunkakorokMutato"] = MunkakorokMutato;
            Session[UniqCode + "MunkakorokEditRow"] = MunkakorokEditRow;
            Session[UniqCode + "telephelyek"] = this.telephelyek;
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Saving at unload captures every change the event handlers made during the request.
            Save_Munkakorok_Sessions();
        }

        /// <summary>
        /// Returns the lowest IntezmenyID whose ModulAzon equals myGetDBParam.Ertek, read as one
        /// cell and converted with Convert.ToInt32. It needs myGetDBParam, so MODUL must be 5 or 6.
        /// </summary>
        private int Akt_Int()
        {
            SelectString myQuery = new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + myGetDBParam.Ertek + "' ORDER BY IntezmenyID", "IntezmenyID");
            return Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(myQuery, "IntezmenyID", con));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // MODUL 5 and 6 each choose a DB parameter name and a menu number; any other value
            // leaves myGetDBParam null.
            switch (MODUL)
            {
                case "5":
                    myGetDBParam = new ClsGetDBParam("HSNyIntkod");
                    MenuNumber = 121211;
                    break;
                case "6":
                    myGetDBParam = new ClsGetDBParam("SzocEtkeztetesIntkod");
                    MenuNumber = 131211;
                    break;
            }

            // The menu caption is shown only on the normal master page, so it is set only outside
            // popup mode.
            if (this.POPUP != "1")
            {
                HtmlGenericControl myGeneric = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (this.MODUL)
                {
                    case "5":
                        myGeneric.InnerText = "Házi segítségnyújtás/Személyek/Foglalkoztatottak";
                        MenuNumber = 121211;
                        break;
                    case "6":
                        myGeneric.InnerText = "Szociális Étkeztetés/Személyek/Foglakoztatottak";
                        MenuNumber = 131211;
                        break;
                }
            }

            this.DolgozoIFC.reszletesPanel = this.DolgozoReszletesAdatokPanel;

            // The option lists and the form data are set up only on the first request. Postbacks
            // rely on what the controls already hold and on the fields restored from Session.
            if (!IsPostBack)
            {
                this.VegzettsegDDB.FillFromArray(Szoveg.HSNYVegzets, true);

                // Resolved once and used in both halves of the site query below.
                int Akt_InstID = Akt_Int();

                // Builds the options for TelephelyIDCBLDB: the institution's own address with
                // value 0, unioned with its active sites keyed by TelephelyID. Each label joins
                // the name, the settlement and an optional district. It then adds the street,
                // street type and house number when HSzVHRSz is 0, or 'Hsz: ' plus the lot number
                // otherwise.
                StringBuilder qry = new StringBuilder();
                qry.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
                qry.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
                qry.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, '0' AS TelephelyID");
                qry.Append(" FROM Intezmeny AS I");
                qry.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
                qry.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
                qry.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
                qry.Append(string.Format(" WHERE I.IntezmenyID = {0}", Akt_InstID));
                qry.Append(" UNION ");
                qry.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
                qry.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
                qry.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
                qry.Append(" FROM IntezmenyTelephely AS IT");
                qry.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
                qry.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
                qry.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
                qry.Append(string.Format(" WHERE IT.IntezmenyID = {0} AND IT.Aktiv=1", Akt_InstID));
                qry.Append(" ORDER BY TelephelyID");
                TelephelyIDCBLDB.FillFromDataBase(new SelectString(qry.ToString(), "TelephelyID"));

                SelectString myQuery = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(myQuery, true, false);

                this.JogviszonyDDB.FillFromArray(Szoveg.CsDolgAlk, true);

                // These are only the initial options; JogviszonyDropDownList_SelectedIndexChanged
                // refills this list through load_mukakor for the chosen value.
                this.MunkakorDDB.FillFromArray(Szoveg.CsGyJDolgozo3Tipus, true);

                // The values 1, 2 and 3 are stored in the Munkarend column, and onSave divides the
                // hours by 8, 40 or 168 according to them.
                this.MunkarendRBLDB.FillFromArray(new string[,] { { "Napi", "1" }, { "Heti", "2" }, { "Havi", "3" } });

                // The caller stores an InsData_HSNYDolgozo in Session under the key passed as
                // LOAD. That object replaces the fresh instance created just before it, and it
                // must be present for the paramok assignment to succeed.
                string myLoad = Request.QueryString["LOAD"];

                this.DolgozoIFC.myAdatok = new InsData_HSNYDolgozo();
                this.DolgozoIFC.myAdatok = (InsData_HSNYDolgozo)this.Session[myLoad];

                // paramok is replaced, so MODUL is its only entry; onSave reads it back when
                // choosing the log type.
                DolgozoIFC.myAdatok.paramok = new Dictionary<string, string>();
                DolgozoIFC.myAdatok.paramok.Add("MODUL", MODUL);

                this.DolgozoIFC.myAdatok.Init();
                this.DolgozoIFC.New_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(DolgozoIFC_New_Item_Event);
                this.DolgozoIFC.Edit_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(DolgozoIFC_Edit_Mode_Event);
                this.DolgozoIFC.Init();
            }

            // Event subscriptions do not survive a postback, so every handler below is attached
            // again on each request, before control events fire.
            this.SzulHelyPopupButtons.BtnSearch_Click += new EventHandler(this.SzulHelyPBSearchButton_Click);
            this.SzulHelyPopupButtons.BtnDelete_Click += new EventHandler(this.SzulHelyPBDeleteButton_Click);

            this.CimTelPopupButtons.BtnSearch_Click += new EventHandler(this.CimTelPBSearchButton_Click);
            this.CimTelPopupButtons.BtnDelete_Click += new EventHandler(this.CimTelPBDeleteButton_Click);

            this.CimKozterPopupButtons.BtnSearch_Click += new EventHandler(this.CimKozterPBSearchButton_Click);
            this.CimKozterPopupButtons.BtnDelete_Click += new EventHandler(this.CimKozterPBDeleteButton_Click);

            this.CimKozterJellegPopupButtons.BtnSearch_Click += new EventHandler(this.CimKozterJellegPBSearchButton_Click);
            this.CimKozterJellegPopupButtons.BtnDelete_Click += new EventHandler(this.CimKozterJellegPBDeleteButton_Click);

            // A lookup popup left open on the previous request is reopened, and its handlers are
            // attached again so that its buttons still reach this page.
            if (this.SelMindPopUp > 0)
            {
                this.SelectMindenMaradButton.Click += new EventHandler(this.MindPopUpMaradButton_Click);
                this.SelectMindenCancelButton.Click += new EventHandler(this.MindPopUpCancelButton_Click);

                this.SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                this.SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                this.SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                this.SelMinPopUp.Show();
            }

            this.DolgozoSzBC.BtnSave_Click += new EventHandler(this.onSave);
            this.DolgozoSzBC.BtnCancel_Click += new EventHandler(this.onCancel);

            this.AlapfokuVegzRendCheckBoxDB.CheckedChanged += new EventHandler(this.AlapfokuVegzCheckBox_CheckedChanged);
            this.KozepfokujaVanChkBoxDB.CheckedChanged += new EventHandler(this.KozepfokujaVanCheckBox_CheckedChanged);
            this.VanFelsofokuChkBoxDB.CheckedChanged += new EventHandler(this.VanFelsofokuCheckBox_CheckedChanged);

            this.IHSZvHRSZCimMegadasa.SelectedIndexChanged += new EventHandler(this.IHSZvHRSZCimMegadasa_SelectedIndexChanged);

            this.JogviszonyDDB.SelectedIndexChanged += new EventHandler(this.JogviszonyDropDownList_SelectedIndexChanged);

            this.MunkakorDDB.SelectedIndexChanged += new EventHandler(this.MunkakorDropDownList_SelectedIndexChanged);

            this.BtnNewMunkakor.Click += new EventHandler(this.BtnNewMunkakor_Click);

            this.MunkakorBPC.BtnSave_Click += new EventHandler(this.MunkakorBPC_SaveButton_Click);
            this.MunkakorBPC.BtnDelete_Click += new EventHandler(this.MunkakorBPC_DeletButton_Click);
            this.MunkakorBPC.BtnCancel_Click += new EventHandler(this.MunkakorBPC_CancelButton_Click);

            this.MunkakorGridView.SelectedIndexChanged += new EventHandler(this.MunkakorGridView_SelectedIndexChanged);

            // Reopens the child-row popup while a row is being edited, so postbacks from inside
            // the popup do not close it.
            if (this.MunkakorokMutato > -1)
            {
                this.MunkakorPopup.Show();
            }
        }

        /// <summary>
        /// Closes the lookup and keeps whatever the picker fields already hold.
        /// </summary>
        private void MindPopUpMaradButton_Click(Object sender, EventArgs e)
        {
            this.SelectMindenSzTC.Stop_Control();
            this.SelMindPopUp = 0;
            this.Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            this.SelMinPopUp.Hide();
        }

        /// <summary>
        /// Closes the lookup and clears the picker it was serving: the ID goes back to "0" and the
        /// name becomes empty. It also clears the district for the birthplace picker and the postal
        /// code for the settlement picker.
        /// </summary>
        private void MindPopUpCancelButton_Click(Object sender, EventArgs e)
        {
            switch (this.SelMindPopUp)
            {
                case 1:
                    this.SzulHelyPopupButtons.IDErtek.Text = "0";
                    this.SzulHelyPopupButtons.NameErtek.Text = "";
                    this.KeruletTB.Text = "";
                    break;
                case 2:
                    this.CimTelPopupButtons.IDErtek.Text = "0";
                    this.CimTelPopupButtons.NameErtek.Text = "";
                    this.IIrSzamTextBoxLabel.Text = "";
                    break;
                case 3:
                    this.CimKozterPopupButtons.IDErtek.Text = "0";
                    this.CimKozterPopupButtons.NameErtek.Text = "";
                    break;
                case 4:
                    this.CimKozterJellegPopupButtons.IDErtek.Text = "0";
                    this.CimKozterJellegPopupButtons.NameErtek.Text = "";
                    break;
            }

            this.SelectMindenSzTC.Stop_Control();
            this.SelMindPopUp = 0;
            this.Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            this.SelMinPopUp.Hide();
        }

        /// <summary>
        /// Receives the ID chosen in the lookup grid and writes it into the picker that
        /// SelMindPopUp names. It then reads the display name, plus the district or postal code,
        /// back from the matching table by that ID.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            this.SelMinPopUp.Hide();
            switch (this.SelMindPopUp)
            {
                case 1:
                    this.SzulHelyPopupButtons.IDErtek.Text = selvalue.ToString();
                    // Two separate single-cell queries fetch the name and the district of the same
                    // row.
                    this.SzulHelyPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM SzeSzulTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    this.KeruletTB.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Kerulet FROM SzeSzulTelepules WHERE TelepulesID = {0} ORDER BY Kerulet", selvalue), "Kerulet"), "Kerulet", con);
                    break;
                case 2:
                    this.CimTelPopupButtons.IDErtek.Text = selvalue.ToString();
                    this.CimTelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    this.IIrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    break;
                case 3:
                    this.CimKozterPopupButtons.IDErtek.Text = selvalue.ToString();
                    this.CimKozterPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);
                    break;
                case 4:
                    this.CimKozterJellegPopupButtons.IDErtek.Text = selvalue.ToString();
                    this.CimKozterJellegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    break;
            }

            // Resetting to 0 stops Page_Load from reopening the lookup on the next request.
            this.SelMindPopUp = 0;
            this.Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
        }

        /// <summary>
        /// Opens the insert or edit form for the lookup's code table inside the PopupEditWindow
        /// iframe. An editvalue of 0 comes from MindPopUp_New_Event and asks for a new entry.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string url;
            OsInsFormDatas rd;
            // Fixed Session key under which the form-data object is handed to the opened page
            // through the LOAD query parameter.
            string param = "gkihggb34fiu65heru";

            string InsLoad = "";

            // The popup title reuses the caption set by the search handler, for example
            // 'Település' for the settlement lookup.
            this.EditPEW.PopupUzenetLabelText = this.SelectMindenLabel.Text;

            switch (this.SelMindPopUp)
            {
                case 1:
                    InsLoad = "/Pages/Common/kodtarak/SzulTelepules_Insert.aspx";
                    rd = new InsData_SzulTelepules();
                    break;
                case 2:
                    InsLoad = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    rd = new InsData_CimTelepules();
                    break;
                case 3:
                    InsLoad = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    rd = new InsData_CimKozter();
                    break;
                case 4:
                    InsLoad = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    rd = new InsData_CimKozterJelleg();
                    break;
                // When SelMindPopUp is outside 1 to 4, InsLoad stays empty and the URL has only a
                // query string and no page path.
                default:
                    rd = new InsData_SzulTelepules();
                    break;
            }

            // Incrementing the shared counter gives each opened form a distinct Iframe value in
            // its URL.
            Log.UniqCode++;
            url = InsLoad + "?LOAD=" + param + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();

            // The data object gets an empty ReturnURL, POPUP "1" and the edit ID, and its Init
            // runs before it is stored in Session for the opened page.
            rd.ReturnURL = "";
            rd.POPUP = "1";
            rd.EditID = editvalue;
            rd.Init();

            Session[param] = rd;

            this.EditPEW.page_url = url;
            this.EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// The new button reuses the edit path with ID 0; hova is not used.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            this.MindPopUp_Edit_Event(0, "");
        }

        /// <summary>
        /// Clears the birthplace picker and its district, the same reset that the lookup's cancel
        /// applies for case 1.
        /// </summary>
        private void SzulHelyPBDeleteButton_Click(Object sender, EventArgs e)
        {
            this.SzulHelyPopupButtons.IDErtek.Text = "0";
            this.SzulHelyPopupButtons.NameErtek.Text = "";
            this.KeruletTB.Text = "";
        }

        /// <summary>
        /// Points the shared lookup at the birthplace table and clears its extra filter both in
        /// Session and in the control. It attaches the lookup handlers for this request, since
        /// Page_Load attaches them only when SelMindPopUp was already above 0. Finally it records
        /// case 1 and shows the popup.
        /// </summary>
        private void SzulHelyPBSearchButton_Click(Object sender, EventArgs e)
        {
            this.SelectMindenSzTC.myAdatok = new SelData_SzulTelepules();
            this.SelectMindenSzTC.myAdatok.POPUP = POPUP;
            this.SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            this.SelectMindenSzTC.myAdatok.Init();
            // The filter's Session key includes the Iframe value, in the same way UniqCode does.
            this.Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = this.SelectMindenSzTC.extFilter = "";
            this.SelectMindenSzTC.Init();

            this.SelectMindenLabel.Text = "Születési hely";

            this.SelectMindenMaradButton.Click += new EventHandler(this.MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(this.MindPopUpCancelButton_Click);

            this.SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            this.SelMindPopUp = 1;
            this.Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            this.SelMinPopUp.Show();
        }

        private void CimTelPBDeleteButton_Click(Object sender, EventArgs e)
        {
            this.CimTelPopupButtons.IDErtek.Text = "0";
            this.CimTelPopupButtons.NameErtek.Text = "";
            this.IIrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Same sequence as the birthplace search, for the settlement table and case 2; choosing a
        /// row also fills the postal code.
        /// </summary>
        private void CimTelPBSearchButton_Click(Object sender, EventArgs e)
        {
            this.SelectMindenSzTC.myAdatok = new SelData_CimTelepules();
            this.SelectMindenSzTC.myAdatok.POPUP = POPUP;
            this.SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            this.SelectMindenSzTC.myAdatok.Init();
            this.Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = this.SelectMindenSzTC.extFilter = "";
            this.SelectMindenSzTC.Init();

            this.SelectMindenLabel.Text = "Település";

            this.SelectMindenMaradButton.Click += new EventHandler(this.MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(this.MindPopUpCancelButton_Click);

            this.SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            this.SelMindPopUp = 2;
            this.Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            this.SelMinPopUp.Show();
        }

        private void CimKozterPBDeleteButton_Click(Object sender, EventArgs e)
        {
            this.CimKozterPopupButtons.IDErtek.Text = "0";
            this.CimKozterPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same sequence as the birthplace search, for the street table and case 3.
        /// </summary>
        private void CimKozterPBSearchButton_Click(Object sender, EventArgs e)
        {
            this.SelectMindenSzTC.myAdatok = new SelData_CimKozter();
            this.SelectMindenSzTC.myAdatok.POPUP = POPUP;
            this.SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            this.SelectMindenSzTC.myAdatok.Init();
            this.Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = this.SelectMindenSzTC.extFilter = "";
            this.SelectMindenSzTC.Init();

            this.SelectMindenLabel.Text = "Közterület";

            this.SelectMindenMaradButton.Click += new EventHandler(this.MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(this.MindPopUpCancelButton_Click);

            this.SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            this.SelMindPopUp = 3;
            this.Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            this.SelMinPopUp.Show();
        }

        private void CimKozterJellegPBDeleteButton_Click(Object sender, EventArgs e)
        {
            this.CimKozterJellegPopupButtons.IDErtek.Text = "0";
            this.CimKozterJellegPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same sequence as the birthplace search, for the street-type table and case 4.
        /// </summary>
        private void CimKozterJellegPBSearchButton_Click(Object sender, EventArgs e)
        {
            this.SelectMindenSzTC.myAdatok = new SelData_CimKozterJelleg();
            this.SelectMindenSzTC.myAdatok.POPUP = POPUP;
            this.SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            this.SelectMindenSzTC.myAdatok.Init();
            this.Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = this.SelectMindenSzTC.extFilter = "";
            this.SelectMindenSzTC.Init();

            this.SelectMindenLabel.Text = "Közterület jellege";

            this.SelectMindenMaradButton.Click += new EventHandler(this.MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(this.MindPopUpCancelButton_Click);

            this.SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            this.SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            this.SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            this.SelMindPopUp = 4;
            this.Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            this.SelMinPopUp.Show();
        }

        /// <summary>
        /// A checked selector routes the address through the lot-number field; an unchecked one
        /// routes it through the street fields.
        /// </summary>
        private void IHSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IHSZvHRSZCimMegadasa.Checked)
                IHideCimKozteruletPanel(true);
            else
                IHideCimKozteruletPanel(false);
        }

        /// <summary>
        /// When _value is true, the street panel is hidden and the house-number, street and
        /// street-type requirements are turned off, while the lot-number field is shown and
        /// required. When it is false, the reverse applies. Writing Checked back keeps the selector
        /// in step when this is called from code.
        /// </summary>
        private void IHideCimKozteruletPanel(bool _value)
        {
            this.IKozteruletPanel.Visible = this.IHazszamTextBoxLabel.Required = !_value;
            this.CimKozterPopupButtons.Required = this.CimKozterJellegPopupButtons.Required = !_value;
            this.IHelyrajziszamTextBoxLabel.Visible = this.IHelyrajziszamTextBoxLabel.Required = _value;

            this.IHSZvHRSZCimMegadasa.Checked = _value;
        }

        /// <summary>
        /// Runs when DolgozoIFC starts a new record. It loads the child table for ID 0 and fills in
        /// the recorder's name, the current time and MODUL. It also resets the basic-data
        /// checkboxes and hides the secondary-school box and the education-level list until a level
        /// box is ticked.
        /// </summary>
        private void DolgozoIFC_New_Item_Event(int hm)
        {
            Load_Munkakorok(0);
            UjDolgozo = true;

            this.JogviszonyDDB.ReadOnly = false;
            this.VegzettsegDDB.SelectedValue = "0";

            this.RogzitoUserTextBoxLabel.Text = Membership.GetUser().UserName;
            this.RogzitesDatumTextBoxLabel.Text = DateTime.Now.ToString();
            this.ModulIDTextBoxLabel.Text = MODUL;

            // Only CheckBoxDB controls placed directly in AlapadatokPanel are reached; those
            // nested inside other containers are not.
            foreach (Control myControl in this.AlapadatokPanel.Controls)
            {
                if (myControl is CheckBoxDB)
                {
                    ((CheckBoxDB)myControl).Checked = false;
                }
            }

            this.ErettsegiChkBoxDB.Visible = this.ErettsegiChkBoxDB.Required = false;
            this.VegzettsegDDB.Visible = this.VegzettsegDDB.Required = false;
            this.KeruletTB.Text = "";

            // Set after the loop, because the loop cleared this box along with the others.
            this.AktivCheckBoxDB.Checked = true;

            // Applies the address mode for the current state of the selector.
            this.IHSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);

            this.UserNameTextBoxLabel.ReadOnly = true;
        }

        /// <summary>
        /// Runs when DolgozoIFC loads the existing record with ID akt_ind. The handlers called
        /// below rebuild visibility and option lists from the values the controls now hold.
        /// </summary>
        private void DolgozoIFC_Edit_Mode_Event(int akt_ind)
        {
            UjDolgozo = false;
            Load_Munkakorok(akt_ind);

            // Once child rows exist, the relationship type is locked, because the job list, the
            // hours fields and the site multi-select all depend on it.
            if (myMunkakorok.DTdataTable.Rows.Count > 0)
            {
                this.JogviszonyDDB.ReadOnly = true;
            }
            else
            {
                this.JogviszonyDDB.ReadOnly = false;
            }

            // Fills the district for the stored birthplace ID, as the lookup does when a
            // birthplace is chosen.
            if (this.SzulHelyPopupButtons.IDErtek.Text.Length > 0)
            {
                SelectString qs = new SelectString("SELECT Kerulet FROM SzeSzulTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
                qs.AddIDFilter = this.SzulHelyPopupButtons.IDErtek.Text;
                this.KeruletTB.Text = DataBaseFuncClass.RetriveOneCell(qs, "Kerulet", con);
            }

            // Replays the education handlers so visibility matches the loaded boxes. The middle
            // one is called through KozepfokujaVanCheckBox_Valtozott rather than its event
            // handler, so the loaded Erettsegi value is not reset to null.
            VanFelsofokuCheckBox_CheckedChanged(null, null);
            KozepfokujaVanCheckBox_Valtozott();
            AlapfokuVegzCheckBox_CheckedChanged(null, null);

            // Refills MunkakorDDB and applies the hours and site rules for the loaded relationship
            // type.
            this.JogviszonyDropDownList_SelectedIndexChanged(null, null);

            // Under value 3, Save_Munkakor handles all child rows together from one popup, so
            // adding another row is blocked once any exist.
            if (this.JogviszonyDDB.SelectedValue == "3" && myMunkakorok.DTdataTable.Select().Count() > 0)
            {
                BtnNewMunkakor.Enabled = false;
            }
            else
            {
                BtnNewMunkakor.Enabled = true;
            }

            IHSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);

            // Only users in the Admin role may change the user name of an existing record.
            this.UserNameTextBoxLabel.ReadOnly = true;
            if (User.IsInRole("Admin"))
            {
                this.UserNameTextBoxLabel.ReadOnly = false;
            }
        }

        /// <summary>
        /// Validates the form, saves the main record through DolgozoIFC, logs the changes and then
        /// saves the child rows. Any failed check shows a popup message and returns before anything
        /// is written.
        /// </summary>
        void onSave(object sender, EventArgs e)
        {
            DolgozoBtnNyitZar.SzukitoGC_Edit_Mode_Event();

            this.HSNYDolgErrorMsgController.Set_Show_Errors(this.AlapadatokPanel, true);

            // The basic-data group is checked first; the relationship group's errors are shown
            // only after that group passes.
            this.Page.Validate("UgyfelAlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            this.JogviszonyDDB.Set_Show_Errors(true);

            this.Page.Validate("JogAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            // At least one live child row is required; Select() without arguments skips deleted
            // rows.
            if (myMunkakorok == null)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs munkakör!");
                return;
            }

            if (myMunkakorok.DTdataTable.Select().Count() == 0)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs munkakör!");
                return;
            }

            // Adds up each live row's share of full time: daily hours over 8, weekly hours over 40
            // and monthly hours over 168. For example, one weekly row of 20 hours and one daily
            // row of 4 hours give 0.5 + 0.5 = 1.0, which passes.
            if (this.JogviszonyDDB.SelectedValue == "1" || this.JogviszonyDDB.SelectedValue == "5") //Ha közalkalmazott vagy munkaszerződéses
            {
                double aktArany = 0;
                DataRow[] myRow = myMunkakorok.DTdataTable.Select();
                for (int i = 0; i < myRow.Length; ++i)
                {
                    if (myRow[i].RowState != DataRowState.Deleted)
                    {
                        switch (myRow[i]["Munkarend"].ToString())
                        {
                            case "1":
                                aktArany += Convert.ToDouble(myRow[i]["MunkaorakSzama"].ToString()) / 8;
                                break;
                            case "2":
                                aktArany += Convert.ToDouble(myRow[i]["MunkaorakSzama"].ToString()) / 40;
                                break;
                            case "3":
                                aktArany += Convert.ToDouble(myRow[i]["MunkaorakSzama"].ToString()) / 168;
                                break;
                        }
                    }
                }

                // A total above 1.0 means more than full time across all rows.
                if (aktArany > 1)
                {
                    this.MyMasterPage.SetPopupErrorMessage("A munkaidő átlaga nem lehet több napi 8 óránál!");
                    return;
                }

                // Without the part-time box, the total must reach 0.9, which is 36 of 40 weekly
                // hours. The 20-hour weekly row alone (0.5) would fail here.
                if (this.CBDBReszmunkaidos.Checked == false && aktArany < 0.9)
                {
                    this.MyMasterPage.SetPopupErrorMessage("Teljes munkaidő esetén a munkaórák átlagának el kell érnie a heti 36 órát!");
                    return;
                }
            }

            // Both ends are split on dots and read as year, month and day. Too few parts,
            // non-numbers or an impossible date land in the catch and produce the format error.
            if (this.MunkaInputDateRange.TolText.Length > 0 && this.MunkaInputDateRange.IgText.Length > 0)
            {
                string[] honnan = this.MunkaInputDateRange.TolText.ToString().Split('.');
                string[] meddig = this.MunkaInputDateRange.IgText.ToString().Split('.');

                DateTime dt1;
                DateTime dt2;

                try
                {
                    dt1 = new DateTime(int.Parse(honnan[0]), int.Parse(honnan[1]), int.Parse(honnan[2]));
                    dt2 = new DateTime(int.Parse(meddig[0]), int.Parse(meddig[1]), int.Parse(meddig[2]));

                    if (dt1 > dt2)
                    {
                        this.MyMasterPage.SetPopupErrorMessage("A munkaviszony vége nem lehet hamarabb, mint a kezdete!");
                        return;
                    }
                }
                catch (Exception)
                {
                    this.MyMasterPage.SetPopupErrorMessage("Nem megfelelő dátumformátum!");
                    return;
                }
            }

            // At least one of the four education boxes must be ticked; a null Erettsegi value
            // counts as unticked.
            if (this.AlapfokuVegzRendCheckBoxDB.Checked == false && this.KozepfokujaVanChkBoxDB.Checked == false)
            {
                if (this.ErettsegiChkBoxDB.Checked.GetValueOrDefault() == false && this.VanFelsofokuChkBoxDB.Checked == false)
                {
                    this.MyMasterPage.SetPopupErrorMessage("Válasszon végzettséget!");
                    return;
                }
            }

            this.DolgozoIFC.Save_Main();

            // Change logging happens only for existing records; new records are not logged here.
            if (!UjDolgozo)
            {
                // The first argument is 3 when MODUL is "3" and 4 otherwise, so MODUL 5 or 6 gives
                // 4.
                NewLog myLog = new NewLog(DolgozoIFC.myAdatok.paramok["MODUL"] == "3" ? 3 : 4, this.MenuNumber, con);

                if (myLog.ErrorCode == 0)
                {
                    // Lets the log turn coded values into text through Dolgozo_Log_DDL_naplo.
                    myLog.DDL_naplo += new NewLog.DDL_Delegate(Dolgozo_Log_DDL_naplo);

                    StringBuilder LogText = new StringBuilder();
                    LogText.AppendLine("<LogText>");

                    myLog.Write_MainTable_Log(ref LogText, this.DolgozoIFC.EditDataRowSzGC, "Main");

                    // The opening tag line alone stays under 16 characters, so the entry is
                    // written only when Write_MainTable_Log appended changes.
                    if (LogText.Length > 15)
                    {
                        LogText.AppendLine("</LogText>");

                        myLog.Event = LogText.ToString();
                        myLog.EventType = 0; // Adatmodositas;
                        myLog.Write_Log();
                    }
                }
            }

            // Each live child row gets the saved parent's ID, overwriting the DolgozoID that
            // Uj_Monkakor_Row took from Session.
            int aktDolgId = DolgozoIFC.myAdatok.EditID;
            if (myMunkakorok != null)
            {
                foreach (DataRow row in myMunkakorok.DTdataTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row["DolgozoID"] = aktDolgId;
                    }
                }

                //Adatbáziskapcsolat ellenörzése, nyitott-e?
                if (con.State != System.Data.ConnectionState.Open)
                {
                    // Update runs on the shared connection, so the connection is opened first if
                    // it is not already open.
                    con.Open();
                }

                myMunkakorok.Update();
            }

            con.Close();

            // In popup mode the details panel is hidden in place; otherwise the browser is sent to
            // ReturnURL from the form data.
            if (POPUP == "1")
            {
                this.DolgozoReszletesAdatokPanel.Visible = false;
            }
            else
                Response.Redirect(this.DolgozoIFC.myAdatok.ReturnURL);
        }

        /// <summary>
        /// Log callback that maps a code to its label. For miben, '1' searches HSNYVegzets, '2'
        /// searches DolgAlk and '3' searches four job-type arrays in order. Column 1 holds the code
        /// and column 0 the text; the first match wins, and no match returns an empty string.
        /// </summary>
        private string Dolgozo_Log_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')//vegzettseg
                for (int i = 0; i < Szoveg.HSNYVegzets.GetLength(0); i++)
                {
                    if (Szoveg.HSNYVegzets[i, 1] == mit.ToString())
                        return Szoveg.HSNYVegzets[i, 0];
                }

            if (miben == '2')
                for (int i = 0; i < Szoveg.DolgAlk.GetLength(0); i++)
                {
                    if (Szoveg.DolgAlk[i, 1] == mit.ToString())
                        return Szoveg.DolgAlk[i, 0];
                }

            // A code that appears in more than one of these arrays resolves to the first array
            // that contains it.
            if (miben == '3')
            {
                for (int i = 0; i < Szoveg.CsGyJDolgozo1Tipus.GetLength(0); i++)
                {
                    if (Szoveg.CsGyJDolgozo1Tipus[i, 1] == mit.ToString())
                        return Szoveg.CsGyJDolgozo1Tipus[i, 0];
                }

                for (int i = 0; i < Szoveg.CsGyJDolgozo2Tipus.GetLength(0); i++)
                {
                    if (Szoveg.CsGyJDolgozo2Tipus[i, 1] == mit.ToString())
                        return Szoveg.CsGyJDolgozo2Tipus[i, 0];
                }

                for (int i = 0; i < Szoveg.CsGyJDolgozo3Tipus.GetLength(0); i++)
                {
                    if (Szoveg.CsGyJDolgozo3Tipus[i, 1] == mit.ToString())
                        return Szoveg.CsGyJDolgozo3Tipus[i, 0];
                }
                for (int i = 0; i < Szoveg.CsGyJDolgozo5Tipus.GetLength(0); i++)
                {
                    if (Szoveg.CsGyJDolgozo5Tipus[i, 1] == mit.ToString())
                        return Szoveg.CsGyJDolgozo5Tipus[i, 0];
                }

            }
            return "";
        }

        /// <summary>
        /// Leaves without saving, with the same popup-or-redirect split as onSave.
        /// </summary>
        void onCancel(object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                this.DolgozoReszletesAdatokPanel.Visible = false;
            }
            else
                Response.Redirect(this.DolgozoIFC.myAdatok.ReturnURL);
        }

        /// <summary>
        /// Ticking the higher-education box clears the basic and secondary boxes, shows and
        /// requires VegzettsegDDB, and clears and hides the Erettsegi box. Unticking it changes
        /// nothing.
        /// </summary>
        private void VanFelsofokuCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.VanFelsofokuChkBoxDB.Checked)
            {
                this.AlapfokuVegzRendCheckBoxDB.Checked = this.KozepfokujaVanChkBoxDB.Checked = false;

                this.VegzettsegDDB.Visible = this.VegzettsegDDB.Required = true;

                this.ErettsegiChkBoxDB.Checked = false;
                this.ErettsegiChkBoxDB.Visible = this.ErettsegiChkBoxDB.Required = false;
            }
        }

        /// <summary>
        /// Sets the tri-state Erettsegi box to null before applying visibility, so a new secondary
        /// choice starts unanswered.
        /// </summary>
        private void KozepfokujaVanCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            this.ErettsegiChkBoxDB.Checked = null;

            KozepfokujaVanCheckBox_Valtozott();
        }

        /// <summary>
        /// When the box is ticked, this hides VegzettsegDDB, clears the higher and basic boxes, and
        /// shows and requires Erettsegi. When it is unticked, this hides Erettsegi, drops its
        /// requirement and sets it to false.
        /// </summary>
        private void KozepfokujaVanCheckBox_Valtozott()
        {
            if (this.KozepfokujaVanChkBoxDB.Checked)
            {
                bool _show;
                this.VegzettsegDDB.Visible = this.VegzettsegDDB.Required = this.VanFelsofokuChkBoxDB.Checked = this.AlapfokuVegzRendCheckBoxDB.Checked = _show = false;

                this.ErettsegiChkBoxDB.Required = this.ErettsegiChkBoxDB.Visible = _show = true;
            }
            else
            {
                bool _show;
                this.ErettsegiChkBoxDB.Required = this.ErettsegiChkBoxDB.Visible = _show = false;

                this.ErettsegiChkBoxDB.Checked = false;
            }
        }

        /// <summary>
        /// Ticking the basic box clears the other three and hides both VegzettsegDDB and Erettsegi;
        /// unticking it changes nothing. Together with the two handlers above, this keeps the level
        /// boxes mutually exclusive.
        /// </summary>
        private void AlapfokuVegzCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.AlapfokuVegzRendCheckBoxDB.Checked)
            {
                bool _show;
                this.VegzettsegDDB.Visible = this.VegzettsegDDB.Required = this.VanFelsofokuChkBoxDB.Checked = this.KozepfokujaVanChkBoxDB.Checked = _show = false;

                this.ErettsegiChkBoxDB.Checked = false;
                this.ErettsegiChkBoxDB.Required = this.ErettsegiChkBoxDB.Visible = _show = false;
            }
        }

        /// <summary>
        /// Clears the job selection and refills its options for the new relationship type. Values 2
        /// and 3 hide the work-schedule list and the hours field and drop the schedule requirement,
        /// and value 3 also allows several sites to be ticked.
        /// </summary>
        private void JogviszonyDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.MunkakorDDB.SelectedIndex = -1;
            this.load_mukakor(this.JogviszonyDDB.SelectedValue);

            if (this.JogviszonyDDB.SelectedValue == "2" || this.JogviszonyDDB.SelectedValue == "3") //ha megbízási vagy álláshelyettesítési
            {
                this.MunkarendRBLDB.Required = this.MunkarendRBLDB.Visible = false;
            }
            else
            {
                this.MunkarendRBLDB.Required = this.MunkarendRBLDB.Visible = true;
            }

            if (this.JogviszonyDDB.SelectedValue == "2" || this.JogviszonyDDB.SelectedValue == "3") //ha megbízási vagy álláshelyettesítési
            {
                this.TBLblMunkaora.Visible = false;
            }
            else
            {
                this.TBLblMunkaora.Visible = true;
            }

            if (this.JogviszonyDDB.SelectedValue == "3") //ha álláshelyettesítési
            {
                this.TelephelyIDCBLDB.MultiSelect = true;
            }
            else
            {
                this.TelephelyIDCBLDB.MultiSelect = false;
            }
        }

        /// <summary>
        /// Re-applies the schedule rule. Then, under value 2, it shows the hours field only for job
        /// 22, with a different caption and the schedule hidden.
        /// </summary>
        private void MunkakorDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.JogviszonyDDB.SelectedValue == "2" || this.JogviszonyDDB.SelectedValue == "3") //ha megbízási vagy álláshelyettesítési
            {
                this.MunkarendRBLDB.Required = this.MunkarendRBLDB.Visible = false;
            }
            else
            {
                this.MunkarendRBLDB.Required = this.MunkarendRBLDB.Visible = true;
            }

            // The caption is reset here so a previous job-22 selection does not leave the
            // alternative caption behind.
            this.TBLblMunkaora.Label = "Óra:";

            if (this.JogviszonyDDB.SelectedValue == "2") //Megbizas
            {
                if (this.MunkakorDDB.SelectedValue == "22")
                {
                    this.MunkarendRBLDB.Visible = false;
                    this.TBLblMunkaora.Label = "Ledolgozott munkaórák:";
                    this.TBLblMunkaora.Visible = true;
                }
                else
                {
                    this.TBLblMunkaora.Visible = false;
                }
            }
        }

        /// <summary>
        /// Creates a detached row with the next free ID, which is also kept in MunkakorokMutato and
        /// shown in MunkakorokIDTextBoxLabel, and with a DolgozoID taken from Session. Callers must
        /// add the row to the table themselves.
        /// </summary>
        private DataRow Uj_Monkakor_Row()
        {
            MunkakorokEditRow = myMunkakorok.DTdataTable.NewRow();

            MunkakorokEditRow["ID"] = MunkakorokMutato = new Fuggvenyek().Find_Next_Free_Index(myMunkakorok.DTdataTable, "ID");

            // Convert.ToInt32 returns 0 when the Session entry is null.
            MunkakorokEditRow["DolgozoID"] = Convert.ToInt32(Session["DolgozoSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"]);

            MunkakorokIDTextBoxLabel.Text = MunkakorokMutato.ToString();

            return MunkakorokEditRow;
        }

        /// <summary>
        /// Starts a new child row: it validates group MunkakorValGroup2, prepares a detached row,
        /// blanks the popup fields and shows the popup.
        /// </summary>
        private void BtnNewMunkakor_Click(object sender, EventArgs e)
        {
            this.Page.Validate("MunkakorValGroup2");
            if (!this.Page.IsValid)
                return;

            UjMunkakor = true;

            Uj_Monkakor_Row();

            MunkakorDDB.SelectedValue = "0";

            foreach (ListItem myItem in MunkarendRBLDB.Items)
            {
                myItem.Selected = false;
            }

            TBLblMunkaora.Text = "0";

            TelephelyIDCBLDB.Reset();

            Save_Munkakorok_Sessions();
            MunkakorPopup.Show();
        }

        /// <summary>
        /// Opens the popup for the grid row that was clicked, identified by its data key.
        /// </summary>
        private void MunkakorGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs first so MunkakorDDB holds the options for the current type before
            // Load_Munkakor sets its value.
            JogviszonyDropDownList_SelectedIndexChanged(null, null);

            MunkakorokMutato = Convert.ToInt32(MunkakorGridView.SelectedDataKey.Value.ToString());

            // Rows.Find searches by primary key, so the table needs a primary key that matches the
            // grid's data key.
            this.Load_Munkakor(this.myMunkakorok.DTdataTable.Rows.Find(MunkakorokMutato));

            MunkakorDropDownList_SelectedIndexChanged(null, null);

            Save_Munkakorok_Sessions();
            MunkakorPopup.Show();
        }

        /// <summary>
        /// Validates the popup, then writes its fields into the existing row (found by
        /// MunkakorokMutato) or into the new detached row. It then rebinds the grid, relocks the
        /// type selector and closes the popup with the edit state reset.
        /// </summary>
        private void MunkakorBPC_SaveButton_Click(object sender, EventArgs e)
        {
            this.HSNYDolgErrorMsgController.Set_Show_Errors(this.MunkakorReszletesPanel, true);

            this.Page.Validate("MunkakorValGroup");
            if (!this.Page.IsValid)
            {
                return;
            }

            if (this.UjMunkakor == false)
            {
                this.Save_Munkakor(this.myMunkakorok.DTdataTable.Rows.Find(this.MunkakorokMutato));
            }
            else //Ha új munkakör
            {
                this.Save_Munkakor(this.MunkakorokEditRow);
            }

            this.MunkakorGridView.DataSource = this.myMunkakorok.DTdataTable;
            this.MunkakorGridView.DataBind();

            // Select() counts only live rows, unlike Rows.Count, so deleted rows no longer lock
            // the type.
            if (this.myMunkakorok.DTdataTable.Select().Count() > 0)
            {
                this.JogviszonyDDB.ReadOnly = true;
            }
            else
            {
                this.JogviszonyDDB.ReadOnly = false;
            }

            if (this.JogviszonyDDB.SelectedValue == "3" && myMunkakorok.DTdataTable.Select().Count() > 0)
            {
                this.BtnNewMunkakor.Enabled = false;
            }
            else
            {
                this.BtnNewMunkakor.Enabled = true;
            }

            UjMunkakor = false;
            MunkakorokMutato = -1;
            Save_Munkakorok_Sessions();
            MunkakorPopup.Hide();
        }

        /// <summary>
        /// A row that is not yet in the table has nothing to delete, so in that case only the state
        /// is reset.
        /// </summary>
        private void MunkakorBPC_DeletButton_Click(object sender, EventArgs e)
        {
            if (UjMunkakor == false)
            {
                if (this.JogviszonyDDB.SelectedValue == "3") //ha álláshelyettesítési
                {
                    // Under value 3 every row belongs to the single multi-site entry, so all of
                    // them are deleted. Walking backwards keeps the indexes valid, because Delete
                    // removes rows that were added and never saved.
                    for (int i = myMunkakorok.DTdataTable.Rows.Count - 1; i >= 0; --i)
                    {
                        if (myMunkakorok.DTdataTable.Rows[i].RowState != DataRowState.Deleted)
                            myMunkakorok.DTdataTable.Rows[i].Delete();
                    }
                }
                else
                {
                    this.myMunkakorok.DTdataTable.Rows.Find(MunkakorokMutato).Delete();
                }
                this.MunkakorGridView.DataSource = this.myMunkakorok.DTdataTable;
                this.MunkakorGridView.DataBind();
            }

            if (this.myMunkakorok.DTdataTable.Select().Count() > 0)
            {
                this.JogviszonyDDB.ReadOnly = true;
            }
            else
            {
                this.JogviszonyDDB.ReadOnly = false;
            }

            if (this.JogviszonyDDB.SelectedValue == "3" && myMunkakorok.DTdataTable.Select().Count() > 0)
            {
                this.BtnNewMunkakor.Enabled = false;
            }
            else
            {
                this.BtnNewMunkakor.Enabled = true;
            }

            UjMunkakor = false;
            MunkakorokMutato = -1;
            Save_Munkakorok_Sessions();
            MunkakorPopup.Hide();
        }

        /// <summary>
        /// Discards the popup edits; a detached new row is simply dropped, since it was never added
        /// to the table.
        /// </summary>
        private void MunkakorBPC_CancelButton_Click(object sender, EventArgs e)
        {
            if (this.myMunkakorok.DTdataTable.Select().Count() > 0)
            {
                this.JogviszonyDDB.ReadOnly = true;
            }
            else
            {
                this.JogviszonyDDB.ReadOnly = false;
            }

            UjMunkakor = false;
            MunkakorokMutato = -1;
            Save_Munkakorok_Sessions();
            MunkakorPopup.Hide();
        }

        /// <summary>
        /// Fills MunkakorDDB for relationship values 1, 2, 3 and 5; any other value empties it.
        /// </summary>
        private void load_mukakor(string mibol)
        {
            switch (mibol)
            {
                case "1":
                    this.MunkakorDDB.FillFromArray(Szoveg.HSNYDolgozo1Tipus, true);
                    break;
                case "2":
                    this.MunkakorDDB.FillFromArray(Szoveg.CsGyJDolgozo2Tipus, true);
                    break;
                case "3":
                    this.MunkakorDDB.FillFromArray(Szoveg.CsGyJDolgozo3Tipus, true);
                    break;
                case "5":
                    this.MunkakorDDB.FillFromArray(Szoveg.CsGyJDolgozo5Tipus, true);
                    break;
                default:
                    this.MunkakorDDB.Items.Clear();
                    break;
            }
        }

        /// <summary>
        /// Copies a row into the popup: the schedule radio, the job, the hours and the site. Under
        /// value 3 the site of every row is ticked, since there each row is one site of the same
        /// entry; otherwise only the row's own site is ticked.
        /// </summary>
        private void Load_Munkakor(DataRow ParamRow)
        {
            foreach (ListItem myItem in MunkarendRBLDB.Items)
            {
                myItem.Selected = myItem.Value == ParamRow["Munkarend"].ToString() ? true : false;
            }

            MunkakorDDB.SelectedValue = ParamRow["MunkakorID"].ToString();

            TBLblMunkaora.Text = ParamRow["MunkaorakSzama"].ToString();
            TelephelyIDCBLDB.Reset();

            if (JogviszonyDDB.SelectedValue == "3")
            {
                foreach (DataRow row in myMunkakorok.DTdataTable.Rows)
                {
                    foreach (ListItem myItem in TelephelyIDCBLDB.Items)
                    {
                        if (myItem.Value == row["TelephelyID"].ToString())
                        {
                            myItem.Selected = true;
                        }
                    }
                }
            }
            else
            {
                foreach (ListItem myItem in TelephelyIDCBLDB.Items)
                {
                    if (myItem.Value == ParamRow["TelephelyID"].ToString())
                    {
                        myItem.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether the site-list item with this value is ticked; returns false when no item
        /// has that value.
        /// </summary>
        private bool Jelolt_Teleph(string val)
        {
            foreach (ListItem i in this.TelephelyIDCBLDB.Items)
            {
                if (i.Value == val)
                {
                    return i.Selected;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the index in Rows of the first live row with this site ID, or -1. The index
        /// counts deleted rows too, and Save_Munkakor uses it to address Rows directly.
        /// </summary>
        private int Van_Mar(string mi)
        {
            for (int j = 0; j < this.myMunkakorok.DTdataTable.Rows.Count; j++)
            {
                DataRow r = this.myMunkakorok.DTdataTable.Rows[j];
                if (r.RowState != DataRowState.Deleted && r["TelephelyID"].ToString() == mi)
                {
                    return j;
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes the popup values into a row together with the given site. If several schedule
        /// items are selected, the last one wins; an empty hours field stores 0.
        /// </summary>
        private void Adat_Mentes(DataRow mostRow, ListItem itemTh)
        {
            foreach (ListItem myItem in this.MunkarendRBLDB.Items)
            {
                if (myItem.Selected)
                {
                    mostRow["Munkarend"] = myItem.Value;
                    mostRow["MunkarendNev"] = myItem.Text;
                }
            }
            mostRow["MunkakorID"] = MunkakorDDB.SelectedValue;
            mostRow["MunkakorNev"] = MunkakorDDB.SelectedText;

            if (TBLblMunkaora.Text.Length > 0)
            {
                mostRow["MunkaorakSzama"] = Convert.ToDecimal(TBLblMunkaora.Text);
            }
            else
            {
                mostRow["MunkaorakSzama"] = 0;
            }
            mostRow["TelephelyID"] = itemTh.Value;
            mostRow["TelephelyNev"] = itemTh.Text;
        }

        /// <summary>
        /// Applies the popup to the child table. Under value 3, ParamRow is not used: rows whose
        /// site is no longer ticked are deleted, each ticked site without a row gets a new one, and
        /// existing rows are updated, so the table ends with one live row per ticked site.
        /// Otherwise ParamRow takes the ticked site (the last one if several are ticked) and is
        /// added to the table only when it is new.
        /// </summary>
        private void Save_Munkakor(DataRow ParamRow)
        {
            if (JogviszonyDDB.SelectedValue == "3")
            {
                // Select() returns a separate array, so deleting rows inside the loop does not
                // disturb the iteration.
                foreach (DataRow row in myMunkakorok.DTdataTable.Select())
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (!Jelolt_Teleph(row["TelephelyID"].ToString())) //Ha ki lett törölve a táblázatból
                        {
                            row.Delete();
                        }
                    }
                }

                foreach (ListItem myItem in TelephelyIDCBLDB.Items)
                {
                    if (myItem.Selected)
                    {
                        int honnan = Van_Mar(myItem.Value);
                        if (honnan == -1)
                        {
                            // Uj_Monkakor_Row also moves MunkakorokMutato to the new row's ID.
                            Uj_Monkakor_Row();

                            Adat_Mentes(MunkakorokEditRow, myItem);

                            myMunkakorok.DTdataTable.Rows.Add(MunkakorokEditRow);
                        }
                        else
                        {
                            Adat_Mentes(myMunkakorok.DTdataTable.Rows[honnan], myItem);
                        }
                    }
                }
            }
            else
            {
                foreach (ListItem myItem in this.TelephelyIDCBLDB.Items)
                {
                    if (myItem.Selected)
                    {
                        Adat_Mentes(ParamRow, myItem);
                    }
                }
                if (UjMunkakor)
                {
                    myMunkakorok.DTdataTable.Rows.Add(ParamRow);
                }

            }


        }

        /// <summary>
        /// Builds ClsMunkakorok for parent ID muti on the shared connection with the DB parameter
        /// value, then binds the grid to its table; myGetDBParam must already be set.
        /// </summary>
        private void Load_Munkakorok(int muti)
        {
            this.myMunkakorok = new ClsMunkakorok(muti, con, this.myGetDBParam.Ertek);

            this.MunkakorGridView.DataSource = this.myMunkakorok.DTdataTable;
            this.MunkakorGridView.DataBind();
        }

    }
}
