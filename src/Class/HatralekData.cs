/*
 * Loads the arrear rows (CsGyJHatralek) of one AdossagID into three DataTables and prepares one
 * SqlDataAdapter that can write changes back. The constructor runs three SELECTs in turn through
 * the same adapter, swapping only its SelectCommand, while the insert, update and delete commands
 * set once stay attached. Because those commands map parameters to columns by name, passing any of
 * the three tables to DataAdapter.Update writes its changes back. After construction the
 * SelectCommand is the last query, so a later Fill reloads only the third set.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro;

namespace synoro.Class
{
    public class HatralekData
    {

        /// <summary>
        /// Rows with Rontott = 0 and a positive Hatralek, e.g. an arrear of 5000.
        /// </summary>
        public System.Data.DataTable table;
        /// <summary>
        /// Rows with Rontott = 1, whatever their Hatralek.
        /// </summary>
        public System.Data.DataTable rontottTable;
        /// <summary>
        /// Rows with Rontott = 0 and Hatralek of zero or less, e.g. 0 after full repayment.
        /// </summary>
        public System.Data.DataTable lejartTable;
        /// <summary>
        /// Shared adapter; its SelectCommand ends up as the lejart query, its other commands serve
        /// all three tables.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// Fills all three tables for the given id at construction; con must be usable, and it is
        /// left closed after each fill.
        /// </summary>
        public HatralekData(int id, SqlConnection con)
        {
            #region hatralek
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("SELECT HatralekID,AdossagID,HitelezoID,Kezdete,Hatralek,Rontott,JSZ.Nev AS HitelezoNeve,ReszletekSzama,");
            // tempID is a constant 0 in every row and is not written back by the insert or update
            // commands.
            sqlStr.Append("TorlesztesHaviOsszege,SzerzodesSzama,Vege,0 AS tempID");
            sqlStr.Append(" FROM CsGyJHatralek H");
            // The outer join keeps arrears whose HitelezoID matches no JogiSzemely; HitelezoNeve
            // is then null. HitelezoNeve is read only and never written back.
            sqlStr.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            sqlStr.Append(" WHERE AdossagID = @myID");
            // A row with Hatralek NULL fails both this test and the "<= 0" test of the third
            // query, so it appears in none of the tables.
            sqlStr.Append(" AND H.Rontott = 0 AND Hatralek > 0");

            //Parancsok előállítása
            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = sqlStr.ToString();
            selectCommand.Parameters.Add("@myID", SqlDbType.Int).Value = id;
            this.DataAdapter = new SqlDataAdapter(selectCommand);

            //Új rekord
            StringBuilder insertCommandString = new StringBuilder();
            insertCommandString.Append("INSERT INTO CsGyJHatralek (AdossagID,HitelezoID,Kezdete,Vege,Hatralek,Rontott,ReszletekSzama,");
            insertCommandString.Append("TorlesztesHaviOsszege,SzerzodesSzama)");
            insertCommandString.Append("VALUES (@myAdossagID,@myHitelezoID,@myKezdete,@myVege,@myHatralek,@myRontott,@myReszletekSzama,");
            insertCommandString.Append("@myTorlesztesHaviOsszege,@mySzerzodesSzama)");
            // SCOPE_IDENTITY gives the identity created by this INSERT; through the output
            // parameter mapped to HatralekID the adapter copies it into the new row after Update.
            insertCommandString.Append(" SELECT @myHatralekID = SCOPE_IDENTITY();");
            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = insertCommandString.ToString();
            // Size 0 with a source column: at Update each value is taken from the row's current
            // version of that column.
            insertCommand.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            insertCommand.Parameters.Add("@myHitelezoID", SqlDbType.Int, 0, "HitelezoID");
            insertCommand.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            insertCommand.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            insertCommand.Parameters.Add("@myHatralek", SqlDbType.Money, 0, "Hatralek");
            insertCommand.Parameters.Add("@myReszletekSzama", SqlDbType.Int, 0, "ReszletekSzama");
            insertCommand.Parameters.Add("@myTorlesztesHaviOsszege", SqlDbType.Money, 0, "TorlesztesHaviOsszege");
            insertCommand.Parameters.Add("@mySzerzodesSzama", SqlDbType.VarChar, 30, "SzerzodesSzama");
            insertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            // Set as output below, so the row's HatralekID value is not sent in.
            insertCommand.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            insertCommand.Parameters["@myHatralekID"].Direction = ParameterDirection.Output;

            //Módosítás
            StringBuilder updateCommandString = new StringBuilder();
            updateCommandString.Append(
                "UPDATE CsGyJHatralek SET " +
                "AdossagID = @myAdossagID," +
                "HitelezoID = @myHitelezoID," +
                "Kezdete = @myKezdete," +
                "Hatralek=@myHatralek," +
                "Rontott=@myRontott," +
                "Vege=@myVege," +
                "ReszletekSzama=@myReszletekSzama");
            updateCommandString.Append(",TorlesztesHaviOsszege=@myTorlesztesHaviOsszege,SzerzodesSzama=@mySzerzodesSzama");
            updateCommandString.Append(" WHERE HatralekID = @myHatralekID");
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = updateCommandString.ToString();
            updateCommand.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            updateCommand.Parameters.Add("@myHitelezoID", SqlDbType.Int, 0, "HitelezoID");
            updateCommand.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            updateCommand.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            updateCommand.Parameters.Add("@myHatralek", SqlDbType.Money, 0, "Hatralek");
            updateCommand.Parameters.Add("@myReszletekSzama", SqlDbType.Int, 0, "ReszletekSzama");
            updateCommand.Parameters.Add("@myTorlesztesHaviOsszege", SqlDbType.Money, 0, "TorlesztesHaviOsszege");
            updateCommand.Parameters.Add("@mySzerzodesSzama", SqlDbType.VarChar, 30, "SzerzodesSzama");
            updateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            updateCommand.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            // The WHERE uses the key as loaded, so a row whose HatralekID was edited in memory
            // still updates its original record.
            updateCommand.Parameters["@myHatralekID"].SourceVersion = DataRowVersion.Original;

            //Törlés
            SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM CsGyJHatralek WHERE HatralekID = @myHatralekID";
            deleteCommand.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            // Deleted rows only keep their Original version, so reading the Current value here
            // would fail.
            deleteCommand.Parameters["@myHatralekID"].SourceVersion = DataRowVersion.Original;

            // parancsok megadása adapternek.
            this.DataAdapter.InsertCommand = insertCommand;
            this.DataAdapter.UpdateCommand = updateCommand;
            this.DataAdapter.DeleteCommand = deleteCommand;

            //Kiolvasott adatok
            table = new DataTable();

            // adatok beolvasása
            if (con.State != ConnectionState.Open) con.Open();
            this.DataAdapter.Fill(table);
            con.Close();

            // Fill does not set a key on its own here, so the key is set afterwards to allow
            // Rows.Find by HatralekID.
            table.PrimaryKey = new DataColumn[] { table.Columns["HatralekID"] };
            #endregion
            #region Rontott

            sqlStr = new StringBuilder();
            sqlStr.Append("SELECT HatralekID,AdossagID,HitelezoID,Kezdete,Hatralek,Rontott,JSZ.Nev AS HitelezoNeve,ReszletekSzama,");
            sqlStr.Append("TorlesztesHaviOsszege,SzerzodesSzama,Vege,0 AS tempID");
            sqlStr.Append(" FROM CsGyJHatralek H");
            sqlStr.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            sqlStr.Append(" WHERE AdossagID = @myID");
            sqlStr.Append(" AND H.Rontott = 1");

            //Parancsok előállítása
            selectCommand = con.CreateCommand();
            selectCommand.CommandText = sqlStr.ToString();
            selectCommand.Parameters.Add("@myID", SqlDbType.Int).Value = id;
            // Replaces the first SELECT; the insert, update and delete commands stay on the
            // adapter.
            this.DataAdapter.SelectCommand = selectCommand;

            //Kiolvasott adatok
            rontottTable = new DataTable();

            // adatok beolvasása
            if (con.State != ConnectionState.Open) con.Open();
            this.DataAdapter.Fill(rontottTable);
            con.Close();

            // Same key as the first table, so the Rontott rows can be found by HatralekID.
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["HatralekID"] };

            #endregion
            #region lejart

            sqlStr = new StringBuilder();
            sqlStr.Append("SELECT HatralekID,AdossagID,HitelezoID,Kezdete,Hatralek,Rontott,JSZ.Nev AS HitelezoNeve,ReszletekSzama,");
            sqlStr.Append("TorlesztesHaviOsszege,SzerzodesSzama,Vege,0 AS tempID");
            sqlStr.Append(" FROM CsGyJHatralek H");
            sqlStr.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            sqlStr.Append(" WHERE AdossagID = @myID");
            // Together with the two earlier filters, each row with Rontott 0 or 1 and a non-null
            // Hatralek lands in exactly one table.
            sqlStr.Append(" AND H.Rontott = 0 AND Hatralek <= 0");

            //Parancsok előállítása
            selectCommand = con.CreateCommand();
            selectCommand.CommandText = sqlStr.ToString();
            selectCommand.Parameters.Add("@myID", SqlDbType.Int).Value = id;
            this.DataAdapter.SelectCommand = selectCommand;

            //Kiolvasott adatok
            lejartTable = new DataTable();

            // adatok beolvasása
            if (con.State != ConnectionState.Open) con.Open();
            this.DataAdapter.Fill(lejartTable);
            con.Close();

            // After this point the adapter's SelectCommand stays set to this lejart query.
            lejartTable.PrimaryKey = new DataColumn[] { lejartTable.Columns["HatralekID"] };

            #endregion
        }
    }
}
