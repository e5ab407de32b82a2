/*
 * Builds an empty statistical reporting form as a multi-sheet Excel workbook inside the
 * ExcelPackage passed to Create_excel. The method adds fifteen worksheets in a fixed order: a
 * cover sheet, tables 1 to 9, then the staff tables F1.1, F1.2, F2, F3 and F4. Each sheet follows
 * the same steps: thin borders over a grid through the local helpers fullborder or fullbordernew,
 * merged header blocks through cellmerge, column widths and row heights, captions through
 * ExcelExportClass, and finally yellowcells and greycells calls over the data area. The method
 * writes only captions, service codes, row numbers and column letters, with no values or formulas,
 * and the row and column labels quote those numbers and letters in their sum formulas, so the two
 * must be changed together. The sizes of F1.1 and F1.2 depend on the shared num_rows, taken from
 * Szoveg.HSNYDolgozo1Tipus.
 */
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Models;
using System.ComponentModel.DataAnnotations;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;


namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class szocetkKSH : System.Web.UI.Page
    {
        /// <summary>
        /// Fills the given package and returns nothing, so the caller keeps ownership and must save
        /// or stream it afterwards. EPPlus will not add a worksheet whose name the workbook already
        /// has, so a second call on the same package fails at the first sheet, "Előlap". The locals
        /// j, i and num_rows are reused across the sheet regions below, and each is set again just
        /// before the loop that reads it, so a value left over from one region has no meaning in
        /// the next.
        /// </summary>
        protected void Create_excel(ExcelPackage excel)
        {


            //cellák összevonása
            void cellmerge(ExcelWorksheet excelWorksheet, int startRow, int startCol, int endRow, int endCol)
            {
                // The range is inclusive and 1-based, given as top-left row and column followed by
                // bottom-right row and column. For example, cellmerge(ws, 1, 1, 4, 6) joins rows
                // 1–4 across columns 1–6 into one cell. The text for a merged block is later
                // written to its top-left cell, which is why the caption calls below address
                // positions such as (1, 7) for the block over rows 1–4 and columns 7–12.
                excelWorksheet.Cells[startRow, startCol, endRow, endCol].Merge = true;
            }
            // Puts thin top, bottom, left and right borders on every cell from row 1 to sorok and
            // from column 1 to num_cols. Both bounds are inclusive because each loop runs while
            // its index is below bound + 1. The grid starts at A1 in every case, so
            // fullborder(elolap, 39, 15) covers A1:O39, which is 585 cells. A bound of 0 leaves
            // the loops empty and draws nothing.
            void fullborder(ExcelWorksheet excelWorksheet, int sorok, int num_cols)
            {
                for (int si = 1; si < sorok + 1; si++)
                {
                    for (int oj = 1; oj < num_cols + 1; oj++)
                    {
                        // Each side is set cell by cell rather than once for the whole range, so
                        // every inner edge is drawn by both neighbouring cells and every cell
                        // keeps its own four sides.
                        excelWorksheet.Cells[si, oj].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                        excelWorksheet.Cells[si, oj].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                        excelWorksheet.Cells[si, oj].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                        excelWorksheet.Cells[si, oj].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    }
                }
            }
            // Draws the same per-cell thin border as fullborder, but over any inclusive rectangle
            // given as start row, end row, start column, end column; note that this order differs
            // from cellmerge. The F1.1 and F1.2 sheets use it because their height depends on
            // num_rows and because the F1.1 box starts at row 12. If end_row is below st_row, the
            // outer loop never runs.
            void fullbordernew(ExcelWorksheet excelWorksheet, int st_row, int end_row, int st_col, int end_col)
            {
                for (int si = st_row; si < end_row + 1; si++)
                {
                    for (int oj = st_col; oj < end_col + 1; oj++)
                    {
                        excelWorksheet.Cells[si, oj].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                        excelWorksheet.Cells[si, oj].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                        excelWorksheet.Cells[si, oj].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                        excelWorksheet.Cells[si, oj].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    }
                }
            }
            // Service codes for row 11 of Tábla 1., columns 6–12: seven codes for seven columns,
            // written in this order. Code 111 for the two meal columns 4–5 is written separately
            // into their merged cell. Each code matches the heading above its column, and Tábla 6
            // repeats the same code and name pairs, so reordering this array moves the codes out
            // from under their headings.
            string[] Elatass_kodok = { "113", "118", "171", "172", "175", "173", "174" };
            // Codes for row 12 of Tábla 4., columns 3–8. The first three are all 121 because
            // columns 3–5 are the elderly day-care total (b) and its two "ebből" parts (c and d),
            // which Tábla 3. lists as a single code. Codes 122, 123 and 124 then fall under the
            // disability, psychiatric and addiction columns.
            string[] Napkozb_ell = { "121", "121", "121", "122", "123", "124" };
            // Ten age bands used by Tábla 1., 2. and 4. The 0–5 band is not in the list, because
            // each table writes it into the row that also carries the Férfi or Nő caption. As a
            // result, each sex block is one 0–5 row, plus these ten rows, plus a subtotal row,
            // which makes twelve rows in all.
            string[] kor = { " 6 – 13 éves", "14 – 17 éves", "18 – 39 éves", "40 – 59 éves", "60 – 64 éves", "65 – 69 éves", "70 – 74 éves", "75 – 79 éves", "80 – 89 éves", "90 –  x éves" };
            // Row or column cursor for the label loops. It is set before every foreach that uses
            // it and carries nothing from one loop to the next.
            int j = 0;
            // The cover sheet is added first, so it becomes the first tab, since EPPlus keeps
            // worksheets in the order of the Add calls.
            ExcelWorksheet elolap = excel.Workbook.Worksheets.Add("Előlap");

            // The borders go on before any merge, over the whole cover grid A1:O39.
            fullborder(elolap, 39, 15); //határoj rajzolás
            // Column 1 is left out of this loop and keeps the sheet's default width. Columns 2–15
            // are all 7 wide, so the width of each merged block below depends on how many of these
            // columns it spans.
            for (var col = 2; col < 16; col++) //oszlopszélesség beállítás
            {
                elolap.Column(col).Width = 7.00;
            }
            //cellák egyesítése valahol
            cellmerge(elolap, 1, 1, 4, 6);
            // The top band, rows 1–4, is split into three blocks over columns 1–6, 7–12 and 13–15.
            // The last block receives the rich-text registration caption that is written into cell
            // (1, 13) further down.
            cellmerge(elolap, 1, 7, 4, 12);
            cellmerge(elolap, 1, 13, 4, 15);
            // Rows 5, 6, 8 and 9 span all fifteen columns, so one line of text can run the full
            // width. Row 7 is split into columns 1–9 and 10–15 so that two notices can stand side
            // by side.
            cellmerge(elolap, 5, 1, 5, 15);
            cellmerge(elolap, 6, 1, 6, 15);
            cellmerge(elolap, 7, 1, 7, 9);
            cellmerge(elolap, 7, 10, 7, 15);
            cellmerge(elolap, 8, 1, 8, 15);
            cellmerge(elolap, 9, 1, 9, 15);
            // Row 10 pairs captions with answer boxes. The captions sit at columns 1, 4 (merged
            // 4–6) and 10, and the merged blocks 2–3, 7–9 and 11–15 are the boxes that yellowcells
            // marks later.
            cellmerge(elolap, 10, 2, 10, 3);
            cellmerge(elolap, 10, 4, 10, 6);
            cellmerge(elolap, 10, 7, 10, 9);
            cellmerge(elolap, 10, 11, 10, 15);
            cellmerge(elolap, 11, 2, 11, 15);
            cellmerge(elolap, 12, 1, 12, 15);
            // Rows 13 and 17 are the two address lines. Their captions land in columns 2, 7, 12
            // and 15, while column 1, the merged blocks 3–6 and 8–11, and columns 13–14 are left
            // as boxes, which the yellowcells calls below mark one by one.
            cellmerge(elolap, 13, 3, 13, 6);
            cellmerge(elolap, 13, 8, 13, 11);
            cellmerge(elolap, 15, 1, 15, 2);
            cellmerge(elolap, 15, 3, 15, 15);
            cellmerge(elolap, 16, 1, 16, 15);
            cellmerge(elolap, 17, 3, 17, 6);
            cellmerge(elolap, 17, 8, 17, 11);
            cellmerge(elolap, 18, 1, 18, 15);
            cellmerge(elolap, 19, 1, 19, 5);
            cellmerge(elolap, 19, 6, 19, 8);
            cellmerge(elolap, 19, 9, 19, 15);
            cellmerge(elolap, 20, 1, 20, 15);
            cellmerge(elolap, 22, 1, 22, 15);
            cellmerge(elolap, 23, 3, 23, 5);
            cellmerge(elolap, 24, 1, 24, 15);
            cellmerge(elolap, 25, 1, 25, 4);
            cellmerge(elolap, 25, 5, 25, 7);
            cellmerge(elolap, 25, 8, 25, 10);
            cellmerge(elolap, 25, 11, 25, 15);
            cellmerge(elolap, 26, 1, 26, 4);
            cellmerge(elolap, 26, 5, 26, 7);
            cellmerge(elolap, 26, 8, 26, 10);
            cellmerge(elolap, 26, 11, 26, 15);
            cellmerge(elolap, 27, 1, 27, 15);
            cellmerge(elolap, 28, 1, 28, 4);
            cellmerge(elolap, 28, 5, 28, 7);
            cellmerge(elolap, 28, 8, 28, 10);
            cellmerge(elolap, 28, 11, 28, 15);
            cellmerge(elolap, 29, 1, 29, 4);
            cellmerge(elolap, 29, 5, 29, 7);
            cellmerge(elolap, 29, 8, 29, 10);
            cellmerge(elolap, 29, 11, 29, 15);
            cellmerge(elolap, 30, 1, 30, 15);
            cellmerge(elolap, 31, 1, 31, 13);
            cellmerge(elolap, 31, 14, 31, 15);
            cellmerge(elolap, 32, 1, 32, 15);
            // Rows 34–35 and 36–37 are two-row blocks, each with a caption block on the left
            // (columns 1–7 and 1–3) and a wide area for free text on the right (columns 8–15 and
            // 4–15).
            cellmerge(elolap, 34, 1, 35, 7);
            cellmerge(elolap, 34, 8, 35, 15);
            cellmerge(elolap, 36, 1, 37, 3);
            cellmerge(elolap, 36, 4, 37, 15);
            cellmerge(elolap, 36, 4, 37, 15);
            cellmerge(elolap, 38, 1, 38, 4);
            cellmerge(elolap, 38, 5, 38, 6);
            cellmerge(elolap, 38, 7, 38, 15);
            cellmerge(elolap, 39, 1, 39, 15);
            cellmerge(elolap, 23, 9, 23, 15);
            // These merges complete the thin full-width rows 14, 21 and 33, which are given a
            // height of 9 below. Row 23's right-hand block, columns 9–15, is one of the answer
            // areas.
            cellmerge(elolap, 14, 1, 14, 15);
            cellmerge(elolap, 21, 1, 21, 15);
            cellmerge(elolap, 33, 1, 33, 15);
            //sor magasság beállítása
            elolap.Row(6).Height = 60;
            // Heights are in points. The loop that follows sets rows 8–18 to 25, so any height set
            // here for a row in that range would be replaced unless the loop skips that row.
            elolap.Row(7).Height = 45;
            elolap.Row(14).Height = 9;
            elolap.Row(21).Height = 9;
            elolap.Row(33).Height = 9;
            elolap.Row(23).Height = 25;
            elolap.Row(26).Height = 25;
            elolap.Row(29).Height = 25;
            elolap.Row(32).Height = 25;
            elolap.Row(38).Height = 25;
            // This loop runs after the individual heights, so without the row != 14 test it would
            // replace the spacer height of 9 on row 14 with 25. Rows 21 and 33 lie outside 8–18
            // and need no such test.
            for (int row = 8; row < 19; row++)
            {
                if (row != 14)
                {
                    elolap.Row(row).Height = 25;
                }
            }
            // Row 22 holds the rich-text instructions written below. Their ten runs contain five
            // explicit line breaks, which give six lines, and the height of 115 keeps room for all
            // of them.
            elolap.Row(22).Height = 115;
            //értékadások

            ExcelExportClass.CellTextCenter(elolap, 1, 1, "KÖZPONTI STATISZTIKAI HIVATAL", true, 12); // cella, startsor,startoszlop, stringérték, bold, méret
            ExcelExportClass.CellTextCenter(elolap, 1, 7, "Az adatszolgáltatás a hivatalos statisztikáról szóló 2016. évi CLV. törvény 24. és 26. §-a alapján kötelező", true, 8); // cella, startsor,startoszlop, stringérték, bold, méret
            // The title ends with an explicit \n, so its last part prints on a second line inside
            // the merged row 6, which was set to 60 high above.
            ExcelExportClass.CellTextCenter(elolap, 6, 1, "KIMUTATÁS EGYES SZOCIÁLIS ALAPSZOLGÁLTATÁSOKRÓL, NAPPALI ELLÁTÁST, VALAMINT FEJLESZTŐ FOGLALKOZTATÁST NYÚJTÓ INTÉZMÉNYEK ADATAIRÓL\n2021", true, 13);
            ExcelExportClass.CellTextLeft(elolap, 7, 1, "    Adatszolgáltatók: szociális alapszolgáltatást, nappali ellátást és fejlesztő\n    foglalkoztatást nyújtó intézmények, illetve szolgáltatók, valamint az önkormányzatok\n    abban az esetben, ha nem intézményként működtetik az ellátást", false, 8, false);
            ExcelExportClass.CellTextCenter(elolap, 7, 10, "Az adatszolgáltatás statisztikai célra történik. Az adatszolgáltatás elmulasztása, illetve a hamis adatszolgáltatás a hivatalos statisztikáról szóló 2016.évi CLV.törvény 32 - 33. §-a alapján közigazgatási bírság kiszabását vonhatja maga után.", false, 8);
            ExcelExportClass.CellTextLeft(elolap, 8, 1, "    Az adatszolgáltatás a Stt.felhatalmazása alapján kiadott Országos Statisztikai Adatfelvételi Programról szóló Korm.rendelet alapján történik", false, 8, false);
            ExcelExportClass.CellTextCenter(elolap, 9, 1, "    Minden telephelyről külön lapot kérünk kitölteni!", true, 13);
            ExcelExportClass.CellTextCenter(elolap, 10, 1, "Törzsszám: ", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 10, 4, "Statisztikai főtevékenység:", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 10, 10, "Megye:", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 11, 1, "Neve:", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 12, 1, "Címe:", true, 10);
            ExcelExportClass.CellTextLeft(elolap, 13, 2, "ir.szám", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 13, 7, "város, község", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 13, 12, "út, utca, tér", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 13, 15, "házszám", false, 8, false);
            // The second "Címe:" block, rows 16–17, is for the site (whose name goes on row 15)
            // and repeats the caption positions of the first block on rows 12–13: columns 2, 7, 12
            // and 15.
            ExcelExportClass.CellTextCenter(elolap, 16, 1, "Címe:", true, 10);
            ExcelExportClass.CellTextLeft(elolap, 17, 2, "ir.szám", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 17, 7, "város, község", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 17, 12, "út, utca, tér", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 17, 15, "házszám", false, 8, false);
            ExcelExportClass.CellTextCenter(elolap, 15, 1, "Telephely neve:", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 20, 1, "Beérkezési határidő: a tárgyévet követő január 31.", true, 10);
            ExcelExportClass.CellTextLeft(elolap, 23, 2, "év", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 23, 6, "hó", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 23, 8, "nap", false, 8, false);
            ExcelExportClass.CellTextCenter(elolap, 24, 1, "A kérdőívet jóváhagyó vezető adatai", true, 8);
            ExcelExportClass.CellTextCenter(elolap, 25, 1, "neve", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 25, 5, "beosztása", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 25, 8, "telefonszáma", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 25, 11, "e-mail címe", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 27, 1, "A kitöltő adatai", true, 8);
            ExcelExportClass.CellTextCenter(elolap, 28, 1, "neve", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 28, 5, "beosztása", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 28, 8, "telefonszáma", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 28, 11, "e-mail címe", false, 8);
            ExcelExportClass.CellTextCenter(elolap, 30, 1, "A nemlegesség oka és egyéb megjegyzés", true, 8);
            ExcelExportClass.CellTextLeft(elolap, 31, 1, "Amennyiben az adatszolgáltatása nemleges, kérem, szíveskedjen a megfelelő kódot beírni:", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 32, 1, "    A szervezetnek nincs az adatgyűjtésre vonatkozó tevékenysége (201);  A szervezetnek az adatgyűjtésre vonatkozó tevékenysége megszűnt (202);\n    Az adott időszakban a szervezetnek nincs az adatgyűjtésre vonatkozó tevékenysége(203); Egyéb ok miatt nemleges a jelentés (204)", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 34, 1, "Szöveges indoklás (ha a nemlegesség oka 204, feltétlenül kérjük indokolni):", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 36, 1, "Egyéb megjegyzés:", false, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 38, 1, "A kérdőív kitöltésére fordított idő:", true, 8, false);
            ExcelExportClass.CellTextLeft(elolap, 38, 7, "perc", false, 8, false);
            ExcelExportClass.CellTextCenter(elolap, 39, 1, "Köszönjük az együttműködésüket!", true, 8);
            //necsk egyik csak egy cella értéke(valahol pirossal, valahol vastagabb betűtípussal)
            elolap.Cells[9, 1].Style.Font.Color.SetColor(Color.Red);

            // Rich text goes into the top-left cell of the merged block over rows 1–4 and columns
            // 13–15. The first run ends in \n, so the bold 15-point run appears on its own line
            // below the caption. The using block disposes only the range object, and the runs stay
            // in the sheet.
            using (ExcelRange r = elolap.Cells[1, 13])
            {
                r.RichText.Add("Nyilvántartási szám:\n");
                ExcelRichText rich = r.RichText.Add("1207");
                rich.Bold = true;
                rich.Size = 15;
            }
            // Four runs share one cell: a bold caption, a red notice, a second caption and a
            // second red notice. The third run sets its colour back to black explicitly, so the
            // second caption does not keep the red of the run before it.
            using (ExcelRange rt = elolap.Cells[18, 1])
            {
                var telephelytip = rt.RichText.Add("Telephelyazonosító");
                telephelytip.Bold = true;
                telephelytip.Size = 11;
                var telephelytip1 = rt.RichText.Add(" (FELTÉTLENÜL KÉRJÜK KITÖLTENI!)");
                telephelytip1.Bold = true;
                telephelytip1.Color = Color.Red;
                var telephelytip2 = rt.RichText.Add("               Ellátott település neve");
                telephelytip2.Bold = true;
                telephelytip2.Color = Color.Black;
                var telephelytip3 = rt.RichText.Add(" (FELTÉTLENÜL KÉRJÜK KITÖLTENI!)");
                telephelytip3.Bold = true;
                telephelytip3.Color = Color.Red;
            }
            // Ten runs build six lines of submission and contact text. Only some runs set Bold or
            // Color. The explicit Bold = false on rtext2, rtext8 and rtext10 and the black colour
            // on rtext6 switch the styling back after a bold or blue run, and the runs in between
            // rely on those settings.
            using (ExcelRange rtext = elolap.Cells[22, 1])
            {
                var rtext1 = rtext.RichText.Add("Beküldés módja: ");
                rtext1.Bold = true;
                var rtext2 = rtext.RichText.Add("a KSH ELEKTRA rendszerén keresztül – http://elektra.ksh.hu \n");
                rtext2.Bold = false;
                var rtext3 = rtext.RichText.Add("A kitöltéssel és adattovábbítással kapcsolatban kérdéseit felteheti közvetlenül az adatgyűjtésért felelős munkatársunknak\n");
                var rtext4 = rtext.RichText.Add("                  akár telefonon akár e-mailen:");
                var rtext5 = rtext.RichText.Add("http://www.ksh.hu/munkatarsak_elerhetosegei_2022,\n");
                rtext5.Color = Color.Blue;
                rtext5.Bold = true;
                var rtext6 = rtext.RichText.Add("vagy fordulhat a KSH-ELEKTRA ügyfélszolgálathoz a ");
                rtext6.Color = Color.Black;
                var rtext7 = rtext.RichText.Add("06 80 200 766");
                rtext7.Bold = true;
                var rtext8 = rtext.RichText.Add("-os ingyenes zöld számon,\n");
                rtext8.Bold = false;
                var rtext9 = rtext.RichText.Add("illetve írásban a honlapról elérhető „Lépjen velünk kapcsolatba” rendszeren keresztül\n");
                rtext9.Bold = true;
                var rtext10 = rtext.RichText.Add("(https://kapcsolat.ksh.hu/ContactCenter/index.xhtml).");
                rtext10.Bold = false;
                rtext10.Color = Color.Blue;
            }
            // The two rich-text cells were not written through ExcelExportClass, so their
            // alignment is set here. Because each is the top-left cell of its merged block, the
            // centring applies to the whole block.
            elolap.Cells[1, 13].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            elolap.Cells[1, 13].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            elolap.Cells[22, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            elolap.Cells[22, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            // yellowcells takes a rectangle in the same start row, start column, end row, end
            // column order as cellmerge. Its ranges here follow the merged answer blocks above;
            // for example, (10, 2, 10, 3) is the box next to the Törzsszám caption.
            yellowcells(elolap, 10, 2, 10, 3);
            yellowcells(elolap, 10, 7, 10, 9);
            yellowcells(elolap, 10, 11, 10, 15);
            yellowcells(elolap, 11, 2, 11, 15);
            yellowcells(elolap, 13, 1, 13, 1);
            yellowcells(elolap, 13, 3, 13, 6);
            yellowcells(elolap, 13, 8, 13, 11);
            yellowcells(elolap, 13, 13, 13, 14);
            yellowcells(elolap, 17, 1, 17, 1);
            yellowcells(elolap, 17, 3, 17, 6);
            yellowcells(elolap, 17, 8, 17, 11);
            yellowcells(elolap, 17, 13, 17, 14);
            yellowcells(elolap, 15, 3, 15, 15);
            yellowcells(elolap, 19, 1, 19, 5);
            yellowcells(elolap, 19, 9, 19, 15);
            yellowcells(elolap, 23, 1, 23, 1);
            yellowcells(elolap, 23, 3, 23, 5);
            yellowcells(elolap, 23, 7, 23, 7);
            yellowcells(elolap, 24, 1, 24, 15);
            yellowcells(elolap, 26, 1, 26, 4);
            yellowcells(elolap, 26, 5, 26, 7);
            yellowcells(elolap, 26, 8, 26, 10);
            yellowcells(elolap, 26, 11, 26, 15);
            yellowcells(elolap, 27, 1, 27, 15);
            yellowcells(elolap, 29, 1, 29, 4);
            yellowcells(elolap, 29, 5, 29, 7);
            yellowcells(elolap, 29, 8, 29, 10);
            yellowcells(elolap, 29, 11, 29, 15);
            yellowcells(elolap, 30, 1, 30, 15);
            yellowcells(elolap, 31, 14, 31, 15);
            // Two-row ranges that match the free-text areas merged over rows 34–35 and 36–37.
            yellowcells(elolap, 34, 8, 35, 15);
            yellowcells(elolap, 36, 4, 37, 15);
            yellowcells(elolap, 38, 1, 38, 15);
            #region tabla 1
            //munkalap létrehozza
            ExcelWorksheet Tabla1 = excel.Workbook.Worksheets.Add("Tábla 1.");
            // Page header shared by every table sheet from Tábla 1. to Tábla F4. It starts with
            // the Excel header code &7, which sets a 7-point font, followed by underscore blanks
            // and a second line whose spaces push each caption under its blank. The \n\n leaves an
            // empty line before the blank for the site identifier, and changing any spacing moves
            // the captions away from their blanks.
            string Fejlec1 = "&7A gazdasági szervezet adatai:_____________            ___________                    ______\n                                                          törzsszám          statisztikai főtevékenység        megye\n\nA telephely azonosítószáma:__________";
            // A top margin of 1 (1.2 on the F sheets) leaves room for the four-line left header
            // above the table on the printed page.
            Tabla1.PrinterSettings.TopMargin = (decimal)(1);
            // Only the odd-page header is set; because no separate even-page header is defined,
            // Excel prints this one on every page.
            Tabla1.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            //határoj rajzolás
            fullborder(Tabla1, 56, 12);

            //oszlopszélesség
            Tabla1.Column(1).Width = 4.28;
            // Columns 2 and 3 are merged on most rows to form the caption column, 8 + 20 wide.
            // Columns 4–12 are the nine data columns, each 8 wide.
            Tabla1.Column(2).Width = 8.00;
            Tabla1.Column(3).Width = 20.00;

            for (var col = 4; col < 13; col++) //oszlopszélesség beállítás
            {
                Tabla1.Column(col).Width = 8.00;
            }
            //cellák egyesítése
            cellmerge(Tabla1, 1, 1, 1, 12);
            // Rows 2–3, merged across all twelve columns, hold the table title. The header then
            // fills rows 4–12: group captions from row 4, sub-captions from row 7, service codes
            // on row 11 and column letters on row 12.
            cellmerge(Tabla1, 2, 1, 3, 12);
            // Merging (11, 4) to (11, 5) lets the single code 111 stand over both meal
            // sub-columns, "helyben" and "lakására".
            cellmerge(Tabla1, 11, 4, 11, 5);
            // The row-number header is a single cell covering the whole header height, rows 4–12.
            cellmerge(Tabla1, 4, 1, 12, 1);
            // The caption header covers rows 4–11 over columns 2–3. Its row 12 is merged
            // separately and receives the letter "a".
            cellmerge(Tabla1, 4, 2, 11, 3);
            // The meal group (rows 4–6, columns 4–5) and the addiction group (rows 4–6, columns
            // 9–10) each sit over two sub-columns merged over rows 7–10. Single-service columns
            // 6–8, 11 and 12 are merged over rows 4–10 in one piece.
            cellmerge(Tabla1, 4, 4, 6, 5);
            cellmerge(Tabla1, 7, 4, 10, 4);
            cellmerge(Tabla1, 7, 5, 10, 5);
            cellmerge(Tabla1, 4, 6, 10, 6);
            cellmerge(Tabla1, 4, 7, 10, 7);
            cellmerge(Tabla1, 4, 8, 10, 8);
            cellmerge(Tabla1, 4, 9, 6, 10);
            cellmerge(Tabla1, 7, 9, 10, 9);
            cellmerge(Tabla1, 7, 10, 10, 10);
            cellmerge(Tabla1, 4, 11, 10, 11);
            cellmerge(Tabla1, 4, 12, 10, 12);
            cellmerge(Tabla1, 12, 2, 12, 3);
            // Full-width rows 13, 18, 20, 33, 47 and 53 carry the spaced-out section titles. Rows
            // 20 and 33 hold the same sex-and-age title, one above the male block and one above
            // the female block.
            cellmerge(Tabla1, 13, 1, 13, 12);
            cellmerge(Tabla1, 18, 1, 18, 12);
            cellmerge(Tabla1, 20, 1, 20, 12);
            cellmerge(Tabla1, 33, 1, 33, 12);
            cellmerge(Tabla1, 47, 1, 47, 12);
            cellmerge(Tabla1, 53, 1, 53, 12);
            cellmerge(Tabla1, 56, 1, 56, 8);
            // Columns 2–3 are joined row by row for every caption row, including each age-band row
            // from 21 to 32 and from 34 to 46. Row 33, the section title, is merged across all
            // columns instead.
            cellmerge(Tabla1, 14, 2, 14, 3);
            cellmerge(Tabla1, 15, 2, 15, 3);
            cellmerge(Tabla1, 16, 2, 16, 3);
            cellmerge(Tabla1, 17, 2, 17, 3);
            cellmerge(Tabla1, 19, 2, 19, 3);
            cellmerge(Tabla1, 21, 2, 21, 3);
            cellmerge(Tabla1, 22, 2, 22, 3);
            cellmerge(Tabla1, 23, 2, 23, 3);
            cellmerge(Tabla1, 24, 2, 24, 3);
            cellmerge(Tabla1, 25, 2, 25, 3);
            cellmerge(Tabla1, 26, 2, 26, 3);
            cellmerge(Tabla1, 27, 2, 27, 3);
            cellmerge(Tabla1, 28, 2, 28, 3);
            cellmerge(Tabla1, 29, 2, 29, 3);
            cellmerge(Tabla1, 30, 2, 30, 3);
            cellmerge(Tabla1, 31, 2, 31, 3);
            cellmerge(Tabla1, 32, 2, 32, 3);
            cellmerge(Tabla1, 34, 2, 34, 3);
            cellmerge(Tabla1, 35, 2, 35, 3);
            cellmerge(Tabla1, 36, 2, 36, 3);
            cellmerge(Tabla1, 37, 2, 37, 3);
            cellmerge(Tabla1, 38, 2, 38, 3);
            cellmerge(Tabla1, 39, 2, 39, 3);
            cellmerge(Tabla1, 40, 2, 40, 3);
            cellmerge(Tabla1, 41, 2, 41, 3);
            cellmerge(Tabla1, 42, 2, 42, 3);
            cellmerge(Tabla1, 43, 2, 43, 3);
            cellmerge(Tabla1, 44, 2, 44, 3);
            cellmerge(Tabla1, 45, 2, 45, 3);
            cellmerge(Tabla1, 46, 2, 46, 3);
            cellmerge(Tabla1, 48, 2, 48, 3);
            // Column 2 is merged vertically over rows 49–50 so that "ebből:" spans both sub-rows,
            // whose own captions are written into column 3.
            cellmerge(Tabla1, 49, 2, 50, 2);
            cellmerge(Tabla1, 51, 2, 51, 3);
            cellmerge(Tabla1, 52, 2, 52, 3);
            // The last item, rows 54–55, is two rows tall: column 1, the caption block over
            // columns 2–3, and each data column 4–12 (joined by the loop below) are all merged
            // vertically.
            cellmerge(Tabla1, 54, 1, 55, 1);
            cellmerge(Tabla1, 54, 2, 55, 3);
            for (var col = 4; col < 13; col++)
            {
                cellmerge(Tabla1, 54, col, 55, col);
            }

            //értékadások

            ExcelExportClass.CellTextCenter(Tabla1, 1, 1, "Az 1-2sz. táblát településenként és telephelyenként kérjük kitölteni!", true, 12);
            ExcelExportClass.CellTextLeft(Tabla1, 2, 1, "1. Szociális alapszolgáltatásban részesítettek adatai*", true, 10, false);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 2, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 4, "Étkeztetésben\nrészesül", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 7, 4, "helyben\nfogyasztja\nvagy\nelviszi", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 7, 5, "lakására\nszállítják", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 11, 4, "111", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 6, "Házi\nsegítség -\nnyújtás -\nban\nrészesül", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 7, "Jelzőrend-\nszeres\nházi\nsegítség -\nnyújtás -\nban\nrészesül", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 8, "Közösségi\nellátás\npszichiát -\nriai\nbetegek\nrészére", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 9, "Közösségi ellátás szenvedélybetegek részére", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 7, 9, "alapellátás", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 7, 10, "alacsony küszöbű ellátás", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 11, "Támogató szolgál-\ntatás", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 4, 12, "Utcai szociális munka", false, 8);
            // "a" labels the caption column. The loop below labels the data columns.
            ExcelExportClass.CellTextCenter(Tabla1, 12, 2, "a", false, 8);
            // Starting at column 6 lays the seven codes of Elatass_kodok over columns 6–12, next
            // to the merged 111 cell over columns 4–5.
            j = 6;
            foreach (var EK in Elatass_kodok)
            {
                ExcelExportClass.CellTextCenter(Tabla1, 11, j, EK, false, 8);
                j++;
            }
            // The char is incremented before it is written, so the nine data columns 4–12 receive
            // "b" to "j", and "a" stays with the caption column set just above.
            char i = 'a';
            for (var col = 4; col < 13; col++)
            {
                i++;
                ExcelExportClass.CellTextCenter(Tabla1, 12, col, i.ToString(), false, 8);
            }
            // The third arguments (1, 6, 18, 31) together with the literals "05" and "36" form one
            // running sequence, and the row captions quote its numbers. Rows 14–17 take 1–4 and
            // row 19 takes 05. Rows 21–32 start at 6, so the male subtotal on row 32 is 17,
            // matching "együtt (06+...+16)". Rows 34–46 start at 18, so row 45 is 29 and row 46 is
            // 30, matching "(17+29)". Rows 48–52 start at 31, and row 54 is 36. The title rows 18,
            // 20, 33, 47 and 53 take no number.
            Sorszamfill(Tabla1, 14, 17, 1);
            ExcelExportClass.CellTextCenter(Tabla1, 19, 1, "05", false, 8);
            Sorszamfill(Tabla1, 21, 32, 6);
            Sorszamfill(Tabla1, 34, 46, 18);
            Sorszamfill(Tabla1, 48, 52, 31);
            ExcelExportClass.CellTextCenter(Tabla1, 54, 1, "36", false, 8);
            ExcelExportClass.CellTextLeft(Tabla1, 56, 1, "* Ha egy személy egyidőben többféle alapszolgáltatásban részesül, mindegyik ellátási formánál figyelembe kell venni.", false, 8, false);
            // The spaced-out section titles go into the full-width rows merged above, so each
            // title runs across the whole table.
            ExcelExportClass.CellTextCenter(Tabla1, 13, 1, "A z   e l l á t o t t a k   s z á m a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 18, 1, "V á r a k o z ó k   s z á m a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 20, 1, "X I I .  3 1 -  é n   e l l á t o t t a k   n e m e,   k o r a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 33, 1, "X I I .  3 1 -  é n   e l l á t o t t a k   n e m e,   k o r a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 47, 1, "T é r í t é s i   d í j", false, 8);
            ExcelExportClass.CellTextCenter(Tabla1, 53, 1, "S z o c i á l i s   e l l á t á s o k   ö s s z e k a p c s o l ó d á s a", false, 8);
            ExcelExportClass.CellTextLeft(Tabla1, 14, 2, "Előző év XII.31-én", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla1, 15, 2, "Tárgyév folyamán ellátásba vettek", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla1, 16, 2, "Tárgyév folyamán ellátásból kikerültek", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla1, 17, 2, "Tárgyév XII. 31-én (01+02–03)", false, 8, false);
            // Row 17 is computed from rows 01–03, as its caption states. It is made bold and is
            // left out of the yellowcells ranges below, as are the other rows whose caption gives
            // a sum: 32, 45, 46 and 52.
            Tabla1.Cells[17, 2].Style.Font.Bold = true;
            ExcelExportClass.CellTextLeft(Tabla1, 19, 2, "Tárgyév XII. 31-én ellátásra várók száma", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla1, 21, 2, "Férfi                      0 –  5 éves", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla1, 34, 2, "Nő                         0 –  5 éves", false, 8, false);
            // The male age bands fill rows 22–31 and the female ones rows 35–44, thirteen rows
            // lower. The female block begins after the repeated section title on row 33, not
            // directly after the male subtotal on row 32.
            j = 22;
            foreach (var korc in kor)
            {
                ExcelExportClass.CellTextCenter(Tabla1, j, 2, korc, false, 8);
                ExcelExportClass.CellTextCenter(Tabla1, j + 13, 2, korc, false, 8);
                j++;
            }
            ExcelExportClass.CellTextRight(Tabla1, 32, 2, "együtt (06+...+16)", false, 8);
            ExcelExportClass.CellTextRight(Tabla1, 45, 2, "együtt (18 +...+ 28)", false, 8);
            ExcelExportClass.CellTextRight(Tabla1, 46, 2, "Összesen (17+29)=04", false, 8);
            Tabla1.Cells[46, 2].Style.Font.Bold = true;
            ExcelExportClass.CellTextLeft(Tabla1, 48, 2, "Térítési díjat fizet", false, 8, false);
            // "ebből:" sits in the vertically merged column-2 cell over rows 49–50. By the
            // numbering above, these two rows are 32 and 33, the breakdown of fee payers on row 48
            // (31).
            ExcelExportClass.CellTextCenter(Tabla1, 49, 2, "ebből:", false, 8);
            ExcelExportClass.CellTextLeft(Tabla1, 49, 3, "segítségnyújtó szolgálatnak", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla1, 50, 3, "szállítószolgálatnak", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla1, 51, 2, "Térítési díjat nem fizet", false, 8, false);
            ExcelExportClass.CellTextRight(Tabla1, 52, 2, "Összesen (31+34)=04", false, 8);
            Tabla1.Cells[52, 2].Style.Font.Bold = true;
            ExcelExportClass.CellTextLeft(Tabla1, 54, 2, "Tartós bentlakásos intézményi\nelhelyezésre vár", false, 8, false);
            //itt jönnek a sárgázandó cellák
            yellowcells(Tabla1, 14, 4, 16, 9);
            yellowcells(Tabla1, 14, 10, 14, 10);
            yellowcells(Tabla1, 14, 12, 14, 12);
            yellowcells(Tabla1, 14, 11, 16, 11);
            greycells(Tabla1, 15, 10, 16, 10);
            greycells(Tabla1, 15, 12, 16, 12);
            yellowcells(Tabla1, 19, 4, 19, 9);
            yellowcells(Tabla1, 19, 11, 19, 11);
            greycells(Tabla1, 19, 10, 19, 10);
            greycells(Tabla1, 19, 12, 19, 12);
            yellowcells(Tabla1, 21, 4, 31, 9);
            yellowcells(Tabla1, 21, 11, 31, 12);
            greycells(Tabla1, 21, 10, 32, 10);
            yellowcells(Tabla1, 34, 4, 44, 9);
            yellowcells(Tabla1, 34, 11, 44, 12);
            greycells(Tabla1, 34, 10, 46, 10);
            yellowcells(Tabla1, 48, 4, 48, 7);
            // In the fee block, columns 4–7 are yellow on rows 48 and 51. The breakdown rows 49–50
            // are grey in those columns except (50, 5), the delivered-meal cell. Columns 8–10 and
            // 12 are grey throughout rows 48–52, and column 11 is yellow on rows 48–51.
            yellowcells(Tabla1, 50, 5, 50, 5);
            yellowcells(Tabla1, 51, 4, 51, 7);
            yellowcells(Tabla1, 48, 11, 51, 11);
            greycells(Tabla1, 48, 8, 52, 10);
            greycells(Tabla1, 49, 4, 49, 7);
            greycells(Tabla1, 50, 4, 50, 4);
            greycells(Tabla1, 50, 6, 50, 7);
            greycells(Tabla1, 48, 12, 52, 12);
            // The yellow ranges of the two-row last item name only row 54, the top row of each
            // vertically merged cell, while the grey range on column 10 spans both rows, 54–55.
            yellowcells(Tabla1, 54, 4, 54, 9);
            yellowcells(Tabla1, 54, 11, 54, 12);
            greycells(Tabla1, 54, 10, 55, 10);
            #endregion

            #region tabla 2
            // Tábla 2. reuses the shared header text and the top margin of 1. Its bordered grid is
            // 32 rows by 9 columns.
            ExcelWorksheet Tabla2 = excel.Workbook.Worksheets.Add("Tábla 2.");
            Tabla2.PrinterSettings.TopMargin = (decimal)(1);
            Tabla2.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            //oszlopszélesség
            Tabla2.Column(1).Width = 4.28;

            // Columns 2–9 are all 15 wide. Unlike Tábla 1., there is no second caption column, so
            // the age labels sit in column 2 alone.
            for (var col = 2; col < 10; col++) //oszlopszélesség beállítás
            {
                Tabla2.Column(col).Width = 15.00;
            }
            //határoj rajzolás
            fullborder(Tabla2, 32, 9);
            // The title spans rows 1–2. The care-level group (rows 3–5, columns 3–6) sits above
            // four grade columns named on row 6, while column 7, the total, is one cell over rows
            // 3–6. Row 7 carries the letters.
            cellmerge(Tabla2, 1, 1, 2, 9);
            cellmerge(Tabla2, 3, 1, 7, 1);
            cellmerge(Tabla2, 3, 2, 6, 2);
            cellmerge(Tabla2, 3, 3, 5, 6);
            cellmerge(Tabla2, 3, 7, 6, 7);
            cellmerge(Tabla2, 3, 8, 5, 8);
            cellmerge(Tabla2, 3, 9, 5, 9);
            // Merging (6, 8) to (6, 9) lets the word "részesül" stand under both "ebből" columns,
            // 8 and 9.
            cellmerge(Tabla2, 6, 8, 6, 9);

            //értékadások

            ExcelExportClass.CellTextLeft(Tabla2, 1, 1, "2. Házi segítségnyújtásban részesülők száma gondozási szükséglet szerint XII.31. (fő)\n   Csak a 113 -as kódjelű ellátás esetében kell kitölteni", true, 10, false);
            ExcelExportClass.CellTextCenter(Tabla2, 3, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 3, 2, "Nem, korcsoport", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 3, 3, "Gondozási szükséglet mértéke", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 3, 7, "Házi segítség-\nnyújtásban\nrészesülők száma\nösszesen(b–e), (g+h)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 3, 8, "Ebből\n(f-ből): szociális segítésben", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 3, 9, "Ebből\n(f-ből): személyi gondozásban", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 6, 3, "0. fokozat", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 6, 4, "I. fokozat", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 6, 5, "II. fokozat", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 6, 6, "III. fokozat", false, 8);
            ExcelExportClass.CellTextCenter(Tabla2, 6, 8, "részesül", false, 8);
            // The char is written before it is incremented, so columns 2–9 receive "a" to "h".
            // Letters b–e are the four grades, f is the total in column 7, whose caption is
            // "(b–e), (g+h)", and g and h are the two "ebből" columns.
            i = 'a';
            for (var col = 2; col < 10; col++)
            {
                ExcelExportClass.CellTextCenter(Tabla2, 7, col, i.ToString(), false, 8);
                i++;


            }
            // Rows 8–32 are numbered as one run of 25 starting from 1. The male block is rows
            // 8–19, with the subtotal on row 19 as 12 ("01+...+11"). The female block is rows
            // 20–31, with the subtotal on row 31 as 24. The grand total on row 32 is 25 ("12+24").
            Sorszamfill(Tabla2, 8, 32, 1);
            ExcelExportClass.CellTextLeft(Tabla2, 8, 2, "Férfi  0 – 5 éves", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla2, 20, 2, "Nő    0 – 5 éves", false, 8, false);
            // The age bands go to rows 9–18 and 21–30, twelve rows apart. Here the female block
            // follows the male subtotal directly, with no title row between them.
            j = 9;
            foreach (var korc in kor)
            {
                ExcelExportClass.CellTextCenter(Tabla2, j, 2, korc, false, 8);
                ExcelExportClass.CellTextCenter(Tabla2, j + 12, 2, korc, false, 8);
                j++;
            }
            ExcelExportClass.CellTextRight(Tabla2, 19, 2, "együtt (01+...+11)", false, 8);
            ExcelExportClass.CellTextRight(Tabla2, 31, 2, "együtt (13+...+23)", false, 8);
            ExcelExportClass.CellTextLeft(Tabla2, 32, 2, "Összesen (12+24)", false, 8, false);
            Tabla2.Cells[32, 2].Style.Font.Bold = true;
            //itt jönnek a sárgázandó cellák
            yellowcells(Tabla2, 8, 3, 18, 6);
            yellowcells(Tabla2, 8, 8, 18, 9);
            yellowcells(Tabla2, 20, 3, 30, 6);
            yellowcells(Tabla2, 20, 8, 30, 9);
            #endregion

            #region tabla 3
            // Tábla 3. has a single four-row body, rows 6–9, one row per day-care code.
            ExcelWorksheet Tabla3 = excel.Workbook.Worksheets.Add("Tábla 3.");
            Tabla3.PrinterSettings.TopMargin = (decimal)(1);
            Tabla3.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            //cellák egyesítése
            cellmerge(Tabla3, 1, 1, 1, 7);
            // The header occupies rows 2–5. Columns 1–2 are merged through all four rows,
            // "Megnevezés" covers rows 2–4, and "a tárgyév folyamán" spans columns 5–6 above
            // "megszűnt" and "létesült" on row 4. Row 5 carries the letters a–e in columns 3–7.
            cellmerge(Tabla3, 2, 1, 5, 1);
            cellmerge(Tabla3, 1, 1, 1, 7);
            cellmerge(Tabla3, 2, 2, 5, 2);
            cellmerge(Tabla3, 2, 3, 4, 3);
            cellmerge(Tabla3, 2, 4, 2, 7);
            cellmerge(Tabla3, 3, 4, 4, 4);
            cellmerge(Tabla3, 3, 5, 3, 6);
            cellmerge(Tabla3, 3, 7, 4, 7);
            // The entry cells, rows 6–9 and columns 4–6, receive a solid light-yellow fill set
            // directly on the range rather than through yellowcells. Column 7, the year-end figure
            // derived from the others, is left unfilled.
            using (ExcelRange r = Tabla3.Cells[6, 4, 9, 6])
            {
                System.Drawing.Color hexcolor = System.Drawing.ColorTranslator.FromHtml("#ffff99");
                r.Style.Fill.PatternType = ExcelFillStyle.Solid;
                r.Style.Fill.BackgroundColor.SetColor(hexcolor);
            }

            // Text wrapping is turned on over the whole table, A1:G9, so that long captions and
            // the \n breaks in the header stay inside their cells.
            using (ExcelRange rng = Tabla3.Cells[1, 1, 9, 7])
            {
                rng.Style.WrapText = true;
            }


            //határoj rajzolás
            fullborder(Tabla3, 9, 7);


            //oszlopszélesség
            Tabla3.Column(1).Width = 4.28;
            Tabla3.Column(2).Width = 6.00;
            Tabla3.Column(3).Width = 32.00;
            for (var col = 4; col < 8; col++) //oszlopszélesség beállítás
            {
                Tabla3.Column(col).Width = 15.00;
            }
            //értékadások

            string def1 = "3. A nappali ellátásban működő férőhelyek alakulása";
            // The title is styled by hand here rather than through ExcelExportClass. It is the one
            // cell in this method whose font name is set explicitly.
            Tabla3.Cells[1, 1].Value = def1;
            Tabla3.Cells[1, 1].Style.Font.Bold = true;
            Tabla3.Cells[1, 1].Style.Font.Size = 10;
            Tabla3.Cells[1, 1].Style.Font.Name = "Times New Roman";
            Tabla3.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            // Rows 6–9 are numbered from 1. Each row pairs one code in column 2 (121 to 124) with
            // its name in column 3.
            Sorszamfill(Tabla3, 6, 9, 1);
            ExcelExportClass.CellTextCenter(Tabla3, 2, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 2, 2, "Ellátás\ntípusa", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 2, 3, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 2, 4, "Engedélyezett férőhelyek száma", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 3, 4, "előző év\nXII. 31 - én", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 3, 5, "a tárgyév folyamán", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 4, 5, "megszűnt", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 4, 6, "létesült", false, 8);
            // The caption defines the year-end column e as b − c + d: the previous year-end count,
            // minus places closed, plus places opened. For example, 20 − 2 + 5 = 23.
            ExcelExportClass.CellTextCenter(Tabla3, 3, 7, "a tárgyév XII. 31-én \n(b–c + d)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 5, 3, "a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 5, 4, "b", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 5, 5, "c", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 5, 6, "d", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 5, 7, "e", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 6, 2, "121", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 7, 2, "122", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 8, 2, "123", false, 8);
            ExcelExportClass.CellTextCenter(Tabla3, 9, 2, "124", false, 8);
            ExcelExportClass.CellTextLeft(Tabla3, 6, 3, "Nappali ellátás időskorúak részére", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla3, 7, 3, "Nappali ellátás fogyatékos személyek részére", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla3, 8, 3, "Nappali ellátás pszichiátriai betegek részére", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla3, 9, 3, "Nappali ellátás szenvedélybetegek részére", false, 8, false);

            #endregion

            #region tabla 4
            // Tábla 4. follows the layout of Tábla 1. for the day-care services, with six data
            // columns.
            ExcelWorksheet Tabla4 = excel.Workbook.Worksheets.Add("Tábla 4.");
            Tabla4.PrinterSettings.TopMargin = (decimal)(1);
            Tabla4.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;
            //határoj rajzolás
            fullborder(Tabla4, 52, 8);

            //oszlopszélesség
            Tabla4.Column(1).Width = 4.28;
            // Column 2 is 25 wide, so it holds the captions alone; columns 3–8 are the six data
            // columns, each 8 wide.
            Tabla4.Column(2).Width = 25;
            for (var col = 3; col < 9; col++) //oszlopszélesség beállítás
            {
                Tabla4.Column(col).Width = 8;
            }
            //cellák egyesítése
            cellmerge(Tabla4, 1, 1, 2, 8);
            cellmerge(Tabla4, 3, 1, 13, 1);
            cellmerge(Tabla4, 3, 2, 12, 2);
            cellmerge(Tabla4, 3, 3, 3, 8);
            for (var col = 3; col < 9; col++)
            {
                cellmerge(Tabla4, 4, col, 11, col);
            }

            cellmerge(Tabla4, 14, 1, 14, 8);
            cellmerge(Tabla4, 19, 1, 19, 8);
            cellmerge(Tabla4, 21, 1, 21, 8);
            cellmerge(Tabla4, 47, 1, 47, 8);
            cellmerge(Tabla4, 51, 1, 51, 8);


            //értékadások
            ExcelExportClass.CellTextLeft(Tabla4, 1, 1, "4. Nappali ellátásban részesítettek adatai", true, 10, false);
            ExcelExportClass.CellTextCenter(Tabla4, 3, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 3, 2, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 3, 3, "Nappali ellátás", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 4, 3, "idős-\nkorúak\n(c+d)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 4, 4, "ebből(b-ből): időskorúak demensek nélkül", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 4, 5, "ebből(b-ből) demensek", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 4, 6, "fogyatékos személyek részére", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 4, 7, "pszichiát-\nriai betegek részére", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 4, 8, "szenvedély-\nbetegek részére", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 14, 1, "A z   e l l á t o t t a k   s z á m a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 19, 1, "V á r a k o z ó k   s z á m a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 21, 1, "X I I .  3 1 -  é n   e l l á t o t t a k   n e m e,   k o r a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 47, 1, "T é r í t é s i   d í j", false, 8);
            ExcelExportClass.CellTextCenter(Tabla4, 51, 1, "S z o c i á l i s   e l l á t á s o k   ö s s z e k a p c s o l ó d á s a", false, 8);
            // The codes of Napkozb_ell fill row 12 over columns 3–8, so columns 3, 4 and 5 all
            // read 121.
            j = 3;
            foreach (var napkk in Napkozb_ell)
            {
                ExcelExportClass.CellTextCenter(Tabla4, 12, j, napkk, false, 8);
                j++;
            }
            // The char is written before it is incremented, so columns 2–8 receive "a" to "g".
            // Column 3 is therefore b, and its "(c+d)" caption refers to columns 4 and 5.
            i = 'a';
            for (var col = 2; col < 9; col++)
            {
                ExcelExportClass.CellTextCenter(Tabla4, 13, col, i.ToString(), false, 8);
                i++;
            }
            // The numbering runs as one sequence. Rows 15–18 are 1–4 and row 20 is 05. Rows 22–46
            // are 6–30: the male subtotal on row 33 is 17, the female subtotal on row 45 is 29,
            // and the total on row 46 is 30. Rows 48–50 are 31–33, with row 50 as the fee total
            // "(31+32)". Row 52 is 34.
            Sorszamfill(Tabla4, 15, 18, 1);
            ExcelExportClass.CellTextCenter(Tabla4, 20, 1, "05", false, 8);
            Sorszamfill(Tabla4, 22, 46, 6);
            Sorszamfill(Tabla4, 48, 50, 31);
            ExcelExportClass.CellTextCenter(Tabla4, 52, 1, "34", false, 8);
            ExcelExportClass.CellTextLeft(Tabla4, 22, 2, "Férfi                0 – 5 éves", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 34, 2, "Nő                   0 – 5 éves", false, 8, false);
            ExcelExportClass.CellTextRight(Tabla4, 33, 2, "együtt (06+...+16)", false, 8);
            ExcelExportClass.CellTextRight(Tabla4, 45, 2, "együtt (18+...+28)", false, 8);
            ExcelExportClass.CellTextRight(Tabla4, 46, 2, "Összesen (17+29)=04", false, 8);
            ExcelExportClass.CellTextRight(Tabla4, 50, 2, "Összesen (31+32)=04", false, 8);
            Tabla4.Cells[46, 2].Style.Font.Bold = true;
            Tabla4.Cells[50, 2].Style.Font.Bold = true;
            // The age bands go to rows 23–32 and 35–44. The offset of 12 works because the female
            // block, rows 34–45, follows the male subtotal on row 33 directly.
            j = 23;
            foreach (var korc in kor)
            {
                ExcelExportClass.CellTextCenter(Tabla4, j, 2, korc, false, 8);
                ExcelExportClass.CellTextCenter(Tabla4, j + 12, 2, korc, false, 8);
                j++;
            }
            ExcelExportClass.CellTextLeft(Tabla4, 48, 2, "Térítési díjat fizet", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 49, 2, "Térítési díjat nem fizet", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 52, 2, "Tartós bentlakásos intézményi elhelyezésre vár", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 15, 2, "Előző év XII.31-én", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 16, 2, "Tárgyév folyamán ellátásba vettek", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 17, 2, "Tárgyév folyamán ellátásból kikerültek", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 18, 2, "Tárgyév XII. 31-én  (01+02–03)", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla4, 20, 2, "Tárgyév XII. 31 - én ellátásra várók száma", false, 8, false);
            //itt jönnek a sárgázandó cellák
            yellowcells(Tabla4, 15, 3, 17, 8);
            yellowcells(Tabla4, 20, 3, 20, 8);
            yellowcells(Tabla4, 22, 3, 32, 8);
            yellowcells(Tabla4, 34, 3, 44, 8);
            yellowcells(Tabla4, 48, 3, 49, 8);
            yellowcells(Tabla4, 52, 3, 52, 8);
            #endregion

            #region tabla 5
            // Tábla 5. is a small list of worker kinds with a head count and hours worked for
            // each.
            ExcelWorksheet Tabla5 = excel.Workbook.Worksheets.Add("Tábla 5.");
            Tabla5.PrinterSettings.TopMargin = (decimal)(1);
            Tabla5.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;
            //határoj rajzolás
            fullborder(Tabla5, 13, 4);

            // Seven captions for rows 7–13, in order. The last one is the total of rows 01–06,
            // which fits the numbering of rows 7–13 from 1.
            string[] Munkavallalosok1 = { "Társadalmi gondozó", "Önkéntes", "Közfoglalkoztatott", "Szociális szövetkezeten keresztül", "Iskolai közösségi szolgálatot teljesítő", "Munkakörét egyházi személyként látja el", "Összesen (01–06. sorok)" };

            //cellák egyesítése
            cellmerge(Tabla5, 1, 1, 2, 4);
            // Columns 1–4 are merged down rows 3–5 (column 1 down to row 6), leaving row 6 for the
            // letters a–c in columns 2–4.
            cellmerge(Tabla5, 3, 1, 6, 1);
            cellmerge(Tabla5, 3, 2, 5, 2);
            cellmerge(Tabla5, 3, 3, 5, 3);
            cellmerge(Tabla5, 3, 4, 5, 4);

            //oszlopszélesség
            Tabla5.Column(1).Width = 4.28;
            Tabla5.Column(2).Width = 35;
            Tabla5.Column(3).Width = 18;
            Tabla5.Column(4).Width = 18;


            //értékadások
            ExcelExportClass.CellTextLeft(Tabla5, 1, 1, "5. Házi segítségnyújtás keretében foglalkoztatott egyéb munkavállalók száma az év folyamán\n(csak házi segítségnyújtás esetében kell kitölteni: 113 -as kódjelű ellátás)", true, 10, false);
            Sorszamfill(Tabla5, 7, 13, 1);
            ExcelExportClass.CellTextCenter(Tabla5, 3, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla5, 3, 2, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(Tabla5, 3, 3, "Fő (év folyamán\nösszesen)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla5, 3, 4, "Ledolgozott munkaórák száma (év folyamán összesen)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla5, 6, 2, "a", false, 8);
            ExcelExportClass.CellTextCenter(Tabla5, 6, 3, "b", false, 8);
            ExcelExportClass.CellTextCenter(Tabla5, 6, 4, "c", false, 8);
            // The captions go to rows 7–13. Row 13, the total, is then made bold and is left out
            // of the yellow range, which covers rows 7–12.
            j = 7;
            foreach (var munkav in Munkavallalosok1)
            {
                ExcelExportClass.CellTextLeft(Tabla5, j, 2, munkav, false, 8, false);
                j++;
            }
            Tabla5.Cells[13, 2].Style.Font.Bold = true;
            //itt jönnek a sárgázandó cellák
            yellowcells(Tabla5, 7, 3, 12, 4);
            #endregion

            #region tabla 6
            // Tábla 6. holds the money data: one row per service code, with a second block of rows
            // for day care.
            ExcelWorksheet Tabla6 = excel.Workbook.Worksheets.Add("Tábla 6.");
            Tabla6.PrinterSettings.TopMargin = (decimal)(1);
            Tabla6.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            //string tömb értékekkel
            string[] Elatass_kodok1 = { "111", "112", "113", "114", "117", "118", "171", "172", "175", "173", "173", "174" };
            // This array has only nine names, for rows 8–16; rows 17–19 receive their captions one
            // by one below. It is therefore three shorter than Elatass_kodok1, and the two arrays
            // pair up by index only over their first nine entries.
            string[] Elatas_kodnevek = { "Étkeztetés", "Népkonyha", "Házi segítségnyújtás", "Falugondnoki szolgáltatás", "Tanyagondnoki szolgáltatás", "Jelzőrendszeres házi segítségnyújtás", "Közösségi ellátás pszichiátriai betegek részére", "Közösségi ellátás szenvedélybetegek részére", "Szenvedélybetegek alacsony küszöbű ellátása" };
            // Day-care names and codes, paired by index and written to rows 21–25 in columns 3 and
            // 2. Both arrays must keep the same length and order.
            string[] Elatass_nevnal = { "Nappali ellátás időskorúak részére", "Nappali ellátás fogyatékos személyek részére", "Nappali ellátás pszichiátriai betegek részére", "Nappali ellátás szenvedélybetegek részére", "Nappali ellátás hajléktalan személyek részére" };
            string[] koto_kod = { "121", "122", "123", "124", "125" };

            //határoj rajzolás
            fullborder(Tabla6, 26, 10);
            //oszlopszélesség
            Tabla6.Column(1).Width = 4.28;
            Tabla6.Column(2).Width = 6.00;
            for (var col = 3; col < 11; col++) //oszlopszélesség beállítás
            {
                Tabla6.Column(col).Width = 16.00;
            }

            //cellák egyesítése
            cellmerge(Tabla6, 1, 1, 2, 10);
            cellmerge(Tabla6, 3, 1, 7, 1);
            cellmerge(Tabla6, 3, 2, 7, 2);
            cellmerge(Tabla6, 3, 3, 6, 4);
            // Merging (7, 3) to (7, 4) lets the hand-written letter "a" cover the two-column
            // caption area.
            cellmerge(Tabla6, 7, 3, 7, 4);
            cellmerge(Tabla6, 3, 5, 5, 5);
            cellmerge(Tabla6, 3, 6, 3, 8);
            cellmerge(Tabla6, 4, 6, 5, 6);
            cellmerge(Tabla6, 4, 7, 5, 7);
            cellmerge(Tabla6, 4, 8, 4, 8);
            cellmerge(Tabla6, 3, 9, 5, 9);
            cellmerge(Tabla6, 3, 10, 5, 10);
            // "ezer Ft" on row 6 spans columns 5–10, since every money column shares this unit.
            cellmerge(Tabla6, 6, 5, 6, 10);
            cellmerge(Tabla6, 4, 8, 5, 8);
            // The loop value is a row number here: rows 8–16 each join columns 3 and 4, so every
            // service name gets a wide cell. Rows 21–25 are joined the same way further down.
            for (var oszlop = 8; oszlop < 17; oszlop++)
            {
                cellmerge(Tabla6, oszlop, 3, oszlop, 4);
            }

            // Column 3 is merged vertically over rows 17–18 for "Támogató szolgáltatás", and its
            // two modes are written into column 4 of each row. Row 19 joins columns 3–4 again. The
            // total rows 20 and 26 join columns 2–4, so their captions also cover the code column.
            cellmerge(Tabla6, 17, 3, 18, 3);
            cellmerge(Tabla6, 19, 3, 19, 4);
            cellmerge(Tabla6, 20, 2, 20, 4);
            cellmerge(Tabla6, 26, 2, 26, 4);
            // Row 27 carries the italic footnote across all ten columns. It lies below the
            // bordered area, which ends at row 26.
            cellmerge(Tabla6, 27, 1, 27, 10);
            for (var oszlop = 21; oszlop < 26; oszlop++)
            {
                cellmerge(Tabla6, oszlop, 3, oszlop, 4);
            }


            //értékadások

            ExcelExportClass.CellTextLeft(Tabla6, 1, 1, "6. A szociális alapszolgáltatás és nappali ellátás költségvetési adatai*", true, 10, false);
            ExcelExportClass.CellTextCenter(Tabla6, 3, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 3, 2, "Ellátás\ntípusa", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 3, 3, "Megnevezése", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 3, 5, "Befolyt térítési díj", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 3, 6, "Működési költség összesen", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 4, 6, "személyi jellegű kiadások", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 4, 7, "a személyi jellegű kiadásokból tiszteletdíj", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 4, 8, "dologi kiadások", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 3, 9, "Felhalmozási célú kiadások", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 3, 10, "Egyéb kiadások", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 6, 5, "ezer Ft", false, 8);
            ExcelExportClass.CellTextCenter(Tabla6, 7, 3, "a", false, 8);
            // The char starts at "b" because "a" was written by hand into the merged (7, 3) cell.
            // Columns 5–10 receive "b" to "g".
            i = 'b';
            for (var oszlop = 5; oszlop < 11; oszlop++)
            {
                ExcelExportClass.CellTextCenter(Tabla6, 7, oszlop, i.ToString(), false, 8);
                i++;


            }
            // Rows 8–26 are numbered 1–19. Row 20 is 13, the total of rows 01–12, and row 26 is
            // 19, the total of rows 14–18.
            Sorszamfill(Tabla6, 8, 26, 1);
            // The codes start at row 8, like the numbering, so the code at index k lands on row 8
            // + k.
            j = 8;
            foreach (var ElatassK in Elatass_kodok1)
            {
                ExcelExportClass.CellTextCenter(Tabla6, j, 2, ElatassK, false, 8);
                j++;
            }
            j = 8;
            foreach (var ElatassKnNev in Elatas_kodnevek)
            {
                ExcelExportClass.CellTextLeft(Tabla6, j, 3, ElatassKnNev, false, 8, false);
                j++;
            }

            j = 21;
            foreach (var ElatassKnNevv in Elatass_nevnal)
            {
                ExcelExportClass.CellTextLeft(Tabla6, j, 3, ElatassKnNevv, false, 8, false);
                j++;
            }

            j = 21;
            foreach (var KotoKod in koto_kod)
            {
                ExcelExportClass.CellTextCenter(Tabla6, j, 2, KotoKod, false, 8);
                j++;
            }

            // The support-service caption is centred in column 3 of the merged rows 17–18.
            ExcelExportClass.CellTextCenter(Tabla6, 17, 3, "Támogató szolgáltatás", false, 8);
            ExcelExportClass.CellTextLeft(Tabla6, 17, 4, "személyi segítőként", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla6, 18, 4, "szállítószolgálatként", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla6, 19, 3, "Utcai szociális munka", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla6, 20, 2, "Összesen (01–12. sorok)", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla6, 26, 2, "Összesen (14–18. sorok)", false, 8, false);
            Tabla6.Cells[20, 2].Style.Font.Bold = true;
            Tabla6.Cells[26, 2].Style.Font.Bold = true;
            ExcelExportClass.CellTextLeft(Tabla6, 27, 1, "* Ha ellátási típusonként csak intézményi szinten rendelkezik adatokkal, akkor a székhely adatlapján kérjük megadni az összesített adatokat. Ha ott nincs ellátás, akkor az 1. sz. telephely adatlapján. ", false, 8, false);
            Tabla6.Cells[27, 1].Style.Font.Italic = true;
            //itt jönnek a sárgázandó cellák
            yellowcells(Tabla6, 8, 6, 19, 10);
            yellowcells(Tabla6, 21, 6, 25, 10);
            yellowcells(Tabla6, 17, 5, 18, 5);
            yellowcells(Tabla6, 8, 5, 8, 5);
            yellowcells(Tabla6, 10, 5, 10, 5);
            yellowcells(Tabla6, 13, 5, 13, 5);
            yellowcells(Tabla6, 21, 5, 24, 5);
            greycells(Tabla6, 9, 5, 9, 5);
            greycells(Tabla6, 11, 5, 12, 5);
            greycells(Tabla6, 14, 5, 16, 5);
            greycells(Tabla6, 19, 5, 19, 5);
            greycells(Tabla6, 25, 5, 25, 5);

            #endregion

            #region tabla 7
            // Tábla 7. has three fixed rows, one each for codes 112, 125 and 174.
            ExcelWorksheet Tabla7 = excel.Workbook.Worksheets.Add("Tábla 7.");
            Tabla7.PrinterSettings.TopMargin = (decimal)(1);
            Tabla7.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            // The title spans row 1 across six columns. Each header column is merged over rows
            // 2–4, and columns 1–2 over rows 2–5, so only columns 3–6 show a letter on row 5.
            cellmerge(Tabla7, 1, 1, 1, 6);
            cellmerge(Tabla7, 2, 1, 5, 1);
            cellmerge(Tabla7, 2, 2, 5, 2);
            cellmerge(Tabla7, 2, 3, 4, 3);
            cellmerge(Tabla7, 2, 4, 4, 4);
            cellmerge(Tabla7, 2, 5, 4, 5);
            cellmerge(Tabla7, 2, 6, 4, 6);

            fullborder(Tabla7, 8, 6);

            Tabla7.Column(1).Width = 4.28;
            Tabla7.Column(2).Width = 6.00;
            Tabla7.Column(3).Width = 32.00;
            for (var col = 4; col < 7; col++) //oszlopszélesség beállítás
            {
                Tabla7.Column(col).Width = 16.00;
            }

            ExcelExportClass.CellTextCenter(Tabla7, 2, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla7, 2, 2, "Ellátás\ntípusa", false, 8);
            ExcelExportClass.CellTextCenter(Tabla7, 2, 3, "Megnevezése", false, 8);
            ExcelExportClass.CellTextCenter(Tabla7, 2, 4, "Egységek száma (XII. 31.)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla7, 2, 5, "Ellátási forma\nkapacitása\n(XII. 31.)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla7, 2, 6, "Napi\nátlagforgalom\n(fő)", false, 8);
            // Columns 3–6 receive "a" to "d". The row-number and code columns have no letter,
            // because their row 5 lies inside their merged header cells.
            i = 'a';
            for (var col = 3; col < 7; col++)
            {
                ExcelExportClass.CellTextCenter(Tabla7, 5, col, i.ToString(), false, 8);
                i++;
            }
            // Rows 6–8 are numbered from 1, and each row's code and name are written just below.
            Sorszamfill(Tabla7, 6, 8, 1);
            ExcelExportClass.CellTextCenter(Tabla7, 6, 2, "112", false, 8);
            ExcelExportClass.CellTextCenter(Tabla7, 7, 2, "125", false, 8);
            ExcelExportClass.CellTextCenter(Tabla7, 8, 2, "174", false, 8);
            ExcelExportClass.CellTextLeft(Tabla7, 1, 1, "7. A hajléktalanellátás és a népkonyha adatai", true, 10, false);
            ExcelExportClass.CellTextLeft(Tabla7, 6, 3, "Népkonyha", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla7, 7, 3, "Nappali ellátás hajléktalan személyek részére", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla7, 8, 3, "Utcai szociális munka", false, 8, false);
            //itt jönnek a sárgázandó cellák
            yellowcells(Tabla7, 6, 4, 8, 6);
            greycells(Tabla7, 8, 5, 8, 5);

            #endregion

            #region tabla 8
            // Tábla 8. covers four further services: staff and vehicle counts, plus a call count.
            ExcelWorksheet Tabla8 = excel.Workbook.Worksheets.Add("Tábla 8.");
            Tabla8.PrinterSettings.TopMargin = (decimal)(1);
            Tabla8.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            fullborder(Tabla8, 11, 6);
            cellmerge(Tabla8, 1, 1, 1, 6);
            cellmerge(Tabla8, 2, 1, 7, 1);
            cellmerge(Tabla8, 2, 2, 7, 2);
            cellmerge(Tabla8, 2, 3, 6, 3);
            cellmerge(Tabla8, 2, 4, 2, 5);
            cellmerge(Tabla8, 2, 6, 6, 6);
            cellmerge(Tabla8, 3, 4, 5, 4);
            cellmerge(Tabla8, 3, 5, 5, 5);
            cellmerge(Tabla8, 6, 4, 6, 5);
            // Row 12, below the bordered 11-row grid, holds the italic footnote across columns
            // 1–6.
            cellmerge(Tabla8, 12, 1, 12, 6);

            Tabla8.Column(1).Width = 4.28;
            Tabla8.Column(2).Width = 6.00;
            Tabla8.Column(3).Width = 30.00;
            for (var col = 4; col < 7; col++) //oszlopszélesség beállítás
            {
                Tabla8.Column(col).Width = 16.00;
            }

            ExcelExportClass.CellTextLeft(Tabla8, 1, 1, "8. Egyéb szociális alapszolgáltatások adatai*", true, 10, false);
            ExcelExportClass.CellTextCenter(Tabla8, 2, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 2, 2, "Ellátás \ntípusa", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 2, 3, "Megnevezése", false, 8);
            // "A szolgáltatásban" spans columns 4–5 on row 2 above the two sub-captions. The
            // single word "száma" on row 6 spans both columns, so it completes each sub-caption.
            ExcelExportClass.CellTextCenter(Tabla8, 2, 4, "A szolgáltatásban", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 3, 4, "foglalkoztatottak\nátlagos", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 3, 5, "működtetett\ngépjárművek", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 6, 4, "száma", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 2, 6, "Segélyhívások \nszáma\na tárgyévben", false, 8);
            // Columns 3–6 receive the letters "a" to "d" on row 7.
            i = 'a';
            for (var col = 3; col < 7; col++)
            {
                ExcelExportClass.CellTextCenter(Tabla8, 7, col, i.ToString(), false, 8);
                i++;
            }
            Sorszamfill(Tabla8, 8, 11, 1);
            ExcelExportClass.CellTextCenter(Tabla8, 8, 2, "114", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 9, 2, "117", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 10, 2, "118", false, 8);
            ExcelExportClass.CellTextCenter(Tabla8, 11, 2, "173", false, 8);
            ExcelExportClass.CellTextLeft(Tabla8, 8, 3, "Falugondnoki szolgáltatás", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla8, 9, 3, "Tanyagondnoki szolgáltatás", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla8, 10, 3, "Jelzőrendszeres házi segítségnyújtás", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla8, 11, 3, "Támogató szolgáltatás", false, 8, false);
            ExcelExportClass.CellTextLeft(Tabla8, 12, 1, "* Társulás esetén a társulásba tartozó települések közül csak a gesztortelepülés köteles az adatokat jelenteni", false, 8, false);
            Tabla8.Cells[12, 1].Style.Font.Italic = true;
            //itt jönnek a sárgázandó cellák
            greycells(Tabla8, 8, 4, 11, 6);
            yellowcells(Tabla8, 8, 4, 9, 5);
            yellowcells(Tabla8, 10, 6, 10, 6);
            yellowcells(Tabla8, 11, 5, 11, 5);

            #endregion

            #region tabla 9
            // Tábla 9. lists, for seven services, how many clients are in development employment.
            ExcelWorksheet Tabla9 = excel.Workbook.Worksheets.Add("Tábla 9.");
            Tabla9.PrinterSettings.TopMargin = (decimal)(1);
            Tabla9.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;


            // Seven codes and seven names, paired by index into rows 10–16. The title caption
            // lists the same seven codes in the same order.
            string[] Elatass_kodok2 = { "171", "172", "173", "122", "123", "124", "125" };
            string[] Elatass_kodnevek2 = { "Közösségi ellátás pszichiátriai betegek részére", "Közösségi ellátás szenvedélybetegek részére", "Támogató szolgáltatás", "Nappali ellátás fogyatékos személyek részére", "Nappali ellátás pszichiátriai betegek részére", "Nappali ellátás szenvedélybetegek részére", "Nappali ellátás hajléktalan személyek részére" };
            fullborder(Tabla9, 17, 7);
            Tabla9.Column(1).Width = 4.28;
            Tabla9.Column(2).Width = 6.00;
            Tabla9.Column(3).Width = 35;
            for (var col = 4; col < 8; col++) //oszlopszélesség beállítás
            {
                Tabla9.Column(col).Width = 13.00;
            }

            // The title spans rows 1–2, and the header fills rows 3–8. The group caption covers
            // rows 3–4 over columns 5–7, with its three sub-columns merged over rows 5–8. Row 9
            // carries the letters.
            cellmerge(Tabla9, 1, 1, 2, 7);
            cellmerge(Tabla9, 3, 1, 9, 1);
            cellmerge(Tabla9, 3, 2, 9, 2);
            cellmerge(Tabla9, 3, 3, 8, 3);
            cellmerge(Tabla9, 3, 4, 8, 4);
            cellmerge(Tabla9, 3, 5, 4, 7);
            cellmerge(Tabla9, 5, 5, 8, 5);
            cellmerge(Tabla9, 5, 5, 8, 5);
            cellmerge(Tabla9, 5, 6, 8, 6);
            cellmerge(Tabla9, 5, 7, 8, 7);

            cellmerge(Tabla9, 17, 2, 17, 3);
            ExcelExportClass.CellTextCenter(Tabla9, 3, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(Tabla9, 3, 2, "Ellátás \ntípusa", false, 8);
            ExcelExportClass.CellTextCenter(Tabla9, 3, 3, "Megnevezése", false, 8);
            ExcelExportClass.CellTextCenter(Tabla9, 3, 4, "Ellátottak száma összesen(fő)", false, 8);
            // Column 5 (c) is the total of columns 6 and 7 ("d+e") and is itself part of column 4
            // (b).
            ExcelExportClass.CellTextCenter(Tabla9, 3, 5, "Ebből (b-ből): fejlesztő foglalkoztatásban részesülő \n(fő)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla9, 5, 5, "összesen (d+e)", false, 8);
            ExcelExportClass.CellTextCenter(Tabla9, 5, 6, "ebből (c-ből): Mt. szerinti határozott idejű munkaviszonyban", false, 8);
            ExcelExportClass.CellTextCenter(Tabla9, 5, 7, "ebből (c-ből): fejlesztő foglalkoztatási jogviszonyban", false, 8);
            // Columns 3–7 receive "a" to "e" on row 9.
            i = 'a';
            for (var col = 3; col < 8; col++)
            {
                ExcelExportClass.CellTextCenter(Tabla9, 9, col, i.ToString(), false, 8);
                i++;
            }
            // Rows 10–17 are numbered 1–8. Row 17 is the total: its caption spans columns 2–3, and
            // it lies outside the yellow range, which covers rows 10–16.
            Sorszamfill(Tabla9, 10, 17, 1);
            j = 10;
            foreach (var ElatassK in Elatass_kodok2)
            {
                ExcelExportClass.CellTextCenter(Tabla9, j, 2, ElatassK, false, 8);
                j++;
            }
            j = 10;
            foreach (var ElkodN in Elatass_kodnevek2)
            {
                ExcelExportClass.CellTextLeft(Tabla9, j, 3, ElkodN, false, 8, false);
                j++;
            }
            ExcelExportClass.CellTextLeft(Tabla9, 1, 1, "9. Az ellátottak közül fejlesztő foglalkoztatásban részesülők (XII. 31.) \n (Csak a 171, 172, 173, 122, 123, 124, 125 kódjelű ellátás esetében kell kitölteni.)", true, 10, false);
            ExcelExportClass.CellTextLeft(Tabla9, 17, 2, "Összesen", true, 8, false);
            //itt jönnek a sárgázandó cellák
            yellowcells(Tabla9, 10, 4, 16, 7);

            #endregion

            #region tabla F1.1

            j = 0;
            // Tábla F1.1 has a title block on rows 1–11 and a staff table from row 12, and its
            // length depends on num_rows.
            ExcelWorksheet TablaF11 = excel.Workbook.Worksheets.Add("Tábla F1.1");
            // The F sheets use a top margin of 1.2, higher than the 1 used by the numbered tables.
            TablaF11.PrinterSettings.TopMargin = (decimal)(1.2);
            TablaF11.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;
            // Szoveg.HSNYDolgozo1Tipus is indexed with two subscripts below, so its Rank is 2, and
            // only column 0 is read, for the role names. Length counts every element, so the
            // quotient equals the row count when the array has two columns: 8 rows × 2 columns
            // gives 16 / 2 = 8. The same num_rows sizes both F1.1 and F1.2, so both sheets list
            // the same roles.
            int num_rows = (Szoveg.HSNYDolgozo1Tipus.Length / Szoveg.HSNYDolgozo1Tipus.Rank);

            //határoj rajzolás
            fullbordernew(TablaF11, 12, 16 + num_rows, 1, 20);


            //cellák egyesítése
            cellmerge(TablaF11, 1, 10, 1, 12);
            // Cells (1, 13) to (1, 16) form the box for the service code and name, captioned by
            // the right-aligned text in the merged block over columns 10–12 to its left. The box
            // also receives a thick bottom border and a yellow fill below.
            cellmerge(TablaF11, 1, 13, 1, 16);
            // Rows 2–6, across all twenty columns, form one block for the rich-text title. Rows 4
            // and 6 are later set to height 0, which shrinks the block.
            cellmerge(TablaF11, 2, 1, 6, 20);
            cellmerge(TablaF11, 7, 1, 7, 20);
            cellmerge(TablaF11, 8, 1, 8, 3);
            cellmerge(TablaF11, 9, 1, 9, 3);
            cellmerge(TablaF11, 10, 1, 10, 7);
            cellmerge(TablaF11, 10, 10, 10, 13);
            cellmerge(TablaF11, 11, 1, 11, 7);
            cellmerge(TablaF11, 12, 1, 14, 1);
            cellmerge(TablaF11, 12, 2, 14, 2);
            // Header rows 12–14: the higher-education group spans columns 3–12, with its ten
            // fields on row 13 and a shared caption on row 14 over columns 3–11. The
            // secondary-education group spans columns 13–14. Columns 1, 2 and 15–20 are each
            // merged through all three rows.
            cellmerge(TablaF11, 12, 3, 12, 12);
            cellmerge(TablaF11, 12, 13, 12, 14);
            cellmerge(TablaF11, 12, 15, 14, 15);
            cellmerge(TablaF11, 12, 16, 14, 16);
            cellmerge(TablaF11, 12, 17, 14, 17);
            cellmerge(TablaF11, 12, 18, 14, 18);
            cellmerge(TablaF11, 12, 19, 14, 19);
            cellmerge(TablaF11, 12, 20, 14, 20);
            cellmerge(TablaF11, 14, 3, 14, 11);
            cellmerge(TablaF11, 14, 13, 14, 14);
            // The thick bottom line marks the service-code box as a place to write, above its
            // yellow fill.
            TablaF11.Cells[1, 13, 1, 16].Style.Border.Bottom.Style = ExcelBorderStyle.Thick;
            // Row 12 is assigned twice, and the later value, 55, is the one that takes effect.
            // Rows 13 and 14 then receive 66 and 22.
            TablaF11.Row(12).Height = 24;
            TablaF11.Column(1).Width = 25;
            TablaF11.Column(2).Width = 10.71;
            TablaF11.Row(12).Height = 55;
            TablaF11.Row(13).Height = 66;
            TablaF11.Row(14).Height = 22;

            //sárgázott cellák
            yellowcells(TablaF11, 1, 13, 1, 16);
            // Cells (10, 8) and (10, 14) are the single-cell answer boxes for the two counts on
            // row 10. They lie above the bordered table, which starts at row 12, so BorderAround
            // gives each one its own thin frame below.
            yellowcells(TablaF11, 10, 8, 10, 8);
            yellowcells(TablaF11, 10, 14, 10, 14);
            // The fullbordernew call above frames rows 12 to 16 + num_rows; with num_rows = 8, it
            // ends at row 24. The data area is rows 16 to 16 + num_rows over columns 3–20, with
            // the total row included. Column 2 (b, each row's total) is yellow only on that total
            // row.
            yellowcells(TablaF11, 16, 3, 16 + num_rows, 20);
            yellowcells(TablaF11, 16 + num_rows, 2, 16 + num_rows, 2);
            //értékadások
            TablaF11.Cells[2, 1].Style.WrapText = true;
            TablaF11.Cells[2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            TablaF11.Cells[2, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

            // Cells (1, 1) and (11, 1) carry the same F1.1 caption: one at the top next to the
            // service box, and one directly above the table.
            ExcelExportClass.CellTextLeft(TablaF11, 1, 1, "F1.1. Teljes munkaidőben alkalmazásban állók létszáma december 31-én", true, 8, false);
            // Rich text goes into the merged block over rows 2–6 and columns 1–20. The wrapping
            // and centring set on (2, 1) just above place both runs in the middle of the block,
            // and the second run switches Bold off after the bold first run.
            using (ExcelRange r = TablaF11.Cells[2, 1])
            {
                var telephelytip = r.RichText.Add("Az alkalmazásban állók létszáma; az egyéb munkakörökben dolgozó személyek, az állományba nem tartozó munkavállalók és egyéb szakemberek száma ellátástípusonként");
                telephelytip.Bold = true;
                telephelytip.Size = 10;
                var telephelytip1 = r.RichText.Add("                Telephelyenként és ellátástípusonként kérjük kitölteni!");
                telephelytip1.Bold = false;
            }


            // Rows 4 and 6 lie inside the merged title block, and a height of 0 reduces the block
            // to rows 2, 3 and 5.
            TablaF11.Row(4).Height = 0;
            TablaF11.Row(6).Height = 0;
            ExcelExportClass.CellTextLeft(TablaF11, 8, 1, "Alkalmazásban állók", true, 10, false);
            ExcelExportClass.CellTextLeft(TablaF11, 9, 1, "F1. Szakmai munkakörök", true, 8, false);
            ExcelExportClass.CellTextLeft(TablaF11, 10, 1, "A fenntartó által szakmai munkakörben engedélyezett álláshelyek száma december 31-én:", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF11, 10, 10, "Ebből betöltetlen álláshelyek száma december 31-én:", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF11, 11, 1, "F1.1. Teljes munkaidőben alkalmazásban állók létszáma december 31-én", true, 8, false);
            ExcelExportClass.CellTextRight(TablaF11, 1, 10, "Ellátástípus kódja és megnevezése:", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 1, "Munkakör", false, 8);
            // The caption defines b as c + d + ... + o, the sum of columns 3–15: the ten
            // higher-education fields, the two secondary levels and the primary column. Column p
            // (16) is a separate breakdown of b, q–s (17–19) are parts of p, and t (20) is another
            // part of b.
            ExcelExportClass.CellTextCenter(TablaF11, 12, 2, "Teljes\nmunka-\nidőben\nalkalmazás-\nban állók létszáma\nb=c+d+...+o", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 3, "Összes teljes munkaidőben alkalmazásban állóból (b-ből): felsőfokú végzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 13, "Összes teljes munkaidőben alkalmazásban állóból (b - ből): középfokú végzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 15, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): alapfokú végzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 16, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): a\nmunkakör-\nre előírt\nszakképesí-\ntéssel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 17, "Ebből (p-ből): a munkakör-\nre előírt szakirányú\nFOKSZ\nvégzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 18, "Ebből (p-ből): a munkakör-\nre előírt szakirányú\nOKJ\nvégzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 19, "Ebből (p-ből): a munkakör-\nre előírt szakirányú\nKOP\nvégzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 12, 20, "Összes teljes munkaidő-\nben alkalmazás-\nban állóból (b-ből): közfoglal-\nkoztatott által betöltött állások száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 3, "felsőfokú szociális", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 4, "mentál-\nhigiénés", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 5, "pedagógiai", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 6, "pszicho-\nlógiai", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 7, "hitéleti", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 8, "egyéb társada-\nlom és gazdaság-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 9, "jogi és allamtudo-\nmányi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 10, "egyéb bölcsészet-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 11, "orvos- és egészség-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 12, "egyéb felsőfokú", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 13, "érettségivel", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 13, 14, "érettségivel nem", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 14, 3, "végzettséggel rendelkezők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF11, 14, 13, "rendelkezők száma", false, 8);


            // The role names from column 0 of the array go one per row from row 16. Row 16 +
            // num_rows then holds the total, so the last row of the table moves with the size of
            // the array.
            for (int i1 = 0; i1 < num_rows; i1++)
            {
                ExcelExportClass.CellTextCenter(TablaF11, 16 + i1, 1, Szoveg.HSNYDolgozo1Tipus[i1, 0], false, 8);
            }
            ExcelExportClass.CellTextCenter(TablaF11, 16 + num_rows, 1, "Összesen:", true, 8);

            TablaF11.Cells[10, 8].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            TablaF11.Cells[10, 14].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            // The char is written before it is incremented across columns 1–20 on row 15, so
            // column 1 receives "a" and column 20 receives "t".
            i = 'a';
            for (int i1 = 1; i1 < 21; i1++)
            {
                ExcelExportClass.CellTextCenter(TablaF11, 15, i1, i.ToString(), false, 8);
                i++;
            }
            #endregion

            #region tabla F1.2
            // Tábla F1.2 repeats the F1.1 table for part-time staff, without the title block.
            ExcelWorksheet TablaF12 = excel.Workbook.Worksheets.Add("Tábla F1.2");
            TablaF12.PrinterSettings.TopMargin = (decimal)(1.2);
            TablaF12.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            //határoj rajzolás
            fullbordernew(TablaF12, 1, 6 + num_rows, 1, 20);


            // The F1.1 layout is shifted up ten rows: header rows 2–4, letters on row 5, roles
            // from row 6, and the total on row 6 + num_rows. The fullbordernew call above
            // therefore starts at row 1, so the caption row is framed as well.
            cellmerge(TablaF12, 1, 1, 1, 7);
            cellmerge(TablaF12, 2, 1, 4, 1);
            cellmerge(TablaF12, 2, 2, 4, 2);
            cellmerge(TablaF12, 2, 3, 2, 12);
            cellmerge(TablaF12, 2, 13, 2, 14);
            cellmerge(TablaF12, 2, 15, 4, 15);
            cellmerge(TablaF12, 2, 16, 4, 16);
            cellmerge(TablaF12, 2, 17, 4, 17);
            cellmerge(TablaF12, 2, 18, 4, 18);
            cellmerge(TablaF12, 2, 19, 4, 19);
            cellmerge(TablaF12, 2, 20, 4, 20);
            cellmerge(TablaF12, 4, 3, 4, 11);
            cellmerge(TablaF12, 4, 13, 4, 14);
            // As on F1.1, row 2 is assigned twice, and the later value, 55, takes effect.
            TablaF12.Row(2).Height = 24;
            TablaF12.Column(1).Width = 25;
            TablaF12.Column(2).Width = 10.71;
            TablaF12.Row(2).Height = 55;
            TablaF12.Row(3).Height = 66;
            TablaF12.Row(4).Height = 22;
            // The yellow layout matches F1.1: rows 6 to 6 + num_rows over columns 3–20, and column
            // 2 only on the total row.
            yellowcells(TablaF12, 6, 3, 6 + num_rows, 20);
            yellowcells(TablaF12, 6 + num_rows, 2, 6 + num_rows, 2);

            ExcelExportClass.CellTextLeft(TablaF12, 1, 1, "F1.2. Részmunkaidőben alkalmazásban állók létszáma  (teljes munkaidősre átszámítva)  december 31-én", true, 8, false);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 1, "Munkakör", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 2, "Részmunka-\nidőben\nalkalmazás-\nban állók létszáma\nb=c+d+...+o", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 3, "Összes részmunkaidőben alkalmazásban állóból (b-ből): felsőfokú végzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 13, "Összes részmunkaidőben alkalmazásban állóból (b-ből): középfokú végzettségűek közül", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 15, "Összes részmunka-\nidőben alkalmazás-\nban állóból (b-ből): alapfokú végzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 16, "Összes részmunka-\nidőben alkalmazás-\nban állóból (b-ből): a\nmunkakör-\nre előírt\nszakképesí-\ntéssel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 17, "Ebből (p-ből): a munkakör-\nre előírt\nszakirányú\nFOKSZ végzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 18, "Ebből (p-ből): a munkakör-\nre előírt\nszakirányú\nOKJ végzettség-\ngel rendelke-\nzők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 2, 19, "Ebből (p-ből): a munkakör-\nre előírt szakirányú\nKOP\nvégzettség-\ngel rendelke-\nzők száma", false, 8);
            // Column 20 differs from F1.1: here it asks for the head count of part-time staff,
            // while column b counts them converted to full-time, as the sheet title says.
            ExcelExportClass.CellTextCenter(TablaF12, 2, 20, "Rész-\nmunkaidős\nszemélyek\nszáma\nösszesen\n(fő)", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 3, "felsőfokú szociális", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 4, "mentál-\nhigiénés", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 5, "pedagógiai", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 6, "pszicho-\nlógiai", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 7, "hitéleti", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 8, "egyéb társada-\nlom és gazdaság-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 9, "jogi és allamtudo-\nmányi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 10, "egyéb bölcsészet-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 11, "orvos- és egészség-\ntudományi", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 12, "egyéb felsőfokú", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 13, "érettségivel", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 3, 14, "érettségivel nem", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 4, 3, "végzettséggel rendelkezők száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF12, 4, 13, "rendelkezők száma", false, 8);


            // The role names fill rows 6 to 5 + num_rows, in the same order as on F1.1.
            for (int ii = 0; ii < num_rows; ii++)
            {
                ExcelExportClass.CellTextCenter(TablaF12, 6 + ii, 1, Szoveg.HSNYDolgozo1Tipus[ii, 0], false, 8);
            }
            ExcelExportClass.CellTextCenter(TablaF12, 6 + num_rows, 1, "Összesen:", true, 8);


            // Row 5 receives the letters "a" to "t" across columns 1–20.
            i = 'a';
            for (int ii = 1; ii < 21; ii++)
            {
                ExcelExportClass.CellTextCenter(TablaF12, 5, ii, i.ToString(), false, 8);
                i++;
            }
            #endregion
            #region tabla f2
            // Tábla F2 counts staff in two other job groups, with a total row.
            ExcelWorksheet TablaF2 = excel.Workbook.Worksheets.Add("Tábla F2");
            TablaF2.PrinterSettings.TopMargin = (decimal)(1.2);
            TablaF2.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;
            //határoj rajzolás
            fullborder(TablaF2, 7, 6);


            // The title spans row 1. The row-number column is merged over rows 2–4, and columns 2,
            // 5 and 6 are merged over rows 2–3. Cells (3, 3) and (3, 4) share "személyek száma"
            // under the full-time and part-time captions. Row 4 carries the letters from column 2.
            cellmerge(TablaF2, 1, 1, 1, 6);
            cellmerge(TablaF2, 2, 2, 3, 2);
            cellmerge(TablaF2, 2, 5, 3, 5);
            cellmerge(TablaF2, 2, 6, 3, 6);
            cellmerge(TablaF2, 2, 1, 4, 1);
            cellmerge(TablaF2, 3, 3, 3, 4);

            TablaF2.Column(1).Width = 5.71;
            TablaF2.Column(2).Width = 40.00;
            for (var col = 3; col < 7; col++) //oszlopszélesség beállítás
            {
                TablaF2.Column(col).Width = 12.00;
            }

            ExcelExportClass.CellTextLeft(TablaF2, 1, 1, "F2. Egyéb munkakörökben dolgozó személyek száma december 31-én (fő)", true, 8, false);
            ExcelExportClass.CellTextCenter(TablaF2, 2, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(TablaF2, 2, 2, "Munkaköri csoport", false, 8);
            ExcelExportClass.CellTextCenter(TablaF2, 2, 3, "Teljes munka-\nidőben alkalma-\nzásban álló", false, 8);
            ExcelExportClass.CellTextCenter(TablaF2, 2, 4, "Részmunka-\nidőben alkalma-\nzásban álló", false, 8);
            ExcelExportClass.CellTextCenter(TablaF2, 3, 3, "személyek száma", false, 8);
            // Column 5 (d) is b + c, full-time plus part-time; for example, 4 + 3 = 7. Column 6
            // (e) is part of d.
            ExcelExportClass.CellTextCenter(TablaF2, 2, 5, "Személyek száma összesen (d=b+c)", false, 8);
            ExcelExportClass.CellTextCenter(TablaF2, 2, 6, "Ebből (d-ből): közfoglalkozta-\ntott személyek száma", false, 8);
            ExcelExportClass.CellTextLeft(TablaF2, 5, 2, "Gazdasági, műszaki, ügyviteli", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF2, 6, 2, "Kisegítő (fizikai)", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF2, 7, 2, "Összesen", true, 8, false);
            //sárgázott cellák
            yellowcells(TablaF2, 5, 3, 6, 6);
            // Rows 5–7 are numbered from 1, so the total row is 3.
            Sorszamfill(TablaF2, 5, 7, 1);
            // The letters start in column 2, so columns 2–6 receive "a" to "e". Columns 3 and 4
            // are therefore b and c, and column 5 is d, matching its "(d=b+c)" caption.
            i = 'a';
            for (int i1 = 2; i1 < 7; i1++)
            {
                ExcelExportClass.CellTextCenter(TablaF2, 4, i1, i.ToString(), false, 8);
                i++;
            }
            #endregion
            #region tabla F3
            // Tábla F3 counts workers outside the staff list, broken down by kind, plus the hours
            // worked by volunteers.
            ExcelWorksheet TablaF3 = excel.Workbook.Worksheets.Add("Tábla F3");
            TablaF3.PrinterSettings.TopMargin = (decimal)(1.2);
            TablaF3.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;

            // Column 2 has no width set and is joined with column 3 on most rows, so the caption
            // width comes mainly from column 3 (35).
            TablaF3.Column(3).Width = 35.00;
            TablaF3.Column(1).Width = 5.71;
            TablaF3.Column(4).Width = 15.00;
            // Row 1 is set to 35 to fit the 12-point section title merged across columns 1–4.
            TablaF3.Row(1).Height = 35;

            //határoj rajzolás
            fullborder(TablaF3, 10, 4);

            // The title spans row 1 and the table caption row 2. Column 2 is merged over rows 6–9
            // for "Ebből:", with the four sub-captions in column 3. Rows 3, 4, 5 and 10 join
            // columns 2–3.
            cellmerge(TablaF3, 1, 1, 1, 4);
            cellmerge(TablaF3, 2, 1, 2, 4);
            cellmerge(TablaF3, 3, 1, 4, 1);
            cellmerge(TablaF3, 3, 2, 3, 3);
            cellmerge(TablaF3, 4, 2, 4, 3);
            cellmerge(TablaF3, 5, 2, 5, 3);
            cellmerge(TablaF3, 10, 2, 10, 3);
            cellmerge(TablaF3, 6, 2, 9, 2);

            //értékadások
            ExcelExportClass.CellTextLeft(TablaF3, 1, 1, "Állományba nem tartozók (a fent jelzett ellátástípusra vonatkozóan kérjük kitölteni)", true, 12, false);
            ExcelExportClass.CellTextLeft(TablaF3, 2, 1, "F3. Egyéb. állományba nem tartozó munkavállalók száma tárgyév során összesen(fő)", true, 8, false);
            ExcelExportClass.CellTextCenter(TablaF3, 3, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(TablaF3, 3, 2, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(TablaF3, 3, 4, "Munkavállalók száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF3, 4, 2, "a", false, 8);
            ExcelExportClass.CellTextCenter(TablaF3, 4, 4, "b", false, 8);
            // Rows 5–10 are numbered 1–6. Row 5 is the overall count, rows 6–9 break it down, and
            // row 10 asks for hours. All six rows, row 5 included, fall in the yellow range of
            // column 4.
            Sorszamfill(TablaF3, 5, 10, 1);
            ExcelExportClass.CellTextLeft(TablaF3, 5, 2, "Számuk összesen", true, 8, false);
            ExcelExportClass.CellTextCenter(TablaF3, 6, 2, "Ebből:", false, 8);
            ExcelExportClass.CellTextLeft(TablaF3, 6, 3, "közfoglalkoztatott", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF3, 7, 3, "önkéntes", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF3, 8, 3, "iskolai közösségi szolgálatot teljesítő", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF3, 9, 3, "nyugdíjas szövetkezet tagja", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF3, 10, 2, "Az önkéntesek által ledolgozott munkaórák száma", false, 8, false);
            //sárgázott cellák
            yellowcells(TablaF3, 5, 4, 10, 4);
            #endregion

            #region tabla F4
            // Tábla F4 lists ten kinds of contracted specialists, with a total.
            ExcelWorksheet TablaF4 = excel.Workbook.Worksheets.Add("Tábla F4");
            TablaF4.PrinterSettings.TopMargin = (decimal)(1.2);
            TablaF4.HeaderFooter.OddHeader.LeftAlignedText = Fejlec1;
            // The grid is 14 rows by 3 columns. Rows 4–14 hold eleven items numbered 1–11, the
            // last of which is "Összesen".
            fullborder(TablaF4, 14, 3);
            cellmerge(TablaF4, 1, 1, 1, 3);
            cellmerge(TablaF4, 2, 1, 3, 1);

            TablaF4.Column(1).Width = 5.71;
            TablaF4.Column(2).Width = 45.00;
            TablaF4.Column(3).Width = 20.00;
            ExcelExportClass.CellTextLeft(TablaF4, 1, 1, "F4. Egyéb szakemberek száma(megbízási és vállalkozási szerződéssel) december 31-én(fő)", true, 8, false);
            ExcelExportClass.CellTextCenter(TablaF4, 2, 1, "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(TablaF4, 2, 2, "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(TablaF4, 2, 3, "Szakemberek száma", false, 8);
            ExcelExportClass.CellTextCenter(TablaF4, 3, 2, "a", false, 8);
            ExcelExportClass.CellTextCenter(TablaF4, 3, 3, "b", false, 8);
            Sorszamfill(TablaF4, 4, 14, 1);
            ExcelExportClass.CellTextLeft(TablaF4, 4, 2, "Orvos", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 5, 2, "Pszichiáter", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 6, 2, "Pszichológus/Családterapeuta", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 7, 2, "Gyógypedagógus", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 8, 2, "Gazdasági, élelmezési szakember", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 9, 2, "Gyógytornász", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 10, 2, "Konduktor", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 11, 2, "Gyógypedagógiai asszisztens", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 12, 2, "Szociális asszisztens", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 13, 2, "Jogi tanácsadó", false, 8, false);
            ExcelExportClass.CellTextLeft(TablaF4, 14, 2, "Összesen", true, 8, false);
            // The yellow range stops at row 13, so the bold total on row 14 is left out.
            yellowcells(TablaF4, 4, 3, 13, 3);

            #endregion

        }
    }
}
