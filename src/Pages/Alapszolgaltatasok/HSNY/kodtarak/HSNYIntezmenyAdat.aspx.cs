/*
 * Shows and edits one Intezmeny record, the IntezmenyTelephely rows that belong to it, and a
 * HSNYDolgozoMunkakor list for a chosen TelephelyID. The Intezmeny record is loaded once into an
 * HSNYIntezm and kept, with the edit flag, the selected IDs and the employee data, in Session
 * under keys built from "HSNyInti" plus the Iframe parameter. Page_PreInit restores those keys on
 * postbacks, Page_Unload writes them back, and Page_Load rebuilds the data sources and rewires the
 * event handlers on every request. Toggling edit mode on one block hides the other blocks, so only
 * one block is edited at a time.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Class.HSNY;
using synoro.Pages.UserControls;
using System.Data.SqlClient;
using System.Text;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class HSNYIntezmenyAdat : System.Web.UI.Page
    {               
        private IErrorMasterP MyMasterPage;
        readonly string PARAM_MODUL = "MODUL";
        /// <summary>
        /// Replaced in Page_PreInit by "HSNyInti" plus the Iframe parameter before any Session
        /// access, so this initial value is never used as a key.
        /// </summary>
        private string UniqCode = "HSNyTelep";
        private SqlDataSource TelephelyDS;
        private SqlDataSource TelephelyReszlDS;
        private SqlDataSource IDolgozoDS;
        private SqlDataSource IDolgozoReszlDS;      
        /// <summary>
        /// Holds the Intezmeny row in IntezDataTable.Rows[0], which both load_Intez and save_Intez
        /// read, and which save_Intez writes.
        /// </summary>
        private HSNYIntezm Intezm;
        private HSNYDolgozoMunkakor DolgozoMunkakor;
        private int IntezmenyMutato;
        private int TelephelyMutato;        
        private int MenuNumber;       
        /// <summary>
        /// True while the Intezmeny fields are in edit mode. javit_Intez enables or disables every
        /// Intezmeny input from this one flag.
        /// </summary>
        private bool IntJav;       
        /// <summary>
        /// When "1", the page is rendered with EmptyMasterPage, and Page_Load does not set the menu
        /// title.
        /// </summary>
        private string POPUP
        {
            get { return Request.Params["POPUP"]; }
        }
        private string MODUL
        {
            get
            {
                return Request.Params[PARAM_MODUL];
            }
        }
        private string Iframe
        {
            get { return Request.Params["Iframe"]; }
        }
        private SqlConnection con;
        private synoro.Class.HSNY.GetDBParam myGetDBParam;
        /// <summary>
        /// On the first request the IntJav key is removed, so the restore below is skipped and
        /// Page_Load builds a fresh HSNYIntezm. Page_Unload then stores IntJav, which is false by
        /// default, so the key is non-null on every later postback and the state is restored.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Uses the literal prefix because UniqCode is only assigned on the next line. The
                // two must stay identical.
                Session.Remove("HSNyInti" + Iframe + "IntJav");
            }
                        
            UniqCode = "HSNyInti" + Iframe;
            // The other four keys are only read when IntJav exists, because Page_Unload writes all
            // five together. The value-type casts would throw if those keys were missing.
            if (Session[UniqCode + "IntJav"] != null)
            {
                Intezm = (HSNYIntezm)Session[UniqCode + "Intezm"];
                IntJav = (Boolean)Session[UniqCode + "IntJav"];
                IntezmenyMutato = (int)Session[UniqCode + "IntezmenyMutato"];
                TelephelyMutato = (int)Session[UniqCode + "TelephelyMutato"];
                DolgozoMunkakor = (HSNYDolgozoMunkakor)Session[UniqCode + "DolgozoMunkakor"];
            }
        }
        /// <summary>
        /// Runs at the end of each request, so changes made by event handlers late in the cycle
        /// reach Session and are restored by the next Page_PreInit.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "Intezm"] = Intezm;
            Session[UniqCode + "IntJav"] = IntJav;
            Session[UniqCode + "IntezmenyMutato"] = IntezmenyMutato;
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
            Session[UniqCode + "DolgozoMunkakor"] = DolgozoMunkakor;
        }
        /// <summary>
        /// MasterPageFile can only be changed during PreInit, so it is set here, before
        /// base.OnPreInit raises the PreInit event that runs Page_PreInit.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }
        /// <summary>
        /// Fills TelephelyIdDDDB with the Intezmeny itself plus its IntezmenyTelephely rows, each
        /// labelled by name and address.
        /// </summary>
        private void Load_Telep()
        {
          
            // Takes the IntezmenyID whose ModulAzon matches the module parameter chosen in
            // Page_Load. myGetDBParam must already be set, so this method only works after that
            // switch.
            int _intezID = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + myGetDBParam.Ertek + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));
            StringBuilder sb = new StringBuilder();
            // The first UNION part yields the Intezmeny row with TelephelyID '0'. Choosing that
            // item therefore passes 0 to Load_Dolgozo. When HSzVHRSz is 0 the address is built
            // from street, street type and house number, and otherwise it is 'Hsz: ' plus
            // Helyrajziszam. A NULL Kerulet becomes a single space. For example, 'XI' gives 'XI
            // Ker. '.
            sb.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
            sb.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
            sb.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, (SELECT '0') TelephelyID");
            sb.Append(" FROM Intezmeny AS I");
            sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
            sb.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
            sb.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
            sb.Append(string.Format(" WHERE I.IntezmenyID = {0}", _intezID));
            sb.Append(" UNION ");
            sb.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
            sb.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
            sb.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
            sb.Append(" FROM IntezmenyTelephely AS IT");
            sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
            sb.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
            sb.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
            sb.Append(string.Format(" WHERE IT.IntezmenyID = {0}", _intezID));
            sb.Append(" ORDER BY TelephelyID");

            TelephelyIdDDDB.FillFromDataBase(new SelectString(sb.ToString(),"TelephelyID"),false);
        }
        /// <summary>
        /// Expects a Catalog cookie, because reading .Value on a missing cookie throws. Expects
        /// MODUL to be "5" or "6". Any other value leaves myGetDBParam null, and Load_Telep or new
        /// HSNYIntezm then throws.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            con=Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl _menunevo = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "5":
                    MenuNumber = 121010;
                    myGetDBParam = new GetDBParam("HSNyIntkod", con);
                    IntezmPanel.CssClass = "HSNYSzukGrid";
                    TelephelySzGC.CssClass = "HSNYSzukGrid";
                    TelephelySzGC.SzukitoGombPanelCssClass = "HSNYReszletesPanelBackGround";
                    TelephelyReszletesAdatokPanel.CssClass = "HSNYSzukGrid";
                    break;
                case "6":
                    MenuNumber = 131010;
                    myGetDBParam = new GetDBParam("SzocEtkeztetesIntkod", con);
                    IntezmPanel.CssClass = "SzEtkCollPanel";
                    TelephelySzGC.CssClass = "SzEtkCollPanel";
                    TelephelySzGC.SzukitoGombPanelCssClass = "SzEtkCollPanel";
                    TelephelyReszletesAdatokPanel.CssClass = "SzEtkCollPanel";
                    break;
            }
            if (POPUP != "1")
            {
                switch (MODUL)
                {
                    case "5":
                        _menunevo.InnerText = "Házi segítségnyújtás/Törzsadatok/Intézmény adatok";
                        break;
                    case "6":
                        _menunevo.InnerText = "Szociális Étkeztetés/Törzsadatok/Intézmény adatok";
                        break;
                }
            }

            // The active filter defaults to checked, and the dropdown is filled only on the first
            // request. On postbacks it keeps its items until onSave calls Load_Telep again.
            if (!IsPostBack)
            {
                AktivSzurCheckBoxDB.Checked = true;
                Load_Telep();
            }

            // Intezm is null only when Page_PreInit skipped the restore, which happens on the
            // first request. Controls are therefore filled from the database once, and postbacks
            // keep the values the user posted.
            if (Intezm == null)
            {
                Intezm = new HSNYIntezm(myGetDBParam.Ertek, con);
                Session[UniqCode + "Intezm"] = Intezm;
                load_Intez();               
            }
            // Rows[0] throws if HSNYIntezm found no row for the module parameter.
            IntezmenyMutato = Convert.ToInt32(Intezm.IntezDataTable.Rows[0]["IntezmenyID"]);
            IntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();
            // Reapplied on every request so the Enabled state always follows IntJav as restored
            // from Session.
            javit_Intez();
           
            //-- TELEPHELY tábla feltöltése
            StringBuilder _telephelySelect = new StringBuilder();
            _telephelySelect.Append("SELECT TelephelyID,IntezmenyID,Szekhely,");
            _telephelySelect.Append("HSzVHRSz,T.TelephelyAzonosito,TelephelyNev,T.Aktiv,");
            _telephelySelect.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,");
            // For HSZvHRSZ 0, each optional part is wrapped in ISNULL and drops out when NULL. For
            // example, Hazszam '12', Epulet 'A' and Emelet NULL give ' 12. A ép.' with no floor
            // part. For 1, the lot number is shown. For any other value, only the postal code and
            // settlement are shown.
            _telephelySelect.Append(" CASE T.HSZvHRSZ \r\n" +
                                    "                              WHEN 0 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+','+ISNULL(' '+cu.KozteruletNev,'')+ISNULL(' '+ckj.Megnevezes,'')+ISNULL(' '+T.Hazszam+'.','')+\r\n" +
                                    "                                            ISNULL(' '+ TRIM(T.Epulet)+' ép.','')+ISNULL(' '+TRIM(T.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(T.Emelet)+' em.','')+ ISNULL(' '+TRIM(T.Ajto)+' ajtó','')\r\n" +
                                    "                              WHEN 1 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+', Helyrajzi szám: '+T.Helyrajziszam\r\n" +
                                    "                              ELSE TRIM(ct.IrSzam)+' '+ct.TelepulesNev\r\n" +
                                    "                            END AS Cim");
            _telephelySelect.Append(" FROM IntezmenyTelephely T");
            _telephelySelect.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            _telephelySelect.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            _telephelySelect.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            _telephelySelect.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            // A checked box lists only rows with Aktiv = 1. An unchecked box lists only rows with
            // Aktiv = 0, not all rows.
            _telephelySelect.Append(string.Format(" WHERE IntezmenyID = {0} AND T.Aktiv = {1}", IntezmenyMutato,((AktivSzurCheckBoxDB.Checked) ? 1 : 0)));
            _telephelySelect.Append(" ORDER BY TelephelyNev,TelephelyAzonosito");
            TelephelyDS = new SqlDataSource();
            TelephelyDS.SelectCommand = _telephelySelect.ToString();
            TelephelyDS.ConnectionString = con.ConnectionString;

            StringBuilder _telephelyReszlSelect = new StringBuilder();
            _telephelyReszlSelect.Append("SELECT TelephelyID,IntezmenyID,T.TelepulesID,T.KozterID,KoztJellegeID,Hazszam,Szekhely,");
            _telephelyReszlSelect.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,ct.IrSzam,ct.TelepulesNev,T.TelephelyAzonosito,TelephelyNev,");
            _telephelyReszlSelect.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,T.Aktiv");
            _telephelyReszlSelect.Append(" FROM IntezmenyTelephely T");
            _telephelyReszlSelect.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            _telephelyReszlSelect.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            _telephelyReszlSelect.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            _telephelyReszlSelect.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            // Unlike the list query, this detail query is not narrowed to IntezmenyMutato. It
            // covers every row with IntezmenyID > 0.
            _telephelyReszlSelect.Append(" WHERE IntezmenyID > 0 ORDER BY TelephelyNev");

            StringBuilder _telephelyUpdate = new StringBuilder();
            // Not SQL. It is a comma-separated list with the table name IntezmenyTelephely first,
            // followed by its columns. It is passed to TelephelySzGC through
            // TelephelyReszlDS.UpdateCommand.
            _telephelyUpdate.Append("IntezmenyTelephely,TelephelyID,IntezmenyID,TelepulesID,KozterID,KoztJellegeID,Hazszam,Szekhely,");
            _telephelyUpdate.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,TelephelyAzonosito,TelephelyNev,Aktiv");
            
            TelephelyReszlDS = new SqlDataSource();
            TelephelyReszlDS.SelectCommand = _telephelyReszlSelect.ToString();
            TelephelyReszlDS.UpdateCommand = _telephelyUpdate.ToString();
            TelephelyReszlDS.ConnectionString = con.ConnectionString;

            // Called on every request because both data sources are new objects each time.
            // IsPostBack is passed so the control can tell a first load from a postback.
            TelephelySzGC.InitSzukitoControl(TelephelyCsukiPanel, TelephelyReszletesAdatokPanel, "TelephelyID", "TelephelyNev", TelephelyDS, TelephelyReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);

            // Dynamically attached handlers are not persisted between requests. They are added
            // here on every load, which is before postback events are raised, so the click and
            // change events still reach them.
            TelephelySzBC.GetSaveButton.Click += new EventHandler(onSave);
            TelephelySzBC.GetCancelButton.Click += new EventHandler(onCancel);
            TelephelySzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_Edit_Mode_Event);
            TelephelySzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_New_Item_Event);
           
            AktivSzurCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(SzuroValtozas);

            HSZvHRSZCimMegadasa.SelectedIndexChanged += HSZvHRSZCimMegadasa_SelectedIndexChanged;
            IHSZvHRSZCimMegadasa.SelectedIndexChanged += IHSZvHRSZCimMegadasa_SelectedIndexChanged;
            ITelepulesIDPopupWindow.GetOKButton.Click += new EventHandler(ITelepulesIDGetOKButton_Click);
            ITelepulesIDPopupWindow.GetPopupDeleteButton.Click += new EventHandler(ITelepulesIDGetPopupDeleteButton_Click);
            TelepulesIDPopupWindow.GetOKButton.Click += new EventHandler(TelepulesIDGetOKButton_Click);
            TelepulesIDPopupWindow.GetPopupDeleteButton.Click += new EventHandler(TelepulesIDGetPopupDeleteButton_Click);

            
            IDolgozoGridView.PageIndexChanging += new GridViewPageEventHandler(IDolgozoGridView_PageIndexChanging);
        }

        /// <summary>
        /// Fills the postal code label with the IrSzam of the settlement picked in the Intezmeny
        /// address popup. The lookup is filtered by the popup's ID text through AddIDFilter.
        /// </summary>
        private void ITelepulesIDGetOKButton_Click(object sender, EventArgs e)
        {
            SelectString _telep = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            _telep.AddIDFilter = ITelepulesIDPopupWindow.IDErtek.Text;
            IIrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(_telep, "IrSzam", con);
        }
        private void ITelepulesIDGetPopupDeleteButton_Click(object sender, EventArgs e)
        {
            IIrSzamTextBoxLabel.Text = "";
        }
        private void IHSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IHSZvHRSZCimMegadasa.Checked)
            {
                IHideCimKozteruletPanel(true);
            }
            else
            {
                IHideCimKozteruletPanel(false);
            }
        }        
        /// <summary>
        /// Passing true switches to lot-number entry: the street panel is hidden, house number,
        /// street and street type are no longer required, and Helyrajziszam is shown and required.
        /// Passing false reverses each of these. The checkbox is also set so it matches the mode.
        /// </summary>
        private void IHideCimKozteruletPanel(bool _value)
        {
            IKozteruletPanel.Visible = IHazszamTextBoxLabel.Required = !_value;
            IKozterIDPopupWindow.Required = IKoztJellegIDPopoupWindow.Required = !_value;
            IHelyrajziszamTextBoxLabel.Visible = IHelyrajziszamTextBoxLabel.Required = _value;      
            IHSZvHRSZCimMegadasa.Checked = _value;            
        }
        /// <summary>
        /// Copies the Intezmeny row into the controls. It is called on the first request and by
        /// ICancelButton_Click to discard unsaved edits.
        /// </summary>
        protected void load_Intez()//Adatok feltöltése
        {
           
            DataRow _row = this.Intezm.IntezDataTable.Rows[0];
            TBLblIntNev.Text = _row["IntezmenyNeve"].ToString();
            TBLblTorzsszam.Text = _row["Torzsszam"].ToString();
            TBLblStatFotev.Text = _row["StatFotev"].ToString();
            TBLblMegyekod.Text = _row["MegyeKod"].ToString();
            TBLblSzekhelyTelepulesAzon.Text = _row[TBLblSzekhelyTelepulesAzon.Field].ToString();
            TBLblSzekhelyTelephelyAzon.Text = _row[TBLblSzekhelyTelephelyAzon.Field].ToString();
            TBLblTelefon.Text = _row["Telefon"].ToString();
            TBLblEmail.Text = _row["Email"].ToString();
            TBLblHonlap.Text = _row["HonlapCim"].ToString();
            // The cast throws if HSzVHRSz is DBNull. Setting Checked from code raises no event, so
            // the handler is called directly on the next line to apply the matching panel
            // visibility.
            IHSZvHRSZCimMegadasa.Checked = (bool)_row["HSzVHRSz"];
            IHSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
            IIrSzamTextBoxLabel.Text = _row["IrSzam"].ToString();
            ITelepulesIDPopupWindow.IDErtek.Text = _row["TelepulesID"].ToString();
            ITelepulesIDPopupWindow.NameErtek.Text = _row["TelepulesNev"].ToString();
            IKozterIDPopupWindow.IDErtek.Text = _row["KozterID"].ToString();
            IKozterIDPopupWindow.NameErtek.Text = _row["KozteruletNev"].ToString();
            IKoztJellegIDPopoupWindow.IDErtek.Text = _row["KoztJellegeID"].ToString();
            IKoztJellegIDPopoupWindow.NameErtek.Text = _row["KoztJellegeNev"].ToString();
            IHazszamTextBoxLabel.Text = _row["Hazszam"].ToString();
            IEpuletTextBoxLabel.Text = _row["Epulet"].ToString();
            ILepcsoHazTextBoxLabel.Text = _row["LepcsoHaz"].ToString();
            IEmeletTextBoxLabel.Text = _row["Emelet"].ToString();
            IAjtoTextBoxLabel.Text = _row["Ajto"].ToString();
            IHelyrajziszamTextBoxLabel.Text = _row["Helyrajziszam"].ToString();     
        }
        /// <summary>
        /// Copies the control values into the in-memory row only. ISzerkButton_Click then calls
        /// Intezm.Save(con) to persist it. Text values are assigned to the ID columns, so the row's
        /// column types decide how they convert.
        /// </summary>
        protected void save_Intez()//Adatok mentése
        {
            DataRow _row = Intezm.IntezDataTable.Rows[0];
            _row["IntezmenyNeve"] = TBLblIntNev.Text;
            _row["Torzsszam"] = TBLblTorzsszam.Text;
            _row["StatFotev"] = TBLblStatFotev.Text;
            _row["MegyeKod"] = TBLblMegyekod.Text;
            _row[TBLblSzekhelyTelepulesAzon.Field] = TBLblSzekhelyTelepulesAzon.Text;
            _row[TBLblSzekhelyTelephelyAzon.Field] = TBLblSzekhelyTelephelyAzon.Text;
            _row["Telefon"] = TBLblTelefon.Text;
            _row["Email"] = TBLblEmail.Text;
            _row["HonlapCim"] = TBLblHonlap.Text;
            _row["HSzVHRSz"] = IHSZvHRSZCimMegadasa.Checked;
            _row["IrSzam"] = IIrSzamTextBoxLabel.Text;
            _row["TelepulesID"] = ITelepulesIDPopupWindow.IDErtek.Text;
            _row["TelepulesNev"] = ITelepulesIDPopupWindow.NameErtek.Text;
            _row["KozterID"] = IKozterIDPopupWindow.IDErtek.Text;
            _row["KozteruletNev"] = IKozterIDPopupWindow.NameErtek.Text;
            _row["KoztJellegeID"] = IKoztJellegIDPopoupWindow.IDErtek.Text;
            _row["KoztJellegeNev"] = IKoztJellegIDPopoupWindow.NameErtek.Text;
            _row["Hazszam"] = IHazszamTextBoxLabel.Text;
            _row["Epulet"] = IEpuletTextBoxLabel.Text;
            _row["LepcsoHaz"] = ILepcsoHazTextBoxLabel.Text;
            _row["Emelet"] = IEmeletTextBoxLabel.Text;
            _row["Ajto"] = IAjtoTextBoxLabel.Text;
            _row["Helyrajziszam"] = IHelyrajziszamTextBoxLabel.Text;
        }
        protected void javit_Intez()//Mezők szerkeszthetőségének beállítása
        {
            this.TBLblSzekhelyTelepulesAzon.Enabled = this.TBLblSzekhelyTelephelyAzon.Enabled = IntJav;
            this.TBLblHonlap.Enabled = this.IHelyrajziszamTextBoxLabel.Enabled = this.IAjtoTextBoxLabel.Enabled = this.IEmeletTextBoxLabel.Enabled
                = this.ILepcsoHazTextBoxLabel.Enabled = this.IEpuletTextBoxLabel.Enabled = this.IHazszamTextBoxLabel.Enabled = this.IKoztJellegIDPopoupWindow.Enabled = this.IKozterIDPopupWindow.Enabled
                = this.IHSZvHRSZCimMegadasa.Enabled = this.ITelepulesIDPopupWindow.Enabled = this.TBLblEmail.Enabled = this.TBLblTelefon.Enabled = this.TBLblMegyekod.Enabled = this.TBLblStatFotev.Enabled = this.TBLblTorzsszam.Enabled = this.TBLblIntNev.Enabled = IntJav;
        }

        /// <summary>
        /// Acts as a toggle. In view mode it enters edit mode and hides the Telephely and employee
        /// panels. In edit mode it validates the "IntezmenyAlapAdatok" group first. If validation
        /// fails it returns while still in edit mode, with errors shown.
        /// </summary>
        protected void ISzerkButton_Click(object sender, EventArgs e)
        {
            if (IntJav)
            {
                HSNyIAErrorMsgController.Set_Show_Errors(this.IntezAdatokPanel, true);
                Page.Validate("IntezmenyAlapAdatok");
                if (!Page.IsValid)
                {
                    return;
                }

                IntJav = !IntJav;
                javit_Intez();
                ISzerkButton.Text = "Szerkeszt";
                ICancelButton.Visible = false;
                TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
                //-- Adatok mentése
                save_Intez();
                Intezm.Save(con);
            }
            else
            {

                IntJav = !IntJav;
                javit_Intez();
                ISzerkButton.Text = "Mentés";
                ICancelButton.Visible = true;
                TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = false;
            }
            // Written immediately as well as in Page_Unload, so the new mode is stored even before
            // the request ends.
            Session[UniqCode + "IntJav"] = IntJav;
        }
        /// <summary>
        /// load_Intez reloads from the Intezm row, which save_Intez only changes on a successful
        /// save. This restores the last saved values.
        /// </summary>
        protected void ICancelButton_Click(object sender, EventArgs e)
        {
            IntJav = false;
            javit_Intez();
            load_Intez();
            TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            ISzerkButton.Text = "Szerkeszt";
            ICancelButton.Visible = false;
            Session[UniqCode + "IntJav"] = IntJav;
        }       
        /// <summary>
        /// Runs when the active filter changes. It clears a Session value stored under the
        /// TelephelySzGC key prefix, then registers a script that posts back AlapadatokUpdatePanel
        /// with "PBArg". On that next request, InitSzukitoControl runs without the cleared value
        /// and the list uses the new Aktiv filter.
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            string _uniqCode = "TelephelySzGC" + Request.Params["Iframe"];
            Session[_uniqCode + "t_SzCoStatusz"] = null;
            StringBuilder js = new StringBuilder();
            js.Append("<script language='JavaScript' type='text/javascript'>\n");
            js.Append("<!--\n");
            js.Append(this.Page.GetPostBackEventReference(AlapadatokUpdatePanel, "PBArg") + ";\n");
            js.Append("// -->\n");
            js.Append("</script>\n");
            this.RegisterStartupScript("AutoPostBackScript", js.ToString());
        }

        // Telephely adatokban az adott intézményhez tartozó címadatok forráskódjai 
        private void HideCimKozteruletPanel(bool _value)
        {
            KozteruletPanel.Visible = HazszamTextBoxLabel.Required = !_value;
            KozterIDPopupWindow.Required = KoztJellegIDPopoupWindow.Required = !_value;
            HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = _value;
            HSZvHRSZCimMegadasa.Checked = _value;            
        }
        private void HSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HSZvHRSZCimMegadasa.Checked)
            {
                HideCimKozteruletPanel(true);
            }
            else
            {
                HideCimKozteruletPanel(false);
            }
        }
        /// <summary>
        /// Same postal-code lookup as ITelepulesIDGetOKButton_Click, for the Telephely detail
        /// panel's settlement popup.
        /// </summary>
        private void TelepulesIDGetOKButton_Click(object sender, EventArgs e)
        {
            SelectString _telep = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            _telep.AddIDFilter = TelepulesIDPopupWindow.IDErtek.Text;
            IrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(_telep, "IrSzam", con);
        }
        private void TelepulesIDGetPopupDeleteButton_Click(object sender, EventArgs e)
        {
            IrSzamTextBoxLabel.Text = "";
        }
        /// <summary>
        /// Hides the Intezmeny and employee panels while a Telephely is being created. It then
        /// reapplies the address mode, because the detail panel's checkbox state decides which
        /// fields are required.
        /// </summary>
        private void TelephelySzGC_New_Item_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = false;
            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
        }

        private void TelephelySzGC_Edit_Mode_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = false;
            // The index is read from a Session key that TelephelySzGC is expected to have set. If
            // the key is missing, Convert.ToInt32(null) gives 0.
            TelephelyMutato = Convert.ToInt32(Session["TelephelySzGC" + Iframe + "InsUpgIndex"]);
            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
        }        
        /// <summary>
        /// Validates the "UgyfelCimAdatok" group before saving. If validation fails it returns with
        /// the detail panel still open. On success it reloads TelephelyIdDDDB so that new or
        /// renamed Telephely rows appear in the employee selector.
        /// </summary>
        private void onSave(object sender, EventArgs e)
        {
            HSNyIAErrorMsgController.Set_Show_Errors(TelephelyReszletesAdatokPanel, true);
            Page.Validate("UgyfelCimAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            TelephelySzGC.SaveButton_Click(null, null);
            Load_Telep();
        }
        private void onCancel(object sender, EventArgs e)
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            TelephelySzGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// The parameter con hides the field of the same name. The loaded DolgozoMunkakor is kept
        /// in Session by Page_Unload, so paging can rebind it without another query.
        /// </summary>
        private void Load_Dolgozo(int id,SqlConnection con)
        {
            DolgozoMunkakor = new HSNYDolgozoMunkakor(id, con);
            IDolgozoGridView.DataSource = DolgozoMunkakor.DataTable;
            IDolgozoGridView.DataBind();
            // With fewer than 11 rows, the panel height is 100 plus 30 per row. For example, 4
            // rows give 220. With 11 or more rows, the ExpandedSize already set on the extender is
            // kept.
            if (DolgozoMunkakor.DataTable.Rows.Count < 11)
            {
                IDolgozoCollapsiblePanelExtender.ExpandedSize = 100 + DolgozoMunkakor.DataTable.Rows.Count * 30;
            }
            IDolgozoAdatokPanel.Visible = true;
        }

        protected void ShowDolgButton_Click(object sender, EventArgs e)
        {
            // If no item is selected, SelectedValue is "", and Convert.ToInt32 throws a
            // FormatException. Selecting the Intezmeny item passes 0.
            Load_Dolgozo(Convert.ToInt32(TelephelyIdDDDB.SelectedValue),con);
        }

        /// <summary>
        /// Rebinds from the DolgozoMunkakor restored from Session instead of querying again. The
        /// grid therefore pages through the rows loaded by the last ShowDolgButton click.
        /// </summary>
        protected void IDolgozoGridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            IDolgozoGridView.PageIndex = e.NewPageIndex;
            IDolgozoGridView.DataSource = DolgozoMunkakor.DataTable;
            IDolgozoGridView.DataBind();
        }
    }
}
