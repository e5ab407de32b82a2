/*
 * Reads the type and value of one named row from the DBParams table when constructed and exposes
 * them through read-only properties. The lookup passes the name as a parameter, opens the
 * connection only if it is not open yet and closes it before returning. When no row matches, the
 * type becomes 0 and the value a fixed default text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace synoro.Class.HSNY
{
    public class GetDBParam
    {
        public GetDBParam(string kulcs,System.Data.SqlClient.SqlConnection con)
        {            

            SqlCommand cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = "SELECT ParamType,ParamValue FROM DBParams WHERE ParamName=@kulcs";
            cmdSelect.Parameters.AddWithValue("@kulcs", (object)kulcs ?? DBNull.Value);

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            };

            SqlDataReader dr = cmdSelect.ExecuteReader();

            if (dr.HasRows)
            {
                // Only the first matching row is read, and GetInt16 requires ParamType to come
                // back as a smallint.
                dr.Read();
                tipus = dr.GetInt16(0);
                ertek = dr.GetString(1);
            }
            else
            {
                tipus = 0;
                ertek = "SzocHSNy";
            };

            dr.Close();

            con.Close();
        }



        private short tipus;
        private string ertek;

        public short Tipus
        {
            get { return this.tipus; }
        }

        public string Ertek
        {
            get { return this.ertek; }
        }
    }
}
