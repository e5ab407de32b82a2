/*
 * Loads one worker's job-assignment rows from CsGyJDolgozoMunkakorData into a DataTable and
 * prepares an SqlDataAdapter whose insert, update and delete commands write the table's edits back
 * when the caller runs Update. The SELECT adds three display-only columns: the site name, a job
 * name built from the Szoveg lookup arrays, and a work-schedule name. The connection is opened
 * only if it is not already open, and it is closed once Fill completes. ID is set as the primary
 * key after loading.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using synoro.Class;
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class CsJMunkakorok
    {
        /// <summary>
        /// Filled by the constructor. Its primary key is ID, so Rows.Find works by ID.
        /// </summary>
        public DataTable MunkakorokDataTable;
        /// <summary>
        /// Pass MunkakorokDataTable to this adapter's Update to save changes. TelephelyNev,
        /// MunkakorNev and MunkarendNev are not mapped to any parameter, so they are never written
        /// back.
        /// </summary>
        public SqlDataAdapter MunkakorokSqlDataAdapter;

        /// <summary>
        /// kie is the DolgozoID that filters the rows. When modulka is "3", the query uses
        /// ModulAzon 'Szolgalat' and DolgozoTipusSz; any other value uses 'Kozpont' and
        /// DolgozoTipusKp.
        /// </summary>
        public CsJMunkakorok(int kie, SqlConnection con, string modulka )
        {
            StringBuilder sqlSzov = new StringBuilder();
            sqlSzov.Append("SELECT ID,Munkarend,DolgozoID,MunkakorID,MunkaorakSzama,TelephelyID,");
            sqlSzov.Append("(CASE TelephelyID");
            // A TelephelyID of 0 resolves to the institution's own name rather than a row of
            // IntezmenyTelephely.
            sqlSzov.Append(" WHEN 0 THEN (SELECT IntezmenyNeve FROM Intezmeny WHERE ModulAzon = '"+(modulka == "3" ? "Szolgalat" : "Kozpont")+"')");
            // D is the alias of the outer FROM table, so this subquery looks up each row's own
            // site.
            sqlSzov.Append(" ELSE (SELECT TelephelyNev FROM IntezmenyTelephely WHERE TelephelyID=D.TelephelyID)");
            sqlSzov.Append("END) AS TelephelyNev,");
            sqlSzov.Append("(CASE MunkakorID");
            // Each array row i adds WHEN '[i,1]' THEN '[i,0]': column 1 is matched against
            // MunkakorID and column 0 is the text shown.
            if (modulka == "3")
            {
                for (int i = 0; i < Szoveg.DolgozoTipusSz.GetLength(0); i++)
                {
                    sqlSzov.Append(" WHEN '" + Szoveg.DolgozoTipusSz[i,1] + "' THEN '" + Szoveg.DolgozoTipusSz[i, 0] + "'");
                }
            }
            else
            {
                for (int i = 0; i < Szoveg.DolgozoTipusKp.GetLength(0); i++)
                {
                    sqlSzov.Append(" WHEN '" + Szoveg.DolgozoTipusKp[i,1] + "' THEN '" + Szoveg.DolgozoTipusKp[i, 0] + "'");
                }
            }
            // These three arrays are appended in both branches after the module-specific one. SQL
            // CASE stops at the first matching WHEN, so a code listed in several arrays gets the
            // text from the earliest one.
            for (int i = 0; i < Szoveg.CsGyJDolgozo2Tipus.GetLength(0); i++)
            {
                sqlSzov.Append(" WHEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo3Tipus.GetLength(0); i++)
            {
                sqlSzov.Append(" WHEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo5Tipus.GetLength(0); i++)
            {
                sqlSzov.Append(" WHEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 0] + "'");
            }
            // A code that matches no array shows as a single space rather than NULL.
            sqlSzov.Append(" ELSE ' '");
            sqlSzov.Append(" END) AS MunkakorNev,");
            // Only Munkarend values 1, 2 and 3 are named. With no ELSE, any other value gives
            // NULL.
            sqlSzov.Append("CASE Munkarend WHEN 1 THEN 'Napi' WHEN 2 THEN 'Heti' WHEN 3 THEN 'Havi' END AS MunkarendNev");
            sqlSzov.Append(" FROM CsGyJDolgozoMunkakorData D ");
            // kie is an int, so the formatted filter contains only digits.
            sqlSzov.Append(String.Format(" WHERE DolgozoID={0}", kie));
            sqlSzov.Append(" ORDER BY MunkakorID");
            SqlCommand myselectCommand = con.CreateCommand();
            myselectCommand.CommandText = sqlSzov.ToString();
            MunkakorokSqlDataAdapter = new SqlDataAdapter(myselectCommand);

            //---Beszúró parancs-----
            StringBuilder mySqlSzov1 = new StringBuilder();
            mySqlSzov1.Append("INSERT INTO CsGyJDolgozoMunkakorData (DolgozoID,MunkakorID,Munkarend,MunkaorakSzama,TelephelyID)");
            mySqlSzov1.Append(" VALUES (@myDolgozoID,@myMunkakorID,@myMunkarend,@myMunkaorakSzama,@myTelephelyID)");
            // SCOPE_IDENTITY returns the ID generated by this INSERT. Through the output parameter
            // mapped to ID, Update copies the new key into the inserted DataRow.
            mySqlSzov1.Append(" SELECT @myID = SCOPE_IDENTITY();");
            SqlCommand myInsertCommand = con.CreateCommand();
            myInsertCommand.CommandText = mySqlSzov1.ToString();
            myInsertCommand.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            myInsertCommand.Parameters.Add("@myMunkakorID", SqlDbType.Int, 0, "MunkakorID");
            myInsertCommand.Parameters.Add("@myMunkarend", SqlDbType.SmallInt, 0, "Munkarend");
            myInsertCommand.Parameters.Add("@myMunkaorakSzama", SqlDbType.Int, 0, "MunkaorakSzama");
            myInsertCommand.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            myInsertCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            myInsertCommand.Parameters["@myID"].Direction = ParameterDirection.Output;
            MunkakorokSqlDataAdapter.InsertCommand = myInsertCommand;

            //---Módosító parancs-----
            StringBuilder mySqlSzov2 = new StringBuilder();
            mySqlSzov2.Append("UPDATE CsGyJDolgozoMunkakorData SET DolgozoID=@myDolgozoID,MunkakorID=@myMunkakorID,Munkarend=@myMunkarend,");
            mySqlSzov2.Append("MunkaorakSzama =@myMunkaorakSzama,TelephelyID=@myTelephelyID");
            mySqlSzov2.Append(" WHERE ID=@myID");
            SqlCommand myUpdateCommand = con.CreateCommand();
            myUpdateCommand.CommandText = mySqlSzov2.ToString();
            myUpdateCommand.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            myUpdateCommand.Parameters.Add("@myMunkakorID", SqlDbType.Int, 0, "MunkakorID");
            myUpdateCommand.Parameters.Add("@myMunkarend", SqlDbType.SmallInt, 0, "Munkarend");
            myUpdateCommand.Parameters.Add("@myMunkaorakSzama", SqlDbType.Int, 0, "MunkaorakSzama");
            myUpdateCommand.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            myUpdateCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // The original ID is used so the WHERE clause finds the row as it was loaded, even if
            // ID has changed in the DataTable.
            myUpdateCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            MunkakorokSqlDataAdapter.UpdateCommand = myUpdateCommand;

            //---Törlő parancs-----
            String myCommandText = "DELETE FROM CsGyJDolgozoMunkakorData WHERE ID = @myID";
            SqlCommand myDeleteCommand = con.CreateCommand();
            myDeleteCommand.CommandText = myCommandText;
            myDeleteCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // Deleted rows only keep their original version, so reading the current version would
            // fail.
            myDeleteCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            MunkakorokSqlDataAdapter.DeleteCommand = myDeleteCommand;

            MunkakorokDataTable = new DataTable();
            // The connection is closed at the end even if the caller passed it in already open.
            if (con.State != ConnectionState.Open) con.Open();
            MunkakorokSqlDataAdapter.Fill(MunkakorokDataTable);
            con.Close();

            //Elsődleges kulcs megadása
            MunkakorokDataTable.PrimaryKey = new DataColumn[] { MunkakorokDataTable.Columns["ID"] };
        }
    }
}
