/*
 * Code-behind for a page that edits one institution record, its gesztor settlement rows and its
 * site rows, and lists staff job rows for a chosen site. Page_PreInit restores page state from
 * Session on postback and clears it on a first request; Page_Unload writes it back. All keys are
 * prefixed with UniqCode, which is built from the Iframe query value. Page_Load builds the SQL for
 * two SzukitoGridControl sections and wires every event handler on each request. Editing one
 * section hides the others, and that section's save and cancel handlers show them again.
 */
using System;
using System.Web.UI;
using synoro.Class;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;

using AjaxControlToolkit;

using System.Text;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJIntezmenyAdat : Page
    {
        /// <summary>
        /// Query-string key whose value selects the module: "3" or "4" here.
        /// </summary>
        readonly string PARAM_MODUL = "MODUL";
        private IErrorMasterP MyMasterPage;

        /// <summary>
        /// Rebuilt on every Page_Load from the current IntezmenyMutato, so they are never kept in
        /// Session.
        /// </summary>
        private SqlDataSource GesztorDS;
        private SqlDataSource GesztorReszlDS;
        private SqlDataSource TelephelyDS;
        private SqlDataSource TelephelyReszlDS;
        private SqlDataSource IDolgozoDS;
        private SqlDataSource IDolgozoReszlDS;

        /// <summary>
        /// Only row 0 of its IntezDataTable is read or written. The object is kept in Session
        /// between postbacks, so edits to that row survive until Intezm.Save is called.
        /// </summary>
        private IntezmenyClass Intezm;
        /// <summary>
        /// Re-read from row 0 of Intezm on every Page_Load, so it always matches the loaded
        /// institution.
        /// </summary>
        private int IntezmenyMutato;
        /// <summary>
        /// -1 means no gesztor edit is in progress, 0 means a new row is being entered, and any
        /// other value is the row index read from Session when edit mode starts.
        /// </summary>
        private int GesztorMutato = -1;
        private int TelephelyMutato;

        /// <summary>
        /// Iframe without its first character, parsed as an int. For example, "m12" gives 12.
        /// </summary>
        private int MenuNumber;
        /// <summary>
        /// True while the institution fields are editable. javit_Intez applies it to the controls,
        /// and ISzerkButton_Click toggles it.
        /// </summary>
        private bool IntJav;


        /// <summary>
        /// The value "1" switches to the empty master page and skips setting the menu title.
        /// </summary>
        private string POPUP => Request.QueryString["POPUP"];
        private string MODUL => Request.QueryString[PARAM_MODUL];
        private string Iframe => Request.QueryString["Iframe"];
        /// <summary>
        /// This default is replaced in Page_PreInit before any Session key is read or written.
        /// </summary>
        private string UniqCode = "CsGyJTelep";

        /// <summary>
        /// Set at the start of Page_Load from the Catalog cookie. Every query on the page uses it.
        /// </summary>
        private SqlConnection con;
        /// <summary>
        /// Kept in Session so grid paging can rebind the last loaded table without querying again.
        /// </summary>
        private DolgozoMunkakorClass myCsGyJDolgozoMunkakor;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Two frames with different Iframe values get separate Session entries. For example,
            // Iframe "m12" gives keys such as "CsGyjIntim12Intezm".
            UniqCode = "CsGyjInti" + Iframe;
            // On a first request, leftover values from an earlier visit in the same frame are
            // dropped, so Page_Load builds everything fresh.
            if (!IsPostBack) foreach (string k in new[] { "Intezm", "IntJav", "IntezmenyMutato", "GesztorMutato", "TelephelyMutato", "myCsGyJDolgozoMunkakor" }) Session.Remove(UniqCode + k);
            // The IntJav key serves as the marker, because Page_Unload always writes all six keys
            // together. Each unboxing cast expects the exact type that Page_Unload stored.
            if (IsPostBack && Session[UniqCode + "IntJav"] != null)
            {
                Intezm = (IntezmenyClass)Session[UniqCode + "Intezm"];
                IntJav = (bool)Session[UniqCode + "IntJav"];
                IntezmenyMutato = (int)Session[UniqCode + "IntezmenyMutato"];
                GesztorMutato = (int)Session[UniqCode + "GesztorMutato"];
                TelephelyMutato = (int)Session[UniqCode + "TelephelyMutato"];
                myCsGyJDolgozoMunkakor = (DolgozoMunkakorClass)Session[UniqCode + "myCsGyJDolgozoMunkakor"];
            }
        }
        /// <summary>
        /// Runs at the end of every request. Any change a handler made to these fields is therefore
        /// carried into the next postback.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "Intezm"] = Intezm;
            Session[UniqCode + "IntJav"] = IntJav;
            Session[UniqCode + "IntezmenyMutato"] = IntezmenyMutato;
            Session[UniqCode + "GesztorMutato"] = GesztorMutato;
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
            Session[UniqCode + "myCsGyJDolgozoMunkakor"] = myCsGyJDolgozoMunkakor;
        }

        /// <summary>
        /// MasterPageFile can only be changed before PreInit completes, so the switch is made here
        /// before the base call.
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
        /// Returns the lowest IntezmenyID whose ModulAzon matches the module. MODUL "3" matches
        /// 'Szolgalat', and any other value, including a missing one, matches 'Kozpont'.
        /// </summary>
        private int Akt_Ind()
        {
            SelectString ss = new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" +  (MODUL == "3" ? "Szolgalat" : "Kozpont") + "' ORDER BY IntezmenyID", "IntezmenyID");
            return Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(ss, "IntezmenyID", con));
        }

        /// <summary>
        /// Fills TelephelyIdDDDB with the institution's own address, given TelephelyID '0',
        /// together with one entry per site of that institution. Both halves call Akt_Ind, so the
        /// institution lookup runs twice.
        /// </summary>
        private void Load_Telep()
        {
            StringBuilder sb = new StringBuilder();

            // The CASE builds the label. When HSzVHRSz is 0 it uses street name, street type and
            // house number; otherwise it uses 'Hsz: ' followed by Helyrajziszam.
            sb.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
            sb.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
            sb.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, (SELECT '0') TelephelyID");
            sb.Append(" FROM Intezmeny AS I");
            sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
            sb.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
            sb.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
            sb.Append(string.Format(" WHERE I.IntezmenyID = {0}", Akt_Ind()));
            sb.Append(" UNION ");
            sb.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
            sb.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
            sb.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
            sb.Append(" FROM IntezmenyTelephely AS IT");
            sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
            sb.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
            sb.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
            sb.Append(string.Format(" WHERE IT.IntezmenyID = {0}", Akt_Ind()));
            sb.Append(" ORDER BY TelephelyID");

            TelephelyIdDDDB.FillFromDataBase(new SelectString(sb.ToString(), "TelephelyID"), false, false);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requires the Catalog cookie. Request.Cookies returns null for a missing cookie, so
            // .Value would throw.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Iframe must be present and numeric after its first character, or the conversion
            // throws.
            MenuNumber = Convert.ToInt32(Iframe.Substring(1));

            MyMasterPage = (IErrorMasterP)Page.Master;

            // temp is dereferenced only when POPUP is not "1", that is, only under the normal
            // master page.
            System.Web.UI.HtmlControls.HtmlGenericControl temp = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");

            IntezmPanel.CssClass = "CsGyJSzukGrid";
            GesztorSzGC.CssClass = "CsGyJSzukGrid";
            GesztorSzGC.SzukitoGombPanelCssClass = "CsGyJSzukButton";
            GesztorReszletesAdatokPanel.CssClass = "CsGyJSzukGrid";
            TelephelySzGC.CssClass = "CsGyJSzukGrid";
            TelephelySzGC.SzukitoGombPanelCssClass = "CsGyJSzukButton";
            TelephelyReszletesAdatokPanel.CssClass = "CsGyJSzukGrid";
            IDolgozoAdatokPanel.CssClass = IDolgozoAdatok.CssClass = "CsGyJSzukGrid";

            if (POPUP != "1")
            {
                // Any MODUL value other than "3" or "4" leaves the menu title as the master page
                // rendered it.
                switch (MODUL)
                {
                    case "4":
                        temp.InnerText = "Család-és Gyermekjólét Központ/Intézmény adatok";
                        break;
                    case "3":
                        temp.InnerText = "Család-és Gyermekjólét Szolgálat/Intézmény adatok";
                        break;
                }
            }

            // On the first request the site list defaults to active sites, and the site dropdown
            // is filled once. onSave refills it later.
            if (!IsPostBack)
            {
                AktivSzurCheckBoxDB.Checked = true;
                Load_Telep();
            }

            // Null on a first request, or after PreInit found no stored state. Controls are filled
            // from the database only then, so values the user typed are not overwritten on an
            // ordinary postback.
            if (Intezm == null)
            {
                Intezm = new IntezmenyClass(MODUL, con);
                Session[UniqCode + "Intezm"] = Intezm;
                load_Intez();
            }
            // Assumes the institution table has at least one row; Rows[0] throws on an empty
            // table.
            IntezmenyMutato = Convert.ToInt32(Intezm.IntezDataTable.Rows[0]["IntezmenyID"]);
            IntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();
            // Reapplied on every request, because IntJav may have been restored from Session in a
            // different edit state.
            javit_Intez();

            #region Gesztor

            // List query for the gesztor grid: the settlements linked to this institution, ordered
            // by TelepulesAzonosito.
            StringBuilder GesztorALLsb = new StringBuilder();
            GesztorALLsb.Append("SELECT T.GesztorID,T.IntezmenyID,T.TelepulesID,T.TelepulesAzonosito,CT.TelepulesNev,CT.IrSzam");
            GesztorALLsb.Append(" FROM CsGyJGesztorTel T");
            GesztorALLsb.Append(" LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID");
            GesztorALLsb.Append(string.Format(" WHERE IntezmenyID = {0}", IntezmenyMutato));
            GesztorALLsb.Append(" ORDER BY TelepulesAzonosito");

            GesztorDS = new SqlDataSource();
            GesztorDS.SelectCommand = GesztorALLsb.ToString();
            GesztorDS.ConnectionString = con.ConnectionString;

            // The detail query has the same text as the list query.
            StringBuilder GesztorReszletsb = new StringBuilder();
            GesztorReszletsb.Append("SELECT T.GesztorID,T.IntezmenyID,T.TelepulesID,T.TelepulesAzonosito,CT.TelepulesNev,CT.IrSzam");
            GesztorReszletsb.Append(" FROM CsGyJGesztorTel T");
            GesztorReszletsb.Append(" LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID");
            GesztorReszletsb.Append(string.Format(" WHERE IntezmenyID = {0}", IntezmenyMutato));
            GesztorReszletsb.Append(" ORDER BY TelepulesAzonosito");

            StringBuilder GesztorUPDATEsb = new StringBuilder();
            // This is not SQL. It is a comma-separated list that starts with the table name and
            // key column, followed by the columns, and it is handed to the grid control as the
            // data source's UpdateCommand.
            GesztorUPDATEsb.Append("CsGyJGesztorTel,GesztorID,IntezmenyID,TelepulesID,TelepulesAzonosito");

            GesztorReszlDS = new SqlDataSource();
            GesztorReszlDS.SelectCommand = GesztorReszletsb.ToString();
            GesztorReszlDS.UpdateCommand = GesztorUPDATEsb.ToString();
            GesztorReszlDS.ConnectionString = con.ConnectionString;

            // Called on every request with IsPostBack, because the data sources passed in are new
            // objects each time.
            GesztorSzGC.InitSzukitoControl(GesztorCsukiPanel, GesztorReszletesAdatokPanel, "GesztorID", "TelepulesAzonosito", GesztorDS, GesztorReszlDS, MenuNumber, IsPostBack, null, false);

            // Event subscriptions are not kept between requests. They are added in Page_Load,
            // which runs before postback control events are raised, so the clicked button's
            // handler is attached in time.
            GesztorSzBPC.BtnSave_Click += GesztorSaveButton_Click;
            GesztorSzBPC.BtnCancel_Click += GesztorCancelButton_Click;
            GesztorSzBPC.BtnDelete_Click += GesztorDeletButton_Click;

            GesztorSzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(GesztorSzGC_Edit_Mode_Event);
            GesztorSzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(GesztorSzGC_New_Item_Event);

            GesztorTelepulesPopupWindow.GetOKButton.Click += GesztorTelepulesPopupWindow_OKButton_Click;
            GesztorTelepulesPopupWindow.GetPopupDeleteButton.Click += GesztorTelepules_PopupDeleteButton_Click;

            #endregion


            // List query for the site grid. When HSZvHRSZ is 0 it builds a full street address,
            // with each optional part wrapped in ISNULL so that a NULL part drops out instead of
            // nulling the whole string. For example, IrSzam '1234 ', town X, street Y, type
            // 'utca', house number 5 and no other parts give "1234 X, Y utca 5.". A value of 1
            // gives the Helyrajziszam form, and any other value gives only postal code and town.
            StringBuilder Telepallsb = new StringBuilder();
            Telepallsb.Append("SELECT TelephelyID,IntezmenyID,Szekhely,");
            Telepallsb.Append("HSzVHRSz,T.TelephelyAzonosito,TelephelyNev,T.Aktiv,");
            Telepallsb.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,");
            Telepallsb.Append(@" CASE T.HSZvHRSZ 
                              WHEN 0 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+','+ISNULL(' '+cu.KozteruletNev,'')+ISNULL(' '+ckj.Megnevezes,'')+ISNULL(' '+T.Hazszam+'.','')+
                                            ISNULL(' '+ TRIM(T.Epulet)+' ép.','')+ISNULL(' '+TRIM(T.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(T.Emelet)+' em.','')+ ISNULL(' '+TRIM(T.Ajto)+' ajtó','')
                              WHEN 1 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+', Helyrajzi szám: '+T.Helyrajziszam
                              ELSE TRIM(ct.IrSzam)+' '+ct.TelepulesNev
                            END AS Cim");
            Telepallsb.Append(" FROM IntezmenyTelephely T");
            Telepallsb.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            Telepallsb.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            Telepallsb.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            Telepallsb.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");

            // The Aktiv filter is read from the checkbox on every Page_Load, so the next request
            // after a checkbox change builds the list with the new value.
            Telepallsb.Append(string.Format(" WHERE IntezmenyID = {0} AND T.Aktiv = {1}", IntezmenyMutato, AktivSzurCheckBoxDB.Checked ? 1 : 0));
            Telepallsb.Append(" ORDER BY TelephelyNev,TelephelyAzonosito");

            TelephelyDS = new SqlDataSource();
            TelephelyDS.SelectCommand = Telepallsb.ToString();
            TelephelyDS.ConnectionString = con.ConnectionString;

            StringBuilder TelepReszlsb = new StringBuilder();
            TelepReszlsb.Append("SELECT TelephelyID,IntezmenyID,T.TelepulesID,T.KozterID,KoztJellegeID,Hazszam,Szekhely,");
            TelepReszlsb.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,ct.IrSzam,ct.TelepulesNev,T.TelephelyAzonosito,TelephelyNev,");
            TelepReszlsb.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,T.Aktiv");
            TelepReszlsb.Append(" FROM IntezmenyTelephely T");
            TelepReszlsb.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            TelepReszlsb.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            TelepReszlsb.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            TelepReszlsb.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            // Unlike the list query, this one is not limited to IntezmenyMutato; it covers every
            // site whose IntezmenyID is positive.
            TelepReszlsb.Append(" WHERE IntezmenyID > 0 ORDER BY TelephelyNev");

            StringBuilder UPDATEsb = new StringBuilder();
            UPDATEsb.Append("IntezmenyTelephely,TelephelyID,IntezmenyID,TelepulesID,KozterID,KoztJellegeID,Hazszam,Szekhely,");
            UPDATEsb.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,TelephelyAzonosito,TelephelyNev,Aktiv");

            TelephelyReszlDS = new SqlDataSource();
            TelephelyReszlDS.SelectCommand = TelepReszlsb.ToString();
            TelephelyReszlDS.UpdateCommand = UPDATEsb.ToString();
            TelephelyReszlDS.ConnectionString = con.ConnectionString;

            // Unlike the gesztor grid, this grid receives SzurokPanel, the panel that holds the
            // active-only checkbox.
            TelephelySzGC.InitSzukitoControl(TelephelyCsukiPanel, TelephelyReszletesAdatokPanel, "TelephelyID", "TelephelyNev", TelephelyDS, TelephelyReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);

            // Only save and cancel are wired for sites; no delete handler is attached.
            TelephelySzBC.BtnSave_Click += onSave;
            TelephelySzBC.BtnCancel_Click += onCancel;
            TelephelySzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_Edit_Mode_Event);
            TelephelySzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(TelephelySzGC_New_Item_Event);

            // A checkbox change forces an extra postback through SzuroValtozas.
            AktivSzurCheckBoxDB.CheckedChanged += new EventHandler(SzuroValtozas);

            HSZvHRSZCimMegadasa.SelectedIndexChanged += new EventHandler(HSZvHRSZCimMegadasa_SelectedIndexChanged);

            IHSZvHRSZCimMegadasa.SelectedIndexChanged += new EventHandler(IHSZvHRSZCimMegadasa_SelectedIndexChanged);

            ITelepulesIDPopupWindow.GetOKButton.Click += ITelepulesIDGetOKButton_Click;
            ITelepulesIDPopupWindow.GetPopupDeleteButton.Click += ITelepulesIDGetPopupDeleteButton_Click;

            TelepulesIDPopupWindow.GetOKButton.Click += TelepulesIDGetOKButton_Click;
            TelepulesIDPopupWindow.GetPopupDeleteButton.Click += TelepulesIDGetPopupDeleteButton_Click;

            ISzerkButton.Click += new EventHandler(ISzerkButton_Click);
            ICancelButton.Click += new EventHandler(ICancelButton_Click);

            ShowDolgButton.Click += new System.EventHandler(ShowDolgButton_Click);
            IDolgozoGridView.PageIndexChanging += IDolgozoGridView_PageIndexChanging;



            // On later requests the gesztor panel's visibility is set by the handlers that hide or
            // restore sections.
            if (!IsPostBack)
                VanEGesztor();
        }

        /// <summary>
        /// Always shows the gesztor panel. Handlers call it when they restore the other sections.
        /// </summary>
        private void VanEGesztor()
        {
            GesztorPanel.Visible = true;
        }

        /// <summary>
        /// Looks up the postal code of the settlement chosen in the popup, using the popup's ID
        /// text as the filter, and shows the single IrSzam cell that is returned.
        /// </summary>
        private void GesztorTelepulesPopupWindow_OKButton_Click(object sender, EventArgs e)
        {
            SelectString SS = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            SS.AddIDFilter = GesztorTelepulesPopupWindow.IDErtek.Text;
            TBLblGesztorIrSzam.Text = DataBaseFuncClass.RetriveOneCell(SS, "IrSzam", con);
        }
        /// <summary>
        /// Clearing the popup choice also clears the postal code shown beside it.
        /// </summary>
        private void GesztorTelepules_PopupDeleteButton_Click(object sender, EventArgs e)
        {
            TBLblGesztorIrSzam.Text = "";
        }

        /// <summary>
        /// Errors are displayed and the "GesztorAdatok" group is validated first. On failure the
        /// method returns early, so the edit form stays open and the other panels stay hidden.
        /// </summary>
        private void GesztorSaveButton_Click(object sender, EventArgs e)
        {
            CsGyJIntErrorMsgController.Set_Show_Errors(GesztorReszletesAdatokPanel, true);
            Validate("GesztorAdatok");
            if (!IsValid) return;
            IntezmPanel.Visible = TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            GesztorMutato = -1;
            GesztorSzGC.SaveButton_Click(null, null);
        }

        /// <summary>
        /// Leaves edit mode without validation: the marker is reset, the other sections are shown
        /// again, and the grid control discards the edit.
        /// </summary>
        private void GesztorCancelButton_Click(object sender, EventArgs e)
        {
            GesztorMutato = -1;
            IntezmPanel.Visible = TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            GesztorSzGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// Same restore steps as cancel; the grid control then performs the delete.
        /// </summary>
        private void GesztorDeletButton_Click(object sender, EventArgs e)
        {
            GesztorMutato = -1;
            IntezmPanel.Visible = TelephelyPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            GesztorSzGC.DeleteButton_Click(null, null);
        }


        /// <summary>
        /// 0 marks a new row. The other sections are hidden so only one section is edited at a
        /// time. The detail form is cleared and then prefilled with the current institution ID.
        /// </summary>
        private void GesztorSzGC_New_Item_Event()
        {
            GesztorMutato = 0;
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = TelephelyPanel.Visible = false;
            GesztorSzGC.reset_controls(GesztorReszletesAdatokPanel);
            TBLblTelepAzon.Text = "";
            GIntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();
        }
        /// <summary>
        /// The row index is read from the Session key "GesztorSzGC"+Iframe+"InsUpgIndex". If that
        /// key is missing, Convert.ToInt32(null) gives 0, the same value used as the new-row
        /// marker.
        /// </summary>
        private void GesztorSzGC_Edit_Mode_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = TelephelyPanel.Visible = false;
            GIntezmenyIDTextBoxLabel.Text = IntezmenyMutato.ToString();
            GesztorMutato = Convert.ToInt32(Session["GesztorSzGC" + Iframe + "InsUpgIndex"]);
            Session[UniqCode + "GesztorMutato"] = GesztorMutato;

            // Refreshes the postal code from the settlement ID already in the popup, so the label
            // matches the row being edited.
            SelectString SS = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            SS.AddIDFilter = GesztorTelepulesPopupWindow.IDErtek.Text;
            TBLblGesztorIrSzam.Text = DataBaseFuncClass.RetriveOneCell(SS, "IrSzam", con);
        }

        /// <summary>
        /// Same lookup as the gesztor popup, applied to the institution's own address.
        /// </summary>
        private void ITelepulesIDGetOKButton_Click(object sender, EventArgs e)
        {
            SelectString SS = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            SS.AddIDFilter = ITelepulesIDPopupWindow.IDErtek.Text;
            IIrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(SS, "IrSzam", con);
        }

        private void ITelepulesIDGetPopupDeleteButton_Click(object sender, EventArgs e)
        {
            IIrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Checked means the address is given by Helyrajziszam rather than by street and house
        /// number.
        /// </summary>
        private void IHSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IHSZvHRSZCimMegadasa.Checked)
                IHideCimKozteruletPanel(true);
            else
                IHideCimKozteruletPanel(false);
        }

        /// <summary>
        /// Passing true hides the street panel, makes street, street type and house number
        /// optional, and shows Helyrajziszam as required; false does the reverse. The checkbox is
        /// also set, so a direct call keeps it in line with the panels.
        /// </summary>
        private void IHideCimKozteruletPanel(bool _value)
        {
            IKozteruletPanel.Visible = !_value;
            IKozterIDPopupWindow.Required = IKoztJellegIDPopoupWindow.Required = IHazszamTextBoxLabel.Required = !_value;
            IHelyrajziszamTextBoxLabel.Visible = IHelyrajziszamTextBoxLabel.Required = _value;
            IHSZvHRSZCimMegadasa.Checked = _value;
        }

        /// <summary>
        /// Copies row 0 into the institution controls. The two seat fields take their column names
        /// from each control's Field property. The bool cast requires a non-null HSzVHRSz value,
        /// and the handler call afterwards sets the address panels to match it.
        /// </summary>
        protected void load_Intez()
        {
            System.Data.DataRow a = Intezm.IntezDataTable.Rows[0];

            TBLblIntNev.Text = a["IntezmenyNeve"].ToString();
            TBLblTorzsszam.Text = a["Torzsszam"].ToString();
            TBLblStatFotev.Text = a["StatFotev"].ToString();
            TBLblMegyekod.Text = a["MegyeKod"].ToString();
            TBLblSzekhelyTelepulesAzon.Text = a[TBLblSzekhelyTelepulesAzon.Field].ToString();
            TBLblSzekhelyTelephelyAzon.Text = a[TBLblSzekhelyTelephelyAzon.Field].ToString();
            TBLblTelefon.Text = a["Telefon"].ToString();
            TBLblEmail.Text = a["Email"].ToString();
            TBLblHonlap.Text = a["HonlapCim"].ToString();

            IHSZvHRSZCimMegadasa.Checked = (bool)a["HSzVHRSz"];
            IHSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);

            IIrSzamTextBoxLabel.Text = a["IrSzam"].ToString();
            ITelepulesIDPopupWindow.IDErtek.Text = a["TelepulesID"].ToString();
            ITelepulesIDPopupWindow.NameErtek.Text = a["TelepulesNev"].ToString();
            IKozterIDPopupWindow.IDErtek.Text = a["KozterID"].ToString();
            IKozterIDPopupWindow.NameErtek.Text = a["KozteruletNev"].ToString();
            IKoztJellegIDPopoupWindow.IDErtek.Text = a["KoztJellegeID"].ToString();
            IKoztJellegIDPopoupWindow.NameErtek.Text = a["KoztJellegeNev"].ToString();
            IHazszamTextBoxLabel.Text = a["Hazszam"].ToString();
            IEpuletTextBoxLabel.Text = a["Epulet"].ToString();
            ILepcsoHazTextBoxLabel.Text = a["LepcsoHaz"].ToString();
            IEmeletTextBoxLabel.Text = a["Emelet"].ToString();
            IAjtoTextBoxLabel.Text = a["Ajto"].ToString();
            IHelyrajziszamTextBoxLabel.Text = a["Helyrajziszam"].ToString();
        }

        /// <summary>
        /// Writes the controls back into row 0 only. Nothing reaches the database until Intezm.Save
        /// runs in ISzerkButton_Click.
        /// </summary>
        protected void save_Intez()
        {
            System.Data.DataRow a = Intezm.IntezDataTable.Rows[0];

            a["IntezmenyNeve"] = TBLblIntNev.Text;
            a["Torzsszam"] = TBLblTorzsszam.Text;
            a["StatFotev"] = TBLblStatFotev.Text;
            a["MegyeKod"] = TBLblMegyekod.Text;
            a[TBLblSzekhelyTelepulesAzon.Field] = TBLblSzekhelyTelepulesAzon.Text;
            a[TBLblSzekhelyTelephelyAzon.Field] = TBLblSzekhelyTelephelyAzon.Text;
            a["Telefon"] = TBLblTelefon.Text;
            a["Email"] = TBLblEmail.Text;
            a["HonlapCim"] = TBLblHonlap.Text;

            a["HSzVHRSz"] = IHSZvHRSZCimMegadasa.Checked;
            a["IrSzam"] = IIrSzamTextBoxLabel.Text;
            a["TelepulesID"] = ITelepulesIDPopupWindow.IDErtek.Text;
            a["TelepulesNev"] = ITelepulesIDPopupWindow.NameErtek.Text;
            a["KozterID"] = IKozterIDPopupWindow.IDErtek.Text;
            a["KozteruletNev"] = IKozterIDPopupWindow.NameErtek.Text;
            a["KoztJellegeID"] = IKoztJellegIDPopoupWindow.IDErtek.Text;
            a["KoztJellegeNev"] = IKoztJellegIDPopoupWindow.NameErtek.Text;
            a["Hazszam"] = IHazszamTextBoxLabel.Text;
            a["Epulet"] = IEpuletTextBoxLabel.Text;
            a["LepcsoHaz"] = ILepcsoHazTextBoxLabel.Text;
            a["Emelet"] = IEmeletTextBoxLabel.Text;
            a["Ajto"] = IAjtoTextBoxLabel.Text;
            a["Helyrajziszam"] = IHelyrajziszamTextBoxLabel.Text;
        }

        /// <summary>
        /// One flag enables or disables every institution field together. The seat fields are set
        /// on a separate line.
        /// </summary>
        protected void javit_Intez()
        {
            TBLblIntNev.Enabled = TBLblTorzsszam.Enabled = TBLblStatFotev.Enabled =
                TBLblMegyekod.Enabled = TBLblTelefon.Enabled = TBLblEmail.Enabled = ITelepulesIDPopupWindow.Enabled =
                IHSZvHRSZCimMegadasa.Enabled = IKozterIDPopupWindow.Enabled = IKoztJellegIDPopoupWindow.Enabled =
                IHazszamTextBoxLabel.Enabled = IEpuletTextBoxLabel.Enabled = ILepcsoHazTextBoxLabel.Enabled =
                IEmeletTextBoxLabel.Enabled = IAjtoTextBoxLabel.Enabled = IHelyrajziszamTextBoxLabel.Enabled =
                TBLblHonlap.Enabled = IntJav;

            TBLblSzekhelyTelepulesAzon.Enabled = TBLblSzekhelyTelephelyAzon.Enabled = IntJav;
        }

        /// <summary>
        /// The button toggles between edit and save. In edit mode it validates the
        /// "IntezmenyAlapAdatok" group, leaves edit mode, restores the other sections, copies the
        /// controls into the row and saves the row. Otherwise it enters edit mode and hides the
        /// other sections. For example, with IntJav false a click makes it true and the label
        /// becomes "Mentés"; the next click validates and saves.
        /// </summary>
        protected void ISzerkButton_Click(object sender, EventArgs e)
        {
            if (IntJav == true)
            {
                CsGyJIntErrorMsgController.Set_Show_Errors(IntezAdatokPanel, true);
                Validate("IntezmenyAlapAdatok");
                if (!IsValid) return;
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
                IntJav = !IntJav;
                javit_Intez();
                ISzerkButton.Text = "Mentés";
                ICancelButton.Visible = true;
                TelephelyPanel.Visible = GesztorPanel.Visible = IDolgozoAdatokPanel.Visible = false;
            }
            // Stored right away as well, in addition to the copy that Page_Unload writes.
            Session[UniqCode + "IntJav"] = IntJav;
        }

        /// <summary>
        /// load_Intez refills the controls from row 0, which still holds the last saved values
        /// because save_Intez runs only on a save. This discards anything typed during editing.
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




        /// <summary>
        /// Clears the site grid's stored status under the "TelephelySzGC"+Iframe prefix. It then
        /// registers a startup script that posts AlapadatokUpdatePanel back with argument "PBArg",
        /// and that next request rebuilds TelephelyDS with the new Aktiv filter.
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            string _UniqCode = "TelephelySzGC" + Request.QueryString["Iframe"];
            Session[_UniqCode + "t_SzCoStatusz"] = null;
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(ClientScript.GetPostBackEventReference(AlapadatokUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Site-address counterpart of IHideCimKozteruletPanel, with the same rule for true and
        /// false.
        /// </summary>
        private void HideCimKozteruletPanel(bool _value)
        {
            KozteruletPanel.Visible = !_value;
            KozterIDPopupWindow.Required = KoztJellegIDPopoupWindow.Required = HazszamTextBoxLabel.Required = !_value;
            HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = _value;
            HSZvHRSZCimMegadasa.Checked = _value;
        }

        private void HSZvHRSZCimMegadasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HSZvHRSZCimMegadasa.Checked)
                HideCimKozteruletPanel(true);
            else
                HideCimKozteruletPanel(false);
        }

        private void TelepulesIDGetOKButton_Click(object sender, EventArgs e)
        {
            SelectString SS = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            SS.AddIDFilter = TelepulesIDPopupWindow.IDErtek.Text;
            IrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(SS, "IrSzam", con);
        }

        private void TelepulesIDGetPopupDeleteButton_Click(object sender, EventArgs e)
        {
            IrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Hides the other sections and applies the address mode from the site checkbox's current
        /// state.
        /// </summary>
        private void TelephelySzGC_New_Item_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = GesztorPanel.Visible = false;
            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Reads the row index from "TelephelySzGC"+Iframe+"InsUpgIndex" and then applies the
        /// address mode for that row.
        /// </summary>
        private void TelephelySzGC_Edit_Mode_Event()
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = GesztorPanel.Visible = false;
            TelephelyMutato = Convert.ToInt32(Session["TelephelySzGC" + Iframe + "InsUpgIndex"]);
            HSZvHRSZCimMegadasa_SelectedIndexChanged(null, null);
            Session[UniqCode + "TelephelyMutato"] = TelephelyMutato;
        }

        /// <summary>
        /// Validates the "UgyfelCimAdatok" group before anything is shown again. After the grid
        /// saves, Load_Telep refills the dropdown so new or renamed sites appear in it.
        /// </summary>
        private void onSave(object sender, EventArgs e)
        {
            CsGyJIntErrorMsgController.Set_Show_Errors(TelephelyReszletesAdatokPanel, true);
            Validate("UgyfelCimAdatok");
            if (!IsValid) return;
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            VanEGesztor();
            TelephelySzGC.SaveButton_Click(null, null);
            Load_Telep();
        }

        private void onCancel(object sender, EventArgs e)
        {
            IntezmPanel.Visible = IDolgozoAdatokPanel.Visible = true;
            VanEGesztor();
            TelephelySzGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// Loads the staff table for a site ID, where 0 is the institution's own entry from
        /// Load_Telep, and binds it to the grid. Below 11 rows the panel height is 100 plus 30 per
        /// row; for example, 4 rows give 220. At 11 or more rows the earlier height is kept.
        /// </summary>
        private void Load_Dolgozo(int id, SqlConnection con)
        {
            myCsGyJDolgozoMunkakor = new DolgozoMunkakorClass(id, con, MODUL);
            Fuggvenyek.ReloadGrid(IDolgozoGridView, myCsGyJDolgozoMunkakor.DataTable);

            if (myCsGyJDolgozoMunkakor.DataTable.Rows.Count < 11)
                IDolgozoCollapsiblePanelExtender.ExpandedSize = 100 + (myCsGyJDolgozoMunkakor.DataTable.Rows.Count * 30);

            IDolgozoAdatokPanel.Visible = true;
        }

        protected void ShowDolgButton_Click(object sender, EventArgs e)
        {
            // SelectedValue comes from the TelephelyID column filled by Load_Telep and must
            // convert to an int.
            Load_Dolgozo(Convert.ToInt32(TelephelyIdDDDB.SelectedValue), con);
        }

        /// <summary>
        /// Rebinds from the table cached by Load_Dolgozo rather than querying again, so every page
        /// shows the same result set.
        /// </summary>
        private void IDolgozoGridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            IDolgozoGridView.PageIndex = e.NewPageIndex;
            IDolgozoGridView.DataSource = myCsGyJDolgozoMunkakor.DataTable;
            IDolgozoGridView.DataBind();
        }
    }
}
