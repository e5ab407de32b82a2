/*
 * Loads the CsGyJEgeszsAll rows of one UgyfelID into two DataTables: rows with Rontott 0 go to
 * UgyfelEgAllapotDataTable, and rows with Rontott 1 go to rontottTable. One adapter serves both.
 * The constructor first fills the main table with the Rontott 0 query, then swaps in the Rontott 1
 * query and fills the second table. The insert, update and delete commands stay the same
 * throughout, so either table can be passed to the adapter's Update.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class UgyfelEgAllapot
    {
        public DataTable UgyfelEgAllapotDataTable;
        /// <summary>
        /// Rows of the same UgyfelID whose Rontott flag is 1, loaded by the second select.
        /// </summary>
        public DataTable rontottTable;
        /// <summary>
        /// After construction, its SelectCommand is the Rontott 1 query, so a later Fill through it
        /// loads that set rather than the main one.
        /// </summary>
        public SqlDataAdapter UgyfelEgAllapotSqlDataAdapter;

        public UgyfelEgAllapot(int id, SqlConnection con)
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("SELECT EgAll.EgAllID, EgAll.UgyfelID, EgAll.Haziorvos, EgAll.OrvosElerheto, EgAll.OrvosCime, EgAll.MunkaKCsokk, EgAll.KovFelVizsg,EgAll.Rontott");
            sqlBuilder.AppendLine("FROM CsGyJEgeszsAll EgAll");
            sqlBuilder.AppendLine("WHERE EgAll.UgyfelID = @Ugyfelid");
            // A row whose Rontott is NULL matches neither this query nor the second one, so it
            // appears in neither table.
            sqlBuilder.Append(" AND EgAll.Rontott =  0");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuilder.ToString();
            cmd.Parameters.Add("@Ugyfelid", SqlDbType.Int);
            cmd.Parameters["@Ugyfelid"].Value = id;
            UgyfelEgAllapotSqlDataAdapter = new SqlDataAdapter(cmd);

            StringBuilder insertCmd = new StringBuilder();

            insertCmd.AppendLine("INSERT INTO CsGyJEgeszsAll (Haziorvos,OrvosElerheto,OrvosCime,UgyfelID,MunkaKCsokk,KovFelVizsg,Rontott)");
            insertCmd.AppendLine("VALUES (@myHaziorvos,@myOrvosElerheto,@myOrvosCime,@myUgyfelID,@myMunkaKCsokk,@myKovFelVizsg,@myRontott)");
            // The identity of the new row is returned through @myEgAllID, an output bound to
            // EgAllID, so inserted rows get their database key back.
            insertCmd.AppendLine("SELECT @myEgAllID = SCOPE_IDENTITY();");

            SqlCommand insertHCmd = con.CreateCommand();
            insertHCmd.CommandText = insertCmd.ToString();
            insertHCmd.Parameters.Add("@myHaziorvos", SqlDbType.VarChar, 50, "Haziorvos");
            insertHCmd.Parameters.Add("@myOrvosElerheto", SqlDbType.VarChar, 20, "OrvosElerheto");
            insertHCmd.Parameters.Add("@myOrvosCime", SqlDbType.VarChar, 50, "OrvosCime");
            insertHCmd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            insertHCmd.Parameters.Add("@myMunkaKCsokk", SqlDbType.Int, 0, "MunkaKCsokk");
            insertHCmd.Parameters.Add("@myKovFelVizsg", SqlDbType.DateTime, 0, "KovFelVizsg");
            // Rontott is written along with the rest of the row, so setting it to true and saving
            // moves the record into the second set on the next load.
            insertHCmd.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            insertHCmd.Parameters.Add("@myEgAllID", SqlDbType.Int, 0, "EgAllID");
            insertHCmd.Parameters["@myEgAllID"].Direction = ParameterDirection.Output;

            UgyfelEgAllapotSqlDataAdapter.InsertCommand = insertHCmd;

            StringBuilder updateCmd = new StringBuilder();

            updateCmd.AppendLine("UPDATE CsGyJEgeszsAll SET Haziorvos = @myHaziorvos,OrvosElerheto = @myOrvosElerheto,OrvosCime = @myOrvosCime,UgyfelID = @myUgyfelID,MunkaKCsokk = @myMunkaKCsokk,KovFelVizsg = @myKovFelVizsg,Rontott = @myRontott");
            updateCmd.AppendLine("WHERE EgAllID = @myEgAllID");

            SqlCommand updateHcmd = con.CreateCommand();
            updateHcmd.CommandText = updateCmd.ToString();
            updateHcmd.Parameters.Add("@myHaziorvos", SqlDbType.VarChar, 50, "Haziorvos");
            updateHcmd.Parameters.Add("@myOrvosElerheto", SqlDbType.VarChar, 20, "OrvosElerheto");
            updateHcmd.Parameters.Add("@myOrvosCime", SqlDbType.VarChar, 50, "OrvosCime");
            updateHcmd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            updateHcmd.Parameters.Add("@myMunkaKCsokk", SqlDbType.Int, 0, "MunkaKCsokk");
            updateHcmd.Parameters.Add("@myKovFelVizsg", SqlDbType.DateTime, 0, "KovFelVizsg");
            updateHcmd.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            updateHcmd.Parameters.Add("@myEgAllID", SqlDbType.Int, 0, "EgAllID");
            // The WHERE clause uses the original EgAllID, so the row as loaded is the one updated,
            // even if the key was changed in memory.
            updateHcmd.Parameters["@myEgAllID"].SourceVersion = DataRowVersion.Original;

            UgyfelEgAllapotSqlDataAdapter.UpdateCommand = updateHcmd;


            SqlCommand deleteCmd = con.CreateCommand();
            deleteCmd.CommandText = "DELETE FROM CsGyJEgeszsAll WHERE EgAllID = @myEgAllID";
            deleteCmd.Parameters.Add("@myEgAllID", SqlDbType.Int, 0, "EgAllID");
            // A deleted row exposes only original values, so the key is read from that version.
            deleteCmd.Parameters["@myEgAllID"].SourceVersion = DataRowVersion.Original;

            UgyfelEgAllapotSqlDataAdapter.DeleteCommand = deleteCmd;

            UgyfelEgAllapotDataTable = new DataTable();

            // The connection is opened only when needed and is closed after the fill; the same
            // happens again for the second fill.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            UgyfelEgAllapotSqlDataAdapter.Fill(UgyfelEgAllapotDataTable);
            con.Close();
            // The key is set after Fill so that Rows.Find by EgAllID works and duplicate keys are
            // rejected.
            UgyfelEgAllapotDataTable.PrimaryKey = new DataColumn[] { UgyfelEgAllapotDataTable.Columns["EgAllID"] };

            //ROntottak
            sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("SELECT EgAll.EgAllID, EgAll.UgyfelID, EgAll.Haziorvos, EgAll.OrvosElerheto, EgAll.OrvosCime, EgAll.MunkaKCsokk, EgAll.KovFelVizsg,EgAll.Rontott");
            sqlBuilder.AppendLine("FROM CsGyJEgeszsAll EgAll");
            sqlBuilder.AppendLine("WHERE EgAll.UgyfelID = @Ugyfelid");
            sqlBuilder.Append(" AND EgAll.Rontott = 1");

            cmd = con.CreateCommand();
            cmd.CommandText = sqlBuilder.ToString();
            cmd.Parameters.Add("@Ugyfelid", SqlDbType.Int);
            cmd.Parameters["@Ugyfelid"].Value = id;
            // Because SelectCommand is replaced here, the main table must already have been filled
            // before this line.
            UgyfelEgAllapotSqlDataAdapter.SelectCommand = cmd;
            rontottTable = new DataTable();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            UgyfelEgAllapotSqlDataAdapter.Fill(rontottTable);
            con.Close();
            // This table uses the same key as the main one, so rows in both can be looked up by
            // EgAllID.
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["EgAllID"] };
        }
    }
}
