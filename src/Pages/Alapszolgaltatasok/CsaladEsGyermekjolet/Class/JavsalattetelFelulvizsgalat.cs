/*
 * Loads the review records of one proposal into a DataTable, adding the reviewing authority's
 * name, the termination reason text and the decision as text. It also attaches insert, update and
 * delete commands to a SqlDataAdapter for saving changes. The id is matched against JavaslatID,
 * the same column that JavHatInt's latest-review join compares with MegtettJavaslatID. All
 * commands are built before the fill, and JavaslatFelulvizsgID then becomes the primary key that
 * edited rows are found and written back by.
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
    public class JavaslattetelFelulvizsgalat
    {
        /// <summary>
        /// Also holds the display columns HatosagNeve, MegszunesOkNev and DontesS, which the write
        /// commands never save.
        /// </summary>
        public DataTable DataTable;
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// id filters on JavaslatID; con backs every command and is closed when the constructor
        /// ends.
        /// </summary>
        public JavaslattetelFelulvizsgalat(int id, SqlConnection con)
        {
            StringBuilder selectString = new StringBuilder();
            selectString.Append("SELECT JavaslatFelulvizsgID,JavaslatID,FV.JogiSzemelyID,DontesID,Hatarozatszam,HatarozatKelte,VeglegesseVaslas");
            selectString.Append(",MegszunesOka,FelulvizsgEredmenye,JSz.Nev AS HatosagNeve,ISNULL(MO.Megnevezes,'------------------------------------') AS MegszunesOkNev,");
            // Unlike the decision text in JavHatInt, only DontesID 1 gives Fenntartás, and every
            // other value, NULL included, gives Megszüntetés.
            selectString.Append("CASE DontesID WHEN '1' THEN 'Fenntartás' ELSE 'Megszüntetés' END AS DontesS");
            selectString.Append(" FROM CsGyJJavasalattetelFelulvizsgalat FV");
            selectString.Append(" LEFT OUTER JOIN JogiSzemely JSz ON JSz.JogiSzemelyID = FV.JogiSzemelyID");
            // Left joins keep reviews whose authority or termination reason is missing; the reason
            // text then falls back to a dash placeholder.
            selectString.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            selectString.Append(" WHERE JavaslatID = @mySelectJavaslatID");

            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = selectString.ToString();
            selectCommand.Parameters.Add("@mySelectJavaslatID", SqlDbType.Int).Value = id;

            DataAdapter = new SqlDataAdapter(selectCommand);

            StringBuilder insertString = new StringBuilder();
            insertString.Append("INSERT INTO CsGyJJavasalattetelFelulvizsgalat (JavaslatID,JogiSzemelyID,DontesID,Hatarozatszam,HatarozatKelte,VeglegesseVaslas,MegszunesOka,FelulvizsgEredmenye)");
            insertString.Append("VALUES (@myJavaslatID,@myJogiSzemelyID,@myDontesID,@myHatarozatszam,@myHatarozatKelte,@myVeglegesseVaslas,@myMegszunesOka,@myFelulvizsgEredmenye)");
            // The new identity is returned through an output parameter, so the adapter stores it
            // in the inserted row's JavaslatFelulvizsgID for later updates and deletes.
            insertString.Append(" SELECT @myJavaslatFelulvizsgID = SCOPE_IDENTITY();");

            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = insertString.ToString();
            insertCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            insertCommand.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            insertCommand.Parameters.Add("@myDontesID", SqlDbType.Int, 0, "DontesID");
            insertCommand.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 30, "Hatarozatszam");
            insertCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            insertCommand.Parameters.Add("@myVeglegesseVaslas", SqlDbType.DateTime, 0, "VeglegesseVaslas");
            insertCommand.Parameters.Add("@myMegszunesOka", SqlDbType.Int, 0, "MegszunesOka");
            // FelulvizsgEredmenye is sent with a length of 500, so a longer value in the row is
            // truncated.
            insertCommand.Parameters.Add("@myFelulvizsgEredmenye", SqlDbType.VarChar, 500, "FelulvizsgEredmenye");
            insertCommand.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");
            insertCommand.Parameters["@myJavaslatFelulvizsgID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            StringBuilder updateString = new StringBuilder();
            updateString.Append("UPDATE CsGyJJavasalattetelFelulvizsgalat SET JavaslatID = @myJavaslatID,JogiSzemelyID = @myJogiSzemelyID,DontesID = @myDontesID,Hatarozatszam = @myHatarozatszam,HatarozatKelte = @myHatarozatKelte,");
            updateString.Append("VeglegesseVaslas=@myVeglegesseVaslas,MegszunesOka=@myMegszunesOka,FelulvizsgEredmenye=@myFelulvizsgEredmenye");
            updateString.Append(" WHERE JavaslatFelulvizsgID = @myJavaslatFelulvizsgID");

            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = updateString.ToString();
            updateCommand.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            updateCommand.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            updateCommand.Parameters.Add("@myDontesID", SqlDbType.Int, 0, "DontesID");
            updateCommand.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 30, "Hatarozatszam");
            updateCommand.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            updateCommand.Parameters.Add("@myVeglegesseVaslas", SqlDbType.DateTime, 0, "VeglegesseVaslas");
            updateCommand.Parameters.Add("@myMegszunesOka", SqlDbType.Int, 0, "MegszunesOka");
            updateCommand.Parameters.Add("@myFelulvizsgEredmenye", SqlDbType.VarChar, 500, "FelulvizsgEredmenye");
            updateCommand.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");
            // Taking the key from the Original version makes the update reach the record as
            // loaded, even if the key was edited in memory.
            updateCommand.Parameters["@myJavaslatFelulvizsgID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM CsGyJJavasalattetelFelulvizsgalat WHERE JavaslatFelulvizsgID = @myJavaslatFelulvizsgID";
            deleteCommand.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");
            // Deleted rows carry only their original values, so the key must come from that
            // version.
            deleteCommand.Parameters["@myJavaslatFelulvizsgID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCommand;

            DataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            // Closes the connection whether or not it was open when the constructor started.
            con.Close();
            // Set after Fill so that Rows.Find by JavaslatFelulvizsgID works and rows with
            // duplicate keys are rejected.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["JavaslatFelulvizsgID"] };
        }
    }
}
