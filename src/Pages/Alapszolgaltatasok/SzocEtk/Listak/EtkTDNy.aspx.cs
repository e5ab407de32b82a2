/*
 * Exports the fee register of one month as an Excel workbook. ListButton_Click reads the year and
 * month from the month picker and selects the EtkezHavi rows marked Feladva=1 for that month,
 * together with client name and birth date. EPPlus lays these out as a merged title in row 1, bold
 * headers in row 2, and one numbered row per record from row 3. The workbook is then streamed to
 * the browser as TerDijNyilv.xlsx, and the response is ended.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.Listak
{
    public partial class EtkTDNy : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl ContentTitle = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
            ContentTitle.InnerText = @"Szociális Étkeztetés/Listák/Térítési díj nyilvántartás";
        }

        /// <summary>
        /// These are the same cell-styling helpers as on the listing page: a thin border around one
        /// cell, with left or centre alignment.
        /// </summary>
        protected void set_thin_left(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
        }

        protected void set_thin_center(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Without a chosen month the click does nothing: no query and no file.
            if (!TargyHoSelMonth.VanDatum) return;

            int Ev = TargyHoSelMonth.GetDateTime.Year;
            int Honap = TargyHoSelMonth.GetDateTime.Month;

            SqlConnection _con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            StringBuilder SqlSzoveg = new StringBuilder();

            // SzulIdo becomes yyyy.mm.dd text (style 102), or an empty string when missing. The
            // left join keeps fee rows whose client has no match in the view, leaving their client
            // columns empty.
            SqlSzoveg.AppendLine($@"SELECT u.TitulusNev,u.UgyfelNev,ISNULL(CONVERT(VARCHAR(10), u.SzulIdo, 102), '') AS SzulIdoS,");
            SqlSzoveg.AppendLine($@"SzemTerDij,OsszNap,SzallDij,SzallNap,SzallDijSzab,SzabSzallNap,HaviDij");
            SqlSzoveg.AppendLine($@"FROM EtkezHavi TDH");
            SqlSzoveg.AppendLine($@"LEFT OUTER JOIN EtkUgyfelAdatokCimmel u ON u.UgyfelID = TDH.UgyfelID");
            // Year and month are ints and are written straight into the SQL text.
            SqlSzoveg.AppendLine($@"WHERE TDH.Feladva=1 AND TDH.ev={Ev} AND TDH.honap={Honap}");
            SqlSzoveg.AppendLine($@"ORDER BY UgyfelNev");

            SqlCommand cmd = _con.CreateCommand();
            cmd.CommandText = SqlSzoveg.ToString();

            SqlDataAdapter adap = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();

            if (_con.State != ConnectionState.Open) _con.Open();
            adap.Fill(dt);
            _con.Close();

            OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage();

            OfficeOpenXml.ExcelWorksheet workSheet = excel.Workbook.Worksheets.Add("Szociális Étkeztetés - Térítési díj nyilvántartás");

            workSheet.HeaderFooter.OddHeader.CenteredText = @"&12&U&""Arial,Regular Bold"" Szociális Étkeztetés - Térítési díj nyilvántartás";

            #region Beállítjuk az oszlopok szélesség adatait                    

            // Widths are applied from column 2 onward, so column 1 (the serial number) keeps the
            // default width, and the first value, 20, goes to the TitulusNev column.
            int[] Oszlopszelessegek = { 20, 60, 20, 40, 20, 20, 20, 20, 20, 20, 30 };
            int index = 2;
            foreach (int ind in Oszlopszelessegek)
            {
                workSheet.Column(index).Width = ind;
                index++;
            }
            #endregion Beállítjuk az oszlopok szélesség adatait

            int SorIndex = 2;
            // Row 2 holds the headers; the taller height with wrapping lets the "\n" in names such
            // as "Sor-\nszám" show as two lines.
            workSheet.Row(2).Height = 60;
            workSheet.Row(2).Style.WrapText = true;

            #region FejlecTomb

            string[] FejlecNevekTomb = { "Sor-\nszám" ,"TitulusNev","Név","Szül.idő","Térítési díj [Ft]" ,"Igénybevett napok\n száma",
                "Szállítási díj  [Ft]","Szállítási napok\n száma",
                "Szállítási díj szabadnapon  [Ft]",  "Szállítási szabadnapok száma","Számolt díj[Ft]"};
            #endregion FejlecTomb

            int Oszlopindex = 1;
            foreach (string fnev in FejlecNevekTomb)
            {
                workSheet.Cells[SorIndex, Oszlopindex].Value = fnev;
                workSheet.Cells[SorIndex, Oszlopindex].Style.Font.Bold = true;
                workSheet.Cells[SorIndex, Oszlopindex].Style.Font.Size = 12;
                workSheet.Cells[SorIndex, Oszlopindex].Style.Font.Name = "Arial";

                set_thin_center(workSheet, SorIndex, Oszlopindex);
                Oszlopindex++;
            }

            // After the loop Oszlopindex is one past the last header (12 for the 11 headers), so
            // it steps back to 11 and the row 1 title is merged across columns 1 to 11.
            Oszlopindex--;

            using (OfficeOpenXml.ExcelRange range = workSheet.Cells[1, 1, 1, Oszlopindex])
            {
                range.Merge = true;
                range.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Medium);
            }

            // A month below 10 gets a leading '0', so month 3 prints as 03; for months 10 to 12, a
            // space character is placed before the number instead.
            workSheet.Cells[1, 1].Value = $@"Szociális Étkeztetés - Térítési díj nyilvántartás: {Ev}." + (Honap < 10 ? '0' : ' ') + $@"{Honap}";
            workSheet.Cells[1, 1].Style.Font.Bold = true;
            workSheet.Cells[1, 1].Style.Font.Size = 16;
            workSheet.Cells[1, 1].Style.Font.Name = "Arial";
            workSheet.Cells[1, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;

            SorIndex++;
            int sorszam = 1;

            // The ten keys fill columns 2 to 11 in this order, matching the headers after the
            // serial-number column. A key missing from the query result makes ro[key] throw.
            string[] kulcsTomb = { "TitulusNev","UgyfelNev","SzulIdoS", "SzemTerDij", "OsszNap", "SzallDij",
                "SzallNap", "SzallDijSzab",  "SzabSzallNap","HaviDij" };


            foreach (DataRow ro in dt.Rows)
            {
                // Column 1 gets a running serial number that starts at 1 and counts only exported
                // rows.
                workSheet.Cells[SorIndex, 1].Value = sorszam.ToString();
                workSheet.Cells[SorIndex, 1].Style.Font.Bold = true;
                workSheet.Cells[SorIndex, 1].Style.Font.Size = 12;
                workSheet.Cells[SorIndex, 1].Style.Font.Name = "Arial";
                set_thin_center(workSheet, SorIndex, 1);
                sorszam++;
                int OszlopIndex = 1;

                foreach (string key in kulcsTomb)
                {
                    workSheet.Cells[SorIndex, OszlopIndex + 1].Value = ro[key];
                    workSheet.Cells[SorIndex, OszlopIndex + 1].Style.Font.Bold = true;
                    workSheet.Cells[SorIndex, OszlopIndex + 1].Style.Font.Size = 12;
                    workSheet.Cells[SorIndex, OszlopIndex + 1].Style.Font.Name = "Arial";
                    set_thin_left(workSheet, SorIndex, OszlopIndex + 1);
                    OszlopIndex++;
                }
                SorIndex++;
            }

            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                // A fájl neve, amellyel le lesz töltve
                Response.AddHeader("content-disposition", "attachment;  filename=TerDijNyilv.xlsx");
                excel.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                // Response.End stops the page once the workbook bytes are flushed, so no page
                // markup is added to the downloaded file.
                Response.End();
            }


        }
    }
}
