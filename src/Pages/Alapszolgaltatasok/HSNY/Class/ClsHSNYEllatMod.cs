/*
 * Loads the HSNYEllatMod rows of one HSNYFelvID, newest Datum first, into the base class's
 * DTdataTable. It also prepares the base SDAdataAdapter so that added and changed rows can be
 * written back. The constructor does all of this: it builds the select, insert and update commands
 * on the shared connection, fills the table, closes the connection and keys the table by
 * HSNYEllatModID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    // Ellátás módosulás
    public class ClsHSNYEllatMod:synoro.Class.ClsTableBase
    {
        public ClsHSNYEllatMod(int HSNYFelvID, SqlConnection _con) : base(_con)
        {
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("SELECT HSNYEllatModID,HSNYFelvID,Datum,Leiras");
            sb1.Append(" FROM HSNYEllatMod");
            // HSNYFelvID is an int, so the formatted text can only be a number, and ordering by
            // Datum DESC puts the latest change in the first row.
            sb1.Append(string.Format(" WHERE HSNYFelvID={0}", HSNYFelvID));
            sb1.Append(" ORDER BY Datum DESC");
            //
            SqlCommand cmdAdapter = con.CreateCommand();
            cmdAdapter.CommandText = sb1.ToString();
            SDAdataAdapter = new SqlDataAdapter(cmdAdapter);
            // insert
            StringBuilder sb2 = new StringBuilder();
            sb2.Append("INSERT INTO HSNYEllatMod (HSNYFelvID,Datum,Leiras)");
            sb2.Append(" VALUES(@myHSNYFelvID,@myDatum,@myLeiras)");
            // The batch reads SCOPE_IDENTITY into an output parameter bound to HSNYEllatModID, so
            // after the adapter's update the inserted row carries the key the database gave it.
            sb2.Append(" SELECT @myHSNYEllatModID = SCOPE_IDENTITY();");
            SqlCommand cmdInsert = con.CreateCommand();
            cmdInsert.CommandText = sb2.ToString();
            cmdInsert.Parameters.Add("@myHSNYFelvID", SqlDbType.Int, 1, "HSNYFelvID");
            cmdInsert.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmdInsert.Parameters.Add("@myLeiras", SqlDbType.VarChar, 500, "Leiras");
            cmdInsert.Parameters.Add("@myHSNYEllatModID", SqlDbType.Int, 0, "HSNYEllatModID");
            cmdInsert.Parameters["@myHSNYEllatModID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = cmdInsert;
            //
            StringBuilder sb3 = new StringBuilder();
            sb3.AppendLine("UPDATE HSNYEllatMod SET HSNYFelvID=@myHSNYFelvID,Datum=@myDatum,Leiras=@myLeiras");
            sb3.AppendLine("WHERE HSNYEllatModID=@myHSNYEllatModID");
            SqlCommand cmdUpdate = con.CreateCommand();
            cmdUpdate.CommandText = sb3.ToString();
            cmdUpdate.Parameters.Add("@myHSNYFelvID", SqlDbType.Int, 1, "HSNYFelvID");
            cmdUpdate.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmdUpdate.Parameters.Add("@myLeiras", SqlDbType.VarChar, 500, "Leiras");
            //where
            cmdUpdate.Parameters.Add("@myHSNYEllatModID", SqlDbType.Int, 1, "HSNYEllatModID");
            // The key is read from the row's original version, so the WHERE still finds the stored
            // record if HSNYEllatModID was edited in memory.
            cmdUpdate.Parameters["@myHSNYEllatModID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = cmdUpdate;
            //----- fill DataTable --------------------
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            // The key is set after Fill, on the loaded column, so rows can be found with Rows.Find
            // and duplicate IDs are rejected.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["HSNYEllatModID"] };
        }
    }

}
