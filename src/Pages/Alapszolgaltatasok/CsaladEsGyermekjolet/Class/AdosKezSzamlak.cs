/*
 * Loads the bill rows of one case journal entry into a DataTable and prepares a SqlDataAdapter
 * that can write that table's changes back. The constructor first builds the filtered select, then
 * parameterised insert, update and delete commands, then fills the table and keys it on SzamlaID.
 * The caller edits table and later calls DataAdapter.Update. Each write parameter is bound by
 * column name, so the selected column names must stay as they are.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class AdosKezSzamlak
    {
        /// <summary>
        /// Holds the loaded rows. AdosTipusaNev comes only from the join, and no write command
        /// sends it back.
        /// </summary>
        public DataTable table;
        public SqlDataAdapter DataAdapter;
        /// <summary>
        /// nemRontott chooses which rows load: true adds Rontott = 1 to the filter, false adds
        /// Rontott = 0.
        /// </summary>
        public AdosKezSzamlak(int id, SqlConnection con,bool nemRontott)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT A.SzamlaID,A.AdosTipusID,A.SzamlaHonap,A.SzamlaErtek,A.Rontott,A.EsetnaploID,AT.Megnevezes AS AdosTipusaNev ");
            sb.Append(" FROM CsGyJAdosKezAktSzamlak A");
            sb.Append(" LEFT OUTER JOIN CsGyJAdossagTipusok AT ON A.AdosTipusID = AdossagID");
            // The int id is inlined as digits, e.g. 42 gives WHERE A.EsetnaploID = 42.
            sb.Append(" WHERE A.EsetnaploID = " + id.ToString());
            sb.Append(string.Format(" AND A.Rontott = {0}", nemRontott?"1":"0"));
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            DataAdapter = new SqlDataAdapter(cmd);
            sb = new System.Text.StringBuilder();
            sb.Append("INSERT INTO CsGyJAdosKezAktSzamlak (EsetnaploID,AdosTipusID,SzamlaHonap,SzamlaErtek,Rontott)");
            sb.Append(" VALUES (@myEsetnaploID,@myAdosTipusID,@mySzamlaHonap,@mySzamlaErtek,@myRontott)");
            // The new identity comes back through the output parameter bound to SzamlaID, so an
            // inserted row receives its database key during Update.
            sb.Append(" SELECT @mySzamlaID = SCOPE_IDENTITY();");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd.Parameters.Add("@myAdosTipusID", SqlDbType.Int, 0, "AdosTipusID");
            cmd.Parameters.Add("@mySzamlaErtek", SqlDbType.Money, 15, "SzamlaErtek");
            cmd.Parameters.Add("@mySzamlaHonap", SqlDbType.DateTime, 0, "SzamlaHonap");
            cmd.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmd.Parameters.Add("@mySzamlaID", SqlDbType.Int, 0, "SzamlaID");
            cmd.Parameters["@mySzamlaID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = cmd;

            sb = new System.Text.StringBuilder();
            sb.Append("UPDATE CsGyJAdosKezAktSzamlak SET EsetnaploID = @myEsetnaploID,AdosTipusID = @myAdosTipusID");
            sb.Append(",SzamlaHonap = @mySzamlaHonap,SzamlaErtek = @mySzamlaErtek,Rontott = @myRontott");
            sb.Append(" WHERE SzamlaID = @mySzamlaID");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd.Parameters.Add("@myAdosTipusID", SqlDbType.Int, 0, "AdosTipusID");
            cmd.Parameters.Add("@mySzamlaErtek", SqlDbType.Money, 15, "SzamlaErtek");
            cmd.Parameters.Add("@mySzamlaHonap", SqlDbType.DateTime, 0, "SzamlaHonap");
            cmd.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmd.Parameters.Add("@mySzamlaID", SqlDbType.Int, 0, "SzamlaID");
            // The key is read from the row's original version, so the update still hits the loaded
            // record even if SzamlaID was edited.
            cmd.Parameters["@mySzamlaID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = cmd;

            cmd = con.CreateCommand();
            cmd.CommandText = "DELETE FROM CsGyJAdosKezAktSzamlak WHERE SzamlaID = @mySzamlaID";
            cmd.Parameters.Add("@mySzamlaID", SqlDbType.Int, 0, "SzamlaID");
            // Deleted rows keep only their original values, so the key must come from
            // DataRowVersion.Original.
            cmd.Parameters["@mySzamlaID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmd;


            table = new DataTable();
            // The connection is opened only when needed. After Fill it is closed even if the
            // caller passed it in open. If Fill throws, Close is not reached.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(table);
            con.Close();
            // The key is set from the loaded column, so table.Rows.Find works by bill id. It
            // requires SzamlaID to hold no nulls or duplicates.
            table.PrimaryKey = new DataColumn[] { table.Columns["SzamlaID"] };
        }
    }
}
