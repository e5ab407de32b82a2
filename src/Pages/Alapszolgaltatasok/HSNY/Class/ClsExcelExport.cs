/*
 * Builds an .xlsx workbook one sheet at a time from DataTables and sends it to the browser as a
 * download. The constructor creates the shared package, each Create_Excel call adds one sheet to
 * it, and Export saves every sheet added so far, so all sheets must be created before Export is
 * called. Inside a sheet, a "d_" or "b_" prefix on a field name selects date or yes/no output for
 * that column. Every data cell is centred and thinly bordered.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Data;
using System.IO;
using System.Web;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsExcelExport
    {
        /// <summary>
        /// Shared package that collects every sheet added by Create_Excel until Export saves it to
        /// the response.
        /// </summary>
        public ExcelPackage excel;
        ExcelWorksheet workSheet;
        /// <summary>
        /// Writes text into column x, row y (EPPlus indexes cells as row, column). With keret the
        /// cell gets a thin border and is centred vertically; without it, the text sits at the
        /// bottom of the cell.
        /// </summary>
        protected void One_Cell_Center(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if(keret)
                workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            if (keret)
                workSheet.Cells[y, x].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            else
                workSheet.Cells[y, x].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Bottom;
        }

        /// <summary>
        /// Same as One_Cell_Center except that the text is left-aligned.
        /// </summary>
        protected void One_Cell_Left(ExcelWorksheet workSheet, int x, int y, string ertek,bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if (keret)
                workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
            if (keret)
                workSheet.Cells[y, x].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            else
                workSheet.Cells[y, x].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Bottom;
        }

        /// <summary>
        /// Adds a sheet named SheetName to the shared package. ColumnNames gives the header labels
        /// and FieldNames the matching DataTable columns; the two are paired by position, so the
        /// header in column 3 describes the third field name.
        /// </summary>
        public void Create_Excel(string SheetName, string Uzenet, string[] ColumnNames, string[] FieldNames, DataTable DTexport)
        {
            ExcelWorksheet workSheet = excel.Workbook.Worksheets.Add(SheetName);
            // Excel header codes set size 12, underline and the font before the sheet name in the
            // printed page header.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + SheetName;
            workSheet.PrinterSettings.Orientation = OfficeOpenXml.eOrientation.Landscape;
            workSheet.PrinterSettings.PaperSize = OfficeOpenXml.ePaperSize.A4;
            int colIndex = 1;
            int rowIndex = 1;

            // When Uzenet is non-empty, it fills row 1, merged across as many columns as there are
            // headers, and the headers move down to row 2. When it is empty, the headers take row
            // 1.
            if(Uzenet.Length>0)
            {
                using (var range = workSheet.Cells[rowIndex, 1, rowIndex, ColumnNames.Length])
                {
                    range.Merge = true;    }
                workSheet.Cells[rowIndex, colIndex].Value = Uzenet;
                workSheet.Cells[rowIndex, colIndex].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
                workSheet.Cells[rowIndex, colIndex].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                workSheet.Cells[rowIndex, colIndex].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                rowIndex++;
            }

            foreach (string fejlec in ColumnNames)
            {
                // The width starts at one more than the header length, and data cells can only
                // widen it. For example, header "Név" (3) gives 4, and a value "Budapest" (8)
                // later raises it to 9.
                workSheet.Column(colIndex).Width = 1 + fejlec.Length;
                workSheet.Cells[rowIndex, colIndex].Value = fejlec;
                workSheet.Cells[rowIndex, colIndex].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                workSheet.Cells[rowIndex, colIndex].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                workSheet.Cells[rowIndex, colIndex].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                colIndex++;
            }
            rowIndex++;

            foreach (DataRow dr in DTexport.Rows)
            {
                colIndex = 1;
                foreach (string fField in FieldNames)
                {
                    string export = "";
                    // A "d_" prefix means the rest of the name is the DataTable column, shown as a
                    // short date in the current culture. A value that cannot be cast to DateTime,
                    // such as DBNull, shows "-" instead.
                    if (fField.Substring(0, 2).Equals("d_"))
                    {
                        try
                        {
                            DateTime dt = (DateTime)dr[fField.Substring(2)];
                            export = dt.ToShortDateString();
                            if (workSheet.Column(colIndex).Width < 1 + export.Length)
                                workSheet.Column(colIndex).Width = 1 + export.Length;
                            One_Cell_Center(workSheet, colIndex, rowIndex, export);
                        }
                        catch (Exception) { One_Cell_Center(workSheet, colIndex, rowIndex, "-"); }
                    }
                    else
                    if (fField.Substring(0, 2).Equals("b_"))
                        try
                        {
                            // A "b_" prefix reads the column after the prefix as a bool and writes
                            // "Igen" for true, "Nem" for false and "?" when the cast fails. These
                            // cells never widen the column.
                            One_Cell_Center(workSheet, colIndex, rowIndex, (bool)dr[fField.Substring(2)] == true ? "Igen" : "Nem");
                        }
                        catch (Exception)
                        {
                            One_Cell_Center(workSheet, colIndex, rowIndex, "?");
                        }
                    else
                    {
                        // Any other field name is used whole as the column name and written as its
                        // ToString text, so DBNull becomes an empty string.
                        export = dr[fField].ToString();
                        if (workSheet.Column(colIndex).Width < 1 + export.Length)
                            workSheet.Column(colIndex).Width = 1 + export.Length;
                        One_Cell_Center(workSheet, colIndex, rowIndex, export);
                    }

                    colIndex++;
                }
                rowIndex++;
            }
        }

        public void Export(HttpResponse Response,string filename)
        {
            // The workbook is first saved to memory and then copied to the output, sent with the
            // xlsx MIME type as an attachment under the caller's filename. Response.End then stops
            // further processing of the request.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename="+ filename);
                excel.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);

                Response.Flush();
                Response.End();
            }
        }

        /// <summary>
        /// Creates the empty package that Create_Excel calls fill and Export sends.
        /// </summary>
        public ClsExcelExport()
        {
            excel = new ExcelPackage();
        }
    }
}
