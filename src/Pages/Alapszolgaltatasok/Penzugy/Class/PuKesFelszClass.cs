/*
 * Loads the PuKesFelsz rows for one PuKesedelmek value into PuKesFelszDataTable and prepares
 * PuKesFelszSqlDataAdapter to write changes back. The constructor builds the select, insert and
 * update commands on the connection it is given, fills the table, closes the connection, and then
 * makes PuKesFelszID the table's primary key. A caller edits rows in the table and passes it to
 * the adapter's Update. No delete command is assigned, so only added and modified rows can be
 * written back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy.Class
{
    public class PuKesFelszClass
    {
        public DataTable PuKesFelszDataTable;
        public SqlDataAdapter PuKesFelszSqlDataAdapter;

        /// <summary>
        /// Column names in the same order as the SELECT below returns them.
        /// </summary>
        public string[] mezok = { "PuKesFelszID"
                                            , "PuKesedelmek"
                                            , "Iktatoszam"
                                            , "Hatralek"
                                            , "FelszMikor"
                                            };

        public PuKesFelszClass(int melyik, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SELECT PuKesFelszID,PuKesedelmek,Iktatoszam,Hatralek,FelszMikor");
            // melyik is an int, so the formatted filter is always a plain number. ORDER BY
            // FelszMikor returns the oldest row first.
            sb.AppendLine(String.Format("FROM PuKesFelsz WHERE PuKesedelmek={0} ORDER BY FelszMikor",
                    melyik));

            SqlCommand myCommand1 = con.CreateCommand();
            myCommand1.CommandText = sb.ToString();

            this.PuKesFelszSqlDataAdapter = new SqlDataAdapter(myCommand1);


            sb = new StringBuilder();  //Insert command
            sb.AppendLine("INSERT INTO PuKesFelsz (PuKesedelmek,Iktatoszam,Hatralek,FelszMikor)");
            sb.AppendLine("VALUES(@myPuKesedelmek,@myIktatoszam,@myHatralek,@myFelszMikor)");
            // SCOPE_IDENTITY gives the identity generated by this INSERT. It goes into the output
            // parameter mapped to PuKesFelszID, so the adapter writes the new key back into the
            // inserted DataRow.
            sb.Append(" SELECT @myPuKesFelszID = SCOPE_IDENTITY();");

            SqlCommand myCommand2 = con.CreateCommand();
            myCommand2.CommandText = sb.ToString();

            // The last argument names the DataRow column each value is read from when the adapter
            // runs this command.
            myCommand2.Parameters.Add("@myPuKesedelmek", SqlDbType.Int, 1, "PuKesedelmek");
            myCommand2.Parameters.Add("@myIktatoszam", SqlDbType.NVarChar, 30, "Iktatoszam");
            myCommand2.Parameters.Add("@myHatralek", SqlDbType.Decimal, 10, "Hatralek");
            myCommand2.Parameters.Add("@myFelszMikor", SqlDbType.DateTime, 1, "FelszMikor");

            myCommand2.Parameters.Add("@myPuKesFelszID", SqlDbType.Int, 0, "PuKesFelszID");
            myCommand2.Parameters["@myPuKesFelszID"].Direction = ParameterDirection.Output;

            this.PuKesFelszSqlDataAdapter.InsertCommand = myCommand2;


            sb = new StringBuilder();  //Update command

            sb.AppendLine("UPDATE PuKesFelsz SET PuKesedelmek=@myPuKesedelmek,Iktatoszam=@myIktatoszam,");
            sb.AppendLine("Hatralek=@myHatralek,FelszMikor=@myFelszMikor");
            sb.AppendLine(" WHERE PuKesFelszID=@myPuKesFelszID");

            SqlCommand myCommand3 = con.CreateCommand();
            myCommand3.CommandText = sb.ToString();

            myCommand3.Parameters.Add("@myPuKesedelmek", SqlDbType.Int, 1, "PuKesedelmek");
            myCommand3.Parameters.Add("@myIktatoszam", SqlDbType.NVarChar, 30, "Iktatoszam");
            myCommand3.Parameters.Add("@myHatralek", SqlDbType.Decimal, 10, "Hatralek");
            myCommand3.Parameters.Add("@myFelszMikor", SqlDbType.DateTime, 1, "FelszMikor");
            
            myCommand3.Parameters.Add("@myPuKesFelszID", SqlDbType.Int, 0, "PuKesFelszID");
            // Using the Original version makes the WHERE clause find the row by the key it had
            // when loaded, even if PuKesFelszID was edited in the DataTable.
            myCommand3.Parameters["@myPuKesFelszID"].SourceVersion = DataRowVersion.Original;

            this.PuKesFelszSqlDataAdapter.UpdateCommand = myCommand3;



            this.PuKesFelszDataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            this.PuKesFelszSqlDataAdapter.Fill(this.PuKesFelszDataTable);
            con.Close();
            // The key is set after Fill has created the columns, so rows can be looked up with
            // Rows.Find by PuKesFelszID.
            this.PuKesFelszDataTable.PrimaryKey = new DataColumn[] { this.PuKesFelszDataTable.Columns["PuKesFelszID"] };

        }
    }
}
