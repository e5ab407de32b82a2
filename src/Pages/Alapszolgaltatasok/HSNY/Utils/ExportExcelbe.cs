/*
 * Builds a one-sheet .xlsx from a DataTable and streams it straight to the HTTP response as a
 * download named Export.xlsx, all inside a constructor, so creating the object performs the whole
 * export. Both constructors write a bold title merged over rows 1 and 2, a header row from ONev,
 * then one row per DataRow, with every value written as text. The second constructor inserts a
 * merged row for each non-empty filter string between the title and the header. The widest text
 * per column is tracked while writing and applied at the end as 1.6 times that many characters.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Data;
using System.IO;
using System.Web;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Utils
{
    public class ExportExcelbe
    {
        /// <summary>
        /// This variant has no filter lines, so the header is fixed on row 3 and data starts on row
        /// 4.
        /// </summary>
        public ExportExcelbe(DataTable Adatok, string cime, string[] ONev,HttpResponse pResponse)
        {
            var excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(cime);
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + cime;

            // The title block spans rows 1 and 2 across every DataTable column, so a five-column
            // table merges A1:E2. The title value goes into the top-left cell of that merge.
            using (var range = workSheet.Cells[1, 1, 2, Adatok.Columns.Count]) {
                range.Merge = true;
                range.Style.Border.BorderAround(ExcelBorderStyle.Medium);
            }
            workSheet.Cells[1, 1].Value = cime;
            workSheet.Cells[1, 1].Style.Font.Bold = true;
            workSheet.Cells[1, 1].Style.Font.Size = 16;
            workSheet.Cells[1, 1].Style.Font.Name = "Arial";
            workSheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            int index_  = Adatok.Columns.Count;
            // Holds the longest text length seen per column. It is indexed from 0 while worksheet
            // columns start at 1, hence the i - 1 and sor_index - 1 offsets.
            int[] Oszlop_szelesseg = new int[index_];
            // Header labels are placed by position, and each label's length seeds its column's
            // width.
            for (int i = 1; i <= ONev.Length; i++)
            {
                workSheet.Cells[3, i].Style.Font.Bold = true;
                workSheet.Cells[3, i].Style.Font.Size = 12;
                workSheet.Cells[3, i].Style.Font.Name = "Arial";
                workSheet.Cells[3, i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[3, i].Value = ONev[i - 1];
                Oszlop_szelesseg[i - 1] = ONev[i - 1].Length;
            }

            int index_2 = 4;
            foreach (DataRow sor in Adatok.Rows)
            {
                int sor_index = 1;
                // Cells follow ItemArray order, so sheet columns match the DataTable column order.
                // An ONev label lines up with its data only when both lists have the same order.
                foreach (var oszlop in sor.ItemArray)
                {
                    workSheet.Cells[index_2, sor_index].Style.Font.Bold = true;
                    workSheet.Cells[index_2, sor_index].Style.Font.Size = 12;
                    workSheet.Cells[index_2, sor_index].Style.Font.Name = "Arial";
                    workSheet.Cells[index_2, sor_index].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                    
                    // Dates are written as short-date text in the current culture and reserve a
                    // width of at least 7 characters, whatever the string's actual length.
                    if (oszlop.GetType() == typeof(DateTime))
                    {
                        workSheet.Cells[index_2, sor_index].Value = ((DateTime)oszlop).ToShortDateString();
                        if (Oszlop_szelesseg[sor_index - 1] < 7)
                        {
                            Oszlop_szelesseg[sor_index - 1] = 7;
                        }
                    }
                    else

                    if (oszlop.GetType() == typeof(decimal))
                    {
                        // Decimals take the same path as the fallback below: they are written as
                        // ToString text, so Excel receives strings rather than numbers, and the
                        // column widens to the longest string.
                        string value = oszlop.ToString();
                        int hossz = value.Length;
                        workSheet.Cells[index_2, sor_index].Value = value;
                        if (Oszlop_szelesseg[sor_index - 1] <hossz)
                        {
                            Oszlop_szelesseg[sor_index - 1] = hossz;
                        }
                    }
                    else
                    {
                        // DBNull and every other type land here; DBNull becomes an empty string
                        // and leaves the width unchanged.
                        string value = oszlop.ToString();
                        int hossz = value.Length;
                        workSheet.Cells[index_2, sor_index].Value = value;
                        if (Oszlop_szelesseg[sor_index - 1] < hossz)
                        {
                            Oszlop_szelesseg[sor_index - 1] = hossz;
                        }
                    }
                    ++sor_index;
                }
                ++index_2;
            }
            // For example, header "Összeg" (6) with a longest value of "12345.50" (8) gives a
            // width of 1.6 × 8 = 12.8.
            for (var i = 0; i < index_; ++i)
            {
                workSheet.Column(i + 1).Width = 1.6 * Oszlop_szelesseg[i];
            }

            // The package is saved to memory before being copied to the output. Response.End then
            // stops the request once the file is sent.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                pResponse.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                pResponse.AddHeader("content-disposition", "attachment;  filename=Export.xlsx");
                excel.SaveAs(memoryStream);
                memoryStream.WriteTo(pResponse.OutputStream);
                pResponse.Flush();
                pResponse.End();
            }
        }
        /// <summary>
        /// Same layout as the constructor above, but each non-empty string in szurok gets its own
        /// merged, bold, centred row starting at row 3, which pushes the header and data down.
        /// Empty strings add no row.
        /// </summary>
        public ExportExcelbe(DataTable Adatok, string cime, string[] szurok, string[] ONev, HttpResponse pResponse)
        {
            var excel = new ExcelPackage();
            var workSheet = excel.Workbook.Worksheets.Add(cime);
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + cime;

            using (var range = workSheet.Cells[1, 1, 2, Adatok.Columns.Count])
            {
                range.Merge = true;
                range.Style.Border.BorderAround(ExcelBorderStyle.Medium);
            }
            workSheet.Cells[1, 1].Value = cime;
            workSheet.Cells[1, 1].Style.Font.Bold = true;
            workSheet.Cells[1, 1].Style.Font.Size = 16;
            workSheet.Cells[1, 1].Style.Font.Name = "Arial";
            workSheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            int index_ = Adatok.Columns.Count;
            int[] Oszlop_szelesseg = new int[index_];
            int sorIndex = 3;
            // For example, szurok = {"A", "", "B"} puts filter rows on rows 3 and 4, the header on
            // row 5, and the first data row on row 6.
            foreach (string szuro in szurok)    
            {
                if(szuro.Length > 0)
                {
                    using (var range = workSheet.Cells[sorIndex, 1, sorIndex, Adatok.Columns.Count])
                    {
                        range.Merge = true;
                        range.Style.Border.BorderAround(ExcelBorderStyle.Medium);
                    }
                    workSheet.Cells[sorIndex, 1].Value = szuro;
                    workSheet.Cells[sorIndex, 1].Style.Font.Bold = true;
                    workSheet.Cells[sorIndex, 1].Style.Font.Size = 12;
                    workSheet.Cells[sorIndex, 1].Style.Font.Name = "Arial";
                    workSheet.Cells[sorIndex, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    sorIndex++;
                }
            }
            for (int i = 1; i <= ONev.Length; i++)
            {
                workSheet.Cells[sorIndex, i].Style.Font.Bold = true;
                workSheet.Cells[sorIndex, i].Style.Font.Size = 12;
                workSheet.Cells[sorIndex, i].Style.Font.Name = "Arial";
                workSheet.Cells[sorIndex, i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[sorIndex, i].Value = ONev[i - 1];
                Oszlop_szelesseg[i - 1] = ONev[i - 1].Length;
            }
            // Data begins on the row after the header, wherever the filter rows left it.
            sorIndex++;
            foreach (DataRow sor in Adatok.Rows)
            {
                int sor_index = 1;
                foreach (var oszlop in sor.ItemArray)
                {
                    workSheet.Cells[sorIndex, sor_index].Style.Font.Bold = true;
                    workSheet.Cells[sorIndex, sor_index].Style.Font.Size = 12;
                    workSheet.Cells[sorIndex, sor_index].Style.Font.Name = "Arial";
                    workSheet.Cells[sorIndex, sor_index].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;

                    if (oszlop.GetType() == typeof(DateTime))
                    {
                        workSheet.Cells[sorIndex, sor_index].Value = ((DateTime)oszlop).ToShortDateString();
                        if (Oszlop_szelesseg[sor_index - 1] < 7)
                        {
                            Oszlop_szelesseg[sor_index - 1] = 7;
                        }
                    }
                    else

                    if (oszlop.GetType() == typeof(decimal))
                    {
                        string value = oszlop.ToString();
                        int hossz = value.Length;
                        workSheet.Cells[sorIndex, sor_index].Value = value;
                        if (Oszlop_szelesseg[sor_index - 1] < hossz)
                        {
                            Oszlop_szelesseg[sor_index - 1] = hossz;
                        }
                    }
                    else
                    {
                        string value = oszlop.ToString();
                        int hossz = value.Length;
                        workSheet.Cells[sorIndex, sor_index].Value = value;
                        if (Oszlop_szelesseg[sor_index - 1] < hossz)
                        {
                            Oszlop_szelesseg[sor_index - 1] = hossz;
                        }
                    }
                    ++sor_index;
                }
                ++sorIndex;
            }
            for (var i = 0; i < index_; ++i)
            {
                // The same 1.6 × characters rule applies. Columns past the end of ONev start at 0
                // and grow only from their data.
                workSheet.Column(i + 1).Width = (double)1.6 * Oszlop_szelesseg[i];
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                pResponse.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                pResponse.AddHeader("content-disposition", "attachment;  filename=Export.xlsx");
                excel.SaveAs(memoryStream);
                memoryStream.WriteTo(pResponse.OutputStream);
                pResponse.Flush();
                pResponse.End();
            }

        }
    }
}
