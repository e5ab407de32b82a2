/*
 * Loads the EtkezSzunetel rows for one EtkezFelvetelID, adding an EtkSzunOk text for each reason
 * code, and sets up insert, update and delete commands on one adapter. The caller edits
 * EtkezSzunetelDataTable and saves it through EtkezSzunetelSqlDataAdapter.Update. The constructor
 * fills the table and leaves the connection closed.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class.SzocEtk
{
    public class EtkezSzunetelClass
    {
        public DataTable EtkezSzunetelDataTable;
        public SqlDataAdapter EtkezSzunetelSqlDataAdapter;

        /// <summary>
        /// Data column names of EtkezSzunetel. The key EtkezSzunetelID and the computed EtkSzunOk
        /// are not listed.
        /// </summary>
        public string[] mezok = {
             "EtkezFelvetelID",
             "EtkezSzunOkID",
             "Datum",
             "Kezdete",
             "Vege",
             "megtart"
        };

        /// <summary>
        /// id is the EtkezFelvetelID to load. The query runs here, so con must be usable, and it is
        /// closed before returning.
        /// </summary>
        public EtkezSzunetelClass(int id, SqlConnection con)
        {
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT EtkezSzunetelID,EtkezFelvetelID,EtkezSzunOkID,Datum,Kezdete,Vege,megtart,");
            // Adds one WHEN for each row of Szoveg.EtkezSzunOkok, mapping the value in column 1 to
            // the text in column 0. Values are compared as quoted literals against EtkezSzunOkID,
            // and a code with no matching row gives NULL in EtkSzunOk.
            cmd.Append("(CASE EtkezSzunOkID");
            for (int i = 0; i < Szoveg.EtkezSzunOkok.GetLength(0); i++)
            {
                cmd.Append(" WHEN '" + Szoveg.EtkezSzunOkok[i, 1] + "' THEN '" + Szoveg.EtkezSzunOkok[i, 0] + "'");
            }
            cmd.Append(" END) AS EtkSzunOk");
            cmd.Append(" FROM EtkezSzunetel");
            // Example: id = 3 ends the query with 'WHERE EtkezFelvetelID=3'. There is no ORDER BY.
            cmd.Append(" WHERE EtkezFelvetelID=" + id.ToString());
            SqlCommand komSele = con.CreateCommand();
            komSele.CommandText = cmd.ToString();
            EtkezSzunetelSqlDataAdapter = new SqlDataAdapter(komSele);
            
            StringBuilder insertCmd = new StringBuilder();
            insertCmd.Append("INSERT INTO EtkezSzunetel (EtkezFelvetelID,EtkezSzunOkID,Datum,Kezdete,Vege,megtart)");
            insertCmd.Append("VALUES (@myEtkezFelvetelID,@myEtkezSzunOkID,@myDatum,@myKezdete,@myVege,@mymegtart)");
            // The new EtkezSzunetelID returns through the output parameter below, and the adapter
            // writes it into the inserted row.
            insertCmd.Append(" SELECT @myEtkezSzunetelID = SCOPE_IDENTITY();");

            SqlCommand komInser = con.CreateCommand();
            komInser.CommandText = insertCmd.ToString();
            // Parameters are bound by name to the columns given last. EtkSzunOk is computed and
            // never sent, so a changed EtkezSzunOkID shows its new text only after a reload.
            komInser.Parameters.Add("@myEtkezFelvetelID", SqlDbType.Int, 0, "EtkezFelvetelID");
            komInser.Parameters.Add("@myEtkezSzunOkID", SqlDbType.Int, 0, "EtkezSzunOkID");
            komInser.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            komInser.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            komInser.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            komInser.Parameters.Add("@mymegtart", SqlDbType.Bit, 1, "megtart");
            komInser.Parameters.Add("@myEtkezSzunetelID", SqlDbType.Int, 0, "EtkezSzunetelID");
            komInser.Parameters["@myEtkezSzunetelID"].Direction = ParameterDirection.Output;
            EtkezSzunetelSqlDataAdapter.InsertCommand = komInser;

            StringBuilder updateCmd = new StringBuilder();
            updateCmd.Append("UPDATE EtkezSzunetel SET EtkezFelvetelID=@myEtkezFelvetelID,EtkezSzunOkID=@myEtkezSzunOkID,");
            updateCmd.Append("Datum=@myDatum,Kezdete=@myKezdete,Vege=@myVege,megtart=@mymegtart");
            updateCmd.Append(" WHERE EtkezSzunetelID = @myEtkezSzunetelID");
            SqlCommand komUpda = con.CreateCommand();
            komUpda.CommandText = updateCmd.ToString();


            komUpda.Parameters.Add("@myEtkezFelvetelID", SqlDbType.Int, 0, "EtkezFelvetelID");
            komUpda.Parameters.Add("@myEtkezSzunOkID", SqlDbType.Int, 0, "EtkezSzunOkID");
            komUpda.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            komUpda.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            komUpda.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            komUpda.Parameters.Add("@mymegtart", SqlDbType.Bit, 1, "megtart");
            komUpda.Parameters.Add("@myEtkezSzunetelID", SqlDbType.Int, 0, "EtkezSzunetelID");
            // Using the Original key version lets the WHERE clause match the row as loaded, even
            // if the key was edited in memory.
            komUpda.Parameters["@myEtkezSzunetelID"].SourceVersion = DataRowVersion.Original;
            EtkezSzunetelSqlDataAdapter.UpdateCommand = komUpda;

            SqlCommand komDele = con.CreateCommand();
            komDele.CommandText = "DELETE FROM EtkezSzunetel WHERE EtkezSzunetelID = @myEtkezSzunetelID";
            komDele.Parameters.Add("@myEtkezSzunetelID", SqlDbType.Int, 0, "EtkezSzunetelID");
            // Deleted rows keep only Original values, so the key must be read from that version.
            komDele.Parameters["@myEtkezSzunetelID"].SourceVersion = DataRowVersion.Original;
            EtkezSzunetelSqlDataAdapter.DeleteCommand = komDele;


            EtkezSzunetelDataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            EtkezSzunetelSqlDataAdapter.Fill(EtkezSzunetelDataTable);

            con.Close();
            // The key is set after the connection closes, since setting it needs no connection. It
            // enables Rows.Find by EtkezSzunetelID.
            EtkezSzunetelDataTable.PrimaryKey = new DataColumn[] { EtkezSzunetelDataTable.Columns["EtkezSzunetelID"] };
        }

    }
}
