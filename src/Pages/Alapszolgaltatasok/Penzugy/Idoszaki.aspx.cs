/*
 * Lets the user pick a date range and exports the fee payments made in that range to an Excel
 * download. Each row joins the fee record with the client's personal data. The connection is
 * chosen from the Catalog cookie.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Utils;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class Idoszaki : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Pénzügy/Időszaki kimutatás";

        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // If either date is missing, the click does nothing.
            if (StartDatumaInputDate.VanDatum && EndDatumaInputDate.VanDatum)
            {
                string Honnan = StartDatumaInputDate.Text;
                string Hova = EndDatumaInputDate.Text;

                DataTable Tablazat = new DataTable();
                StringBuilder SQLbe = new StringBuilder();
                SQLbe.Append("SELECT FIZ.UgyfelNev AS Nev,FIZ.SzulIdo,FIZ.Anyjaneve,");
                SQLbe.Append("ev,honap,FizetMikor,FizetDij,HaviEtkDij,HSNYDij,Hatralek");
                SQLbe.Append(" FROM TerDijHavi SzH");
                SQLbe.Append(" INNER JOIN EtkUgyfelAdatok FIZ ON FIZ.UgyfelID = SzH.UgyfelID");
                // Both bounds are inclusive. The dates are sent as text parameters, so SQL Server
                // converts them when it compares them with FizetMikor.
                SQLbe.Append(" WHERE FizetMikor>=@Honnan AND FizetMikor<=@Hova");
                SQLbe.Append(" ORDER BY Nev");
                SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

                SqlCommand Parancs = con.CreateCommand();
                Parancs.CommandText = SQLbe.ToString();
                Parancs.Parameters.AddWithValue("@Honnan", Honnan);
                Parancs.Parameters.AddWithValue("@Hova", Hova);
                // Fill opens the connection and closes it again when the connection starts closed.
                new SqlDataAdapter(Parancs).Fill(Tablazat);

                // The ten labels follow the ten selected columns in order. For example, "Fizetendő
                // díj" heads FizetDij, and "Hátralék/Túlfizetés" heads Hatralek.
                var Fejlec = new String[] { "Ellátott neve", "Szül.idő","Anyja neve", "Év", "Hónap", "Befizetés dátuma", "Fizetendő díj", "Étkezés", "Házi S.NY","Hátralék/Túlfizetés" };
                ExportExcelbe ExcelExport = new ExportExcelbe(Tablazat, "Térítési díjak", Fejlec, this.Page.Response);


            }
        }
    }
}
