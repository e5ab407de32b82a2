/*
 * Builds a filtered list of people in home-care service and sends it to the browser as an Excel
 * workbook. Load_data assembles a SELECT over the admission table, joined to client-with-address
 * data. It turns code columns into readable text with CASE expressions generated from the Szoveg
 * lookup arrays, and it appends one WHERE condition for each filter the user filled in. A second
 * pass adds each condition's parameter under a matching test. BtnLista_Click fills DTDataTable
 * through Load_data, then writes a header row and one row per record into an EPPlus sheet and
 * streams it out.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYEllatottLista : System.Web.UI.Page
    {
        private synoro.Class.IErrorMasterP MyMasterPage;

        private SqlConnection con;
        private DataTable DTDataTable;
        private SqlDataAdapter SDADataAdapter;

        protected void Page_Load(object sender, EventArgs e)
        {
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;

            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Lista/Ellátottak lista";

            // The dropdowns are filled only on the first request; on postbacks their items and
            // selection come back from view state.
            if (!IsPostBack)
            {
                NemeDDDB.FillFromArray(synoro.Class.Szoveg.Neme, true);
                DDDBGondozasiSzuk.FillFromArray(synoro.Class.Szoveg.HSNYGondozasiSzukseglet, true);
                HSNYJogcimDDDB.FillFromArray(synoro.Class.Szoveg.HSNYJogcimek, true);
            }

            // Handlers added in code are not kept between requests, so they are attached on every
            // load. When one fee checkbox is checked, its handler clears the other.
            CBDBFizet.CheckedChanged += CBDBFizet_CheckedChanged;
            CBDBNemFizet.CheckedChanged += CBDBNemFizet_CheckedChanged;
        }

        private void CBDBFizet_CheckedChanged(object sender, EventArgs e)
        {
            if (CBDBFizet.Checked)
            {
                CBDBNemFizet.Checked = false;
            }
        }

        private void CBDBNemFizet_CheckedChanged(object sender, EventArgs e)
        {
            if (CBDBNemFizet.Checked)
            {
                CBDBFizet.Checked = false;
            }
        }

        protected void Load_data()
        {
            StringBuilder StrSQL = new StringBuilder();

            StrSQL.AppendLine("SELECT UgyfelNevTitu,AnyjaNeve,TAJSzam,SzulIdoS,SzulHelyNev,UgyfelCim,SzulIdo");
            StrSQL.AppendLine(",(CASE Neme WHEN 1 THEN 'Férfi' ELSE 'Nő' END) AS NemeNev");
            // A missing end date becomes a far-future date, so open-ended entitlements count as
            // still running in every date comparison below.
            StrSQL.AppendLine(",JogosultsagKezd,ISNULL(JogosultsagVege,'2990.12.31') AS JogosultVege");
            StrSQL.AppendLine(",Megszunt,ISNULL(Megsz_HatKelte,'2990.12.31')");
            StrSQL.AppendLine(",(CASE HSNYJogcimID");
            // Generates one WHEN for each row of HSNYJogcimek, mapping the code in column 1 to the
            // label in column 0; an unknown code yields a single space.
            for (int i = 0; i < synoro.Class.Szoveg.HSNYJogcimek.GetLength(0); i++)
            {
                StrSQL.AppendLine(" WHEN '" + synoro.Class.Szoveg.HSNYJogcimek[i, 1] + "' THEN '" + synoro.Class.Szoveg.HSNYJogcimek[i, 0] + "'");
            }
            StrSQL.AppendLine(" ELSE ' '");
            StrSQL.AppendLine(" END) AS HSNYJogcimNev");
            StrSQL.AppendLine(",(CASE AktGondozasiSzuks");
            // HSNYGondozasiSzukseglet is a jagged array, so it is indexed as [i][1] and [i][0],
            // unlike the two-dimensional HSNYJogcimek above.
            for (int i = 0; i < synoro.Class.Szoveg.HSNYGondozasiSzukseglet.GetLength(0); i++)
            {
                StrSQL.AppendLine(" WHEN '" + synoro.Class.Szoveg.HSNYGondozasiSzukseglet[i][1] + "' THEN '" + synoro.Class.Szoveg.HSNYGondozasiSzukseglet[i][0] + "'");
            }
            StrSQL.AppendLine(" ELSE ' '");
            StrSQL.AppendLine(" END) AS GondozasiSzuksNev");
            StrSQL.AppendLine(",(CASE AktIngyenHSNY WHEN 1 THEN 'Térítési díjat nem fizet' ELSE 'Térítési díjat fizet' END) AS IngyenHSNYNev");

            StrSQL.AppendLine("FROM HSNYFelvetel HF");
            StrSQL.AppendLine("LEFT OUTER JOIN EtkUgyfelAdatokCimmel UV ON UV.UgyfelID = HF.UgyfelID AND UV.rontott = 0");
            StrSQL.AppendLine("WHERE HF.rontott = 0 ");

            // A dropdown value of "0" means no filter; any other value adds the condition here and
            // its parameter further down.
            if (!NemeDDDB.SelectedValue.Equals("0")) StrSQL.AppendLine("AND Neme = @myNeme");
            if (IDRSzuletett.VanDatumTol) StrSQL.AppendLine("AND SzulIdo>=@mySzuletettTol");
            if (IDRSzuletett.VanDatumIg) StrSQL.AppendLine("AND SzulIdo<=@mySzuletettIg");

            // The age range becomes birth-date bounds counted back from now. A minimum age of 65
            // gives a latest birth date of today minus 65 years (SzulIdo <= that). A maximum age
            // of 80, in the next block, gives an earliest birth date of today minus 80 years.
            DateTime dSzuletIg = System.DateTime.Now;
            if (NREletkora.TolText.Length > 0)
            {
                try
                {
                    int HomalyEv = System.Convert.ToInt32(NREletkora.TolText);
                    dSzuletIg = dSzuletIg.AddYears(-1 * HomalyEv);
                    StrSQL.AppendLine("AND SzulIdo<=@myEletkoraTol");
                }
                catch (Exception)
                {

                }
            }
            DateTime dSzuletTol = System.DateTime.Now;
            if (NREletkora.IgText.Length > 0)
            {
                try
                {
                    int HomalyEv = System.Convert.ToInt32(NREletkora.IgText);
                    dSzuletTol = dSzuletTol.AddYears(-1 * HomalyEv);
                    StrSQL.AppendLine("AND SzulIdo>=@myEletkoraIg");
                }
                catch (Exception)
                {

                }
            }
            // Overlap test for the service period: the entitlement must end on or after the range
            // start and begin on or before the range end.
            if (IDREllatasIdeje.VanDatumTol) StrSQL.AppendLine("AND ISNULL(JogosultsagVege,'2990.12.31') >= @myEllatasIdejeTol");
            if (IDREllatasIdeje.VanDatumIg) StrSQL.AppendLine("AND JogosultsagKezd <= @myEllatasIdejeIg");
            // These conditions filter on when the entitlement began and when it ends, and each
            // bound is applied on its own.
            if (IDREllatasKezdete.VanDatumTol) StrSQL.AppendLine("AND JogosultsagKezd >= @myEllatasKezdeteTol");
            if (IDREllatasKezdete.VanDatumIg) StrSQL.AppendLine("AND JogosultsagKezd <= @myEllatasKezdeteIg");
            if (IDREllatasVege.VanDatumTol) StrSQL.AppendLine("AND ISNULL(JogosultsagVege,'2990.12.31') >= @myEllatasVegeTol");
            if (IDREllatasVege.VanDatumIg) StrSQL.AppendLine("AND ISNULL(JogosultsagVege,'2990.12.31') <= @myEllatasVegeIg");

            // Keeps only entitlements running on the chosen day, with a missing end date treated
            // as far future.
            if (IDEllatasNapon.VanDatum) StrSQL.AppendLine("AND (@myEllatasNapon BETWEEN JogosultsagKezd AND ISNULL(JogosultsagVege,'2990.12.31'))");

            if (HSNYJogcimDDDB.SelectedValue != "0") StrSQL.AppendLine("AND HSNYJogcimID=@myHSNYJogcimID");
            if (DDDBGondozasiSzuk.SelectedValue != "0") StrSQL.AppendLine("AND AktGondozasiSzuks=@myGondozasiSzuks");
            // The checkbox filters compare with constants, so they need no parameters.
            // AktIngyenHSNY=0 selects payers and 1 selects non-payers, matching the IngyenHSNYNev
            // text built in the SELECT.
            if (CheckBoxDBH4.Checked) StrSQL.AppendLine("AND AktVarBentlak=1");
            if (CBDBFizet.Checked) StrSQL.AppendLine("AND AktIngyenHSNY=0");
            if (CBDBNemFizet.Checked) StrSQL.AppendLine("AND AktIngyenHSNY=1");

            SqlCommand com = con.CreateCommand();
            com.CommandText = StrSQL.ToString();

            // Each parameter is added under the same test as its condition above. Changing one
            // test without the other puts the query text and its parameters out of step.
            if (!NemeDDDB.SelectedValue.Equals("0")) com.Parameters.AddWithValue("@myNeme", NemeDDDB.SelectedValue);
            if (IDRSzuletett.VanDatumTol) com.Parameters.AddWithValue("@mySzuletettTol", IDRSzuletett.GetDateTimeTol);
            if (IDRSzuletett.VanDatumIg) com.Parameters.AddWithValue("@mySzuletettIg", IDRSzuletett.GetDateTimeIg);

            if (NREletkora.TolText.Length > 0)
            {
                com.Parameters.AddWithValue("@myEletkoraTol", dSzuletIg);
            }
            if (NREletkora.IgText.Length > 0)
            {
                com.Parameters.AddWithValue("@myEletkoraIg", dSzuletTol);
            }
            if (IDREllatasIdeje.VanDatumTol) com.Parameters.AddWithValue("@myEllatasIdejeTol", IDREllatasIdeje.GetDateTimeTol);
            if (IDREllatasIdeje.VanDatumIg) com.Parameters.AddWithValue("@myEllatasIdejeIg", IDREllatasIdeje.GetDateTimeIg);
            if (IDREllatasKezdete.VanDatumTol) com.Parameters.AddWithValue("@myEllatasKezdeteTol", IDREllatasKezdete.GetDateTimeTol);
            if (IDREllatasKezdete.VanDatumIg) com.Parameters.AddWithValue("@myEllatasKezdeteIg", IDREllatasKezdete.GetDateTimeIg);
            if (IDREllatasVege.VanDatumTol) com.Parameters.AddWithValue("@myEllatasVegeTol", IDREllatasVege.GetDateTimeTol);
            if (IDREllatasVege.VanDatumIg) com.Parameters.AddWithValue("@myEllatasVegeIg", IDREllatasVege.GetDateTimeIg);

            if (IDEllatasNapon.VanDatum) com.Parameters.AddWithValue("@myEllatasNapon", IDEllatasNapon.GetDateTime);

            if (HSNYJogcimDDDB.SelectedValue != "0") com.Parameters.AddWithValue("@myHSNYJogcimID", HSNYJogcimDDDB.SelectedValue);
            if (DDDBGondozasiSzuk.SelectedValue != "0") com.Parameters.AddWithValue("@myGondozasiSzuks", DDDBGondozasiSzuk.SelectedValue);

            this.SDADataAdapter = new SqlDataAdapter(com);
            this.DTDataTable = new DataTable();
            // The connection is opened only if needed and closed right after Fill, so it is not
            // held open after the data is loaded.
            if (con.State != System.Data.ConnectionState.Open) con.Open();

            this.SDADataAdapter.Fill(this.DTDataTable);

            con.Close();
        }


        protected void BtnLista_Click(object sender, EventArgs e)
        {
            Load_data();

            //Excelbe kiírjuk az adatokat
            ExcelPackage Ep = new ExcelPackage();
            ExcelWorksheet Sheet = Ep.Workbook.Worksheets.Add("Ellátottak lista");
            Sheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Ellátottak lista";

            //0=Portrait, 1=Lanscape
            Sheet.PrinterSettings.Orientation = eOrientation.Landscape;
            //PaperSize.A4=9
            Sheet.PrinterSettings.PaperSize = ePaperSize.A4;

            //fejlécek létrehozásaX
            string[] oszlopnev = { "Ellátott neve", "Anyja neve", "Neme", "Szül.idő", "Szül.hely", "Címe", "Szolgáltatás formája","Gondozási szükséglet","" };
            // The three arrays are matched by position: header text, source column and width for
            // each sheet column. The width is read as oszlopszelesseg[j - 1], so all three must
            // keep the same length. The last header is empty and sits above the fee text column.
            string[] nevOszlop = { "UgyfelNevTitu", "AnyjaNeve", "NemeNev", "SzulIdoS", "SzulHelyNev", "UgyfelCim", "HSNYJogcimNev", "GondozasiSzuksNev", "IngyenHSNYNev"};
            int[] oszlopszelesseg = { 30, 30, 14, 20, 30, 60, 30, 30, 30};

            // Row 1 holds the headers. i is advanced once after the header loop, so data starts at
            // row 2.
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
                    // Every value is written in its string form, so dates and numbers reach Excel
                    // as text.
                    Sheet.Cells[i, j].Value = dr[feldolgoz].ToString();
                    j++;
                }
                i++;
            }

            using (var memoryStream = new MemoryStream())
            {
                // The workbook is saved to memory and copied to the response as a download.
                // Response.End ends the request there, so nothing else is rendered after the file.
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
