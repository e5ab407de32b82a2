/*
 * Builds a paged, filterable list of prevention service records and hands a chosen record to a
 * separate editing page. SelData_PrevenciosEsEgyebSzolg supplies the column layout and the SQL
 * pieces, which the page plugs into its SzukitoTablaControl on the first request. On every load
 * the page checks that exactly one matching Intezmeny row exists for the module, sets the menu
 * title from MODUL, and applies the Rontott filter from the checkbox. Edit and new clicks both
 * store an initialized InsData_PrevenciosEsEgyebSzolg in session and redirect with its session key
 * in the query string.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    // Intézmény adatainak kezelés, * Kozpont/Szolgalat modul *//

    // Osztály öröklődés , a tabla renderhez szükséges adatok kezelése //
    #region SelData

    public class SelData_PrevenciosEsEgyebSzolg : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            // Each column key must match a column name in the select built by
            // Set_SzukitoSelectString; SzolgTipus exists only as the alias of the CASE expression,
            // and it alone gets SzuroType.Nincs.
            TOK = new TablaOszlopok();
            TOK.Add("PrevSzolgMegnev", "Szolgáltatás megnevezése", 400, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("PrevSzolgKezdS", "Kezdete", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("PrevSzolgVegeS", "Vége", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzolgTipus", "Szolgáltatás típusa", 400, HorizontalAlign.Left, SzuroType.Nincs, true);
            TOK.Add("Telepules", "Település", 400, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("ResztvettekSzama", "Résztvevő fő", 150, HorizontalAlign.Center, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            StringBuilder casew = new StringBuilder();
            // SzolgaltatasID is selected although no displayed column uses it, because Init names
            // it as MainIndex.
            casew.Append(@"SELECT SzolgaltatasID,PrevSzolgMegnev,PrevSzolgKezdS, PrevSzolgVegeS,");
            casew.Append("(CASE SzolgTipusaID");
            // One WHEN branch per row of Szoveg.PrevSzolgTipus: column 1 is compared with
            // SzolgTipusaID and column 0 is returned, so a row {"X", "2"} adds WHEN '2' THEN 'X';
            // an ID matching no row yields NULL.
            for (int i = 0; i < Szoveg.PrevSzolgTipus.GetLength(0); i++)
            {
                casew.Append(" WHEN '" + Szoveg.PrevSzolgTipus[i, 1] + "' THEN '" + Szoveg.PrevSzolgTipus[i, 0] + "'");
            }
            casew.Append(" END) AS SzolgTipus,");
            casew.Append("IndulokSzama,ResztvettekSzama,SzolgTipusaID,TelepulesID,Telepules,Megjegyzes,SzolgVegzi,Felelosok,Rontott ");
            SSS.select_string = casew.ToString();

            SSS.from_string = "FROM CsGyJPrevSzolgView";
            // WHERE 1=1 lets conditions that begin with AND, such as the page's Rontott filter,
            // follow it without checking whether a WHERE already exists.
            SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY PrevSzolgKezdS DESC";
        }

        public override void Init()
        {
            MainIndex = "SzolgaltatasID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/PrevenciosEsEgyebSzolg_Insert.aspx";
        }
    }
    #endregion

    public class PrevenciosEsEgyebSzolg_Select : System.Web.UI.Page
    {
        private string MODUL{ get { return Request.QueryString["MODUL"]; } }
        private IErrorMasterP MyMasterPage;
        private string UniqCode;
        private int MenuNumber;
        private SqlConnection con;
        private int szolgVKp;

        protected Panel SzurokPanel;
        protected CheckBox CheckBoxEnRontott;
        protected LineBreak SzurokLB;
        protected Panel PrevenciosEsEgyebSzolgPanel;
        protected SzukitoTablaControl PrevenciosEsEgyebSzolgSzTC;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs only on the first request and clears every session entry, including objects
            // stored earlier by Edit_Event.
            if (!IsPostBack)
            {
                // Minden sessiont kitörlünk ami kilépéskor eltárolásra került//  
                Session.Clear();
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // MODUL "3" checks 'szolgalat' and any other value checks 'kozpont'; the page
            // redirects to the fill-in page unless the count is exactly one, so zero and several
            // qualifying rows both redirect.
            if(DataBaseFuncClass.NumOfOccurence("Intezmeny","TelepulesID>0 AND ModulAzon='"+(MODUL=="3"?"szolgalat":"kozpont")+"'",con) != 1)
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");

            MyMasterPage = (IErrorMasterP)this.Page.Master;

            HtmlGenericControl MenuNameControll = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            { 
                case "3":
                    MenuNameControll.InnerText = "Család-és gyermekjólét szolgálat/Prevenciós foglalkozások";
                    break;
                case "4":
                    MenuNameControll.InnerText = "Család-és gyermekjólét központ/Prevenciós foglalkozások";
                    break;
            }

            if (!IsPostBack)
            {
                // Only on the first request is a fresh data object created and initialized, before
                // the control's own Init; postbacks keep whatever the control already holds.
                PrevenciosEsEgyebSzolgSzTC.myAdatok = new SelData_PrevenciosEsEgyebSzolg();
                PrevenciosEsEgyebSzolgSzTC.myAdatok.Init();
                PrevenciosEsEgyebSzolgSzTC.Init();
            }

            // esemény hozzáadása a vezérlőhoz //
            PrevenciosEsEgyebSzolgSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            PrevenciosEsEgyebSzolgSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
            CheckBoxEnRontott.CheckedChanged += CheckBoxEnRontott_CheckedChanged;
            // Calling the handler directly makes extFilter follow the checkbox on every load, not
            // only when its state changes; on a postback that changes it, the handler then runs
            // again with the same result.
            CheckBoxEnRontott_CheckedChanged(null, null);
        }

        private void CheckBoxEnRontott_CheckedChanged(object sender, EventArgs e)
        {
            // Checked gives " AND Rontott = 1" and unchecked " AND Rontott = 0", so the list shows
            // either only Rontott rows or only the rest.
            PrevenciosEsEgyebSzolgSzTC.extFilter = string.Format(" AND Rontott = {0}", CheckBoxEnRontott.Checked ? "1" : "0");
        }

        /// <summary>
        /// Vezérlőn módosítási nyomógomb megnyomása esetén fellépő esemény
        /// </summary>
        /// <param name="indi">módosítandó sor sorszáma a html table-ben</param>
        /// <param name="hova">A kód azonosító amire vissza kell navigálni</param>
        protected void Edit_Event(int indi , string hova)
        {
            InsData_PrevenciosEsEgyebSzolg PrevenciosEsEgyebSzolgInsOsztaly = new InsData_PrevenciosEsEgyebSzolg();
            // The key is fixed, so a later edit in the same session overwrites the object stored
            // under it.
            UniqCode = "gj58437fz437fz3";
            PrevenciosEsEgyebSzolgInsOsztaly.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/PrevenciosEsEgyebSzolg_Select.aspx?MODUL="+MODUL+"&Iframe=" + Request.QueryString["Iframe"];
            PrevenciosEsEgyebSzolgInsOsztaly.EditID = indi;
            PrevenciosEsEgyebSzolgInsOsztaly.Init();
            Session[UniqCode] = PrevenciosEsEgyebSzolgInsOsztaly;
            // The edit page finds the stored object through LOAD; Iframe is forwarded with an "I"
            // in front, so an incoming "X" arrives as "IX".
            Response.Redirect(hova + "?LOAD=" + UniqCode + "&MODUL="+MODUL+"&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            // New entries take the edit path with 0 as EditID.
            Edit_Event(0,hova);
        }
    }
}
