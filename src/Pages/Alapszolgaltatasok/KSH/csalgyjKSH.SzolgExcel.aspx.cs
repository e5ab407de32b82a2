/*
 * Fills an ExcelPackage with the blank family and child welfare statistics questionnaire.
 * Create_Szolg_Excel adds a cover sheet, the staffing sheets F1.1 to F4 and Tables 1 to 14, in
 * that order, and writes only labels, merges, borders and yellow or grey fill, never figures. Two
 * page controls steer it. JelentesEveDDDB's text is compared with three report-year strings,
 * called earliest, middle and latest in these comments, and switches wording and the whole Table
 * 13 layout. TelephelyIdDDDB picks which site identifier is read from the database. One header
 * string built from those database values is shared by every sheet after the cover, and the
 * package is filled but not saved.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using С= synoro.Class.Szoveg;
using synoro.Class;
using synoro.Account;
using synoro.Pages.Alapszolgaltatasok.KSH.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using System.Drawing;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class csalgyjKSH : System.Web.UI.Page
    {
        // az 1.7 tábla sorai (01-06, 11-29), a kiírás és a számolás ugyanebben a sorrendben
        static readonly string[] bagger = new string[6] { "Információnyújtás", "Segítő beszélgetés", "Tanácsadás","Ügyintézéshez segítségnyújtás","Konfliktuskezelés","Kríziskezelés"};
        /// <summary>
        /// Eighteen labels written one per row into Table 7, from row 16 down to row 33, so
        /// bagger2[i] lands on row 16 + i. The Table 7 merges for rows 16-34 and the yellow area
        /// that ends at row 33 both assume exactly this count.
        /// </summary>
        static readonly string[] bagger2 = new string[18] { "Esetkonferencia", "Esetmegbeszélés", "Esetkonzultáció", "Szakmaközi megbeszélés",
            "Szociális és mentálhigiénés csoportmunka", "Egyéni és csoportos készségfejlesztés", "Közösségfejlesztés",
            "Környezettanulmány elkészítésében való közreműködés", "Családlátogatás", "Adományközvetítés","Hátralékkezelési tanácsadás",
            "Munkavállalási, pályaválasztási tanácsadás","Mediáció","Kapcsolattartási ügyelet","Családterápia",
            "Pszichológiai tanácsadás","Jogi tanácsadás","A nevelési-oktatási intézmény gyermekvédelmi feladatainak segítése" };
        // az 1.6 tábla sorai (problématípusok), a kiírás és a számolás ugyanebben a sorrendben
        static readonly string[] skalak5 = new string[18] {"Életviteli", "Családi - kapcsolati konfliktus", "Családon belüli bántalmazás",
            "Elhanyagolás", "     Ebből (04- ből): oktatási, nevelési elhanyagolás",
            "     Ebből (04- ből): felnőttre vonatkozóan (családi, intézményi)", "Gyermeknevelési", "Gyermekintézménybe való beilleszkedési nehézség",
            "Magatartászavar.teljesítményzavar", "Fogyatékosság, retardáció", "Lelki - mentális, pszichiátriai betegség",
            "Szenvedélybetegség", "Egészségi probléma, egészségkárosodás következménye", "Foglalkoztatással kapcsolatos",
            "Anyagi(megélhetési, lakhatással összefüggő)", "Ügyintézéssel kapcsolatos", "Információkéréssel kapcsolatos", "Egyéb" };
        /// <summary>
        /// Every sheet is added by name and then fetched again with Worksheets["name"] for each
        /// call, so each lookup string must match the name given to Worksheets.Add exactly. EPPlus
        /// throws when a sheet is added under a name that already exists, so the package passed in
        /// must not already hold any of these 22 sheets. Rows and columns are 1-based throughout,
        /// as EPPlus cell indexes are. Label arrays are written with a running row counter, so an
        /// array's length fixes how many rows its table uses.
        /// </summary>
        protected void Create_Szolg_Excel(ExcelPackage excel)
        {
            #region Előlap
            // The 39 and 15 passed with the new cover sheet match the cover's extent: the last
            // text is written on row 39 and the widest merges end at column 15.
            CsaladEsGyermekjolet.Class.ExcelExportClass.fullborder(excel.Workbook.Worksheets.Add("Előlap"), 39, 15);
            // &12 sets a 12-point header font, &U turns on underlining and &"Arial,Regular Bold"
            // selects the font, following Excel's header code syntax. Only the words after these
            // codes print as the page header.
            excel.Workbook.Worksheets["Előlap"].HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Előlap";
            #region kinézet
            // Columns 2 to 15 are narrowed to width 7 so the fifteen-column grid of merged blocks
            // fits the page; the loop bound 16 is exclusive. Column 1 keeps its default width.
            for (int i = 2; i < 16; i++)
            {
                excel.Workbook.Worksheets["Előlap"].Column(i).Width = 7;
            }
            // Each merge is read as first row, first column, last row, last column, the same order
            // as the EPPlus Cells[fromRow, fromCol, toRow, toCol] range used on sheet F1.1. Row 1
            // is cut into three blocks, columns 1-6, 7-12 and 13-15. They later receive the office
            // name, the legal basis notice and the registration number.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 1, 1, 4, 6);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 1, 7, 4, 12);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 1, 13, 4, 15);
            // Rows 5, 6, 8 and 9 span the full width. Row 7 is split after column 9 so the
            // data-provider line at (7,1) and the penalty notice at (7,10) sit side by side.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 5, 1, 5, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 6, 1, 6, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 7, 1, 7, 9);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 7, 10, 7, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 8, 1, 8, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 9, 1, 9, 15);
            // Row 10 alternates captions and answer boxes. The captions sit at column 1, columns
            // 4-6 and column 10. The merged boxes at columns 2-3, 7-9 and 11-15 are the ones
            // painted yellow further down.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 10, 2, 10, 3);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 10, 4, 10, 6);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 10, 7, 10, 9);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 10, 11, 10, 15);
            // Row 11 keeps column 1 for the name caption and merges columns 2-15 into one answer
            // box. Row 12 spans the full width for the address heading.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 11, 2, 11, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 12, 1, 12, 15);
            // Row 13 pairs each yellow box with the caption after it. The postcode box (13,1) is
            // captioned in column 2, the town box 3-6 in column 7, the street box 8-11 in column
            // 12, and the house-number box 13-14 in column 15. Row 17 repeats this layout for the
            // site address, so a change to one row usually needs the same change to the other.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 13, 3, 13, 6);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 13, 8, 13, 11);
            // Row 15 holds the site name, with a caption over columns 1-2 and a yellow answer box
            // over columns 3-15.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 15, 1, 15, 2);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 15, 3, 15, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 16, 1, 16, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 17, 3, 17, 6);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 17, 8, 17, 11);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 18, 1, 18, 15);
            // Row 19 is split into two parts. Columns 1-5 form the yellow site-identifier box,
            // under the bold heading written to row 18. Columns 6-15 form a block that receives no
            // text here.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 19, 1, 19, 5);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 19, 6, 19, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 20, 1, 20, 15);
            // Row 22 spans the full width. It later holds the six-line submission notice, which is
            // why it gets a height of 115.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 22, 1, 22, 15);
            // Row 23 holds three date boxes with captions. The year box is the yellow (23,1),
            // captioned at column 2; the month box is yellow 3-5, captioned at 6; the day box is
            // yellow (23,7), captioned at 8. Columns 9-15 are merged further down.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 23, 3, 23, 5);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 24, 1, 24, 15);
            // Rows 25-29 share one four-block grid for name, position, telephone and e-mail:
            // columns 1-4, 5-7, 8-10 and 11-15. Rows 25 and 28 hold the captions, and rows 26 and
            // 29 hold the matching yellow boxes. The first pair is for the approving manager, the
            // second for the person filling in the form.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 25, 1, 25, 4);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 25, 5, 25, 7);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 25, 8, 25, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 25, 11, 25, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 26, 1, 26, 4);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 26, 5, 26, 7);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 26, 8, 26, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 26, 11, 26, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 27, 1, 27, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 28, 1, 28, 4);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 28, 5, 28, 7);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 28, 8, 28, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 28, 11, 28, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 29, 1, 29, 4);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 29, 5, 29, 7);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 29, 8, 29, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 29, 11, 29, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 30, 1, 30, 15);
            // Row 31 splits into the long question over columns 1-13 and a two-column yellow box
            // over 14-15. The box takes the nil-report code listed in row 32.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 31, 1, 31, 13);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 31, 14, 31, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 32, 1, 32, 15);
            // Rows 34-35 and 36-37 are two-row blocks. Each has a caption on the left (columns
            // 1-7, then 1-3) and a yellow free-text area on the right (8-15, then 4-15).
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 34, 1, 35, 7);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 34, 8, 35, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 36, 1, 37, 3);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 36, 4, 37, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 36, 4, 37, 15);
            // Row 38 has the time-spent caption over columns 1-4, the answer cells over 5-6, and
            // the minutes caption merged over 7-15.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 38, 1, 38, 4);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 38, 5, 38, 6);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 38, 7, 38, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 39, 1, 39, 15);
            // These four merges come after the others but overlap none of the earlier cover
            // ranges, so their place in the list does not change the result. Rows 14, 21 and 33
            // are the thin spacer rows that are set to a height of 9 further down.
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 23, 9, 23, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 14, 1, 14, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 21, 1, 21, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Előlap"], 33, 1, 33, 15);
            #endregion
            #region fejrészek
            // Rows 6 and 7 are raised to 45 points. Row 6 holds the two-line title (text, '\n',
            // year) and row 7 the four-line notice at (7,10).
            excel.Workbook.Worksheets["Előlap"].Row(6).Height = 45;
            excel.Workbook.Worksheets["Előlap"].Row(7).Height = 45;

            // The office name goes in the left block of row 1 and the legal basis in the middle
            // block. The third block, (1,13), is filled later as rich text because its number
            // needs its own font size.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 1, 1,
                @"KÖZPONTI STATISZTIKAI HIVATAL",
                true, 12);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 1, 7,
                @"Az adatszolgáltatás a hivatalos statisztikáról szóló 2016. évi CLV. törvény 24. és 26. §-a alapján kötelező",
                true, 8);
            // Only the three year strings are matched, and each branch writes the same title with
            // its own year on the second line. For any other selected text, row 6 stays empty.
            // Later year tests that end in a plain else still give the newer wording, so an
            // unlisted year yields a form that mixes both kinds of output.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 6, 1,
                @"A CSALÁD- ÉS GYERMEKJÓLÉTI SZOLGÁLTATÁSOK ADATAI" + '\n' +
                @"2022",
                true, 17);
            }
            else if (JelentesEveDDDB.SelectedText == "2023")
            {
                CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 6, 1,
                @"A CSALÁD- ÉS GYERMEKJÓLÉTI SZOLGÁLTATÁSOK ADATAI" + '\n' +
                @"2023",
                true, 17);
            }
            else if (JelentesEveDDDB.SelectedText == "2024")
            {
                CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 6, 1,
                @"A CSALÁD- ÉS GYERMEKJÓLÉTI SZOLGÁLTATÁSOK ADATAI" + '\n' +
                @"2024",
                true, 17);
            }
            // The data-provider line is left-aligned in the row 7 block, beside the penalty notice
            // that its embedded '\n' breaks split into four lines.
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 7, 1, @"    Adatszolgáltatók: család - és gyermekjóléti szolgáltatást biztosítók", false, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 7, 10, "Az adatszolgáltatás statisztikai célra történik. \nAz adatszolgáltatás elmulasztása, illetve a hamis adatszolgáltatás a hivatalos\nstatisztikáról szóló 2016.évi CLV.törvény 32 - 33. §-a alapján\n közigazgatási bírság kiszabását vonhatja maga után.", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 8, 1, @"    Az adatszolgáltatás a Stt.felhatalmazása alapján kiadott Országos Statisztikai Adatfelvételi Programról szóló Korm.rendelet alapján történik", false, 8, false);
            // The request for one sheet per site is bold 13 point. The red colour below is added
            // for every year except the latest, and the same test decides the colour of the 'must
            // fill in' run in row 18.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 9, 1, @"    Minden telephelyről külön lapot kérünk kitölteni!", true, 13);
            if (JelentesEveDDDB.SelectedText != "2024")
            {
                excel.Workbook.Worksheets["Előlap"].Cells[9, 1].Style.Font.Color.SetColor(Color.Red);
            }
            #endregion
            #region adatok
            // Rows 8 to 13 and 15 to 17 get 25 points so each caption and answer box has room to
            // write in. Row 14, set to 9, is the gap between the institution block (rows 10-13)
            // and the site block (rows 15-17).
            excel.Workbook.Worksheets["Előlap"].Row(8).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(9).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(10).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(11).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(12).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(13).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(14).Height = 9;
            excel.Workbook.Worksheets["Előlap"].Row(15).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(16).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(17).Height = 25;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 10, 1, @"Törzsszám: ", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 10, 4, @"Statisztikai főtevékenység:", false, 8);
            // The county caption at (10,10) has one wording for the earliest year and another for
            // the middle and latest. For any other year no caption is written, although the yellow
            // box at columns 11-15 is still painted.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 10, 10, @"Megye:", false, 8);
            }
            else if (JelentesEveDDDB.SelectedText == "2023"|| JelentesEveDDDB.SelectedText == "2024")
            {
                CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 10, 10, @"Vármegye:", false, 8);
            }
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 11, 1, @"Neve:", false, 8);
            // Rows 12 and 16 carry the same bold address heading. Row 12 sits over the institution
            // address in row 13, and row 16 over the site address in row 17. Their sub-captions
            // are written by identical calls, so both address rows line up.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 12, 1, @"Címe:", true, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 13, 2, @"ir.szám", false, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 13, 7, @"város, község", false, 8, true);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 13, 12, @"út, utca, tér", false, 8, true);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 13, 15, @"házszám", false, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 16, 1, @"Címe:", true, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 17, 2, @"ir.szám", false, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 17, 7, @"város, község", false, 8, true);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 17, 12, @"út, utca, tér", false, 8, true);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 17, 15, @"házszám", false, 8, false);
            // The row 15 caption names the site. Its place after the address captions does not
            // matter, because each call writes its own cell.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 15, 1, @"Telephely neve:", false, 8);

            excel.Workbook.Worksheets["Előlap"].Row(18).Height = 25;
            // The heading at (18,1) is built from two runs so that only the second, the 'must fill
            // in' note, can turn red. Both runs are set bold. EPPlus starts each added run with
            // the previous run's font, so the explicit setting keeps the second run bold even if
            // the first run's style changes. The using block only scopes the ExcelRange object;
            // the written text stays in the cell.
            using (ExcelRange r = excel.Workbook.Worksheets["Előlap"].Cells[18, 1])
            {
                var s = r.RichText;
                ExcelRichText t = s.Add("Telephelyazonosító");
                t.Bold = true;
                t = s.Add(" (FELTÉTLENÜL KÉRJÜK KITÖLTENI!)");
                t.Bold = true;
                if (JelentesEveDDDB.SelectedText != "2024")
                {
                    t.Color = Color.Red;
                }
            }
            // The deadline text is identical in both branches. Only the alignment differs: left
            // for the latest year and centred for every other year text.
            if (JelentesEveDDDB.SelectedText == "2024")
            {
                CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 20, 1, @"Beérkezési határidő: a tárgyévet követő január 31.", true, 10, false);
            }
            else
            {
                CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 20, 1, @"Beérkezési határidő: a tárgyévet követő január 31.", true, 10);
            }
            // These are the captions for the date boxes of row 23: year after (23,1), month after
            // the 3-5 box, and day after (23,7).
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 23, 2, @"év", false, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 23, 6, @"hó", false, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 23, 8, @"nap", false, 8, false);
            // Row 24 heads the manager block (rows 25-26) and row 27 heads the block for the
            // person filling in the form (rows 28-29). Both heading rows are also painted yellow
            // further down.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 24, 1, @"A kérdőívet jóváhagyó vezető adatai", true, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 25, 1, @"neve", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 25, 5, @"beosztása", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 25, 8, @"telefonszáma", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 25, 11, @"e-mail címe", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 27, 1, @"A kitöltő adatai", true, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 28, 1, @"neve", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 28, 5, @"beosztása", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 28, 8, @"telefonszáma", false, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 28, 11, @"e-mail címe", false, 8);
            // Row 30 heads the nil-report and remarks section, which runs down to row 37.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 30, 1, @"A nemlegesség oka és egyéb megjegyzés", true, 8);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 31, 1, @"Amennyiben az adatszolgáltatása nemleges, kérem, szíveskedjen a megfelelő kódot beírni:", false, 8, false);
            // Codes 201 to 204 listed here are the values meant for the yellow box at row 31,
            // columns 14-15. The row 34 caption asks for a written reason when the code is 204.
            // That reason goes into the yellow area at rows 34-35, columns 8-15.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 32, 1, "    A szervezetnek nincs az adatgyűjtésre vonatkozó tevékenysége (201);  A szervezetnek az adatgyűjtésre vonatkozó tevékenysége megszűnt (202);\n    Az adott időszakban a szervezetnek nincs az adatgyűjtésre vonatkozó tevékenysége(203); Egyéb ok miatt nemleges a jelentés (204)", false, 8, true);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 34, 1, @"Szöveges indoklás (ha a nemlegesség oka 204, feltétlenül kérjük indokolni):", false, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 36, 1, @"Egyéb megjegyzés:", false, 8, false);
            // Row 38 has the time caption and then the 'perc' caption at column 7. The merged
            // cells between them, columns 5-6, take the answer.
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 38, 1, @"A kérdőív kitöltésére fordított idő:", true, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Előlap"], 38, 7, @"perc", false, 8, false);
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Előlap"], 39, 1, @"Köszönjük az együttműködésüket!", true, 8);
            // Rows 21 and 33 are 9-point spacers. Row 22 gets 115 points because the submission
            // notice written below runs to six lines in both of its wordings.
            excel.Workbook.Worksheets["Előlap"].Row(21).Height = 9;

            excel.Workbook.Worksheets["Előlap"].Row(22).Height = 115;
            excel.Workbook.Worksheets["Előlap"].Row(33).Height = 9;
            excel.Workbook.Worksheets["Előlap"].Row(23).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(26).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(29).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(32).Height = 25;
            excel.Workbook.Worksheets["Előlap"].Row(38).Height = 25;

            // The registration-number cell gets two runs. The caption, ending in '\n', is the
            // first run and keeps the cell's normal font. The number alone is bold 15 point.
            // Centring for this cell is set after the rich text, further down.
            using (ExcelRange r = excel.Workbook.Worksheets["Előlap"].Cells[1, 13])
            {
                var s = r.RichText;
                s.Add("Nyilvántartási szám:" + "\n");
                ExcelRichText t = s.Add(@"1696");
                t.Bold=true;
                t.Size=15;
            }
            // Two wordings of the submission notice fill (22,1). One is used for the latest year,
            // and the else branch covers every other year text, including an unlisted one.
            if (JelentesEveDDDB.SelectedText == "2024")
            {
                using (ExcelRange r = excel.Workbook.Worksheets["Előlap"].Cells[22, 1])
                {
                    var s = r.RichText;
                    // Add returns the new run, so a style can be set directly on the call. EPPlus
                    // copies the previous run's font into each new run. Any run that must look
                    // different therefore resets Bold or Color explicitly, and a run with no
                    // setting looks like the one before it.
                    s.Add("Beküldés módja: ").Bold = true;
                    s.Add("a KSH ELEKTRA rendszerén keresztül ").Bold=false;
                    ExcelRichText a = s.Add(@"https://elektra.ksh.hu " + "\n");
                    a.Bold = true;
                    a.Color = System.Drawing.Color.Blue;
                    // Bold and Color are reset because this run follows the blue bold link.
                    // Without the reset, the question text would also print blue and bold.
                    ExcelRichText b = s.Add(@"Adatszolgáltatással kapcsolatos kérdéseit felteheti ");
                    b.Bold = false;
                    b.Color = System.Drawing.Color.Black;
                    s.Add("közvetlenül az adatgyűjtésért felelős munkatársunknak ").Bold = true;
                    s.Add("a" + "\n").Bold=false;
                    ExcelRichText c = s.Add(@"https://www.ksh.hu/hataridonaplo" + "\n");
                    c.Bold = true;
                    c.Color = System.Drawing.Color.Blue;
                    // The same reset after the second link sets the text back to black and not
                    // bold.
                    ExcelRichText d = s.Add(@"oldalon a ");
                    d.Bold = false;
                    d.Color = System.Drawing.Color.Black;
                    s.Add("törzsszámuk megadását követően ").Bold = true;
                    s.Add("lekérdezett elérhetőségeken," + "\n").Bold = false;
                    // No style is set, so this run takes Bold = false from the run just before it.
                    s.Add("vagy írásban a ");
                    s.Add("„Lépjen velünk kapcsolatba”").Bold = true;
                    s.Add(" rendszeren:" + "\n").Bold=false;
                    // The last link is blue and bold like the other two. Nothing follows it, so no
                    // reset is needed.
                    ExcelRichText e = s.Add(@"https://www.ksh.hu/kapcsolat");
                    e.Bold = true;
                    e.Color = System.Drawing.Color.Blue;
                }
            }
            else
            {
                // In the older wording the first address is part of a plain run. The first blue
                // run is the parenthesised one at the end of the third line.
                using (ExcelRange r = excel.Workbook.Worksheets["Előlap"].Cells[22, 1])
                {
                    var s = r.RichText;
                    s.Add("Beküldés módja: ").Bold = true;
                    s.Add(@"a KSH ELEKTRA rendszerén keresztül – http://elektra.ksh.hu " + "\n").Bold = false;
                    // These two runs set nothing, so they keep Bold = false from the run above.
                    s.Add(@"A kitöltéssel és adattovábbítással kapcsolatban kérdéseit felteheti közvetlenül az adatgyűjtésért felelős munkatársunknak" + "\n");
                    s.Add(@"                  akár telefonon akár e-mailen ");
                    ExcelRichText tx = s.Add(@"(http://www.ksh.hu/nyomtatvanyok)," + "\n");
                    tx.Bold = true;
                    tx.Color = System.Drawing.Color.Blue;
                    // The text is reset to black and not bold after the blue run, as in the other
                    // wording.
                    ExcelRichText te = s.Add(@"vagy fordulhat a KSH-ELEKTRA ügyfélszolgálathoz a ");
                    te.Bold = false;
                    te.Color = System.Drawing.Color.Black;
                    // The bold run is followed by one that turns bold off again, so only this run
                    // stands out.
                    s.Add(@"06 80 200 766").Bold = true;
                    s.Add(@"-os ingyenes zöld számon," + "\n").Bold = false;
                    s.Add(@"illetve írásban a honlapról elérhető ");
                    s.Add(@"„Lépjen velünk kapcsolatba”").Bold = true;
                    s.Add(@" rendszeren keresztül:" + "\n").Bold = false;
                    ExcelRichText e = s.Add(@"(https://www.ksh.hu/kapcsolat).");
                    e.Bold = true;
                    e.Color = System.Drawing.Color.Blue;
                }
            }

            // Alignment is applied to the top-left cell of each merged block after its rich text
            // has been written. A merged area shows that cell's value and format.
            excel.Workbook.Worksheets["Előlap"].Cells[1, 13].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            excel.Workbook.Worksheets["Előlap"].Cells[1, 13].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            excel.Workbook.Worksheets["Előlap"].Cells[22, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            excel.Workbook.Worksheets["Előlap"].Cells[22, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;

            #endregion
            #region sargázó cellák
            // Yellow marks the boxes meant for the respondent. Each range repeats a merge made
            // above; for example, 10,2-10,3 is the register-number box captioned at (10,1).
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 10, 2, 10, 3);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 10, 7, 10, 9);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 10, 11, 10, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 11, 2, 11, 15);
            // (13,1) and (17,1) are single unmerged cells: the postcode boxes of the two address
            // rows.
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 13, 1, 13, 1);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 13, 3, 13, 6);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 13, 8, 13, 11);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 13, 13, 13, 14);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 17, 1, 17, 1);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 17, 3, 17, 6);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 17, 8, 17, 11);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 17, 13, 17, 14);
            // These are the site name box on row 15 and the site identifier box on row 19.
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 15, 3, 15, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 19, 1, 19, 5);
            // These are the three date boxes of row 23; their captions sit in the cells between
            // them.
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 23, 1, 23, 1);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 23, 3, 23, 5);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 23, 7, 23, 7);
            // Rows 24 and 27 are painted yellow even though they hold the section headings written
            // above.
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 24, 1, 24, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 26, 1, 26, 4);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 26, 5, 26, 7);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 26, 8, 26, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 26, 11, 26, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 27, 1, 27, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 29, 1, 29, 4);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 29, 5, 29, 7);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 29, 8, 29, 10);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 29, 11, 29, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 30, 1, 30, 15);
            // This is the nil-report code box. The next two ranges are the reason and remark
            // areas. Row 38 is painted across all fifteen columns, its captions included.
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 31, 14, 31, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 34, 8, 35, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 36, 4, 37, 15);
            CsaladEsGyermekjolet.Class.ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Előlap"], 38, 1, 38, 15);
            #endregion
            #endregion
            #region Tabla 1.1
            // 0 means no specific site. The dropdown values "0" and "-1" both leave it at 0. Any
            // other value must be an integer string; otherwise int.Parse throws a FormatException
            // and the export stops before any table sheet is filled.
            int _TelephelyId = 0;
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
            {
                _TelephelyId = int.Parse(TelephelyIdDDDB.SelectedValue);
            }

            // F1.1 is added before its header text exists. The header string is built from the
            // database next and is then reused for this sheet and every sheet after it.
            excel.Workbook.Worksheets.Add("Tábla F1.1");
            // Each header field starts as a run of underscores and is replaced only when its query
            // returns non-empty text. A missing value therefore prints as a line that can be
            // filled in by hand.
            string _Torzsszam = "_____________", _Statfotev = "_____________",
                _Megye = "_____________", _Telephazon = "_____________";
            StringBuilder _SQL = new StringBuilder();
            // The first query reads the register number, main activity and county code of the
            // institution whose module key is 'Szolgalat'. Only the single row handed back by
            // RetriveOneRow is used.
            _SQL.Append("SELECT I.Torzsszam TorzsSzam, I.StatFotev FoTev, I.MegyeKod Megye");
            _SQL.Append(" FROM Intezmeny AS I");
            _SQL.Append(" WHERE I.ModulAzon='Szolgalat' ");

            // The DataRow is indexed by the SELECT aliases TorzsSzam, FoTev and Megye. Renaming an
            // alias without renaming its lookup makes DataRow throw an ArgumentException.
            DataRow _row = DataBaseFuncClass.RetriveOneRow(_SQL.ToString(), con);
            // A NULL column comes back as DBNull, whose ToString() is the empty string. NULL and
            // empty text therefore both keep the underscore default.
            if (_row["TorzsSzam"].ToString().Length > 0)
            {
                _Torzsszam = _row["TorzsSzam"].ToString();
            }
            if (_row["FoTev"].ToString().Length > 0)
            {
                _Statfotev = _row["FoTev"].ToString();
            }
            if (_row["Megye"].ToString().Length > 0)
            {
                _Megye = _row["Megye"].ToString();
            }
            // The builder is cleared and reused. With no site chosen, the identifier is the
            // institution's own IntTelephelyAzon. Otherwise it is the chosen site's
            // Telephelyazonosito, still limited to the 'Szolgalat' institution.
            _SQL.Clear();
            if (_TelephelyId == 0)
            {
                _SQL.Append("SELECT I.IntTelephelyAzon TelephAzon");
                _SQL.Append(" FROM Intezmeny AS I");
                _SQL.Append(" WHERE I.ModulAzon='Szolgalat' ");
            }
            else
            {
                _SQL.Append("SELECT T.Telephelyazonosito TelephAzon");
                _SQL.Append(" FROM IntezmenyTelephely AS T");
                _SQL.Append(" LEFT OUTER JOIN Intezmeny AS I ON I.IntezmenyID = T.IntezmenyID");
                _SQL.Append(" WHERE T.telephelyID = " + _TelephelyId + " AND I.ModulAzon='Szolgalat' ");
            }

            _row = DataBaseFuncClass.RetriveOneRow(_SQL.ToString(), con);
            // Both queries alias their column TelephAzon, so one lookup serves both branches. A
            // DBNull value again leaves the underscores.
            if (_row["TelephAzon"].ToString().Length > 0)
            {
                _Telephazon = _row["TelephAzon"].ToString();
            }

            // &7 is the Excel header code for a 7-point font, and the '\n' moves the site
            // identifier onto a second header line. For example, register number 100, main
            // activity 200 and county 13 with no site identifier print those three values on line
            // one. Line two then shows underscores after the site caption.
            string _yellowString = @"&7A gazdasági szervezet adatai             Törzsszám: " + _Torzsszam +
                "             Statisztikai főtevékenység: " + _Statfotev + "             Megyekód: " + _Megye +
                "\nA telephely azonosítószáma: " + _Telephazon;//van egy strin amiben kkitöltjük a fenti egyediadatokat majd ezt kell alkalmazni nkem head dzónáknál
            // The top margin is raised to 1.2 so the two-line header fits above the grid. Every
            // later sheet repeats this margin and the same header text.
            excel.Workbook.Worksheets["Tábla F1.1"].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla F1.1"].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Row 1 holds the right-aligned care-type caption over columns 10-12 and the yellow
            // write-in line over 13-16, whose thick bottom border is set below. Rows 2-4 and 5-6
            // are the merged title and description blocks.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 1, 10, 1, 12);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 1, 13, 1, 16);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 2, 1, 4, 20);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 5, 1, 6, 18);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 7, 1, 7, 20);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 8, 1, 8, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 9, 1, 9, 3);
            // Row 10 has three captions, each merged over several columns and each followed by a
            // single yellow cell. The pairs are 1-4 then (10,5), 9-11 then (10,12), and 17-19 then
            // (10,20). The row is 23.25 points high to fit the two-line captions.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 10, 1, 10, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 10, 9, 10, 11);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 10, 17, 10, 19);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F1.1"], 11, 1, 11, 7);
            excel.Workbook.Worksheets["Tábla F1.1"].Row(10).Height = 23.25;

            // These yellow cells are the care-type line and the three single boxes of row 10.
            // Those boxes are not merged, and the thin borders set below outline them.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla F1.1"], 1, 13, 1, 16);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla F1.1"], 10, 5, 10, 5);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla F1.1"], 10, 12, 10, 12);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla F1.1"], 10, 20, 10, 20);
            // Cells[1, 13, 1, 16] is the EPPlus range from row 1, column 13 to row 1, column 16.
            // Its thick bottom border draws the write-in line for the care type.
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[1, 13, 1, 16].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thick;
            // Wrap and centring are set on the merged block's top-left cell before its rich text
            // is written. The two-line title needs wrapping for its '\n' break to show.
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[2, 1].Style.WrapText = true;
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[2, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[2, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla F1.1"].Cells[2, 1])
            {
                var s = r.RichText;
                // The spaced-out heading is bold 15 point. The next run sets size 10 explicitly
                // because a new run copies the previous run's size.
                ExcelRichText q = s.Add(@"1.) C S A L Á D - É S   G Y E R M E K J Ó L É T I   S Z O L G Á L T A T Á S " + "\n");
                q.Bold = true;
                q.Size = 15;
                ExcelRichText t = s.Add(@"A blokkot csak a 311-as ellátási típusnál kell kitölteni." + "\n");
                t.Bold = true;
                t.Size = 10;
            }
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[5, 1].Style.WrapText = true;
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[5, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[5, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla F1.1"].Cells[5, 1])
            {
                var s = r.RichText;
                ExcelRichText c = s.Add(@"Az alkalmazásban állók létszáma; az egyéb munkakörökben dolgozó személyek, az állományba nem tartozó munkavállalók és egyéb szakemberek száma december 31-én, ellátástípusonként" + "\n");
                c.Bold = true;
                c.Size = 10;
                // Bold is switched off here because this run would otherwise copy the bold setting
                // of the run before it.
                ExcelRichText b = s.Add(@"Telephelyenként és ellátástípusonként kérjük kitölteni!");
                b.Bold = false;
                b.Size = 10;
            }
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F1.1"], 8, 1,
                @"Alkalmazásban állók", true, 10, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F1.1"], 9, 1,
                @"F1. Szakmai munkakörök", true, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F1.1"], 10, 1,
                "A fenntartó által szakmai munkakörben engedélyezett álláshelyek száma \ndecember 31-én:", false, 8, true);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F1.1"], 10, 9,
                "Ebből betöltetlen álláshelyek száma \ndecember 31-én:", false, 8, true);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F1.1"], 10, 17,
                "Ebből nyugdíjas alkalmazásban \nállók létszáma december 31-én:", false, 8, true);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F1.1"], 11, 1,
                @"F1.1. Teljes munkaidőben alkalmazásban állók létszáma december 31-én", true, 8, false);
            // The care-type caption is right-aligned so it ends next to the write-in line that
            // starts at column 13.
            ExcelExportClass.CellTextRight(excel.Workbook.Worksheets["Tábla F1.1"], 1, 10,
                @"Ellátástípus kódja és megnevezése:", false, 8);
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[10, 5].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[10, 12].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            excel.Workbook.Worksheets["Tábla F1.1"].Cells[10, 20].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // One ClsStatFormatum instance builds the body of F1.1 and of the three sheets after
            // it. The 12 passed for F1.1 and F1.1.1 is the row just below the section caption
            // written to row 11 here.
            ClsStatFormatum creatCls = new ClsStatFormatum();
            creatCls.Create_F1_1(excel.Workbook.Worksheets["Tábla F1.1"], 12, С.DolgozoTipusSz);
            #endregion
            #region Tabla 1.1.1
            // For F1.1.1 this method sets only the margin and header. Everything else comes from
            // Create_F1_1_1, which is called with the same 12 and С.DolgozoTipusSz as F1.1.
            excel.Workbook.Worksheets.Add("Tábla F1.1.1");
            excel.Workbook.Worksheets["Tábla F1.1.1"].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla F1.1.1"].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            creatCls.Create_F1_1_1(excel.Workbook.Worksheets["Tábla F1.1.1"], 12, С.DolgozoTipusSz);
            #endregion
            #region Tabla 1.2
            // F1.2 and F1.2.1 are created the same way, but their builder calls take no row
            // argument.
            excel.Workbook.Worksheets.Add("Tábla F1.2");
            excel.Workbook.Worksheets["Tábla F1.2"].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla F1.2"].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            creatCls.Create_F1_2(excel.Workbook.Worksheets["Tábla F1.2"], С.DolgozoTipusSz);
            #endregion
            #region Tabla 1.2.1
            excel.Workbook.Worksheets.Add("Tábla F1.2.1");
            excel.Workbook.Worksheets["Tábla F1.2.1"].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla F1.2.1"].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            creatCls.Create_F1_2_1(excel.Workbook.Worksheets["Tábla F1.2.1"], С.DolgozoTipusSz);
            #endregion
            #region Tabla F2
            // Table F2 covers two job groups and a total, in columns a to e.
            excel.Workbook.Worksheets.Add("Tábla F2");
            excel.Workbook.Worksheets["Tábla F2"].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla F2"].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla F2"], 7, 6);
            // The row-number caption spans rows 2-4 of column 1. The group, total and public-work
            // captions span rows 2-3. (3,3)-(3,4) places 'személyek száma' under the two
            // employment-type captions.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F2"], 1, 1, 1, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F2"], 2, 2, 3, 2);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F2"], 2, 5, 3, 5);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F2"], 2, 6, 3, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F2"], 2, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F2"], 3, 3, 3, 4);
            // Column 2 is wide for the group names. Columns 3-6 get 12 each for the counts; the
            // loop bound 7 is exclusive.
            excel.Workbook.Worksheets["Tábla F2"].Column(1).Width = 5.71;
            excel.Workbook.Worksheets["Tábla F2"].Column(2).Width = 40;
            for (int i = 3; i < 7; i++)
            {
                excel.Workbook.Worksheets["Tábla F2"].Column(i).Width = 12;
            }
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F2"], 1, 1,
              @"F2. Egyéb munkakörökben dolgozó személyek száma december 31-én (fő)", true, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 2, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 2, 2,
                @"Munkaköri csoport", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 2, 3,
                "Teljes munka-\nidőben alkalma-\nzásban álló", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 2, 4,
                "Részmunka-\nidőben alkalma-\nzásban álló", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 3, 3,
                @"személyek száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 2, 5,
                @"Személyek száma összesen (d=b+c)", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 2, 6,
                "Ebből (d-ből): közfoglalkozta-\ntott személyek száma", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F2"], 5, 2,
              @"Gazdasági, műszaki, ügyviteli", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F2"], 6, 2,
               @"Kisegítő (fizikai)", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F2"], 7, 2,
             @"Összesen", true, 8, false);
            // Yellow covers rows 5-6 and columns 3-6. The total row 7 is left unpainted.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla F2"], 5, 3, 6, 6);
            // Sorszamfill numbers rows 5 to 7: the two job groups and the total.
            Sorszamfill(excel.Workbook.Worksheets["Tábla F2"], 5, 7, 1);
            // hexa steps through the letters with char ++. The loop i = 2..6 writes a, b, c, d, e
            // into row 4, so column 5 gets 'd', the letter used in the '(d=b+c)' caption at (2,5).
            // The same variable is reset to 'a' before each later letter row.
            char hexa = 'a';
            for (int i = 2; i < 7; i++)
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F2"], 4, i,
                   hexa.ToString(), false, 8);
                hexa++;
            }


            #endregion
            #region Tabla F3
            // Table F3 has a single value column, column 4, for rows 5-10.
            excel.Workbook.Worksheets.Add("Tábla F3");
            excel.Workbook.Worksheets["Tábla F3"].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla F3"].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            excel.Workbook.Worksheets["Tábla F3"].Column(3).Width = 35;
            excel.Workbook.Worksheets["Tábla F3"].Column(1).Width = 5.71;
            excel.Workbook.Worksheets["Tábla F3"].Column(4).Width = 15;
            
            // Row 1 is 35 points high for the 12-point bold section title.
            excel.Workbook.Worksheets["Tábla F3"].Row(1).Height = 35;
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla F3"], 10, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 1, 1, 1, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 2, 1, 2, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 3, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 3, 2, 3, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 4, 2, 4, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 5, 2, 5, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 10, 2, 10, 3);
            // The 'Ebből' caption at (6,2) is merged over rows 6-9 so the four sub-items in column
            // 3 share it. Rows 5 and 10 span columns 2-3 because they have no sub-item.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F3"], 6, 2, 9, 2);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 1, 1,
              @"Állományba nem tartozók (a fent jelzett ellátástípusra vonatkozóan kérjük kitölteni)", true, 12, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 2, 1,
              @"F3. Egyéb. állományba nem tartozó munkavállalók száma tárgyév során összesen(fő)", true, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F3"], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F3"], 3, 2,
                @"Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F3"], 3, 4,
                @"Munkavállalók száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F3"], 4, 2,
                @"a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F3"], 4, 4,
                 @"b", false, 8);
            // Numbers rows 5 to 10: the total, its four sub-items and the volunteer-hours row.
            Sorszamfill(excel.Workbook.Worksheets["Tábla F3"], 5, 10, 1);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 5, 2,
              @"Számuk összesen", true, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F3"], 6, 2,
               @"Ebből:", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 6, 3,
                 @"közfoglalkoztatott", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 7, 3,
                  @"önkéntes", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 8, 3,
                  @"iskolai közösségi szolgálatot teljesítő", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 9, 3,
                  @"nyugdíjas szövetkezet tagja", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F3"], 10, 2,
                  @"Az önkéntesek által ledolgozott munkaórák száma", false, 8, false);
            // Yellow covers column 4 from row 5 to row 10, so on this sheet the total row 5 is
            // also an input.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla F3"], 5,4,10,4);
            #endregion
            #region Tabla F4
            excel.Workbook.Worksheets.Add("Tábla F4");
            excel.Workbook.Worksheets["Tábla F4"].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla F4"].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Table F4 has ten specialist rows (4-13) and a total (14).
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla F4"], 14, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F4"], 1, 1, 1, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla F4"], 2, 1, 3, 1);
            excel.Workbook.Worksheets["Tábla F4"].Column(1).Width = 5.71;
            excel.Workbook.Worksheets["Tábla F4"].Column(2).Width = 45;
            excel.Workbook.Worksheets["Tábla F4"].Column(3).Width = 20;
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 1, 1,
             @"F4. Egyéb szakemberek száma (megbízási és vállalkozási szerződéssel) december 31-én (fő)", true, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F4"], 2, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F4"], 2, 2,
                @"Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F4"], 2, 3,
               @"Szakemberek száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F4"], 3, 2,
                   @"a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla F4"], 3, 3,
                   @"b", false, 8);
            // Numbers rows 4 to 14, the total row included. Only rows 4-13 are painted yellow
            // below.
            Sorszamfill(excel.Workbook.Worksheets["Tábla F4"], 4, 14, 1);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 4, 2,
             @"Orvos", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 5, 2,
              @"Pszichiáter", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 6, 2,
              @"Pszichológus/Családterapeuta", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 7, 2,
              @"Gyógypedagógus", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 8, 2,
              @"Gazdasági, élelmezési szakember", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 9, 2,
              @"Gyógytornász", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 10, 2,
              @"Konduktor", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 11, 2,
              @"Gyógypedagógiai asszisztens", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 12, 2,
              @"Szociális asszisztens", false, 8, false);
             ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 13, 2,
              @"Jogi tanácsadó", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla F4"], 14, 2,
              @"Összesen", true, 8, false);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla F4"], 4, 3, 13, 3);
            #endregion
            #region Tabla 1.
            // Table 1 is the settlement list. Only the code column 3, rows 4-20, is painted
            // yellow.
            excel.Workbook.Worksheets.Add("Tábla 1.");
            excel.Workbook.Worksheets["Tábla 1."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 1."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 1."], 14, 3);
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 1."], 20, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 1."], 1, 1, 1, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 1."], 2, 1, 2, 3);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 1."], 1, 1,
              @"1.1 A szolgálat által ellátott települések listája", true, 8, false);
            // The three-line note, with two '\n' breaks, needs the 35-point row 2 set below.
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 1."], 2, 1,
              "A kérdőív további részét az ellátott települések szerint kell kitölteni, ezért kérjük sorolja fel az önök által ellátott településeket és jelölje, hogy" +
              "\n" +
              "volt - e onnan ellátottja." +
              "\n" +
              "Azt a települést, ahol a szolgálat található, kérjük az első sorban szerepeltetni", false, 8, true);
            excel.Workbook.Worksheets["Tábla 1."].Column(1).Width = 9;
            excel.Workbook.Worksheets["Tábla 1."].Column(2).Width = 74;
            excel.Workbook.Worksheets["Tábla 1."].Column(3).Width = 14;
            excel.Workbook.Worksheets["Tábla 1."].Row(2).Height = 35;
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 1."], 3, 1,
                @"Település azonosítója", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 1."], 3, 2,
                @"Település neve", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 1."], 3, 3,
                @"Volt ellátottja (1 -es kód), nem volt ellátottja (2 -es kód)", false, 8);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 1."], 4, 3, 20, 3);
            #endregion
            #region Tabla 2.
            // Table 2 counts persons by how the service was used, by sex and by age band, in
            // columns a to k.
            excel.Workbook.Worksheets.Add("Tábla 2.");
            excel.Workbook.Worksheets["Tábla 2."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 2."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 2."], 14, 3);
            // Eight age-band headers are written left to right from column 4 to column 11. The
            // ninth band, 62 and older, is written separately to column 12.
            string[] skalak = new string[8] { "0 - 2", "3 - 5", "6 - 13","14 - 17", "18 - 24", "25 - 34", "35 - 49","50 - 61" };
            excel.Workbook.Worksheets["Tábla 2."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 2."].Column(2).Width = 12;
            excel.Workbook.Worksheets["Tábla 2."].Column(3).Width = 30;
            // Columns 4 to 13 get width 8; the loop bound 14 is exclusive. Column 14, the family
            // count, keeps the default width.
            for (int i = 4; i < 14; i++)
            {
                excel.Workbook.Worksheets["Tábla 2."].Column(i).Width = 8;
            }
            excel.Workbook.Worksheets["Tábla 2."].Row(2).Height = 55;
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 2."], 17, 14);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 1, 1, 1, 14);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 2, 1, 2, 14);
            // The row-number, usage-mode and sex/age captions span header rows 3-6. (4,4)-(5,11)
            // places 'éves' under the eight band headers. Columns 12-14 have captions over rows
            // 3-5, and row 6 holds the column letters.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 3 , 1, 6 , 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 3, 2, 6, 2);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 3, 3, 6, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 4, 4, 5, 11);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 3, 12, 5, 12);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 3, 13, 5, 13);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 3, 14, 5, 14);
            // The usage-mode captions run down column 2 over their row groups: rows 7-10 for use
            // under an agreement and rows 11-16 for use without one. The 99 total row spans
            // columns 2-3.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 7, 2, 10, 2);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 11, 2, 16, 2);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 2."], 17, 2, 17, 3);
            // The title is made of three runs. The first sets bold size 8. 'személyek' only adds
            // underlining and inherits bold size 8. The third run only removes the underlining
            // again.
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 2."].Cells[1, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"1.2. A szolgálatnál megjelent igénybe vevő ");
                a.Bold = true;
                a.Size = 8;
                s.Add(@"személyek").UnderLine = true;
                s.Add(@" száma nem és korcsoport szerint (fő) (Nem halmozott adat!)").UnderLine = false;
            }
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 2."].Cells[2, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"A táblázatban mindenkit szerepeltetni kell, aki valamilyen szolgáltatást együttműködési megállapodás alapján, vagy nem együttműködési megállapodáshoz kötődően igénybe vett." + "\n" + "A táblázatot tárgyév január 1. – december 31.vonatkozásában kell kitölteni, településenként." + "\n");
                a.Bold = false;
                a.Size = 8;
                // AppendLine ends each consistency rule with Environment.NewLine rather than the
                // bare '\n' used in the other runs. The two rules tie this table's totals to
                // Tables 1.3, 1.4 and 1.8.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("1.2. tábla 03.sor j) oszlop = 1.3. tábla 99.sor a) oszlop = 1.4. tábla 99. sor a) oszlop = 1.8 tábla 99. sor");
                sb.AppendLine("1.2 tábla 02.sor j) oszlop = 1.3 tábla 99.sor b) oszlop = 1.4 tábla 99.sor c) oszlop");
                s.Add((sb).ToString()).Bold = false;
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 3, 2,
                "Igénybevétel\nmódja", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 3, 3,
                @"Nem, életkor", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 4, 4,
                   "éves", false, 8);
            // ho is the column counter, so skalak[0] goes to (3,4) and skalak[7] to (3,11).
            int ho = 4;
            foreach (string item in skalak)
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 3, ho, 
                    item, false, 8);
                ho++;
            }

            // Numbers rows 7-16. Row 17 gets '99' as literal text below.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 2."], 7, 16, 1);
            // Eleven letters go to columns 4 to 14. Column 12 (62 and older) gets 'i', so the
            // total column 13, captioned '(a - i)', gets 'j', and column 14 gets 'k'.
            hexa = 'a';
            for (int i = 4; i < 15; i++)
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 6, i,
                    hexa.ToString(), false, 8);
                hexa++;
            }

            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 3, 12,
                    "62 éves\nés\nidősebb", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 3, 13,
                 "Összesen\n(a - i)", true, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 3, 14,
                   "Családok\nszáma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 7, 2,
                   "Együttműködési megállapodás alapján", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 11, 2,
                "Nem együttműködési megállapodás alapján", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 7, 3,
                   "Férfi", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 8, 3,
                   "Nő", false, 8, false);
            // The total rows name their parts by serial number. Row 9 sums 01+02, the Férfi and Nő
            // rows 7 and 8. Row 13 sums 05+06, rows 11 and 12. On this sheet, serial number equals
            // row minus 6.
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 9, 3,
                   "Összesen (01+02 sor)", true, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 10, 3,
                  "   Ebből (03-ból): központ által\n   továbbított / központtól érkező", false, 8, true);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 11, 3,
                   "Férfi", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 12, 3,
                   "Nő", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 13, 3,
                   "Összesen (05+06 sor)", true, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 14, 3,
                  "   ebből: a gyermekvédelmi gondoskodás\n   keretébe tartozó hatósági\n   intézkedésbe bevont személyek", false, 8, true);
             ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 15, 3,
                  "   ebből (07-ból): központ által\n   továbbított / központtól érkező", false, 8, true);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 16, 3,
                   "   ebből (07-ból): egyszeri alkalommal", false, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 2."], 17, 1,
                   "99", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 2."], 17, 2,
                   "Összesen (03+07 sor)", true, 8, false);
            // Yellow skips the computed rows 9, 13 and 17 and the total column 13. Column 14 is
            // first painted for rows 7-16 as a whole.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 2."], 7, 4, 8,12);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 2."], 10,4,12,12);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 2."], 14, 4, 16, 12);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 2."], 7, 14, 16, 14);
            // The greys are applied after the yellow that covers the same column-14 cells, so rows
            // 7-8, 11-12 and 16 end up grey. Family counts then stay open only in rows 9, 10, 13,
            // 14 and 15.
            ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 2."], 7, 14, 8, 14);
            ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 2."], 11, 14, 12, 14);
            ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 2."], 16, 14, 16, 14);

            #endregion
            #region Tabla 3.
            // Table 3 counts persons by economic activity, with two value columns, a and b.
            excel.Workbook.Worksheets.Add("Tábla 3.");
            excel.Workbook.Worksheets["Tábla 3."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 3."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Six labels for rows 5 to 10. The total caption at row 11 adds 01+02+03+06 and leaves
            // out the two 'Ebből' sub-rows 04 and 05 (rows 8 and 9).
            string[] skalak2 = new string[6] { "Foglalkoztatott", "Munkanélküli", "Inaktív", "   Ebből (03-ból): nyugdíjas", 
                "   Ebből(03 - ból): 15 éves vagy idősebb tanuló","Eltartott 0 - 14 éves korú gyermek"};
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 3."], 11, 4);
            excel.Workbook.Worksheets["Tábla 3."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 3."].Column(2).Width = 45;
            excel.Workbook.Worksheets["Tábla 3."].Column(3).Width = 20;
            excel.Workbook.Worksheets["Tábla 3."].Column(4).Width = 20;
            excel.Workbook.Worksheets["Tábla 3."].Row(2).Height = 50;
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 3."], 1, 1, 1, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 3."], 2, 1, 2, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 3."], 3, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 3."], 3, 2, 4, 2);
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 3."].Cells[1, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"1.3. A szolgáltatást igénybe vevő ");
                a.Bold = true;
                a.Size = 8;
                s.Add(@"személyek").UnderLine = true;
                s.Add(@" száma gazdasági aktivitás szerint (Nem halmozott adat!)").UnderLine = false;
            }
            excel.Workbook.Worksheets["Tábla 3."].Cells[2, 1].Style.WrapText = true;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 3."].Cells[2, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"A táblázatban mindenkit szerepeltetni kell, aki valamilyen szolgáltatást ");
                a.Bold = false;
                a.Size = 8;
                s.Add(@"együttműködési megállapodás").UnderLine = true;
                s.Add(@" alapján igénybe vett." + "\n" + "A táblázatot tárgyév január 1. – december 31.vonatkozásában kell kitölteni, településenként." + "\n").UnderLine = false;
                // This run sets nothing, so it keeps size 8 and no underlining from the run before
                // it.
                s.Add(@"1.2. tábla 03. sor j) oszlopa = 1.3. tábla 99. sor a) oszlop  = 1.4. tábla 99. sor a) oszlop = 1.8. tábla 99. sor" + "\n" + "1.2.tábla 02.sor j) oszlop = 1.3 tábla 99.sor b) oszlop = 1.4 tábla 99.sor c) oszlop");
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 3."], 3, 1,
                   "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 3."], 3, 2,
                  "Gazdasági aktivitás", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 3."], 3, 3,
                 "Fő", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 3."], 3, 4,
                 "Ebből (a-ból): nő/lány", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 3."], 4, 3,
                  "a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 3."], 4, 4,
                "b", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 3."], 11, 1,
                "99", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 3."], 11, 2,
                 "Összesen (01+02+03+06 sor)", true, 8, false);
            Sorszamfill(excel.Workbook.Worksheets["Tábla 3."], 5, 10, 1);
            // ho2 starts at row 5, so skalak2[0] lands on row 5 and skalak2[5] on row 10. The same
            // variable is reset and reused as a row counter for Tables 7, 10, 11 and 12.
            int ho2 = 5;
            foreach (string item in skalak2)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 3."], ho2, 2,
                  item, false, 8, false);
                ho2++;
            }
            // Yellow covers rows 5-10 in columns 3-4. The total row 11 is left out.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 3."], 5, 3, 10, 4);
            #endregion
            #region Tabla 4.
            // Table 4 counts persons by highest education level, in columns a to c.
            excel.Workbook.Worksheets.Add("Tábla 4.");
            excel.Workbook.Worksheets["Tábla 4."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 4."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Seven education levels for rows 5 to 11, with the total at row 12.
            string[] skalak3 = new string[7] { "Általános iskola nyolc osztályánál kevesebb", "Általános iskola nyolc osztálya", "Befejezett szakmunkásképző iskola, szakiskola", 
                "Befejezett szakközépiskola","Befejezett gimnázium","Érettségire épülő befejezett OKJ iskola","Felsőfokú iskola (főiskola, egyetem)"};
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 4."], 12, 5);
            excel.Workbook.Worksheets["Tábla 4."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 4."].Column(2).Width = 60;
            excel.Workbook.Worksheets["Tábla 4."].Column(3).Width = 13.8;
            excel.Workbook.Worksheets["Tábla 4."].Column(4).Width = 13.8;
            excel.Workbook.Worksheets["Tábla 4."].Column(5).Width = 13.8;
            excel.Workbook.Worksheets["Tábla 4."].Row(2).Height = 50;
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 4."], 1, 1, 1, 5);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 4."], 2, 1, 2, 5);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 4."], 3, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 4."], 3, 2, 4, 2);
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 4."].Cells[1, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"1.4. A szolgáltatást igénybe vevő ");
                a.Bold = true;
                a.Size =8;
                s.Add(@"személyek").UnderLine = true;
                s.Add(@" legmagasabb iskolai végzettség szerint (Nem halmozott adat!)").UnderLine=false;
            }
            excel.Workbook.Worksheets["Tábla 4."].Cells[2, 1].Style.WrapText = true;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 4."].Cells[2, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"A táblázatban mindenkit szerepeltetni kell, aki valamilyen szolgáltatást ");
                a.Bold = false;
                a.Size=8;
                s.Add(@"együttműködési megállapodás alapján").UnderLine = true;
                s.Add(@" igénybe vett." + "\n" + "A táblázatot tárgyév január 1. – december 31.vonatkozásában kell kitölteni, településenként." + "\n").UnderLine=false;
                s.Add(@"1.2. tábla 03. sor j) oszlopa = 1.3. tábla 99. sor a) oszlop  = 1.4. tábla 99. sor a) oszlop = 1.8. tábla 99. sor" + "\n" + "1.2.tábla 02.sor j) oszlop = 1.3 tábla 99.sor b) oszlop = 1.4 tábla 99.sor c) oszlop");
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 3, 1,
                  "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 3, 2,
                  "Iskolai végzettség", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 3, 3,
                  "Fő", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 3, 4,
                  "Ebből (a-ból):\n0 - 17 éves", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 3, 5,
                  "Ebből (a-ból):\nnő/lány", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 4, 3,
                  "a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 4, 4,
                 "b", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 4, 5,
                 "c", false, 8);
            Sorszamfill(excel.Workbook.Worksheets["Tábla 4."], 5, 11, 1);
            int ho3 = 5;
            foreach (string item in skalak3)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 4."], ho3, 2,
                  item, false, 8, false);
                ho3++;
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 4."], 12, 1,
                        "99", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 4."], 12, 2,
                 "Összesen (01 - 07 sorok összege)", true, 8, false);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 4."], 5, 3, 11, 5);
            // Grey is painted after the yellow over rows 7-11 of column 4, the under-18 column.
            // From the third level on (skalak3[2] at row 7), only the total and female columns
            // stay open.
            ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 4."], 7, 4, 11, 4);
            #endregion
            #region Tabla 5.
            // Table 5 counts families by composition, in a single value column.
            excel.Workbook.Worksheets.Add("Tábla 5.");
            excel.Workbook.Worksheets["Tábla 5."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 5."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Seven family types for rows 4 to 10. This table has no letter row, so the data
            // starts right under the row-3 captions.
            string[] skalak4 = new string[7] { "Egyedül élő", "Házastársi (élettársi) kapcsolatban együtt élők gyermek nélkül", "Házastársi (élettársi) kapcsolatban együtt élők 1-2 gyermekkel (eltartott fiatal felnőttel)", 
                "Házastársi (élettársi) kapcsolatban együtt élők 3 vagy több gyermekkel (eltartott fiatal felnőttel)","Egy szülő/törvényes képviselő 1-2 gyermekkel (eltartott fiatal felnőttel)",
                "Egy szülő/törvényes képviselő 3 vagy több gyermekkel (eltartott fiatal felnőttel)","Egyéb"};
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 5."], 11, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 5."], 1, 1, 1, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 5."], 2, 1, 2, 3);
            excel.Workbook.Worksheets["Tábla 5."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 5."].Column(2).Width = 65.25;
            excel.Workbook.Worksheets["Tábla 5."].Column(3).Width = 20;
            excel.Workbook.Worksheets["Tábla 5."].Row(2).Height = 35;
            excel.Workbook.Worksheets["Tábla 5."].Row(7).Height = 15;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 5."].Cells[1, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"1.5. A szolgáltatást igénybe vevő ");
                a.Bold = true;
                a.Size = 8;
                s.Add(@"családok").UnderLine = true;
                s.Add(@" száma a család összetétele szerint (Nem halmozott adat!)").UnderLine = false;
            }
            excel.Workbook.Worksheets["Tábla 5."].Cells[2, 1].Style.WrapText = true;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 5."].Cells[2, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"A táblázatban minden családot szerepeltetni kell, aki valamilyen szolgáltatást ");
                a.Bold = false;
                a.Size = 8;
                s.Add(@"együttműködési megállapodás alapján").UnderLine = true;
                s.Add(@" igénybe vett." + "\n" + "A táblázatot tárgyév január 1. – december 31.vonatkozásában kell kitölteni, településenként." + "\n").UnderLine = false;
                s.Add(@"1.2. tábla 03. sor k) oszlop = 1.5. tábla 99. sor = 1.6. tábla 99. sor a) oszlop");
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 5."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 5."], 3, 2,
               "Családi összetétel", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 5."], 3, 3,
               "Családok száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 5."], 11, 1,
               "99", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 5."], 11, 2,
               "Összesen (01 - 07 sorok összege)", true, 8, false);
            // Numbers rows 4-10. The total row 11 gets '99' as literal text above.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 5."], 4, 10, 1);
            int ho4 = 4;
            foreach (string item in skalak4)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 5."], ho4, 2,
                  item, false, 8, false);
                ho4++;
            }
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 5."], 4, 3, 10, 3);
            #endregion
            #region Tabla 6.
            // Table 6 counts families by primary problem, plus the cumulative number of problems.
            excel.Workbook.Worksheets.Add("Tábla 6.");
            excel.Workbook.Worksheets["Tábla 6."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 6."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            excel.Workbook.Worksheets["Tábla 6."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 6."].Column(2).Width = 45;
            for (int i = 3; i < 7; i++)
            {
                excel.Workbook.Worksheets["Tábla 6."].Column(i).Width = 9.9;
            }
            excel.Workbook.Worksheets["Tábla 6."].Row(2).Height = 50;
            excel.Workbook.Worksheets["Tábla 6."].Row(3).Height = 30;
            // Table 6 spans rows 1-25 and columns 1-6.
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 6."], 25, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 1, 1, 1, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 2, 1, 2, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 3, 1, 6, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 3, 2, 6, 2);
            // Each of the two value columns takes two worksheet columns: a is 3-4 and b is 5-6.
            // The captions cover rows 3-5 and the letters sit in row 6.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 3, 3, 5, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 3, 5, 5, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 6, 3, 6, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], 6, 5, 6, 6);




            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 6."].Cells[1, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"1.6. A szolgáltatást igénybe vevő ");
                a.Bold = true;
                a.Size = 8;
                s.Add(@"családok").UnderLine = true;
                s.Add(@" száma elsődleges probléma szerint és a problémák halmozott száma").UnderLine = false;
            }
            excel.Workbook.Worksheets["Tábla 6."].Cells[2, 1].Style.WrapText = true;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 6."].Cells[2, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"A táblázatban minden családot szerepeltetni kell, aki valamilyen szolgáltatást ");
                a.Bold = false;
                a.Size = 8;
                s.Add(@"együttműködési megállapodás alapján").UnderLine = true;
                s.Add(@" igénybe vett." + "\n" + " Az elsődleges problémát a halmozott oszlopban is meg kell ismételni." + "\n" + "A táblázatot tárgyév január 1. – december 31.vonatkozásában kell kitölteni, településenként." + "\n").UnderLine = false;
                s.Add(@"1.2. tábla 03.sor k) oszlop = 1.5. tábla 99.sor = 1.6. tábla 99.sor a) oszlop");
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 6."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 6."], 3, 2,
               "A probléma típusa", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 6."], 3, 3,
              "Családok száma az elsődleges probléma szerint", false, 8);            
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 6."], 3, 5,
              "Problémák halmozott száma (db) (elsődlegessel együtt)", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 6."], 6, 3,
              "a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 6."], 6, 5,
              "b", false, 8);
            // Every data row from 7 to the total row 25 gets the same two column pairs merged, 38
            // merges in all.
            for (int i = 7; i < 26; i++)
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], i, 3, i, 4);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 6."], i, 5, i, 6);
            }
            // Rows 7-24 hold exactly the 18 entries of skalak5, and row 25 is the '99' total.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 6."], 7, 24, 1);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 6."], 25, 1,
              "99", false, 8);
            // The total adds 01-04 and 07-18. It leaves out 05 and 06, the two 'Ebből' sub-rows
            // that skalak5[4] and skalak5[5] write to rows 11 and 12.
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 6."], 25, 2,
               "Összesen (01-04, illetve 07-18 sorok összege)", true, 8, false);
            // ho5 walks rows 7-24, so skalak5[0] is at row 7 and skalak5[17] at row 24.
            int ho5 = 7;
            foreach (string item in skalak5)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 6."], ho5, 2,
                  item, false, 8, false);
                ho5++;
            }
            // Yellow covers both merged value pairs for rows 7-24. The total row stays white.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 6."], 7, 3, 24, 6);
            #endregion
            #region Tabla 7.
            excel.Workbook.Worksheets.Add("Tábla 7.");
            excel.Workbook.Worksheets["Tábla 7."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 7."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Table 7 spans rows 1-34 and columns 1-5. Serial number equals row minus 4 here, so
            // the 'ebből (09-ből)' row 14 breaks down row 13.
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 7."], 34, 5);
            excel.Workbook.Worksheets["Tábla 7."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 7."].Column(2).Width = 30;
            excel.Workbook.Worksheets["Tábla 7."].Column(3).Width = 28.5;
            excel.Workbook.Worksheets["Tábla 7."].Column(4).Width = 13.175;
            excel.Workbook.Worksheets["Tábla 7."].Column(5).Width = 13.175;
            excel.Workbook.Worksheets["Tábla 7."].Row(2).Height = 45;
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], 1, 1, 1, 5);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], 2, 1, 2, 5);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], 3, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], 3, 2, 4, 3);
            // Rows 5-10, the six bagger entries, merge columns 2-3 into one label cell; the loop
            // bound 11 is exclusive.
            for(int i = 5;i<11;i++)
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], i, 2, i, 3);
            }
            // Rows 11-15 use column 2 as a group caption and column 3 for sub-items. Rows 11-12
            // cover cash and in-kind access, and rows 13-15 cover referral.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], 11, 2, 12, 2);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], 13, 2, 15, 2);
            // Rows 16 to 34 merge columns 2-3 again, for the 18 bagger2 labels and the total row.
            for(int i = 16; i < 35; i++)
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 7."], i, 2, i, 3);
            }
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 1, 1,
                @"1.7. A szakmai tevékenységek adatai (az év folyamán)", true, 8, false);
            excel.Workbook.Worksheets["Tábla 7."].Cells[2, 1].Style.WrapText = true;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 7."].Cells[2, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"A táblázatban minden családot szerepeltetni kell, ");
                a.Bold = false;
                a.Size = 8;
                s.Add(@"aki valamilyen szolgáltatást").Bold = true;
                s.Add(@", ").Bold = false;
                s.Add(@"együttműködési megállapodás alapján vagy nem együttműködési megállapodás alapján").UnderLine = true;
                ExcelRichText b = s.Add(@" igénybe vett." + "\n");
                b.UnderLine = false;
                b.Bold = true;
                s.Add(@"A táblázatot tárgyév január 1. - december 31.vonatkozásában kell kitölteni, településenként.").Bold=false;
            }
            // Numbers rows 5 to 33, 29 rows in all. The total at row 34 gets '99' as text.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 7."], 5, 33, 1);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 7."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 7."], 3, 2,
               "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 7."], 3, 4,
              "Szakmai\ntevékenységek\nhalmozott száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 7."], 3, 5,
              "Szolgáltatásban\nrészesülők száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 7."], 4, 4,
              "a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 7."], 4, 5,
              "b", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 11, 2,
             "Közvetítés ellátásokhoz való hozzáféréshez", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 13, 2,
             "Közvetítés", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 11, 3,
             "pénzbeli", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 12, 3,
             "természetbeli", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 13, 3,
             "másik szolgáltatáshoz", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 14, 3,
             "   ebből (09-ből): átmeneti gondozásba", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 15, 3,
             "család- és gyermekjóléti központhoz", false, 8, false);
            // bagger fills rows 5-10. ho2 is then reset to 16, skipping the five group rows 11-15
            // written by hand above.
            ho2 = 5;
            foreach (string item in bagger)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], ho2, 2,
                  item, false, 8, false);
                ho2++;
            }
            // bagger2[0] goes to row 16 and bagger2[17] to row 33, the last yellow row.
            ho2 = 16;
            foreach (string item in bagger2)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], ho2, 2,
                  item, false, 8, false);
                ho2++;
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 7."], 34, 1,
             "99", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 7."], 34, 2,
            "Összesen (01 - 09, illetve 11 - 29 sorok összege)", true, 8, false);
            // Yellow covers rows 5-33 in both value columns. Grey then covers (19,5), the
            // recipients cell of bagger2[3] at row 16 + 3, so that row keeps only the activity
            // count.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 7."], 5, 4, 33, 5);
            ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 7."], 19, 5, 19, 5);

            #endregion
            #region Tabla 8.
            // Table 8 has three rows and a total.
            excel.Workbook.Worksheets.Add("Tábla 8.");
            excel.Workbook.Worksheets["Tábla 8."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 8."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 8."], 7, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 8."], 1, 1, 1, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 8."], 2, 1, 2, 3);
            excel.Workbook.Worksheets["Tábla 8."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 8."].Column(2).Width = 60;
            excel.Workbook.Worksheets["Tábla 8."].Column(3).Width = 22;
            excel.Workbook.Worksheets["Tábla 8."].Row(2).Height = 25;
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 8."], 1, 1,
             @"1.8. Együttműködési megállapodás alapján nyújtott szociális segítőtevékenység(az év folyamán)", true, 8, false);
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 8."].Cells[2, 1])
            {
                var s = r.RichText;
                // Size 8 is set on the first run only; the second run copies it.
                s.Add(@"A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni, településenként." + "\n").Size = 8;
                s.Add(@"1.2. tábla 03. sor j) oszlopa = 1.3. tábla 99. sor a) oszlop = 1.4. tábla 99. sor a) oszlop = 1.8. tábla 99. sor");
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 8."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 8."], 3, 2,
               "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 8."], 3, 3,
              "Szolgáltatásban\nrészesülők száma", false, 8);
            // Numbers rows 4 to 6. Row 7 gets '99' as text.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 8."], 4, 6, 1);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 8."], 7, 1,
             "99", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 8."], 4, 2,
             "Saját ügykörben végzett tevékenység", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 8."], 5, 2,
             "Egyéni gondozási nevelési terv megvalósításába központ által bevonva", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 8."], 6, 2,
             "Szociális válsághelyzetben lévő kiskorú várandós anya gondozása", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 8."], 7, 2,
             "Összesen (01+02+03)", true, 8, false);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 8."], 4, 3, 6, 3);

            #endregion
            #region Tabla 9.
            // Table 9 has three rows and no total row; all three are painted yellow.
            excel.Workbook.Worksheets.Add("Tábla 9.");
            excel.Workbook.Worksheets["Tábla 9."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 9."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 9."], 6, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 9."], 1, 1, 1, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 9."], 2, 1, 2, 3);
            excel.Workbook.Worksheets["Tábla 9."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 9."].Column(2).Width = 60;
            excel.Workbook.Worksheets["Tábla 9."].Column(3).Width = 22.14;
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 9."], 1, 1,
             @"1.9. Átmeneti gondozásban részesülő gyermekek családjával végzett gondozási tevékenység (Halmozott adat!)", true, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 9."], 2, 1,
             @"A táblázatot tárgyév január 1. - december 31. vonatkozásában kell kitölteni, településenként.", false, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 9."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 9."], 3, 2,
               "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 9."], 3, 3,
              "Száma", false, 8);
            Sorszamfill(excel.Workbook.Worksheets["Tábla 9."], 4, 6, 1);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 9."], 4, 2,
             "Érintett gyermekek", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 9."], 5, 2,
             "     Ebből (01-ből): védelembe vett gyermekek", false, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 9."], 6, 2,
             "Érintett családok", false, 8, false);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 9."], 4, 3, 6, 3);
            #endregion
            #region Tabla 10.
            // Table 10 covers prevention and other services, in columns a to d.
            excel.Workbook.Worksheets.Add("Tábla 10.");
            excel.Workbook.Worksheets["Tábla 10."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 10."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Eight activity labels for rows 5 to 12; the last entry contains a '\n'.
            string[] bagger3 = new string[8] { "Játszóház (csak gyermekeknek)", "Klub", "Csoport", "     Ebből (03-ból): tematikus csoport", "Korrepetálás, fejlesztő foglalkozás", 
                "Szabadidős rendezvény", "Iskolai szünidős táborok","Ifjúsági információs és tanácsadó\nszolgáltatás" };
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 10."], 13, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 10."], 1, 1, 1, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 10."], 2, 1, 2, 6);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 10."], 3, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 10."], 3, 2, 4, 2);
            excel.Workbook.Worksheets["Tábla 10."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 10."].Column(2).Width = 32;
            excel.Workbook.Worksheets["Tábla 10."].Column(3).Width = 16;
            for (int i = 4; i < 7; i++)
            {
                excel.Workbook.Worksheets["Tábla 10."].Column(i).Width = 13.175;
            }
            excel.Workbook.Worksheets["Tábla 10."].Row(2).Height = 45;
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 10."], 1, 1,
          "1.10. A prevenciós és egyéb szolgáltatások adatai", true, 8, false);
            excel.Workbook.Worksheets["Tábla 10."].Cells[2, 1].Style.WrapText = true;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 10."].Cells[2, 1])
            {
                var s = r.RichText;
                ExcelRichText a = s.Add(@"A táblázatban mindenkit szerepeltetni kell, ");
                a.Bold = false;
                a.Size = 8;
                s.Add(@"aki valamilyen szolgáltatást ").Bold = true;
                ExcelRichText b = s.Add(@"együttműködési megállapodás alapján vagy nem együttműködési megállapodás alapján");
                b.Bold = false;
                b.UnderLine = true;
                ExcelRichText d = s.Add(@" igénybe vett." + "\n");
                d.UnderLine = false;
                d.Bold=true;
                s.Add("\n");
                s.Add(@"A táblázatot tárgyév január 1. - december 31.vonatkozásában kell kitölteni, településenként.").Bold=false;
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 3, 2,
               "Megnevezés", false, 8);
            // The column-a caption wording depends on the year. The earliest year gets one text,
            // and every other year text gets the other. Both texts use "\r\n" breaks.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 3, 3,
                      "Szakmai \r\ntevékenységek \r\nhalmozott száma (a \r\nmegvalósító település \r\nszerint)", false, 8);
            }
            else
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 3, 3,
                    "A szoldáltatás által \r\nellátott településen \r\nmegvalósító szakmai \r\ntevékenységek \r\nhalmozott száma", false, 8);
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 3, 4,
              "Szolgáltatásban részesülők száma (lakóhely szerint)", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 3, 5,
               "Ebből (b-ből):\n0 - 17 évesek", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 3, 6,
                "Ebből (b-ből): együttműködési megállapodással rendelkező személyek", false, 8);
            // Letters a-d go to columns 3-6, matching the 'b-ből' references in the captions of
            // columns 5 and 6.
            hexa = 'a';
            for (int i = 3; i < 7; i++)
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 4, i,
                   hexa.ToString(), false, 8);
                hexa++;
            }
            ho2 = 5;
            foreach (string item in bagger3)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 10."], ho2, 2,
                  item, false, 8, false);
                ho2++;
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 10."], 13, 1,
              "99", false, 8);
            // The total adds 01-03 and 05-08. It leaves out 04, the 'Ebből' sub-row that
            // bagger3[3] writes to row 8.
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 10."], 13, 2,
             "Összesen(01 + 02 + 03 + 05 + 06 + 07 + 08 sorok összege)", true, 8, true);
            // Numbers rows 5-12. The total row 13 gets '99' as text.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 10."], 5, 12, 1);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 10."], 5, 3, 12, 6);
            // Grey is applied after yellow on row 5, columns 4-6. For the first activity, only
            // column a, the activity count, stays open.
            ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 10."], 5, 4, 5, 6);
            #endregion
            #region Tabla 11.
            // Table 11 counts the signals sent by the detection and signalling system, by source,
            // in columns a to c.
            excel.Workbook.Worksheets.Add("Tábla 11.");
            excel.Workbook.Worksheets["Tábla 11."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 11."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Both arrays hold 26 labels in the same order and differ only in entry 23, the county
            // wording. The choice uses the same earliest-year test as elsewhere, and the labels
            // fill rows 5 to 30.
            string[] bagger4;
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                bagger4 = new string[26]{ "Egészségügyi szolgáltató", "     Ebből (01-ből): védőnői jelzés", "Személyes gondoskodást nyújtó szociális szolgáltatók",
                "     Ebből(03 - ból): család - és gyermekjóléti szolgálat","     Ebből(03 - ból): család - és gyermekjóléti központ","Kisgyermekek napközbeni ellátását nyújtók","Átmeneti gondozást biztosítók","Menekülteket befogadó állomás, menekültek átmeneti szállása",
                "Köznevelési intézmény, szakképző intézmények", "Rendőrség", "Ügyészség, bíróság", "Pártfogó felügyelői szolgálat","Egyesület, alapítvány, egyházi jogi személy","Áldozatsegítés és kárenyhítés feladatait ellátó szervezet",
                "Országos Kríziskezelő és Információs Telefonszolgálat","Állampolgár,-gyermek és felnőtt érdekeit képviselő társadalmi szervezet","Önkormányzat, jegyző","Foglalkoztatás-felügyeleti hatóság",
                "Katasztrófavédelem","Közüzemi szolgáltatók","Gyermekjogi / ellátottjogi képviselő / betegjogi képviselő",
                "Hivatásos gondnok","Javítóintézet","Gyermekvédelmi és gyámügyi feladatkörében eljáró fővárosi és\nmegyei kormányhivatal","Állam fenntartói feladatainak ellátására a Kormány rendeletében kijelölt\nszerv","Büntetés-végrehajtási intézet, büntetés-végrehajtási pártfogó felügyelő"};
            }
            else
            {
                bagger4 = new string[26]{ "Egészségügyi szolgáltató", "     Ebből (01-ből): védőnői jelzés", "Személyes gondoskodást nyújtó szociális szolgáltatók",
                "     Ebből(03 - ból): család - és gyermekjóléti szolgálat","     Ebből(03 - ból): család - és gyermekjóléti központ","Kisgyermekek napközbeni ellátását nyújtók","Átmeneti gondozást biztosítók","Menekülteket befogadó állomás, menekültek átmeneti szállása",
                "Köznevelési intézmény, szakképző intézmények", "Rendőrség", "Ügyészség, bíróság", "Pártfogó felügyelői szolgálat","Egyesület, alapítvány, egyházi jogi személy","Áldozatsegítés és kárenyhítés feladatait ellátó szervezet",
                "Országos Kríziskezelő és Információs Telefonszolgálat","Állampolgár,-gyermek és felnőtt érdekeit képviselő társadalmi szervezet","Önkormányzat, jegyző","Foglalkoztatás-felügyeleti hatóság",
                "Katasztrófavédelem","Közüzemi szolgáltatók","Gyermekjogi / ellátottjogi képviselő / betegjogi képviselő",
                "Hivatásos gondnok","Javítóintézet","Gyermekvédelmi és gyámügyi feladatkörében eljáró fővárosi és\nvármegyei kormányhivatal","Állam fenntartói feladatainak ellátására a Kormány rendeletében kijelölt\nszerv","Büntetés-végrehajtási intézet, büntetés-végrehajtási pártfogó felügyelő"};
            }
            // Table 11 spans rows 1-32 and columns 1-5.
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 11."], 32, 5);
            excel.Workbook.Worksheets["Tábla 11."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 11."].Column(2).Width = 55;
            for (int i = 3; i < 6; i++)
            {
                excel.Workbook.Worksheets["Tábla 11."].Column(i).Width = 13.175;
            }
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 11."], 1, 1, 1, 5);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 11."], 2, 1, 2, 5);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 11."], 3, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 11."], 3, 2, 4, 2);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 11."], 1, 1,
          "1.11. Az észlelő- és jelzőrendszer által küldött jelzések száma (Halmozott adat!)", true, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 11."], 2, 1,
          "A táblázatot tárgyév január 1. - december 31. vonatkozásában kell kitölteni, településenként.", false, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 3, 2,
               "Megnevezés", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 3, 3,
              "0 - 17 évesekkel kapcsolatosan megküldött jelzések száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 3, 4,
              "Nagykorú (18 éves és idősebb) személyekkel kapcsolatosan megküldött jelzések száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 3, 5,
              "a) és b) oszlopból a család - és gyermekjóléti szolgálat / központ által továbbított jelzések száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 4, 3,
                 "a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 4, 4,
                "b", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 4, 5,
               "c", false, 8);
            // Rows 5-30 are numbered by Sorszamfill below. Rows 31 and 32 get their serial numbers
            // as text: '99' for the total and '27' for the count of persons. 27 follows the 26
            // numbered rows.
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 31, 1,
              "99", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 11."], 32, 1,
             "27", false, 8);
            // The total adds 01, 03 and 06-26. It leaves out the sub-rows 02, 04 and 05, which are
            // rows 6, 8 and 9, the three 'Ebből' entries of bagger4.
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 11."], 31, 2,
              "Összesen (01; 03; 06 - 26 sorok összege)", true, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 11."], 32, 2,
            "A jelzésekkel érintett személyek száma (nem halmozott adat)", true, 8, false);
            Sorszamfill(excel.Workbook.Worksheets["Tábla 11."], 5, 30, 1);
             ho2 = 5;
            // ho2 starts at row 5, so bagger4[0] is at row 5 and bagger4[25] at row 30.
            foreach (string item in bagger4)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 11."], ho2, 2,
                  item, false, 8, true);
                ho2++;
            }

            // Yellow covers rows 5-30 and row 32. The total row 31 stays white.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 11."], 5, 3, 30, 5);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 11."], 32, 3, 32, 5);
            #endregion
            #region Tabla 12.
            // Table 12 counts minors newly taken into care, by how contact was made.
            excel.Workbook.Worksheets.Add("Tábla 12.");
            excel.Workbook.Worksheets["Tábla 12."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 12."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Six contact modes for rows 5 to 10, with the total at row 11.
            string[] bagger6 = new string[6] { "Önkéntes (szülő kezdeményezte)", "Önkéntes (gyerkem kezdeményezte)", "Szülővel közösen",
            "Más család- és gyermekjóléti szolgálat vagy központ által kezdeményezett, ide átirányított","Jelzőrendszer által kezdeményezett",
                "A gyámhatóság által kezdeményezett"};
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 12."], 11, 4);
            excel.Workbook.Worksheets["Tábla 12."].Column(1).Width = 5.71;
            excel.Workbook.Worksheets["Tábla 12."].Column(2).Width = 62;
            for (int i = 3; i < 5; i++)
            {
                excel.Workbook.Worksheets["Tábla 12."].Column(i).Width = 15;
            }
            excel.Workbook.Worksheets["Tábla 12."].Row(1).Height = 25;
            excel.Workbook.Worksheets["Tábla 12."].Row(2).Height = 35;
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 12."], 1, 1, 1, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 12."], 2, 1, 2, 4);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 12."], 3, 1, 4, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 12."], 3, 2, 4, 2);
            // Numbers rows 5-10 before any label exists. The order is free because each call
            // writes its own cells.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 12."], 5, 10, 1);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 12."], 1, 1,
          "1.12. Új együttműködési megállapodás alapján szociális segítő tevékenységben érintett kiskorúak (0- 17 évesek) száma a\nkapcsolatfelvétel módja szerint (Nem halmozott adat!)", true, 8, true);
            excel.Workbook.Worksheets["Tábla 12."].Cells[2, 1].Style.WrapText = true;
            using (ExcelRange r = excel.Workbook.Worksheets["Tábla 12."].Cells[2,1])
            {
                var s = r.RichText;
                // Five runs. After the two bold, underlined words, the next run resets both Bold
                // and UnderLine, because each run copies the one before it.
                ExcelRichText a = s.Add(@"A táblázatot tárgyév január 1. - december 31. vonatkozásában kell kitölteni, településenként." + "\n");
                a.Bold = false;
                a.Size = 8;
                s.Add(@"A táblázatban azokat ");
                ExcelRichText b = s.Add(@"gyermekeket");
                b.Bold = true;
                b.UnderLine= true;
                ExcelRichText c = s.Add(@" kell szerepeltetni, akik valamilyen szolgáltatást együttműködési megállapodás alapján ");
                c.Bold = false;
                c.UnderLine = false;
                ExcelRichText d = s.Add(@"újként");
                d.UnderLine = true;
                d.Bold = true;
                ExcelRichText e = s.Add(@" vettek" + "\n" + @"igénybe a tárgyév folyamán.");
                e.Bold = false;
                e.UnderLine = false;
            }
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 12."], 11, 1,
            "99", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 12."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 12."], 3, 2,
               "Kapcsolatfelvétel módja", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 12."], 3, 3,
              "Gyermekek \nszáma", false, 8);
            // The escaped quotes put a quoted form title inside the caption.
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 12."], 3, 4,
              "Ebből(a - ból): azon gyermekek száma, akikre vonatkozóan a 235 / 1997 Korm. Rendeletben meghatározott \"Gyermekeink védelmében\" c. adatlap kitöltésre került  (veszélyeztetettség okán)", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 12."], 4, 3,
             "a", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 12."], 4, 4,
              "b", false, 8);
            ho2 = 5;
            foreach (string item in bagger6)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 12."], ho2, 2,
                  item, false, 8, false);
                ho2++;
            }
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 12."], 11, 2,
            "Összesen (01 - 06 sorok összege)", true, 8, false);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 12."], 5, 3, 10, 4);
            #endregion
            #region Tabla 13.
            // Table 13 covers endangered minors. Its row layout is chosen by year, with one layout
            // for the earliest year and another for the middle and latest.
            excel.Workbook.Worksheets.Add("Tábla 13.");
            excel.Workbook.Worksheets["Tábla 13."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 13."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // The three Table 13 arrays depend on the year: for the earliest year they hold 4, 6
            // and 7 labels, and for any other year 4, 2 and 2. bagger7 always fills rows 7-10.
            // bagger8 fills rows 16-21 or 16-17, and bagger9 fills rows 23-29 or 19-20. Every
            // merge and colour range below follows these counts.
            string[] bagger7, bagger8, bagger9;
            bagger7 = JelentesEveDDDB.SelectedText == "2022" ? new string[4]{ "nevelési probléma", "szülők, család életvitele (szenvedélybetegségek, antiszociális viselkedés)",
                "családi konfliktus", "szülő(k) betegsége"} : new string[4] { "lakhatási probléma", "szülő(k) egészségi problémái",
                "családi szerkezeti", "szülők család életvitele, életvezetési problémája" };
                bagger8 = JelentesEveDDDB.SelectedText == "2022" ? new string[6]{ "egyéb személyek, rokonok általi veszélyeztetés", "iskolai kirekesztés, erőszak", 
                "kortárs csoport negatív hatása","elégtelen lakáskörülmények","kilakoltatás veszélye","munkanélküliség"} : new string[2] { "iskolai kirekesztés, erőszak",
                "kortárs csoport negatív hatása"};
                bagger9 = JelentesEveDDDB.SelectedText == "2022" ? new string[7]{ "gyermekintézménybe való beilleszkedési nehézség", "drogfogyasztás", "alkoholfogyasztás", 
                "játékszenvedély","csavargás","tankötelezettség elmulasztása (50 tanóra és egyéb)","egyéb"} : new string[2] {"drogfogyasztás", "csavargás" };
            // The earliest year gets a 40-row, 8-column grid, and the middle and latest years a
            // 29-row, 10-column grid. Any other text gets no grid call, although the label arrays
            // and some else branches still apply.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 13."], 40, 8);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 13."], 29, 10);
            }
            excel.Workbook.Worksheets["Tábla 13."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 13."].Column(2).Width = 9.645;
            excel.Workbook.Worksheets["Tábla 13."].Column(3).Width = 13.175;
            excel.Workbook.Worksheets["Tábla 13."].Column(4).Width = 22;
            // Value columns 5-10 are widened for the earliest layout but only 5-8 for the newer
            // one. Columns 9 and 10 of the newer grid therefore keep their default width.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                for (int i = 5; i < 11; i++)
                {
                    excel.Workbook.Worksheets["Tábla 13."].Column(i).Width = 10;
                }
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                for (int i = 5; i < 9; i++)
                {
                    excel.Workbook.Worksheets["Tábla 13."].Column(i).Width = 10;
                }
            }
            // Group and closing rows get taller heights: 21 points for the one-line bold totals,
            // and 33 for row 2 and for the three-line closing question (row 39 or row 28).
            if (JelentesEveDDDB.SelectedText == "2022")
            {

                excel.Workbook.Worksheets["Tábla 13."].Row(2).Height = 33;
                excel.Workbook.Worksheets["Tábla 13."].Row(5).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(34).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(6).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(8).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(36).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(30).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(22).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(39).Height = 33;
                excel.Workbook.Worksheets["Tábla 13."].Row(40).Height = 21;
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                excel.Workbook.Worksheets["Tábla 13."].Row(2).Height = 33;
                excel.Workbook.Worksheets["Tábla 13."].Row(5).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(6).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(18).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(21).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(23).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(24).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(25).Height = 21;
                excel.Workbook.Worksheets["Tábla 13."].Row(28).Height = 33;
                excel.Workbook.Worksheets["Tábla 13."].Row(29).Height = 21;
            }

            // Title rows 1-2 span the full width, 8 or 10 columns. In both layouts the 'Okok'
            // caption covers rows 3-4, columns 2-5.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 1, 1, 1, 8);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 2, 1, 2, 8);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 3, 1, 4, 1);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 3, 2, 4, 5);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 1, 1, 1, 10);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 2, 1, 2, 10);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 3, 1, 4, 1);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 3, 2, 4, 5);
            }

            // Rows 5 and 6, the grand total and the environment group total, span columns 2-5. The
            // 'Ebből (02-ből)' caption in column 2 runs down the environment rows: 7-21 in the
            // earliest layout and 7-17 in the newer one.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 5, 2, 5, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 6, 2, 6, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 7, 2, 21, 2);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 5, 2, 5, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 6, 2, 6, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 7, 2, 17, 2);
            }

            // Rows 7-10 hold the bagger7 labels. The earliest layout merges columns 3-4 because
            // column 5 is one tall merge there; the newer layout uses columns 3-5.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                for (int i = 7; i < 11; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 3, i, 4);
                }
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                for (int i = 7; i < 11; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 3, i, 5);
                }
            }
            // Newer layout only: rows 11-15 merge columns 4-5 for the fizikai, lelki and szexuális
            // sub-labels. In the earliest layout, column 5 is already part of the tall merge.
            if (JelentesEveDDDB.SelectedText == "2023"|| JelentesEveDDDB.SelectedText == "2024")
            {
                for (int i = 11; i < 16; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 4, i, 5);
                }
            }

            // For every year, column 3 merges rows 11-13 for the abuse caption over its three
            // sub-rows, and rows 14-15 for the neglect caption over its two.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 11, 3, 13, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 14, 3, 15, 3);
            // The rows after neglect hold bagger8: rows 16-21 for the earliest year (6 labels) and
            // rows 16-17 otherwise (2 labels).
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                for (int i = 16; i < 22; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 3, i, 4);
                }
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                for (int i = 16; i < 18; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 3, i, 5);
                }
            }

            // The behaviour group total is row 22 (columns 2-4) in the earliest layout and row 18
            // (columns 2-5) in the newer one.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 22, 2, 22, 4);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 18, 2, 18, 5);
            }

            // The 'Ebből' caption over the bagger9 rows covers rows 23-29 for the earliest year.
            // It covers rows 19-20 in the else branch, which also catches unlisted years.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 23, 2, 29, 2);
            }
            else
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 19, 2, 20, 2);
            }

            if (JelentesEveDDDB.SelectedText == "2022")
            {
                // Earliest layout only: column 5 is merged from row 7 to row 34. The 'okból
                // veszélyeztetettek' caption written at (7,5) then reads beside every cause label
                // in rows 7-34.
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 7, 5, 34, 5);
            }

            // The bagger9 label cells are columns 3-4 of rows 23-29, or columns 3-5 of rows 19-20.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                for (int i = 23; i < 30; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 3, i, 4);
                }
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                for (int i = 19; i < 21; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 3, i, 5);
                }
            }
            // Earliest layout only: the three health sub-rows 31-33, whose labels are written by
            // hand further down.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                for (int i = 31; i < 34; i++)
                {
                    ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], i, 3, i, 4);
                }
            }

            // In the earliest layout, the health group total is at row 30 with its 'Ebből' caption
            // over rows 31-33. In the newer layout, the total is at row 21, followed by a single
            // full-width sub-row 22.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 30, 2, 30, 4);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 31, 2, 33, 2);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 21, 2, 21, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 22, 2, 22, 5);
            }

            // In the earliest layout, the closing rows are the material total at 34, families at
            // 35 and referrals at 36. The two reasons follow in 37-38 under one caption, then rows
            // 39 and 40. The newer layout has the same sequence at rows 23 to 29.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 34, 2, 34, 4);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 35, 2, 35, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 36, 2, 36, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 37, 2, 38, 2);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 37, 3, 37, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 38, 3, 38, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 39, 2, 39, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 40, 2, 40, 5);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 23, 2, 23, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 24, 2, 24, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 25, 2, 25, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 26, 3, 26, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 27, 3, 27, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 26, 2, 27, 2);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 28, 2, 28, 5);
                ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 13."], 29, 2, 29, 5);
            }


            // Value column captions start at column 6. The earliest year has three columns,
            // lettered a-c. The middle and latest years have five, adding two 'b-ből' breakdowns,
            // lettered a-e. That is why the row-2 note names the cumulative column 'c' in one
            // layout and 'e' in the other.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 1, 1,
              "1.13. Veszélyeztetett kiskorúak (0 - 17 évesek) adatai", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 2, 1,
                  "A táblázatot tárgyév január 1. - december 31. vonatkozásában kell kitölteni, településenként." +
                  "\n" +
                  @"Az ""a"" oszlopban 1 gyermek csak egy sorban szerepeljen, a ""c"" oszlopban több sorban is szerepelhet, de minden sorban csak egyszer.", false, 8, true);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 1,
                  "Sor-\nszám", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 2,
                  "Okok", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 6,
                  "Az érintett gyermekek száma a veszélyez-\ntetettség fő oka szerint", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 7,
                  "Ebből (a- ból): jogerős hatósági intézkedésben érintett gyermekek száma", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 8,
                  "A veszélyez-\ntetettség  okainak halmozott száma(fő\nokkal együtt)", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 6,
                  "a", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 7,
                  "b", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 8,
                  "c", false, 8);
            }
            else if (JelentesEveDDDB.SelectedText == "2023")
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 1, 1,
              "1.13. Veszélyeztetett kiskorúak (0 - 17 évesek) adatai", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 2, 1,
                  "A táblázatot tárgyév január 1. - december 31. vonatkozásában kell kitölteni településenként." +
                  "\n" +
                 @"Az ""a"" oszlopban 1 gyermek csak egy sorban szerepeljen, a ""e"" oszlopban több sorban is szerepelhet, de minden sorban csak egyszer.", false, 8, true);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 1,
                  "Sor-\nszám", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 2,
                  "Okok", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 6,
                  "Az érintett gyermekek száma a veszélyez-\ntetettség fő oka szerint", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 7,
                  "Ebből (a- ból): jogerős hatósági intézkedésben érintett gyermekek száma", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 8,
                  "Ebből (b- ből): védelembe vétel", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 9,
                  "Ebből (b- ből): nevelésbe vétel", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 10,
                  "A veszélyez-\ntetettség  okainak halmozott száma(fő\nokkal együtt)", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 6,
                  "a", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 7,
                  "b", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 8,
                  "c", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 9,
                  "d", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 10,
                  "e", false, 8);
            }
            else
            {
                // This branch is taken for the latest year and for any unlisted year. It writes
                // the same captions as the middle-year branch, with extra '\n' breaks in three of
                // them.
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 1, 1,
              "1.13. Veszélyeztetett kiskorúak (0 - 17 évesek) adatai", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 2, 1,
                  "A táblázatot tárgyév január 1. - december 31. vonatkozásában kell kitölteni településenként." +
                  "\n" +
                 @"Az ""a"" oszlopban 1 gyermek csak egy sorban szerepeljen, a ""e"" oszlopban több sorban is szerepelhet, de minden sorban csak egyszer.", false, 8, true);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 1,
                  "Sor-\nszám", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 2,
                  "Okok", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 6,
                  "Az érintett gyermekek száma a veszélyez-\ntetettség fő oka szerint", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 7,
                    "Ebből (a-ból):\njogerős hatósági intézkedésben érintett gyermekek száma", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 8,
                  "Ebből (b-ből):\nvédelembe\nvétel", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 9,
                  "Ebből (b-ből):\nnevelésbe\nvétel", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 3, 10,
                  "A veszélyez-\ntetettség  okainak halmozott száma(fő\nokkal együtt)", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 6,
                  "a", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 7,
                  "b", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 8,
                  "c", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 9,
                  "d", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 4, 10,
                  "e", false, 8);
            }
            // Every row from 5 to the last row is numbered, 36 rows or 25 rows. This table has no
            // '99' row.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                Sorszamfill(excel.Workbook.Worksheets["Tábla 13."], 5, 40, 1);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                Sorszamfill(excel.Workbook.Worksheets["Tábla 13."], 5, 29, 1);
            }

            if (JelentesEveDDDB.SelectedText == "2022")
            {
                // The captions refer to rows by serial number, and in the earliest layout serial
                // number equals row minus 4. The group totals at rows 6, 22, 30 and 34 are
                // therefore 02, 18, 26 and 30, as the row-5 caption names them.
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 5, 2,
             "Nyilvántartott veszélyeztetett kiskorúak száma (02+18+26+30. sorok összege)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 6, 2,
             "Környezeti főcsoport összesen (a gyermek környezetéből kell kiindulni)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 22, 2,
                 "Magatartási főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 30, 2,
                 "Egészségi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 34, 2,
                 "Anyagi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 35, 2,
                 "Családok száma, amelyekben a veszélyeztetett kiskorúak élnek", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 36, 2,
                 "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) a\nközpont felé továbbított esetek száma", true, 8, true);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 39, 2,
                 "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) súlyos\nveszélyeztetettség miatt közvetlenül hatósági intézkedésre\njavasolt esetek(a központ értesítése mellett) száma", true, 8, true);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 40, 2,
                 "Veszélyeztetettként nyilvántartott kiskorúak száma tárgyév december 31-én", true, 8, false);
            }
            else if(JelentesEveDDDB.SelectedText == "2023")
            {
                // In the newer layout the group totals sit at rows 6, 18, 21 and 23. The middle
                // and latest years write different serial lists into the row-5 caption and into
                // the 'Ebből' caption of row 19.
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 5, 2,
             "Nyilvántartott veszélyeztetett kiskorúak száma (02+15+18+20. sorok összege)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 6, 2,
             "Környezeti főcsoport összesen (a gyermek környezetéből kell kiindulni)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 18, 2,
                 "Magatartási főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 21, 2,
                 "Egészségi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 23, 2,
                 "Anyagi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 24, 2,
                 "Családok száma, amelyekben a veszélyeztetett kiskorúak élnek", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 25, 2,
                 "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) a\nközpont felé továbbított esetek száma", true, 8, true);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 28, 2,
                 "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) súlyos\nveszélyeztetettség miatt közvetlenül hatósági intézkedésre\njavasolt esetek(a központ értesítése mellett) száma", true, 8, true);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 29, 2,
                 "Veszélyeztetettként nyilvántartott kiskorúak száma tárgyév december 31-én", true, 8, false);
            }
            else if (JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 5, 2,
             "Nyilvántartott veszélyeztetett kiskorúak száma (02+14+17+29. sorok összege)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 6, 2,
             "Környezeti főcsoport összesen (a gyermek környezetéből kell kiindulni)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 18, 2,
                 "Magatartási főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 21, 2,
                 "Egészségi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 23, 2,
                 "Anyagi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 24, 2,
                 "Családok száma, amelyekben a veszélyeztetett kiskorúak élnek", true, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 25, 2,
                 "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) a\nközpont felé továbbított esetek száma", true, 8, true);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 28, 2,
                 "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) súlyos\nveszélyeztetettség miatt közvetlenül hatósági intézkedésre\njavasolt esetek(a központ értesítése mellett) száma", true, 8, true);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 29, 2,
                 "Veszélyeztetettként nyilvántartott kiskorúak száma tárgyév december 31-én", true, 8, false);
            }

            // Each 'Ebből' caption names, by serial number, the group total it breaks down. In the
            // earliest layout, row 37's '32-ből' points at row 36.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 7, 2,
                      "Ebből (02 - ből):", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 7, 5,
                   "okból veszélyez-\ntetettek", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 23, 2,
                       "Ebből (18 - ból):", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 31, 2,
                        "Ebből (26 - ból):", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 37, 2,
                        "Ebből (32 - ből):", false, 8);
            }
            else if (JelentesEveDDDB.SelectedText == "2023")
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 7, 2,
                      "Ebből (02 - ből):", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 19, 2,
                        "Ebből (15 - ből):", false, 8);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 22, 2,
                        "Ebből (17 - ből): magatartás- vagy tanulási zavar", false, 8, false);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 26, 2,
                        "Ebből\n(21 - ből):", false, 8);
            }
            else if (JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 7, 2,
                      "Ebből (02 - ből):", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 19, 2,
                        "Ebből\n(14 - ből):", false, 8);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 22, 2,
                        "Ebből (17 - ből): magatartás- vagy tanulási zavar", false, 8, false);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 26, 2,
                        "Ebből\n(21 - ből):", false, 8);
            }

            // The post-increment writes at ho112 and then moves down one row. bagger7[0] lands on
            // row 7 and bagger7[3] on row 10, leaving ho112 at 11 before it is reset to 16.
            int ho112 = 7;
            foreach (string item in bagger7)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], ho112++, 3,
                  item, false, 8, false);
            }
            ho112 = 16;
            foreach (string item in bagger8)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], ho112++, 3,
                  item, false, 8, false);
            }
            // bagger9 starts at row 23 for the earliest year and at row 19 for the middle and
            // latest. Any other year writes none of its labels.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ho112 = 23;
                foreach (string item in bagger9)
                {
                    ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], ho112++, 3,
                      item, false, 8, false);
                }
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ho112 = 19;
                foreach (string item in bagger9)
                {
                    ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], ho112++, 3,
                      item, false, 8, false);
                }
            }

            // These are fixed sub-labels. The abuse and neglect captions and their kinds in rows
            // 11-15 are the same for all three years. The earliest year adds the three health
            // sub-rows 31-33 and the two reasons at 37-38; the newer years add the two reasons at
            // 26-27.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 11, 3,
                      "gyermek családon belüli bántalmazása", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 14, 3,
                         "gyermek elhanyagolása", false, 8);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 31, 3,
                       "tartós betegség", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 32, 3,
                       "fogyatékosság", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 33, 3,
                       "magatartás- vagy tanulási zavar", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 37, 3,
                       "hatósági intézkedés kezdeményezése miatt", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 38, 3,
                      "központ által nyújtott speciális szolgáltatások miatt", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 11, 4,
                       "fizikai", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 12, 4,
                      "lelki", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 13, 4,
                       "szexuális", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 14, 4,
                      "fizikai", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 15, 4,
                     "lelki", false, 8, false);
            }
            else if(JelentesEveDDDB.SelectedText == "2023")
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 11, 3,
                      "gyermek családon belüli bántalmazása", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 14, 3,
                         "gyermek elhanyagolása", false, 8);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 26, 3,
                        "hatósági intézkedés kezdeményezése miatt", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 27, 3,
                      "központ által nyújtott speciális szolgáltatások miatt", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 11, 4,
                       "fizikai", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 12, 4,
                      "lelki", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 13, 4,
                       "szexuális", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 14, 4,
                      "fizikai", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 15, 4,
                     "lelki", false, 8, false);
            }
            else if (JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 11, 3,
                      "gyermek családon belüli bántalmazása", false, 8);
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 13."], 14, 3,
                         "gyermek elhanyagolása", false, 8);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 26, 3,
                        "hatósági intézkedés kezdeményezése miatt", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 27, 3,
                      "központ által nyújtott speciális szolgáltatások miatt", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 11, 4,
                       "fizikai", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 12, 4,
                      "lelki", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 13, 4,
                       "szexuális", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 14, 4,
                      "fizikai", false, 8, false);
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 13."], 15, 4,
                     "lelki", false, 8, false);
            }

            // Yellow goes on first, then grey over the cells that are not asked for: the
            // cumulative column on the grand total row 5, that same column on the closing rows,
            // and the breakdown columns (b, or b to d) on the referral rows. An unlisted year gets
            // no colouring here.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 13."], 5, 6, 40, 8);
                ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 13."], 5, 8, 5, 8);
                ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 13."], 35, 8, 40, 8);
                ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 13."], 36, 7, 38, 7);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 13."], 5, 6, 29, 10);
                ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 13."], 5, 10, 5, 10);
                ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 13."], 24, 10, 29, 10);
                ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 13."], 25, 7, 27, 9);
            }
            #endregion
            #region Tábla 14.
            // Table 14 counts abused and neglected minors, inside and outside the family.
            excel.Workbook.Worksheets.Add("Tábla 14.");
            excel.Workbook.Worksheets["Tábla 14."].PrinterSettings.TopMargin = (decimal)(1.2);
            excel.Workbook.Worksheets["Tábla 14."].HeaderFooter.OddHeader.LeftAlignedText = _yellowString;
            // Ten row labels for rows 7 to 16. Index 3 and index 8 are subtotals at rows 10 and
            // 15; they are made bold below and left out of the yellow ranges.
            string[] bagger10 = new string[10] { "szülő által", "testvér által", "egyéb rokon, hozzátartozó által","összesen (01 - 03 sorok)",
                            "     ebből (04-ből): lány","gyermek által", "felnőtt által", "intézmény munkatársa által",
                            "összesen(06 - 08 sorok)","     ebből(09 - ből): lány" };
            // Nine column captions are written across row 5 from column 4 to column 12 and
            // lettered a-i in row 6. Columns 4-9 fall under 'A bántalmazott' and columns 10-12
            // under 'Az elhanyagolt'.
            string[] bagger11 = new string[9] { "fizikai", "ebből (a- ból): hatósági intéz-\nkedésre tett javaslatot/\nintézkedett", "lelki", 
                "ebből (c- ból): hatósági intéz-\nkedésre tett javaslatot/\nintézkedett", "szexuális", 
                "ebből(e - ból): hatósági intéz-\nkedésre tett javaslatot/\nintézkedett", "fizikai", @"lelki",
                "ebből(g és h -\nból): hatósági intézkedésre tett javaslatot/\nintézkedett" };
            ExcelExportClass.fullborder(excel.Workbook.Worksheets["Tábla 14."], 17, 12);
            excel.Workbook.Worksheets["Tábla 14."].Column(1).Width = 4.28;
            excel.Workbook.Worksheets["Tábla 14."].Column(2).Width = 7;
            excel.Workbook.Worksheets["Tábla 14."].Column(3).Width = 22;
            for (int i = 4; i < 13; i++)
            {
                excel.Workbook.Worksheets["Tábla 14."].Column(i).Width = 11;
            }
            // Row 3 splits the value columns into the abused group (4-9) and the neglected group
            // (10-12), and row 4 spans all of them. Column 2 holds 'Családon belül' over rows 7-11
            // and 'Családon kívül' over rows 12-16.
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 1, 1, 1, 12);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 2, 1, 2, 12);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 3, 1, 6, 1);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 3, 2, 6, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 7, 2, 11, 2);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 12, 2, 16, 2);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 17, 2, 17, 3);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 3, 4, 3, 9);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 3, 10, 3, 12);
            ExcelExportClass.cellmerge(excel.Workbook.Worksheets["Tábla 14."], 4, 4, 4, 12);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 14."], 1, 1,
         "1.14. A szolgálatnál ellátott bántalmazott és elhanyagolt kiskorúak adatai", true, 8, false);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 14."], 2, 1,
         "A táblázatot tárgyév január 1.- december 31. vonatkozásában kell kitölteni, településenként.", false, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 3, 1,
                "Sor-\nszám", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 3, 2,
               "Megnevezés", false, 8);
            // ho113 first serves as the column counter for bagger11 (columns 4 to 12) and then as
            // the row counter for bagger10 (rows 7 to 16).
            int ho113 = 4;
            foreach (string item in bagger11)
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 5, ho113,
                 item, false, 8);
                ho113++;
            }
            ho113 = 7;
            foreach (string item in bagger10)
            {
                ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 14."], ho113, 3,
                  item, false, 8, false);
                ho113++;
            }
            hexa = 'a';
            for (int i = 4; i < 13; i++)
            {
                ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 6, i,
                   hexa.ToString(), false, 8);
                hexa++;
            }
            // Numbers rows 7-16. Row 17 gets '99' as text, and its total adds the two subtotal
            // rows 04 and 09.
            Sorszamfill(excel.Workbook.Worksheets["Tábla 14."], 7, 16, 1);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 17, 1,
                  "99", false, 8);
            ExcelExportClass.CellTextLeft(excel.Workbook.Worksheets["Tábla 14."], 17, 2,
            "Összesen (04+09 sorok összege)", true, 8, false);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 3, 4,
                   "A bántalmazott", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 3, 10,
                   "Az elhanyagolt", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 4, 4,
                   "kiskorúak száma", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 7, 2,
                  "Családon belül", false, 8);
            ExcelExportClass.CellTextCenter(excel.Workbook.Worksheets["Tábla 14."], 12, 2,
                  "Családon kívül", false, 8);
            // Rows 10 and 15 are the subtotal rows, bagger10[3] and bagger10[8]. Bold is set on
            // their label cells only.
            excel.Workbook.Worksheets["Tábla 14."].Cells[10, 3].Style.Font.Bold = true;
            excel.Workbook.Worksheets["Tábla 14."].Cells[15, 3].Style.Font.Bold = true;
            // Yellow skips the subtotal rows 10 and 15 and the total row 17, leaving rows 7-9,
            // 11-14 and 16 open.
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 14."], 7, 4, 9, 12);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 14."], 11, 4, 14, 12);
            ExcelExportClass.yellowcells(excel.Workbook.Worksheets["Tábla 14."], 16, 4, 16, 12);
            // Grey is applied after yellow on rows 12-17, columns 10-12. Neglect is not asked for
            // on the outside-family rows or on the total row.
            ExcelExportClass.greycells(excel.Workbook.Worksheets["Tábla 14."], 12, 10, 17, 12);

            #endregion
        }
    }
}
