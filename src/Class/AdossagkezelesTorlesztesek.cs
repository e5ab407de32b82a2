/*
 * Loads the debt-management records of one EsetnaploID into three in-memory tables and prepares
 * one adapter whose insert, update and delete commands write edits back to AdossagkezelesData. The
 * constructor builds the write commands first, then runs three selects in turn through the same
 * adapter, swapping SelectCommand before each Fill. table gets non-Rontott records whose linked
 * CsGyJHatralek row has a Hatralek above 0, rontottTable gets Rontott records whatever their
 * Hatralek, and lejartTable gets non-Rontott records whose Hatralek is exactly 0. A non-Rontott
 * record whose Hatralek is negative or null, including one with no matching CsGyJHatralek row,
 * lands in none of the three.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Class
{
    public class AdossagkezelesTorlesztesek
    {
        /// <summary>
        /// Non-Rontott records with a positive Hatralek, keyed on AdossagID.
        /// </summary>
        public DataTable table;
        /// <summary>
        /// Rontott records of the case, keyed on AdossagID.
        /// </summary>
        public DataTable rontottTable;
        /// <summary>
        /// Non-Rontott records whose Hatralek is 0, keyed on AdossagID.
        /// </summary>
        public DataTable lejartTable;
        /// <summary>
        /// Shared by all three tables. After construction its SelectCommand is the lejartTable
        /// query, so a later Fill reloads only those rows.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        public AdossagkezelesTorlesztesek(int id, SqlConnection con)
        {
            
            StringBuilder a = new StringBuilder();
            a.Append("SELECT AKD.AdossagID,AKD.SzolgKezdete,AKD.SzolgVege,AKD.ElsoTalalkozas,AKD.UtolsoKapcsFelvet,AKD.Rontott,AKD.SzolgLezarva,AKD.MegszuntetesOkaID,AKD.HatralekOkaTanacsadoSzerint,");
            a.Append(" AKD.HatralekOkaiAdosSzerint,AKD.Tanacsadas,AKD.Megjegyzes,AKD.Megszuntetes,AKD.MegszuntetesIdopontja,AKD.EsetnaploID,AKD.MobilizVagyontargyak,AKD.HatralekID,");
            // AdossagOsszege sums Merteke over the non-Rontott AdossagTipusokData rows whose
            // AdossagID equals this record's HatralekID; type rows of 30000 and 20000 give 50000.
            // There is no ISNULL, so the value is null when no type row matches, unlike
            // JelenlegiAdossag in AdossagTipusData.
            a.Append(" (SELECT SUM(ATD.Merteke) FROM AdossagTipusokData ATD WHERE ATD.Rontott = 0 AND ATD.AdossagID = AKD.HatralekID) AS AdossagOsszege,");
            a.Append("MO.Megnevezes AS MegszuntetesOkaNev,JSZ.Nev AS HitelezoNeve");
            a.Append(" FROM AdossagkezelesData AKD");
            // Each join is outer, so a missing termination reason leaves MegszuntetesOkaNev null
            // and a missing creditor leaves HitelezoNeve null.
            a.Append(" LEFT OUTER JOIN CsGyJAdosKezelIdoElottMegszunOka AS MO ON MO.MegszunOkId = AKD.MegszuntetesOkaID");
            a.Append(" LEFT OUTER JOIN CsGyJHatralek AS H ON H.HatralekID = AKD.HatralekID");
            // The creditor is reached in two steps: HatralekID finds the arrears row, whose
            // HitelezoID then finds the JogiSzemely row.
            a.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            a.Append(" WHERE EsetnaploID = @myId");
            // This filter needs a real H.Hatralek value, so it drops every record that has no
            // matching CsGyJHatralek row, even though the join is outer.
            a.Append(" AND H.Hatralek > 0");
            a.Append(" AND AKD.Rontott = 0");
            
            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = a.ToString();
            selectCommand.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            DataAdapter = new SqlDataAdapter(selectCommand);

            
            StringBuilder b = new StringBuilder();
            // The column list leaves out AdossagID, which the database assigns, and the computed
            // columns AdossagOsszege, MegszuntetesOkaNev and HitelezoNeve.
            b.Append("INSERT INTO AdossagkezelesData (EsetnaploID,SzolgKezdete,SzolgVege,ElsoTalalkozas,UtolsoKapcsFelvet,SzolgLezarva,Rontott,HatralekID");
            b.Append(",HatralekOkaTanacsadoSzerint,HatralekOkaiAdosSzerint,Tanacsadas,Megjegyzes,Megszuntetes,MegszuntetesOkaID,MegszuntetesIdopontja,MobilizVagyontargyak)");
            b.Append("VALUES (@myEsetnaploID,@mySzolgKezdete,@mySzolgVege,@myElsoTalalkozas,@myUtolsoKapcsFelvet,@mySzolgLezarva,@myRontott,@myHatralekID");
            b.Append(",@myHatralekOkaTanacsadoSzerint,@myHatralekOkaiAdosSzerint,@myTanacsadas,@myMegjegyzes,@myMegszuntetes,@myMegszuntetesOkaID,@myMegszuntetesIdopontja,@myMobilizVagyontargyak)");
            // SCOPE_IDENTITY returns the identity created by this insert, which is passed back
            // through @myAdossagID.
            b.Append(" SELECT @myAdossagID = SCOPE_IDENTITY();");



            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = b.ToString();

            insertCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@mySzolgKezdete", SqlDbType.DateTime, 0, "SzolgKezdete");
            insertCommand.Parameters.Add("@mySzolgVege", SqlDbType.DateTime, 0, "SzolgVege");
            insertCommand.Parameters.Add("@myElsoTalalkozas", SqlDbType.DateTime, 0, "ElsoTalalkozas");
            insertCommand.Parameters.Add("@myUtolsoKapcsFelvet", SqlDbType.DateTime, 0, "UtolsoKapcsFelvet");
            insertCommand.Parameters.Add("@mySzolgLezarva", SqlDbType.Bit, 0, "SzolgLezarva");
            // The text parameters declare their VarChar lengths here, and the update command
            // repeats the same lengths, so a widened column has to be changed in both places.
            insertCommand.Parameters.Add("@myHatralekOkaTanacsadoSzerint", SqlDbType.VarChar, 2000, "HatralekOkaTanacsadoSzerint");
            insertCommand.Parameters.Add("@myHatralekOkaiAdosSzerint", SqlDbType.VarChar, 2000, "HatralekOkaiAdosSzerint");
            insertCommand.Parameters.Add("@myMobilizVagyontargyak", SqlDbType.VarChar, 5000, "MobilizVagyontargyak");
            insertCommand.Parameters.Add("@myTanacsadas", SqlDbType.VarChar, 5000, "Tanacsadas");
            insertCommand.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 5000, "Megjegyzes");
            insertCommand.Parameters.Add("@myMegszuntetes", SqlDbType.Bit, 0, "Megszuntetes");
            insertCommand.Parameters.Add("@myMegszuntetesOkaID", SqlDbType.Int, 0, "MegszuntetesOkaID");
            insertCommand.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            insertCommand.Parameters.Add("@myMegszuntetesIdopontja", SqlDbType.DateTime, 0, "MegszuntetesIdopontja");
            insertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            insertCommand.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            // As an output mapped to AdossagID, the identity is copied into the inserted row's key
            // column after Update under the command's default UpdatedRowSource.
            insertCommand.Parameters["@myAdossagID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = insertCommand;

            StringBuilder c = new StringBuilder();
            // Every editable column is overwritten from the row's current values, so a column left
            // null in the row is written as NULL.
            c.Append("UPDATE AdossagkezelesData SET EsetnaploID = @myEsetnaploID,SzolgKezdete = @mySzolgKezdete,SzolgVege=@mySzolgVege,ElsoTalalkozas=@myElsoTalalkozas,SzolgLezarva=@mySzolgLezarva,HatralekID=@myHatralekID");
            c.Append(",UtolsoKapcsFelvet = @myUtolsoKapcsFelvet,HatralekOkaTanacsadoSzerint = @myHatralekOkaTanacsadoSzerint,HatralekOkaiAdosSzerint = @myHatralekOkaiAdosSzerint,Tanacsadas = @myTanacsadas,MobilizVagyontargyak = @myMobilizVagyontargyak");
            c.Append(",Megjegyzes = @myMegjegyzes,Megszuntetes = @myMegszuntetes,MegszuntetesOkaID = @myMegszuntetesOkaID,MegszuntetesIdopontja = @myMegszuntetesIdopontja,Rontott = @myRontott");
            c.Append(" WHERE AdossagID = @myAdossagID");
            
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = c.ToString();

            updateCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@mySzolgKezdete", SqlDbType.DateTime, 0, "SzolgKezdete");
            updateCommand.Parameters.Add("@mySzolgVege", SqlDbType.DateTime, 0, "SzolgVege");
            updateCommand.Parameters.Add("@myElsoTalalkozas", SqlDbType.DateTime, 0, "ElsoTalalkozas");
            updateCommand.Parameters.Add("@myUtolsoKapcsFelvet", SqlDbType.DateTime, 0, "UtolsoKapcsFelvet");
            updateCommand.Parameters.Add("@mySzolgLezarva", SqlDbType.Bit, 0, "SzolgLezarva");
            updateCommand.Parameters.Add("@myHatralekOkaTanacsadoSzerint", SqlDbType.VarChar, 2000, "HatralekOkaTanacsadoSzerint");
            updateCommand.Parameters.Add("@myHatralekOkaiAdosSzerint", SqlDbType.VarChar, 2000, "HatralekOkaiAdosSzerint");
            updateCommand.Parameters.Add("@myMobilizVagyontargyak", SqlDbType.VarChar, 5000, "MobilizVagyontargyak");
            updateCommand.Parameters.Add("@myTanacsadas", SqlDbType.VarChar, 5000, "Tanacsadas");
            updateCommand.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 5000, "Megjegyzes");
            updateCommand.Parameters.Add("@myMegszuntetes", SqlDbType.Bit, 0, "Megszuntetes");
            updateCommand.Parameters.Add("@myMegszuntetesOkaID", SqlDbType.Int, 0, "MegszuntetesOkaID");
            updateCommand.Parameters.Add("@myHatralekID", SqlDbType.Int, 0, "HatralekID");
            updateCommand.Parameters.Add("@myMegszuntetesIdopontja", SqlDbType.DateTime, 0, "MegszuntetesIdopontja");
            updateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            updateCommand.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            // The key is read from the original row version, so the update still targets the
            // loaded record if AdossagID was changed in memory.
            updateCommand.Parameters["@myAdossagID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = updateCommand;

            SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM AdossagkezelesData WHERE AdossagID = @myAdossagID";

            deleteCommand.Parameters.Add("@myAdossagID", SqlDbType.Int, 0, "AdossagID");
            // A deleted row has no current version, so the key has to come from the original one.
            deleteCommand.Parameters["@myAdossagID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.DeleteCommand = deleteCommand;


            table = new System.Data.DataTable();
            // The connection is opened if needed and closed after each Fill, so it ends up closed
            // when the constructor returns, even if the caller passed it in open.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(table);
            con.Close();
            // Setting the key after Fill makes AdossagID unique and non-null, so Find works by
            // AdossagID, and a new row needs a distinct value until Update replaces it with the
            // identity.
            table.PrimaryKey = new System.Data.DataColumn[] { table.Columns["AdossagID"] };

            a = new StringBuilder();
            a.Append("SELECT AKD.AdossagID,AKD.SzolgKezdete,AKD.SzolgVege,AKD.ElsoTalalkozas,AKD.UtolsoKapcsFelvet,AKD.Rontott,AKD.SzolgLezarva,AKD.MegszuntetesOkaID,AKD.HatralekOkaTanacsadoSzerint,");
            a.Append(" AKD.HatralekOkaiAdosSzerint,AKD.Tanacsadas,AKD.Megjegyzes,AKD.Megszuntetes,AKD.MegszuntetesIdopontja,AKD.EsetnaploID,AKD.MobilizVagyontargyak,AKD.HatralekID,");
            a.Append(" (SELECT SUM(ATD.Merteke) FROM AdossagTipusokData ATD WHERE ATD.Rontott = 0 AND ATD.AdossagID = AKD.HatralekID) AS AdossagOsszege,");
            a.Append("MO.Megnevezes AS MegszuntetesOkaNev,JSZ.Nev AS HitelezoNeve");
            a.Append(" FROM AdossagkezelesData AKD");
            a.Append(" LEFT OUTER JOIN CsGyJAdosKezelIdoElottMegszunOka AS MO ON MO.MegszunOkId = AKD.MegszuntetesOkaID");
            a.Append(" LEFT OUTER JOIN CsGyJHatralek AS H ON H.HatralekID = AKD.HatralekID");
            a.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            a.Append(" WHERE EsetnaploID = @myId");
            // There is no Hatralek filter here, so Rontott records appear whatever their arrears
            // balance, including those with no CsGyJHatralek row.
            a.Append(" AND AKD.Rontott = 1");

            selectCommand = con.CreateCommand();
            selectCommand.CommandText = a.ToString();
            selectCommand.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            // Only the select is swapped; the write commands set earlier stay on the adapter and
            // serve all three tables.
            DataAdapter.SelectCommand = selectCommand;


            rontottTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new System.Data.DataColumn[] { rontottTable.Columns["AdossagID"] };

            a = new StringBuilder();
            a.Append("SELECT AKD.AdossagID,AKD.SzolgKezdete,AKD.SzolgVege,AKD.ElsoTalalkozas,AKD.UtolsoKapcsFelvet,AKD.Rontott,AKD.SzolgLezarva,AKD.MegszuntetesOkaID,AKD.HatralekOkaTanacsadoSzerint,");
            a.Append(" AKD.HatralekOkaiAdosSzerint,AKD.Tanacsadas,AKD.Megjegyzes,AKD.Megszuntetes,AKD.MegszuntetesIdopontja,AKD.EsetnaploID,AKD.MobilizVagyontargyak,AKD.HatralekID,");
            a.Append(" (SELECT SUM(ATD.Merteke) FROM AdossagTipusokData ATD WHERE ATD.Rontott = 0 AND ATD.AdossagID = AKD.HatralekID) AS AdossagOsszege,");
            a.Append("MO.Megnevezes AS MegszuntetesOkaNev,JSZ.Nev AS HitelezoNeve");
            a.Append(" FROM AdossagkezelesData AKD");
            a.Append(" LEFT OUTER JOIN CsGyJAdosKezelIdoElottMegszunOka AS MO ON MO.MegszunOkId = AKD.MegszuntetesOkaID");
            a.Append(" LEFT OUTER JOIN CsGyJHatralek AS H ON H.HatralekID = AKD.HatralekID");
            a.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            a.Append(" WHERE EsetnaploID = @myId");
            // Hatralek = 0 here and Hatralek > 0 in the first query split the non-Rontott records
            // into disjoint sets, so no AdossagID appears in both table and lejartTable.
            a.Append(" AND AKD.Rontott = 0 AND H.Hatralek = 0");

            selectCommand = con.CreateCommand();
            selectCommand.CommandText = a.ToString();
            selectCommand.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            // This is the last select assigned, so it is the one the adapter keeps after
            // construction.
            DataAdapter.SelectCommand = selectCommand;


            lejartTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(lejartTable);
            con.Close();
            // Keyed like the other two tables, so a record can be found by AdossagID in whichever
            // table holds it.
            lejartTable.PrimaryKey = new System.Data.DataColumn[] { lejartTable.Columns["AdossagID"] };
        }
    }
}
