/*
 * Loads the job-assignment rows of one site, each joined with the worker's name and title and
 * given readable job and work-schedule names, into a public DataTable for display and editing. The
 * constructor builds and runs the query and keeps its adapter, then Save reuses that adapter with
 * write commands derived from the plain base table, so Save needs a prior constructor call. Only
 * rows of workers that are not marked spoiled and are active are loaded, so Save cannot change the
 * others.
 */
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;

namespace synoro.Class
{
    public class DolgozoMunkakorClass
    {
        /// <summary>
        /// Filled by the constructor and keyed on ID; Save writes its inserted, changed and deleted
        /// rows back.
        /// </summary>
        public DataTable DataTable;
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// id is the TelephelyID whose rows are loaded, and iMODUL chooses which Szoveg code tables
        /// label MunkakorID.
        /// </summary>
        public DolgozoMunkakorClass(int id, SqlConnection con, string iMODUL)
        {
            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append("SELECT * FROM (SELECT D.ID,D.Munkarend,D.DolgozoID,D.MunkakorID,D.MunkaorakSzama,TelephelyID");
            sqlstr.Append(",ST.Megnevezes AS Titulus_Nev,HD.Vez_Nev,HD.Uto_Nev,");

            //Dolgozo rontott
            sqlstr.Append("(SELECT rontott FROM Dolgozo HD WHERE HD.DolgozoID = D.DolgozoID) AS rontott,");
            //Dolgozo aktiv
            sqlstr.Append("(SELECT aktiv FROM Dolgozo HD WHERE HD.DolgozoID = D.DolgozoID) AS aktiv,");

            // Each Szoveg array holds pairs, with the code in column 1 matched against MunkakorID
            // and the label in column 0. CASE uses the first WHEN that matches, so if a code
            // appears twice, the module-specific arrays added first take precedence.
            sqlstr.Append("(CASE MunkakorID");
            if (iMODUL == "3")
            {
                for (int i = 0; i < Szoveg.DolgozoTipusSz.GetLength(0); i++)
                    sqlstr.Append(" WHEN '" + Szoveg.DolgozoTipusSz[i, 1] + "' THEN '" + Szoveg.DolgozoTipusSz[i, 0] + "'"); ;
            }
            if (iMODUL == "4")
            {
                for (int i = 0; i < Szoveg.DolgozoTipusKp.GetLength(0); i++)
                    sqlstr.Append(" WHEN '" + Szoveg.DolgozoTipusKp[i, 1] + "' THEN '" + Szoveg.DolgozoTipusKp[i, 0] + "'");

            }
            if ((iMODUL == "5") || (iMODUL == "6"))
            {
                for (int i = 0; i < Szoveg.CsGyJDolgozo1Tipus.GetLength(0); i++)
                    sqlstr.Append(" WHEN '" + Szoveg.CsGyJDolgozo1Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo1Tipus[i, 0] + "'");
            }
            // These three arrays are added for every module, after any module-specific one.
            for (int i = 0; i < Szoveg.CsGyJDolgozo2Tipus.GetLength(0); i++)
                sqlstr.Append(" WHEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 0] + "'");

            for (int i = 0; i < Szoveg.CsGyJDolgozo3Tipus.GetLength(0); i++)
                sqlstr.Append(" WHEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 0] + "'");

            for (int i = 0; i < Szoveg.CsGyJDolgozo5Tipus.GetLength(0); i++)
                sqlstr.Append(" WHEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 0] + "'");

            // Job codes found in no array get a single space as their name.
            sqlstr.Append(" ELSE ' ' END) AS MunkakorNev,");
            // Any Munkarend other than 1, 2 or 3 has no ELSE and so yields NULL.
            sqlstr.Append("(CASE D.Munkarend WHEN 1 THEN 'Napi' WHEN 2 THEN 'Heti' WHEN 3 THEN 'Havi' END) AS MunkarendNev");

            sqlstr.Append(" FROM CsGyJDolgozoMunkakorData D");
            sqlstr.Append(" LEFT JOIN Dolgozo AS HD ON HD.DolgozoID = D.DolgozoID");
            sqlstr.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = HD.TitulusID");

            sqlstr.Append(" WHERE D.TelephelyID = " + id.ToString());
            sqlstr.Append(") aa WHERE rontott=0 AND aktiv = 1"); //csak az aktv == 1 kerlete be
            sqlstr.Append(" ORDER BY Vez_Nev,Uto_Nev");


            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = sqlstr.ToString();

            DataAdapter = new SqlDataAdapter(myCommand);
            DataTable = new DataTable();

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            DataAdapter.Fill(DataTable);
            con.Close();
            // The key on ID lets callers find rows with Rows.Find and rejects a duplicate ID added
            // locally.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["ID"] };

        }

        /// <summary>
        /// Opens the connection first, then writes the pending DataTable changes back to
        /// CsGyJDolgozoMunkakorData.
        /// </summary>
        public void Save(SqlConnection con)
        {
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            // The command builder generates statements from this six-column base-table SELECT. As
            // a result, the joined display columns such as Titulus_Nev and MunkakorNev are never
            // written, and ID must identify rows for the update and delete commands.
            SqlDataAdapter tableAdapter = new SqlDataAdapter("SELECT ID,Munkarend,DolgozoID,MunkakorID,MunkaorakSzama,TelephelyID FROM CsGyJDolgozoMunkakorData", con);
            SqlCommandBuilder builder = new SqlCommandBuilder(tableAdapter);
            DataAdapter.InsertCommand = builder.GetInsertCommand();
            DataAdapter.UpdateCommand = builder.GetUpdateCommand();
            DataAdapter.DeleteCommand = builder.GetDeleteCommand();
            // The generated commands are placed on the constructor's adapter, so Update applies
            // each row according to its RowState, matching columns by name.
            DataAdapter.Update(DataTable);
            con.Close();

        }
    }

}
