/*
 * Lists HSNYEllatasView records in a SzukitoTablaControl grid and sends its edit and new buttons
 * to an insert page. SelData_HSNYEllatas supplies the grid's column list and its SELECT, FROM,
 * WHERE and ORDER BY parts. The page builds that object once, on the first request. Two check
 * boxes then add filter text to the grid through SzuroValtozas. Before any of this, Page_Load
 * checks two prerequisite tables and redirects away if either check fails; editing hands an
 * InsData_HSNYEllatas object to the target page through Session, under a fixed key passed as the
 * LOAD query value.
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
    public class SelData_HSNYEllatas : OsSzukitoTablaAdatok
    {
        /// <summary>
        /// Each entry pairs a column name from the query built in Set_SzukitoSelectString with
        /// header text, a width, an alignment, a filter kind and a flag. HSNYJogcime is not a view
        /// column but the computed CASE result.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("TitulusNev", "Titulus", 80, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Ellátásban részesülő", 220, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 220, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJSzám", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("FelvUgyiratszam", "Megállapodás iktatószáma", 150, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("HSNYJogcime", "Jogcíme", 190, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("JogosultsagKezdS", "Ellátás kezdete", 110, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("JogosultsagVegeS", "Ellátás vége", 110, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("FUgyfelNev", "Fizető személy neve", 220, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Megsz_HatKelteS", "Megszűnés kelte", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

            strSQL.Append("SELECT *,");
            strSQL.Append("(CASE HSNYJogcimID");
            
            // Each row of the two-column Szoveg.HSNYJogcimek table becomes one WHEN branch: column
            // 1 is matched against HSNYJogcimID and column 0 is returned, so a row {A, B} yields
            // WHEN 'B' THEN 'A'. With no ELSE, an ID that matches no row gives NULL.
            for (int i = 0; i < Szoveg.HSNYJogcimek.GetLength(0); i++)
            {
                strSQL.Append(" WHEN '" + Szoveg.HSNYJogcimek[i,1] + "' THEN '" + Szoveg.HSNYJogcimek[i,0] + "'");
            }
            strSQL.Append(" END) AS HSNYJogcime,");
            // The icon path depends only on AktMegszunt: 1 selects the MEGSZUNT image, and every
            // other value, NULL included, selects the PURPLE one.
            strSQL.Append("(CASE");
            strSQL.Append(" WHEN AktMegszunt = 1 THEN '~/images_elemek/KSZH_TAMOGATAS_MEGSZUNT.png'");
            strSQL.Append(" ELSE '~/images_elemek/KSZH_TAMOGATAS_PURPLE.png' END) AS URL");

            SSS.select_string = strSQL.ToString();
            SSS.from_string = "FROM HSNYEllatasView";


            // POPUP is read here, so it has to be set before Init runs. The 1=1 form gives a WHERE
            // clause that always holds, so text starting with AND can follow it.
            if (POPUP == "1")
                SSS.where_string = "WHERE rontott = 0";
            else
                SSS.where_string = "WHERE 1=1";

            SSS.orderby_string = "ORDER BY RogzitesDatuma DESC";
        }

        /// <summary>
        /// Paging restarts at page 1 with 10 rows; the columns are defined before the select
        /// strings are built.
        /// </summary>
        public override void Init()
        {
            this.MainIndex = "HSNYFelvetelID";
            this.orderNev = "";

            this.RowPerPage = 10;
            this.PagerPage = 1;

            this.Set_TablaOszlopok();
            this.Set_SzukitoSelectString();

            this.InsertURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYEllatas_Insert.aspx";
        }
    }

    public partial class HSNYEllatas_Select : System.Web.UI.Page
    {

        IErrorMasterP MyMasterPage;
        string UniqCode;
        int MenuNumber;

        #region Events

        /// <summary>
        /// On a first, non-postback request every value in the Session is dropped; postbacks keep
        /// what is stored.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
                Session.Clear();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The Catalog cookie picks the connection; if the cookie is absent, reading Value
            // throws.
            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ClsGetDBParam myGetDBParam = new ClsGetDBParam("HSNyIntkod");
            // intKod collects failed checks as bit values: 1 when the Intezmeny count for the
            // module code is not exactly one, and 2 when no HSNYTerDijSzamMod row has
            // SzamolasModja > 0. If both checks fail, the redirect carries TIPUS=3.
            int intKod = 0;
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + myGetDBParam.Ertek + "'", con) != 1)
                intKod += 1;
            if (DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", con) == 0)
                intKod += 2;
            if (intKod > 0)
            {
                // Response.Redirect with a single argument ends the response, so the rest of
                // Page_Load does not run after it.
                Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + intKod.ToString());
            }
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Ellátások/";
            if (!IsPostBack)
            {
                // The data object is created and initialised only on the first request, and
                // myAdatok.Init runs before the control's own Init.
                HSNYEllatasSzTC.myAdatok = new SelData_HSNYEllatas();
                HSNYEllatasSzTC.myAdatok.Init();
                HSNYEllatasSzTC.Init();
            }
            // Handlers are not kept between requests, so they are attached on every load,
            // postbacks included, before the control events of that postback are raised.
            HSNYEllatasSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            HSNYEllatasSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
            SajatCheckBoxDB.CheckedChanged += new EventHandler(SzuroValtozas);
            RontSzurCheckBoxDB.CheckedChanged += new EventHandler(SzuroValtozas);
            if (!IsPostBack)
            {
                // On the first load the filter defaults to the current user's own records and is
                // built directly, not through a change event.
                SajatCheckBoxDB.Checked = true;               
                SzuroValtozas(null, null);
            }
        }
        #endregion Events

        #region Functions
        
        /// <summary>
        /// Rebuilds extFilter from scratch each time. The rontott condition is 1 when
        /// RontSzurCheckBoxDB is checked, otherwise 0. When SajatCheckBoxDB is checked, the
        /// logged-in member's ProviderUserKey is appended as UgyintezoID. Example: unchecked and
        /// checked give " AND rontott = 0 AND UgyintezoID = '&lt;key&gt;'".
        /// </summary>
        private void SzuroValtozas(Object sender, EventArgs e)
        {
            this.HSNYEllatasSzTC.extFilter = String.Format(" AND rontott = {0}",
                                                            Convert.ToBoolean(RontSzurCheckBoxDB.Checked) ? 1 : 0);
            if (SajatCheckBoxDB.Checked)
                this.HSNYEllatasSzTC.extFilter += String.Format(" AND UgyintezoID = '{0}'",
                                                            Membership.GetUser().ProviderUserKey);

        }
        
        #endregion Functions

        #region Control_Events

        /// <summary>
        /// ReturnURL brings the user back here with the same MODUL and Iframe values. EditID takes
        /// indi, which is 0 when called from New_Event. Data.Init runs before the object is stored
        /// in Session under the key that the redirect passes as LOAD.
        /// </summary>
        protected void Edit_Event(int indi, String hova)
        {
            InsData_HSNYEllatas Data = new InsData_HSNYEllatas();

            Data.ReturnURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYEllatas_Select.aspx?MODUL=" + MODUL
                        + "&Iframe=" + Request.QueryString["Iframe"];
            Data.EditID = indi;
            Data.Init();

            Session["hj545h54jh67j676jr"] = Data;
            Response.Redirect(hova + "?LOAD=" + "hj545h54jh67j676jr" + "&MODUL=" + MODUL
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
        /// This is null when the query has no MODUL value; string concatenation then leaves MODUL=
        /// empty in the built URLs.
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
