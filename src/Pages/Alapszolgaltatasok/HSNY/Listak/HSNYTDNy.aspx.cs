/*
 * Builds an Excel export of the fee records for a chosen month. It queries the log rows flagged
 * Feladva for that year and month, joined to the client name, and writes a merged title row, a
 * bold header row and one numbered row per record using EPPlus. The file is streamed to the
 * browser as an xlsx download, and the two helpers set a thin border with left or centred
 * alignment on a single cell.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System.Drawing;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYTDNy : System.Web.UI.Page
    {
        /// <summary>
        /// Only sets the menu caption; the export runs from ListButton_Click.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl PageNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            PageNameHolder.InnerText = "Házi segítségnyújtás/Listázás/Térítési díj nyilvántartás";
        }

        //vékony bal keret
        protected void set_thin_left(ExcelWorksheet workSheet, Int32 y, Int32 x)
        {
            // Draws a thin border around the single cell at row y, column x and left-aligns it.
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
        }

        //vékony keret, középre igazítva
        protected void set_thin_center(ExcelWorksheet workSheet, Int32 y, Int32 x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Nothing is exported until a month is chosen.
            if (!TargyHoSelMonth.VanDatum) return;
            Int32 nyil_ev = TargyHoSelMonth.GetDateTime.Year;
            Int32 nyil_ho = TargyHoSelMonth.GetDateTime.Month;
            SqlConnection act_con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            StringBuilder myselect = new StringBuilder();
            myselect.AppendLine("SELECT (u.Vez_Nev+' '+u.Uto_Nev) AS UgyfelNev,ISNULL(CONVERT(VARCHAR(10), u.SzulIdo, 102), '') AS SzulIdoS,");
            myselect.AppendLine("SzemTerDij,OsszOra,HaviDij");
            myselect.AppendLine("FROM HSNYTevekenysegNaplo TDH");
            myselect.AppendLine("LEFT OUTER JOIN SzeUgyfel u ON u.UgyfelID = TDH.UgyfelID");
            myselect.AppendLine(String.Format("WHERE TDH.Feladva=1 AND TDH.ev={0} AND TDH.honap={1}", nyil_ev, nyil_ho));
            myselect.AppendLine("ORDER BY UgyfelNev");
            SqlCommand UgyfelSC = act_con.CreateCommand();
            UgyfelSC.CommandText = myselect.ToString();
            SqlDataAdapter myda = new SqlDataAdapter(UgyfelSC);
            DataTable aktDataTable = new DataTable();
            // The connection is opened only if it is not already open and is closed right after
            // the fill.
            if (act_con.State != ConnectionState.Open) act_con.Open();
            myda.Fill(aktDataTable);
            act_con.Close();

            ExcelPackage excPack = new ExcelPackage();
            ExcelWorksheet workSheet = excPack.Workbook.Worksheets.Add("Házi segítségnyújtás - Térítési díj nyilvántartás");
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + "Házi segítségnyújtás - Térítési díj nyilvántartás";

            //Oszlopszélességek
            Int32[] cWidth = { 60, 20, 20, 20, 20 };
            // The widths go to columns 2 through 6, so column 1, the serial number, keeps the
            // default width.
            Int32 icWidth = 2;
            foreach (Int32 myWidth in cWidth)
            {
                workSheet.Column(icWidth).Width = myWidth;
                icWidth++;
            }
            Int32 excel_x;
            //A 2. sortól kezdünk
            Int32 excel_y = 2;
            // Header row 2 is made taller with wrapping, so the "\n" breaks in the header texts
            // show as line breaks.
            workSheet.Row(2).Height = 40;
            workSheet.Row(2).Style.WrapText = true;
            string[] avmezok = new string[] { "Sor-\nszám", "Név", "Szül.idő",
             "Térítési díj [Ft]", "Igénybevett órák\n száma", "Számolt díj[Ft]"};
            excel_x = 1;
            foreach (string aktmezo in avmezok)
            {
                workSheet.Cells[excel_y, excel_x].Value = aktmezo;
                workSheet.Cells[excel_y, excel_x].Style.Font.Bold = true;
                workSheet.Cells[excel_y, excel_x].Style.Font.Size = 12;
                workSheet.Cells[excel_y, excel_x].Style.Font.Name = "Arial";
                set_thin_center(workSheet, excel_y, excel_x);
                excel_x++;
            }
            // The loop leaves excel_x one past the last header column, 7 for six headers. After
            // the decrement, 6 is used to merge the title across row 1.
            excel_x--;
            using (var range = workSheet.Cells[1, 1, 1, excel_x])
            {
                range.Merge = true;
                range.Style.Border.BorderAround(ExcelBorderStyle.MediumDashDot);
            }
            // Months below 10 get a '0' before them and later months get a space; for example,
            // month 3 gives ".03" and month 11 gives ". 11".
            workSheet.Cells[1, 1].Value = String.Format("Házi segítségnyújtás - Térítési díj nyilvántartás: {0}.{1}{2}", nyil_ev, ((nyil_ho < 10) ? '0' : ' '), nyil_ho);
            workSheet.Cells[1, 1].Style.Font.Bold = true;
            workSheet.Cells[1, 1].Style.Font.Size = 16;
            workSheet.Cells[1, 1].Style.Font.Name = "Arial";
            workSheet.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            excel_y++;
            // Data starts on row 3 and ai is the serial number written to column 1.
            Int32 ai = 1;
            // The field order matches header columns 2 to 6.
            string[] avTomb = new string[] { "UgyfelNev", "SzulIdoS", "SzemTerDij", "OsszOra", "HaviDij" };
            foreach (DataRow sor in aktDataTable.Rows)
            {
                workSheet.Cells[excel_y, 1].Value = ai.ToString();
                workSheet.Cells[excel_y, 1].Style.Font.Bold = true;
                workSheet.Cells[excel_y, 1].Style.Font.Size = 12;
                workSheet.Cells[excel_y, 1].Style.Font.Name = "Arial";
                set_thin_center(workSheet, excel_y, 1);
                ai++;
                Int32 aii = 1;
                foreach (string akt in avTomb)
                {
                    workSheet.Cells[excel_y, (aii + 1)].Value = sor[akt];
                    workSheet.Cells[excel_y, (aii + 1)].Style.Font.Bold = true;
                    workSheet.Cells[excel_y, (aii + 1)].Style.Font.Size = 12;
                    workSheet.Cells[excel_y, (aii + 1)].Style.Font.Name = "Arial";
                    set_thin_left(workSheet, excel_y, (aii + 1));
                    aii++;
                }
                excel_y++;
            }
            // The workbook is saved to memory and written to the response with an xlsx content
            // type and attachment name. Response.End then ends the request.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=HSNYTerDijNyilv.xlsx");
                excPack.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
    }
}
