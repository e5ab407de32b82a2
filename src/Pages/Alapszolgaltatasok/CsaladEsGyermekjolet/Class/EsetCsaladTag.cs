/*
 * Lists the other members of a client's family for a case journal entry, read-only. It finds the
 * family through the client's most recent family membership and excludes the client from the list.
 * Each member is joined to any per-case data row for that entry. No write commands are set, so the
 * adapter only fills CsTTable.
 */
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class EsetCsaladTag
    {
        public DataTable CsTTable;
        public SqlDataAdapter DataAdapter;
        public EsetCsaladTag(int EsetID, string UgyfelID, SqlConnection con)
        {
            // UgyfelID must not be null, because Length is read. An empty string becomes "0" and
            // is bound as a parameter.
            if (UgyfelID.Length == 0)
            {
                UgyfelID = "0";

            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("SELECT U.UgyfelID, U.UgyfelNev +' '+SzulIdoS + ");
            sb.Append("(CASE CsT.CsaladdalEgyuttEl WHEN 0 THEN ' (Nem a családdal él)' ELSE '' END)  AS UgyfelNev,");
            sb.Append("ISNULL(ECSTG.SzocSegID,0) AS SzocSegID,ISNULL(ECSTG.ID,0) AS ID,");
            // The CASE expression maps stored SzocSegID values to display names. Each array row
            // adds WHEN column 1 THEN column 0, and any other value gives a single space.
            sb.Append("(CASE SzocSegID");

            for (int i = 0; i < synoro.Class.Szoveg.SzocSegtev.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + synoro.Class.Szoveg.SzocSegtev[i, 1] + "' THEN '" + synoro.Class.Szoveg.SzocSegtev[i, 0] + "'");
            }
            sb.Append(" ELSE ' '");
            sb.Append(" END) AS SzocSegtevNev");

            sb.Append(" FROM SzeCsaladTag CsT");
            sb.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID");
            // EsetID is an int and is inlined as digits. ISNULL above turns a missing per-case row
            // into SzocSegID 0 and ID 0.
            sb.Append(" LEFT OUTER JOIN CsGyJEsetNaploCsalTagokAdat ECSTG ON ECSTG.CsalTagID = CsT.UgyfelID AND ECSTG.EsetNaploID=" + EsetID + "");
            sb.Append(" WHERE CsT.CsaladID = ");
            // The subquery picks the family of the client's highest TagID membership. If the
            // client has none, it yields NULL and no rows match.
            sb.Append("(SELECT TOP 1 SubCsT.CsaladID FROM SzeCsaladTag SubCsT WHERE SubCsT.UgyfelID = @myUgyfelID ORDER BY TagID DESC)");
            sb.Append(" AND CsT.UgyfelID <> @myUgyfelID");
            sb.Append(" ORDER BY CsT.UgyfelID");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.Add("@myUgyfelID", SqlDbType.VarChar, 50).Value = UgyfelID;
            DataAdapter = new SqlDataAdapter(cmd);

            CsTTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(CsTTable);
            con.Close();

        }
    }
}
