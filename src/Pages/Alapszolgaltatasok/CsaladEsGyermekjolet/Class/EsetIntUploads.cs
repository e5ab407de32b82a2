/*
 * Loads all attachment records of one case journal entry, with no Rontott filter, and prepares a
 * SqlDataAdapter for inserting, updating and deleting them. The constructor builds the select,
 * insert and update commands, fills Table, and then adds the delete command before keying Table on
 * ID. All three write commands run only when the caller later calls DataAdapter.Update. Their
 * parameters are bound by column name to Table's rows.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class EsetIntUploads
    {
        public DataTable Table;
        public SqlDataAdapter DataAdapter;
        public EsetIntUploads(int id, SqlConnection con)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("SELECT D.ID,D.FileName,D.EsetnaploID, D.Datum,D.Mentve,D.Path ");
            sb.Append(" FROM CsGyJEsetIntCsatolmanyok D ");
            // id is an int, so only digits are inlined, e.g. 15 gives WHERE D.EsetnaploID = 15.
            sb.Append(" WHERE D.EsetnaploID = " + id.ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            DataAdapter = new SqlDataAdapter(cmd);

            sb = new System.Text.StringBuilder();
            sb.Append("INSERT INTO CsGyJEsetIntCsatolmanyok (EsetnaploID,FileName,Datum,Mentve,Path)");
            sb.Append("VALUES (@myEsetnaploID,@myFileName,@myDatum,@MyMentve,@myPath)");
            // The identity is returned through @myID, bound to the ID column, so each inserted row
            // gets its database key after Update.
            sb.Append(" SELECT @myID = SCOPE_IDENTITY();");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            cmd.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            cmd.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            cmd.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            // FileName and Path are both declared as VarChar with size 400.
            cmd.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            cmd.Parameters["@myID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = cmd;

            sb = new System.Text.StringBuilder();
            sb.Append("UPDATE CsGyJEsetIntCsatolmanyok SET EsetnaploID = @myEsetnaploID,FileName=@myFileName,Datum=@myDatum,Mentve=@myMentve,Path=@myPath");
            sb.Append(" WHERE ID = @myID");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            cmd.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            cmd.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            cmd.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            cmd.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // The WHERE key comes from the original row version, so the record loaded by the
            // select is updated even if ID was changed in memory.
            cmd.Parameters["@myID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = cmd;

            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            // The delete command is assigned after Fill and Close. This order is harmless, because
            // the adapter uses it only during Update, and CreateCommand does not need an open
            // connection.
            cmd = con.CreateCommand();
            cmd.CommandText = "DELETE FROM CsGyJEsetIntCsatolmanyok WHERE ID = @myID";
            cmd.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // Deleted rows keep only original values, so the key must be read from that version.
            cmd.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmd;
            // The key lets Table.Rows.Find(id) locate an attachment. It needs ID to be non-null
            // and unique in the loaded rows.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ID"] };
        }
    }
}
