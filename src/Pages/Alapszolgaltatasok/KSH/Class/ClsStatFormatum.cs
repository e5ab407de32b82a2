/*
 * Lays out the header, row labels, fill and footnotes of four staffing tables (F1.1, F1.1.1, F1.2,
 * F1.2.1) on EPPlus worksheets, and writes no figures of its own. Each public Create method works
 * only on the sheet passed in, setting captions, merges, column widths, row heights, borders and a
 * yellow fill over the data cells. F1.1 and F1.2 grow with the list of job titles passed in
 * dolgtip, so their data, total and footnote rows shift down by that count. F1.1.1 and F1.2.1 are
 * fixed 22-row grids of age bands split by sex. Create_F1_2 uses the private helpers at the top of
 * the class, while the other three call the static helpers on ExcelExportClass. The methods share
 * no state and need no call order.
 */
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    /// <summary>
    /// Holds no fields, so an instance only serves to reach the Create methods, which work solely
    /// on the worksheet argument.
    /// </summary>
    public class ClsStatFormatum
    {
        //cella - cella osszevonása
        void cellmerge(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            // Addresses are 1-based (from row, from column, to row, to column), so cellmerge(ws,
            // 2, 1, 4, 1) joins A2:A4. The using block disposes the range object once the flag is
            // set.
            using (var range = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                range.Merge = true;
            }
        }

        //szegekytes adott sorokban es oszlopokban
        void fullborder(ExcelWorksheet workSheet, int sor, int oszlop)
        {
            // Always starts at row 1 and column 1, so it covers the block A1 to (sor, oszlop). A
            // bound below 1 skips the loop entirely. Every cell gets its own box, so inner grid
            // lines appear as well as the outer edge.
            for (var row = 1; row <= sor; row++)
            {
                for (var col = 1; col <= oszlop; col++)
                {
                    workSheet.Cells[row, col].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    // Wrapping lets the \n breaks in the captions written later display as
                    // separate lines.
                    workSheet.Cells[row, col].Style.WrapText = true;
                }
            }
        }
        //szegekytes adott sorokban es oszlopokban
        void fullbordernew(ExcelWorksheet workSheet, int sorkezdo, int sor, int oszlopkezdo, int oszlop)
        {
            // Draws the same per-cell box and wrap as fullborder, but over any rectangle.
            // Create_F1_2 calls it with rows 1 to 6 + siz and columns 1 to 20, so five job titles
            // give rows 1 to 11.
            for (var row = sorkezdo; row <= sor; row++)
            {
                for (var col = oszlopkezdo; col <= oszlop; col++)
                {
                    workSheet.Cells[row, col].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    workSheet.Cells[row, col].Style.WrapText = true;
                }
            }
        }

        // cella eloszinezes
        void yellowcells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (var range = (workSheet).Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                var colFromHex = ColorTranslator.FromHtml("#ffff99");
                // The solid pattern is set before the colour so that the background colour shows
                // as a plain fill.
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        // cella eloszinezes
        void greycells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (var range = (workSheet).Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                // Uses the same fill steps as yellowcells, with a grey hex value instead.
                var colFromHex = ColorTranslator.FromHtml("#a8a8a8");
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        public void Create_F1_1(ExcelWorksheet workSheet, int sorkezdo, string[,] dolgtip)
        {
            // Length counts every element and Rank is 2 for a string[,], so siz is rows × columns
            // / 2. This equals the number of job-title rows only when dolgtip has two columns: a
            // 5×2 array gives 10 / 2 = 5. Only column 0 of each row is read below, so siz must not
            // exceed the row count.
            int siz = dolgtip.Length / dolgtip.Rank;

            // Uses ExcelExportClass's five-argument border helper rather than the local
            // fullborder. The 12 and 16 + siz match the first header row and the total row when
            // sorkezdo is 12.
            ExcelExportClass.fullborder(workSheet, 12, 16 + siz, 1,20);
            // The header spans three rows, sorkezdo to sorkezdo + 2. Columns 1-2 and 15-20 each
            // span all three, while 3-12 and 13-14 are group captions placed over per-column
            // subheadings.
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 1, sorkezdo + 2, 1);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 2, sorkezdo + 2, 2);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 3, sorkezdo, 12);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 13, sorkezdo, 14);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 15, sorkezdo + 2, 15);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 16, sorkezdo + 2, 16);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 17, sorkezdo + 2, 17);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 18, sorkezdo + 2, 18);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 19, sorkezdo + 2, 19);
            ExcelExportClass.cellmerge(workSheet, sorkezdo, 20, sorkezdo + 2, 20);
            // On the third header row, columns 3-11 share one caption and 13-14 another, while
            // column 12 stays a separate cell.
            ExcelExportClass.cellmerge(workSheet, sorkezdo + 2, 3, sorkezdo + 2, 11);
            ExcelExportClass.cellmerge(workSheet, sorkezdo + 2, 13, sorkezdo + 2, 14);

            (workSheet).Column(1).Width = 25;
            (workSheet).Column(2).Width = 10.71;
            (workSheet).Row(12).Height = 60;
            (workSheet).Row(13).Height = 66;
            (workSheet).Row(14).Height = 22;

            // The layout assumes sorkezdo is 12: row heights go to rows 12-14 and job titles to
            // row 16 whatever sorkezdo is, while the fill starts at 4 + sorkezdo. With sorkezdo 12
            // and siz 5, columns 3-20 are filled on rows 16-21, covering the five title rows and
            // the total row.
            ExcelExportClass.yellowcells(workSheet, 4 + sorkezdo, 3, 4 + sorkezdo + siz, 20);
            // On the total row, column b (2) is filled as well; in the title rows column b stays
            // unfilled.
            ExcelExportClass.yellowcells(workSheet, 4 + sorkezdo + siz, 2, 4 + sorkezdo + siz, 2);

            // Letters inside these captions (b, c…o, p, q, r) refer to the letter row written at
            // sorkezdo + 3, and the * and ** marks point to the footnotes under the table.
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 1, "Munkakör", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 2, "Teljes\nmunka-\nidőben\nalkalmazás-\nban állók létszáma\nb=c+d+...+o", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 3, "Összes teljes munkaidőben alkalmazásban állóból (b-ből): felsőfokú végzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 13, "Összes teljes munka-\nidőben alkalmazás-\nban állóból (b - ből):\nközépfokú végzett-\nségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 15, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): alapfokú végzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 16, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): a\nmunkakör-\nre előírt\nszakképesí-\ntéssel rendelke-\nzők száma *", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 17, "Ebből (p-ből): a munkakör-\nre előírt szakirányú\nFOKSZ\nvégzettség-\ngel rendelke-\nzők száma **", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 18, "Ebből (p-ből): a munkakör-\nre előírt szakirányú\nOKJ/Szak-\nmajegyzék\nvégzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 19, "Ebből (p-ből): a munkakör-\nre előírt szakirányú\nKOP\nvégzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo, 20, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): közfoglal-\nkoztatott által betöltött állások száma", false, 8);

            // Second header row: one subject field per column under the higher-education group
            // (columns 3-12), and the two subgroups of the secondary group (13-14).
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 3, "felsőfokú szociális", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 4, "mentál-\nhigiénés", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 5, "pedagógiai", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 6, "pszicho-\nlógiai", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 7, "hitéleti", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 8, "egyéb társada-\nlom és gazdaság-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 9, "jogi és allamtudo-\nmányi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 10, "egyéb bölcsészet-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 11, "orvos- és egészség-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 12, "egyéb felsőfokú", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 13, "érettségivel", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 1, 14, "érettségivel nem", false, 8);

            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 2, 3, "végzettséggel rendelkezők száma", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 2, 13, "rendelkezők száma", false, 8);

            // Each job title comes from column 0 of its dolgtip row, one per sheet row from row 16
            // on. The total row therefore lands at 16 + siz, which is row 21 for five titles.
            for (var i = 0; i < siz; i++)
                ExcelExportClass.CellTextCenter(workSheet, 16 + i, 1, dolgtip[i, 0], false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 16 + siz, 1, "Összesen:", true, 8);

            // Incrementing a char writes a to t into columns 1-20 of row sorkezdo + 3. These are
            // the letters that the header captions use in their sums.
            var Ch = 'a';
            for (var i = 1; i < 21; i++) // a,b,c,...,t
            {
                ExcelExportClass.CellTextCenter(workSheet, sorkezdo + 3, i, Ch.ToString(), false, 8);
                Ch++;
            }

            // Two footnote rows follow the total row, each merged across all 20 columns: 17 + siz
            // holds the * note for column p and 18 + siz the ** note for column q.
            ExcelExportClass.cellmerge(workSheet, 17 + siz, 1, 17 + siz, 20);
            ExcelExportClass.CellTextLeftItaly(workSheet, 17 + siz, 1, "* p >= q + r (Összes teljes munkaidőben alkalmazásban állóból: munkakörre előírt szakképesítéssel rendelkezők száma >= a munkakörre előírt szakirányú FOKSZ + OKJ/Szakmajegyzék végzettséggel rendelkezők száma)", false, 8);
            ExcelExportClass.cellmerge(workSheet, 18 + siz, 1, 18 + siz, 20);
            ExcelExportClass.CellTextLeftItaly(workSheet, 18 + siz, 1, "** Érettségire épülő felsőoktatási intézményben megszerezhető szakképzettség, amely diplomát nem ad.", false, 8);
        }

        public void Create_F1_1_1(ExcelWorksheet workSheet, int sorkezdo, string[,] dolgtip)
        {
            int siz = dolgtip.Length / dolgtip.Rank;

            // The grid has a fixed size, independent of sorkezdo: title on row 1, headers on row
            // 2, letters on row 3 and the numbered lines on rows 4-22.
            ExcelExportClass.fullborder(workSheet, 2, 22,1, 5);
            // The title spans columns 1-6 of row 1. Sorszám spans rows 2-3 of column 1, because
            // the letter row starts at column 2.
            ExcelExportClass.cellmerge(workSheet, 1, 1, 1, 6);
            ExcelExportClass.cellmerge(workSheet, 2, 1, 3, 1);

            workSheet.Column(1).Width = 12;
            workSheet.Column(2).Width = 36;
            workSheet.Column(3).Width = 18;
            workSheet.Column(4).Width = 18;
            workSheet.Column(5).Width = 18;
            workSheet.Row(2).Height = 70;

            // The fill covers columns 3-5 of the eight male bands (rows 4-11) and the eight female
            // bands (rows 13-20). The subtotal rows 12 and 21 and the total row 22 stay unfilled.
            ExcelExportClass.yellowcells(workSheet, 4, 3, 11, 5);
            ExcelExportClass.yellowcells(workSheet, 13, 3, 20, 5);

            ExcelExportClass.CellTextLeft(workSheet, 1, 1, "F1.1.1. Teljes munkaidőben alkalmazásban állók létszámának nem és életkor szerinti megoszlása december 31-én", true, 8);

            ExcelExportClass.CellTextLeft(workSheet, 2, 1, "Sorszám", false, 8);

            ExcelExportClass.CellTextCenter(workSheet, 2, 1, "Sorszám", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 2, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 3, "Összes teljes\nmunkaidőben\nalkalamazásban\nállóból: felsőfokú\nvégzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 4, "Összes teljes\nmunkaidőben\nalkalmazásban\nállóból: középfokú\nvégzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 5, "Összes teljes\nmunkaidőben\nalkalmazásban\nállóból: alapfokú\nvégzettséggel rendelkezők közül", false, 8);
            
            // Letters start at column 2, so a marks Megnevezés and b-d mark the three education
            // columns.
            ExcelExportClass.CellTextCenter(workSheet, 3, 2, "a", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 3, "b", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 4, "c", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 5, "d", false, 8);

            // Rows 4-11 hold male bands 01-08, row 12 their sum 09, rows 13-20 female bands 10-17,
            // row 21 their sum 18 and row 22 the grand total 19. This matches the sums named in
            // the captions.
            ExcelExportClass.CellTextCenter(workSheet, 4, 1, "01", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 4, 2, "Férfi      24 éves és fiatalabb", false, 8);            
            ExcelExportClass.CellTextCenter(workSheet, 5, 1, "02", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 5, 2, "25 - 39 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 6, 1, "03", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 6, 2, "40 - 54 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 7, 1, "04", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 7, 2, "55 - 59 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 8, 1, "05", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 8, 2, "60 - 64 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 9, 1, "06", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 9, 2, "65 - 69 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 10, 1, "07", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 10, 2, "70 - 74 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 11, 1, "08", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 11, 2, "75 - x éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 12, 1, "09", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 12, 2, "                                együtt (01+...+08)", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 13, 1, "10", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 13, 2, "Nő        24 éves és fiatalabb", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 14, 1, "11", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 14, 2, "25 - 39 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 15, 1, "12", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 15, 2, "40 - 54 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 16, 1, "13", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 16, 2, "50 - 59 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 17, 1, "14", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 17, 2, "60 - 64 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 18, 1, "15", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 18, 2, "65 - 69 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 19, 1, "16", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 19, 2, "70 - 74 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 20, 1, "17", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 20, 2, "75 - x éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 21, 1, "18", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 21, 2, "                               együtt (10+...+17)", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 22, 1, "19", false, 8);
            // Only the grand-total label passes true for the flag argument, the same value given
            // to Összesen: in F1.1 and F1.2.
            ExcelExportClass.CellTextCenter(workSheet, 22, 2, "                                  Összesen (09+18)", true, 8);

        }
        public void Create_F1_2(ExcelWorksheet workSheet, string[,] dolgtip)
        {
            // Same siz rule as Create_F1_1: rows × columns / 2, which equals the title count for a
            // two-column dolgtip.
            int siz = dolgtip.Length / dolgtip.Rank;
            // Unlike Create_F1_1, this table takes no start row. The title is on row 1, headers on
            // rows 2-4, letters on row 5, titles from row 6 and the total at 6 + siz. Borders stop
            // at the total row, so the footnote rows below have no boxes.
            fullbordernew(workSheet, 1, 6 + siz, 1, 20);
            // The title is merged over columns 1-7. The header merges that follow mirror
            // Create_F1_1, placed on fixed rows 2-4.
            cellmerge(workSheet, 1, 1, 1, 7);
            cellmerge(workSheet, 2, 1, 4, 1);
            cellmerge(workSheet, 2, 2, 4, 2);
            cellmerge(workSheet, 2, 3, 2, 12);
            cellmerge(workSheet, 2, 13, 2, 14);
            cellmerge(workSheet, 2, 15, 4, 15);
            cellmerge(workSheet, 2, 16, 4, 16);
            cellmerge(workSheet, 2, 17, 4, 17);
            cellmerge(workSheet, 2, 18, 4, 18);
            cellmerge(workSheet, 2, 19, 4, 19);
            cellmerge(workSheet, 2, 20, 4, 20);
            cellmerge(workSheet, 4, 3, 4, 11);
            cellmerge(workSheet, 4, 13, 4, 14);

            // Row 2 gets 24 here and is set again to 55 a few lines below. The later value is the
            // one the sheet keeps, so change that one to alter the height.
            workSheet.Row(2).Height = 24;
            workSheet.Column(1).Width = 25;
            workSheet.Column(2).Width = 10.71;

            (workSheet).Row(2).Height = 55;
            (workSheet).Row(3).Height = 66;
            (workSheet).Row(4).Height = 22;

            // With siz 5, the fill covers columns 3-20 on rows 6-11 (five title rows plus the
            // total row), then column 2 of the total row alone.
            yellowcells(workSheet, 6, 3, 6 + siz, 20);
            yellowcells(workSheet, 6 + siz, 2, 6 + siz, 2);
            ExcelExportClass.CellTextLeft(workSheet, 1, 1, "F1.2. Részmunkaidőben alkalmazásban állók létszáma  (teljes munkaidősre átszámítva)  december 31-én", true, 8);

            ExcelExportClass.CellTextCenter(workSheet, 2, 1, "Munkakör", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 2, "Részmunka-\nidőben\nalkalmazás-\nban állók létszáma\nb=c+d+...+o", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 3, "Összes részmunkaidőben alkalmazásban állóból (b-ből): felsőfokú végzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 13, "Összes\nrészmunkaidőben\nalkalmazásban\nállóból (b-ből):\nközépfokú\nvégzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 15, "Összes részmunka-\nidőben alkalmazás-\nban állóból (b-ből): alapfokú végzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 16, "Összes részmunka-\nidőben alkalmazás-\nban állóból (b-ből): a\nmunkakör-\nre előírt\nszakképesí-\ntéssel rendelke-\nzők száma *", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 17, "Ebből (p-ből): a munkakör-\nre előírt\nszakirányú\nFOKSZ végzettség-\ngel rendelke-\nzők száma **", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 18, "Ebből (p-ből): a munkakör-\nre előírt\nszakirányú\nOKJ végzettség-\ngel rendelke-\nzők száma", false, 8);
            // The last columns differ from F1.1: column 19 counts posts filled by public workers,
            // and column 20 counts part-time persons.
            ExcelExportClass.CellTextCenter(workSheet, 2, 19, "Összes részmunka-\nidőnben alkalmazás-\nban állóból (b-ből): közfoglal-\nkoztatott által betöltött állások száma", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 20, "Rész-\nmunkaidős\nszemélyek\nszáma\nösszesen\n(fő)", false, 8);

            ExcelExportClass.CellTextCenter(workSheet, 3, 3, "felsőfokú szociális", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 4, "mentál-\nhigiénés", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 5, "pedagógiai", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 6, "pszicho-\nlógiai", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 7, "hitéleti", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 8, "egyéb társada-\nlom és gazdaság-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 9, "jogi és allamtudo-\nmányi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 10, "egyéb bölcsészet-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 11, "orvos- és egészség-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 12, "egyéb felsőfokú", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 13, "érettségivel", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 14, "érettségivel nem", false, 8);

            ExcelExportClass.CellTextCenter(workSheet, 4, 3, "végzettséggel rendelkezők száma", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 4, 13, "rendelkezők száma", false, 8);

            // Titles start at row 6, so the total sits at 6 + siz, directly below the last title.
            for (var i = 0; i < siz; i++)
                ExcelExportClass.CellTextCenter(workSheet, 6 + i, 1, dolgtip[i, 0], false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 6 + siz, 1, "Összesen:", true, 8);

            var Ch = 'a';
            for (var i = 1; i < 21; i++) // a,b,c,...,t
            {
                ExcelExportClass.CellTextCenter(workSheet, 5, i, Ch.ToString(), false, 8);
                Ch++;
            }

            // The footnotes go on rows 7 + siz and 8 + siz, each merged over columns 1-20. These
            // calls go through ExcelExportClass.cellmerge, not the local cellmerge used for the
            // header merges above.
            ExcelExportClass.cellmerge(workSheet, 7 + siz, 1, 7 + siz, 20);
            ExcelExportClass.CellTextLeftItaly(workSheet, 7 + siz, 1, "* p >= q + r (Összes teljes munkaidőben alkalmazásban állóból: munkakörre előírt szakképesítéssel rendelkezők száma >= a munkakörre előírt szakirányú FOKSZ + OKJ/Szakmajegyzék végzettséggel rendelkezők száma)", false, 8);
            ExcelExportClass.cellmerge(workSheet, 8 + siz, 1, 8 + siz, 20);
            ExcelExportClass.CellTextLeftItaly(workSheet, 8 + siz, 1, "** Érettségire épülő felsőoktatási intézményben megszerezhető szakképzettség, amely diplomát nem ad.", false, 8);

        }
        public void Create_F1_2_1(ExcelWorksheet workSheet, string[,] dolgtip)
        {
            int siz = dolgtip.Length / dolgtip.Rank;

            // Builds the same fixed 22-row grid as Create_F1_1_1, with part-time captions, and
            // takes no start row.
            ExcelExportClass.fullborder(workSheet, 2, 22, 1, 5);
            ExcelExportClass.cellmerge(workSheet, 1, 1, 1, 6);
            ExcelExportClass.cellmerge(workSheet, 2, 1, 3, 1);

            workSheet.Column(1).Width = 12;
            workSheet.Column(2).Width = 36;
            workSheet.Column(3).Width = 18;
            workSheet.Column(4).Width = 18;
            workSheet.Column(5).Width = 18;
            workSheet.Row(2).Height = 70;

            // Same fill as F1.1.1: only the age-band rows, leaving subtotal rows 12 and 21 and
            // total row 22 unfilled.
            ExcelExportClass.yellowcells(workSheet, 4, 3, 11, 5);
            ExcelExportClass.yellowcells(workSheet, 13, 3, 20, 5);

            ExcelExportClass.CellTextLeft(workSheet, 1, 1, "F1.2.1. Részmunkaidőben alkalmazásban állók létszámának nem és életkor szerinti megoszlása december 31-én", true, 8);

            ExcelExportClass.CellTextLeft(workSheet, 2, 1, "Sorszám", false, 8);

            ExcelExportClass.CellTextCenter(workSheet, 2, 1, "Sorszám", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 2, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 3, "Összes\nrészmunkaidőben\nalkalamazásban\nállóból: felsőfokú\nvégzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 4, "Összes\nrészmunkaidőben\nalkalmazásban\nállóból: középfokú\nvégzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 2, 5, "Összes\nrészmunkaidőben\nalkalmazásban\nállóból: alapfokú\nvégzettséggel rendelkezők közül", false, 8);

            ExcelExportClass.CellTextCenter(workSheet, 3, 2, "a", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 3, "b", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 4, "c", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 3, 5, "d", false, 8);

            // Uses the same numbering as F1.1.1: male bands 01-08 on rows 4-11, female bands 10-17
            // on rows 13-20, with the subtotals and the grand total on rows 12, 21 and 22.
            ExcelExportClass.CellTextCenter(workSheet, 4, 1, "01", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 4, 2, "Férfi      24 éves és fiatalabb", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 5, 1, "02", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 5, 2, "25 - 39 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 6, 1, "03", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 6, 2, "40 - 54 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 7, 1, "04", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 7, 2, "55 - 59 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 8, 1, "05", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 8, 2, "60 - 64 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 9, 1, "06", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 9, 2, "65 - 69 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 10, 1, "07", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 10, 2, "70 - 74 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 11, 1, "08", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 11, 2, "75 - x éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 12, 1, "09", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 12, 2, "                                együtt (01+...+08)", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 13, 1, "10", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 13, 2, "Nő        24 éves és fiatalabb", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 14, 1, "11", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 14, 2, "25 - 39 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 15, 1, "12", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 15, 2, "40 - 54 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 16, 1, "13", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 16, 2, "50 - 59 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 17, 1, "14", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 17, 2, "60 - 64 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 18, 1, "15", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 18, 2, "65 - 69 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 19, 1, "16", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 19, 2, "70 - 74 éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 20, 1, "17", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 20, 2, "75 - x éves", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 21, 1, "18", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 21, 2, "                               együtt (10+...+17)", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 22, 1, "19", false, 8);
            ExcelExportClass.CellTextCenter(workSheet, 22, 2, "                                  Összesen (09+18)", true, 8);

        }
    }
}
