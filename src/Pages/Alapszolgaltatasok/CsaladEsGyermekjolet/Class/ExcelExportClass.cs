/*
 * Builds Excel workbooks (EPPlus ExcelPackage objects) for the Hungarian-language reports of a
 * family and child welfare module: case logs, action plans, personal record sheets, measure lists,
 * one-off entry lists, signal summaries, prevention and holiday lists, and case handover sheets.
 * Each public report method creates a package with one worksheet. Methods that take an id first
 * pass it through NumericId, run several SQL queries through DataBaseFuncClass on the given
 * SqlConnection, and then write the sheet top to bottom while carrying a running row counter.
 * Small private "add" methods fill one block and often return the next free row. Every cell is
 * written through the shared CellText* formatting helpers, and the merge, border and fill helpers
 * are applied around them. The only shared state is Globals.color, which addeset flips on each
 * call to shade every other case row. Each package is returned unsaved, so saving, streaming and
 * disposing it are left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using OfficeOpenXml;
using synoro.Class;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using System.Text;
using System.Drawing;
using OfficeOpenXml.Style;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    /// <summary>
    /// Static class, so the helpers that take "this ExcelWorksheet" can be called as extension
    /// methods. The report builders call them in plain static form, which works the same way. The
    /// nested Globals class holds the one mutable static flag.
    /// </summary>
    public static class ExcelExportClass
    {
        #region WorkSheet functions

        /// <summary>
        /// Writes text into the cell at row x, column y (EPPlus indexes Cells[row, column] from 1).
        /// It sets the font to Calibri at the given size (8 by default), centres the text both
        /// ways, and makes it bold when teli is true. Each call replaces both the value and these
        /// style properties, so the last call on a cell wins. Merging afterwards keeps the text
        /// visible across the merged area, because a merged range shows its top-left cell.
        /// </summary>
        public static void CellTextCenter(this ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Calibri"; ;
            workSheet.Cells[x, y].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            workSheet.Cells[x, y].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;

        }
        /// <summary>
        /// Same as CellTextCenter, but the text is left-aligned and WrapText is set from sortor.
        /// WrapText is assigned on every call (false by default), so wrapping set on the cell
        /// earlier, for example by fullborder, is switched off again. Callers that need wrapping
        /// set it after this call, as EsetnaploNyomtatasa does after writing each action-plan line.
        /// </summary>
        public static void CellTextLeft(this ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8, bool sortor = false)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Calibri"; ;
            workSheet.Cells[x, y].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;
            workSheet.Cells[x, y].Style.WrapText = sortor;
        }
        /// <summary>
        /// Left-aligned, vertically centred Times New Roman text, italic when dolt is true. It has
        /// no "this" modifier, so it is called as a normal static method, and it leaves bold and
        /// wrap settings as they were.
        /// </summary>
        public static void CellTextLeftItaly(ExcelWorksheet workSheet, int x, int y, string text, bool dolt = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman"; ;
            workSheet.Cells[x, y].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Italic = dolt;
        }
        /// <summary>
        /// Left-aligned, top-aligned Times New Roman text, bold when teli is true. Top alignment
        /// keeps multi-line rows starting at the top. Because WrapText is not touched, wrapping
        /// switched on earlier by fullborder stays in effect, which is why the table-row writers
        /// use this helper.
        /// </summary>
        private static void CellTextLeftTop(ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman"; ;
            workSheet.Cells[x, y].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Top;
            workSheet.Cells[x, y].Style.Font.Bold = teli;
        }

        /// <summary>
        /// Right-aligned, vertically centred Times New Roman text, bold when teli is true. It is
        /// used for labels that must sit against the next column, such as "Probléma (kezdete  -"
        /// next to the " vége)/" cell in the personal record sheet.
        /// </summary>
        public static void CellTextRight(this ExcelWorksheet workSheet, int x, int y, string text, bool teli = false, int size = 8)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman"; ;
            workSheet.Cells[x, y].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Right;
            workSheet.Cells[x, y].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = teli;
        }

        /// <summary>
        /// Merges the rectangle from (sorkezdo, oszlopkezdo) to (sorvege, oszlopvege), with both
        /// ends inclusive. Only the top-left cell's value is shown, so callers write the text into
        /// that cell before or after merging. The ExcelRange is disposed by the using block once
        /// the Merge flag is set.
        /// </summary>
        public static void cellmerge(this ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange cella = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                cella.Merge = true;
            }
        }

        /// <summary>
        /// Függvény, amely cella szélén szegélyt hagy. Formázáshoz.
        /// </summary>
        /// <param name="workSheet">Ahol megtörténik a változás</param>
        /// <param name="sor">Sor helye</param>
        /// <param name="oszlop">Oszlop helye</param>
        public static void fullborder(this ExcelWorksheet workSheet, int sor, int oszlop)
        {
            // The loops start at row 1 and column 1, so this overload always covers the block from
            // A1 to (sor, oszlop). For example, AddRowcsit calling it with row 6 and column 7
            // re-borders rows 1 to 6, not only row 6.
            for (int i = 1; i <= sor; i++)
            {
                for (int j = 1; j <= oszlop; j++)
                {
                    // BorderAround on a single cell draws all four sides, so the block becomes a
                    // full grid. WrapText is switched on for every covered cell at the same time.
                    workSheet.Cells[i, j].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                    workSheet.Cells[i, j].Style.WrapText = true;
                }
            }
        }
        /// <summary>
        /// Függvény, amely cella szélén szegélyt hagy.Van kezdő értéke.
        /// </summary>
        /// <param name="workSheet">Ahol megtörténik a változás</param>
        /// <param name="sorkezdo">Sor kezdozi</param>
        /// <param name="sor">Sor helye</param>
        /// <param name="oszlopkezdo">Oszlop kerdoziha</param>
        /// <param name="oszlop">Oszlop helye</param>
        public static void fullborder(this ExcelWorksheet workSheet, int sorkezdo, int sor, int oszlopkezdo, int oszlop)
        {
            // Both bounds are inclusive. When the start is past the end (for example sorkezdo 2
            // and sor 1 on an empty report), the loop body never runs and nothing is bordered.
            for (int i = sorkezdo; i <= sor; i++)
            {
                for (int j = oszlopkezdo; j <= oszlop; j++)
                {
                    workSheet.Cells[i, j].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                    workSheet.Cells[i, j].Style.WrapText = true;
                }
            }
        }

        /// <summary>
        /// Fills the rectangle with a solid mid-grey background. The pattern type is set to Solid
        /// first because EPPlus applies a background colour only to a patterned fill. This is used
        /// for heading rows in the personal record sheet.
        /// </summary>
        public static void greycells(this ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange cella = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#a8a8a8");
                cella.Style.Fill.PatternType = ExcelFillStyle.Solid;
                cella.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        /// <summary>
        /// Same as greycells with a lighter grey. It is used for the identifier and family blocks
        /// and for every other case row drawn by addeset.
        /// </summary>
        private static void coloredlightgrey(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange cella = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#d9d9d9");
                cella.Style.Fill.PatternType = ExcelFillStyle.Solid;
                cella.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        /// <summary>
        /// Same solid fill as greycells, in a pale yellow colour.
        /// </summary>
        public static void yellowcells(this ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange cella = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#ffff99");
                cella.Style.Fill.PatternType = ExcelFillStyle.Solid;
                cella.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        #endregion

        #region Add functions
        private static void AddMember(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            fullborder(workSheet, sorszam, 9);
            CellTextCenter(workSheet, sorszam, 1, (sorszam - 5).ToString() + ".", false, 8);
            CellTextLeft(workSheet, sorszam, 2, dr["Azonszam"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 3, dr["Ellatottneve"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 4, dr["Szulido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 5, dr["TAJ"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 6, dr["Nyilvtkezd"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 7, dr["Csaladsegito"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 9, dr["Elsodprob"].ToString(), false, 8);
        }

        /// <summary>
        /// Writes the child text already built by the children query (name, birth place and birth
        /// date joined in SQL) into column 1 of the given row.
        /// </summary>
        private static void AddKid(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, dr["gyerek"].ToString(), false, 8);
        }

        private static void Adddate(ExcelWorksheet workSheet, int sorszam)
        {
            CellTextLeft(workSheet, sorszam, 1, "Dátum: " + DateTime.Now.ToString("yyyy.MM.dd"), false, 10);
        }

        /// <summary>
        /// Puts the institution's name, address, and phone and e-mail into a three-line centred
        /// page header, and raises the top margin to 1.2 so the header has room above the sheet
        /// content.
        /// </summary>
        private static void AddHeader(ExcelWorksheet workSheet, DataRow dr)
        {
            workSheet.PrinterSettings.TopMargin = 1.2M;
            workSheet.HeaderFooter.OddHeader.CenteredText = dr["IntezmenyNeve"].ToString() + "\n" + dr["Cim"].ToString() + "\nTel.: " + dr["Telefon"].ToString() + " e-mail: " + dr["Email"].ToString();
        }

        /// <summary>
        /// Writes one action-plan row into columns 1 to 7. It first borders every row from 1 down
        /// to this one with the two-argument fullborder, which also switches wrapping on. The
        /// top-aligned text helper keeps that wrapping. The "MegoldastSegitok" column (4) is the
        /// only bold one.
        /// </summary>
        private static void AddRowcsit(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            fullborder(workSheet, sorszam, 7);
            CellTextLeftTop(workSheet, sorszam, 1, dr["Sorszam"].ToString(), false, 8);
            // The date is round-tripped through DateTime.Parse (current culture) into yyyy.MM.dd.
            // A DBNull value turns into an empty string, and parsing it throws FormatException, so
            // every plan row needs a date.
            CellTextLeftTop(workSheet, sorszam, 2, DateTime.Parse(dr["CseltervDatum"].ToString()).ToString("yyyy.MM.dd"), false, 8);
            CellTextLeftTop(workSheet, sorszam, 3, dr["ProblemaNev"].ToString(), false, 8);
            CellTextLeftTop(workSheet, sorszam, 4, dr["MegoldastSegitok"].ToString(), true, 8);
            CellTextLeftTop(workSheet, sorszam, 5, dr["VallaltFeladatok"].ToString(), false, 8);
            CellTextLeftTop(workSheet, sorszam, 6, dr["FeladatokTeljesitese"].ToString(), false, 8);
            CellTextLeftTop(workSheet, sorszam, 7, dr["ElerendoCel"].ToString(), false, 8);
        }

        private static void addTkid_pers_data(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:\n" + dr["Nev"].ToString(), true, 8);
            CellTextLeft(workSheet, sorszam, 2, "Névváltozás (a gondozási folyamat során) – dátummal: \n" + dr["Nev_Valt"].ToString() + " " + dr["Nev_Valt_Date"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Anyja születési neve: \n" + dr["Aszn"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 2, 1, "A gyermek neme: \n" + dr["Neme"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 2, 2, "Állampolgársága: \n" + dr["Ap"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 1, "Bejelentett lakóhely: \n" + dr["Allando_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 2, "Változás1: \n" + dr["c_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 4, 2, "Változás2: \n" + dr["c_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 5, 1, "Bejelentett tartózkodási hely: \n" + dr["tartoz_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 5, 2, "Változás1: \n" + dr["tartc_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 6, 2, "Változás2: \n" + dr["tartc_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 7, 1, "Tényleges tartózkodási hely:(gondozási hely)\n" + dr["ttartoz_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 7, 2, "Változás1: \n" + dr["ttartc_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 8, 2, "Változás2: \n" + dr["ttartc_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 9, 1, "Törzsszám (szakellátásban): " + dr["tszam"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 9, 2, "Törzsszám változás: " + dr["tszam_valt"].ToString(), false, 8);
        }

        private static void addparent_pers_data(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:\n" + dr["Nev"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 2, "Születési név \n" + dr["Szul_Nev"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Anyja születési neve: \n" + dr["Aszn"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 2, 1, "Állampolgársága:" + dr["Ap"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 1, "Bejelentett lakóhely: \n" + dr["Allando_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 2, "Változás1: \n" + dr["c_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 4, 2, "Változás2: \n" + dr["c_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 5, 1, "Bejelentett tartózkodási hely: \n" + dr["tartoz_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 5, 2, "Változás1: \n" + dr["tartc_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 6, 2, "Változás2: \n" + dr["tartc_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 7, 1, "Tényleges tartózkodási hely:(gondozási hely)\n" + dr["ttartoz_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 7, 2, "Változás1: \n" + dr["ttartc_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 8, 2, "Változás2: \n" + dr["ttartc_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 9, 1, "Elérhetősége: \n" + dr["contact"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 9, 2, "Változás1: \n" + dr["contact_valt1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 10, 2, "Változás2: \n" + dr["contact_valt2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 11, 1, "Gyakorolja-e szülői felügyeleti jogokat\n" + dr["gyak_jog"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 11, 2, "Igen\n" + dr["gyak_jog1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 12, 2, "Nem - Miért? \n" + dr["gyak_jog2"].ToString(), false, 8);
        }

        private static void addgyam_pers_data(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:\n" + dr["Nev"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam, 2, "Születési név \n" + dr["Szul_Nev"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Anyja születési neve: \n" + dr["Aszn"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 2, 1, "Bejelentett lakóhely: \n" + dr["Allando_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 2, 2, "Változás1: \n" + dr["c_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 2, "Változás2: \n" + dr["c_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 4, 1, "Bejelentett tartózkodási hely: \n" + dr["tartoz_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 4, 2, "Változás1: \n" + dr["tartc_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 5, 2, "Változás2: \n" + dr["tartc_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 6, 1, "Tényleges tartózkodási hely:(gondozási hely)\n" + dr["ttartoz_c"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 6, 2, "Változás1: \n" + dr["ttartc_valtozas1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 7, 2, "Változás2: \n" + dr["ttartc_valtozas2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 8, 1, "Elérhetősége: \n" + dr["contact"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 8, 2, "Változás1: \n" + dr["contact_valt1"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 9, 2, "Változás2: \n" + dr["contact_valt2"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 10, 1, "Jogcím/rokonsági fok: " + dr["rokonfok"].ToString(), false, 8);
        }

        private static void addgyvvagy(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "Név:" + dr["Nev"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 1, "Születési név \n" + dr["Szul_Nev"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 2, "Születési hely, idő: \n" + dr["Szul_hely"].ToString() + ", " + dr["Szul_ido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 2, 1, "Értesítési címe: " + dr["ert_cim"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 1, "Elérhetősége (telefon, e-mail): " + dr["contact"].ToString(), false, 8);
        }

        private static void addnyilv_date(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 1, "A nyilvántartásba vétel időpontja (az az időpont, amikor a gyermek veszélyeztetettsége felmerül): \n" + dr["nyilv_date"].ToString(), false, 8);
        }

        private static void addgondkezd_date(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 2, "Dátum: " + dr["Gondkezd_date"].ToString(), false, 8);
        }

        /// <summary>
        /// Writes the entry's "ndatum" value, reformatted as yyyy.MM.dd, into column 2 of the given
        /// row, next to the "... Forgalmi napló bejegyzés dátuma:" label that the caller writes in
        /// column 1.
        /// </summary>
        private static void addint(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 2, DateTime.Parse(dr["ndatum"].ToString()).ToString("yyyy.MM.dd"), false, 8);
        }

        /// <summary>
        /// Fills column 2 of four consecutive rows: name (bold) at sorszam, birth place and date at
        /// sorszam+1, mother's name at sorszam+2 and family helper at sorszam+3. This matches the
        /// labels ForgNaplokIntezkedesek writes at rows 2 to 5 on its first pass.
        /// </summary>
        private static void addint2(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextLeft(workSheet, sorszam, 2, dr["nev"].ToString(), true, 8);
            CellTextLeft(workSheet, sorszam + 2, 2, dr["anya"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 1, 2, dr["szulido"].ToString(), false, 8);
            CellTextLeft(workSheet, sorszam + 3, 2, dr["csalseg"].ToString(), false, 8);
        }

        /// <summary>
        /// Lists the measures of one entry, newest first, with one row per measure: the date in
        /// column 1 and the measure's HTML turned into plain text in column 2. It returns the first
        /// row after the last measure. For example, starting at row 10 with three measures fills
        /// rows 10 to 12 and returns 13. With no measures it returns sorszam unchanged.
        /// </summary>
        private static int intezked(ExcelWorksheet workSheet, int sorszam, DataRow dr, SqlConnection con)
        {
            // The entry's NaploID is taken from the row and put straight into the SQL text. Rows
            // marked Rontott are left out.
            DataTable intezkedesek = DataBaseFuncClass.RetriveWholeTable(
                string.Format(@"SELECT FN.Datum, FN.Intezkedes
                FROM CsGyJForgNaploIntezkedesek FN 
                WHERE FN.ForgNaploID = {0} AND Rontott = 0 ORDER BY FN.Datum DESC", dr["NaploID"].ToString()), con);
            foreach (DataRow intRow in intezkedesek.Rows)
            {
                CellTextLeftTop(workSheet, sorszam, 1, DateTime.Parse(intRow["Datum"].ToString()).ToString("yyyy.MM.dd"), false, 8);
                CellTextLeftTop(workSheet, sorszam, 2, Szoveg.HtmlToPlainText(intRow["Intezkedes"].ToString()), false, 8);
                sorszam++;
            }
            return sorszam;
        }

        /// <summary>
        /// Writes the client block of the one-off entry sheet: the title and changed name in
        /// 18-point bold, then birth date, TAJ number and mother's name in rows 3 to 5. After that
        /// comes the "Címek:" heading in row 6 and one "type: address" line per address from row 7
        /// down.
        /// </summary>
        private static int adddata(ExcelWorksheet workSheet, DataRow dr, DataTable cimTable)
        {
            CellTextCenter(workSheet, 1, 1, dr["nev"].ToString() + " egyszeri forgalmai", true, 18);
            CellTextCenter(workSheet, 2, 1, "Megváltozott név: " + dr["NevMod"].ToString(), true, 18);
            CellTextLeft(workSheet, 3, 1, "Születési idő: " + dr["szulido"].ToString(), false, 8);
            CellTextLeft(workSheet, 4, 1, "Taj száma: " + dr["TAJ"].ToString(), false, 8);
            CellTextLeft(workSheet, 5, 1, "Anyja neve: " + dr["annev"].ToString(), false, 8);
            int sor = 6;
            CellTextLeft(workSheet, sor, 1, "Címek: ", true, 10);
            sor++;
            foreach (DataRow cim in cimTable.Rows)
            {
                CellTextLeft(workSheet, sor, 1, cim["CimTipus"].ToString() + ": " + cim["UgyfelCim"].ToString(), false, 8);
                sor++;
            }
            // The bottom border goes on the row just after the last address, and that row is
            // returned as the current row. With two addresses (rows 7 and 8), the border is on row
            // 9 and 9 is returned, so the caller's curr++ writes the count line on row 10.
            using (ExcelRange cella = workSheet.Cells[sor, 1, sor, 1])
            {
                cella.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            return sor;
        }

        /// <summary>
        /// Writes the institution's name, address and phone as a left-aligned header on both the
        /// first page and the odd pages. When needFooter is true, it also adds a fixed left footer
        /// to the first page and raises the top margin to 1.2.
        /// </summary>
        private static void AddHeaderSzNyL(ExcelWorksheet workSheet, DataRow dr, bool needFooter = true)
        {
            if (needFooter)
            {
                workSheet.PrinterSettings.TopMargin = 1.2M;
                workSheet.HeaderFooter.FirstFooter.LeftAlignedText = "Minta Szoftverház Kft.\nCím: 1000 Mintaváros, Minta u. 1.\nTel: 06 (1) 000 -000, Web: http://szoftverhaz.example \nE-mail: info@szoftverhaz.example";
            }
            workSheet.HeaderFooter.FirstHeader.LeftAlignedText = "Intézmény neve: " + dr["IntezmenyNeve"].ToString() + "\n Címe: " + dr["Cim"].ToString() + "\n Tel.sz: " + dr["Telefon"].ToString();
            workSheet.HeaderFooter.OddHeader.LeftAlignedText = "Intézmény neve: " + dr["IntezmenyNeve"].ToString() + "\n Címe: " + dr["Cim"].ToString() + "\n Tel.sz: " + dr["Telefon"].ToString();
        }

        /// <summary>
        /// Merges columns 1 to 7 of the row and writes one family member as "kinship: name / birth
        /// date /".
        /// </summary>
        private static void addfamily(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            cellmerge(workSheet, sorszam, 1, sorszam, 7);
            CellTextLeft(workSheet, sorszam, 1, dr["rokoniag"].ToString() + ": " + dr["fnev"].ToString() + " / " + dr["szulido"].ToString() + " /", false, 8);
        }

        /// <summary>
        /// Writes one case row of the personal record sheet in 7-point text. Column 1 is the
        /// registration date, columns 2 and 3 hold the problem start and end, column 4 the primary
        /// problem, column 5 the responsible worker and column 8 the closing date. The shading at
        /// the end depends on the shared Globals.color flag.
        /// </summary>
        private static void addeset(ExcelWorksheet workSheet, int sorszam, DataRow dr)
        {
            CellTextCenter(workSheet, sorszam, 1, DateTime.Parse(dr["Nyilvv"].ToString()).ToString("yyyy.MM.dd"), false, 7);
            // Start, end and closing dates are written only when present, so a DBNull leaves the
            // cell empty. The registration date Nyilvv is parsed without this check, so a null
            // there throws FormatException.
            if (dr["Probkezd"] != DBNull.Value)
            {
                CellTextRight(workSheet, sorszam, 2, DateTime.Parse(dr["Probkezd"].ToString()).ToString("yyyy.MM.dd") + "  -", false, 7);
            }
            if (dr["Probvege"] != DBNull.Value)
            {
                CellTextLeft(workSheet, sorszam, 3, DateTime.Parse(dr["Probvege"].ToString()).ToString("yyyy.MM.dd"), false, 7);
            }
            CellTextCenter(workSheet, sorszam, 4, dr["Elsodprob"].ToString(), false, 7);
            CellTextCenter(workSheet, sorszam, 5, dr["Csalsegnev"].ToString(), false, 7);
            if (dr["Elezaras"] != DBNull.Value)
            {
                CellTextCenter(workSheet, sorszam, 8, DateTime.Parse(dr["Elezaras"].ToString()).ToString("yyyy.MM.dd"), false, 7);
            }
            // The flag alternates the shading. When it is false, it is set to true and the row
            // stays white. When it is true, the row gets light grey across columns 1 to 8 and the
            // flag goes back to false. Starting from false, the 1st, 3rd and 5th rows stay white
            // while the 2nd and 4th are grey. Because the flag is static, it keeps its value from
            // the end of the previous sheet.
            if (!Globals.color)
            {
                Globals.color = true;
                return;
            }
            coloredlightgrey(workSheet, sorszam, 1, sorszam, 8);
            Globals.color = false;
        }
        #endregion

        #region Fill functions
        /// <summary>
        /// Writes one four-row signal block starting at row br and returns br + 4, the start of the
        /// next block. The rows are: a header row with seven labels (column widths are set again on
        /// every call), the values row with the running count, a merged "Jelzés tartalma:" row, and
        /// a merged row with the signal text. Called with br 4, it fills rows 4 to 7 and returns 8.
        /// </summary>
        private static int fillCellData(ExcelWorksheet workSheet, int br, DataRow row, string formatStr, int count)
        {
            CellTextCenter(workSheet, br, 1, "Sorszám:", false, 8);
            workSheet.Column(1).Width = 10;
            CellTextLeft(workSheet, br, 2, "Ellátott neve:", false, 8);
            workSheet.Column(2).Width = 20;
            CellTextLeft(workSheet, br, 3, "Azonosító:", false, 8);
            workSheet.Column(3).Width = 15;
            CellTextLeft(workSheet, br, 4, "Forg.napló sorszáma:", false, 8);
            workSheet.Column(4).Width = 10;
            CellTextLeft(workSheet, br, 5, "Jelzőrendszer típusa:", false, 8);
            workSheet.Column(5).Width = 20;
            CellTextLeft(workSheet, br, 6, "Jelzőrendszer neve/Elérhetősége:", false, 8);
            workSheet.Column(6).Width = 40;
            CellTextLeft(workSheet, br, 7, "Jelzés dátuma:", false, 8);
            workSheet.Column(7).Width = 15;

            CellTextCenter(workSheet, br + 1, 1, count.ToString(), false, 8);
            CellTextLeft(workSheet, br + 1, 2, row["EllatottNeve"].ToString(), false, 8);
            CellTextLeft(workSheet, br + 1, 3, row["Azonosito"].ToString(), false, 8);
            CellTextLeft(workSheet, br + 1, 4, row["NaploSorszam"].ToString(), false, 8);
            CellTextLeft(workSheet, br + 1, 5, row["JelzorendszerTipus"].ToString(), false, 8);
            CellTextLeft(workSheet, br + 1, 6, row["JelzoAdatai"].ToString(), false, 8);
            CellTextLeft(workSheet, br + 1, 7, row["Jelzidopontja"].ToString(), false, 8);

            CellTextLeft(workSheet, br + 2, 1, "Jelzés tartalma:", false, 8);
            cellmerge(workSheet, br + 2, 1, br + 2, 7);
            CellTextLeft(workSheet, br + 3, 1, row["JelzTart"].ToString(), false, 8);
            cellmerge(workSheet, br + 3, 1, br + 3, 7);
            // A medium border is drawn around the whole block, rows br to br+3 across columns 1 to
            // 7, so each signal is framed on its own.
            using (ExcelRange cella = workSheet.Cells[br, 1, br + 3, 7])
            {
                cella.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Medium);
            }
            return br + 4;
        }

        /// <summary>
        /// Cselekvési terv excelbe mentése.
        /// </summary>
        /// <param name="dt">A cselekvési tervek tábla.</param>
        /// <param name="azonositoText">Az azonosító szöveg.</param>
        /// <param name="strTartalom">A cselekvési terv tartalma.</param>
        /// <returns></returns>
        public static OfficeOpenXml.ExcelPackage CselTerv(DataTable dt, string azonositoText, string strTartalom)
        {
            // Builds the action-plan sheet from a DataTable prepared by the caller. The identifier
            // text goes in row 1, the column headings in row 3, and one row per plan from row 4.
            // Below the plans comes a merged row holding strTartalom.
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Cselekvési terv");

            // Excel header format codes: &12 sets the font size, &U underlines, and
            // &"Arial,Regular Bold" picks the font, so the centred header reads "Cselekvési terv".
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Cselekvési terv";

            // Row 3 is the heading row. The loop below uses the pre-increment ++sorindex, so the
            // first plan lands on row 4.
            int sorindex = 3;
            // The two-argument fullborder covers rows 1 to 3 and columns 1 to 7, so the title row
            // and the empty row 2 get a grid as well.
            fullborder(workSheet, sorindex, 7);


            // Widths are set for columns 1 to 6 only. Column 7 keeps the default width.
            workSheet.Column(1).Width = 10;
            workSheet.Column(2).Width = 16;
            workSheet.Column(3).Width = 12;
            workSheet.Column(4).Width = 25;
            workSheet.Column(5).Width = 17;
            workSheet.Column(6).Width = 16;

            cellmerge(workSheet, 1, 1, 1, 7);
            CellTextCenter(workSheet, 1, 1, azonositoText, true, 12);
            CellTextLeftTop(workSheet, 3, 1, "Sorszám", true, 8);
            CellTextLeftTop(workSheet, 3, 2, "A cselekvési terv dátuma", true, 8);
            CellTextLeftTop(workSheet, 3, 3, "A probléma megnevezése", true, 8);
            CellTextLeftTop(workSheet, 3, 4, "A probléma megoldást segítők felsorolása", true, 8);
            CellTextLeftTop(workSheet, 3, 5, "Személyek vállalt feladatai", true, 8);
            CellTextLeftTop(workSheet, 3, 6, "A feladat teljesítése (eredeti határideje, a megvalósítás mértéke és időpontja, részleges vagy nemleges teljesítés esetén az okok megnevezése)", true, 8);
            CellTextLeftTop(workSheet, 3, 7, "A feladat ellátásának következményeként elérendő cél", true, 8);
            // Each AddRowcsit call re-borders everything from row 1 down to its own row, so when
            // the loop ends the grid reaches the last plan row.
            foreach (DataRow row in dt.Rows)
            {
                AddRowcsit(workSheet, ++sorindex, row);
            }
            // After the loop, sorindex holds the last plan row. The two increments leave one empty
            // row and put the content row below it. With two plans (rows 4 and 5), the content
            // goes on row 7, with its label merged across columns 1 and 2 and the text across
            // columns 3 to 7.
            sorindex++;
            sorindex++;
            cellmerge(workSheet, sorindex, 1, sorindex, 2);
            cellmerge(workSheet, sorindex, 3, sorindex, 7);
            CellTextLeftTop(workSheet, sorindex, 1, "Cselekvési terv tartalma:", false, 8);
            CellTextLeftTop(workSheet, sorindex, 3, strTartalom, false, 8);
            return excel;
        }

        /// <summary>
        /// Esetnapló nyomtatása excelbe.
        /// </summary>
        /// <param name="id">Az Esetnapló azonosítója.</param>
        /// <param name="con">SqlConnection</param>
        /// <param name="path">A csatolmányok mappája.</param>
        /// <returns></returns>
        public static OfficeOpenXml.ExcelPackage EsetnaploNyomtatasa(string id, SqlConnection con, string path)
        {
            // The id is put straight into every SQL string below, so it is first normalised to a
            // plain integer. A non-numeric id throws here, before any query runs.
            id = NumericId(id);
            // oldal is the running row. Row 15 holds the children heading, so the first child goes
            // on row 16.
            int oldal = 16;
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Esetnapló nyomtatás");


            //------------------------------
            //--- Fill the necessary data
            DataRow r = DataBaseFuncClass.RetriveOneRow(
                string.Format(@"SELECT En.NyilvTartKezd,U.UgyfelID, U.UgyfelNev, U.TAJSzam, ISNULL(U.SzulHelyNev + ' ' + U.SzulIdoS,ISNULL(U.SzulHelyNev,U.SzulIdoS)) AS szulhelyido, U.Telefon + ' ' + U.Mobil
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
            // The query above returns one row with the client's data, the addresses picked by type
            // from the UgyfelCimView joins, and the responsible worker. That worker is joined when
            // the case has fewer than two responsible records, or when their end date (NULL
            // counted as far in the future) has not passed yet. The HTML problem text is replaced
            // with plain text here, before it is written under 1.2.
            r["BelsoTartProblema"] = Szoveg.HtmlToPlainText(r["BelsoTartProblema"].ToString());

            // SzolgalatVagyKozpont 2 selects the "Kozpont" institution record, and any other value
            // selects "Szolgalat". The same test later switches the worker label between family
            // helper and case manager.
            string intezmenyStr = "Szolgalat";
            if (Convert.ToInt32(r["SzolgalatVagyKozpont"]) == 2)
            {
                intezmenyStr = "Kozpont";
            }

            // Reads the institution's name, phone and e-mail together with the address of its site
            // flagged Szekhely. AddHeader uses these for the page header.
            DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(
                string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", intezmenyStr), con);

            // Children are the clients whose SzuloID points at this client. Their text is built
            // with "+" in SQL, and "+" with a NULL part gives NULL under SQL Server's default
            // setting, so a child missing any of the three parts shows as an empty row.
            DataTable kids = DataBaseFuncClass.RetriveWholeTable(
                string.Format(@"SELECT U.UgyfelNev + ' ' + SzulHelyNev + ' ' + U.SzulIdoS AS gyerek
                FROM SzulokGyamVagyonkez Sz
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON Sz.UgyfelID = U.UgyfelID
                WHERE SzuloID = {0}", r["UgyfelID"].ToString()), con);

            // Takes one primary problem of the case. A missing ProblemaVege is replaced with a
            // far-future date, so in the descending order an open problem comes before ones that
            // have ended.
            DataRow egyProblema = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT TOP 1 PT.Megnevezes, PD.Espedig,ISNULL(ProblemaVege,'2100.12.31') as ProblemaVege
                FROM CsGyJEsetnaploProblemaData PD
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PD.ProblemaID
                WHERE PD.EsetnaploID = '{0}' AND PD.Rontott = 0 AND PD.ElsodlegesProblema = 1 ORDER BY ProblemaVege DESC", id), con);

            // Style 102 formats the plan date as yyyy.mm.dd text, and the problem name is prefixed
            // by whether it is the primary problem. Plans marked Rontott are left out, and the
            // newest come first.
            DataTable cseltervek = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT convert(VARCHAR(10),CsT.CseltervDatum,102) AS CseltervDatum, 
                CASE P.ElsodlegesProblema WHEN 1 THEN 'Elsődleges probléma: '+ PT.Megnevezes ELSE 'Nem elsődleges probléma: '+ PT.Megnevezes END AS ProblemaNev
                ,CsT.MegoldastSegitok,CsT.VallaltFeladatok,CsT.ElerendoCel,CsT.FeladatokTeljesitese
                FROM CsGyJCselTerv CsT
                LEFT OUTER JOIN CsGyJEsetnaploProblemaData P ON P.ProblemaDataID = CsT.ProblemaID
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID
                WHERE CsT.EsetnaploID = {0} AND CsT.Rontott = 0 ORDER BY CseltervDatum DESC", id), con);

            // Reads the case's measures (not Rontott) newest first, with the date as yyyy.mm.dd
            // text under "mikor" and the HTML text under "sor".
            DataTable intezk = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT convert(VARCHAR(10),FNI.Datum,102) AS mikor,FNI.Intezkedes AS sor
                FROM CsGyJForgNaploIntezkedesek FNI 
                WHERE FNI.EsetnaploID = {0} AND Rontott = 0 ORDER BY Datum DESC", id), con);


            // Each measure is converted to plain text in place. Section 3 later splits this text
            // on carriage returns.
            foreach (DataRow dr in intezk.Rows)
            {
                dr["sor"] = Szoveg.HtmlToPlainText(dr["sor"].ToString());
            }

            // Only the most recent non-Rontott review is read. Section 4 prints its date and
            // result.
            DataRow helyzetErtekeles = DataBaseFuncClass.RetriveOneRow(
                string.Format(@"SELECT TOP 1 FelulvDatum,CASE FelulvDontes WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' END AS Dontes ,FelulvEredmeny FROM CsGyJCselTervFelulv WHERE EsetnaploID = {0} AND Rontott = 0 ORDER BY FelulvDatum DESC", id), con);

            // Reads every attachment row of the case. Section 2 later uses only those whose Path
            // ends in ".txt".
            DataTable tablak = DataBaseFuncClass.RetriveWholeTable("SELECT * FROM CsGyJCselTervCsatolmanyok WHERE EsetnaploID = " + id, con);
            //------------------------------
            //--- Header and the left side column 

            AddHeader(workSheet, intezmeny);
            // Frames rows 3 to 15 of column 1, the personal data block of part A.
            using (ExcelRange input = workSheet.Cells[3, 1, 15, 1])
            {
                input.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }
            workSheet.Cells[1, 1].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // The whole report is written into column 1, which is made wide enough for the long
            // numbered labels.
            workSheet.Column(1).Width = 86;
            workSheet.Cells[9, 1].Style.WrapText = true;

            // Row 1 is made taller for the 16-point title.
            workSheet.Row(1).Height = 35;
            CellTextCenter(workSheet, 1, 1, "ESETNAPLÓ", true, 16);
            CellTextCenter(workSheet, 2, 1, "A) Adatlap", false, 12);
            // Each data line joins a numbered label and its value in one bold 8-point cell. The
            // registration date is parsed and reformatted, so a missing date throws
            // FormatException.
            CellTextLeft(workSheet, 3, 1, "1. Nyilvántartásba vétel kelte: " + DateTime.Parse(r["NyilvTartKezd"].ToString()).ToString("yyyy.MM.dd"), true, 8);
            CellTextLeft(workSheet, 4, 1, "2. Az ellátást igénybe vevő neve: " + r["UgyfelNev"].ToString(), true, 8);
            CellTextLeft(workSheet, 5, 1, "2.1. Társadalombiztosítási azonosító jele: " + r["TAJSzam"].ToString(), true, 8);
            CellTextLeft(workSheet, 6, 1, "2.2. Születési helye, ideje: " + r["szulhelyido"].ToString(), true, 8);
            CellTextLeft(workSheet, 7, 1, "2.3. Lakóhelye: " + r["Lakohely"].ToString(), true, 8);
            CellTextLeft(workSheet, 8, 1, "2.4. Tartózkodási helye, ott tartózkodás minősége: " + r["TartHely"].ToString(), true, 8);
            CellTextLeft(workSheet, 9, 1, "2.5. Elérhetősége (telefonszám, e-mail cím): " + r["Elerhetoseg"].ToString(), true, 8);
            CellTextLeft(workSheet, 10, 1, "2.6. Állampolgársága, külföldi állampolgár esetén \r\nMagyarországon való tartózkodásának jogcíme: " + r["allampMotart"].ToString(), true, 8);
            CellTextLeft(workSheet, 11, 1, "2.7. Családi állapota: " + r["CsaladiAllapot"].ToString(), true, 8);
            CellTextLeft(workSheet, 12, 1, "2.8. Legmagasabb iskolai végzettsége: " + r["LegmagasabbVegzettseg"].ToString(), true, 8);
            CellTextLeft(workSheet, 13, 1, "2.9. Gazdasági aktivitás: " + r["GazdasagiAkt"].ToString(), true, 8);
            // Row 14 is left empty, and the children heading sits on row 15, just above the first
            // child row (16).
            CellTextLeft(workSheet, 15, 1, "2.10. Gyermekeinek neve, születési helye, ideje:", true, 8);
            foreach (DataRow dr in kids.Rows)
            {
                // Post-increment: with two children, rows 16 and 17 are filled and oldal ends at
                // 18. With none, oldal stays 16.
                AddKid(workSheet, oldal++, dr);
            }
            // The row after the last child gets a bottom border and is then skipped, so item 2.11
            // starts one row lower.
            workSheet.Cells[oldal, 1].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            oldal++;
            var egyuttdate = "";
            // When the agreement flag is set, the registration date is printed as the agreement
            // date. Otherwise the value is left blank.
            if ((bool)r["Egyuttmukodesi"] == true)
            {
                egyuttdate = DateTime.Parse(r["NyilvTartKezd"].ToString()).ToString("yyyy.MM.dd");
            }
            CellTextLeft(workSheet, oldal++, 1, "2.11. Az együttműködési megállapodás megkötésének időpontja: " + egyuttdate, true, 8);
            var egyuuttVege = "";
            // An end date is printed only when the agreement flag is set and EgyuttMukVege is not
            // null.
            if ((bool)r["Egyuttmukodesi"] == true && r["EgyuttMukVege"] != DBNull.Value)
            {
                egyuuttVege = DateTime.Parse(r["EgyuttMukVege"].ToString()).ToString("yyyy.MM.dd");
            }
            CellTextLeft(workSheet, oldal++, 1, "2.12. Az együttműködési megállapodás megszűnésének időpontja: " + egyuuttVege, true, 8);

            // The label depends on the institution type, and section A prints it with its "3."
            // item number.
            string FelelosokeStr = "3. Családsegítő";
            if (Convert.ToInt32(r["SzolgalatVagyKozpont"]) == 2)
            {
                FelelosokeStr = "3. Esetmenedzser";
            }
            // Pre-increment leaves one empty row between item 2.12 and the responsible worker's
            // line.
            CellTextLeft(workSheet, ++oldal, 1, FelelosokeStr + " neve: " + r["Esetfelelos"].ToString(), true, 8);

            // Frames everything from the children heading (row 15) down to the responsible
            // worker's row.
            using (ExcelRange input = workSheet.Cells[15, 1, oldal, 1])
            {
                input.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }
            // Together with the next line, this leaves a gap of three rows before part B.
            oldal += 2;
            oldal++;


            //------------------------------
            //--- Problem

            CellTextCenter(workSheet, oldal, 1, "B) Belső tartalom", false, 12);
            oldal++;
            // count holds the first row of section 1 so the frame below can start there.
            int count = oldal;
            CellTextLeft(workSheet, oldal++, 1, "1. A probléma definíciója", true, 12);
            oldal++;
            CellTextLeft(workSheet, oldal++, 1, "1.1 Elsődleges (hozott) probléma típusa:", false, 8);
            oldal++;
            // tempcount is set to the row where the first item of the 1.1 list (1.1.1) will be
            // written. The switch then moves it down by the type's position in the list, and the
            // row above the result is underlined.
            int tempcount = oldal;

            // Item 1.1.12 is the catch-all. The text of the type is appended to it only when the
            // switch selects it.
            string strig = "      – 1.1.12. Egyéb, éspedig: ";
            // Each stored problem name maps to one list position. Different stored names for the
            // same item share a position, such as both "családi..." names and both abuse names for
            // 1.1.2, or the two spellings of the institution-adjustment name for 1.1.5. "egyéb"
            // adds the Espedig detail to item 1.1.12, and any name not listed adds the name itself
            // to item 1.1.12.
            switch (egyProblema["Megnevezes"].ToString())
            {
                case "életviteli":
                    tempcount++;
                    break;
                case "családi - kapcsolati konfliktus":
                    tempcount += 2;
                    break;
                case "családi konfliktus":
                    tempcount += 2;
                    break;
                case "családon belüli bántalmazás":
                    tempcount += 2;
                    break;
                case "családon kívüli bántalmazás":
                    tempcount += 2;
                    break;
                case "lelki-mentális, pszichiátriai betegség":
                    tempcount += 3;
                    break;
                case "gyermeknevelési":
                    tempcount += 4;
                    break;
                case "gyermekintézménybe beilleszkedési nehézség":
                    tempcount += 5;
                    break;
                case "gyermekintézménybe való beilleszkedési nehézség":
                    tempcount += 5;
                    break;
                case "magatartászavar, teljesítményzavar":
                    tempcount += 6;
                    break;
                case "anyagi (megélhetési, lakhatással összefüggő)":
                    tempcount += 7;
                    break;
                case "foglalkoztatással kapcsolatos":
                    tempcount += 8;
                    break;
                case "egészségkárosodás következménye":
                    tempcount += 9;
                    break;
                case "ügyintézéssel kapcsolatos":
                    tempcount += 10;
                    break;
                case "információkéréssel kapcsolatos":
                    tempcount += 11;
                    break;
                case "egyéb":
                    tempcount += 12;
                    strig += egyProblema["Espedig"].ToString();
                    break;
                default:
                    tempcount += 12;
                    strig += egyProblema["Megnevezes"].ToString();
                    break;
            }

            // The order of these twelve rows must match the offsets in the switch, because the
            // underline is placed by position, not by text.
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.1. Életvitel", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.2. Családi, kapcsolati (családon belüli bántalmazás, kapcsolati erőszak)", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.3. Lelki-mentális", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.4. Gyermeknevelési", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.5. Gyermekintézménybe való beilleszkedési nehézség", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.6. Magatartászavar, teljesítményzavar", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.7. Anyagi (megélhetési, lakhatással összefüggő)", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.8. Foglalkoztatással kapcsolatos", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.9. Egészségkárosodás következménye", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.10. Ügyintézéshez segítségkérés", false, 8);
            CellTextLeft(workSheet, oldal++, 1, "      – 1.1.11. Információkérés", false, 8);
            CellTextLeft(workSheet, oldal++, 1, strig, false, 8);
            // The row underlined is tempcount - 1. If the list starts at row 40 and the type is
            // "gyermeknevelési", tempcount is 44 and row 43 ("1.1.4. Gyermeknevelési") is
            // underlined. For "életviteli", row 40 (1.1.1) is underlined.
            using (ExcelRange input = workSheet.Cells[tempcount - 1, 1])
            {
                input.Style.Font.UnderLine = true;
            }
            // One empty row separates the list from the 1.2 line.
            oldal++;
            CellTextLeft(workSheet, oldal, 1, "1.2. Közösen meghatározott probléma: " + r["BelsoTartProblema"].ToString(), true, 12);
            workSheet.Cells[oldal, 1].Style.WrapText = true;
            // Frames section 1 from its heading down to the 1.2 row.
            using (ExcelRange input = workSheet.Cells[count, 1, oldal, 1])
            {
                input.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }
            oldal += 2;

            count = oldal;
            // count now marks the start of section 2. Its frame later includes the signatures.
            CellTextLeft(workSheet, oldal++, 1, "2. Cselekvési terv:", true, 12);
            // Each plan becomes one bold line: date, problem name and helpers, followed by the
            // assigned tasks, goal and completion when these are not empty or blank. A plan with
            // only helpers filled in gives "date problem, megoldást segítő(k): helpers".
            foreach (DataRow dr in cseltervek.Rows)
            {
                string temp = dr["CseltervDatum"].ToString() + " " + dr["ProblemaNev"].ToString()
                    + ", megoldást segítő(k): " + dr["MegoldastSegitok"].ToString();
                if (!string.IsNullOrEmpty(dr["VallaltFeladatok"].ToString()) && !string.IsNullOrWhiteSpace(dr["VallaltFeladatok"].ToString()))
                {
                    temp += ", vállalt feladatok: " + dr["VallaltFeladatok"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["ElerendoCel"].ToString()) && !string.IsNullOrWhiteSpace(dr["ElerendoCel"].ToString()))
                {
                    temp += ", elérendő cél: " + dr["ElerendoCel"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["FeladatokTeljesitese"].ToString()) && !string.IsNullOrWhiteSpace(dr["FeladatokTeljesitese"].ToString()))
                {
                    temp += ", a feladat teljesítése: " + dr["FeladatokTeljesitese"].ToString();
                }


                CellTextLeft(workSheet, oldal, 1, temp, true);
                // Wrapping is set after CellTextLeft because that helper resets WrapText to false.
                workSheet.Cells[oldal, 1].Style.WrapText = true;
                oldal++;
            }

            // Only attachments whose extension is exactly ".txt" (case-sensitive comparison) are
            // read. The file is opened at path + "\" + Path, and each line split on '\n' goes into
            // its own bold, wrapped row.
            foreach (DataRow dr in tablak.Rows)
            {
                if (System.IO.Path.GetExtension(dr["Path"].ToString()) == ".txt")
                {
                    var txt = path + "\\" + dr["Path"].ToString();
                    StreamReader strReader = new StreamReader(txt);
                    var html = strReader.ReadToEnd();
                    var tempArr = html.Split('\n');
                    foreach (string i in tempArr)
                    {
                        CellTextLeft(workSheet, oldal, 1, i, true);
                        workSheet.Cells[oldal, 1].Style.WrapText = true;
                        oldal++;
                    }
                }
            }


            // Leaves a gap of three rows before the signature lines.
            oldal += 3;

            // Removes the leading "3. " from the label, so "3. Családsegítő" becomes
            // "Családsegítő" for the signature captions here and in the final block.
            FelelosokeStr = FelelosokeStr.TrimStart('3', '.', ' ');
            CellTextCenter(workSheet, oldal, 1, ".........................................................", true, 8);
            oldal++;
            CellTextCenter(workSheet, oldal, 1, FelelosokeStr + " aláírása", false, 8);
            oldal++;
            oldal++;
            CellTextCenter(workSheet, oldal, 1, ".........................................................", true, 8);
            oldal++;
            CellTextCenter(workSheet, oldal, 1, "Ellátást igénybe vevő aláírása", false, 8);

            oldal++;
            // Frames section 2 from its heading through the client's signature caption and one
            // more row.
            using (ExcelRange input = workSheet.Cells[count, 1, oldal, 1])
            {
                input.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }
            oldal += 2;

            // temp2 marks the start of section 3 for its frame.
            int temp2 = oldal;
            CellTextLeft(workSheet, oldal++, 1, "3. Intézkedések:", true, 12);
            oldal++;
            foreach (DataRow dr in intezk.Rows)
            {
                CellTextLeft(workSheet, oldal, 1, dr["mikor"].ToString(), true);
                oldal++;
                // Each measure's plain text is split on carriage returns into one bold row per
                // line. Leftover line-feed characters are turned into spaces, so text ending each
                // line with "\r\n" gives a following line that starts with a space.
                foreach (string s in dr["sor"].ToString().Split('\r'))
                {
                    string line = s.Replace('\n', ' ');
                    line = line.Replace('\r', ' ');
                    CellTextLeft(workSheet, oldal, 1, line, true);
                    oldal++;
                }
            }
            using (ExcelRange input = workSheet.Cells[temp2, 1, oldal, 1])
            {
                input.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }
            // Leaves a gap of three rows, then section 4 starts. temp2 is moved there for its
            // frame.
            oldal += 3;
            temp2 = oldal;
            CellTextLeft(workSheet, oldal++, 1, "4. Helyzetértékelés az intézkedések felülvizsgálata és \r\na cselekvési terv módosítása érdekében:", true, 12);
            // The review line (date reformatted as yyyy.MM.dd, then the result text) is written
            // only when the latest review has a date. Otherwise the section has just its heading.
            if (helyzetErtekeles["FelulvDatum"] != DBNull.Value)
            {
                workSheet.Cells[oldal, 1].Style.WrapText = true;
                CellTextLeft(workSheet, oldal++, 1, DateTime.Parse(helyzetErtekeles["FelulvDatum"].ToString()).ToString("yyyy.MM.dd") + " " + helyzetErtekeles["FelulvEredmeny"].ToString(), true);
            }
            using (ExcelRange input = workSheet.Cells[temp2, 1, oldal, 1])
            {
                input.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }


            // Final block: the worker and client signature lines, then the checker's name,
            // checking time and a right-aligned signature line. temp2 marks its start for the
            // frame.
            oldal += 3;
            temp2 = oldal;
            oldal++;
            CellTextCenter(workSheet, oldal, 1, ".........................................................", true, 8);
            oldal++;
            CellTextCenter(workSheet, oldal, 1, FelelosokeStr + " aláírása", false, 8);
            oldal++;
            oldal++;
            CellTextCenter(workSheet, oldal, 1, ".........................................................", true, 8);
            oldal++;
            CellTextCenter(workSheet, oldal, 1, "Ellátást igénybe vevő aláírása", false, 8);
            oldal++;
            oldal += 3;

            CellTextLeft(workSheet, oldal++, 1, "Ellenőrző személy neve:.........................................................", true, 8);
            CellTextLeft(workSheet, oldal++, 1, "Ellenőrzés időlontja:...................................................", true, 8);

            CellTextRight(workSheet, oldal++, 1, ".....................................................", true, 8);
            CellTextRight(workSheet, oldal++, 1, "Ellenőrző személy aláírása", true, 8);

            using (ExcelRange input = workSheet.Cells[temp2, 1, oldal, 1])
            {
                input.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }

            // The finished package is returned unsaved.
            return excel;
        }

        /// <summary>
        /// Személyi nyilvántartó lap excelbe mentése.
        /// </summary>
        /// <param name="id">Az Eset azonositója.</param>
        /// <param name="szolgvKP">Szolgálat vagy Kp.</param>
        /// <param name="con">SqlConnection .</param>
        /// <returns></returns>
        public static OfficeOpenXml.ExcelPackage SzemelyiNyilvLap(string id, int szolgvKP, SqlConnection con)
        {
            // The case id is put into the queries below, so it is first normalised to an integer
            // string.
            id = NumericId(id);
            //page setting


            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Intézkedések");

            // The bottom margin is raised and a fixed left footer is put on odd pages. This is
            // separate from the first-page footer that AddHeaderSzNyL adds.
            workSheet.PrinterSettings.BottomMargin = 1.2M;
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Szoftverház Kft.\nCím: 1000 Mintaváros, Minta u. 1.\nTel: 06 (1) 000 -000, Web: http://szoftverhaz.example \nE-mail: info@szoftverhaz.example";
            //------------------------------
            //--- Fill the necessary data
            string intezmenyStr = "Szolgalat";

            // Value 2 selects the "Kozpont" institution record. Anything else keeps "Szolgalat".
            if (szolgvKP == 2)
            {
                intezmenyStr = "Kozpont";
            }

            DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(
                string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", intezmenyStr), con);
            // Reads the client of the case together with one address row from UgyfelCimView,
            // picked by type ID. Its UgyfelID drives the family and case queries below.
            DataRow row = DataBaseFuncClass.RetriveOneRow(
                string.Format(@"SELECT U.UgyfelNev,U.SzulHelyNev ,U.SzulIdoS, U.AnyjaNeve, U.Allampolgarsag
                ,U.TAJSzam,U.Cselekvokepesseg,U.Jogallas, U.CsaladiAllapot, U.MoTartJogcime
                ,U.EgyeniAzonosito,U.EgyeniAzonosito2,UC.UgyfelCim,E.UgyfelID
                FROM CsGyJEsetnaplo E
                LEFT OUTER JOIN  UgyfelViewCsGyJ U ON U.UgyfelID = E.UgyfelID
                LEFT OUTER JOIN UgyfelCimView UC ON UC.UgyfelID = U.UgyfelID AND UC.CimTipusID = 2
                WHERE E.EsetNaploID = {0}", id, szolgvKP), con);

            // Counts the members of the client's family who live with the family and whose kinship
            // is flagged Gyermek. The "= (subquery)" comparison needs the client to appear in at
            // most one SzeCsaladTag row; with more, SQL Server raises an error.
            int hanyageroke = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(string.Format(
                 @"SELECT COUNT(CsT.UgyfelID) AS CsalSzama
                FROM SzeCsaladTag CsT
                LEFT OUTER JOIN SzeRokoniAg RA ON CsT.RokoniAgID = RA.RokoniAgID
                WHERE CsT.CsaladID = (SELECT subCsT.CsaladID FROM SzeCsaladTag subCsT WHERE subCsT.UgyfelID = {0})
                AND CsT.CsaladdalEgyuttEl = 1 AND RA.Gyermek = 1", row["UgyfelID"].ToString()), "CsalSzama", con));

            // Reads all family members flagged as living with the family, with kinship, name and
            // birth date. The number of rows found is printed as the family size.
            DataTable curcsal = DataBaseFuncClass.RetriveWholeTable(string.Format(
                @"SELECT RA.Megnevezes AS rokoniag, U.UgyfelNev AS fnev ,U.SzulIdoS AS szulido
                FROM SzeCsaladTag CsT 
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID
                LEFT OUTER JOIN SzeRokoniAg RA ON CsT.RokoniAgID = RA.RokoniAgID
                WHERE CsT.CsaladID = (SELECT subCsT.CsaladID FROM SzeCsaladTag subCsT WHERE subCsT.UgyfelID = {0})
                AND CsT.CsaladdalEgyuttEl = 1", row["UgyfelID"].ToString()), con);

            // Reads all cases of this client (not only the current one), newest first. Each case
            // comes with the responsible record that has the highest FelelosID, and with its
            // primary problem text, to which " éspedig: " and the detail are added when Espedig is
            // not null.
            DataTable esets = DataBaseFuncClass.RetriveWholeTable(string.Format(
                              @"Select E.NyilvTartKezd as Nyilvv, E.ZarasDatuma as Elezaras, D.DolgozoNev as Csalsegnev, U.GazdasagiAkt as Gazdakt
                , P.ProblemaKezdete as probkezd, P.ProblemaVege as probvege, PT.Megnevezes + ISNULL(' éspedig: ' + P.Espedig,'') as Elsodprob
                /*, GondozasKezdete, GondozasVege*/
                FROM CsGyJEsetnaplo E
                LEFT OUTER JOIN  UgyfelViewCsGyJ U ON U.UgyfelID = E.UgyfelID
                LEFT OUTER JOIN CsGyJEsetFelelos EF ON EF.EsetnaploID = E.EsetNaploID AND FelelosID IN (SELECT MAX(SUB_EF.FelelosID) FROM CsGyJEsetFelelos SUB_EF WHERE SUB_EF.EsetnaploID = E.EsetNaploID)
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = EF.DolgozoID
                LEFT OUTER JOIN CsGyJEsetnaploProblemaData P ON P.EsetnaploID = E.EsetNaploID AND P.ElsodlegesProblema = 1
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID
                WHERE E.UgyfelID = {0} ORDER BY E.NyilvTartKezd DESC", row["UgyfelID"].ToString()), con);

            // Non-primary problems are read for the current case only. Their text is built the
            // same way as the primary problem in the query above.
            DataTable other = DataBaseFuncClass.RetriveWholeTable(string.Format(@"SELECT PT.Megnevezes + ISNULL(' éspedig: ' + P.Espedig,'') as Elsodprob
                FROM CsGyJEsetnaploProblemaData P 
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID
                WHERE P.ElsodlegesProblema = 0 AND P.EsetnaploID = {0}", id), con);
            //------------------------------
            //--- Header and first table lines
            AddHeaderSzNyL(workSheet, intezmeny);
            // Fixed layout: rows 1, 3, 11 and 12 are merged across columns 1 to 7 for the title
            // and section headings.
            cellmerge(workSheet, 1, 1, 1, 7);
            cellmerge(workSheet, 3, 1, 3, 7);
            cellmerge(workSheet, 11, 1, 11, 7);
            cellmerge(workSheet, 12, 1, 12, 7);
            using (ExcelRange row1 = workSheet.Cells[1, 1, 1, 8])
            {
                row1.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }

            // Row 2 is split into a "data" heading in columns 1 to 4, the identifier label in 5
            // and 6, and its value in 7 and 8.
            cellmerge(workSheet, 2, 1, 2, 4);
            cellmerge(workSheet, 2, 5, 2, 6);
            cellmerge(workSheet, 2, 7, 2, 8);

            // Rows 4 to 10 get label/value pairs: label in columns 1 and 2, value in 3 and 4,
            // second label in 5 and 6. The second value sits in column 7.
            for (int i = 4; i < 11; i++)
            {
                cellmerge(workSheet, i, 1, i, 2);
                cellmerge(workSheet, i, 3, i, 4);
                cellmerge(workSheet, i, 5, i, 6);

            }
            // The address value in row 7 is written to column 3. This merge spans it across
            // columns 3 to 8.
            cellmerge(workSheet, 7, 3, 7, 8);
            cellmerge(workSheet, 13, 1, 13, 2);
            cellmerge(workSheet, 14, 1, 14, 2);
            cellmerge(workSheet, 15, 1, 15, 8);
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
            // The identifier comes from EgyeniAzonosito for szolgvKP 1 and EgyeniAzonosito2 for 2.
            // Any other value leaves the cell empty.
            CellTextRight(workSheet, 2, 5, "Azonosító szám:", true, 10);
            //check it the fill with the inner one or the other one.
            if (szolgvKP == 1)
            {
                CellTextLeft(workSheet, 2, 7, row["EgyeniAzonosito"].ToString(), true);
            }
            else if (szolgvKP == 2)
            {
                CellTextLeft(workSheet, 2, 7, row["EgyeniAzonosito2"].ToString(), true);
            }

            CellTextLeft(workSheet, 4, 1, "Ellátott neve:", false, 8);
            CellTextLeft(workSheet, 4, 3, row["UgyfelNev"].ToString(), false, 8);
            CellTextLeft(workSheet, 5, 1, "Születési hely, idő:", false, 8);
            CellTextLeft(workSheet, 5, 3, row["SzulHelyNev"].ToString() + " " + row["SzulIdoS"].ToString(), false, 8);
            CellTextLeft(workSheet, 6, 1, "Anyja neve:", false, 8);
            CellTextLeft(workSheet, 6, 3, row["AnyjaNeve"].ToString(), false, 8);
            CellTextLeft(workSheet, 7, 1, "Lakóhely:", false, 8);
            CellTextLeft(workSheet, 7, 3, row["UgyfelCim"].ToString(), false, 8);
            CellTextLeft(workSheet, 8, 1, "Állampolgárság:", false, 8);
            CellTextLeft(workSheet, 8, 3, row["Allampolgarsag"].ToString(), false, 8);
            CellTextLeft(workSheet, 9, 1, "TAJ szám:", false, 8);
            CellTextLeft(workSheet, 9, 3, row["TAJSzam"].ToString(), false, 8);
            CellTextLeft(workSheet, 10, 1, "Cselekvőképesség:", false, 8);
            CellTextLeft(workSheet, 10, 3, row["Cselekvokepesseg"].ToString(), false, 8);
            CellTextLeft(workSheet, 4, 5, "Ellátott jogállása:", false, 8);
            CellTextLeft(workSheet, 4, 7, row["Jogallas"].ToString(), false, 8);
            CellTextLeft(workSheet, 6, 5, "Családi állapot:", false, 8);
            CellTextLeft(workSheet, 6, 7, row["CsaladiAllapot"].ToString(), false, 8);
            CellTextLeft(workSheet, 8, 5, "Mo. tartózkodás jogcíme:", false, 8);
            CellTextLeft(workSheet, 8, 7, row["MoTartJogcime"].ToString(), false, 8);
            // Draws a line under row 12, the "Családi adatok" heading, across columns 1 to 8.
            using (ExcelRange row2 = workSheet.Cells[12, 1, 12, 8])
            {
                row2.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }

            //------------------------------
            //--- Cselekvési terv families, problems
            //------------------------------
            CellTextLeft(workSheet, 12, 1, "Családi adatok", true, 12);
            CellTextLeft(workSheet, 13, 1, "Családtagok száma:", false, 8);
            CellTextLeft(workSheet, 13, 3, curcsal.Rows.Count.ToString(), false, 8);
            CellTextLeft(workSheet, 14, 1, "Ebből gyermekek száma:", false, 8);
            CellTextLeft(workSheet, 14, 3, hanyageroke.ToString(), false, 8);
            CellTextLeft(workSheet, 16, 1, "Családtagok név szerint:", false, 8);
            // Family members are listed from row 17, one merged row each, just below the
            // "Családtagok név szerint:" row.
            int count = 17;
            foreach (DataRow cs in curcsal.Rows)
            {
                addfamily(workSheet, count++, cs);
            }

            // Shades the identifier area of row 2 and the family block from its label row (16) to
            // the last member row. With no members, only row 16 is shaded.
            coloredlightgrey(workSheet, 2, 5, 2, 8);
            coloredlightgrey(workSheet, 16, 1, count - 1, 8);

            // The range uses count and then increments it, so it is a single row. With three
            // members (rows 17 to 19), row 20 gets the line and the heading lands on row 21.
            using (ExcelRange row3 = workSheet.Cells[count, 1, count++, 8])
            {
                row3.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            //------------------------------
            //--- Cselekvési terv cases
            //------------------------------
            CellTextLeft(workSheet, count++, 1, "Esetnaplók adatai", true, 12);
            // After the heading's post-increment, count points at the column-heading row, so both
            // the heading and the column headings are shaded darker.
            greycells(workSheet, count - 1, 1, count, 8);
            //-------------
            CellTextCenter(workSheet, count, 1, "Nyilv. vétel", true, 7);
            CellTextRight(workSheet, count, 2, "Probléma (kezdete  -", true, 7);
            CellTextLeft(workSheet, count, 3, " vége)/", true, 7);
            CellTextCenter(workSheet, count, 4, "Elsődleges probléma", true, 7);
            // Column 5's heading follows the institution type. For values other than 1 or 2 it
            // stays empty.
            if (szolgvKP == 1)
            {
                CellTextCenter(workSheet, count, 5, "Családsegítő neve", true, 7);
            }
            else if (szolgvKP == 2)
            {
                CellTextCenter(workSheet, count, 5, "Esetmenedzser neve", true, 7);
            }
            CellTextCenter(workSheet, count, 6, "Gondozás kezdete-", true, 7);
            CellTextCenter(workSheet, count, 7, "vége", true, 7);
            CellTextCenter(workSheet, count, 8, "Eset lezárása", true, 7);

            // Case rows start on the row below the column headings.
            count++;

            // Each case row goes through addeset, which alternates the light grey shading through
            // the static Globals.color flag.
            foreach (DataRow dr in esets.Rows)
            {
                addeset(workSheet, count++, dr);
            }
            // Leaves one empty row before the non-primary problems.
            count++;

            // The heading is written only when the case has any non-primary problems.
            if (other.Rows.Count > 0)
            {
                CellTextCenter(workSheet, count++, 1, "Nem elsődleges problémák felsorolása:", true, 7);
            }
            foreach (DataRow dr in other.Rows)
            {
                // The query returns a single column, so dr[0] is the problem text.
                CellTextCenter(workSheet, count++, 1, dr[0].ToString(), true, 7);
            }
            return excel;
        }

        /// <summary>
        /// Forgalmi napló intézkedéseinek excelbe mentése..
        /// </summary>
        /// <param name="id">Az esetnapló azonosítója.</param>
        /// <param name="szolgvKP">Szolgálati vagy központi esetnapló</param>
        /// <param name="con">SqlConnection</param>
        /// <returns></returns>
        public static OfficeOpenXml.ExcelPackage ForgNaplokIntezkedesek(string id, int szolgvKP, SqlConnection con)
        {
            // The id goes into the SQL text below, so it is first normalised to an integer string.
            id = NumericId(id);
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Intézkedések");
            workSheet.Cells[11, 1].Style.WrapText = true;

            // Value 2 switches both the institution record and the worker label to the centre
            // variant. Other values keep the service variant.
            string intezmenyStr = "Szolgalat";
            string FelelosokeStr = "Családsegítő";
            if (szolgvKP == 2)
            {
                intezmenyStr = "Kozpont";
                FelelosokeStr = "Esetmenedzser";
            }
            DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(
                string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", intezmenyStr), con);

            // Reads the case's log entries newest first, with date, recording worker, client name,
            // mother, birth place and date, short description and current responsible worker.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT FN.NaploID, FN.NaploSorszam,FN.NaploDatum as Ndatum, D.DolgozoNev as foglalnev, EFD.DolgozoNev as csalseg,");
            query.Append("U.UgyfelNev as nev, U.AnyjaNeve as anya, ISNULL(U.SzulHelyNev +' ' + U.SzulIdoS, ISNULL(U.SzulHelyNev,U.SzulIdoS)) as szulido,");
            query.Append("FN.EsetRovidLeiras as rovidint,");
            // Erintettek joins with STRING_AGG the name and birth date of the entry's client and
            // of every family member linked to the entry, separated by ", ". STRING_AGG needs a
            // SQL Server version that has it.
            query.Append("(SELECT STRING_AGG((UV.UgyfelNev + ' '+ UV.SzulIdoS),', ')");
            query.Append(" FROM UgyfelViewCsGyJ UV WHERE UV.UgyfelID = FN.UgyfelId OR UV.UgyfelID IN ");
            query.Append("(SELECT CsalTagID FROM CsGyJForgNaploCsalTagokAdat CSAD WHERE CSAD.ForgNaploID = FN.NaploID) ) AS Erintettek");

            query.Append(" FROM CsGyJForgNaplo FN");
            query.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelId");
            query.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = FN.DolgozoId");
            // The responsible worker is joined when their end date is empty, in the future, or
            // equal to the case's closing date, so a closed case still shows the last worker.
            query.Append(" LEFT OUTER JOIN CsGyJEsetFelelos EF ON EF.EsetnaploID = FN.EsetnaploID");
            query.Append(" AND (EF.Vege IS NULL OR EF.Vege > GETDATE() OR EF.Vege = ");
            query.Append("(SELECT EN.ZarasDatuma FROM CsGyJEsetnaplo EN WHERE FN.EsetnaploID = EN.EsetNaploID))");
            query.Append(" LEFT OUTER JOIN Dolgozo EFD ON EFD.DolgozoID = EF.DolgozoID");
            // Only entries linked to the case by a non-Rontott CsGyJForgDataEsethez row are
            // included.
            query.Append(" WHERE FN.[NaploID] IN(SELECT ForgalmiNaploID FROM CsGyJForgDataEsethez CS WHERE CS.Rontott =0 AND CS.EsetNaploID = " + id + ")");
            query.Append(" ORDER BY FN.NaploDatum DESC");

            DataTable forgalmis = DataBaseFuncClass.RetriveWholeTable(query.ToString(), con);

            // Reads the measures recorded on the case itself, not tied to any log entry
            // (ForgNaploID IS NULL), newest first.
            DataTable esetIntezkedesek = DataBaseFuncClass.RetriveWholeTable(
            "SELECT FN.Datum, FN.Intezkedes\r\n                FROM CsGyJForgNaploIntezkedesek FN \r\n                WHERE FN.EsetnaploID = " + id + " AND Rontott = 0 AND FN.ForgNaploID IS NULL ORDER BY FN.Datum DESC"
            ,con);

            // The HTML measure text is converted to plain text before it is split into rows below.
            foreach (DataRow dr in esetIntezkedesek.Rows)
            {
                dr["Intezkedes"] = Szoveg.HtmlToPlainText(dr["Intezkedes"].ToString());
            }

            //-------------------------------
            //-------------------------------

            AddHeaderSzNyL(workSheet, intezmeny, false);
            // temp is the first content row (2), because row 1 gets the title at the end.
            // tempsorvege is the running row.
            int temp = 2;
            int tempsorvege = temp;
            bool firsttime = true;
            foreach (DataRow row in forgalmis.Rows)
            {
                // On the first entry, rows 2 to 5 get the client labels and row 6 gets the
                // entry-date label with its date. tempsorvege stays 2 so that addint2 can fill the
                // client values beside rows 2 to 5.
                if (firsttime)
                {
                    CellTextLeft(workSheet, tempsorvege, 1, "Ellátásban részesülő neve: ", true, 9);
                    CellTextLeft(workSheet, tempsorvege + 1, 1, "Születési hely,idő: ", true, 9);
                    CellTextLeft(workSheet, tempsorvege + 2, 1, "Anyja neve: ", true, 9);
                    CellTextLeft(workSheet, tempsorvege + 3, 1, FelelosokeStr + " neve:", true, 9);
                    CellTextLeft(workSheet, tempsorvege + 4, 1, row["NaploSorszam"].ToString() + ". Forgalmi napló bejegyzés dátuma:", true, 9);
                    addint(workSheet, tempsorvege + 4, row);
                }
                else
                {
                    // Later entries get only a date row at the current position, followed by their
                    // own block.
                    CellTextLeft(workSheet, tempsorvege, 1, row["NaploSorszam"].ToString() + ". Forgalmi napló bejegyzés dátuma:", true, 9);
                    addint(workSheet, tempsorvege, row);
                    tempsorvege++;
                }
                // This is true only on the first pass, since later passes start at row 10 or
                // below. On that pass addint2 fills rows 2 to 5, and +5 moves the row to 7, just
                // below the date on row 6.
                if (tempsorvege < 8)
                {
                    addint2(workSheet, tempsorvege, row);
                    tempsorvege += 5;
                }

                // Each entry's block is a merged measures heading, a merged affected-members
                // heading, the merged list of affected members, and then the entry's measures from
                // the next row. On the first entry these are rows 7, 8 and 9, with measures from
                // row 10.
                CellTextLeftTop(workSheet, tempsorvege, 1, "A  forgalmi naplóhoz kapcsolódó intézkedések dátuma, tartalma", true, 9);
                cellmerge(workSheet, tempsorvege, 1, tempsorvege, 2);
                tempsorvege++;
                cellmerge(workSheet, tempsorvege, 1, tempsorvege, 2);
                CellTextLeftTop(workSheet, tempsorvege, 1, "A forgalmi naplóban érintett családtagok:", true, 9);
                tempsorvege++;
                cellmerge(workSheet, tempsorvege, 1, tempsorvege, 2);
                CellTextLeftTop(workSheet, tempsorvege, 1, row["Erintettek"].ToString(), false, 9);

                // intezked returns the first free row after the entry's measures, and the next
                // entry starts there.
                tempsorvege = intezked(workSheet, tempsorvege + 1, row, con);
                firsttime = false;
            }
            // Grids rows 2 to the last entry row in columns 1 and 2. The case-measures heading
            // goes on the next row, and the second call grids rows 1 to that heading. With no
            // entries, the first call does nothing and rows 1 and 2 are gridded.
            fullborder(workSheet, temp, tempsorvege - 1, 1, 2);
            CellTextLeft(workSheet, tempsorvege, 1, "Az esethez kapcsolódó intézkedések: ", true, 9);
            cellmerge(workSheet, tempsorvege, 1, tempsorvege, 2);
            fullborder(workSheet, temp - 1, tempsorvege, 1, 2);
            temp = tempsorvege + 1;
            foreach (DataRow dr in esetIntezkedesek.Rows)
            {
                // The first increment puts the first block right under the heading. Each later
                // block is preceded by one empty row.
                tempsorvege++;
                int start = tempsorvege;
                CellTextLeftTop(workSheet, tempsorvege, 1, DateTime.Parse(dr["Datum"].ToString()).ToString("yyyy.MM.dd"), false, 8);
                // Each line of the measure goes into its own row in column 2, and the date appears
                // only on the first row. Inner top and bottom borders are cleared so the lines
                // read as one cell, and the BorderAround below frames the whole block.
                foreach (string s in dr["Intezkedes"].ToString().Split('\r'))
                {
                    string line = s.Replace('\n', ' ');
                    line = line.Replace('\r', ' ');
                    CellTextLeftTop(workSheet, tempsorvege, 2, line, true, 8);

                    workSheet.Cells[tempsorvege, 2].Style.Border.Bottom.Style = ExcelBorderStyle.None;
                    workSheet.Cells[tempsorvege, 2].Style.Border.Top.Style = ExcelBorderStyle.None;

                    workSheet.Cells[tempsorvege, 2].Style.WrapText = true;

                    tempsorvege++;
                }
                workSheet.Cells[start, 1, tempsorvege - 1, 2].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }
            // The title is written last, into row 1 merged across both columns. Both column widths
            // are set to 28.
            CellTextCenter(workSheet, 1, 1, "Intézkedések", true, 16);
            cellmerge(workSheet, 1, 1, 1, 2);
            workSheet.Row(1).Height = 35;
            workSheet.Column(1).Width = 28;
            workSheet.Column(2).Width = 28;
            return excel;
        }

        /// <summary>
        /// Excelbe listázza az egyszeri forgalmakat.
        /// </summary>
        /// <param name="id">Az ügyfél forgalmi napló azonosítója.</param>
        /// <param name="szolgvKP">A szolgálati vagy központ eset.</param>
        /// <param name="con">SQLConnection.</param>
        /// <returns></returns>
        public static OfficeOpenXml.ExcelPackage EgyszeriForgalmakListázása(string id, int szolgvKP, SqlConnection con)
        {
            // The id is a log-entry id, not a case id. It is normalised before being put into SQL.
            id = NumericId(id);
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add("Egyszeri forgalmak");
            workSheet.PrinterSettings.BottomMargin = 1.2M;

            string intezmenyStr = "Szolgalat";
            if (szolgvKP == 2)
            {
                intezmenyStr = "Kozpont";
            }
            DataRow intezmeny = DataBaseFuncClass.RetriveOneRow(
                string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", intezmenyStr), con);

            // Only the entry's client is used from here on. The list itself is built from that
            // client's one-off entries.
            DataRow row = DataBaseFuncClass.RetriveOneRow(
            string.Format(@"SELECT FN.UgyfelId, U.UgyfelNev AS Nev, U.SzulIdoS AS szulido, U.TAJSzam AS TAJ, U.AnyjaNeve AS annev,U.NevMod
                FROM CsGyJForgNaplo FN 
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelId
                WHERE FN.NaploID = {0}", id), con);

            // The client's address lines (not Rontott) for the header block written by adddata.
            DataTable cimtable = DataBaseFuncClass.RetriveWholeTable("SELECT UC.CimTipus, UC.UgyfelCim FROM UgyfelCimView UC WHERE UC.Rontott = 0 AND UC.UgyfelID = " + row["UgyfelId"].ToString(), con);
            // Reads the client's one-off entries (EgyszeriAlk = 1, not Rontott) for the same
            // institution type, newest first.
            DataTable egyszeriForgalmak = DataBaseFuncClass.RetriveWholeTable(
            string.Format(@"SELECT FN.NaploID, FN.NaploDatum AS datum
                FROM CsGyJForgNaplo FN 
                WHERE FN.EgyszeriAlk = 1 AND FN.UgyfelId = {0} AND FN.SzolgalatVagyKozpont = {1} AND Rontott = 0 ORDER BY FN.NaploDatum DESC", row["UgyfelId"].ToString(), szolgvKP), con);
            //-------------------------------
            //-------------------------------

            AddHeaderSzNyL(workSheet, intezmeny, true);
            // Everything is written into column 1, so that column is made wide.
            workSheet.Column(1).Width = 69;
            // adddata returns the bordered row below the addresses, and the count line goes one
            // row lower.
            int curr = adddata(workSheet, row, cimtable);
            curr++;
            CellTextLeft(workSheet, curr, 1, "Egyszeri forgalmak száma: " + egyszeriForgalmak.Rows.Count, false, 8);
            curr++;
            CellTextCenter(workSheet, curr, 1, "Egyszeri forgalmak leírása:", true, 20);
            using (ExcelRange row2 = workSheet.Cells[curr, 1, curr, 1])
            {
                row2.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            // Skips one row under the bordered description heading before the first entry.
            curr += 2;
            // Each entry adds its date line, a problems label with its problems, a measures label
            // with its measures, and a bottom border on the row after the last measure. The
            // problems and measures are read with one query each per entry.
            foreach (DataRow dr in egyszeriForgalmak.Rows)
            {
                workSheet.Cells[curr, 1].Style.WrapText = true;
                CellTextLeft(workSheet, curr, 1, "Forgalmi bejegyzés dátuma: " + DateTime.Parse(dr["datum"].ToString()).ToString("yyyy.MM.dd"), true, 10);
                // "+" with a NULL Espedig gives NULL, so ISNULL falls back to the plain type name.
                // A problem with detail reads "name: detail", and one without reads "name". The
                // Elsodl prefix marks it as primary or not.
                DataTable problemak = DataBaseFuncClass.RetriveWholeTable(
                    string.Format(@"SELECT ISNULL(PT.Megnevezes+': '+PA.Espedig,PT.Megnevezes) AS Megnevezes, CASE PA.Elsodleges WHEN 1 THEN 'elsődleges probléma: ' ELSE 'nem elsődleges probléma: ' END AS Elsodl
                FROM CsGyJForgNaploProblemaAdatok PA
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PA.ProblemaID = PT.ID
                WHERE PA.Rontott = 0 AND PA.ForgNaploID = {0}", dr["NaploID"].ToString()), con);
                curr++;
                CellTextLeft(workSheet, curr, 1, "Probléma/k:", true, 10);
                curr++;
                foreach (DataRow dr2 in problemak.Rows)
                {
                    CellTextLeft(workSheet, curr, 1, dr2["Elsodl"].ToString() + dr2["Megnevezes"].ToString(), false, 8);
                    curr++;
                }
                CellTextLeft(workSheet, curr, 1, "Intézkedés/k:", true, 10);
                curr++;
                DataTable intezked =
                    DataBaseFuncClass.RetriveWholeTable(
                        string.Format(@"SELECT FN.Datum, FN.Intezkedes
                FROM CsGyJForgNaploIntezkedesek FN 
                WHERE FN.ForgNaploID = {0} AND Rontott = 0 ORDER BY FN.Datum DESC", dr["NaploID"].ToString()), con);
                foreach (DataRow dr2 in intezked.Rows)
                {
                    // Each measure is one top-aligned, wrapped row: its date as yyyy.MM.dd, a
                    // space, then its plain text.
                    var temp = (DateTime.Parse(dr2["Datum"].ToString())).ToString("yyyy.MM.dd") + " " + Szoveg.HtmlToPlainText(dr2["Intezkedes"].ToString());
                    CellTextLeftTop(workSheet, curr, 1, temp, false, 8);
                    workSheet.Cells[curr, 1].Style.WrapText = true;
                    curr++;
                }
                using (ExcelRange row2 = workSheet.Cells[curr, 1, curr, 1])
                {
                    row2.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                }
                curr++;
            }
            //-------------------------------
            //-------------------------------

            return excel;
        }

        /// <summary>
        /// Esetnapló lap excelbe mentése.
        /// </summary>
        /// <param name="dt">Az esetnaplók táblája.</param>
        /// <param name="intezmeny">Az intézmény adatai.</param>
        /// <param name="SzolgalatVagyKozpont">Szolgálat vagy központ.</param>
        /// <returns></returns>
        public static OfficeOpenXml.ExcelPackage EsetnaploLst(DataTable dt, DataRow intezmeny, int SzolgalatVagyKozpont, string ListTypeStr, string SzVK, List<string> SzukitoFeltetelek, bool elsodleges)
        {
            // Writes a list of cases from a DataTable prepared by the caller, one row per case.
            // SzolgalatVagyKozpont 1 adds a cooperation-agreement column, so the table is 16
            // columns wide; any other value gives 15.
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);

            AddHeaderSzNyL(workSheet, intezmeny, true);
            // The two line breaks put the list name below the institution lines that
            // AddHeaderSzNyL writes on the left.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" \n\n" + ListTypeStr;
            workSheet.PrinterSettings.BottomMargin = 1.2M;

            // Row 2 holds the rich-text title, row 1 stays empty, and each filter line takes one
            // row below.
            int rowIndex = 2;
            int colIndex = 1;

            if (SzolgalatVagyKozpont == 1)
            {
                cellmerge(workSheet, rowIndex, 1, rowIndex, 16);
            }
            else
            {
                cellmerge(workSheet, rowIndex, 1, rowIndex, 15);
            }

            workSheet.Row(rowIndex).Height = 45;
            // The title cell gets two runs: the service-type line at size 14 (not bold), then the
            // list name at size 16 in bold.
            using (ExcelRange cella = workSheet.Cells[2, 1])
            {
                ExcelRichTextCollection rich = cella.RichText;
                ExcelRichText star = rich.Add("Család - és gyermekjóléti " + SzVK + "\n");
                star.Bold = false;
                star.Size = 14;
                star = rich.Add(ListTypeStr);
                star.Bold = true;
                star.Size = 16;
                workSheet.Cells[2, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            }
            // Each filter description gets its own bold, centred row merged across the full table
            // width.
            foreach (string str in SzukitoFeltetelek)
            {
                rowIndex++;
                CellTextCenter(workSheet, rowIndex, 1, str, true);
                if (SzolgalatVagyKozpont == 1)
                {
                    cellmerge(workSheet, rowIndex, 1, rowIndex, 16);
                }
                else
                {
                    cellmerge(workSheet, rowIndex, 1, rowIndex, 15);
                }
            }
            rowIndex++;

            workSheet.Column(14).Width = 12;
            // The post-increment in Column(colIndex++) sets the width of the column just written
            // and then moves on. The "Sor-\nszám" heading goes in column 1 with width 6, and the
            // next heading goes in column 2.
            CellTextCenter(workSheet, rowIndex, colIndex, "Sor-\nszám", true, 12);
            workSheet.Column(colIndex++).Width = 6;
            CellTextCenter(workSheet, rowIndex, colIndex, "Azonosító szám", true, 12);
            workSheet.Column(colIndex++).Width = 10;
            CellTextCenter(workSheet, rowIndex, colIndex, "Ellátott neve", true, 12);
            workSheet.Column(colIndex++).Width = 13;
            CellTextCenter(workSheet, rowIndex, colIndex, "Születési idő", true, 12);
            workSheet.Column(colIndex++).Width = 10;
            CellTextCenter(workSheet, rowIndex, colIndex, "Anyja neve", true, 12);
            workSheet.Column(colIndex++).Width = 13;
            CellTextCenter(workSheet, rowIndex, colIndex, "Esetnapló nyitás dátuma", true, 12);
            workSheet.Column(colIndex++).Width = 15;
            string ColTopString = "Családsegítő neve";
            if (SzolgalatVagyKozpont == 2)
            {
                ColTopString = "Esetmenedzser neve";
            }
            CellTextCenter(workSheet, rowIndex, colIndex, ColTopString, true, 12);
            workSheet.Column(colIndex++).Width = 13;
            // The problem column's heading depends on elsodleges, which also controls how the cell
            // text is built below.
            CellTextCenter(workSheet, rowIndex, colIndex, elsodleges == true ? "Elsődleges probléma " : "Probléma", true, 12);
            workSheet.Column(colIndex++).Width = 18;
            CellTextCenter(workSheet, rowIndex, colIndex, "Probléma kezdete", true, 12);
            workSheet.Column(colIndex++).Width = 15;
            CellTextCenter(workSheet, rowIndex, colIndex, "Probléma vége", true, 12);
            workSheet.Column(colIndex++).Width = 15;
            CellTextCenter(workSheet, rowIndex, colIndex, "Veszélyeztetettség fő oka", true, 12);
            workSheet.Column(colIndex++).Width = 20;
            CellTextCenter(workSheet, rowIndex, colIndex, "Veszélyeztetettség kezdete", true, 12);
            workSheet.Column(colIndex++).Width = 20;
            CellTextCenter(workSheet, rowIndex, colIndex, "Veszélyeztetettség vége", true, 12);
            workSheet.Column(colIndex++).Width = 20;
            CellTextCenter(workSheet, rowIndex, colIndex, "Javaslat állapota", true, 12);
            workSheet.Column(colIndex++).Width = 20;
            if (SzolgalatVagyKozpont == 1)
            {
                CellTextCenter(workSheet, rowIndex, colIndex, "Együttműködési megállapodással rendelkezik", true, 12);
                workSheet.Column(colIndex++).Width = 17;
                CellTextCenter(workSheet, rowIndex, colIndex, "Esetnapló zárás dátuma", true, 12);
                workSheet.Column(colIndex++).Width = 11;
            }
            else
            {
                CellTextCenter(workSheet, rowIndex, colIndex, "Esetnapló zárás dátuma", true, 12);
                workSheet.Column(colIndex++).Width = 11;
            }

            int sorindex = 1;
            foreach (DataRow dr in dt.Rows)
            {
                rowIndex++;
                colIndex = 1;
                // Row numbers start at 1 and are independent of the sheet row.
                CellTextCenter(workSheet, rowIndex, colIndex++, sorindex++.ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["Azonosito"].ToString(), false, 10);
                CellTextLeft(workSheet, rowIndex, colIndex++, dr["UgyfelNev"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["SzulIdoS"].ToString(), false, 10);
                CellTextLeft(workSheet, rowIndex, colIndex++, dr["AnyjaNeve"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["NyilvTartKezdS"].ToString(), false, 10);
                CellTextLeft(workSheet, rowIndex, colIndex++, dr["DolgozoNev"].ToString(), false, 10);
                // With elsodleges false, the cell reads "Elsődleges: A,\nTovábbi probléma: B", or
                // just "Elsődleges: A" when TovProblema is empty. With elsodleges true, no labels
                // are added.
                CellTextCenter(workSheet, rowIndex, colIndex++, (elsodleges == false ? "Elsődleges: " : "") + dr["Problema"].ToString() + (elsodleges == false && dr["TovProblema"].ToString().Length > 0 ? ",\nTovábbi probléma: " : "") + dr["TovProblema"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["P_kezdete"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["P_vege"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["VO_megnevezes"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["VO_kezdete"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["VO_vege"].ToString(), false, 10);
                CellTextCenter(workSheet, rowIndex, colIndex++, dr["JavaslatAllapota"].ToString(), false, 10);
                if (SzolgalatVagyKozpont == 1)
                {
                    CellTextCenter(workSheet, rowIndex, colIndex++, dr["Egyuttmukodes"].ToString(), false, 10);
                    // The closing date is written only when ZarasDatumaS is not empty. It is the
                    // last column, so skipping it does not shift anything.
                    if (dr["ZarasDatumaS"].ToString() != "")
                    {
                        CellTextCenter(workSheet, rowIndex, colIndex++, DateTime.Parse(dr["ZarasDatumaS"].ToString()).ToString("yyyy.MM.dd"), false, 10);
                    }
                }
                else
                {
                    if (dr["ZarasDatumaS"].ToString() != "")
                    {
                        CellTextCenter(workSheet, rowIndex, colIndex++, DateTime.Parse(dr["ZarasDatumaS"].ToString()).ToString("yyyy.MM.dd"), false, 10);
                    }
                }
            }
            // Grids everything from the title row to the last case row across the table width.
            // This also switches wrapping on, so the "\n" in headings and problem cells takes
            // effect.
            if (SzolgalatVagyKozpont == 1)
            {
                fullborder(workSheet, 2, rowIndex, 1, 16);
            }
            else
            {
                fullborder(workSheet, 2, rowIndex, 1, 15);
            }

            return excel;
        }

        public static OfficeOpenXml.ExcelPackage PrevenciosLst(string idosz, string tipus, DataTable dt, DataRow intezmeny, string ListTypeStr, List<string> SzukitoFeltetelek, SqlConnection con)
        {
            // Writes a list of prevention services from a DataTable prepared by the caller, with
            // ten columns per row. When the row has no external responsible text, the service's
            // employees are read with one extra query per row.
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);


            // The centred odd-page header is set here. AddHeaderSzNyL then adds the left-aligned
            // institution text, and this method adds a footer on odd pages besides the first-page
            // one.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + ListTypeStr;
            AddHeaderSzNyL(workSheet, intezmeny, true);
            workSheet.PrinterSettings.BottomMargin = 1.2M;
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Szoftverház Kft.\nCím: 1000 Mintaváros, Minta u. 1.\nTel: 06 (1) 000 -000, Web: http://szoftverhaz.example \nE-mail: info@szoftverhaz.example";

            int rowIndex = 2;
            cellmerge(workSheet, rowIndex, 1, rowIndex, 9);
            // The title cell holds three lines, or four when tipus is not empty, so row 2 is made
            // taller in that case.
            if (tipus == "")
            {
                workSheet.Row(2).Height = 65;
            }
            else
            {
                workSheet.Row(2).Height = 85;
            }
            using (ExcelRange cella = workSheet.Cells[2, 1])
            {
                ExcelRichTextCollection rich = cella.RichText;
                ExcelRichText star = rich.Add("Család - és gyermekjóléti szolgálat\n" + ListTypeStr + "\n");
                star.Bold = false;
                star.Size = 14;
                star = rich.Add(idosz + "\n" + tipus);
                star.Bold = true;
                star.Size = 16;
                workSheet.Cells[2, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            }
            foreach (string str in SzukitoFeltetelek)
            {
                rowIndex++;
                CellTextCenter(workSheet, rowIndex, 1, str, true);
                cellmerge(workSheet, rowIndex, 1, rowIndex, 9);

            }
            rowIndex++;

            CellTextCenter(workSheet, rowIndex, 1, "Sorszám", true);
            workSheet.Column(1).Width = 8;
            CellTextCenter(workSheet, rowIndex, 2, "Szolgáltatás megnevezése", true);
            workSheet.Column(2).Width = 20;
            CellTextCenter(workSheet, rowIndex, 3, "Szolgáltatás típusa", true);
            workSheet.Column(3).Width = 20;
            CellTextCenter(workSheet, rowIndex, 4, "Település", true);
            workSheet.Column(4).Width = 15;
            // The service period uses columns 5 and 6, merged, both in the heading row and in each
            // data row.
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
            CellTextCenter(workSheet, rowIndex, 10, "Óra\nszáma", true);
            workSheet.Column(10).Width = 10;
            int sorindex = 1;
            foreach (DataRow dr in dt.Rows)
            {
                rowIndex++;
                CellTextLeft(workSheet, rowIndex, 1, sorindex++.ToString());
                CellTextLeft(workSheet, rowIndex, 2, dr["Megnevezes"].ToString());
                CellTextLeft(workSheet, rowIndex, 3, dr["SzolgTipus"].ToString());
                CellTextLeft(workSheet, rowIndex, 4, dr["TelepulesNev"].ToString());
                cellmerge(workSheet, rowIndex, 5, rowIndex, 6);
                // The period is written only when a start date exists. It is "start-end" when an
                // end exists and "start-" otherwise, with both dates as yyyy.MM.dd.
                if (dr["Kezdete"] != DBNull.Value)
                {
                    if (dr["Vege"] != DBNull.Value)
                        CellTextLeft(workSheet, rowIndex, 5, DateTime.Parse(dr["Kezdete"].ToString()).ToString("yyyy.MM.dd") + "-" + DateTime.Parse(dr["Vege"].ToString()).ToString("yyyy.MM.dd"));
                    else
                        CellTextLeft(workSheet, rowIndex, 5, DateTime.Parse(dr["Kezdete"].ToString()).ToString("yyyy.MM.dd") + "-");
                }
                CellTextLeft(workSheet, rowIndex, 7, dr["IndulokSzama"].ToString());
                CellTextLeft(workSheet, rowIndex, 8, dr["ResztvettekSzama"].ToString());
                // Non-empty Felelosok text is treated as external responsible people and written
                // with the "Külsős: " prefix. Otherwise the service's employees are looked up.
                if (dr["Felelosok"].ToString().Length > 0)
                {
                    CellTextLeft(workSheet, rowIndex, 9, "Külsős: " + dr["Felelosok"].ToString());
                }
                else
                {
                    StringBuilder stb = new StringBuilder();
                    stb.Append("");
                    // Reads the non-Rontott employees assigned to the service, ordered by name.
                    // They are joined with a bare comma, so two people give "A,B". With none, the
                    // cell is written empty.
                    DataTable felelosok = DataBaseFuncClass.RetriveWholeTable(
                        string.Format(@"SELECT D.DolgozoNev as DolgozoNev
                    FROM CsGyJPrevenciosEsEgyebSzolg PESZ
                    LEFT OUTER JOIN CsGyJPrevenciosFelelosok PF ON PF.SzolgaltatasID = PESZ.SzolgaltatasID AND PF.Rontott = 0
                    LEFT OUTER JOIN Dolgozo D ON PF.DolgozoID = D.DolgozoID 
                    WHERE PESZ.Rontott=0 AND PESZ.SzolgaltatasID = {0} ORDER BY DolgozoNev ", dr["SzolgaltatasID"].ToString()), con);

                    string comma = "";
                    foreach (DataRow dr2 in felelosok.Rows)
                    {
                        stb.Append(comma + dr2["DolgozoNev"].ToString());
                        comma = ",";
                    }
                    CellTextLeftTop(workSheet, rowIndex, 9, stb.ToString());
                }

                CellTextLeft(workSheet, rowIndex, 10, dr["Orak"].ToString());

            }

            // The grid covers columns 1 to 10, while the title and filter rows are merged only to
            // column 9.
            fullborder(workSheet, 2, rowIndex, 1, 10);
            return excel;
        }

        public static OfficeOpenXml.ExcelPackage PrevenciosResztvevokLst(string idosz, string tipus, DataTable dt, DataRow intezmeny, string ListTypeStr, List<string> SzukitoFeltetelek, SqlConnection con)
        {
            // Writes one row per participant of a prevention service from a DataTable prepared by
            // the caller. The title, header and filter rows are built as in PrevenciosLst, and the
            // table has nine columns.
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);


            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + ListTypeStr;
            AddHeaderSzNyL(workSheet, intezmeny, true);
            workSheet.PrinterSettings.BottomMargin = 1.2M;
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Szoftverház Kft.\nCím: 1000 Mintaváros, Minta u. 1.\nTel: 06 (1) 000 -000, Web: http://szoftverhaz.example \nE-mail: info@szoftverhaz.example";

            int rowIndex = 2;
            cellmerge(workSheet, rowIndex, 1, rowIndex, 9);
            if (tipus == "")
            {
                workSheet.Row(2).Height = 65;
            }
            else
            {
                workSheet.Row(2).Height = 85;
            }
            using (ExcelRange cella = workSheet.Cells[2, 1])
            {
                ExcelRichTextCollection rich = cella.RichText;
                ExcelRichText star = rich.Add("Család - és gyermekjóléti szolgálat\n" + ListTypeStr + "\n");
                star.Bold = false;
                star.Size = 14;
                star = rich.Add(idosz + "\n" + tipus);
                star.Bold = true;
                star.Size = 16;
                workSheet.Cells[2, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            }
            foreach (string str in SzukitoFeltetelek)
            {
                rowIndex++;
                CellTextCenter(workSheet, rowIndex, 1, str, true);
                cellmerge(workSheet, rowIndex, 1, rowIndex, 9);

            }
            rowIndex++;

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
            int sorindex = 1;
            foreach (DataRow dr in dt.Rows)
            {
                rowIndex++;
                CellTextLeft(workSheet, rowIndex, 1, sorindex++.ToString());
                CellTextLeft(workSheet, rowIndex, 2, dr["Megnevezes"].ToString());
                CellTextLeft(workSheet, rowIndex, 3, dr["SzolgTipus"].ToString());
                CellTextLeft(workSheet, rowIndex, 4, dr["TelepulesNev"].ToString());
                cellmerge(workSheet, rowIndex, 5, rowIndex, 6);
                // The period is written only when both the start and the end date exist.
                // Open-ended services leave it empty here.
                if (dr["Kezdete"] != DBNull.Value && dr["Vege"] != DBNull.Value)
                {
                    CellTextCenter(workSheet, rowIndex, 5, DateTime.Parse(dr["Kezdete"].ToString()).ToString("yyyy.MM.dd") + "-" + DateTime.Parse(dr["Vege"].ToString()).ToString("yyyy.MM.dd"));
                }
                CellTextLeft(workSheet, rowIndex, 7, dr["Resztvevo"].ToString());
                CellTextCenter(workSheet, rowIndex, 8, dr["SzulIdo"].ToString());
                CellTextCenter(workSheet, rowIndex, 9, dr["Kor"].ToString());

            }

            // Grids rows 2 to the last participant across columns 1 to 9.
            fullborder(workSheet, 2, rowIndex, 1, 9);
            return excel;
        }

        public static OfficeOpenXml.ExcelPackage SzunideiLst(string idosz, string tipus, DataTable dt, DataRow intezmeny, string ListTypeStr, List<string> SzukitoFeltetelek, SqlConnection con)
        {
            // Writes the holiday-period list from a DataTable prepared by the caller, with eight
            // centred columns. The values are written as received, with no date parsing.
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(ListTypeStr);


            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + ListTypeStr;
            AddHeaderSzNyL(workSheet, intezmeny, true);
            workSheet.PrinterSettings.BottomMargin = 1.2M;
            workSheet.HeaderFooter.OddFooter.LeftAlignedText = "Minta Szoftverház Kft.\nCím: 1000 Mintaváros, Minta u. 1.\nTel: 06 (1) 000 -000, Web: http://szoftverhaz.example \nE-mail: info@szoftverhaz.example";

            int rowIndex = 2;
            cellmerge(workSheet, rowIndex, 1, rowIndex, 8);
            if (tipus == "")
            {
                workSheet.Row(2).Height = 65;
            }
            else
            {
                workSheet.Row(2).Height = 85;
            }
            using (ExcelRange cella = workSheet.Cells[2, 1])
            {
                ExcelRichTextCollection rich = cella.RichText;
                ExcelRichText star = rich.Add("Család - és gyermekjóléti szolgálat\n" + ListTypeStr + "\n");
                star.Bold = false;
                star.Size = 14;
                star = rich.Add(idosz + "\n" + tipus);
                star.Bold = true;
                star.Size = 16;
                workSheet.Cells[2, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            }
            foreach (string str in SzukitoFeltetelek)
            {
                rowIndex++;
                CellTextCenter(workSheet, rowIndex, 1, str, true);
                cellmerge(workSheet, rowIndex, 1, rowIndex, 8);

            }
            rowIndex++;

            CellTextCenter(workSheet, rowIndex, 1, "Sorszám");
            workSheet.Column(1).Width = 10;
            CellTextCenter(workSheet, rowIndex, 2, "Ellátott neve");
            workSheet.Column(2).Width = 20;
            CellTextCenter(workSheet, rowIndex, 3, "Szül.idő");
            workSheet.Column(3).Width = 15;
            CellTextCenter(workSheet, rowIndex, 4, "Anyja neve");
            workSheet.Column(4).Width = 20;
            CellTextCenter(workSheet, rowIndex, 5, "HH/HHH");
            workSheet.Column(5).Width = 10;
            CellTextCenter(workSheet, rowIndex, 6, "Szünet típusa");
            workSheet.Column(6).Width = 10;
            CellTextCenter(workSheet, rowIndex, 7, "Szünet kezdete");
            workSheet.Column(7).Width = 10;
            CellTextCenter(workSheet, rowIndex, 8, "Szünet vége");
            workSheet.Column(8).Width = 10;
            int sorindex = 1;
            foreach (DataRow dr in dt.Rows)
            {
                rowIndex++;
                // The row number and the seven values are all centred in 8-point text.
                CellTextCenter(workSheet, rowIndex, 1, sorindex++.ToString());
                CellTextCenter(workSheet, rowIndex, 2, dr["UgyfelNev"].ToString());
                CellTextCenter(workSheet, rowIndex, 3, dr["SzulIdoS"].ToString());
                CellTextCenter(workSheet, rowIndex, 4, dr["AnyjaNeve"].ToString());
                CellTextCenter(workSheet, rowIndex, 5, dr["HH_HHH"].ToString());
                CellTextCenter(workSheet, rowIndex, 6, dr["SzunetTipusa"].ToString());
                CellTextCenter(workSheet, rowIndex, 7, dr["SzunKezdete"].ToString());
                CellTextCenter(workSheet, rowIndex, 8, dr["SzunVege"].ToString());


            }

            // Grids rows 2 to the last row across the eight columns.
            fullborder(workSheet, 2, rowIndex, 1, 8);
            return excel;
        }
        /// <summary>
        /// Az excelbe a jelzés jelzésének összesítése..
        /// </summary>
        /// <param name="id">Az esetnapló azonosítója.</param>
        /// <param name="SzolgalatVagyKozpont">Szolgálati vagy központi esetnapló</param>
        /// <param name="con">SqlConnection</param>
        /// <returns></returns>
        public static OfficeOpenXml.ExcelPackage JelzesOsszesites(string id, int SzolgalatVagyKozpont, SqlConnection con)
        {
            // The case id is put into the query below, so it is first normalised to an integer
            // string.
            id = NumericId(id);
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();

            StringBuilder query = new StringBuilder();
            // The signaller type is chosen by JelzoRTipusa: a fixed label for 1 and 3, and the
            // organisation type name (or free text) for 2. JelzoAdatai gives the private person's
            // data for 1, the organisation's name with optional phone, e-mail and site address for
            // 2, or the anonymous label for 3.
            query.Append("SELECT J.JelzesID,CONVERT(VARCHAR(10), J.Jelzidopontja, 102) AS Jelzidopontja\r\n                ,CASE J.JelzoRTipusa WHEN 1 THEN 'Magánszemély' WHEN 2 THEN ISNULL(JTip.Megnevezes,JrlzoTipusaText) WHEN 3 THEN 'Anoním jelzés' END AS JelzorendszerTipus,");
            query.Append("U.UgyfelNev AS EllatottNeve,FN.NaploSorszam,J.JelzTart\r\n                ,CASE J.JelzoRTipusa WHEN 1 THEN JelzoAdatai WHEN 2 THEN \r\n                ISNULL(JJ.Nev +ISNULL(', '+JJ.KontaktSzemelyTelSzam,'')+ISNULL(', '+JJ.KontaktSzemelyEmail,'')+ISNULL(' '+JJT.Cim,'')\r\n                ,JelzoLeiras) WHEN 3 THEN 'Anoním jelzés' END AS JelzoAdatai\r\n                , FN.NaploSorszam,J.JelzoRTipusa,");
            // The identifier column is EgyeniAzonosito for value 1 and EgyeniAzonosito2 for value
            // 2.
            if (SzolgalatVagyKozpont == 1)
            {
                query.Append("U.EgyeniAzonosito AS Azonosito ");
            }
            else if (SzolgalatVagyKozpont == 2)
            {
                query.Append("U.EgyeniAzonosito2 AS Azonosito ");
            }
            query.Append(" FROM CsGyJJelzorJelz AS J");
            query.Append(" LEFT OUTER JOIN CsGyJForgNaplo AS FN ON J.NaploID = FN.NaploID");
            query.Append(" LEFT OUTER JOIN JogiSzemely AS JJ ON J.JogiSzemID = JJ.JogiSzemelyID");
            query.Append(" LEFT OUTER JOIN JogiSzemelyTelephelyView AS JJT ON JJT.JogiSzemelyID = JJ.JogiSzemelyID");
            query.Append(" LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON JJ.TipusID = JTip.ID");
            query.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ AS JU ON J.MaganSzemID = JU.UgyfelID");
            query.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ AS U ON FN.UgyfelID = U.UgyfelID");
            // Only signals attached to log entries of this case are read, and both the signal and
            // the entry must not be Rontott.
            query.Append(" WHERE FN.EsetnaploID = " + id + " AND J.Rontott = 0 AND FN.Rontott = 0");

            DataTable forgalmis = DataBaseFuncClass.RetriveWholeTable(query.ToString(), con);




            var forgSeet = excel.Workbook.Worksheets.Add("Jelzőrendszerek jelzései");
            forgSeet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Jelzőrendszerek jelzései";


            // Rows 1 and 2 hold the two merged 16-point titles with height 25, and row 3 is merged
            // and left empty. This puts the first signal block at row 4.
            int currIndex = 1;

            cellmerge(forgSeet, currIndex, 1, currIndex, 7);
            forgSeet.Row(currIndex).Height = 25;
            string typeStr = "Szolgálat";
            if (SzolgalatVagyKozpont == 2)
            {
                typeStr = "Központ";
            }
            CellTextCenter(forgSeet, currIndex++, 1, "Család- és gyermekjóléti " + typeStr, true, 16);
            cellmerge(forgSeet, currIndex, 1, currIndex, 7);
            forgSeet.Row(currIndex).Height = 25;
            CellTextCenter(forgSeet, currIndex++, 1, "Jelzőrendszerek jelzései", true, 16);
            cellmerge(forgSeet, currIndex, 1, currIndex, 7);
            currIndex++;

            // A medium border frames the two title rows together.
            using (ExcelRange row2 = forgSeet.Cells[1, 1, 2, 7])
            {
                row2.Style.Border.BorderAround(ExcelBorderStyle.Medium);
            }
            int idox = 1;
            foreach (DataRow dr in forgalmis.Rows)
            {
                // fillCellData returns the row after its four-row block, so the blocks stack with
                // no gap: rows 4 to 7, then 8 to 11, and so on. idox numbers the signals from 1.
                currIndex = fillCellData(forgSeet, currIndex, dr, "", idox++);
            }
            return excel;

        }


        public static OfficeOpenXml.ExcelPackage AtadasAtvetel(DataRow atadasAdatok, DataTable cimTable, SqlConnection con)
        {
            // Writes a case handover sheet from a prepared data row and address table, with labels
            // in column 1 and values in column 2 starting at row 1.
            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();


            var workSheet = excel.Workbook.Worksheets.Add("AtadasAtvetel");
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Esetátadó lap";
            int sor = 1;

            CellTextLeft(workSheet, sor, 1, "Esetátadás időpontja:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["Idopont"].ToString());
            sor++;

            CellTextLeft(workSheet, sor, 1, "Esetátadás oka:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["Oka"].ToString());
            sor++;

            CellTextLeft(workSheet, sor, 1, "Átadó intézmény neve:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["Intezmeny"].ToString());
            sor++;

            // The label for the worker's row is taken from the data (foglTipus) followed by "
            // neve:".
            CellTextLeft(workSheet, sor, 1, atadasAdatok["foglTipus"].ToString() + " neve:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["FoglNeve"].ToString());
            sor++;

            CellTextLeft(workSheet, sor, 1, "Átadott dokumentumok listája:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["AtadottDoksik"].ToString());
            sor++;

            CellTextLeft(workSheet, sor, 1, "A gyermek adatai:", true, 12);
            sor++;
            CellTextLeft(workSheet, sor, 1, "Neve:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["UgyfelNev"].ToString());
            sor++;
            CellTextLeft(workSheet, sor, 1, "Születési helye ideje:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["Szulhelyido"].ToString());
            sor++;
            CellTextLeft(workSheet, sor, 1, "TAJ száma:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["TAJSzam"].ToString());
            sor++;
            CellTextLeft(workSheet, sor, 1, "Anyja neve:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["AnyjaNeve"].ToString());
            sor++;
            CellTextLeft(workSheet, sor, 1, "Állampolgársága:", true, 10);
            CellTextLeft(workSheet, sor, 2, atadasAdatok["Allampolgarsag"].ToString());
            sor++;
            // The residence-title row is added only when the citizenship text is not exactly
            // "magyar". An empty citizenship value also adds it.
            if (atadasAdatok["Allampolgarsag"].ToString() != "magyar")
            {
                CellTextLeft(workSheet, sor, 1, "Magyarországon tartózkodás jogcíme:", true, 10);
                CellTextLeft(workSheet, sor, 2, atadasAdatok["MoTartJogcime"].ToString());
                sor++;
            }
            // The address heading and one "type:" / address row per address are written only when
            // the table has rows.
            if (cimTable.Rows.Count > 0)
            {
                CellTextLeft(workSheet, sor, 1, "Cím/k:", true, 10);
                sor++;
                foreach (DataRow dr in cimTable.Rows)
                {
                    CellTextLeft(workSheet, sor, 1, dr["CimTipus"].ToString() + ":", true, 10);
                    CellTextLeft(workSheet, sor, 2, dr["UgyfelCim"].ToString());
                    sor++;
                }

            }
            // The signature captions go on the row after the data, and the dotted lines go on the
            // row after that.
            CellTextCenter(workSheet, sor, 1, "Szülő/Törvényesképviselő aláírása", true, 10);
            CellTextCenter(workSheet, sor, 2, "Szülő/Törvényesképviselő aláírása", true, 10);
            sor++;
            CellTextCenter(workSheet, sor, 1, "...................................", true, 10);
            CellTextCenter(workSheet, sor, 2, "...................................", true, 10);
            // The grid covers rows 1 to sor - 1, which ends at the caption row. With 11 data rows,
            // the captions are on row 12 and the dotted lines on row 13, so rows 1 to 12 are
            // gridded and row 13 is not.
            fullborder(workSheet, 1, sor - 1, 1, 2);
            workSheet.Column(1).Width = 40;
            workSheet.Column(2).Width = 40;

            return excel;
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Sets row heights from text size for rows shift to sor. Each row's columns are walked
        /// from column oszlop leftwards, the text height of each filled cell is measured, and the
        /// row height is raised whenever a taller measurement appears.
        /// </summary>
        public static void autofit(ExcelWorksheet workSheet, int sor, int oszlop, int shift = 1)
        {
            double curwidth, maxheight, temp, width;
            // temp holds the tallest height found so far in this row, so the row height is only
            // ever raised within a row.
            for (int i = shift; i <= sor; i++)
            {
                temp = 0;
                width = 0;
                // Walking right to left lets an empty run of cells be measured together with the
                // filled cell on its left, the cell whose text can spread into them.
                for (int j = oszlop; j >= 1; j--)
                {
                    curwidth = workSheet.Column(j).Width;
                    if (workSheet.Cells[i, j].Value == null)
                    {
                        // Steps left over a run of empty cells, adding to width for each. If the
                        // run reaches column 0, the row has no filled cell left of it and nothing
                        // is measured.
                        while (workSheet.Cells[i, j].Value == null)
                        {
                            width += curwidth;
                            j--;
                            if (j == 0)
                            {
                                break;
                            }
                        }
                        width += curwidth;

                        // j now points at the filled cell that ends the run. Its text is measured
                        // against the widened width, and the for loop's j-- then moves past it, so
                        // it is not measured a second time.
                        if (j != 0)
                        {
                            maxheight = MeasureTextHeight(workSheet.Cells[i, j].Value.ToString(), width);

                            if (temp < maxheight)
                            {
                                temp = maxheight;
                                workSheet.Row(i).Height = maxheight;
                            }
                            width = 0;
                        }
                    }
                    else
                    {
                        // A filled cell with a value next to it on the right is measured against
                        // its own column width only.
                        maxheight = MeasureTextHeight(workSheet.Cells[i, j].Value.ToString(), curwidth);
                        if (temp < maxheight)
                        {
                            temp = maxheight;
                            workSheet.Row(i).Height = maxheight;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Estimates, in points, how tall text would be when wrapped to the given column width.
        /// Empty or null text gives 0. Otherwise the string is measured with GDI+ in 12-point Times
        /// New Roman, whatever font the cell uses.
        /// </summary>
        public static double MeasureTextHeight(string text, double width)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            // The column width is multiplied by a fixed factor to get the pixel width used as
            // MeasureString's wrapping limit.
            int wi = Convert.ToInt32(width * 5.7);
            System.Drawing.Font drawingFont = new System.Drawing.Font("Times New Roman", 12);
            // MeasureString returns pixels. Multiplying by 72/96 converts them to points at 96
            // pixels per inch, the unit EPPlus uses for row height.
            double precision = (Convert.ToDouble(graphics.MeasureString(text, drawingFont, wi).Height) * 72 / 96);
            // The result is capped at 409, Excel's largest allowed row height in points.
            return Math.Min(precision, 409);
        }

        /// <summary>
        /// Parses the id as a long and returns its canonical text, so only an optional minus sign
        /// and digits reach the SQL strings it is put into. For example, " 007 " becomes "7". Text
        /// that is not a number throws FormatException, and a value too large for a long throws
        /// OverflowException.
        /// </summary>
        private static string NumericId(string id)
        {
            return long.Parse(id).ToString();
        }
        #endregion

        /// <summary>
        /// Holds the static flag that addeset uses to alternate case-row shading. Being static, it
        /// is shared by all exports in the process.
        /// </summary>
        public static class Globals
        {
            /// <summary>
            /// false means the next addeset row stays white and true means it is shaded grey.
            /// addeset flips the flag after every row.
            /// </summary>
            public static bool color = false;
        }
    }
}
