/*
 * Loads the debt-management records of one case diary into three tables and prepares an adapter
 * for saving the first. Each record gets its total debt from the non-voided debt-type entries, the
 * name of its early-termination reason, and the name of the creditor found through its arrears
 * record. A shared SELECT is reused with three filters: live records with Hatralek > 0, live
 * records with Hatralek <= 0, and voided records. Only the first table is bound to SDAdataAdapter
 * with insert, update and delete commands; the other two are filled by local adapters.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{

    /// <summary>
    /// All loading happens in the constructor; callers read the public tables and call
    /// SDAdataAdapter.Update on DTdataTable to save edits.
    /// </summary>
    public class Adossagkezeles
    {
        /// <summary>
        /// Non-voided records with Hatralek &gt; 0, keyed by AdossagID.
        /// </summary>
        public System.Data.DataTable DTdataTable;
        /// <summary>
        /// Non-voided records with Hatralek &lt;= 0, keyed by AdossagID.
        /// </summary>
        public System.Data.DataTable DTlejartDataTable;
        /// <summary>
        /// Voided records of the case diary regardless of Hatralek, keyed by AdossagID.
        /// </summary>
        public System.Data.DataTable DTrontottDataTable;
        /// <summary>
        /// Carries the SELECT for DTdataTable and the commands that write its rows back.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter SDAdataAdapter;

        /// <summary>
        /// id is the case diary id matched against EsetnaploID; con is left closed when the
        /// constructor returns.
        /// </summary>
        public Adossagkezeles(int id, System.Data.SqlClient.SqlConnection con)
        {
            System.Text.StringBuilder sqlSb = new System.Text.StringBuilder();

            sqlSb.Append("SELECT AKD.AdossagID,AKD.SzolgKezdete,AKD.SzolgVege,AKD.ElsoTalalkozas,AKD.UtolsoKapcsFelvet,");
            sqlSb.Append("AKD.SzolgLezarva,AKD.MegszuntetesOkaID,AKD.HatralekOkaTanacsadoSzerint,");
            sqlSb.Append("AKD.HatralekOkaiAdosSzerint,AKD.Tanacsadas,AKD.Megjegyzes,AKD.Megszuntetes,AKD.MegszuntetesIdopontja,");
            sqlSb.Append("AKD.EsetnaploID,AKD.MobilizVagyontargyak,AKD.HatralekID,");
            // The sum is matched on this record's HatralekID, not on its AdossagID, and skips
            // voided entries; with no matching entries SUM yields NULL, so AdossagOsszege is NULL
            // rather than 0.
            sqlSb.Append("(SELECT SUM(ATD.Merteke) FROM AdossagTipusokData ATD WHERE ATD.AdossagID = AKD.HatralekID AND ATD.Rontott=0) AS AdossagOsszege,");
            sqlSb.Append("MO.Megnevezes AS MegszuntetesOkaNev,JSZ.Nev AS HitelezoNeve,AKD.Rontott");
            sqlSb.Append(" FROM AdossagkezelesData AKD");
            sqlSb.Append(" LEFT OUTER JOIN CsGyJAdosKezelIdoElottMegszunOka AS MO ON MO.MegszunOkId = AKD.MegszuntetesOkaID");
            // The arrears record joins only when it is not voided; otherwise H is NULL and so is
            // HitelezoNeve from the next join.
            sqlSb.Append(" LEFT OUTER JOIN CsGyJHatralek AS H ON H.HatralekID = AKD.HatralekID AND H.Rontott=0");
            sqlSb.Append(" LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID = H.HitelezoID");
            // Every filter below is appended after this WHERE with AND.
            sqlSb.Append(" WHERE EsetnaploID = " + id);

            System.Data.SqlClient.SqlCommand comm = con.CreateCommand();
            // Records whose Hatralek is NULL fail both this test and the <= 0 test used for the
            // second table, so a live record with NULL Hatralek appears in neither.
            comm.CommandText = sqlSb.ToString() + " AND Hatralek > 0 AND AKD.Rontott=0";
            this.SDAdataAdapter = new System.Data.SqlClient.SqlDataAdapter(comm);

            System.Text.StringBuilder sqlSb2 = new System.Text.StringBuilder();
            sqlSb2.Append("INSERT INTO AdossagkezelesData (EsetnaploID,SzolgKezdete,SzolgVege,ElsoTalalkozas,UtolsoKapcsFelvet,SzolgLezarva,HatralekID");
            sqlSb2.Append(",HatralekOkaTanacsadoSzerint,HatralekOkaiAdosSzerint,Tanacsadas,Megjegyzes,Megszuntetes,MegszuntetesOkaID,MegszuntetesIdopontja");
            sqlSb2.Append(",MobilizVagyontargyak,Rontott)");
            sqlSb2.Append("VALUES (@myEsetnaploID,@mySzolgKezdete,@mySzolgVege,@myElsoTalalkozas,@myUtolsoKapcsFelvet,@mySzolgLezarva,@myHatralekID");
            sqlSb2.Append(",@myHatralekOkaTanacsadoSzerint,@myHatralekOkaiAdosSzerint,@myTanacsadas,@myMegjegyzes,@myMegszuntetes,@myMegszuntetesOkaID");
            sqlSb2.Append(",@myMegszuntetesIdopontja,@myMobilizVagyontargyak,@myRontott)");
            // The new identity is returned through @myAdossagID, which is mapped to AdossagID so
            // the adapter puts it into the inserted row.
            sqlSb2.Append(" SELECT @myAdossagID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = sqlSb2.ToString();
            insertCommand.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@mySzolgKezdete", System.Data.SqlDbType.DateTime, 0, "SzolgKezdete");
            insertCommand.Parameters.Add("@mySzolgVege", System.Data.SqlDbType.DateTime, 0, "SzolgVege");
            insertCommand.Parameters.Add("@myElsoTalalkozas", System.Data.SqlDbType.DateTime, 0, "ElsoTalalkozas");
            insertCommand.Parameters.Add("@myUtolsoKapcsFelvet", System.Data.SqlDbType.DateTime, 0, "UtolsoKapcsFelvet");
            insertCommand.Parameters.Add("@mySzolgLezarva", System.Data.SqlDbType.Bit, 0, "SzolgLezarva");
            // The size limits passed here (2000 for the two reason fields, 5000 for the longer
            // text fields) bound the text values sent for these columns.
            insertCommand.Parameters.Add("@myHatralekOkaTanacsadoSzerint", System.Data.SqlDbType.VarChar, 2000, "HatralekOkaTanacsadoSzerint");
            insertCommand.Parameters.Add("@myHatralekOkaiAdosSzerint", System.Data.SqlDbType.VarChar, 2000, "HatralekOkaiAdosSzerint");
            insertCommand.Parameters.Add("@myMobilizVagyontargyak", System.Data.SqlDbType.VarChar, 5000, "MobilizVagyontargyak");
            insertCommand.Parameters.Add("@myTanacsadas", System.Data.SqlDbType.VarChar, 5000, "Tanacsadas");
            insertCommand.Parameters.Add("@myMegjegyzes", System.Data.SqlDbType.VarChar, 5000, "Megjegyzes");
            insertCommand.Parameters.Add("@myMegszuntetes", System.Data.SqlDbType.Bit, 0, "Megszuntetes");
            insertCommand.Parameters.Add("@myMegszuntetesOkaID", System.Data.SqlDbType.Int, 0, "MegszuntetesOkaID");
            insertCommand.Parameters.Add("@myHatralekID", System.Data.SqlDbType.Int, 0, "HatralekID");
            insertCommand.Parameters.Add("@myMegszuntetesIdopontja", System.Data.SqlDbType.DateTime, 0, "MegszuntetesIdopontja");
            insertCommand.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            insertCommand.Parameters.Add("@myAdossagID", System.Data.SqlDbType.Int, 0, "AdossagID");
            insertCommand.Parameters["@myAdossagID"].Direction = System.Data.ParameterDirection.Output;
            this.SDAdataAdapter.InsertCommand = insertCommand;

            System.Text.StringBuilder sqlSb3 = new System.Text.StringBuilder();
            // Every editable column is rewritten on update, HatralekID and Rontott included, so
            // setting Rontott to true in a row and saving moves that record to the voided set on
            // the next load.
            sqlSb3.Append("UPDATE AdossagkezelesData SET EsetnaploID = @myEsetnaploID,SzolgKezdete = @mySzolgKezdete,SzolgVege=@mySzolgVege,ElsoTalalkozas=@myElsoTalalkozas,SzolgLezarva=@mySzolgLezarva,HatralekID=@myHatralekID");
            sqlSb3.Append(",UtolsoKapcsFelvet = @myUtolsoKapcsFelvet,HatralekOkaTanacsadoSzerint = @myHatralekOkaTanacsadoSzerint,HatralekOkaiAdosSzerint = @myHatralekOkaiAdosSzerint,Tanacsadas = @myTanacsadas,MobilizVagyontargyak = @myMobilizVagyontargyak");
            sqlSb3.Append(",Megjegyzes = @myMegjegyzes,Megszuntetes = @myMegszuntetes,MegszuntetesOkaID = @myMegszuntetesOkaID,MegszuntetesIdopontja = @myMegszuntetesIdopontja");
            sqlSb3.Append(",Rontott=@myRontott");
            sqlSb3.Append(" WHERE AdossagID = @myAdossagID");
            System.Data.SqlClient.SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = sqlSb3.ToString();
            updateCommand.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@mySzolgKezdete", System.Data.SqlDbType.DateTime, 0, "SzolgKezdete");
            updateCommand.Parameters.Add("@mySzolgVege", System.Data.SqlDbType.DateTime, 0, "SzolgVege");
            updateCommand.Parameters.Add("@myElsoTalalkozas", System.Data.SqlDbType.DateTime, 0, "ElsoTalalkozas");
            updateCommand.Parameters.Add("@myUtolsoKapcsFelvet", System.Data.SqlDbType.DateTime, 0, "UtolsoKapcsFelvet");
            updateCommand.Parameters.Add("@mySzolgLezarva", System.Data.SqlDbType.Bit, 0, "SzolgLezarva");
            updateCommand.Parameters.Add("@myHatralekOkaTanacsadoSzerint", System.Data.SqlDbType.VarChar, 2000, "HatralekOkaTanacsadoSzerint");
            updateCommand.Parameters.Add("@myHatralekOkaiAdosSzerint", System.Data.SqlDbType.VarChar, 2000, "HatralekOkaiAdosSzerint");
            updateCommand.Parameters.Add("@myMobilizVagyontargyak", System.Data.SqlDbType.VarChar, 5000, "MobilizVagyontargyak");
            updateCommand.Parameters.Add("@myTanacsadas", System.Data.SqlDbType.VarChar, 5000, "Tanacsadas");
            updateCommand.Parameters.Add("@myMegjegyzes", System.Data.SqlDbType.VarChar, 5000, "Megjegyzes");
            updateCommand.Parameters.Add("@myMegszuntetes", System.Data.SqlDbType.Bit, 0, "Megszuntetes");
            updateCommand.Parameters.Add("@myMegszuntetesOkaID", System.Data.SqlDbType.Int, 0, "MegszuntetesOkaID");
            updateCommand.Parameters.Add("@myHatralekID", System.Data.SqlDbType.Int, 0, "HatralekID");
            updateCommand.Parameters.Add("@myMegszuntetesIdopontja", System.Data.SqlDbType.DateTime, 0, "MegszuntetesIdopontja");
            updateCommand.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            updateCommand.Parameters.Add("@myAdossagID", System.Data.SqlDbType.Int, 0, "AdossagID");
            // The original AdossagID is used to find the row, so an in-memory change of the key
            // cannot redirect the update.
            updateCommand.Parameters["@myAdossagID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.SDAdataAdapter.UpdateCommand = updateCommand;

            System.Data.SqlClient.SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM AdossagkezelesData WHERE AdossagID = @myAdossagID";
            deleteCommand.Parameters.Add("@myAdossagID", System.Data.SqlDbType.Int, 0, "AdossagID");
            // Deleted rows expose only their original values, so the key is read from that
            // version.
            deleteCommand.Parameters["@myAdossagID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.SDAdataAdapter.DeleteCommand = deleteCommand;

            this.DTdataTable = new System.Data.DataTable();
            // The connection is opened only if needed and closed after the fill regardless of its
            // state on entry.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            this.SDAdataAdapter.Fill(this.DTdataTable);
            con.Close();
            // Setting the key after the fill lets callers look rows up by AdossagID with
            // Rows.Find.
            this.DTdataTable.PrimaryKey = new System.Data.DataColumn[] { this.DTdataTable.Columns["AdossagID"] };
            comm = con.CreateCommand();
            // Second filter: live records whose Hatralek is zero or negative.
            comm.CommandText = sqlSb.ToString() + " AND Hatralek <= 0 AND AKD.Rontott=0";
            // Used only for this fill; it carries no write commands.
            System.Data.SqlClient.SqlDataAdapter lejartSDAdataAdapter = new System.Data.SqlClient.SqlDataAdapter(comm);
            this.DTlejartDataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            lejartSDAdataAdapter.Fill(this.DTlejartDataTable);
            con.Close();
            this.DTlejartDataTable.PrimaryKey = new System.Data.DataColumn[] { this.DTlejartDataTable.Columns["AdossagID"] };
            comm = con.CreateCommand();
            // Third filter: voided records, with no Hatralek condition.
            comm.CommandText = sqlSb.ToString() + " AND AKD.Rontott=1";
            // Fill-only adapter for the voided table.
            System.Data.SqlClient.SqlDataAdapter rontottSDAdataAdapter = new System.Data.SqlClient.SqlDataAdapter(comm);
            this.DTrontottDataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            rontottSDAdataAdapter.Fill(this.DTrontottDataTable);
            con.Close();
            this.DTrontottDataTable.PrimaryKey = new System.Data.DataColumn[] { this.DTrontottDataTable.Columns["AdossagID"] };
        }
    }

}
