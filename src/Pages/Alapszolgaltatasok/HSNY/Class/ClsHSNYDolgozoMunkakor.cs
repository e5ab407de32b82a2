/*
 * Builds a list of staff job assignments for one site (TelephelyID = id), with each employee's
 * name, a job title looked up from five code arrays and a readable work-schedule label. Only
 * assignments whose employee has rontott = 0 and aktiv = 1 are kept, sorted by name, and the table
 * is keyed by the assignment ID. No insert, update or delete command is configured, so the table
 * is filled for reading.
 */
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYDolgozoMunkakor : ClsTableBase
    {
        public ClsHSNYDolgozoMunkakor(int id, SqlConnection _con,string iMODUL)
            : base(_con)
        {

            
            StringBuilder SQL = new StringBuilder();
            SQL.Append("SELECT * FROM (SELECT D.ID,D.Munkarend,D.DolgozoID,D.MunkakorID,D.MunkaorakSzama,D.TelephelyID,");
            // Each scalar subquery must return at most one row per DolgozoID, otherwise the whole
            // SELECT fails.
            SQL.Append("(select DolgozoNev from HSNYDolgozoView HD where HD.DolgozoID = D.DolgozoID) AS DolgozoNev,");
            SQL.Append("(SELECT rontott FROM HSNYDolgozo HD WHERE HD.DolgozoID = D.DolgozoID) AS rontott,");
            SQL.Append("(SELECT aktiv FROM HSNYDolgozo HD WHERE HD.DolgozoID = D.DolgozoID) AS aktiv,");
            SQL.Append("(CASE MunkakorID");
           
            // Each array row is read as [i,1] = stored MunkakorID code and [i,0] = text shown. All
            // five arrays feed one CASE, so when a code appears in more than one array the
            // earliest WHEN wins. For example, a pair whose [i,1] is 7 and [i,0] is A shows A for
            // MunkakorID 7.
            for (int i = 0; i < Szoveg.CsGyJDolgozo1Tipus.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + Szoveg.CsGyJDolgozo1Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo1Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo2Tipus.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo3Tipus.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo4Tipus.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + Szoveg.CsGyJDolgozo4Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo4Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo5Tipus.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 0] + "'");
            }
            // An unmatched code shows a single space rather than NULL.
            SQL.Append(" ELSE ' '");
            SQL.Append(" END) AS MunkakorNev,");
            // Munkarend values other than 1, 2 or 3 give NULL, since this CASE has no ELSE.
            SQL.Append("(CASE D.Munkarend WHEN 1 THEN 'Napi' WHEN 2 THEN 'Heti' WHEN 3 THEN 'Havi' END) AS MunkarendNev");
            SQL.Append(" FROM HSNYDolgozoMunkakorData D");
            SQL.Append(" WHERE D.TelephelyID = "+ id.ToString());
            // This outer filter also drops assignments whose employee has no HSNYDolgozo row,
            // because the NULL subquery results fail both comparisons.
            SQL.Append(") aa WHERE rontott=0 AND aktiv = 1");
            SQL.Append(" ORDER BY DolgozoNev");
            
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = SQL.ToString();
            SDAdataAdapter = new SqlDataAdapter(cmd);

            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["ID"] };
        }
    }
}
