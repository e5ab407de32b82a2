/*
 * Loads the debt-type rows of one AdossagID into two in-memory tables and prepares one adapter
 * that writes edits back to AdossagTipusokData. The constructor first builds parameterised insert,
 * update and delete commands. It then fills table with rows whose Rontott flag is 0, swaps in a
 * second select, and fills rontottTable with rows whose flag is 1. Both tables share the adapter
 * and its write commands, so passing either one to DataAdapter.Update writes its changes through
 * the same SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Class
{
    public class AdossagTipusData
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed on AdTipDataID.
        /// </summary>
        public DataTable table;
        public DataTable rontottTable;
        /// <summary>
        /// After construction its SelectCommand is the Rontott = 1 query, so a later Fill on it
        /// reloads rontottTable's rows, not table's.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        public AdossagTipusData(int id, SqlConnection con)
        {
            
            StringBuilder a = new StringBuilder();
            a.Append("SELECT AdTipDataID,ATD.AdossagID,ATD.AdossagTipusID,ATD.Kezdete,ATD.Merteke,ATD.Rontott,");
            // JelenlegiAdossag is Merteke minus every payment booked against this row, and ISNULL
            // turns an empty sum into 0. Merteke 50000 with payments of 10000 and 15000 gives
            // 25000; with no payments it gives 50000.
            a.Append("(ATD.Merteke - (Select ISNULL(SUM(B.BefizErtek),0) From CsGyJAdosKezTanBefizetes B Where B.AdosTipusID = ATD.AdTipDataID)) AS JelenlegiAdossag,");
            // TempID is a constant 0 on every loaded row; like the other computed columns, it is
            // not sent by the insert or update commands.
            a.Append("AT.Megnevezes AS AdossagTipusaNev,0 AS TempID");
            a.Append(" FROM AdossagTipusokData ATD");
            a.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON AT.AdossagID = ATD.AdossagTipusID");
            a.Append(" WHERE ATD.AdossagID = @myId");
            a.Append(" AND ATD.Rontott = 0");

            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = a.ToString();
            selectCommand.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            DataAdapter = new SqlDataAdapter(selectCommand);

            StringBuilder b = new StringBuilder();
            b.Append("INSERT INTO AdossagTipusokData (AdossagID,AdossagTipusID,Kezdete,Merteke,Rontott)");
            b.Append("VALUES (@myAdossagID,@myAdossagTipusID,@myKezdete,@myMerteke,@myRontott)");
            b.Append(" SELECT @myAdTipDataID = SCOPE_IDENTITY();");



            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = b.ToString();

            insertCommand.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            insertCommand.Parameters.Add("@myAdossagTipusID", SqlDbType.Int, 0, "AdossagTipusID");
            insertCommand.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            insertCommand.Parameters.Add("@myMerteke", SqlDbType.Money, 0, "Merteke");
            insertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            // Mapped to AdTipDataID as an output, so under the command's default UpdatedRowSource
            // the new identity is copied into the inserted row's key column after Update.
            insertCommand.Parameters.Add("@myAdTipDataID", SqlDbType.Int, 0, "AdTipDataID");
            insertCommand.Parameters["@myAdTipDataID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = insertCommand;

            StringBuilder c = new StringBuilder();
            c.Append("UPDATE AdossagTipusokData SET AdossagID = @myAdossagID,AdossagTipusID = @myAdossagTipusID,Kezdete = @myKezdete,Merteke=@myMerteke,Rontott=@myRontott");
            c.Append(" WHERE AdTipDataID = @myAdTipDataID");
            
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = c.ToString();
            

            updateCommand.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            updateCommand.Parameters.Add("@myAdossagTipusID", SqlDbType.Int, 0, "AdossagTipusID");
            updateCommand.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            updateCommand.Parameters.Add("@myMerteke", SqlDbType.Money, 0, "Merteke");
            updateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            updateCommand.Parameters.Add("@myAdTipDataID", SqlDbType.Int, 0, "AdTipDataID");
            // The original version of the key is used, so a row whose AdTipDataID was edited in
            // memory still updates the database row it was loaded from.
            updateCommand.Parameters["@myAdTipDataID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = updateCommand;

            SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM AdossagTipusokData WHERE AdTipDataID = @myAdTipDataID";

            deleteCommand.Parameters.Add("@myAdTipDataID", SqlDbType.Int, 0, "AdTipDataID");
            deleteCommand.Parameters["@myAdTipDataID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.DeleteCommand = deleteCommand;


            table = new System.Data.DataTable();
            // Fill would open and close a closed connection on its own; the explicit Close after
            // it leaves the connection closed whatever its state on entry.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(table);
            con.Close();
            // Setting the key after Fill makes AdTipDataID unique and non-null, so a new row needs
            // a distinct value until the insert writes back the real identity.
            table.PrimaryKey = new System.Data.DataColumn[] { table.Columns["AdTipDataID"] };

            a = new StringBuilder();
            a.Append("SELECT AdTipDataID,ATD.AdossagID,ATD.AdossagTipusID,ATD.Kezdete,ATD.Merteke,ATD.Rontott,");
            a.Append("(ATD.Merteke - (Select ISNULL(SUM(B.BefizErtek),0) From CsGyJAdosKezTanBefizetes B Where B.AdosTipusID = ATD.AdTipDataID)) AS JelenlegiAdossag,");
            a.Append("AT.Megnevezes AS AdossagTipusaNev,0 AS TempID");
            a.Append(" FROM AdossagTipusokData ATD");
            a.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON AT.AdossagID = ATD.AdossagTipusID");
            a.Append(" WHERE ATD.AdossagID = @myId");
            a.Append(" AND ATD.Rontott = 1");

            selectCommand = con.CreateCommand();
            selectCommand.CommandText = a.ToString();
            selectCommand.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            // Only the select is replaced; the insert, update and delete commands set above stay
            // on the adapter.
            DataAdapter.SelectCommand = selectCommand;


            rontottTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new System.Data.DataColumn[] { rontottTable.Columns["AdTipDataID"] };
        }
    }
}
