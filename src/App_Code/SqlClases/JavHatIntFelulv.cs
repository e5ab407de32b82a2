/*
 * Loads the review rows (CsGyJJavasalattetelFelulvizsgalat) of one JavaslatID into two tables and
 * prepares an SqlDataAdapter to save changes. It follows the same sequence as JavHatInt: a select
 * with joined display columns, insert, update and delete commands bound to row columns, a fill of
 * DataTable with Rontott = 0 rows, then a swapped select that fills rontottTable with Rontott = 1
 * rows. The id matches the review's JavaslatID, which the JavHatInt join compares with
 * MegtettJavaslatID. Both tables are keyed on JavaslatFelulvizsgID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Class
{
    public class JavaslattetelFelulvizsgalat
    {
        /// <summary>
        /// Rows with Rontott = 0; the only table whose new rows default Rontott to false.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Rows with Rontott = 1, filled after the select command is swapped.
        /// </summary>
        public DataTable rontottTable;
        /// <summary>
        /// After the constructor its SelectCommand is the Rontott = 1 query; the write commands
        /// apply to either table.
        /// </summary>
        public SqlDataAdapter DataAdapter;
        public JavaslattetelFelulvizsgalat(int id, SqlConnection con)
        {
            StringBuilder myS = new StringBuilder();
            myS.Append("SELECT JavaslatFelulvizsgID,JavaslatID,FV.JogiSzemelyID,DontesID,Hatarozatszam,HatarozatKelte,VeglegesseVaslas");
            myS.Append(",MegszunesOka,FelulvizsgEredmenye,JSz.Nev AS HatosagNeve,ISNULL(MO.Megnevezes,'------------------------------------') AS MegszunesOkNev,FV.Rontott,");
            // A DontesID of 1 shows 'Fenntartás'; anything else, including 2 or NULL, shows
            // 'Megszüntetés'.
            myS.Append("CASE DontesID WHEN '1' THEN 'Fenntartás' ELSE 'Megszüntetés' END AS DontesS");
            myS.Append(" FROM CsGyJJavasalattetelFelulvizsgalat FV");
            myS.Append(" LEFT OUTER JOIN JogiSzemely JSz ON JSz.JogiSzemelyID = FV.JogiSzemelyID");
            myS.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            myS.Append(" WHERE JavaslatID = @myID");
            myS.Append(" AND FV.Rontott = 0");
            SqlCommand myC = con.CreateCommand();
            myC.CommandText = myS.ToString();
            myC.Parameters.Add("@myID", SqlDbType.Int).Value = id;
            DataAdapter = new SqlDataAdapter(myC);

            // ------------ INSERT COMMAND
            StringBuilder myQuery;
            myQuery = new StringBuilder();
            myQuery.Append("INSERT INTO CsGyJJavasalattetelFelulvizsgalat (JavaslatID,JogiSzemelyID,DontesID,Hatarozatszam,HatarozatKelte,VeglegesseVaslas,MegszunesOka,FelulvizsgEredmenye,Rontott)");
            myQuery.Append("VALUES (@myJavaslatID,@myJogiSzemelyID,@myDontesID,@myHatarozatszam,@myHatarozatKelte,@myVeglegesseVaslas,@myMegszunesOka,@myFelulvizsgEredmenye,@myRontott)");
            // Runs in the same batch as the INSERT, so SCOPE_IDENTITY is the key this insert
            // generated.
            myQuery.Append(" SELECT @myJavaslatFelulvizsgID = SCOPE_IDENTITY();");
            SqlCommand myInsertCommand = con.CreateCommand();
            myInsertCommand.CommandText = myQuery.ToString();
            myInsertCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            myInsertCommand.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            myInsertCommand.Parameters.Add("@myDontesID", SqlDbType.Int, 0, "DontesID");
            myInsertCommand.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 30, "Hatarozatszam");
            myInsertCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            myInsertCommand.Parameters.Add("@myVeglegesseVaslas", SqlDbType.DateTime, 0, "VeglegesseVaslas");
            myInsertCommand.Parameters.Add("@myMegszunesOka", SqlDbType.Int, 0, "MegszunesOka");
            myInsertCommand.Parameters.Add("@myFelulvizsgEredmenye", SqlDbType.VarChar, 500, "FelulvizsgEredmenye");
            myInsertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            myInsertCommand.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");

            // Writes the generated key back into the row's JavaslatFelulvizsgID after the insert.
            myInsertCommand.Parameters["@myJavaslatFelulvizsgID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = myInsertCommand;

            // ------------ UPDATE COMMAND
            StringBuilder myS2 = new StringBuilder();
            // Updates by key alone, so the stored row is overwritten with current values; zero
            // affected rows makes the adapter raise a concurrency exception.
            myS2.Append(
                "UPDATE CsGyJJavasalattetelFelulvizsgalat SET JavaslatID = @myJavaslatID,JogiSzemelyID = @myJogiSzemelyID,DontesID = @myDontesID,Hatarozatszam = @myHatarozatszam,HatarozatKelte = @myHatarozatKelte,");
            myS2.Append("VeglegesseVaslas=@myVeglegesseVaslas,MegszunesOka=@myMegszunesOka,FelulvizsgEredmenye=@myFelulvizsgEredmenye,Rontott = @myRontott");
            myS2.Append(" WHERE JavaslatFelulvizsgID = @myJavaslatFelulvizsgID");
            SqlCommand myUpdateCommand = con.CreateCommand();
            myUpdateCommand.CommandText = myS2.ToString();
            myUpdateCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            myUpdateCommand.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            myUpdateCommand.Parameters.Add("@myDontesID", SqlDbType.Int, 0, "DontesID");
            myUpdateCommand.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 30, "Hatarozatszam");
            myUpdateCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            myUpdateCommand.Parameters.Add("@myVeglegesseVaslas", SqlDbType.DateTime, 0, "VeglegesseVaslas");
            myUpdateCommand.Parameters.Add("@myMegszunesOka", SqlDbType.Int, 0, "MegszunesOka");
            myUpdateCommand.Parameters.Add("@myFelulvizsgEredmenye", SqlDbType.VarChar, 500, "FelulvizsgEredmenye");
            myUpdateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            myUpdateCommand.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");

            // Uses the loaded key, so an in-memory edit of JavaslatFelulvizsgID does not redirect
            // the update.
            myUpdateCommand.Parameters["@myJavaslatFelulvizsgID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = myUpdateCommand;

            // ------------ DELETE COMMAND
            SqlCommand myDeleteCommand = con.CreateCommand();
            myDeleteCommand.CommandText = "DELETE FROM CsGyJJavasalattetelFelulvizsgalat WHERE JavaslatFelulvizsgID = @myJavaslatFelulvizsgID";
            myDeleteCommand.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");
            // Deleted rows have only an Original version, so the key must come from it.
            myDeleteCommand.Parameters["@myJavaslatFelulvizsgID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = myDeleteCommand;

            DataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            // Closed after the fill even if the connection was open on entry.
            con.Close();
            // New rows in DataTable must carry a non-null, unique JavaslatFelulvizsgID until the
            // insert replaces it with the identity.
            DataTable.PrimaryKey = new DataColumn[1] { DataTable.Columns["JavaslatFelulvizsgID"] };
            DataTable.Columns["Rontott"].DefaultValue = false; // az új sor nem rontott (Esetnaplo_Insert nem tölti ki)
      


            // Identical to the first query except for the Rontott = 1 filter.
            myS = new StringBuilder();
            myS.Append("SELECT JavaslatFelulvizsgID,JavaslatID,FV.JogiSzemelyID,DontesID,Hatarozatszam,HatarozatKelte,VeglegesseVaslas");
            myS.Append(",MegszunesOka,FelulvizsgEredmenye,JSz.Nev AS HatosagNeve,ISNULL(MO.Megnevezes,'------------------------------------')  AS MegszunesOkNev,FV.Rontott,");
            myS.Append("CASE DontesID WHEN '1' THEN 'Fenntartás' ELSE 'Megszüntetés' END AS DontesS");
            myS.Append(" FROM CsGyJJavasalattetelFelulvizsgalat FV");
            myS.Append(" LEFT OUTER JOIN JogiSzemely JSz ON JSz.JogiSzemelyID = FV.JogiSzemelyID");
            myS.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            myS.Append(" WHERE JavaslatID = @myID");
            myS.Append(" AND FV.Rontott = 1");
            myC = con.CreateCommand();
            myC.CommandText = myS.ToString();
            myC.Parameters.Add("@myID", SqlDbType.Int).Value = id;
            // The adapter keeps its insert, update and delete commands; only the select is
            // replaced.
            DataAdapter.SelectCommand = myC;

            rontottTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();
            // Keyed on JavaslatFelulvizsgID; unlike DataTable, no default is set for Rontott.
            rontottTable.PrimaryKey = new DataColumn[1] { rontottTable.Columns["JavaslatFelulvizsgID"] };

   
        }
    }
}
