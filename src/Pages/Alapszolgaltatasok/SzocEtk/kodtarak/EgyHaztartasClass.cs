/*
 * Loads one household's members from ViewHaztartas into a DataTable and prepares a SqlDataAdapter
 * whose insert, update and delete commands write row changes back to the SzeTag table. The
 * constructor does all the work: it builds the four commands on the given connection, fills the
 * table, takes HaztSzam from the first row and makes SzeTagID the primary key. Changes made to
 * EgyHaztartasDataTable reach SzeTag when Update is called on EgyHaztartasSqlDataAdapter.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class EgyHaztartasClass
    {
        public DataTable EgyHaztartasDataTable;
        public SqlDataAdapter EgyHaztartasSqlDataAdapter;
        public int HaztartID;
        /// <summary>
        /// Stays 0 when the household has no rows, because it is set only when Fill returns at
        /// least one row.
        /// </summary>
        public int HaztSzama;

        public EgyHaztartasClass(int id, SqlConnection con)
        {
            HaztartID = id;
                                    
            StringBuilder sbSqlSelect = new StringBuilder();
            sbSqlSelect.Append("SELECT SzeTagID,TagID,HaztartasID,UgyfelNev,SzulIdoS,AnyjaNeve,UgyfelCim,HaztSzam,rontott FROM ViewHaztartas");
            // id is an int, so it is formatted as a plain number; members come back sorted by
            // UgyfelNev.
            sbSqlSelect.Append(string.Format(" WHERE HaztartasID={0} ORDER BY UgyfelNev", id));
            SqlCommand Sqlcom = con.CreateCommand();
            Sqlcom.CommandText = sbSqlSelect.ToString();
            EgyHaztartasSqlDataAdapter = new SqlDataAdapter(Sqlcom);

            StringBuilder sbSqlInsert = new StringBuilder();
            sbSqlInsert.Append("INSERT INTO SzeTag (TagID,HaztartasID,rontott) VALUES(@myTagID,@myHaztartasID,@myrontott)");
            SqlCommand SqlcomInsert = con.CreateCommand();
            SqlcomInsert.CommandText = sbSqlInsert.ToString();
            // Each parameter is bound to a DataRow column by name and filled from that column at
            // Update time; only TagID, HaztartasID and rontott are written to SzeTag, while the
            // other view columns are only read.
            SqlcomInsert.Parameters.Add("@myTagID", SqlDbType.Int, 0, "TagID");
            SqlcomInsert.Parameters.Add("@myHaztartasID", SqlDbType.Int, 0, "HaztartasID");
            SqlcomInsert.Parameters.Add("@myrontott", SqlDbType.Bit, 1, "rontott");
            EgyHaztartasSqlDataAdapter.InsertCommand = SqlcomInsert;


            StringBuilder sbSqlUpdate = new StringBuilder();
            sbSqlUpdate.Append("UPDATE SzeTag SET TagID=@myTagID,HaztartasID=@myHaztartasID,rontott=@myrontott WHERE SzeTagID=@mySzeTagID");
            SqlCommand SqlcomUpdate = con.CreateCommand();
            SqlcomUpdate.CommandText = sbSqlUpdate.ToString();
            SqlcomUpdate.Parameters.Add("@myTagID", SqlDbType.Int, 0, "TagID");
            SqlcomUpdate.Parameters.Add("@myHaztartasID", SqlDbType.Int, 0, "HaztartasID");
            SqlcomUpdate.Parameters.Add("@myrontott", SqlDbType.Bit, 1, "rontott");
            SqlcomUpdate.Parameters.Add("@mySzeTagID", SqlDbType.Int, 0, "SzeTagID");
            // The Original version makes the WHERE clause use the SzeTagID the row was loaded
            // with, so the matching record is found even if the key was edited in the table.
            SqlcomUpdate.Parameters["@mySzeTagID"].SourceVersion = DataRowVersion.Original;
            EgyHaztartasSqlDataAdapter.UpdateCommand = SqlcomUpdate;

            SqlCommand Sqlcomdel = con.CreateCommand();
            Sqlcomdel.CommandText = "DELETE FROM SzeTag WHERE SzeTagID = @mySzeTagID";
            Sqlcomdel.Parameters.Add("@mySzeTagID", SqlDbType.Int, 0, "SzeTagID");
            Sqlcomdel.Parameters["@mySzeTagID"].SourceVersion = DataRowVersion.Original;
            EgyHaztartasSqlDataAdapter.DeleteCommand = Sqlcomdel;

            EgyHaztartasDataTable = new DataTable();
            
            // The connection is opened only if needed, but it is always closed after Fill, even if
            // it was already open when passed in.
            if (con.State != ConnectionState.Open) con.Open();
            if (EgyHaztartasSqlDataAdapter.Fill(EgyHaztartasDataTable) > 0)
            {
                // HaztSzam is taken from the first row in name order.
                HaztSzama = Convert.ToInt32(EgyHaztartasDataTable.Rows[0]["HaztSzam"]);
            }
            con.Close();

            // Set after Fill so rows can be found by SzeTagID; duplicate SzeTagID values among the
            // loaded rows would make this assignment throw.
            EgyHaztartasDataTable.PrimaryKey = new DataColumn[] { EgyHaztartasDataTable.Columns["SzeTagID"] };
        }
    }
}
