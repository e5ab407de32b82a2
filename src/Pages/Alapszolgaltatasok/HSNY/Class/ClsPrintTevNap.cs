/*
 * Builds a one-sheet Excel activity log for a single client with EPPlus and sends it to the
 * browser as TevNaplo.xlsx. The constructor drives the steps in a fixed order. Create_TevNap_Excel
 * adds the sheet and writes the title row and the two-row header. Fill_Excel then writes one row
 * per DataTable row from row 4 on and adds a signature block below. Finally the package is
 * streamed into the HTTP response. Fill_Excel looks the sheet up by index rather than receiving
 * it, so it depends on Create_TevNap_Excel having run first.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsPrintTevNap
    {
         /// <summary>
         /// Layout: row 1 is merged across columns 1–9 for the client name, and rows 2–3 form the
         /// header. Columns 4 and 5 share one heading in row 2 and have their own sub-headings in
         /// row 3. Every other column spans both header rows.
         /// </summary>
         public void Create_TevNap_Excel(ExcelPackage excel, string strUneve)
        {
            ExcelWorksheet workSheet = excel.Workbook.Worksheets.Add("Tevékenységnapló");
            // Excel header codes: &12 sets the size, &U underlines, and &"Arial,Regular Bold"
            // picks the font for the centred page title.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Tevékenységnapló";

            //excel lap beállítások
            workSheet.PrinterSettings.Orientation = eOrientation.Landscape;
            workSheet.PrinterSettings.PaperSize = ePaperSize.A4;

            //Set column width
            workSheet.Column(1).Width = 8;
            workSheet.Column(2).Width = 11;
            workSheet.Column(3).Width = 36;
            workSheet.Column(4).Width = 9;
            workSheet.Column(5).Width = 9;
            workSheet.Column(6).Width = 16;
            workSheet.Column(7).Width = 16;
            workSheet.Column(8).Width = 10;
            workSheet.Column(9).Width = 10;

            //Set Height
            workSheet.Row(2).Height = 50;
            workSheet.Row(3).Height = 30;

            //cellák mergelése
            ExcelExportClass.cellmerge(workSheet, 1, 1, 1, 9);
            ExcelExportClass.cellmerge(workSheet, 2, 1, 3, 1);
            ExcelExportClass.cellmerge(workSheet, 2, 2, 3, 2);
            ExcelExportClass.cellmerge(workSheet, 2, 3, 3, 3);
            // Only this merge stays inside row 2, which leaves row 3 free for the two sub-headings
            // under columns 4 and 5.
            ExcelExportClass.cellmerge(workSheet, 2, 4, 2, 5);
            ExcelExportClass.cellmerge(workSheet, 2, 6, 3, 6);
            ExcelExportClass.cellmerge(workSheet, 2, 7, 3, 7);
            ExcelExportClass.cellmerge(workSheet, 2, 8, 3, 8);
            ExcelExportClass.cellmerge(workSheet, 2, 9, 3, 9);

            //Fejlécek
            //Név fejléc
            //első sor fejléc
            workSheet.Cells[1, 1, 1, 9].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            workSheet.Cells[1, 1].Value = "Az ellátott neve: " + strUneve;

            // There are eight headings for nine columns because columns 4 and 5 share sFej[3].
            // Columns 1–3 use sFej[0..2], and columns 6–9 use sFej[4..7].
            string[] sFej = new[] { "Sorszám", "Dátum", "Az elvégzett résztevékenység megnevezése", "Az elvégzett résztevékenység besorolása",
                "Az elvégzett résztevékenységre fordított idő", "Az elvégzett résztevékenység időtartama (perc)", "Az ellátott aláírása",
                "A szociális gondozó aláírása"};
            for (int i = 1; i < 4; i++)
            {
                workSheet.Cells[2, i].Value = sFej[i - 1];
                workSheet.Cells[2, i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, i].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                workSheet.Cells[2, i, 3, i].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                workSheet.Cells[2, i, 3, i].Style.WrapText = true;
            }
            string[] sFej2 = new[] { "szociális segítség", "személyi gondozás" };
            workSheet.Cells[2, 4].Value = sFej[3];
            workSheet.Cells[2, 4].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[2, 4].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[2, 4, 2, 5].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            workSheet.Cells[2, 4, 2, 5].Style.WrapText = true;

            workSheet.Cells[3, 4].Value = sFej2[0];
            workSheet.Cells[3, 4].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[3, 4].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[3, 4].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            workSheet.Cells[3, 4].Style.WrapText = true;

            workSheet.Cells[3, 5].Value = sFej2[1];
            workSheet.Cells[3, 5].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[3, 5].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[3, 5].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            workSheet.Cells[3, 5].Style.WrapText = true;


            // The offset i - 2 skips the shared slot; for example, column 6 gets sFej[4] and
            // column 9 gets sFej[7].
            for (int i = 6; i < 10; i++)
            {
                workSheet.Cells[2, i].Value = sFej[i - 2];
                workSheet.Cells[2, i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, i].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                workSheet.Cells[2, i, 3, i].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                workSheet.Cells[2, i, 3, i].Style.WrapText = true;
            }
        }

        /// <summary>
        /// Here x is the column and y is the row, the reverse of the Cells[row, col] order. Passing
        /// keret = false leaves the cell unframed and bottom-aligned, as the signature lines need.
        /// </summary>
        protected void One_Cell_Center(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if (keret == true)
            {
                workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }

            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            if (keret == true)
            {
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            }
            else
            {
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
            }
        }

        /// <summary>
        /// Same as One_Cell_Center but left-aligned, used for the longer activity text.
        /// </summary>
        protected void One_Cell_Left(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if (keret == true)
            {
                workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            }

            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            if (keret == true)
            {
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            }
            else
            {
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
            }
        }

        /// <summary>
        /// Each data row must provide Sorszam, a DateTime Datum, TevNev, boolean SzocSeg and
        /// SzemGond, TevIdo and idohossz. A DBNull in Datum, SzocSeg or SzemGond makes its cast
        /// throw.
        /// </summary>
        protected void Fill_Excel(DataTable DTadatok, ExcelPackage excel)
        {
            ExcelWorksheet workSheet = excel.Workbook.Worksheets[1];

            int excelsor = 4;

            foreach(DataRow row in DTadatok.Rows)
            {
                workSheet.Row(excelsor).CustomHeight = true;               
                One_Cell_Center(workSheet, 1, excelsor, row["Sorszam"].ToString());
                One_Cell_Center(workSheet, 2, excelsor, ((DateTime)row["Datum"]).ToShortDateString());
                One_Cell_Left(workSheet, 3, excelsor, row["TevNev"].ToString());
                workSheet.Cells[excelsor, 3].Style.WrapText = true;

                // The two boolean columns become an "X" mark or an empty framed cell in columns 4
                // and 5.
                if ((bool)row["SzocSeg"])               
                    One_Cell_Center(workSheet, 4, excelsor, "X");                
                else
                    One_Cell_Center(workSheet, 4, excelsor, "");

                if ((bool)row["SzemGond"])               
                    One_Cell_Center(workSheet, 5, excelsor, "X");               
                else
                    One_Cell_Center(workSheet, 5, excelsor, "");

                One_Cell_Center(workSheet, 6, excelsor, row["TevIdo"].ToString());
                One_Cell_Center(workSheet, 7, excelsor, row["idohossz"].ToString());
                // Columns 8 and 9 are written as empty framed cells to leave room for handwritten
                // signatures.
                One_Cell_Center(workSheet, 8, excelsor, "");
                One_Cell_Center(workSheet, 9, excelsor, "");
                excelsor++;
            }
            // After the loop excelsor points one past the last data row, so it is stepped back to
            // frame the table. For example, 3 data rows fill rows 4–6 and leave excelsor at 7; it
            // drops to 6 for the frame, then returns to 7. With no rows, the frame covers only
            // rows 1–3.
            excelsor--;
            workSheet.Cells[1, 1, excelsor, 9].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            // The row right after the data holds the dotted signature line, merged over columns
            // 6–9 and 30 high. The next row holds its caption, and both rows get one medium frame.
            excelsor++;

            //Cellák merge
            ExcelExportClass.cellmerge(workSheet, excelsor, 6, excelsor, 9);
            
            workSheet.Row(excelsor).Height = 30;
            One_Cell_Center(workSheet, 6, excelsor, "............................................................", false);

            excelsor++;
            //Cellák merge
            ExcelExportClass.cellmerge(workSheet, excelsor, 6, excelsor, 9);
            One_Cell_Center(workSheet, 6, excelsor, "szolgálat vezetőjének aláírása", false);

            //Keret
            workSheet.Cells[excelsor - 1, 1, excelsor, 9].Style.Border.BorderAround(ExcelBorderStyle.Medium);
        }

        /// <summary>
        /// All the work happens in the constructor, and it ends by writing the file into Response.
        /// </summary>
        public ClsPrintTevNap(DataTable DTadatok, string strUneve, HttpResponse Response)
        {
            ExcelPackage excel = new ExcelPackage();
            Create_TevNap_Excel(excel, strUneve);

            //Kimutatáshoz adatok
            Fill_Excel(DTadatok, excel);
                       
            // The xlsx MIME type together with an attachment disposition makes the browser
            // download the file as TevNaplo.xlsx.
            Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
            Response.AddHeader("content-disposition", "attachment;  filename=TevNaplo.xlsx");
            // The package is first saved to memory and then copied into the output stream.
            // Response.End stops the request, which in ASP.NET does so by throwing
            // ThreadAbortException, so the page code after this constructor does not run.
            using (MemoryStream MyMemoryStream = new MemoryStream())
            {
                excel.SaveAs(MyMemoryStream);
                MyMemoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
    }
}
