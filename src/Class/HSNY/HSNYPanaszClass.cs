/*
 * Loads the complaints recorded for one intake ID into a DataTable, adding the complainant's name
 * from SzeUgyfel. It also prepares an adapter whose insert, update and delete commands save
 * changes back to HSNYPanasz. The constructor builds the SELECT and the three parameterized
 * commands, fills the table with the connection opened only if needed, and closes the connection
 * afterwards. It then keys the table on HSNYPanaszID. On insert, the new identity is returned
 * through an output parameter into the saved row.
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
    public class HSNYPanaszClass
    {

        /// <summary>
        /// One row per complaint, keyed on HSNYPanaszID after the fill; a new row needs a unique
        /// placeholder ID until the insert writes back the real one. UgyfelNev is display only and
        /// is never saved.
        /// </summary>
        public DataTable HSNYPanaszDataTable;

        /// <summary>
        /// The insert, update and delete commands all use the connection passed to the constructor.
        /// </summary>
        public SqlDataAdapter HSNYPanaszSqlDataAdapter;


        /// <summary>
        /// Writable column names; the key HSNYPanaszID and the joined UgyfelNev are not in it.
        /// </summary>
        public string[] mezok = new string[] { "HSNYFelvetelID", "PanaszkodoID",  "Datum", "PanaszTargya", "PanaszSzovege",
            "Eredmenye", "lezarva",
          "JogKepvNeve", 
                        "JogKepvTel", "JogKepvEmail", "JogKepvCime"};


        public HSNYPanaszClass( int id, SqlConnection con )
        {
            StringBuilder sb = new StringBuilder();

            sb.Append( "SELECT HSNYPanaszID,HSNYFelvetelID,PanaszkodoID,Datum,PanaszTargya,PanaszSzovege,Eredmenye,lezarva," );
            // With SQL Server's default settings, + with a NULL operand yields NULL, so a missing
            // first or last name, or no matching client, leaves UgyfelNev NULL.
            sb.Append("(uf.Vez_Nev + ' ' + uf.Uto_Nev) AS UgyfelNev, " );
            sb.Append("JogKepvNeve,JogKepvTel,JogKepvEmail,JogKepvCime " );
            sb.Append( " FROM HSNYPanasz HP" );
            sb.Append(" LEFT OUTER JOIN SzeUgyfel uf ON uf.UgyfelID = HP.PanaszkodoID");
            // id is an int, so only digits end up in the WHERE; 15 gives WHERE HSNYFelvetelID =
            // 15.
            sb.Append( " WHERE HSNYFelvetelID = " + id.ToString() );

            SqlCommand sel = con.CreateCommand();
            sel.CommandText = sb.ToString();
            HSNYPanaszSqlDataAdapter = new SqlDataAdapter( sel );

            sb = new StringBuilder();
            sb.Append( "INSERT INTO HSNYPanasz (HSNYFelvetelID,PanaszkodoID,Datum,PanaszTargya,PanaszSzovege,Eredmenye,lezarva,JogKepvNeve,JogKepvTel,JogKepvEmail,JogKepvCime)" );
            sb.Append( "VALUES (@myHSNYFelvetelID,@myPanaszkodoID,@myDatum,@myPanaszTargya,@myPanaszSzovege,@myEredmenye,@mylezarva,@myJogKepvNeve,@myJogKepvTel,@myJogKepvEmail,@myJogKepvCime)" );
            // Returns the identity of the new complaint through the output parameter declared
            // below.
            sb.Append( " SELECT @myHSNYPanaszID = SCOPE_IDENTITY();" );

            SqlCommand ins = con.CreateCommand();
            ins.CommandText = sb.ToString();
            ins.Parameters.Add( "@myHSNYFelvetelID", SqlDbType.Int, 0, "HSNYFelvetelID" );
            ins.Parameters.Add( "@myPanaszkodoID", SqlDbType.Int, 0, "PanaszkodoID" );
            ins.Parameters.Add( "@myDatum", SqlDbType.DateTime, 0, "Datum" );
            // For these VarChar parameters, longer strings are cut to the given size (200, 100, 20
            // or 50 characters) when sent; PanaszSzovege is Text and has no such limit here.
            ins.Parameters.Add( "@myPanaszTargya", SqlDbType.VarChar, 200, "PanaszTargya" );
            ins.Parameters.Add( "@myPanaszSzovege", SqlDbType.Text, 0, "PanaszSzovege" );
            ins.Parameters.Add( "@myEredmenye", SqlDbType.VarChar, 200, "Eredmenye" );
            ins.Parameters.Add( "@mylezarva", SqlDbType.Bit, 1, "lezarva" );
            ins.Parameters.Add( "@myJogKepvNeve", SqlDbType.VarChar, 100, "JogKepvNeve" );
            ins.Parameters.Add( "@myJogKepvTel", SqlDbType.VarChar, 20, "JogKepvTel" );
            ins.Parameters.Add( "@myJogKepvEmail", SqlDbType.VarChar, 50, "JogKepvEmail" );
            ins.Parameters.Add( "@myJogKepvCime", SqlDbType.VarChar, 100, "JogKepvCime" );
            ins.Parameters.Add( "@myHSNYPanaszID", SqlDbType.Int, 0, "HSNYPanaszID" );
            // The Output direction makes the adapter copy the returned ID into the inserted row's
            // HSNYPanaszID.
            ins.Parameters[ "@myHSNYPanaszID" ].Direction = ParameterDirection.Output;

            HSNYPanaszSqlDataAdapter.InsertCommand = ins;

            sb = new StringBuilder();
            sb.Append( "UPDATE HSNYPanasz SET HSNYFelvetelID=@myHSNYFelvetelID,PanaszkodoID=@myPanaszkodoID," );
            sb.Append( "Datum=@myDatum,PanaszTargya=@myPanaszTargya,PanaszSzovege=@myPanaszSzovege," );
            // All columns are rewritten from the row's current values, including HSNYFelvetelID
            // and PanaszkodoID.
            sb.Append( "Eredmenye =@myEredmenye,lezarva=@mylezarva,JogKepvNeve=@myJogKepvNeve,JogKepvTel=@myJogKepvTel,JogKepvEmail=@myJogKepvEmail,JogKepvCime=@myJogKepvCime" );
            sb.Append( " WHERE HSNYPanaszID = @myHSNYPanaszID" );

            SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();
            upd.Parameters.Add( "@myHSNYFelvetelID", SqlDbType.Int, 0, "HSNYFelvetelID" );
            upd.Parameters.Add( "@myPanaszkodoID", SqlDbType.Int, 0, "PanaszkodoID" );
            upd.Parameters.Add( "@myDatum", SqlDbType.DateTime, 0, "Datum" );
            upd.Parameters.Add( "@myPanaszTargya", SqlDbType.VarChar, 200, "PanaszTargya" );
            upd.Parameters.Add( "@myPanaszSzovege", SqlDbType.Text, 0, "PanaszSzovege" );
            upd.Parameters.Add( "@myEredmenye", SqlDbType.VarChar, 200, "Eredmenye" );
            upd.Parameters.Add( "@mylezarva", SqlDbType.Bit, 1, "lezarva" );
            upd.Parameters.Add( "@myJogKepvNeve", SqlDbType.VarChar, 100, "JogKepvNeve" );
            upd.Parameters.Add( "@myJogKepvTel", SqlDbType.VarChar, 20, "JogKepvTel" );
            upd.Parameters.Add( "@myJogKepvEmail", SqlDbType.VarChar, 50, "JogKepvEmail" );
            upd.Parameters.Add( "@myJogKepvCime", SqlDbType.VarChar, 100, "JogKepvCime" );
            upd.Parameters.Add( "@myHSNYPanaszID", SqlDbType.Int, 0, "HSNYPanaszID" );
            // The record is found by its loaded key, so an edited HSNYPanaszID in the table does
            // not redirect the update.
            upd.Parameters[ "@myHSNYPanaszID" ].SourceVersion = DataRowVersion.Original;

            HSNYPanaszSqlDataAdapter.UpdateCommand = upd;

            SqlCommand del = con.CreateCommand();
            del.CommandText = "DELETE FROM HSNYPanasz WHERE HSNYPanaszID = @myHSNYPanaszID";
            del.Parameters.Add( "@myHSNYPanaszID", SqlDbType.Int, 0, "HSNYPanaszID" );
            // A deleted row only has an original version, so the key must be read from it.
            del.Parameters[ "@myHSNYPanaszID" ].SourceVersion = DataRowVersion.Original;

            HSNYPanaszSqlDataAdapter.DeleteCommand = del;

            HSNYPanaszDataTable = new DataTable();
            if( con.State != ConnectionState.Open )
                con.Open();
            // Fill fills the table with each complaint of this intake; if there are none, the
            // table just has the columns and no rows.
            HSNYPanaszSqlDataAdapter.Fill( HSNYPanaszDataTable );
            con.Close();

            // Set after Fill, when the columns exist; it also enables Rows.Find by complaint ID.
            HSNYPanaszDataTable.PrimaryKey = new DataColumn[] { HSNYPanaszDataTable.Columns[ "HSNYPanaszID" ] };

        }

    }
}
