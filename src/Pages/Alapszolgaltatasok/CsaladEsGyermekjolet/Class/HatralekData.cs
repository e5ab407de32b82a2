/*
 * Loads the arrears rows of one AdossagID and splits them across three DataTables by the same base
 * query with different filters. Rows with Rontott=0 and Hatralek above zero go to DTdataTable,
 * rows with Rontott=0 and Hatralek at or below zero go to DTlejartDataTable, and rows with
 * Rontott=1 go to DTrontottDataTable. Only DTdataTable is tied to SDAdataAdapter and its insert,
 * update and delete commands. The other two tables are filled by local adapters that have no write
 * commands.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class HatralekData
    {
        /// <summary>
        /// Holds the open arrears (Hatralek above 0, Rontott 0). It is the only table that
        /// SDAdataAdapter can write back.
        /// </summary>
        public DataTable DTdataTable;
        /// <summary>
        /// Holds rows with Rontott 0 whose Hatralek is 0 or below. For example, a row with Hatralek
        /// 0 lands here rather than in DTdataTable.
        /// </summary>
        public DataTable DTlejartDataTable;
        /// <summary>
        /// Holds every row with Rontott 1, whatever its Hatralek. A row where Rontott or Hatralek
        /// is NULL fails every filter and appears in none of the three tables.
        /// </summary>
        public DataTable DTrontottDataTable;
        public SqlDataAdapter SDAdataAdapter;
        public HatralekData(int id, SqlConnection con)
        {

            #region SQL_Selectek

            StringBuilder sb0 = new StringBuilder();
            sb0.Append("SELECT HatralekID,AdossagID,HitelezoID,Kezdete,Hatralek,JSZ.Nev AS HitelezoNeve,ReszletekSzama");
            // tempID is a constant 0 on every loaded row.
            sb0.Append(",Rontott,TorlesztesHaviOsszege,SzerzodesSzama,Vege,0 AS tempID");
            sb0.Append(" FROM CsGyJHatralek H");
            sb0.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            // sb0 ends at the AdossagID condition, and each Fill appends its own " AND ..."
            // filter, so all three queries share the same columns and join.
            sb0.Append(" WHERE AdossagID = " + id.ToString());


            #endregion
            #region Parancs_Beallitasok
            //SELECT-hez kell
            SqlCommand Comm1 = con.CreateCommand();
            Comm1.CommandText = sb0.ToString() + " AND Hatralek > 0 AND Rontott=0";

            SDAdataAdapter = new SqlDataAdapter(Comm1);

            //Insert parancs
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("INSERT INTO CsGyJHatralek (AdossagID,HitelezoID,Kezdete,Vege,Hatralek,ReszletekSzama");
            sb1.Append(",TorlesztesHaviOsszege,SzerzodesSzama,Rontott)");
            sb1.Append("VALUES (@myAdossagID,@myHitelezoID,@myKezdete,@myVege,@myHatralek,@myReszletekSzama,");
            sb1.Append("@myTorlesztesHaviOsszege,@mySzerzodesSzama,@myRontott)");
            // SCOPE_IDENTITY gives the new HatralekID to the output parameter, and the adapter
            // writes it back into the inserted row.
            sb1.Append(" SELECT @myHatralekID = SCOPE_IDENTITY();");
            SqlCommand Comm2 = con.CreateCommand();
            Comm2.CommandText = sb1.ToString();
            Comm2.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            Comm2.Parameters.Add("@myHitelezoID", SqlDbType.Int, 0, "HitelezoID");
            Comm2.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            Comm2.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");           
            Comm2.Parameters.Add("@myHatralek", SqlDbType.Money, 0, "Hatralek");
            Comm2.Parameters.Add("@myReszletekSzama", SqlDbType.Int, 0, "ReszletekSzama");
            Comm2.Parameters.Add("@myTorlesztesHaviOsszege", SqlDbType.Money, 0, "TorlesztesHaviOsszege");
            Comm2.Parameters.Add("@mySzerzodesSzama", SqlDbType.VarChar, 30, "SzerzodesSzama");
            Comm2.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");               
            Comm2.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            Comm2.Parameters["@myHatralekID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = Comm2;

            //Update parancs
            StringBuilder sb2 = new StringBuilder();
            sb2.Append("UPDATE CsGyJHatralek SET AdossagID = @myAdossagID,HitelezoID = @myHitelezoID");
            sb2.Append(",Kezdete = @myKezdete,Hatralek=@myHatralek,Vege=@myVege,ReszletekSzama=@myReszletekSzama");
            sb2.Append(",TorlesztesHaviOsszege=@myTorlesztesHaviOsszege,SzerzodesSzama=@mySzerzodesSzama");
            sb2.Append(",Rontott=@myRontott");
            sb2.Append(" WHERE HatralekID = @myHatralekID");
            SqlCommand Comm3 = con.CreateCommand();
            Comm3.CommandText = sb2.ToString();
            Comm3.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            Comm3.Parameters.Add("@myHitelezoID", SqlDbType.Int, 0, "HitelezoID");
            Comm3.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            Comm3.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            Comm3.Parameters.Add("@myHatralek", SqlDbType.Money, 0, "Hatralek");
            Comm3.Parameters.Add("@myReszletekSzama", SqlDbType.Int, 0, "ReszletekSzama");
            Comm3.Parameters.Add("@myTorlesztesHaviOsszege", SqlDbType.Money, 0, "TorlesztesHaviOsszege");
            Comm3.Parameters.Add("@mySzerzodesSzama", SqlDbType.VarChar, 30, "SzerzodesSzama");
            Comm3.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");               
            
            Comm3.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            // The Original key version targets the record as loaded, even if HatralekID was edited
            // in the row.
            Comm3.Parameters["@myHatralekID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = Comm3;

            //Delete parancs
            SqlCommand Comm4 = con.CreateCommand();
            Comm4.CommandText = "DELETE FROM CsGyJHatralek WHERE HatralekID = @myHatralekID";
            Comm4.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            // A deleted row has only Original values, so the delete must read the key from that
            // version.
            Comm4.Parameters["@myHatralekID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.DeleteCommand = Comm4;
            #endregion

            DTdataTable = new DataTable();
            // The connection is not closed after this Fill, so the next Fill finds it open and
            // reuses it. It is closed only after the second Fill.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            // Keying on HatralekID enables Rows.Find and rejects duplicate keys among added rows.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["HatralekID"] };

            // Reassigning the Comm1 variable does not affect SDAdataAdapter, which keeps the first
            // command object as its SelectCommand.
            Comm1 = con.CreateCommand();
            Comm1.CommandText = sb0.ToString() + " AND Hatralek <= 0 AND Rontott=0";
            SqlDataAdapter DAlejartadataAdapter = new SqlDataAdapter(Comm1);
            DTlejartDataTable = new DataTable();
            if(con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DAlejartadataAdapter.Fill(DTlejartDataTable);
            con.Close();
            DTlejartDataTable.PrimaryKey = new DataColumn[] { DTlejartDataTable.Columns["HatralekID"] };

            Comm1 = con.CreateCommand();
            // Rontott=1 rows are selected with no Hatralek condition, so this set does not overlap
            // the two Rontott=0 sets above.
            Comm1.CommandText = sb0.ToString() + " AND Rontott=1";
            SqlDataAdapter DArontottadataAdapter = new SqlDataAdapter(Comm1);
            DTrontottDataTable = new DataTable();
            // The connection was closed after the second Fill, so this check opens it again, and
            // it is closed after this Fill.
            if(con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DArontottadataAdapter.Fill(DTrontottDataTable);
            con.Close();
            DTrontottDataTable.PrimaryKey = new DataColumn[] { DTrontottDataTable.Columns["HatralekID"] };


        }
    }
}
