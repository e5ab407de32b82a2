/*
 * Exports a monthly list of payers to Excel. For the selected month, it selects each fee record's
 * payer name, FizetDij and Hatralek, sorts by name and hands the table to ExportExcelbe along with
 * Hungarian column headings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using AjaxControlToolkit;

using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Utils;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class HaviKimut : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Pénzügy/Havi kimutatás";
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Nothing is exported when no month is selected.
            if (!TargyHoSelMonth.VanDatum)
                return;

            DateTime targyi_datum = TargyHoSelMonth.GetDateTime;
            int ev = targyi_datum.Year;
            int honap = targyi_datum.Month;

            DataTable dt = new DataTable();
            StringBuilder s = new StringBuilder();
            
            s.Append("SELECT FIZ.UgyfelNev AS Nev,");
            s.Append("FizetDij,Hatralek");
            s.Append(" FROM TerDijHavi SzH");
            // The name comes from MasFizetDijatID, not UgyfelID, so each row shows the payer.
            // Because this is an inner join, records without a matching payer row are left out.
            s.Append(" INNER JOIN EtkUgyfelAdatok FIZ ON FIZ.UgyfelID = SzH.MasFizetDijatID");

            s.Append(string.Format(" WHERE ev={0} AND honap={1}", ev, honap));
            s.Append(" ORDER BY Nev");
            
            SqlConnection conn = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            dt = DataBaseFuncClass.RetriveWholeTable(s.ToString(), conn);

            // The headings follow the SELECT column order: Nev, FizetDij, Hatralek.
            string[] oszlopnev = new string[] 
            { 
                "Név",
                "Fizetendő Díj",
                "Tartozik/követel"
            };

            // Constructing the exporter with the page Response drives the export; the instance is
            // not used further.
            ExportExcelbe b = new ExportExcelbe(dt, "Havi kimutatás", oszlopnev, Page.Response);
        }

    }
}
