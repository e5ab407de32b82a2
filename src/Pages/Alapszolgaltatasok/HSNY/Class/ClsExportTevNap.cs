/*
 * Builds a one-sheet activity log workbook and sends it to the browser as a download. The
 * constructor first calls Create_TevNap_Excel to set column widths, page setup and the two-row
 * header. Fill_Excel then writes one row per DataTable record from row 4 onward. Finally the
 * package is saved to memory and streamed to the HTTP response. The two One_Cell helpers set one
 * cell's text, optional thin border and alignment.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using synoro;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.DataValidation;
using OfficeOpenXml.Table.PivotTable;
using System.Web;
using System.ComponentModel;
using System.IO;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsExportTevNap
    {
        /// <summary>
        /// x is the column and y the row, so the indexer is called as [y, x]. With a border the
        /// text is centered vertically; without one it sits at the bottom.
        /// </summary>
        protected void One_Cell_Center(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if (keret) workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            if (keret)
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            else
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
        }
        /// <summary>
        /// Same as One_Cell_Center except that the text is left aligned; it is used for the long
        /// activity name.
        /// </summary>
        protected void One_Cell_Left(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if (keret) workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            if (keret)
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            else
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
        }
        public void Create_TevNap_Excel(ExcelPackage excel)
        {
            ExcelWorksheet workSheet;
            workSheet = excel.Workbook.Worksheets.Add("Tevékenységnapló");
            // In the page header, &12 sets the font size, &U underlines, and the quoted part
            // selects the font.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Tevékenységnapló";
            workSheet.PrinterSettings.Orientation = eOrientation.Landscape;
            workSheet.PrinterSettings.PaperSize = ePaperSize.A4;
            // Widths for the eight columns, applied in order starting at column 1.
            int[] colWith = { 30, 8, 11, 36, 9, 9, 16, 16 };
            int wi = 1;
            foreach (int wid in colWith)
            {
                workSheet.Column(wi).Width = wid;
                wi++;
            }
            workSheet.Row(2).Height = 50;
            workSheet.Row(3).Height = 30;
            // Columns 1-4, 7 and 8 each span rows 2-3. Row 2 of columns 5 and 6 is one group cell,
            // and its two sub-headings go in row 3.
            ExcelExportClass.cellmerge(workSheet, 1, 1, 1, 8);
            ExcelExportClass.cellmerge(workSheet, 2, 2, 3, 2);
            ExcelExportClass.cellmerge(workSheet, 2, 3, 3, 3);
            ExcelExportClass.cellmerge(workSheet, 2, 4, 3, 4);
            ExcelExportClass.cellmerge(workSheet, 2, 5, 2, 6);
            ExcelExportClass.cellmerge(workSheet, 2, 7, 3, 7);
            ExcelExportClass.cellmerge(workSheet, 2, 8, 3, 8);
            ExcelExportClass.cellmerge(workSheet, 2, 1, 3, 1);

            workSheet.Cells[1, 1, 1, 7].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            // There are seven titles for eight columns: columns 1-4 use entries 0-3, the group
            // cell over columns 5-6 uses entry 4, and columns 7 and 8 use entries 5 and 6.
            string[] fejlec = { "Ellátott", "Sorszám", "Dátum", "Az elvégzett résztevékenység megnevezése", "Az elvégzett résztevékenység besorolása", "Az elvégzett résztevékenység fordított idő", "Az elvégzett résztevékenység időtartama (perc)" };
            string[] fejlec2 = { "szociális segítség","személyi gondozás" };

            for (int x = 1; x < 5; x++)
            { 
                workSheet.Cells[2, x].Value =fejlec[x-1];
                workSheet.Cells[2, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                workSheet.Cells[2, x,3, x].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                workSheet.Cells[2, x, 3, x].Style.WrapText = true;
            }
            workSheet.Cells[2, 5].Value = fejlec[4];
            workSheet.Cells[2, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[2, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[2, 5, 2, 6].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            workSheet.Cells[2, 5, 2, 6].Style.WrapText = true;

            workSheet.Cells[3, 5].Value = fejlec2[0];
            workSheet.Cells[3, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[3, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[3, 5].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            workSheet.Cells[3, 5].Style.WrapText = true;

            workSheet.Cells[3, 6].Value = fejlec2[1];
            workSheet.Cells[3, 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[3, 6].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[3, 6].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            workSheet.Cells[3, 6].Style.WrapText = true;

            for (int x = 7; x < 9; x++)
            {
                // Subtracting 2 skips the two sub-heading columns, so column 7 reads fejlec[5] and
                // column 8 reads fejlec[6].
                workSheet.Cells[2, x].Value = fejlec[x-2];
                workSheet.Cells[2, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                workSheet.Cells[2, x, 3, x].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                workSheet.Cells[2, x, 3, x].Style.WrapText = true;
            }
        }
        /// <summary>
        /// Must run after Create_TevNap_Excel, because it writes into the sheet at index 1 and
        /// starts below the three header rows.
        /// </summary>
        protected void Fill_Excel(DataTable DTadatok, ExcelPackage excel)
        {
            ExcelWorksheet workSheet;
            /*Fejléc*/
            workSheet = excel.Workbook.Worksheets[1];
            /*DataTable*/
            int row = 4;
            foreach (DataRow Sor in DTadatok.Rows)
            {
                workSheet.Row(row).CustomHeight = true;
                One_Cell_Center(workSheet, 1, row, Sor["UgyfelNev"].ToString(), true);
                One_Cell_Center(workSheet, 2, row, Sor["Sorszam"].ToString(), true);
                // The direct casts throw if Datum, SzocSeg or SzemGond hold DBNull. Text columns
                // such as UgyfelNev print an empty string for DBNull.
                One_Cell_Center(workSheet, 3, row, ((DateTime)Sor["Datum"]).ToShortDateString(), true);
                One_Cell_Left(workSheet, 4, row, Sor["TevNev"].ToString(), true);
                workSheet.Cells[row, 4].Style.WrapText = true;
                // Each of the two boolean columns becomes an X mark or an empty bordered cell.
                if((bool)(Sor["SzocSeg"]))
                    One_Cell_Center(workSheet, 5, row, "X", true);
                else
                    One_Cell_Center(workSheet, 5, row, "", true);
                if ((bool)(Sor["SzemGond"]))
                    One_Cell_Center(workSheet, 6, row, "X", true);
                else
                    One_Cell_Center(workSheet, 6, row, "", true);
                One_Cell_Center(workSheet, 7, row, Sor["TevIdo"].ToString(), true);
                One_Cell_Center(workSheet, 8, row, Sor["idohossz"].ToString(), true);
                row++;
            }
            // row is lowered to the last written row before the outer border is drawn. With no
            // records it becomes 3, so the border wraps only the header.
            workSheet.Cells[1, 1, row=row-1, 8].Style.Border.BorderAround(ExcelBorderStyle.Medium);
        }
        /// <summary>
        /// Headers and the file are written straight to the response. Response.End then stops
        /// further processing of the request once the file has been flushed.
        /// </summary>
        public ClsExportTevNap(DataTable DTadatok, HttpResponse Response)
        {
            var exFile = new ExcelPackage();
            Create_TevNap_Excel(exFile);
            Fill_Excel(DTadatok, exFile);
            using (var memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=TevNaplo.xlsx");
                exFile.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
    }
}
