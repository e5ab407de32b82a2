/*
 * Loads the justification checks of one meal request into EtkIndokDataTable. It also prepares
 * EtkIndokSqlDataAdapter so a later Update writes added and changed rows back. The select adds a
 * computed display column, IndokTXT. The insert and update commands bind parameters to the row's
 * source columns, and no delete command is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Class.SzocEtk
{
    /// <summary>
    /// Az étkeztetési kérelem indokoltság vizsgálatai (EtkKerelemIndokoltsag), a HSNYKerelemIndokoltsagClass mintájára.
    /// </summary>
    public class EtkKerelemIndokoltsagClass
    {
        public DataTable EtkIndokDataTable;
        public SqlDataAdapter EtkIndokSqlDataAdapter;

        public EtkKerelemIndokoltsagClass(int id, SqlConnection con)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT EtkIndokID,EtkKerelemID,EtkIndokoltsagAllapota,VizsgalatIdeje,");
            // Status 1 reads 'Indokolt'; any other value, NULL included, falls to 'Nem indokolt'.
            sb.Append("(CASE EtkIndokoltsagAllapota WHEN 1 THEN 'Indokolt' ELSE 'Nem indokolt' END) AS IndokTXT");
            sb.Append(" FROM EtkKerelemIndokoltsag");
            sb.Append(string.Format(" WHERE EtkKerelemID = {0}", id));
            SqlCommand sel = con.CreateCommand();
            sel.CommandText = sb.ToString();
            EtkIndokSqlDataAdapter = new SqlDataAdapter(sel);

            SqlCommand ins = con.CreateCommand();
            ins.CommandText = "INSERT INTO EtkKerelemIndokoltsag (EtkKerelemID,EtkIndokoltsagAllapota,VizsgalatIdeje) VALUES (@myEtkKerelemID,@myEtkIndokoltsagAllapota,@myVizsgalatIdeje)";
            // Size 0 plus a source column makes the adapter take each value from the row being
            // saved. EtkIndokID is not supplied on insert.
            ins.Parameters.Add("@myEtkKerelemID", SqlDbType.Int, 0, "EtkKerelemID");
            ins.Parameters.Add("@myEtkIndokoltsagAllapota", SqlDbType.Int, 0, "EtkIndokoltsagAllapota");
            ins.Parameters.Add("@myVizsgalatIdeje", SqlDbType.DateTime, 0, "VizsgalatIdeje");
            EtkIndokSqlDataAdapter.InsertCommand = ins;

            SqlCommand upd = con.CreateCommand();
            upd.CommandText = "UPDATE EtkKerelemIndokoltsag SET EtkKerelemID=@myEtkKerelemID,EtkIndokoltsagAllapota=@myEtkIndokoltsagAllapota,VizsgalatIdeje=@myVizsgalatIdeje WHERE EtkIndokID = @myEtkIndokID";
            upd.Parameters.Add("@myEtkKerelemID", SqlDbType.Int, 0, "EtkKerelemID");
            upd.Parameters.Add("@myEtkIndokoltsagAllapota", SqlDbType.Int, 0, "EtkIndokoltsagAllapota");
            upd.Parameters.Add("@myVizsgalatIdeje", SqlDbType.DateTime, 0, "VizsgalatIdeje");
            upd.Parameters.Add("@myEtkIndokID", SqlDbType.Int, 0, "EtkIndokID");
            // The WHERE key comes from the original version, so a row whose EtkIndokID changed in
            // memory still targets the stored record.
            upd.Parameters["@myEtkIndokID"].SourceVersion = DataRowVersion.Original;
            EtkIndokSqlDataAdapter.UpdateCommand = upd;

            EtkIndokDataTable = new DataTable();
            // Opened only when closed but closed afterwards regardless, so a connection the caller
            // had open is closed on return.
            if (con.State != ConnectionState.Open)
                con.Open();
            EtkIndokSqlDataAdapter.Fill(EtkIndokDataTable);
            con.Close();
            // The key is set after Fill so Rows.Find by EtkIndokID works on the loaded rows.
            EtkIndokDataTable.PrimaryKey = new DataColumn[] { EtkIndokDataTable.Columns["EtkIndokID"] };
        }
    }
}
