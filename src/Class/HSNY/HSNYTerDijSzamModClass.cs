/*
 * Keeps the single settings row of HSNYTerDijSzamMod in memory and saves it back. The constructor
 * loads the table, adds an unsaved default row when the table is empty, and exposes the first row
 * as HSNYTerDijSzamModRow. Update_Dij writes that row's changes through the adapter, inserting it
 * the first time if it was the default.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls;

namespace synoro.Class.HSNY
{
    public class HSNYTerDijSzamModClass
    {
        /// <summary>
        /// The first row returned; the SELECT has no ORDER BY, so if several rows exist, which one
        /// comes first is up to the database.
        /// </summary>
        public DataRow HSNYTerDijSzamModRow;

        public DataTable HSNYTerDijSzamModDBF;

        public SqlDataAdapter LoadSqlDataAdapter;

        /// <summary>
        /// Kept for Update_Dij; the constructor leaves it closed.
        /// </summary>
        public SqlConnection con;

        public HSNYTerDijSzamModClass( SqlConnection con_ )
        {
            con = con_;
            StringBuilder sb = new StringBuilder();

            SqlCommand sel = con.CreateCommand();
            sel.CommandText = "SELECT TerDijSzamModID,IntezmenyiTerDij,SzamolasModja,FixDij FROM HSNYTerDijSzamMod";
            LoadSqlDataAdapter = new SqlDataAdapter( sel );

            SqlCommand ins = con.CreateCommand();
            ins.CommandText = "INSERT INTO [dbo].[HSNYTerDijSzamMod] (IntezmenyiTerDij,SzamolasModja,FixDij)";
            ins.CommandText += " VALUES(@myIntezmenyiTerDij,@mySzamolasModja,@myFixDij)";
            // The new identity comes back through the output parameter and replaces the row's
            // TerDijSzamModID.
            ins.CommandText += " SELECT @myTerDijSzamModID = SCOPE_IDENTITY()";

            ins.Parameters.Add( "@myIntezmenyiTerDij", SqlDbType.Decimal, 7, "IntezmenyiTerDij" );
            ins.Parameters.Add( "@mySzamolasModja", SqlDbType.Int, 1, "SzamolasModja" );
            ins.Parameters.Add( "@myFixDij", SqlDbType.Decimal, 9, "FixDij" );
            ins.Parameters.Add( "@myTerDijSzamModID", SqlDbType.Int, 0, "TerDijSzamModID" );
            ins.Parameters[ "@myTerDijSzamModID" ].Direction = ParameterDirection.Output;

            LoadSqlDataAdapter.InsertCommand = ins;

            sb = new StringBuilder();

            sb.Append("UPDATE HSNYTerDijSzamMod SET IntezmenyiTerDij=@myIntezmenyiTerDij,SzamolasModja=@mySzamolasModja,FixDij=@myFixDij" );
            sb.Append(" WHERE TerDijSzamModID=@myTerDijSzamModID");

            SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();
            upd.Parameters.Add( "@myIntezmenyiTerDij", SqlDbType.Decimal, 7, "IntezmenyiTerDij" );
            upd.Parameters.Add( "@mySzamolasModja", SqlDbType.Int, 1, "SzamolasModja" );
            upd.Parameters.Add( "@myFixDij", SqlDbType.Decimal, 9, "FixDij" );
            upd.Parameters.Add( "@myTerDijSzamModID", SqlDbType.Int, 1, "TerDijSzamModID" );
            // The update finds the record by the ID as loaded, not as possibly edited.
            upd.Parameters[ "@myTerDijSzamModID" ].SourceVersion = DataRowVersion.Original;

            LoadSqlDataAdapter.UpdateCommand = upd;

            HSNYTerDijSzamModDBF = new DataTable();
            if( con.State != ConnectionState.Open )
                con.Open();
            // Fill returns the number of rows added; on 0, a default row with ID 0,
            // IntezmenyiTerDij 0, SzamolasModja 1 and FixDij 0 is added in Added state, so the
            // next Update_Dij inserts it and the returned identity replaces the 0.
            if( LoadSqlDataAdapter.Fill( HSNYTerDijSzamModDBF ) == 0 )
            {
                DataRow tmpujrow = HSNYTerDijSzamModDBF.NewRow();
                tmpujrow[ "TerDijSzamModID" ] = 0;
                tmpujrow[ "IntezmenyiTerDij" ] = 0;
                tmpujrow["SzamolasModja"] = 1;
                tmpujrow["FixDij"] = 0;
                HSNYTerDijSzamModDBF.Rows.Add( tmpujrow );
            }
            con.Close();

            HSNYTerDijSzamModRow = HSNYTerDijSzamModDBF.Rows[ 0 ];

        }

        /// <summary>
        /// Sends the table's pending changes: an added row through the insert, a modified row
        /// through the update, and nothing when the row is unchanged; no DeleteCommand is set. The
        /// connection is closed afterwards.
        /// </summary>
        public void Update_Dij()
        {
            if( con.State != ConnectionState.Open )
                con.Open();
            LoadSqlDataAdapter.Update( HSNYTerDijSzamModDBF );
            con.Close();
        }


    }

}
