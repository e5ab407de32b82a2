/*
 * Lists HSNYKerelemView records in a SzukitoTablaControl grid, filtered by state, by the rontott
 * flag and by own records, and sends edit and new actions to an insert page. SelData_HSNYKerelem
 * supplies columns and query parts and is built once, on the first request. SzuroValtozas rebuilds
 * the extra filter on every load and on each filter change. Page_Load first checks two
 * prerequisite tables and redirects if either check fails; editing passes an InsData_HSNYKerelem
 * object through Session under a fixed key given as LOAD.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class SelData_HSNYKerelem : OsSzukitoTablaAdatok
    {
        /// <summary>
        /// URL is shown as an image column and VarakozikE as a logical one; URL is not a view
        /// column but is computed by the CASE below.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("HSNYKerelemID", "ID", 40, HorizontalAlign.Center, SzuroType.Nincs, false);
            TOK.Add("BeerkezesDatumaS", "Beérkezés időpontja", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Iktatoszam", "Iktatószám", 160, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TitulusNev", "Titulus", 80, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Ellátásban részesülő", 270, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Szül.idő", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 270, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("URL", "Kérelem állapota", 100, HorizontalAlign.Center, SzuroType.Kep, true);
            TOK.Add("VarakozikE", "Ellátásra vár", 100, HorizontalAlign.Center, SzuroType.Logikai, true);
            TOK.Add("PotlasHatIdoS", "Hiánypótlás határidő", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

            strSQL.Append("SELECT *,");
            strSQL.Append("(CASE Allapot");
            // Each string[] in Szoveg.EtkezAllapotaURL adds one branch: element 1 is matched
            // against Allapot and element 0 becomes URL. An Allapot value with no entry gives
            // NULL, because there is no ELSE.
            foreach (string[] myResult in Szoveg.EtkezAllapotaURL)
            {
                strSQL.Append(" WHEN '" + myResult[1] + "' THEN '" + myResult[0] + "'");
            }
            strSQL.Append(" END) AS URL");

            SSS.select_string = strSQL.ToString();
            SSS.from_string = "FROM HSNYKerelemView";


            // POPUP is read here, so it must be set before Init. The 1=1 form gives an always-true
            // WHERE that AND conditions can follow.
            if (POPUP == "1")
                SSS.where_string = "WHERE rontott = 0";
            else
                SSS.where_string = "WHERE 1=1";

            SSS.orderby_string = "ORDER BY RogzitesDatuma DESC";
        }

        /// <summary>
        /// Paging restarts at page 1 with 10 rows; the columns are defined before the select
        /// strings.
        /// </summary>
        public override void Init()
        {
            this.MainIndex = "HSNYKerelemID";
            this.orderNev = "";

            this.RowPerPage = 10;
            this.PagerPage = 1;

            this.Set_TablaOszlopok();
            this.Set_SzukitoSelectString();

            this.InsertURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYKerelem_Insert.aspx";
        }
    }

    public partial class HSNYKerelem_Select : System.Web.UI.Page
    {

        IErrorMasterP MyMasterPage;
        string UniqCode;
        int MenuNumber;
        int szolgVKp;

        #region Events

        /// <summary>
        /// On a first, non-postback request every Session value is dropped.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
                Session.Clear();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ClsGetDBParam myGetDBParam = new ClsGetDBParam("HSNyIntkod");
            int intKod = 0;
            // intKod adds 1 when the Intezmeny count for the module code is not exactly one and 2
            // when no SzamolasModja > 0 row exists; a nonzero total redirects with that TIPUS and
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
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Kérelem";
            if (!IsPostBack)
            {
                // The state drop-down is filled only on the first request; SzuroValtozas treats
                // its value 0 as no state filter.
                AllapotSzuroDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, false);
                HSNYKerelemSzTC.myAdatok = new SelData_HSNYKerelem();
                HSNYKerelemSzTC.myAdatok.Init();
                HSNYKerelemSzTC.Init();
            }
            HSNYKerelemSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            HSNYKerelemSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
            AllapotSzuroDDDB.SelectedIndexChanged += new EventHandler(SzuroValtozas);
            SajatCheckBoxDB.CheckedChanged += new EventHandler(SzuroValtozas);
            RontSzurCheckBoxDB.CheckedChanged += new EventHandler(SzuroValtozas);
            // Called on every load, so extFilter always matches the current check boxes and
            // drop-down; a control change later rebuilds it again in its handler.
            SzuroValtozas(null, null);
        }
        #endregion Events

        #region Functions

        /// <summary>
        /// For example, rontott unchecked, state 2 selected and own records off give " AND rontott
        /// = 0 AND Allapot='2'". Single quotes in the state value are doubled before it is placed
        /// inside the literal, and a null value becomes empty.
        /// </summary>
        private void SzuroValtozas(Object sender, EventArgs e)
        {
            this.HSNYKerelemSzTC.extFilter = String.Format(" AND rontott = {0}",
                                                            Convert.ToBoolean(RontSzurCheckBoxDB.Checked) ? 1 : 0);
            if (!(AllapotSzuroDDDB.SelectedValue == "0")) 
                HSNYKerelemSzTC.extFilter += " AND Allapot='" + (AllapotSzuroDDDB.SelectedValue ?? "").Replace("'", "''") + "'";

            if (SajatCheckBoxDB.Checked)
                this.HSNYKerelemSzTC.extFilter += String.Format(" AND UgyintezoID = '{0}'",
                                                            Membership.GetUser().ProviderUserKey);

        }
        #endregion Functions

        #region Control_Events

        /// <summary>
        /// ReturnURL comes back here with the same MODUL and Iframe. EditID is indi, which is 0 for
        /// a new record. The initialised object is stored in Session under the key passed as LOAD.
        /// </summary>
        protected void Edit_Event(int indi, String hova)
        {
            InsData_HSNYKerelem Data = new InsData_HSNYKerelem();

            Data.ReturnURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYKerelem_Select.aspx?MODUL=" + MODUL
                        + "&Iframe=" + Request.QueryString["Iframe"];
            Data.EditID = indi;
            Data.Init();

            Session["j4983jzh8k4o35"] = Data;
            Response.Redirect(hova + "?LOAD=" + "j4983jzh8k4o35" + "&MODUL=" + MODUL
                                + "&Iframe=" + Request.QueryString["Iframe"]);
        }

        /// <summary>
        /// A new record reuses the edit path with EditID 0.
        /// </summary>
        protected void New_Event(String hova)
        {
            Edit_Event(0, hova);
        }
        #endregion Control_Events

        /// <summary>
        /// This is null without a MODUL query value, which leaves MODUL= empty in the built URLs.
        /// </summary>
        private String MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }

    }
}
