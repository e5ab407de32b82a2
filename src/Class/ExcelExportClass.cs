/*
 * Builds printable EPPlus workbooks. Each public builder creates a new ExcelPackage with one
 * worksheet, lays out labels and values cell by cell, and returns it for the caller to save and
 * dispose. Values go through the CellText* writers, which set value, Times New Roman font, size,
 * bold and alignment together; cellmerge, fullborder and the fill helpers then decorate ranges.
 * Builders that take an id pass it through SqlNumber and format it into SQL run by
 * DataBaseFuncClass, while list builders receive prepared DataTables. A running row counter is
 * threaded through private row writers, some of which return the next free row, and addeset shares
 * a static stripe flag in Globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;

namespace synoro.Class
{
    /// <summary>
    /// All members are static. The only state kept between calls is Globals.color, so two exports
    /// running at the same time share its value.
    /// </summary>
    public static class ExcelExportClass
    {
        /// <summary>
        /// Writes text to the cell at row x, column y; EPPlus is 1-based and takes the row first.
        /// The cell is centred horizontally and vertically in Times New Roman at the given size,
        /// and bold when teli is true. Font and alignment are set on every call, so writing a cell
        /// again replaces its earlier styling, while borders, fills, merges and WrapText set by
        /// other helpers stay as they were.
        /// </summary>
        public static void CellTextCenter(ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;
        }
        /// <summary>
        /// Writes one nine-column member row at row sorszam. The three-argument fullborder starts
        /// at row 1, so each call re-borders every row above as well. Column 8 is left blank
        /// between the worker column and the problem column.
        /// </summary>
        static void AddMember(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            fullborder(workSheet, sorszam, 9);
            // The running number counts from row 6: sorszam 6 gives "1." and sorszam 7 gives "2.".
            // A row above 6 gives zero or a negative number.
            CellTextCenter(workSheet, sorszam, 1, (sorszam - 5).ToString() + ".");
            CellTextLeft(workSheet, sorszam, 2, dr["Azonszam"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam, 3, dr["Ellatottneve"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 4, dr["Szulido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 5, dr["TAJ"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 6, dr["Nyilvtkezd"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 7, dr["Csaladsegito"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 9, dr["Elsodprob"].ToString(), false, 8);

        }
        /// <summary>
        /// Puts the preformatted child description from the gyerek column into column 1 in the
        /// default 8-point, non-bold style. EsetnaploNyomtatasa calls it once per child and moves
        /// down one row each time.
        /// </summary>
        static void AddKid(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, dr["gyerek"].ToString());
        }
        /// <summary>
        /// Stamps the server's current local date as yyyy.MM.dd in 10-point text. The date is taken
        /// at export time and does not come from any record.
        /// </summary>
        static void Adddate(ExcelWorksheet workSheet, int sorszam)
        {
            CellTextLeft(workSheet, sorszam, 1, "Dátum: " + DateTime.Now.ToString("yyyy.MM.dd"), false, 10);
        }
        /// <summary>
        /// Sets the centred page header from the institution row: the name on the first line, the
        /// address on the second, and phone and e-mail on the third. The top margin is raised to
        /// 1.2 so the three header lines have room above the body. The row must carry
        /// IntezmenyNeve, Cim, Telefon and Email, or the DataRow indexer throws.
        /// </summary>
        private static void AddHeader(ExcelWorksheet workSheet, System.Data.DataRow dr)
        {
            workSheet.PrinterSettings.TopMargin = (decimal)1.2;
            workSheet.HeaderFooter.OddHeader.CenteredText = dr["IntezmenyNeve"].ToString() + "\n" +
                                                                dr["Cim"].ToString() +"\n"+
                                                                "Tel.: " +dr["Telefon"].ToString()+
                                                                " e-mail: " + dr["Email"].ToString();
        }
        /// <summary>
        /// Writes one action-plan row at row sorszam across seven top-aligned columns, after
        /// re-bordering rows 1 to sorszam. CseltervDatum is reparsed with DateTime.Parse under the
        /// current culture and rewritten as yyyy.MM.dd, so an empty or unparsable value throws
        /// FormatException and stops the export. Column 4 (MegoldastSegitok) is the only bold
        /// value.
        /// </summary>
        static void AddRowcsit(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            fullborder(workSheet, sorszam, 7);
            CellTextLeftTop(workSheet, sorszam, 1, dr["Sorszam"].ToString());
            CellTextLeftTop(workSheet, sorszam, 2, DateTime.Parse(dr["CseltervDatum"].ToString()).ToString("yyyy.MM.dd"),false,8);
            CellTextLeftTop(workSheet, sorszam, 3, dr["ProblemaNev"].ToString(),false,8);
            CellTextLeftTop(workSheet, sorszam, 4, dr["MegoldastSegitok"].ToString(),true,8);
            CellTextLeftTop(workSheet, sorszam, 5, dr["VallaltFeladatok"].ToString());
            CellTextLeftTop(workSheet, sorszam, 6, dr["FeladatokTeljesitese"].ToString());
            CellTextLeftTop(workSheet, sorszam, 7, dr["ElerendoCel"].ToString());
        }

        /// <summary>
        /// Lays out a two-column block of ten rows, sorszam to sorszam+9; each cell holds a label
        /// and its value separated by a newline. Column 1 carries the base value and column 2 its
        /// change entries. The second change entries sit alone in column 2 on rows +4, +6 and +8,
        /// leaving column 1 empty there. Cells are overwritten without checks, so the caller must
        /// keep these ten rows free.
        /// </summary>
        static void addTkid_pers_data(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:\n" + dr["Nev"].ToString(),true,8);
            CellTextLeft(workSheet, sorszam, 2, "Névváltozás (a gondozási folyamat során) – dátummal: \n" + dr["Nev_Valt"].ToString() + " " + dr["Nev_Valt_Date"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Anyja születési neve: \n" + dr["Aszn"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 2, 1, "A gyermek neme: \n" + dr["Neme"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 2, 2, "Állampolgársága: \n" + dr["Ap"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 3, 1, "Bejelentett lakóhely: \n" + dr["Allando_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 3, 2, "Változás1: \n" + dr["c_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 4, 2, "Változás2: \n" + dr["c_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 5, 1, "Bejelentett tartózkodási hely: \n" + dr["tartoz_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 5, 2, "Változás1: \n" + dr["tartc_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 6, 2, "Változás2: \n" + dr["tartc_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 7, 1, "Tényleges tartózkodási hely:(gondozási hely)\n" + dr["ttartoz_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 7, 2, "Változás1: \n" + dr["ttartc_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 8, 2, "Változás2: \n" + dr["ttartc_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 9, 1, "Törzsszám (szakellátásban): " + dr["tszam"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 9, 2, "Törzsszám változás: " + dr["tszam_valt"].ToString(),false,8);
        }
        /// <summary>
        /// Follows the same two-column label-and-value pattern as addTkid_pers_data, but over
        /// thirteen rows, sorszam to sorszam+12. It adds a contact block at +9 and +10 and a
        /// three-cell block at +11 and +12. The citizenship line at +2 has no newline after its
        /// label and nothing in column 2, so its value follows the label on the same line.
        /// </summary>
        static void addparent_pers_data(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:\n" + dr["Nev"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam, 2, "Születési név \n" + dr["Szul_Nev"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Anyja születési neve: \n" + dr["Aszn"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 2, 1, "Állampolgársága:" + dr["Ap"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 3, 1, "Bejelentett lakóhely: \n" + dr["Allando_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 3, 2, "Változás1: \n" + dr["c_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 4, 2, "Változás2: \n" + dr["c_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 5, 1, "Bejelentett tartózkodási hely: \n" + dr["tartoz_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 5, 2, "Változás1: \n" + dr["tartc_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 6, 2, "Változás2: \n" + dr["tartc_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 7, 1, "Tényleges tartózkodási hely:(gondozási hely)\n" + dr["ttartoz_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 7, 2, "Változás1: \n" + dr["ttartc_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 8, 2, "Változás2: \n" + dr["ttartc_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 9, 1, "Elérhetősége: \n" + dr["contact"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 9, 2, "Változás1: \n" + dr["contact_valt1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 10, 2, "Változás2: \n" + dr["contact_valt2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 11, 1, "Gyakorolja-e szülői felügyeleti jogokat\n" + dr["gyak_jog"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 11, 2, "Igen\n" + dr["gyak_jog1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 12, 2, "Nem - Miért? \n" + dr["gyak_jog2"].ToString(),false,8);
        }
        /// <summary>
        /// Eleven-row variant, sorszam to sorszam+10. With no citizenship row, the three address
        /// blocks start one row earlier than in addparent_pers_data, at +2, +4 and +6. The last
        /// line relies on the CellTextLeft defaults, which are also 8 point and not bold, so it
        /// matches the rest.
        /// </summary>
        static void addgyam_pers_data(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:\n" + dr["Nev"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam, 2, "Születési név \n" + dr["Szul_Nev"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Anyja születési neve: \n" + dr["Aszn"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 2, 1, "Bejelentett lakóhely: \n" + dr["Allando_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 2, 2, "Változás1: \n" + dr["c_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 3, 2, "Változás2: \n" + dr["c_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 4, 1, "Bejelentett tartózkodási hely: \n" + dr["tartoz_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 4, 2, "Változás1: \n" + dr["tartc_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 5, 2, "Változás2: \n" + dr["tartc_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 6, 1, "Tényleges tartózkodási hely:(gondozási hely)\n" + dr["ttartoz_c"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 6, 2, "Változás1: \n" + dr["ttartc_valtozas1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 7, 2, "Változás2: \n" + dr["ttartc_valtozas2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 8, 1, "Elérhetősége: \n" + dr["contact"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 8, 2, "Változás1: \n" + dr["contact_valt1"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 9, 2, "Változás2: \n" + dr["contact_valt2"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 10, 1, "Jogcím/rokonsági fok: " + dr["rokonfok"].ToString());
        }
        /// <summary>
        /// Writes a four-row block. The name stands alone in column 1 at sorszam, with no newline,
        /// so label and value share a line. One row below, the birth name goes in column 1 and the
        /// birth place and date in column 2. Notification address and contact follow on their own
        /// rows.
        /// </summary>
        static void addgyvvagy(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:" + dr["Nev"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési név \n" + dr["Szul_Nev"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 2, 1, "Értesítési címe: " + dr["ert_cim"].ToString(),false,8);
            CellTextLeft(workSheet, sorszam + 3, 1, "Elérhetősége (telefon, e-mail): " + dr["contact"].ToString(),false,8);
        }
        /// <summary>
        /// Writes a single cell in column 1: the long label and the nyilv_date value joined by a
        /// newline. The date is printed in whatever text form the DataRow holds.
        /// </summary>
        static void addnyilv_date(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "A nyilvántartásba vétel időpontja (az az időpont, amikor a gyermek veszélyeztetettsége felmerül): \n" + dr["nyilv_date"].ToString(),false,8);
        }
        /// <summary>
        /// Writes the date into column 2 of the given row, so the caller puts any label in column 1
        /// of the same row.
        /// </summary>
        static void addgondkezd_date(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 2, "Dátum: " + dr["Gondkezd_date"].ToString(),false,8);
        }

        /// <summary>
        /// Writes the entry date into column 2. The query in ForgNaplokIntezkedesek aliases the
        /// column as Ndatum. The lookup by "ndatum" still succeeds because DataColumnCollection
        /// falls back to a case-insensitive match when no exact name exists. A DBNull date becomes
        /// "" and makes DateTime.Parse throw.
        /// </summary>
        static void addint(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 2, DateTime.Parse(dr["ndatum"].ToString()).ToString("yyyy.MM.dd"),false,8);
        }
        /// <summary>
        /// Fills the value side of the client block whose labels ForgNaplokIntezkedesek writes in
        /// column 1. All values go into column 2: the name in bold at sorszam, birth data at +1,
        /// mother at +2 and the csalseg value at +3. Each call targets a different cell, so the
        /// order of the calls does not matter.
        /// </summary>
        static void addint2(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 2, dr["nev"].ToString(), true,8);
            CellTextLeft(workSheet, sorszam + 2, 2, dr["anya"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 2, dr["szulido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 2, dr["csalseg"].ToString(), false, 8);
        }
        /// <summary>
        /// Lists the non-voided measures of one log entry, newest first, one row each: the date as
        /// yyyy.MM.dd in column 1 and the HTML-stripped text in column 2, both top-aligned. Returns
        /// the row after the last one written. For example, a start of 10 with three measures
        /// writes rows 10 to 12 and returns 13; with no measures the start comes back unchanged.
        /// Each call runs its own query.
        /// </summary>
        static int intezked(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr, SqlConnection con)
        {
            System.Data.DataTable table = DataBaseFuncClass.RetriveWholeTable
                (string.Format(@"SELECT FN.Datum, FN.Intezkedes
                FROM CsGyJForgNaploIntezkedesek FN 
                WHERE FN.ForgNaploID = {0} AND Rontott = 0 ORDER BY FN.Datum DESC", dr["NaploID"].ToString()), con);
            foreach (System.Data.DataRow row in table.Rows)
            {
                // Datum must parse under the current culture; an empty value throws here.
                CellTextLeftTop(workSheet, sorszam, 1, DateTime.Parse(row["Datum"].ToString()).ToString("yyyy.MM.dd"));
                CellTextLeftTop(workSheet, sorszam, 2, Szoveg.HtmlToPlainText(row["Intezkedes"].ToString()));
                sorszam++;
            }
            return sorszam;
        }
        /// <summary>
        /// Writes the client heading block of the one-off list. Name and changed name appear as
        /// bold 18-point centred titles on rows 1 and 2, followed by three detail rows, an address
        /// heading on row 6 and one address per row from row 7. The row after the last address gets
        /// a bottom rule, and its number is returned. With two addresses that is row 9, because the
        /// post-increment in the return statement does not change the value returned. dr["nev"]
        /// finds the Nev alias through the case-insensitive column fallback.
        /// </summary>
        static int adddata(ExcelWorksheet workSheet, System.Data.DataRow dr, System.Data.DataTable cimTable)
        {
            CellTextCenter(workSheet, 1, 1, dr["nev"].ToString() + " egyszeri forgalmai",true,18);
            CellTextCenter(workSheet, 2, 1, "Megváltozott név: "+dr["NevMod"].ToString(), true, 18);
            CellTextLeft(workSheet, 3, 1, "Születési idő: " + dr["szulido"].ToString());
            CellTextLeft(workSheet, 4, 1, "Taj száma: " + dr["TAJ"].ToString());
            CellTextLeft(workSheet, 5, 1, "Anyja neve: " + dr["annev"].ToString());
            int count = 6;
            CellTextLeft(workSheet, count, 1, "Címek: ",true,10);
            count++;
            foreach(System.Data.DataRow cimRow in cimTable.Rows)
            {
                CellTextLeft(workSheet, count, 1, cimRow["CimTipus"].ToString() + ": " + cimRow["UgyfelCim"].ToString());
                count++;
            }
            using (ExcelRange rng = workSheet.Cells[count, 1, count, 1])
            {
                rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            return count++;
        }
        /// <summary>
        /// Writes the institution's name, address and phone as left-aligned text in both
        /// FirstHeader and OddHeader, so the first page and the odd pages show the same block. With
        /// needFooter true, it also raises the top margin to 1.2 and writes a fixed contact block
        /// to the first-page footer; false leaves margin and footer untouched. A caller that later
        /// sets OddHeader.CenteredText keeps both texts, because the left and centred header
        /// sections are separate.
        /// </summary>
        static void AddHeaderSzNyL(ExcelWorksheet workSheet, System.Data.DataRow dr,bool needFooter=true)
        {
            if (needFooter)
            {
                workSheet.PrinterSettings.TopMargin = (decimal)1.2;
                // The contact block is fixed text, the same in every export; embedded newlines
                // split it into separate footer lines.
                workSheet.HeaderFooter.FirstFooter.LeftAlignedText = "Minta Kft.\nCím: 0000 Mintaváros, Példa u. 1.\n"
                                                            +"Tel: 06 (00) 000-0000, Web: http://software.example \n"
                                                            +"E-mail: info@software.example";
            }
            workSheet.HeaderFooter.FirstHeader.LeftAlignedText = "Intézmény neve: "+dr["IntezmenyNeve"].ToString()+ "\n"+
                                                                " Címe: " + dr["Cim"].ToString()+"\n"+
                                                                " Tel.sz: "+dr["Telefon"].ToString();
            workSheet.HeaderFooter.OddHeader.LeftAlignedText = "Intézmény neve: " + dr["IntezmenyNeve"].ToString() + "\n" +
                                                                " Címe: " + dr["Cim"].ToString() + "\n" +
                                                                " Tel.sz: " + dr["Telefon"].ToString();
        }
        /// <summary>
        /// Merges columns 1 to 7 of the row and writes one family member as "relation: name / birth
        /// date /" in the default style. Column 8 stays outside the merge but falls inside the
        /// shading that SzemelyiNyilvLap applies afterwards.
        /// </summary>
        static void addfamily(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            cellmerge(workSheet, sorszam, 1, sorszam, 7);
            CellTextLeft(workSheet, sorszam, 1, dr["rokoniag"].ToString() + ": " + dr["fnev"].ToString()+" / "+dr["szulido"].ToString()+" /");
        }
        /// <summary>
        /// Writes one case-log row of the register table. Nyilvv is required: an empty value makes
        /// DateTime.Parse throw. Columns 6 and 7 stay empty. Columns 4 and 5 take the problem text
        /// and worker name, and every cell uses 7-point text to fit the narrow columns.
        /// </summary>
        static void addeset(ExcelWorksheet workSheet, int sorszam, System.Data.DataRow dr)
        {
            CellTextCenter(workSheet, sorszam, 1, DateTime.Parse(dr["Nyilvv"].ToString()).ToString("yyyy.MM.dd"), false, 7);
            // The problem start, problem end and closing dates are optional and skipped when
            // DBNull, but present values must still parse. The start is right-aligned with a
            // trailing dash so it reads on into the end date in column 3.
            if (dr["Probkezd"]!=DBNull.Value)
                CellTextRight(workSheet, sorszam, 2, DateTime.Parse(dr["Probkezd"].ToString()).ToString("yyyy.MM.dd") + "  -", false, 7);
            if (dr["Probvege"]!=DBNull.Value)
                CellTextLeft(workSheet, sorszam, 3, DateTime.Parse(dr["Probvege"].ToString()).ToString("yyyy.MM.dd"), false, 7);
            CellTextCenter(workSheet, sorszam, 4, dr["Elsodprob"].ToString(), false, 7);
            CellTextCenter(workSheet, sorszam, 5, dr["Csalsegnev"].ToString(), false, 7);
            if (dr["Elezaras"]!=DBNull.Value)
                CellTextCenter(workSheet, sorszam, 8, DateTime.Parse(dr["Elezaras"].ToString()).ToString("yyyy.MM.dd"), false, 7);
            // Shading alternates through Globals.color. When the flag is false, it is set to true
            // and the row stays white; when true, columns 1 to 8 get the light-grey fill and the
            // flag is reset. Starting from false, the first, third and fifth rows stay white and
            // the second and fourth turn grey. No code in this class resets the flag between
            // exports, so a new export continues from the phase the previous one left.
            if (!Globals.color)
            {
                Globals.color = true;
                return;
            }
            coloredlightgrey(workSheet, sorszam, 1, sorszam, 8);
            Globals.color = false;
        }
        /// <summary>
        /// Holds the stripe toggle used by addeset. Because it is static, one value is shared by
        /// every export and thread in the application domain.
        /// </summary>
        public static class Globals
        {
            public static bool color;
        }
        /// <summary>
        /// Normalises an id before it is formatted into SQL text. Anything long.TryParse accepts
        /// comes back as its canonical digits; anything else becomes the literal NULL. For example,
        /// "0042" becomes "42" and " 7 " becomes "7", since surrounding whitespace is allowed. An
        /// empty string, "abc" or a number beyond the long range becomes NULL. Under SQL Server's
        /// default ANSI_NULLS setting, an equality test against NULL in a WHERE clause matches no
        /// rows.
        /// </summary>
        static string SqlNumber(string value)
        {
            long number;
            if (long.TryParse(value, out number))
            {
                return number.ToString();
            }
            return "NULL";
        }
        /// <summary>
        /// Left-aligned, vertically centred counterpart of CellTextCenter, with the same font and
        /// bold handling. None of the four writers turns on WrapText. Excel shows embedded newlines
        /// as line breaks only in wrapped cells, so multi-line values rely on a caller or
        /// fullborder to enable wrapping.
        /// </summary>
        public static void CellTextLeft(ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;
        }
        /// <summary>
        /// Top-aligned left writer for cells that may hold several lines, so their text starts at
        /// the top of a tall row instead of sitting in the middle. It is private, unlike the other
        /// three writers.
        /// </summary>
        static void CellTextLeftTop(ExcelWorksheet workSheet, int x, int y, string text,bool teli=false,int size=8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Top;
            workSheet.Cells[x, y].Style.Font.Bold = teli;
        }
        /// <summary>
        /// Right-aligned counterpart. addeset uses it so the problem start date ends next to the
        /// end date in the following column.
        /// </summary>
        public static void CellTextRight(ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;
        }
        /// <summary>
        /// Merges the rectangle from (sorkezdo, oszlopkezdo) to (sorvege, oszlopvege), giving row
        /// then column for each corner. The using block only disposes the ExcelRange accessor; the
        /// merge stays on the sheet. EPPlus refuses a merge that overlaps an existing merged range,
        /// so callers keep merged areas disjoint and write text into the top-left cell.
        /// </summary>
        public static void cellmerge(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange rng = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                rng.Merge = true;
            }
        }
        /// <summary>
        /// Gives every cell from row 1, column 1 to (sor, oszlop) its own thin outline and turns on
        /// text wrapping. The loop starts at row 1 every time, so callers that invoke it per added
        /// row, such as AddRowcsit and AddMember, revisit rows 1 to n on each call.
        /// </summary>
        public static void fullborder(ExcelWorksheet workSheet, int sor, int oszlop)
        {
            for (int i = 1; i <= sor; i++)
            {
                for (int j = 1; j <= oszlop; j++)
                {
                    workSheet.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    workSheet.Cells[i, j].Style.WrapText = true;
                }
            }
        }
        /// <summary>
        /// Range form of fullborder: outlines and wraps each cell from (sorkezdo, oszlopkezdo) to
        /// (sor, oszlop), inclusive. If a start is greater than its end, the loops do nothing.
        /// </summary>
        public static void fullborder(ExcelWorksheet workSheet, int sorkezdo, int sor, int oszlopkezdo, int oszlop)
        {
            for (int i = sorkezdo; i <= sor; i++)
            {
                for (int j = oszlopkezdo; j <= oszlop; j++)
                {
                    workSheet.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    workSheet.Cells[i, j].Style.WrapText = true;
                }
            }
        }
        /// <summary>
        /// Fills the rectangle with a solid medium grey; SzemelyiNyilvLap uses it for the case-log
        /// table's heading rows.
        /// </summary>
        public static void greycells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange rng = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                // ColorTranslator.FromHtml parses the #rrggbb string. PatternType is set to Solid
                // before BackgroundColor, because EPPlus needs a pattern set before it accepts a
                // fill colour.
                Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#a8a8a8");
                rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                rng.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        /// <summary>
        /// Lighter grey solid fill used for the addeset stripes and the register's identifier and
        /// family areas. It is private, while greycells and yellowcells are public.
        /// </summary>
        static void coloredlightgrey(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange rng = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#d9d9d9");
                rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                rng.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        /// <summary>
        /// Solid pale-yellow fill over the given rectangle, built the same way as the grey fills.
        /// </summary>
        public static void yellowcells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange rng = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#ffff99");
                rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                rng.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }

        /// <summary>
        /// Builds the action-plan sheet from a ready table: a merged title row, column headings on
        /// row 3, and one AddRowcsit row per record from row 4. Row 2 is left empty but bordered.
        /// Each AddRowcsit call extends the thin cell borders down to its own row, so the final
        /// grid covers rows 1 to the last record. The table must contain every column AddRowcsit
        /// reads, including Sorszam.
        /// </summary>
        public static ExcelPackage CselTerv(System.Data.DataTable dt, string azonositoText)
        {
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Cselekvési terv");
            // &12, &U and &"Arial,Regular Bold" are Excel header codes for 12-point size,
            // underline and font choice, applied to the text that follows them.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Cselekvési terv";
            // rowIndex starts on the heading row. The loop pre-increments it, so the first record
            // lands on row 4.
            int rowIndex = 3;

            fullborder(workSheet, rowIndex, 7);
            // Only the first six columns get explicit widths; column 7 keeps the default.
            workSheet.Column(1).Width = 10;
            workSheet.Column(2).Width = 16;
            workSheet.Column(3).Width = 12;
            workSheet.Column(4).Width = 25;
            workSheet.Column(5).Width = 17;
            workSheet.Column(6).Width = 16;

            // The title row is merged across all seven columns first, so the identifier text is
            // centred over the full table width.
            cellmerge(workSheet, 1, 1, 1, 7);
            CellTextCenter(workSheet, 1, 1,azonositoText ,true,12);

            CellTextLeftTop(workSheet, 3, 1, "Sorszám",true);
            CellTextLeftTop(workSheet, 3, 2, "A cselekvési terv dátuma",true);
            CellTextLeftTop(workSheet, 3, 3, "A probléma megnevezése",true);
            CellTextLeftTop(workSheet, 3, 4, "A probléma megoldást segítők felsorolása",true);
            CellTextLeftTop(workSheet, 3, 5, "Személyek vállalt feladatai",true);
            CellTextLeftTop(workSheet, 3, 6, "A feladat teljesítése (eredeti határideje, a megvalósítás mértéke és időpontja, részleges vagy nemleges teljesítés esetén az okok megnevezése)",true);
            CellTextLeftTop(workSheet, 3, 7, "A feladat ellátásának következményeként elérendő cél",true);

            foreach (System.Data.DataRow row in dt.Rows)
            {
                AddRowcsit(workSheet, ++rowIndex,row);
            }

            return excel;
        }
        /// <summary>
        /// Builds the printable case log on a single 86-wide column. Section A holds the client's
        /// registration data. Section B holds the problem checklist, action plans, inlined text
        /// attachments and measures, followed by the latest review, signature pairs and a checker
        /// block. All database reads happen before layout starts; path is the folder that stored
        /// attachment paths are relative to. m is the running row pointer, and each part records
        /// its first row so it can be outlined with one border when it ends.
        /// </summary>
        public static ExcelPackage EsetnaploNyomtatasa(string id,SqlConnection con,string path)
        {
            // From here on id is either digits or NULL; the queries keyed on the case log format
            // it straight into their text.
            id = SqlNumber(id);
            // Children are listed from row 16, directly under the heading written to row 15; row
            // 14 stays blank.
            int m = 16;

            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Esetnapló nyomtatás");

            //Belépési adatok kitöltése
            System.Data.DataRow belepesiAdatokRow = DataBaseFuncClass.RetriveOneRow
                (string.Format(@"SELECT En.NyilvTartKezd,U.UgyfelID, U.UgyfelNev, U.TAJSzam, ISNULL(U.SzulHelyNev + ' ' + U.SzulIdoS,ISNULL(U.SzulHelyNev,U.SzulIdoS)) AS szulhelyido, U.Telefon + ' ' + U.Mobil
                + ' ' + U.EMail AS Elerhetoseg, ISNULL(U.Allampolgarsag,'magyar')+ ' ' + ISNULL(U.MoTartJogcime,'') AS allampMotart,Egyuttmukodesi,EN.ZarasDatuma
                , U.CsaladiAllapot, U.GazdasagiAkt, U.LegmagasabbVegzettseg, U.Allampolgarsag, En.BelsoTartProblema
                ,CASE En.SzolgalatVagyKozpont WHEN 1 THEN U.EgyeniAzonosito ELSE U.EgyeniAzonosito2 END AS Azonosito
                ,Lakh.UgyfelCim AS Lakohely, ISNULL(Tarth.UgyfelCim + ' ' + Tarth.OttTartMin,TenylTarth.UgyfelCim + ' ' + TenylTarth.OttTartMin) AS TartHely 
                ,En.SzolgalatVagyKozpont,D.DolgozoNev AS Esetfelelos,En.EgyuttMukVege
                FROM CsGyJEsetnaplo En 
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON En.UgyfelID = U.UgyfelID 
                LEFT OUTER JOIN UgyfelCimView Lakh ON Lakh.UgyfelID = U.UgyfelID AND Lakh.CimTipusID = 2
                LEFT OUTER JOIN UgyfelCimView Tarth ON Tarth.UgyfelID = U.UgyfelID AND Tarth.CimTipusID = 3
                LEFT OUTER JOIN UgyfelCimView TenylTarth ON TenylTarth.UgyfelID = U.UgyfelID AND TenylTarth.CimTipusID = 5
                LEFT OUTER JOIN CsGyJEsetFelelos EF ON EF.EsetnaploID = En.EsetNaploID 
                AND ((SELECT COUNT(SEF.FelelosID) FROM CsGyJEsetFelelos SEF WHERE En.EsetNaploID = SEF.EsetnaploID) < 2 OR ISNULL(EF.Vege,'2999.12.31') > GETDATE())
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = EF.DolgozoID

                WHERE EN.EsetNaploID = {0}", id), con);
            // The HTML of the agreed-problem field is replaced inside the DataRow, so the later
            // read for the 1.2 line gets plain text.
            belepesiAdatokRow["BelsoTartProblema"] = Szoveg.HtmlToPlainText(belepesiAdatokRow["BelsoTartProblema"].ToString());

            // SzolgalatVagyKozpont 2 selects the Kozpont institution record, and any other value
            // selects Szolgalat. Convert.ToInt32 throws if the column is DBNull.
            string szolgvKPstr = "Szolgalat";
            if(Convert.ToInt32(belepesiAdatokRow["SzolgalatVagyKozpont"])==2)
            {
                szolgvKPstr = "Kozpont";
            }
            // Institution data for the page header, matched by module code; only the site flagged
            // Szekhely = 1 is joined in.
            System.Data.DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", szolgvKPstr), con);


            //gyerekek
            System.Data.DataTable gyerekek = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT U.UgyfelNev + ' ' + SzulHelyNev + ' ' + U.SzulIdoS AS gyerek
                FROM SzulokGyamVagyonkez Sz
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON Sz.UgyfelID = U.UgyfelID
                WHERE SzuloID = {0}", belepesiAdatokRow["UgyfelID"].ToString()), con);
                
            //esetprobléma
            System.Data.DataRow esetproblema = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT TOP 1 PT.Megnevezes, PD.Espedig,ISNULL(ProblemaVege,'2100.12.31') as ProblemaVege
                FROM CsGyJEsetnaploProblemaData PD
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PD.ProblemaID
                WHERE PD.EsetnaploID = '{0}' AND PD.Rontott = 0 AND PD.ElsodlegesProblema = 1 ORDER BY ProblemaVege DESC", id),con);

            //cselterv
            System.Data.DataTable cseltervTable = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT convert(VARCHAR(10),CsT.CseltervDatum,102) AS CseltervDatum, 
                CASE P.ElsodlegesProblema WHEN 1 THEN 'Elsődleges probléma: '+ PT.Megnevezes ELSE 'Nem elsődleges probléma: '+ PT.Megnevezes END AS ProblemaNev
                ,CsT.MegoldastSegitok,CsT.VallaltFeladatok,CsT.ElerendoCel,CsT.FeladatokTeljesitese
                FROM CsGyJCselTerv CsT
                LEFT OUTER JOIN CsGyJEsetnaploProblemaData P ON P.ProblemaDataID = CsT.ProblemaID
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID
                WHERE CsT.EsetnaploID = {0} AND CsT.Rontott = 0 ORDER BY CseltervDatum DESC", id), con);

            //Intézkedések
            System.Data.DataTable intezkedesekTable = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT convert(VARCHAR(10),FNI.Datum,102) AS mikor,FNI.Intezkedes AS sor
                FROM CsGyJForgNaploIntezkedesek FNI 
                WHERE FNI.EsetnaploID = {0} AND Rontott = 0 ORDER BY Datum DESC", id), con);
            // Measure text is stripped of HTML in place before layout. The queries above each
            // supply one part. The primary problem with the latest end date comes first, since a
            // missing end date sorts as a far-future date. Non-voided action plans and measures
            // come newest first, then the latest review, then every attachment row of the case.
            foreach(System.Data.DataRow row in intezkedesekTable.Rows)
            {
                row["sor"] = Szoveg.HtmlToPlainText(row["sor"].ToString());
            }
            //Helyzetértékelés
            System.Data.DataRow helyzetertekelesRow = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT TOP 1 FelulvDatum,CASE FelulvDontes WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' END AS Dontes ,FelulvEredmeny FROM CsGyJCselTervFelulv WHERE EsetnaploID = {0} AND Rontott = 0 ORDER BY FelulvDatum DESC", id), con);

            //Csatolt fájlok/Cselekvési terv
            System.Data.DataTable attachedFiles = DataBaseFuncClass.RetriveWholeTable(
                "SELECT * FROM CsGyJCselTervCsatolmanyok WHERE EsetnaploID = " + id, con);

            // The header text comes from the institution row fetched above.
            AddHeader(workSheet, intezmeny);

            // Outlines the fixed part of section A, rows 3 to 15; the children and agreement rows
            // get their own outline from row 15 further down.
            using (ExcelRange rng = workSheet.Cells[3, 1, 15, 1])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }

            workSheet.Cells[1,1].Style.Border.Top.Style= ExcelBorderStyle.Thin;
            workSheet.Column(1).Width = 86;
            workSheet.Cells[9,1].Style.WrapText = true;

            workSheet.Row(1).Height = 35;
            CellTextCenter(workSheet, 1, 1, "ESETNAPLÓ", true, 16);
            CellTextCenter(workSheet, 2, 1, "A) Adatlap", false, 12);

            // The registration date is required: DateTime.Parse throws on an empty value, and the
            // export ends before anything is returned.
            CellTextLeft(workSheet, 3, 1, "1. Nyilvántartásba vétel kelte: "+ DateTime.Parse(belepesiAdatokRow["NyilvTartKezd"].ToString()).ToString("yyyy.MM.dd"),true);
            CellTextLeft(workSheet,  4, 1, "2. Az ellátást igénybe vevő neve: "+belepesiAdatokRow["UgyfelNev"].ToString(),true);
            CellTextLeft(workSheet,  5, 1, "2.1. Társadalombiztosítási azonosító jele: "+belepesiAdatokRow["TAJSzam"].ToString(),true);
            CellTextLeft(workSheet,  6, 1, "2.2. Születési helye, ideje: "+belepesiAdatokRow["szulhelyido"].ToString(),true);
            CellTextLeft(workSheet,  7, 1, "2.3. Lakóhelye: " +belepesiAdatokRow["Lakohely"].ToString(),true);
            CellTextLeft(workSheet,  8, 1, "2.4. Tartózkodási helye, ott tartózkodás minősége: "+belepesiAdatokRow["TartHely"].ToString(),true);
            CellTextLeft(workSheet,  9, 1, "2.5. Elérhetősége (telefonszám, e-mail cím): "+belepesiAdatokRow["Elerhetoseg"].ToString(),true);
            CellTextLeft(workSheet,  10, 1, "2.6. Állampolgársága, külföldi állampolgár esetén \r\nMagyarországon való tartózkodásának jogcíme: "+belepesiAdatokRow["allampMotart"].ToString(),true);
            CellTextLeft(workSheet,  11, 1, "2.7. Családi állapota: "+belepesiAdatokRow["CsaladiAllapot"].ToString(),true);
            CellTextLeft(workSheet,  12, 1, "2.8. Legmagasabb iskolai végzettsége: "+belepesiAdatokRow["LegmagasabbVegzettseg"].ToString(),true);
            CellTextLeft(workSheet,  13, 1, "2.9. Gazdasági aktivitás: "+belepesiAdatokRow["GazdasagiAkt"].ToString(),true);
            CellTextLeft(workSheet,  15, 1, "2.10. Gyermekeinek neve, születési helye, ideje:",true);
            // Each child takes one row, starting at 16. Afterwards m points at the first row below
            // them, which gets a bottom rule. With two children, rows 16 and 17 are filled and the
            // rule goes on row 18.
            foreach (System.Data.DataRow row in gyerekek.Rows)
            {
                AddKid(workSheet, m++, row);
            }
            using (ExcelRange rng = workSheet.Cells[m,1])
            {
                rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            // m moves past the ruled row before the agreement lines.
            m++;
            string forStr="";
            // The cast needs Egyuttmukodesi to be a non-null bit. When it is set, the agreement
            // date printed is the registration date itself, not a separate field.
            if ((bool)belepesiAdatokRow["Egyuttmukodesi"])
            {
                forStr = DateTime.Parse(belepesiAdatokRow["NyilvTartKezd"].ToString()).ToString("yyyy.MM.dd");
            }
            CellTextLeft(workSheet, m++, 1, "2.11. Az együttműködési megállapodás megkötésének időpontja: " + forStr,true);
            string forStr2="";
            // The end date is printed only for an agreement case with a stored EgyuttMukVege;
            // otherwise the label stands alone.
            if((bool)belepesiAdatokRow["Egyuttmukodesi"]&&belepesiAdatokRow["EgyuttMukVege"]!=DBNull.Value)
            {
                forStr2 = DateTime.Parse(belepesiAdatokRow["EgyuttMukVege"].ToString()).ToString("yyyy.MM.dd");
            }
            CellTextLeft(workSheet, m++, 1, "2.12. Az együttműködési megállapodás megszűnésének időpontja: " + forStr2,true);
            // The worker-role label switches to the module-2 wording when SzolgalatVagyKozpont is
            // 2. It keeps its "3. " prefix here, which is trimmed later for the signature
            // captions.
            string csalsegStr = "3. Családsegítő";
            if(Convert.ToInt32(belepesiAdatokRow["SzolgalatVagyKozpont"])==2)
            {
                csalsegStr = "3. Esetmenedzser";
            }
            // m+=1 skips one blank row and leaves m on the row being written. With two children:
            // 2.11 goes on row 19, 2.12 on row 20, m becomes 21, and the worker line lands on row
            // 22. That row also closes the outline that starts at row 15.
            CellTextLeft(workSheet, m+=1, 1, csalsegStr+" neve: " + belepesiAdatokRow["Esetfelelos"].ToString(),true);
           
            using (ExcelRange rng = workSheet.Cells[15, 1,m, 1])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }

            // Three rows of spacing, then the section B heading. belsotartMin records the row of
            // the "1." heading, where the outline of part 1 begins. Continuing the trace from row
            // 22: heading B goes on 25, "1." on 26, "1.1" on 28, and the checklist starts on 30.
            m = m + 2;
            m += 1;
            CellTextCenter(workSheet, m, 1, "B) Belső tartalom", false, 12);
            m += 1;
            int belsotartMin = m;
            CellTextLeft(workSheet, m++, 1, "1. A probléma definíciója", true, 12);
            m += 1;
            CellTextLeft(workSheet, m++, 1, "1.1 Elsődleges (hozott) probléma típusa:");
            m += 1;
            // underLine starts at the row of checklist item 1.1.1, and the switch adds the item's
            // position, so the matching line is underLine-1. With m at 30 and the problem
            // "gyermeknevelési", underLine becomes 34 and row 33, item 1.1.4, is underlined.
            // Several spellings map to the same item.
            int underLine = m;
            string abc = "      – 1.1.12. Egyéb, éspedig: ";

            // Matching is exact and case-sensitive on the stored type name. "egyéb" appends the
            // Espedig detail to item 1.1.12. Any name not listed also underlines 1.1.12 and
            // appends the name itself, including a name that differs only in spacing or case.
            switch (esetproblema["Megnevezes"].ToString())
            {
                case "életviteli":
                    underLine += 1;
                    break;
                case "családi - kapcsolati konfliktus":
                    underLine += 2;
                    break;
                case "családi konfliktus":
                    underLine += 2;
                    break;
                case "családon belüli bántalmazás":
                    underLine += 2;
                    break;
                case "családon kívüli bántalmazás":
                    underLine += 2;
                    break;
                case "lelki-mentális, pszichiátriai betegség":
                    underLine += 3;
                    break;
                case "gyermeknevelési":
                    underLine += 4;
                    break;
                case "gyermekintézménybe beilleszkedési nehézség":
                    underLine += 5;
                    break;
                case "gyermekintézménybe való beilleszkedési nehézség":
                    underLine += 5;
                    break;
                case "magatartászavar, teljesítményzavar":
                    underLine += 6;
                    break;
                case "anyagi (megélhetési, lakhatással összefüggő)":
                    underLine += 7;
                    break;
                case "foglalkoztatással kapcsolatos":
                    underLine += 8;
                    break;
                case "egészségkárosodás következménye":
                    underLine += 9;
                    break;
                case "ügyintézéssel kapcsolatos":
                    underLine += 10;
                    break;
                case "információkéréssel kapcsolatos":
                    underLine += 11;
                    break;
                case "egyéb":
                    underLine += 12;
                    abc += esetproblema["Espedig"].ToString();
                    break;
                default:
                    underLine += 12;
                    abc += esetproblema["Megnevezes"].ToString();
                    break;
            }

            
            CellTextLeft(workSheet, m++, 1, "      – 1.1.1. Életvitel");
            CellTextLeft(workSheet,m++, 1, "      – 1.1.2. Családi, kapcsolati (családon belüli bántalmazás, kapcsolati erőszak)");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.3. Lelki-mentális");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.4. Gyermeknevelési");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.5. Gyermekintézménybe való beilleszkedési nehézség");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.6. Magatartászavar, teljesítményzavar");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.7. Anyagi (megélhetési, lakhatással összefüggő)");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.8. Foglalkoztatással kapcsolatos");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.9. Egészségkárosodás következménye");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.10. Ügyintézéshez segítségkérés");
            CellTextLeft(workSheet, m++, 1, "      – 1.1.11. Információkérés");
            // The twelfth checklist line carries whatever text the switch appended.
            CellTextLeft(workSheet, m++, 1, abc);
            // Underline is a cell-level font setting, so the whole checklist line is underlined,
            // label included.
            using (ExcelRange rng = workSheet.Cells[underLine - 1, 1])
            {
                rng.Style.Font.UnderLine = true;
            }
            m += 1;
            // The agreed problem is free text, written in 12-point bold with wrapping turned on
            // for the cell.
            CellTextLeft(workSheet, m, 1, "1.2. Közösen meghatározott probléma: "+belepesiAdatokRow["BelsoTartProblema"].ToString(),true,12);
            workSheet.Cells[m, 1].Style.WrapText = true;

            // Outlines part 1 of section B, from its heading to the agreed-problem row.
            using (ExcelRange rng = workSheet.Cells[belsotartMin, 1, m, 1])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }
            // Two blank rows, then the action-plan part; Cseltervmin marks where its outline
            // starts.
            m += 2;
            int Cseltervmin = m;
            CellTextLeft(workSheet, m++, 1, "2. Cselekvési terv:",true,12);
            // Each action plan becomes one wrapped bold row: date and problem name, then helpers.
            // Tasks, goal and fulfilment follow, each added with its label only when the value is
            // neither empty nor whitespace.
            foreach (System.Data.DataRow row in cseltervTable.Rows)
            {
                string headerText = row["CseltervDatum"].ToString() +" "+ row["ProblemaNev"].ToString() + ", megoldást segítő(k): " + row["MegoldastSegitok"].ToString();
                if (!string.IsNullOrEmpty(row["VallaltFeladatok"].ToString()) && !string.IsNullOrWhiteSpace(row["VallaltFeladatok"].ToString()))
                {
                    headerText += ", vállalt feladatok: " + row["VallaltFeladatok"].ToString();
                }
                if (!string.IsNullOrEmpty(row["ElerendoCel"].ToString()) && !string.IsNullOrWhiteSpace(row["ElerendoCel"].ToString()))
                {
                    headerText += ", elérendő cél: " + row["ElerendoCel"].ToString();
                }
                if (!string.IsNullOrEmpty(row["FeladatokTeljesitese"].ToString()) && !string.IsNullOrWhiteSpace(row["FeladatokTeljesitese"].ToString()))
                {
                    headerText += ", a feladat teljesítése: " + row["FeladatokTeljesitese"].ToString();
                }
                CellTextLeft(workSheet, m, 1, headerText,true);
                workSheet.Cells[m, 1].Style.WrapText = true;
                m++;
            }
            // Only attachments whose stored path ends in exactly ".txt" are inlined; the
            // comparison is case-sensitive, so ".TXT" files are skipped, and other file types are
            // not shown. The file is read whole and split on "\n", one wrapped bold row per line.
            // With CRLF endings, the "\r" stays at the end of each line.
            foreach (System.Data.DataRow row in attachedFiles.Rows)
            {
                if (System.IO.Path.GetExtension(row["Path"].ToString()) == ".txt")
                {
                    // Stored paths are relative and joined to the base folder with a backslash. A
                    // missing file makes the StreamReader constructor throw.
                    string pathToDoc = path + "\\" + row["Path"].ToString();

                    StreamReader sw = new StreamReader(pathToDoc);
                    string replaceStr = sw.ReadToEnd();
                    string[] stringSeparators = new string[] { "\n" };
                    string[] datas = replaceStr.Split(stringSeparators, StringSplitOptions.None);
                    foreach(string data in datas)
                    {
                        CellTextLeft(workSheet, m, 1, data,true);
                        workSheet.Cells[m, 1].Style.WrapText = true;
                        m++;
                    }
                }
            }
            m += 3;  

            // TrimStart removes any leading run of the characters '3', '.' and space, so "3.
            // Családsegítő" becomes "Családsegítő" for the captions. It stops at the first letter,
            // so the rest of the label is kept.
            csalsegStr = csalsegStr.TrimStart(new char[] { '3', '.', ' ' });
            CellTextCenter(workSheet, m, 1, ".........................................................",true);
            m++;
            CellTextCenter(workSheet, m, 1, csalsegStr + " aláírása");
            m++;
            m++;
            CellTextCenter(workSheet, m, 1, ".........................................................", true);
            m++;
            CellTextCenter(workSheet, m, 1, "Ellátást igénybe vevő aláírása");
            m++;
            // The outline of part 2 covers the plans, the attachments and the first signature
            // pair.
            using (ExcelRange rng = workSheet.Cells[Cseltervmin,1, m,1])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }
            m += 2;

            // intmin is reused as the start marker for each remaining outlined part.
            int intmin = m;
            CellTextLeft(workSheet, m++, 1, "3. Intézkedések:",true,12);
            m++;
            // Each measure prints its date as a bold row, then its text split at '\r', one row per
            // piece, with leftover '\n' turned into spaces. For "a\r\nb" this gives the rows "a"
            // and " b".
            foreach (System.Data.DataRow row in intezkedesekTable.Rows)
            {
                CellTextLeft(workSheet, m, 1, row["mikor"].ToString(),true);
                m++;
                // Because the split is on '\r' alone, text that uses only '\n' line breaks stays
                // on a single row, with the breaks flattened to spaces.
                foreach(string data in row["sor"].ToString().Split(new char[] { '\r' }))
                {
                    string line = data.Replace('\n', ' ');
                    line = line.Replace('\r',' ');
                    CellTextLeft(workSheet, m, 1, line,true);
                    m++;
                }
            }

            // The outline ends at m, one row past the last measure line, so one empty row sits
            // inside the box.
            using (ExcelRange rng = workSheet.Cells[intmin,1, m, 1])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }
            m += 3;

            intmin = m;
            // The part 4 heading is written even when no review exists.
            CellTextLeft(workSheet, m++, 1, "4. Helyzetértékelés az intézkedések felülvizsgálata és"
                +" \r\na cselekvési terv módosítása érdekében:",true,12);
            // A review is printed only when its date is present. WrapText is set before
            // CellTextLeft writes the cell; the writer does not touch wrapping, so the setting
            // persists.
            if(helyzetertekelesRow["FelulvDatum"]!=DBNull.Value)
            {
                workSheet.Cells[m, 1].Style.WrapText = true;
                CellTextLeft(workSheet, m++, 1,DateTime.Parse(helyzetertekelesRow["FelulvDatum"].ToString()).ToString("yyyy.MM.dd") +" "+ helyzetertekelesRow["FelulvEredmeny"].ToString(),true);
            }
            using (ExcelRange rng = workSheet.Cells[intmin,1, m, 1])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }
            // The second signature pair and the checker block share one outline, from intmin to
            // the row after the last caption.
            m += 3;
            intmin = m;
            m++;
            CellTextCenter(workSheet, m , 1, ".........................................................", true);
            m++;
            CellTextCenter(workSheet, m, 1, csalsegStr + " aláírása");
            m++;
            m++;
            CellTextCenter(workSheet, m, 1, ".........................................................", true);
            m++;
            CellTextCenter(workSheet, m, 1, "Ellátást igénybe vevő aláírása");
            m++;
            m += 3;
            CellTextLeft(workSheet, m++, 1, "Ellenőrző személy neve:.........................................................",true);
            CellTextLeft(workSheet, m++, 1, "Ellenőrzés időlontja:...................................................",true);
            CellTextRight(workSheet, m++, 1, ".....................................................",true);
            CellTextRight(workSheet, m++, 1, "Ellenőrző személy aláírása",true);
            using (ExcelRange rng = workSheet.Cells[intmin, 1, m, 1])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }
            return excel;
        }

        /// <summary>
        /// Builds the personal register sheet on an eight-column grid. Rows 1 to 16 have a fixed
        /// layout of merges and labels. The household member list starts at row 17, followed by a
        /// striped table of all the client's case logs and a list of the current case log's
        /// non-primary problems. szolgvKP 2 selects the Kozpont institution and any other value
        /// Szolgalat. Only 1 and 2 print an identifier and a role heading; other values leave those
        /// cells blank.
        /// </summary>
        public static ExcelPackage SzemelyiNyilvLap(string id,int szolgvKP,SqlConnection con)
        {
            id = SqlNumber(id);
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Intézkedések");
            // The bottom margin is raised, and the fixed contact block goes into the odd-page
            // footer here; AddHeaderSzNyL below also puts it into the first-page footer.
            workSheet.PrinterSettings.BottomMargin = (decimal)1.2;
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Kft.\nCím: 0000 Mintaváros, Példa u. 1.\n"
                                                            + "Tel: 06 (00) 000-0000, Web: http://software.example \n"
                                                            + "E-mail: info@software.example";



            string szolgvKPstr = "Szolgalat";
            if (szolgvKP == 2)
            {
                szolgvKPstr = "Kozpont";
            }
            System.Data.DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", szolgvKPstr), con);
            AddHeaderSzNyL(workSheet,intezmeny);

            System.Data.DataRow row =
                DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT E.ValsFelyLevoKiskoruVarandAnya,U.UgyfelNev,U.SzulHelyNev ,U.SzulIdoS, U.AnyjaNeve, U.Allampolgarsag
                ,U.TAJSzam,U.Cselekvokepesseg,U.Jogallas, U.CsaladiAllapot, U.MoTartJogcime
                ,U.EgyeniAzonosito,U.EgyeniAzonosito2,UC.UgyfelCim,E.UgyfelID
                FROM CsGyJEsetnaplo E
                LEFT OUTER JOIN  UgyfelViewCsGyJ U ON U.UgyfelID = E.UgyfelID
                LEFT OUTER JOIN UgyfelCimView UC ON UC.UgyfelID = U.UgyfelID AND UC.CimTipusID = 2
                WHERE E.EsetNaploID = {0}",id,szolgvKP), con);

            // Counts the children living with the client. These are members of the client's
            // family, found through the client's own SzeCsaladTag row, who are marked as living in
            // the household and whose relation type is flagged as a child. RetriveOneCell reads
            // the CsalSzama column, and Convert.ToInt32 turns it into the count printed on row 14.
            int avn = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(string.Format(@"SELECT COUNT(CsT.UgyfelID) AS CsalSzama
                FROM SzeCsaladTag CsT
                LEFT OUTER JOIN SzeRokoniAg RA ON CsT.RokoniAgID = RA.RokoniAgID
                WHERE CsT.CsaladID = (SELECT subCsT.CsaladID FROM SzeCsaladTag subCsT WHERE subCsT.UgyfelID = {0})
                AND CsT.CsaladdalEgyuttEl = 1 AND RA.Gyermek = 1", row["UgyfelID"].ToString()), "CsalSzama", con));

            // Uses the same family and household filter without the child condition. Its row count
            // is printed as the family size, and each row becomes one list line.
            System.Data.DataTable csaladtagok = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT RA.Megnevezes AS rokoniag, U.UgyfelNev AS fnev ,U.SzulIdoS AS szulido
                FROM SzeCsaladTag CsT 
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID
                LEFT OUTER JOIN SzeRokoniAg RA ON CsT.RokoniAgID = RA.RokoniAgID
                WHERE CsT.CsaladID = (SELECT subCsT.CsaladID FROM SzeCsaladTag subCsT WHERE subCsT.UgyfelID = {0})
                AND CsT.CsaladdalEgyuttEl = 1", row["UgyfelID"].ToString()), con);

            // Fetches all case logs of the client, newest registration first. The worker comes
            // from the highest FelelosID, and the primary problem is joined in. Because of the
            // join, a log with several primary-problem rows appears once per problem.
            System.Data.DataTable esetnaplok = DataBaseFuncClass.RetriveWholeTable(string.Format(@"Select E.NyilvTartKezd as Nyilvv, E.ZarasDatuma as Elezaras, D.DolgozoNev as Csalsegnev, U.GazdasagiAkt as Gazdakt
                , P.ProblemaKezdete as probkezd, P.ProblemaVege as probvege, PT.Megnevezes + ISNULL(' éspedig: ' + P.Espedig,'') as Elsodprob
                /*, GondozasKezdete, GondozasVege*/
                FROM CsGyJEsetnaplo E
                LEFT OUTER JOIN  UgyfelViewCsGyJ U ON U.UgyfelID = E.UgyfelID
                LEFT OUTER JOIN CsGyJEsetFelelos EF ON EF.EsetnaploID = E.EsetNaploID AND FelelosID IN (SELECT MAX(SUB_EF.FelelosID) FROM CsGyJEsetFelelos SUB_EF WHERE SUB_EF.EsetnaploID = E.EsetNaploID)
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = EF.DolgozoID
                LEFT OUTER JOIN CsGyJEsetnaploProblemaData P ON P.EsetnaploID = E.EsetNaploID AND P.ElsodlegesProblema = 1
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID
                WHERE E.UgyfelID = {0} ORDER BY E.NyilvTartKezd DESC", row["UgyfelID"].ToString()), con);
            // Non-primary problems come from the current case log only, not from every log in the
            // table above.
            System.Data.DataTable nemElsodekTabla = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT PT.Megnevezes + ISNULL(' éspedig: ' + P.Espedig,'') as Elsodprob
                FROM CsGyJEsetnaploProblemaData P 
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID
                WHERE P.ElsodlegesProblema = 0 AND P.EsetnaploID = {0}", id), con);

            // The merges of the fixed grid are made before any text is written: full-width title,
            // separator and heading rows, and paired cells for the data block.
            cellmerge(workSheet,1, 1, 1, 7);
            cellmerge(workSheet,3, 1, 3, 7);
            cellmerge(workSheet,11, 1, 11, 7);
            cellmerge(workSheet,12, 1, 12, 7);

            using (ExcelRange rng = workSheet.Cells[1, 1, 1, 8])
            {
                rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }

            cellmerge(workSheet,2, 1, 2, 4);
            cellmerge(workSheet,2, 5, 2, 6);
            cellmerge(workSheet,2, 7, 2, 8);

            // Rows 4 to 10 pair columns 1-2 as label cells, and columns 3-4 and 5-6 as the value
            // cell and the second label cell. Row 7 skips the inner pairs because columns 3 to 8
            // are merged there into one wide address cell, and an overlapping merge would be
            // rejected.
            for (int i = 4; i < 11; i++)
            {
                cellmerge(workSheet, i, 1, i, 2);
                if (i != 7)
                {
                    cellmerge(workSheet, i, 3, i, 4);
                    cellmerge(workSheet, i, 5, i, 6);
                }
            }
            cellmerge(workSheet, 7, 3, 7, 8);
            cellmerge(workSheet, 13, 1, 13, 2);
            cellmerge(workSheet, 14, 1, 14, 2);
            cellmerge(workSheet,15, 1, 15, 8);
            cellmerge(workSheet, 16, 1, 16, 8);

            workSheet.Column(1).Width = 10;
            workSheet.Column(2).Width = 10;
            workSheet.Column(3).Width = 14;
            workSheet.Column(4).Width = 12;
            workSheet.Column(5).Width = 12;
            workSheet.Column(6).Width = 9;
            workSheet.Column(7).Width = 7;
            workSheet.Column(8).Width = 12;


            CellTextCenter(workSheet, 1, 1, "Személyi nyilvántartó lap", true, 14);

            CellTextLeft(workSheet, 2, 1, "Ellátott adatai", true, 12);
            CellTextRight(workSheet, 2, 5, "Azonosító szám:", true, 10);
            // The identifier depends on the module: EgyeniAzonosito for 1, EgyeniAzonosito2 for 2.
            if (szolgvKP == 1)
            {
                CellTextLeft(workSheet, 2, 7, row["EgyeniAzonosito"].ToString(),true);
            }
            else if (szolgvKP == 2)
            {
                CellTextLeft(workSheet, 2, 7, row["EgyeniAzonosito2"].ToString(),true);
            }

            CellTextLeft(workSheet, 4, 1, "Ellátott neve:",false,8);
            CellTextLeft(workSheet, 4, 3, row["UgyfelNev"].ToString(),false,8);
            CellTextLeft(workSheet, 5, 1, "Születési hely, idő:",false,8);
            CellTextLeft(workSheet, 5, 3, row["SzulHelyNev"].ToString() + " " + row["SzulIdoS"].ToString(),false,8);
            CellTextLeft(workSheet, 6, 1, "Anyja neve:",false,8);
            CellTextLeft(workSheet, 6, 3, row["AnyjaNeve"].ToString(),false,8);
            CellTextLeft(workSheet, 7, 1, "Lakóhely:",false,8);
            CellTextLeft(workSheet, 7, 3, row["UgyfelCim"].ToString(),false,8);
            CellTextLeft(workSheet, 8, 1, "Állampolgárság:",false,8);
            CellTextLeft(workSheet, 8, 3, row["Allampolgarsag"].ToString(),false,8);
            CellTextLeft(workSheet, 9, 1, "TAJ szám:",false,8);
            CellTextLeft(workSheet, 9, 3, row["TAJSzam"].ToString(),false,8);
            CellTextLeft(workSheet, 10, 1, "Cselekvőképesség:",false,8);
            CellTextLeft(workSheet, 10, 3, row["Cselekvokepesseg"].ToString(),false,8);


            CellTextLeft(workSheet, 4, 5, "Ellátott jogállása:",false,8);
            CellTextLeft(workSheet, 4, 7, row["Jogallas"].ToString(),false,8);
            CellTextLeft(workSheet, 5, 5, "Válsághelyzetben lévő várandós anya:",false,8);
            // The flag must be a non-null bit, or the cast throws. It prints as "Igen" or "Nem".
            if ((bool)row["ValsFelyLevoKiskoruVarandAnya"])
            {
                CellTextLeft(workSheet, 5, 7, "Igen",false,8);
            }
            else
            {
                CellTextLeft(workSheet, 5, 7, "Nem",false,8);
            }
            CellTextLeft(workSheet, 6, 5, "Családi állapot:",false,8);
            CellTextLeft(workSheet, 6, 7, row["CsaladiAllapot"].ToString(),false,8);
            CellTextLeft(workSheet, 8, 5, "Mo. tartózkodás jogcíme:",false,8);
            CellTextLeft(workSheet, 8, 7, row["MoTartJogcime"].ToString(),false,8);

            using (ExcelRange rng = workSheet.Cells[12, 1, 12, 8])
            {
                rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            //Csaladi adatok
            CellTextLeft(workSheet, 12, 1, "Családi adatok", true, 12);

            CellTextLeft(workSheet, 13, 1, "Családtagok száma:",false,8);
            // Family size is the number of household rows returned, which includes the client when
            // the client's own row is marked as living in the household.
            CellTextLeft(workSheet, 13, 3, csaladtagok.Rows.Count.ToString(),false,8);
            CellTextLeft(workSheet, 14, 1, "Ebből gyermekek száma:",false,8);
            CellTextLeft(workSheet, 14, 3, avn.ToString(),false,8);
            CellTextLeft(workSheet, 16, 1, "Családtagok név szerint:",false,8);
            // Family members fill rows 17 onward. The light-grey area then covers the list heading
            // on row 16 through the last member, or only row 16 when the list is empty.
            int sorszam = 17;
            foreach (System.Data.DataRow dr in csaladtagok.Rows)
            {
                addfamily(workSheet, sorszam++, dr);
            }
            coloredlightgrey(workSheet, 2, 5, 2, 8);
            coloredlightgrey(workSheet, 16, 1, sorszam - 1, 8);

            // Range arguments are evaluated left to right, so the fourth uses sorszam before the
            // increment. The rule therefore goes under the single row sorszam, and sorszam then
            // moves on. With three members, the rule goes on row 20 and the next heading on row
            // 21.
            using (ExcelRange rng = workSheet.Cells[sorszam, 1, sorszam++, 8])
            {
                rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }

            //esetnaplo adatok
            CellTextLeft(workSheet, sorszam++, 1, "Esetnaplók adatai", true, 12);
            // greycells shades both the section heading row and the column heading row that
            // follows it.
            greycells(workSheet, sorszam - 1, 1, sorszam, 8);
            CellTextCenter(workSheet, sorszam, 1, "Nyilv. vétel", true, 7);
            CellTextRight(workSheet, sorszam, 2, "Probléma (kezdete  -", true, 7);
            CellTextLeft(workSheet, sorszam, 3, " vége)/", true, 7);
            CellTextCenter(workSheet, sorszam, 4, "Elsődleges probléma", true, 7);
            if (szolgvKP == 1)
                CellTextCenter(workSheet, sorszam, 5, "Családsegítő neve", true, 7);
            else if (szolgvKP == 2)
                CellTextCenter(workSheet, sorszam, 5, "Esetmenedzser neve", true, 7);
            CellTextCenter(workSheet, sorszam, 6, "Gondozás kezdete-", true, 7);
            CellTextCenter(workSheet, sorszam, 7, "vége", true, 7);
            CellTextCenter(workSheet, sorszam, 8, "Eset lezárása", true, 7);
            sorszam++;
            // Adds one addeset row per case log, striped through Globals.color. The query's
            // probkezd and probvege aliases are found by addeset's Probkezd and Probvege lookups
            // through the case-insensitive column match.
            foreach (System.Data.DataRow esetnaplo in esetnaplok.Rows)
            {
                addeset(workSheet, sorszam++, esetnaplo);
            }
            // One blank row separates the table from the non-primary list. Its heading appears
            // only when the list has entries. dr[0] is the query's single concatenated column.
            sorszam++;
            if (nemElsodekTabla.Rows.Count > 0)
            {
                CellTextCenter(workSheet, sorszam++, 1, "Nem elsődleges problémák felsorolása:", true, 7);
            }
            foreach(System.Data.DataRow dr in nemElsodekTabla.Rows)
            {
                CellTextCenter(workSheet, sorszam++, 1, dr[0].ToString(), true, 7);
            }

            return excel;
        }

        /// <summary>
        /// Builds the measures sheet on two 28-wide columns. The first log entry prints the client
        /// block, with labels in column 1 and values in column 2. Every entry then gets a date row,
        /// a heading, an affected-members label, and a list merged across both columns, followed by
        /// its measures through intezked. Case-level measures not tied to an entry follow as
        /// separately outlined blocks, and the row 1 title is written last.
        /// </summary>
        public static ExcelPackage ForgNaplokIntezkedesek(string id, int szolgvKP, SqlConnection con)
        {
            id = SqlNumber(id);
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Intézkedések");
            workSheet.Cells[11,1].Style.WrapText = true;

            // Module 2 switches both the institution record and the worker-role label.
            string szolgStr = "Szolgalat";
            string foglStr = "Családsegítő";
            if (szolgvKP == 2)
            {
                szolgStr = "Kozpont";
                foglStr = "Esetmenedzser";
            }
            System.Data.DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", szolgStr), con);
            System.Text.StringBuilder query = new System.Text.StringBuilder();

            // For each log entry, the query collects client data, the entry's worker and the
            // case's responsible worker, plus Erintettek. STRING_AGG, available from SQL Server
            // 2017, joins the name and birth date of the client and of each family member linked
            // to the entry with ", ". Entries are ordered newest first.
            query.Append("SELECT FN.NaploID, FN.NaploSorszam,FN.NaploDatum as Ndatum, D.DolgozoNev as foglalnev, EFD.DolgozoNev as csalseg,");
            query.Append("U.UgyfelNev as nev, U.AnyjaNeve as anya, ISNULL(U.SzulHelyNev +' ' + U.SzulIdoS, ISNULL(U.SzulHelyNev,U.SzulIdoS)) as szulido,");
            query.Append("FN.EsetRovidLeiras as rovidint,");
            query.Append("(SELECT STRING_AGG((UV.UgyfelNev + ' '+ UV.SzulIdoS),', ')");
            query.Append(" FROM UgyfelViewCsGyJ UV WHERE UV.UgyfelID = FN.UgyfelId OR UV.UgyfelID IN ");
            query.Append("(SELECT CsalTagID FROM CsGyJForgNaploCsalTagokAdat CSAD WHERE CSAD.ForgNaploID = FN.NaploID) ) AS Erintettek");
            query.Append(" FROM CsGyJForgNaplo FN");
            query.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelId");
            query.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = FN.DolgozoId");
            // A responsible worker is joined while the assignment is open, ends in the future, or
            // ended exactly on the case's closing date, so a closed case still shows its last
            // worker.
            query.Append(" LEFT OUTER JOIN CsGyJEsetFelelos EF ON EF.EsetnaploID = FN.EsetnaploID");
            query.Append(" AND (EF.Vege IS NULL OR EF.Vege > GETDATE() OR EF.Vege = ");
            query.Append("(SELECT EN.ZarasDatuma FROM CsGyJEsetnaplo EN WHERE FN.EsetnaploID = EN.EsetNaploID))");
            query.Append(" LEFT OUTER JOIN Dolgozo EFD ON EFD.DolgozoID = EF.DolgozoID");
            query.Append(" WHERE FN.EsetnaploID = " + id +" ORDER BY FN.NaploDatum DESC");

            System.Data.DataTable forgNaploTabla = DataBaseFuncClass.RetriveWholeTable(query.ToString(), con);

            // Measures recorded against the case itself, with a null ForgNaploID, newest first;
            // their HTML is stripped in place below.
            string sqlForgNaploIntezk = @"SELECT FN.Datum, FN.Intezkedes
                FROM CsGyJForgNaploIntezkedesek FN 
                WHERE FN.EsetnaploID = " + id + " AND Rontott = 0 AND FN.ForgNaploID IS NULL ORDER BY FN.Datum DESC";
            System.Data.DataTable esetIntezkedesTable = DataBaseFuncClass.RetriveWholeTable(sqlForgNaploIntezk, con);
            foreach(System.Data.DataRow row in esetIntezkedesTable.Rows)
            {
                row["Intezkedes"] = Szoveg.HtmlToPlainText(row["Intezkedes"].ToString());
            }

            // Adds the institution header without the footer block and without changing the top
            // margin.
            AddHeaderSzNyL(workSheet,intezmeny,false);

            // maxSor is the running row; hasSetFilds stays true only until the first entry has
            // been laid out.
            int startSor = 2;
            int maxSor = startSor;
            bool hasSetFilds = true;
            foreach (System.Data.DataRow forgnaplorow in forgNaploTabla.Rows)
            {

                // For the first entry, labels go on rows 2 to 6, and the entry number and date go
                // on row 6. maxSor stays at 2 so addint2 can fill the values beside rows 2 to 5.
                if (hasSetFilds)
                {
                    CellTextLeft(workSheet, maxSor, 1, "Ellátásban részesülő neve: ",true,9);
                    CellTextLeft(workSheet, maxSor + 1, 1, "Születési hely,idő: ",true,9);
                    CellTextLeft(workSheet, maxSor + 2, 1, "Anyja neve: ",true,9);
                    CellTextLeft(workSheet, maxSor + 3, 1, foglStr+" neve:",true,9);
                    CellTextLeft(workSheet, maxSor + 4, 1, forgnaplorow["NaploSorszam"].ToString() + ". Forgalmi napló bejegyzés dátuma:",true,9);
                    addint(workSheet, maxSor + 4, forgnaplorow);
                }
                else
                {
                    // For later entries, one date row is written and the pointer moves below it.
                    CellTextLeft(workSheet, maxSor, 1, forgnaplorow["NaploSorszam"].ToString() + ". Forgalmi napló bejegyzés dátuma:",true,9);
                    addint(workSheet, maxSor, forgnaplorow);
                    maxSor++;
                }
                // maxSor is below 8 only on the first pass: it is 2 there and at least 10
                // afterwards. So the value column is filled once, and the pointer then jumps five
                // rows, from 2 to 7, past the client block and date row.
                if (maxSor < 8)
                {
                    addint2(workSheet, maxSor, forgnaplorow);
                    maxSor = maxSor + 5;
                }
                // The entry heading, the affected-members label and the Erintettek list each take
                // one row merged across both columns; the measures start on the row after the
                // list.
                CellTextLeftTop(workSheet, maxSor, 1, "A  forgalmi naplóhoz kapcsolódó intézkedések dátuma, tartalma",true,9);
                cellmerge(workSheet, maxSor, 1, maxSor, 2);
                maxSor += 1;
                cellmerge(workSheet, maxSor, 1, maxSor, 2);
                CellTextLeftTop(workSheet, maxSor, 1, "A forgalmi naplóban érintett családtagok:",true,9);
                maxSor++;
                cellmerge(workSheet, maxSor, 1, maxSor, 2);
                CellTextLeftTop(workSheet, maxSor, 1, forgnaplorow["Erintettek"].ToString(), false, 9);
                // intezked runs one query per entry and returns the row below its last measure,
                // which becomes the start of the next entry.
                maxSor = intezked(workSheet, maxSor+1, forgnaplorow, con);
                hasSetFilds = false;
            }
            // Borders the entries area from row 2 to the last written row. It then writes the
            // case-level heading and borders again from row 1 through that heading, which also
            // frames the title row.
            fullborder(workSheet, startSor, maxSor-1, 1, 2);
            CellTextLeft(workSheet, maxSor, 1, "Az esethez kapcsolódó intézkedések: ",true,9);
            cellmerge(workSheet, maxSor, 1, maxSor, 2);
            fullborder(workSheet, startSor-1, maxSor, 1, 2);
            startSor = maxSor+1;
            // Each case-level measure starts one row below the previous block's end, leaving a
            // blank row between blocks. The date goes in column 1. The text, split at '\r' with
            // '\n' turned into spaces, fills column 2 one row per piece. Inner top and bottom
            // edges are cleared, and BorderAround then outlines rows sajnos to maxSor-1. For
            // example, with the heading on row 20, a two-piece measure uses rows 21 and 22, and
            // the next one starts on row 24.
            foreach (System.Data.DataRow row in esetIntezkedesTable.Rows)
            {
                maxSor++;
                int sajnos = maxSor;
                CellTextLeftTop(workSheet, maxSor, 1, DateTime.Parse(row["Datum"].ToString()).ToString("yyyy.MM.dd"),false,8);
                foreach(string data in row["Intezkedes"].ToString().Split(new char[] { '\r' }))
                {
                    string line = data.Replace('\n', ' ');
                    line = line.Replace('\r', ' ');
                    CellTextLeftTop(workSheet, maxSor, 2, line, true,8);
                    workSheet.Cells[maxSor, 2].Style.Border.Bottom.Style = ExcelBorderStyle.None;
                    workSheet.Cells[maxSor, 2].Style.Border.Top.Style = ExcelBorderStyle.None;
                    workSheet.Cells[maxSor, 2].Style.WrapText = true;
                    maxSor++;
                }
                using (ExcelRange rng = workSheet.Cells[sajnos, 1,maxSor-1, 2])
                {
                    rng.Style.Border.BorderAround(ExcelBorderStyle.Thin);
                }
            }
            // The title is written last and merged over both columns; the height and width
            // settings apply to the whole sheet no matter when they run.
            CellTextCenter(workSheet, 1, 1, "Intézkedések", true, 16);
            cellmerge(workSheet, 1, 1, 1, 2);
            workSheet.Row(1).Height = 35;
            workSheet.Column(1).Width = 28;
            workSheet.Column(2).Width = 28;
            return excel;
        }

        /// <summary>
        /// Lists the client's one-off log entries. id is a log entry id, used only to find the
        /// client. The list then covers every non-voided one-off entry of that client in the chosen
        /// module, newest first, each with its problems and measures. Two queries run per entry,
        /// and the sheet is a single 69-wide column.
        /// </summary>
        public static ExcelPackage EgyszeriForgalmakListázása(string id,int szolgvKP, SqlConnection con)
        {
            id = SqlNumber(id);
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Egyszeri forgalmak");
            workSheet.PrinterSettings.BottomMargin = (decimal)1.2;

            string szolgvKPstr = "Szolgalat";
            if (szolgvKP == 2)
            {
                szolgvKPstr = "Kozpont";
            }
            System.Data.DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", szolgvKPstr), con);
            //Belépési adatok
            System.Data.DataRow belepesiAdatok = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT FN.UgyfelId, U.UgyfelNev AS Nev, U.SzulIdoS AS szulido, U.TAJSzam AS TAJ, U.AnyjaNeve AS annev,U.NevMod
                FROM CsGyJForgNaplo FN 
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelId
                WHERE FN.NaploID = {0}", id), con);

            //Cimek
            System.Data.DataTable cimek = DataBaseFuncClass.RetriveWholeTable("SELECT UC.CimTipus, UC.UgyfelCim FROM UgyfelCimView UC WHERE UC.Rontott = 0 AND UC.UgyfelID = " + belepesiAdatok["UgyfelId"].ToString(),con);
            //Egyszeri forgalmak
            System.Data.DataTable forgNaploTabla = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT FN.NaploID, FN.NaploDatum AS datum
                FROM CsGyJForgNaplo FN 
                WHERE FN.EgyszeriAlk = 1 AND FN.UgyfelId = {0} AND FN.SzolgalatVagyKozpont = {1} AND Rontott = 0 ORDER BY FN.NaploDatum DESC", belepesiAdatok["UgyfelId"].ToString(),szolgvKP), con);

            AddHeaderSzNyL(workSheet,intezmeny);

            workSheet.Column(1).Width = 69;
            
            // adddata returns the ruled row below the addresses, so the count line goes one row
            // lower. With two addresses: rule on 9, count line on 10, heading on 11, first entry
            // on 13.
            int count = adddata(workSheet, belepesiAdatok, cimek);
            count++;
            CellTextLeft(workSheet, count, 1, "Egyszeri forgalmak száma: " + forgNaploTabla.Rows.Count.ToString());
            count++;
            CellTextCenter(workSheet, count, 1, "Egyszeri forgalmak leírása:",true,20);
            using (ExcelRange rng = workSheet.Cells[count, 1, count, 1])
            {
                rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            count+=2;
            // Each entry writes its date row, a problems heading with one row per problem, and a
            // measures heading with one wrapped row per measure. A bottom rule then goes on the
            // next row, which stays empty and is skipped before the following entry.
            foreach (System.Data.DataRow forgNaplorow in forgNaploTabla.Rows)
            {
                workSheet.Cells[count,1].Style.WrapText = true;
                CellTextLeft(workSheet, count, 1, "Forgalmi bejegyzés dátuma: " + DateTime.Parse(forgNaplorow["datum"].ToString()).ToString("yyyy.MM.dd"),true,10);

                // A problem name includes the Espedig detail after a colon when it exists. The
                // Elsodl column supplies the primary or non-primary prefix written in front of the
                // name.
                System.Data.DataTable problemaTable = DataBaseFuncClass.RetriveWholeTable(
                    string.Format(@"SELECT ISNULL(PT.Megnevezes+': '+PA.Espedig,PT.Megnevezes) AS Megnevezes, CASE PA.Elsodleges WHEN 1 THEN 'elsődleges probléma: ' ELSE 'nem elsődleges probléma: ' END AS Elsodl
                FROM CsGyJForgNaploProblemaAdatok PA
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PA.ProblemaID = PT.ID
                WHERE PA.Rontott = 0 AND PA.ForgNaploID = {0}", forgNaplorow["NaploID"].ToString()), con);
                count++;
                CellTextLeft(workSheet, count, 1, "Probléma/k:",true,10);
                count++;
                foreach(System.Data.DataRow dr in problemaTable.Rows)
                {
                    CellTextLeft(workSheet, count, 1, dr["Elsodl"].ToString() + dr["Megnevezes"].ToString(),false,8);
                    count++;
                }
                CellTextLeft(workSheet, count, 1, "Intézkedés/k:",true,10);
                count++;
                System.Data.DataTable queryTable = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT FN.Datum, FN.Intezkedes
                FROM CsGyJForgNaploIntezkedesek FN 
                WHERE FN.ForgNaploID = {0} AND Rontott = 0 ORDER BY FN.Datum DESC", forgNaplorow["NaploID"].ToString()), con);
                foreach (System.Data.DataRow row in queryTable.Rows)
                {
                    // Each measure is a single wrapped row with its date and plain text together,
                    // unlike the case log print, which splits measure text over several rows.
                    CellTextLeftTop(workSheet, count, 1, DateTime.Parse(row["Datum"].ToString()).ToString("yyyy.MM.dd")+" "+Szoveg.HtmlToPlainText(row["Intezkedes"].ToString()));
                    workSheet.Cells[count, 1].Style.WrapText = true;
                    count++;
                }
                using (ExcelRange rng = workSheet.Cells[count, 1, count, 1])
                {
                    rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                }
                count++;
            }
            return excel;
        }
        /// <summary>
        /// Builds a case-log list from a prepared table: a title cell, one merged row per filter
        /// text, a heading row and one row per case. Module 1 has 16 columns, including the
        /// agreement column; other modules have 15. elsodleges decides how the problem column is
        /// captioned and filled. Borders and wrapping cover row 2 down to the last data row.
        /// </summary>
        public static ExcelPackage EsetnaploLst(System.Data.DataTable dt, System.Data.DataRow intezmeny,int SzolgalatVagyKozpont,string ListTypeStr,string SzVK,List<string> SzukitoFeltetelek,bool elsodleges)
        {
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);
            AddHeaderSzNyL(workSheet, intezmeny,true);
            // The two leading line breaks push the list name down within the centred header
            // section.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" \n\n" + ListTypeStr;

            workSheet.PrinterSettings.BottomMargin = (decimal)1.2;

            int rowIndex = 2;
            int celIndex = 1;
            // Row 2 is merged across the full table width, so the two-run title is centred over
            // it.
            if(SzolgalatVagyKozpont==1) { cellmerge(workSheet, rowIndex, 1, rowIndex, 16); }
            else { cellmerge(workSheet, rowIndex, 1, rowIndex, 15); }
            workSheet.Row(rowIndex).Height = 45;
            using (ExcelRange rng = workSheet.Cells[2, 1])
            {
                // Two rich-text runs in one cell: the module line in 14-point regular, then the
                // list name in 16-point bold.
                ExcelRichTextCollection rich = rng.RichText;
                ExcelRichText rich0= rich.Add("Család - és gyermekjóléti " + SzVK+"\n");
                rich0.Bold = false;
                rich0.Size = 14;

                ExcelRichText rich1 = rich.Add(ListTypeStr);
                rich1.Bold = true;
                rich1.Size = 16;

                workSheet.Cells[2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            }
            // Each filter description gets its own merged, bold, centred row below the title.
            foreach(string szukfel in SzukitoFeltetelek)
            {
                rowIndex += 1;
                CellTextCenter(workSheet, rowIndex, 1, szukfel,true);
                if (SzolgalatVagyKozpont == 1)
                    cellmerge(workSheet, rowIndex, 1, rowIndex, 16);
                else
                    cellmerge(workSheet, rowIndex, 1, rowIndex, 15);
            }
            // On the heading row, celIndex advances after each caption, so every width call sets
            // the column just captioned.
            rowIndex++;
            // Column 14 is sized before the headings; the heading sequence later sets it again
            // with its own caption.
            workSheet.Column(14).Width = 12;
            CellTextCenter(workSheet, rowIndex, celIndex, "Sor-\nszám",true,12);
            workSheet.Column(celIndex++).Width = 6;
            CellTextCenter(workSheet, rowIndex, celIndex, "Azonosító szám",true,12);
            workSheet.Column(celIndex++).Width = 10;
            CellTextCenter(workSheet, rowIndex, celIndex, "Ellátott neve",true,12);
            workSheet.Column(celIndex++).Width = 13;
            CellTextCenter(workSheet, rowIndex, celIndex, "Születési idő",true,12);
            workSheet.Column(celIndex++).Width = 10;
            CellTextCenter(workSheet, rowIndex, celIndex, "Anyja neve",true,12);
            workSheet.Column(celIndex++).Width = 13;
            CellTextCenter(workSheet, rowIndex, celIndex, "Esetnapló nyitás dátuma",true,12);
            workSheet.Column(celIndex++).Width = 15;

            string abcStr = "Családsegítő neve";
            if(SzolgalatVagyKozpont==2)
            {
                abcStr = "Esetmenedzser neve";
            }
            CellTextCenter(workSheet, rowIndex, celIndex, abcStr,true,12);
            workSheet.Column(celIndex++).Width = 13;
            // With elsodleges true, the caption names the primary problem; otherwise it is
            // generic, and the cells below carry their own prefixes.
            CellTextCenter(workSheet, rowIndex, celIndex, elsodleges ? "Elsődleges probléma " : "Probléma",true,12);
            workSheet.Column(celIndex++).Width = 18;
            CellTextCenter(workSheet, rowIndex, celIndex, "Probléma kezdete",true,12);
            workSheet.Column(celIndex++).Width = 15;
            CellTextCenter(workSheet, rowIndex, celIndex, "Probléma vége",true,12);
            workSheet.Column(celIndex++).Width = 15;
            CellTextCenter(workSheet, rowIndex, celIndex, "Veszélyeztetettség fő oka",true,12);
            workSheet.Column(celIndex++).Width = 20;
            CellTextCenter(workSheet, rowIndex, celIndex, "Veszélyeztetettség kezdete",true,12);
            workSheet.Column(celIndex++).Width = 20;
            CellTextCenter(workSheet, rowIndex, celIndex, "Veszélyeztetettség vége",true,12);
            workSheet.Column(celIndex++).Width = 20;
            CellTextCenter(workSheet, rowIndex, celIndex, "Javaslat állapota",true,12);
            workSheet.Column(celIndex++).Width = 20;
            if (SzolgalatVagyKozpont == 1)
            {
                CellTextCenter(workSheet, rowIndex, celIndex, "Együttműködési megállapodással rendelkezik",true,12);
                workSheet.Column(celIndex++).Width = 17;
                CellTextCenter(workSheet, rowIndex, celIndex, "Esetnapló zárás dátuma",true,12);
                workSheet.Column(celIndex++).Width = 11;
            }
            else
            {
                CellTextCenter(workSheet, rowIndex, celIndex, "Esetnapló zárás dátuma",true,12);
                workSheet.Column(celIndex++).Width = 11;
            }

            // sorszam is the printed running number and is independent of the sheet row.
            int sorszam = 1;

            foreach (System.Data.DataRow row in dt.Rows)
            {
                rowIndex += 1;

                int celIndex2 = 1;
                // Data rows use their own column counter starting at 1, so their cells line up
                // with the headings.
                CellTextCenter(workSheet, rowIndex, celIndex2++, sorszam++.ToString(),false,10);

                CellTextCenter(workSheet, rowIndex, celIndex2++, row["Azonosito"].ToString(), false,10);
                CellTextLeft(workSheet, rowIndex, celIndex2++, row["UgyfelNev"].ToString(),false,10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["SzulIdoS"].ToString(),false,10);
                CellTextLeft(workSheet, rowIndex, celIndex2++, row["AnyjaNeve"].ToString(),false,10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["NyilvTartKezdS"].ToString(),false,10);
                CellTextLeft(workSheet, rowIndex, celIndex2++, row["DolgozoNev"].ToString(),false,10);
                // When elsodleges is false, the cell reads "Elsődleges: " plus Problema, and a
                // non-empty TovProblema follows after ",\nTovábbi probléma: ". When it is true, no
                // prefix or separator is added, and TovProblema is appended directly after
                // Problema.
                CellTextCenter(workSheet, rowIndex, celIndex2++, (!elsodleges? "Elsődleges: " : "") + row["Problema"].ToString()+((!elsodleges && row["TovProblema"].ToString().Length>0) ? 
                                                                 ",\nTovábbi probléma: " : "") + row["TovProblema"].ToString(),false, 10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["P_kezdete"].ToString(),false, 10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["P_vege"].ToString(),false, 10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["VO_megnevezes"].ToString(),false, 10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["VO_kezdete"].ToString(),false, 10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["VO_vege"].ToString(),false, 10);
                CellTextCenter(workSheet, rowIndex, celIndex2++, row["JavaslatAllapota"].ToString(), false, 10);

                if (SzolgalatVagyKozpont==1)
                {
                    CellTextCenter(workSheet, rowIndex, celIndex2++, row["Egyuttmukodes"].ToString(),false,10);
                    // ZarasDatumaS is reparsed with DateTime.Parse and rewritten as yyyy.MM.dd. An
                    // empty string leaves the closing-date cell blank, and since it is the last
                    // column, nothing else shifts.
                    if(row["ZarasDatumaS"].ToString()!="")
                        CellTextCenter(workSheet, rowIndex, celIndex2++, DateTime.Parse(row["ZarasDatumaS"].ToString()).ToString("yyyy.MM.dd"), false, 10);
                }
                else
                {
                    if (row["ZarasDatumaS"].ToString() != "")
                        CellTextCenter(workSheet, rowIndex, celIndex2++, DateTime.Parse(row["ZarasDatumaS"].ToString()).ToString("yyyy.MM.dd"), false, 10);
                }
            }

            // fullborder also turns on wrapping, which makes the "\n" in the heading captions and
            // problem cells show as line breaks.
            if (SzolgalatVagyKozpont == 1)
                fullborder(workSheet, 2, rowIndex, 1, 16);
            else
                fullborder(workSheet, 2, rowIndex, 1, 15);

            return excel;
        }

        /// <summary>
        /// Builds the list of prevention and other services over nine columns. Row 2 holds a
        /// two-run title whose height grows from 65 to 85 when tipus adds a line; filter rows
        /// follow, then headings and one row per service. The responsible-person cell shows the
        /// row's external names when there are any; otherwise one staff query runs for that row.
        /// </summary>
        public static ExcelPackage PrevenciosLst(string idosz, string tipus, System.Data.DataTable dt, System.Data.DataRow intezmeny, string ListTypeStr, List<string> SzukitoFeltetelek,SqlConnection con)
        {
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + ListTypeStr;

            AddHeaderSzNyL(workSheet, intezmeny,true);
            workSheet.PrinterSettings.BottomMargin = (decimal)1.2;
            // Besides the first-page footer set by AddHeaderSzNyL, the same contact block goes
            // into the odd-page footer.
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Kft.\nCím: 0000 Mintaváros, Példa u. 1.\n"
                                                            + "Tel: 06 (00) 000-0000, Web: http://software.example \n"
                                                            + "E-mail: info@software.example";
            int rowIndex = 2;
            cellmerge(workSheet, rowIndex, 1, rowIndex, 9);
            // An empty tipus leaves the second rich-text run with only the period line, so the
            // shorter row height is used.
            if(tipus=="")
            {
                workSheet.Row(rowIndex).Height = 65;
            }
            else
            {
                workSheet.Row(rowIndex).Height = 85;
            }
            using(ExcelRange rng = workSheet.Cells[2,1])
            {
                ExcelRichTextCollection richTextCollection=rng.RichText;
                ExcelRichText rt1 = richTextCollection.Add("Család - és gyermekjóléti szolgálat\n"+ListTypeStr+"\n");
                rt1.Bold=false;
                rt1.Size = 14;

                ExcelRichText rt2 = richTextCollection.Add(idosz+"\n"+tipus);
                rt2.Bold = true;
                rt2.Size = 16;
                workSheet.Cells[2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            }
            foreach(string szukfel in SzukitoFeltetelek)
            {
                rowIndex += 1;
                CellTextCenter(workSheet, rowIndex, 1, szukfel, true);
                cellmerge(workSheet, rowIndex, 1, rowIndex, 9);
            }

            rowIndex += 1;
            CellTextCenter(workSheet, rowIndex, 1, "Sorszám", true);
            workSheet.Column(1).Width = 8;
            CellTextCenter(workSheet, rowIndex, 2, "Szolgáltatás megnevezése", true);
            workSheet.Column(2).Width = 20;
            CellTextCenter(workSheet, rowIndex, 3, "Szolgáltatás típusa", true);
            workSheet.Column(3).Width = 20;
            CellTextCenter(workSheet, rowIndex, 4, "Település", true);
            workSheet.Column(4).Width = 15;
            // Columns 5 and 6 are merged in the heading and in every data row, and the period text
            // goes into column 5.
            cellmerge(workSheet, rowIndex, 5, rowIndex, 6);
            CellTextCenter(workSheet, rowIndex, 5, "Szolgáltatás időszaka", true);
            workSheet.Column(5).Width = 10;
            workSheet.Column(6).Width = 10;

            CellTextCenter(workSheet, rowIndex, 7, "Indulók\nszáma", true);
            workSheet.Column(7).Width = 10;
            CellTextCenter(workSheet, rowIndex, 8, "Résztvevők\nszáma", true);
            workSheet.Column(8).Width = 10;
            CellTextCenter(workSheet, rowIndex, 9, "Felelős neve", true);
            workSheet.Column(9).Width = 40;

            int sorszam = 1;

            foreach (System.Data.DataRow row in dt.Rows)
            {
                
                rowIndex += 1;
                // Numbers and counts are passed as strings, so Excel stores them as text cells.
                CellTextLeft(workSheet, rowIndex, 1, sorszam++.ToString(),false,8);
                CellTextLeft(workSheet, rowIndex, 2, row["Megnevezes"].ToString(),false,8);
                CellTextLeft(workSheet, rowIndex, 3, row["SzolgTipus"].ToString(),false,8);
                CellTextLeft(workSheet, rowIndex, 4, row["TelepulesNev"].ToString(),false,8);
                cellmerge(workSheet, rowIndex, 5, rowIndex, 6);
                // The period reads start-end when both dates exist, the start followed by a dash
                // when the end is missing, and is empty without a start date.
                if (row["Kezdete"] != DBNull.Value)
                {
                    if(row["Vege"]!=DBNull.Value)
                        CellTextLeft(workSheet, rowIndex, 5, DateTime.Parse(row["Kezdete"].ToString()).ToString("yyyy.MM.dd")
                            + "-" + DateTime.Parse(row["Vege"].ToString()).ToString("yyyy.MM.dd"),false,8);
                    else
                        CellTextLeft(workSheet, rowIndex, 5, DateTime.Parse(row["Kezdete"].ToString()).ToString("yyyy.MM.dd")+"-",false,8);
                }  
                CellTextLeft(workSheet, rowIndex, 7, row["IndulokSzama"].ToString(),false,8);
                CellTextLeft(workSheet, rowIndex, 8, row["ResztvettekSzama"].ToString(),false,8);
                // A non-empty Felelosok holds external responsible persons, printed after the
                // "Külsős: " prefix; an empty value triggers the staff query instead.
                if (row["Felelosok"].ToString().Length > 0)
                {
                    CellTextLeft(workSheet, rowIndex, 9, "Külsős: " + row["Felelosok"].ToString(),false,8);
                }
                else
                {
                    System.Text.StringBuilder felelosok = new System.Text.StringBuilder();
                    felelosok.Append("");
                    // Fetches the staff assigned to the service, ordered by name and joined with a
                    // bare comma: "A" and "B" give "A,B". The seged separator is empty before the
                    // first name and a comma after it. Because of the left joins, a service with
                    // no staff still returns one row with a null name, which prints as an empty
                    // string.
                    System.Data.DataTable dolg = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT D.DolgozoNev as DolgozoNev
                    FROM CsGyJPrevenciosEsEgyebSzolg PESZ
                    LEFT OUTER JOIN CsGyJPrevenciosFelelosok PF ON PF.SzolgaltatasID = PESZ.SzolgaltatasID AND PF.Rontott = 0
                    LEFT OUTER JOIN Dolgozo D ON PF.DolgozoID = D.DolgozoID 
                    WHERE PESZ.Rontott=0 AND PESZ.SzolgaltatasID = {0} ORDER BY DolgozoNev "
                    , row["SzolgaltatasID"].ToString()), con);
                    string seged = "";
                    foreach (System.Data.DataRow setrow in dolg.Rows)
                    {
                        felelosok.Append(seged + setrow["DolgozoNev"].ToString());
                        seged = ",";
                    }

                    CellTextLeftTop(workSheet, rowIndex, 9, felelosok.ToString(),false,8);
                }

            }

            fullborder(workSheet, 2, rowIndex, 1, 9);

            return excel;
        }

        /// <summary>
        /// Same frame as PrevenciosLst, but with one row per participant. Name, birth date and age
        /// replace the counts and responsible persons, and no database query is run.
        /// </summary>
        public static ExcelPackage PrevenciosResztvevokLst(string idosz, string tipus, System.Data.DataTable dt, System.Data.DataRow intezmeny, string ListTypeStr, List<string> SzukitoFeltetelek, SqlConnection con)
        {
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + ListTypeStr;

            AddHeaderSzNyL(workSheet, intezmeny,true);
            workSheet.PrinterSettings.BottomMargin = (decimal)1.2;
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Kft.\nCím: 0000 Mintaváros, Példa u. 1.\n"
                                                            + "Tel: 06 (00) 000-0000, Web: http://software.example \n"
                                                            + "E-mail: info@software.example";

            int rowIndex = 2;
            cellmerge(workSheet, rowIndex, 1, rowIndex, 9);
            if (tipus == "")
            {
                workSheet.Row(rowIndex).Height = 65;
            }
            else
            {
                workSheet.Row(rowIndex).Height = 85;
            }
            using (ExcelRange rng = workSheet.Cells[2, 1])
            {
                ExcelRichTextCollection richTextCollection = rng.RichText;
                ExcelRichText rt1 = richTextCollection.Add("Család - és gyermekjóléti szolgálat\n" + ListTypeStr + "\n");
                rt1.Bold = false;
                rt1.Size = 14;

                ExcelRichText rt2 = richTextCollection.Add(idosz + "\n" + tipus);
                rt2.Bold = true;
                rt2.Size = 16;
                workSheet.Cells[2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            }
            foreach (string szukfel in SzukitoFeltetelek)
            {
                rowIndex += 1;
                CellTextCenter(workSheet, rowIndex, 1, szukfel, true);
                cellmerge(workSheet, rowIndex, 1, rowIndex, 9);
            }

            rowIndex += 1;
            CellTextCenter(workSheet, rowIndex, 1, "Sorszám", true);
            workSheet.Column(1).Width = 8;
            CellTextCenter(workSheet, rowIndex, 2, "Szolgáltatás megnevezése", true);
            workSheet.Column(2).Width = 20;
            CellTextCenter(workSheet, rowIndex, 3, "Szolgáltatás típusa", true);
            workSheet.Column(3).Width = 20;
            CellTextCenter(workSheet, rowIndex, 4, "Település", true);
            workSheet.Column(4).Width = 15;
            cellmerge(workSheet, rowIndex, 5, rowIndex, 6);
            CellTextCenter(workSheet, rowIndex, 5, "Szolgáltatás időszaka", true);
            workSheet.Column(5).Width = 10;
            workSheet.Column(6).Width = 10;

            CellTextCenter(workSheet, rowIndex, 7, "Résztvevő neve", true);
            workSheet.Column(7).Width = 30;
            CellTextCenter(workSheet, rowIndex, 8, "Születési\ndátuma", true);
            workSheet.Column(8).Width = 10;
            CellTextCenter(workSheet, rowIndex, 9, "Kora", true);
            workSheet.Column(9).Width = 10;

            int sorszam = 1;

            foreach (System.Data.DataRow row in dt.Rows)
            {

                rowIndex += 1;
                CellTextLeft(workSheet, rowIndex, 1, sorszam++.ToString(),false,8);
                CellTextLeft(workSheet, rowIndex, 2, row["Megnevezes"].ToString(),false,8);
                CellTextLeft(workSheet, rowIndex, 3, row["SzolgTipus"].ToString(),false,8);
                CellTextLeft(workSheet, rowIndex, 4, row["TelepulesNev"].ToString(),false,8);
                cellmerge(workSheet, rowIndex, 5, rowIndex, 6);
                // Here the period is printed only when both dates exist; a missing end leaves the
                // cell empty, unlike in the services list.
                if (row["Kezdete"] != DBNull.Value && row["Vege"] != DBNull.Value)
                {
                    CellTextCenter(workSheet, rowIndex, 5, DateTime.Parse(row["Kezdete"].ToString()).ToString("yyyy.MM.dd")
                        + "-" + DateTime.Parse(row["Vege"].ToString()).ToString("yyyy.MM.dd"),false,8);
                }

                CellTextLeft(workSheet, rowIndex, 7, row["Resztvevo"].ToString(),false,8);
                CellTextCenter(workSheet, rowIndex, 8, row["SzulIdo"].ToString(),false,8);
                CellTextCenter(workSheet, rowIndex, 9, row["Kor"].ToString(),false,8);

            }

            fullborder(workSheet, 2, rowIndex, 1, 9);

            return excel;
        }

        /// <summary>
        /// Builds an eight-column list with the same title frame as the prevention lists. The
        /// headings are not bold, and every data cell, names included, is centred. Values are
        /// printed exactly as the table gives them, without date parsing.
        /// </summary>
        public static ExcelPackage SzunideiLst(string idosz, string tipus, System.Data.DataTable dt, System.Data.DataRow intezmeny, string ListTypeStr, List<string> SzukitoFeltetelek, SqlConnection con)
        {
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" "+ListTypeStr;
            
            AddHeaderSzNyL(workSheet, intezmeny, true);
            workSheet.PrinterSettings.BottomMargin = (decimal)1.2;
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Kft.\nCím: 0000 Mintaváros, Példa u. 1.\n"
                                                            + "Tel: 06 (00) 000-0000, Web: http://software.example \n"
                                                            + "E-mail: info@software.example";

            int rowIndex = 2;
            cellmerge(workSheet, rowIndex, 1, rowIndex, 8);
            if (tipus == "")
            {
                workSheet.Row(rowIndex).Height = 65;
            }
            else
            {
                workSheet.Row(rowIndex).Height = 85;
            }
            using (ExcelRange rng = workSheet.Cells[2, 1])
            {
                ExcelRichTextCollection richTextCollection = rng.RichText;
                ExcelRichText rt1 = richTextCollection.Add("Család - és gyermekjóléti szolgálat\n" + ListTypeStr + "\n");
                rt1.Bold = false;
                rt1.Size = 14;

                ExcelRichText rt2 = richTextCollection.Add(idosz + "\n" + tipus);
                rt2.Bold = true;
                rt2.Size = 16;
                workSheet.Cells[2, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            }
            foreach (string szukfel in SzukitoFeltetelek)
            {
                rowIndex += 1;
                CellTextCenter(workSheet, rowIndex, 1, szukfel,true);
                cellmerge(workSheet, rowIndex, 1, rowIndex, 8);
            }

            rowIndex += 1;
            CellTextCenter(workSheet, rowIndex, 1, "Sorszám",false);
            workSheet.Column(1).Width = 10;
            CellTextCenter(workSheet, rowIndex, 2, "Ellátott neve",false);
            workSheet.Column(2).Width = 20;
            CellTextCenter(workSheet, rowIndex, 3, "Szül.idő",false);
            workSheet.Column(3).Width = 15;
            CellTextCenter(workSheet, rowIndex, 4, "Anyja neve",false);
            workSheet.Column(4).Width = 20;
            CellTextCenter(workSheet, rowIndex, 5, "HH/HHH",false);
            workSheet.Column(5).Width = 10;
            CellTextCenter(workSheet, rowIndex, 6, "Szünet típusa",false);
            workSheet.Column(6).Width = 10;

            CellTextCenter(workSheet, rowIndex, 7, "Szünet kezdete",false);
            workSheet.Column(7).Width = 10;
            CellTextCenter(workSheet, rowIndex, 8, "Szünet vége",false);
            workSheet.Column(8).Width = 10;

            int sorszam = 1;

            foreach (System.Data.DataRow row in dt.Rows)
            {

                rowIndex += 1;
                CellTextCenter(workSheet, rowIndex, 1, sorszam++.ToString(),false);
                CellTextCenter(workSheet, rowIndex, 2, row["UgyfelNev"].ToString(),false);
                CellTextCenter(workSheet, rowIndex, 3, row["SzulIdoS"].ToString(),false);
                CellTextCenter(workSheet, rowIndex, 4, row["AnyjaNeve"].ToString(),false);
                CellTextCenter(workSheet, rowIndex, 5, row["HH_HHH"].ToString(),false);
                CellTextCenter(workSheet, rowIndex, 6, row["SzunetTipusa"].ToString(),false);
                CellTextCenter(workSheet, rowIndex, 7, row["SzunKezdete"].ToString(),false);
                CellTextCenter(workSheet, rowIndex, 8, row["SzunVege"].ToString(),false);

            }

            fullborder(workSheet, 2, rowIndex, 1, 8);

            return excel;
        }


        /// <summary>
        /// Builds the signal summary for a case: a thick-bordered two-row title, then one four-row
        /// block per signal from the case's non-voided log entries. The query text is assembled
        /// piece by piece, and the identifier column is chosen by SzolgalatVagyKozpont.
        /// </summary>
        public static ExcelPackage JelzesOsszesites(string id, int SzolgalatVagyKozpont, SqlConnection con)
        {
            id = SqlNumber(id);
            ExcelPackage excel = new ExcelPackage();

            System.Text.StringBuilder alapQuery = new System.Text.StringBuilder();

            // Signal type 1 prints "Magánszemély", type 2 the organisation's type name or the
            // free-text type, and type 3 "Anoním jelzés". The signaller details follow the same
            // split: for type 2, the organisation's name, contact phone, e-mail and site address
            // are joined when the name is not null, and the free description is used otherwise.
            alapQuery.Append(@"SELECT J.JelzesID,CONVERT(VARCHAR(10), J.Jelzidopontja, 102) AS Jelzidopontja
                ,CASE J.JelzoRTipusa WHEN 1 THEN 'Magánszemély' WHEN 2 THEN ISNULL(JTip.Megnevezes,JrlzoTipusaText) WHEN 3 THEN 'Anoním jelzés' END AS JelzorendszerTipus,");
            alapQuery.Append(@"U.UgyfelNev AS EllatottNeve,FN.NaploSorszam,J.JelzTart
                ,CASE J.JelzoRTipusa WHEN 1 THEN JelzoAdatai WHEN 2 THEN 
                ISNULL(JJ.Nev +ISNULL(', '+JJ.KontaktSzemelyTelSzam,'')+ISNULL(', '+JJ.KontaktSzemelyEmail,'')+ISNULL(' '+JJT.Cim,'')
                ,JelzoLeiras) WHEN 3 THEN 'Anoním jelzés' END AS JelzoAdatai
                , FN.NaploSorszam,J.JelzoRTipusa,");
            // Module 1 reads EgyeniAzonosito and module 2 EgyeniAzonosito2, aliased as Azonosito
            // for fillCellData.
            if (SzolgalatVagyKozpont == 1)
                alapQuery.Append("U.EgyeniAzonosito AS Azonosito ");
            else if (SzolgalatVagyKozpont == 2)
                alapQuery.Append("U.EgyeniAzonosito2 AS Azonosito ");

            alapQuery.Append(" FROM CsGyJJelzorJelz AS J");
            alapQuery.Append(" LEFT OUTER JOIN CsGyJForgNaplo AS FN ON J.NaploID = FN.NaploID");
            alapQuery.Append(" LEFT OUTER JOIN JogiSzemely AS JJ ON J.JogiSzemID = JJ.JogiSzemelyID");
            alapQuery.Append(" LEFT OUTER JOIN JogiSzemelyTelephelyView AS JJT ON JJT.JogiSzemelyID = JJ.JogiSzemelyID");
            alapQuery.Append(" LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON JJ.TipusID = JTip.ID");
            alapQuery.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ AS JU ON J.MaganSzemID = JU.UgyfelID");
            alapQuery.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ AS U ON FN.UgyfelID = U.UgyfelID");
            // Both the signal and its log entry must be non-voided. No ORDER BY is given, so the
            // block order follows the row order SQL Server returns.
            alapQuery.Append(" WHERE FN.EsetnaploID = " + id + " AND J.Rontott = 0 AND FN.Rontott = 0");

            System.Data.DataTable table = DataBaseFuncClass.RetriveWholeTable(alapQuery.ToString(), con);

            var workSheet = excel.Workbook.Worksheets.Add("Jelzőrendszerek jelzései");
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Jelzőrendszerek jelzései";

            // Rows 1 and 2 hold the merged titles inside a thick outline. Row 3 is merged but left
            // empty, and the first block starts on row 4.
            int rowIndex = 1;
            cellmerge(workSheet, rowIndex, 1, rowIndex, 7);
            workSheet.Row(rowIndex).Height = 25;

            string szolg = "Szolgálat";
            if (SzolgalatVagyKozpont == 2)
            {
                szolg = "Központ";
            }
            CellTextCenter(workSheet, rowIndex++, 1, "Család- és gyermekjóléti "+szolg,true,16);
            cellmerge(workSheet, rowIndex, 1, rowIndex, 7);
            workSheet.Row(rowIndex).Height = 25;
            CellTextCenter(workSheet, rowIndex++, 1, "Jelzőrendszerek jelzései",true,16);
            cellmerge(workSheet, rowIndex , 1, rowIndex, 7);
            rowIndex++;

            using (ExcelRange rng = workSheet.Cells[1,1,2,7])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thick);
            }
            int count = 1;
            foreach(System.Data.DataRow row in table.Rows)
            {
                // fillCellData returns the row below its block, so blocks stack without gaps on
                // rows 4-7, 8-11 and so on, numbered from 1.
                rowIndex =fillCellData(workSheet, rowIndex, row, "",count++);
            }

            return excel;
        }

        /// <summary>
        /// Writes one signal as a thick-outlined block of four rows starting at br: captions,
        /// values, a merged content heading, and the merged content itself. Returns br+4. Column
        /// widths are set again on each call with the same values, so repeated calls leave the
        /// layout unchanged.
        /// </summary>
        static int fillCellData(ExcelWorksheet workSheet, int br,System.Data.DataRow row,string formatStr,int count)
        {
            CellTextCenter(workSheet, br, 1, "Sorszám:" );
            workSheet.Column(1).Width = 10  ;
            CellTextLeft(workSheet, br, 2, "Ellátott neve:");
            workSheet.Column(2).Width = 20;
            CellTextLeft(workSheet, br, 3, "Azonosító:");
            workSheet.Column(3).Width = 15;
            CellTextLeft(workSheet, br, 4, "Forg.napló sorszáma:");
            workSheet.Column(4).Width = 10;
            CellTextLeft(workSheet, br, 5, "Jelzőrendszer típusa:");
            workSheet.Column(5).Width = 20;
            CellTextLeft(workSheet, br, 6, "Jelzőrendszer neve/Elérhetősége:");
            workSheet.Column(6).Width = 40;
            CellTextLeft(workSheet, br, 7, "Jelzés dátuma:");
            workSheet.Column(7).Width = 15;


            // The value row uses 8-point text, while the captions above keep the writer defaults.
            CellTextCenter(workSheet, br+1, 1, count.ToString() ,false,8);
            CellTextLeft(workSheet, br+1, 2, row["EllatottNeve"].ToString(),false,8);
            CellTextLeft(workSheet, br+1, 3, row["Azonosito"].ToString(),false,8);
            CellTextLeft(workSheet, br+1, 4, row["NaploSorszam"].ToString(),false,8);
            CellTextLeft(workSheet, br+1 , 5, row["JelzorendszerTipus"].ToString(),false,8);
            CellTextLeft(workSheet, br+1, 6, row["JelzoAdatai"].ToString(),false,8);
            CellTextLeft(workSheet, br+1, 7, row["Jelzidopontja"].ToString(),false,8);

            CellTextLeft(workSheet, br + 2, 1, "Jelzés tartalma:");
            cellmerge(workSheet, br + 2, 1, br + 2, 7);

            CellTextLeft(workSheet, br + 3, 1, row["JelzTart"].ToString(),false,8);
            cellmerge(workSheet, br + 3, 1, br + 3, 7);
            using (ExcelRange rng = workSheet.Cells[br, 1, br + 3, 7])
            {
                rng.Style.Border.BorderAround(ExcelBorderStyle.Thick);
            }
            return br + 4;
        }

        /// <summary>
        /// Builds the case handover sheet on two 40-wide columns: handover data, child data, an
        /// optional residence-title row, optional addresses and a signature row. All values come
        /// from the passed row and address table, and no query is run.
        /// </summary>
        public static ExcelPackage AtadasAtvetel(System.Data.DataRow atadasAdatok, System.Data.DataTable cimTable, SqlConnection con)
        {
            ExcelPackage excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("AtadasAtvetel");
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Esetátadó lap";

            int row = 1;
            CellTextLeft(workSheet, row, 1, "Esetátadás időpontja:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["Idopont"].ToString(),false,8);
            row++;
            CellTextLeft(workSheet, row, 1, "Esetátadás oka:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["Oka"].ToString(),false,8);
            row++;
            CellTextLeft(workSheet, row, 1, "Átadó intézmény neve:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["Intezmeny"].ToString(),false,8);
            row++;
            // The role caption comes from the data: foglTipus supplies the text placed before "
            // neve:".
            CellTextLeft(workSheet, row, 1, atadasAdatok["foglTipus"].ToString()+" neve:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["FoglNeve"].ToString(),false,8);
            row++;
            CellTextLeft(workSheet, row, 1, "Átadott dokumentumok listája:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["AtadottDoksik"].ToString(),false,8);
            row++;

            CellTextLeft(workSheet, row, 1, "A gyermek adatai:",true,12);
            row++;
            CellTextLeft(workSheet, row, 1, "Neve:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["UgyfelNev"].ToString(),false,8);
            row++;
            CellTextLeft(workSheet, row, 1, "Születési helye ideje:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["Szulhelyido"].ToString(),false,8);
            row++;
            CellTextLeft(workSheet, row, 1, "TAJ száma:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["TAJSzam"].ToString(),false,8);
            row++;
            CellTextLeft(workSheet, row, 1, "Anyja neve:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["AnyjaNeve"].ToString(),false,8);
            row++;
            CellTextLeft(workSheet, row, 1, "Állampolgársága:",true,10);
            CellTextLeft(workSheet, row, 2, atadasAdatok["Allampolgarsag"].ToString(),false,8);
            row++;
            // The residence-title row appears when citizenship differs from "magyar" by exact
            // comparison, so an empty or differently cased value also shows it.
            if(atadasAdatok["Allampolgarsag"].ToString()!="magyar")
            {
                CellTextLeft(workSheet, row, 1, "Magyarországon tartózkodás jogcíme:",true,10);
                CellTextLeft(workSheet, row, 2, atadasAdatok["MoTartJogcime"].ToString(),false,8);
                row++;
            }
            // The address heading and address rows are written only when the table has rows.
            if (cimTable.Rows.Count > 0)
            {
                CellTextLeft(workSheet, row, 1, "Cím/k:",true,10);
                row++;
                foreach (System.Data.DataRow cimRow in cimTable.Rows)
                {
                    CellTextLeft(workSheet, row, 1, cimRow["CimTipus"].ToString() + ":",true,10);
                    CellTextLeft(workSheet, row, 2, cimRow["UgyfelCim"].ToString(), false, 8);
                    row++;
                }
            }
            // Both columns get the same signature caption. The dotted-line row below is written
            // but left outside the border.
            CellTextCenter(workSheet, row, 1, "Szülő/Törvényesképviselő aláírása",true,10);
            CellTextCenter(workSheet, row, 2, "Szülő/Törvényesképviselő aláírása", true, 10);
            row++;
            CellTextCenter(workSheet, row, 1, "...................................", true, 10);
            CellTextCenter(workSheet, row, 2, "...................................", true, 10);

            // fullborder runs to row-1, the caption row. With "magyar" citizenship and two
            // addresses, the caption lands on row 15, rows 1 to 15 are bordered, and the dotted
            // row 16 is not.
            fullborder(workSheet, 1, row-1, 1, 2);
            workSheet.Column(1).Width = 40;
            workSheet.Column(2).Width = 40;
            return excel;
        }
        /// <summary>
        /// Estimates the printed height, in points, of text wrapped to a given Excel column width.
        /// GDI+ MeasureString measures it in 12-point Times New Roman on a 1x1 bitmap, using the
        /// scaled width as the layout width. The pixel height is converted to points by 72/96 and
        /// capped at 409, Excel's largest row height. Empty or null text returns 0.
        /// </summary>
        public static double MeasureTextHeight(string text, double width)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            var bmp = new System.Drawing.Bitmap(1, 1);
            Graphics _graphic = Graphics.FromImage(bmp);
            // Convert.ToInt32 rounds half to even: a width of 10 gives 57, and 15 gives 86, since
            // 85.5 rounds to the even 86.
            int width2 = Convert.ToInt32(width * 5.70);
            var Font = new System.Drawing.Font("Times New Roman", 12);

            var sizeF = _graphic.MeasureString(text, Font, width2);

            var height = Convert.ToDouble(sizeF.Height) * 72.0 / 96.0;
            return Math.Min(height, 409);
        }
        /// <summary>
        /// Sets row heights for rows shift to sor by measuring cell text, scanning columns from
        /// oszlop down to 1. A non-empty cell is measured at its own column width, while a run of
        /// empty cells is treated as extra width for the next non-empty cell to its left. The row
        /// is set to the largest height measured in that pass, replacing its earlier height even if
        /// that was larger. A row with no text keeps its height.
        /// </summary>
        public static void autofit(ExcelWorksheet workSheet, int sor,int oszlop, int shift = 1)
        {
            for (int i = shift; i <= sor; i++)
            {
                double maxheight = 0;
                double width;
                double height;
                double sumwidth = 0;
                for (int j = oszlop; j >= 1; j--)
                {
                    width = workSheet.Column(j).Width;
                    
                    // In the empty-run branch, the width added is the one read for the column
                    // where the run started: once per empty cell and once more for the text cell.
                    // For example, with column 3 empty and 15 wide and text in column 2, the text
                    // is measured at 30. The break stops before column 0, which lies outside the
                    // 1-based grid.
                    if (workSheet.Cells[i, j].Value == null)
                    {
                        while (workSheet.Cells[i, j].Value == null)
                        {
                            sumwidth += width;
                            j--;
                            if (j == 0)
                            {
                                break;
                            }
                        }
                        sumwidth += width;
                        if (j != 0)
                        {
                            height = MeasureTextHeight(workSheet.Cells[i, j].Value.ToString(), sumwidth);
                            if (maxheight < height)
                            {
                                maxheight = height;
                                workSheet.Row(i).Height = height;
                            }
                            // sumwidth is cleared only after a measurement; when a run reaches
                            // column 0, it is reset at the start of the next row instead.
                            sumwidth = 0;
                        }
                    }
                    else
                    {
                        height = MeasureTextHeight(workSheet.Cells[i, j].Value.ToString(), width);
                        if (maxheight < height)
                        {
                            maxheight = height;
                            workSheet.Row(i).Height = height;
                        }
                        
                    }
                }
            }
        }
    }
}
