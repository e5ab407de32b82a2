/*
 * Lays out the blank questionnaire workbook of a statistical report in the ExcelPackage it is
 * given: a cover sheet, staffing tables F1.1–F4 and tables 2.1–2.9. Two single-row queries first
 * read the identifiers of the institution row whose module is 'Kozpont' and the identifier of the
 * site chosen in TelephelyIdDDDB. These values make up one header string that every table sheet
 * shares. The selected text of JelentesEveDDDB then switches captions, merges and row lists
 * between year variants. Apart from the F1 bodies that ClsStatFormatum draws, the method writes
 * only captions, numbering and formatting, and leaves the count cells empty.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Models;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class csalgyjKSH : System.Web.UI.Page
    {
        // a 2.2 tábla sorai (tevékenységek), a kiírás és a számolás ugyanebben a sorrendben
        static readonly string[] tevekenyseg = new string[19]{"Kapcsolattartási ügyelet", "Utcai (lakótelepi) szociális munka", "Kórházi szociális munka", "Óvodai és iskolai szociális segítő tevékenység", "Szociális diagnózis felvétele", "Készenléti szolgálat", "Fogyatékosságügyi tanácsadás", "Jogi tanácsadás", "Pszichológiai tanácsadás",
        "Munkavállalási, pályaválasztási tanácsadás", "Mediáció", "Családkonzultáció", "Család- és párterápia", "Konfliktuskezelés", "Fejlesztőpedagógiai ellátás", "Menekültekkel, oltalmazottakkal végzett tevékenység", "Hátralékkezelési tanácsadás", "Csoportmunka", "Egyéb"};
        // a 2.4 tábla sorai (01-06 és 09-14), a kiírás és a számolás ugyanebben a sorrendben
        static readonly string[] tev1 = new string[6] { "Szociális segítő tevékenység", "Esetkonferencia szervezése, azon való részvéte", "Esetkonzultáció", "Esetmegbeszélés", "Egyéni gondozási-nevelési terv készítése", "Első védelembe vételi tárgyaláson való részvétel" };
        /// <summary>
        /// Written into rows 12–17 of Tábla 2.4, after rows 10–11, which hold the split
        /// review-hearing row written separately. tev1 fills rows 4–9. Both arrays must stay at six
        /// entries: the merges cover rows 4–9 and 12–17 only, and a seventh tev2 entry would land
        /// in row 18, the total row.
        /// </summary>
        static readonly string[] tev2 = new string[6] { "Elhelyezési értekezleten, illetve tárgyaláson való részvétel", "Egyéb hatósági tárgyaláson való részvétel", "Családlátogatás", "Környezettanulmány készítésében való közreműködés", "Környezettanulmány készítése önállóan", "Egyéb" };
        // a 2.3 tábla sorai (hatósági intézkedések), a kiírás és a számolás ugyanebben a sorrendben
        static readonly string[] javaslatok = new string[9] { "Védelembe vétel", "Megelőző pártfogás", "Ideiglenes hatályú elhelyezés", "Nevelésbe vétel", "Családba fogadás", "Harmadik személynél történő elhelyezés kezdeményezése",
        "Külön élő szülőnél történő ideiglenes hatályú elhelyezés kezdeményezése", "A gyermek gondozási helyének megváltoztatása", "A gyermek után járó családi pótlék természetbeni formában történő nyújtása"};
        /// <summary>
        /// Adds each worksheet in the order it appears in the workbook and returns nothing. The
        /// three string arrays above supply the row labels of Tábla 2.2, 2.3 and 2.4, and local
        /// arrays do the same for tables 2.5–2.9. Worksheets.Add rejects a name already present in
        /// the workbook, so the package must not already contain any of the sheet names used here.
        /// That also means the method can run only once per package.
        /// </summary>
        protected void Create_Kozp_Excel(ExcelPackage excel)
        {
            int sorsz = 0;
            // Column-letter cursor reused by every table. It is reset to 'a' and incremented once
            // per column, so a loop over five columns writes a, b, c, d and e.
            char muvelet;
            int telephid = 0;
            // Only a concrete site selection is parsed. The values "0" and "-1" keep telephid at
            // 0, and that 0 is then used as is in the site query below. int.Parse throws if the
            // selected value is any other non-numeric text.
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
            {
                telephid = int.Parse(TelephelyIdDDDB.SelectedValue);

            }
            // These underscore placeholders stay in the sheet header whenever the matching column
            // comes back as an empty string. The header then shows a visible blank line after the
            // label instead of nothing.
            string torzsszam = "_____________";
            string fotev = "_____________";
            string megye = "_____________";
            string telephAzon = "_____________";
            // The first query reads the identifiers of the institution row whose ModulAzon is
            // 'Kozpont'. The aliases TorzsSzam, FoTev and Megye are the exact column names read
            // back from adatSor below.
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("SELECT I.Torzsszam TorzsSzam, I.StatFotev FoTev, I.MegyeKod Megye");
            s.Append(" FROM Intezmeny AS I");
            s.Append(" WHERE I.ModulAzon='Kozpont' ");
            DataRow adatSor = DataBaseFuncClass.RetriveOneRow(s.ToString(), con);
            // Each value is turned into a string before the length test, and DBNull.ToString gives
            // an empty string. A NULL column therefore keeps the placeholder, just like an empty
            // value.
            if (adatSor["TorzsSzam"].ToString().Length > 0)
            {
                torzsszam = adatSor["TorzsSzam"].ToString();
            }
            if (adatSor["FoTev"].ToString().Length > 0)
            {
                fotev = adatSor["FoTev"].ToString();
            }
            if (adatSor["Megye"].ToString().Length > 0)
            {
                megye = adatSor["Megye"].ToString();
            }
            // The same builder is cleared and reused for the site query. Without Clear, the second
            // SQL text would be appended to the first.
            s.Clear();
            s.Append("SELECT T.Telephelyazonosito TelephAzon");
            s.Append(" FROM IntezmenyTelephely AS T");
            s.Append(" LEFT OUTER JOIN Intezmeny AS I ON I.IntezmenyID = T.IntezmenyID");
            // telephid is an int formatted straight into the SQL text, so the "0" and "-1"
            // selections produce the filter telephelyID = 0. The ModulAzon condition limits the
            // site to an institution marked 'Szolgalat', not the 'Kozpont' row read above.
            s.Append(String.Format(" WHERE T.telephelyID = {0} AND I.ModulAzon='Szolgalat' ", telephid));
            adatSor = DataBaseFuncClass.RetriveOneRow(s.ToString(), con);
            // Only telephAzon comes from this second row. adatSor has been overwritten, so the
            // first row's values must already be copied into the strings above before this query
            // runs.
            if (adatSor["TelephAzon"].ToString().Length > 0)
            {
                telephAzon = adatSor["TelephAzon"].ToString();
            }
            //ELÖLAP
            //----------------------------------------------
            ExcelWorksheet eloSheet = excel.Workbook.Worksheets.Add("Előlap");
            // These are Excel header codes: &12 sets a 12-point size, &U underlines, and the
            // quoted part selects Arial in bold for the centred page header.
            eloSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Előlap";
            // The arguments match the 39 rows and 15 columns that every merge, height and text
            // call on this cover sheet addresses.
            eloSheet.fullborder(39, 15);
            // Columns 2 to 15 are narrowed to width 7, while column 1 keeps the default width. The
            // merged boxes below span several of these narrow columns.
            for (int i = 2; i < 16; i++)
            {
                eloSheet.Column(i).Width = 7;
            }
            // Merge ranges read first row, first column, last row, last column. For example, (1,
            // 1, 4, 6), (1, 7, 4, 12) and (1, 13, 4, 15) split rows 1–4 into three boxes, and
            // their top-left cells later get the office name, the legal note and the registration
            // number.
            eloSheet.cellmerge(1, 1, 4, 6);
            eloSheet.cellmerge(1, 7, 4, 12);
            eloSheet.cellmerge(1, 13, 4, 15);
            eloSheet.cellmerge(5, 1, 5, 15);
            eloSheet.cellmerge(6, 1, 6, 15);
            eloSheet.cellmerge(7, 1, 7, 9);
            eloSheet.cellmerge(7, 10, 7, 15);
            eloSheet.cellmerge(8, 1, 8, 15);
            eloSheet.cellmerge(9, 1, 9, 15);
            eloSheet.cellmerge(10, 2, 10, 3);
            eloSheet.cellmerge(10, 4, 10, 6);
            eloSheet.cellmerge(10, 7, 10, 9);
            eloSheet.cellmerge(10, 11, 10, 15);
            eloSheet.cellmerge(11, 2, 11, 15);
            eloSheet.cellmerge(12, 1, 12, 15);
            eloSheet.cellmerge(13, 3, 13, 6);
            eloSheet.cellmerge(13, 8, 13, 11);
            eloSheet.cellmerge(15, 1, 15, 2);
            eloSheet.cellmerge(15, 3, 15, 15);
            eloSheet.cellmerge(16, 1, 16, 15);
            eloSheet.cellmerge(17, 3, 17, 6);
            eloSheet.cellmerge(17, 8, 17, 11);
            eloSheet.cellmerge(18, 1, 18, 15);
            eloSheet.cellmerge(19, 1, 19, 5);
            eloSheet.cellmerge(19, 6, 19, 15);
            eloSheet.cellmerge(20, 1, 20, 15);
            eloSheet.cellmerge(22, 1, 22, 15);
            eloSheet.cellmerge(23, 3, 23, 5);
            eloSheet.cellmerge(24, 1, 24, 15);
            eloSheet.cellmerge(25, 1, 25, 4);
            eloSheet.cellmerge(25, 5, 25, 7);
            eloSheet.cellmerge(25, 8, 25, 10);
            eloSheet.cellmerge(25, 11, 25, 15);
            eloSheet.cellmerge(26, 1, 26, 4);
            eloSheet.cellmerge(26, 5, 26, 7);
            eloSheet.cellmerge(26, 8, 26, 10);
            eloSheet.cellmerge(26, 11, 26, 15);
            eloSheet.cellmerge(27, 1, 27, 15);
            eloSheet.cellmerge(28, 1, 28, 4);
            eloSheet.cellmerge(28, 5, 28, 7);
            eloSheet.cellmerge(28, 8, 28, 10);
            eloSheet.cellmerge(28, 11, 28, 15);
            eloSheet.cellmerge(29, 1, 29, 4);
            eloSheet.cellmerge(29, 5, 29, 7);
            eloSheet.cellmerge(29, 8, 29, 10);
            eloSheet.cellmerge(29, 11, 29, 15);
            eloSheet.cellmerge(30, 1, 30, 15);
            eloSheet.cellmerge(31, 1, 31, 13);
            eloSheet.cellmerge(31, 14, 31, 15);
            eloSheet.cellmerge(32, 1, 32, 15);
            eloSheet.cellmerge(34, 1, 35, 7);
            eloSheet.cellmerge(34, 8, 35, 15);
            eloSheet.cellmerge(36, 1, 37, 3);
            eloSheet.cellmerge(36, 4, 37, 15);
            eloSheet.cellmerge(36, 4, 37, 15);
            eloSheet.cellmerge(38, 1, 38, 4);
            eloSheet.cellmerge(38, 5, 38, 6);
            eloSheet.cellmerge(38, 7, 38, 15);
            eloSheet.cellmerge(39, 1, 39, 15);

            // These four merges are listed apart from the others: row 23 columns 9–15, and the
            // full-width rows 14, 21 and 33, which are the spacer rows shrunk to height 9 below.
            eloSheet.cellmerge(23, 9, 23, 15);
            eloSheet.cellmerge(14, 1, 14, 15);
            eloSheet.cellmerge(21, 1, 21, 15);
            eloSheet.cellmerge(33, 1, 33, 15);

            // Rows 6 and 7 are raised to 45 for the multi-line title and the two-column notice
            // written into them.
            eloSheet.Row(6).Height = 45;
            eloSheet.Row(7).Height = 45;
            //ÜRES SOROK MAGASSÁGA
            eloSheet.Row(14).Height = 9;
            // Rows 14, 21 and 33 are thin separators between the blocks of the cover sheet. Row 14
            // is protected from the loop below by its explicit skip.
            eloSheet.Row(21).Height = 9;
            eloSheet.Row(33).Height = 9;

            //IDŐ SOROK MAGASSÁGA
            eloSheet.Row(23).Height = 25;
            eloSheet.Row(26).Height = 25;
            eloSheet.Row(29).Height = 25;
            eloSheet.Row(32).Height = 25;
            eloSheet.Row(38).Height = 25;
            //EGYÉB SOROK
            for (int i = 8; i < 19; i++)
            {
                // Row 14 is skipped because this loop runs after its height was set to 9; without
                // the test, that separator would be reset to 25. Row 22 is outside the loop's
                // range and gets its own height afterwards.
                if (i != 14)
                {
                    eloSheet.Row(i).Height = 25;
                }                
            }
            //Beküldési mód
            eloSheet.Row(22).Height = 115;
            //bekért adatok
            //------------------------------

            eloSheet.CellTextCenter(1, 1, "KÖZPONTI STATISZTIKAI HIVATAL", true, 12);
            // The text helpers take row and column in the same order as the Cells indexer. The
            // cell written at (9, 1) below is the one that is recoloured later through Cells[9,
            // 1].
            eloSheet.CellTextCenter(1, 7, "Az adatszolgáltatás a hivatalos statisztikáról szóló 2016. évi CLV. törvény 24. és 26. §-a alapján kötelező", true, 8);
            // The title row carries the selected year, but only the three year strings tested here
            // produce it. Any other selection leaves row 6 without a title.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                eloSheet.CellTextCenter(6, 1, "A CSALÁD- ÉS GYERMEKJÓLÉTI SZOLGÁLTATÁSOK ADATAI\n2022", true, 17);
            }
            else if (JelentesEveDDDB.SelectedText == "2023")
            {
                eloSheet.CellTextCenter(6, 1, "A CSALÁD- ÉS GYERMEKJÓLÉTI SZOLGÁLTATÁSOK ADATAI\n2023", true, 17);
            }
            else if (JelentesEveDDDB.SelectedText == "2024")
            {
                eloSheet.CellTextCenter(6, 1, "A CSALÁD- ÉS GYERMEKJÓLÉTI SZOLGÁLTATÁSOK ADATAI\n2024", true, 17);
            }
            eloSheet.CellTextLeft(7, 1, "    Adatszolgáltatók: család - és gyermekjóléti szolgáltatást biztosítók", false, 8);
            eloSheet.CellTextCenter(7, 10, "Az adatszolgáltatás statisztikai célra történik. \nAz adatszolgáltatás elmulasztása, illetve a hamis adatszolgáltatás a hivatalos\nstatisztikáról szóló 2016.évi CLV.törvény 32 - 33. §-a alapján\n közigazgatási bírság kiszabását vonhatja maga után.", false, 8);
            eloSheet.CellTextLeft(8, 1, "    Az adatszolgáltatás a Stt.felhatalmazása alapján kiadott Országos Statisztikai Adatfelvételi Programról szóló Korm.rendelet alapján történik", false, 8);
            eloSheet.CellTextCenter(9, 1, "    Minden telephelyről külön lapot kérünk kitölteni!", true, 13);
            eloSheet.CellTextCenter(10, 1, "Törzsszám: ", false, 8);
            eloSheet.CellTextCenter(10, 4, "Statisztikai főtevékenység:", false, 8);
            // The county label follows the same year test. The oldest year string gets 'Megye',
            // the two newer ones get 'Vármegye', and any other selection leaves cell (10, 10)
            // empty.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                eloSheet.CellTextCenter(10, 10, "Megye:", false, 8);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                eloSheet.CellTextCenter(10, 10, "Vármegye:", false, 8);
            }
            eloSheet.CellTextCenter(11, 1, "Neve:", false, 8);
            // Rows 12–13 and 16–17 are twin address blocks with the same captions in columns 2, 7,
            // 12 and 15. The yellow entry ranges set at the end of this sheet are mirrored between
            // rows 13 and 17 in the same way.
            eloSheet.CellTextCenter(12, 1, "Címe:", true, 10);
            eloSheet.CellTextLeft(13, 2, "ir.szám", false, 8);
            eloSheet.CellTextLeft(13, 7, "város, község", false, 8,true);
            eloSheet.CellTextLeft(13, 12, "út, utca, tér", false, 8,true);
            eloSheet.CellTextLeft(13, 15, "házszám", false, 8);
            eloSheet.CellTextCenter(16, 1, "Címe:", true, 10);
            eloSheet.CellTextLeft(17, 2, "ir.szám", false, 8);
            eloSheet.CellTextLeft(17, 7, "város, község", false, 8,true);
            eloSheet.CellTextLeft(17, 12, "út, utca, tér", false, 8, true);
            eloSheet.CellTextLeft(17, 15, "házszám", false, 8);
            eloSheet.CellTextCenter(15, 1, "Telephely neve:", false, 8);
            // Only the alignment of the deadline text differs between years. It is left-aligned
            // for the newest year string and centred for every other selection.
            if (JelentesEveDDDB.SelectedText == "2024")
            {
                eloSheet.CellTextLeft(20, 1, "Beérkezési határidő: a tárgyévet követő január 31.", true, 10);
            }
            else
            {
                eloSheet.CellTextCenter(20, 1, "Beérkezési határidő: a tárgyévet követő január 31.", true, 10);
            }            
            // Row 23 is the date line. The captions in columns 2, 6 and 8 sit beside the entry
            // cells in column 1, columns 3–5 and column 7, which are marked yellow at the end of
            // this sheet.
            eloSheet.CellTextLeft(23, 2, "év", false, 8);
            eloSheet.CellTextLeft(23, 6, "hó", false, 8);
            eloSheet.CellTextLeft(23, 8, "nap", false, 8);
            // Two identical contact blocks follow. One is for the approving manager (captions on
            // row 25, entries on row 26) and one is for the person filling in the form (rows
            // 28–29). Both use the column splits 1–4, 5–7, 8–10 and 11–15 merged above.
            eloSheet.CellTextCenter(24, 1, "A kérdőívet jóváhagyó vezető adatai", true, 8);
            eloSheet.CellTextCenter(25, 1, "neve", false, 8);
            eloSheet.CellTextCenter(25, 5, "beosztása", false, 8);
            eloSheet.CellTextCenter(25, 8, "telefonszáma", false, 8);
            eloSheet.CellTextCenter(25, 11, "e-mail címe", false, 8);
            eloSheet.CellTextCenter(27, 1, "A kitöltő adatai", true, 8);
            eloSheet.CellTextCenter(28, 1, "neve", false, 8);
            eloSheet.CellTextCenter(28, 5, "beosztása", false, 8);
            eloSheet.CellTextCenter(28, 8, "telefonszáma", false, 8);
            eloSheet.CellTextCenter(28, 11, "e-mail címe", false, 8);
            eloSheet.CellTextCenter(30, 1, "A nemlegesség oka és egyéb megjegyzés", true, 8);
            eloSheet.CellTextLeft(31, 1, "Amennyiben az adatszolgáltatása nemleges, kérem, szíveskedjen a megfelelő kódot beírni:", false, 8);
            eloSheet.CellTextLeft(32, 1, "    A szervezetnek nincs az adatgyűjtésre vonatkozó tevékenysége (201);  A szervezetnek az adatgyűjtésre vonatkozó tevékenysége megszűnt (202);\n    Az adott időszakban a szervezetnek nincs az adatgyűjtésre vonatkozó tevékenysége(203); Egyéb ok miatt nemleges a jelentés (204)", false, 8,true);
            eloSheet.CellTextLeft(34, 1, "Szöveges indoklás (ha a nemlegesség oka 204, feltétlenül kérjük indokolni):", false, 8);
            eloSheet.CellTextLeft(36, 1, "Egyéb megjegyzés:", false, 8);
            eloSheet.CellTextLeft(38, 1, "A kérdőív kitöltésére fordított idő:", true, 8);
            eloSheet.CellTextLeft(38, 7, "perc", false, 8);

            eloSheet.CellTextCenter(39, 1, "Köszönjük az együttműködésüket!", true, 8);
            // For every year string except the newest, the per-site notice written at (9, 1) is
            // turned red after it was written. This colour applies to the font of the whole cell.
            if (JelentesEveDDDB.SelectedText != "2024")
            {
                eloSheet.Cells[9, 1].Style.Font.Color.SetColor(System.Drawing.Color.Red);
            }

            // Rich text is built as a sequence of runs. Each Add returns the run just added, so
            // Bold and Size apply only to that run; here that makes the registration number larger
            // than its caption.
            using (ExcelRange cell = eloSheet.Cells[1, 13])
            {
                var text = cell.RichText;
                text.Add("Nyilvántartási szám:\n");
                var excelText = text.Add("1696");
                excelText.Bold = true;
                excelText.Size = 15;
            }
            // The site identifier caption is split into two bold runs so that only the second run,
            // the emphasised request, can be coloured red. As with row 9, the red is left out for
            // the newest year string.
            using (ExcelRange cell = eloSheet.Cells[18, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("Telephelyazonosító");
                excelText.Bold = true;

                excelText = text.Add(" (FELTÉTLENÜL KÉRJÜK KITÖLTENI!)");
                excelText.Bold = true;
                if (JelentesEveDDDB.SelectedText != "2024")
                {
                    excelText.Color = System.Drawing.Color.Red;
                }
            }
            // Row 22 holds the submission instructions. The newest year string gets one wording
            // and every other selection gets the other. In both wordings, each run after a bold
            // blue run is explicitly set back to not bold and black, so the following text does
            // not keep the highlighted look.
            if (JelentesEveDDDB.SelectedText == "2024")
            {
                using (ExcelRange cell = eloSheet.Cells[22, 1])
                {
                    var text = cell.RichText;

                    var excelText = text.Add("Beküldés módja: ");
                    excelText.Bold = true;

                    excelText = text.Add("a KSH ELEKTRA rendszerén keresztül ");
                    excelText.Bold = false;

                    var excelText1 = text.Add("https://elektra.ksh.hu \n");
                    excelText1.Bold = true;
                    excelText1.Color = System.Drawing.Color.Blue;

                    var excelText2 = text.Add("Adatszolgáltatással kapcsolatos kérdéseit felteheti ");
                    excelText2.Bold = false;
                    excelText2.Color = System.Drawing.Color.Black;

                    text.Add("közvetlenül az adatgyűjtésért felelős munkatársunknak ").Bold = true;
                    text.Add("a\n").Bold = false;

                    var excelText4 = text.Add("https://www.ksh.hu/hataridonaplo\n");
                    excelText4.Bold = true;
                    excelText4.Color = System.Drawing.Color.Blue;

                    var excelText5 = text.Add("oldalon a ");
                    excelText5.Bold = false;
                    excelText5.Color = System.Drawing.Color.Black;

                    text.Add("törzsszámuk megadását követően ").Bold = true;
                    text.Add("lekérdezett elérhetőségeken,\n").Bold = false;

                    text.Add("vagy írásban a ");
                    text.Add("„Lépjen velünk kapcsolatba”").Bold = true;
                    text.Add(" rendszeren:\n").Bold = false;

                    var excelText7 = text.Add("https://www.ksh.hu/kapcsolat");
                    excelText7.Bold = true;
                    excelText7.Color = System.Drawing.Color.Blue;
                }
            }
            else
            {
                // This wording spreads over several lines, separated by the newline at the end of
                // each run. Its row height comes from the 115 set for row 22 above.
                using (ExcelRange cell = eloSheet.Cells[22, 1])
                {
                    var text = cell.RichText;

                    var excelText = text.Add("Beküldés módja: ");
                    excelText.Bold = true;

                    excelText = text.Add("a KSH ELEKTRA rendszerén keresztül – http://elektra.ksh.hu \n");
                    excelText.Bold = false;


                    excelText = text.Add("A kitöltéssel és adattovábbítással kapcsolatban kérdéseit felteheti közvetlenül az adatgyűjtésért felelős munkatársunknak\n");


                    excelText = text.Add("                  akár telefonon akár e-mailen ");

                    var excelText2 = text.Add("(http://www.ksh.hu/nyomtatvanyok),\n");
                    excelText2.Bold = true;
                    excelText2.Color = System.Drawing.Color.Blue;

                    var excelText3 = text.Add("vagy fordulhat a KSH-ELEKTRA ügyfélszolgálathoz a ");
                    excelText3.Bold = false;
                    excelText3.Color = System.Drawing.Color.Black;

                    text.Add("06 80 200 766").Bold = true;
                    text.Add("-os ingyenes zöld számon,\n").Bold = false;

                    text.Add("illetve írásban a honlapról elérhető ");
                    text.Add("„Lépjen velünk kapcsolatba”").Bold = true;
                    text.Add(" rendszeren keresztül:\n").Bold = false;

                    var excelText4 = text.Add("(https://www.ksh.hu/kapcsolat).");
                    excelText4.Bold = true;
                    excelText4.Color = System.Drawing.Color.Blue;
                }
            }
            // Alignment for the two rich-text cells is set here, after their runs are built, on
            // the top-left cells of their merged boxes.
            eloSheet.Cells[1, 13].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            eloSheet.Cells[1, 13].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            eloSheet.Cells[22, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            eloSheet.Cells[22, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

            // Entry cells are marked with the same ranges as the merged boxes they sit in. For
            // example, (10, 2, 10, 3) lies beside the 'Törzsszám' caption and (19, 1, 19, 5) under
            // the site identifier caption.
            eloSheet.yellowcells(10, 2, 10, 3);
            eloSheet.yellowcells(10, 7, 10, 9);
            eloSheet.yellowcells(10, 11, 10, 15);
            eloSheet.yellowcells(11, 2, 11, 15);
            eloSheet.yellowcells(13, 1, 13, 1);
            eloSheet.yellowcells(13, 3, 13, 6);
            eloSheet.yellowcells(13, 8, 13, 11);
            eloSheet.yellowcells(13, 13, 13, 14);
            eloSheet.yellowcells(17, 1, 17, 1);
            eloSheet.yellowcells(17, 3, 17, 6);
            eloSheet.yellowcells(17, 8, 17, 11);
            eloSheet.yellowcells(17, 13, 17, 14);
            eloSheet.yellowcells(15, 3, 15, 15);
            eloSheet.yellowcells(19, 1, 19, 5);
            eloSheet.yellowcells(23, 1, 23, 1);
            eloSheet.yellowcells(23, 3, 23, 5);
            eloSheet.yellowcells(23, 7, 23, 7);
            eloSheet.yellowcells(24, 1, 24, 15);
            eloSheet.yellowcells(26, 1, 26, 4);
            eloSheet.yellowcells(26, 5, 26, 7);
            eloSheet.yellowcells(26, 8, 26, 10);
            eloSheet.yellowcells(26, 11, 26, 15);
            eloSheet.yellowcells(27, 1, 27, 15);
            eloSheet.yellowcells(29, 1, 29, 4);
            eloSheet.yellowcells(29, 5, 29, 7);
            eloSheet.yellowcells(29, 8, 29, 10);
            eloSheet.yellowcells(29, 11, 29, 15);
            eloSheet.yellowcells(30, 1, 30, 15);

            eloSheet.yellowcells(31, 14, 31, 15);
            eloSheet.yellowcells(34, 8, 35, 15);
            eloSheet.yellowcells(36, 4, 37, 15);
            eloSheet.yellowcells(38, 1, 38, 15);

            //Tábla F1.1
            //----------------------------------------------
            ExcelWorksheet tablaSheet = excel.Workbook.Worksheets.Add("Tábla F1.1");
            // headerTv is built once and reused as the left page header of every table sheet. &7
            // is the Excel code for 7-point text. The four identifiers come from the two queries,
            // or stay underscores when empty, and the line break puts the site identifier on a
            // second header line.
            string headerTv = "&7A gazdasági szervezet adatai" +
                  "             Törzsszám: " + torzsszam +
                  "             Statisztikai főtevékenység: " + fotev +
                  "             Megyekód: " + megye +
                  "\n" + "A telephely azonosítószáma: " + telephAzon;
            // Every table sheet repeats this top margin and header assignment. Nothing shares
            // them, so a change to either must be repeated on each sheet.
            tablaSheet.PrinterSettings.TopMargin = 0.12M;
            tablaSheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            tablaSheet.fullborder(12, 20, 1, 20);

            // Rows 1–11 form the F1.1 title block: a code box from (1, 13) to (1, 16) with a
            // medium bottom border, the block heading merged over rows 2–4, and the subtitle over
            // rows 5–6. Row 10 holds the three staffing questions, whose answer cells are columns
            // 5, 12 and 20.
            tablaSheet.cellmerge(1, 10, 1, 12);
            tablaSheet.cellmerge(1, 13, 1, 16);
            tablaSheet.cellmerge(2, 1, 4, 18);
            tablaSheet.cellmerge(5, 1, 6, 18);
            tablaSheet.cellmerge(7, 1, 7, 20);
            tablaSheet.cellmerge(8, 1, 8, 3);
            tablaSheet.cellmerge(9, 1, 9, 3);
            tablaSheet.cellmerge(10, 1, 10, 4);
            tablaSheet.cellmerge(10, 9, 10, 11);
            tablaSheet.cellmerge(10, 17, 10, 19);
            tablaSheet.cellmerge(11, 1, 11, 7);
            tablaSheet.Cells[1, 13, 1, 16].Style.Border.Bottom.Style= ExcelBorderStyle.Medium;
            tablaSheet.Row(10).Height = 23.25;
            tablaSheet.Row(12).Height = 24;
            tablaSheet.yellowcells(1, 13, 1, 16);
            tablaSheet.yellowcells(10, 5, 10, 5);
            tablaSheet.yellowcells(10, 12, 10, 12);
            tablaSheet.yellowcells(10, 20, 10, 20);
            // WrapText lets the newline characters inside the runs break the heading into lines
            // within the merged rows 2–4.
            tablaSheet.Cells[2, 1].Style.WrapText = true;
            tablaSheet.Cells[2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            tablaSheet.Cells[2, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            using (ExcelRange cell = tablaSheet.Cells[2, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("2.) C S A L Á D - É S  G Y E R M E K J Ó L É T I  K Ö Z P O N T\n");
                excelText.Bold = true;
                excelText.Size = 15;

                var excelText2 = text.Add("A blokkot csak a 312-es ellátási típusnál kell kitölteni.\n");
                excelText2.Bold = true;
                excelText2.Size = 10;
            }
            tablaSheet.Cells[5, 1].Style.WrapText = true;
            tablaSheet.Cells[5, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            tablaSheet.Cells[5, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            using (ExcelRange cell = tablaSheet.Cells[5, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("Az alkalmazásban állók létszáma; az egyéb munkakörökben dolgozó személyek, az állományba nem tartozó munkavállalók és egyéb szakemberek száma december 31-én, ellátástípusonként\n");
                excelText.Bold = true;
                excelText.Size = 10;

                var excelText2 = text.Add("Telephelyenként és ellátástípusonként kérjük kitölteni!\n");
                excelText2.Bold = false;
                excelText2.Size = 10;
            }


            tablaSheet.CellTextLeft(8, 1, "Alkalmazásban állók", true, 10);
            tablaSheet.CellTextLeft(9, 1, "F1. Szakmai munkakörök", true, 8);
            tablaSheet.CellTextLeft(10, 1, "A fenntartó által szakmai munkakörben engedélyezett álláshelyek száma \ndecember 31-én:", false, 8, true);
            tablaSheet.CellTextLeft(10, 9, "Ebből betöltetlen álláshelyek száma \ndecember 31-én:", false, 8, true);
            tablaSheet.CellTextLeft(10, 17, "Ebből nyugdíjas alkalmazásban \nállók létszáma december 31-én:", false, 8, true);

            tablaSheet.CellTextLeft(11, 1, "F1.1. Teljes munkaidőben alkalmazásban állók létszáma december 31-én", true, 8);
            tablaSheet.CellTextRight(1, 10, "Ellátástípus kódja és megnevezése:", false, 8);

            // The three answer cells on row 10 also get their own thin outline, on top of the
            // yellow marking set above.
            tablaSheet.Cells[10, 5].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            tablaSheet.Cells[10, 12].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            tablaSheet.Cells[10, 20].Style.Border.BorderAround(ExcelBorderStyle.Thin);

            // A single ClsStatFormatum instance draws the body of all four F1 sheets. The F1.1 and
            // F1.2 sheets get the DolgozoTipusKp list and the F1.1.1 and F1.2.1 sheets get
            // DolgozoTipusSz. The two F1.1 calls also pass 12, the row where this sheet's title
            // block ends.
            Class.ClsStatFormatum sh = new Class.ClsStatFormatum();
            sh.Create_F1_1(tablaSheet, 12, synoro.Class.Szoveg.DolgozoTipusKp);
            //Tábla F1.1.1
            //----------------------------------------------
            ExcelWorksheet F11_1Sheet = excel.Workbook.Worksheets.Add("Tábla F1.1.1");
            // Unlike Tábla F1.1, the F1.1.1, F1.2 and F1.2.1 sheets get no title block in this
            // method. Apart from the margin and header, all of their content comes from the
            // ClsStatFormatum calls.
            F11_1Sheet.PrinterSettings.TopMargin = 0.12M;
            F11_1Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            sh.Create_F1_1_1(F11_1Sheet, 12, synoro.Class.Szoveg.DolgozoTipusSz);
            //Tábla F1.2
            //----------------------------------------------
            ExcelWorksheet F12Sheet = excel.Workbook.Worksheets.Add("Tábla F1.2");
            F12Sheet.PrinterSettings.TopMargin = 0.12M;
            F12Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            sh.Create_F1_2(F12Sheet, synoro.Class.Szoveg.DolgozoTipusKp);
            //Tábla F1.2.1
            //----------------------------------------------
            ExcelWorksheet F12_1Sheet = excel.Workbook.Worksheets.Add("Tábla F1.2.1");
            F12_1Sheet.PrinterSettings.TopMargin = 0.12M;
            F12_1Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            sh.Create_F1_2_1(F12_1Sheet, synoro.Class.Szoveg.DolgozoTipusSz);
            //Tábla F2
            //----------------------------------------------
            ExcelWorksheet tablaF2 = excel.Workbook.Worksheets.Add("Tábla F2");
            tablaF2.PrinterSettings.TopMargin = 0.12M;
            tablaF2.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            // The arguments match the 7 rows and 6 columns used by Tábla F2: a title row, a header
            // over rows 2–4 with letters on row 4, two job-group rows 5–6 and the total row 7.
            tablaF2.fullborder(7, 6);
            tablaF2.cellmerge(1, 1, 1, 6);
            tablaF2.cellmerge(2, 2, 3, 2);
            tablaF2.cellmerge(2, 5, 3, 5);
            tablaF2.cellmerge(2, 6, 3, 6);
            tablaF2.cellmerge(2, 1, 4, 1);
            tablaF2.cellmerge(3, 3, 3, 4);
            tablaF2.Column(1).Width = 5.71;
            tablaF2.Column(2).Width = 40;
            for (int i = 3; i < 7; i++)
            {
                tablaF2.Column(i).Width = 12;
            }

            tablaF2.CellTextLeft(1, 1, "F2. Egyéb munkakörökben dolgozó személyek száma december 31-én (fő)", true, 8);
            tablaF2.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            tablaF2.CellTextCenter(2, 2, "Munkaköri csoport", false, 8);
            tablaF2.CellTextCenter(2, 3, "Teljes munka-\nidőben alkalma-\nzásban álló", false, 8);
            tablaF2.CellTextCenter(2, 4, "Részmunka-\nidőben alkalma-\nzásban álló", false, 8);
            tablaF2.CellTextCenter(3, 3, "személyek száma", false, 8);
            tablaF2.CellTextCenter(2, 5, "Személyek száma összesen (d=b+c)", false, 8);
            tablaF2.CellTextCenter(2, 6, "Ebből (d-ből): közfoglalkozta-\ntott személyek száma", false, 8);
            tablaF2.CellTextLeft(5, 2, "Gazdasági, műszaki, ügyviteli", false, 8);
            tablaF2.CellTextLeft(6, 2, "Kisegítő (fizikai)", false, 8);
            tablaF2.CellTextLeft(7, 2, "Összesen", true, 8);
            tablaF2.yellowcells(5, 3, 6, 6);
            // Only rows 5–6 are marked for entry. Numbering covers rows 5–7, so the total row 7 is
            // numbered too.
            Sorszamfill(tablaF2, 5, 7, 1);
            // Letters start at column 2, the job-group column, so columns 2–6 get a–e. That makes
            // column 5 'd' and column 6 'e', which are the columns the 'd=b+c' and 'Ebből (d-ből)'
            // captions refer to.
            muvelet = 'a';
            for (int i = 2; i < 7; i++)
            {
                tablaF2.CellTextCenter(4, i, muvelet.ToString(), false, 8);
                muvelet++;
            }
            // Tábla F3
            //----------------------------------------------
            ExcelWorksheet tablaF3 = excel.Workbook.Worksheets.Add("Tábla F3");
            tablaF3.PrinterSettings.TopMargin = 0.12M;
            tablaF3.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            tablaF3.Column(3).Width = 35;
            tablaF3.Column(1).Width = 5.71;
            tablaF3.Column(4).Width = 15;

            tablaF3.Row(1).Height = 35;
            tablaF3.fullborder(10, 4);
            tablaF3.cellmerge(1, 1, 1, 6);
            tablaF3.cellmerge(2, 1, 2, 4);
            tablaF3.cellmerge(3, 1, 4, 1);
            tablaF3.cellmerge(3, 2, 3, 3);
            tablaF3.cellmerge(4, 2, 4, 3);
            tablaF3.cellmerge(5, 2, 5, 3);
            tablaF3.cellmerge(10, 2, 10, 3);
            // Column 2 of rows 6–9 is one merged 'Ebből:' cell, so the four breakdown labels go in
            // column 3. The full-width rows 5 and 10 instead merge columns 2–3.
            tablaF3.cellmerge(6, 2, 9, 2);

            tablaF3.CellTextLeft(1, 1, "Állományba nem tartozók (a fent jelzett ellátástípusra vonatkozóan kérjük kitölteni)", true, 12);
            tablaF3.CellTextLeft(2, 1, "F3. Egyéb. állományba nem tartozó munkavállalók száma tárgyév során összesen(fő)", true, 8);
            tablaF3.CellTextCenter(3, 1, "Sor-\nszám", false, 8);
            tablaF3.CellTextCenter(3, 2, "Megnevezés", false, 8);
            tablaF3.CellTextCenter(3, 4, "Munkavállalók száma", false, 8);
            tablaF3.CellTextCenter(4, 2, "a", false, 8);
            tablaF3.CellTextCenter(4, 4, "b", false, 8);

            // Rows 5–10 are numbered, and column 4 is the only entry column, marked for the same
            // rows below.
            Sorszamfill(tablaF3, 5, 10, 1);
            tablaF3.CellTextLeft(5, 2, "Számuk összesen", true, 8);
            tablaF3.CellTextCenter(6, 2, "Ebből:", false, 8);
            tablaF3.CellTextLeft(6, 3, "közfoglalkoztatott", false, 8);
            tablaF3.CellTextLeft(7, 3, "önkéntes", false, 8);
            tablaF3.CellTextLeft(8, 3, "iskolai közösségi szolgálatot teljesítő", false, 8);
            tablaF3.CellTextLeft(9, 3, "nyugdíjas szövetkezet tagja", false, 8);
            tablaF3.CellTextLeft(10, 2, "Az önkéntesek által ledolgozott munkaórák száma", false, 8);
            tablaF3.yellowcells(5, 4, 10, 4);
            // Tábla F4
            //----------------------------------------------
            ExcelWorksheet tablaF4 = excel.Workbook.Worksheets.Add("Tábla F4");
            tablaF4.PrinterSettings.TopMargin = 0.12M;
            tablaF4.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            // Tábla F4 has ten specialist rows, 4–13, and a total row, 14. All of them are
            // numbered, but only column 3 of rows 4–13 is marked for entry, so the total stays
            // unmarked.
            tablaF4.fullborder(14, 3);
            tablaF4.cellmerge(1, 1, 1, 3);
            tablaF4.cellmerge(2, 1, 3, 1);
            tablaF4.Column(1).Width = 5.71;
            tablaF4.Column(2).Width = 45;
            tablaF4.Column(3).Width = 20;

            tablaF4.CellTextLeft(1, 1, "F4. Egyéb szakemberek száma (megbízási és vállalkozási szerződéssel) december 31-én(fő)", true, 8);
            tablaF4.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            tablaF4.CellTextCenter(2, 2, "Megnevezés", false, 8);
            tablaF4.CellTextCenter(2, 3, "Szakemberek száma", false, 8);
            tablaF4.CellTextCenter(3, 2, "a", false, 8);
            tablaF4.CellTextCenter(3, 3, "b", false, 8);
            Sorszamfill(tablaF4, 4, 14, 1);
            tablaF4.CellTextLeft(4, 2, "Orvos", false, 8);
            tablaF4.CellTextLeft(5, 2, "Pszichiáter", false, 8);
            tablaF4.CellTextLeft(6, 2, "Pszichológus/Családterapeuta", false, 8);
            tablaF4.CellTextLeft(7, 2, "Gyógypedagógus", false, 8);
            tablaF4.CellTextLeft(8, 2, "Gazdasági, élelmezési szakember", false, 8);
            tablaF4.CellTextLeft(9, 2, "Gyógytornász", false, 8);
            tablaF4.CellTextLeft(10, 2, "Konduktor", false, 8);
            tablaF4.CellTextLeft(11, 2, "Gyógypedagógiai asszisztens", false, 8);
            tablaF4.CellTextLeft(12, 2, "Szociális asszisztens", false, 8);
            tablaF4.CellTextLeft(13, 2, "Jogi tanácsadó", false, 8);
            tablaF4.CellTextLeft(14, 2, "Összesen", true, 8);
            tablaF4.yellowcells(4, 3, 13, 3);
            // Tábla 2.1
            //----------------------------------------------
            ExcelWorksheet t21Sheet = excel.Workbook.Worksheets.Add("Tábla 2.1");
            t21Sheet.PrinterSettings.TopMargin = 0.12M;
            t21Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            t21Sheet.fullborder(13, 13);
            t21Sheet.cellmerge(1, 1, 1, 13);

            // Header rows 2–4: columns 1–3 merge down all three rows, and the age-group captions
            // sit on row 2. Row 3 carries the shared 'éves' caption merged across columns 4–11,
            // and row 4 carries the column letters.
            t21Sheet.cellmerge(2, 1, 4, 1);
            t21Sheet.cellmerge(2, 2, 4, 2);
            t21Sheet.cellmerge(2, 3, 4, 3);
            t21Sheet.cellmerge(3, 4, 3, 11);
            t21Sheet.cellmerge(2, 12, 3, 12);
            t21Sheet.cellmerge(2, 13, 3, 13);
            // Two vertical merges in column 2 group rows 5–9 (special services) and rows 10–13
            // (case management). The sex and subtotal labels go in column 3.
            t21Sheet.cellmerge(5, 2, 9, 2);
            t21Sheet.cellmerge(10, 2, 13, 2);
            // Row 14 holds only the footnote, so it is merged only for year strings other than the
            // two oldest. The same test below adds the asterisk to row 12 and writes the footnote
            // text.
            if (JelentesEveDDDB.SelectedText != "2022" && JelentesEveDDDB.SelectedText != "2023")
            {
                t21Sheet.cellmerge(14, 1, 14, 3);
            }
            t21Sheet.Row(1).Height = 25;
            t21Sheet.Row(3).Height = 22;
            t21Sheet.Column(1).Width = 5.71;
            t21Sheet.Column(2).Width = 20;
            t21Sheet.Column(3).Width = 35;
            // The rich-text title puts the bold heading and the smaller plain instruction into the
            // same merged cell, (1, 1) to (1, 13).
            using (ExcelRange cell = t21Sheet.Cells[1, 1])
            {
                var text = cell.RichText;
                var excelText = text.Add("2.1. Központ szolgáltatásait igénybe vevő személyek száma nem és korcsoport szerint (fő) (Nem halmozott adat!)\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni");
                excelText2.Bold = false;
                excelText2.Size = 8;
            }
            t21Sheet.CellTextCenter(2, 1, "Sor\n-szám", false, 8);
            t21Sheet.CellTextCenter(2, 2, "Igénybevétel módja", false, 8);
            t21Sheet.CellTextCenter(2, 3, "Nem, életkor", false, 8);
            t21Sheet.CellTextCenter(2, 4, "0-2", false, 8);
            t21Sheet.CellTextCenter(2, 5, "3-5", false, 8);
            t21Sheet.CellTextCenter(2, 6, "6-13", false, 8);
            t21Sheet.CellTextCenter(2, 7, "14-17", false, 8);
            t21Sheet.CellTextCenter(2, 8, "18-24", false, 8);
            t21Sheet.CellTextCenter(2, 9, "25-34", false, 8);
            t21Sheet.CellTextCenter(2, 10, "35-49", false, 8);
            t21Sheet.CellTextCenter(2, 11, "50-61", false, 8);
            t21Sheet.CellTextCenter(2, 12, "62 éves és\nidősebb", false, 8);
            t21Sheet.CellTextCenter(2, 13, "Összesen\n(a-i oszlopok)", false, 8);
            t21Sheet.CellTextCenter(3, 4, "éves", false, 8);
            t21Sheet.CellTextCenter(5, 2, "Speciális\nszolgáltatást igénybe\nvevők", false, 8);
            t21Sheet.CellTextCenter(10, 2, "Jogerős hatósági intézkedésben érintett, esetmenedzseri tevékenységet igénybe vevők", false, 8);
            t21Sheet.CellTextLeft(5, 3, "Férfi", false, 8);
            t21Sheet.CellTextLeft(6, 3, "Nő", false, 8);
            t21Sheet.CellTextLeft(7, 3, "Összesen", true, 8);
            t21Sheet.CellTextLeft(8, 3, "    Ebből (03-ból): szolgálat által\n    továbbított/szolgálattól érkező", false, 8,true);
            t21Sheet.CellTextLeft(9, 3, "    Ebből (03-ból): jogerős hatósági intézkedéssel\n    érintett", false, 8, true);
            t21Sheet.CellTextLeft(10, 3, "Férfi", false, 8);
            t21Sheet.CellTextLeft(11, 3, "Nő", false, 8);
            if (JelentesEveDDDB.SelectedText == "2022" || JelentesEveDDDB.SelectedText == "2023")
            {
                t21Sheet.CellTextLeft(12, 3, "Összesen", true, 8);
            }
            else
            {
                t21Sheet.CellTextLeft(12, 3, "Összesen*", true, 8);
            }
            t21Sheet.CellTextLeft(13, 3, "    Ebből (03-ból): szolgálat által\n    továbbított/szolgálattól érkező", false, 8, true);
            if (JelentesEveDDDB.SelectedText != "2022" && JelentesEveDDDB.SelectedText != "2023")
            {
                t21Sheet.CellTextLeft(14, 1, "* Az esetmenedzser által végzett tevékenységben érintett gyermek és családtag", false, 8);
            }
            // Rows 5–13 are the numbered body rows. Row 14, when used, holds only the footnote.
            Sorszamfill(t21Sheet, 5, 13, 1);
            // Letters run over columns 4–13, and ten columns give a–j. The total column 13 is
            // therefore 'j', and its 'a-i' caption covers the nine age groups before it.
            muvelet = 'a';
            for (int i = 4; i < 14; i++)
            {
                t21Sheet.CellTextCenter(4, i, muvelet.ToString(), false, 8);
                muvelet++;
            }
            // The entry ranges leave out rows 7 and 12, the two 'Összesen' rows, and the total
            // column 13. The 'Ebből' rows 8–9 and 13 stay open for entry.
            t21Sheet.yellowcells(5, 4, 6, 12);
            t21Sheet.yellowcells(8, 4, 11, 12);
            t21Sheet.yellowcells(13, 4, 13, 12);
            //Tábla 2.2
            ExcelWorksheet t22Sheet = excel.Workbook.Worksheets.Add("Tábla 2.2");
            t22Sheet.PrinterSettings.TopMargin = 0.12M;
            t22Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            // The arguments match the table's 25 rows and 10 columns. Header rows are 2–5, rows
            // 6–24 hold one row per entry of tevekenyseg, and row 25 is the total numbered '99'.
            t22Sheet.fullborder(25, 10);
            t22Sheet.Row(1).Height = 25;
            t22Sheet.Row(2).Height = 22;
            t22Sheet.Column(1).Width = 5.71;
            t22Sheet.Column(2).Width = 35;
            for (int i = 3; i < 11; i++)
            {
                t22Sheet.Column(i).Width = 13;
            }
            // Columns 3–6 count activities and columns 7–10 count people. Each group has a total
            // column (3 and 7, merged over rows 3–4) followed by a three-column 'ebből' breakdown
            // captioned on row 3.
            t22Sheet.cellmerge(1, 1, 1, 10);
            t22Sheet.cellmerge(2, 1, 5, 1);
            t22Sheet.cellmerge(2, 2, 5, 2);
            t22Sheet.cellmerge(2, 3, 2, 6);
            t22Sheet.cellmerge(2, 7, 2, 10);
            t22Sheet.cellmerge(3, 3, 4, 3);
            t22Sheet.cellmerge(3, 4, 3, 6);
            t22Sheet.cellmerge(3, 7, 4, 7);
            t22Sheet.cellmerge(3, 8, 3, 10);

            using (ExcelRange cell = t22Sheet.Cells[1, 1])
            {
                var text = cell.RichText;
                var excelText = text.Add("2.2. Speciális szolgáltatások keretein belül végzett tevékenységek és az azokkal ellátott személyek adatai\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölte");
                excelText2.Bold = false;
                excelText2.Size = 8;
            }
            t22Sheet.CellTextCenter(2, 1, "Sor\n-szám", false, 8);
            t22Sheet.CellTextCenter(2, 2, "Tevékenység", false, 8);
            t22Sheet.CellTextCenter(2, 3, "Speciális tevékenységek száma (darab)\n(Halmozott adat)", false, 8);
            t22Sheet.CellTextCenter(2, 7, "Speciális tevékenység keretein belül ellátott személyek száma (fő)\n(Nem halmozott adat!)", false, 8);
            t22Sheet.CellTextCenter(3, 3, "összes tevékenység száma", false, 8);
            t22Sheet.CellTextCenter(3, 4, "ebből (a-ból):", false, 8);
            t22Sheet.CellTextCenter(3, 8, "ebből (e-ből):", false, 8);
            t22Sheet.CellTextCenter(4, 4, "jogerős hatósági intézkedéssel érintett", false, 8);
            t22Sheet.CellTextCenter(4, 5, "központban végzett", false, 8);
            t22Sheet.CellTextCenter(4, 6, "szolgáltatókhoz kihelyezett", false, 8);
            t22Sheet.CellTextCenter(3, 7, "összes ellátott száma", false, 8);
            t22Sheet.CellTextCenter(4, 8, "jogerős hatósági intézkedéssel érintett", false, 8);
            t22Sheet.CellTextCenter(4, 9, "központban ellátott", false, 8);
            t22Sheet.CellTextCenter(4, 10, "szolgálatokhoz kihelyezettként ellátott", false, 8);
            // The total row gets a fixed '99' in column 1 instead of a running number, so it stays
            // outside the numbered range 6–24.
            t22Sheet.CellTextCenter(25, 1, "99", false, 8);
            t22Sheet.CellTextLeft(25, 2, "Összesen (01–19 sorok összege)", true, 8);
            // sor is the row cursor shared by the list loops below, and it is reset before each
            // loop. Here the 19 activities land in rows 6–24, from 'Kapcsolattartási ügyelet' in
            // row 6 to 'Egyéb' in row 24. A twentieth entry would overwrite the total caption in
            // row 25.
            int sor = 6;
            foreach (string tev in tevekenyseg)
            {
                t22Sheet.CellTextLeft(sor++, 2, tev.ToString(), false, 8,true);
            }
            // These calls overlap. greycells covers columns 4–10 of rows 7–12, and the two later
            // yellowcells calls cover column 7 of rows 7–10 and row 12 again, so those cells show
            // whatever the last call set. Column 7 of row 11 gets no second call.
            t22Sheet.yellowcells(6, 3, 24, 10);
            t22Sheet.greycells(7, 4, 12, 10);
            t22Sheet.yellowcells(7, 7, 10, 7);
            t22Sheet.yellowcells(12, 7, 12, 7);
            Sorszamfill(t22Sheet, 6, 24, 1);
            // Columns 3–10 get letters a–h. 'a' is the total activity column and 'e' the total
            // person column, which are the columns the 'a-ból' and 'e-ből' captions refer to.
            muvelet = 'a';
            for (int i = 3; i < 11; i++)
            {
                t22Sheet.CellTextCenter(5, i, muvelet.ToString(), false, 8);
                muvelet++;
            }
            //Tábla2.3
            ExcelWorksheet t23Sheet = excel.Workbook.Worksheets.Add("Tábla 2.3");
            t23Sheet.PrinterSettings.TopMargin = 0.12M;
            t23Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            t23Sheet.fullborder(14, 7);
            // The instruction mixes formatting. The underlined phrase and the bold word are
            // separate runs, and the closing run turns both bold and underline off again.
            using (ExcelRange cell = t23Sheet.Cells[1, 1])
            {
                var text = cell.RichText;
                var excelText = text.Add("2.3. Hatósági intézkedésre tett javaslatok száma\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.\nA javaslatok számát a ");
                excelText2.Bold = false;
                excelText2.Size = 8;
                text.Add("felülvizsgálati javaslatok ").UnderLine = true;
                text.Add("nélkül").Bold = true;
                var excelText3 = text.Add(" kérjük megadni.");
                excelText3.Bold = false;
                excelText3.UnderLine = false;
            }
            // Columns 3–5 share the proposals heading and columns 6–7 the negative-proposals
            // heading, each merged on row 2. The captions of the single columns go on row 3 and
            // the letters on row 4.
            t23Sheet.cellmerge(1, 1, 1, 7);
            t23Sheet.cellmerge(2, 1, 4, 1);
            t23Sheet.cellmerge(2, 2, 4, 2);
            t23Sheet.cellmerge(2, 3, 2, 5);
            t23Sheet.cellmerge(2, 6, 2, 7);
            t23Sheet.Row(1).Height = 37;
            t23Sheet.Row(2).Height = 37;
            t23Sheet.Column(1).Width = 5.71;
            t23Sheet.Column(2).Width = 35;
            for (int i = 3; i < 8; i++)
            {
                t23Sheet.Column(i).Width = 12;
            }
            t23Sheet.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            t23Sheet.CellTextCenter(2, 2, "Hatósági intézkedés", false, 8);
            t23Sheet.Cells[2, 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            t23Sheet.Cells[2, 3].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            using (ExcelRange cell = t23Sheet.Cells[2, 3])
            {
                var text = cell.RichText;

                var excelText = text.Add("Hatósági intézkedésre tett ");
                excelText.Bold = false;
                excelText.Size = 8;

                text.Add("javaslatok").Bold = true;
                text.Add(" száma\n").Bold = false;
                text.Add("(darab)\n").Bold = false;
                text.Add("(Halmozott adat)").Bold = true;
            }
            t23Sheet.Cells[2, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            t23Sheet.Cells[2, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            using (ExcelRange cell = t23Sheet.Cells[2, 6])
            {
                var text = cell.RichText;

                var excelText = text.Add("Hatóság kezdeményezésre\n");
                excelText.Bold = false;
                excelText.Size = 8;

                text.Add("nemleges javaslatok ").Bold = true;
                text.Add(" száma\n").Bold = false;
                text.Add("(db)\n").Bold = false;
            }
            t23Sheet.CellTextCenter(3, 3, "összes javaslat száma", false, 8);
            t23Sheet.CellTextCenter(3, 4, "ebből\n(a - ból):\nelutasított\njavaslatok\nszáma", false, 8);
            t23Sheet.CellTextCenter(3, 5, "ebből\n(a - ból): előző\névről áthúzódó\nesetek száma", false, 8);
            t23Sheet.CellTextCenter(3, 6, "összes\nnemleges\njavaslat száma", false, 8);
            t23Sheet.CellTextCenter(3, 7, "ebből (d-ből): hatóság mégis hatósági intézkedés melletti dönté-\nsének száma", false, 8);
            t23Sheet.CellTextCenter(14, 1, "99", false, 8);
            t23Sheet.CellTextLeft(14, 2, "Összesen (01–09 sorok összege)",true, 8);
            // Columns 3–7 get letters a–e. The 'a-ból' captions of columns 4–5 and the 'd-ből'
            // caption of column 7 refer to these letters.
            muvelet = 'a';
            for (int i = 3; i < 8; i++)
            {
                t23Sheet.CellTextCenter(4, i, muvelet.ToString(), false, 8);
                muvelet++;
            }
            // The nine entries of javaslatok fill rows 5–13. Numbering and the yellow range cover
            // exactly those rows, and the '99' total sits in row 14.
            sor = 5;
            foreach (string javasl in javaslatok)
            {
                t23Sheet.CellTextLeft(sor++, 2, javasl.ToString(), false, 8, true);
            }
            Sorszamfill(t23Sheet, 5, 13, 1);
            t23Sheet.yellowcells(5, 3, 13, 7);
            //Tábla 2.4
            ExcelWorksheet t24Sheet = excel.Workbook.Worksheets.Add("Tábla 2.4");
            t24Sheet.PrinterSettings.TopMargin = 0.12M;
            t24Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;

            t24Sheet.fullborder(18, 5);
            using (ExcelRange cell = t24Sheet.Cells[1, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("2.4. Hatósági intézkedésekhez (javasolt és jogerős) kapcsolódó tevékenységek és az érintettek (kiskorúak és 18. évet betöltött\nfiatalok) száma\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.");
                excelText2.Bold = false;
                excelText2.Size = 8;
            }
            t24Sheet.Row(1).Height = 35;
            t24Sheet.Row(2).Height = 77;
            t24Sheet.Column(1).Width = 5.71;
            t24Sheet.Column(2).Width = 30;
            t24Sheet.Column(3).Width = 12;
            t24Sheet.Column(4).Width = 25;
            t24Sheet.Column(5).Width = 25;
            // Merging columns 2–3 gives each activity row the full label width. The exception is
            // rows 10–11, where column 2 is merged vertically for the shared caption and column 3
            // holds the two sub-captions.
            t24Sheet.cellmerge(1, 1, 1, 5);
            t24Sheet.cellmerge(2, 1, 3, 1);
            t24Sheet.cellmerge(2, 2, 3, 3);
            t24Sheet.cellmerge(10, 2, 11, 2);
            // One loop merges both groups: i from 4 to 9 merges rows 4–9, and i + 8 merges rows
            // 12–17, the rows tev1 and tev2 are written to.
            for (int i = 4; i < 10; i++)
            {
                t24Sheet.cellmerge(i, 2, i, 3);
                t24Sheet.cellmerge(i + 8, 2, i + 8, 3);
            }
            t24Sheet.cellmerge(18, 2, 18, 3);

            t24Sheet.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            t24Sheet.CellTextCenter(2, 2, "Tevékenység", false, 8);
            t24Sheet.Cells[2, 4].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            t24Sheet.Cells[2, 4].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            using (ExcelRange cell = t24Sheet.Cells[2, 4])
            {

                var text = cell.RichText;

                var excelText = text.Add("Hatóság intézkedésekhez\nkapcsolódó ");
                excelText.Bold = false;
                excelText.Size = 8;

                text.Add("tevékenységek\n").Bold = true;
                text.Add(" száma ").Bold = true;
                text.Add("(esetszám)\n").Bold = false;
            }
            t24Sheet.Cells[2, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            t24Sheet.Cells[2, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            using (ExcelRange cell = t24Sheet.Cells[2, 5])
            {

                var text = cell.RichText;

                var excelText = text.Add("Hatóság intézkedésekhez\nkapcsolódó tevékenység\nkeretein belül ");
                excelText.Bold = false;
                excelText.Size = 8;

                text.Add("érintettek\n(kiskorúak és 18. évet\nbetöltött fiatalok száma)").Bold = true;
                text.Add(" (fő)\n(Nem halmozottadat!)").Bold = false;

            }
            t24Sheet.CellTextCenter(3, 4, "a", false, 8);
            t24Sheet.CellTextCenter(3, 5, "b", false, 8);
            t24Sheet.CellTextLeft(10, 2, "Felülvizsgálati tárgyaláson való részvétel", false, 8);
            
            t24Sheet.CellTextLeft(10, 3, "nevelésbe\nvétel", false, 8, true);
            t24Sheet.CellTextLeft(11, 3, "védelembe\nvétel", false, 8, true);
            t24Sheet.CellTextLeft(18, 2, "Összesen (01–14 sorok összege)", true, 8);

            t24Sheet.CellTextCenter(18, 1, "99", false, 8);
            // Rows 4–17 are the fourteen numbered rows, including the split rows 10 and 11, which
            // matches the '01–14' caption of the total row 18.
            Sorszamfill(t24Sheet, 4, 17, 1);

            // tev1 and tev2 are written through the same cursor with a jump from row 10 to row 12.
            // That leaves rows 10–11 to the labels written above.
            sor = 4;
            foreach (string javasl in tev1)
            {
                t24Sheet.CellTextLeft(sor++, 2, javasl.ToString(), false, 8);
            }
            sor = 12;
            foreach (string javasl in tev2)
            {
                t24Sheet.CellTextLeft(sor++, 2, javasl.ToString(), false, 8);
            }
            t24Sheet.yellowcells(4, 4, 17, 5);

            //Tábla 2.5
            ExcelWorksheet t25Sheet = excel.Workbook.Worksheets.Add("Tábla 2.5");
            t25Sheet.PrinterSettings.TopMargin = 0.12M;
            t25Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            // In Tábla 2.5, row 4 is the '99' total of all cases, rows 5–9 break it down by age
            // group, and rows 10–12 are further 'ebből' lines.
            t25Sheet.fullborder(12, 10);
            t25Sheet.cellmerge(1, 1, 1, 10);
            t25Sheet.cellmerge(2, 1, 3, 1);
            t25Sheet.cellmerge(2, 2, 3, 4);
            t25Sheet.cellmerge(4, 2, 4, 4);
            // Column 2 over rows 5–9 holds 'Ebből (99-ből)', and column 4 over the same rows holds
            // 'éves'. Together they frame the age labels from kor in column 3.
            t25Sheet.cellmerge(5, 2, 9, 2);
            t25Sheet.cellmerge(5, 4, 9, 4);
            t25Sheet.cellmerge(10, 2, 10, 4);
            t25Sheet.cellmerge(11, 2, 11, 4);
            t25Sheet.cellmerge(12, 2, 12, 4);
            t25Sheet.Row(1).Height = 70;
            t25Sheet.Row(11).Height = 22;
            t25Sheet.Row(12).Height = 22;
            t25Sheet.Column(1).Width = 5.71;
            t25Sheet.Column(3).Width = 10;
            for (int i = 5; i < 11; i++)
            {
                t25Sheet.Column(i).Width = 12;
            }
            // fogl supplies six column headings and is reused by Tábla 2.6, where it starts at
            // column 3 instead of column 5. In both tables the fifth heading is the a–d total and
            // the sixth counts girls within it.
            string[] fogl = new string[6] { "Védelembe vett", "Ideiglenes hatállyal elhelyezett", "Nevelésbe\nvett", "Utógondozás, szak-\nellátásból kikerült", "Összesen:\n(a–d\noszlopok)", "Ebből\n(e-ből):\nlány" };
            // These are five age-group labels for rows 5–9 of column 3; the last one is
            // open-ended.
            string[] kor = new string[5] { "0-2", "3-5", "6-13", "14-17", "18-" };
            using (ExcelRange cell = t25Sheet.Cells[1, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("2.5. Hatósági intézkedéshez kapcsolódó esetmenedzseri tevékenységben érintettek (kiskorúak és 18. évet betöltött fiatalok)\nszáma korcsoportok szerint (Nem halmozott adat!)\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.\nA táblázatot a jogerős határozatok alapján kell kitölteni.\nMinden gondozott csak egyszer szerepeljen, vagy a december 31-i állapot szerint, vagy aszerint, hogy a tárgyévben megszűnt\ngondozásakor milyen ellátásban gondozták.");
                excelText2.Bold = false;
                excelText2.Size = 8;
            }
            t25Sheet.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            t25Sheet.CellTextCenter(4, 1, "99", false, 8);
            t25Sheet.CellTextLeft(4, 2, "Összes érintett száma (fő)", true, 8);
            t25Sheet.CellTextCenter(5, 2, "Ebből\n(99-ből)", false, 8);
            t25Sheet.CellTextCenter(5, 4, "éves", false, 8);
            t25Sheet.CellTextLeft(10, 2, "   Ebből (99-ből): lány", false, 8);
            t25Sheet.CellTextLeft(11, 2, "   Ebből (99-ből): hátrányos\n   helyzetűnek minősített", false, 8,true);
            t25Sheet.CellTextLeft(12, 2, "   Ebből (99-ből): halmozottan\n   hátrányos helyzetűnek minősített", false, 8, true);
            // The headings go into row 2 from column 5 on, so the six entries of fogl occupy
            // columns 5–10.
            sor = 5;

            foreach (string bont in fogl)
            {
                t25Sheet.CellTextCenter(2, sor++, bont.ToString(), false, 8);
            }
            // The cursor is reset to 5, now used as a row number, so the age labels go into column
            // 3 of rows 5–9.
            sor = 5;
            foreach (string oszl in kor)
            {
                t25Sheet.CellTextLeft(sor++, 3, oszl.ToString(), false, 8);
            }
            // Columns 5–10 get letters a–f. Column 9 is 'e', the a–d total, and column 10 is 'f',
            // the girls counted within 'e'.
            muvelet = 'a';
                for (int i = 5; i < 11; i++)
                {
                t25Sheet.CellTextCenter(3, i, muvelet.ToString(), false, 8);
                muvelet++;
            }
            
            // Every other Sorszamfill call in this method passes 1 as its last argument, but this
            // one passes 2. The row range is 5–12, because row 4 carries the fixed '99'.
            Sorszamfill(t25Sheet, 5, 12, 2);
            // Open ranges: rows 4–10 of columns 5–8, column 9 on rows 11–12 only, and column 10 on
            // rows 4–9. The grey ranges are row 9 columns 6–8, rows 11–12 columns 5–8, and column
            // 10 rows 10–12. Only row 9 columns 6–8 falls inside a yellow range as well.
            t25Sheet.yellowcells(4, 5, 10, 8);
            t25Sheet.yellowcells(11, 9, 12, 9);
            t25Sheet.yellowcells(4, 10, 9, 10);
            t25Sheet.greycells(9, 6, 9, 8);
            t25Sheet.greycells(11, 5, 12, 8);
            t25Sheet.greycells(10, 10, 12, 10);
            //Tábla 2.6
            ExcelWorksheet t26Sheet = excel.Workbook.Worksheets.Add("Tábla 2.6");
            t26Sheet.PrinterSettings.TopMargin = 0.12M;
            t26Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            // Tábla 2.6 has a three-row header and twelve settlement rows, 4–15. Columns 1 and 2,
            // the settlement columns, are not marked for entry.
            t26Sheet.fullborder(15, 8);
            using (ExcelRange cell = t26Sheet.Cells[1, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("2.6. Hatósági intézkedéshez kapcsolódó esetmenedzseri tevékenységben érintettek (kiskorúak és 18. évet betöltött fiatalok)\nszáma települések szerint (Nem halmozott adat!)\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni, településenként.\nA táblázatot a jogerős határozatok alapján kell kitölteni.\nMinden gondozott csak egyszer szerepeljen, vagy a december 31-i állapot szerint, vagy aszerint, hogy a tárgyévben megszűnt\ngondozásakor milyen ellátásban gondozták\n");
                excelText2.Bold = false;
                excelText2.Size = 8;

                text.Add("2.6 tábla 9999.sor oszloponként = 2.5 tábla 99. sor oszloponként.\n");

                text.Add("A gesztortelepülésre vonatkozó adatokat kérjük, az első sorban tüntessék fel.\nAzokat a településeket is fel kell sorolni, ahonnan az adott évben nem volt ellátott.");
            }
            t26Sheet.CellTextCenter(2, 1, "Település-\nazonosító", false, 8);
            t26Sheet.Column(1).Width = 20;
            t26Sheet.Column(2).Width = 25;
            t26Sheet.Row(1).Height = 105;
            t26Sheet.Row(2).Height = 55;
            // Cell (2, 2) is a corner header with a thin diagonal from top-left to bottom-right
            // and top-left alignment. The leading spaces and the blank line in its value push the
            // count caption towards the upper right and 'Település' to the lower left.
            t26Sheet.Cells[2, 2].Style.Border.Diagonal.Style = ExcelBorderStyle.Thin;
            t26Sheet.Cells[2, 2].Style.Border.DiagonalDown=true;
            t26Sheet.cellmerge(1, 1, 1, 8);
            t26Sheet.cellmerge(2, 2, 3, 2);
            t26Sheet.cellmerge(2, 1, 3, 1);
            t26Sheet.Cells[2, 2].Style.VerticalAlignment = ExcelVerticalAlignment.Top;
            t26Sheet.Cells[2, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            t26Sheet.Cells[2, 2].Value = "                          Gondozottak\n                                        száma\n\n   Település";          
            for (int i = 3; i < 9; i++)
            {
                t26Sheet.Column(i).Width = 12;
            }
            // The shared fogl headings go into row 2, columns 3–8, and the letters a–f go into row
            // 3 below them.
            sor = 3;
            foreach (string gond in fogl)
            {
                t26Sheet.CellTextCenter(2, sor++, gond.ToString(), false, 8);
            }
            muvelet = 'a';
            for (int i = 3; i < 9; i++)
            {
                t26Sheet.CellTextCenter(3, i, muvelet.ToString(), false, 8);
                muvelet++;
            }
            // Column 7 is left out of the entry ranges because it carries the fifth fogl heading,
            // the total of columns a–d.
            t26Sheet.yellowcells(4, 3, 15, 6);
            t26Sheet.yellowcells(4, 8, 15, 8);
            //Tábla 2.7
            ExcelWorksheet t27Sheet = excel.Workbook.Worksheets.Add("Tábla 2.7");
            t27Sheet.PrinterSettings.TopMargin = 0.12M;
            t27Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            t27Sheet.fullborder(18, 8);
            // bant lists the twelve labels of rows 6–17 in order. Rows 6–11 belong to the
            // 'Családon belül' group and rows 12–17 to 'Családon kívül', and the fourth and tenth
            // entries are the group totals.
            string[] bant = new string[12]{"szülő által", "testvér által", "egyéb rokon, hozzátartozó által", "összesen (01–03 sorok összege)", "     ebből (04-ből): szolgálat\n     továbbította", "     ebből (04-ből): lány", "gyermek által", "felnőtt által", "intézmény munkatársa által", "összesen (07–09) sorok összege)", "      ebből (10-ből): szolgálat\n     továbbította", "      ebből (10-ből): lány"};
            t27Sheet.cellmerge(1, 1, 1, 8);
            t27Sheet.cellmerge(2, 1, 5, 1);
            t27Sheet.cellmerge(2, 2, 5, 3);
            t27Sheet.cellmerge(2, 4, 2, 6);
            t27Sheet.cellmerge(2, 7, 2, 8);
            t27Sheet.cellmerge(6, 2, 11, 2);
            t27Sheet.cellmerge(12, 2, 17, 2);
            t27Sheet.cellmerge(3, 4, 3, 8);
            t27Sheet.cellmerge(18, 2, 18, 3);
            t27Sheet.Row(1).Height = 25;
            t27Sheet.Column(1).Width = 5.71;
            t27Sheet.Column(3).Width = 30;
            for (int i = 4; i < 9; i++)
            {
                t27Sheet.Column(i).Width = 10;
            }
            using (ExcelRange cell = t27Sheet.Cells[1, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("2.7. A központnál ellátott bántalmazott és elhanyagolt kiskorúak adatai\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.");
                excelText2.Bold = false;
                excelText2.Size = 8;
            }
            t27Sheet.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            Sorszamfill(t27Sheet, 6, 17, 1);
            t27Sheet.CellTextCenter(2, 2, "Megnevezés", false, 8);
            t27Sheet.CellTextCenter(2, 4, "A bántalmazott", false, 8);
            t27Sheet.CellTextCenter(2, 7, "Az elhanyagolt", false, 8);
            t27Sheet.CellTextCenter(3, 4, "kiskorúak száma", false, 8);
            t27Sheet.CellTextCenter(4, 4, "fizikai", false, 8);
            t27Sheet.CellTextCenter(4, 5, "lelki", false, 8);
            t27Sheet.CellTextCenter(4, 6, "szexuális", false, 8);
            t27Sheet.CellTextCenter(4, 7, "fizikai", false, 8);
            t27Sheet.CellTextCenter(4, 8, "lelki", false, 8);
            t27Sheet.CellTextCenter(6, 2, "Családon\nbelül", false, 8);
            t27Sheet.CellTextCenter(12, 2, "Családon\nkívül", false, 8);
            t27Sheet.CellTextCenter(18, 1, "99", false, 8);
            t27Sheet.CellTextLeft(18, 2, "Összesen (04+10 sorok összege)", true, 8);
            muvelet = 'a';
            for (int i = 4; i < 9; i++)
            {
                t27Sheet.CellTextCenter(5, i, muvelet.ToString(), false, 8);
                muvelet++;
            }
            // Labels go into column 3 of rows 6–17, one per entry of bant, beside the column-2
            // group captions merged over rows 6–11 and 12–17.
            sor = 6;
            foreach (string bant1 in bant)
            {
                t27Sheet.CellTextLeft(sor++, 3, bant1.ToString(), false, 8,true);
            }
            // Rows 9 and 15 are the two subtotal rows, entries 4 and 10 of bant, and they are
            // bolded after being written. They are also the rows left out of the yellow ranges
            // below.
            t27Sheet.Cells[9, 3].Style.Font.Bold = true;
            t27Sheet.Cells[15, 3].Style.Font.Bold = true;
            // The yellow ranges skip the subtotal rows 9 and 15 and the total row 18. greycells
            // then covers the neglect columns 7–8 from row 12 down to the total row, which
            // overlaps the yellow ranges on rows 12–14 and 16–17.
            t27Sheet.yellowcells(6, 4, 8, 8);
            t27Sheet.yellowcells(10, 4, 14, 8);
            t27Sheet.yellowcells(16, 4, 17, 8);
            t27Sheet.greycells(12, 7, 18, 8);
            //Tábla 2.8
            ExcelWorksheet t28Sheet = excel.Workbook.Worksheets.Add("Tábla 2.8");
            t28Sheet.PrinterSettings.TopMargin = 0.12M;
            t28Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            // Tábla 2.8 has two layouts. The oldest year string gets 39 rows by 7 columns with two
            // count columns, and the two newer strings get 28 rows by 9 columns with four count
            // columns.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                t28Sheet.fullborder(39, 7);
            }
            else if (JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                t28Sheet.fullborder(28, 9);
            }
            // ok holds the cause labels in the order the placement loop below writes them. Its
            // length must match that loop's row pattern: 27 entries for the oldest layout and 15
            // for the other. Otherwise labels land in total or caption rows.
            string[] ok;
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                ok = new string[27] { "nevelési probléma", "szülők, család életvitele (szenvedélybetegségek, antiszociális viselkedés)", "családi konfliktus", "szülő(k) betegsége", "fizikai", "lelki",
                "szexuális", "fizikai", "lelki", "egyéb személyek, rokonok általi veszélyeztetés", "iskolai kirekesztés, erőszak", "kortárs csoport negatív hatása", "elégtelen lakáskörülmények", "kilakoltatás veszélye", "munkanélküliség", 
                "gyermekintézménybe való beilleszkedési nehézség", "drogfogyasztás", "alkoholfogyasztás", "játékszenvedély", "csavargás", "tankötelezettség elmulasztása (50 tanóra és egyéb)", "egyéb", "tartós betegség", 
                "fogyatékosság", "magatartás- vagy tanulási zavar",  "hatósági intézkedés kezdeményezése miatt", "központ által nyújtott speciális szolgáltatások miatt"};
            }
            else
            {
                ok = new string[15] { "lakhatási probléma", "szülő(k) egészségi problémái", "családi szerkezeti", "szülők, család életvitele, életvezetési problémája", "fizikai", "lelki",
                "szexuális", "fizikai", "lelki", "iskolai kirekesztés, erőszak", "kortárs csoport negatív hatása", "drogfogyasztás", "csavargás", "hatósági intézkedés kezdeményezése miatt", "központ által nyújtott speciális szolgáltatások miatt"};
            }
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                t28Sheet.Row(1).Height = 36;
                t28Sheet.Row(38).Height = 25;
                t28Sheet.Column(1).Width = 5.71;
                t28Sheet.Column(3).Width = 15;
                t28Sheet.Column(4).Width = 35;
                t28Sheet.Column(5).Width = 15;
                t28Sheet.Column(6).Width = 15;
                t28Sheet.Column(7).Width = 15;
            }
            else if(JelentesEveDDDB.SelectedText == "2023" || JelentesEveDDDB.SelectedText == "2024")
            {
                t28Sheet.Row(1).Height = 36;
                t28Sheet.Row(27).Height = 25;
                t28Sheet.Column(1).Width = 5.71;
                t28Sheet.Column(3).Width = 15;
                t28Sheet.Column(4).Width = 15;
                t28Sheet.Column(5).Width = 15;
                t28Sheet.Column(6).Width = 15;
                t28Sheet.Column(7).Width = 15;
                t28Sheet.Column(8).Width = 15;
                t28Sheet.Column(9).Width = 15;
                t28Sheet.Column(24).Width = 25;
                t28Sheet.Column(27).Width = 35;
            }
            // In the oldest layout, column 2 holds the group captions. Column 3 holds the abuse
            // and neglect captions, merged over rows 10–12 and 13–14. Plain cause rows merge
            // columns 3–4, and column 5 is merged over rows 6–32.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                t28Sheet.cellmerge(1, 1, 1, 7);
                t28Sheet.cellmerge(2, 1, 3, 1);
                t28Sheet.cellmerge(2, 2, 3, 5);
                t28Sheet.cellmerge(4, 2, 4, 5);
                t28Sheet.cellmerge(5, 2, 5, 5);
                t28Sheet.cellmerge(6, 2, 20, 2);
                t28Sheet.cellmerge(10, 3, 12, 3);
                t28Sheet.cellmerge(13, 3, 14, 3);
                t28Sheet.cellmerge(21, 2, 21, 4);
                t28Sheet.cellmerge(29, 2, 29, 4);
                t28Sheet.cellmerge(22, 2, 28, 2);
                t28Sheet.cellmerge(6, 5, 32, 5);
                t28Sheet.cellmerge(30, 2, 32, 2);
                t28Sheet.cellmerge(33, 2, 33, 5);
                t28Sheet.cellmerge(34, 2, 34, 5);
                t28Sheet.cellmerge(35, 2, 35, 5);
                t28Sheet.cellmerge(36, 2, 37, 2);
                t28Sheet.cellmerge(36, 3, 36, 5);
                t28Sheet.cellmerge(37, 3, 37, 5);
                t28Sheet.cellmerge(38, 2, 38, 5);
                t28Sheet.cellmerge(39, 2, 39, 5);
                for (int i = 6; i < 10; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 4);
                }
                for (int i = 15; i < 21; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 4);
                }
                for (int i = 22; i < 29; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 4);
                }
                for (int i = 30; i < 33; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 4);
                }
            }
            else
            {
                // The other layout adds a caption merged over column 3 of rows 10–14, moves the
                // abuse and neglect captions to column 4, and merges plain cause rows across
                // columns 3–5.
                t28Sheet.cellmerge(1, 1, 1, 9);
                t28Sheet.cellmerge(2, 1, 3, 1);
                t28Sheet.cellmerge(2, 2, 3, 5);
                t28Sheet.cellmerge(4, 2, 4, 5);
                t28Sheet.cellmerge(5, 2, 5, 5);
                t28Sheet.cellmerge(6, 2, 16, 2);
                t28Sheet.cellmerge(10, 3, 14, 3);
                t28Sheet.cellmerge(10, 4, 12, 4);
                t28Sheet.cellmerge(13, 4, 14, 4);
                t28Sheet.cellmerge(17, 2, 17, 5);
                t28Sheet.cellmerge(18, 2, 19, 2);
                t28Sheet.cellmerge(20, 2, 20, 5);
                t28Sheet.cellmerge(21, 2, 21, 5);
                t28Sheet.cellmerge(22, 2, 22, 5);
                t28Sheet.cellmerge(23, 2, 23, 5);
                t28Sheet.cellmerge(24, 2, 24, 5);
                t28Sheet.cellmerge(25, 2, 26, 2);
                t28Sheet.cellmerge(27, 2, 27, 5);
                t28Sheet.cellmerge(28, 2, 28, 5);
                for (int i = 6; i < 10; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 5);
                }
                for (int i = 15; i < 17; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 5);
                }
                for (int i = 18; i < 20; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 5);
                }
                for (int i = 25; i < 27; i++)
                {
                    t28Sheet.cellmerge(i, 3, i, 5);
                }
            }
            // The two title variants differ only in the column letter named in the second sentence
            // of the instruction.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                using (ExcelRange cell = t28Sheet.Cells[1, 1])
                {
                    var text = cell.RichText;

                    var excelText = text.Add("2.8. Veszélyeztetett kiskorúak (0–17 évesek) adatai\n");
                    excelText.Bold = true;
                    excelText.Size = 9;

                    var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni, településenként.\nAz \"a\" oszlopban 1 gyermek csak egy sorban szerepeljen, a \"b\" oszlopban több sorban is szerepelhet, de minden sorban csak egyszer.");
                    excelText2.Bold = false;
                    excelText2.Size = 8;
                }
            }
            else
            {
                using (ExcelRange cell = t28Sheet.Cells[1, 1])
                {
                    var text = cell.RichText;

                    var excelText = text.Add("2.8. Veszélyeztetett kiskorúak (0–17 évesek) adatai\n");
                    excelText.Bold = true;
                    excelText.Size = 9;

                    var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni, településenként.\nAz \"a\" oszlopban 1 gyermek csak egy sorban szerepeljen, a \"e\" oszlopban több sorban is szerepelhet, de minden sorban csak egyszer.");
                    excelText2.Bold = false;
                    excelText2.Size = 8;
                }
            }
            t28Sheet.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            t28Sheet.CellTextCenter(2, 2, "Okok", false, 8);
            // The numbers quoted in captions equal the sheet row minus 3, because numbering starts
            // at row 4. For example, '02+18+26+30' in the oldest layout means sheet rows 5, 21, 29
            // and 33, the four group totals, and 'Ebből (18-ból)' on row 22 refers to row 21.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                t28Sheet.CellTextCenter(2, 6, "Az érintett gyermekek száma a veszélyeztetettség fő oka szerint", false, 8);
                t28Sheet.CellTextCenter(2, 7, "A veszélyeztetettség okainak halmozott száma(fő okkal együtt)", false, 8);
                t28Sheet.CellTextCenter(3, 6, "a", false, 8);
                t28Sheet.CellTextCenter(3, 7, "b", false, 8);
                t28Sheet.CellTextLeft(4, 2, "Nyilvántartott veszélyeztetett kiskorúak száma (02+18+26+30 sorok összege)", true, 8);
                t28Sheet.CellTextLeft(5, 2, "Környezeti főcsoport összesen (a gyermek környezetéből kell kiindulni)", true, 8);
                t28Sheet.CellTextLeft(21, 2, "Magatartási főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8);
                t28Sheet.CellTextLeft(29, 2, "Egészségi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8);
                t28Sheet.CellTextLeft(33, 2, "Anyagi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8);
                t28Sheet.CellTextLeft(34, 2, "Családok száma, amelyekben a veszélyeztetett kiskorúak élnek", true, 8);
                t28Sheet.CellTextLeft(35, 2, "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) a szolgálattól érkező esetek száma", true, 8,true);
                t28Sheet.CellTextLeft(38, 2, "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) súlyos veszélyeztetettség miatt közvetlenül hatósági intézkedésre javasolt esetek száma", true, 8, true);
                t28Sheet.CellTextLeft(39, 2, "Veszélyeztetettként nyilvántartott kiskorúak száma tárgyév december 31-én", true, 8);
                t28Sheet.CellTextLeft(10, 3, "gyermek családon \nbelüli bántalmazása", false, 8, true);
                t28Sheet.CellTextLeft(13, 3, "gyermek \nelhanyagolása", false, 8, true);
                t28Sheet.CellTextCenter(6, 2, "Ebből (02-ből):", false, 8);
                t28Sheet.CellTextCenter(22, 2, "Ebből (18-ból):", false, 8);
                t28Sheet.CellTextCenter(30, 2, "Ebből (26-ból):", false, 8);
                t28Sheet.CellTextCenter(36, 2, "Ebből (32-ből):", false, 8);
                t28Sheet.CellTextCenter(6, 5, "okból\nveszélyeztetettek", false, 8);
            }
            else
            {
                // This layout puts two 'ebből' columns, for 'védelembe vétel' and 'nevelésbe
                // vétel', between the main count and the multiple-count column, so the letters run
                // a–d over columns 6–9. Its caption '02+14+17+19' means sheet rows 5, 17, 20 and
                // 22.
                t28Sheet.CellTextCenter(2, 6, "Az érintett\ngyermekek\nszáma a\nveszélyeztetett-\nség fő oka\nszerint", false, 8);
                t28Sheet.CellTextCenter(2, 7, "Ebből (a-ból): védelembe\nvétel", false, 8);
                t28Sheet.CellTextCenter(2, 8, "Ebből (a-ból): nevelésbe\nvétel", false, 8);
                t28Sheet.CellTextCenter(2, 9, "A veszélyez-\ntetettség\nokainak\nhalmozott\nszáma (fő\nokkal együtt)", false, 8);
                t28Sheet.CellTextCenter(3, 6, "a", false, 8);
                t28Sheet.CellTextCenter(3, 7, "b", false, 8);
                t28Sheet.CellTextCenter(3, 8, "c", false, 8);
                t28Sheet.CellTextCenter(3, 9, "d", false, 8);
                t28Sheet.CellTextLeft(4, 2, "Nyilvántartott veszélyeztetett kiskorúak száma (02+14+17+19. sorok összege)", true, 8);
                t28Sheet.CellTextLeft(5, 2, "Környezeti főcsoport összesen (a gyermek környezetéből kell kiindulni)", true, 8);
                // Rows 17 and 20 use rich text so that only the group name is bold and the note in
                // parentheses is plain. The size is set on the first run only.
                using (ExcelRange cell = t28Sheet.Cells[17, 2])
                {
                    var text = cell.RichText;
                    var excelText = text.Add("Magatartási főcsoport összesen ");
                    excelText.Bold = true;
                    excelText.Size = 8;

                    var excelText2 = text.Add("(az érintett gyermekre vonatkozóan)");
                    excelText2.Bold = false;
                }
                using (ExcelRange cell = t28Sheet.Cells[20, 2])
                {
                    var text = cell.RichText;
                    var excelText = text.Add("Egészségi főcsoport összesen ");
                    excelText.Bold = true;
                    excelText.Size = 8;

                    var excelText2 = text.Add("(az érintett gyermekre vonatkozóan)");
                    excelText2.Bold = false;
                }
                
                t28Sheet.CellTextLeft(21, 2, "      Ebből (17-ből): magatartás- vagy tanulási zavar", false, 8);
                t28Sheet.CellTextLeft(22, 2, "Anyagi főcsoport összesen (az érintett gyermekre vonatkozóan)", true, 8);
                t28Sheet.CellTextLeft(23, 2, "Családok száma, amelyekben a veszélyeztetett kiskorúak élnek", true, 8);
                t28Sheet.CellTextLeft(24, 2, "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) a szolgálattól\nérkező esetek száma", true, 8, true);
                t28Sheet.CellTextLeft(27, 2, "A nyilvántartott veszélyeztetett kiskorúak közül (01 sor) súlyos\nveszélyeztetettség miatt közvetlenül hatósági intézkedésre javasolt\nesetek száma", true, 8, true);
                t28Sheet.CellTextLeft(28, 2, "Veszélyeztetettként nyilvántartott kiskorúak száma tárgyév december 31-én", true, 8);

                t28Sheet.CellTextCenter(10, 3, "Gyermekkel\nszemberni rossz\nbánásmód", false, 8);
                t28Sheet.CellTextCenter(10, 4, "gyermek családon \nbelüli bántalmazása", false, 8);
                t28Sheet.CellTextCenter(13, 4, "gyermek \nelhanyagolása", false, 8);
                t28Sheet.CellTextCenter(6, 2, "Ebből (02-ből):", false, 8);
                t28Sheet.CellTextCenter(18, 2, "Ebből\n(14-ből):", false, 8);
                t28Sheet.CellTextCenter(25, 2, "Ebből\n(21-ből):", false, 8);
            }
            // Numbered rows run from row 4 to the last row of the selected layout, row 39 or row
            // 28, which matches its border grid.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                Sorszamfill(t28Sheet, 4, 39, 1);
            }
            else
            {
                Sorszamfill(t28Sheet, 4, 28, 1);
            }
            
            // The cursor starts at row 6, the first cause row. Each branch jumps over the rows
            // that hold totals or captions written above, and writes the causes inside the abuse
            // and neglect block, rows 10–14, one column further right.
            sor = 6;
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                // In the oldest layout, entries 1–4 go to rows 6–9, the five abuse and neglect
                // entries to column 4 of rows 10–14, and six more to rows 15–20. sor 21 becomes 22
                // for seven entries (rows 22–28), sor 29 becomes 30 for three (30–32), and sor 33
                // jumps to 36 for the last two (36–37), using all 27 entries.
                foreach (string oko in ok)
                {
                    int oszl = 3;
                    // The column is picked before the jump is applied. The jump rows 21, 29 and 33
                    // all lie outside 10–14, so they get column 3 either way.
                    if (sor >= 10 && sor <= 14)
                    {
                        oszl = 4;
                    }
                    else
                    {
                        oszl = 3;
                    }
                    if (sor == 21 || sor == 29)
                    {
                        sor++;
                    }
                    if (sor == 33)
                    {
                        sor = sor + 3;
                    }
                    t28Sheet.CellTextLeft(sor++, oszl, oko.ToString(), false, 8);
                }
            }
            else
            {
                // In the other layout, entries 1–4 go to rows 6–9, five abuse and neglect entries
                // to column 5 of rows 10–14, and two to rows 15–16. sor 17 becomes 18 for two
                // entries (rows 18–19), then sor 20 jumps to 25 for the last two (25–26), using
                // all 15 entries. Rows 17 and 20–24 keep the captions written above.
                foreach (string oko in ok)
                {
                    int oszl = 3;
                    if (sor >= 10 && sor <= 14)
                    {
                        oszl = 5;
                    }
                    else
                    {
                        oszl = 3;
                    }
                    if (sor == 17)
                    {
                        sor++;
                    }
                    if (sor == 20)
                    {
                        sor = sor+5;
                    }
                    t28Sheet.CellTextLeft(sor++, oszl, oko.ToString(), false, 8);
                }
            }
            // Entry cells cover every count column from row 5 to the last row. Row 4 of the
            // multiple-count column is then greyed, along with that column's summary rows, 34–39
            // or 23–28. The newer layout also greys columns 7–8 of rows 24–26.
            if (JelentesEveDDDB.SelectedText == "2022")
            {
                t28Sheet.yellowcells(5, 6, 39, 7);
                t28Sheet.greycells(4, 7, 4, 7);
                t28Sheet.greycells(34, 7, 39, 7);
            }
            else
            {
                t28Sheet.yellowcells(5, 6, 28, 9);
                t28Sheet.greycells(4, 9, 4, 9);
                t28Sheet.greycells(23, 9, 28, 9);
                t28Sheet.greycells(24, 7, 26, 8);
            }
            
            //Tábla 2.9
            ExcelWorksheet t29Sheet = excel.Workbook.Worksheets.Add("Tábla 2.9");
            t29Sheet.PrinterSettings.TopMargin = 0.12M;
            t29Sheet.HeaderFooter.OddHeader.LeftAlignedText = headerTv;
            // Tábla 2.9 has 26 source rows, 4–29, which are numbered, then the total row 30 with
            // the fixed '99' and row 31 with the fixed '27'.
            t29Sheet.fullborder(31, 5);

            // szerv holds the 26 signalling bodies in row order. Entries 2, 4 and 5 are 'Ebből'
            // sub-rows, which is why the total caption sums rows 01, 03 and 06–26 and leaves out
            // 02, 04 and 05.
            string[] szerv = new string[26] { "Egészségügyi szolgáltató", " Ebből (01-ből): védőnői jelzés", "Személyes gondoskodást nyújtó szociális szolgáltatók", "     Ebből (03-ból): család- és gyermekjóléti szolgálat",
            "     Ebből (03-ból): család- és gyermekjóléti központ", "Kisgyermekek napközbeni ellátását nyújtók", "Átmeneti gondozást biztosítók", "Menekülteket befogadó állomás, menekültek átmeneti szállása", "Köznevelési intézmény, szakképző intézmények", "Rendőrség", 
            "Ügyészség, bíróság", "Pártfogó felügyelői szolgálat", "Egyesület, alapítvány, egyházi jogi személy", "Áldozatsegítés és kárenyhítés feladatait ellátó szervezet", "Országos Kríziskezelő és Információs Telefonszolgálat", 
             "Állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet", "Önkormányzat, jegyző", "Foglalkoztatás-felügyeleti hatóság", "Katasztrófavédelem", "Közüzemi szolgáltatók", 
             "Gyermekjogi/ellátottjogi képviselő, betegjogi képviselő", "Hivatásos gondnok", "Javítóintézet", "Gyermekvédelmi és gyámügyi feladatkörében eljáró fővárosi és megyei kormányhivatal",
             "Az állam fenntartói feladatainak ellátására a Kormány rendeletében kijelölt szerv", "Büntetés-végrehajtási intézet, büntetés-végrehajtási pártfogó felügyelő" };
            
            
            t29Sheet.cellmerge(1, 1, 1, 5);
            t29Sheet.cellmerge(2, 1, 3, 1);
            t29Sheet.cellmerge(2, 2, 3, 2);
            t29Sheet.Row(1).Height = 25;
            t29Sheet.Column(1).Width = 5.71;
            t29Sheet.Column(2).Width = 35;
            for (int i = 3; i < 6; i++)
            {
                t29Sheet.Column(i).Width = 18;
            }
            using (ExcelRange cell = t29Sheet.Cells[1, 1])
            {
                var text = cell.RichText;

                var excelText = text.Add("2.9. Az észlelő- és jelzőrendszer által küldött jelzések száma (Halmozott adat!)\n");
                excelText.Bold = true;
                excelText.Size = 9;

                var excelText2 = text.Add("A táblázatot tárgyév január 1. – december 31. vonatkozásában kell kitölteni.");
                excelText2.Bold = false;
                excelText2.Size = 8;
            }
            t29Sheet.CellTextCenter(2, 1, "Sor-\nszám", false, 8);
            t29Sheet.CellTextCenter(2, 2, "Megnevezés", false, 8);
            t29Sheet.CellTextCenter(2, 3, "0–17 évesekkel kapcsolatosan megküldött jelzések száma", false, 8);
            t29Sheet.CellTextCenter(2, 4, "Nagykorú (18 éves és idősebb)\nszemélyekkel kapcsolatosan megküldött jelzések száma", false, 8);
            t29Sheet.CellTextCenter(2, 5, "a) és b) oszlopból a\ncsalád - és\ngyermekjóléti szolgálat / központ\náltal továbbított\njelzések száma", false, 8);
            t29Sheet.CellTextCenter(3, 3, "a", false, 8);
            t29Sheet.CellTextCenter(3, 4, "b", false, 8);
            t29Sheet.CellTextCenter(3, 5, "c", false, 8);
            t29Sheet.CellTextCenter(30, 1, "99", false, 8);
            t29Sheet.CellTextCenter(31, 1, "27", false, 8);
            t29Sheet.CellTextLeft(30, 2, "Összesen (01; 03; 06–26 sorok összege)", true, 8);
            t29Sheet.CellTextLeft(31, 2, "A jelzésekkel érintett személyek száma (nem halmozott adat)", true, 8,true);
            // The entry ranges cover every source row, 4–29, and the people-count row 31, leaving
            // the total row 30 unmarked.
            Sorszamfill(t29Sheet, 4, 29, 1);
            t29Sheet.yellowcells(4, 3, 29, 5);
            t29Sheet.yellowcells(31, 3, 31, 5);
             // The labels are written last, after the fills. With 26 entries the cursor stops at
             // row 30, the row already holding the total caption, so a longer list would overwrite
             // it.
             sor = 4;
            foreach (string tevSzin in szerv)
            {
                t29Sheet.CellTextLeft(sor++, 2, tevSzin.ToString(), false, 8,true);
            }
        }
    }
}
