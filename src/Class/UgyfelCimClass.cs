/*
 * Loads one client's addresses from UgyfelCimView into two tables keyed by CimID. Live rows go
 * into UgyfelCimDataTable and rows marked Rontott into rontottTable. The shared adapter's insert,
 * update and delete commands target SzeUgyfelCim, so saving through it writes to the base table,
 * not the view. Its select command is left on the Rontott query, so filling again through it
 * reloads voided addresses, not live ones. DTdataTable and SDAdataAdapter expose the same two
 * objects under other names.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Class
{
    /// <summary>
    /// Egy ügyfél címei (SzeUgyfelCim): az élő címek táblázata a mentő adapterrel, és külön a rontott címek.
    /// </summary>
    public class UgyfelCimClass
    {
        public DataTable UgyfelCimDataTable;
        public DataTable rontottTable;
        public SqlDataAdapter UgyfelCimSqlDataAdapter;

        /// <summary>
        /// Both properties read and write the underlying fields, so assigning through them replaces
        /// the table or adapter for every user of this object.
        /// </summary>
        public DataTable DTdataTable { get { return UgyfelCimDataTable; } set { UgyfelCimDataTable = value; } }
        public SqlDataAdapter SDAdataAdapter { get { return UgyfelCimSqlDataAdapter; } set { UgyfelCimSqlDataAdapter = value; } }

        /// <summary>
        /// CimTipus is read as CimtipName. Name columns such as TelepulesNev or KozteruletNev come
        /// only from the view and have no parameter in the save commands.
        /// </summary>
        private const string Mezok = "CimID,UgyfelID,CimTipusID,CimTipus AS CimtipName,OttTartMinID,OttTartMin,Elsodleges,IrSzam,Kerulet,TelepulesID,TelepulesNev," +
            "HSZvHRSZ,KozterID,KozteruletNev,KoztJellegeID,KoztJellegeNev,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto,UgyfelCim,Rontott";

        public UgyfelCimClass(int id, SqlConnection con)
        {
            SqlCommand cmd = con.CreateCommand();
            // Only non-voided addresses, ordered by CimID.
            cmd.CommandText = "SELECT " + Mezok + " FROM UgyfelCimView WHERE UgyfelID = @Ugyfelid AND Rontott = 0 ORDER BY CimID";
            cmd.Parameters.Add("@Ugyfelid", SqlDbType.Int).Value = id;
            UgyfelCimSqlDataAdapter = new SqlDataAdapter(cmd);

            StringBuilder insertCmd = new StringBuilder();
            insertCmd.AppendLine("INSERT INTO SzeUgyfelCim (UgyfelID,CimTipusID,OttTartMinID,Elsodleges,IrSzam,Kerulet,TelepulesID,HSZvHRSZ,KozterID,KoztJellegeID,");
            insertCmd.AppendLine("Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto,UgyfelCim,Rontott)");
            insertCmd.AppendLine("VALUES (@myUgyfelID,@myCimTipusID,@myOttTartMinID,@myElsodleges,@myIrSzam,@myKerulet,@myTelepulesID,@myHSZvHRSZ,@myKozterID,@myKoztJellegeID,");
            insertCmd.AppendLine("@myHazszam,@myHelyrajziszam,@myEpulet,@myLepcsoHaz,@myEmelet,@myAjto,@myUgyfelCim,@myRontott)");
            // Returns the new identity in @myCimID. Because that parameter maps to the CimID
            // source column, the adapter copies it into the added row after the insert.
            insertCmd.AppendLine("SELECT @myCimID = SCOPE_IDENTITY();");
            SqlCommand insertHCmd = con.CreateCommand();
            insertHCmd.CommandText = insertCmd.ToString();
            AddParameters(insertHCmd);
            // Only the insert marks @myCimID as output; the update keeps it as input for its WHERE
            // clause.
            insertHCmd.Parameters["@myCimID"].Direction = ParameterDirection.Output;
            UgyfelCimSqlDataAdapter.InsertCommand = insertHCmd;

            StringBuilder updateCmd = new StringBuilder();
            updateCmd.AppendLine("UPDATE SzeUgyfelCim SET UgyfelID = @myUgyfelID,CimTipusID = @myCimTipusID,OttTartMinID = @myOttTartMinID,Elsodleges = @myElsodleges,");
            updateCmd.AppendLine("IrSzam = @myIrSzam,Kerulet = @myKerulet,TelepulesID = @myTelepulesID,HSZvHRSZ = @myHSZvHRSZ,KozterID = @myKozterID,KoztJellegeID = @myKoztJellegeID,");
            updateCmd.AppendLine("Hazszam = @myHazszam,Helyrajziszam = @myHelyrajziszam,Epulet = @myEpulet,LepcsoHaz = @myLepcsoHaz,Emelet = @myEmelet,Ajto = @myAjto,");
            updateCmd.AppendLine("UgyfelCim = @myUgyfelCim,Rontott = @myRontott");
            updateCmd.AppendLine("WHERE CimID = @myCimID");
            SqlCommand updateHcmd = con.CreateCommand();
            updateHcmd.CommandText = updateCmd.ToString();
            AddParameters(updateHcmd);
            // The key comes from the original row version, so an edited CimID still targets the
            // stored record.
            updateHcmd.Parameters["@myCimID"].SourceVersion = DataRowVersion.Original;
            UgyfelCimSqlDataAdapter.UpdateCommand = updateHcmd;

            SqlCommand deleteCmd = con.CreateCommand();
            deleteCmd.CommandText = "DELETE FROM SzeUgyfelCim WHERE CimID = @myCimID";
            // Delete needs only the key, taken from the original version because deleted rows have
            // no current values.
            deleteCmd.Parameters.Add("@myCimID", SqlDbType.Int, 0, "CimID");
            deleteCmd.Parameters["@myCimID"].SourceVersion = DataRowVersion.Original;
            UgyfelCimSqlDataAdapter.DeleteCommand = deleteCmd;

            UgyfelCimDataTable = new DataTable();
            // Opened only when closed and closed after each fill, so a connection the caller had
            // open is closed on return.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            UgyfelCimSqlDataAdapter.Fill(UgyfelCimDataTable);
            con.Close();
            // Fuggvenyek.GetLoadRow and saveRontottTempTable look rows up through this key with
            // Rows.Find.
            UgyfelCimDataTable.PrimaryKey = new DataColumn[] { UgyfelCimDataTable.Columns["CimID"] };

            //Rontottak
            cmd = con.CreateCommand();
            cmd.CommandText = "SELECT " + Mezok + " FROM UgyfelCimView WHERE UgyfelID = @Ugyfelid AND Rontott = 1 ORDER BY CimID";
            cmd.Parameters.Add("@Ugyfelid", SqlDbType.Int).Value = id;
            // Replacing only SelectCommand keeps the three save commands attached to the adapter.
            UgyfelCimSqlDataAdapter.SelectCommand = cmd;
            rontottTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            UgyfelCimSqlDataAdapter.Fill(rontottTable);
            con.Close();
            // saveRontottTempTable relies on this key to remove an existing voided row with the
            // same CimID before importing the edited one.
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["CimID"] };
        }

        /// <summary>
        /// Shared by insert and update. Each parameter binds to the same-named column of the row
        /// being saved, with the VarChar sizes given here.
        /// </summary>
        private static void AddParameters(SqlCommand cmd)
        {
            cmd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmd.Parameters.Add("@myCimTipusID", SqlDbType.Int, 0, "CimTipusID");
            cmd.Parameters.Add("@myOttTartMinID", SqlDbType.Int, 0, "OttTartMinID");
            cmd.Parameters.Add("@myElsodleges", SqlDbType.Bit, 0, "Elsodleges");
            cmd.Parameters.Add("@myIrSzam", SqlDbType.VarChar, 10, "IrSzam");
            cmd.Parameters.Add("@myKerulet", SqlDbType.VarChar, 10, "Kerulet");
            cmd.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            cmd.Parameters.Add("@myHSZvHRSZ", SqlDbType.Bit, 0, "HSZvHRSZ");
            cmd.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            cmd.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            cmd.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            cmd.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            cmd.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            cmd.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            cmd.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            cmd.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            cmd.Parameters.Add("@myUgyfelCim", SqlDbType.VarChar, 200, "UgyfelCim");
            cmd.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            // @myCimID is added last and adjusted by the caller per command: output for insert,
            // original version for update.
            cmd.Parameters.Add("@myCimID", SqlDbType.Int, 0, "CimID");
        }
    }
}
