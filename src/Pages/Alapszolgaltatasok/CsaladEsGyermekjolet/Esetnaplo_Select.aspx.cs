/*
 * Defines how the case-log list is queried and displayed, and the page that hosts it.
 * SelData_Esetnaplo turns the MODUL parameter ("3" or anything else) into grid columns, SQL
 * fragments, paging defaults and an insert page address. On each load, Esetnaplo_Select checks
 * that exactly one matching Intezmeny row exists, otherwise it redirects away. On the first load
 * it fills the year and closing drop-downs, builds and initialises the grid data, and sets the
 * extra filter before initialising the grid control. Edit and new actions place an
 * InsData_Esetnaplo in session and redirect with its key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Text;
using synoro.Pages.UserControls;
using System.Drawing;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    #region SelData
    /// <summary>
    /// Grid definition for the case-log list. The constructor leaves MODUL empty, so it must be set
    /// before Init, because the column list and the WHERE clause both read it.
    /// </summary>
    public class SelData_Esetnaplo : OsSzukitoTablaAdatok
    {
        public SelData_Esetnaplo()
            : base()
        {
            paramNevek = new string[] { "MODUL" };
            paramok = new Dictionary<string, string>();
            foreach (string str in paramNevek) { paramok.Add(str, ""); }
        }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();

            TOK.Add("NaploSorszam", "Sorszáma", 75, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("NyilvTartKezdS", "Esetnapló nyitás kezdete", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Azonosito", "Azonosító száma", 105, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Titulus", "Ellátásban részesülő titulusa", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Ellátásban részesülő neve", 160, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("NevMod", "Megváltozott neve", 160, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési ideje", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 160, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJ száma", 90, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TelepulesNev", "Település ahol életvitelszerűen él", 130, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("DolgozoNev", "Foglalkoztatott neve", 160, HorizontalAlign.Left, SzuroType.Szoveg, true);
            // Only module "3" gets the agreement column, shown with a boolean filter; any other
            // value leaves the grid one column shorter.
            if (paramok["MODUL"] == "3")
            { TOK.Add("Egyuttmukodesi", "Együttműködési megállapodás", 120, HorizontalAlign.Center, SzuroType.Logikai, true); }
            TOK.Add("ZarasDatumaS", "Esetnapló zárás", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);


        }


        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT EsetNaploID, NaploSorszam, NyilvantartasiSzam, UgyfelNev,Titulus,SzulIdoS, TAJSzam,NevMod, ");
            sb.Append("NyilvTartKezdS, DolgozoNev, AtadasAtvetel, Egyuttmukodesi, AnyjaNeve,Azonosito,ZarasDatumaS,TelepulesNev, ");
            // Derives an icon path per row from AtadasAtvetel: 'Átadva' and 'Átvéve' get their own
            // images, and any other value, including NULL, falls to the default image.
            sb.Append("CASE WHEN AtadasAtvetel LIKE 'Átadva' THEN '~/images_elemek/Atadva.png'");
            sb.Append(" WHEN AtadasAtvetel LIKE 'Átvéve' THEN '~/images_elemek/Atveve.png'");
            sb.Append(" ELSE '~/images_elemek/Nincs_Muvelet.png'");
            sb.Append(" END AS URL");

            SSS.select_string = sb.ToString();


            //Külső táblákból jövő szűrőfeltétel mindenhová
            SSS.from_string = "FROM CsGyJEsetView";

            //Belső adatokra szűrés
            SSS.where_string = "WHERE SzolgalatVagyKozpont = " + ((paramok["MODUL"] == "3") ? "1" : "2");

            //Rendezés
            SSS.orderby_string = "ORDER BY NyilvTartKezdS DESC";

        }



        /// <summary>
        /// Sets paging to ten rows starting on page one, then builds columns and SQL, so the MODUL
        /// parameter must already be filled when this runs.
        /// </summary>
        public override void Init()
        {
            MainIndex = "EsetNaploID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL="~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Esetnaplo_Insert.aspx";
        }

    }


    #endregion


    public partial class Esetnaplo_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;
        string UniqCode;
        int MenuNumber;

        /// <summary>
        /// Returns null when the query string has no MODUL, which falls into the switch's default
        /// case and leaves the menu caption unchanged.
        /// </summary>
        private string MODUL { get { return Request.QueryString["MODUL"]; } }
        
        int szolgVKp;

        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            { Session.Clear(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            SqlConnection Econn = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Unless the reported count of Intezmeny rows with TelepulesID>0 for this module is
            // exactly one, the page stops here by redirecting; module "3" checks 'szolgalat' and
            // any other value checks 'kozpont'.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + ((MODUL == "3") ? "szolgalat" : "kozpont") + "'", Econn) != 1)
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
            }

            System.Web.UI.HtmlControls.HtmlGenericControl MenuneveHelye = (System.Web.UI.HtmlControls.HtmlGenericControl)(this.Master.FindControl("MenuNameHolder"));

            switch (MODUL)
            {
                case "3":
                    MenuneveHelye.InnerText = "Család-és gyermekjólét szolgálat/Esetnapló";
                    break;
                case "4":
                    MenuneveHelye.InnerText = "Család-és gyermekjólét központ/Esetnapló";
                    break;
                default:
                    break;
            }

            if (!IsPostBack)
            {
                List<string[]> data = new List<string[]>();
                // Value "0" means no year filter. The loop then adds the current year with value
                // "1" down to five years back with value "6", so i=2 gives the year two before now
                // with value "3".
                data.Add(new string[] { "Mind", "0" });
                for (int i = 0; i < 6; i++)
                {
                    data.Add(new string[] { (DateTime.Now.AddYears(-i)).ToString("yyyy"), (i + 1).ToString() });
                }

                NyilvTartEveDDB.FillFromArray(data.ToArray(), false);

                DDDBLezaras.FillFromArray(synoro.Class.Szoveg.EsetnaploRendetes,false);

                DDDBLezaras.GetLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                DDDBLezaras.GetLabel.Font.Bold = true;
                DDDBLezaras.GetLabel.Font.Size = 15;
                NyilvTartEveDDB.GetLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                NyilvTartEveDDB.GetLabel.Font.Bold = true;
                NyilvTartEveDDB.GetLabel.Font.Size = 15;


                EsetnaploSzTC.myAdatok = new SelData_Esetnaplo();
                //paraméterek adatkapcsolatok számára

                EsetnaploSzTC.myAdatok.paramok["MODUL"] = Request.QueryString["MODUL"].ToString();
                EsetnaploSzTC.myAdatok.Init();
                // Builds the extra filter before the grid control's own Init, so the first query
                // already excludes the rows it should.
                CheckBoxEnRontott_CheckedChanged(null, null);
                EsetnaploSzTC.Init();
            }

            // Handlers are attached on every request, postbacks included, because event
            // subscriptions are not kept between requests.
            EsetnaploSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            EsetnaploSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
            CheckBoxEnRontott.CheckedChanged += new EventHandler(CheckBoxEnRontott_CheckedChanged);

            // Rebuilds the filter on every load from the current checkbox and drop-down values, so
            // a postback query always reflects the latest selections.
            CheckBoxEnRontott_CheckedChanged(null, null);
        }

        private void CheckBoxEnRontott_CheckedChanged(object sender, EventArgs e)
        {
            // Always starts the filter anew with the Rontott condition (1 when checked, 0
            // otherwise), so earlier year or closing conditions never pile up.
            EsetnaploSzTC.extFilter = string.Format(" AND Rontott = {0}", CheckBoxEnRontott.Checked ? 1: 0);

            // Year filtering matches the selected year text as a prefix of NyilvTartKezdS; a
            // selected text of "2020" keeps rows whose string begins with "2020".
            if (NyilvTartEveDDB.SelectedValue!="0") { EsetnaploSzTC.extFilter += " AND NyilvTartKezdS like '" + NyilvTartEveDDB.SelectedText + "%' "; }

            // Closing value "1" keeps rows with an empty closing-date string, "2" keeps the
            // non-empty ones, and any other value adds nothing.
            if (DDDBLezaras.SelectedValue == "1") { EsetnaploSzTC.extFilter += " AND ZarasDatumaS = ''"; }
            else if (DDDBLezaras.SelectedValue == "2") { EsetnaploSzTC.extFilter += " AND ZarasDatumaS <> ''"; }

        }
        #region felütések
        /// <summary>
        /// Prepares the insert/edit form data for record indi, where 0 is used for a new record.
        /// The return URL keeps MODUL and Iframe so the list reopens in the same module.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_Esetnaplo ID1 = new InsData_Esetnaplo();
            //a return url és a kilépés módjának megadására
            ID1.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Esetnaplo_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            //Paraméterek az adatkapcsolatoknak
            ID1.EditID = indi;
            ID1.Init();

            // The target page receives the same session key through the LOAD query parameter, so
            // the key in the session and the key in the URL must stay identical.
            Session["owf9w34h9fj4h83"] = ID1;
            Response.Redirect(hova + "?LOAD=owf9w34h9fj4h83&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }

        #endregion

    }
}
