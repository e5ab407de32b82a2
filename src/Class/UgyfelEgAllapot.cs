/*
 * Loads one client's CsGyJEgeszsAll rows into two DataTables, one for Rontott = 0 and one for
 * Rontott = 1, and prepares a single SqlDataAdapter whose insert, update and delete commands write
 * edits back by EgAllID. Both tables are filled in the constructor, which opens the connection if
 * needed and closes it after each Fill. Afterwards the adapter's select command is the Rontott = 1
 * query, while its write commands serve either table.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;


namespace synoro.Class
{
    public class UgyfelEgAllapot
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed by EgAllID.
        /// </summary>
        public System.Data.DataTable UgyfelEgAllapotDataTable;
        /// <summary>
        /// Rows with Rontott = 1, with the same columns and key.
        /// </summary>
        public System.Data.DataTable rontottTable;
        /// <summary>
        /// Shared by both tables; each write command finds its row only by EgAllID.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter UgyfelEgAllapotSqlDataAdapter;
        public UgyfelEgAllapot(int id,System.Data.SqlClient.SqlConnection con)
        {
            StringBuilder sb = new StringBuilder();            
            sb.AppendLine("SELECT EgAll.EgAllID, EgAll.UgyfelID, EgAll.Haziorvos, EgAll.OrvosElerheto, EgAll.OrvosCime, EgAll.MunkaKCsokk, EgAll.KovFelVizsg,EgAll.Rontott");
            sb.AppendLine("FROM CsGyJEgeszsAll EgAll");
            // The client ID is written into the SQL as digits; the AppendLine line breaks and the
            // leading space of the next part keep the clauses apart.
            sb.AppendLine("WHERE EgAll.UgyfelID = " + id.ToString());
            sb.Append(" AND EgAll.Rontott =  0");            

            System.Data.SqlClient.SqlCommand cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = sb.ToString();
            UgyfelEgAllapotSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmdSelect);

            //INSERT
            StringBuilder sbi = new StringBuilder();
            sbi.AppendLine("INSERT INTO CsGyJEgeszsAll (Haziorvos,OrvosElerheto,OrvosCime,UgyfelID,MunkaKCsokk,KovFelVizsg,Rontott)");
            sbi.AppendLine("VALUES (@myHaziorvos,@myOrvosElerheto,@myOrvosCime,@myUgyfelID,@myMunkaKCsokk,@myKovFelVizsg,@myRontott)");
            // SCOPE_IDENTITY returns the EgAllID created by this insert, and as an output
            // parameter it fills the new row's EgAllID during Update.
            sbi.AppendLine("SELECT @myEgAllID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand cmdInsert = con.CreateCommand();
            cmdInsert.CommandText = sbi.ToString();
            cmdInsert.Parameters.Add("@myHaziorvos", System.Data.SqlDbType.VarChar, 50, "Haziorvos");
            cmdInsert.Parameters.Add("@myOrvosElerheto", System.Data.SqlDbType.VarChar, 20, "OrvosElerheto");
            cmdInsert.Parameters.Add("@myOrvosCime", System.Data.SqlDbType.VarChar, 50, "OrvosCime");
            cmdInsert.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            cmdInsert.Parameters.Add("@myMunkaKCsokk", System.Data.SqlDbType.Int, 0, "MunkaKCsokk");
            cmdInsert.Parameters.Add("@myKovFelVizsg", System.Data.SqlDbType.DateTime, 0, "KovFelVizsg");
            // Rontott is written on insert and update, so setting it to true moves a record into
            // the flagged set the next time the tables are loaded.
            cmdInsert.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            cmdInsert.Parameters.Add("@myEgAllID", System.Data.SqlDbType.Int, 0, "EgAllID");
            cmdInsert.Parameters["@myEgAllID"].Direction = System.Data.ParameterDirection.Output;
            UgyfelEgAllapotSqlDataAdapter.InsertCommand = cmdInsert;
            //UPDATE
            StringBuilder sbu = new StringBuilder();
            sbu.AppendLine("UPDATE CsGyJEgeszsAll SET Haziorvos = @myHaziorvos,OrvosElerheto = @myOrvosElerheto,OrvosCime = @myOrvosCime,UgyfelID = @myUgyfelID,MunkaKCsokk = @myMunkaKCsokk,KovFelVizsg = @myKovFelVizsg,Rontott = @myRontott");                                
            sbu.AppendLine("WHERE EgAllID = @myEgAllID");
            System.Data.SqlClient.SqlCommand cmdUpdate = con.CreateCommand();
            cmdUpdate.CommandText = sbu.ToString();
            cmdUpdate.Parameters.Add("@myHaziorvos", System.Data.SqlDbType.VarChar, 50, "Haziorvos");
            cmdUpdate.Parameters.Add("@myOrvosElerheto", System.Data.SqlDbType.VarChar, 20, "OrvosElerheto");
            cmdUpdate.Parameters.Add("@myOrvosCime", System.Data.SqlDbType.VarChar, 50, "OrvosCime");
            cmdUpdate.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            cmdUpdate.Parameters.Add("@myMunkaKCsokk", System.Data.SqlDbType.Int, 0, "MunkaKCsokk");
            cmdUpdate.Parameters.Add("@myKovFelVizsg", System.Data.SqlDbType.DateTime, 0, "KovFelVizsg");
            cmdUpdate.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            cmdUpdate.Parameters.Add("@myEgAllID", System.Data.SqlDbType.Int, 0, "EgAllID");
            // The original EgAllID locates the stored row even if the key was edited in the
            // DataTable.
            cmdUpdate.Parameters["@myEgAllID"].SourceVersion = System.Data.DataRowVersion.Original;
            UgyfelEgAllapotSqlDataAdapter.UpdateCommand = cmdUpdate;
            //DELETE
            System.Data.SqlClient.SqlCommand cmdDelete = con.CreateCommand();
            cmdDelete.CommandText = "DELETE FROM CsGyJEgeszsAll WHERE EgAllID = @myEgAllID";
            cmdDelete.Parameters.Add("@myEgAllID", System.Data.SqlDbType.Int, 0, "EgAllID");
            // A deleted DataRow keeps only its original version, so the key has to be read from
            // it.
            cmdDelete.Parameters["@myEgAllID"].SourceVersion = System.Data.DataRowVersion.Original;
            UgyfelEgAllapotSqlDataAdapter.DeleteCommand = cmdDelete;
            //SELECT
            UgyfelEgAllapotDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            };
            UgyfelEgAllapotSqlDataAdapter.Fill(UgyfelEgAllapotDataTable);
            con.Close();
            // Set after Fill, once the EgAllID column exists, so rows can be found by key.
            UgyfelEgAllapotDataTable.PrimaryKey = new DataColumn[] { UgyfelEgAllapotDataTable.Columns["EgAllID"] };
            // A second query for the same client and columns returns only the flagged rows.
            sb = new StringBuilder();
            sb.AppendLine("SELECT EgAll.EgAllID, EgAll.UgyfelID, EgAll.Haziorvos, EgAll.OrvosElerheto, EgAll.OrvosCime, EgAll.MunkaKCsokk, EgAll.KovFelVizsg,EgAll.Rontott");
            sb.AppendLine("FROM CsGyJEgeszsAll EgAll");
            sb.AppendLine("WHERE EgAll.UgyfelID = " + id.ToString());
            sb.Append(" AND EgAll.Rontott = 1");
            cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = sb.ToString();
            // From here on the adapter selects the flagged rows, while the write commands set
            // above stay attached.
            UgyfelEgAllapotSqlDataAdapter.SelectCommand = cmdSelect;
            rontottTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            };
            UgyfelEgAllapotSqlDataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["EgAllID"] };
        }
    }
}
