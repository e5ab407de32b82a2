/*
 * Loads the CsGyJJavaslatHatInt rows of one EsetnaploID into two in-memory tables and prepares an
 * SqlDataAdapter that can write changes back. The constructor builds a select that adds display
 * names from joined tables and details of the latest review. It then builds insert, update and
 * delete commands whose parameters are bound to row columns by source column name. It fills
 * DataTable with rows whose Rontott is 0, then swaps the adapter's select command for a
 * near-identical query with Rontott = 1 and fills rontottTable. Changes to DataTable can be saved
 * with DataAdapter.Update, and the three write commands stay attached after the swap.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Class
{
    public class JavHatInt
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed on MegtettJavaslatID; the only table whose new rows get a
        /// Rontott default.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Rows with Rontott = 1, filled by the second query; keyed like DataTable.
        /// </summary>
        public DataTable rontottTable;
        /// <summary>
        /// Holds the write commands built here; after the constructor its SelectCommand is the
        /// Rontott = 1 query.
        /// </summary>
        public SqlDataAdapter DataAdapter;
        public JavHatInt(int id, SqlConnection con)
        {
            // Every joined column (names, type, rejection reason, review fields) is read-only
            // display data; none of them appears in the insert or update commands.
            StringBuilder myS = new StringBuilder();
            myS.Append("SELECT MegtettJavaslatID,EsetnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JTH.JavaslatID,JavaslatIdopontja,HatarozatotHozoSzervID,JavaslatAllapota,CsalPotlFelulVizsg,");
            // Maps the status code to a label: 1 gives 'Elfogadva', 2 gives 'Elutasítva', and any
            // other value, including NULL, gives 'Folyamatban'.
            myS.Append("CASE JavaslatAllapota WHEN '1' THEN 'Elfogadva' WHEN '2' THEN 'Elutasítva' ELSE 'Folyamatban' END as JavaslatAllapotaS,JTH.Rontott,JavaslatIranya,");
            myS.Append("Hatarozastszam,JTH.HatarozatKelte,VeglegesseValas,/*ElutasitasHatarozatszam,ElutasitasKelte,ElutVeglValas,*/IntezkedesTart,ElutasitasOka,HatosagKozvetlenErt,");
            myS.Append("KozpontAltalTettNemlegesJavaslat,JavTevFoglNev,NemlJavbolHatInt,");
            myS.Append("JTI.Nev AS JavTevoIntNev, JFI.Nev AS JavFogIntNev, HHSZ.Nev AS HatHozoSzervNeve, D.DolgozoNev AS FoglalkoztatottNeve,JT.Megnevezes AS JavaslatNeve,");
            myS.Append("JEOk.Megnevezes AS ElutOkNev,");
            myS.Append("CASE FV.DontesID WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' ELSE '--------------' END AS UtsoFelulvDontes, ");
            // When no review exists, the FV and MO columns come back NULL and ISNULL substitutes
            // dash strings, so the number and reason columns show a placeholder instead of an
            // empty cell. The decision column gets its dashes from the CASE ELSE above.
            myS.Append("FV.VeglegesseVaslas AS UtFelvHatKelt, ISNULL(FV.Hatarozatszam,'--------------') AS UtFelvHatszam,ISNULL(MO.Megnevezes,'------------------------------------------') AS MegszunesOkNev");
            myS.Append(" FROM CsGyJJavaslatHatInt JTH");
            myS.Append(" LEFT OUTER JOIN JogiSzemely JTI ON JTI.JogiSzemelyID = JTH.JavaslatTevoID");
            myS.Append(" LEFT OUTER JOIN JogiSzemely JFI ON JFI.JogiSzemelyID = JTH.JavaslatFogafoID");
            myS.Append(" LEFT OUTER JOIN JogiSzemely HHSZ ON HHSZ.JogiSzemelyID = JTH.HatarozatotHozoSzervID");
            myS.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = JTH.FoglalkoztatottID");
            // The subquery picks only the review with the highest JavaslatFelulvizsgID for this
            // row, so each proposal joins at most one review: with reviews 5 and 9 on record, only
            // 9 is used. The review's JavaslatID is matched against MegtettJavaslatID, not against
            // JTH.JavaslatID.
            myS.Append(" LEFT OUTER JOIN CsGyJJavasalattetelFelulvizsgalat FV ON FV.JavaslatFelulvizsgID = \r\n                (SELECT TOP 1 SUBFV.JavaslatFelulvizsgID FROM CsGyJJavasalattetelFelulvizsgalat SUBFV WHERE SUBFV.JavaslatID = JTH.MegtettJavaslatID ORDER BY SUBFV.JavaslatFelulvizsgID DESC)");
            myS.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            myS.Append(" LEFT OUTER JOIN CsGyJJavElutOka JEOk ON JEOk.JavElutOkaID = JTH.ElutasitasOka");
            myS.Append(" LEFT OUTER JOIN CsGyJJavaslatTipusai JT ON JT.JavaslatID = JTH.JavaslatID");
            // The id comes in as a typed parameter, not concatenated into the SQL text.
            myS.Append(" WHERE EsetnaploID = @myID");
            myS.Append(" AND JTH.Rontott = 0");
            SqlCommand myC = con.CreateCommand();
            myC.CommandText = myS.ToString();
            myC.Parameters.Add("@myID", SqlDbType.Int).Value = id;
            DataAdapter = new SqlDataAdapter(myC);

            // ------------ INSERT COMMAND
            StringBuilder myQuery;
            myQuery = new StringBuilder();
            // The identity column MegtettJavaslatID and all computed display columns are left out
            // of the insert list.
            myQuery.Append("INSERT INTO CsGyJJavaslatHatInt (EsetnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JavaslatID,JavaslatIdopontja,HatarozatotHozoSzervID,JavaslatAllapota,CsalPotlFelulVizsg,");
            myQuery.Append("Hatarozastszam,HatarozatKelte,VeglegesseValas,IntezkedesTart,ElutasitasOka,HatosagKozvetlenErt,Rontott,JavaslatIranya,KozpontAltalTettNemlegesJavaslat,JavTevFoglNev,NemlJavbolHatInt");
            myQuery.Append(") VALUES (@myEsetnaploID,@myJavaslatTevoID,@myJavaslatFogafoID,@myFoglalkoztatottID,@myJavaslatID,@myJavaslatIdopontja,@myHatarozatotHozoSzervID,@myJavaslatAllapota,@myCsalPotlFelulVizsg,");
            myQuery.Append("@myHatarozastszam,@myHatarozatKelte,@myVeglegesseValas,@myIntezkedesTart,@myElutasitasOka,@myHatosagKozvetlenErt,@myRontott,@myJavaslatIranya,@myKozpontAltalTettNemlegesJavaslat,@myJavTevFoglNev,@myNemlJavbolHatInt)");
            // Runs in the same batch as the INSERT, so SCOPE_IDENTITY returns the key just
            // generated by this insert and not one produced by a trigger.
            myQuery.Append(" SELECT @myMegtettJavaslatID = SCOPE_IDENTITY();");
            SqlCommand myInsertCommand = con.CreateCommand();
            myInsertCommand.CommandText = myQuery.ToString();
            // The four-argument Add binds each parameter to the same-named DataRow column, so the
            // adapter reads the value from each added row; the size argument is 0 for fixed-width
            // types and the column length for VarChar.
            myInsertCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            myInsertCommand.Parameters.Add("@myJavaslatTevoID", SqlDbType.Int, 0, "JavaslatTevoID");
            myInsertCommand.Parameters.Add("@myJavaslatFogafoID", SqlDbType.Int, 0, "JavaslatFogafoID");
            myInsertCommand.Parameters.Add("@myFoglalkoztatottID", SqlDbType.Int, 0, "FoglalkoztatottID");
            myInsertCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            myInsertCommand.Parameters.Add("@myJavaslatIdopontja", SqlDbType.DateTime, 0, "JavaslatIdopontja");
            myInsertCommand.Parameters.Add("@myHatarozatotHozoSzervID", SqlDbType.Int, 0, "HatarozatotHozoSzervID");
            myInsertCommand.Parameters.Add("@myJavaslatAllapota", SqlDbType.Int, 0, "JavaslatAllapota");
            myInsertCommand.Parameters.Add("@myHatarozastszam", SqlDbType.VarChar, 30, "Hatarozastszam");
            myInsertCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            myInsertCommand.Parameters.Add("@myVeglegesseValas", SqlDbType.DateTime, 0, "VeglegesseValas");
            myInsertCommand.Parameters.Add("@myJavTevFoglNev", SqlDbType.VarChar,200, "JavTevFoglNev");
            myInsertCommand.Parameters.Add("@myIntezkedesTart", SqlDbType.VarChar, 500, "IntezkedesTart");
            myInsertCommand.Parameters.Add("@myElutasitasOka", SqlDbType.Int, 0, "ElutasitasOka");
            myInsertCommand.Parameters.Add("@myHatosagKozvetlenErt", SqlDbType.Bit, 0, "HatosagKozvetlenErt");
            myInsertCommand.Parameters.Add("@myCsalPotlFelulVizsg", SqlDbType.Bit, 0, "CsalPotlFelulVizsg");
            myInsertCommand.Parameters.Add("@myKozpontAltalTettNemlegesJavaslat", SqlDbType.Bit, 0, "KozpontAltalTettNemlegesJavaslat");
            myInsertCommand.Parameters.Add("@myNemlJavbolHatInt", SqlDbType.Bit, 0, "NemlJavbolHatInt");
            myInsertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            myInsertCommand.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            myInsertCommand.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            // As an output parameter it carries the new identity back into the row's
            // MegtettJavaslatID after the insert, replacing whatever temporary key the row had.
            myInsertCommand.Parameters["@myMegtettJavaslatID"].Direction = System.Data.ParameterDirection.Output;
            DataAdapter.InsertCommand = myInsertCommand;

            // ------------ UPDATE COMMAND
            StringBuilder myS2 = new StringBuilder();
            // The WHERE clause compares only the key, so no other original values are checked and
            // the stored row is overwritten with the row's current values; if the key is gone,
            // zero rows are affected and the adapter raises a concurrency exception.
            myS2.Append(
                "UPDATE CsGyJJavaslatHatInt SET EsetnaploID = @myEsetnaploID,JavaslatIranya=@myJavaslatIranya,JavaslatTevoID = @myJavaslatTevoID,JavaslatFogafoID = @myJavaslatFogafoID,FoglalkoztatottID = @myFoglalkoztatottID,JavaslatID = @myJavaslatID,");
            myS2.Append("JavaslatIdopontja = @myJavaslatIdopontja,HatarozatotHozoSzervID = @myHatarozatotHozoSzervID,JavaslatAllapota = @myJavaslatAllapota,Hatarozastszam = @myHatarozastszam,HatarozatKelte = @myHatarozatKelte,");
            myS2.Append("VeglegesseValas = @myVeglegesseValas ,IntezkedesTart = @myIntezkedesTart,CsalPotlFelulVizsg=@myCsalPotlFelulVizsg,Rontott=@myRontott,JavTevFoglNev = @myJavTevFoglNev,");
            myS2.Append("ElutasitasOka = @myElutasitasOka,HatosagKozvetlenErt = @myHatosagKozvetlenErt,KozpontAltalTettNemlegesJavaslat = @myKozpontAltalTettNemlegesJavaslat,NemlJavbolHatInt=@myNemlJavbolHatInt");
            myS2.Append(" WHERE MegtettJavaslatID = @myMegtettJavaslatID");
            SqlCommand myUpdateCommand = con.CreateCommand();
            myUpdateCommand.CommandText = myS2.ToString();
            myUpdateCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            myUpdateCommand.Parameters.Add("@myJavaslatTevoID", SqlDbType.Int, 0, "JavaslatTevoID");
            myUpdateCommand.Parameters.Add("@myJavaslatFogafoID", SqlDbType.Int, 0, "JavaslatFogafoID");
            myUpdateCommand.Parameters.Add("@myFoglalkoztatottID", SqlDbType.Int, 0, "FoglalkoztatottID");
            myUpdateCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            myUpdateCommand.Parameters.Add("@myJavaslatIdopontja", SqlDbType.DateTime, 0, "JavaslatIdopontja");
            myUpdateCommand.Parameters.Add("@myHatarozatotHozoSzervID", SqlDbType.Int, 0, "HatarozatotHozoSzervID");
            myUpdateCommand.Parameters.Add("@myJavaslatAllapota", SqlDbType.Int, 0, "JavaslatAllapota");
            myUpdateCommand.Parameters.Add("@myHatarozastszam", SqlDbType.VarChar, 30, "Hatarozastszam");
            myUpdateCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            myUpdateCommand.Parameters.Add("@myVeglegesseValas", SqlDbType.DateTime, 0, "VeglegesseValas");
            myUpdateCommand.Parameters.Add("@myJavTevFoglNev", SqlDbType.VarChar, 200, "JavTevFoglNev");
            myUpdateCommand.Parameters.Add("@myIntezkedesTart", SqlDbType.VarChar, 500, "IntezkedesTart");
            myUpdateCommand.Parameters.Add("@myElutasitasOka", SqlDbType.Int, 0, "ElutasitasOka");
            myUpdateCommand.Parameters.Add("@myHatosagKozvetlenErt", SqlDbType.Bit, 0, "HatosagKozvetlenErt");
            myUpdateCommand.Parameters.Add("@myCsalPotlFelulVizsg", SqlDbType.Bit, 0, "CsalPotlFelulVizsg");
            myUpdateCommand.Parameters.Add("@myKozpontAltalTettNemlegesJavaslat", SqlDbType.Bit, 0, "KozpontAltalTettNemlegesJavaslat");
            myUpdateCommand.Parameters.Add("@myNemlJavbolHatInt", SqlDbType.Bit, 0, "NemlJavbolHatInt");
            myUpdateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            myUpdateCommand.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            myUpdateCommand.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");

            // Taking the key from the Original version targets the database row that was loaded,
            // even if MegtettJavaslatID was edited in memory.
            myUpdateCommand.Parameters["@myMegtettJavaslatID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.UpdateCommand = myUpdateCommand;

            // ------------ DELETE COMMAND
            SqlCommand myDeleteCommand = con.CreateCommand();
            // Deletes the stored row outright; rows in rontottTable are not touched by this
            // adapter unless passed to Update.
            myDeleteCommand.CommandText = "DELETE FROM CsGyJJavaslatHatInt WHERE MegtettJavaslatID = @myMegtettJavaslatID";
            myDeleteCommand.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            myDeleteCommand.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            // Deleted rows have no Current version, so the key must be read from Original or the
            // adapter cannot build the parameter.
            myDeleteCommand.Parameters["@myMegtettJavaslatID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.DeleteCommand = myDeleteCommand;

            DataTable = new DataTable();
            // Fill would open a closed connection by itself; opening here lets both fills share
            // the same explicit open and close pattern.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            // The connection is closed after the fill even if it was already open when the
            // constructor was called.
            con.Close();
            // Setting the key after Fill makes Rows.Find work and requires each row in DataTable,
            // including new ones, to carry a non-null, unique MegtettJavaslatID until the insert
            // replaces it.
            DataTable.PrimaryKey = new DataColumn[1] { DataTable.Columns["MegtettJavaslatID"] };
            // False keeps a new row consistent with the Rontott = 0 filter of this table's query,
            // and the insert sends 0 instead of DBNull.
            DataTable.Columns["Rontott"].DefaultValue = false; // az új sor nem rontott (Esetnaplo_Insert nem tölti ki)



            // Same columns and joins as the first query, but with Rontott = 1 and no placeholder
            // substitution in the review columns.
            myS = new StringBuilder();
            myS.Append("SELECT MegtettJavaslatID,EsetnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JTH.JavaslatID,JavaslatIdopontja,HatarozatotHozoSzervID,JavaslatAllapota,CsalPotlFelulVizsg,");
            myS.Append("CASE JavaslatAllapota WHEN '1' THEN 'Elfogadva' WHEN '2' THEN 'Elutasítva' ELSE 'Folyamatban' END as JavaslatAllapotaS,JTH.Rontott,JavaslatIranya,");
            myS.Append("Hatarozastszam,JTH.HatarozatKelte,VeglegesseValas,/*ElutasitasHatarozatszam,ElutasitasKelte,ElutVeglValas,*/IntezkedesTart,ElutasitasOka,HatosagKozvetlenErt,");
            myS.Append("KozpontAltalTettNemlegesJavaslat,JavTevFoglNev,NemlJavbolHatInt,");
            myS.Append("JTI.Nev AS JavTevoIntNev, JFI.Nev AS JavFogIntNev, HHSZ.Nev AS HatHozoSzervNeve, D.DolgozoNev AS FoglalkoztatottNeve,JT.Megnevezes AS JavaslatNeve,");
            myS.Append("JEOk.Megnevezes AS ElutOkNev,");
            // Without an ELSE, a missing review or any DontesID other than 1 or 2 yields NULL here
            // instead of dashes.
            myS.Append("CASE FV.DontesID WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' END AS UtsoFelulvDontes, ");
            // UtFelvHatKelt comes from FV.HatarozatKelte here, whereas the first query takes it
            // from FV.VeglegesseVaslas.
            myS.Append("FV.HatarozatKelte AS UtFelvHatKelt, FV.Hatarozatszam AS UtFelvHatszam,MO.Megnevezes AS MegszunesOkNev");
            myS.Append(" FROM CsGyJJavaslatHatInt JTH");
            myS.Append(" LEFT OUTER JOIN JogiSzemely JTI ON JTI.JogiSzemelyID = JTH.JavaslatTevoID");
            myS.Append(" LEFT OUTER JOIN JogiSzemely JFI ON JFI.JogiSzemelyID = JTH.JavaslatFogafoID");
            myS.Append(" LEFT OUTER JOIN JogiSzemely HHSZ ON HHSZ.JogiSzemelyID = JTH.HatarozatotHozoSzervID");
            myS.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = JTH.FoglalkoztatottID");
            myS.Append(" LEFT OUTER JOIN CsGyJJavasalattetelFelulvizsgalat FV ON FV.JavaslatFelulvizsgID = \r\n                (SELECT TOP 1 SUBFV.JavaslatFelulvizsgID FROM CsGyJJavasalattetelFelulvizsgalat SUBFV WHERE SUBFV.JavaslatID = JTH.MegtettJavaslatID ORDER BY SUBFV.JavaslatFelulvizsgID DESC)");
            myS.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            myS.Append(" LEFT OUTER JOIN CsGyJJavElutOka JEOk ON JEOk.JavElutOkaID = JTH.ElutasitasOka");
            myS.Append(" LEFT OUTER JOIN CsGyJJavaslatTipusai JT ON JT.JavaslatID = JTH.JavaslatID");
            myS.Append(" WHERE EsetnaploID = @myID");
            myS.Append(" AND JTH.Rontott = 1");
            myC = con.CreateCommand();
            myC.CommandText = myS.ToString();
            myC.Parameters.Add("@myID", SqlDbType.Int).Value = id;
            // From here on the adapter's select returns Rontott = 1 rows; the insert, update and
            // delete commands set above are kept.
            DataAdapter.SelectCommand = myC;

            rontottTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // rontottTable gets no Rontott default value, unlike DataTable.
            DataAdapter.Fill(rontottTable);
            con.Close();
            // Keyed on MegtettJavaslatID so rows can be looked up with Rows.Find.
            rontottTable.PrimaryKey = new DataColumn[1] { rontottTable.Columns["MegtettJavaslatID"] };

        }
    }
}
