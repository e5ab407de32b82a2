/*
 * Builds a blank, formatted workbook of fourteen statistical entry tables and sends it to the
 * browser as an .xlsx download when the list button is clicked. Page_Load only sets the master
 * page's title text; all the work happens in ListButton_Click, which creates one ExcelPackage,
 * adds the worksheets in turn and shapes each one through the small private helpers for borders,
 * merges, labels, row numbers and fills. The helpers keep no state of their own and change only
 * the worksheet passed to them, so each sheet's layout depends only on the order of calls inside
 * its own block. ListButton_Click reads no input, so every cell value is a fixed caption, a row
 * number or a column letter. The finished package is saved to memory and written to the response,
 * and the response is then ended.
 */
using System;
using System.Drawing;
using synoro.Class;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
using System.IO;
using OfficeOpenXml.Drawing.Chart;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class csalgyjKozpKSH : System.Web.UI.Page
    {
        /// <summary>
        /// Receives the master page cast to IErrorMasterP on every load; it is assigned here and
        /// nothing else in this class reads it.
        /// </summary>
        IErrorMasterP MyMasterPage;

        /// <summary>
        /// Runs on every request, postbacks included, so in the page lifecycle the title is already
        /// set before the button's click handler runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The direct cast throws InvalidCastException if the master page does not implement
            // IErrorMasterP. The chained FindControl result is cast and used without a check, so a
            // missing MenuNameHolder control ends in a NullReferenceException.
            MyMasterPage = (IErrorMasterP)Page.Master;
            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "KSH statisztika/Család és Gyermekjólét Központ";
        }
        /// <summary>
        /// Writes a label into the cell at row x, column y and gives it the common label style: a
        /// fixed font, the given point size (8 unless passed), centring both ways, and bold only
        /// when the bool argument is true. The value is always stored as a string, so entries such
        /// as "99" become text cells, not numbers. A "\n" inside the text only shows as a line
        /// break when the cell has WrapText, which the two border helpers turn on.
        /// </summary>
        private void CellTextCenter(ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;

        }
        /// <summary>
        /// Same as CellTextCenter but left-aligned; it is used for row captions, where leading
        /// spaces in the text serve as indentation for sub-rows.
        /// </summary>
        private void CellTextLeft(ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;

        }
        /// <summary>
        /// Same as CellTextCenter but right-aligned; its one use is the caption in row 1, column 10
        /// of the first sheet, which then sits flush against the yellow block in columns 13–16.
        /// </summary>
        private void CellTextRight(ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;

        }
        /// <summary>
        /// Numbers column 1 for rows alsoertek through felsoertek inclusive, starting at counter
        /// and adding one per row. Values below 10 become zero-padded strings and values from 10 up
        /// are stored as integers, so one column can mix text and numeric cells: counter 1 over
        /// rows 4–14 gives "01" to "09" and then the numbers 10 and 11. When the lower bound is
        /// above the upper, nothing is written. Only the local copy of counter advances, so the
        /// caller's variable keeps its value.
        /// </summary>
        private void Sorszamfill(ExcelWorksheet workSheet, int alsoertek, int felsoertek, int counter)
        {
            for (int i = alsoertek; i <= felsoertek; i++)
            {
                // Padding keeps single-digit numbers two characters wide, so counter 7 is written
                // as "07".
                if (counter < 10)
                {
                    workSheet.Cells[i, 1].Value = "0" + counter;
                }
                else
                {
                    // From 10 upward the integer is stored as is, which is already two digits
                    // wide.
                    workSheet.Cells[i, 1].Value = counter;
                }
                workSheet.Cells[i, 1].Style.Font.Size = 8;
                workSheet.Cells[i, 1].Style.Font.Name = "Times New Roman";
                workSheet.Cells[i, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[i, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                counter = counter + 1;

            }

        }
        /// <summary>
        /// Merges the inclusive rectangle given as start row, start column, end row, end column;
        /// note this argument order differs from fullbordernew's. Only the top-left cell of a
        /// merged block is displayed, so each caption meant for a merged block is written to that
        /// corner cell.
        /// </summary>
        private void cellmerge(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            // The merge is recorded on the worksheet itself, so disposing the range object at the
            // end of the using block does not undo it.
            using (ExcelRange range = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                range.Merge = true;
            }
        }
        /// <summary>
        /// Gives every cell from (1,1) to (sor, oszlop) its own thin box border and turns on
        /// WrapText, so the grid covers the title row as well and multi-line captions break at
        /// their "\n". The work grows with rows × columns; the largest call here, 39 × 7 on sheet
        /// 2.8, touches 273 cells.
        /// </summary>
        private void fullborder(ExcelWorksheet workSheet, int sor, int oszlop)
        {
            for (int a = 1; a <= sor; a++)
            {
                for (int b = 1; b <= oszlop; b++)
                {
                    workSheet.Cells[a, b].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    workSheet.Cells[a, b].Style.WrapText = true;
                }
            }
        }
        /// <summary>
        /// Same as fullborder over rows sorkezdo..sor and columns oszlopkezdo..oszlop; the
        /// arguments go row start, row end, column start, column end. It is used where the table
        /// does not start at row 1, so free-text rows above the table stay without borders.
        /// </summary>
        private void fullbordernew(ExcelWorksheet workSheet, int sorkezdo, int sor, int oszlopkezdo, int oszlop)
        {
            for (int a = sorkezdo; a <= sor; a++)
            {
                for (int b = oszlopkezdo; b <= oszlop; b++)
                {
                    workSheet.Cells[a, b].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    workSheet.Cells[a, b].Style.WrapText = true;
                }
            }
        }
        /// <summary>
        /// Paints the rectangle a solid pale yellow (#ffff99). A later fill on the same cell
        /// replaces an earlier one, so where yellowcells and greycells overlap, the order of the
        /// calls decides the final colour.
        /// </summary>
        private void yellowcells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange range = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                var color = System.Drawing.ColorTranslator.FromHtml("#ffff99");
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(color);
            }
        }
        /// <summary>
        /// Same as yellowcells with a solid grey (#a8a8a8); on the sheets below it is applied after
        /// the yellow fill, to take back cells inside a yellow block.
        /// </summary>
        private void greycells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange range = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                var color = System.Drawing.ColorTranslator.FromHtml("#a8a8a8");
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(color);
            }
        }
        /// <summary>
        /// Builds the whole workbook on each click. Worksheets.Add appends, so the tab order in the
        /// file follows the order of the blocks below, and each block works only on its own
        /// worksheet variable. Two scratch variables are shared by all blocks and reset before each
        /// use: oszlopcounter, which holds the next row index when a list of captions is written,
        /// and karakter, which holds the running column letter. The response is ended at the end,
        /// so the file is the whole reply.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            // In every caption loop this counts rows, not columns, and it moves on by one row per
            // string through post-increment.
            int oszlopcounter;
            // Reset to 'a' before each lettering loop; char increment yields 'b', 'c' and so on in
            // order.
            char karakter;

            // One package holds every sheet in memory until it is saved to the response at the
            // end.
            ExcelPackage excel = new ExcelPackage();

            //1.tábla start
            var workSheet = excel.Workbook.Worksheets.Add("Tábla F1.1");
            // Shared by every sheet as the left part of the printed page header. In Excel header
            // codes "&" followed by a number sets the font size, so "&7" prints the text in
            // 7-point; the "\n" characters split it into several lines, with captions set under
            // the underscore blanks.
            string fejlec1 = "&7A gazdasági szervezet adatai:_____________            ___________                    ______\n                                                          törzsszám          statisztikai főtevékenység        megye\n\nA telephely azonosítószáma:__________";
            // A larger top margin leaves room for the multi-line header on printed pages; every
            // sheet repeats the same value.
            workSheet.PrinterSettings.TopMargin = 1.2M;
            workSheet.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // Only the table body, rows 12–20 across columns 1–18, gets borders and wrapping; the
            // title and caption rows 1–11 above it stay as free text.
            fullbordernew(workSheet, 12, 20, 1, 18);

            // The first merges shape the free-text area above the table: the row 1 caption and its
            // block, the title over rows 2–4, the note over rows 5–6 and the single-line captions
            // in rows 7–11.
            cellmerge(workSheet, 1, 10, 1, 12);
            cellmerge(workSheet, 1, 13, 1, 16);
            cellmerge(workSheet, 2, 1, 4, 18);
            cellmerge(workSheet, 5, 1, 6, 18);
            cellmerge(workSheet, 7, 1, 7, 18);
            cellmerge(workSheet, 8, 1, 8, 3);
            cellmerge(workSheet, 9, 1, 9, 3);
            cellmerge(workSheet, 10, 1, 10, 7);
            cellmerge(workSheet, 10, 10, 10, 13);
            cellmerge(workSheet, 11, 1, 11, 7);
            // Rows 12–14 form a three-row heading: columns 1, 2 and 15–18 span all three rows,
            // columns 3–12 share one group caption in row 12, and columns 13–14 share another; row
            // 14 then carries a second shared caption under each group.
            cellmerge(workSheet, 12, 1, 14, 1);
            cellmerge(workSheet, 12, 2, 14, 2);
            cellmerge(workSheet, 12, 3, 12, 12);
            cellmerge(workSheet, 12, 13, 12, 14);
            cellmerge(workSheet, 12, 15, 14, 15);
            cellmerge(workSheet, 12, 16, 14, 16);
            cellmerge(workSheet, 12, 17, 14, 17);
            cellmerge(workSheet, 12, 18, 14, 18);
            cellmerge(workSheet, 14, 3, 14, 11);
            cellmerge(workSheet, 14, 13, 14, 14);

            // A medium bottom rule under the merged row 1 block (columns 13–16) turns it into an
            // underlined entry line next to the right-aligned caption.
            workSheet.Cells[1, 13, 1, 16].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // EPPlus does not size rows to fit wrapped text, so the heading rows get fixed heights
            // for their multi-line captions; where a row height is assigned twice, the last
            // assignment is the one saved.
            workSheet.Row(12).Height = 24;
            workSheet.Column(1).Width = 25;
            workSheet.Column(2).Width = 10.71;
            workSheet.Row(12).Height = 55;
            workSheet.Row(13).Height = 66;
            workSheet.Row(14).Height = 22;

            // Yellow covers the row 1 entry block, the two single boxes in row 10, the body from
            // column 3 to 18 for rows 16–20, and the row 20 total in column 2; column 2 of rows
            // 16–19 stays unfilled.
            yellowcells(workSheet, 1, 13, 1, 16);
            yellowcells(workSheet, 10, 8, 10, 8);
            yellowcells(workSheet, 10, 14, 10, 14);
            yellowcells(workSheet, 16, 3, 20, 18);
            yellowcells(workSheet, 20, 2, 20, 2);

            // Row 2 lies outside the bordered range, so WrapText must be set here for the "\n" in
            // the rich text to start a new line; the cell is the top-left corner of the merged
            // block over rows 2–4.
            workSheet.Cells[2, 1].Style.WrapText = true;
            workSheet.Cells[2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[2, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            // Rich text runs are appended in order, each with its own bold flag and size, so one
            // cell holds a large title line followed by a smaller note line.
            using (ExcelRange range = workSheet.Cells[2, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.) C S A L Á D - É S  G Y E R M E K J Ó L É T I  K Ö Z P O N T\n");
                rt1.Bold = true;
                rt1.Size = 15;

                ExcelRichText rt2 = rtc.Add("A blokkot csak a 312-es ellátási típusnál kell kitölteni.\n");
                rt2.Bold = true;
                rt2.Size = 10;
            }
            // Like the title cell, the merged block over rows 5–6 needs its own WrapText because
            // fullbordernew on this sheet starts at row 12.
            workSheet.Cells[5, 1].Style.WrapText = true;
            workSheet.Cells[5, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            workSheet.Cells[5, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            using (ExcelRange range = workSheet.Cells[5, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("Az alkalmazásban állók létszáma; az egyéb munkakörökben dolgozó személyek, az állományba nem tartozó munkavállalók és egyéb szakemberek száma december 31-én, ellátástípusonként\n");
                rt1.Bold = true;
                rt1.Size = 10;

                ExcelRichText rt2 = rtc.Add("Telephelyenként és ellátástípusonként kérjük kitölteni!");
                rt2.Bold = false;
                rt2.Size = 10;
            }
            // Each of these captions goes into the first cell of a span merged above: rows 8 and 9
            // over columns 1–3, rows 10 and 11 over columns 1–7, and row 10 again over columns
            // 10–13.
            CellTextLeft(workSheet, 8, 1, "Alkalmazásban állók", true, 10);
            CellTextLeft(workSheet, 9, 1, "F1. Szakmai munkakörök", true, 8);
            CellTextLeft(workSheet, 10, 1, "A fenntartó által szakmai munkakörben engedélyezett álláshelyek száma:", false, 8);
            CellTextLeft(workSheet, 10, 10, "Ebből betöltetlen álláshelyek száma:", false, 8);
            CellTextLeft(workSheet, 11, 1, "F1.1. Teljes munkaidőben alkalmazásban állók létszáma", true, 8);
            // The sheet's only right-aligned label, so its text ends next to the yellow entry
            // block that starts in column 13.
            CellTextRight(workSheet, 1, 10, "Ellátástípus kódja és megnevezése:", false, 8);
            CellTextCenter(workSheet, 12, 1, "Munkakör", false, 8);
            // The formula in this caption uses the letters written in row 15: column 2 is "b" and
            // columns 3 to 15 are "c" to "o", so column 2 is described as the sum of columns c
            // through o.
            CellTextCenter(workSheet, 12, 2, "Teljes\nmunka-\nidőben\nalkalmazás-\nban állók létszáma\nb=c+d+...+o", false, 8);
            CellTextCenter(workSheet, 12, 3, "Összes teljes munkaidőben alkalmazásban állóból (b-ből): felsőfokú végzettségűek közül", false, 8);
            CellTextCenter(workSheet, 12, 13, "Összes teljes munkaidőben alkalmazásban állóból (b - ből): középfokú végzettségűek közül", false, 8);
            CellTextCenter(workSheet, 12, 15, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): alapfokú végzettség-\ngel rendelke-\nzők száma", false, 8);
            CellTextCenter(workSheet, 12, 16, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): a\nmunkakör-\nre előírt\nszakképesí-\ntéssel rendelke-\nzők száma", false, 8);
            // "p" in this caption is column 16 under the row 15 lettering, the column directly to
            // its left.
            CellTextCenter(workSheet, 12, 17, "Ebből (p-ből): a munkakör-\nre előírt szak-\nirányú OKJ / FOKSZ / KOP végzettség-\ngel rendelke-\nzők száma", false, 8);
            CellTextCenter(workSheet, 12, 18, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): közfoglal-\nkoztatott által betöltött állások száma", false, 8);
            CellTextCenter(workSheet, 13, 3, "felsőfokú szociális", false, 8);
            CellTextCenter(workSheet, 13, 4, "mentál-\nhigiénés", false, 8);
            CellTextCenter(workSheet, 13, 5, "pedagógiai", false, 8);
            CellTextCenter(workSheet, 13, 6, "pszicho-\nlógiai", false, 8);
            CellTextCenter(workSheet, 13, 7, "hitéleti", false, 8);
            CellTextCenter(workSheet, 13, 8, "egyéb társada-\nlom és gazdaság-\ntudományi", false, 8);
            CellTextCenter(workSheet, 13, 9, "jogi és allamtudo-\nmányi", false, 8);
            CellTextCenter(workSheet, 13, 10, "egyéb bölcsészet-\ntudományi", false, 8);
            CellTextCenter(workSheet, 13, 11, "orvos- és egészség-\ntudományi", false, 8);
            CellTextCenter(workSheet, 13, 12, "egyéb felsőfokú", false, 8);
            CellTextCenter(workSheet, 13, 13, "érettségivel", false, 8);
            CellTextCenter(workSheet, 13, 14, "érettségivel nem", false, 8);
            CellTextCenter(workSheet, 14, 3, "végzettséggel rendelkezők száma", false, 8);
            CellTextCenter(workSheet, 14, 13, "rendelkezők száma", false, 8);
            // Row captions go into column 1 of rows 16–19, with the bold total in row 20, matching
            // the yellow block that starts in row 16.
            CellTextCenter(workSheet, 16, 1, "Intézményvezető", false, 8);
            CellTextCenter(workSheet, 17, 1, "Esetmenedzser", false, 8);
            CellTextCenter(workSheet, 18, 1, "Tanácsadó", false, 8);
            CellTextCenter(workSheet, 19, 1, "Óvodai és iskolai szociális segítő", false, 8);
            CellTextCenter(workSheet, 20, 1, "Összesen:", true, 8);
            // These two single cells lie outside the bordered range, so they get their own boxes,
            // which together with their yellow fill make them stand out as entry fields beside
            // their captions.
            workSheet.Cells[10, 8].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[10, 14].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            
            // Letters the 18 columns of row 15: i runs from 1 to 18 while the letter advances, so
            // column 1 gets "a", column 2 "b" and column 18 "r".
            karakter = 'a';
            for (int i = 1; i < 19; i++)
            {
                CellTextCenter(workSheet, 15, i, karakter.ToString(), false, 8);
                karakter++;
            }

            //1.tabla vege

            //2.tabla start
            var workSheet1 = excel.Workbook.Worksheets.Add("Tábla F1.2");
            // The second sheet repeats the first sheet's table layout with the table starting at
            // the top, so every row number is 10 lower: heading rows 2–4, letters in row 5 and
            // body rows 6–10.
            workSheet1.PrinterSettings.TopMargin = 1.2M;

            workSheet1.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // Here the border range starts at row 1, so the title row is gridded and wraps as
            // well.
            fullbordernew(workSheet1, 1, 10, 1, 18);

            // The title spans columns 1–7; the remaining merges match the first sheet's heading
            // merges shifted up by 10 rows.
            cellmerge(workSheet1, 1, 1, 1, 7);
            cellmerge(workSheet1, 2, 1, 4, 1);
            cellmerge(workSheet1, 2, 2, 4, 2);
            cellmerge(workSheet1, 2, 3, 2, 12);
            cellmerge(workSheet1, 2, 13, 2, 14);
            cellmerge(workSheet1, 2, 15, 4, 15);
            cellmerge(workSheet1, 2, 16, 4, 16);
            cellmerge(workSheet1, 2, 17, 4, 17);
            cellmerge(workSheet1, 2, 18, 4, 18);
            cellmerge(workSheet1, 4, 3, 4, 11);
            cellmerge(workSheet1, 4, 13, 4, 14);

            // Same fixed heights as rows 12–14 of the first sheet, and again the second value set
            // for row 2 is the one kept.
            workSheet1.Row(2).Height = 24;
            workSheet1.Column(1).Width = 25;
            workSheet1.Column(2).Width = 10.71;
            workSheet1.Row(2).Height = 55;
            workSheet1.Row(3).Height = 66;
            workSheet1.Row(4).Height = 22;

            // Same fill pattern as the first sheet moved up by 10 rows: body rows 6–10 from column
            // 3 onward, plus the row 10 total in column 2.
            yellowcells(workSheet1, 6, 3, 10, 18);
            yellowcells(workSheet1, 10, 2, 10, 2);

            // Column captions below differ from the first sheet only in wording; their positions
            // match the first sheet's shifted up by 10 rows.
            CellTextLeft(workSheet1, 1, 1, "F1.2. Részmunkaidőben alkalmazásban állók létszáma", true, 8);
            CellTextCenter(workSheet1, 2, 1, "Munkakör", false, 8);
            CellTextCenter(workSheet1, 2, 2, "Részmunka-\nidőben\nalkalmazás-\nban állók létszáma\nb=c+d+...+o", false, 8);
            CellTextCenter(workSheet1, 2, 3, "Összes részmunkaidőben alkalmazásban állóból (b-ből): felsőfokú végzettségűek közül", false, 8);
            CellTextCenter(workSheet1, 2, 13, "Összes részmunkaidőben alkalmazásban állóból (b - ből): középfokú végzettségűek közül", false, 8);
            CellTextCenter(workSheet1, 2, 15, "Összes részmunka-\nidőben alkalmazás-\nban állóból (b-ből): alapfokú végzettség-\ngel rendelke-\nzők száma", false, 8);
            CellTextCenter(workSheet1, 2, 16, "Összes részmunka-\nidőben alkalmazás-\nban állóból (b-ből): a\nmunkakör-\nre előírt\nszakképesí-\ntéssel rendelke-\nzők száma", false, 8);
            CellTextCenter(workSheet1, 2, 17, "Ebből (p-ből): a munkakör-\nre előírt szak-\nirányú OKJ / FOKSZ / KOP végzettség-\ngel rendelke-\nzők száma", false, 8);
            CellTextCenter(workSheet1, 2, 18, "Összes részmunka-\nidőnben alkalmazás-\nban állóból (b-ből): közfoglal-\nkoztatott által betöltött állások száma", false, 8);
            CellTextCenter(workSheet1, 3, 3, "felsőfokú szociális", false, 8);
            CellTextCenter(workSheet1, 3, 4, "mentál-\nhigiénés", false, 8);
            CellTextCenter(workSheet1, 3, 5, "pedagógiai", false, 8);
            CellTextCenter(workSheet1, 3, 6, "pszicho-\nlógiai", false, 8);
            CellTextCenter(workSheet1, 3, 7, "hitéleti", false, 8);
            CellTextCenter(workSheet1, 3, 8, "egyéb társada-\nlom és gazdaság-\ntudományi", false, 8);
            CellTextCenter(workSheet1, 3, 9, "jogi és allamtudo-\nmányi", false, 8);
            CellTextCenter(workSheet1, 3, 10, "egyéb bölcsészet-\ntudományi", false, 8);
            CellTextCenter(workSheet1, 3, 11, "orvos- és egészség-\ntudományi", false, 8);
            CellTextCenter(workSheet1, 3, 12, "egyéb felsőfokú", false, 8);
            CellTextCenter(workSheet1, 3, 13, "érettségivel", false, 8);
            CellTextCenter(workSheet1, 3, 14, "érettségivel nem", false, 8);
            CellTextCenter(workSheet1, 4, 3, "végzettséggel rendelkezők száma", false, 8);
            CellTextCenter(workSheet1, 4, 13, "rendelkezők száma", false, 8);
            CellTextCenter(workSheet1, 6, 1, "Intézményvezető", false, 8);
            CellTextCenter(workSheet1, 7, 1, "Esetmenedzser", false, 8);
            CellTextCenter(workSheet1, 8, 1, "Tanácsadó", false, 8);
            CellTextCenter(workSheet1, 9, 1, "Óvodai és iskolai szociális segítő", false, 8);
            CellTextCenter(workSheet1, 10, 1, "Összesen:", true, 8);


            // Same a–r lettering as on the first sheet, written to row 5.
            karakter = 'a';
            for (int i = 1; i < 19; i++)
            {
                CellTextCenter(workSheet1, 5, i, karakter.ToString(), false, 8);
                karakter++;
            }


            //2.tabla vege

            //3.tabla start
            var workSheet2 = excel.Workbook.Worksheets.Add("Tábla F2");
            workSheet2.PrinterSettings.TopMargin = 1.2M;

            workSheet2.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // From this sheet on, every sheet uses fullborder from (1,1), so the bordered area
            // includes the title row; here it covers 7 rows × 6 columns.
            fullborder(workSheet2, 7, 6);

            // Row 1 spans the title; column 1 rows 2–4 is one merged cell for the row-number
            // heading; columns 2, 5 and 6 each span rows 2–3; and row 3 joins columns 3 and 4
            // under a shared caption beneath their separate row 2 headings.
            cellmerge(workSheet2, 1, 1, 1, 6);
            cellmerge(workSheet2, 2, 2, 3, 2);
            cellmerge(workSheet2, 2, 5, 3, 5);
            cellmerge(workSheet2, 2, 6, 3, 6);
            cellmerge(workSheet2, 2, 1, 4, 1);
            cellmerge(workSheet2, 3, 3, 3, 4);

            workSheet2.Column(1).Width = 5.71;
            workSheet2.Column(2).Width = 40;

            // Columns 3 to 6 share one width; the loop's upper bound of 7 is exclusive.
            for (int i = 3; i < 7; i++)
            {
                workSheet2.Column(i).Width = 12;
            }

            CellTextLeft(workSheet2, 1, 1, "F2. Egyéb munkakörökben dolgozó személyek száma december 31-én (fő)", true, 8);
            CellTextCenter(workSheet2, 2, 1, "Sor-\nszám", false, 8);
            CellTextCenter(workSheet2, 2, 2, "Munkaköri csoport", false, 8);
            CellTextCenter(workSheet2, 2, 3, "Teljes munka-\nidőben alkalma-\nzásban álló", false, 8);
            CellTextCenter(workSheet2, 2, 4, "Részmunka-\nidőben alkalma-\nzásban álló", false, 8);
            CellTextCenter(workSheet2, 3, 3, "személyek száma", false, 8);
            CellTextCenter(workSheet2, 2, 5, "Személyek száma összesen (d=b+c)", false, 8);
            CellTextCenter(workSheet2, 2, 6, "Ebből (d-ből): közfoglalkozta-\ntott személyek száma", false, 8);

            // Two category rows and a bold total, all in column 2; their numbers in column 1 come
            // from Sorszamfill below.
            CellTextLeft(workSheet2, 5, 2, "Gazdasági, műszaki, ügyviteli", false, 8);
            CellTextLeft(workSheet2, 6, 2, "Kisegítő (fizikai)", false, 8);
            CellTextLeft(workSheet2, 7, 2, "Összesen", true, 8);

            // Only the two category rows are yellow across columns 3–6; the total row 7 is left
            // unfilled.
            yellowcells(workSheet2, 5, 3, 6, 6);

            // Rows 5–7 are numbered "01", "02" and "03".
            Sorszamfill(workSheet2, 5, 7, 1);

            // Letters columns 2 to 6 of row 4 as "a" to "e"; column 1 of row 4 is already inside
            // the merged block over rows 2–4. With this lettering, "d=b+c" in column 5 refers to
            // columns 3 and 4.
            karakter = 'a';
            for (int i = 2; i < 7; i++)
            {
                CellTextCenter(workSheet2, 4, i, karakter.ToString(), false, 8);
                karakter++;
            }
            //3.tabla vege

            //4.tabla start
            var workSheet3 = excel.Workbook.Worksheets.Add("Tábla F3");
            // The fourth sheet has four columns: row number, a caption that may span columns 2–3,
            // and the count in column 4.
            workSheet3.PrinterSettings.TopMargin = 1.2M;
            workSheet3.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // Column 3 is widened because it holds the sub-captions next to the merged cell in
            // column 2.
            workSheet3.Column(3).Width = 35;
            workSheet3.Column(1).Width = 5.71;
            workSheet3.Column(4).Width = 15;

            // Row 1 merges only columns 1–3 for its 12-point heading, while the row 2 caption
            // spans all four columns.
            fullborder(workSheet3, 10, 4);
            cellmerge(workSheet3, 1, 1, 1, 3);
            cellmerge(workSheet3, 2, 1, 2, 4);
            cellmerge(workSheet3, 3, 1, 4, 1);
            cellmerge(workSheet3, 3, 2, 3, 3);
            cellmerge(workSheet3, 4, 2, 4, 3);
            cellmerge(workSheet3, 5, 2, 5, 3);
            cellmerge(workSheet3, 10, 2, 10, 3);
            // Column 2 rows 6–9 is one merged cell holding the lead-in caption, with the four
            // sub-items beside it in column 3; rows 3, 4, 5 and 10 instead merge columns 2–3.
            cellmerge(workSheet3, 6, 2, 9, 2);

            CellTextLeft(workSheet3, 1, 1, "Állományba nem tartozók (a fent jelzett ellátástípusra vonatkozóan kérjük kitölteni)", true, 12);
            CellTextLeft(workSheet3, 2, 1, "F3. Egyéb. állományba nem tartozó munkavállalók száma tárgyév során összesen(fő)", true, 8);

            CellTextCenter(workSheet3, 3, 1, "Sor-\nszám", false, 8);
            CellTextCenter(workSheet3, 3, 2, "Megnevezés", false, 8);
            CellTextCenter(workSheet3, 3, 4, "Munkavállalók száma", false, 8);

            // With only two data columns, the letters are written directly instead of by a loop.
            CellTextCenter(workSheet3, 4, 2, "a", false, 8);
            CellTextCenter(workSheet3, 4, 4, "b", false, 8);

            // Rows 5–10 are numbered "01" to "06".
            Sorszamfill(workSheet3, 5, 10, 1);

            CellTextLeft(workSheet3, 5, 2, "Számuk összesen", true, 8);
            CellTextCenter(workSheet3, 6, 2, "Ebből:", false, 8);
            CellTextLeft(workSheet3, 6, 3, "közfoglalkoztatott", false, 8);
            CellTextLeft(workSheet3, 7, 3, "önkéntes", false, 8);
            CellTextLeft(workSheet3, 8, 3, "iskolai közösségi szolgálatot teljesítő", false, 8);
            CellTextLeft(workSheet3, 9, 3, "nyugdíjas szövetkezet tagja", false, 8);
            CellTextLeft(workSheet3, 10, 2, "Az önkéntesek által ledolgozott munkaórák száma", false, 8);

            // Column 4 is yellow for every body row from 5 to 10.
            yellowcells(workSheet3, 5, 4, 10, 4);
            //4.tabla vege

            //5.tabla start
            var workSheet4 = excel.Workbook.Worksheets.Add("Tábla F4");
            workSheet4.PrinterSettings.TopMargin = 1.2M;
            workSheet4.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // Three columns: row number, name and count; rows 4–13 hold ten names and row 14 holds
            // the bold total.
            fullborder(workSheet4, 14, 3);
            cellmerge(workSheet4, 1, 1, 1, 3);
            cellmerge(workSheet4, 2, 1, 3, 1);

            workSheet4.Column(1).Width = 5.71;
            workSheet4.Column(2).Width = 45;
            workSheet4.Column(3).Width = 20;

            CellTextLeft(workSheet4, 1, 1, "F4. Egyéb szakemberek száma (megbízási és vállalkozási szerződéssel) december 31-én(fő)", true, 8);
            CellTextCenter(workSheet4, 2, 1, "Sor-\nszám", false, 8);
            CellTextCenter(workSheet4, 2, 2, "Megnevezés", false, 8);
            CellTextCenter(workSheet4, 2, 3, "Szakemberek száma", false, 8);
            CellTextCenter(workSheet4, 3, 2, "a", false, 8);
            CellTextCenter(workSheet4, 3, 3, "b", false, 8);
            // Rows 4–14 get "01" to "09" as padded text and then the numbers 10 and 11.
            Sorszamfill(workSheet4, 4, 14, 1);
            CellTextLeft(workSheet4, 4, 2, "Orvos", false, 8);
            CellTextLeft(workSheet4, 5, 2, "Pszichiáter", false, 8);
            CellTextLeft(workSheet4, 6, 2, "Pszichológus/Családterapeuta", false, 8);
            CellTextLeft(workSheet4, 7, 2, "Gyógypedagógus", false, 8);
            CellTextLeft(workSheet4, 8, 2, "Gazdasági, élelmezési szakember", false, 8);
            CellTextLeft(workSheet4, 9, 2, "Gyógytornász", false, 8);
            CellTextLeft(workSheet4, 10, 2, "Konduktor", false, 8);
            CellTextLeft(workSheet4, 11, 2, "Gyógypedagógiai asszisztens", false, 8);
            CellTextLeft(workSheet4, 12, 2, "Szociális asszisztens", false, 8);
            CellTextLeft(workSheet4, 13, 2, "Jogi tanácsadó", false, 8);
            CellTextLeft(workSheet4, 14, 2, "Összesen", true, 8);

            // The yellow block ends at row 13, so the total row 14 stays unfilled.
            yellowcells(workSheet4, 4, 3, 13, 3);
            //5.tabla vege

            //6.tabla start
            var workSheet5 = excel.Workbook.Worksheets.Add("Tábla 2.1");
            workSheet5.PrinterSettings.TopMargin = 1.2M;
            workSheet5.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // A 13 × 13 grid: title in row 1, three heading rows, letters in row 4 and body rows
            // 5–13.
            fullborder(workSheet5, 13, 13);
            cellmerge(workSheet5, 1, 1, 1, 13);
            // Columns 1–3 span heading rows 2–4; row 3 joins columns 4–11 under one shared caption
            // beneath the age-band headings of row 2, while columns 12 and 13 span rows 2–3.
            cellmerge(workSheet5, 2, 1, 4, 1);
            cellmerge(workSheet5, 2, 2, 4, 2);
            cellmerge(workSheet5, 2, 3, 4, 3);
            cellmerge(workSheet5, 3, 4, 3, 11);
            cellmerge(workSheet5, 2, 12, 3, 12);
            cellmerge(workSheet5, 2, 13, 3, 13);
            // Column 2 holds two merged blocks, rows 5–9 and rows 10–13, each captioned in its top
            // cell.
            cellmerge(workSheet5, 5, 2, 9, 2);
            cellmerge(workSheet5, 10, 2, 13, 2);

            // Fixed heights give the two-line title and the shared row 3 caption enough room,
            // since rows are not sized to fit wrapped text.
            workSheet5.Row(1).Height = 25;
            workSheet5.Row(3).Height = 22;

            workSheet5.Column(1).Width = 5.71;
            workSheet5.Column(2).Width = 20;
            workSheet5.Column(3).Width = 35;
            // The title is built from three bold runs so that only the middle word is underlined,
            // followed by a smaller plain note on its own line.
            using (ExcelRange range = workSheet5.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.1. Központ szolgáltatásait igénybe vevő ");
                rt1.Bold = true;
                rt1.Size = 9;

                ExcelRichText rt2 = rtc.Add("személyek");
                rt2.Bold = true;
                rt2.UnderLine = true;
                rt2.Size = 9;

                ExcelRichText rt3 = rtc.Add(" száma nem és korcsoport szerint(fő)(Nem halmozott adat!)\n");
                rt3.Bold = true;
                rt3.Size = 9;

                ExcelRichText rt4 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni");
                rt4.Bold = false;
                rt4.Size = 8;
            }
            CellTextCenter(workSheet5, 2, 1, "Sor\n-szám", false, 8);
            CellTextCenter(workSheet5, 2, 2, "Igénybevétel módja", false, 8);
            CellTextCenter(workSheet5, 2, 3, "Nem, életkor", false, 8);
            CellTextCenter(workSheet5, 2, 4, "0-2", false, 8);
            CellTextCenter(workSheet5, 2, 5, "3-5", false, 8);
            CellTextCenter(workSheet5, 2, 6, "6-13", false, 8);
            CellTextCenter(workSheet5, 2, 7, "14-17", false, 8);
            CellTextCenter(workSheet5, 2, 8, "18-24", false, 8);
            CellTextCenter(workSheet5, 2, 9, "25-34", false, 8);
            CellTextCenter(workSheet5, 2, 10, "35-49", false, 8);
            CellTextCenter(workSheet5, 2, 11, "50-61", false, 8);
            CellTextCenter(workSheet5, 2, 12, "62 éves és\nidősebb", false, 8);
            // "a-i" in this caption means columns 4 to 12 under the letters written in row 4, so
            // column 13 is labelled as their sum.
            CellTextCenter(workSheet5, 2, 13, "Összesen\n(a-i oszlopok)", false, 8);
            CellTextCenter(workSheet5, 3, 4, "éves", false, 8);
            CellTextCenter(workSheet5, 5, 2, "Speciális\nszolgáltatást igénybe\nvevők", false, 8);
            CellTextCenter(workSheet5, 10, 2, "Jogerős hatósági intézkedésben érintett, esetmenedzseri tevékenységet igénybe vevők", false, 8);
            CellTextLeft(workSheet5, 5, 3, "Férfi", false, 8);
            CellTextLeft(workSheet5, 6, 3, "Nő", false, 8);
            CellTextLeft(workSheet5, 7, 3, "Összesen", true, 8);
            // Leading spaces indent these sub-rows; the "03" they cite is the number Sorszamfill
            // gives row 7.
            CellTextLeft(workSheet5, 8, 3, "    Ebből (03-ból): szolgálat által\n    továbbított/szolgálattól érkező", false, 8);
            CellTextLeft(workSheet5, 9, 3, "    Ebből (03-ból): jogerős hatósági intézkedéssel\n    érintett", false, 8);
            CellTextLeft(workSheet5, 10, 3, "Férfi", false, 8);
            CellTextLeft(workSheet5, 11, 3, "Nő", false, 8);
            CellTextLeft(workSheet5, 12, 3, "Összesen", true, 8);
            CellTextLeft(workSheet5, 13, 3, "    Ebből (03-ból): szolgálat által\n    továbbított/szolgálattól érkező", false, 8);
            // Rows 5–13 are numbered "01" to "09", so row 7 is "03" and row 12 is "08".
            Sorszamfill(workSheet5, 5, 13, 1);
            // Letters columns 4 to 13 as "a" to "j".
            karakter = 'a';
            for (int i = 4; i < 14; i++)
            {
                CellTextCenter(workSheet5, 4, i, karakter.ToString(), false, 8);
                karakter++;
            }
            // The three yellow blocks over columns 4–12 skip rows 7 and 12, which hold the bold
            // totals, and none reaches column 13.
            yellowcells(workSheet5, 5, 4, 6, 12);
            yellowcells(workSheet5, 8, 4, 11, 12);
            yellowcells(workSheet5, 13, 4, 13, 12);
            //6.tabla vege
            //7.tabla start
            var workSheet6 = excel.Workbook.Worksheets.Add("Tábla 2.2");
            workSheet6.PrinterSettings.TopMargin = 1.2M;
            workSheet6.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // A 23 × 10 grid: title, four heading rows, 17 activity rows and the total in row 23.
            fullborder(workSheet6, 23, 10);
            // The 17 names are written one per row starting at row 6, so they fill rows 6–22;
            // adding or removing a name moves the last list row, and the Sorszamfill range, the
            // fill ranges and the total row must move with it.
            string[] ujertek = { "Kapcsolattartási ügyelet", "Utcai (lakótelepi) szociális munka", "Kórházi szociális munka", "Iskolai szociális munka", "Készenléti szolgálat", "Jogi tanácsadás", "Pszichológiai tanácsadás", "Munkavállalási, pályaválasztási tanácsadás", "Mediáció", "Családkonzultáció", "Család- és párterápia", "Konfliktuskezelés", "Fejlesztőpedagógiai ellátás", "Menekültekkel, oltalmazottakkal végzett tevékenység", "Hátralékkezelési tanácsadás", "Csoportmunka", "Egyéb" };

            workSheet6.Row(1).Height = 25;
            workSheet6.Row(2).Height = 22;

            workSheet6.Column(1).Width = 5.71;
            workSheet6.Column(2).Width = 35;
            // Columns 3 to 10 share one width; the bound of 11 is exclusive.
            for (int i = 3; i < 11; i++)
            {
                workSheet6.Column(i).Width = 13;
            }
            cellmerge(workSheet6, 1, 1, 1, 10);
            // Columns 1 and 2 span heading rows 2–5; columns 3–6 and 7–10 each get a group caption
            // in row 2; in row 3, columns 3 and 7 span down to row 4, while columns 4–6 and 8–10
            // share a lead-in caption above their row 4 sub-headings.
            cellmerge(workSheet6, 2, 1, 5, 1);
            cellmerge(workSheet6, 2, 2, 5, 2);
            cellmerge(workSheet6, 2, 3, 2, 6);
            cellmerge(workSheet6, 2, 7, 2, 10);
            cellmerge(workSheet6, 3, 3, 4, 3);
            cellmerge(workSheet6, 3, 4, 3, 6);
            cellmerge(workSheet6, 3, 7, 4, 7);
            cellmerge(workSheet6, 3, 8, 3, 10);
            using (ExcelRange range = workSheet6.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.2. Speciális szolgáltatások keretein belül végzett tevékenységek és az azokkal ellátott személyek adatai\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölte");
                rt2.Bold = false;
                rt2.Size = 8;
            }
            CellTextCenter(workSheet6, 2, 1, "Sor\n-szám", false, 8);
            CellTextCenter(workSheet6, 2, 2, "Tevékenység", false, 8);
            CellTextCenter(workSheet6, 2, 3, "Speciális tevékenységek száma (darab)\n(Halmozott adat)", false, 8);
            CellTextCenter(workSheet6, 2, 7, "Speciális tevékenység keretein belül ellátott személyek száma (fő)\n(Nem halmozott adat!)", false, 8);
            CellTextCenter(workSheet6, 3, 3, "összes tevékenység száma", false, 8);
            // "a" and "e" in these captions are the letters row 5 gives columns 3 and 7, the first
            // column of each group.
            CellTextCenter(workSheet6, 3, 4, "ebből (a-ból):", false, 8);
            CellTextCenter(workSheet6, 3, 8, "ebből (e-ből):", false, 8);
            CellTextCenter(workSheet6, 4, 4, "jogerős hatósági intézkedéssel érintett", false, 8);
            CellTextCenter(workSheet6, 4, 5, "központban végzett", false, 8);
            CellTextCenter(workSheet6, 4, 6, "szolgáltatókhoz kihelyezett", false, 8);
            CellTextCenter(workSheet6, 3, 7, "összes ellátott száma", false, 8);
            CellTextCenter(workSheet6, 4, 8, "jogerős hatósági intézkedéssel érintett", false, 8);
            CellTextCenter(workSheet6, 4, 9, "központban ellátott", false, 8);
            CellTextCenter(workSheet6, 4, 10, "szolgálatokhoz kihelyezettként ellátott", false, 8);

            // The total row carries the fixed number "99" instead of continuing the sequence.
            CellTextCenter(workSheet6, 23, 1, "99", false, 8);
            CellTextLeft(workSheet6, 23, 2, "Összesen (01–17 sorok összege)", true, 8);

            // Starts at row 6; post-increment writes each name and then moves to the next row.
            oszlopcounter = 6;
            foreach (string nev in ujertek)
            {
                CellTextLeft(workSheet6, oszlopcounter++, 2, nev.ToString(), false, 8);
            }
            // Order matters here: the grey fill replaces part of the yellow block, and the last
            // yellow call colours some of the grey again. For column 7, rows 7–9 end yellow and
            // row 10 ends grey; columns 4–6 and 8–10 stay grey for rows 7–10; column 3 and rows 6
            // and 11–22 stay yellow throughout.
            yellowcells(workSheet6, 6, 3, 22, 10);
            greycells(workSheet6, 7, 4, 10, 10);
            yellowcells(workSheet6, 7, 7, 9, 7);
            // Rows 6–22 are numbered "01" to "09" as text and then 10 to 17 as numbers, which the
            // "01–17" in the total caption cites.
            Sorszamfill(workSheet6, 6, 22, 1);

            // Letters columns 3 to 10 as "a" to "h".
            karakter = 'a';
            for (int i = 3; i < 11; i++)
            {
                CellTextCenter(workSheet6, 5, i, karakter.ToString(), false, 8);
                karakter++;
            }
            //7.tabla vege

            //8.tabla start
            var workSheet7 = excel.Workbook.Worksheets.Add("Tábla 2.3");
            workSheet7.PrinterSettings.TopMargin = 1.2M;
            workSheet7.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // A 13 × 7 grid; rows 5–12 hold the eight list entries and row 13 the total.
            fullborder(workSheet7, 13, 7);
            // Eight names written to rows 5–12; their count has to match Sorszamfill(5, 12), the
            // yellow block and the "01–08" in the total caption.
            string[] ujertek1 = { "Védelembe vétel", "Megelőző pártfogás", "Ideiglenes hatályú elhelyezés", "Nevelésbe vétel", "Családba fogadás", "Harmadik személynél történő elhelyezés kezdeményezése", "A gyermek gondozási helyének megváltoztatása", "A gyermek után járó családi pótlék természetbeni formában történő nyújtása" };
            cellmerge(workSheet7, 1, 1, 1, 7);
            cellmerge(workSheet7, 2, 1, 4, 1);
            cellmerge(workSheet7, 2, 2, 4, 2);
            cellmerge(workSheet7, 2, 3, 2, 5);
            cellmerge(workSheet7, 2, 6, 2, 7);

            workSheet7.Row(1).Height = 37;
            workSheet7.Row(2).Height = 37;
            workSheet7.Column(1).Width = 5.71;
            workSheet7.Column(2).Width = 35;
            for (int i = 3; i < 8; i++)
            {
                workSheet7.Column(i).Width = 12;
            }
            using (ExcelRange range = workSheet7.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.3. Hatósági intézkedésre tett javaslatok száma\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.\nA javaslatok számát a felülvizsgálati javaslatok nélkül kérjük megadni.");
                rt2.Bold = false;
                rt2.Size = 8;
            }
            CellTextCenter(workSheet7, 2, 1, "Sor-\nszám", false, 8);
            CellTextCenter(workSheet7, 2, 2, "Hatósági intézkedés", false, 8);
            CellTextCenter(workSheet7, 2, 3, "Hatósági intézkedésre tett javaslatok száma\n(darab)\n(Halmozott adat)", false, 8);
            CellTextCenter(workSheet7, 2, 6, "Hatóság kezdeményezésére \nnemleges javaslatok száma\n(db)", false, 8);
            CellTextCenter(workSheet7, 3, 3, "összes\njavaslat száma", false, 8);
            CellTextCenter(workSheet7, 3, 4, "ebből (a - ból): elutasított javaslatok száma", false, 8);
            CellTextCenter(workSheet7, 3, 5, "ebből (a - ból): előző évről áthúzódó esetek száma", false, 8);
            CellTextCenter(workSheet7, 3, 6, "összes nemleges javaslat száma", false, 8);
            // "d" here is column 6 under the row 4 lettering, so this column is labelled as part
            // of the column to its left.
            CellTextCenter(workSheet7, 3, 7, "ebből (d-ből): hatóság mégis hatósági intézkedés melletti döntésének száma", false, 8);
            CellTextCenter(workSheet7, 13, 1, "99", false, 8);
            CellTextLeft(workSheet7, 13, 2, "Összesen (01–08 sorok összege)", true, 8);

            // Letters columns 3 to 7 as "a" to "e".
            karakter = 'a';
            for (int i = 3; i < 8; i++)
            {
                CellTextCenter(workSheet7, 4, i, karakter.ToString(), false, 8);
                karakter++;
            }
            // Caption rows start at 5, directly under the letter row.
            oszlopcounter = 5;
            foreach (string nev in ujertek1)
            {
                CellTextLeft(workSheet7, oszlopcounter++, 2, nev.ToString(), false, 8);
            }
            // Rows 5–12 become "01" to "08", the numbers the total caption cites.
            Sorszamfill(workSheet7, 5, 12, 1);
            yellowcells(workSheet7, 5, 3, 12, 7);
            //8.tabla vege
            //9.tabla start
            var workSheet8 = excel.Workbook.Worksheets.Add("Tábla 2.4");
            workSheet8.PrinterSettings.TopMargin = 1.2M;
            workSheet8.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // Two lists share column 2: ujertek2 fills rows 4–9 and ujertek3 rows 12–17. Rows 10
            // and 11 between them hold one entry split into two sub-rows, written separately
            // below.
            string[] ujertek2 = { "Szociális segítő tevékenység", "Esetkonferencia szervezése, azon való részvéte", "Esetkonzultáció", "Esetmegbeszélés", "Egyéni gondozási-nevelési terv készítése", "Első védelembe vételi tárgyaláson való részvétel" };

            string[] ujertek3 = { "Elhelyezési értekezleten, illetve tárgyaláson való részvétel", "Egyéb hatósági tárgyaláson való részvétel", "Családlátogatás", "Környezettanulmány készítésében való közreműködés", "Környezettanulmány készítése önállóan", "Egyéb" };

            // An 18 × 5 grid: title, two heading rows, 14 body rows and the total in row 18.
            fullborder(workSheet8, 18, 5);
            using (ExcelRange range = workSheet8.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.4. Hatósági intézkedésekhez (javasolt és jogerős) kapcsolódó tevékenységek és az érintettek (kiskorúak és 18. évet betöltött fiatalok) száma\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.");
                rt2.Bold = false;
                rt2.Size = 8;
            }
            workSheet8.Row(1).Height = 35;
            workSheet8.Row(2).Height = 77;
            workSheet8.Column(1).Width = 5.71;
            workSheet8.Column(2).Width = 30;
            workSheet8.Column(3).Width = 12;
            workSheet8.Column(4).Width = 25;
            workSheet8.Column(5).Width = 25;

            cellmerge(workSheet8, 1, 1, 1, 5);
            cellmerge(workSheet8, 2, 1, 3, 1);
            // The row-number heading spans rows 2–3, and the description heading spans rows 2–3
            // across columns 2–3.
            cellmerge(workSheet8, 2, 2, 3, 3);
            // Column 2 rows 10–11 is one merged caption with its two sub-items in column 3. The
            // loop then merges columns 2–3 for each single-line row, rows 4–9 through i and rows
            // 12–17 through i + 8, leaving rows 10 and 11 unmerged across.
            cellmerge(workSheet8, 10, 2, 11, 2);
            for (int i = 4; i < 10; i++)
            {
                cellmerge(workSheet8, i, 2, i, 3);
                cellmerge(workSheet8, i + 8, 2, i + 8, 3);
            }
            // The total row also joins columns 2–3.
            cellmerge(workSheet8, 18, 2, 18, 3);

            CellTextCenter(workSheet8, 2, 1, "Sor-\nszám", false, 8);
            CellTextCenter(workSheet8, 2, 2, "Tevékenység", false, 8);
            CellTextCenter(workSheet8, 2, 4, "Hatósági intézkedésekhez kapcsolódó tevékenységek száma (esetszám)", false, 8);
            CellTextCenter(workSheet8, 2, 5, "Hatósági intézkedésekhez kapcsolódó tevékenység keretein belül érintettek (kiskorúak és 18.évet betöltött fiatalok száma)(fő)\n(Nem halmozott adat!)", false, 8);
            CellTextCenter(workSheet8, 3, 4, "a", false, 8);
            CellTextCenter(workSheet8, 3, 5, "b", false, 8);

            CellTextLeft(workSheet8, 10, 2, "Felülvizsgálati tárgyaláson való részvétel", false, 8);
            CellTextLeft(workSheet8, 10, 3, "nevelésbe vétel", false, 8);
            CellTextLeft(workSheet8, 11, 3, "védelembe vétel", false, 8);
            // "01–14" matches the numbers Sorszamfill gives rows 4–17.
            CellTextLeft(workSheet8, 18, 2, "Összesen (01–14 sorok összege)", true, 8);
            CellTextCenter(workSheet8, 18, 1, "99", false, 8);

            // Rows 4–17 are 14 rows, numbered "01" to "09" and then 10 to 14; the total in row 18
            // is "99".
            Sorszamfill(workSheet8, 4, 17, 1);
            // The first list starts at row 4, directly under the letter row 3.
            oszlopcounter = 4;
            foreach (string nev in ujertek2)
            {
                CellTextLeft(workSheet8, oszlopcounter++, 2, nev.ToString(), false, 8);
            }
            // The second list restarts at row 12, after the two-row entry in rows 10–11.
            oszlopcounter = 12;
            foreach (string nev in ujertek3)
            {
                CellTextLeft(workSheet8, oszlopcounter++, 2, nev.ToString(), false, 8);
            }
            // Both data columns are yellow for all of rows 4–17, the two sub-rows included.
            yellowcells(workSheet8, 4, 4, 17, 5);
            //9.tabla vege

            //10.tabla start
            var workSheet9 = excel.Workbook.Worksheets.Add("Tábla 2.5");
            workSheet9.PrinterSettings.TopMargin = 1.2M;
            workSheet9.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // A 12 × 10 grid: title, two heading rows, the total in row 4 and body rows 5–12.
            fullborder(workSheet9, 12, 10);

            cellmerge(workSheet9, 1, 1, 1, 10);
            cellmerge(workSheet9, 2, 1, 3, 1);
            // Columns 2–4 share the description heading over rows 2–3; in rows 5–9, column 2 and
            // column 4 are each a single merged cell on either side of the age bands listed in
            // column 3.
            cellmerge(workSheet9, 2, 2, 3, 4);
            cellmerge(workSheet9, 4, 2, 4, 4);
            cellmerge(workSheet9, 5, 2, 9, 2);
            cellmerge(workSheet9, 5, 4, 9, 4);
            cellmerge(workSheet9, 10, 2, 10, 4);
            cellmerge(workSheet9, 11, 2, 11, 4);
            cellmerge(workSheet9, 12, 2, 12, 4);

            workSheet9.Row(1).Height = 70;
            workSheet9.Row(11).Height = 22;
            workSheet9.Row(12).Height = 22;

            workSheet9.Column(1).Width = 5.71;
            workSheet9.Column(3).Width = 10;
            for (int i = 5; i < 11; i++)
            {
                workSheet9.Column(i).Width = 12;
            }

            // Six column headings also reused by sheet 2.6; here they start at column 5 and there
            // at column 3, so "a–d" and "e" in them refer to the letters each sheet writes under
            // them.
            string[] idotartam = { "Védelembe vett", "Ideiglenes hatállyal elhelyezett", "Nevelésbe vett", "Utógondozás, szakellátásból kikerült", "Összesen: (a–d oszlopok)", "Ebből (e-ből): lány" };

            // Five age bands written down column 3 in rows 5–9.
            string[] eves = { "0-2", "3-5", "6-13", "14-17", "18-" };

            using (ExcelRange range = workSheet9.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.5. Hatósági intézkedéshez kapcsolódó esetmenedzseri tevékenységben érintettek (kiskorúak és 18. évet betöltött fiatalok)\nszáma korcsoportok szerint(Nem halmozott adat!)\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.\nA táblázatot a jogerős határozatok alapján kell kitölteni.\nMinden gondozott csak egyszer szerepeljen, vagy a december 31-i állapot szerint, vagy aszerint, hogy a tárgyévben megszűnt\ngondozásakor milyen ellátásban gondozták.");
                rt2.Bold = false;
                rt2.Size = 8;
            }
            CellTextCenter(workSheet9, 2, 1, "Sor-\nszám", false, 8);
            // Row 4 is this sheet's total, numbered "99"; the "99" cited in the captions below
            // refers to it.
            CellTextCenter(workSheet9, 4, 1, "99", false, 8);
            CellTextLeft(workSheet9, 4, 2, "Összes érintett száma(fő)", true, 8);
            CellTextCenter(workSheet9, 5, 2, "Ebből\n(99-ből)", false, 8);
            CellTextCenter(workSheet9, 5, 4, "éves", false, 8);
            CellTextLeft(workSheet9, 10, 2, " Ebből (99-ből): lány", false, 8);
            CellTextLeft(workSheet9, 11, 2, " Ebből (99-ből): hátrányos\n   helyzetűnek minősített", false, 8);
            CellTextLeft(workSheet9, 12, 2, " Ebből (99-ből): halmozottan\n   hátrányos helyzetűnek minősített", false, 8);
            // Headings go across row 2 into columns 5–10.
            oszlopcounter = 5;
            foreach (string nev in idotartam)
            {
                CellTextCenter(workSheet9, 2, oszlopcounter++, nev.ToString(), false, 8);
            }

            // The same counter now runs down rows 5–9 of column 3.
            oszlopcounter = 5;
            foreach (string nev in eves)
            {
                CellTextLeft(workSheet9, oszlopcounter++, 3, nev.ToString(), false, 8);
            }
            // Letters columns 5 to 10 as "a" to "f"; column 9 ("e") is the heading that names the
            // sum of a–d, and column 10 ("f") names a part of e.
            karakter = 'a';
            for (int i = 5; i < 11; i++)
            {
                CellTextCenter(workSheet9, 3, i, karakter.ToString(), false, 8);
                karakter++;
            }
            // Starting the counter at 2 numbers rows 5–12 as "02" to "09"; the total row 4 carries
            // "99" instead.
            Sorszamfill(workSheet9, 5, 12, 2);
            // Fill order decides the result. The first yellow block covers rows 4–10 in columns
            // 5–8; grey then takes row 9 columns 6–8, so only column 5 of row 9 stays yellow, and
            // grey also covers rows 11–12 in columns 5–8. Column 9 stays unfilled for rows 4–10
            // but is yellow in rows 11–12, and column 10 is yellow for rows 4–9 and grey for rows
            // 10–12.
            yellowcells(workSheet9, 4, 5, 10, 8);
            yellowcells(workSheet9, 11, 9, 12, 9);
            yellowcells(workSheet9, 4, 10, 9, 10);
            greycells(workSheet9, 9, 6, 9, 8);
            greycells(workSheet9, 11, 5, 12, 8);
            greycells(workSheet9, 10, 10, 12, 10);
            //10.tabla vege

            //11.tabla start
            var workSheet10 = excel.Workbook.Worksheets.Add("Tábla 2.6");
            workSheet10.PrinterSettings.TopMargin = 1.2M;
            workSheet10.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // A 5 × 8 grid: title, two heading rows and two body rows.
            fullborder(workSheet10, 5, 8);
            using (ExcelRange range = workSheet10.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.6. Hatósági intézkedéshez kapcsolódó esetmenedzseri tevékenységben érintettek (kiskorúak és 18. évet betöltött fiatalok)\nszáma települések szerint(Nem halmozott adat!)\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni, településenként.\nA táblázatot a jogerős határozatok alapján kell kitölteni.\nMinden gondozott csak egyszer szerepeljen, vagy a december 31-i állapot szerint, vagy aszerint, hogy a tárgyévben megszűnt\ngondozásakor milyen ellátásban gondozták\n");
                rt2.Bold = false;
                rt2.Size = 8;
                ExcelRichText rt3 = rtc.Add("2.6 tábla 9999.sor oszloponként = 2.5 tábla 99. sor oszloponként.\n");
                rt3.Color = System.Drawing.Color.Red;
                ExcelRichText rt4 = rtc.Add("A gesztortelepülésre vonatkozó adatokat kérjük, az első sorban tüntessék fel.\nAzokat a településeket is fel kell sorolni, ahonnan az adott évben nem volt ellátott.");
                rt4.Color = System.Drawing.Color.Black;
            }
            CellTextCenter(workSheet10, 2, 1, "Település-\nazonosító", false, 8);
            workSheet10.Column(1).Width = 20;
            workSheet10.Column(2).Width = 25;
            workSheet10.Row(1).Height = 105;
            workSheet10.Row(2).Height = 55;
            // Draws a diagonal from the top-left to the bottom-right corner of the heading cell;
            // the value written below is padded with spaces and line breaks so one caption sits
            // above the line and the other below it.
            workSheet10.Cells[2, 2].Style.Border.Diagonal.Style = ExcelBorderStyle.Thin;
            workSheet10.Cells[2, 2].Style.Border.DiagonalDown = true;
            cellmerge(workSheet10, 1, 1, 1, 8);
            cellmerge(workSheet10, 2, 2, 3, 2);
            cellmerge(workSheet10, 2, 1, 3, 1);

            // Top-left alignment is what lets the space padding place the two captions on either
            // side of the diagonal.
            workSheet10.Cells[2, 2].Style.VerticalAlignment = ExcelVerticalAlignment.Top;
            workSheet10.Cells[2, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            // The value is set directly instead of through a CellText helper, so the 8-point font
            // and centring those helpers apply are not used here.
            workSheet10.Cells[2, 2].Value = "                          Gondozottak\n                                        száma\n\n   Település";
            // Same six headings as sheet 2.5, here in columns 3–8.
            oszlopcounter = 3;
            foreach (string nev in idotartam)
            {
                CellTextCenter(workSheet10, 2, oszlopcounter++, nev.ToString(), false, 8);
            }
            // Letters columns 3 to 8 as "a" to "f".
            karakter = 'a';
            for (int i = 3; i < 9; i++)
            {
                CellTextCenter(workSheet10, 3, i, karakter.ToString(), false, 8);
                karakter++;
            }
            // Column 7 ("e", named as the sum of a–d) is left out of the yellow fill in both body
            // rows.
            yellowcells(workSheet10, 4, 3, 5, 6);
            yellowcells(workSheet10, 4, 8, 5, 8);
            //11.tabla vege

            //12.tabla start
            var workSheet11 = excel.Workbook.Worksheets.Add("Tábla 2.7");
            workSheet11.PrinterSettings.TopMargin = 1.2M;
            workSheet11.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // An 18 × 8 grid: title, four heading rows, twelve body rows and the total in row 18.
            fullborder(workSheet11, 18, 8);
            // Twelve captions written to column 3, rows 6–17; the two subtotal entries among them
            // land in rows 9 and 15.
            string[] ujertek4 = { "szülő által", "testvér által", "egyéb rokon, hozzátartozó által", "összesen (01–03 sorok összege)", "   ebből (04-ből): szolgálat továbbította", "   ebből (04-ből): lány", "gyermek által", "felnőtt által", "intézmény munkatársa által", "összesen (07–09) sorok összege)", "    ebből (10-ből): szolgálat továbbította", "    ebből (10-ből): lány" };
            cellmerge(workSheet11, 1, 1, 1, 8);
            cellmerge(workSheet11, 2, 1, 5, 1);
            cellmerge(workSheet11, 2, 2, 5, 3);
            cellmerge(workSheet11, 2, 4, 2, 6);
            cellmerge(workSheet11, 2, 7, 2, 8);
            // Column 2 holds two merged blocks, rows 6–12 and rows 13–17, each with its caption in
            // the top cell.
            cellmerge(workSheet11, 6, 2, 12, 2);
            cellmerge(workSheet11, 13, 2, 17, 2);
            cellmerge(workSheet11, 3, 4, 3, 8);
            cellmerge(workSheet11, 18, 2, 18, 3);

            workSheet11.Row(1).Height = 25;
            workSheet11.Column(1).Width = 5.71;
            workSheet11.Column(3).Width = 30;
            for (int i = 4; i < 9; i++)
            {
                workSheet11.Column(i).Width = 10;
            }
            using (ExcelRange range = workSheet11.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.7. A központnál ellátott bántalmazott és elhanyagolt kiskorúak adatai\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.");
                rt2.Bold = false;
                rt2.Size = 8;
            }
            CellTextCenter(workSheet11, 2, 1, "Sor-\nszám", false, 8);
            // Rows 6–17 are numbered "01" to "09" and then 10 to 12.
            Sorszamfill(workSheet11, 6, 17, 1);
            CellTextCenter(workSheet11, 2, 2, "Megnevezés", false, 8);
            CellTextCenter(workSheet11, 2, 4, "A bántalmazott", false, 8);
            CellTextCenter(workSheet11, 2, 7, "Az elhanyagolt", false, 8);
            CellTextCenter(workSheet11, 3, 4, "kiskorúak száma", false, 8);
            CellTextCenter(workSheet11, 4, 4, "fizikai", false, 8);
            CellTextCenter(workSheet11, 4, 5, "lelki", false, 8);
            CellTextCenter(workSheet11, 4, 6, "szexuális", false, 8);
            CellTextCenter(workSheet11, 4, 7, "fizikai", false, 8);
            CellTextCenter(workSheet11, 4, 8, "lelki", false, 8);
            CellTextCenter(workSheet11, 6, 2, "Családon\nbelül", false, 8);
            CellTextCenter(workSheet11, 13, 2, "Családon\nkívül", false, 8);

            CellTextCenter(workSheet11, 18, 1, "99", false, 8);
            // "04" and "10" are the numbers Sorszamfill gives rows 9 and 15, the two subtotal
            // rows.
            CellTextLeft(workSheet11, 18, 2, "Összesen (04+10 sorok összege)", true, 8);


            // Letters columns 4 to 8 as "a" to "e".
            karakter = 'a';
            for (int i = 4; i < 9; i++)
            {
                CellTextCenter(workSheet11, 5, i, karakter.ToString(), false, 8);
                karakter++;
            }
            // Caption rows start at 6, one below the letter row.
            oszlopcounter = 6;
            foreach (string nev in ujertek4)
            {
                CellTextLeft(workSheet11, oszlopcounter++, 3, nev.ToString(), false, 8);
            }
            // Rows 9 and 15 hold the subtotal captions; they are made bold after the loop because
            // CellTextLeft is called with bold off for every list entry.
            workSheet11.Cells[9, 3].Style.Font.Bold = true;
            workSheet11.Cells[15, 3].Style.Font.Bold = true;
            // The yellow blocks skip the subtotal rows 9 and 15. The grey fill comes last and
            // covers columns 7–8 from row 13 to the total row 18, replacing the yellow there.
            yellowcells(workSheet11, 6, 4, 8, 8);
            yellowcells(workSheet11, 10, 4, 14, 8);
            yellowcells(workSheet11, 16, 4, 17, 8);
            greycells(workSheet11, 13, 7, 18, 8);
            //12.tabla vege


            //13.tabla start
            var workSheet12 = excel.Workbook.Worksheets.Add("Tábla 2.8");
            workSheet12.PrinterSettings.TopMargin = 1.2M;
            workSheet12.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // A 39 × 7 grid, the largest in the workbook.
            fullborder(workSheet12, 39, 7);

            // 27 captions that do not fill consecutive rows: the loop below skips the group total
            // rows 21 and 29 and the rows 33–35, and puts five entries into column 4 instead of
            // column 3.
            string[] ujertek5 = { "nevelési probléma", "szülők, család életvitele (szenvedélybetegségek, antiszociális viselkedés)", "családi konfliktus", "szülő(k) betegsége", "fizikai", "lelki", "szexuális", "fizikai", "lelki", "egyéb személyek, rokonok általi veszélyeztetés", "iskolai kirekesztés, erőszak", "kortárs csoport negatív hatása", "elégtelen lakáskörülmények", "kilakoltatás veszélye", "munkanélküliség", "gyermekintézménybe való beilleszkedési nehézség", "drogfogyasztás", "alkoholfogyasztás", "játékszenvedély", "csavargás", "tankötelezettség elmulasztása (50 tanóra és egyéb)", "egyéb", "tartós betegség", "fogyatékosság", "magatartás- vagy tanulási zavar", "hatósági intézkedés kezdeményezése miatt", "központ által nyújtott speciális szolgáltatások miatt" };

            workSheet12.Row(1).Height = 36;
            // Row 38 is made taller for its long single-line caption.
            workSheet12.Row(38).Height = 25;
            workSheet12.Column(1).Width = 5.71;
            workSheet12.Column(3).Width = 15;
            workSheet12.Column(4).Width = 35;
            workSheet12.Column(5).Width = 15;
            workSheet12.Column(6).Width = 15;
            workSheet12.Column(7).Width = 15;

            cellmerge(workSheet12, 1, 1, 1, 7);
            cellmerge(workSheet12, 2, 1, 3, 1);
            cellmerge(workSheet12, 2, 2, 3, 5);
            cellmerge(workSheet12, 4, 2, 4, 5);
            cellmerge(workSheet12, 5, 2, 5, 5);
            // Column 2 rows 6–20 is the merged lead-in for the first group; in column 3, rows
            // 10–12 and rows 13–14 are merged captions whose sub-items sit in column 4. Column 5
            // rows 6–32 is one tall cell shared by all the groups.
            cellmerge(workSheet12, 6, 2, 20, 2);
            cellmerge(workSheet12, 10, 3, 12, 3);
            cellmerge(workSheet12, 13, 3, 14, 3);
            cellmerge(workSheet12, 21, 2, 21, 4);
            cellmerge(workSheet12, 29, 2, 29, 4);
            cellmerge(workSheet12, 22, 2, 28, 2);
            cellmerge(workSheet12, 6, 5, 32, 5);
            cellmerge(workSheet12, 30, 2, 32, 2);
            cellmerge(workSheet12, 33, 2, 33, 5);
            cellmerge(workSheet12, 34, 2, 34, 5);
            cellmerge(workSheet12, 35, 2, 35, 5);
            cellmerge(workSheet12, 36, 2, 37, 2);
            cellmerge(workSheet12, 36, 3, 36, 5);
            cellmerge(workSheet12, 37, 3, 37, 5);
            cellmerge(workSheet12, 38, 2, 38, 5);
            cellmerge(workSheet12, 39, 2, 39, 5);

            // These loops join columns 3–4 for the single-line rows 6–9, 15–20, 22–28 and 30–32;
            // rows 10–14 stay unmerged so column 4 can hold the sub-items.
            for (int i = 6; i < 10; i++)
            {
                cellmerge(workSheet12, i, 3, i, 4);
            }
            for (int i = 15; i < 21; i++)
            {
                cellmerge(workSheet12, i, 3, i, 4);
            }
            for (int i = 22; i < 29; i++)
            {
                cellmerge(workSheet12, i, 3, i, 4);
            }
            for (int i = 30; i < 33; i++)
            {
                cellmerge(workSheet12, i, 3, i, 4);
            }
            using (ExcelRange range = workSheet12.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.8. Veszélyeztetett kiskorúak (0–17 évesek) adatai\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni, településenként.\nAz \"a\" oszlopban 1 gyermek csak egy sorban szerepeljen, a \"b\" oszlopban több sorban is szerepelhet, de minden sorban csak egyszer.");
                rt2.Bold = false;
                rt2.Size = 8;
            }
            CellTextCenter(workSheet12, 2, 1, "Sor-\nszám", false, 8);
            CellTextCenter(workSheet12, 2, 2, "Okok", false, 8);
            CellTextCenter(workSheet12, 2, 6, "Az érintett gyermekek száma a veszélyeztetettség fő oka szerint", false, 8);
            CellTextCenter(workSheet12, 2, 7, "A veszélyeztetettség okainak halmozott száma(fő okkal együtt)", false, 8);
            CellTextCenter(workSheet12, 3, 6, "a", false, 8);
            CellTextCenter(workSheet12, 3, 7, "b", false, 8);
            // The cited 02, 18, 26 and 30 are the numbers Sorszamfill gives rows 5, 21, 29 and 33,
            // the four group totals.
            CellTextLeft(workSheet12, 4, 2, "Nyilvántartott veszélyeztetett kiskorúak száma (02+18+26+30 sorok összege)", true, 8);
            CellTextLeft(workSheet12, 5, 2, "Környezeti főcsoport összesen (a gyermek környezetéből kell kiindulni)", true, 8);
            CellTextLeft(workSheet12, 21, 2, "Magatartási főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8);
            CellTextLeft(workSheet12, 29, 2, "Egészségi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8);
            CellTextLeft(workSheet12, 33, 2, "Anyagi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8);
            CellTextLeft(workSheet12, 34, 2, "Családok száma, amelyekben a veszélyeztetett kiskorúak élnek", true, 8);
            CellTextLeft(workSheet12, 35, 2, "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) a szolgálattól érkező esetek száma", true, 8);
            CellTextLeft(workSheet12, 38, 2, "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) súlyos veszélyeztetettség miatt közvetlenül hatósági intézkedésre javasolt esetek száma", true, 8);
            CellTextLeft(workSheet12, 39, 2, "Veszélyeztetettként nyilvántartott kiskorúak száma tárgyév december 31-én", true, 8);
            CellTextLeft(workSheet12, 10, 3, "gyermek családon \nbelüli bántalmazása", false, 8);
            CellTextLeft(workSheet12, 13, 3, "gyermek \nelhanyagolása", false, 8);
            // Each lead-in cites the number of the row directly above its block: row 5 is 02, row
            // 21 is 18, row 29 is 26 and row 35 is 32.
            CellTextCenter(workSheet12, 6, 2, "Ebből (02-ből):", false, 8);
            CellTextCenter(workSheet12, 22, 2, "Ebből (18-ból):", false, 8);
            CellTextCenter(workSheet12, 30, 2, "Ebből (26-ból):", false, 8);
            CellTextCenter(workSheet12, 36, 2, "Ebből (32-ből):", false, 8);


            CellTextCenter(workSheet12, 6, 5, "okból\nveszélyeztetettek", false, 8);
            // Rows 4–39 are numbered 1 to 36: "01" to "09" for rows 4–12 and then the numbers 10
            // to 36.
            Sorszamfill(workSheet12, 4, 39, 1);
            // Places the 27 captions from row 6 down, moving past rows that already hold fixed
            // captions.
            oszlopcounter = 6;
            foreach (string nev in ujertek5)
            {
                // The column is chosen from the row before any skip is applied; this works only
                // because the skipped rows 21, 29 and 33 lie outside 10–14.
                int temp = 3;
                // Rows 10–14 are the sub-items beside the two merged captions in column 3, so
                // their text goes to column 4.
                if (oszlopcounter >= 10 && oszlopcounter <= 14)
                {
                    temp = 4;
                }
                else
                {
                    temp = 3;
                }

                // Rows 21 and 29 hold group totals written earlier, so the entry that would land
                // there moves down one row: the 16th name goes to row 22 and the 23rd to row 30.
                if (oszlopcounter == 21 || oszlopcounter == 29)
                {
                    oszlopcounter = oszlopcounter + 1;
                }
                // Row 33 and the two rows after it hold fixed captions, so the 26th name jumps to
                // row 36 and the 27th, the last one, follows in row 37.
                if (oszlopcounter == 33)
                {
                    oszlopcounter = oszlopcounter + 3;
                }
                // Post-increment; after the last name the counter stands at 38.
                CellTextLeft(workSheet12, oszlopcounter++, temp, nev.ToString(), false, 8);
            }
            // Both data columns are yellow from row 5 to row 39; grey then takes back column 7 for
            // row 4 and rows 34–39.
            yellowcells(workSheet12, 5, 6, 39, 7);
            greycells(workSheet12, 4, 7, 4, 7);
            greycells(workSheet12, 34, 7, 39, 7);
            //13.tabla vege

            //14.tabla start
            var workSheet13 = excel.Workbook.Worksheets.Add("Tábla 2.9");
            workSheet13.PrinterSettings.TopMargin = 1.2M;
            workSheet13.HeaderFooter.OddHeader.LeftAlignedText = fejlec1;

            // A 31 × 5 grid: title, two heading rows, 26 list rows and two closing rows.
            fullborder(workSheet13, 31, 5);

            // 26 names filling rows 4–29; rows 30 and 31 carry the total and a separate count with
            // numbers written directly.
            string[] ujertek6 = { "Egészségügyi szolgáltató", " Ebből (01-ből): védőnői jelzés" ,"Személyes gondoskodást nyújtó szociális szolgáltatók",
            "     Ebből (03-ból): család- és gyermekjóléti szolgálat", "     Ebből (03-ból): család- és gyermekjóléti központ", "Kisgyermekek napközbeni ellátását nyújtók", "Átmeneti gondozást biztosítók", "Menekülteket befogadó állomás, menekültek átmeneti szállása", "Köznevelési intézmény", "Rendőrség", "Ügyészség, bíróság", "Pártfogó felügyelői szolgálat", "Egyesület, alapítvány, egyházi jogi személy", "Áldozatsegítés és kárenyhítés feladatait ellátó szervezet", "Országos Kríziskezelő és Információs Telefonszolgálat", "Állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet", "Önkormányzat, jegyző", "Járási Hivatal Gyámhivatala", "Munkaügyi hatóság", "Katasztrófavédelem", "Közüzemi szolgáltatók", "Gyermekjogi/ellátottjogi képviselő, betegjogi képviselő", "Hivatásos gondnok", "Javítóintézet", "Gyermekvédelmi és gyámügyi feladatkörében eljáró fővárosi és megyei kormányhivatal", "Az állam fenntartói feladatainak ellátására a Kormány rendeletében kijelölt szerv"
            };

            cellmerge(workSheet13, 1, 1, 1, 5);
            cellmerge(workSheet13, 2, 1, 3, 1);
            cellmerge(workSheet13, 2, 2, 3, 2);
            workSheet13.Row(1).Height = 25;
            workSheet13.Column(1).Width = 5.71;
            workSheet13.Column(2).Width = 35;
            for (int i = 3; i < 6; i++)
            {
                workSheet13.Column(i).Width = 18;
            }
            using (ExcelRange range = workSheet13.Cells[1, 1])
            {
                ExcelRichTextCollection rtc = range.RichText;
                ExcelRichText rt1 = rtc.Add("2.9. Az észlelő- és jelzőrendszer által küldött jelzések száma (Halmozott adat!)\n");
                rt1.Bold = true;
                rt1.Size = 9;
                ExcelRichText rt2 = rtc.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.");
                rt2.Bold = false;
                rt2.Size = 8;
            }
            CellTextCenter(workSheet13, 2, 1, "Sor-\nszám", false, 8);
            CellTextCenter(workSheet13, 2, 2, "Megnevezés", false, 8);
            CellTextCenter(workSheet13, 2, 3, "0–17 évesekkel kapcsolatosan megküldött jelzések száma", false, 8);
            CellTextCenter(workSheet13, 2, 4, "Nagykorú (18 éves és idősebb) személyekkel kapcsolatosan megküldött jelzések száma", false, 8);
            CellTextCenter(workSheet13, 2, 5, "a) és b) oszlopból a család - és gyermekjóléti szolgálat / központ által továbbított jelzések száma", false, 8);
            CellTextCenter(workSheet13, 3, 3, "a", false, 8);
            CellTextCenter(workSheet13, 3, 4, "b", false, 8);
            CellTextCenter(workSheet13, 3, 5, "c", false, 8);
            // Row 30 is the total "99"; row 31 continues the sequence as "27", one past the 26
            // list rows. Both are stored as text because CellTextCenter writes strings.
            CellTextCenter(workSheet13, 30, 1, "99", false, 8);
            CellTextCenter(workSheet13, 31, 1, "27", false, 8);
            // "01", "03" and "06–25" are the Sorszamfill numbers of rows 4, 6 and 9–28.
            CellTextLeft(workSheet13, 30, 2, "Összesen (01 és 03, és 06–25 sorok összege)", true, 8);
            CellTextLeft(workSheet13, 31, 2, "A jelzésekkel érintett személyek száma (nem halmozott adat)", true, 8);

            // Rows 4–29 are numbered 1 to 26, padded as "01"–"09" through row 12.
            Sorszamfill(workSheet13, 4, 29, 1);
            // Of the body rows, only the total row 30 is left without a fill.
            yellowcells(workSheet13, 4, 3, 29, 5);
            yellowcells(workSheet13, 31, 3, 31, 5);

            // The list starts at row 4, directly under the letter row 3.
            oszlopcounter = 4;
            foreach (string nev in ujertek6)
            {
                CellTextLeft(workSheet13, oszlopcounter++, 2, nev.ToString(), false, 8);
            }
            //14.tabla vege
            //Save
            using (var memoryStream = new MemoryStream())
            {
                // The Office Open XML spreadsheet MIME type together with an attachment
                // disposition that names the file makes the browser download it instead of
                // displaying it.
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=CsalGyJKozpKSH.xlsx");
                // The whole package is serialised into memory before any byte goes to the client.
                excel.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                // Flush sends the buffered file; Response.End then stops the request so no page
                // markup is appended to it. In ASP.NET on the .NET Framework, End does this by
                // raising ThreadAbortException, which still lets the using block dispose the
                // memory stream.
                Response.Flush();
                Response.End();
            }
        }
    }
}
