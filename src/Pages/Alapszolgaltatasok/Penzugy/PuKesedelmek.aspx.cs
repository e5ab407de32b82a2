/*
 * Builds a list of TerDijHavi rows, filtered by up to six CheckBoxDB options, joined to client
 * data and sorted by UgyfelNev. The list is passed with its column headings to
 * ExportExcelbeSzumma, together with the page Response. When no box is checked, every row is
 * listed.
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
    public partial class PuKesedelmek : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Pénzügy/Késedelmek nyilvántartása";
        }


        protected void ListButton_Click(object sender, EventArgs e)
        {
            DataTable myDataTable = new DataTable();
            StringBuilder sb = new StringBuilder();

            // Style 102 formats HatarIdo as yyyy.mm.dd. A NULL date becomes an empty string.
            sb.Append("SELECT uf.UgyfelNev,uf.SzulIdoS,uf.AnyjaNeve,ISNULL(CONVERT(VARCHAR(10), HatarIdo, 102), '') AS EsedekessegeS,");
            sb.Append("FizetDij,Hatralek,");
            // Only the value 0 gives 'Nem'. Any other value, and also NULL, falls through to ELSE
            // and gives 'Igen'.
            sb.Append("(CASE Kiegyenlitett WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Kiegyen,");
            sb.Append("(CASE Elevult WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Elev,");
            sb.Append("(CASE Elengedett WHEN 0 THEN 'Nem' ELSE 'Igen' END) AS Eleng,");
            sb.Append("uf.UgyfelCim AS UgyfelCim");
            sb.Append(" FROM TerDijHavi TD");
            // The client is matched through MasFizetDijatID, not UgyfelID. The outer join keeps
            // rows with no match, and their client columns come back NULL.
            sb.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = TD.MasFizetDijatID");
            // 1=1 lets every filter below be appended with a leading AND.
            sb.Append(" WHERE 1=1");
            // The filters combine with AND. Checking both a flag and its Nem counterpart, for
            // example Kiegyenlitett and NemKiegyenlitett, asks for =1 AND =0 and returns no rows.
            if (this.KiegyenlitettCheckBoxDB.Checked)
            {
                sb.Append(" AND Kiegyenlitett=1");
            }
            if (this.ElevultCheckBoxDB.Checked)
            {
                sb.Append(" AND Elevult=1");
            }
            if (this.ElengedettCheckBoxDB.Checked)
            {
                sb.Append(" AND Elengedett=1");
            }
            if (this.NemKiegyenlitettCheckBoxDB.Checked)
            {
                sb.Append(" AND Kiegyenlitett=0");
            }
            if (this.NemElevultCheckBoxDB.Checked)
            {
                sb.Append(" AND Elevult=0");
            }
            if (this.NemElengedettCheckBoxDB.Checked)
            {
                sb.Append(" AND Elengedett=0");
            }
            sb.Append(" ORDER BY UgyfelNev");

            // The Catalog cookie selects the database. A missing cookie makes reading Value throw.
            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            myDataTable = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);

            // Ten headings, one for each SELECT column, in the same order.
            string[] Head = new string[] {
                "Tartozó neve"
                , "Szül.idő"
                , "Anyja neve"
                , "Esedékessége"
                , "Eredeti összeg"
                , "Aktuális hátralék"
                , "Kiegyenlített"
                , "Elévült"
                , "Elengedett"
                , "Címe"    };

            // The whole export runs in the constructor.
            ExportExcelbeSzumma EE = new ExportExcelbeSzumma(myDataTable, "Késedelmek", Head, this.Page.Response);
        }
    }
}
