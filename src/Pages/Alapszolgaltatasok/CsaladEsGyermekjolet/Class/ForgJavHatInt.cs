/*
 * Loads all proposal rows for one ForgnaploID into a DataTable and sets up a SqlDataAdapter whose
 * insert, update and delete commands write later edits of that table back to CsGyJForgJavaslat.
 * The SELECT joins lookup tables for display names, turns JavaslatAllapota codes into text and
 * attaches only the newest review row of each proposal. The insert and update commands write only
 * the base columns, so the joined and computed columns are for display only. Changes reach the
 * database only when DataAdapter.Update is called with this DataTable.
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
    public class ForgJavHatInt
    {
        /// <summary>
        /// Filled by the constructor and keyed on MegtettJavaslatID. Besides the stored columns it
        /// holds joined names and the computed text columns, which no write command reads.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Holds all four commands, each created from the connection passed to the constructor.
        /// Update on this adapter sends the table's added, modified and deleted rows through the
        /// insert, update and delete commands.
        /// </summary>
        public SqlDataAdapter DataAdapter;
        /// <summary>
        /// All four commands are built before Fill runs, and the primary key is set only after
        /// Fill, because the columns exist only once Fill has created them.
        /// </summary>
        public ForgJavHatInt(int id, SqlConnection con)
        {
            #region SQL_Parancs
            StringBuilder sb0 = new StringBuilder();
            // MegtettJavaslatID must be among the selected columns, because the table's primary
            // key and the WHERE clauses of the update and delete commands use it.
            sb0.Append("SELECT MegtettJavaslatID,ForgnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JTH.JavaslatID,JavaslatIdopontja,HatarozatotHozoSzervID,JavaslatAllapota,CsalPotlFelulVizsg,");
            // The CASE maps codes 1 to 5 to status text, so a row with JavaslatAllapota 3 gets
            // 'Folyamatban' in JavaslatAllapotaS. Any other value, NULL included, yields NULL.
            sb0.Append("CASE JavaslatAllapota ");
            sb0.Append(" WHEN '1' THEN 'Elfogadva' WHEN '2' THEN 'Elutasítva'");
            sb0.Append(" WHEN '3' THEN 'Folyamatban' WHEN '4' THEN 'Lezárva'");
            sb0.Append(" WHEN '5' THEN 'Visszautasítva' END as JavaslatAllapotaS,JavaslatIranya,");
            sb0.Append("Hatarozastszam,JTH.HatarozatKelte,VeglegesseValas,/*ElutasitasHatarozatszam,ElutasitasKelte,ElutVeglValas,*/IntezkedesTart,ElutasitasOka,HatosagKozvetlenErt,");
            sb0.Append("KozpontAltalTettNemlegesJavaslat,JavTevFoglNev,NemlJavbolHatInt,");
            sb0.Append("JTI.Nev AS JavTevoIntNev, JFI.Nev AS JavFogIntNev, HHSZ.Nev AS HatHozoSzervNeve, D.DolgozoNev AS FoglalkoztatottNeve,JT.Megnevezes AS JavaslatNeve,");
            sb0.Append("JEOk.Megnevezes AS ElutOkNev,");
            // DontesID 1 or 2 becomes a decision text. Any other value, including NULL when the
            // proposal has no review row, becomes the dash placeholder.
            sb0.Append("CASE FV.DontesID WHEN 1 THEN 'Fenntartás' WHEN 2 THEN 'Megszüntetés' ELSE '--------------' END AS UtsoFelulvDontes, ");
            // ISNULL swaps a missing resolution number or termination reason for dashes, so these
            // columns are never NULL in the grid.
            sb0.Append("FV.VeglegesseVaslas AS UtFelvHatKelt, ISNULL(FV.Hatarozatszam,'--------------') AS UtFelvHatszam,ISNULL(MO.Megnevezes,'------------------------------------------') AS MegszunesOkNev");
            sb0.Append(" FROM CsGyJForgJavaslat JTH");
            sb0.Append(" LEFT OUTER JOIN JogiSzemely JTI ON JTI.JogiSzemelyID = JTH.JavaslatTevoID");
            sb0.Append(" LEFT OUTER JOIN JogiSzemely JFI ON JFI.JogiSzemelyID = JTH.JavaslatFogafoID");
            sb0.Append(" LEFT OUTER JOIN JogiSzemely HHSZ ON HHSZ.JogiSzemelyID = JTH.HatarozatotHozoSzervID");
            sb0.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = JTH.FoglalkoztatottID");
            // The subquery picks only the highest JavaslatFelulvizsgID for the proposal, so each
            // proposal joins at most one review row. For reviews 4, 7 and 9 only review 9 is
            // joined. This keeps one row per MegtettJavaslatID, which the primary key set after
            // Fill depends on.
            sb0.Append(" LEFT OUTER JOIN CsGyJForgJavaslFelulvizsg FV ON FV.JavaslatFelulvizsgID = ");
            sb0.Append("(SELECT TOP 1 SUBFV.JavaslatFelulvizsgID FROM CsGyJForgJavaslFelulvizsg SUBFV WHERE SUBFV.JavaslatID = JTH.MegtettJavaslatID ORDER BY SUBFV.JavaslatFelulvizsgID DESC)");
            sb0.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            sb0.Append(" LEFT OUTER JOIN CsGyJJavElutOka JEOk ON JEOk.JavElutOkaID = JTH.ElutasitasOka");
            sb0.Append(" LEFT OUTER JOIN CsGyJJavaslatTipusai JT ON JT.JavaslatID = JTH.JavaslatID");
            // id is an int, so the text added is only digits. For example, id 15 gives "WHERE
            // ForgnaploID = 15".
            sb0.Append(" WHERE ForgnaploID = " + id.ToString());

            #endregion
            #region Parancs_Beallitasok
            //SELECT-hez kell
            SqlCommand Comm1 = con.CreateCommand();
            Comm1.CommandText = sb0.ToString();
            DataAdapter = new SqlDataAdapter(Comm1);

            //Insert parancs
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("INSERT INTO CsGyJForgJavaslat (ForgnaploID,JavaslatTevoID,JavaslatFogafoID,FoglalkoztatottID,JavaslatID,JavaslatIdopontja,HatarozatotHozoSzervID,JavaslatAllapota,CsalPotlFelulVizsg,");
            sb1.Append("Hatarozastszam,HatarozatKelte,VeglegesseValas,IntezkedesTart,ElutasitasOka,HatosagKozvetlenErt,JavaslatIranya,KozpontAltalTettNemlegesJavaslat,JavTevFoglNev,NemlJavbolHatInt");
            sb1.Append(") VALUES (@myForgnaploID,@myJavaslatTevoID,@myJavaslatFogafoID,@myFoglalkoztatottID,@myJavaslatID,@myJavaslatIdopontja,@myHatarozatotHozoSzervID,@myJavaslatAllapota,@myCsalPotlFelulVizsg,");
            sb1.Append("@myHatarozastszam,@myHatarozatKelte,@myVeglegesseValas,@myIntezkedesTart,@myElutasitasOka,@myHatosagKozvetlenErt,@myJavaslatIranya,@myKozpontAltalTettNemlegesJavaslat,@myJavTevFoglNev,@myNemlJavbolHatInt)");
            // SCOPE_IDENTITY returns the identity created by this INSERT in this batch. It is
            // assigned to the output parameter, and the adapter copies that value into the row's
            // MegtettJavaslatID, so a new row ends up with its server-side key.
            sb1.Append(" SELECT @myMegtettJavaslatID = SCOPE_IDENTITY();");
            SqlCommand Comm2 = con.CreateCommand();
            Comm2.CommandText = sb1.ToString();
            Comm2.Parameters.Add("@myForgnaploID", SqlDbType.Int, 0, "ForgnaploID");
            Comm2.Parameters.Add("@myJavaslatTevoID", SqlDbType.Int, 0, "JavaslatTevoID");
            Comm2.Parameters.Add("@myJavaslatFogafoID", SqlDbType.Int, 0, "JavaslatFogafoID");
            Comm2.Parameters.Add("@myFoglalkoztatottID", SqlDbType.Int, 0, "FoglalkoztatottID");
            Comm2.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            Comm2.Parameters.Add("@myJavaslatIdopontja", SqlDbType.DateTime, 0, "JavaslatIdopontja");
            Comm2.Parameters.Add("@myHatarozatotHozoSzervID", SqlDbType.Int, 0, "HatarozatotHozoSzervID");
            Comm2.Parameters.Add("@myJavaslatAllapota", SqlDbType.Int, 0, "JavaslatAllapota");
            Comm2.Parameters.Add("@myHatarozastszam", SqlDbType.VarChar, 30, "Hatarozastszam");
            Comm2.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            Comm2.Parameters.Add("@myVeglegesseValas", SqlDbType.DateTime, 0, "VeglegesseValas");
            Comm2.Parameters.Add("@myJavTevFoglNev", SqlDbType.VarChar, 200, "JavTevFoglNev");
            Comm2.Parameters.Add("@myIntezkedesTart", SqlDbType.VarChar, 500, "IntezkedesTart");
            Comm2.Parameters.Add("@myElutasitasOka", SqlDbType.Int, 0, "ElutasitasOka");
            Comm2.Parameters.Add("@myHatosagKozvetlenErt", SqlDbType.Bit, 0, "HatosagKozvetlenErt");
            Comm2.Parameters.Add("@myCsalPotlFelulVizsg", SqlDbType.Bit, 0, "CsalPotlFelulVizsg");
            Comm2.Parameters.Add("@myKozpontAltalTettNemlegesJavaslat", SqlDbType.Bit, 0, "KozpontAltalTettNemlegesJavaslat");
            Comm2.Parameters.Add("@myNemlJavbolHatInt", SqlDbType.Bit, 0, "NemlJavbolHatInt");
            Comm2.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            Comm2.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            // Without the Output direction the new key would not come back, and a later update or
            // delete of the same row would match on a wrong key.
            Comm2.Parameters["@myMegtettJavaslatID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = Comm2;

            //Update parancs
            StringBuilder sb2 = new StringBuilder();
            // Every base column, ForgnaploID included, is overwritten from the row's current
            // values, so the update does not check whether other columns changed in the database
            // since the load.
            sb2.Append("UPDATE CsGyJForgJavaslat SET ForgnaploID = @myForgnaploID,JavaslatIranya=@myJavaslatIranya,JavaslatTevoID = @myJavaslatTevoID,JavaslatFogafoID = @myJavaslatFogafoID,FoglalkoztatottID = @myFoglalkoztatottID,JavaslatID = @myJavaslatID,");
            sb2.Append("JavaslatIdopontja = @myJavaslatIdopontja,HatarozatotHozoSzervID = @myHatarozatotHozoSzervID,JavaslatAllapota = @myJavaslatAllapota,Hatarozastszam = @myHatarozastszam,HatarozatKelte = @myHatarozatKelte,");
            sb2.Append("VeglegesseValas = @myVeglegesseValas ,IntezkedesTart = @myIntezkedesTart,CsalPotlFelulVizsg=@myCsalPotlFelulVizsg,JavTevFoglNev = @myJavTevFoglNev,");
            sb2.Append("ElutasitasOka = @myElutasitasOka,HatosagKozvetlenErt = @myHatosagKozvetlenErt,KozpontAltalTettNemlegesJavaslat = @myKozpontAltalTettNemlegesJavaslat,NemlJavbolHatInt=@myNemlJavbolHatInt");
            sb2.Append(" WHERE MegtettJavaslatID = @myMegtettJavaslatID");
            SqlCommand Comm3 = con.CreateCommand();
            Comm3.CommandText = sb2.ToString();
            Comm3.Parameters.Add("@myForgnaploID", SqlDbType.Int, 0, "ForgnaploID");
            Comm3.Parameters.Add("@myJavaslatTevoID", SqlDbType.Int, 0, "JavaslatTevoID");
            Comm3.Parameters.Add("@myJavaslatFogafoID", SqlDbType.Int, 0, "JavaslatFogafoID");
            Comm3.Parameters.Add("@myFoglalkoztatottID", SqlDbType.Int, 0, "FoglalkoztatottID");
            Comm3.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            Comm3.Parameters.Add("@myJavaslatIdopontja", SqlDbType.DateTime, 0, "JavaslatIdopontja");
            Comm3.Parameters.Add("@myHatarozatotHozoSzervID", SqlDbType.Int, 0, "HatarozatotHozoSzervID");
            Comm3.Parameters.Add("@myJavaslatAllapota", SqlDbType.Int, 0, "JavaslatAllapota");
            Comm3.Parameters.Add("@myHatarozastszam", SqlDbType.VarChar, 30, "Hatarozastszam");
            Comm3.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            Comm3.Parameters.Add("@myVeglegesseValas", SqlDbType.DateTime, 0, "VeglegesseValas");
            Comm3.Parameters.Add("@myJavTevFoglNev", SqlDbType.VarChar, 200, "JavTevFoglNev");
            Comm3.Parameters.Add("@myIntezkedesTart", SqlDbType.VarChar, 500, "IntezkedesTart");
            Comm3.Parameters.Add("@myElutasitasOka", SqlDbType.Int, 0, "ElutasitasOka");
            Comm3.Parameters.Add("@myHatosagKozvetlenErt", SqlDbType.Bit, 0, "HatosagKozvetlenErt");
            Comm3.Parameters.Add("@myCsalPotlFelulVizsg", SqlDbType.Bit, 0, "CsalPotlFelulVizsg");
            Comm3.Parameters.Add("@myKozpontAltalTettNemlegesJavaslat", SqlDbType.Bit, 0, "KozpontAltalTettNemlegesJavaslat");
            Comm3.Parameters.Add("@myNemlJavbolHatInt", SqlDbType.Bit, 0, "NemlJavbolHatInt");
            Comm3.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            Comm3.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            // The Original version binds the key as it was loaded, so the WHERE clause still finds
            // the record even if the row's current MegtettJavaslatID was edited.
            Comm3.Parameters["@myMegtettJavaslatID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = Comm3;

            //Delete parancs
            SqlCommand Comm4 = con.CreateCommand();
            // A deleted DataRow has no current version, so only the Original key value is
            // available here.
            Comm4.CommandText = "DELETE FROM CsGyJForgJavaslat WHERE MegtettJavaslatID = @myMegtettJavaslatID";
            Comm4.Parameters.Add("@myJavaslatIranya", SqlDbType.SmallInt, 0, "JavaslatIranya");
            Comm4.Parameters.Add("@myMegtettJavaslatID", SqlDbType.Int, 0, "MegtettJavaslatID");
            Comm4.Parameters["@myMegtettJavaslatID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = Comm4;
            #endregion
            DataTable = new DataTable();
            // The connection is opened only if it is not already open, but it is closed after Fill
            // in every case. A connection passed in open is therefore returned closed.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // Making MegtettJavaslatID the key enables Rows.Find by this ID, and the table rejects
            // an added row whose key duplicates an existing one.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["MegtettJavaslatID"] };
        }
    }
}
