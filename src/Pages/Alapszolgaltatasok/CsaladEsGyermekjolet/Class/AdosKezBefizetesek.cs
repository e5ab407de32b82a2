/*
 * Loads the payments recorded for one case-log id into three DataTables, split by state. The first
 * holds active payments whose linked debt still has a positive balance. The second holds active
 * payments whose debt balance is zero or below. The third holds payments flagged Rontott. All
 * three share one base SELECT that left-joins the debt-type data, debt type, debt record and
 * creditor, and each query appends its own filter. Only the first adapter has insert, update and
 * delete commands, so only DTdataTable can be written back. The connection is opened if needed and
 * closed after each fill.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class AdosKezBefizetesek
    {
        /// <summary>
        /// Active payments on debts with Hatralek &gt; 0; the only table SDAdataAdapter can write
        /// back.
        /// </summary>
        public DataTable DTdataTable;
        /// <summary>
        /// Active payments on debts whose Hatralek is zero or negative; filled by a local adapter,
        /// so it has no write-back path.
        /// </summary>
        public DataTable DTlejartDataTable;
        /// <summary>
        /// Payments with Rontott = 1, whatever the debt balance.
        /// </summary>
        public DataTable DTrontottDataTable;

        /// <summary>
        /// Its insert, update and delete commands write only CsGyJAdosKezTanBefizetes columns, so
        /// joined columns such as AdosTipusaNev are never saved.
        /// </summary>
        public SqlDataAdapter SDAdataAdapter;

        public AdosKezBefizetesek(int id, SqlConnection con)
        {
            System.Text.StringBuilder SelectStr = new System.Text.StringBuilder();
            SelectStr.Append("SELECT A.BefizetesID,A.AdosTipusID,A.Befiznap,A.BefizErtek,A.EsetnaploID");
            SelectStr.Append(",A.Rontott,JSZ.Nev+' '+AT.Megnevezes AS AdosTipusaNev ");
            SelectStr.Append(" FROM CsGyJAdosKezTanBefizetes A");
            // The Rontott=0 tests sit in the ON clauses, so a flagged type-data or debt row counts
            // as no match instead of dropping the payment.
            SelectStr.Append(" LEFT OUTER JOIN AdossagTipusokData ATD ON A.AdosTipusID = ATD.AdTipDataID AND ATD.Rontott=0");
            SelectStr.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON ATD.AdossagTipusID = AT.AdossagID");
            // The Hatralek filters later test this joined table. A payment with no matching debt
            // row has NULL Hatralek, fails both "> 0" and "<= 0", and so can only appear in the
            // Rontott table.
            SelectStr.Append(" LEFT OUTER JOIN CsGyJHatralek AKD ON ATD.AdossagID = AKD.HatralekID AND AKD.Rontott=0");
            SelectStr.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = AKD.HitelezoID");

            // The WHERE clause ends here so that each of the three queries can append its own AND
            // conditions.
            SelectStr.Append(" WHERE A.EsetnaploID = " + id);

            SqlCommand SelectCmd = con.CreateCommand();
            SelectCmd.CommandText = SelectStr.ToString()+" AND A.Rontott=0 AND AKD.Hatralek > 0";
            SDAdataAdapter = new SqlDataAdapter(SelectCmd);

            StringBuilder InsertStr = new StringBuilder();
            InsertStr.Append("INSERT INTO CsGyJAdosKezTanBefizetes (EsetnaploID,AdosTipusID,Befiznap,BefizErtek,Rontott)");
            InsertStr.Append(" VALUES (@myEsetnaploID,@myAdosTipusID,@myBefiznap,@myBefizErtek,@myRontott)");
            // The new identity is returned through @myBefizetesID. Because that parameter is
            // mapped to BefizetesID, the adapter writes the key back into the inserted DataRow.
            InsertStr.Append(" SELECT @myBefizetesID = SCOPE_IDENTITY();");

            SqlCommand InsertCmd = con.CreateCommand();
            InsertCmd.CommandText = InsertStr.ToString();
            InsertCmd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            InsertCmd.Parameters.Add("@myAdosTipusID", System.Data.SqlDbType.Int, 0, "AdosTipusID");
            InsertCmd.Parameters.Add("@myBefizErtek", System.Data.SqlDbType.Money, 15, "BefizErtek");
            InsertCmd.Parameters.Add("@myBefiznap", System.Data.SqlDbType.DateTime, 0, "Befiznap");
            InsertCmd.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            InsertCmd.Parameters.Add("@myBefizetesID", System.Data.SqlDbType.Int, 0, "BefizetesID");
            InsertCmd.Parameters["@myBefizetesID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = InsertCmd;

            StringBuilder UpdateStr = new StringBuilder();
            UpdateStr.Append("UPDATE CsGyJAdosKezTanBefizetes SET EsetnaploID = @myEsetnaploID,AdosTipusID = @myAdosTipusID");
            UpdateStr.Append(",Befiznap = @myBefiznap,BefizErtek = @myBefizErtek,Rontott=@myRontott");
            UpdateStr.Append(" WHERE BefizetesID = @myBefizetesID");

            SqlCommand UpdateCmd = con.CreateCommand();
            UpdateCmd.CommandText = UpdateStr.ToString();
            UpdateCmd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            UpdateCmd.Parameters.Add("@myAdosTipusID", System.Data.SqlDbType.Int, 0, "AdosTipusID");
            UpdateCmd.Parameters.Add("@myBefizErtek", System.Data.SqlDbType.Money, 15, "BefizErtek");
            UpdateCmd.Parameters.Add("@myBefiznap", System.Data.SqlDbType.DateTime, 0, "Befiznap");
            UpdateCmd.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            UpdateCmd.Parameters.Add("@myBefizetesID", System.Data.SqlDbType.Int, 0, "BefizetesID");
            // The Original version makes the WHERE target the key as it was loaded, even if
            // BefizetesID was changed in the table.
            UpdateCmd.Parameters["@myBefizetesID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = UpdateCmd;

            SqlCommand DeleteCmd = con.CreateCommand();
            DeleteCmd.CommandText = "DELETE FROM CsGyJAdosKezTanBefizetes WHERE BefizetesID = @myBefizetesID";
            DeleteCmd.Parameters.Add("@myBefizetesID", System.Data.SqlDbType.Int, 0, "BefizetesID");
            DeleteCmd.Parameters["@myBefizetesID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.DeleteCommand = DeleteCmd;

            DTdataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();

            // The key is set after Fill because the columns exist only then. It enables Rows.Find
            // by BefizetesID, and it throws if the joins returned the same BefizetesID twice.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["BefizetesID"] };

            SelectCmd = con.CreateCommand();
            SelectCmd.CommandText = SelectStr.ToString() + " AND AKD.Hatralek <= 0 AND A.Rontott=0";
            SqlDataAdapter lejartDataAdapter = new SqlDataAdapter(SelectCmd);

            DTlejartDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            lejartDataAdapter.Fill(DTlejartDataTable);
            con.Close();

            DTlejartDataTable.PrimaryKey = new DataColumn[] { DTlejartDataTable.Columns["BefizetesID"] };

            SelectCmd = con.CreateCommand();
            // This query has no Hatralek condition, so flagged payments appear even when they have
            // no matching debt row.
            SelectCmd.CommandText = SelectStr.ToString() + " AND A.Rontott=1";
            SqlDataAdapter rontottDataAdapter = new SqlDataAdapter(SelectCmd);

            DTrontottDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            rontottDataAdapter.Fill(DTrontottDataTable);
            con.Close();

            DTrontottDataTable.PrimaryKey = new DataColumn[] { DTrontottDataTable.Columns["BefizetesID"] };
        }
    }
}
