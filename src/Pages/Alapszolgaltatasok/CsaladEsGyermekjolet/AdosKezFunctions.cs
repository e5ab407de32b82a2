/*
 * Loads rows for one case from SQL Server into DataTables and looks up the worker record of the
 * signed-in user. AdosKezBefizetesek and AdosKezSzamlak each build a SqlDataAdapter in their
 * constructor, give it parameterized insert, update and delete commands, and fill their tables so
 * a caller can edit rows and later write them back with DataAdapter.Update. Every fill opens the
 * passed connection if it is not open and closes it straight after, so the caller's connection
 * ends up closed after each constructor. DefaultDolgozo runs a single parameterized lookup by the
 * Membership user name.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web.Security;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public class AdosKezBefizetesek
    {
        /// <summary>
        /// Payments of the case with Rontott 0 whose joined CsGyJHatralek row has Hatralek above 0,
        /// keyed on BefizetesID.
        /// </summary>
        public DataTable table;
        public DataTable rontottTable;
        public DataTable lejartTable;
        /// <summary>
        /// After the constructor its SelectCommand is the last query, the lejartTable one, so
        /// calling Fill again reloads that set. Its insert, update and delete commands target
        /// CsGyJAdosKezTanBefizetes by BefizetesID, so Update can write back changes from any of
        /// the three tables.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// Runs three selects that share the same joins and differ only in their WHERE filters,
        /// reusing one adapter by swapping its SelectCommand between fills.
        /// </summary>
        public AdosKezBefizetesek(int id, SqlConnection con)
        {
            StringBuilder sqlsb = new StringBuilder();
            sqlsb.Append("SELECT A.BefizetesID,A.AdosTipusID,A.Befiznap,A.BefizErtek,A.Rontott,A.EsetnaploID,JSZ.Nev+' '+AT.Megnevezes AS AdosTipusaNev ");
            sqlsb.Append(" FROM CsGyJAdosKezTanBefizetes A");
            sqlsb.Append(" LEFT OUTER JOIN AdossagTipusokData ATD ON A.AdosTipusID = ATD.AdTipDataID");
            // The ATD.Rontott = 0 condition sits in the join, so a type row with Rontott 1 still
            // keeps the payment but leaves AT unmatched. With default NULL concatenation,
            // AdosTipusaNev is then NULL.
            sqlsb.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON ATD.AdossagTipusID = AT.AdossagID AND ATD.Rontott = 0");
            sqlsb.Append(" LEFT OUTER JOIN CsGyJHatralek AKD ON ATD.AdossagID = AKD.HatralekID");
            sqlsb.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = AKD.HitelezoID");
            // id is an int, so the appended text is only digits.
            sqlsb.Append(" WHERE A.EsetnaploID = " + id.ToString());
            // This filter in WHERE drops payments with no matching CsGyJHatralek row, because NULL
            // > 0 is not true. For example, a payment with Rontott 0 and Hatralek NULL lands in
            // neither table nor lejartTable.
            sqlsb.Append(" AND AKD.Hatralek > 0");
            sqlsb.Append(" AND A.Rontott = 0");
            SqlCommand command = con.CreateCommand();

            command.CommandText = sqlsb.ToString();
            DataAdapter = new SqlDataAdapter(command);

            //Insert
            sqlsb = new StringBuilder();
            sqlsb.Append("INSERT INTO CsGyJAdosKezTanBefizetes (EsetnaploID,AdosTipusID,Befiznap,BefizErtek,Rontott)");
            sqlsb.Append(" VALUES (@myEsetnaploID,@myAdosTipusID,@myBefiznap,@myBefizErtek,@myRontott)");
            // SCOPE_IDENTITY returns the identity created by this INSERT. Through the output
            // parameter mapped to BefizetesID, the adapter copies the new key back into the
            // inserted DataRow.
            sqlsb.Append(" SELECT @myBefizetesID = SCOPE_IDENTITY();");
            SqlCommand sql = con.CreateCommand();
            sql.CommandText = sqlsb.ToString();

            sql.Parameters.Add("@myEsetnaploID",System.Data.SqlDbType.Int, 0, "EsetnaploID");
            sql.Parameters.Add("@myAdosTipusID", System.Data.SqlDbType.Int, 0, "AdosTipusID");
            sql.Parameters.Add("@myBefizErtek", System.Data.SqlDbType.Money, 15, "BefizErtek");
            sql.Parameters.Add("@myBefiznap", System.Data.SqlDbType.DateTime, 0, "Befiznap");
            sql.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            sql.Parameters.Add("@myBefizetesID", System.Data.SqlDbType.Int, 0, "BefizetesID");
            // Without the Output direction the generated key would not reach the row, and a later
            // update or delete of that row would target the wrong BefizetesID.
            sql.Parameters["@myBefizetesID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = sql;
            //Update
            sqlsb = new StringBuilder();
            sqlsb.Append("UPDATE CsGyJAdosKezTanBefizetes SET EsetnaploID = @myEsetnaploID,AdosTipusID = @myAdosTipusID");
            sqlsb.Append(",Befiznap = @myBefiznap,BefizErtek = @myBefizErtek,Rontott = @myRontott");
            sqlsb.Append(" WHERE BefizetesID = @myBefizetesID");
            SqlCommand sql2 = con.CreateCommand();
            sql2.CommandText = sqlsb.ToString();
            sql2.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            sql2.Parameters.Add("@myAdosTipusID", System.Data.SqlDbType.Int, 0, "AdosTipusID");
            sql2.Parameters.Add("@myBefizErtek", System.Data.SqlDbType.Money, 15, "BefizErtek");
            sql2.Parameters.Add("@myBefiznap", System.Data.SqlDbType.DateTime, 0, "Befiznap");
            sql2.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            sql2.Parameters.Add("@myBefizetesID", System.Data.SqlDbType.Int, 0, "BefizetesID");
            // The WHERE uses the key as it was loaded, so the statement still finds the database
            // row even if the caller changed BefizetesID in the DataRow.
            sql2.Parameters["@myBefizetesID"].SourceVersion = DataRowVersion.Original;
            
            DataAdapter.UpdateCommand = sql2;
            //Delete
            SqlCommand sql3 = con.CreateCommand();
            sql3.CommandText = "DELETE FROM CsGyJAdosKezTanBefizetes WHERE BefizetesID = @myBefizetesID";
            sql3.Parameters.Add("@myBefizetesID", System.Data.SqlDbType.Int, 0, "BefizetesID");
            sql3.Parameters["@myBefizetesID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = sql3;

            //Fill
            table = new DataTable();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // Fill leaves an already open connection open. Close then shuts it whether the caller
            // or this code opened it.
            DataAdapter.Fill(table);
            con.Close();

            // Setting the key enables Rows.Find by BefizetesID. It throws ConstraintException if
            // the joins returned the same BefizetesID more than once.
            table.PrimaryKey = new DataColumn[] { table.Columns["BefizetesID"] };
            //  Rontott
            sqlsb = new StringBuilder();
            sqlsb.Append("SELECT A.BefizetesID,A.AdosTipusID,A.Befiznap,A.BefizErtek,A.Rontott,A.EsetnaploID,JSZ.Nev+' '+AT.Megnevezes AS AdosTipusaNev ");
            sqlsb.Append(" FROM CsGyJAdosKezTanBefizetes A");
            sqlsb.Append(" LEFT OUTER JOIN AdossagTipusokData ATD ON A.AdosTipusID = ATD.AdTipDataID");
            sqlsb.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON ATD.AdossagTipusID = AT.AdossagID AND ATD.Rontott = 0");
            sqlsb.Append(" LEFT OUTER JOIN CsGyJHatralek AKD ON ATD.AdossagID = AKD.HatralekID");
            sqlsb.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = AKD.HitelezoID");
            sqlsb.Append(" WHERE A.EsetnaploID = " + id.ToString());
            // Unlike the other two queries, this one has no Hatralek condition, so payments with
            // Rontott 1 are loaded even when the joined CsGyJHatralek row is missing.
            sqlsb.Append(" AND A.Rontott = 1");
            command = con.CreateCommand();
            command.CommandText = sqlsb.ToString();
            // Only SelectCommand is replaced; the insert, update and delete commands set above
            // stay on the adapter.
            DataAdapter.SelectCommand = command;

            rontottTable = new DataTable();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();

            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["BefizetesID"] };

            sqlsb = new StringBuilder();
            sqlsb.Append("SELECT A.BefizetesID,A.AdosTipusID,A.Befiznap,A.BefizErtek,A.Rontott,A.EsetnaploID,JSZ.Nev+' '+AT.Megnevezes AS AdosTipusaNev ");
            sqlsb.Append(" FROM CsGyJAdosKezTanBefizetes A");
            sqlsb.Append(" LEFT OUTER JOIN AdossagTipusokData ATD ON A.AdosTipusID = ATD.AdTipDataID");
            sqlsb.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON ATD.AdossagTipusID = AT.AdossagID AND ATD.Rontott = 0");
            sqlsb.Append(" LEFT OUTER JOIN CsGyJHatralek AKD ON ATD.AdossagID = AKD.HatralekID");
            sqlsb.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = AKD.HitelezoID");
            sqlsb.Append(" WHERE A.EsetnaploID = " + id.ToString());
            // Payments with Rontott 0 whose Hatralek is exactly 0. A NULL Hatralek matches neither
            // this nor the first query.
            sqlsb.Append(" AND A.Rontott = 0 AND AKD.Hatralek = 0 ");
            command = con.CreateCommand();
            command.CommandText = sqlsb.ToString();
            DataAdapter.SelectCommand = command;

            lejartTable = new DataTable();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(lejartTable);
            con.Close();

            lejartTable.PrimaryKey = new DataColumn[] { lejartTable.Columns["BefizetesID"] };
        }
    }
    /// <summary>
    /// Holds the bill rows of one case from CsGyJAdosKezAktSzamlak, with an adapter set up to write
    /// changes back.
    /// </summary>
    public class AdosKezSzamlak
    {
        public DataTable table;
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// Passing true for nemRontott loads rows with Rontott = 1, and false loads rows with
        /// Rontott = 0.
        /// </summary>
        public AdosKezSzamlak(int id, SqlConnection con, Boolean nemRontott)
        {
            StringBuilder sqlsb = new StringBuilder();
            sqlsb.Append("SELECT A.SzamlaID,A.AdosTipusID,A.SzamlaHonap,A.SzamlaErtek,A.Rontott,A.EsetnaploID,AT.Megnevezes AS AdosTipusaNev ");
            sqlsb.Append(" FROM CsGyJAdosKezAktSzamlak A");
            // Joins the type table straight from A.AdosTipusID, without the AdossagTipusokData
            // step used for payments. AdosTipusaNev is therefore only the type name, with no
            // creditor name.
            sqlsb.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON A.AdosTipusID = AdossagID");
            sqlsb.Append(" WHERE A.EsetnaploID = " + id.ToString());
            sqlsb.Append(string.Format(" AND A.Rontott = {0}", nemRontott ? 1 : 0));
            SqlCommand command = con.CreateCommand();

            command.CommandText = sqlsb.ToString();
            DataAdapter = new SqlDataAdapter(command);

            //Insert
            sqlsb = new StringBuilder();
            sqlsb.Append("INSERT INTO CsGyJAdosKezAktSzamlak (EsetnaploID,AdosTipusID,SzamlaHonap,SzamlaErtek,Rontott)");
            sqlsb.Append(" VALUES (@myEsetnaploID,@myAdosTipusID,@mySzamlaHonap,@mySzamlaErtek,@myRontott)");
            // The new SzamlaID comes back through the output parameter and is written into the
            // inserted row's SzamlaID column.
            sqlsb.Append(" SELECT @mySzamlaID = SCOPE_IDENTITY();");
            SqlCommand sql = con.CreateCommand();
            sql.CommandText = sqlsb.ToString();
            
            sql.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            sql.Parameters.Add("@myAdosTipusID", System.Data.SqlDbType.Int, 0, "AdosTipusID");
            sql.Parameters.Add("@mySzamlaErtek", System.Data.SqlDbType.Money, 15, "SzamlaErtek");
            sql.Parameters.Add("@mySzamlaHonap", System.Data.SqlDbType.DateTime, 0, "SzamlaHonap");
            sql.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            sql.Parameters.Add("@mySzamlaID", System.Data.SqlDbType.Int, 0, "SzamlaID");
            sql.Parameters["@mySzamlaID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = sql;
            //Update
            sqlsb = new StringBuilder();
            sqlsb.Append("UPDATE CsGyJAdosKezAktSzamlak SET EsetnaploID = @myEsetnaploID,AdosTipusID = @myAdosTipusID");
            sqlsb.Append(",SzamlaHonap = @mySzamlaHonap,SzamlaErtek = @mySzamlaErtek,Rontott = @myRontott");
            sqlsb.Append(" WHERE SzamlaID = @mySzamlaID");
            SqlCommand sql2 = con.CreateCommand();
            sql2.CommandText = sqlsb.ToString();
            sql2.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            sql2.Parameters.Add("@myAdosTipusID", System.Data.SqlDbType.Int, 0, "AdosTipusID");
            sql2.Parameters.Add("@mySzamlaErtek", System.Data.SqlDbType.Money, 15, "SzamlaErtek");
            sql2.Parameters.Add("@mySzamlaHonap", System.Data.SqlDbType.DateTime, 0, "SzamlaHonap");
            sql2.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            sql2.Parameters.Add("@mySzamlaID", System.Data.SqlDbType.Int, 0, "SzamlaID");
            // Matches on SzamlaID as loaded, so an edited key in the DataRow does not redirect the
            // update.
            sql2.Parameters["@mySzamlaID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = sql2;
            //Delete
            SqlCommand sql3 = con.CreateCommand();
            sql3.CommandText = "DELETE FROM CsGyJAdosKezAktSzamlak WHERE SzamlaID = @mySzamlaID";
            sql3.Parameters.Add("@mySzamlaID", System.Data.SqlDbType.Int, 0, "SzamlaID");
            sql3.Parameters["@mySzamlaID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = sql3;

            //Fill
            table = new DataTable();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(table);
            con.Close();

            // Requires SzamlaID to be unique in the result so Rows.Find can locate a bill by its
            // id.
            table.PrimaryKey = new DataColumn[] { table.Columns["SzamlaID"] };
        }
    }  
    /// <summary>
    /// Resolves the Dolgozo row whose UserName equals the current Membership user.
    /// </summary>
    public class DefaultDolgozo
    {
        /// <summary>
        /// These defaults remain when the lookup does not find exactly one row.
        /// </summary>
        public string DolgozoID = "0";
        public string DolgozoNev = "";

        public DefaultDolgozo(SqlConnection con)
        {
            SqlCommand command = con.CreateCommand();
            command.CommandText = "SELECT DolgozoID,DolgozoNev FROM Dolgozo WHERE UserName=@UserName";
            // GetUser returns the signed-in user. With no authenticated user it returns null, and
            // reading UserName throws before any query runs.
            command.Parameters.AddWithValue("@UserName", Membership.GetUser().UserName);
            SqlDataAdapter Adapter = new SqlDataAdapter(command);

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataTable dt = new DataTable();
            // Fill returns the number of rows added, so only exactly one match sets the fields.
            // Zero or several matches keep "0" and "".
            if (Adapter.Fill(dt) == 1)
            {
                DolgozoID = dt.Rows[0]["DolgozoID"].ToString();
                DolgozoNev = dt.Rows[0]["DolgozoNev"].ToString();
            }
            // Closes the connection even if the caller had opened it beforehand.
            con.Close();
        }
    }
}
