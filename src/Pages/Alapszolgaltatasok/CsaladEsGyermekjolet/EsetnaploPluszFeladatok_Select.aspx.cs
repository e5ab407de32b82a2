/*
 * Defines the list-page data sources and the page code for case-journal records in the family and
 * child welfare module. Each SelData_ class builds a filterable, paged table: its constructor
 * seeds the paramok keys with empty strings, callers fill those values, and Init then builds the
 * columns (TOK) and the SQL parts (SSS) from them. The page class creates one of these on the
 * first request, stores the MODUL query value in it and calls Init before the table control
 * initialises. It passes edits to an insert page through the Session. InsData_Esetnaplo gives the
 * select, insert column list, table and key for editing a case-journal row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    /// <summary>
    /// Table source for the other-tasks list. Its single MODUL parameter switches both the ID
    /// column shown and the service-type filter in the query.
    /// </summary>
    public class SelData_EsetnaploPluszFeladatok : OsSzukitoTablaAdatok
    {
        public SelData_EsetnaploPluszFeladatok()
        {
            // The parameter keys must exist before anything reads paramok["MODUL"]. Seeding them
            // with "" means an unset MODUL falls through to the non-"3" branches instead of
            // throwing KeyNotFoundException.
            paramNevek = new string[] { "MODUL" };
            paramok = new Dictionary<string, string>();
            foreach (string azon in paramNevek)
                paramok.Add(azon, "");

        }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();


            // MODUL "3" shows EgyeniAzonosito. Any other value, including "" or "4", shows
            // EgyeniAzonosito2. Both are selected in the query, so either choice has data.
            if (paramok["MODUL"] == "3")
                TOK.Add("EgyeniAzonosito", "Azonosító száma", 120,HorizontalAlign.Center,SzuroType.Szoveg,true);
            else
                TOK.Add("EgyeniAzonosito2", "Azonosító száma", 120, HorizontalAlign.Center, SzuroType.Szoveg, true);

            TOK.Add("Titulus", "Ellátásban részesülő titulusa",  80,HorizontalAlign.Center,SzuroType.Szoveg,true);
            TOK.Add("UgyfelNev", "Ellátásban részesülő neve", 190,HorizontalAlign.Left,SzuroType.Szoveg,true);
            TOK.Add("NevMod", "Megváltozott neve", 190, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési ideje", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJ száma", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 190, HorizontalAlign.Left, SzuroType.Szoveg, true);
            // VanBun and VanHatralek hold the text 'Van' or 'Nincs' from CASE expressions, not
            // numbers. They therefore use SzuroType.Nincs and get no filter box.
            TOK.Add("VanBun", "Szabálysértés/Bűncselekmény", 100, HorizontalAlign.Center, SzuroType.Nincs, true);
            TOK.Add("VanHatralek", "Hátralék", 80, HorizontalAlign.Center, SzuroType.Nincs, true);
        }

        public override void Set_SzukitoSelectString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT FN.ID, U.UgyfelNev,U.Titulus,U.SzulIdoS, U.TAJSzam,U.NevMod");
            sb.Append(",U.AnyjaNeve,EgyeniAzonosito,EgyeniAzonosito2,Rontott,FN.SzolgVKp ");
            // Each flag is a correlated COUNT subquery per row. Any matching row, even one, gives
            // 'Van'. For arrears, only rows with Hatralek > 0 and Rontott = 0 are counted.
            sb.Append(",(CASE WHEN (SELECT COUNT(*) FROM CsGyJSzabSertBuncselekmenyAdat AS BA WHERE BA.EsetnaploID=FN.ID)");
            sb.Append(">0 THEN 'Van' ELSE 'Nincs' END) AS VanBun");
            sb.Append(",(CASE WHEN (SELECT COUNT(*) FROM CsGyJHatralek AS BA WHERE BA.AdossagID=FN.ID AND Hatralek > 0 AND Rontott=0)");
            sb.Append(">0 THEN 'Van' ELSE 'Nincs' END) AS VanHatralek");

            SSS = new SzukitoSelectString();
            SSS.select_string = sb.ToString();
            SSS.from_string = " FROM CsGyJEgyebFeladatok AS FN LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelID";
            // The service-type filter always includes 3 plus one value picked by MODUL. For
            // example, MODUL "3" gives "SzolgVKp IN (1,3)", while MODUL "4" or an empty value
            // gives "SzolgVKp IN (2,3)".
            SSS.where_string = " WHERE  FN.SzolgVKp IN (" + ((paramok["MODUL"] == "3") ? "1" : "2") + ",3)";
            SSS.orderby_string = " ORDER BY UgyfelNev DESC";
        }

        /// <summary>
        /// Both builder calls read paramok, so the caller must set MODUL before calling Init.
        /// Changing it afterwards has no effect until Init runs again.
        /// </summary>
        public override void Init()
        {
            MainIndex = "ID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/EsetnaploPluszFeladatok_Insert.aspx";
        }

    }





    /// <summary>
    /// List page for the other-tasks records. It shows the table control, a voided-records checkbox
    /// filter, and redirects to the insert page for new or edited rows.
    /// </summary>
    public class EsetnaploPluszFeladatok_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;
        string UniqCode;
        int MenuNumber;

        protected Panel SzurokPanel;
        protected LineBreak LineBreak1;
        protected CheckBox CheckBoxFnRontott;
        protected LineBreak SzurokLB;
        protected Panel EsetnaploPluszFeladatokPanel;
        protected SzukitoTablaControl EsetnaploPluszFeladatokSzTC;


        /// <summary>
        /// Read fresh from the query string on each access, so it is null when the URL has no
        /// MODUL.
        /// </summary>
        string MODUL { get { return Request.QueryString["MODUL"]; } }
        int szolgVKp;


        /// <summary>
        /// On the first, non-postback request the whole Session is cleared before Page_Load runs.
        /// This drops any object an earlier page left under a session key.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
                Session.Clear();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl titleNameElem = (HtmlGenericControl)Master.FindControl("MenuNameHolder");


            // Only "3" and "4" set a title. Any other MODUL leaves MenuNameHolder with the text it
            // already has.
            switch (MODUL)
            {
                case "3": titleNameElem.InnerText = "Család-és gyermekjólét szolgálat/Egyéb feladatok"; break;
                case "4": titleNameElem.InnerText = "Család-és gyermekjólét központ/Egyéb feladatok"; break;
            }

            // The data object and its Init run only on the first request. On postbacks the control
            // keeps the myAdatok it already holds. Request.QueryString["MODUL"].ToString() throws
            // if MODUL is missing from the URL.
            if (!IsPostBack)
            {
                EsetnaploPluszFeladatokSzTC.myAdatok = new SelData_EsetnaploPluszFeladatok();
                EsetnaploPluszFeladatokSzTC.myAdatok.paramok["MODUL"] = Request.QueryString["MODUL"].ToString();
                EsetnaploPluszFeladatokSzTC.myAdatok.Init();
                EsetnaploPluszFeladatokSzTC.Init();
            }

            // The handlers are attached on every load, postbacks included, because ASP.NET does
            // not keep delegate subscriptions between requests.
            EsetnaploPluszFeladatokSzTC.Edited_Index_Changed +=
                new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);

            EsetnaploPluszFeladatokSzTC.Button_New_Click +=
                new SzukitoTablaControl.Button_New_Delegate(New_Event);


            CheckBoxFnRontott.CheckedChanged += new EventHandler(CheckBoxFnRontott_CheckedChanged);
            // Called directly so extFilter matches the checkbox state on every load, not only when
            // the box changes.
            CheckBoxFnRontott_CheckedChanged(null,null);
        }

        private void CheckBoxFnRontott_CheckedChanged(object sender, EventArgs e)
        {

             // Unchecked gives " AND Rontott = 0" (valid rows only). Checked gives " AND Rontott =
             // 1" (voided rows only). The leading AND assumes the query's own WHERE clause comes
             // first.
             EsetnaploPluszFeladatokSzTC.extFilter= String.Format(" AND Rontott = {0}",CheckBoxFnRontott.Checked ? 1 : 0);

        }


        /// <summary>
        /// Opens the insert page for record indi by handing it a prepared data object. The same
        /// literal is used as the Session key and as the LOAD query value, so the target page can
        /// find the object by that value.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {

            InsData_EsetnaploPluszFeladatok insData = new InsData_EsetnaploPluszFeladatok();
            // ReturnURL carries MODUL and the raw Iframe value. The redirect below prefixes the
            // Iframe value with "I" instead.
            insData.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/EsetnaploPluszFeladatok_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            insData.EditID = indi;
            insData.Init();

            Session["fj87432438fh34f43"] = insData;

            // Response.Redirect with one argument ends the current response, so nothing runs after
            // this line.
            Response.Redirect(hova + "?LOAD=fj87432438fh34f43&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            // New records use the edit path with 0 as the record ID.
            this.Edit_Event(0, hova);
        }
    }






    /// <summary>
    /// Table source for the proposals and measures recorded in the traffic journal entries linked
    /// to one case journal (EsetNaploID).
    /// </summary>
    public class SelData_EsetForgJavHatInt : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("NaploDatum", "Forgalmi bejegyzés dátuma", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("NaploSorszam", "Sorszám", 45, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("JavaslatAllapotaS", "Javaslat állapota", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("JavaslatNeve", "Javaslat tartalma", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Hatarozastszam", "Határozatszám", 120, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("VeglegesseValasS", "Véglegessé válás", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UtFelvHatszam", "Az utolsó felülvizsgálat határozatszáma", 120, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UtFelvHatKeltS", "Az utolsó felülvizsgálat véglegessé válása", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UtsoFelulvDontes", "Az utolsó felülvizsgálat eredménye", 120, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("MegszunesOkNev", "Megszüntetés oka", 300, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            // The whole query is wrapped in the derived table Fot. This lets the outer WHERE and
            // ORDER BY use computed aliases such as NaploDatum and the ...S text columns.
            SSS.select_string = "SELECT *";

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("FROM (");
            sb.AppendLine("SELECT FDE.EsetNaploID,FDE.ForgalmiNaploID,CONVERT(VARCHAR(10),FN.NaploDatum, 102) AS NaploDatum,FN.NaploSorszam,");
            sb.AppendLine("MegtettJavaslatID,ForgnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JTH.JavaslatID,");
            // JavaslatAllapota '1' shows 'Elfogadva' and '2' shows 'Elutasítva'. Any other value,
            // NULL included, shows 'Folyamatban'.
            sb.AppendLine("CASE JavaslatAllapota WHEN '1' THEN 'Elfogadva' WHEN '2' THEN 'Elutasítva' ELSE 'Folyamatban' END as JavaslatAllapotaS,");
            sb.AppendLine("JT.Megnevezes AS JavaslatNeve,Hatarozastszam,VeglegesseValas,ISNULL(FV.Hatarozatszam,'---') AS UtFelvHatszam,");
            sb.AppendLine("FV.VeglegesseVaslas AS UtFelvHatKelt,ISNULL(MO.Megnevezes,'---') AS MegszunesOkNev,");
            sb.AppendLine("CASE FV.DontesID WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' ELSE '---' END AS UtsoFelulvDontes,");
            // CONVERT style 102 formats a date as yyyy.mm.dd text, for example 2021.03.05. Text in
            // this form still sorts in date order, so the outer ORDER BY NaploDatum DESC puts the
            // newest entries first.
            sb.AppendLine("CONVERT(VARCHAR(10),VeglegesseValas, 102) AS VeglegesseValasS,CONVERT(VARCHAR(10),FV.VeglegesseVaslas, 102) AS UtFelvHatKeltS");
            sb.AppendLine("FROM CsGyJForgJavaslat JTH");
            sb.AppendLine("LEFT OUTER JOIN CsGyJJavaslatTipusai JT ON JT.JavaslatID = JTH.JavaslatID");
            sb.AppendLine("LEFT OUTER JOIN CsGyJForgJavaslFelulvizsg FV ON FV.JavaslatFelulvizsgID = ");
            // Joins only the latest review of the proposal: the one with the highest
            // JavaslatFelulvizsgID for JTH.MegtettJavaslatID. If no review exists, the FV columns
            // are NULL and show as '---' through ISNULL and CASE.
            sb.AppendLine("(SELECT TOP 1 SUBFV.JavaslatFelulvizsgID FROM CsGyJForgJavaslFelulvizsg SUBFV WHERE SUBFV.JavaslatID = JTH.MegtettJavaslatID ORDER BY SUBFV.JavaslatFelulvizsgID DESC)");
            sb.AppendLine(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            sb.AppendLine("LEFT OUTER JOIN CsGyJForgDataEsethez AS FDE ON FDE.ForgalmiNaploID = JTH.ForgNaploID");
            // FN.Rontott=0 sits in the join condition, not in a WHERE. A voided journal entry
            // therefore still leaves the proposal row in the result, only with NULL date and
            // number.
            sb.AppendLine("LEFT OUTER JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FDE.ForgalmiNaploID AND FN.Rontott=0");
            sb.AppendLine(") AS Fot");

            int esetNaploID;
            // TryParse leaves 0 when the value is empty or not a number. The WHERE then asks for
            // EsetNaploID=0 instead of failing.
            int.TryParse(paramok["EsetNaploID"], out esetNaploID);

            SSS.from_string = sb.ToString();
            SSS.where_string = "WHERE EsetNaploID=" + esetNaploID;
            SSS.orderby_string = "ORDER BY NaploDatum DESC";
        }

        public override void Init()
        {
            // MegtettJavaslatID identifies the row for editing, not the case or journal ID.
            MainIndex = "MegtettJavaslatID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";
        }

        public SelData_EsetForgJavHatInt()
        {
            paramNevek = new string[] { "EsetNaploID" };
            paramok = new Dictionary<string, string>();
            foreach (string azon in paramNevek)
                paramok.Add(azon, "");

        }
    }








    /// <summary>
    /// Table source for the endangerment causes recorded in the traffic journal entries of one case
    /// journal. It uses the same derived-table and EsetNaploID pattern as the proposals list.
    /// </summary>
    public class SelData_EsetForgVeszelyez : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("NaploDatum", "Forgalmi bejegyzés dátuma", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("NaploSorszam", "Sorszám", 45, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Ellatott", "Ellátott neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            // FoOk is a bit-type main-cause flag, so its filter uses SzuroType.Logikai.
            TOK.Add("FoOk", "Fő ok", 100, HorizontalAlign.Center, SzuroType.Logikai, true);
            TOK.Add("VeszNev", "Veszélyeztetettség oka", 300, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("KezdeteS", "Kezdete", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("VegeS", "Vége", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT *";


            StringBuilder sb = new StringBuilder();
            sb.AppendLine("FROM (");

            sb.AppendLine("SELECT FDE.EsetNaploID,FDE.ForgalmiNaploID,CONVERT(VARCHAR(10),FN.NaploDatum, 102) AS NaploDatum,FN.NaploSorszam,");
            sb.AppendLine("V.VeszelyeztetettId,V.FoOk,V.VeszelyeztetettsegOkId,V.Kezdete,V.Vege,V.Megjegyzes,VO.MEGNEVEZES AS VeszNev,");
            sb.AppendLine("CONVERT(VARCHAR(10),V.Kezdete, 102) AS KezdeteS,CONVERT(VARCHAR(10),V.Vege, 102) AS VegeS,");
            // The display name joins surname and given name with a space from SzeUgyfel, reached
            // through the journal entry's UgyfelID.
            sb.AppendLine("(U.Vez_Nev+' '+U.Uto_Nev) AS Ellatott");
            sb.AppendLine("FROM CsGyJForgVeszelyez AS V");
            sb.AppendLine("LEFT OUTER JOIN CsGyJForgDataEsethez AS FDE ON FDE.ForgalmiNaploID = V.ForgNaploID");
            // Same rule as the proposals list: voided journal entries only blank the joined
            // journal columns, and the cause row itself stays.
            sb.AppendLine("LEFT OUTER JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FDE.ForgalmiNaploID AND FN.Rontott=0");
            sb.AppendLine("LEFT OUTER JOIN GYJVeszOka VO ON VO.VeszelyOkID = V.VeszelyeztetettsegOkId");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = FN.UgyfelID");


            sb.AppendLine(") AS Fot");

            int esetNaploID;
            int.TryParse(paramok["EsetNaploID"], out esetNaploID);

            SSS.from_string = sb.ToString();
            SSS.where_string = "WHERE EsetNaploID=" + esetNaploID;
            SSS.orderby_string = "ORDER BY NaploDatum DESC";
        }



        public override void Init()
        {
            MainIndex = "VeszelyeztetettId";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL ="~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";
        }

        public SelData_EsetForgVeszelyez()
        {
            paramNevek = new string[] { "EsetNaploID" };
            paramok = new Dictionary<string, string>();
            foreach (string azon in paramNevek)
                paramok.Add(azon, "");

        }
    }


    /// <summary>
    /// Table source for the problems recorded in the traffic journal entries of one case journal.
    /// Voided problem rows are filtered out inside the derived table.
    /// </summary>
    public class SelData_EsetForgNaplProblema : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("NaploDatum", "Forgalmi bejegyzés dátuma", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("NaploSorszam", "Sorszám", 45, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Ellatott", "Ellátott neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Elsodleges", "Elsődleges probléma", 100, HorizontalAlign.Center, SzuroType.Logikai, true);
            TOK.Add("ProblemaNev", "Probléma megnevezése", 600, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT *";


            StringBuilder sb = new StringBuilder();
            sb.AppendLine("FROM (");

            sb.AppendLine("SELECT FDE.EsetNaploID,FDE.ForgalmiNaploID,CONVERT(VARCHAR(10),FN.NaploDatum, 102) AS NaploDatum,FN.NaploSorszam,");
            // When PA.Espedig is NULL, the concatenation is NULL and ISNULL falls back to the bare
            // type name. For example, type "X" with detail "Y" shows "X: Y", and with no detail it
            // shows "X".
            sb.AppendLine("PA.Elsodleges,ISNULL(PT.Megnevezes+': '+PA.Espedig,PT.Megnevezes) AS ProblemaNev,PA.ID,");
            sb.AppendLine("(U.Vez_Nev+' '+U.Uto_Nev) AS Ellatott");
            sb.AppendLine("FROM CsGyJForgNaploProblemaAdatok AS PA");
            sb.AppendLine("LEFT OUTER JOIN CsGyJForgDataEsethez AS FDE ON FDE.ForgalmiNaploID = PA.ForgNaploID");
            sb.AppendLine("LEFT OUTER JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FDE.ForgalmiNaploID AND FN.Rontott=0");
            sb.AppendLine("LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PA.ProblemaID = PT.ID");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = FN.UgyfelID");
            // This filter is on the problem row's own Rontott and sits inside Fot, so voided
            // problems never reach the outer EsetNaploID filter.
            sb.AppendLine("WHERE PA.Rontott=0");


            sb.AppendLine(") AS Fot");

            int esetNaploID;
            int.TryParse(paramok["EsetNaploID"], out esetNaploID);

            SSS.from_string = sb.ToString();
            SSS.where_string = "WHERE EsetNaploID=" + esetNaploID;
            SSS.orderby_string = "ORDER BY NaploDatum DESC";
        }




        public override void Init()
        {
            MainIndex = "ID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";
        }

        public SelData_EsetForgNaplProblema()
        {
            paramNevek = new string[] { "EsetNaploID" };
            paramok = new Dictionary<string, string>();
            foreach (string azon in paramNevek)
                paramok.Add(azon, "");

        }
    }






    /// <summary>
    /// Table source for the traffic journal entries attached to one case journal. MODUL picks the
    /// ID column and SZURO carries the case journal ID.
    /// </summary>
    public class SelData_CsatForgalmiNaplo : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();

            TOK.Add("NaploDatum", "Forgalmi bejegyzés dátuma", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("NaploSorszam", "Sorszám", 45, HorizontalAlign.Center, SzuroType.Szoveg, true);

            // Same rule as the other-tasks list: only MODUL "3" uses EgyeniAzonosito, and every
            // other value uses EgyeniAzonosito2.
            if (paramok["MODUL"] == "3")
                TOK.Add("EgyeniAzonosito", "Azonosító szám", 90, HorizontalAlign.Left, SzuroType.Szoveg, true);
            else
                TOK.Add("EgyeniAzonosito2", "Azonosító szám", 90, HorizontalAlign.Left, SzuroType.Szoveg, true);

            TOK.Add("UgyfelNev", "Ellátott neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési ideje", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TelepulesNev", "Település", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("FoglalkoztatottNeve", "Foglalkoztatott neve, munkaköre", 175, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("EsetRovidLeiras", "Rövid intézkedés", 190, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT *";

            StringBuilder sb = new StringBuilder();
            sb = new StringBuilder();
            sb.AppendLine("FROM (SELECT ForgEsethezID,ForgalmiNaploID,EsetNaploID,EsetRovidLeiras,Rontott,");
            sb.AppendLine("FNDatum AS NaploDatum ,NaploSorszam ,EgyeniAzonosito, EgyeniAzonosito2,UgyfelNev,");
            sb.AppendLine("SzulIdoS,DolgozoNev AS FoglNeve,TelepulesNev,UgyfelID,FoglalkoztatottNeve");
            sb.AppendLine("FROM CsGyJForgDataEsethez");
            sb.AppendLine("LEFT OUTER JOIN CsGyJForNaploView ON NaploID = ForgalmiNaploID");
            sb.AppendLine(") FNEs");
            SSS.from_string = sb.ToString();

            int esetNaploID;
            // The case ID comes from the SZURO parameter. Empty or non-numeric input becomes 0 and
            // matches no case.
            int.TryParse(paramok["SZURO"], out esetNaploID);

            sb = new StringBuilder();
            // Here Rontott comes from CsGyJForgDataEsethez or the joined view and is filtered in
            // the outer WHERE. Unlike the lists above, this drops the whole row.
            sb.AppendLine("WHERE Rontott=0 AND EsetNaploID = " + esetNaploID);
            SSS.where_string = sb.ToString();
            SSS.orderby_string = "ORDER BY NaploDatum DESC";
        }

        public override void Init()
        {
            // ForgalmiNaploID is the row key, so the edit action targets the journal entry, not
            // the link row.
            MainIndex = "ForgalmiNaploID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";
        }

        public SelData_CsatForgalmiNaplo()
        {
            paramNevek = new string[]{"MODUL","SZURO"};
            paramok = new Dictionary<string, string>();
            foreach (string azon in paramNevek)
                paramok.Add(azon, "");
        }
    }


    /// <summary>
    /// Lookup-table source listing all endangerment causes with a readable main-group name. It
    /// takes no parameters.
    /// </summary>
    public class SelData_VeszelyeztetettsegOkai : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("FocsoportNev", "Főcsoport", 120, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("MEGNEVEZES", "Megnevezés", 800, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT VeszelyOkID,MEGNEVEZES,");
            // Focsoport 'A', 'E' and 'K' map to named groups. Every other value, NULL included, is
            // shown as 'Magatartási'.
            sb.Append("CASE WHEN Focsoport = 'A' THEN 'Anyagi' WHEN Focsoport = 'E' THEN 'Egészségi' WHEN Focsoport = 'K' THEN 'Környezeti' ELSE 'Magatartási' END AS FocsoportNev");

            SSS.select_string = sb.ToString();
            SSS.from_string = "FROM GYJVeszOka";
            // The always-true condition gives later filters that start with AND, like the page's
            // extFilter, a WHERE clause to attach to.
            SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY MEGNEVEZES";
        }

        public override void Init()
        {
            MainIndex = "VeszelyOkID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/VeszelyeztetettsegOkai_Insert.aspx";
        }

    }




    /// <summary>
    /// Form data for loading and saving one CsGyJEsetnaplo row. The SELECT also pulls client
    /// details from UgyfelViewCsGyJ for display.
    /// </summary>
    public class InsData_Esetnaplo : OsInsFormDatas
    {
        
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT EN.EsetNaploID,EN.NaploSorszam,EN.NyilvTartKezd,EN.ZarasDatuma,EN.KapcsFelvModID,");
            sb.Append("EN.MegszuntOkaID,EN.Egyuttmukodesi,EN.SzolgTov,EN.EgyuttMukVege,");
            sb.Append("EN.SzocSegtev,EN.AtadottAtvett,EN.TorzslapKitMegt,EN.SzolgalatVagyKozpont,");
            sb.Append("EN.Megjegyzes,EN.RogzitoUser,EN.RogzDatuma,EN.CselTervFelulvDatum,");
            sb.Append("EN.BelsoTartProblema,ForgNaploID,");
            sb.Append("EN.UgyfelId, U.UgyfelNev AS NaplUgyfelNev,EN.CselTervDatum,EN.Rontott,");
            // SzulhelyIdo joins birthplace and birth date text with a space. It comes from the
            // view, so it is read-only here.
            sb.Append("U.SzulHelyNev+' '+U.SzulIdoS AS SzulhelyIdo,U.AnyjaNeve,U.TajSzam,EN.EgyuttmukodesiKezdete,");
            sb.Append("EN.UGBekerult,EN.EllatasbolKikerult,EN.UGHatSzam,EN.UGHazSzamKelte,");
            sb.Append("EN.UGHatSzamVeglVal,EN.UtogondozoiElrendelesOkaID,EN.EllatasiSzuksegletID,");
            sb.Append("EN.TEGYESZ,EN.UtogondIgenyel,");
            sb.Append("EN.HatIntKezdMiatt,EN.KozpSpecSzolg,EN.SulyosVesz,U.CsaladID,EN.CselTerv");

            SIS.select_string = sb.ToString();

            sb = new StringBuilder();
            sb.Append(" FROM CsGyJEsetnaplo EN");
            sb.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = EN.UgyfelID");
            SIS.from_string = sb.ToString();
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "ORDER BY EN.EsetNaploID";
            
            
            StringBuilder sb2 = new StringBuilder();
            // Insert_string lists only CsGyJEsetnaplo columns that get written. EsetNaploID,
            // RogzDatuma and every column taken from the U view are left out, so they are read but
            // never written back.
            sb2.Append("NaploSorszam,NyilvTartKezd,ZarasDatuma,KapcsFelvModID,MegszuntOkaID,SzocSegtev,Egyuttmukodesi,SzolgTov,HatIntKezdMiatt,KozpSpecSzolg,SulyosVesz,");
            sb2.Append("RogzitoUser,TorzslapKitMegt,SzolgalatVagyKozpont,Megjegyzes,UgyfelId,CselTervFelulvDatum,BelsoTartProblema,ForgNaploID,Rontott,AtadottAtvett,EgyuttMukVege,CselTerv");
            sb2.Append(",UGBekerult,EllatasbolKikerult,UGHatSzam,UGHazSzamKelte,UGHatSzamVeglVal,UtogondozoiElrendelesOkaID,EllatasiSzuksegletID,TEGYESZ,UtogondIgenyel,EgyuttmukodesiKezdete");


            SIS.Insert_string = sb2.ToString();
            SIS.table_string = "CsGyJEsetnaplo";
            // ID_string and table_string name the key column and target table. They must match the
            // EsetNaploID column read in select_string.
            SIS.ID_string = "EsetNaploID";
        }


        public override void Get_New_Row(ref DataRow ujsor)
        {
            // A new row starts with EsetNaploID 0, the same value the list page passes as EditID
            // for new records.
            ujsor["EsetNaploID"] = 0;
        }

        /// <summary>
        /// Init only builds the SQL strings. Loading or inserting rows happens wherever these
        /// strings are used.
        /// </summary>
        public override void Init()
        {
            Set_InsertString();
        }
    }
}
