/*
 * Holds a connection together with a table and adapter that subclasses set, and saves the table's
 * pending changes through that adapter.
 */
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class
{
    public class ClsTableBase
    {
        public DataTable DTdataTable { get; set; }
        public SqlDataAdapter SDAdataAdapter { get; set; }
        public SqlConnection con { get; set; }

        public ClsTableBase(SqlConnection _con)
        {
            con = _con;
        }

        /// <summary>
        /// Closes the connection afterwards, even when it was already open.
        /// </summary>
        public virtual void Update()
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            this.SDAdataAdapter.Update(this.DTdataTable);
            con.Close();
        }
    }
}
