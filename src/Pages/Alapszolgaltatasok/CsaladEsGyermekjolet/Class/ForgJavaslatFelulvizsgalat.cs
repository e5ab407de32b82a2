/*
 * Loads the review records of one proposal and prepares a SqlDataAdapter to write them back. Each
 * row is extended with three display columns: the authority's name, the name of the ending reason,
 * and a text label for the decision. None of these display columns is written back. The
 * constructor builds the select, then parameterised insert, update and delete commands, then fills
 * DataTable keyed on JavaslatFelulvizsgID. Callers edit DataTable and call DataAdapter.Update.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class ForgJavaslatFelulvizsgalat
    {
        public DataTable DataTable;
        public SqlDataAdapter DataAdapter;
        public ForgJavaslatFelulvizsgalat(int id, SqlConnection con)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("SELECT JavaslatFelulvizsgID,JavaslatID,FV.JogiSzemelyID,DontesID,Hatarozatszam,HatarozatKelte,VeglegesseVaslas");
            // When no ending reason matches MegszunesOka, including when it is NULL,
            // MegszunesOkNev holds a row of dashes instead of NULL.
            sb.Append(",MegszunesOka,FelulvizsgEredmenye,JSz.Nev AS HatosagNeve,ISNULL(MO.Megnevezes,'------------------------------------') AS MegszunesOkNev,");
            // DontesID 1 is labelled Fenntartás. Any other value, and NULL (which falls to ELSE),
            // is labelled Megszüntetés. For example, DontesID 2 gives Megszüntetés.
            sb.Append("CASE DontesID WHEN '1' THEN 'Fenntartás' ELSE 'Megszüntetés' END AS DontesS");
            sb.Append(" FROM CsGyJForgJavaslFelulvizsg FV");
            // Both joins are LEFT OUTER, so a review without a matching authority or reason still
            // loads, with NULL or the dash placeholder.
            sb.Append(" LEFT OUTER JOIN JogiSzemely JSz ON JSz.JogiSzemelyID = FV.JogiSzemelyID");
            sb.Append(" LEFT OUTER JOIN CsGyJJavMegszuntOka MO ON MO.JavMegszuntOkaID = FV.MegszunesOka");
            // The int id is inlined as digits, e.g. 3 gives WHERE JavaslatID = 3. No Rontott
            // filter is applied.
            sb.Append(" WHERE JavaslatID = " + id.ToString());

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            DataAdapter = new SqlDataAdapter(cmd);

            sb = new System.Text.StringBuilder();
            sb.Append("INSERT INTO CsGyJForgJavaslFelulvizsg (JavaslatID,JogiSzemelyID,DontesID,Hatarozatszam,HatarozatKelte,VeglegesseVaslas,MegszunesOka,FelulvizsgEredmenye)");
            sb.Append("VALUES (@myJavaslatID,@myJogiSzemelyID,@myDontesID,@myHatarozatszam,@myHatarozatKelte,@myVeglegesseVaslas,@myMegszunesOka,@myFelulvizsgEredmenye)");
            // SCOPE_IDENTITY is returned via the output parameter bound to JavaslatFelulvizsgID,
            // so Update writes the new key into the inserted row.
            sb.Append(" SELECT @myJavaslatFelulvizsgID = SCOPE_IDENTITY();");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            cmd.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            cmd.Parameters.Add("@myDontesID", SqlDbType.Int, 0, "DontesID");
            // Hatarozatszam is declared as VarChar(30) and FelulvizsgEredmenye as VarChar(500).
            // The two dates go as DateTime.
            cmd.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 30, "Hatarozatszam");
            cmd.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            cmd.Parameters.Add("@myVeglegesseVaslas", SqlDbType.DateTime, 0, "VeglegesseVaslas");
            cmd.Parameters.Add("@myMegszunesOka", SqlDbType.Int, 0, "MegszunesOka");
            cmd.Parameters.Add("@myFelulvizsgEredmenye", SqlDbType.VarChar, 500, "FelulvizsgEredmenye");
            cmd.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");
            cmd.Parameters["@myJavaslatFelulvizsgID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = cmd;

            sb = new System.Text.StringBuilder();
            sb.Append("UPDATE CsGyJForgJavaslFelulvizsg SET JavaslatID = @myJavaslatID,JogiSzemelyID = @myJogiSzemelyID,DontesID = @myDontesID,Hatarozatszam = @myHatarozatszam,HatarozatKelte = @myHatarozatKelte,");
            sb.Append("VeglegesseVaslas=@myVeglegesseVaslas,MegszunesOka=@myMegszunesOka,FelulvizsgEredmenye=@myFelulvizsgEredmenye");
            sb.Append(" WHERE JavaslatFelulvizsgID = @myJavaslatFelulvizsgID");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@myJavaslatID", SqlDbType.Int, 0, "JavaslatID");
            cmd.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            cmd.Parameters.Add("@myDontesID", SqlDbType.Int, 0, "DontesID");
            cmd.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 30, "Hatarozatszam");
            cmd.Parameters.Add("@myHatarozatKelte", SqlDbType.DateTime, 0, "HatarozatKelte");
            cmd.Parameters.Add("@myVeglegesseVaslas", SqlDbType.DateTime, 0, "VeglegesseVaslas");
            cmd.Parameters.Add("@myMegszunesOka", SqlDbType.Int, 0, "MegszunesOka");
            cmd.Parameters.Add("@myFelulvizsgEredmenye", SqlDbType.VarChar, 500, "FelulvizsgEredmenye");
            cmd.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");
            // The key is taken from the original version, so the update hits the record as loaded
            // even if the key column was edited.
            cmd.Parameters["@myJavaslatFelulvizsgID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = cmd;

            cmd = con.CreateCommand();
            cmd.CommandText = "DELETE FROM CsGyJForgJavaslFelulvizsg WHERE JavaslatFelulvizsgID = @myJavaslatFelulvizsgID";
            cmd.Parameters.Add("@myJavaslatFelulvizsgID", SqlDbType.Int, 0, "JavaslatFelulvizsgID");
            // A deleted row exposes only its original values, so the key must be read from that
            // version.
            cmd.Parameters["@myJavaslatFelulvizsgID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmd;

            DataTable = new DataTable();
            // The connection is opened if needed and closed after Fill, even when the caller had
            // it open.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // The primary key is set after Fill, so Rows.Find works by review id. Loaded ids must
            // be unique and non-null.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["JavaslatFelulvizsgID"] };
        }
    }
}
