/*
 * Provides a parameter's type and value, either from fixed defaults or from the DBParams table.
 * The one-argument constructor knows two keys and falls back to type 0 with SzocHSNy for any other
 * key. The database constructor reads the first matching row and uses the same fallback when there
 * is none.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsGetDBParam
    {
        short _tipus;
        string _ertek;
        public short Tipus { get { return _tipus; } }
        public string Ertek { get { return _ertek; } }
        public ClsGetDBParam(string kulcs)
        {
            _tipus = 0;
            _ertek = "SzocHSNy";
            if (kulcs == "HSNyIntkod") { _tipus = 5; _ertek = "HSNySzoc";}
            if (kulcs == "SzocEtkeztetesIntkod") { _tipus = 6; _ertek = "HSNySzoc";}
        }
        public ClsGetDBParam(string kulcs, SqlConnection con,int a)
        {
            var myCmd = con.CreateCommand();
            myCmd.CommandText = "SELECT ParamType,ParamValue FROM DBParams WHERE ParamName=@mykulcs";
            // A null key is sent as DBNull, which matches no row under =, so it ends in the
            // fallback values.
            myCmd.Parameters.AddWithValue("@mykulcs", (object)kulcs ?? DBNull.Value);
            if (con.State != System.Data.ConnectionState.Open) con.Open();
            SqlDataReader rdr = myCmd.ExecuteReader();
            if(rdr.HasRows)
            {
                rdr.Read();
                // GetInt16 and GetString need a smallint type column and a non-NULL value;
                // otherwise reading throws.
                _tipus = rdr.GetInt16(0);
                _ertek = rdr.GetString(1);
            }
            else
            {
                _tipus = 0;
                _ertek = "SzocHSNy";
            }
            rdr.Close();
            con.Close();
        }
    }
}
