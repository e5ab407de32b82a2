/*
 * Loads the review records of one case journal entry and prepares a SqlDataAdapter to write edits
 * back. Only rows with Rontott = 0 are selected. Each row also carries the reviewing employee's
 * name, looked up by FelulvVegzoDolgozoID. The constructor builds the select, then the insert,
 * update and delete commands bound to column names, and then fills DataTable keyed on FelulvID.
 * Callers change DataTable and call DataAdapter.Update to persist the changes.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class CselTervFelulv
    {
        public DataTable DataTable;
        public SqlDataAdapter DataAdapter;
        public CselTervFelulv(int id, SqlConnection con)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // DolgNev is display-only: it comes from the Dolgozo join and is empty when no
            // employee matches, because the join is LEFT OUTER.
            sb.Append("SELECT CsT.FelulvID,CsT.EsetnaploID,CsT.FelulvDatum,CsT.FelulvEredmeny,CsT.FelulvDontes,CsT.FelulvVegzoDolgozoID,D.DolgozoNev AS DolgNev");
            sb.Append(" FROM CsGyJCselTervFelulv CsT");
            sb.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = CsT.FelulvVegzoDolgozoID");
            // The id is an int, so only digits enter the text, e.g. 7 gives WHERE CsT.EsetnaploID
            // = 7.
            sb.Append(" WHERE CsT.EsetnaploID = " + id.ToString());
            // Only rows with Rontott = 0 are loaded. The insert below does not supply Rontott, so
            // a new row gets whatever value the database assigns to that column.
            sb.Append(" AND CsT.Rontott = 0");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            DataAdapter = new SqlDataAdapter(cmd);

            sb = new System.Text.StringBuilder();
            sb.Append("INSERT INTO CsGyJCselTervFelulv (EsetnaploID,FelulvDatum,FelulvEredmeny,FelulvDontes,FelulvVegzoDolgozoID)");
            // This text starts without a space and follows the closing parenthesis directly, which
            // SQL accepts.
            sb.Append("VALUES (@myEsetnaploID,@myFelulvDatum,@myFelulvEredmeny,@myFelulvDontes,@myFelulvVegzoDolgozoID)");
            // The identity of the new row is returned through @myFelulvID, whose source column is
            // FelulvID, so Update writes the key into the inserted row.
            sb.Append(" SELECT @myFelulvID = SCOPE_IDENTITY();");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd.Parameters.Add("@myFelulvDontes", SqlDbType.Int, 0, "FelulvDontes");
            cmd.Parameters.Add("@myFelulvVegzoDolgozoID", SqlDbType.Int, 0, "FelulvVegzoDolgozoID");
            cmd.Parameters.Add("@myFelulvDatum", SqlDbType.DateTime, 0, "FelulvDatum");
            // FelulvEredmeny is sent as VarChar with a declared size of 5000.
            cmd.Parameters.Add("@myFelulvEredmeny", SqlDbType.VarChar, 5000, "FelulvEredmeny");
            cmd.Parameters.Add("@myFelulvID", SqlDbType.Int, 0, "FelulvID");
            cmd.Parameters["@myFelulvID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = cmd;

            sb = new System.Text.StringBuilder();
            sb.Append("UPDATE CsGyJCselTervFelulv SET EsetnaploID = @myEsetnaploID,FelulvDatum = @myFelulvDatum,FelulvEredmeny = @myFelulvEredmeny,");
            sb.Append("FelulvDontes = @myFelulvDontes,FelulvVegzoDolgozoID=@myFelulvVegzoDolgozoID");
            sb.Append(" WHERE FelulvID = @myFelulvID");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd.Parameters.Add("@myFelulvDontes", SqlDbType.Int, 0, "FelulvDontes");
            cmd.Parameters.Add("@myFelulvVegzoDolgozoID", SqlDbType.Int, 0, "FelulvVegzoDolgozoID");
            cmd.Parameters.Add("@myFelulvDatum", SqlDbType.DateTime, 0, "FelulvDatum");
            cmd.Parameters.Add("@myFelulvEredmeny", SqlDbType.VarChar, 5000, "FelulvEredmeny");
            cmd.Parameters.Add("@myFelulvID", SqlDbType.Int, 0, "FelulvID");
            // The WHERE key is taken from the original version, so the statement targets the
            // record as it was loaded.
            cmd.Parameters["@myFelulvID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = cmd;

            cmd = con.CreateCommand();
            cmd.CommandText = "DELETE FROM CsGyJCselTervFelulv WHERE FelulvID = @myFelulvID";
            cmd.Parameters.Add("@myFelulvID", SqlDbType.Int, 0, "FelulvID");
            // A deleted row has only original values, so the key must be read from that version.
            cmd.Parameters["@myFelulvID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmd;

            DataTable = new DataTable();
            // The connection is opened only if needed. It is closed after Fill even when it
            // arrived open, so the caller must reopen it before reusing it.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // The key is set after Fill, so DataTable.Rows.Find(felulvId) can locate a review.
            // FelulvID must be non-null and unique among the loaded rows.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["FelulvID"] };
        }
    }
}
