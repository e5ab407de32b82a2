/*
 * Loads one client's SzeUgyfelHHH records into two DataTables split by the Rontott flag and
 * prepares one SqlDataAdapter with insert, update and delete commands for writing edits back. The
 * first table holds rows with Rontott = 0, with display texts for HHv3H and Allapot and the joined
 * JogiSzemely name; the second holds rows with Rontott = 1. Both are filled in the constructor.
 * Afterwards the adapter's select command is the Rontott = 1 query, while its write commands serve
 * whichever table is passed to Update.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;

namespace synoro.Class
{
    /// <summary>
    /// Summary description for Ugyfel2H3H
    /// </summary>
    public class Ugyfel2H3H
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed by HHHID once filled.
        /// </summary>
        public System.Data.DataTable Ugyfel2H3HDataTable;
        /// <summary>
        /// Rows with Rontott = 1, with the same columns except AllapotS, also keyed by HHHID.
        /// </summary>
        public System.Data.DataTable rontottDataTable;
        /// <summary>
        /// Shared by both tables; each write command identifies its row only by HHHID.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter Ugyfel2H3HSqlDataAdapter;


        public Ugyfel2H3H(int id, System.Data.SqlClient.SqlConnection con)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT HHH.HHHID,HHH.UgyfelID,HHH.ErvenyessegKezdete,HHH.ErvenyessegVege,HHH.HHHOkID1,HHH.HHHOkID2,HHH.HHHOkID3,");
            // HHv3H 0 yields the first label and any other value the second; HHv3H itself is also
            // returned for editing.
            sb.Append("CASE HHH.HHv3H WHEN 0 THEN 'Hátrányos helyzet' ELSE 'Halmozottan hátrányos helyzet' END AS HHHSzov,HHH.HHv3H,Rontott,");
            // Allapot values 1, 2 and 3 map to three status texts; any other value, including
            // NULL, leaves AllapotS NULL.
            sb.Append("CASE HHH.Allapot WHEN 1 THEN 'elfogadva' WHEN 2 THEN 'folyamatban' WHEN 3 THEN 'elutasítva' END AS AllapotS,");
            sb.Append("HHH.Hatarozatszam,HHH.HatSzamKelte,HHH.Jogeros,HHH.Elutasitott,HHH.GyamhivatalAltalElrendelt,");
            sb.Append("HHH.JogiSzemelyID, Jsz.Nev as JogiSzemelyNev,HHH.Allapot,HHH.EljarasiCsel ");
            sb.Append("FROM SzeUgyfelHHH HHH ");
            // The left join keeps records with no matching JogiSzemely row, whose JogiSzemelyNev
            // is then NULL.
            sb.Append("LEFT OUTER JOIN JogiSzemely Jsz ON Jsz.JogiSzemelyID = HHH.JogiSzemelyID ");
            // The client ID is an int appended as digits, and only rows not flagged Rontott are
            // loaded into the first table.
            sb.Append("WHERE HHH.UgyfelID =  " + id.ToString() + " AND Rontott = 0");
            System.Data.SqlClient.SqlCommand cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = sb.ToString();
            Ugyfel2H3HSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmdSelect);
            //INSERT
            StringBuilder sbi = new StringBuilder();
            // Elutasitott and the computed text columns are selected but appear neither here nor
            // in the update, so edits to them are not stored.
            sbi.Append("INSERT INTO SzeUgyfelHHH (UgyfelID,HHv3H,ErvenyessegKezdete,ErvenyessegVege,Rontott,HHHOkID1,HHHOkID2,HHHOkID3");
            sbi.Append(",Hatarozatszam,HatSzamKelte,Jogeros,GyamhivatalAltalElrendelt,JogiSzemelyID,Allapot,EljarasiCsel) ");
            sbi.Append("VALUES (@myUgyfelID,@myHHv3H,@myErvenyessegKezdete,@myErvenyessegVege,@myRontott,@myHHHOkID1,@myHHHOkID2,@myHHHOkID3");
            sbi.Append(",@myHatarozatszam,@myHatSzamKelte,@myJogeros,@myGyamhivatalAltalElrendelt,@myJogiSzemelyID,@myAllapot,@myEljarasiCsel) ");
            // SCOPE_IDENTITY yields the HHHID created by this insert, and the output parameter
            // copies it into the new row's HHHID during Update.
            sbi.Append("SELECT @myHHHID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand cmdInsert = con.CreateCommand();
            cmdInsert.CommandText = sbi.ToString();
            cmdInsert.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            cmdInsert.Parameters.Add("@myHHv3H", System.Data.SqlDbType.Bit, 0, "HHv3H");
            cmdInsert.Parameters.Add("@myErvenyessegKezdete", System.Data.SqlDbType.DateTime, 0, "ErvenyessegKezdete");
            cmdInsert.Parameters.Add("@myErvenyessegVege", System.Data.SqlDbType.DateTime, 0, "ErvenyessegVege");
            cmdInsert.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            cmdInsert.Parameters.Add("@myHHHOkID1", System.Data.SqlDbType.Int, 0, "HHHOkID1");
            cmdInsert.Parameters.Add("@myHHHOkID2", System.Data.SqlDbType.Int, 0, "HHHOkID2");
            cmdInsert.Parameters.Add("@myHHHOkID3", System.Data.SqlDbType.Int, 0, "HHHOkID3");
            cmdInsert.Parameters.Add("@myHatarozatszam", System.Data.SqlDbType.VarChar, 20, "Hatarozatszam");
            cmdInsert.Parameters.Add("@myHatSzamKelte", System.Data.SqlDbType.DateTime, 0, "HatSzamKelte");
            // Jogeros is sent as a DateTime, so the DataTable column has to hold dates or DBNull.
            cmdInsert.Parameters.Add("@myJogeros", System.Data.SqlDbType.DateTime, 0, "Jogeros");
            cmdInsert.Parameters.Add("@myGyamhivatalAltalElrendelt", System.Data.SqlDbType.Bit, 0, "GyamhivatalAltalElrendelt");
            cmdInsert.Parameters.Add("@myJogiSzemelyID", System.Data.SqlDbType.Int, 0, "JogiSzemelyID");
            cmdInsert.Parameters.Add("@myAllapot", System.Data.SqlDbType.Int, 0, "Allapot");
            cmdInsert.Parameters.Add("@myEljarasiCsel", System.Data.SqlDbType.Int, 0, "EljarasiCsel");
            cmdInsert.Parameters.Add("@myHHHID", System.Data.SqlDbType.Int, 0, "HHHID");
            cmdInsert.Parameters["@myHHHID"].Direction = System.Data.ParameterDirection.Output;
            Ugyfel2H3HSqlDataAdapter.InsertCommand = cmdInsert;
            //UPDATE
            StringBuilder sbu = new StringBuilder();
            sbu.Append("UPDATE SzeUgyfelHHH SET UgyfelID = @myUgyfelID,HHv3H = @myHHv3H,ErvenyessegKezdete = @myErvenyessegKezdete,");
            sbu.Append("ErvenyessegVege = @myErvenyessegVege,Rontott = @myRontott,HHHOkID1 = @myHHHOkID1,HHHOkID2 = @myHHHOkID2,HHHOkID3 = @myHHHOkID3");
            sbu.Append(",Hatarozatszam = @myHatarozatszam,HatSzamKelte = @myHatSzamKelte,Jogeros = @myJogeros,GyamhivatalAltalElrendelt = @myGyamhivatalAltalElrendelt,JogiSzemelyID = @myJogiSzemelyID");
            sbu.Append(", Allapot = @myAllapot,EljarasiCsel = @myEljarasiCsel");
            sbu.AppendLine(" WHERE HHHID = @myHHHID");
            System.Data.SqlClient.SqlCommand cmdUpdate = con.CreateCommand();
            cmdUpdate.CommandText = sbu.ToString();
            cmdUpdate.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            cmdUpdate.Parameters.Add("@myHHv3H", System.Data.SqlDbType.Bit, 0, "HHv3H");
            cmdUpdate.Parameters.Add("@myErvenyessegKezdete", System.Data.SqlDbType.DateTime, 0, "ErvenyessegKezdete");
            cmdUpdate.Parameters.Add("@myErvenyessegVege", System.Data.SqlDbType.DateTime, 0, "ErvenyessegVege");
            cmdUpdate.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            cmdUpdate.Parameters.Add("@myHHHOkID1", System.Data.SqlDbType.Int, 0, "HHHOkID1");
            cmdUpdate.Parameters.Add("@myHHHOkID2", System.Data.SqlDbType.Int, 0, "HHHOkID2");
            cmdUpdate.Parameters.Add("@myHHHOkID3", System.Data.SqlDbType.Int, 0, "HHHOkID3");
            cmdUpdate.Parameters.Add("@myHatarozatszam", System.Data.SqlDbType.VarChar, 20, "Hatarozatszam");
            cmdUpdate.Parameters.Add("@myHatSzamKelte", System.Data.SqlDbType.DateTime, 0, "HatSzamKelte");
            cmdUpdate.Parameters.Add("@myJogeros", System.Data.SqlDbType.DateTime, 0, "Jogeros");
            cmdUpdate.Parameters.Add("@myGyamhivatalAltalElrendelt", System.Data.SqlDbType.Bit, 0, "GyamhivatalAltalElrendelt");
            cmdUpdate.Parameters.Add("@myJogiSzemelyID", System.Data.SqlDbType.Int, 0, "JogiSzemelyID");
            cmdUpdate.Parameters.Add("@myAllapot", System.Data.SqlDbType.Int, 0, "Allapot");
            cmdUpdate.Parameters.Add("@myEljarasiCsel", System.Data.SqlDbType.Int, 0, "EljarasiCsel");
            cmdUpdate.Parameters.Add("@myHHHID", System.Data.SqlDbType.Int, 0, "HHHID");
            // The original HHHID is used so the update targets the stored row even if the key was
            // edited in the DataTable.
            cmdUpdate.Parameters["@myHHHID"].SourceVersion = System.Data.DataRowVersion.Original;
            Ugyfel2H3HSqlDataAdapter.UpdateCommand = cmdUpdate;
            //DELETE
            System.Data.SqlClient.SqlCommand cmdDelete = con.CreateCommand();
            cmdDelete.CommandText = "DELETE FROM SzeUgyfelHHH WHERE HHHID = @myHHHID";
            cmdDelete.Parameters.Add("@myHHHID", System.Data.SqlDbType.Int, 0, "HHHID");
            // A deleted DataRow keeps only its original version, so the key has to be read from
            // it.
            cmdDelete.Parameters["@myHHHID"].SourceVersion = System.Data.DataRowVersion.Original;
            Ugyfel2H3HSqlDataAdapter.DeleteCommand = cmdDelete;
            //SELECT
            Ugyfel2H3HDataTable = new DataTable();
            // The connection is opened only when closed and is closed again after each Fill,
            // whether or not the caller had it open.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            };
            Ugyfel2H3HSqlDataAdapter.Fill(Ugyfel2H3HDataTable);
            con.Close();
            // Set after Fill because HHHID exists only once Fill has created it; without a key,
            // Rows.Find does not work.
            Ugyfel2H3HDataTable.PrimaryKey = new DataColumn[] { Ugyfel2H3HDataTable.Columns["HHHID"] };
            // A second query for the same client returns the rows flagged Rontott = 1, without the
            // AllapotS text.
            sb = new StringBuilder();
            sb.Append("SELECT HHH.HHHID,HHH.UgyfelID,HHH.ErvenyessegKezdete,HHH.ErvenyessegVege,HHH.HHHOkID1,HHH.HHHOkID2,HHH.HHHOkID3,");
            sb.AppendLine("CASE HHH.HHv3H WHEN 0 THEN 'Hátrányos helyzet' ELSE 'Halmozottan hátrányos helyzet' END AS HHHSzov,HHH.HHv3H,Rontott,");
            sb.AppendLine("HHH.Hatarozatszam,HHH.HatSzamKelte,HHH.Jogeros,HHH.Elutasitott,HHH.GyamhivatalAltalElrendelt,");
            sb.AppendLine("HHH.JogiSzemelyID, Jsz.Nev as JogiSzemelyNev,HHH.Allapot,HHH.EljarasiCsel ");
            sb.AppendLine("FROM SzeUgyfelHHH HHH ");
            sb.AppendLine("LEFT OUTER JOIN JogiSzemely Jsz ON Jsz.JogiSzemelyID = HHH.JogiSzemelyID ");
            sb.AppendLine("WHERE HHH.UgyfelID =  " + id.ToString() + " AND Rontott = 1");
            cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = sb.ToString();
            // Replacing the select command means that after construction a new Fill on this
            // adapter loads the flagged rows, not the unflagged ones.
            Ugyfel2H3HSqlDataAdapter.SelectCommand = cmdSelect;
            rontottDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            };
            // The same adapter fills the second table, so its write commands apply to
            // rontottDataTable as well.
            Ugyfel2H3HSqlDataAdapter.Fill(rontottDataTable);
            con.Close();
            rontottDataTable.PrimaryKey = new DataColumn[] { rontottDataTable.Columns["HHHID"] };
        }
    }
}
