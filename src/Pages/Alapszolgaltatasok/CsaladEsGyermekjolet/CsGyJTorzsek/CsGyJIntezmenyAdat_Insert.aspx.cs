/*
 * Serves an ASP.NET page that shows and edits one Intezmeny record, its CsGyJGesztorTel rows, its
 * IntezmenyTelephely rows and a staff grid for a chosen telephely. IntezmenyClass loads the record
 * for the MODUL query value. load_Intez copies it into controls, and save_Intez with Intezm.Save
 * writes it back only when edit mode is left with valid input. Gesztor and telephely rows are
 * listed and edited by two grid controls that get newly built SqlDataSource objects on every
 * Page_Load. One shared selection popup fills seven settlement, street and street-type fields, and
 * SelMindPopUp records which field opened it. Page state lasts across postbacks in Session under
 * keys prefixed with UniqCode: Page_PreInit restores it and Page_Unload writes it back.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using synoro.Class;
using synoro.Pages.UserControls;

using System.Data.SqlClient;
using synoro.Pages.UserControls.SzuroControl;

using synoro.Pages.Common.kodtarak;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJIntezmenyAdat_Insert : System.Web.UI.Page
    {
        
        #region Valtozok
        /// <summary>
        /// Ide fogom belepakolni a masterpage-ben beallitott ures/login/layout-alap lapokat tartalmazo objektumot
        /// </summary>
        private IErrorMasterP MyMasterPage;

        /// <summary>
        /// Placeholders only: Page_Load replaces GesztorDS, GesztorReszlDS, TelephelyDS and
        /// TelephelyReszlDS with new instances on every request before handing them to the grid
        /// controls.
        /// </summary>
        private SqlDataSource GesztorDS = new SqlDataSource();
        private SqlDataSource GesztorReszlDS = new SqlDataSource();
        private SqlDataSource TelephelyDS = new SqlDataSource();
        private SqlDataSource TelephelyReszlDS = new SqlDataSource();
        private SqlDataSource IDolgozoDS = new SqlDataSource();
        private SqlDataSource IDolgozoReszlDS = new SqlDataSource();

        /// <summary>
        /// The Intezmeny record being shown; row 0 of its IntezDataTable is the single row that
        /// load_Intez, save_Intez and Page_Load read. It is kept in Session between postbacks and
        /// created anew when Page_Load finds it null.
        /// </summary>
        IntezmenyClass Intezm;

        /// <summary>
        /// Staff rows for the entry chosen in TelephelyIdDDDB; kept in Session so IDolgozoGridView
        /// paging can rebind without a new query.
        /// </summary>
        DolgozoMunkakorClass myCsGyJDolgozoMunkakor;

        /// <summary>
        /// -1 while no gesztor row is being edited, 0 for a new row, otherwise the key read from
        /// the grid control's InsUpgIndex Session entry.
        /// </summary>
        int GesztorMutato = -1;
        /// <summary>
        /// Which field opened the shared selection popup: 1 to 3 are the Intezmeny settlement,
        /// street and street-type buttons, 4 is the gesztor settlement, and 5 to 7 are the
        /// telephely settlement, street and street type; 0 means the popup is closed.
        /// </summary>
        private int SelMindPopUp;
        /// <summary>
        /// IntezmenyID of Intezm's first row, recomputed in each Page_Load and used as the filter
        /// of the gesztor and telephely list queries.
        /// </summary>
        private int IntezmenyMutato;
        private int TelephelyMutato;
        /// <summary>
        /// Session key prefix; Page_PreInit replaces this initial value with one built from the
        /// Iframe query value, so two frames showing this page keep separate state.
        /// </summary>
        private string UniqCode = "CsGyJTelep";

        /// <summary>
        /// Iframe without its first character, as a number; for example Iframe "I12" gives 12.
        /// Passed to both grid controls.
        /// </summary>
        private int MenuNumber;
        /// <summary>
        /// True while the Intezmeny fields are editable; drives javit_Intez and the caption of
        /// ISzerkButton.
        /// </summary>
        private bool IntJav;

        /// <summary>
        /// Opened per request in Page_Load from the Catalog cookie; the data sources copy only its
        /// connection string.
        /// </summary>
        SqlConnection con;

        #endregion Valtozok



        #region PreInit LoadPage
        //A Session-bol visszanyerjuk az oldal korabban eltarolt allapotat
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Runs before Page_Load, so the fields below are restored before Page_Load decides
            // whether Intezm must be rebuilt. If Iframe is absent the prefix is just "CsGyjInti".
            UniqCode = "CsGyjInti" + Iframe;
            if (!IsPostBack)
            {
                // A fresh GET drops any stored Intezm, so Page_Load reloads the record from the
                // database instead of showing an older copy.
                Session.Remove(UniqCode + "Intezm");
            }
            // Set on every request; the value is in minutes, so 300 keeps an idle session for five
            // hours.
            Session.Timeout = 300;  //A session élettartama percekben
            
            // The IntJav key stands for the whole set, because Page_Unload writes all of these
            // keys together; when it is present the int and bool unboxing below has values.
            // Without this check a postback that arrives with an empty Session would throw on the
            // casts.
            if (IsPostBack && Session[UniqCode + "IntJav"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];

                Intezm = (IntezmenyClass)Session[UniqCode + "Intezm"];

                IntJav = (bool)Session[UniqCode + "IntJav"];
                IntezmenyMutato = (int)Session[UniqCode + "IntezmenyMutato"];
                GesztorMutato = (int)Session[UniqCode + "GesztorMutato"];
                TelephelyMutato = (int)Session[UniqCode + "TelephelyMutato"];

                myCsGyJDolgozoMunkakor = (DolgozoMunkakorClass)Session[UniqCode + "myCsGyJDolgozoMunkakor"];
            }


        }
        //A lap "lezarasa" elott menti az allapotot a Session-be
        protected void Page_Unload(object sender, System.EventArgs e)
        {
            // Runs after rendering on every request, so whatever the handlers left in these fields
            // becomes the state the next postback's Page_PreInit restores.
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "Intezm"] = Intezm;

            Session[UniqCode + "IntJav"] = IntJav;
            Session[UniqCode + "IntezmenyMutato"] = IntezmenyMutato;
            Session[UniqCode + "GesztorMutato"] = GesztorMutato;
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
            Session[UniqCode + "myCsGyJDolgozoMunkakor"] = myCsGyJDolgozoMunkakor;
        }

        protected override void OnPreInit(EventArgs e)
        {
            // The master page can be changed only during PreInit. A popup request uses the empty
            // master, and Page_Load then leaves MenuNameHolder alone.
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }


            // The base call raises the PreInit event for any handlers attached to it.
            base.OnPreInit(e);
        }


        #endregion PreInit


        #region Load_
        /// <summary>
        /// Each of these three properties reads the query string on every access and is null when
        /// the parameter is missing.
        /// </summary>
        private string POPUP
        {
            get
            {
                return Request.QueryString["POPUP"];
            }
        }

        private string MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }

        private string Iframe
        {
            get
            {
                return Request.QueryString["Iframe"];
            }
        }
        
        private void Load_Telep()
        {
            // Takes the lowest IntezmenyID whose ModulAzon is 'Szolgalat' when MODUL is "3", and
            // 'Kozpont' for any other MODUL value, including a missing one.
            int Intezmid = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + (MODUL == "3" ? "Szolgalat" : "Kozpont") + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));

            //Szoves lista
            StringBuilder sb_source = new StringBuilder();
            // The first SELECT gives one row for the Intezmeny itself with TelephelyID '0'; the
            // second adds every active telephely of the same Intezmeny. Cim uses street, type and
            // house number when HSzVHRSz is 0, and 'Hsz: ' with the Helyrajziszam otherwise.
            sb_source.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
            sb_source.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
            sb_source.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, (SELECT '0') TelephelyID");
            sb_source.Append(" FROM Intezmeny AS I");
            sb_source.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
            sb_source.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
            sb_source.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
            sb_source.Append(string.Format(" WHERE I.IntezmenyID = {0}", Intezmid));

            // UNION also drops exact duplicate rows. With ORDER BY TelephelyID the Intezmeny row,
            // with ID 0, comes before any positive TelephelyID.
            sb_source.Append(" UNION ");

            sb_source.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
            sb_source.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
            sb_source.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
            sb_source.Append(" FROM IntezmenyTelephely AS IT");
            sb_source.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
            sb_source.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
            sb_source.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
            sb_source.Append(string.Format(" WHERE IT.Aktiv=1 AND IT.IntezmenyID = {0}", Intezmid));
            sb_source.Append(" ORDER BY TelephelyID");

            // The dropdown's values come from the TelephelyID column, so ShowDolgButton_Click
            // receives 0 for the Intezmeny row.
            TelephelyIdDDDB.FillFromDataBase(new SelectString(sb_source.ToString(), "TelephelyID"), false, false);
        }
        #endregion Load_



        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // A request without the Catalog cookie throws here, because the cookie indexer returns
            // null for a missing cookie.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Throws if Iframe is missing or if its characters after the first are not a number.
            MenuNumber = Convert.ToInt32(Iframe.Substring(1));


            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // Looked up under both master pages, but written below only when the request is not a
            // popup.
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

            IntezmPanel.CssClass = "CsGyJSzukGrid";
            GesztorSzGC.CssClass = "CsGyJSzukGrid";
            GesztorSzGC.SzukitoGombPanelCssClass = "CsGyJSzukButton";
            GesztorReszletesAdatokPanel.CssClass = "CsGyJSzukGrid";
           
            TelephelySzGC.CssClass = "CsGyJSzukGrid";
            TelephelySzGC.SzukitoGombPanelCssClass = "CsGyJSzukButton";
            TelephelyReszletesAdatokPanel.CssClass = "CsGyJSzukGrid";
            
            //Panelok szélesítése
            IDolgozoAdatokPanel.CssClass = IDolgozoAdatok.CssClass = "CsGyJSzukGrid";
            // Only MODUL "4" and "3" set a heading; any other value leaves MenuNameHolder
            // unchanged.
            if (POPUP != "1")
            {
                switch (MODUL)
                {
                    case "4":
                        MenuNameHolder.InnerText = "Család-és Gyermekjólét Központ/Intézmény adatok";
                        break;
                    case "3":
                        MenuNameHolder.InnerText = "Család-és Gyermekjólét Szolgálat/Intézmény adatok";
                        break;
                }
            }

            // On the first GET the activity filter starts checked, so the telephely list shows
            // active rows, and the dropdown is filled. After that only onSave refills it.
            if (!IsPostBack)
            {
                AktivSzurCheckBoxDB.Checked = true;
                Load_Telep();
            }
            // Null on a first GET, because Page_PreInit removed it, or when Session held no state.
            // The record is then loaded for MODUL and copied into the controls. On ordinary
            // postbacks the restored object is reused and the controls keep their posted values.
            if (Intezm == null)
            {
                Intezm = new IntezmenyClass(MODUL, con);
                Session[UniqCode + "Intezm"] = Intezm;
                load_Intez();
            }

            // Event handlers attached in code are not kept between requests, so every popup button
            // is wired again on each load, before postback events are raised.
            CimTelPopupButtons.BtnSearch_Click += new EventHandler(CimTelPBSearchButton_Click);
            CimTelPopupButtons.BtnDelete_Click += new EventHandler(CimTelPBDeleteButton_Click);

            CimKozterPopupButtons.BtnSearch_Click += new EventHandler(CimKozterPBSearchButton_Click);
            CimKozterPopupButtons.BtnDelete_Click += new EventHandler(CimKozterPBDeleteButton_Click);

            CimKozterJellegPopupButtons.BtnSearch_Click += new EventHandler(CimKozterJellegPBSearchButton_Click);
            CimKozterJellegPopupButtons.BtnDelete_Click += new EventHandler(CimKozterJellegPBDeleteButton_Click);

            GesztorTelepulesPopupButtons.BtnSearch_Click += new EventHandler(GesztorTelepulesPBSearchButton_Click);
            GesztorTelepulesPopupButtons.BtnDelete_Click += new EventHandler(GesztorTelepulesPBDeleteButton_Click);

            TelepulesIDPopupButtons.BtnSearch_Click += new EventHandler(TelepulesIDPBSearchButton_Click);
            TelepulesIDPopupButtons.BtnDelete_Click += new EventHandler(TelepulesIDPBDeleteButton_Click);

            KozterIDPopupButtons.BtnSearch_Click += new EventHandler(KozterIDPBSearchButton_Click);
            KozterIDPopupButtons.BtnDelete_Click += new EventHandler(KozterIDPBDeleteButton_Click);

            KoztJellegeIDPopupButtons.BtnSearch_Click += new EventHandler(KoztJellegeIDPBSearchButton_Click);
            KoztJellegeIDPopupButtons.BtnDelete_Click += new EventHandler(KoztJellegeIDPBDeleteButton_Click);


            //SelectMindenPanel

            if (SelMindPopUp > 0)
            {
                // SelMindPopUp above zero means the selection popup was open when the last request
                // ended. Its handlers are therefore attached again and it stays shown; otherwise a
                // choice made in it would reach no handler.
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);

                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

                SelMinPopUp.Show();
            }


            #region Intezmeny
            // Throws if the IntezmenyClass table has no row; every later query in this load
            // filters on this ID.
            IntezmenyMutato = Convert.ToInt32(Intezm.IntezDataTable.Rows[0]["IntezmenyID"]);


            IntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();

            // Re-applies the IntJav edit state to the Intezmeny controls on every load.
            javit_Intez();


            // The gesztor grid's list source and detail source run the same SELECT, limited to the
            // current IntezmenyID and ordered by TelepulesAzonosito.
            StringBuilder sb_source = new StringBuilder();
            sb_source.Append("SELECT T.GesztorID,T.IntezmenyID,T.TelepulesID,T.TelepulesAzonosito,CT.TelepulesNev,CT.IrSzam");
            sb_source.Append(" FROM CsGyJGesztorTel T");
            sb_source.Append(" LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID");
            sb_source.Append(string.Format(" WHERE IntezmenyID = {0}", IntezmenyMutato));
            sb_source.Append(" ORDER BY TelepulesAzonosito");
            GesztorDS = new SqlDataSource();
            GesztorDS.SelectCommand = sb_source.ToString();
            GesztorDS.ConnectionString = con.ConnectionString;


            StringBuilder sb_source_reszl = new StringBuilder();
            sb_source_reszl.Append("SELECT T.GesztorID,T.IntezmenyID,T.TelepulesID,T.TelepulesAzonosito,CT.TelepulesNev,CT.IrSzam");
            sb_source_reszl.Append(" FROM CsGyJGesztorTel T");
            sb_source_reszl.Append(" LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID");
            sb_source_reszl.Append(string.Format(" WHERE IntezmenyID = {0}", IntezmenyMutato));
            sb_source_reszl.Append(" ORDER BY TelepulesAzonosito");

            // Not SQL: a table name followed by its key and column names, handed to the grid
            // control through UpdateCommand.
            StringBuilder sb_target = new StringBuilder();
            sb_target.Append("CsGyJGesztorTel,GesztorID,IntezmenyID,TelepulesID,TelepulesAzonosito");

            GesztorReszlDS = new SqlDataSource();
            GesztorReszlDS.SelectCommand = sb_source_reszl.ToString();
            GesztorReszlDS.UpdateCommand = sb_target.ToString();
            GesztorReszlDS.ConnectionString = con.ConnectionString;

            // GesztorID is given as the key column and TelepulesAzonosito as the text column,
            // together with both data sources and the list and detail panels.
            GesztorSzGC.InitSzukitoControl(GesztorCsukiPanel, GesztorReszletesAdatokPanel, "GesztorID", "TelepulesAzonosito", GesztorDS, GesztorReszlDS, MenuNumber, IsPostBack);

            // The button panel only forwards to page handlers, which validate and restore panel
            // visibility before calling the grid control's own Save, Cancel or Delete.
            GesztorSzBPC.BtnSave_Click += new EventHandler(GesztorSaveButton_Click);
            GesztorSzBPC.BtnCancel_Click += new EventHandler(GesztorCancelButton_Click);
            GesztorSzBPC.BtnDelete_Click += new EventHandler(GesztorDeletButton_Click);
            GesztorSzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(GesztorSzGC_Edit_Mode_Event);
            GesztorSzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(GesztorSzGC_New_Item_Event);




            // Cim depends on HSZvHRSZ. A value of 0 gives postcode, settlement, a comma and then
            // each part that is present, because ISNULL drops a NULL part together with its
            // leading space and suffix. With IrSzam '1111', TelepulesNev 'A', KozteruletNev 'B',
            // Megnevezes 'utca', Hazszam '5' and the rest NULL, the result is '1111 A, B utca 5.'.
            // A value of 1 gives postcode, settlement and Helyrajziszam, and any other value gives
            // postcode and settlement only. A NULL postcode or settlement name makes the whole Cim
            // NULL.
            StringBuilder sb_source2 = new StringBuilder();
            sb_source2.Append("SELECT TelephelyID,IntezmenyID,Szekhely,");
            sb_source2.Append("HSzVHRSz,T.TelephelyAzonosito,TelephelyNev,T.Aktiv,");
            sb_source2.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,");
            sb_source2.Append(@" CASE T.HSZvHRSZ 
                              WHEN 0 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+','+ISNULL(' '+cu.KozteruletNev,'')+ISNULL(' '+ckj.Megnevezes,'')+ISNULL(' '+T.Hazszam+'.','')+
                                            ISNULL(' '+ TRIM(T.Epulet)+' ép.','')+ISNULL(' '+TRIM(T.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(T.Emelet)+' em.','')+ ISNULL(' '+TRIM(T.Ajto)+' ajtó','')
                              WHEN 1 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+', Helyrajzi szám: '+T.Helyrajziszam
                              ELSE TRIM(ct.IrSzam)+' '+ct.TelepulesNev
                            END AS Cim");
            sb_source2.Append(" FROM IntezmenyTelephely T");

            sb_source2.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            sb_source2.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
                        
            sb_source2.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            sb_source2.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");

            // The checkbox selects exactly one activity value: checked lists rows with Aktiv 1,
            // unchecked lists only rows with Aktiv 0, never both. This runs in Page_Load, before
            // CheckedChanged fires, so a change takes effect on the extra postback that
            // SzuroValtozas requests.
            sb_source2.Append(string.Format(" WHERE IntezmenyID = {0} AND T.Aktiv = {1}", IntezmenyMutato, (AktivSzurCheckBoxDB.Checked ? 1 : 0)));
            sb_source2.Append(" ORDER BY TelephelyNev,TelephelyAzonosito");
            TelephelyDS = new SqlDataSource();
            TelephelyDS.SelectCommand = sb_source2.ToString();
            TelephelyDS.ConnectionString = con.ConnectionString;

            StringBuilder sb_source_reszl2 = new StringBuilder();
            sb_source_reszl2.Append("SELECT TelephelyID,IntezmenyID,T.TelepulesID,T.KozterID,KoztJellegeID,Hazszam,Szekhely,");
            sb_source_reszl2.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,ct.IrSzam,ct.TelepulesNev,T.TelephelyAzonosito,TelephelyNev,");
            sb_source_reszl2.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,T.Aktiv");
            sb_source_reszl2.Append(" FROM IntezmenyTelephely T");
            sb_source_reszl2.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            sb_source_reszl2.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            
            sb_source_reszl2.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            sb_source_reszl2.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            // Unlike the list query, the detail query is not limited to the current Intezmeny; it
            // takes every row with IntezmenyID above zero.
            sb_source_reszl2.Append(" WHERE IntezmenyID > 0 ORDER BY TelephelyNev");

            // The column list matches the IntezmenyTelephely columns that the detail SELECT
            // returns, key first.
            StringBuilder sb_target2 = new StringBuilder();
            sb_target2.Append("IntezmenyTelephely,TelephelyID,IntezmenyID,TelepulesID,KozterID,KoztJellegeID,Hazszam,Szekhely,");
            sb_target2.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,TelephelyAzonosito,TelephelyNev,Aktiv");

            TelephelyReszlDS = new SqlDataSource();
            TelephelyReszlDS.SelectCommand = sb_source_reszl2.ToString();
            TelephelyReszlDS.UpdateCommand = sb_target2.ToString();
            TelephelyReszlDS.ConnectionString = con.ConnectionString;

            // Same call as for the gesztor grid, except that this one also receives SzurokPanel.
            TelephelySzGC.InitSzukitoControl(TelephelyCsukiPanel, TelephelyReszletesAdatokPanel, "TelephelyID", "TelephelyNev", TelephelyDS, TelephelyReszlDS, MenuNumber, IsPostBack, SzurokPanel);

            // Save and cancel go through onSave and onCancel, which validate and restore the other
            // panels first.
            TelephelySzBC.BtnSave_Click += new EventHandler(onSave);
            TelephelySzBC.BtnCancel_Click += new EventHandler(onCancel);
            TelephelySzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_Edit_Mode_Event);
            TelephelySzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_New_Item_Event);


            // Attached on every load like the other handlers. The two HSZvHRSZ checkboxes switch
            // the telephely form and the Intezmeny form between street entry and Helyrajziszam
            // entry.
            AktivSzurCheckBoxDB.CheckedChanged += SzuroValtozas;
            HSZvHRSZCimMegadasa.SelectedIndexChanged += HSZvHRSZCimMegadasa_SelectedIndexChanged;
            IHSZvHRSZCimMegadasa.SelectedIndexChanged += IHSZvHRSZCimMegadasa_SelectedIndexChanged;

            ISzerkButton.Click += new EventHandler(ISzerkButton_Click);
            ICancelButton.Click += new EventHandler(ICancelButton_Click);

            ShowDolgButton.Click += new EventHandler(ShowDolgButton_Click); 
            IDolgozoGridView.PageIndexChanging += new GridViewPageEventHandler(IDolgozoGridView_PageIndexChanging);

            #endregion Intezmeny




            // Here GesztorPanel is made visible only on the first GET; later handlers call
            // VanEGesztor again after they hide it.
            if (!IsPostBack)
            {
                VanEGesztor();
            }
           
        }
        #endregion Page_Load

        #region Popup

        /// <summary>
        /// Closes the popup and keeps whatever value the field already held.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Cancelling clears the field that opened the popup: its ID becomes "0" and its name
        /// empty. The settlement fields (codes 1, 4 and 5) also clear their postcode label.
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
                    GesztorTelepulesPopupButtons.IDErtek.Text = "0";
                    GesztorTelepulesPopupButtons.NameErtek.Text = "";
                    TBLblGesztorIrSzam.Text = "";
                    break;
                case 5:
                    TelepulesIDPopupButtons.IDErtek.Text = "0";
                    TelepulesIDPopupButtons.NameErtek.Text = "";
                    IrSzamTextBoxLabel.Text = "";
                    break;
                case 6:
                    KozterIDPopupButtons.IDErtek.Text = "0";
                    KozterIDPopupButtons.NameErtek.Text = "";
                    break;
                case 7:
                    KoztJellegeIDPopupButtons.IDErtek.Text = "0";
                    KoztJellegeIDPopupButtons.NameErtek.Text = "";
                    break;
            }

            // Resetting SelMindPopUp to 0 and storing it at once means the next Page_Load does not
            // reopen the popup.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Receives the chosen row's ID and fills the field that opened the popup, reading its
        /// display text from the matching table. For settlements (codes 1, 4 and 5) a second query
        /// also fetches IrSzam for the postcode label.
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
                    GesztorTelepulesPopupButtons.IDErtek.Text = selvalue.ToString();
                    GesztorTelepulesPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    TBLblGesztorIrSzam.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    break;
                case 5:
                    TelepulesIDPopupButtons.IDErtek.Text = selvalue.ToString();
                    TelepulesIDPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    IrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    break;
                case 6:
                    KozterIDPopupButtons.IDErtek.Text = selvalue.ToString();
                    KozterIDPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);
                    break;
                case 7:
                    KoztJellegeIDPopupButtons.IDErtek.Text = selvalue.ToString();
                    KoztJellegeIDPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    break;
            }

            // Unlike the two popup buttons, this path does not call Stop_Control. It only clears
            // the code, so the next load neither reattaches nor reshows the popup.
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;



        }

        /// <summary>
        /// Opens the insert/edit page of the table behind the current field inside the EditPEW
        /// popup. The prepared input object is put in Session under _UniqCode, and the same key is
        /// passed as the LOAD query value. MindPopUp_New_Event passes 0 as EditID.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas myAdatok;
            string _UniqCode = "gkihggb34fiu65heru";
            
            
            
            string page_url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1:
                    page_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    myAdatok = new InsData_CimTelepules();
                    break;
                case 2:
                    page_url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    myAdatok = new InsData_CimKozter();
                    break;
                case 3:
                    page_url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    myAdatok = new InsData_CimKozterJelleg();
                    break;
                case 4:
                    page_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    myAdatok = new InsData_CimTelepules();
                    break;
                case 5:
                    page_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    myAdatok = new InsData_CimTelepules();
                    break;
                case 6:
                    page_url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    myAdatok = new InsData_CimKozter();
                    break;
                case 7:
                    page_url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    myAdatok = new InsData_CimKozterJelleg();
                    break;
                // With SelMindPopUp 0 or an unknown code, page_url stays empty, so the popup URL
                // consists only of the query string.
                default:
                    myAdatok = new InsData_SzulTelepules();
                    break;
            }

            // Incrementing the shared static counter gives each opened popup a distinct Iframe
            // value, for example EdNew42 and then EdNew43.
            Log.UniqCode++;
            EditPEW.page_url = page_url + "?LOAD=" + _UniqCode + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            myAdatok.ReturnURL = "";
            myAdatok.POPUP = "1";
            myAdatok.EditID = editvalue;
            myAdatok.Init();

            Session[_UniqCode] = myAdatok;

            EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// Creating a record reuses the edit path with ID 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }


        /// <summary>
        /// Clears the Intezmeny settlement: ID "0", empty name and empty postcode. The other Delete
        /// handlers below do the same for their own field.
        /// </summary>
        private void CimTelPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimTelPopupButtons.IDErtek.Text = "0";
            CimTelPopupButtons.NameErtek.Text = "";
            IIrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Prepares the shared selection control for settlements and opens it as code 1. extFilter
        /// is cleared both on the control and in its Session entry, so a filter from an earlier use
        /// does not carry over. The handlers are attached here as well, because Page_Load attaches
        /// them only when the popup was already open at load time. The other Search handlers differ
        /// only in the data object, the label and the code.
        /// </summary>
        private void CimTelPBSearchButton_Click(object sender, EventArgs e)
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

            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;


            SelMinPopUp.Show();
        }

        private void CimKozterPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimKozterPopupButtons.IDErtek.Text = "0";
            CimKozterPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same steps for the Intezmeny street field, code 2.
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

        private void CimKozterJellegPBDeleteButton_Click(object sender, EventArgs e)
        {
            CimKozterJellegPopupButtons.IDErtek.Text = "0";
            CimKozterJellegPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same steps for the Intezmeny street-type field, code 3.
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

        /// <summary>
        /// Also clears the gesztor postcode label, which a settlement pick fills.
        /// </summary>
        private void GesztorTelepulesPBDeleteButton_Click(object sender, EventArgs e)
        {
            GesztorTelepulesPopupButtons.IDErtek.Text = "0";
            GesztorTelepulesPopupButtons.NameErtek.Text = "";
            TBLblGesztorIrSzam.Text = "";
        }

        /// <summary>
        /// Same steps for the gesztor settlement, code 4; a pick also fills TBLblGesztorIrSzam.
        /// </summary>
        private void GesztorTelepulesPBSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Gesztortelepülés";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);

            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;


            SelMinPopUp.Show();
        }

        /// <summary>
        /// Also clears the telephely postcode label.
        /// </summary>
        private void TelepulesIDPBDeleteButton_Click(object sender, EventArgs e)
        {
            TelepulesIDPopupButtons.IDErtek.Text = "0";
            TelepulesIDPopupButtons.NameErtek.Text = "";
            IrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Same steps for the telephely settlement, code 5; a pick also fills IrSzamTextBoxLabel.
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

            SelMindPopUp = 5;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;


            SelMinPopUp.Show();
        }

        private void KozterIDPBDeleteButton_Click(object sender, EventArgs e)
        {
            KozterIDPopupButtons.IDErtek.Text = "0";
            KozterIDPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same steps for the telephely street, code 6.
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

            SelMindPopUp = 6;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;


            SelMinPopUp.Show();
        }

        private void KoztJellegeIDPBDeleteButton_Click(object sender, EventArgs e)
        {
            KoztJellegeIDPopupButtons.IDErtek.Text = "0";
            KoztJellegeIDPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same steps for the telephely street type, code 7.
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

            SelMindPopUp = 7;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;


            SelMinPopUp.Show();
        }
        #endregion


        #region Gesztor
        /// <summary>
        /// Only sets GesztorPanel visible; called wherever the other panels are shown again after
        /// an edit.
        /// </summary>
        private void VanEGesztor()
        {
            GesztorPanel.Visible = true;
        }

        /// <summary>
        /// Runs validation group GesztorAdatok on the detail panel first. On failure the edit stays
        /// open with the other panels hidden. Otherwise the panels come back, GesztorMutato returns
        /// to -1 and the grid control saves the row.
        /// </summary>
        private void GesztorSaveButton_Click(object sender, EventArgs e)
        {
            CsGyJIntErrorMsgController.Set_Show_Errors(GesztorReszletesAdatokPanel, true);
            Page.Validate("GesztorAdatok");

            if (!Page.IsValid)
            {
                return;
            }

            IntezmPanel.Visible = TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;

            GesztorMutato = -1;

            GesztorSzGC.SaveButton_Click(null, null);
        }

        /// <summary>
        /// Leaves the edit without validation, restores the panels and then runs the grid control's
        /// Cancel.
        /// </summary>
        private void GesztorCancelButton_Click(object sender, EventArgs e)
        {
            GesztorMutato = -1;
            IntezmPanel.Visible = TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;

            GesztorSzGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// Deletes through the grid control without validation, after restoring the panels and
        /// resetting GesztorMutato.
        /// </summary>
        private void GesztorDeletButton_Click(object sender, EventArgs e)
        {
            GesztorMutato = -1;
            IntezmPanel.Visible = TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;

            GesztorSzGC.DeleteButton_Click(null, null);
        }

        /// <summary>
        /// New gesztor row: GesztorMutato becomes 0, every other panel is hidden so only this edit
        /// is open, the detail controls are reset and the IntezmenyID is filled in.
        /// </summary>
        private void GesztorSzGC_New_Item_Event()
        {
            GesztorMutato = 0;
            TelephelyPanel.Visible = IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = false;
            GesztorSzGC.reset_controls(GesztorReszletesAdatokPanel);
            TBLblTelepAzon.Text = "";
            GIntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();
        }

        /// <summary>
        /// Reads the row key that the grid control stored under GesztorSzGC plus Iframe plus
        /// InsUpgIndex; Convert.ToInt32 turns a missing entry into 0.
        /// </summary>
        private void GesztorSzGC_Edit_Mode_Event()
        {
            TelephelyPanel.Visible = IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = false;

            GIntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();

            GesztorMutato = Convert.ToInt32(Session["GesztorSzGC" + Iframe + "InsUpgIndex"]);
            Session[UniqCode + "GesztorMutato"] = GesztorMutato;

            // The postcode shown next to the gesztor settlement is looked up by the settlement ID
            // already in GesztorTelepulesPopupButtons, which is set as the ID filter of the
            // SelectString.
            SelectString Sor = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            Sor.AddIDFilter = GesztorTelepulesPopupButtons.IDErtek.Text;

            TBLblGesztorIrSzam.Text = DataBaseFuncClass.RetriveOneCell(Sor, "IrSzam", con);
        }
        #endregion


        #region Vezeto
        /// <summary>
        /// Checked means the Intezmeny location is given by Helyrajziszam instead of street and
        /// house number.
        /// </summary>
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
        /// true hides the street panel, drops the required flags of house number, street and street
        /// type, and then shows and requires Helyrajziszam; false does the reverse. It also sets
        /// the checkbox itself, so load_Intez can apply a stored value through it.
        /// </summary>
        private void IHideCimKozteruletPanel(bool _value)
        {
            IKozteruletPanel.Visible = IHazszamTextBoxLabel.Required = !_value;
            CimKozterPopupButtons.Required = CimKozterJellegPopupButtons.Required = !_value;
            IHelyrajziszamTextBoxLabel.Visible = IHelyrajziszamTextBoxLabel.Required = _value;
            IHSZvHRSZCimMegadasa.Checked = _value;
        }

        /// <summary>
        /// Copies row 0 of Intezm into the controls. The HSzVHRSz cast throws if that column holds
        /// DBNull; the handler call right after it applies the matching visibility and required
        /// flags.
        /// </summary>
        protected void load_Intez()
        {
            DataRow r = Intezm.IntezDataTable.Rows[0];

            TBLblIntNev.Text = r["IntezmenyNeve"].ToString();
            TBLblTorzsszam.Text = r["Torzsszam"].ToString();
            TBLblStatFotev.Text = r["StatFotev"].ToString();
            TBLblMegyekod.Text = r["MegyeKod"].ToString();
            // These two columns are addressed by the control's Field name rather than a fixed
            // string, and save_Intez writes them back the same way.
            TBLblSzekhelyTelepulesAzon.Text = r[TBLblSzekhelyTelepulesAzon.Field].ToString();
            TBLblSzekhelyTelephelyAzon.Text = r[TBLblSzekhelyTelephelyAzon.Field].ToString();
            TBLblTelefon.Text = r["Telefon"].ToString();
            TBLblEmail.Text = r["Email"].ToString();
            TBLblHonlap.Text = r["HonlapCim"].ToString();


            IHSZvHRSZCimMegadasa.Checked = (bool)r["HSzVHRSz"];
            IHSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
            IIrSzamTextBoxLabel.Text = r["IrSzam"].ToString();
            CimTelPopupButtons.IDErtek.Text = r["TelepulesID"].ToString();
            CimTelPopupButtons.NameErtek.Text = r["TelepulesNev"].ToString();

            CimKozterPopupButtons.IDErtek.Text = r["KozterID"].ToString();
            CimKozterPopupButtons.NameErtek.Text = r["KozteruletNev"].ToString();

            CimKozterJellegPopupButtons.IDErtek.Text = r["KoztJellegeID"].ToString();
            CimKozterJellegPopupButtons.NameErtek.Text = r["KoztJellegeNev"].ToString();


            IHazszamTextBoxLabel.Text = r["Hazszam"].ToString();
            IEpuletTextBoxLabel.Text = r["Epulet"].ToString();
            ILepcsoHazTextBoxLabel.Text = r["LepcsoHaz"].ToString();
            IEmeletTextBoxLabel.Text = r["Emelet"].ToString();
            IAjtoTextBoxLabel.Text = r["Ajto"].ToString();
            IHelyrajziszamTextBoxLabel.Text = r["Helyrajziszam"].ToString();
        }

        /// <summary>
        /// Reverse of load_Intez: writes the control texts into row 0, including the popup IDs as
        /// text. Nothing reaches the database until Intezm.Save runs in ISzerkButton_Click.
        /// </summary>
        protected void save_Intez()
        {
            DataRow r = Intezm.IntezDataTable.Rows[0];

            r["IntezmenyNeve"] = TBLblIntNev.Text;
            r["Torzsszam"] = TBLblTorzsszam.Text;
            r["StatFotev"] = TBLblStatFotev.Text;
            r["MegyeKod"] = TBLblMegyekod.Text;
            r[TBLblSzekhelyTelepulesAzon.Field] = TBLblSzekhelyTelepulesAzon.Text;
            r[TBLblSzekhelyTelephelyAzon.Field] = TBLblSzekhelyTelephelyAzon.Text;
            r["Telefon"] = TBLblTelefon.Text;
            r["Email"] = TBLblEmail.Text;
            r["HonlapCim"] = TBLblHonlap.Text;

            r["HSzVHRSz"] = IHSZvHRSZCimMegadasa.Checked;
            r["IrSzam"] = IIrSzamTextBoxLabel.Text;
            r["TelepulesID"] = CimTelPopupButtons.IDErtek.Text;
            r["TelepulesNev"] = CimTelPopupButtons.NameErtek.Text;

            r["KozterID"] = CimKozterPopupButtons.IDErtek.Text;
            r["KozteruletNev"] = CimKozterPopupButtons.NameErtek.Text;

            r["KoztJellegeID"] = CimKozterJellegPopupButtons.IDErtek.Text;
            r["KoztJellegeNev"] = CimKozterJellegPopupButtons.NameErtek.Text;

            r["Hazszam"] = IHazszamTextBoxLabel.Text;
            r["Epulet"] = IEpuletTextBoxLabel.Text;
            r["LepcsoHaz"] = ILepcsoHazTextBoxLabel.Text;
            r["Emelet"] = IEmeletTextBoxLabel.Text;
            r["Ajto"] = IAjtoTextBoxLabel.Text;
            r["Helyrajziszam"] = IHelyrajziszamTextBoxLabel.Text;

        }

        /// <summary>
        /// One chained assignment, so every listed control gets the same Enabled value. A new
        /// Intezmeny control has to be added here to follow the edit toggle.
        /// </summary>
        protected void javit_Intez()
        {
            TBLblIntNev.Enabled = TBLblTorzsszam.Enabled = TBLblStatFotev.Enabled = TBLblMegyekod.Enabled = TBLblTelefon.Enabled = TBLblEmail.Enabled =
            CimTelPopupButtons.Enabled = IHSZvHRSZCimMegadasa.Enabled = CimKozterPopupButtons.Enabled = CimKozterJellegPopupButtons.Enabled = IHazszamTextBoxLabel.Enabled = IEpuletTextBoxLabel.Enabled =
            ILepcsoHazTextBoxLabel.Enabled = IEmeletTextBoxLabel.Enabled = IAjtoTextBoxLabel.Enabled = IHelyrajziszamTextBoxLabel.Enabled = TBLblSzekhelyTelepulesAzon.Enabled = TBLblSzekhelyTelephelyAzon.Enabled = TBLblHonlap.Enabled = IntJav;
        }

        /// <summary>
        /// Toggles between view and edit. Leaving edit mode first validates group
        /// IntezmenyAlapAdatok, and on failure returns with IntJav still true. On success the
        /// controls are locked, the other panels return, the values go into row 0 and Intezm.Save
        /// writes them through con.
        /// </summary>
        protected void ISzerkButton_Click(object sender, EventArgs e)
        {
            if (IntJav)
            {
                CsGyJIntErrorMsgController.Set_Show_Errors(IntezAdatokPanel, true);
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

                VanEGesztor();

                save_Intez();
                Intezm.Save(con);
            }
            else
            {
                // Entering edit mode hides the telephely, gesztor and staff panels, so only one
                // form is open at a time.
                IntJav = !IntJav;
                javit_Intez();

                ISzerkButton.Text = "Mentés";
                ICancelButton.Visible = true;

                TelephelyPanel.Visible = GesztorPanel.Visible = IDolgozoAdatokPanel.Visible = false;
            }

            // Stored at once as well as in Page_Unload.
            Session[UniqCode + "IntJav"] = IntJav;
        }

        /// <summary>
        /// Discards edits by reloading the controls from row 0, which save_Intez has not changed
        /// since the last successful save.
        /// </summary>
        protected void ICancelButton_Click(object sender, EventArgs e)
        {

            IntJav = false;
            javit_Intez();

            load_Intez();

            TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;

            VanEGesztor();

            ISzerkButton.Text = "Szerkeszt";
            ICancelButton.Visible = false;


            Session[UniqCode + "IntJav"] = IntJav;

        }

        #endregion Vezeto



        #region Telephely
        /// <summary>
        /// The local UniqCode hides the field and builds the TelephelySzGC prefix, the same one
        /// used for InsUpgIndex in TelephelySzGC_Edit_Mode_Event. This handler fires after
        /// Page_Load has already built TelephelyDS with the old checkbox value. It therefore clears
        /// t_SzCoStatusz and requests one more postback, in which Page_Load rebuilds the query.
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            string UniqCode = "TelephelySzGC" + Request.QueryString["Iframe"];

            Session[UniqCode + "t_SzCoStatusz"] = null;

            StringBuilder script = new StringBuilder();
            script.Append("<script language='JavaScript' type='text/javascript'>\n");
            script.Append("<!--\n");
            // GetPostBackEventReference returns the client call that posts back as
            // AlapadatokUpdatePanel with the argument PBArg.
            script.Append(this.ClientScript.GetPostBackEventReference(AlapadatokUpdatePanel, "PBArg") + ";\n");
            script.Append("// -->\n");
            script.Append("</script>\n");
            // A startup script runs once the page has loaded in the browser, which starts the
            // extra postback.
            this.RegisterStartupScript("AutoPostBackScript", script.ToString());
        }

        /// <summary>
        /// Same switch as IHideCimKozteruletPanel, applied to the telephely detail form.
        /// </summary>
        private void HideCimKozteruletPanel(bool _value)
        {
            KozteruletPanel.Visible = HazszamTextBoxLabel.Required = !_value;
            KozterIDPopupButtons.Required = KoztJellegeIDPopupButtons.Required = !_value;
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
        /// Hides the other panels while a telephely is created and applies the current HSZvHRSZ
        /// state to the form.
        /// </summary>
        private void TelephelySzGC_New_Item_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = GesztorPanel.Visible = false;
            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
        } 

        /// <summary>
        /// Reads the selected key from TelephelySzGC plus Iframe plus InsUpgIndex; a missing entry
        /// gives 0.
        /// </summary>
        private void TelephelySzGC_Edit_Mode_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = GesztorPanel.Visible = false;

            TelephelyMutato = Convert.ToInt32(Session["TelephelySzGC" + Iframe + "InsUpgIndex"]);
            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
        }

        /// <summary>
        /// Uses validation group UgyfelCimAdatok; on failure the edit stays open. After a save,
        /// Load_Telep rebuilds the dropdown so that a new or renamed telephely appears in it.
        /// </summary>
        private void onSave(object sender, EventArgs e)
        {
            CsGyJIntErrorMsgController.Set_Show_Errors(TelephelyReszletesAdatokPanel, true);
            Page.Validate("UgyfelCimAdatok");

            if (!Page.IsValid)
            {
                return;
            }
            
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;

            VanEGesztor();

            TelephelySzGC.SaveButton_Click(null, null);

            Load_Telep();
        }

        /// <summary>
        /// Restores the other panels and lets the grid control cancel; the dropdown needs no reload
        /// here.
        /// </summary>
        private void onCancel(object sender, EventArgs e)
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;

            VanEGesztor();

            TelephelySzGC.CancelButton_Click(null, null);
        }

 #endregion Telephely 

        #region IDolgozo

        /// <summary>
        /// Loads the staff rows for the value taken from TelephelyIdDDDB, where 0 is the Intezmeny
        /// row, and binds them. With fewer than 11 rows the collapsible panel is sized to 100 plus
        /// 30 per row; for example 4 rows give 220. With 11 or more rows the earlier size stays.
        /// </summary>
        private void Load_Dolgozo(int id, SqlConnection con)
        {
            myCsGyJDolgozoMunkakor = new DolgozoMunkakorClass(id, con, MODUL);
            Fuggvenyek.ReloadGrid(IDolgozoGridView, myCsGyJDolgozoMunkakor.DataTable);

            if (myCsGyJDolgozoMunkakor.DataTable.Rows.Count < 11)
            {
                IDolgozoCollapsiblePanelExtender.ExpandedSize = 100 + myCsGyJDolgozoMunkakor.DataTable.Rows.Count*30;
            }


            IDolgozoAdatokPanel.Visible = true;

        }
        /// <summary>
        /// SelectedValue comes from the TelephelyID column of Load_Telep; Convert.ToInt32 throws if
        /// it is empty or not a number.
        /// </summary>
        protected void ShowDolgButton_Click(object sender, EventArgs e)
        {
            Load_Dolgozo(Convert.ToInt32(TelephelyIdDDDB.SelectedValue), con);
        }
        private void IDolgozoGridView_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            // Rebinds the stored table at the new page without a new query; myCsGyJDolgozoMunkakor
            // is the object Page_PreInit restored from Session.
            IDolgozoGridView.PageIndex = e.NewPageIndex;
            IDolgozoGridView.DataSource = myCsGyJDolgozoMunkakor.DataTable;
            IDolgozoGridView.DataBind();
        }
        #endregion IDolgozo
    }
}
