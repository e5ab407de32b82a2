/*
 * Builds an Excel sheet of travel minutes per worker for the month chosen on the page and sends it
 * to the browser as a download. ListButton_Click checks the month selector and then runs two
 * queries: the first gets the workers who have any travel row in that month, and the second gets
 * every travel row of the month with its day number. It lays out a grid with one row per worker
 * and one column per day, fills the cells from the second query and adds a total column at the
 * end. The two set_thin helpers give a single cell a thin border and an alignment.
 */
#region

using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using synoro.Class;

#endregion

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYHaviUtido : Page
    {
        /// <summary>
        /// Sets the menu caption on the master page. This runs on every load, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((HtmlGenericControl) Master.FindControl("MenuNameHolder")).InnerText =
                "Házi segítségnyújtás/Listázás/Havi útidők exportálása";
        }

        /// <summary>
        /// y is the row and x is the column, both 1-based as EPPlus cell indexes are. The cell gets
        /// a thin border on all four sides and left alignment.
        /// </summary>
        protected void set_thin_left(ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
        }

        protected void set_thin_center(ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }

        /// <summary>
        /// Nothing is exported unless the "AlapAdatok" validation group passes. Errors are shown on
        /// the month selector.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            TargyHoSelMonth.Set_Show_Errors(true);
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;

            // With no month selected the click does nothing.
            if (!TargyHoSelMonth.VanDatum) return;

            // The database is chosen from the "Catalog" cookie, so that cookie has to be present
            // on the request.
            var connection = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            var dt = TargyHoSelMonth.GetDateTime;
            var year = dt.Year;
            var month = dt.Month;

            // The number of days sets the number of columns. For a 29-day month, days go in
            // columns 2 to 30 and the total goes in column 31.
            var DaysInMonth = DateTime.DaysInMonth(year, month);


            // Only workers with at least one travel row in the month get a sheet row, and sorting
            // by name sets the row order.
            var mit = new StringBuilder();
            mit.Append("SELECT DolgozoID,DolgozoNev FROM HSNYDolgozo");
            mit.Append(" WHERE DolgozoID IN (SELECT DolgozoID FROM HSNYDolgUtaz");
            mit.Append($" WHERE YEAR(UtazasDatuma)={year} AND MONTH(UtazasDatuma)={month}");
            mit.Append(" GROUP BY DolgozoID) ORDER BY DolgozoNev");

            var Dolgozok = DataBaseFuncClass.RetriveWholeTable(mit.ToString(), connection);

            // year and month are ints, so putting them straight into the SQL text only ever
            // inserts digits.
            var mit2 = new StringBuilder();
            mit2.Append("SELECT DolgozoID,DAY(UtazasDatuma) AS napja,UtazPerc FROM HSNYDolgUtaz");
            mit2.Append($" WHERE YEAR(UtazasDatuma)={year} AND MONTH(UtazasDatuma)={month}");

            var Utidok=DataBaseFuncClass.RetriveWholeTable(mit2.ToString(), connection);

            // If the month has no travel rows, no file is produced and the page simply renders
            // again.
            if (Utidok.Rows.Count > 0)
            {
                var pck = new ExcelPackage();
                var ws = pck.Workbook.Worksheets.Add("Házi segítségnyújtás havi útidők");
                ws.HeaderFooter.OddHeader.CenteredText =
                    "&12&U&\"Arial,Regular Bold\" Házi segítségnyújtás havi útidők";

                ws.Column(1).Width = 60;

                // The title row is merged across the name column, every day column and the total
                // column.
                using (var range = ws.Cells[1, 1, 1, DaysInMonth + 2])
                {
                    range.Merge = true;
                    range.Style.Border.BorderAround(ExcelBorderStyle.Medium);
                }

                ws.Cells[1, 1].Value = $"Házi segítségnyújtás havi útidők: {year}.{month}";
                ws.Cells[1, 1].Style.Font.Bold = true;
                ws.Cells[1, 1].Style.Font.Size = 16;
                ws.Cells[1, 1].Style.Font.Name = "Arial";
                ws.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;


                var y = 2;
                ws.Cells[y, 1].Value = "Dolgozó";
                ws.Cells[y, 1].Style.Font.Bold = true;
                ws.Cells[y, 1].Style.Font.Size = 12;
                ws.Cells[y, 1].Style.Font.Name = "Arial";
                set_thin_left(ws, y, 1);



                // Day numbers go in column i+1 because column 1 holds the worker names.
                for (var i = 1; i <= DaysInMonth; i++)
                {
                    ws.Column(i+1).Width = 6;
                    ws.Cells[y, i+1].Value = i;
                    ws.Cells[y, i+1].Style.Font.Bold = true;
                    ws.Cells[y, i+1].Style.Font.Size = 12;
                    ws.Cells[y, i+1].Style.Font.Name = "Arial";
                    set_thin_center(ws, y, i+1);
                }


                y++;

                // Maps a worker ID to its sheet row, so each travel row can be placed directly.
                // Add throws if the first query returns the same ID twice.
                var utidok = new System.Collections.Generic.Dictionary<int, int>();

                foreach (DataRow dr in Dolgozok.Rows)
                {
                    ws.Cells[y, 1].Value = dr["DolgozoNev"];
                    ws.Cells[y, 1].Style.Font.Bold = false;
                    ws.Cells[y, 1].Style.Font.Size = 12;
                    ws.Cells[y, 1].Style.Font.Name = "Arial";
                    set_thin_left(ws, y, 1);

                    // Every day cell starts at 0, so days with no travel show 0 rather than a
                    // blank cell.
                    for (var i = 1; i <= DaysInMonth; i++)
                    {
                        ws.Cells[y, i + 1].Value = 0;
                        ws.Cells[y, i + 1].Style.Font.Bold = true;
                        ws.Cells[y, i + 1].Style.Font.Size = 12;
                        ws.Cells[y, i + 1].Style.Font.Name = "Arial";
                        set_thin_center(ws, y, i + 1);
                    }

                    var dolg = Convert.ToInt32(dr["DolgozoID"]);

                    utidok.Add(dolg,y);

                    y++;
                }

                // Totals are indexed by sheet row number, and slots 0 to 2 are never used. With
                // three workers on rows 3, 4 and 5, y ends at 6 and the array has length 6.
                var utiö = new int[y];

                

                // Each travel row finds its worker's sheet row, writes its minutes in day column
                // x+1 and adds them to that row's total. The lookup only succeeds because the
                // worker query uses the same month filter in its IN subquery.
                foreach (DataRow dr in Utidok.Rows)
                {
                    var dolg = Convert.ToInt32(dr["DolgozoID"]);
                    var sor = utidok[dolg];
                    var x = Convert.ToInt16(dr["napja"]);
                    var p = Convert.ToInt16(dr["UtazPerc"]);
                    utiö[sor] = utiö[sor] + p;
                    ws.Cells[sor,x+1].Value = p;
                    
                }

                // The total column comes right after the last day column.
                ws.Column(DaysInMonth+2).Width = 20;

                ws.Cells[2, DaysInMonth+2].Value = "Összes [perc]";
                ws.Cells[2, DaysInMonth+2].Style.Font.Bold = true;
                ws.Cells[2, DaysInMonth+2].Style.Font.Size = 12;
                ws.Cells[2, DaysInMonth+2].Style.Font.Name = "Arial";
                set_thin_left(ws, 2, DaysInMonth + 2);

                // Rows 3 to y-1 are exactly the worker rows filled above.
                for (var i = 3; i < y; i++)
                {
                    ws.Cells[i, DaysInMonth + 2].Value = utiö[i];
                    ws.Cells[i, DaysInMonth + 2].Style.Font.Bold = true;
                    ws.Cells[i, DaysInMonth + 2].Style.Font.Size = 12;
                    ws.Cells[i, DaysInMonth + 2].Style.Font.Name = "Arial";
                    set_thin_left(ws, i, DaysInMonth + 2);
                }

                // The workbook is saved to memory and written to the response as an xlsx
                // attachment. Response.End stops any further page processing, so no page HTML is
                // added to the file.
                using (var memoryStream = new MemoryStream())
                {
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    Response.AddHeader("content-disposition", "attachment;  filename=HSNYUtido.xlsx");
                    pck.SaveAs(memoryStream);
                    memoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    Response.End();
                }
            }
        }
    }
}
