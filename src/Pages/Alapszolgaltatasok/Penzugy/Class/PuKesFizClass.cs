/*
 * Loads the PuKesFiz rows for one PuKesedelmek value, ordered by FizetMikor, into
 * PuKesFizDataTable and prepares PuKesFizSqlDataAdapter with matching insert and update commands.
 * After Fill, the constructor closes the connection and keys the table on PuKesFizID. A caller
 * changes rows and passes the table to the adapter's Update to store them. No delete command is
 * set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy.Class
{
    public class PuKesFizClass
    {
        public DataTable PuKesFizDataTable;
        public SqlDataAdapter PuKesFizSqlDataAdapter;

        /// <summary>
        /// Column names in the order the SELECT returns them.
        /// </summary>
        public string[] mezok = { "PuKesFizID"
                                            , "PuKesedelmek"
                                            , "FizetDij"
                                            , "FizetMikor"
                                            };

        public PuKesFizClass(int melyik, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT PuKesFizID,PuKesedelmek,FizetDij,FizetMikor");
            // The int melyik is formatted straight into the filter.
            sb.AppendLine(String.Format(" FROM PuKesFiz WHERE PuKesedelmek={0} ORDER BY FizetMikor",
                    melyik));

            SqlCommand myCommand1 = con.CreateCommand();
            myCommand1.CommandText = sb.ToString();

            this.PuKesFizSqlDataAdapter = new SqlDataAdapter(myCommand1);


            sb = new StringBuilder();  //Insert command
            sb.AppendLine("INSERT INTO PuKesFiz (PuKesedelmek,FizetDij,FizetMikor)");
            sb.AppendLine("VALUES(@myPuKesedelmek,@myFizetDij,@myFizetMikor)");
            // The new identity value goes into an output parameter mapped to PuKesFizID, so an
            // inserted DataRow gets its database key after Update.
            sb.Append(" SELECT @myPuKesFizID = SCOPE_IDENTITY();");

            SqlCommand myCommand2 = con.CreateCommand();
            myCommand2.CommandText = sb.ToString();

            // Each parameter is bound to the DataRow column of the same name. For Int and
            // DateTime, the size argument has no effect.
            myCommand2.Parameters.Add("@myPuKesedelmek", SqlDbType.Int, 1, "PuKesedelmek");
            myCommand2.Parameters.Add("@myFizetDij", SqlDbType.Decimal, 10, "FizetDij");
            myCommand2.Parameters.Add("@myFizetMikor", SqlDbType.DateTime, 1, "FizetMikor");

            myCommand2.Parameters.Add("@myPuKesFizID", SqlDbType.Int, 0, "PuKesFizID");
            myCommand2.Parameters["@myPuKesFizID"].Direction = ParameterDirection.Output;

            this.PuKesFizSqlDataAdapter.InsertCommand = myCommand2;


            sb = new StringBuilder();  //Update command

            sb.AppendLine("UPDATE PuKesFiz SET PuKesedelmek=@myPuKesedelmek,FizetDij=@myFizetDij,");
            sb.AppendLine("FizetMikor=@myFizetMikor");
            sb.AppendLine(" WHERE PuKesFizID=@myPuKesFizID");

            SqlCommand myCommand3 = con.CreateCommand();
            myCommand3.CommandText = sb.ToString();

            myCommand3.Parameters.Add("@myPuKesedelmek", SqlDbType.Int, 1, "PuKesedelmek");
            myCommand3.Parameters.Add("@myFizetDij", SqlDbType.Decimal, 10, "FizetDij");
            myCommand3.Parameters.Add("@myFizetMikor", SqlDbType.DateTime, 1, "FizetMikor");
            
            myCommand3.Parameters.Add("@myPuKesFizID", SqlDbType.Int, 0, "PuKesFizID");
            // The Original version locates the database row by its key as loaded, not by any
            // edited value.
            myCommand3.Parameters["@myPuKesFizID"].SourceVersion = DataRowVersion.Original;

            this.PuKesFizSqlDataAdapter.UpdateCommand = myCommand3;



            this.PuKesFizDataTable = new DataTable();
            // The connection is closed after Fill whether or not it was open on entry.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            this.PuKesFizSqlDataAdapter.Fill(this.PuKesFizDataTable);
            con.Close();
            // Keying on PuKesFizID lets a caller use Rows.Find.
            this.PuKesFizDataTable.PrimaryKey = new DataColumn[] { this.PuKesFizDataTable.Columns["PuKesFizID"] };

        }
    }
}
