/*
 * Lists clients whose UgyfelID appears as a nonzero SzuloID or GyamGondnokID in
 * SzulokGyamVagyonkez, in a grid whose edit button reads Választ. After a pick, the page shows
 * that person and the clients linked to them. SelData_HSNYKepviseltek builds the grid query, and
 * ClsHSNYKepviseltek runs the second query for one chosen ID into a DataTable. Edit_Event copies
 * the chosen grid row into DTSel and fills both GridViews. Page_Unload writes DTSel and the loaded
 * list to Session, and Page_Init reads them back, under keys built from the Iframe query value.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Data;
using System.Web.UI.HtmlControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class SelData_HSNYKepviseltek : OsSzukitoTablaAdatok
    {
        /// <summary>
        /// UgyfelID is listed with no filter and a false flag. Edit_Event reads UgyfelID from the
        /// grid's rows, so the select must keep returning that column.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("UgyfelID", "UgyfelID", 40, HorizontalAlign.Left, SzuroType.Nincs, false);
            TOK.Add("TitulusNev", "Titulus", 80, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Név", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJ szám", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelCim", "Cím", 450, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Telefon", "Telefon", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Mobil", "Mobil", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("EMail", "EMail", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT EUAC.UgyfelID,UgyfelNev,Neme,SzulIdoS,SzulHely,AnyjaNeve,Mobil,Telefon,EMail,Tipus,");
            strSQL.Append("TAJSzam,Aktiv,TitulusID,UgyfelCim,TitulusNev,rontott,TitulusNev,SzocTipusID");

            SSS.select_string = strSQL.ToString();

            SSS.from_string = "FROM EtkUgyfelAdatokCimmel AS EUAC";

            strSQL = new StringBuilder();
            // Keeps rows with Aktiv = 1 and rontott = 0 whose UgyfelID appears as a nonzero
            // SzuloID or GyamGondnokID in a SzulokGyamVagyonkez row that also has Rontott = 0 and
            // Aktiv = 1. UNION merges the two ID lists without duplicates.
            strSQL.Append("WHERE Aktiv = 1 AND rontott=0 AND EUAC.UgyfelID IN(");
            strSQL.Append("SELECT SzuloID AS Kepv FROM SzulokGyamVagyonkez WHERE SzuloID>0");
            strSQL.Append(" AND Rontott=0 AND Aktiv=1");
            strSQL.Append(" UNION");
            strSQL.Append(" SELECT GyamGondnokID AS Kepv FROM SzulokGyamVagyonkez WHERE GyamGondnokID>0");
            strSQL.Append(" AND Rontott=0 AND Aktiv=1");
            strSQL.Append(")");
            SSS.where_string = strSQL.ToString();

            SSS.orderby_string = "ORDER BY UgyfelNev";
        }

        public override void Init()
        {
            // Paging starts at page 1 with 10 rows, and the columns are defined before the select
            // strings. InsertURL points into the SzocEtk module.
            this.MainIndex = "UgyfelID";
            this.orderNev = "";

            this.RowPerPage = 10;
            this.PagerPage = 1;

            this.Set_TablaOszlopok();
            this.Set_SzukitoSelectString();

            this.InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
        }
    }

    /// <summary>
    /// The constructor does all the work: it loads, for one person ID, the matching
    /// EtkUgyfelAdatokCimmel rows into DTDataTable.
    /// </summary>
    public class ClsHSNYKepviseltek
    {
        public DataTable DTDataTable;

        public ClsHSNYKepviseltek(int kinek, SqlConnection con)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT EUAC.UgyfelID,UgyfelNev,Neme,SzulIdoS,SzulHely,AnyjaNeve,Telefon,EMail,Tipus,");
            strSQL.Append("TAJSzam,Aktiv,TitulusID,UgyfelCim,TitulusNev,rontott,TitulusNev,SzocTipusID");

            strSQL.Append(" FROM EtkUgyfelAdatokCimmel AS EUAC");

            strSQL.Append(" WHERE Aktiv = 1 AND rontott=0 AND EUAC.UgyfelID IN(");
            // kinek fills both placeholders, so a row matches when the ID is in either role. For
            // example, kinek 42 gives (SzuloID=42 OR GyamGondnokID=42).
            strSQL.Append(String.Format(" SELECT UgyfelID FROM SzulokGyamVagyonkez WHERE (SzuloID={0} OR GyamGondnokID={1})", kinek, kinek));
            strSQL.Append(" AND Rontott=0 AND Aktiv=1");
            strSQL.Append(")");  

            strSQL.Append("ORDER BY UgyfelNev");

            SqlCommand com = con.CreateCommand();
            com.CommandText = strSQL.ToString();

            SqlDataAdapter ad = new SqlDataAdapter(com);

            DTDataTable = new DataTable();
            // The connection is opened only when it is not already open, and it is closed after a
            // successful Fill either way, so a caller that passes an open connection gets it back
            // closed.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            ad.Fill(DTDataTable);

            con.Close();
        }
    }

    public partial class HSNYKepviseltek_Select : System.Web.UI.Page
    {

        IErrorMasterP MyMasterPage;
        /// <summary>
        /// This default is replaced in Page_Init by a value built from the Iframe query.
        /// </summary>
        private string UniqCode = "U0";
        ClsHSNYKepviseltek myClsHSNYKepviseltek;
        SqlConnection con;
        public DataTable DTSel;
        #region Events

        private String MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Keys are prefixed per Iframe value; for example, Iframe=2 gives
            // KEP2myClsHSNYKepviseltek and KEP2DTSel. The fields are read before the first-request
            // Session.Clear, so they keep what they held, and Page_Unload stores them again.
            UniqCode = "KEP" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "myClsHSNYKepviseltek"] != null)
                myClsHSNYKepviseltek = (ClsHSNYKepviseltek)Session[UniqCode + "myClsHSNYKepviseltek"];
            if (Session[UniqCode + "DTSel"] != null)
                DTSel = (DataTable)Session[UniqCode + "DTSel"];
            if (!IsPostBack)
                Session.Clear();
        }

        /// <summary>
        /// Runs at the end of every request and saves the current selection, so the next request's
        /// Page_Init can restore it.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "myClsHSNYKepviseltek"] = myClsHSNYKepviseltek;
            Session[UniqCode + "DTSel"] = DTSel;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);        

            ClsGetDBParam myGetDBParam = new ClsGetDBParam("HSNyIntkod");
            int intKod = 0;
            // Bit values as on the other HSNY pages: 1 when the Intezmeny count is not exactly
            // one, 2 when there is no SzamolasModja > 0 row, 3 when both checks fail; the redirect
            // ends the response.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + myGetDBParam.Ertek + "'", con) != 1)
                intKod += 1;
            if (DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", con) == 0)
                intKod += 2;
            if (intKod > 0)
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + intKod.ToString());
            }
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            // Only MODUL 5 and 6 set a menu title; any other value, or none, leaves
            // MenuNameHolder's text unchanged.
            switch (MODUL)
            {
                case "5":
                    MenuNameHolder.InnerText = "Házi segítségnyújtás/Képviselők és képviseltek";
                    break;
                case "6":
                    MenuNameHolder.InnerText = "Szociális Étkeztetés/Képviselők és képviseltek";
                    break;
            }

            // The new-record button is switched off on every request, postbacks included.
            EtkUgyfelSzTC.VanUjGomb = false;
            if (!IsPostBack)
            {
                EtkUgyfelSzTC.BtnEditText = "Választ";
                EtkUgyfelSzTC.myAdatok = new SelData_HSNYKepviseltek();
                // POPUPTYPE and an empty extFilter are set before the data object and the grid are
                // initialised.
                EtkUgyfelSzTC.myAdatok.POPUPTYPE = "1";
                EtkUgyfelSzTC.myAdatok.Init();
                EtkUgyfelSzTC.extFilter = "";
                EtkUgyfelSzTC.Init();
            }
            // Attached on every request, because handlers are not kept between postbacks.
            EtkUgyfelSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
        }

        #endregion Events

        #region Control_Events

        /// <summary>
        /// Runs after Page_Load, so con is already set. Clone copies only the schema of the grid's
        /// current table. The loop imports the first row whose UgyfelID equals indi and leaves
        /// DTSel empty if no row matches.
        /// </summary>
        protected void Edit_Event(int indi, String hova)
        {
            DTSel = EtkUgyfelSzTC.TablaDBF.Clone();
            foreach (DataRow myDataRow in EtkUgyfelSzTC.TablaDBF.Rows)
            {
                if (Convert.ToInt32(myDataRow["UgyfelID"]) == indi)
                {
                    DTSel.ImportRow(myDataRow);
                    break;
                }
            }

            KepviseloGridView.DataSource = DTSel;
            KepviseloGridView.DataBind();

            // Stored in the field so that Page_Unload saves it with DTSel for the next request.
            myClsHSNYKepviseltek = new ClsHSNYKepviseltek(indi, con);
            KepviseltekGridView.DataSource = myClsHSNYKepviseltek.DTDataTable; ;
            KepviseltekGridView.DataBind();

        }

        #endregion Control_Events

    }
}
