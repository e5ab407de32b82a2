/*
 * Loads, for one guardian id, the active clients linked through SzulokGyamVagyonkez, with their
 * name, birth data, mother's name and TAJ number. The constructor runs the query at once and fills
 * KepviseltekDataTable. The adapter stays public alongside the table.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;
using System.Text;

namespace synoro.Pages.UserControls
{
    public class KepviseltekClass
    {
        public DataTable KepviseltekDataTable;
        public SqlDataAdapter KepviseltekSqlDataAdapter;

        public KepviseltekClass(int id, SqlConnection con)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine("SELECT U.UgyfelID, U.UgyfelNev, SzulHelyNev, U.SzulIdo, U.AnyjaNeve,TAJSzam");
            query.AppendLine("FROM SzulokGyamVagyonkez Sz");
            query.AppendLine("LEFT OUTER JOIN UgyfelViewCsGyJ U ON Sz.UgyfelID = U.UgyfelID");
            query.AppendLine(string.Format("WHERE SzuloID = {0} AND U.Aktiv = 1", id));
            SqlCommand kepviselo = con.CreateCommand();
            kepviselo.CommandText = query.ToString();
            KepviseltekSqlDataAdapter = new SqlDataAdapter(kepviselo);
            KepviseltekDataTable = new DataTable();
            // Opens the connection only if needed, but closes it in every case after the fill.
            if (con.State != ConnectionState.Open) con.Open();
            KepviseltekSqlDataAdapter.Fill(KepviseltekDataTable);
            con.Close();
            KepviseltekDataTable.PrimaryKey = new DataColumn[] { KepviseltekDataTable.Columns["HHHID"] };
        }
    }
}
