/*
 * Loads the debt-type entries of one debt record into two in-memory tables and prepares a data
 * adapter that can write changes back. Live entries (Rontott=0) go into DTdataTable through
 * SDAdataAdapter, which gets parameterised insert, update and delete commands. Voided entries
 * (Rontott=1) go into DTrontottDataTable through a separate, read-only adapter. Both queries share
 * one SELECT text and differ only in the Rontott filter. All work happens in the constructor,
 * which opens the connection if needed and leaves it closed after each fill.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{

    /// <summary>
    /// Callers edit DTdataTable and pass it to SDAdataAdapter.Update; the adapter's commands map
    /// parameters to the table's column names.
    /// </summary>
    public class AdossagTipusData
    {
        /// <summary>
        /// Entries of the debt that are not voided, keyed by AdTipDataID.
        /// </summary>
        public System.Data.DataTable DTdataTable;
        /// <summary>
        /// Voided entries of the same debt, keyed by AdTipDataID; only for display, since its
        /// adapter is not kept.
        /// </summary>
        public System.Data.DataTable DTrontottDataTable;
        /// <summary>
        /// Holds the SELECT for live entries plus the insert, update and delete commands bound to
        /// DTdataTable's columns.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter SDAdataAdapter;

        /// <summary>
        /// id selects the parent debt through ATD.AdossagID; con is used for every command and is
        /// closed when the constructor returns.
        /// </summary>
        public AdossagTipusData(int id, System.Data.SqlClient.SqlConnection con)
        {
            System.Text.StringBuilder sqlSb = new System.Text.StringBuilder();
            sqlSb.Append("SELECT AdTipDataID,ATD.AdossagID,ATD.AdossagTipusID,ATD.Kezdete,ATD.Merteke,ATD.Rontott");
            // JelenlegiAdossag is the amount minus all payments booked against this entry, e.g.
            // Merteke 100000 with payments of 30000 and 20000 gives 50000; ISNULL makes an entry
            // with no payments show its full Merteke.
            sqlSb.Append(",(ATD.Merteke - (Select ISNULL(SUM(B.BefizErtek),0) From CsGyJAdosKezTanBefizetes B");
            // TempID is a constant 0 column added to every row.
            sqlSb.Append(" Where B.AdosTipusID = ATD.AdTipDataID)) AS JelenlegiAdossag,AT.Megnevezes AS AdossagTipusaNev,0 AS TempID");
            sqlSb.Append(" FROM AdossagTipusokData ATD");
            // LEFT OUTER JOIN keeps an entry even when its type id has no row in the type list;
            // AdossagTipusaNev is then NULL.
            sqlSb.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON AT.AdossagID = ATD.AdossagTipusID");
            sqlSb.Append(" WHERE ATD.AdossagID = " + id);

            System.Data.SqlClient.SqlCommand comm = con.CreateCommand();
            // Only non-voided rows reach the table the adapter saves.
            comm.CommandText = sqlSb.ToString() + " AND ATD.Rontott=0";
            this.SDAdataAdapter = new System.Data.SqlClient.SqlDataAdapter(comm);

            System.Text.StringBuilder sqlSb2 = new System.Text.StringBuilder();
            sqlSb2.Append("INSERT INTO AdossagTipusokData (AdossagID,AdossagTipusID,Kezdete,Merteke,Rontott)");
            sqlSb2.Append("VALUES (@myAdossagID,@myAdossagTipusID,@myKezdete,@myMerteke,@myRontott)");
            // SCOPE_IDENTITY returns the id generated by this INSERT, and the output parameter
            // below is mapped to AdTipDataID so the adapter writes it back into the new row after
            // Update.
            sqlSb2.Append(" SELECT @myAdTipDataID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = sqlSb2.ToString();
            insertCommand.Parameters.Add("@myAdossagID", System.Data.SqlDbType.Int, 0, "AdossagID");
            insertCommand.Parameters.Add("@myAdossagTipusID", System.Data.SqlDbType.Int, 0, "AdossagTipusID");
            insertCommand.Parameters.Add("@myKezdete", System.Data.SqlDbType.DateTime, 0, "Kezdete");
            insertCommand.Parameters.Add("@myMerteke", System.Data.SqlDbType.Money, 0, "Merteke");
            insertCommand.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            insertCommand.Parameters.Add("@myAdTipDataID", System.Data.SqlDbType.Int, 0, "AdTipDataID");
            insertCommand.Parameters["@myAdTipDataID"].Direction = System.Data.ParameterDirection.Output;
            this.SDAdataAdapter.InsertCommand = insertCommand;

            System.Text.StringBuilder sqlSb3 = new System.Text.StringBuilder();
            sqlSb3.Append("UPDATE AdossagTipusokData SET AdossagID = @myAdossagID,AdossagTipusID = @myAdossagTipusID");
            sqlSb3.Append(",Kezdete = @myKezdete,Merteke=@myMerteke,Rontott=@myRontott");
            sqlSb3.Append(" WHERE AdTipDataID = @myAdTipDataID");
            System.Data.SqlClient.SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = sqlSb3.ToString();
            updateCommand.Parameters.Add("@myAdossagID", System.Data.SqlDbType.Int, 0, "AdossagID");
            updateCommand.Parameters.Add("@myAdossagTipusID", System.Data.SqlDbType.Int, 0, "AdossagTipusID");
            updateCommand.Parameters.Add("@myKezdete", System.Data.SqlDbType.DateTime, 0, "Kezdete");
            updateCommand.Parameters.Add("@myMerteke", System.Data.SqlDbType.Money, 0, "Merteke");
            updateCommand.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            updateCommand.Parameters.Add("@myAdTipDataID", System.Data.SqlDbType.Int, 0, "AdTipDataID");
            // The WHERE clause uses the row's original key, so the intended database row is still
            // targeted even if AdTipDataID was edited in memory.
            updateCommand.Parameters["@myAdTipDataID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.SDAdataAdapter.UpdateCommand = updateCommand;

            System.Data.SqlClient.SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM AdossagTipusokData WHERE AdTipDataID = @myAdTipDataID";
            deleteCommand.Parameters.Add("@myAdTipDataID", System.Data.SqlDbType.Int, 0, "AdTipDataID");
            // Deleted rows only have an original version, so the key must be read from it.
            deleteCommand.Parameters["@myAdTipDataID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.SDAdataAdapter.DeleteCommand = deleteCommand;

            this.DTdataTable = new System.Data.DataTable();
            // The connection is opened only when it is not open yet, but it is closed after the
            // fill in every case.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            this.SDAdataAdapter.Fill(this.DTdataTable);
            con.Close();
            // The key is set after filling so rows can be found by AdTipDataID, and so duplicate
            // keys added later are rejected.
            this.DTdataTable.PrimaryKey = new System.Data.DataColumn[] { this.DTdataTable.Columns["AdTipDataID"] };
            comm = con.CreateCommand();
            // Same SELECT with the opposite Rontott filter.
            comm.CommandText = sqlSb.ToString() + " AND ATD.Rontott=1";
            // This adapter only fills the voided table; it has no insert, update or delete
            // commands.
            System.Data.SqlClient.SqlDataAdapter rontottSDAdataAdapter = new System.Data.SqlClient.SqlDataAdapter(comm);
            this.DTrontottDataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            rontottSDAdataAdapter.Fill(this.DTrontottDataTable);
            con.Close();
            this.DTrontottDataTable.PrimaryKey = new System.Data.DataColumn[] { this.DTrontottDataTable.Columns["AdTipDataID"] };
        }
    }
}
