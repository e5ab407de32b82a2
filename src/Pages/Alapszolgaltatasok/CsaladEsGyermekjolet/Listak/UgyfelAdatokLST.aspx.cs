/*
 * Builds a downloadable Excel report of client data for one of four list types. Page_Load sets the
 * SzolgalatVagyKozpont filter from the Iframe query value on every request and fills the list-type
 * dropdown on the first one. ListButton_Click validates the date range and picks one of four SQL
 * queries by the dropdown value, setting the GyerList and EsetList flags that fillCellData later
 * reads. It runs the query with @Tol and @Ig, writes a title block, then adds one numbered,
 * bordered block per result row, and streams the workbook as an attachment. For the list of
 * children with a case log, each block also runs a second query for that child's parents and other
 * linked persons.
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
using System.Xml.Linq;
using System.Data.SqlClient;
using synoro.Class;
using System.Text;
using System.IO;
using System.Drawing;
using System.Data.OleDb;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using OfficeOpenXml.Style;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class UgyfelAdatokLST : System.Web.UI.Page
    {
        string UniqCode = "U1";
        /// <summary>
        /// Holds the master page cast to IErrorMasterP in Page_Load; ListButton_Click uses it to
        /// show the date-order error, which works because Load runs before postback click events in
        /// the page lifecycle.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Either 1 or 2, recomputed on every Page_Load, and formatted into the
        /// FN.SzolgalatVagyKozpont condition of all four queries (and into the NOT IN subquery of
        /// the type 2 query), so every list is limited to one of the two values.
        /// </summary>
        private int SzolgalatVagyKozpont;
        /// <summary>
        /// Assigned in both PreInit and Load from the Catalog cookie; ListButton_Click and
        /// fillCellData get their own connections through Log.Get_Connection instead of reading
        /// this field.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// True for list types 1 and 2. It chooses child or adult wording in the title and the
        /// labels, and selects the layout branch in fillCellData. It is not kept between requests,
        /// so it must be set in ListButton_Click before any fillCellData call.
        /// </summary>
        private Boolean GyerList;
        /// <summary>
        /// True for list types 1 and 3, the two queries that read case-log (CsGyJEsetnaplo) rows.
        /// It chooses the title prefix and the legal reference, and picks between the two-row
        /// layout and the larger case-log layouts in fillCellData.
        /// </summary>
        private Boolean EsetList;

        /// <summary>
        /// Runs before Load on every request; on the first, non-postback request it ends the
        /// current session before anything else uses it.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // a magas tranzakció szám miatt úgy döntöttek, hogyha destroy akkor ne preload működjön, ugyanis ott több redundáns tranzakció volt
            if (!IsPostBack)
                Session.Abandon();
            // The Catalog cookie must be present: a missing cookie makes the indexer return null
            // and reading Value throws a NullReferenceException.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page must implement IErrorMasterP, otherwise the cast throws
            // InvalidCastException on every request.
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // The Iframe query value is required. Every "M" is removed and the rest is parsed as
            // an int, so "M161811" gives 161811 and selects 1, and any other number selects 2. A
            // non-numeric remainder throws FormatException, and a missing parameter throws on
            // ToString.
            if (Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", "")) == 161811)
            {
                SzolgalatVagyKozpont = 1;
            }
            else
            {
                SzolgalatVagyKozpont = 2;
            }
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Család és gyermekjólét/Kimutatások/Ügyféladatok listázása";
            // The list types are loaded only on the first request. On the postback from ListButton
            // the dropdown is not refilled, so the value read in ListButton_Click is the one the
            // user picked.
            if (!IsPostBack)
            {
                DDDBUgyfelListaTipus.FillFromArray(Szoveg.UgyfelListaTipus, true);
            }

        }

        // main event virtual queyr to datatable
        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Error display is switched on for both input controls before the "alapAdatok"
            // validation group runs, so their messages appear when validation fails.
            JelzesIdoszakRange.Set_Show_Errors(true);
            DDDBUgyfelListaTipus.Set_Show_Errors(true);
            Page.Validate("alapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            // Compares the two date texts as strings. This matches chronological order only while
            // both use the same fixed-width, year-first format; a larger start text stops the
            // export with a message on the master page.
            if (JelzesIdoszakRange.TolText.CompareTo(JelzesIdoszakRange.IgText) > 0)
            {
                MyMasterPage.SetErrorMessage("A 'Lekérdezés időszak kezdete' nem lehet nagyobb mint a 'Lekérdezés időszak vége'!");
                return;
            }

            // The raw texts go into the queries as @Tol and @Ig parameters. They are also printed
            // in the subtitle, and BETWEEN includes both ends of the range.
            string TolText = JelzesIdoszakRange.TolText;
            string IgText = JelzesIdoszakRange.IgText;
            // Sheet rows are 1-based. Starting at 2 lets the title merge rows 1 and 2 through the
            // row_number - 1 reference below.
            int row_number = 2;

            int count;

            // List type 1 covers people whose birth date is later than 18 years before today and
            // who have a case-log entry whose NyilvTartKezd falls in the range. UgyfelID is
            // selected because fillCellData needs it for the per-child query. Only proposals with
            // JavaslatAllapota = 1 join. The two subqueries take the review with the highest
            // JavaslatFelulvizsgID; DontesID 1 and 2 become text, and any other value gives NULL,
            // which is later printed as dashes. X is an inline lookup for residence-title ids 1 to
            // 6; other ids join nothing.
            StringBuilder queryGyEs = new StringBuilder();
            queryGyEs.Append("SELECT DISTINCT U.UgyfelID, ISNULL(UT.Megnevezes,'')+' '+ " +
                "U.Vez_Nev + ' ' + U.Uto_Nev UgyfelNev" +
                ",U.LeanykoriVezNev + ' ' + U.LeanykoriUtoNev LeanykoriNev" +
                ",SzH.TelepulesNev + ISNULL(' ' + SzH.Kerulet,'') AS SzulHely, " +
                "CONVERT(VARCHAR(10), U.SzulIdo, 102) as SzulIdo" +
                ",U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AnyjaNeve,U.TAJSzam" +
                ",X.MEGNEVEZES AS MoTartozkodasJogcime,JT.Megnevezes AS HatIntEredmenye" +
                ", CONVERT(VARCHAR(10), VedVett.VeglegesseValas, 102)  AS HatIntDontesIdopontja" +
                ",(SELECT TOP 1 CONVERT(VARCHAR(10), SUBFV.HatarozatKelte, 102) FROM " +
                "CsGyJJavasalattetelFelulvizsgalat SUBFV  WHERE SUBFV.JavaslatID = VedVett.MegtettJavaslatID " +
                "ORDER BY SUBFV.JavaslatFelulvizsgID DESC) AS HatIntFelulv" +
                ",CASE(SELECT TOP 1 SUBFV.DontesID FROM CsGyJJavasalattetelFelulvizsgalat SUBFV " +
                "WHERE SUBFV.JavaslatID = VedVett.MegtettJavaslatID ORDER BY " +
                " SUBFV.JavaslatFelulvizsgID DESC) WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' END " +
                "AS HatIntFelulvEred" +
                ",CONVERT(VARCHAR(10), EN.NyilvTartKezd, 102) AS Kezdete, CONVERT(VARCHAR(10), EN.ZarasDatuma, 102) AS Vege " +
                "FROM CsGyJEsetnaplo EN" +
                " LEFT OUTER JOIN CsGyJForgNaplo FN ON EN.ForgNaploID = FN.NaploID" +
                " LEFT OUTER JOIN SzeUgyfel U ON FN.UgyfelID = U.UgyfelID" +
                " LEFT OUTER JOIN SzeTitulus UT ON U.TitulusID = UT.ID" +
                " LEFT OUTER JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U.UgyfelID" +
                " LEFT OUTER JOIN CsGyJJavaslatHatInt VedVett ON VedVett.EsetnaploID = EN.EsetnaploID " +
                "AND VedVett.JavaslatAllapota = 1" +
                " LEFT OUTER JOIN CsGyJJavasalattetelFelulvizsgalat VedVettFelVizs ON VedVettFelVizs.JavaslatID = VedVett.JavaslatID" +
                " LEFT OUTER JOIN SzeSzulTelepules SzH ON SzH.TelepulesID = U.SzulHely" +
                " LEFT OUTER JOIN( SELECT 1 ID, 'huzamos tartózkodási jogosultsággal rendelkező' Megnevezes" +
                " UNION SELECT 2, 'EU kék kártyával rendelkező'" +
                " UNION SELECT 3, 'hontalan'" +
                " UNION SELECT 4, 'menekült'" +
                " UNION SELECT 5, 'oltalmazott'" +
                " UNION SELECT 6, 'szabad mozgás és tartózkodás jogával rendelkező')" +
                " AS X ON X.ID = U.MoTartozkodasJogcimID" +
                " LEFT OUTER JOIN CsGyJJavaslatTipusai JT ON JT.JavaslatID = VedVett.JavaslatID" +
                " WHERE FN.EsetnaploID IS NOT NULL" +
                string.Format(" AND FN.SzolgalatVagyKozpont = {0}",SzolgalatVagyKozpont)+
                " AND U.SzulIdo > DATEADD(YEAR, -18, GETDATE())" +
                " AND EN.NyilvTartKezd BETWEEN @Tol AND @Ig");

            // List type 3 covers people born earlier than 18 years before today who have a
            // case-log entry in the range. The address view is joined three times by CimTipusID: 2
            // for residence, 3 for place of stay, 1 for notification. The guardian and their three
            // addresses join only when the Szu record has TipusID 4, CselekvokepesID is 5 or 6,
            // and the guardian view row has TipusID 8. KerelemKezdete and Kezdete both come from
            // NyilvTartKezd. MegszuntetesModjaOka is the raw MegszuntOkaID number.
            StringBuilder queryGy = new StringBuilder();
            queryGy.Append("SELECT DISTINCT ISNULL(UT.Megnevezes,'')+' '+ U.Vez_Nev + ' ' + U.Uto_Nev UgyfelNev," +
                "U.LeanykoriVezNev + ' ' + U.LeanykoriUtoNev LeanykoriNev" +
                ",CT.TelepulesNev AS SzulHely,CONVERT(VARCHAR(10), U.SzulIdo, 102) as SzulIdo" +
                ",U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AnyjaNeve,U.TAJSzam" +
                ",U.Telefon,U.Mobil,Lakohely.UgyfelCim as UgyfelCim,Tartozkodasi.UgyfelCim as TartHely" +
                ",Ertesitesi.UgyfelCim as ErtCim" +
                ",CASE U.Magyar WHEN 1 THEN 'magyar' WHEN 0 THEN AP.MEGNEVEZES+','+X.Megnevezes END AS Allampolgarsag" +
                ", ISNULL(X.MEGNEVEZES,'') AS MoTartozkodasJogcime" +
                ",CASE U.Hajlektalan WHEN 1 THEN 'Hajléktalan' END as Hajlektalan" +
                ",CASE U.CselekvokepesID WHEN 1 THEN 'Cselekvőképes' WHEN 5 THEN 'Cselekvőképességében részlegesen korlátozott'" +
                "WHEN 6 THEN 'cselekvőképtelen' END AS Cselekvokepesseg" +
                ",Gondnok.UgyfelNev AS GondnokNeve,Gondnok.LanykoriNev AS GondnokSzulNeve" +
                ",GondnokLakohely.UgyfelCim AS GondnokLakCim" +
                ",GondnokTartozkodasi.UgyfelCim AS GondnokTartCim" +
                ",GondnokErtesitesi.UgyfelCim AS GondnokErtCim" +
                ",CONVERT(VARCHAR(10), EN.NyilvTartKezd, 102) AS KerelemKezdete" +
                ",CONVERT(VARCHAR(10), EN.NyilvTartKezd, 102) AS Kezdete" +
                ", CONVERT(VARCHAR(10), EN.ZarasDatuma, 102) AS Vege " +
                ",EN.MegszuntOkaID AS MegszuntetesModjaOka" +
                " FROM CsGyJEsetnaplo EN" +
                " LEFT OUTER JOIN CsGyJForgNaplo FN ON EN.ForgNaploID = FN.NaploID" +
                " LEFT OUTER JOIN SzeUgyfel U ON FN.UgyfelID = U.UgyfelID" +
                " LEFT OUTER JOIN SzeTitulus UT ON U.TitulusID = UT.ID" +
                " LEFT OUTER JOIN SzeSzulTelepules CT ON CT.TelepulesID = U.SzulHely" +
                " LEFT OUTER JOIN UgyfelCimView Lakohely ON Lakohely.UgyfelID = U.UgyfelID AND Lakohely.CimTipusID = 2" +
                " LEFT OUTER JOIN UgyfelCimView Tartozkodasi ON Tartozkodasi.UgyfelID = U.UgyfelID AND Tartozkodasi.CimTipusID = 3" +
                " LEFT OUTER JOIN UgyfelCimView Ertesitesi ON Ertesitesi.UgyfelID = U.UgyfelID AND Ertesitesi.CimTipusID = 1" +
                " LEFT OUTER JOIN SzeAllampolgarsag AP ON AP.ID = U.AllampolgarsagID" +
                " LEFT OUTER JOIN SzulokGyamVagyonkez Szu ON Szu.UgyfelID = U.UgyfelID" +
                " LEFT OUTER JOIN UgyfelViewCsGyJ Gondnok ON Gondnok.UgyfelID = Szu.GyamGondnokID AND Szu.TipusID = 4" +
                " AND (U.CselekvokepesID = 5 OR U.CselekvokepesID = 6) AND Gondnok.TipusID = 8" +
                " LEFT OUTER JOIN UgyfelCimView GondnokLakohely ON GondnokLakohely.UgyfelID = Gondnok.UgyfelID " +
                "AND GondnokLakohely.CimTipusID = 2" +
                " LEFT OUTER JOIN UgyfelCimView GondnokTartozkodasi ON GondnokTartozkodasi.UgyfelID = Gondnok.UgyfelID " +
                "AND GondnokTartozkodasi.CimTipusID = 3" +
                " LEFT OUTER JOIN UgyfelCimView GondnokErtesitesi ON GondnokErtesitesi.UgyfelID = Gondnok.UgyfelID" +
                " AND GondnokErtesitesi.CimTipusID = 1" +
                " LEFT OUTER JOIN( SELECT 1 ID, 'huzamos tartózkodási jogosultsággal rendelkező' Megnevezes" +
                " UNION SELECT 2, 'EU kék kártyával rendelkező'" +
                " UNION SELECT 3, 'hontalan'" +
                " UNION SELECT 4, 'menekült'" +
                " UNION SELECT 5, 'oltalmazott'" +
                " UNION SELECT 6, 'szabad mozgás és tartozkódás jogával rendelkező')" +
                " AS X ON X.ID = U.MoTartozkodasJogcimID" +
                " WHERE FN.EsetnaploID IS NOT NULL" +
                string.Format(" AND FN.SzolgalatVagyKozpont = {0}", SzolgalatVagyKozpont) +
                " AND U.SzulIdo < DATEADD(YEAR, -18, GETDATE())" +
                " AND EN.NyilvTartKezd BETWEEN @Tol AND @Ig");

            // List type 2 returns one row per CsGyJForgNaplo entry, with no DISTINCT, whose
            // NaploDatum is in the range and whose client has TipusID 1 or 2. The client's
            // UgyfelID must appear in no CsGyJEsetnaplo row with the same SzolgalatVagyKozpont.
            StringBuilder queryGersmaszo = new StringBuilder();
            queryGersmaszo.Append("SELECT ISNULL(UT.Megnevezes,'')+' '+ U.Vez_Nev + ' ' + U.Uto_Nev UgyfelNev," +
                "U.LeanykoriVezNev + ' ' + U.LeanykoriUtoNev LeanykoriNev" +
                ",CT.TelepulesNev AS SzulHely,CONVERT(VARCHAR(10), U.SzulIdo, 102) as SzulIdo" +
                ",U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AnyjaNeve" +
                ",U.TAJSzam" +
                ",CONVERT(VARCHAR(10), FN.NaploDatum, 102) AS Kezdete, CONVERT(VARCHAR(10), FN.MegszunesDatum, 102) AS Vege" +
                ",FN.MegszunesOka as MegszunesOka" +
                " FROM CsGyJForgNaplo FN" +
                " LEFT OUTER JOIN SzeUgyfel U ON FN.UgyfelID = U.UgyfelID" +
                " LEFT OUTER JOIN SzeTitulus UT ON U.TitulusID = UT.ID" +
                " LEFT OUTER JOIN SzeSzulTelepules CT ON CT.TelepulesID = U.SzulHely" +
                string.Format(" WHERE FN.SzolgalatVagyKozpont = {0} ", SzolgalatVagyKozpont)+
                " AND U.TipusID IN (1,2)" +
                " AND FN.NaploDatum BETWEEN @Tol AND @Ig" +
                string.Format(" AND FN.UgyfelID NOT IN (SELECT DISTINCT(UgyfelID) FROM CsGyJEsetnaplo WHERE SzolgalatVagyKozpont = {0})", SzolgalatVagyKozpont));


            // List type 4 returns one row per CsGyJForgNaplo entry flagged EgyszeriAlk = 1 with
            // NaploDatum in the range, for clients whose TipusID is neither 1 nor 2.
            StringBuilder queryMaszo = new StringBuilder();
            queryMaszo.Append("SELECT ISNULL(UT.Megnevezes,'')+' '+ U.Vez_Nev + ' ' + U.Uto_Nev UgyfelNev " +
                ",U.LeanykoriVezNev + ' ' + U.LeanykoriUtoNev LeanykoriNev" +
                ",CT.TelepulesNev AS SzulHely,CONVERT(VARCHAR(10), U.SzulIdo, 102) as SzulIdo" +
                ",U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AnyjaNeve,U.TAJSzam" +
                ", CONVERT(VARCHAR(10), FN.NaploDatum, 102) AS Kezdete" +
                ",CONVERT(VARCHAR(10), FN.MegszunesDatum, 102) AS Vege" +
                ",FN.MegszunesOka as MegszunesOka " +
                "FROM CsGyJForgNaplo FN" +
                " LEFT OUTER JOIN SzeUgyfel U ON FN.UgyfelID = U.UgyfelID" +
                " LEFT OUTER JOIN SzeTitulus UT ON U.TitulusID = UT.ID" +
                " LEFT OUTER JOIN SzeSzulTelepules CT ON CT.TelepulesID = U.SzulHely" +
                " WHERE FN.EgyszeriAlk = 1" +
                string.Format(" AND FN.SzolgalatVagyKozpont = {0}", SzolgalatVagyKozpont) +
                " AND U.TipusID NOT IN (1,2) AND FN.NaploDatum BETWEEN @Tol AND @Ig");

            // Dropdown values "1" to "4" map to the four queries and flag pairs: 1 is case log
            // plus child, 2 is child only, 3 is case log only, 4 is neither. Any other value
            // leaves the builder empty and both flags at their false defaults.
            StringBuilder query = new StringBuilder();
            switch (DDDBUgyfelListaTipus.SelectedValue)
            {
                case "1":
                    query = queryGyEs;
                    GyerList = true;
                    EsetList = true;
                    break;
                case "2":
                    query = queryGersmaszo;
                    GyerList = true;
                    EsetList = false;
                    break;
                case "3":
                    query = queryGy;
                    GyerList = false;
                    EsetList = true;
                    break;
                case "4":
                    query = queryMaszo;
                    GyerList = false;
                    EsetList = false;
                    break;
            }
            // Gets a fresh connection from the Catalog cookie for this export.
            // RetriveWholeTableWithParams hands it to a data adapter, which opens and closes it
            // around the fill.
            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            string querystring = query.ToString();
            // Both dates are sent as string parameters. SQL Server converts them when it compares
            // them with the date columns, so a text it cannot convert fails the query.
            DataTable dt = RetriveWholeTableWithParams(query.ToString(), con,
                new SqlParameter("@Tol", TolText),
                new SqlParameter("@Ig", IgText));
            // Builds the whole workbook in memory with EPPlus on a single worksheet; nothing is
            // written to the response until the save further down.
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Ügyféladatok listázása");
            // Excel header codes: &12 sets the font size to 12, &U turns on underline, and the
            // quoted part names the font and style for the page title printed on each page.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Ügyféladatok listázása";
            workSheet.HeaderFooter.FirstHeader.CenteredText = "";

            //Header blokk létrehozása

            int row_num = 12;
            // This prefix is used only for the case-log lists, where it opens the title. That is
            // why the following word starts in lower case after it and in upper case without it.
            string EsetnaploString = "";
            if (EsetList)
                EsetnaploString = "Esetnaplóval rendelkező ";
            // Chooses one of four legal references from the two flags. EsetList picks the outer
            // branch and GyerList the inner one, so type 1 gets the first text and type 4 the
            // last.
            string jogszabaly =
                    EsetList ? (GyerList ? "Gyvt. 138-139. §, 1996. évi XX. törvény 4. §" :
                    "Szt. 20. §(2) és (4), 1996. évi XX. törvény 4. §") :
                    (GyerList ? "Gyvt. 139. §(2),(3a), 1996.évi XX.törvény 4. §" :
                    "Szt. 20. §(2a),(6), 1996. évi XX. törvény 4. §");

            // Trace with row_number = 2: the merge spans rows 1 to 2 and columns 1 to row_num
            // (12), row 2 gets height 25, the title goes into row 1, and row_number becomes 3. For
            // type 2 the text reads "Gyermekekről…", and for type 1 it reads "Esetnaplóval
            // rendelkező gyermekekről…".
            cellmerge(workSheet, row_number - 1, 1, row_number, row_num);
            workSheet.Row(row_number).Height = 25; // height of 2nd row
            CellTextCenter(workSheet, row_number++ - 1, 1,
                GyerList ? EsetnaploString + (EsetList ? "g" : "G") +
                "yermekekről vezetett nyilvántartás" :
                EsetnaploString + (EsetList ? "n" : "N") +
                "agykorú személyekről vezetett nyilvántartás", 16, "Arial", true);

            // The subtitle (legal reference, a line break, then the range) is merged over rows 3
            // and 4 and written to row 3. row_number then moves to 4, the next increment to 5, and
            // row 5 holds "Sorszám" in column 1 with a note merged over columns 2 to 12. The note
            // is empty for the case-log lists. Data blocks start at row 6.
            cellmerge(workSheet, row_number, 1, row_number + 1, row_num);
            CellTextCenter(workSheet, row_number++, 1,
                jogszabaly + "\n" + TolText + " naptól - " + IgText + " napig", 11, "Arial");
            row_number++;
            cellmerge(workSheet, row_number, 2, row_number, row_num);
            CellTextCenter(workSheet, row_number, 1, "Sorszám");
            CellTextLeft(workSheet, row_number++, 2, EsetList ? "" : (GyerList ?
                "Ha a gyermekjóléti szolgáltatásnyújtás az első találkozást követően tett intézkedéssel lezárható" :
                "Ha a szakmai tevékenység az első találkozást követően tett intézkedéssel lezárható"));

            // Each result row gets the next sequence number. fillCellData returns the first free
            // row after its block, which becomes the start of the next block.
            count = 1;
            foreach (DataRow row in dt.Rows)
            {
                row_number = fillCellData(workSheet, row_number, row, "", count++, row_num);
            }
            ExcelExportClass.fullborder(workSheet, row_number, 12);
            // Saves the package into a memory stream, copies it to the response as an .xlsx
            // attachment, and then Response.End stops the rest of the page from running. Headers
            // and content type must be set before the body is flushed.
            using(MemoryStream exportData = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=Ugyfeladatok.xlsx");
                excel.SaveAs(exportData);
                exportData.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();

            }
        }

        // Lekérdezés futtatása paraméterekkel
        private DataTable RetriveWholeTableWithParams(string query, SqlConnection connection,
            params SqlParameter[] parameters)
        {
            // Runs any SELECT with the given parameters and returns every row as a DataTable. When
            // the connection is closed, the adapter's Fill opens it and closes it again
            // afterwards. With no rows, the table still has its columns, so the caller's loop
            // simply does nothing.
            DataTable dt = new DataTable();
            using (SqlCommand cmd = new SqlCommand(query, connection))
            {
                cmd.Parameters.AddRange(parameters);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Writes one result row as a bordered block starting at row_number and returns the next
        /// free row. There are three layouts. Without a case log it uses 2 rows. Case log with a
        /// child uses 3 rows plus one per listed relative. Case log with an adult uses 4 rows.
        /// col_num is the last column, 12 in every call here. The block's size depends on GyerList
        /// and EsetList, which the caller must set first.
        /// </summary>
        private int fillCellData(ExcelWorksheet workSheet, int row_number, DataRow row
            , string core_format, int count, int col_num)
        {
            int row_start = row_number;
            // 16667
            if (!EsetList)
            {
                //Cellák összeolvasztása
                cellmerge(workSheet, row_number, 1, row_number + 1, 1);
                // First row of the two-row layout: label and value cells span columns 2–3, 4–5,
                // 6–7, 9–10 and 11–12, and column 8 stays a single cell. Column 1 is merged down
                // both rows for the sequence number.
                cellmerge(workSheet, row_number, 2, row_number, 3);
                cellmerge(workSheet, row_number, 4, row_number, 5);
                cellmerge(workSheet, row_number, 6, row_number, 7);
                cellmerge(workSheet, row_number, 9, row_number, 10);
                cellmerge(workSheet, row_number, 11, row_number, 12);

                CellTextCenter(workSheet, row_number, 1, count.ToString());
                //Gyermek családi és utóneve #Első sor
                CellTextLeft(workSheet, row_number, 2, (GyerList ?
                    "Gyermek családi és utóneve:\n " : "Kérelmező családi és utóneve:\n ") +
                    ErtekVagyKihuzas(row["UgyfelNev"].ToString()));
                //Születési családi és utóneve #Első sor
            CellTextLeft(workSheet, row_number, 4, "Születési családi és utóneve:\n "
                    + ErtekVagyKihuzas(row["LeanykoriNev"].ToString()));
                //Születési helye #Első sor
                CellTextLeft(workSheet, row_number, 6, "Születési helye:\n "
                    + ErtekVagyKihuzas(row["SzulHely"].ToString()));
                //Születési ideje #Első sor
                CellTextLeft(workSheet, row_number, 8, "Születési ideje:\n "
                    + ErtekVagyKihuzas(row["SzulIdo"].ToString()));
                // Column widths apply to the whole sheet, so setting them again for every block
                // keeps repeating the same value.
                workSheet.Column(8).Width = 15;
                //Anyja születési családi és utóneve #Első sor
                CellTextLeft(workSheet, row_number, 9, "Anyja születési családi és utóneve:\n "
                    + ErtekVagyKihuzas(row["AnyjaNeve"].ToString()));
                //TAJ #Első sor
                CellTextLeft(workSheet, row_number, 11, "TAJ száma:\n "
                    + ErtekVagyKihuzas(row["TAJSzam"].ToString()));

                // The second row differs by list. Adults (type 4) get start, end and reason for
                // ending, merged over 2–4, 5–7 and 8–12. Children (type 2) get start and end only,
                // merged over 2–6 and 7–12.
                if (!GyerList)
                {

                    //Ellátás igénybevételének időpontja #Harmadik sor
                    CellTextLeft(workSheet, row_number + 1, 2, "Ellátás igénybevételének időpontja:\n "
                        + ErtekVagyKihuzas(row["Kezdete"].ToString()));
                    cellmerge(workSheet, row_number + 1, 2, row_number + 1, 4);
                    //Ellátás megszüntetésének időpontja #Harmadik sor
                    CellTextLeft(workSheet, row_number + 1, 5, "Ellátás megszűnésének időpontja:\n "
                        + ErtekVagyKihuzas(row["Vege"].ToString()));
                    cellmerge(workSheet, row_number + 1, 5, row_number + 1, 7);
                    //Ellátás megszüntetésének módja, oka #Harmadik sor
                    CellTextLeft(workSheet, row_number + 1, 8
                        , "Az ellátás megszűnésének módja, oka:\n "
                        + ErtekVagyKihuzas(row["MegszunesOka"].ToString()));
                    cellmerge(workSheet, row_number + 1, 8, row_number + 1, col_num);
                }
                else
                {
                    //Ellátás igénybevételének időpontja #Harmadik sor
                    CellTextLeft(workSheet, row_number + 1, 2, "Ellátás megkezdésének időpontja:\n "
                        + ErtekVagyKihuzas(row["Kezdete"].ToString()));
                    cellmerge(workSheet, row_number + 1, 2, row_number + 1, 6);
                    //Ellátás megszüntetésének időpontja #Harmadik sor
                    CellTextLeft(workSheet, row_number + 1, 7
                        , "Ellátás megszüntetésének időpontja:\n "
                        + ErtekVagyKihuzas(row["Vege"].ToString()));
                    cellmerge(workSheet, row_number + 1, 7, row_number + 1, col_num);
                }
                // The two-row layout always takes exactly two sheet rows per result row.
                row_number = row_number + 2;
            }
            else
            {
                //Esetnaploval rendelkező gyermekek
                if (GyerList)
                {
                    //Cellmerge
                    cellmerge(workSheet, row_number, 2, row_number, 3);
                    // Three fixed rows for a child with a case log. The first holds personal data
                    // and the residence title in column 12. The second holds the official decision
                    // (columns 2–5) and its date (6–last). The third holds the review date, review
                    // result, start and end.
                    cellmerge(workSheet, row_number, 4, row_number, 5);
                    cellmerge(workSheet, row_number, 6, row_number, 7);
                    cellmerge(workSheet, row_number, 8, row_number, 8);
                    cellmerge(workSheet, row_number, 9, row_number, 10);
                    cellmerge(workSheet, row_number, 12, row_number, 12);
                    cellmerge(workSheet, row_number + 1, 2, row_number + 1, 5);
                    cellmerge(workSheet, row_number + 1, 6, row_number + 1, col_num);
                    cellmerge(workSheet, row_number + 2, 2, row_number + 2, 3);
                    cellmerge(workSheet, row_number + 2, 4, row_number + 2, 5);
                    cellmerge(workSheet, row_number + 2, 6, row_number + 2, 7);
                    cellmerge(workSheet, row_number + 2, 8, row_number + 2, col_num);
                    
                    // Column 1 is not merged here. After the relative rows are added, it is merged
                    // from row_start down to the last row the block used, so the number spans the
                    // variable height.
                    CellTextCenter(workSheet, row_number, 1, count.ToString());
                    // Családi és utóneve
                    CellTextLeft(workSheet, row_number, 2, "Gyermek családi és utóneve:\n "
                        + ErtekVagyKihuzas(row["UgyfelNev"].ToString()));
                    // Születési családi és utóneve
                    CellTextLeft(workSheet, row_number, 4, "Születési családi és utóneve:\n "
                        + ErtekVagyKihuzas(row["LeanykoriNev"].ToString()));
                    // Születési helye
                    CellTextLeft(workSheet, row_number, 6, "Születési helye:\n "
                        + ErtekVagyKihuzas(row["SzulHely"].ToString()));
                    // Születési ideje
                    CellTextLeft(workSheet, row_number, 8, "Születési ideje:\n "
                        + ErtekVagyKihuzas(row["SzulIdo"].ToString())); 
                    workSheet.Column(8).Width = 15;
                    // Anyja születési families és utóneve
                    CellTextLeft(workSheet, row_number, 9,
                        "Anyja születési családi és utóneve:\n "
                        + ErtekVagyKihuzas(row["AnyjaNeve"].ToString()));
                    // TAJ numbar
                    CellTextLeft(workSheet, row_number, 11, "TAJ száma:\n "
                        + ErtekVagyKihuzas(row["TAJSzam"].ToString()));
                    // Column 11 is set to 15 here, while the adult case-log layout uses 18. Only
                    // one layout runs per report, so each export gets a single consistent width.
                    workSheet.Column(11).Width = 15;
                    CellTextLeft(workSheet, row_number, 12,
                        "Magyarországon tartózkodás jogcíme:\n "
                        + ErtekVagyKihuzas(row["MoTartozkodasJogcime"].ToString()));
                    workSheet.Column(12).Width = 25;
                    
                    // Határozat és időpontjai
                    CellTextLeft(workSheet, row_number + 1, 2, "Hatósági intézkedésre vonatkozó döntés:\n "
                        + ErtekVagyKihuzas(row["HatIntEredmenye"].ToString()));
                    CellTextLeft(workSheet, row_number + 1, 6,
                        "Hatósági intézkedésre vonatkozó döntés időpontja:\n "
                        + ErtekVagyKihuzas(row["HatIntDontesIdopontja"].ToString()));
                    CellTextLeft(workSheet, row_number + 2, 2, "A hatósági intézkedés felülvizsgálatának időpontja:\n "
                        + ErtekVagyKihuzas(row["HatIntFelulv"].ToString()));
                    CellTextLeft(workSheet, row_number + 2, 4,
                        "A hatósági intézkedés felülvizsgálatának eredménye:\n "
                        + ErtekVagyKihuzas(row["HatIntFelulvEred"].ToString()));
                    CellTextLeft(workSheet, row_number + 2, 6,
                        "Az ellátás igénybevételének időpontja:\n "
                        + ErtekVagyKihuzas(row["Kezdete"].ToString()));
                    CellTextLeft(workSheet, row_number + 2, 8, 
                        "Az ellátás megszünésének időpontja:\n "
                        + ErtekVagyKihuzas(row["Vege"].ToString()));
                    // The three fixed rows are done. Each relative written below takes one more
                    // row, so row_number keeps moving past them.
                    row_number = row_number + 3;
                    // Fejlesztés 16667
                    // Sql lekérdezés
                    StringBuilder queryAnyaAdatai = new StringBuilder();
                    // Finds the people linked to this child through SzulokGyamVagyonkez. TipusID 1
                    // or 2 matches the parent by SzuloId, and TipusID 3 matches by GyamGondnokID.
                    // Only people with both name parts set are returned. Rows are ordered by
                    // TipusID, so parents come before type 3 persons. XX maps GyamJogcim 1 and 3
                    // to labels and 2 to an empty string, which is then printed as dashes.
                    queryAnyaAdatai.Append(
                    "SELECT DISTINCT ISNULL(UT.Megnevezes,'')+' '+Anya.Vez_Nev + ' ' + Anya.Uto_Nev  AS AnyaNev" +
                    ",Anya.LeanykoriVezNev + ' ' + Anya.LeanykoriUtoNev AS AnyaLeanykoriNev,XX.Megnevezes AS Gyam" +
                    ",Anya.SzulIdo AS AnyaSzulido,AnyaSzH.TelepulesNev AS AnyaSzulhely, Anya.AnyjaVezNev + ' ' + Anya.AnyjaUtoNev AS AnyaAnyjaNeve, Szu.TipusID," +
                    "szu.GyamTipus" + 
                    ",Anya.TAJSzam AS AnyaTAJ, ISNULL(X.MEGNEVEZES,'') AS AnyaMoTartozkodasJogcime,AnyaRokoniAg.MEGNEVEZES AS Anya,ISNULL(convert(VARCHAR(10),Anya.SzulIdo,102),'') AS SzulIdoS " +
                    "FROM SzeUgyfel U LEFT OUTER JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U.UgyfelID" +
                    " LEFT OUTER JOIN SzulokGyamVagyonkez Szu ON Szu.UgyfelID = U.UgyfelID" +
                    " LEFT OUTER JOIN SzeUgyfel Anya ON (Anya.UgyfelID = Szu.SzuloId AND (Szu.TipusID = 1 OR Szu.TipusID = 2 )) OR (Anya.UgyfelID = Szu.GyamGondnokID AND Szu.TipusID = 3)" +
                    " LEFT OUTER JOIN SzeTitulus UT ON Anya.TitulusID = UT.ID" +
                    " LEFT OUTER JOIN SzeCsaladTag AnyaCsT ON AnyaCsT.UgyfelID = Anya.UgyfelID AND CsT.CsaladID = AnyaCsT.CsaladID" +
                    " LEFT OUTER JOIN SzeRokoniAg AnyaRokoniAg ON AnyaRokoniAg.RokoniAgID = AnyaCsT.RokoniAgID" +
                    " LEFT OUTER JOIN SzeSzulTelepules AnyaSzH ON AnyaSzH.TelepulesID = Anya.SzulHely" +
                    " LEFT OUTER JOIN( SELECT 1 ID, 'huzamos tartózkodási jogosultsággal rendelkező' Megnevezes" +
                    " UNION SELECT 2, 'EU kék kártyával rendelkező'" +
                    " UNION SELECT 3, 'hontalan'" +
                    " UNION SELECT 4, 'menekült'" +
                    " UNION SELECT 5, 'oltalmazott'" +
                    " UNION SELECT 6, 'szabad mozgás és tartózkodás jogával rendelkező')" +
                    " AS X ON X.ID = Anya.MoTartozkodasJogcimID" +
                    " LEFT OUTER JOIN(SELECT 1 ID, 'Egyéb rokon' Megnevezes UNION SELECT 2, '' UNION SELECT 3," +
                    " 'Nevelőszülő') AS XX ON XX.ID = Szu.GyamJogcim " +
                    " WHERE U.UgyfelID = @UgyfelID AND Anya.Vez_Nev IS NOT NULL AND Anya.Uto_Nev IS NOT NULL" +
                    " ORDER BY Szu.TipusID");
                    // Runs once for every child row in the list, each time with a new connection
                    // from the Catalog cookie. This relies on the main query having selected
                    // UgyfelID, which only the type 1 query does, and only type 1 reaches this
                    // branch.
                    SqlConnection conKapcsolatok = Log.Get_Connection(Request.Cookies["Catalog"].Value);
                    DataTable dtKapcsolatok = RetriveWholeTableWithParams(queryAnyaAdatai.ToString(), conKapcsolatok,
                        new SqlParameter("@UgyfelID", row["UgyfelID"]));

                    // A relative adds a sheet row only when GyamTipus is not "1" and AnyaNev has
                    // text. Relatives that fail the GyamTipus check leave no trace in the block.
                    foreach (DataRow rowKapcsolatok in dtKapcsolatok.Rows)
                    {
                        // 2023.06.30 Fejlesztés, hogy ha a gyam van akkor ne jelnejenek meg az adatai
                        // amit nem kerül felvételre
                        if (rowKapcsolatok["GyamTipus"].ToString() != "1")
                        {
                            //Cellmerge
                            cellmerge(workSheet, row_number, 2, row_number, 3);
                            cellmerge(workSheet, row_number, 4, row_number, 5);
                            cellmerge(workSheet, row_number, 6, row_number, 7);
                            cellmerge(workSheet, row_number, 8, row_number, 8);
                            cellmerge(workSheet, row_number, 9, row_number, 10);
                            cellmerge(workSheet, row_number, 11, row_number, 11);
                            cellmerge(workSheet, row_number, 12, row_number, 12);

                            // Because the person's name is built as title, space, family name,
                            // space, given name, a returned row's AnyaNev holds at least the
                            // spaces once the name parts are present.
                            if (rowKapcsolatok["AnyaNev"].ToString().Length > 0)
                            {
                                // addig teljesen ok amíg rendszerben nincsen benne a szülőknél illetve a
                                //tartásra köteleseknél a rokoni kapcsolat, ha bekerül akkor itt felvehető ez a null ellenörzés
                                string AnyaRk = "";
                                // Fills the relationship cell: TipusID 1 gives "anya", 2 gives
                                // "apa", 3 gives the GyamJogcim label (or dashes when it is
                                // empty). Any other TipusID leaves the cell with only its label.
                                // TipusID 3 also switches the name label to the one for the person
                                // obliged to pay support.
                                switch(rowKapcsolatok["TipusID"].ToString())
                                {
                                    case "1":
                                        AnyaRk = "anya";
                                        break;
                                    case "2":
                                        AnyaRk = "apa";
                                        break;
                                    case "3":
                                        AnyaRk = ErtekVagyKihuzas(rowKapcsolatok["Gyam"].ToString());
                                        break;
                                }
                                //Szülő/gondnok,törvényes képviselő neve Szülő/gondnok,törvényes képviselő neve #Ötödik sor #xxxxx 16667
                                CellTextLeft(workSheet, row_number, 2, (rowKapcsolatok["TipusID"].ToString().Equals("3")?
                                    "Tartásra köteles személy neve:\n ":"Szülő,törvényes képviselő neve:\n ") +
                                    ErtekVagyKihuzas(rowKapcsolatok["AnyaNev"].ToString()));

                                //Anyja születési családi és utóneve Anyja születési családi és utóneve #Ötödik sor
                                CellTextLeft(workSheet, row_number, 4,
                                    "Születési név:\n " + ErtekVagyKihuzas(rowKapcsolatok["AnyaLeanykoriNev"].ToString()));
                                //Anyja születési helye és ideje Anyja születési helye és ideje #Ötödik sor
                                CellTextLeft(workSheet, row_number, 6,
                                    "Születési helye és ideje:\n "
                                    + ErtekVagyKihuzas(rowKapcsolatok["AnyaSzulhely"].ToString()) + " "
                                    + ErtekVagyKihuzas(rowKapcsolatok["SzulIdoS"].ToString()));
                                //Hozzátartozó esetén rokoni ág Hozzátartozó esetén rokoni ág #Ötödik sor
                                CellTextLeft(workSheet, row_number, 8,
                                    "Hozzátartozó esetén rokoni ág:\n " + AnyaRk);
                                //Anyja neve Anyja neve #Ötödik sor
                                CellTextLeft(workSheet, row_number, 9,
                                    "Anyja neve:\n " + ErtekVagyKihuzas(rowKapcsolatok["AnyaAnyjaNeve"].ToString()));
                                //TAJ-száma TAJ-száma #Ötödik sor
                                CellTextLeft(workSheet, row_number, 11,
                                    "TAJ száma:\n " + ErtekVagyKihuzas(rowKapcsolatok["AnyaTAJ"].ToString()));
                                //"Magyarországon való tartózkodás jogcíme" #Ötödik sor
                                CellTextLeft(workSheet, row_number++, 12,
                                    "Magyarországon tartózkodás jogcíme:\n "
                                    + ErtekVagyKihuzas(rowKapcsolatok["AnyaMoTartozkodasJogcime"].ToString()));
                            }
                        }
                    }
                    // merging the cells of codebook number 22.07.2019.
                    cellmerge(workSheet, row_start, 1, row_number - 1, 1);

                }
                else
                {
                    //Cellmerge
                    cellmerge(workSheet, row_number, 1, row_number + 3, 1);
                    cellmerge(workSheet, row_number, 2, row_number, 3);
                    cellmerge(workSheet, row_number, 4, row_number, 5);
                    cellmerge(workSheet, row_number, 6, row_number, 7);
                    cellmerge(workSheet, row_number, 9, row_number, 10);
                    cellmerge(workSheet, row_number, 11, row_number, 11);
                    cellmerge(workSheet, row_number + 1, 2, row_number + 1, 4);
                    cellmerge(workSheet, row_number + 1, 5, row_number + 1, 7);
                    cellmerge(workSheet, row_number + 1, 8, row_number + 1, 10);
                    cellmerge(workSheet, row_number + 1, 12, row_number + 1, col_num);
                    cellmerge(workSheet, row_number + 2, 2, row_number + 2, 3);
                    cellmerge(workSheet, row_number + 2, 4, row_number + 2, 5);
                    cellmerge(workSheet, row_number + 2, 6, row_number + 2, 8);
                    cellmerge(workSheet, row_number + 2, 9, row_number + 2, 10);
                    cellmerge(workSheet, row_number + 2, 11, row_number + 2, col_num);
                    cellmerge(workSheet, row_number + 3, 2, row_number + 3, 3);
                    cellmerge(workSheet, row_number + 3, 4, row_number + 3, 5);
                    cellmerge(workSheet, row_number + 3, 6, row_number + 3, 7);
                    cellmerge(workSheet, row_number + 3, 8, row_number + 3, col_num);
                    
                    CellTextCenter(workSheet, row_number, 1, count.ToString());
                    //Cskg családi és utóneve Gyermek családi és utóneve
                    CellTextLeft(workSheet, row_number, 2, "Kérelmező családi és utóneve:\n "
                        + ErtekVagyKihuzas(row["UgyfelNev"].ToString()));
                    //Születési családi és utóneve Születési családi és utóneve
                    CellTextLeft(workSheet, row_number, 4, "Születési családi és utóneve:\n "
                        + ErtekVagyKihuzas(row["LeanykoriNev"].ToString()));
                    //Születési helye Születési helye
                    CellTextLeft(workSheet, row_number, 6, "Születési helye:\n "
                        + ErtekVagyKihuzas(row["SzulHely"].ToString()));
                    //Születési ideje Születési ideje
                    CellTextLeft(workSheet, row_number, 8, "Születési ideje:\n "
                        + ErtekVagyKihuzas(row["SzulIdo"].ToString()));
                    workSheet.Column(8).Width = 15;
                    //Anyja születési családi és utóneve Anyja születési családi és utóneve
                    CellTextLeft(workSheet, row_number, 9, "Anyja születési családi és utóneve:\n "
                        + row["AnyjaNeve"].ToString());
                    //TAJ szám TAJ szám
                    CellTextLeft(workSheet, row_number, 11, "TAJ száma:\n "
                        + ErtekVagyKihuzas(row["TAJSzam"].ToString()));
                    // Columns 11 and 12 are widened here for the TAJ number and the combined phone
                    // text.
                    workSheet.Column(11).Width = 18;
                    //telefonszám
                    CellTextLeft(workSheet, row_number, 12, "Telefonszáma:\n "
                        + ErtekVagyKihuzas(row["Telefon"].ToString() + 
                        (row["Telefon"].ToString().Length > 0 ? "," : "") + row["Mobil"].ToString()));
                    workSheet.Column(12).Width = 30;
                    //Lakóhelye Lakóhelye
                    CellTextLeft(workSheet, row_number + 1, 2, "Lakóhelye:\n " +
                        ErtekVagyKihuzas(row["UgyfelCim"].ToString()));
                    //Tartózkodási helye Tartózkodási helye
                    CellTextLeft(workSheet, row_number + 1, 5, "Tartózkodási helye:\n " +
                        ErtekVagyKihuzas(row["TartHely"].ToString()));
                    //Értesítési címe Értesítési címe
                    CellTextLeft(workSheet, row_number + 1, 8, "Értesítési címe:\n " +
                        ErtekVagyKihuzas(row["ErtCim"].ToString()));
                    //Állampolgársága Állampolgársága
                    CellTextLeft(workSheet, row_number + 1, 11, "Állampolgársága:\n " +
                        ErtekVagyKihuzas(row["Allampolgarsag"].ToString()));
                    //Cselekvőképességre vonatkozó adat
                    CellTextLeft(workSheet, row_number + 1, 12,
                        "Cselekvőképességre vonatkozó adat:\n "
                        + ErtekVagyKihuzas(row["Cselekvokepesseg"].ToString()));
                    //Kérelmező törvényes képviselője, megnevezett családi és utóneve
                    CellTextLeft(workSheet, row_number + 2, 2, "Kérelmező törvényes képviselője, " +
                        "megnevezett hozzátartozója családi és utóneve:\n "
                        + ErtekVagyKihuzas(row["GondnokNeve"].ToString()));
                    //Születési családi és utóneve
                    CellTextLeft(workSheet, row_number + 2, 4,
                        "Születési családi és utóneve:\n "
                        + ErtekVagyKihuzas(row["GondnokSzulNeve"].ToString()));
                    //Lakóhelye
                    CellTextLeft(workSheet, row_number + 2, 6,
                        "Lakóhelye:\n " + ErtekVagyKihuzas(row["GondnokLakCim"].ToString()));
                    //Tartózkodási helye
                    CellTextLeft(workSheet, row_number + 2, 9,
                        "Tartózkodási helye:\n " + ErtekVagyKihuzas(row["GondnokTartCim"].ToString()));
                    //Értesítési címe
                    CellTextLeft(workSheet, row_number + 2, 11,
                        "Értesítési címe:\n " + ErtekVagyKihuzas(row["GondnokErtCim"].ToString()));
                    //Kérelem előterjesztésének időpontja
                    CellTextLeft(workSheet, row_number + 3, 2,
                        "Kérelem előterjesztésének időpontja:\n " + ErtekVagyKihuzas(row["KerelemKezdete"].ToString()));
                    //Az ellátás megkezdésének dátuma 
                    CellTextLeft(workSheet, row_number + 3, 4,
                        "Az ellátás megkezdésének dátuma:\n " + ErtekVagyKihuzas(row["Kezdete"].ToString()));
                    //Az ellátás megszüntetésének dátuma 
                    CellTextLeft(workSheet, row_number + 3, 6,
                        "Az ellátás megszüntetésének dátuma:\n " + ErtekVagyKihuzas(row["Vege"].ToString()));
                    //Az ellátás megszüntetésének módja, oka 
                    CellTextLeft(workSheet, row_number + 3, 8,
                        "Az ellátás megszüntetésének módja,  oka:\n " + ErtekVagyKihuzas(row["MegszuntetesModjaOka"].ToString()));
                    // This layout always takes exactly four sheet rows per result row.
                    row_number = row_number + 4;
                }
            }

            // Puts a medium border around the whole block, from row_start to the last row it used,
            // over columns 1 to 12. Blocks with an even sequence number are also filled grey:
            // blocks 2, 4, 6 are shaded and 1, 3, 5 are not, so neighbouring blocks alternate.
            using (var range = workSheet.Cells[row_start, 1, row_number - 1, 12])
            {
                range.Style.Border.BorderAround(ExcelBorderStyle.Medium);
                //Color the countered fields with lightgray
                if (count % 2 == 0)
                {
                    greycells(workSheet, row_start, 1, row_number - 1, 12);
                }
            }
            ExcelExportClass.autofit(workSheet, row_number - 1,
                12, row_start);
            return row_number;
        }

        /// <summary>
        /// Returns the text unchanged, or 24 dashes when it is null or empty. Database NULLs arrive
        /// here as empty strings, because DBNull.ToString() returns an empty string, so missing
        /// values print as the dash line. Text made only of spaces is returned as is.
        /// </summary>
        private String ErtekVagyKihuzas(string be)
        {
            string ki = "------------------------";
            if (!String.IsNullOrEmpty(be))
            {
                ki = be;
            }
            return ki;
        }
        // greyening cells
        private void greycells(ExcelWorksheet workSheet,
            int row_start, int col_start, int row_end, int col_end)
        {
            // Gives the rectangle from (row_start, col_start) to (row_end, col_end) a solid fill
            // in the colour #a8a8a8.
            using (var range = workSheet.Cells[row_start, col_start, row_end, col_end])
            {
                Color ColFromHex = System.Drawing.ColorTranslator.FromHtml("#a8a8a8");
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(ColFromHex);
            }
        }
        //Fills a given cell with a text
        private void CellTextCenter(ExcelWorksheet workSheet,
            int x, int y, string text, int size = 11, string font = "Times New Roman"
            , bool bold = false)
        {
            // x is the 1-based row and y the 1-based column. The optional parameters come in the
            // order size, font, bold, which differs from CellTextLeft's bold, size, font, so
            // positional arguments are not interchangeable between the two.
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = font;
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = bold;
            workSheet.Cells[x, y].Style.WrapText = true;
        }
        //Fills a given cell with a text
        private void CellTextLeft(ExcelWorksheet workSheet,
            int x, int y, string text, Boolean bold = false, int size = 11,
            string font = "Times New Roman")
        {
            // Same formatting as CellTextCenter apart from left alignment. Wrapping is on, so the
            // "\n" placed after each label breaks the cell into a label line and a value line.
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = font;
            workSheet.Cells[x, y].Style.Font.Bold = bold;
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.WrapText = true;
        }
        // fills cells from a given a value to  a given b value vertically
        private void Sorszamfill(ExcelWorksheet workSheet, int alsoertek, int felsoertek, int counter)
        {
            // Writes consecutive numbers into column 1 from row alsoertek to row felsoertek
            // inclusive. Values below 10 are stored as zero-padded text, and 10 and above as
            // numbers: starting at 9 over rows 3 to 5 gives "09", 10, 11. An empty range writes
            // nothing.
            for (int i = alsoertek; i <= felsoertek; i++)
            {
                if (counter < 10)
                    workSheet.Cells[i, 1].Value = "0" + counter.ToString();
                else
                    workSheet.Cells[i, 1].Value = counter;
                workSheet.Cells[i, 1].Style.Font.Size = 11;
                workSheet.Cells[i, 1].Style.Font.Name = "Times New Roman";
                workSheet.Cells[i, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[i, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                counter++;
            }
        }
        // Merges cell from one cell to another sure
        private void cellmerge(ExcelWorksheet workSheet,
            int row_start, int col_start, int row_end, int col_end)
        {
            // Marks the given rectangle as one merged cell; values written to its top-left cell
            // show across the whole area.
            using (var range = workSheet.Cells[row_start, col_start, row_end, col_end])
            {
                range.Merge = true;
            }
        }
    }
}
