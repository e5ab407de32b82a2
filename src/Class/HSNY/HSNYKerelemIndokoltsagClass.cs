/*
 * Loads the justification records of one request ID into a DataTable and prepares an adapter that
 * can insert new records into HSNYKerelemIndokoltsag and update existing ones. The SELECT adds a
 * display text for the state code, the insert hands the new identity back to the row, and no
 * delete command is attached.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Text;

namespace synoro.Class.HSNY
{
    public class HSNYKerelemIndokoltsagClass
    {

        /// <summary>
        /// Keyed on HSNYIndokoltsagID after the fill, so a new row needs a unique placeholder ID
        /// until the insert writes the database value back.
        /// </summary>
        public DataTable HSNYIndokDataTable;

        public SqlDataAdapter HSNYIndokSqlDataAdapter;


        public string[] mezok = new string[] { "HSNYIndokoltsagID", "HSNYKerelemID",
            "HSNYIndokoltsagAllapota", "VizsgalatIdeje" };


        public HSNYKerelemIndokoltsagClass( int id, SqlConnection con )
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT HSNYIndokoltsagID, HSNYKerelemID, HSNYIndokoltsagAllapota, VizsgalatIdeje,");
            // Only states 1 and 2 have their own text; any other value, NULL included, shows
            // 'HIBA'. This computed column is never written back.
            sb.Append("(CASE HSNYIndokoltsagAllapota WHEN 1 THEN 'Indokolt' WHEN 2 THEN 'Nem indokolt' ELSE 'HIBA' END) AS HSNYIndokoltsagAllapotaSzoveg");
            sb.Append(" FROM HSNYKerelemIndokoltsag" );
            // id is an int, so the formatted text is only digits; 7 gives WHERE HSNYKerelemID = 7.
            sb.Append( string.Format(" WHERE HSNYKerelemID = {0}", id) );

            SqlCommand sel = con.CreateCommand();
            sel.CommandText = sb.ToString();
            HSNYIndokSqlDataAdapter = new SqlDataAdapter( sel );

            sb = new StringBuilder();

            sb.Append("INSERT INTO HSNYKerelemIndokoltsag (HSNYKerelemID, HSNYIndokoltsagAllapota, VizsgalatIdeje)" );
            sb.Append("VALUES (@myHSNYKerelemID, @myHSNYIndokoltsagAllapota, @myVizsgalatIdeje)" );
            sb.Append(" SELECT @myHSNYIndokoltsagID = SCOPE_IDENTITY();");

            SqlCommand ins = con.CreateCommand();
            ins.CommandText = sb.ToString();
            ins.Parameters.Add( "@myHSNYKerelemID", SqlDbType.Int, 0, "HSNYKerelemID" );
            ins.Parameters.Add( "@myHSNYIndokoltsagAllapota", SqlDbType.Int, 0, "HSNYIndokoltsagAllapota" );
            ins.Parameters.Add( "@myVizsgalatIdeje", SqlDbType.DateTime, 0, "VizsgalatIdeje" );
            ins.Parameters.Add( "@myHSNYIndokoltsagID", SqlDbType.Int, 0, "HSNYIndokoltsagID" );
            // The Output direction lets the SCOPE_IDENTITY value flow back into the
            // HSNYIndokoltsagID of the inserted row.
            ins.Parameters[ "@myHSNYIndokoltsagID" ].Direction = ParameterDirection.Output;

            HSNYIndokSqlDataAdapter.InsertCommand = ins;

            sb = new StringBuilder();
            sb.Append("UPDATE HSNYKerelemIndokoltsag SET HSNYKerelemID=@myHSNYKerelemID,");
            sb.Append("HSNYIndokoltsagAllapota=@myHSNYIndokoltsagAllapota,VizsgalatIdeje=@myVizsgalatIdeje" );
            sb.Append( " WHERE HSNYIndokoltsagID = @myHSNYIndokoltsagID" );

            SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();
            upd.Parameters.Add( "@myHSNYKerelemID", SqlDbType.Int, 0, "HSNYKerelemID" );
            upd.Parameters.Add( "@myHSNYIndokoltsagAllapota", SqlDbType.Int, 0, "HSNYIndokoltsagAllapota" );
            upd.Parameters.Add( "@myVizsgalatIdeje", SqlDbType.DateTime, 0, "VizsgalatIdeje" );
            upd.Parameters.Add( "@myHSNYIndokoltsagID", SqlDbType.Int, 0, "HSNYIndokoltsagID" );
            // Matching on the loaded key keeps the update aimed at the stored record even if the
            // ID in the row was edited.
            upd.Parameters[ "@myHSNYIndokoltsagID" ].SourceVersion = DataRowVersion.Original;

            // No DeleteCommand is set, so calling Update on a table that holds deleted rows makes
            // the adapter throw.
            HSNYIndokSqlDataAdapter.UpdateCommand = upd;

            HSNYIndokDataTable = new DataTable();
            if( con.State != ConnectionState.Open )
                con.Open();
            HSNYIndokSqlDataAdapter.Fill( HSNYIndokDataTable );
            con.Close();

            // The key is set after the connection is closed; this only touches the in-memory
            // table, so no connection is needed.
            HSNYIndokDataTable.PrimaryKey = new DataColumn[] { HSNYIndokDataTable.Columns[ "HSNYIndokoltsagID" ] };

        }

    }
}
