/*
 * Loads the responsible employees of one prevention service into Table and prepares a
 * SqlDataAdapter to write them back. Each row shows the employee's name and a job title, which is
 * mapped from the stored job id through a generated CASE expression. Only SzolgaltatasID and
 * DolgozoID are written back; the name and title columns are display-only. After Fill, Table is
 * keyed on FelelosID.
 */
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class Felelos
    {
        public DataTable Table;
        public SqlDataAdapter DataAdapter;
        public Felelos(int id, SqlConnection con)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // DISTINCT drops rows that are identical in every selected column. Rows still differ
            // if one employee has several job rows with different MunkakorNev values.
            sb.Append("SELECT DISTINCT PF.FelelosID,PF.SzolgaltatasID,D.DolgozoNev as DolgozoNev,PF.DolgozoID,");
            sb.Append("(CASE DMK.MunkakorID");
            // Each row of the text array adds WHEN column 1 THEN column 0. A job id with no match,
            // or no job row at all, gives a single space.
            for (int i = 0; i < synoro.Class.Szoveg.DolgozoTipusSz.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + synoro.Class.Szoveg.DolgozoTipusSz[i, 1] + "' THEN '" + synoro.Class.Szoveg.DolgozoTipusSz[i, 0] + "'");
            }
            sb.Append(" ELSE ' '");
            sb.Append(" END) AS MunkakorNev");
            sb.Append(" FROM CsGyJPrevenciosFelelosok PF");
            sb.Append(" LEFT OUTER JOIN Dolgozo D ON PF.DolgozoID = D.DolgozoID");
            sb.Append(" LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DMK ON DMK.DolgozoID=D.DolgozoID");
            // The int id is inlined as digits. The unqualified SzolgaltatasID resolves to PF, the
            // only joined table that has that column among those listed.
            sb.Append(" WHERE SzolgaltatasID = " + id.ToString());

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            DataAdapter = new SqlDataAdapter(cmd);

            sb = new System.Text.StringBuilder();
            sb.Append("INSERT INTO CsGyJPrevenciosFelelosok (SzolgaltatasID,DolgozoID)");
            sb.Append(" VALUES (@mySzolgaltatasID,@myDolgozoID)");
            // The output parameter bound to FelelosID carries the new identity back into the
            // inserted row during Update.
            sb.Append(" SELECT @myFelelosID = SCOPE_IDENTITY();");
            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            cmd.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            cmd.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");
            cmd.Parameters["@myFelelosID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = cmd;

            sb = new System.Text.StringBuilder();
            sb.Append("UPDATE CsGyJPrevenciosFelelosok SET SzolgaltatasID = @mySzolgaltatasID, DolgozoID = @myDolgozoID ");
            sb.Append(" WHERE FelelosID = @myFelelosID");
            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            cmd.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            cmd.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");
            // The original version is used, so the update is matched on the key as it was loaded.
            cmd.Parameters["@myFelelosID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = cmd;

            cmd = con.CreateCommand();
            cmd.CommandText = "DELETE FROM CsGyJPrevenciosFelelosok WHERE FelelosID = @myFelelosID";
            cmd.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");
            // Deleted rows have only original values, so this key must use
            // DataRowVersion.Original.
            cmd.Parameters["@myFelelosID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmd;
            Table = new DataTable();
            // The connection is opened only if it is closed. It is closed again after Fill
            // regardless of how it was passed in.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            // The key enables Table.Rows.Find by FelelosID. It requires every loaded row to have a
            // distinct, non-null FelelosID.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["FelelosID"] };
        }
    }
}
