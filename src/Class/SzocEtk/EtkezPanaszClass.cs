/*
 * Loads the EtkezPanasz rows for one EtkFelvetelID into EtkezPanaszDataTable and adds a UgyfelNev
 * taken from SzeUgyfel. It also sets up an adapter with insert, update and delete commands.
 * Callers change the table and pass it to EtkezPanaszSqlDataAdapter.Update to save. The
 * constructor opens the connection if needed, fills the table, closes the connection and then sets
 * the key.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class.SzocEtk
{
    public class EtkezPanaszClass
    {
        /// <summary>
        /// Keyed by EtkezPanaszID after the fill. UgyfelNev is joined in, and no write command
        /// sends it back.
        /// </summary>
        public DataTable EtkezPanaszDataTable;
        public SqlDataAdapter EtkezPanaszSqlDataAdapter;

        /// <summary>
        /// Data column names of EtkezPanasz. The key EtkezPanaszID and the joined UgyfelNev are not
        /// listed.
        /// </summary>
        public string[] mezok = {
             "EtkFelvetelID",
             "PanaszkodoID",
             "Datum",
             "PanaszTargya",
             "PanaszSzovege",
             "Eredmenye",
             "lezarva",
             "JogKepvNeve",
             "JogKepvTel",
             "JogKepvEmail",
             "JogKepvCime"
        };

        /// <summary>
        /// id is the EtkFelvetelID whose rows are loaded. The query runs here, so con must be
        /// usable, and it is closed before returning.
        /// </summary>
        public EtkezPanaszClass(int id, SqlConnection con)
        {
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT EtkezPanaszID,EtkFelvetelID,PanaszkodoID,Datum,PanaszTargya,PanaszSzovege,Eredmenye,lezarva,");
            // Vez_Nev and Uto_Nev are joined with a space between them. If the LEFT OUTER JOIN
            // finds no SzeUgyfel row for PanaszkodoID, UgyfelNev is NULL.
            cmd.Append("(uf.Vez_Nev + ' ' + uf.Uto_Nev) AS UgyfelNev,");
            cmd.Append("JogKepvNeve,JogKepvTel,JogKepvEmail,JogKepvCime ");            
            cmd.Append(" FROM EtkezPanasz EP");
            cmd.Append(" LEFT OUTER JOIN SzeUgyfel uf ON uf.UgyfelID = EP.PanaszkodoID");
            // Example: id = 7 ends the query with 'WHERE EtkFelvetelID = 7'. There is no ORDER BY,
            // so row order is whatever the server returns.
            cmd.Append(" WHERE EtkFelvetelID = " + id.ToString());
            SqlCommand komSele = con.CreateCommand();
            komSele.CommandText = cmd.ToString();
            EtkezPanaszSqlDataAdapter = new SqlDataAdapter(komSele);

            StringBuilder insertCmd = new StringBuilder();
            insertCmd.Append("INSERT INTO EtkezPanasz (EtkFelvetelID,PanaszkodoID,Datum,PanaszTargya,PanaszSzovege,Eredmenye,");
            insertCmd.Append("lezarva,JogKepvNeve,JogKepvTel,JogKepvEmail,JogKepvCime)");
            insertCmd.Append("VALUES (@myEtkFelvetelID,@myPanaszkodoID,@myDatum,@myPanaszTargya,@myPanaszSzovege,@myEredmenye,");
            insertCmd.Append("@mylezarva,@myJogKepvNeve,@myJogKepvTel,@myJogKepvEmail,@myJogKepvCime)");
            // The new identity comes back through @myEtkezPanaszID, and the adapter copies it into
            // the inserted row's EtkezPanaszID column.
            insertCmd.Append(" SELECT @myEtkezPanaszID = SCOPE_IDENTITY();");

            SqlCommand komInser = con.CreateCommand();
            komInser.CommandText = insertCmd.ToString();
            // Each parameter reads the DataTable column named last. The VarChar sizes cap the text
            // sent, for example PanaszTargya at 200 characters and JogKepvTel at 20.
            komInser.Parameters.Add("@myEtkFelvetelID", SqlDbType.Int, 0, "EtkFelvetelID");
            komInser.Parameters.Add("@myPanaszkodoID", SqlDbType.Int, 0, "PanaszkodoID");
            komInser.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            komInser.Parameters.Add("@myPanaszTargya", SqlDbType.VarChar, 200, "PanaszTargya");
            komInser.Parameters.Add("@myPanaszSzovege", SqlDbType.Text, 0, "PanaszSzovege");
            komInser.Parameters.Add("@myEredmenye", SqlDbType.VarChar, 200, "Eredmenye");
            komInser.Parameters.Add("@mylezarva", SqlDbType.Bit, 1, "lezarva");
            komInser.Parameters.Add("@myJogKepvNeve", SqlDbType.VarChar, 100, "JogKepvNeve");
            komInser.Parameters.Add("@myJogKepvTel", SqlDbType.VarChar, 20, "JogKepvTel");
            komInser.Parameters.Add("@myJogKepvEmail", SqlDbType.VarChar, 50, "JogKepvEmail");
            komInser.Parameters.Add("@myJogKepvCime", SqlDbType.VarChar, 100, "JogKepvCime");
            komInser.Parameters.Add("@myEtkezPanaszID", SqlDbType.Int, 0, "EtkezPanaszID");
            komInser.Parameters["@myEtkezPanaszID"].Direction = ParameterDirection.Output;
            EtkezPanaszSqlDataAdapter.InsertCommand = komInser;

            StringBuilder updateCmd = new StringBuilder();
            updateCmd.Append("UPDATE EtkezPanasz SET EtkFelvetelID=@myEtkFelvetelID,PanaszkodoID=@myPanaszkodoID,");
            updateCmd.Append("Datum=@myDatum,PanaszTargya=@myPanaszTargya,PanaszSzovege=@myPanaszSzovege,");
            updateCmd.Append("Eredmenye =@myEredmenye,lezarva=@mylezarva,JogKepvNeve=@myJogKepvNeve,JogKepvTel=@myJogKepvTel,");
            updateCmd.Append("JogKepvEmail=@myJogKepvEmail,JogKepvCime=@myJogKepvCime");
            updateCmd.Append(" WHERE EtkezPanaszID = @myEtkezPanaszID");

            SqlCommand komUpda = con.CreateCommand();
            komUpda.CommandText = updateCmd.ToString();


            komUpda.Parameters.Add("@myEtkFelvetelID", SqlDbType.Int, 0, "EtkFelvetelID");
            komUpda.Parameters.Add("@myPanaszkodoID", SqlDbType.Int, 0, "PanaszkodoID");
            komUpda.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            komUpda.Parameters.Add("@myPanaszTargya", SqlDbType.VarChar, 200, "PanaszTargya");
            komUpda.Parameters.Add("@myPanaszSzovege", SqlDbType.Text, 0, "PanaszSzovege");
            komUpda.Parameters.Add("@myEredmenye", SqlDbType.VarChar, 200, "Eredmenye");
            komUpda.Parameters.Add("@mylezarva", SqlDbType.Bit, 1, "lezarva");
            komUpda.Parameters.Add("@myJogKepvNeve", SqlDbType.VarChar, 100, "JogKepvNeve");
            komUpda.Parameters.Add("@myJogKepvTel", SqlDbType.VarChar, 20, "JogKepvTel");
            komUpda.Parameters.Add("@myJogKepvEmail", SqlDbType.VarChar, 50, "JogKepvEmail");
            komUpda.Parameters.Add("@myJogKepvCime", SqlDbType.VarChar, 100, "JogKepvCime");
            komUpda.Parameters.Add("@myEtkezPanaszID", SqlDbType.Int, 0, "EtkezPanaszID");
            // The key comes from the Original version, so the WHERE clause finds the row as
            // loaded. Other columns are not compared, so the saved values replace the database
            // values.
            komUpda.Parameters["@myEtkezPanaszID"].SourceVersion = DataRowVersion.Original;
            EtkezPanaszSqlDataAdapter.UpdateCommand = komUpda;

            SqlCommand komDele = con.CreateCommand();
            komDele.CommandText = "DELETE FROM EtkezPanasz WHERE EtkezPanaszID = @myEtkezPanaszID";
            komDele.Parameters.Add("@myEtkezPanaszID", SqlDbType.Int, 0, "EtkezPanaszID");
            // Deleted rows keep only their Original values, so the key must be read from that
            // version here.
            komDele.Parameters["@myEtkezPanaszID"].SourceVersion = DataRowVersion.Original;
            EtkezPanaszSqlDataAdapter.DeleteCommand = komDele;


            EtkezPanaszDataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            EtkezPanaszSqlDataAdapter.Fill(EtkezPanaszDataTable);

            // The connection is closed even if it came in open.
            con.Close();
            // Setting the key needs no connection, so it can follow the close. It enables
            // Rows.Find by EtkezPanaszID.
            EtkezPanaszDataTable.PrimaryKey = new DataColumn[] { EtkezPanaszDataTable.Columns["EtkezPanaszID"] };
        }

    }
}
