/*
 * Loads all proposal and decision rows of one case log into a DataTable, and sets up a
 * SqlDataAdapter whose insert, update and delete commands write edits to that table back to
 * CsGyJJavaslatHatInt. The constructor first builds the select. Its left joins add display names,
 * status text and the values of each proposal's latest review. It then builds the three write
 * commands, which touch only the base table's own columns. Finally it fills the table and sets
 * MegtettJavaslatID as its primary key, so callers can find rows by that key and later pass the
 * same DataTable to DataAdapter.Update.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class JavHatInt
    {
        /// <summary>
        /// Holds the rows filled in the constructor, including joined and computed display columns;
        /// only columns that have a parameter in the write commands are ever saved back.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Public so callers can run Update on DataTable after editing; each command parameter
        /// reads the row column named as its source column.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// id selects the case log by EsetnaploID; con is used by all four commands and is left
        /// closed when the constructor returns.
        /// </summary>
        public JavHatInt(int id, SqlConnection con)
        {
            StringBuilder selectString = new StringBuilder();
            selectString.Append("SELECT MegtettJavaslatID,EsetnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JTH.JavaslatID,JavaslatIdopontja,HatarozatotHozoSzervID,JavaslatAllapota,CsalPotlFelulVizsg,");
            // Turns the stored status into text: 1 gives Elfogadva, 2 gives Elutasítva, and any
            // other value, NULL included, gives Folyamatban.
            selectString.Append("CASE JavaslatAllapota WHEN '1' THEN 'Elfogadva' WHEN '2' THEN 'Elutasítva' ELSE 'Folyamatban' END as JavaslatAllapotaS,JavaslatIranya,");
            selectString.Append("Hatarozastszam,JTH.HatarozatKelte,VeglegesseValas,/*ElutasitasHatarozatszam,ElutasitasKelte,ElutVeglValas,*/IntezkedesTart,ElutasitasOka,HatosagKozvetlenErt,");
            selectString.Append("KozpontAltalTettNemlegesJavaslat,JavTevFoglNev,NemlJavbolHatInt,");
            // Every join is a left outer join, so a proposal whose referenced legal entity,
            // employee, rejection reason or type is missing still appears, with NULL in that name
            // column.
            selectString.Append("JTI.Nev AS JavTevoIntNev, JFI.Nev AS JavFogIntNev, HHSZ.Nev AS HatHozoSzervNeve, D.DolgozoNev AS FoglalkoztatottNeve,JT.Megnevezes AS JavaslatNeve,");
            selectString.Append("JEOk.Megnevezes AS ElutOkNev,");
            // FV is the proposal's newest review: DontesID 1 shows Fenntartás, 2 shows
            // Megszüntetés, and anything else, including no review at all, shows a dash
            // placeholder.
            selectString.Append("CASE FV.DontesID WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' ELSE '--------------' END AS UtsoFelulvDontes, ");
            // ISNULL replaces a missing review decision number or termination reason with dash
            // placeholders, while UtFelvHatKelt simply stays NULL when there is no review.
            selectString.Append("FV.VeglegesseVaslas AS UtFelvHatKelt, ISNULL(FV.Hatarozatszam,'--------------') AS UtFelvHatszam,ISNULL(MO.Megnevezes,'------------------------------------------') AS MegszunesOkNev");
            selectString.Append(" FROM CsGyJJavaslatHatInt JTH");
            selectString.Append(" LEFT OUTER JOIN JogiSzemely JTI ON JTI.JogiSzemelyID = JTH.JavaslatTevoID");
            selectString.Append(" LEFT OUTER JOIN JogiSzemely JFI ON JFI.JogiSzemelyID = JTH.JavaslatFogafoID");
            selectString.Append(" LEFT OUTER JOIN JogiSzemely HHSZ ON HHSZ.JogiSzemelyID = JTH.HatarozatotHozoSzervID");
            selectString.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = JTH.FoglalkoztatottID");
            // The subquery picks the review with the highest JavaslatFelulvizsgID for this
            // proposal, so this join adds at most one review per proposal; for example, with
            // reviews 7 and 12 only review 12's values appear.
            selectString.Append(@" LEFT OUTER JOIN CsGyJJavasalattetelFelulvizsgalat FV ON FV.JavaslatFelulvizsgID = 
                (SELECT TOP 1 SUBFV.JavaslatFelulvizsgID FROM CsGyJJavasalattetelFelulvizsgalat SUBFV WHERE SUBFV.JavaslatID = JTH.MegtettJavaslatID ORDER BY SUBFV.JavaslatFelulvizsgID DESC)");
            selectString.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            selectString.Append(" LEFT OUTER JOIN CsGyJJavElutOka JEOk ON JEOk.JavElutOkaID = JTH.ElutasitasOka");
            selectString.Append(" LEFT OUTER JOIN CsGyJJavaslatTipusai JT ON JT.JavaslatID = JTH.JavaslatID");
            // Only rows of the requested case log are loaded, and the id is passed as a typed int
            // parameter rather than being placed in the SQL text.
            selectString.Append(" WHERE EsetnaploID = @mySelectEsetnaploID");

            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = selectString.ToString();
            selectCommand.Parameters.Add("@mySelectEsetnaploID", SqlDbType.Int).Value = id;

            // The select command becomes the adapter's SelectCommand and is reused by any later
            // Fill call.
            DataAdapter = new SqlDataAdapter(selectCommand);

            StringBuilder insertString = new StringBuilder();
            insertString.Append("INSERT INTO CsGyJJavaslatHatInt (EsetnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JavaslatID,JavaslatIdopontja,HatarozatotHozoSzervID,JavaslatAllapota,CsalPotlFelulVizsg,");
            insertString.Append("Hatarozastszam,HatarozatKelte,VeglegesseValas,IntezkedesTart,ElutasitasOka,HatosagKozvetlenErt,JavaslatIranya,KozpontAltalTettNemlegesJavaslat,JavTevFoglNev,NemlJavbolHatInt");
            insertString.Append(") VALUES (@myEsetnaploID,@myJavaslatTevoID,@myJavaslatFogafoID,@myFoglalkoztatottID,@myJavaslatID,@myJavaslatIdopontja,@myHatarozatotHozoSzervID,@myJavaslatAllapota,@myCsalPotlFelulVizsg,");
            insertString.Append("@myHatarozastszam,@myHatarozatKelte,@myVeglegesseValas,@myIntezkedesTart,@myElutasitasOka,@myHatosagKozvetlenErt,@myJavaslatIranya,@myKozpontAltalTettNemlegesJavaslat,@myJavTevFoglNev,@myNemlJavbolHatInt)");
            // SCOPE_IDENTITY returns the identity generated by this INSERT. Putting it in an
            // output parameter lets the adapter copy the new key into the row's MegtettJavaslatID,
            // so later updates or deletes of that row reach the right record.
            insertString.Append(" SELECT @myMegtettJavaslatID = SCOPE_IDENTITY();");

            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = insertString.ToString();
            // Each parameter is bound to a DataTable column by its source column name, and at
            // Update time the adapter reads that column from the row being saved; size 0 leaves
            // the length to the type.
            insertCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@myJavaslatTevoID", SqlDbType.Int, 0, "JavaslatTevoID");
            insertCommand.Parameters.Add("@myJavaslatFogafoID", SqlDbType.Int, 0, "JavaslatFogafoID");
            insertCommand.Parameters.Add("@myFoglalkoztatottID", SqlDbType.Int, 0, "FoglalkoztatottID");
            insertCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            insertCommand.Parameters.Add("@myJavaslatIdopontja", SqlDbType.DateTime, 0, "JavaslatIdopontja");
            insertCommand.Parameters.Add("@myHatarozatotHozoSzervID", SqlDbType.Int, 0, "HatarozatotHozoSzervID");
            insertCommand.Parameters.Add("@myJavaslatAllapota", SqlDbType.Int, 0, "JavaslatAllapota");
            // String parameters get explicit lengths of 30, 200 and 500; a longer value in the row
            // is truncated to that length when sent.
            insertCommand.Parameters.Add("@myHatarozastszam", SqlDbType.VarChar, 30, "Hatarozastszam");
            insertCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            insertCommand.Parameters.Add("@myVeglegesseValas", SqlDbType.DateTime, 0, "VeglegesseValas");
            insertCommand.Parameters.Add("@myJavTevFoglNev", SqlDbType.VarChar, 200, "JavTevFoglNev");
            insertCommand.Parameters.Add("@myIntezkedesTart", SqlDbType.VarChar, 500, "IntezkedesTart");
            insertCommand.Parameters.Add("@myElutasitasOka", SqlDbType.Int, 0, "ElutasitasOka");
            insertCommand.Parameters.Add("@myHatosagKozvetlenErt", SqlDbType.Bit, 0, "HatosagKozvetlenErt");
            insertCommand.Parameters.Add("@myCsalPotlFelulVizsg", SqlDbType.Bit, 0, "CsalPotlFelulVizsg");
            insertCommand.Parameters.Add("@myKozpontAltalTettNemlegesJavaslat", SqlDbType.Bit, 0, "KozpontAltalTettNemlegesJavaslat");
            insertCommand.Parameters.Add("@myNemlJavbolHatInt", SqlDbType.Bit, 0, "NemlJavbolHatInt");
            insertCommand.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            insertCommand.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            // Marked as output so the key assigned by the trailing SELECT flows back into the row;
            // all other parameters stay input.
            insertCommand.Parameters["@myMegtettJavaslatID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            StringBuilder updateString = new StringBuilder();
            // Writes every editable base-table column, while joined display columns such as
            // JavTevoIntNev or JavaslatAllapotaS are never written.
            updateString.Append("UPDATE CsGyJJavaslatHatInt SET EsetnaploID = @myEsetnaploID,JavaslatIranya=@myJavaslatIranya,JavaslatTevoID = @myJavaslatTevoID,JavaslatFogafoID = @myJavaslatFogafoID,FoglalkoztatottID = @myFoglalkoztatottID,JavaslatID = @myJavaslatID,");
            updateString.Append("JavaslatIdopontja = @myJavaslatIdopontja,HatarozatotHozoSzervID = @myHatarozatotHozoSzervID,JavaslatAllapota = @myJavaslatAllapota,Hatarozastszam = @myHatarozastszam,HatarozatKelte = @myHatarozatKelte,");
            updateString.Append("VeglegesseValas = @myVeglegesseValas ,IntezkedesTart = @myIntezkedesTart,CsalPotlFelulVizsg=@myCsalPotlFelulVizsg,JavTevFoglNev = @myJavTevFoglNev,");
            updateString.Append("ElutasitasOka = @myElutasitasOka,HatosagKozvetlenErt = @myHatosagKozvetlenErt,KozpontAltalTettNemlegesJavaslat = @myKozpontAltalTettNemlegesJavaslat,NemlJavbolHatInt=@myNemlJavbolHatInt");
            updateString.Append(" WHERE MegtettJavaslatID = @myMegtettJavaslatID");

            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = updateString.ToString();
            updateCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@myJavaslatTevoID", SqlDbType.Int, 0, "JavaslatTevoID");
            updateCommand.Parameters.Add("@myJavaslatFogafoID", SqlDbType.Int, 0, "JavaslatFogafoID");
            updateCommand.Parameters.Add("@myFoglalkoztatottID", SqlDbType.Int, 0, "FoglalkoztatottID");
            updateCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            updateCommand.Parameters.Add("@myJavaslatIdopontja", SqlDbType.DateTime, 0, "JavaslatIdopontja");
            updateCommand.Parameters.Add("@myHatarozatotHozoSzervID", SqlDbType.Int, 0, "HatarozatotHozoSzervID");
            updateCommand.Parameters.Add("@myJavaslatAllapota", SqlDbType.Int, 0, "JavaslatAllapota");
            updateCommand.Parameters.Add("@myHatarozastszam", SqlDbType.VarChar, 30, "Hatarozastszam");
            updateCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            updateCommand.Parameters.Add("@myVeglegesseValas", SqlDbType.DateTime, 0, "VeglegesseValas");
            updateCommand.Parameters.Add("@myJavTevFoglNev", SqlDbType.VarChar, 200, "JavTevFoglNev");
            updateCommand.Parameters.Add("@myIntezkedesTart", SqlDbType.VarChar, 500, "IntezkedesTart");
            updateCommand.Parameters.Add("@myElutasitasOka", SqlDbType.Int, 0, "ElutasitasOka");
            updateCommand.Parameters.Add("@myHatosagKozvetlenErt", SqlDbType.Bit, 0, "HatosagKozvetlenErt");
            updateCommand.Parameters.Add("@myCsalPotlFelulVizsg", SqlDbType.Bit, 0, "CsalPotlFelulVizsg");
            updateCommand.Parameters.Add("@myKozpontAltalTettNemlegesJavaslat", SqlDbType.Bit, 0, "KozpontAltalTettNemlegesJavaslat");
            updateCommand.Parameters.Add("@myNemlJavbolHatInt", SqlDbType.Bit, 0, "NemlJavbolHatInt");
            updateCommand.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            updateCommand.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            // Reading the key from the Original row version makes the WHERE clause match the
            // record as it was loaded, even if the key column was changed in the DataTable.
            updateCommand.Parameters["@myMegtettJavaslatID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            SqlCommand deleteCommand = con.CreateCommand();
            // Deleted rows expose only their original values, so the key below is taken from
            // DataRowVersion.Original.
            deleteCommand.CommandText = "DELETE FROM CsGyJJavaslatHatInt WHERE MegtettJavaslatID = @myMegtettJavaslatID";
            deleteCommand.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            deleteCommand.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            deleteCommand.Parameters["@myMegtettJavaslatID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCommand;

            DataTable = new DataTable();
            // The connection is opened only if it is not already open, but Close below runs in
            // every case, so a connection the caller had opened is closed on return.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // Set after Fill, from the column the select returns; this enables Rows.Find by
            // MegtettJavaslatID and makes the table reject a second row with the same key.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["MegtettJavaslatID"] };
        }
    }
}
