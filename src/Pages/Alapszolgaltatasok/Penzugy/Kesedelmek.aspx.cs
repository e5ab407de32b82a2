/*
 * A web page that lists clients whose summed Hatralek in TerDijHavi is above zero, filtered by
 * three checkboxes, and lets the user edit one client's debt items, their PuKesFiz payment rows
 * and the client's PuKesFelsz rows. Page_PreInit restores every edit field from Session under keys
 * prefixed by UniqCode, handlers change those fields during the postback, and Page_Unload writes
 * them back. All edits stay in memory until OnSave writes them to the database through two data
 * adapters and per-row UPDATE calls. Other buttons fill a document template through KesedelmekINy
 * or export filtered TerDijHavi rows to Excel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using synoro.Class;

using synoro.Pages.UserControls;

using synoro.Pages.Alapszolgaltatasok;

using synoro.Pages.Alapszolgaltatasok.Penzugy.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Utils;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class Kesedelmek : System.Web.UI.Page
    {
        /// <summary>
        /// Replaced in Page_PreInit by "PuKes" plus the Iframe query value, so pages opened with
        /// different Iframe values keep separate Session entries.
        /// </summary>
        String UniqCode = "U0";
        //Adatbázisok elérésének konfigurációja
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Both data sources are rebuilt on every Page_Load from the current checkbox state and
        /// handed to KesedelmekSGC.
        /// </summary>
        SqlDataSource KesedelmekDS;
        SqlDataSource KesedelmekReszlDS;

        AdosTetelek myAdosTetelek;
        /// <summary>
        /// Passed to KesedelmekSGC.InitSzukitoControl as its menu identifier.
        /// </summary>
        private Int32 MenuNumber = 1412;
        private String Iframe
        {
            // Also forms part of the Session keys that KesedelmekSGC uses, for example
            // "KesedelmekSGC" + Iframe + "InsUpgIndex".
            get { return Request.QueryString["Iframe"]; }
        }

        /// <summary>
        /// TerDijHaviID of the debt item open in KesFizReszlPopup, or -1 when none is open;
        /// Page_Load shows the popup again while it is above -1.
        /// </summary>
        Int32 AdossagMutato = -1;
        /// <summary>
        /// True while PuKesFizEditRow is a new row that has not yet been added to
        /// PuKesFiz.PuKesFizDataTable.
        /// </summary>
        Boolean ujPuKesFiz;
        /// <summary>
        /// Key of the payment row being edited, or -1; while above -1, Page_Load shows the payment
        /// edit panel instead of the list.
        /// </summary>
        Int32 PuKesFizMutato = -1;
        PuKesFizClass PuKesFiz;
        DataRow PuKesFizEditRow;

        /// <summary>
        /// Same roles as the PuKesFiz fields, but for PuKesFelsz rows and PuKesFelszPopup.
        /// </summary>
        Boolean ujPuKesFelsz;
        Int32 PuKesFelszMutato = -1;
        PuKesFelszClass PuKesFelsz;
        DataRow PuKesFelszEditRow;

        /// <summary>
        /// While true, Page_Load shows KesedelmekINy again on every postback, until its close event
        /// clears the flag.
        /// </summary>
        Boolean IratmintaNyomtatas;
	    /// <summary>
	    /// Selects which group of popup fields save_session writes.
	    /// </summary>
	    protected enum popups
	    {
            PuKesFiz,
            PuKesFelsz
	    }

        SqlConnection con;

        /// <summary>
        /// Runs before Page_Load and restores the state that Page_Unload of the previous request
        /// stored.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            // On a non-postback request the session is abandoned; ASP.NET ends it after the
            // current request completes.
            if (!IsPostBack)
            {
                Session.Abandon();
            }

            // The database is chosen by the "Catalog" cookie, so a request without that cookie
            // fails here.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            UniqCode = "PuKes" + Request.QueryString["Iframe"];

            // Page_Unload writes all of these keys together, so checking one key is enough before
            // casting the others.
            if (Session[UniqCode + "AdossagMutato"] != null)
            {
                this.AdossagMutato = (Int32)Session[UniqCode + "AdossagMutato"];
                this.myAdosTetelek = (AdosTetelek)Session[UniqCode + "myAdosTetelek"];

                this.ujPuKesFiz = (Boolean)Session[UniqCode + "ujPuKesFiz"];
                this.PuKesFizMutato = (Int32)Session[UniqCode + "PuKesFizMutato"];
                this.PuKesFiz = (PuKesFizClass)Session[UniqCode + "PuKesFiz"];
                this.PuKesFizEditRow = (DataRow)Session[UniqCode + "PuKesFizEditRow"];

                this.ujPuKesFelsz = (Boolean)Session[UniqCode + "ujPuKesFelsz"];
                this.PuKesFelszMutato = (Int32)Session[UniqCode + "PuKesFelszMutato"];
                this.PuKesFelsz = (PuKesFelszClass)Session[UniqCode + "PuKesFelsz"];
                this.PuKesFelszEditRow = (DataRow)Session[UniqCode + "PuKesFelszEditRow"];
                
                this.IratmintaNyomtatas = (Boolean)Session[UniqCode + "IratmintaNyomtatas"];
            }

        }

        /// <summary>
        /// Writes only the chosen group of popup fields; handlers call it right after changing that
        /// group, and Page_Unload calls it for both groups.
        /// </summary>
        protected void save_session(popups part)
        {

            switch (part)
            {
                case popups.PuKesFiz:
                    Session[UniqCode + "ujPuKesFiz"] = this.ujPuKesFiz;
                    Session[UniqCode + "PuKesFizMutato"] = this.PuKesFizMutato;
                    Session[UniqCode + "PuKesFiz"] = this.PuKesFiz;
                    Session[UniqCode + "PuKesFizEditRow"] = this.PuKesFizEditRow;
                    break;
                case popups.PuKesFelsz:
                    Session[UniqCode + "ujPuKesFelsz"] = this.ujPuKesFelsz;
                    Session[UniqCode + "PuKesFelszMutato"] = this.PuKesFelszMutato;
                    Session[UniqCode + "PuKesFelsz"] = this.PuKesFelsz;
                    Session[UniqCode + "PuKesFelszEditRow"] = this.PuKesFelszEditRow;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs at the end of every request, so the Session holds whatever state the handlers left
        /// in the fields.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "AdossagMutato"] = this.AdossagMutato;
            Session[UniqCode + "IratmintaNyomtatas"] = this.IratmintaNyomtatas;
            Session[UniqCode + "myAdosTetelek"] = this.myAdosTetelek;

            save_session(popups.PuKesFiz);
            save_session(popups.PuKesFelsz);
        }

        /// <summary>
        /// Rebuilds the data sources and re-attaches all event handlers on every request, then
        /// reopens whichever popups and panels the restored state says were open.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Adatbázisok elérési utjainak beállitása				
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            //Default beállitás a mezőkre.
            MyMasterPage = (IErrorMasterP)(Page.Master);

            HtmlGenericControl MenuHeader = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuHeader.InnerText = "Pénzügy/Késedelmek nyilvántartása";

            // All three filters start checked, so the first listing counts only rows where
            // Kiegyenlitett, Elevult and Elengedett are all 0.
            if (!IsPostBack)
            {
                this.ElevCheckBoxDB.Checked = this.ElengedCheckBoxDB.Checked = this.KiegyeCheckBoxDB.Checked = true;
            }

            //Adatbázisok elérési utjainak beállitása
            StringBuilder sb = new StringBuilder();

            // Sums Hatralek per UgyfelID. Each checked box adds a "= 0" condition, so rows with
            // that flag set drop out of the sum. Example: with only KiegyeCheckBoxDB checked, rows
            // with Elevult=1 still count. The LEFT JOIN keeps clients that have no row in
            // EtkUgyfelAdatokCimmel, with null name columns.
            sb.Append("SELECT GB.UgyfelID,SHatralek,uf.UgyfelNev,uf.AnyjaNeve,uf.SzulIdoS");
            sb.Append(" FROM (select UgyfelID,SUM(Hatralek) AS SHatralek");
            sb.Append(" from TerDijHavi TDH WHERE 1=1");
            if (KiegyeCheckBoxDB.Checked)
                sb.Append(" AND Kiegyenlitett=0");
            if (ElevCheckBoxDB.Checked)
                sb.Append(" AND Elevult=0");
            if (ElengedCheckBoxDB.Checked)
                sb.Append(" AND Elengedett=0");
            sb.Append(" group by TDH.UgyfelID) AS GB");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = GB.UgyfelID");
            // Applied after grouping, so clients whose filtered rows sum to zero or less are not
            // listed.
            sb.Append(" WHERE SHatralek>0");
            sb.Append(" ORDER BY SHatralek DESC");

            KesedelmekDS = new SqlDataSource();
            KesedelmekDS.SelectCommand = sb.ToString();
            KesedelmekDS.ConnectionString = con.ConnectionString;

            sb = new StringBuilder();
            // A single totals row over the same checkbox filter, used as the detail source of the
            // grid control.
            sb.Append("SELECT SUM(HaviEtkDij) AS SHaviEtkDij,SUM(SzallDij) AS SSzallDij,SUM(HSNYDij) AS SHSNYDij,");
            sb.Append("SUM(FizetDij) AS SFizetDij,SUM(Hatralek) AS SHatralek");
            sb.Append(" FROM TerDijHavi");
            sb.Append(" WHERE 1=1");
            if (KiegyeCheckBoxDB.Checked)
                sb.Append(" AND Kiegyenlitett=0");
            if (ElevCheckBoxDB.Checked)
                sb.Append(" AND Elevult=0");
            if (ElengedCheckBoxDB.Checked)
                sb.Append(" AND Elengedett=0");
            sb.Append(" ORDER BY SHatralek");

            KesedelmekReszlDS = new SqlDataSource();
            KesedelmekReszlDS.SelectCommand = sb.ToString();
            sb = new StringBuilder();
            // This UpdateCommand holds a comma-separated table, key and column list rather than
            // SQL text.
            sb.Append("TerDijHavi,TerDijHaviID,Hatralek");
            KesedelmekReszlDS.UpdateCommand = sb.ToString();
            KesedelmekReszlDS.ConnectionString = con.ConnectionString;

            // A POPUP=1 query value makes the grid rows selectable.
            if (Request.QueryString["POPUP"] == "1")
                this.KesedelmekSGC.Kivalaszthato = true;
            this.KesedelmekSGC.InitSzukitoControl(this.KesedelmekPanel,
                this.KesedelmekReszletesAdatokPanel,
                "UgyfelID", "UgyfelNev",
                this.KesedelmekDS,
                this.KesedelmekReszlDS,
                this.MenuNumber, this.IsPostBack, this.SzurokPanel, false);

            // Event handlers are attached again on every request because nothing keeps them
            // between postbacks.
            this.KesedelmekSGC.Edit_Mode_Event += new
                SzukitoGridControl.Sajat_Delegate(this.KesedelmekSGC_Edit_Mode_Event);

            this.KesedelmekSzukButCont.BtnSave_Click += new System.EventHandler(this.OnSave);
            this.KesedelmekSzukButCont.BtnCancel_Click += new System.EventHandler(this.OnCancel);

            this.KiegyeCheckBoxDB.CheckedChanged +=
                new System.EventHandler(this.SzuroValtozas);

            this.ElengedCheckBoxDB.CheckedChanged +=
                new System.EventHandler(this.SzuroValtozas);

            this.ElevCheckBoxDB.CheckedChanged +=
                new System.EventHandler(this.SzuroValtozas);

            this.AdossagGridView.SelectedIndexChanged +=
                new EventHandler(this.AdossagGridView_SelectedIndexChanged);

            this.ReszletesPuKesFizBPC.BtnSave_Click +=
                new System.EventHandler(this.ReszletesPuKesFiz_SaveButton_Click);

            this.ReszletesPuKesFizBPC.BtnCancel_Click +=
                new System.EventHandler(this.ReszletesPuKesFiz_CancelButton_Click);

            this.PuKesFizGridView.SelectedIndexChanged +=
                new EventHandler(this.PuKesFizGridView_SelectedIndexChanged);

            this.ReszletesPuKesBeFizBPC.BtnSave_Click +=
                new System.EventHandler(this.ReszletesPuKesBeFizBPC_SaveButton_Click);

            this.ReszletesPuKesBeFizBPC.BtnCancel_Click +=
                new System.EventHandler(this.ReszletesPuKesBeFizBPC_CancelButton_Click);


            this.ReszletesPuKesFelszBPC.BtnSave_Click +=
                new System.EventHandler(this.PuKesFelszSaveButton_Click);

            this.ReszletesPuKesFelszBPC.BtnCancel_Click +=
                new System.EventHandler(this.PuKesFelszCancelButton_Click);

            this.PuKesFelszGridView.SelectedIndexChanged +=
                new EventHandler(this.PuKesFelszGridView_SelectedIndexChanged);

            // The payment edit panel and the payment list are mutually exclusive, and
            // PuKesFizMutato decides which one is visible.
            if (this.PuKesFizMutato > -1)
            {
                vis_ReszletesPuKesBeFiz(true);
            }
            else
            {
                vis_ReszletesPuKesBeFiz(false);
            }

            if (this.AdossagMutato > -1)
            {
                this.KesFizReszlPopup.Show();
            }            

            if (this.PuKesFelszMutato > -1)
            {
                this.PuKesFelszPopup.Show();
            }

            // While the print flag is set, the control is shown in upload mode or template mode,
            // following its own feltolt flag.
            this.KesedelmekINy.Close_Nyomtato_Event += new IratmintaNyomtato.Close_Nyomtato_Delegate(this.KesedelmekINy_Close_Nyomtato_Event);
            if (this.IratmintaNyomtatas)
            {
                if (this.KesedelmekINy.feltolt)
                {
                    this.KesedelmekINy.Show_Feltoltes(con);
                }
                else
                {
                    this.KesedelmekINy.Show_Iratmintak(con);
                }
            }
        }

        /// <summary>
        /// Also writes the flag to Session straight away, instead of waiting for Page_Unload.
        /// </summary>
        void KesedelmekINy_Close_Nyomtato_Event()
        {
            this.IratmintaNyomtatas = false;

            Session[UniqCode + "IratmintaNyomtatas"] = this.IratmintaNyomtatas;
        }

        /// <summary>
        /// Replaces PuKesFelsz, so any unsaved PuKesFelsz rows for the previous client are dropped.
        /// </summary>
        void load_PuKesFelsz(Int32 muti)
        {
            PuKesFelsz = new PuKesFelszClass(muti, con);
            PuKesFelszGridView.DataSource = PuKesFelsz.PuKesFelszDataTable;
            PuKesFelszGridView.DataBind();
        }

        /// <summary>
        /// Fills a template for the client stored under the grid control's InsUpgIndex Session key.
        /// The header query joins on MasFizetDijatID, so name and address come from that person.
        /// IdoHatralek is a placeholder column that is overwritten below. Nothing is shown unless
        /// the client has at least one open row with Hatralek above 0.
        /// </summary>
        protected void PrintFelszButton_Click(object sender, EventArgs e)
        {
            Int32 UgyfelID = Convert.ToInt32(Session["KesedelmekSGC" + Request.QueryString["Iframe"] + "InsUpgIndex"]);

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT TOP 1 uf.UgyfelNev,uf.SzulIdoS,uf.AnyjaNeve,");
            sb.Append("uf.AnyjaNeve AS IdoHatralek,uf.UgyfelCim AS UgyfelCim");
            sb.Append(" FROM TerDijHavi TD");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = TD.MasFizetDijatID");
            sb.Append(" WHERE TD.UgyfelID=" + UgyfelID);
            sb.Append(" AND Kiegyenlitett=0 AND Elevult=0 AND Elengedett=0 AND Hatralek>0");

            DataTable myPrintTable = new DataTable();
            myPrintTable = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);
            if (myPrintTable.Rows.Count == 1)
            {
                sb = new StringBuilder();
                // Style 102 formats HatarIdo as yyyy.mm.dd; a null date becomes an empty string.
                sb.Append("SELECT ISNULL(CONVERT(VARCHAR(10), HatarIdo, 102), '') AS EsedekessegeS,Hatralek");
                sb.Append(" FROM TerDijHavi TD");
                sb.Append(" WHERE TD.UgyfelID=" + UgyfelID);
                sb.Append(" AND Kiegyenlitett=0 AND Elevult=0 AND Elengedett=0 AND Hatralek>0");
                sb.Append(" ORDER BY HatarIdo");
                DataTable dt = new DataTable();
                dt = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);
                if (dt.Rows.Count > 0)
                {
                    sb = new StringBuilder();
                    // Each open item becomes one line "yyyy.mm.dd amount" ending in a vertical tab
                    // and a newline, in due-date order; all lines are joined into the single
                    // IdoHatralek cell.
                    foreach (DataRow dr in dt.Rows)
                    {
                        sb.AppendLine(dr["EsedekessegeS"] + " " + dr["Hatralek"] + "\v");
                    }
                    myPrintTable.Rows[0]["IdoHatralek"] = sb.ToString();

                    KesedelmekINy.Show_Iratmintak(con, myPrintTable);
                }
            }
        }

        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            // IratVariables and IratHelps are index-aligned: the i-th placeholder is described by
            // the i-th help text, so both arrays must change together.
            this.KesedelmekINy.IratVariables = new String[]
            {
                "&Hatral","&EsedekessegeS", "&UgyfelNev","&AnyjaNeve","&SzulidoS", "&UgyfelCim"
            };

            this.KesedelmekINy.IratHelps = new String[]
            {
                "Hátralék","Esedékesség dátuma", "Ügyfél neve", "Ügyfél Anyja neve", "Ügyfél születésének dátuma", "Ügyfél címe"
            };

            // Setting the flag keeps the upload dialog open across the following postbacks,
            // through Page_Load.
            this.IratmintaNyomtatas = true;

            Session[UniqCode + "IratmintaNyomtatas"] = this.IratmintaNyomtatas;

            KesedelmekINy.Reset();
            KesedelmekINy.Show_Feltoltes(con);
        }

        /// <summary>
        /// Handles a change of any of the three filter checkboxes.
        /// </summary>
        void SzuroValtozas(Object sender, EventArgs e)
        {
            //Session frissités message elküldése
            String KesUtoni = "KesedelmekSGC" + Request.QueryString["Iframe"];

            // Clears the grid control's cached status under its Iframe-specific key.
            Session[KesUtoni + "t_SzCoStatusz"] = null;

            //Szukitő panel frissités
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            // Registers a startup script that posts back on KesedelmekPanel with argument "PBArg",
            // which triggers one more round trip after this response.
            sb.Append(ClientScript.GetPostBackEventReference(KesedelmekPanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Runs when KesedelmekSGC enters edit mode for a client. It hides the filters, shows the
        /// client's name data, and loads that client's PuKesFelsz rows and its debt items (filtered
        /// by the current checkboxes) into AdossagGridView.
        /// </summary>
        protected void KesedelmekSGC_Edit_Mode_Event()
        {
            this.SzurokPanel.Visible = false;

            this.KesedelmekBtnNyitZar.SzukitoGC_Edit_Mode_Event();

            Int32 UgyfelID = Convert.ToInt32(Session["KesedelmekSGC" + this.Iframe + "InsUpgIndex"]);
            DataRow EtkDR
                = DataBaseFuncClass.RetriveOneRow(
                String.Format(
                "SELECT UgyfelNev,AnyjaNeve,SzulIdoS FROM EtkUgyfelAdatokCimmel WHERE UgyfelID={0}", UgyfelID), con);

            // A missing client row leaves the labels with whatever text they had before.
            if (EtkDR != null)
            {
                this.UgyfelNevTextBoxLabel.Text = EtkDR["UgyfelNev"].ToString();
                this.SzulIdoSTextBoxLabel.Text = EtkDR["SzulIdoS"].ToString();
                this.AnyjaNeveTextBoxLabel.Text = EtkDR["AnyjaNeve"].ToString();
            }

            // Both the PuKesFelsz rows and the debt items are loaded from the grid control's
            // InsUpgIndex property.
            Int32 kesmuti = this.KesedelmekSGC.InsUpgIndex;

            load_PuKesFelsz(kesmuti);

            //adósságok beolvasása
            this.myAdosTetelek = new AdosTetelek(kesmuti, con, this.KiegyeCheckBoxDB.Checked, this.ElevCheckBoxDB.Checked, this.ElengedCheckBoxDB.Checked);

            this.AdossagGridView.DataSource = this.myAdosTetelek.AdosTetelekDataTable;
            this.AdossagGridView.DataKeyNames = new String[] { "TerDijHaviID" };
            this.AdossagGridView.DataBind();

            // The panel grows 40 units per debt item on top of 280; with 3 items it is 400.
            this.KesAdatokColPanExt.ExpandedSize = 280 + 40 * this.myAdosTetelek.AdosTetelekDataTable.Rows.Count;

            this.NewPuKesFizButton.Enabled = this.NewPuKesFelszgButton.Enabled = true;
        }

        /// <summary>
        /// Shows the filters again and leaves the grid control's edit mode without saving.
        /// </summary>
        protected void OnCancel(Object sender, EventArgs e)
        {
            this.SzurokPanel.Visible = true;

            this.KesedelmekSGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// Writes all pending edits: payment rows, PuKesFelsz rows, then each modified debt item as
        /// a single UPDATE on TerDijHavi. Only the payment set of the debt item opened last is held
        /// in PuKesFiz, so that is the only set written. Requires myAdosTetelek, which
        /// KesedelmekSGC_Edit_Mode_Event fills.
        /// </summary>
        protected void OnSave(Object sender, EventArgs e)
        {
            //Mentés
            if(con.State != ConnectionState.Open)
                con.Open();

            if (this.PuKesFiz != null)
                this.PuKesFiz.PuKesFizSqlDataAdapter.Update(this.PuKesFiz.PuKesFizDataTable);

            // The connection state is checked again before the second adapter runs.
            if(con.State != ConnectionState.Open)
                con.Open();

            if (this.PuKesFelsz != null)
                this.PuKesFelsz.PuKesFelszSqlDataAdapter.Update(this.PuKesFelsz.PuKesFelszDataTable);

            foreach (DataRow dr in this.myAdosTetelek.AdosTetelekDataTable.Rows)
            {
                // Only rows changed in ReszletesPuKesFiz_SaveButton_Click are Modified; every
                // other row is skipped.
                if (dr.RowState == DataRowState.Modified)
                {
                    StringBuilder sb = new StringBuilder();
                    // Booleans are written as 1 or 0 and the lines are joined into one SET list,
                    // with a comma after every assignment except Hatralek.
                    sb.AppendLine("Kiegyenlitett=" + ((Boolean)dr["Kiegyenlitett"] == true ? "1" : "0") + ",");
                    sb.AppendLine("Elengedett=" + ((Boolean)dr["Elengedett"] == true ? "1" : "0") + ",");
                    sb.AppendLine("Elevult=" + ((Boolean)dr["Elevult"] == true ? "1" : "0") + ",");
                    sb.AppendLine(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Hatralek={0}", dr["Hatralek"])); // the SQL number, not the page culture's "4000,00"

                    DataBaseFuncClass.UpdateMoreCell("TerDijHavi", sb.ToString(),
                        String.Format("TerDijHaviID={0}", dr["TerDijHaviID"]), con);
                }

            }
            // After saving, the page resets its selection, leaves edit mode and abandons the
            // session, so no restored state carries over.
            con.Close();

            this.AdossagMutato = -1;
            this.KesedelmekSGC.CancelButton_Click(null, null);
            Session.Abandon();
            
        }

        /// <summary>
        /// When miben is '1', returns the first element of the first Szoveg.PuTartTip entry whose
        /// second element equals mit as text. Any other miben, or no match, returns an empty
        /// string.
        /// </summary>
        private String Etk_Log_DDL_naplo(Int32 mit, char miben)
        {
            if (miben == '1')
            {
                foreach (String[] item in Szoveg.PuTartTip)
                {
                    if (item[1] == mit.ToString())
                        return item[0];
                }
            }
            return "";
        }

        //Fizetendő adóssók
        //Adossag szelektálás
        protected void AdossagGridView_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // The selected key is a TerDijHaviID. Its flags are copied into the popup checkboxes,
            // and its payments replace PuKesFiz, which drops any unsaved payments of a previously
            // opened item.
            this.AdossagMutato = Convert.ToInt32(AdossagGridView.SelectedDataKey.Value.ToString());

            foreach (DataRow dr in this.myAdosTetelek.AdosTetelekDataTable.Rows)
            {
                if (Convert.ToInt32(dr["TerDijHaviID"].ToString()) == this.AdossagMutato)
                {
                    this.KiegyenlitettCheckBoxDB.Checked = (Boolean)dr["Kiegyenlitett"];
                    this.ElengedettCheckBoxDB.Checked = (Boolean)dr["Elengedett"];
                    this.ElevultCheckBoxDB.Checked = (Boolean)dr["Elevult"];
                }
            }

            load_PuKesFiz(this.AdossagMutato);

            this.KesFizReszlPopup.Show();
        }

        /// <summary>
        /// Sums FizetDij over the payment rows that are not deleted; reading a field of a deleted
        /// DataRow throws. It then sets the open item's Hatralek to its own FizetDij minus that
        /// sum. Example: FizetDij 10000 with payments of 3000 and 2500 gives Hatralek 4500. The
        /// changes stay in memory until OnSave.
        /// </summary>
        void ReszletesPuKesFiz_SaveButton_Click(Object sender, EventArgs e)
        {
            Decimal SzumFizetDij = 0;
            foreach (DataRow dr in this.PuKesFiz.PuKesFizDataTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    SzumFizetDij += Convert.ToDecimal(dr["FizetDij"]);
                }
            }

            foreach (DataRow dr in this.myAdosTetelek.AdosTetelekDataTable.Rows)
            {
                if (Convert.ToInt32(dr["TerDijHaviID"].ToString()) == this.AdossagMutato)
                {
                    Decimal FizetDij = Convert.ToDecimal(dr["FizetDij"]);
                    dr["Hatralek"] = FizetDij - SzumFizetDij;

                    // Stored as 1 or 0; OnSave later reads these columns back as Boolean.
                    dr["Kiegyenlitett"] = (this.KiegyenlitettCheckBoxDB.Checked == true ? 1 : 0);
                    dr["Elengedett"] = (this.ElengedettCheckBoxDB.Checked == true ? 1 : 0);
                    dr["Elevult"] = (this.ElevultCheckBoxDB.Checked == true ? 1 : 0);
                }
            }
            AdossagGridView.DataSource = this.myAdosTetelek.AdosTetelekDataTable;
            AdossagGridView.DataKeyNames = new String[] { "TerDijHaviID" };
            AdossagGridView.DataBind();

            this.AdossagMutato = -1;
            KesFizReszlPopup.Hide();
        }

        /// <summary>
        /// Closes the popup without touching the debt item; payment rows already changed in
        /// PuKesFiz stay changed.
        /// </summary>
        void ReszletesPuKesFiz_CancelButton_Click(Object sender, EventArgs e)
        {
            this.AdossagMutato = -1;
            KesFizReszlPopup.Hide();
        }

        /// <summary>
        /// Rows.Find needs a primary key on PuKesFizDataTable and returns null if the key is not
        /// present.
        /// </summary>
        void PuKesFizGridView_SelectedIndexChanged(Object sender, EventArgs e)
        {
            PuKesFizMutato = Convert.ToInt32(PuKesFizGridView.SelectedDataKey.Value.ToString());

            save_session(popups.PuKesFiz);

            bind_PuKesFiz(PuKesFiz.PuKesFizDataTable.Rows.Find(PuKesFizMutato));
            vis_ReszletesPuKesBeFiz(true);
        }

        /// <summary>
        /// true shows the single-payment edit panel; false shows the payment list and its header
        /// panel.
        /// </summary>
        protected void vis_ReszletesPuKesBeFiz(Boolean befiz)
        {
            PuKesBeFizPanel.Visible = befiz;

            this.PuKesFizVezPanel.Visible = this.PuKesFizPanel.Visible = !befiz;
        }

        /// <summary>
        /// The new key is one more than the largest PuKesFizID in the loaded table: an empty table
        /// gives 1, and keys 3 and 7 give 8. The row is created but is added only when it is saved.
        /// </summary>
        protected void NewPuKesFizButton_Click(Object sender, EventArgs e)
        {
            ujPuKesFiz = true;

            //Következő ID
            int ujID = 0;
            foreach (DataRow dr in this.PuKesFiz.PuKesFizDataTable.Rows)
            {
                int PuKesFizsor = Convert.ToInt32(dr["PuKesFizID"]);
                if (PuKesFizsor > ujID)
                {
                    ujID = PuKesFizsor;
                }
            }
            ujID++;

            //Szöveges mezők
            FizetMikorInputDate.Text = "";

            FizetDijTextBoxLabel.Text = "";

            //Datarow létrehozása
            PuKesFizEditRow = PuKesFiz.PuKesFizDataTable.NewRow();
            PuKesFizEditRow["PuKesFizID"] = ujID;

            //Poup-beli ID mentés
            PuKesFizMutato = ujID;



            save_session(popups.PuKesFiz);

            vis_ReszletesPuKesBeFiz(true);
        }

        /// <summary>
        /// Existing rows are edited in place and found by key. A new row is filled first and added
        /// afterwards, so it enters the table with its values set. Either way, the list is rebound
        /// and the edit state is reset.
        /// </summary>
        void ReszletesPuKesBeFizBPC_SaveButton_Click(Object sender, EventArgs e)
        {
            this.Page.Validate("PuKesFizAdatok");

            if (!this.Page.IsValid)
            {
                return;
            }

            //Update vagy Insert kiválasztása
            if (!ujPuKesFiz)
            {
                save_PuKesFiz(PuKesFiz.PuKesFizDataTable.Rows.Find(PuKesFizMutato));
            }
            else
            {
                save_PuKesFiz(PuKesFizEditRow);
                PuKesFiz.PuKesFizDataTable.Rows.Add(PuKesFizEditRow);
            }

            PuKesFizGridView.DataSource = PuKesFiz.PuKesFizDataTable;
            PuKesFizGridView.DataBind();

            ujPuKesFiz = false;
            PuKesFizMutato = -1;

            save_session(popups.PuKesFiz);

            vis_ReszletesPuKesBeFiz(false);
        }

        void ReszletesPuKesBeFizBPC_CancelButton_Click(Object sender, EventArgs e)
        {
            ujPuKesFiz = false;
            PuKesFizMutato = -1;

            save_session(popups.PuKesFiz);

            vis_ReszletesPuKesBeFiz(false);
        }

        //PuKesFiz
        void save_PuKesFiz(DataRow SaveRow)
        {
            SaveRow["PuKesedelmek"] = this.AdossagMutato;
            FizetMikorInputDate.FillDataRow(ref SaveRow, "FizetMikor");
            SaveRow["FizetDij"] = FizetDijTextBoxLabel.Text;
        }

        /// <summary>
        /// Fills the edit panel from a row; the reverse of save_PuKesFiz.
        /// </summary>
        void bind_PuKesFiz(DataRow SaveRow)
        {
            FizetMikorInputDate.FromDataRow(SaveRow, "FizetMikor");
            FizetDijTextBoxLabel.Text = SaveRow["FizetDij"].ToString();
        }

        /// <summary>
        /// Replaces PuKesFiz and rebinds its grid; called when a debt item is opened.
        /// </summary>
        void load_PuKesFiz(Int32 muti)
        {
            PuKesFiz = new PuKesFizClass(muti, con);
            PuKesFizGridView.DataSource = PuKesFiz.PuKesFizDataTable;
            PuKesFizGridView.DataBind();
        }

        //PuKesFelsz
        protected void PuKesFelszGridView_SelectedIndexChanged(Object sender, EventArgs e)
        {
            this.PuKesFelszMutato = Convert.ToInt32(PuKesFelszGridView.SelectedDataKey.Value.ToString());

            save_session(popups.PuKesFelsz);

            bind_PuKesFelsz(this.PuKesFelsz.PuKesFelszDataTable.Rows.Find(this.PuKesFelszMutato));

            this.PuKesFelszPopup.Show();
        }

        /// <summary>
        /// Works like the payment save: it validates group "PuKesFelszAdatok", updates the row in
        /// place or adds the new row, then rebinds, resets the state and hides the popup.
        /// </summary>
        protected void PuKesFelszSaveButton_Click(Object sender, EventArgs e)
        {
            this.Page.Validate("PuKesFelszAdatok");

            if (!this.Page.IsValid)
            {
                return;
            }

            //Update vagy Insert kiválasztása
            if (!ujPuKesFelsz)
            {
                this.save_PuKesFelsz(PuKesFelsz.PuKesFelszDataTable.Rows.Find(this.PuKesFelszMutato));
            }
            else
            {
                save_PuKesFelsz(PuKesFelszEditRow);
                PuKesFelsz.PuKesFelszDataTable.Rows.Add(PuKesFelszEditRow);
            }

            PuKesFelszGridView.DataSource = PuKesFelsz.PuKesFelszDataTable;
            PuKesFelszGridView.DataBind();

            ujPuKesFelsz = false;
            PuKesFelszMutato = -1;

            save_session(popups.PuKesFelsz);

            this.PuKesFelszPopup.Hide();
        }

        /// <summary>
        /// Drops the pending new row, if there is one, because it was never added to the table.
        /// </summary>
        protected void PuKesFelszCancelButton_Click(Object sender, EventArgs e)
        {
            ujPuKesFelsz = false;
            PuKesFelszMutato = -1;

            save_session(popups.PuKesFelsz);

            this.PuKesFelszPopup.Hide();
        }

        /// <summary>
        /// The key is the largest PuKesFelszID plus one, 1 for an empty table. Hatralek starts at 0
        /// - 0 = 0 in both the row and the text box.
        /// </summary>
        protected void NewPuKesFelszgButton_Click(Object sender, EventArgs e)
        {
            ujPuKesFelsz = true;

            //Következő ID
            int ujID = 0;
            foreach (DataRow dr in PuKesFelsz.PuKesFelszDataTable.Rows)
            {
                int PuKesFelszsor = Convert.ToInt32(dr["PuKesFelszID"]);
                if (PuKesFelszsor > ujID)
                {
                    ujID = PuKesFelszsor;
                }
            }
            ujID++;

            //Datarow létrehozása
            PuKesFelszEditRow = PuKesFelsz.PuKesFelszDataTable.NewRow();
            PuKesFelszEditRow["PuKesFelszID"] = ujID;

            // Számított mezők kiszámitása
            Decimal KedDij = 0;
            Decimal KedDij2 = 0;
            Decimal HatralekOssz = KedDij - KedDij2;
            PuKesFelszEditRow["Hatralek"] = KedDij - KedDij2;
            Hatralek2TextBoxLabel.Text = HatralekOssz.ToString();


            //Szöveges mezők
            IktatoszamTextBoxLabel.Text = "";
            FelszMikorInputDate.Text = "";

            //Poup-beli ID mentés
            PuKesFelszMutato = ujID;

            save_session(popups.PuKesFelsz);

            this.PuKesFelszPopup.Show();
        }

        /// <summary>
        /// Unlike payments, this links the row to the value under the grid control's InsUpgIndex
        /// Session key, not to a debt item. Hatralek is taken from the text box as text.
        /// </summary>
        void save_PuKesFelsz(DataRow SaveRow)
        {
            SaveRow["PuKesedelmek"] = Session["KesedelmekSGC" + Request.QueryString["Iframe"] + "InsUpgIndex"];
            SaveRow["Iktatoszam"] = IktatoszamTextBoxLabel.Text;
            SaveRow["Hatralek"] = this.Hatralek2TextBoxLabel.Text;
            FelszMikorInputDate.FillDataRow(ref SaveRow, "FelszMikor");
        }

        /// <summary>
        /// Fills the popup fields from a row; the reverse of save_PuKesFelsz.
        /// </summary>
        void bind_PuKesFelsz(DataRow SaveRow)
        {
            IktatoszamTextBoxLabel.Text = SaveRow["Iktatoszam"].ToString();
            FelszMikorInputDate.FromDataRow(SaveRow, "FelszMikor");
            Hatralek2TextBoxLabel.Text = SaveRow["Hatralek"].ToString();
        }

        /// <summary>
        /// Exports every TerDijHavi row that passes the checkbox filter, joined on UgyfelID and
        /// ordered by name. The flags are shown as 'Nem' or 'Igen'. The ten headers in Mezonevek
        /// follow the ten selected columns in order. A separate connection is opened from the
        /// Catalog cookie.
        /// </summary>
        protected void EllatottButton_Click(Object sender, EventArgs e)
        {
            DataTable myPrintTable = new DataTable();

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT uf.UgyfelNev,uf.SzulIdoS,uf.AnyjaNeve,uf.UgyfelCim AS UgyfelCim,");
            sb.Append("ISNULL(CONVERT(VARCHAR(10), HatarIdo, 102), '') AS EsedekessegeS,FizetDij,Hatralek,");
            sb.Append("(CASE Kiegyenlitett WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Kiegyen,");
            sb.Append("(CASE Elevult WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Elev,");
            sb.Append("(CASE Elengedett WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Eleng");
            sb.Append(" FROM TerDijHavi TD");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = TD.UgyfelID");
            sb.Append(" WHERE 1=1");
            if (KiegyeCheckBoxDB.Checked)
                sb.Append(" AND Kiegyenlitett=0");
            if (ElevCheckBoxDB.Checked)
                sb.Append(" AND Elevult=0");
            if (ElengedCheckBoxDB.Checked)
                sb.Append(" AND Elengedett=0");
            sb.Append(" ORDER BY UgyfelNev");

            SqlConnection printCon = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            myPrintTable = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), printCon);

            String[] Mezonevek = { "Ellátott neve", "Szül.idő", "Anyja neve", "Címe", "Esedékessége", "Eredeti összeg", "Aktuális hátralék", "Kiegyenlített", "Elévült", "Elengedett" };

            // The export object receives Response and is not used after it is constructed.
            ExportExcelbeSzumma eeb = new ExportExcelbeSzumma(myPrintTable, "Késedelmek ellátott személye szerint", Mezonevek, Response);
        }

        /// <summary>
        /// Like EllatottButton_Click, but the address data come from the person joined on
        /// MasFizetDijatID. The client's own name is added as EllNeve through a subquery, so there
        /// are eleven columns and eleven headers.
        /// </summary>
        protected void FizSzemButton_Click(Object sender, EventArgs e)
        {
            DataTable myPrintTable = new DataTable();

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT (select EL.UgyfelNev from EtkUgyfelAdatokCimmel EL where EL.UgyfelID = TD.UgyfelID) AS EllNeve,");
            sb.Append("uf.UgyfelNev,uf.SzulIdoS,uf.AnyjaNeve,uf.UgyfelCim AS UgyfelCim,");
            sb.Append("ISNULL(CONVERT(VARCHAR(10), HatarIdo, 102), '') AS EsedekessegeS,FizetDij,Hatralek,");
            sb.Append("(CASE Kiegyenlitett WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Kiegyen,");
            sb.Append("(CASE Elevult WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Elev,");
            sb.Append("(CASE Elengedett WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Eleng");
            sb.Append(" FROM TerDijHavi TD");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = TD.MasFizetDijatID");
            sb.Append(" WHERE 1=1");
            if (KiegyeCheckBoxDB.Checked)
                sb.Append(" AND Kiegyenlitett=0");
            if (ElevCheckBoxDB.Checked)
                sb.Append(" AND Elevult=0");
            if (ElengedCheckBoxDB.Checked)
                sb.Append(" AND Elengedett=0");
            sb.Append(" ORDER BY UgyfelNev");

            SqlConnection printCon = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            myPrintTable = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), printCon);

            String[] Mezonevek = { "Ellátott neve","Fizető személy neve", "Szül.idő", "Anyja neve", "Címe", "Esedékessége", "Eredeti összeg", "Aktuális hátralék", "Kiegyenlített", "Elévült", "Elengedett" };

            ExportExcelbeSzumma eeb = new ExportExcelbeSzumma(myPrintTable, "Késedelmek fizető személy szerint", Mezonevek, Response);
        }
    }
}
