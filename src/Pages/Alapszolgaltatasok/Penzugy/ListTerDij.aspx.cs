/*
 * Exports the monthly TerDijHavi rows for the month chosen in TargyHoSelMonth, joined to client
 * data and sorted by name. The rows and ten column headings are passed to ExportExcelbe together
 * with the page Response.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Utils;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class ListTerDij : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Pénzügy/Térítési díjak exportálása";
        }


        protected void ListButton_Click(object sender, EventArgs e)
        {
            // If no month has been picked, the click does nothing.
            if (!this.TargyHoSelMonth.VanDatum)
            {
                return;
            }
            DateTime datum = this.TargyHoSelMonth.GetDateTime;
            int ev  = datum.Year;
            int honap  = datum.Month;

            DataTable myDataTable = new DataTable();
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT FIZ.UgyfelNev AS Nev,FIZ.SzulIdo,FIZ.Anyjaneve,");
            sb.Append("ev,honap,HatarIdo,FizetDij,HaviEtkDij,SzallDij,HSNYDij");
            sb.Append(" FROM TerDijHavi SzH");
            sb.Append(" INNER JOIN EtkUgyfelAdatok FIZ ON FIZ.UgyfelID = SzH.UgyfelID");
            // Only the year and month of the chosen date are used. For example, a date in month 3
            // of year Y gives WHERE ev=Y AND honap=3.
            sb.Append(string.Format(" WHERE ev={0} AND honap={1}",ev, honap));
            sb.Append(" ORDER BY Nev");
            // The database is chosen by the Catalog cookie. If that cookie is missing, reading
            // Value throws.
            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            myDataTable = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);

            // One heading for each of the ten SELECT columns, in the same order.
            string[] Head = new string[] {
                "Ellátott neve"
                , "Szül.idő"
                , "Anyja neve"
                , "Év"
                , "Hónap"
                , "Fizetési határidő"
                , "Fizetendő díj"
                , "Étkezés"
                , "Szállítás"
                , "Házi S.NY"
                };
            
            // The export runs in the constructor. The object is not used afterwards.
            ExportExcelbe EE = new ExportExcelbe(myDataTable, "Térítési díj törzslap", Head,this.Page.Response);
        }
    }
}
