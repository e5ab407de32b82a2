/*
 * Holds one client's monthly record for a given year and month as a single editable row. When none
 * exists, it creates a blank unsaved row. Callers change EtkezHaviEditRow and then call
 * Update_New. Update_New builds an INSERT or UPDATE from the row's non-null columns and runs it on
 * a fresh connection from the stored connection string. After an insert, it writes the new
 * identity back into the row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Class.SzocEtk
{
    /// <summary>
    /// Egy ügyfél étkeztetésének (EtkezFelvetel) egy havi terve és igénybevétele (EtkezHavi): terv1..31, d1..31, szall1..31, szabszall1..31.
    /// </summary>
    public class EtkezHaviClass
    {
        public int ev;
        public int honap;
        public DataRow EtkezHaviEditRow;
        private readonly DataTable EtkezHaviDataTable;
        private readonly string ConnectionString;

        public EtkezHaviClass(int id, int ev, int honap, SqlConnection con)
        {
            this.ev = ev;
            this.honap = honap;
            ConnectionString = con.ConnectionString;
            // Several matching rows would all load, but only the first is edited.
            EtkezHaviDataTable = DataBaseFuncClass.RetriveWholeTable(string.Format("SELECT * FROM EtkezHavi WHERE UgyfelID={0} AND ev={1} AND honap={2}", id, ev, honap), con);
            if (EtkezHaviDataTable.Rows.Count == 0)
            {
                DataRow ujsor = EtkezHaviDataTable.NewRow();
                foreach (DataColumn oszlop in EtkezHaviDataTable.Columns)
                    if (oszlop.DataType == typeof(bool))
                        ujsor[oszlop] = false;
                ujsor["UgyfelID"] = id;
                ujsor["ev"] = ev;
                ujsor["honap"] = honap;
                EtkezHaviDataTable.Rows.Add(ujsor);
            }
            // Whether loaded or newly created, this row is the one every later step reads and
            // writes.
            EtkezHaviEditRow = EtkezHaviDataTable.Rows[0];
        }

        /// <summary>
        /// Új hónapnál beszúrja, különben frissíti a havi sort.
        /// </summary>
        public void Update_New()
        {
            SqlConnection con = new SqlConnection(ConnectionString);
            SqlCommand cmd = con.CreateCommand();
            StringBuilder mezok = new StringBuilder();
            StringBuilder ertekek = new StringBuilder();
            foreach (DataColumn oszlop in EtkezHaviDataTable.Columns)
            {
                // The key column and NULL columns are skipped in both modes, so setting a value to
                // DBNull never writes NULL back in an update.
                if (oszlop.ColumnName == "EtkezHaviID" || EtkezHaviEditRow[oszlop] == DBNull.Value)
                    continue;
                if (EtkezHaviEditRow["EtkezHaviID"] == DBNull.Value)
                {
                    mezok.Append(mezok.Length > 0 ? "," : "").Append(oszlop.ColumnName);
                    ertekek.Append(ertekek.Length > 0 ? "," : "").Append("@my" + oszlop.ColumnName);
                }
                else
                    mezok.Append(mezok.Length > 0 ? "," : "").Append(oszlop.ColumnName + "=@my" + oszlop.ColumnName);
                // Parameter names follow the column names, e.g. column d5 becomes @myd5, matching
                // the placeholders built above.
                cmd.Parameters.AddWithValue("@my" + oszlop.ColumnName, EtkezHaviEditRow[oszlop]);
            }
            if (EtkezHaviEditRow["EtkezHaviID"] == DBNull.Value)
                cmd.CommandText = string.Format("INSERT INTO EtkezHavi ({0}) VALUES ({1}); SELECT SCOPE_IDENTITY();", mezok, ertekek);
            else
                cmd.CommandText = string.Format("UPDATE EtkezHavi SET {0} WHERE EtkezHaviID={1}", mezok, EtkezHaviEditRow["EtkezHaviID"]);
            con.Open();
            object ujID = cmd.ExecuteScalar();
            con.Close();
            // Storing the new identity makes a second Update_New on the same object update instead
            // of inserting again.
            if (EtkezHaviEditRow["EtkezHaviID"] == DBNull.Value && ujID != null && ujID != DBNull.Value)
                EtkezHaviEditRow["EtkezHaviID"] = Convert.ToInt32(ujID);
        }
    }
}
