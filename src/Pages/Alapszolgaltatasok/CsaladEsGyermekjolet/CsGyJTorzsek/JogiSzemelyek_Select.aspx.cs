/*
 * Lists legal-person partner records with paging and filtering, and hands a selected or new record
 * to an edit page. SelData_JogiSzemelyek holds the list's column layout, SQL pieces and six filter
 * parameters, and its Init builds them from whatever POPUP and paramok hold at that moment. The
 * page checks on first load that exactly one matching institution exists, sets the menu caption
 * and grid style from MODUL, and gives a fresh SelData to the table control. Edit and New both
 * build an InsData_JogiSzemelyek, store it in session, and redirect with that session key in the
 * LOAD query value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_JogiSzemelyek : synoro.Class.OsSzukitoTablaAdatok
    {
        /// <summary>
        /// Every parameter name is preloaded with an empty string, so the indexer lookups in the
        /// Set_ methods never throw for these six keys, and "" counts as "filter off".
        /// </summary>
        public SelData_JogiSzemelyek()
        {
            paramNevek = new string[] { "HAZIORVOS", "TIPUS","JELZORENDSZER","JAVHATINT","HATAROZAT","MASSZOLGALAT" };
            paramok = new Dictionary<string,string>();
            foreach (string s in paramNevek)
            {
                paramok.Add(s,"");
            }
            MainIndex = "JogiSzemelyID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
        }
        /// <summary>
        /// Columns are added in display order, and Tarolo is indexed by that order.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new synoro.Class.TablaOszlopok();
            TOK.Add("Titulus", "Titulus", 60, HorizontalAlign.Center, synoro.Class.SzuroType.Nincs, true);
            TOK.Add("Nev", "Jogi személy neve", 300, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("Adoszam", "Adószám", 160, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("KontaktSzemelyTelSzam", "Telefon", 160, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("Mobil", "Mobil", 160, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("KontaktSzemelyEmail", "E-mail", 300, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("Cim", "Cím", 400, HorizontalAlign.Left, synoro.Class.SzuroType.Nincs, true);
            TOK.Add("JelzorendszerNeve", "Jelzőrendszer típusa", 200, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 50, HorizontalAlign.Center, synoro.Class.SzuroType.Logikai, true);

            // Index 0 is the first column added, Titulus, so the title column is hidden whenever
            // MASSZOLGALAT is "1" at the time Init runs.
            if (paramok["MASSZOLGALAT"] == "1")
                TOK.Tarolo[0].Visible = false;
        }
        public override void Set_SzukitoSelectString()
        {
            SSS = new synoro.Class.SzukitoSelectString();
            System.Text.StringBuilder Resulting_string = new System.Text.StringBuilder();
            // The select list also fetches TipusNev, Fajta, MasIntezmeny, Email and SzMobil, which
            // are not grid columns but are referenced by the WHERE conditions below.
            Resulting_string.Append("SELECT JogiSzemelyID,Nev,Adoszam,Aktiv,KontaktSzemelyTelSzam,KontaktSzemelyEmail,Titulus,");
            Resulting_string.Append("TipusNev,Mobil,Fajta,MasIntezmeny,Email,SzMobil,");
            Resulting_string.Append("Cim,JelzorendszerNeve");
            SSS.select_string = Resulting_string.ToString();
            SSS.from_string = "FROM CsJyJJeltRView";
            Resulting_string = new System.Text.StringBuilder();
            // Starting from an always-true condition lets every later filter be appended with a
            // leading AND, whichever branch runs.
            Resulting_string.Append("WHERE 1 = 1");

            // Outside popup mode, only the fixed exclusion in the else branch applies: own family
            // and child welfare types are excluded, other-institution rows are excluded, and rows
            // whose Fajta is 'Hitelező' are excluded. In popup mode, only active rows are kept,
            // and at most one of the four type filters applies, the first parameter equal to "1"
            // in HAZIORVOS, JELZORENDSZER, JAVHATINT, HATAROZAT order.
            if (POPUP == "1")//Heterogén Együttműködések közös listában jelennek meg, ezért kell itt ellenőrizni,hogy mely jellegű partnerek kérhetőek le, illetve konkrétan kiválasztva melyek
            {
                Resulting_string.Append(" AND Aktiv = 1");

                if (paramok["HAZIORVOS"] == "1")
                    Resulting_string.Append(" AND TipusID IN (SELECT ID FROM CsGyTJelzorendszer WHERE Megnevezes LIKE 'egészségügyi szolgáltató') AND MasIntezmeny = 0");
                else if (paramok["JELZORENDSZER"] == "1")
                    Resulting_string.Append(" AND TipusID IS NOT NULL AND TipusNev NOT IN ('saját család és gyermekjóléti szolgálat','saját család és gyermekjóléti központ') AND MasIntezmeny = 0");
                else if (paramok["JAVHATINT"] == "1")
                    Resulting_string.Append(@" AND TipusNev IN ('Járási Hivatal Gyámhivatala'
                        ,'személyes gondoskodást nyújtó szociális szolgáltatók család- és gyermekjóléti központ'
                        ,'személyes gondoskodást nyújtó szociális szolgáltatók család- és gyermekjóléti szolgálat') AND MasIntezmeny = 0");
                else if (paramok["HATAROZAT"] == "1")
                    Resulting_string.Append(@" AND TipusNev IN ('Járási Hivatal Gyámhivatala','önkormányzat,jegyző','ügyészség, bíróság'
                    ,'gyermekvédelmi és gyámügyi feladatkörében eljáró fővárosi és megyei Kormányhivatal') AND MasIntezmeny = 0");

                // A null TIPUS passes this test and becomes "" through the null coalescing, giving
                // Fajta = ''. Single quotes are doubled, so O'x becomes Fajta = 'O''x'.
                if (paramok["TIPUS"] != "")
                    Resulting_string.Append(" AND Fajta = '" + (paramok["TIPUS"] ?? "").Replace("'", "''") + "'");
                else
                    Resulting_string.Append(" AND Fajta IS NULL");

                // This check is separate from the else-if chain, so it is appended after any type
                // filter that matched.
                if (paramok["MASSZOLGALAT"] == "1")
                    Resulting_string.Append(" AND MasIntezmeny = 1");
            }
            else
                Resulting_string.Append(" AND (TipusNev IS NULL OR TipusNev NOT IN ('saját család és gyermekjóléti szolgálat','saját család és gyermekjóléti központ')) AND MasIntezmeny = 0 AND (Fajta IS NULL OR Fajta NOT IN ('Hitelező'))");
            SSS.where_string = Resulting_string.ToString();
            SSS.orderby_string = "ORDER BY Nev";
        }
        /// <summary>
        /// Set_TablaOszlopok reads paramok, and Set_SzukitoSelectString reads POPUP and paramok, so
        /// callers must set those before calling Init.
        /// </summary>
        public override void Init()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
        }
    }
    public partial class JogiSzemelyek_Select : System.Web.UI.Page
    {
        private synoro.Class.IErrorMasterP MyMasterPage;

        /// <summary>
        /// Page_Init overwrites this on every request with "JSz" plus the Iframe query value, or
        /// just "JSz" if that value is absent.
        /// </summary>
        private string UniqCode = "CsU";
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            // On a first GET the whole session is emptied, including any record objects left under
            // LOAD keys by earlier pages.
            if (!IsPostBack)
                Session.Clear();

            UniqCode = "JSz" + Request.QueryString["Iframe"];
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // This requires the Catalog cookie; if it is absent, the Value access throws.
            System.Data.SqlClient.SqlConnection myCatalog = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;

            if (!IsPostBack)
            {
                // ModulAzon is "szolgalat" for MODUL "3" and "kozpont" for any other value,
                // including null. If the count is zero or more than one, the request is
                // redirected, and the redirect ends the response.
                if (synoro.Class.DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (MODUL=="3"?"szolgalat":"kozpont")+"'", myCatalog) != 1)
                    Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");  

                HtmlGenericControl menuname = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                // A MODUL outside 3–6 leaves both the caption and the panel CSS class as the
                // markup defines them.
                switch (MODUL)
                {
                    case "3":
                        menuname.InnerText = "Család-és gyermekjólét szolgálat/Észlelő -és jelzőrendszerek";
                        JogiSzemelyek_SelectPanel.CssClass = "CsGyJSzukGrid";
                        break;
                    case "4":
                        menuname.InnerText = "Család-és gyermekjólét központ/Észlelő -és jelzőrendszerek";
                        JogiSzemelyek_SelectPanel.CssClass = "CsGyJSzukGrid";
                        break;
                    case "5":
                        menuname.InnerText = "Házi segítségnyújtás/Személyek/Jogiszemélyek";
                        JogiSzemelyek_SelectPanel.CssClass = "HSNYSzukGrid";
                        break;
                    case "6":
                        menuname.InnerText = "Szociális Étkeztetés/Személyek adatai/Jogiszemélyek";
                        JogiSzemelyek_SelectPanel.CssClass = "SzEtkSzukViewControl";
                        break;
                }

                JogiSzemelyekSzTC.myAdatok = new SelData_JogiSzemelyek();
                // POPUP must be "0" before Init, so the non-popup WHERE branch is built.
                JogiSzemelyekSzTC.myAdatok.POPUP = "0";
                JogiSzemelyekSzTC.myAdatok.POPUPTYPE = "0";
                JogiSzemelyekSzTC.myAdatok.Init();
                JogiSzemelyekSzTC.Init();

            }
            // Event subscriptions are not kept across postbacks, so both handlers are attached on
            // every request, not only on the first one.
            JogiSzemelyekSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            JogiSzemelyekSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);
        }
        /// <summary>
        /// indi is the record key, with 0 meaning a new record. Only the JAVHATINT and HAZIORVOS
        /// filters are copied from the list to the edit data.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_JogiSzemelyek myAdatok = new InsData_JogiSzemelyek();
            myAdatok.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            myAdatok.EditID = indi;
            myAdatok.POPUP = "0";
            myAdatok.POPUPTYPE = "1";
            myAdatok.paramok["JAVHATINT"] = JogiSzemelyekSzTC.myAdatok.paramok["JAVHATINT"];
            myAdatok.paramok["HAZIORVOS"] = JogiSzemelyekSzTC.myAdatok.paramok["HAZIORVOS"];

            // The same key string goes into the LOAD query value, which is how the target page
            // finds this object in session.
            Session["de93erjk348r"] = myAdatok;

            // The Iframe value is prefixed with "I" for the target page, while ReturnURL carries
            // it back unprefixed.
            Response.Redirect(hova + "?LOAD=de93erjk348r&MODUL=" + MODUL + "&POPUP=0&POPUPTYPE=1&Iframe=I" + Request.QueryString["Iframe"]);
        }
        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }

    }
}
