/*
 * Runs the list-and-detail page for HSNYKerelem records. On every request Page_Load builds a
 * filtered list query and a joined detail query, gives both to the HSNYKerelemSzGC grid control,
 * and re-attaches all event handlers. The grid raises New_Item_Event and Edit_Mode_Event, whose
 * handlers reset or lock fields and show or hide panels by the value of AllapotDDDB. The
 * justification rows are held in Indokoltsag and edited in IndokoltsagPopup. Page_PreInit restores
 * these rows and their edit flags from Session under a key prefixed by UniqCode, and Page_Unload
 * writes them back. Save writes the main row through the grid first and then the justification
 * rows with that row's id.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using synoro.Pages.UserControls;
using synoro.Class;
using System.Text;
using System.Globalization;
using synoro.Class.HSNY;
using System.Data.Entity.Core.Objects;
using System.ComponentModel;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYKerelem : System.Web.UI.Page
    {

        #region Deklaraltak

        /// <summary>
        /// Name of the request parameter that switches the page into popup mode. Request.Params
        /// searches the query string, the form, cookies and server variables.
        /// </summary>
        private readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Returns null when the parameter is absent. Every check compares against "1", so a
        /// missing value counts as normal, non-popup mode.
        /// </summary>
        string POPUP
        {
            get
            {
                return Request.Params[PARAM_POPUP];
            }
        }

        /// <summary>
        /// Key of the justification row now open in IndokoltsagPopup. -1 means no row is open, and
        /// Page_Load reopens the popup whenever the value is above -1. It is stored in Session
        /// under the suffix "PanaszMutato".
        /// </summary>
        int IndokoltsagMutato = -1;
        /// <summary>
        /// The master page can only be switched during PreInit. Setting it here, before
        /// base.OnPreInit raises the PreInit event, also means Page_PreInit already runs with the
        /// popup master in place.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }

        //------------------------------------------------------------------

        string UniqCode = "U0";
        /// <summary>
        /// Runs from base.OnPreInit, so it comes after the master page is chosen. UniqCode defaults
        /// to "U0" and is replaced below before any Session access.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // A first, non-popup GET discards the whole session, so no earlier edit state is
            // carried over. Session.Abandon only takes effect at the end of the request, so the
            // reads below and the writes in Page_Unload still use the old session during this
            // request.
            if (POPUP != "1" && !IsPostBack) Session.Abandon();
            // The Catalog cookie must be present. Request.Cookies returns null for an absent name,
            // so reading .Value on it would throw.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Prefixes every Session key with the Iframe parameter so that copies of the page in
            // different iframes keep separate state. For example, Iframe=2 gives keys such as
            // "HSNYKer2ujKerelem".
            UniqCode = "HSNYKer" + Request.Params["Iframe"];

            // Only one key is tested because Page_Unload writes all five keys together. From the
            // second request on they are all present, and the unboxing casts below depend on that.
            if (Session[UniqCode + "ujIndokoltsag"] != null)
            {
                ujKerelem = (bool)Session[UniqCode + "ujKerelem"];
                ujIndokoltsag = (bool)Session[UniqCode + "ujIndokoltsag"];
                IndokoltsagMutato = (int)Session[UniqCode + "PanaszMutato"];
                Indokoltsag = (HSNYKerelemIndokoltsagClass)Session[UniqCode + "Indokoltsag"];
                IndokoltsagEditRow = (DataRow)Session[UniqCode + "IndokoltsagEditRow"];
            }
        }

        /// <summary>
        /// Runs after rendering on every request. Whatever a handler left in these fields is
        /// therefore the state the next postback starts from.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "ujKerelem"] = ujKerelem;
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
        }

        /// <summary>
        /// Both data sources are rebuilt in every Page_Load, because the list query depends on the
        /// filter controls' current values.
        /// </summary>
        private SqlDataSource HSNYKerelemDS = null;
        private SqlDataSource HSNYKerelemReszlDS = null;

        /// <summary>
        /// Address data of the current client, replaced on each load_cimek call.
        /// </summary>
        private UgyfelCimClass UgyfelCimData;
        /// <summary>
        /// True from New_Item_Event until Save or OnCancel. It makes OnSave also run the
        /// IktatoszamVG validation group, and it makes Save skip the change log.
        /// </summary>
        private bool ujKerelem = false;
        /// <summary>
        /// Tells IndokoltsagSaveButton_Click whether to append IndokoltsagEditRow as a new row or
        /// to update the row found by IndokoltsagMutato.
        /// </summary>
        private bool ujIndokoltsag = false;
        /// <summary>
        /// In-memory justification table with its data adapter. load_Indokoltsagok fills it, the
        /// popup edits it, and Save writes it to the database.
        /// </summary>
        private HSNYKerelemIndokoltsagClass Indokoltsag;
        private DataRow IndokoltsagEditRow;
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// One connection per request, taken from the Catalog cookie. MarVanIlyenIktatoszam and
        /// Save open it only when it is not already open.
        /// </summary>
        private SqlConnection con;
        int MenuNumber = 1213;
        #endregion Deklaraltak

        #region Init

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">first parameter</param>
        /// <param name="e">second parameter</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both possible master pages must implement IErrorMasterP, or this cast throws.
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            if (POPUP == "1")
            {
                // In popup mode the grid serves as a picker: rows can be selected and the new-item
                // button is hidden.
                HSNYKerelemSzGC.Kivalaszthato = true;
                HSNYKerelemSzGC.VanUjGomb = false;
            }
            else
            {
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = @"Házi segítségnyújtás/Kérelem";

            }

            // Lists are filled only on the first GET. On postbacks their items and selections come
            // back from view state, and refilling them would lose the user's choice.
            if (!IsPostBack)
            {

                // Both the editor and the filter get the full state list. SetAllapotDDDBItems
                // later narrows the editor's list to one of two other arrays, and OnCancel and
                // Save restore the full list.
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
                AllapotSzuroDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);

                IndokoltsagDDDB.FillFromArray(Szoveg.HSNYKerelemIndokoltsag, true);
                KerelmezesModjaDDDB.FillFromArray(Szoveg.KerelmezesModja, true);
                GondozasiSzukDropDownDataBase.FillFromArray(Szoveg.HSNYGondozasiSzukseglet, true);

                // Defaults for the first view: only the current user's records, and only rows that
                // are not voided.
                SajatCheckBoxDB.GetCheckBox.Checked = true;
                RontSzurCheckBoxDB.GetCheckBox.Checked = false;

                SelectString stitul = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(stitul, true);
            }


            //Adatok betöltése

            StringBuilder sb = new StringBuilder();
            // Rebuilt on every request from the posted filter values. The date columns are also
            // returned as 102-style (yyyy.mm.dd) strings for display.
            sb.Append("SELECT HSNYKerelemID,BeerkezesDatuma,Iktatoszam,HK.Kerbrivemex_Nev,HK.UgyfelID,Allapot,VarEllat,");
            sb.Append("ISNULL(convert(nvarchar(10),BeerkezesDatuma,102),'') AS BeerkezesDatumaS,");
            sb.Append("SzulIdo,SzulIdoS,UgyfelNev,AnyjaNeve,PotlasHatIdo,RogzitesDatuma,UA.TitulusNev,");
            sb.Append("ISNULL(convert(nvarchar(10),PotlasHatIdo,102),'') AS PotlasHatIdoS,");
            sb.Append("ISNULL(convert(nvarchar(10),RogzitesDatuma,102),'') AS RogzitesDatumaS,");
            // PotlasHatIdo2 carries the deadline text only while Befogadva is 0; otherwise it is
            // NULL.
            sb.Append("(CASE Befogadva WHEN 0 THEN ISNULL(convert(nvarchar(10),PotlasHatIdo,102),'') ELSE NULL END) AS PotlasHatIdo2,");

            // Each EtkezAllapotaURL pair becomes a WHEN clause. Element [1] is matched against
            // Allapot and element [0] is returned as URL. A state with no pair yields NULL.
            sb.Append("(CASE Allapot");
            foreach (string[] URLsor in Szoveg.EtkezAllapotaURL)
            {
                sb.Append(" WHEN '" + URLsor[1] + "' THEN '" + URLsor[0] + "'");
            }
            sb.Append(" END) AS URL");
            sb.Append(" FROM HSNYKerelem HK");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel UA ON UA.UgyfelID = HK.UgyfelID");
            // A ticked RontSzur box lists only voided rows (rontott = 1). An unticked box lists
            // only the others.
            sb.Append(string.Format(" WHERE HK.rontott = {0}", RontSzurCheckBoxDB.GetCheckBox.Checked ? 1 : 0));
            // The picker lists only rows with state 1, VarEllat 0 and rontott 0 that no
            // HSNYFelvetel row references. The state filter is disabled here because the state is
            // fixed.
            if (POPUP == "1")//Popupból való elérés esetén más fliterek vannak
            {
                AllapotSzuroDDDB.GetDropDownList.Enabled = false;
                sb.Append(" AND VarEllat=0 AND HK.rontott=0 AND Allapot = 1");
                sb.Append(" AND (SELECT COUNT(*) FROM HSNYFelvetel AS HF WHERE HF.HSNYKerelemID = HK.HSNYKerelemID) = 0");
            }
            else
            {
                // "0" in the state filter means no state condition is added.
                if (AllapotSzuroDDDB.GetDropDownList.SelectedValue != "0")
                {
                    // Single quotes are doubled so the selected value stays inside the SQL string
                    // literal.
                    sb.Append(" AND Allapot='" + AllapotSzuroDDDB.GetDropDownList.SelectedValue.Replace("'", "''") + "'");
                }
            }
            // Restricts the list to rows whose UgyintezoID equals the logged-in user's
            // ProviderUserKey.
            if (SajatCheckBoxDB.GetCheckBox.Checked)
            {
                sb.Append(String.Format(" AND UgyintezoID = '{0}'", Membership.GetUser().ProviderUserKey));
            }
            sb.Append(" ORDER BY RogzitesDatuma DESC");

            HSNYKerelemDS = new SqlDataSource();
            HSNYKerelemDS.SelectCommand = sb.ToString();
            HSNYKerelemDS.ConnectionString = con.ConnectionString;

            //Beirjuk az update stringet
            StringBuilder sb1 = new StringBuilder();
            // The detail query joins the client (uf), the client's representative (kv, through
            // uf.KepviseloID), the other payer (fu, through MasFizetDijatID) and the rejection
            // reason name. The joins are outer, so any of them may be NULL.
            sb1.Append(
                "SELECT HSNYKerelemID,BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,HSNYK.UgyfelID,HSNYK.RogzitesDatuma,");
            sb1.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,");
            sb1.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,");
            sb1.Append("MasFizetDijat,MasFizetDijatID,fu.UgyfelNev AS FizetUgyfelNev,VarEllat,Tamogat,");
            sb1.Append(
                "fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,FizetoKezd,FizetoVege,");
            sb1.Append(
                "Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,SoronKivuli,ElogondozasKezd,ElogondozasVege,");
            sb1.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,HSNYK.Befogadva,");
            sb1.Append(
                "ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,Elutindok,AtadIktatoSzam,AtadDatum,");
            sb1.Append("KikuldDatuma,AtvetelDatuma,Tertimegjegy,HSNYK.Megjegyzes,GondozasiSzuks,BentlakasTajekoztatas,HSTajekoztatas,");
            sb1.Append("PotlasHatIdo,EtkezestIsKer,HSNYK.rontott,HSNYK.Rogzito,uf.CselekvokepesID,IngyenHSNY,");
            sb1.Append(
                "uf.UgyfelNev AS UgyfelNev,uf.AnyjaNeve AS UAnyjaNeve,uf.SzulIdo,uf.UgyfelID AS UUgyfelID,uf.TitulusID,");
            sb1.Append("kv.UgyfelNevTitu AS KUgyfelNev,kv.Telefon as KTelefon,kv.EMail as KEMail,kv.UgyfelCim AS KUgyfelCim,");
            sb1.Append("uf.UgyfelCim AS ULakcim,EOk.EtkElutindok AS ElutOkaNev,HSNYK.TelephelyID,");
            // Turns CselekvokepesID into display text. Each HSNYCselekvokepes pair maps element
            // [1] to element [0].
            sb1.Append("(CASE uf.CselekvokepesID ");
            foreach (string[] cselek in Szoveg.HSNYCselekvokepes)
            {
                sb1.Append(" WHEN '" + cselek[1] + "' THEN '" + cselek[0] + "'");
            }
            sb1.Append(" END ) AS CselekvoKepesseg");
            sb1.Append(" FROM HSNYKerelem HSNYK");
            sb1.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = HSNYK.UgyfelID");
            sb1.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel kv ON kv.UgyfelID = uf.KepviseloID");
            sb1.Append(" LEFT OUTER JOIN UgyfelAdatokAll fu ON HSNYK.MasFizetDijatID = fu.UgyfelID");
            sb1.Append(" LEFT OUTER JOIN EtkezElutindok EOk ON EOk.EtkElutindokID = HSNYK.ElutOkaID");
            sb1.Append(" WHERE 1=1 ORDER BY RogzitesDatuma DESC");

            HSNYKerelemReszlDS = new SqlDataSource();
            HSNYKerelemReszlDS.SelectCommand = sb1.ToString();

            // This is not an SQL statement. It is a comma-separated list that starts with the
            // table name HSNYKerelem, followed by the key column and the column names. It is
            // handed to the grid control as the detail source's UpdateCommand.
            StringBuilder sb2 = new StringBuilder();
            sb2.Append("HSNYKerelem,HSNYKerelemID,BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,UgyfelID,");
            sb2.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,FizetoKezd,FizetoVege,VarEllat,");
            sb2.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,MasFizetDijat,MasFizetDijatID,");
            sb2.Append(
                "Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,SoronKivuli,Befogadva,GondozasiSzuks,BentlakasTajekoztatas,HSTajekoztatas,");
            sb2.Append("ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,ElogondozasKezd,ElogondozasVege,EtkezestIsKer,TelephelyID,");
            sb2.Append(
                "IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,PotlasHatIdo,Tamogat,");
            sb2.Append("KikuldDatuma,AtvetelDatuma,Tertimegjegy,Megjegyzes,AtadIktatoSzam,AtadDatum,RogzitesDatuma,rontott,Rogzito,IngyenHSNY");
            HSNYKerelemReszlDS.UpdateCommand = sb2.ToString();

            HSNYKerelemReszlDS.ConnectionString = con.ConnectionString;

            // Sets UgyintezoID to the current user's key on every request.
            UgyintezoIDTextBoxLabel.Text = Membership.GetUser().ProviderUserKey.ToString();

            //Szűrés vezérlés beállítása
            HSNYKerelemSzGC.InitSzukitoControl(HSNYKerelemPanel, HSNYKerelemReszletesAdatokPanel, "HSNYKerelemID",
                "Iktatoszam", HSNYKerelemDS, HSNYKerelemReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);
            // Delegates are not kept across postbacks, so every handler is attached again here.
            // They have to be attached in Load, before the postback events are raised.
            HSNYKerelemSzGC.Edit_Mode_Event += new SzukitoGridControl.Edit_Mode_Delegate(HSNYKerelemSzGC_Edit_Mode_Event);
            HSNYKerelemSzGC.New_Item_Event += new SzukitoGridControl.New_Item_Delegate(HSNYKerelemSzGC_New_Item_Event);
            KerelemSzukButCont.GetSaveButton.Click += new EventHandler(OnSave);
            KerelemSzukButCont.GetCancelButton.Click += new EventHandler(OnCancel);
            KerelemSzukButCont.GetDeletButton.Click += new EventHandler(OnDelete);
            AllapotDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(AllapotDropDownList_SelectedIndexChanged);
            UgyfelPopupWindow.GetOKButton.Click += new EventHandler(UgyfelPopUpOKButton_Click);
            UgyfelPopupWindow.GetPopupDeleteButton.Click += new EventHandler(UgyfelPopUpDeleteButton_Click);
            // Called directly so the panel layout matches the selected state on every request, not
            // only when the selection changes.
            AllapotDropDownList_SelectedIndexChanged(null, null);

            // All three filter controls share one handler.
            AllapotSzuroDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(SzuroValtozas);
            SajatCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(SzuroValtozas);
            RontSzurCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(SzuroValtozas);

            //Indokoltság panel eseménykezelők

            this.IndokoltsagGridView.SelectedIndexChanged += new EventHandler(IndokoltsagGridView_SelectedIndexChanged);

            BefogadvaCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(BefogadvaCheckBoxDB_CheckedChanged);

            GondozasiSzukDropDownDataBase.GetDropDownList.SelectedIndexChanged += new EventHandler(GondozasiSzukDropDownDataBase_SelectedIndexChanged);
            SoronKivuliCB.GetCheckBox.CheckedChanged += new EventHandler(SoronKivuliCB_CheckedChanged);

            MasFizetDijatCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(MasFizetDijatCheckBoxDB_CheckedChanged);
            MasFizetPopupWindow.GetOKButton.Click += new EventHandler(MasFizetPopupWindow_OK_Click);
            MasFizetPopupWindow.GetPopupDeleteButton.Click += new EventHandler(MasFizetPopupWindow_Delete_Click);
            IngyenHSNYCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(IngyenHSNYCheckBoxDB_CheckBox_CheckedChanged);

            IndokoltsagReszlBPC.GetSaveButton.Click += new EventHandler(IndokoltsagSaveButton_Click);
            IndokoltsagReszlBPC.GetCancelButton.Click += new EventHandler(IndokoltsagCancelButton_Click);
            IndokoltsagGridView.SelectedIndexChanged += new EventHandler(IndokoltsagGridView_SelectedIndexChanged);

            // Keeps IndokoltsagPopup open across postbacks while a justification row is being
            // edited. Both the popup's save and its cancel reset IndokoltsagMutato to -1.
            if (IndokoltsagMutato > -1)
                IndokoltsagPopup.Show();
        }
        #region CheckBox page metódusok
        /// <summary>
        /// Free service and a separate payer exclude each other in the form. Ticking IngyenHSNY
        /// unticks and hides the payer box, and the final call brings the payer panels and
        /// IngyenHSNY visibility in line with the new state.
        /// </summary>
        private void IngyenHSNYCheckBoxDB_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (IngyenHSNYCheckBoxDB.Checked)
            {
                // The chained assignment first unticks the box and then hides it.
                MasFizetDijatCheckBoxDB.Visible =
                MasFizetDijatCheckBoxDB.Checked = false;
            }
            else
            {
                MasFizetDijatCheckBoxDB.Visible = true;
            }
            MasFizetDijatCheckBoxDB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Clears only the payer contact fields shown on this page.
        /// </summary>
        private void MasFizetPopupWindow_Delete_Click(object sender, EventArgs e)
        {
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
        }

        /// <summary>
        /// An id of "0" means no payer was picked. Otherwise the payer's e-mail, phone and address
        /// are read from one row selected by AddIDFilter.
        /// </summary>
        private void MasFizetPopupWindow_OK_Click(object sender, EventArgs e)
        {
            if (MasFizetPopupWindow.IDErtek.Text != "0")
            {
                StringBuilder sb1 = new StringBuilder();
                sb1.Append(
                    "SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Telefon,EMail");
                sb1.Append(" FROM EtkUgyfelAdatok EUA");
                sb1.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
                sb1.Append(" WHERE 1=1 ORDER BY UgyfelID");

                SelectString str1 = new SelectString(sb1.ToString(),"EUA.UgyfelID");
                str1.AddIDFilter = MasFizetPopupWindow.IDErtek.Text;
                DataRow dr = DataBaseFuncClass.RetriveOneRow(str1, con);
                FizetoEMailTextBoxLabel.Text= dr["EMail"].ToString();
                FizetTelTextBoxLabel.Text = dr["Telefon"].ToString();
                FizetoCimeTextBoxLabel.Text = dr["UgyfelCim"].ToString();
            }

        }

        /// <summary>
        /// Trace: ticking the box shows both payer panels, expands the collapsible section and
        /// hides IngyenHSNY. Unticking does the reverse.
        /// </summary>
        private void MasFizetDijatCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            MasFizetVezPanel.Visible =
                MasFizetPanel.Visible = MasFizetDijatCheckBoxDB.Checked;
            IngyenHSNYCheckBoxDB.Visible= MasFizetColPanExt.Collapsed = !MasFizetDijatCheckBoxDB.Checked;
        }

        /// <summary>
        /// Removing the client clears every field filled in UgyfelPopUpOKButton_Click, hides the
        /// representative fields and empties the address grid.
        /// </summary>
        private void UgyfelPopUpDeleteButton_Click(object sender, EventArgs e)
        {
            SzulIdoInputDate.GetTextBox.Text = "";
            AnyjaNeveTextBoxLabel.Text = "";
            CselekvoKepessegTB.Text = "";
            KepviseloTB.Text = KTelefonTextBoxLabel.Text = KEMailTextBoxLabel.Text =
            KepviseloTB.Text = KCimeTextBoxLabel.Text = "";
            KepviseloTB.Visible = KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = false;

            UgyfelPopupWindow.reset();
            CimGridView.DataSource = null;
            CimGridView.DataBind();

        }

        #endregion CheckBox page metódusok

        /// <summary>
        /// The pre-care date range is used only for out-of-order entries, so it is shown only while
        /// SoronKivuliCB is ticked.
        /// </summary>
        private void SoronKivuliCB_CheckedChanged(object sender, EventArgs e)
        {
            ElogondozasInputDateRange.Visible = SoronKivuliCB.Checked;
        }

        /// <summary>
        /// BentLakTajCheckBoxDB is shown only when GondozasiSzuks has the value "4".
        /// </summary>
        private void GondozasiSzukDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GondozasiSzukDropDownDataBase.GetDropDownList.SelectedValue == "4")
            {
                BentLakTajCheckBoxDB.Visible = true;
            }
            else
            {
                BentLakTajCheckBoxDB.Visible = false;
            }

        }

        /// <summary>
        /// Befogadva chooses which state list the editor offers. It also shows GondozasiSzuks and
        /// makes it required.
        /// </summary>
        private void BefogadvaCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            SetAllapotDDDBItems(BefogadvaCheckBoxDB.Checked);

            GondozasiSzukDropDownDataBase.Visible = GondozasiSzukDropDownDataBase.Required = BefogadvaCheckBoxDB.Checked;

        }


        /// <summary>
        /// mosaza = true makes the fields editable and false makes them read-only. Edit mode passes
        /// true only for state "3", while new items always get true.
        /// </summary>
        private void no_javit(bool mosaza)
        {
            BeerkezesDatumaInputDate.ReadOnly
                = IktatoszamTextBoxLabel.ReadOnly
                = Kerbrivemex_NevTextBoxLabel.ReadOnly
                = AllapotDatumInputDate.ReadOnly
                = ElogondozasInputDateRange.ReadOnly
                = FizetoInputDateRange.ReadOnly
                = TextBoxLabel1.ReadOnly
                = InputDate1.ReadOnly
                = PotlasHatIdoInputDate.ReadOnly
                = EgyebTextBoxLabel.ReadOnly
                = AtadIktatoSzamTextBoxLabel.ReadOnly
                = AtadDatumInputDate.ReadOnly
                = ElutIktatoSzamTextBoxLabel.ReadOnly
                = ElutDatumInputDate.ReadOnly
                = KikuldDatumaInputDate.ReadOnly
                = AtvetelDatumaInputDate.ReadOnly

                = JogeroreEmelkedesDatumaInputDate.ReadOnly
                = TertimegjegyTextBoxLabel.ReadOnly = !mosaza;

            // Controls holds only direct children, so CheckBoxDB controls nested deeper inside
            // KerelmezesCsukiPanel are not reached.
            foreach (Control c in KerelmezesCsukiPanel.Controls)
            {
                if (c is CheckBoxDB)
                {
                    ((CheckBoxDB)c).Enabled = mosaza;
                }
            }

            // All of these controls change the record and are switched together with the text
            // fields above.
            AllapotDDDB.Enabled =
                UgyfelPopupWindow.Enabled = EllenorzesButton.Enabled =
                KerelemRendHavJov.Enabled = EtkezestIsKerCheckBoxDB.Enabled =
                    SoronKivuliCB.Enabled = MasFizetDijatCheckBoxDB.Enabled = LakTamogatCheckBoxDB.Enabled =
                        IngyenHSNYCheckBoxDB.Enabled = MasFizetPopupWindow.Enabled =
                            GondozasiSzukDropDownDataBase.Enabled =
                                FellebbezettCheckBoxDB.Enabled = ElutindokIDPopupWindow.Enabled = mosaza;
        }
        //----------------------------------------------------------------------
        /// <summary>
        /// HSNYKerelemSzGC_Edit_Mode_Event
        /// </summary>
        private void HSNYKerelemSzGC_Edit_Mode_Event()
        {
            string str = AllapotDDDB.GetDropDownList.SelectedValue;
            AllapotDDDB.GetDropDownList.SelectedValue = str;
            GondozasiSzukDropDownDataBase.Visible = GondozasiSzukDropDownDataBase.Required = BefogadvaCheckBoxDB.Checked;

            if (GondozasiSzukDropDownDataBase.GetDropDownList.SelectedValue == "4")
            {
                BentLakTajCheckBoxDB.Visible = true;
            }

            // Sets a default layout first and then overrides it for states "2", "4" and "5". The
            // call to AllapotDropDownList_SelectedIndexChanged further down applies its own layout
            // on top of this one.
            AtadPanel.Visible = AtadVezPanel.Visible = false;
            KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = true;
            MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = true;
            HideIlletekessegbol.Visible = true;

            MasFizetVezPanel.Visible = MasFizetPanel.Visible = MasFizetDijatCheckBoxDB.Checked;


            if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("2"))
            //Elutasított?
            {
                ElutasitVezPanel.Visible = ElutasitPanel.Visible = true;
                ElutIktatoSzamTextBoxLabel.Required = ElutDatumInputDate.Required = true;
                ElutasitLabelColPanExt.Collapsed = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

            }

            if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("4"))
            //Átadott?
            {
                AtadPanel.Visible = AtadVezPanel.Visible = true;
                AtadLabelColPanExt.Collapsed = false;
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;
                HideIlletekessegbol.Visible = false;

                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;
            }
            if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("5"))
            //Törölt?
            {
                HideIlletekessegbol.Visible = false;
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;

                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;
            }



            // InsUpgIndex is the id of the record being edited. It selects the justification rows
            // to load into Indokoltsag, which Save later dereferences.
            int muti = HSNYKerelemSzGC.InsUpgIndex;

            load_Indokoltsagok(muti);

            // UgyfelIDTextBoxLabel must hold an integer here, because int.Parse throws on empty or
            // non-numeric text.
            load_cimek(int.Parse(UgyfelIDTextBoxLabel.Text));

            // Once a record is voided, the box cannot be unticked in edit mode.
            if (rontottCheckBoxDB.Checked)
            {
                rontottCheckBoxDB.Enabled = false;
            }
            else
            {
                rontottCheckBoxDB.Enabled = true;

            }
            //ha képviselő ki nem csinált megh jelenik volt kepviselo neve esetén

            if (HSNYKerelemSzGC.EditDataRowSzGC["CselekvokepesID"].ToString() != "1")
            {
                // Representative fields are shown unless CselekvokepesID is "1". A NULL value
                // becomes an empty string, which counts as not "1".
                KepviseloTB.Visible =
                    KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = true;
            }
            else
            {
                KepviseloTB.Visible =
                    KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = false;
            }

            ElogondozasInputDateRange.Visible = SoronKivuliCB.Checked;
            // Only state "3" records stay editable. Every other state locks the fields and the
            // state list. State "6" then gets its state list enabled again, after the layout call.
            if (AllapotDDDB.GetDropDownList.SelectedValue != "3")          
            {
                AllapotDDDB.Enabled = false;
                no_javit(false);
            }
            else
            {
                AllapotDDDB.Enabled = true;
                no_javit(true);
            }

            // Recomputes the panel layout for the selected state and overrides parts of the block
            // above. For example, with state "2" AtadPanel ends up visible even though it was
            // hidden earlier in this method.
            AllapotDropDownList_SelectedIndexChanged(null, null);
            if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("6")) //átvett
                AllapotDDDB.Enabled = true;

            LblRontott.Visible = rontottCheckBoxDB.Checked;

            // The current state value is saved before the state list is refilled by Befogadva and
            // written back afterwards, so the record's own state stays selected.
            string st = AllapotDDDB.SelectedValue;

            SetAllapotDDDBItems(BefogadvaCheckBoxDB.Checked);

            AllapotDDDB.SelectedValue = st;
        }

        /// <summary>
        /// HSNYKerelemSzGC_New_Item_Event
        /// </summary>
        private void HSNYKerelemSzGC_New_Item_Event()
        {
            // Clears the detail panel through the grid control before the defaults below are
            // applied.
            HSNYKerelemSzGC.reset_controls(HSNYKerelemReszletesAdatokPanel);
            ujKerelem = true;

            resetControls();
            //Bejövő jövedelmek default 0-ban tárolódnak                       
            HSNYKerelemSzGC.EditDataRowSzGC["IncomeWage"] = 0;
            HSNYKerelemSzGC.EditDataRowSzGC["IncomeBusiness"] = 0;
            HSNYKerelemSzGC.EditDataRowSzGC["IncomeSick"] = 0;
            HSNYKerelemSzGC.EditDataRowSzGC["IncomeRetired"] = 0;
            HSNYKerelemSzGC.EditDataRowSzGC["IncomeAutonomy"] = 0;
            HSNYKerelemSzGC.EditDataRowSzGC["IncomeOther"] = 0;
            HSNYKerelemSzGC.EditDataRowSzGC["Income"] = 0;
            KerelemRendHavJov.IncomeWage = "0";
            KerelemRendHavJov.IncomeBusiness = "0";
            KerelemRendHavJov.IncomeSick = "0";
            KerelemRendHavJov.IncomeRetired = "0";
            KerelemRendHavJov.IncomeAutonomy = "0";
            KerelemRendHavJov.IncomeOther = "0";
            KerelemRendHavJov.Income = "0";

            // Unticks the CheckBoxDB children. resetControls above handles only plain CheckBox and
            // DropDownList children.
            foreach (Control c in KerelmezesCsukiPanel.Controls)
            {
                if (c is CheckBoxDB)
                {
                    ((CheckBoxDB)c).Checked = false;
                }
            }

            AllapotDDDB.Enabled = true;

            KepviseloTB.Text = KTelefonTextBoxLabel.Text = KEMailTextBoxLabel.Text =
                    KepviseloTB.Text = KCimeTextBoxLabel.Text = "";

            GondozasiSzukDropDownDataBase.Required
                = GondozasiSzukDropDownDataBase.Visible
                = BentLakTajCheckBoxDB.Visible = false;

            KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = true;

            IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = true;

            HideIlletekessegbol.Visible = true;

            LakTamogatCheckBoxDB.Checked =
                        MasFizetDijatCheckBoxDB.Checked = false;//ezek alapban false-ok

            MasFizetVezPanel.Visible = MasFizetPanel.Visible = false;//Ez is false mert MasFizetDijatCheckBoxDB.Checked

            FizetoEMailTextBoxLabel.Text = FizetTelTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
            MasFizetPopupWindow.reset();//Fizetős adatok alapból nincsen

            // A new record starts as not Befogadva, so the editor offers the
            // HSNYKerelemAllapotaIndulo state list.
            BefogadvaCheckBoxDB.Checked = false;
            SetAllapotDDDBItems(false);

            // Id 0 is used because the record has no id yet.
            load_cimek(0);
            load_Indokoltsagok(0);

            rontottCheckBoxDB.Checked = false;
            LblRontott.Visible = false;

            AllapotDropDownList_SelectedIndexChanged(null, null);

            // The recording time is the server's current time in the server culture's format, and
            // the recorder is the current user name.
            RogzitesDatumaTextBoxLabel.GetTextBox.Text = DateTime.Now.ToString();
            RogzitoTextBoxLabel.Text = Membership.GetUser().UserName;

            ElogondozasInputDateRange.Visible = SoronKivuliCB.Checked;
            rontottCheckBoxDB.Enabled = true;

            no_javit(true);

            //HSNY modul esetén a telephelyID-t hozzá kell rendelni a HSNYKerelemhez
            HttpCookie cookie = Request.Cookies["Telephely"];
            // The Telephely cookie must exist. Without it the user is redirected to the site
            // selection page, and Response.Redirect(url) ends the response, so nothing after it
            // runs.
            if ((cookie) != null) //Ha létezik a teli. cookie
            {
                TelephelyIDTextBoxLabel.Text = cookie["TelephelyID"].ToString();
            }
            else //Nincs teli. sütü, oldal átirány.
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=5&M121011");

            }
        }


        /// <summary>
        /// Page szűrőkező eseménye
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event</param>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            // Clears the value the grid control keeps under this Session key, which uses the same
            // "HSNYKerelemSzGC" + Iframe prefix as the grid's InsUpgIndex key. A startup script
            // then posts back again through IndokoltsagUpdatePanel.
            string key = "HSNYKerelemSzGC" + Request.Params["Iframe"];
            Session[key + "t_SzCoStatusz"] = null;

            StringBuilder sb= new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(Page.GetPostBackEventReference(IndokoltsagUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");

           // A script already registered under the same key in this request is kept, and this one
           // is ignored.
           RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }




        //-------------------------------------------------

        private void UgyfelPopUpOKButton_Click(object sender, EventArgs e)
        {

            // Reads the chosen client's birth date, mother's name, capacity text, title and
            // representative contact in one query. The form fields change only if jorekord comes
            // back true, meaning a row was found.
            StringBuilder sb1 = new StringBuilder();

            sb1.Append("SELECT U.SzulIdo AS USzulIdo,U.CselekvokepesID,U.AnyjaNeve AS UAnyjaNeve,");
            sb1.Append("(CASE U.CselekvokepesID ");
            foreach (string[] cselek in Szoveg.HSNYCselekvokepes)
            {
                sb1.Append(" WHEN '" + cselek[1] + "' THEN '" + cselek[0] + "'");
            }
            sb1.Append("END) AS CselekvoKepesseg,U.TitulusID,");
            sb1.Append(
                "K.UgyfelNevTitu AS KUgyfelNev, K.Telefon as KTelefon,K.EMail as KEMail,K.UgyfelCim AS KUgyfelCim");
            sb1.Append(" FROM EtkUgyfelAdatok U ");
            sb1.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel K ON U.KepviseloID = K.UgyfelID ");
            sb1.Append(" WHERE 1 = 1 ORDER BY U.UgyfelID");

            SelectString str = new SelectString(sb1.ToString(), "U.UgyfelID");
            str.AddIDFilter = UgyfelPopupWindow.IDErtek.Text;
            bool jorekord = false;

            DataRow dr;
            dr = DataBaseFuncClass.RetriveOneRow(str, ref jorekord, con);

            if (jorekord)
            {
                SzulIdoInputDate.FromDataRow(dr, "USzulIdo");
                AnyjaNeveTextBoxLabel.Text = dr["UAnyjaNeve"].ToString();
                CselekvoKepessegTB.Text = dr["CselekvoKepesseg"].ToString();
                DDDBTitulus.SelectedValue = dr["TitulusID"].ToString();
                //Ügyfélhez tartozó Cím tábla becsekkolása.
                if (dr["CselekvokepesID"].ToString() != "1")
                {
                    // Representative contact fields are filled and shown only when CselekvokepesID
                    // is not "1".
                    KTelefonTextBoxLabel.Text = dr["KTelefon"].ToString();
                    KEMailTextBoxLabel.Text = dr["KEMail"].ToString();
                    KepviseloTB.Text = dr["KUgyfelNev"].ToString();
                    KCimeTextBoxLabel.Text = dr["KUgyfelCim"].ToString();

                    KepviseloTB.Visible =
                                KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = true;
                }
                else
                {
                    KepviseloTB.Visible =
                                        KTelefonTextBoxLabel.Visible = KEMailTextBoxLabel.Visible = KCimeTextBoxLabel.Visible = false;
                }

                // Reloads the address grid for the newly chosen client. The popup id must be
                // numeric here.
                load_cimek(int.Parse(UgyfelPopupWindow.IDErtek.Text));
            }
        }

        /// <summary>
        /// AllapotDropDownList_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">first parameter</param>
        /// <param name="e">second parameter</param>
        private void AllapotDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resets every panel to the default layout and then applies state overrides. State "1"
            // shows EllatasraCheckBoxDB. State "2" shows the rejection panels with required
            // fields. States "4" and "5" show the transfer panel. Each of "2", "4" and "5" hides
            // the request, justification and note sections.
            AtadPanel.Visible = AtadVezPanel.Visible = false;
            KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = true;
            IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = true;
            MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = true;
            HideIlletekessegbol.Visible = true;
            ElutasitVezPanel.Visible = ElutasitPanel.Visible = false;
            ElutIktatoSzamTextBoxLabel.Required = ElutDatumInputDate.Required = false;
            IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = true;

            EllatasraCheckBoxDB.Visible = false;
            if (AllapotDDDB.GetDropDownList.SelectedValue == "1") //Új kérelem
            {
                EllatasraCheckBoxDB.Visible = true;
            }

            if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("2"))
            //Elutasított?
            {
                ElutasitVezPanel.Visible = ElutasitPanel.Visible = true;
                ElutIktatoSzamTextBoxLabel.Required = ElutDatumInputDate.Required = true;
                ElutasitLabelColPanExt.Collapsed = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;
                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;
                //Fizető hagyja ki
                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                // The rejection reason is required only in state "2". Every other state clears the
                // requirement in the else branch.
                ElutindokIDPopupWindow.Required = true;
                AtadPanel.Visible = AtadVezPanel.Visible = true; //ugye mennyen mindenképp
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;
            }
            else
            {
                ElutindokIDPopupWindow.Required = false;
            }

            if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("4"))
            //Átadott?
            {
                AtadPanel.Visible = AtadVezPanel.Visible = true;
                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;
                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;

                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;
                HideIlletekessegbol.Visible = false;

                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;
            }
            if (AllapotDDDB.GetDropDownList.SelectedValue.Equals("5"))
            //Törölt?
            {
                AtadPanel.Visible = AtadVezPanel.Visible = true;
                MasFizetPanel.Visible = MasFizetVezPanel.Visible = false;

                HideIlletekessegbol.Visible = false;
                KerelmezesVezPanel.Visible = KerelmezesCsukiPanel.Visible = KerelmezesModjaDDDB.Required = false;

                IndokoltsagVezPanel.Visible = IndokoltsagPanel.Visible = false;
                MegjegyzVezPanel.Visible = MegjegyzPanel.Visible = false;
            }
        }

        //-------------------------------------------------

        private void OnCancel(object sender, EventArgs e)
        {
            // Leaves new-item mode, lets the grid cancel the edit and restores the full state list
            // that SetAllapotDDDBItems may have narrowed.
            ujKerelem = false;
            HSNYKerelemSzGC.CancelButton_Click(null, null);
            AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
        }

        /// <summary>
        /// Server validator that passes only when no HSNYKerelem row has the typed Iktatoszam. For
        /// example, one existing row with that number gives COUNT 1, so the check fails.
        /// </summary>
        protected void MarVanIlyenIktatoszam(object sender, ServerValidateEventArgs args)
        {
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM HSNYKerelem WHERE Iktatoszam=@Iktatoszam";
            cmd.Parameters.AddWithValue("@Iktatoszam", (object)IktatoszamTextBoxLabel.Text ?? DBNull.Value);
            // Uses the page's shared connection and opens it only if it is not already open.
            if (con.State != ConnectionState.Open) con.Open();
            if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
            {
                args.IsValid = true;
            }
            else
            {
                con.Close();
                args.IsValid = false;
            }
        }
        //----------------------
        private void OnSave(object sender, EventArgs e)
        {
            // Saving takes three steps: validate the alapAdatok group, then for new records the
            // IktatoszamVG group, then look for similar records. The save goes ahead directly
            // unless more than one similar record is found outside popup mode.
            HSNYKerelemBtnNyitZar.SzukitoGC_Edit_Mode_Event();
            HSNYKErrorMsgController.Set_Show_Errors(HSNYKerelemReszletesAdatokPanel, true);
            Page.Validate("alapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            if (ujKerelem)
            {
                Page.Validate("IktatoszamVG");
                if (!Page.IsValid) return;
            }

            // ellenőrzés csak popupon kivül

            DataTable kerelemdata = GetKerelemData();

            // A saved record with unchanged date, client and state matches its own row in
            // GetKerelemData, so the confirmation appears only above one row. GetKerelemData needs
            // a parsable arrival date.
            if (POPUP != "1" && kerelemdata.Rows.Count > 1)
            {
                chcekInfo.Text = "<strong>" + UgyfelPopupWindow.Text +
                                 "</strong> jogosult részére már van ilyen állapotú kérlem rögzítve az utolsó 30 napban, biztos menteni akarja?";
                PopupControl.PopupControlID = "ConfirmPanel";
                PopupControl.Show();
            }
            else
            {
                Save();
            }
        }

        /// <summary>
        /// Deleting needs an Iktatoszam and state "3". The deletion itself happens only in
        /// YesDeleteButton_Click, after the confirmation panel.
        /// </summary>
        private void OnDelete(object sender, EventArgs e)
        {
          

            if (IktatoszamTextBoxLabel.GetTextBox.Text.Length == 0)
            {
                MyMasterPage.SetErrorMessage("Iktatószám nélküli kérelmet nem lehet törölni!");
                return;
            }

            if (AllapotDDDB.GetDropDownList.SelectedValue != "3")
            {
                MyMasterPage.SetErrorMessage("Csak \"Folyamatban\" állapotú kérelmet lehet törölni!");
                return;
            }


            PopupControl.PopupControlID = "DeleteConfirmPanel";
            PopupControl.Show();

                       
        }
        //-------------------------------------------------------
        protected void NoButton_Click(object sender, EventArgs e)
        {
            EllenorzesModalPopup.Hide();
        }
        //-------------------------------------------------------
        protected void YesButton_Click(object sender, EventArgs e)
        {
            // Save repeats the alapAdatok validation itself, so this path is still validated.
            EllenorzesModalPopup.Hide();
            Save();
        }

        //...............................................
        protected void EllenorzesButton_Click(object sender, EventArgs e)
        {
            // The check needs an arrival date, a state and a client, because GetKerelemData builds
            // its window and filters from these three.
            if (BeerkezesDatumaInputDate.GetTextBox.Text.Length == 0)
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Beérkezés dátuma' mező kitöltése kötelező!");
                return;
            }
            if (AllapotDDDB.GetDropDownList.SelectedValue == "0")
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Kérelem állalpota' lista kitöltése kötelező!");
                return;
            }
            if (UgyfelPopupWindow.IDErtek.Text.Equals("0") || UgyfelPopupWindow.IDErtek.Text.Equals(""))
            {
                MyMasterPage.SetErrorMessage("Ehhez az ellenőrzéshez a 'Ellátott neve' mező kitöltése kötelező!");
                return;
            }

            DataTable kerelemData = GetKerelemData();
            KerelemGridView.DataSource = kerelemData;
            KerelemGridView.DataBind();

            // nincsInfo is shown when no similar record was found.
            if (kerelemData.Rows.Count == 0)
            {
                nincsInfo.Visible = true;
            }
            else
            {
                nincsInfo.Visible = false;
            }
            EllenorzesModalPopup.Show();
        }
        //...............................................
        protected void CloseButton_Click(object sender, EventArgs e)
        {
            EllenorzesModalPopup.Hide();
        }
        //--------------------------
        protected void YesDeleteButton_Click(object sender, EventArgs e)
        {
            PopupControl.Hide();
            DeleteKerelem();
        }
        //-----------------------------------
        protected void NoDeleteButton_Click(object sender, EventArgs e)
        {
            PopupControl.Hide();
        }
        //--------------------------------------------
        private void SetAllapotDDDBItems(bool _vale)
        {
            // _vale = true loads the list for Befogadva records, and false loads the list for
            // starting records.
            if (_vale)
            {
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapotaBefogadott, true);
            }
            else
            {
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapotaIndulo, true);
            }
        }

        //--------------------------------------------
        private void resetControls()
        {
            // Only direct children that are CheckBox or DropDownList are reset. Each list is set
            // to its first item.
            foreach (Control c in KerelmezesCsukiPanel.Controls)
            {
                if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = false;
                }
                if (c is DropDownList)
                {
                    ((DropDownList)c).SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        private void Save()
        {
            //Ellenörzés
            DateTime kezdoDateTime = new DateTime(1990, 1, 1);
            // A far-past start and a far-future end stand in for an empty bound, so a single
            // filled bound never fails the order check.
            DateTime vegeDateTime = new DateTime(2999, 12, 31);
            try
            {
                // Bounds use the yyyy.MM.dd format. Text that does not parse throws, the empty
                // catch swallows it, and the order check is skipped while saving continues.
                if (!string.IsNullOrEmpty(ElogondozasInputDateRange.GetTolBox.Text))
                    kezdoDateTime = DateTime.ParseExact(ElogondozasInputDateRange.GetTolBox.Text, "yyyy.MM.dd", CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(ElogondozasInputDateRange.GetIgBox.Text))
                    vegeDateTime = DateTime.ParseExact(ElogondozasInputDateRange.GetIgBox.Text, "yyyy.MM.dd", CultureInfo.InvariantCulture);
                if(kezdoDateTime>vegeDateTime)
                {
                    MyMasterPage.SetErrorMessage("Az előgondozás vége nem lehet hamarabb mint a kezdete!");
                    return;
                }
            }
            catch
            {
            }

            // Validation is repeated because Save is also reached from YesButton_Click, without
            // passing through OnSave.
            HSNYKErrorMsgController.Set_Show_Errors(HSNYKerelemReszletesAdatokPanel, true);
            Page.Validate("alapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            // With no separate payer, the client's own id is copied into the payer popup's id.
            if (!MasFizetDijatCheckBoxDB.Checked)
            {
                MasFizetPopupWindow.IDErtek.Text = UgyfelPopupWindow.IDErtek.Text;
            }

            // The grid control writes the main row. InsUpgIndex is read after this call to link
            // the justification rows.
            HSNYKerelemSzGC.SaveButton_Click(null, null);

            // The change log is written only for existing records. Each log entry maps state codes
            // back to text through Kerelem_DDL_naplo.
            if (!ujKerelem)
            {
                NewLog kerelem_log = new NewLog(5, MenuNumber, con);

                if (kerelem_log.ErrorCode == 0)
                {
                    kerelem_log.DDL_naplo += new NewLog.DDL_Delegate(Kerelem_DDL_naplo);

                    StringBuilder event_str = new StringBuilder();
                    event_str.AppendLine("<LogText>");
                    kerelem_log.Write_MainTable_Log(ref event_str, ref HSNYKerelemSzGC.EditDataRowSzGC, "Main");
                    kerelem_log.Write_TempTable_Log(ref event_str, ref Indokoltsag.HSNYIndokDataTable, "Indok");


                    // The opening tag line alone is about 11 characters, so a length above 15
                    // means at least one change was appended and a log entry is written.
                    if (event_str.Length > 15)
                    {
                        event_str.AppendLine("</LogText>");
                        kerelem_log.Event = event_str.ToString();
                        kerelem_log.EventType = (int)EventType.Modositas;
                        kerelem_log.Write_Log();
                    }
                }
            }

            ujKerelem = false;

            // Every justification row gets the record's id, and the adapter writes the table only
            // after the main row is saved, so that id is available.
            if (Indokoltsag != null)
            {
                foreach (DataRow dr in Indokoltsag.HSNYIndokDataTable.Rows)
                {
                    dr["HSNYKerelemID"] = HSNYKerelemSzGC.InsUpgIndex;
                }
                if (con.State != ConnectionState.Open) con.Open();
                Indokoltsag.HSNYIndokSqlDataAdapter.Update(Indokoltsag.HSNYIndokDataTable);
            }
            con.Close();
            // Restores the full state list, as OnCancel does.
            AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
        }
        //------------------------------
        private string Kerelem_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
            {
                for (int i = 0; i < Szoveg.HSNYKerelemAllapota.GetLength(0); i++)
                {
                    if (Szoveg.HSNYKerelemAllapota[i, 1] == mit.ToString())
                    {
                        return Szoveg.HSNYKerelemAllapota[i, 0];
                    }
                }
            }
            return "";
        }
        //--------------------------------------------------------------
        /// <summary>
        /// DeleteKerelem
        /// </summary>
        private void DeleteKerelem()
        {
            // The grid control deletes the selected record.
            HSNYKerelemSzGC.DeleteButton_Click(null, null);
        }

        //--------------------------------------------------------------
        /// <summary>
        /// 30 napon belüli kérelmek visszaadása
        /// </summary>
        /// <returns>DataTable</returns>
        private DataTable GetKerelemData()
        {
            // Splits the arrival date text on dots into year, month and day. The text must have at
            // least three numeric parts, otherwise int.Parse or the indexing throws.
            string[] honapEns = BeerkezesDatumaInputDate.GetTextBox.Text.Split('.');

            DateTime kezdoDate = new DateTime(int.Parse(honapEns[0]), int.Parse(honapEns[1]), int.Parse(honapEns[2]));
            // Despite its name, vegeDate is the earlier bound: 30 days before arrival. BETWEEN
            // includes both ends, so the window spans 31 days.
            DateTime vegeDate = kezdoDate.AddDays(-30);

            int ugyfelID;
            // A missing or non-numeric id or state leaves 0 after TryParse.
            int.TryParse(UgyfelPopupWindow.IDErtek.Text, out ugyfelID);
            int allapot;
            int.TryParse(AllapotDDDB.GetDropDownList.SelectedValue, out allapot);

            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT HKV.HSNYKerelemID,HKV.UgyfelNev,SzulIdo,BeerkezesDatuma,Iktatoszam, ");
            sb.Append("(CASE HKV.Allapot");
            foreach (string[] URLsor in Szoveg.EtkezAllapotaURL)
            {
                sb.Append(" WHEN '" + URLsor[1] + "' THEN '" + URLsor[0] + "'");
            }
            sb.Append(" END) AS URL ");
            sb.Append("FROM HSNYKerelemView HKV ");
            sb.Append("LEFT OUTER JOIN HSNYFelvetel HF ON HKV.HSNYKerelemID=HF.HSNYKerelemID ");

            // A row matches in either of two cases. It has the same client and state with an
            // arrival date inside the window, or it belongs to a HSNYFelvetel of the same client
            // whose entitlement period covers the arrival date. An open end date is treated as
            // 2099.12.31.
            sb.Append("WHERE ((" + "BeerkezesDatuma BETWEEN '" + vegeDate.ToString("yyyy.MM.dd") + "' AND '" +
                      kezdoDate.ToString("yyyy.MM.dd") + "' AND HKV.UgyfelID = " + ugyfelID +
                      " AND Allapot = " + allapot + ") ");
            sb.Append("OR ");
            sb.Append("(HF.JogosultsagKezd <= '" + kezdoDate.ToString("yyyy.MM.dd") +
                      "' AND ISNULL(HF.JogosultsagVege,'2099.12.31') >= '" + kezdoDate.ToString("yyyy.MM.dd") +
                      "' AND HF.UgyfelID = " + ugyfelID + " )) ");
            sb.Append("ORDER BY BeerkezesDatuma ");

            return DataBaseFuncClass.RetriveWholeTable(new SelectString(sb.ToString(), "Result"), con);
        }


        /// <summary>
        /// Reloads the address grid for client id muti.
        /// </summary>
        void load_cimek(int muti)
        {

            UgyfelCimData = new UgyfelCimClass(muti, con);
            CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
            CimGridView.DataBind();
        }

        //...............................................

        private void IndokoltsagGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected row's data key is its HSNYIndokoltsagID. Rows.Find looks the row up by
            // the table's primary key and throws if the table has none.
            IndokoltsagMutato = Convert.ToInt32(IndokoltsagGridView.SelectedDataKey.Value.ToString());
            ujIndokoltsag = false;

            // These values are written to Session right away, in addition to Page_Unload, under
            // the same keys.
            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
            load_Indokoltsag(Indokoltsag.HSNYIndokDataTable.Rows.Find(IndokoltsagMutato));

            IndokoltsagPopup.Show();
        }

        protected void ButtonNewIndokoltsag_Click(object sender, EventArgs e)
        {
            // The new id is the highest existing HSNYIndokoltsagID plus 1. For example, ids 3 and
            // 7 give 8, and an empty table gives 1. The row is created detached and added to the
            // table only by the popup's save.
            int uj_mutatoszam = 0;
            foreach (DataRow dr in Indokoltsag.HSNYIndokDataTable.Rows)
            {
                if (Convert.ToInt32(dr["HSNYIndokoltsagID"]) > uj_mutatoszam)
                {
                    uj_mutatoszam = Convert.ToInt32(dr["HSNYIndokoltsagID"]);
                }
            }
            uj_mutatoszam += 1;
            IndokoltsagEditRow = Indokoltsag.HSNYIndokDataTable.NewRow();
            IndokoltsagEditRow["HSNYIndokoltsagID"] = uj_mutatoszam;

            IndokoltsagDDDB.GetDropDownList.SelectedValue = "0";

            ujIndokoltsag = true;
            IndokoltsagMutato = uj_mutatoszam;

            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
            IndokoltsagPopup.Show();
        }

        /// <summary>
        /// Discards the edit. A new IndokoltsagEditRow was never added, so it leaves no trace in
        /// the table.
        /// </summary>
        private void IndokoltsagCancelButton_Click(object sender, EventArgs e)
        {
            ujIndokoltsag = false;
            IndokoltsagMutato = -1;

            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;

            IndokoltsagPopup.Hide();
        }

        /// <summary>
        /// The chosen justification also sets the record state: value "1" selects state "1", and
        /// any other value selects state "2". EllatasraCheckBoxDB is unticked in both cases.
        /// </summary>
        private void IndokoltsagSaveButton_Click(object sender, EventArgs e)
        {
            HSNYKErrorMsgController.Set_Show_Errors(IndokoltsagVizsgalatPanel, true);
            Page.Validate("IndokoltsagAdatok");

            if (!Page.IsValid) return;

            if (IndokoltsagDDDB.GetDropDownList.SelectedValue == "1")
            //megindokolt! -> fel kér kell venni kérelmet
            {
                EllatasraCheckBoxDB.Checked = false;
                AllapotDDDB.GetDropDownList.SelectedValue = "1"; //Új kérelem
            }
            else
            //Nem megindokolt!
            {
                EllatasraCheckBoxDB.Checked = false;
                AllapotDDDB.GetDropDownList.SelectedValue = "2"; //Elutasítva
            }

            if (!ujIndokoltsag)
            //Ha nem új indokoltságot mentünk
            {
                save_Indokoltsag(Indokoltsag.HSNYIndokDataTable.Rows.Find(IndokoltsagMutato));
            }
            else
            //Ha új indokolt ságot adunk hozzá
            {
                save_Indokoltsag(IndokoltsagEditRow);
                // The row is filled by save_Indokoltsag before it is added, so it enters the table
                // complete.
                Indokoltsag.HSNYIndokDataTable.Rows.Add(IndokoltsagEditRow);
            }

            // Rebinds the grid so the added or changed row shows at once. The database is written
            // only in Save.
            IndokoltsagGridView.DataSource = Indokoltsag.HSNYIndokDataTable;
            IndokoltsagGridView.DataBind();

            ujIndokoltsag = false;
            IndokoltsagMutato = -1;

            Session[UniqCode + "ujIndokoltsag"] = ujIndokoltsag;
            Session[UniqCode + "PanaszMutato"] = IndokoltsagMutato;
            Session[UniqCode + "Indokoltsag"] = Indokoltsag;
            Session[UniqCode + "IndokoltsagEditRow"] = IndokoltsagEditRow;
            IndokoltsagPopup.Hide();

            // Queues another postback through IndokoltsagUpdatePanel after the popup closes.
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(Page.GetPostBackEventReference(IndokoltsagUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");

           RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        //------------------------------

        private void save_Indokoltsag(DataRow ParamRow)
        {

            // The record id comes from the grid control's Session key. The cast throws if the key
            // is absent, and Save overwrites this column with InsUpgIndex anyway.
            ParamRow["HSNYKerelemID"] = (int)Session["HSNYKerelemSzGC" + Request.Params["Iframe"] + "InsUpgIndex"];
            ParamRow["HSNYIndokoltsagAllapota"] = IndokoltsagDDDB.GetDropDownList.SelectedValue;
            ParamRow["VizsgalatIdeje"] = VizsgalatIdejeID.GetTextBox.Text;
            // The display text is derived from the value: "1" gives "Indokolt", and anything else
            // gives "Nem indokolt".
            if (IndokoltsagDDDB.GetDropDownList.SelectedValue.Equals("1"))
            {
                ParamRow["HSNYIndokoltsagAllapotaSzoveg"] = "Indokolt";
            }
            else
            {
                ParamRow["HSNYIndokoltsagAllapotaSzoveg"] = "Nem indokolt";
            }
        }

        //----------------------------------------


        private void load_Indokoltsag(DataRow ParamRow)
        {

            // Besides filling the popup fields, this also writes the record id from Session into
            // the row.
            ParamRow["HSNYKerelemID"] = (int)Session["HSNYKerelemSzGC" + Request.Params["Iframe"] + "InsUpgIndex"];
            IndokoltsagDDDB.GetDropDownList.SelectedValue = ParamRow["HSNYIndokoltsagAllapota"].ToString();
            VizsgalatIdejeID.FromDateField(ParamRow);



        }

        /// <summary>
        /// Replaces Indokoltsag with a new instance loaded for record muti, so any justification
        /// rows not yet saved are dropped.
        /// </summary>
        void load_Indokoltsagok(int muti)
        {
            Indokoltsag = new HSNYKerelemIndokoltsagClass(muti, con);
            IndokoltsagGridView.DataSource = Indokoltsag.HSNYIndokDataTable;
            IndokoltsagGridView.DataBind();
        }

        private static DataTable DeletedIndokoltsag = new DataTable();

        #endregion Init
    }
}
