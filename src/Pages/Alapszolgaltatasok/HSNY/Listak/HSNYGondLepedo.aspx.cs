/*
 * Builds a one-month care-log spreadsheet with EPPlus and streams it to the browser as a download.
 * When the list button is clicked, the chosen month is validated, and every HSNYTevekenysegNaplo
 * row for that year and month is read with the client name joined in, ordered by name. One sheet
 * is laid out with a merged title row, a header row with one narrow column per day of the month,
 * and one row per client. Each client row shows the SzemOra value of each day, followed by three
 * totals worked out while the days are looped. The two set_thin helpers give an already filled
 * cell a thin outline and an alignment.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using synoro.Class;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using OfficeOpenXml.Style;
namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYGondLepedo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ((System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Listázás/Gondozási napló exportálása";
        }
        /// <summary>
        /// Outlines cell (row y, column x) thinly and aligns it left. Here y is the row and x the
        /// column, the opposite of the click handler, which passes its own x as the row.
        /// </summary>
        protected void set_thin_left(ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
        }
        /// <summary>
        /// Same as set_thin_left but centres the cell; it is used for the day columns and the
        /// serial numbers.
        /// </summary>
        protected void set_thin_center(ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }
        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Error display is switched on before validating, so a missing or bad month shows its
            // message. The handler then returns without output if the AlapAdatok group fails or no
            // date was picked.
            TargyHoSelMonth.Set_Show_Errors(true);
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) { return; }
            if (!TargyHoSelMonth.VanDatum) { return; }
            // The catalog name comes from the Catalog cookie, which must be present; reading Value
            // on a missing cookie throws.
            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            DateTime VanDatum = TargyHoSelMonth.GetDateTime;
            int vanEv = VanDatum.Year;
            int vanHonap = VanDatum.Month;
            // The month length sets how many day columns are drawn. For a non-leap February
            // UtolsoNap is 28, so days fill columns 3 to 30 and the totals fill 31, 32 and 33.
            int UtolsoNap = System.DateTime.DaysInMonth(vanEv, vanHonap);
            DateTime Tol = new DateTime(vanEv, vanHonap, 1);
            DateTime Ig = new DateTime(vanEv, vanHonap, UtolsoNap);

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT (u.Vez_Nev+' '+u.Uto_Nev) AS UgyfelNev,");
            // All 31 SzemOra/SzocOra pairs are selected whatever the month. Only the first
            // UtolsoNap pairs are read later, but the table must hold all 31 of each.
            for (int nap = 1; nap < 32; nap++)
            {
                sbSql.Append(string.Format("SzemOra{0},SzocOra{1},", nap, nap));
            }
            sbSql.AppendLine("OsszOra,HaviDij,Feladva FROM HSNYTevekenysegNaplo TN");
            sbSql.AppendLine("LEFT OUTER JOIN SzeUgyfel u ON u.UgyfelID = TN.UgyfelID");
            // The outer join keeps log rows with no matching client; such rows come back with a
            // null UgyfelNev.
            sbSql.AppendLine(string.Format(" WHERE TN.ev={0} AND TN.honap={1}", vanEv, vanHonap));
            sbSql.AppendLine(" ORDER BY UgyfelNev");
            // An empty result leaves the sheet with only the title and header rows.
            DataTable DTdolgozok = DataBaseFuncClass.RetriveWholeTable(sbSql.ToString(), con);
            ExcelPackage xlPackage = new ExcelPackage();
            ExcelWorksheet workSheet = xlPackage.Workbook.Worksheets.Add("Házi segítségnyújtás gondozási napló");
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Házi segítségnyújtás gondozási napló";
            workSheet.Column(2).Width = 60;
            using (ExcelRange tartomany = workSheet.Cells[1, 1, 1, UtolsoNap + 4])
            {
                tartomany.Merge = true;
                tartomany.Style.Border.BorderAround(ExcelBorderStyle.Medium);
            }
            workSheet.Row(1).Height = 60;
            // Single-digit months get a leading zero, so for month 3 the title ends in .03.
            workSheet.Cells[1, 1].Value = String.Format("Házi segítségnyújtás gondozási napló: {0}.{1}{2}",vanEv,vanHonap<10?'0':' ',vanHonap);
            workSheet.Cells[1, 1].Style.Font.Bold = true;
            workSheet.Cells[1, 1].Style.Font.Size = 16;
            workSheet.Cells[1, 1].Style.Font.Name = "Arial";
            workSheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[1, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            // From here x is the current sheet row: 2 for the header, then one more for each
            // client.
            int x = 2;
            workSheet.Row(2).Height = 60;
            workSheet.Row(2).Style.WrapText = true;
            workSheet.Cells[x, 1].Value = "Sor-\nszám";
            workSheet.Cells[x, 1].Style.Font.Bold = true;
            workSheet.Cells[x, 1].Style.Font.Size = 12;
            workSheet.Cells[x, 1].Style.Font.Name = "Arial";
            set_thin_left(workSheet, x, 1);
            workSheet.Cells[x, 2].Value = "Gondozott Neve";
            workSheet.Cells[x, 2].Style.Font.Bold = true;
            workSheet.Cells[x, 2].Style.Font.Size = 12;
            workSheet.Cells[x, 2].Style.Font.Name = "Arial";
            set_thin_left(workSheet, x, 2);
            for (int d = 1; d <= UtolsoNap; d++)
            {

                workSheet.Column(d + 2).Width = 6;
                workSheet.Cells[x, d + 2].Value = d;
                workSheet.Cells[x, d + 2].Style.Font.Bold = true;
                workSheet.Cells[x, d + 2].Style.Font.Size = 12;
                workSheet.Cells[x, d + 2].Style.Font.Name = "Arial";
                set_thin_center(workSheet, x, d + 2);
            }
            // y is the column after the last day, UtolsoNap + 3. The next two total columns follow
            // at +4 and +5.
            int y = UtolsoNap +3;

            workSheet.Column(y).Width = 15;
            workSheet.Cells[x, y].Value = "Tényleges gondozási óra";
            workSheet.Cells[x, y].Style.Font.Bold = true;
            workSheet.Cells[x, y].Style.Font.Size = 12;
            workSheet.Cells[x, y].Style.Font.Name = "Arial";
            set_thin_center(workSheet, x, y);
            y++;
            workSheet.Column(y).Width = 15;
            workSheet.Cells[x, y].Value = "Tárgyhavi díj összege [Ft]";
            workSheet.Cells[x, y].Style.Font.Bold = true;
            workSheet.Cells[x, y].Style.Font.Size = 12;
            workSheet.Cells[x, y].Style.Font.Name = "Arial";
            set_thin_center(workSheet, x, y);
            y++;
            workSheet.Column(y).Width = 15;
            workSheet.Cells[x, y].Value = "szociális segítés";
            workSheet.Cells[x, y].Style.Font.Bold = true;
            workSheet.Cells[x, y].Style.Font.Size = 12;
            workSheet.Cells[x, y].Style.Font.Name = "Arial";
            set_thin_center(workSheet, x, y);
            
            x++;
            int sorszam = 1;
            foreach (DataRow Row in DTdolgozok.Rows)
            {
                workSheet.Cells[x, 1].Value = sorszam;
                workSheet.Cells[x, 1].Style.Font.Bold = false;
                workSheet.Cells[x, 1].Style.Font.Size = 12;
                workSheet.Cells[x, 1].Style.Font.Name = "Arial";
                set_thin_center(workSheet, x, 1);
                workSheet.Cells[x, 2].Value = Row["UgyfelNev"];
                workSheet.Cells[x, 2].Style.Font.Bold = false;
                workSheet.Cells[x, 2].Style.Font.Size = 12;
                workSheet.Cells[x, 2].Style.Font.Name = "Arial";
                set_thin_left(workSheet, x, 2);
                // Emelo sums only the month's SzocOra hours, while OsszSzoc sums both kinds. With
                // day 1 at SzemOra 2 and SzocOra 1, and day 2 at SzemOra 1 and SzocOra 0, OsszSzoc
                // is 4 and Emelo is 1.
                decimal Emelo=0;
                decimal OsszSzoc = 0;
                for (int d = 1; d <= UtolsoNap; d++)
                {
                    // The cell takes the raw SzemOra value, so a null shows as an empty cell. The
                    // Convert.ToDecimal calls below, however, throw on DBNull, so every day column
                    // read must hold a value.
                    workSheet.Cells[x, d + 2].Value = Row[string.Format("SzemOra{0}",d)];
                    workSheet.Cells[x, d + 2].Style.Font.Bold = false;
                    workSheet.Cells[x, d + 2].Style.Font.Size = 12;
                    workSheet.Cells[x, d + 2].Style.Font.Name = "Arial";
                    set_thin_center(workSheet, x, d + 2);
                    Emelo += Convert.ToDecimal(Row[string.Format("SzocOra{0}", d)]);
                    OsszSzoc += Convert.ToDecimal(Row[string.Format("SzocOra{0}", d)]) + Convert.ToDecimal(Row[string.Format("SzemOra{0}", d)]);
                }
                // y is reset because the header section left it pointing at the last total column.
                y = UtolsoNap +3;
                workSheet.Cells[x, y].Value = OsszSzoc;
                workSheet.Cells[x, y].Style.Font.Bold = true;
                workSheet.Cells[x, y].Style.Font.Size = 12;
                workSheet.Cells[x, y].Style.Font.Name = "Arial";
                set_thin_left(workSheet, x, y);
                y++;
                // HaviDij is copied as read from the table, not computed here.
                workSheet.Cells[x, y].Value = Row["HaviDij"];
                workSheet.Cells[x, y].Style.Font.Bold = true;
                workSheet.Cells[x, y].Style.Font.Size = 12;
                workSheet.Cells[x, y].Style.Font.Name = "Arial";
                set_thin_left(workSheet, x, y);
                y++;
                workSheet.Cells[x, y].Value = Emelo;
                workSheet.Cells[x, y].Style.Font.Bold = true;
                workSheet.Cells[x, y].Style.Font.Size = 12;
                workSheet.Cells[x, y].Style.Font.Name = "Arial";
                set_thin_left(workSheet, x, y);
                x++;
                sorszam++;
            }
            // The package is saved into memory and written to the response as an xlsx attachment.
            // Response.End then ends the request, so no page markup follows the file bytes.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=HSNYGondNap.xlsx");
                xlPackage.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
            
        }
    }
}
