/*
 * Builds an Excel report of forgalmi napló entries for a chosen date range and sends it to the
 * browser as a download. Page_Load sets the menu caption and picks the szolgVKp filter from the
 * Iframe query value. ListButton_Click validates the IdoszakRange dates, reads
 * CsGyJForgNaploListView filtered by date and szolgVKp, and writes a three-row title block. It
 * then calls fillCellDataIMI once per row. Each call lays out an 8-row, 11-column block, runs
 * three more queries on the same connection, and returns the row where the next block starts.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using synoro.Class;
using OfficeOpenXml;
using System.IO;
using System.Text;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using OfficeOpenXml.Style;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class ForgNaploEsetekNelkulLst : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load on every request and used by ListButton_Click to show the date-order
        /// error; the cast throws if the master page does not implement IErrorMasterP.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Filter value for the SzolgalatVagyKozpont column. Fields do not survive postbacks, so it
        /// is 0 unless Page_Load sets it to 1 on the same request, which ASP.NET does before the
        /// button's click event runs.
        /// </summary>
        int szolgVKp;

        /// <summary>
        /// Only a first (non-postback) request abandons the session; postbacks such as the list
        /// button click keep it.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Abandon();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // FindControl returns null when the master has no such control, so the next line would
            // then throw NullReferenceException.
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Család és gyermekjólét/Kimutatások/Forgalmi napló adatok név szerint";

            // Every "M" is stripped before parsing, so a value of "M161814" gives 161814. A
            // missing Iframe parameter throws NullReferenceException, and any other non-numeric
            // text throws FormatException.
            int ID = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
            // Every other ID leaves szolgVKp at its default 0.
            if (ID == 161814)
                szolgVKp = 1;
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Turns on the range control's error display before validation, so its messages show
            // when the group fails.
            IdoszakRange.Set_Show_Errors(true);

            // An invalid "alapAdatok" group ends the handler with no export.
            Page.Validate("alapAdatok");
            if (!Page.IsValid) return;

            // The dates are compared as strings with culture-sensitive CompareTo, so this check
            // follows calendar order only when the control's text sorts that way. An empty end
            // date skips the check entirely.
            if (IdoszakRange.IgText.Length > 0 && IdoszakRange.TolText.CompareTo(IdoszakRange.IgText) > 0)
            {
                MyMasterPage.SetErrorMessage("Az 'Időszak kezdete' nem lehet nagyobb mint az 'Időszak vége'!");
                return;
            }

            string datTol = IdoszakRange.TolText;
            string datIg = IdoszakRange.IgText;

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT * FROM CsGyJForgNaploListView ");
            // Null dates become empty strings, and apostrophes are doubled so each value stays
            // inside its quoted literal. BETWEEN includes both end dates, and szolgVKp is an int
            // formatted directly.
            sbSQL.Append(String.Format("WHERE FNDatum BETWEEN '{0}' AND '{1}' AND SzolgalatVagyKozpont = {2}", (datTol ?? "").Replace("'", "''"), (datIg ?? "").Replace("'", "''"), szolgVKp));
            // Ordering by TitulusNelkuliNev makes the blocks appear in name order.
            sbSQL.Append(" ORDER BY TitulusNelkuliNev");

            // The Catalog cookie selects the connection; a missing cookie throws. The same
            // connection is passed to every fillCellDataIMI call for its per-entry queries.
            SqlConnection conn = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            DataTable dt = DataBaseFuncClass.RetriveWholeTable(sbSQL.ToString(), conn);
            ExcelPackage excel = new ExcelPackage();

            var workSheet = excel.Workbook.Worksheets.Add("Forgalmi napló - Esetek nélkül");
            // Excel header codes: &12 sets font size 12, &U underlines, and the quoted part
            // selects bold Arial.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Forgalmi napló";
            workSheet.HeaderFooter.FirstHeader.CenteredText = "";
            // Row 1 stays empty; the title starts on row 2.
            int row = 2;
            // Wrapping on cell (2,1) lets the "\n" in the first title break onto two lines.
            workSheet.Cells[2, 1].Style.WrapText = true;

            ExcelExportClass.cellmerge(workSheet, row, 1, row, 11);
            workSheet.Row(row).Height = 25;
            // row++ writes at the current row and then advances it, so the three titles land on
            // rows 2, 3 and 4. The extra increment below leaves row 5 blank, and the first data
            // block starts at row 6.
            ExcelExportClass.CellTextCenter(workSheet, row++, 1, "Család- és gyermekjóléti szolgálat\nForgalmi napló adatok", true, 15);
            ExcelExportClass.cellmerge(workSheet, row, 1, row, 11);
            ExcelExportClass.CellTextCenter(workSheet, row++, 1, datTol + " naptól - " + datIg + " napig", false, 11);
            ExcelExportClass.cellmerge(workSheet, row, 1, row, 11);
            ExcelExportClass.CellTextCenter(workSheet, row++, 1, String.Format("Összesen: {0} db", dt.Rows.Count), false, 11);
            row++;

            // Overrides the height of 25 set above so the two-line title fits.
            workSheet.Row(2).Height = 45;

            // Outlines the title rows 2–4 across columns 1–11.
            using (ExcelRange range = workSheet.Cells[2, 1, 4, 11])
            {
                range.Style.Border.BorderAround(ExcelBorderStyle.Medium);
            }

            // Each call returns br + 9, so the blocks occupy rows 6–13, 15–22 and so on, with one
            // blank row between them. An empty result produces only the title, with "Összesen: 0
            // db".
            foreach (DataRow rw in dt.Rows)
            {
                row = fillCellDataIMI(workSheet, row, rw, "", conn);
            }

            // The workbook is saved to memory and copied to the response. Response.End then stops
            // the page from rendering its normal HTML after the file.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                // The attachment disposition makes the browser download the file as
                // ForgNaploEsetNelkul.xlsx instead of showing it.
                Response.AddHeader("content-disposition", "attachment;  filename=ForgNaploEsetNelkul.xlsx");
                excel.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }

        /// <summary>
        /// Row br holds the column captions and br+1 holds the main values. Rows br+2 to br+7 hold
        /// the address (columns 3–8), linked clients (column 9) and the problem, case-handling and
        /// measure sections (columns 10–11). Returns br + 9.
        /// </summary>
        private static int fillCellDataIMI(ExcelWorksheet workSheet, int br, DataRow row, string formatStr, SqlConnection con)
        {
            // The date and number cells are merged down to br+7, so they span the whole block.
            // Columns 10–11 are merged pairwise on each row from br+2 to br+7.
            ExcelExportClass.cellmerge(workSheet, br + 1, 1, br + 7, 1);        //Forgalmi bejegyzés dátuma
            ExcelExportClass.cellmerge(workSheet, br + 1, 2, br + 7, 2);        //Sorszám
            ExcelExportClass.cellmerge(workSheet, br + 2, 3, br + 2, 8);        //Életvitelzserű cím oszlop első sor
            ExcelExportClass.cellmerge(workSheet, br + 3, 3, br + 7, 8);        //Életvitelzserű cím oszlop második sor
            ExcelExportClass.cellmerge(workSheet, br + 5, 9, br + 7, 9);        //Ellátottak nevei
            ExcelExportClass.cellmerge(workSheet, br + 2, 10, br + 2, 11);      //Elsődleges probléma oszlop első sor
            // Elsődleges probléma oszlop első sor
            ExcelExportClass.cellmerge(workSheet, br + 2, 10, br + 2, 11);
            // Elsődleges probléma oszlop második sor
            ExcelExportClass.cellmerge(workSheet, br + 3, 10, br + 3, 11);
            // Elsődleges probléma oszlop második sor
            ExcelExportClass.cellmerge(workSheet, br + 3, 10, br + 3, 11);
            // Foglalkoztatott neve oszlop első sor
            ExcelExportClass.cellmerge(workSheet, br + 4, 10, br + 4, 11);
            // Foglalkoztatott neve oszlop első sor
            ExcelExportClass.cellmerge(workSheet, br + 4, 10, br + 4, 11);
            // Foglalkoztatott neve oszlop második sor
            ExcelExportClass.cellmerge(workSheet, br + 5, 10, br + 5, 11);
            // Foglalkoztatott neve oszlop második sor
            ExcelExportClass.cellmerge(workSheet, br + 5, 10, br + 5, 11);
            // Rövid intézkedés oszlop első sor
            ExcelExportClass.cellmerge(workSheet, br + 6, 10, br + 6, 11);
            // Rövid intézkedés oszlop első sor
            ExcelExportClass.cellmerge(workSheet, br + 6, 10, br + 6, 11);
            // Rövid intézkedés oszlop második sor
            ExcelExportClass.cellmerge(workSheet, br + 7, 10, br + 7, 11);
            // Rövid intézkedés oszlop második sor
            ExcelExportClass.cellmerge(workSheet, br + 7, 10, br + 7, 11);

            // Forgalmi bejegyzés dátuma
            ExcelExportClass.CellTextCenter(workSheet, br, 1, "Forgalmi\nbejegyzés\ndátuma", true);
            // Column widths are set again on every call, always to the same values.
            workSheet.Column(1).Width = 10;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 1, row["FNDatum"].ToString());
            // Sorszám
            ExcelExportClass.CellTextCenter(workSheet, br, 2, "Sor-\nszám", true);
            workSheet.Column(2).Width = 7;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 2, row["NaploSorszam"].ToString());
            // Egyéni azonosító
            ExcelExportClass.CellTextCenter(workSheet, br, 3, "Azonosító", true);
            workSheet.Column(3).Width = 15;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 3, row["EgyeniAzonosito"].ToString());
            // Ellátott neve (szül.idő)
            ExcelExportClass.CellTextCenter(workSheet, br, 4, "Ellátott neve\n(szül.idő)", true);
            workSheet.Column(4).Width = 20;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 4, row["TitulusNelkuliNev"].ToString() + "\n(" + row["SzulIdoS"].ToString() + ")");
            // Régi / Új ellátott
            ExcelExportClass.CellTextCenter(workSheet, br, 5, "Régi / Új ellátott", true);
            workSheet.Column(5).Width = 9;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 5, row["RegiUj"].ToString());
            // Családi állapot
            ExcelExportClass.CellTextCenter(workSheet, br, 6, "Családi állapot", true);
            workSheet.Column(6).Width = 10;
            // The cast throws if the column is DBNull. 0 leaves the cell empty, and any other id
            // is a 1-based index into the first column of Szoveg.CsaladiAllapot, so id 3 reads
            // element [2, 0].
            if ((int)row["CsalAllId"] != 0)
                ExcelExportClass.CellTextCenter(workSheet, br + 1, 6, Szoveg.CsaladiAllapot[(int)row["CsalAllId"] - 1, 0]);
                // Gazdasági aktivitás
            ExcelExportClass.CellTextCenter(workSheet, br, 7, "Gazdasági\naktivitás", true);
            workSheet.Column(7).Width = 13;
            // Same 1-based lookup as for family status, here into Szoveg.GazdAktBesorol.
            if ((int)row["GazdAktBesorolas"] != 0)
                ExcelExportClass.CellTextCenter(workSheet, br + 1, 7, Szoveg.GazdAktBesorol[(int)row["GazdAktBesorolas"] - 1, 0]);
            // Iskolai végzettség
            ExcelExportClass.CellTextCenter(workSheet, br, 8, "Iskolai végzettség", true);
            workSheet.Column(8).Width = 12;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 8, row["IskVegzettseg"].ToString());
            // Forgalom lezárásának dátuma
            ExcelExportClass.CellTextCenter(workSheet, br, 9, "Forgalom lezárásának dátuma", true);
            workSheet.Column(9).Width = 14;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 9, row["MegszunesDatum"].ToString());
            // Forgalomhoz kapcsolódó ellátottak száma + név
            string Sql = String.Format(@"SELECT U.UgyfelNev + ' ' + SzulIdoS AS NevSzulido FROM UgyfelViewCsGyJ U WHERE U.UgyfelID 
                IN (SELECT CsT.CsalTagID AS ID FROM CsGyJForgNaploCsalTagokAdat CsT WHERE CsT.ForgNaploID = {0})", row["NaploID"]);
            // Fetches the names and birth dates of the family members linked to this entry's
            // NaploID. The loop below builds one "-name birth" line per member, and the final
            // newline is trimmed, so two members give "-A\n-B".
            DataTable dtCT = DataBaseFuncClass.RetriveWholeTable(Sql, con);
            Sql = "";
            foreach (DataRow rw in dtCT.Rows)
                Sql = Sql + "-" + rw["NevSzulido"].ToString() + "\n";

            Sql = Sql.TrimEnd('\n');

            ExcelExportClass.CellTextCenter(workSheet, br + 2, 9, "Forgalomhoz kapcsolódó ellátottak száma", true);
            // The member count comes from the same query, so it always matches the number of
            // listed names.
            ExcelExportClass.CellTextCenter(workSheet, br + 3, 9, dtCT.Rows.Count.ToString());
            ExcelExportClass.CellTextCenter(workSheet, br + 4, 9, "Ellátottak nevei:", true);
            ExcelExportClass.CellTextCenter(workSheet, br + 5, 9, Sql);
            // Elsődleges probléma megnevezése
            ExcelExportClass.CellTextCenter(workSheet, br, 10, "Elsődleges probléma megnevezése", true);
            workSheet.Column(10).Width = 30;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 10, row["ProblemaTipus"].ToString());
            // Nem elsődleges probléma
            ExcelExportClass.CellTextCenter(workSheet, br + 2, 10, "Nem elsődleges probléma", true);
            // Only problems with Elsodleges = 0 are listed here; the primary one is already in row
            // br+1. A problem with no matching type yields DBNull, whose ToString is an empty
            // string.
            Sql = String.Format(@"SELECT Pt.Megnevezes FROM CsGyJForgNaploProblemaAdatok Pa 
                LEFT OUTER JOIN CsGyTCssProblemaTipus Pt ON Pt.ID = Pa.ProblemaID 
                WHERE ForgNaploID = {0} AND Elsodleges = 0", row["NaploID"].ToString());
                // nem elsődleges problémák megnevezése
            DataTable dtP = DataBaseFuncClass.RetriveWholeTable(Sql, con);
            Sql = "";
            foreach (DataRow rw in dtP.Rows)
                Sql = Sql + rw["Megnevezes"].ToString() + ", ";

            // Removes the trailing ", " left by the loop; with no rows the cell stays empty.
            Sql = Sql.TrimEnd(',', ' ');

            ExcelExportClass.CellTextCenter(workSheet, br + 3, 10, Sql);
            // Foglalkoztatott neve
            ExcelExportClass.CellTextCenter(workSheet, br, 11, "Foglalkoztatott neve", true);
            workSheet.Column(11).Width = 20;
            ExcelExportClass.CellTextCenter(workSheet, br + 1, 11, row["DolgozoNev"].ToString());
            // All case-handling types for the entry are listed, comma-separated in the same way as
            // the problems.
            Sql = String.Format(@"SELECT Pt.Megnevezes FROM CsGyJForgNaploEsetKezAdatok Pa 
                LEFT OUTER JOIN CsGyTCssEsetkezeles Pt ON Pt.ID = Pa.EsetkezelesID 
                WHERE ForgNaploID = {0}", row["NaploID"].ToString());
            // Esetek megnevezése
            DataTable dtEsetek = DataBaseFuncClass.RetriveWholeTable(Sql, con);
            Sql = "";
            foreach (DataRow rw in dtEsetek.Rows)
                Sql = Sql + rw["Megnevezes"].ToString() + ", ";

            Sql = Sql.TrimEnd(',', ' ');
            // Esetkezelés jellege
            ExcelExportClass.CellTextCenter(workSheet, br + 4, 10, "Esetkezelés jellege", true);
            ExcelExportClass.CellTextCenter(workSheet, br + 5, 10, Sql);
            // The short measure text goes in row br+7, under the case-handling section.
            ExcelExportClass.CellTextCenter(workSheet, br + 6, 10, "Rövid intézkedés", true);
            ExcelExportClass.CellTextCenter(workSheet, br + 7, 10, row["EsetRovidLeiras"].ToString());
            // életvitelzserű cím
            ExcelExportClass.CellTextCenter(workSheet, br + 2, 3, "Életvitelszerű cím", true);
            ExcelExportClass.CellTextCenter(workSheet, br + 3, 3, row["Cim"].ToString());

            // Fordasok es keretek
            ExcelExportClass.fullborder(workSheet, br, br + 7, 1, 11);
            // Drawn after the inner borders, so the whole 8-row, 11-column block gets a medium
            // outline.
            using (ExcelRange range = workSheet.Cells[br, 1, br + 7, 11])
            {
                range.Style.Border.BorderAround(ExcelBorderStyle.Medium);
            }
            // autofit
            ExcelExportClass.autofit(workSheet, br + 8, 11, br);
            // Skips row br+8, leaving it blank as a spacer before the next block.
            return br + 9;
        }
    }
}
