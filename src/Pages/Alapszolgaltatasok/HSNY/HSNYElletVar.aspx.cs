/*
 * Lists people waiting for home-care service whose application arrived on or before a chosen date,
 * and sends them to the browser as an Excel workbook. Load_data queries the application table
 * joined to client-with-address data, keeps only rows flagged as waiting with state 1, and fills
 * DTDataTable. BtnLista_Click validates the AlapAdatok group and calls Load_data. It then writes a
 * header row and one row per record into an EPPlus sheet and streams the sheet as a download.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYElletVar : System.Web.UI.Page
    {
        private synoro.Class.IErrorMasterP MyMasterPage;

        private SqlConnection con;
        private DataTable DTDataTable;
        private SqlDataAdapter SDADataAdapter;

        protected void Page_Load(object sender, EventArgs e)
        {
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;

            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Lista/Ellátásra várók";
        }

        protected void Load_data()
        {
            StringBuilder StrSQL = new StringBuilder();

            StrSQL.AppendLine("SELECT UgyfelNevTitu,AnyjaNeve,TAJSzam,SzulIdoS,SzulHelyNev,UgyfelCim,SzulIdo,HSNYK.BeerkezesDatuma");
            StrSQL.AppendLine(",(CASE Neme WHEN 1 THEN 'Férfi' ELSE 'Nő' END) AS NemeNev");

            StrSQL.AppendLine("FROM HSNYKerelem HSNYK");
            StrSQL.AppendLine("LEFT OUTER JOIN EtkUgyfelAdatokCimmel UV ON UV.UgyfelID = HSNYK.UgyfelID AND UV.rontott = 0");
            // Only live rows (rontott = 0) with VarEllat = 1 and Allapot = 1 are listed. The
            // address join is an outer join, so an applicant with no matching client row still
            // appears, with empty personal fields.
            StrSQL.AppendLine("WHERE HSNYK.rontott = 0 AND HSNYK.VarEllat=1 AND HSNYK.Allapot=1");

            // The cutoff is inclusive: an application received on the chosen date is listed.
            StrSQL.AppendLine("AND HSNYK.BeerkezesDatuma <= @myVarMikor");

            SqlCommand com = con.CreateCommand();
            com.CommandText = StrSQL.ToString();

            if (IDVarMikor.VanDatum) com.Parameters.AddWithValue("@myVarMikor", IDVarMikor.GetDateTime);

            this.SDADataAdapter = new SqlDataAdapter(com);
            this.DTDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open) con.Open();

            this.SDADataAdapter.Fill(this.DTDataTable);

            con.Close();
        }


        protected void BtnLista_Click(object sender, EventArgs e)
        {
            // Validation runs first, so the AlapAdatok validators can stop the export before any
            // query runs.
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid) return;

            Load_data();

            //Excelbe kiírjuk az adatokat
            ExcelPackage Ep = new ExcelPackage();
            ExcelWorksheet Sheet = Ep.Workbook.Worksheets.Add("Ellátásra várók lista");
            Sheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Ellátottak lista";

            //0=Portrait, 1=Lanscape
            Sheet.PrinterSettings.Orientation = eOrientation.Landscape;
            //PaperSize.A4=9
            Sheet.PrinterSettings.PaperSize = ePaperSize.A4;

            //fejlécek létrehozásaX
            string[] oszlopnev = { "Beérkezés időpontja", "Ellátásra váró neve", "Anyja neve", "Neme", "Szül.idő", "Szül.hely", "Címe" };
            // Headers, source columns and widths are paired by position, and each width is read as
            // oszlopszelesseg[j - 1]. The first column is the arrival date, with width 12.
            string[] nevOszlop = { "BeerkezesDatuma", "UgyfelNevTitu", "AnyjaNeve", "NemeNev", "SzulIdoS", "SzulHelyNev", "UgyfelCim" };
            int[] oszlopszelesseg = { 12, 30, 30, 14, 20, 30, 60 };

            int j = 1;
            int i = 1;
            foreach (string feldolgoz in oszlopnev)
            {
                Sheet.Cells[i, j].Value = feldolgoz;
                Sheet.Cells[i, j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                Sheet.Cells[i, j].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                Sheet.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                Sheet.Cells[i, j].Style.WrapText = true;
                Sheet.Column(j).Width = oszlopszelesseg[j - 1];
                j++;
            }
            i++;

            //sorok, cellák feltöltése
            foreach (DataRow dr in DTDataTable.Rows)
            {
                j = 1;
                foreach (string feldolgoz in nevOszlop)
                {
                    // Values are written as strings, so BeerkezesDatuma appears in its text form
                    // rather than as an Excel date.
                    Sheet.Cells[i, j].Value = dr[feldolgoz].ToString();
                    j++;
                }
                i++;
            }

            using (var memoryStream = new MemoryStream())
            {
                // The file goes out as an attachment, and Response.End ends the request after it.
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=Szamlazando.xlsx");

                Ep.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
    }
}
