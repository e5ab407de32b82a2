/*
 * Loads the review rows of one case log into two in-memory tables and prepares an adapter that can
 * write edits back to CsGyJCselTervFelulv. The constructor sets up a select for rows with Rontott
 * = 0, plus insert, update and delete commands, on one SqlDataAdapter and fills DataTable. It then
 * replaces only the adapter's select with a Rontott = 1 query and fills rontottTable. Callers
 * therefore get DataAdapter with the write commands still attached, while a later Fill through it
 * reads the Rontott = 1 rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Class
{
    public class CselTervFelulv
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed by FelulvID and carrying the joined DolgNev column; changes
        /// made here are saved through DataAdapter.Update.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Rows of the same case log with Rontott = 1, also keyed by FelulvID.
        /// </summary>
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;

        public CselTervFelulv(int id, SqlConnection con)
        {
            #region Select paranccsal feltöltöm a DataTable-t
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT CsT.FelulvID,CsT.EsetnaploID,CsT.FelulvDatum,CsT.FelulvEredmeny,CsT.FelulvDontes,CsT.FelulvVegzoDolgozoID,D.DolgozoNev AS DolgNev,CsT.Rontott");
            strSQL.Append(" FROM CsGyJCselTervFelulv CsT");
            strSQL.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = CsT.FelulvVegzoDolgozoID");
            strSQL.Append(" WHERE CsT.EsetnaploID = @id");
            strSQL.Append(" AND CsT.Rontott = 0");

            SqlCommand cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = strSQL.ToString();
            cmdSelect.Parameters.Add("@id", SqlDbType.Int).Value = id;
            DataAdapter = new SqlDataAdapter(cmdSelect);
            #endregion
            #region Insert parancsot készítek az új felülvizsgálatok felvételéhez
            StringBuilder strmySQL = new StringBuilder();
            strmySQL.Append("INSERT INTO CsGyJCselTervFelulv (EsetnaploID,FelulvDatum,FelulvEredmeny,FelulvDontes,FelulvVegzoDolgozoID,Rontott)");
            strmySQL.Append("VALUES (@myEsetnaploID,@myFelulvDatum,@myFelulvEredmeny,@myFelulvDontes,@myFelulvVegzoDolgozoID,@myRontott)");
            // SCOPE_IDENTITY gives the identity created by this INSERT. Because the output
            // parameter is mapped to FelulvID, the adapter writes the new database key back into
            // the inserted DataRow.
            strmySQL.Append(" SELECT @myFelulvID = SCOPE_IDENTITY();");
            SqlCommand cmdInsert = con.CreateCommand();
            cmdInsert.CommandText = strmySQL.ToString();
            // Each parameter takes its value from the named column of the row being saved. DolgNev
            // has no parameter because it only comes from the Dolgozo join.
            cmdInsert.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmdInsert.Parameters.Add("@myFelulvDontes", SqlDbType.Int, 0, "FelulvDontes");
            cmdInsert.Parameters.Add("@myFelulvVegzoDolgozoID", SqlDbType.Int, 0, "FelulvVegzoDolgozoID");
            cmdInsert.Parameters.Add("@myFelulvDatum", SqlDbType.DateTime, 0, "FelulvDatum");
            cmdInsert.Parameters.Add("@myFelulvEredmeny", SqlDbType.VarChar, 5000, "FelulvEredmeny");
            cmdInsert.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmdInsert.Parameters.Add("@myFelulvID", SqlDbType.Int, 0, "FelulvID");
            cmdInsert.Parameters["@myFelulvID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = cmdInsert;
            #endregion
            #region Update parancsot készítek a felülvizsgálatok módosításához
            StringBuilder strmySQL1 = new StringBuilder();
            strmySQL1.Append("UPDATE CsGyJCselTervFelulv SET EsetnaploID = @myEsetnaploID,FelulvDatum = @myFelulvDatum,FelulvEredmeny = @myFelulvEredmeny,");
            strmySQL1.Append("FelulvDontes = @myFelulvDontes,FelulvVegzoDolgozoID=@myFelulvVegzoDolgozoID,Rontott=@myRontott");
            strmySQL1.Append(" WHERE FelulvID = @myFelulvID");
            SqlCommand cmdUpdate = con.CreateCommand();
            cmdUpdate.CommandText = strmySQL1.ToString();
            cmdUpdate.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmdUpdate.Parameters.Add("@myFelulvDontes", SqlDbType.Int, 0, "FelulvDontes");
            cmdUpdate.Parameters.Add("@myFelulvVegzoDolgozoID", SqlDbType.Int, 0, "FelulvVegzoDolgozoID");
            cmdUpdate.Parameters.Add("@myFelulvDatum", SqlDbType.DateTime, 0, "FelulvDatum");
            cmdUpdate.Parameters.Add("@myFelulvEredmeny", SqlDbType.VarChar, 5000, "FelulvEredmeny");
            cmdUpdate.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmdUpdate.Parameters.Add("@myFelulvID", SqlDbType.Int, 0, "FelulvID");
            // The key is read from the row's Original version, so a row whose FelulvID changed in
            // memory still updates the record it was loaded from.
            cmdUpdate.Parameters["@myFelulvID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = cmdUpdate;
            #endregion
            #region Delete parancsot készítek a felülvizsgálatok törléséhez
            SqlCommand cmdDelete = con.CreateCommand();
            cmdDelete.CommandText = "DELETE FROM CsGyJCselTervFelulv WHERE FelulvID = @myFelulvID";
            cmdDelete.Parameters.Add("@myFelulvID", SqlDbType.Int, 0, "FelulvID");
            // A deleted row only keeps its Original version, so the key has to be read from it.
            cmdDelete.Parameters["@myFelulvID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmdDelete;
            #endregion

            #region feltöltöm az adattáblát adatokkal
            DataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            DataAdapter.Fill(DataTable);
            // Close runs even when the connection arrived open, so the caller gets it back closed.
            con.Close();
            // The primary key enables Rows.Find by FelulvID and makes the table reject duplicate
            // FelulvID values.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["FelulvID"] };
            DataTable.Columns["Rontott"].DefaultValue = false; // az új sor nem rontott (Esetnaplo_Insert nem tölti ki)
            #endregion
            #region Select paranccsal feltöltöm a rontottTable-t
            strSQL = new StringBuilder();
            strSQL.Append("SELECT CsT.FelulvID,CsT.EsetnaploID,CsT.FelulvDatum,CsT.FelulvEredmeny,CsT.FelulvDontes,CsT.FelulvVegzoDolgozoID,D.DolgozoNev AS DolgNev,CsT.Rontott");
            strSQL.Append(" FROM CsGyJCselTervFelulv CsT");
            strSQL.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = CsT.FelulvVegzoDolgozoID");
            strSQL.Append(" WHERE CsT.EsetnaploID = @id");
            strSQL.Append(" AND CsT.Rontott = 1");

            cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = strSQL.ToString();
            cmdSelect.Parameters.Add("@id", SqlDbType.Int).Value = id;
            // Only SelectCommand is replaced; the insert, update and delete commands set above
            // stay on DataAdapter for later Update calls.
            DataAdapter.SelectCommand = cmdSelect;
            #endregion
            #region feltöltöm az adattáblát adatokkal
            rontottTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            // Fill now uses the Rontott = 1 select, so rontottTable holds exactly the rows the
            // first query excluded by that flag.
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["FelulvID"] };
            #endregion
        }
    }
}
