/*
 * Edits one institution record, manages its sites (telephely) and lists the employees of a chosen
 * site, for the module picked by the MODUL query value. Per-instance state is kept in Session
 * under a key prefix built from the Iframe query value: Page_PreInit restores it on postbacks and
 * Page_Unload writes it back at the end of every request. Page_Load opens the connection, loads
 * the institution through IntezmenyClass, fills the site dropdown and builds the SQL that drives
 * the TelephelySzGC grid. Six address lookup buttons share one selector popup, and SelMindPopUp
 * records which field the popup's result goes to. The institution form switches between view and
 * edit mode through IntJav, and changes are written with Intezm.Save.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class HSNYIntezmenyAdat_Insert : Page
    {
        /// <summary>
        /// Page_PreInit replaces this value with a prefix built from the Iframe query value. Every
        /// Session key of this page is that prefix followed by a field name, so two iframes showing
        /// this page keep separate state.
        /// </summary>
        private string UniqCode = "CsGyJTelep";

        /// <summary>
        /// Each of these three properties is null when its query parameter is missing. When POPUP
        /// is "1", the page uses the empty master and skips the menu title and module parameter.
        /// </summary>
        private string POPUP { get { return Request.QueryString["POPUP"]; } }
        private string MODUL { get { return Request.QueryString["MODUL"]; } }
        /// <summary>
        /// Page_Load drops the first character and parses the rest as MenuNumber, so the value must
        /// be one character followed by digits. For example, "F12" gives 12.
        /// </summary>
        private string Iframe { get { return Request.QueryString["Iframe"]; } }

        private IErrorMasterP MyMasterPage;

        private SqlDataSource TelephelyDS;
        private SqlDataSource TelephelyReszlDS;
        private IntezmenyClass Intezm;
        private ClsHSNYDolgozoMunkakor HSNYDMCmy;
        /// <summary>
        /// 0 means no lookup popup is open. Values 1 to 3 route the popup result to the institution
        /// address fields (settlement, public space, public space type). Values 4 to 6 route it to
        /// the same three fields of the site form.
        /// </summary>
        private int SelMindPopUp;
        /// <summary>
        /// IntezmenyID of the first row of Intezm.IntezDataTable, refreshed on every Page_Load.
        /// </summary>
        private int IntezmenyMutato;
        /// <summary>
        /// Row index of the site being edited, copied from the grid control's Session entry in
        /// TelephelySzGC_Edit_Mode_Event.
        /// </summary>
        private int TelephelyMutato;
        private int MenuNumber;
        /// <summary>
        /// True while the institution form is in edit mode. javit_Intez turns it into the Enabled
        /// state of every institution input.
        /// </summary>
        private bool IntJav;
        SqlConnection con;
        ClsGetDBParam myGetDBParam;

        #region Előkészítés
        /// <summary>
        /// The master page can only be changed in PreInit, so popup requests switch to the empty
        /// master here, before the base call.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }

        /// <summary>
        /// On a first request only the IntJav key is removed. That is enough to skip the restore
        /// block below, because the block is gated on that key alone. On a postback, all six values
        /// written by the previous Page_Unload are cast back. These casts rely on every key having
        /// been written together, which Page_Unload does.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Remove("CsGyjInti" + Iframe + "IntJav");
            }

            // Same prefix as the key removed just above, so a first request clears exactly this
            // instance's flag.
            UniqCode = "CsGyjInti" + Iframe;

            if (Session[UniqCode + "IntJav"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                Intezm = (IntezmenyClass)Session[UniqCode + "Intezm"];
                IntJav = (bool)Session[UniqCode + "IntJav"];
                IntezmenyMutato = (int)Session[UniqCode + "IntezmenyMutato"];
                TelephelyMutato = (int)Session[UniqCode + "TelephelyMutato"];
                HSNYDMCmy = (ClsHSNYDolgozoMunkakor)Session[UniqCode + "HSNYDMCmy"];
            }
        }

        /// <summary>
        /// Runs at the end of every request, so the next postback's Page_PreInit finds all six
        /// keys, including on the first request.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "Intezm"] = Intezm;
            Session[UniqCode + "IntJav"] = IntJav;
            Session[UniqCode + "IntezmenyMutato"] = IntezmenyMutato;
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
            Session[UniqCode + "HSNYDMCmy"] = HSNYDMCmy;
        }

        /// <summary>
        /// Fills TelephelyIdDDDB with the institution's own address as value 0, followed by its
        /// active sites. When myGetDBParam is null (popup mode, or MODUL other than 5 or 6), it
        /// returns without touching the dropdown. IntezmenyAzon is the lowest IntezmenyID whose
        /// ModulAzon equals the module parameter's value.
        /// </summary>
        private void Load_Telep()
        {
            if (myGetDBParam == null) return;
            int IntezmenyAzon = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + myGetDBParam.Ertek + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));

            System.Text.StringBuilder stbTelephelyek = new System.Text.StringBuilder();

            // The label is name, settlement, optional district and address. When Kerulet is NULL,
            // the whole `Kerulet + ' Ker. '` term is NULL, so ISNULL puts a single space instead.
            // HSzVHRSz = 0 gives street, type and house number. Any other value gives 'Hsz: '
            // followed by the parcel number.
            stbTelephelyek.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
            stbTelephelyek.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
            // The institution row gets the constant '0' as its TelephelyID, so ShowDolgButton
            // passes 0 to Load_Dolgozo when the institution itself is chosen.
            stbTelephelyek.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, (SELECT '0') TelephelyID");
            stbTelephelyek.Append(" FROM Intezmeny AS I");
            stbTelephelyek.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
            stbTelephelyek.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
            stbTelephelyek.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
            stbTelephelyek.Append(" WHERE I.IntezmenyID = " + IntezmenyAzon);
            // UNION merges the institution row with the site rows and drops exact duplicates. The
            // trailing ORDER BY sorts the combined result.
            stbTelephelyek.Append(" UNION ");
            stbTelephelyek.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
            stbTelephelyek.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
            stbTelephelyek.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
            stbTelephelyek.Append(" FROM IntezmenyTelephely AS IT");
            stbTelephelyek.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
            stbTelephelyek.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
            stbTelephelyek.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
            // Only sites with Aktiv = 1 appear in the dropdown, whatever the grid filter checkbox
            // shows.
            stbTelephelyek.Append(" WHERE IT.Aktiv=1 AND IT.IntezmenyID = " + IntezmenyAzon);
            stbTelephelyek.Append(" ORDER BY TelephelyID");

            TelephelyIdDDDB.FillFromDataBase((new SelectString(stbTelephelyek.ToString(), "TelephelyID")), false, false);

        }

        /// <summary>
        /// Order matters here: the connection comes first, then myGetDBParam (needed by
        /// Load_Telep), then Intezm (needed before IntezmenyMutato is read). The "Catalog" cookie
        /// must be present, or reading its Value fails.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            MenuNumber = Convert.ToInt32(Iframe.Substring(1).ToString());
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            // Only used when POPUP is not "1", where the normal master provides this control.
            HtmlGenericControl MenuName = (HtmlGenericControl)this.Master.FindControl("MenuNameHolder");

            IntezmPanel.CssClass = "CsGyJSzukGrid";
            TelephelySzGC.CssClass = "CsGyJSzukGrid";
            TelephelySzGC.SzukitoGombPanelCssClass = "CsGyJSzukButton";
            TelephelyReszletesAdatokPanel.CssClass = "CsGyJSzukGrid";
            IDolgozoAdatokPanel.CssClass = IDolgozoAdatok.CssClass = "CsGyJSzukGrid";

            // MODUL "5" and "6" set the menu title and the module parameter. Any other value
            // leaves myGetDBParam null, which turns Load_Telep into a no-op.
            if (POPUP != "1")
            {
                switch (MODUL)
                {
                    case "5":
                        MenuName.InnerText = "Házi segítségnyújtás/Törzsadatok/Intézmény adatok";
                        myGetDBParam = new ClsGetDBParam("HSNyIntkod");
                        break;
                    case "6":
                        MenuName.InnerText = "Szociális Étkeztetés/Törzsadatok/Intézmény adatok";
                        myGetDBParam = new ClsGetDBParam("SzocEtkeztetesIntkod");
                        break;
                    default:
                        break;
                }
            }

            //Alap változók beállítása
            if (!IsPostBack)
            {
                // On first display, the site list shows active sites.
                AktivSzurCheckBoxDB.Checked = true;

                Load_Telep();
                // Forces the block below to build a fresh IntezmenyClass for every first request.
                Intezm = null;
            }

            // On postbacks Intezm comes back from Session, so load_Intez does not run and the
            // values the user typed stay in the controls.
            if (Intezm == null)
            {
                Intezm = new IntezmenyClass(MODUL, con);
                Session[UniqCode + "Intezm"] = Intezm;
                load_Intez();
            }

            // Event handlers are not kept between requests, so they are attached again on every
            // request before postback events are raised.
            CimTelPopupButtons.BtnSearch_Click += new EventHandler(CimTelPBSearchButton_Click);
            CimTelPopupButtons.BtnDelete_Click += new EventHandler(CimTelPBDeleteButton_Click);
            CimKozterPopupButtons.BtnSearch_Click += new EventHandler(CimKozterPBSearchButton_Click);
            CimKozterPopupButtons.BtnDelete_Click += new EventHandler(CimKozterPBDeleteButton_Click);
            CimKozterJellegPopupButtons.BtnSearch_Click += new EventHandler(CimKozterJellegPBSearchButton_Click);
            CimKozterJellegPopupButtons.BtnDelete_Click += new EventHandler(CimKozterJellegPBDeleteButton_Click);
            TelepulesIDPopupButtons.BtnSearch_Click += new EventHandler(TelepulesIDPBSearchButton_Click);
            TelepulesIDPopupButtons.BtnDelete_Click += new EventHandler(TelepulesIDPBDeleteButton_Click);
            KozterIDPopupButtons.BtnSearch_Click += new EventHandler(KozterIDPBSearchButton_Click);
            KozterIDPopupButtons.BtnDelete_Click += new EventHandler(KozterIDPBDeleteButton_Click);
            KoztJellegeIDPopupButtons.BtnSearch_Click += new EventHandler(KoztJellegeIDPBSearchButton_Click);
            KoztJellegeIDPopupButtons.BtnDelete_Click += new EventHandler(KoztJellegeIDPBDeleteButton_Click);

            #region SelectMinden
            // When a lookup popup was open in the previous request, its handlers are attached
            // again and it is shown again, so a click inside it reaches the handlers below. A
            // selection or close sets SelMindPopUp back to 0.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

                SelMinPopUp.Show();
            }
            #endregion

            // Needs at least one row in IntezDataTable. javit_Intez then reapplies the edit or
            // view state to the institution inputs on every request.
            IntezmenyMutato = Convert.ToInt32(Intezm.IntezDataTable.Rows[0]["IntezmenyID"]);
            IntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();
            javit_Intez();

            //Telephelyek listája
            System.Text.StringBuilder stbTelephelyLista = new System.Text.StringBuilder();
            stbTelephelyLista.Append("SELECT TelephelyID,IntezmenyID,Szekhely,");
            stbTelephelyLista.Append("HSzVHRSz,T.TelephelyAzonosito,TelephelyNev,T.Aktiv,");
            stbTelephelyLista.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,");
            // Cim has three forms. HSzVHRSz 0 builds a street address in which each missing part
            // drops out, because `' '+NULL+' ép.'` is NULL and ISNULL turns it into ''. For
            // example, with Hazszam '5' and Epulet NULL, the address gets ' 5.' and nothing for
            // the building. HSzVHRSz 1 gives the parcel number. Any other value gives only
            // postcode and settlement.
            stbTelephelyLista.Append(" CASE T.HSZvHRSZ \r\n                              WHEN 0 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+','+ISNULL(' '+cu.KozteruletNev,'')+ISNULL(' '+ckj.Megnevezes,'')+ISNULL(' '+T.Hazszam+'.','')+\r\n                                            ISNULL(' '+ TRIM(T.Epulet)+' ép.','')+ISNULL(' '+TRIM(T.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(T.Emelet)+' em.','')+ ISNULL(' '+TRIM(T.Ajto)+' ajtó','')\r\n                              WHEN 1 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+', Helyrajzi szám: '+T.Helyrajziszam\r\n                              ELSE TRIM(ct.IrSzam)+' '+ct.TelepulesNev\r\n                            END AS Cim");
            stbTelephelyLista.Append(" FROM IntezmenyTelephely T");
            stbTelephelyLista.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            stbTelephelyLista.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            stbTelephelyLista.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            stbTelephelyLista.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            // A checked box lists only active sites. An unchecked box lists only inactive ones,
            // not all of them.
            stbTelephelyLista.Append(" WHERE IntezmenyID = " + IntezmenyMutato + " AND T.Aktiv = " + (AktivSzurCheckBoxDB.Checked ? 1 : 0));
            stbTelephelyLista.Append(" ORDER BY TelephelyNev,TelephelyAzonosito");

            TelephelyDS = new SqlDataSource();
            TelephelyDS.SelectCommand = stbTelephelyLista.ToString();
            TelephelyDS.ConnectionString = con.ConnectionString;

            //Telephely részletes adatai
            System.Text.StringBuilder stbTelephelyReszl = new System.Text.StringBuilder();
            // Detail query for the edit form. It is filtered only by IntezmenyID > 0, and the
            // choice of row is left to TelephelySzGC.
            stbTelephelyReszl.Append("SELECT TelephelyID,IntezmenyID,T.TelepulesID,T.KozterID,KoztJellegeID,Hazszam,Szekhely,");
            stbTelephelyReszl.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,ct.IrSzam,ct.TelepulesNev,T.TelephelyAzonosito,TelephelyNev,");
            stbTelephelyReszl.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,T.Aktiv");
            stbTelephelyReszl.Append(" FROM IntezmenyTelephely T");
            stbTelephelyReszl.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            stbTelephelyReszl.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            stbTelephelyReszl.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            stbTelephelyReszl.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            stbTelephelyReszl.Append(" WHERE IntezmenyID > 0 ORDER BY TelephelyNev");

            // This is not SQL. It is a comma list starting with the table name followed by its
            // columns, passed to TelephelySzGC through the UpdateCommand property.
            System.Text.StringBuilder stbTelephelyMezok = new System.Text.StringBuilder();
            stbTelephelyMezok.Append("IntezmenyTelephely,TelephelyID,IntezmenyID,TelepulesID,KozterID,KoztJellegeID,Hazszam,Szekhely,");
            stbTelephelyMezok.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,TelephelyAzonosito,TelephelyNev,Aktiv");

            TelephelyReszlDS = new SqlDataSource();
            TelephelyReszlDS.SelectCommand = stbTelephelyReszl.ToString();
            TelephelyReszlDS.UpdateCommand = stbTelephelyMezok.ToString();
            TelephelyReszlDS.ConnectionString = con.ConnectionString;

            // The grid gets TelephelyID as key field, TelephelyNev as display field, both data
            // sources, the menu number and the postback flag.
            TelephelySzGC.InitSzukitoControl(TelephelyCsukiPanel, TelephelyReszletesAdatokPanel, "TelephelyID", "TelephelyNev", TelephelyDS, TelephelyReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);

            TelephelySzBC.BtnSave_Click += new EventHandler(onSave);
            TelephelySzBC.BtnCancel_Click += new EventHandler(onCancel);
            TelephelySzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_Edit_Mode_Event);
            TelephelySzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_New_Item_Event);
            AktivSzurCheckBoxDB.CheckedChanged += new EventHandler(SzuroValtozas);
            HSZvHRSZCimMegadasa.SelectedIndexChanged += new EventHandler(HSZvHRSZCimMegadasa_SelectedIndexChanged);
            IHSZvHRSZCimMegadasa.SelectedIndexChanged += new EventHandler(IHSZvHRSZCimMegadasa_SelectedIndexChanged);
            ISzerkButton.Click += new EventHandler(ISzerkButton_Click);
            ICancelButton.Click += new EventHandler(ICancelButton_Click);
            ShowDolgButton.Click += new EventHandler(ShowDolgButton_Click);
            IDolgozoGridView.PageIndexChanging += new GridViewPageEventHandler(IDolgozoGridView_PageIndexChanging);
        }

        /// <summary>
        /// Closes the selector and leaves the target field as it is. Resetting SelMindPopUp stops
        /// Page_Load from reopening it.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Cancel clears the field that opened the popup: the ID becomes "0" and the name becomes
        /// empty. The two settlement cases also clear their postal code label.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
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
                case 4:
                    TelepulesIDPopupButtons.IDErtek.Text = "0";
                    TelepulesIDPopupButtons.NameErtek.Text = "";
                    IrSzamTextBoxLabel.Text = "";
                    break;
                case 5:
                    KozterIDPopupButtons.IDErtek.Text = "0";
                    KozterIDPopupButtons.NameErtek.Text = "";
                    break;
                case 6:
                    KoztJellegeIDPopupButtons.IDErtek.Text = "0";
                    KoztJellegeIDPopupButtons.NameErtek.Text = "";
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
        /// selvalue is the chosen row's ID. The name, and for settlements also the postal code, are
        /// read back from the matching lookup table for that ID. Resetting SelMindPopUp to 0
        /// afterwards keeps Page_Load from showing the popup again.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();

            switch (SelMindPopUp)
            {
                case 1:
                    CimTelPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimTelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    IIrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    break;
                case 2:
                    CimKozterPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);
                    break;
                case 3:
                    CimKozterJellegPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterJellegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    break;
                case 4:
                    TelepulesIDPopupButtons.IDErtek.Text = selvalue.ToString();
                    TelepulesIDPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    IrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    break;
                case 5:
                    KozterIDPopupButtons.IDErtek.Text = selvalue.ToString();
                    KozterIDPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);
                    break;
                case 6:
                    KoztJellegeIDPopupButtons.IDErtek.Text = selvalue.ToString();
                    KoztJellegeIDPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    break;
            }

            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the editor page for the current lookup table in the EditPEW popup. The editor's
        /// data object goes into Session under AControl, and the same key is sent as the LOAD query
        /// value. Incrementing Log.UniqCode gives each editor a new Iframe value ("EdNew" plus the
        /// counter), so its Session prefix differs from earlier ones.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string AControl = "gkihggb34fiu65heru";
            OsInsFormDatas AData;
            string InControl = "";

            // The editor title reuses the selector label, for example "Település".
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1:
                    InControl = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    AData = new InsData_CimTelepules();
                    break;
                case 2:
                    InControl = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    AData = new InsData_CimKozter();
                    break;
                case 3:
                    InControl = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    AData = new InsData_CimKozterJelleg();
                    break;
                case 4:
                    InControl = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    AData = new InsData_CimTelepules();
                    break;
                case 5:
                    InControl = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    AData = new InsData_CimKozter();
                    break;
                case 6:
                    InControl = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    AData = new InsData_CimKozterJelleg();
                    break;
                default:
                    AData = new InsData_SzulTelepules();
                    break;
            }
            Log.UniqCode++;
            EditPEW.page_url = InControl + "?LOAD=" + AControl + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            AData.ReturnURL = "";
            AData.POPUP = "1";
            // editvalue 0 comes from MindPopUp_New_Event and stands for a new record.
            AData.EditID = editvalue;

            AData.Init();
            Session[AControl] = AData;

            EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// Creating a record is handled as editing ID 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }
        #endregion

        #region CimTelPopupButtons
        /// <summary>
        /// Clears the institution settlement: ID "0", empty name and empty postal code.
        /// </summary>
        private void CimTelPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimTelPopupButtons.IDErtek.Text = "0";
            CimTelPopupButtons.NameErtek.Text = "";
            IIrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Points the shared selector at settlements, clears its external filter both on the
        /// control and in Session, and attaches the popup handlers for this request. SelMindPopUp 1
        /// sends the result to CimTelPopupButtons. It is stored immediately, so the next Page_Load
        /// reattaches the handlers.
        /// </summary>
        private void CimTelPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // The chained assignment sets the control's extFilter and its Session copy to the same
            // empty string.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Település";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region CimKozterPopupButtons
        /// <summary>
        /// Clears the institution public space: ID "0" and empty name.
        /// </summary>
        private void CimKozterPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimKozterPopupButtons.IDErtek.Text = "0";
            CimKozterPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Works like CimTelPBSearchButton_Click but lists public spaces. SelMindPopUp 2 sends the
        /// result to CimKozterPopupButtons.
        /// </summary>
        private void CimKozterPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CimKozter();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Közterület";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region CimKozterJellegPopupButtons
        /// <summary>
        /// Clears the institution public space type: ID "0" and empty name.
        /// </summary>
        private void CimKozterJellegPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimKozterJellegPopupButtons.IDErtek.Text = "0";
            CimKozterJellegPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Works like CimTelPBSearchButton_Click but lists public space types. SelMindPopUp 3 sends
        /// the result to CimKozterJellegPopupButtons.
        /// </summary>
        private void CimKozterJellegPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CimKozterJelleg();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Közterület jellege";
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

        #region TelepulesIDPopupButtons
        /// <summary>
        /// Clears the site settlement together with its postal code label.
        /// </summary>
        private void TelepulesIDPBDeleteButton_Click(object sender, EventArgs e)
        {
            TelepulesIDPopupButtons.IDErtek.Text = "0";
            TelepulesIDPopupButtons.NameErtek.Text = "";
            IrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Works like CimTelPBSearchButton_Click for the site form's settlement. SelMindPopUp 4
        /// sends the result to TelepulesIDPopupButtons and IrSzamTextBoxLabel.
        /// </summary>
        private void TelepulesIDPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Település";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region KozterIDPopupButtons
        /// <summary>
        /// Clears the site public space: ID "0" and empty name.
        /// </summary>
        private void KozterIDPBDeleteButton_Click(object sender, EventArgs e)
        {
            KozterIDPopupButtons.IDErtek.Text = "0";
            KozterIDPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Works like CimKozterPBSearchButton_Click for the site form. SelMindPopUp 5 sends the
        /// result to KozterIDPopupButtons.
        /// </summary>
        private void KozterIDPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CimKozter();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Közterület";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 5;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region KoztJellegeIDPopupButtons
        /// <summary>
        /// Clears the site public space type: ID "0" and empty name.
        /// </summary>
        private void KoztJellegeIDPBDeleteButton_Click(object sender, EventArgs e)
        {
            KoztJellegeIDPopupButtons.IDErtek.Text = "0";
            KoztJellegeIDPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Works like CimKozterJellegPBSearchButton_Click for the site form. SelMindPopUp 6 sends
        /// the result to KoztJellegeIDPopupButtons.
        /// </summary>
        private void KoztJellegeIDPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CimKozterJelleg();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Közterület jellege";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 6;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Intézmény létrehozása, ellenörzések, uj változók globálisra helyezése
        /// <summary>
        /// Checked means the institution address is given by parcel number, not by street address.
        /// </summary>
        private void IHSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (IHSZvHRSZCimMegadasa.Checked) { IHideCimKozteruletPanel(true); return; }
            IHideCimKozteruletPanel(false);
        }

        /// <summary>
        /// true hides the street panel and removes the Required flag from house number, public
        /// space and public space type; it shows and requires the parcel number instead. false
        /// reverses all of this. The checkbox is set as well, so a direct call leaves it
        /// consistent.
        /// </summary>
        private void IHideCimKozteruletPanel(bool _value)
        {
            IKozteruletPanel.Visible = IHazszamTextBoxLabel.Required = !_value;
            CimKozterPopupButtons.Required = CimKozterJellegPopupButtons.Required = !_value;
            IHelyrajziszamTextBoxLabel.Visible = IHelyrajziszamTextBoxLabel.Required = _value;
            IHSZvHRSZCimMegadasa.Checked = _value;
        }

        /// <summary>
        /// Copies the first row of Intezm.IntezDataTable into the institution controls. The
        /// HSzVHRSz cast requires a non-null bit value. The change handler is then called so field
        /// visibility and Required flags match the stored address mode.
        /// </summary>
        protected void load_Intez()
        {
            DataRow Row = Intezm.IntezDataTable.Rows[0];
            TBLblIntNev.Text = Row["IntezmenyNeve"].ToString(); TBLblTorzsszam.Text = Row["Torzsszam"].ToString(); TBLblStatFotev.Text = Row["StatFotev"].ToString();
            TBLblMegyekod.Text = Row["MegyeKod"].ToString(); TBLblSzekhelyTelepulesAzon.Text = Row[TBLblSzekhelyTelepulesAzon.Field].ToString(); TBLblSzekhelyTelephelyAzon.Text = Row[TBLblSzekhelyTelephelyAzon.Field].ToString();
            TBLblTelefon.Text = Row["Telefon"].ToString(); TBLblEmail.Text = Row["Email"].ToString(); TBLblHonlap.Text = Row["HonlapCim"].ToString();

            IHSZvHRSZCimMegadasa.Checked = (bool)Row["HSzVHRSz"];
            IHSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);

            IIrSzamTextBoxLabel.Text = Row["IrSzam"].ToString();
            CimTelPopupButtons.IDErtek.Text = Row["TelepulesID"].ToString();
            CimTelPopupButtons.NameErtek.Text = Row["TelepulesNev"].ToString();
            CimKozterPopupButtons.IDErtek.Text = Row["KozterID"].ToString();
            CimKozterPopupButtons.NameErtek.Text = Row["KozteruletNev"].ToString();
            CimKozterJellegPopupButtons.IDErtek.Text = Row["KoztJellegeID"].ToString();
            CimKozterJellegPopupButtons.NameErtek.Text = Row["KoztJellegeNev"].ToString();
            IHazszamTextBoxLabel.Text = Row["Hazszam"].ToString();
            IEpuletTextBoxLabel.Text = Row["Epulet"].ToString();
            ILepcsoHazTextBoxLabel.Text = Row["LepcsoHaz"].ToString();
            IEmeletTextBoxLabel.Text = Row["Emelet"].ToString();
            IAjtoTextBoxLabel.Text = Row["Ajto"].ToString();
            IHelyrajziszamTextBoxLabel.Text = Row["Helyrajziszam"].ToString();

        }

        /// <summary>
        /// Reverse of load_Intez: writes the controls back into the same row. Nothing reaches the
        /// database until Intezm.Save is called.
        /// </summary>
        protected void save_Intez()
        {
            DataRow Row = Intezm.IntezDataTable.Rows[0];

            Row["IntezmenyNeve"] = TBLblIntNev.Text; Row["Torzsszam"] = TBLblTorzsszam.Text;
            Row["StatFotev"] = TBLblStatFotev.Text; Row["MegyeKod"] = TBLblMegyekod.Text;
            Row[TBLblSzekhelyTelepulesAzon.Field] = TBLblSzekhelyTelepulesAzon.Text; Row[TBLblSzekhelyTelephelyAzon.Field] = TBLblSzekhelyTelephelyAzon.Text;
            Row["Telefon"] = TBLblTelefon.Text; Row["Email"] = TBLblEmail.Text; Row["HonlapCim"] = TBLblHonlap.Text;

            Row["HSzVHRSz"] = IHSZvHRSZCimMegadasa.Checked;
            Row["IrSzam"] = IIrSzamTextBoxLabel.Text; Row["TelepulesID"] = CimTelPopupButtons.IDErtek.Text; Row["TelepulesNev"] = CimTelPopupButtons.NameErtek.Text;
            Row["KozterID"] = CimKozterPopupButtons.IDErtek.Text; Row["KozteruletNev"] = CimKozterPopupButtons.NameErtek.Text;
            Row["KoztJellegeID"] = CimKozterJellegPopupButtons.IDErtek.Text; Row["KoztJellegeNev"] = CimKozterJellegPopupButtons.NameErtek.Text;
            Row["Hazszam"] = IHazszamTextBoxLabel.Text; Row["Epulet"] = IEpuletTextBoxLabel.Text;
            Row["LepcsoHaz"] = ILepcsoHazTextBoxLabel.Text; Row["Emelet"] = IEmeletTextBoxLabel.Text;
            Row["Ajto"] = IAjtoTextBoxLabel.Text; Row["Helyrajziszam"] = IHelyrajziszamTextBoxLabel.Text;
        }

        /// <summary>
        /// Every institution input is editable exactly when IntJav is true.
        /// </summary>
        protected void javit_Intez()
        {
            TBLblIntNev.Enabled = TBLblTorzsszam.Enabled = TBLblStatFotev.Enabled = TBLblMegyekod.Enabled =
                TBLblTelefon.Enabled = TBLblEmail.Enabled = CimTelPopupButtons.Enabled = IHSZvHRSZCimMegadasa.Enabled =
                CimKozterPopupButtons.Enabled = CimKozterJellegPopupButtons.Enabled = IHazszamTextBoxLabel.Enabled = IEpuletTextBoxLabel.Enabled =
                ILepcsoHazTextBoxLabel.Enabled = IEmeletTextBoxLabel.Enabled = IAjtoTextBoxLabel.Enabled = IHelyrajziszamTextBoxLabel.Enabled =
                TBLblHonlap.Enabled = TBLblSzekhelyTelepulesAzon.Enabled = TBLblSzekhelyTelephelyAzon.Enabled = IntJav;
        }

        /// <summary>
        /// In edit mode, the "IntezmenyAlapAdatok" group is validated first. If it fails, the form
        /// stays in edit mode and nothing is saved. If it passes, the form returns to view mode,
        /// the site and employee panels come back, and the row is written and saved. In view mode,
        /// the form enters edit mode and hides those panels while the institution is being edited.
        /// </summary>
        protected void ISzerkButton_Click(object sender, EventArgs e)  //Szerkeszt,Mentés gomb
        {
            if (IntJav)
            {
                HSNyIntErrorMsgController.Set_Show_Errors(IntezAdatokPanel, true);
                Page.Validate("IntezmenyAlapAdatok");
                if (!Page.IsValid) return;

                IntJav = !IntJav;
                javit_Intez();

                ISzerkButton.Text = "Szerkeszt";
                ICancelButton.Visible = false;


                TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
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
            // Stored at once so Page_PreInit restores the new mode on the next postback.
            Session[UniqCode + "IntJav"] = IntJav;
        }

        /// <summary>
        /// Discards edits by reloading the controls from the row. The row only changes in
        /// save_Intez, so it still holds the last saved values.
        /// </summary>
        protected void ICancelButton_Click(object sender, EventArgs e)   //Mégse gomb
        {
            IntJav = false;
            javit_Intez();
            load_Intez();

            TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            ISzerkButton.Text = "Szerkeszt";
            ICancelButton.Visible = false;
            Session[UniqCode + "IntJav"] = IntJav;
        }
        #endregion

        #region Telephelyek szűrés, létrehozás
        /// <summary>
        /// Clears the grid control's stored status and registers a startup script that posts back
        /// through AlapadatokUpdatePanel. Page_Load then builds the list query from the new
        /// checkbox value for a grid starting from a cleared status.
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            string myiframe = "TelephelySzGC" + Request.QueryString["Iframe"];
            Session[myiframe + "t_SzCoStatusz"] = null;
            System.Text.StringBuilder stb = new System.Text.StringBuilder();

            stb.Append("<script language='JavaScript' type='text/javascript'>\n");
            stb.Append("<!--\n");
            stb.Append(ClientScript.GetPostBackEventReference(AlapadatokUpdatePanel, "PBArg") + ";\n");
            stb.Append("// -->\n");
            stb.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", stb.ToString());
        }

        /// <summary>
        /// The site form's counterpart of IHideCimKozteruletPanel, with the same rules for
        /// visibility, Required flags and the checkbox.
        /// </summary>
        private void HideCimKozteruletPanel(bool _value)
        {
            KozteruletPanel.Visible = HazszamTextBoxLabel.Required = !_value;
            KozterIDPopupButtons.Required = KoztJellegeIDPopupButtons.Required = !_value;
            HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = _value;
            HSZvHRSZCimMegadasa.Checked = _value;
        }

        private void HSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (HSZvHRSZCimMegadasa.Checked) { HideCimKozteruletPanel(true); return; }
            HideCimKozteruletPanel(false);
        }

        /// <summary>
        /// The institution and employee panels are hidden while the site form is open. The call
        /// applies the current address mode to the form.
        /// </summary>
        private void TelephelySzGC_New_Item_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = false;
           
            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
        }

        private void TelephelySzGC_Edit_Mode_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = false;

            // Convert.ToInt32 turns a missing Session entry into 0.
            TelephelyMutato = Convert.ToInt32(Session["TelephelySzGC" + Iframe + "InsUpgIndex"]);

            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
        }

        /// <summary>
        /// A site is saved only if the "UgyfelCimAdatok" group is valid. The save itself is done by
        /// the grid control. Load_Telep then refreshes the dropdown, so a new or renamed site
        /// appears in it.
        /// </summary>
        private void onSave(object sender, EventArgs e)
        {
            //TelphelyGroupErrol saveOlas
            HSNyIntErrorMsgController.Set_Show_Errors(TelephelyReszletesAdatokPanel, true);
            Page.Validate("UgyfelCimAdatok");
            if (!Page.IsValid) return;

            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            TelephelySzGC.SaveButton_Click(null, null);
            
            Load_Telep();
        }

        /// <summary>
        /// Shows the hidden panels again and lets the grid control leave its edit form.
        /// </summary>
        private void onCancel(object sender, EventArgs e)
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            TelephelySzGC.CancelButton_Click(null, null);
        }
        #endregion

        #region Telephelyhez Dolgozók
        /// <summary>
        /// id is a dropdown value, where 0 stands for the institution's own row. Below 11 rows, the
        /// collapsible panel height is rows × 30 + 100; for example, 4 rows give 220. At 11 or more
        /// rows the previous height is kept. The con parameter hides the field of the same name.
        /// </summary>
        private void Load_Dolgozo(int id, SqlConnection con)
        {
            HSNYDMCmy = new ClsHSNYDolgozoMunkakor(id, con, MODUL);

            Fuggvenyek.ReloadGrid(IDolgozoGridView, HSNYDMCmy.DTdataTable);

            if (HSNYDMCmy.DTdataTable.Rows.Count < 11)
            {
                IDolgozoCollapsiblePanelExtender.ExpandedSize = (HSNYDMCmy.DTdataTable.Rows.Count * 30)+100;
            }

            IDolgozoAdatokPanel.Visible = true;
        }

        protected void ShowDolgButton_Click(object sender, EventArgs e)
        {
            Load_Dolgozo(Convert.ToInt32(TelephelyIdDDDB.SelectedValue), con);
        }

        /// <summary>
        /// Paging rebinds from HSNYDMCmy, which comes back from Session. A list must therefore have
        /// been loaded with ShowDolgButton before paging.
        /// </summary>
        private void IDolgozoGridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            IDolgozoGridView.PageIndex = e.NewPageIndex;

            IDolgozoGridView.DataSource = HSNYDMCmy.DTdataTable;
            IDolgozoGridView.DataBind();
        }
        #endregion
    }
}
