/*
 * Loads the job assignments of one employee and prepares an adapter that saves edits to them, with
 * the connection, table and adapter held in the base-class fields. The SELECT turns codes into
 * readable names on the server: site id 0 becomes the institution name for the module, other ids
 * become the site name, the job code is matched against several two-column text arrays, and the
 * work-schedule code becomes a day, week or month label. The module flag chooses both the
 * institution row and the first array of job codes. Rows come back ordered by job code and are
 * keyed by ID.
 */
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    /// <summary>
    /// Uses the connection, SDAdataAdapter and DTdataTable fields that ClsTableBase provides.
    /// </summary>
    public class ClsCsVMunkakorok : ClsTableBase
    {
        /// <summary>
        /// kie is the employee id matched against DolgozoID; modulka "3" selects the Szolgalat set
        /// of names, any other value the Kozpont set.
        /// </summary>
        public ClsCsVMunkakorok(int kie, System.Data.SqlClient.SqlConnection _con, string modulka)
            : base(_con)
        {
            System.Text.StringBuilder uSb = new System.Text.StringBuilder();

            uSb.Append("SELECT ID,Munkarend,DolgozoID,MunkakorID,MunkaorakSzama,TelephelyID,");
            uSb.Append("(CASE TelephelyID");
            // TelephelyID 0 stands for the institution itself, whose name is looked up by module;
            // any other id is looked up in the site table.
            uSb.Append(" WHEN 0 THEN (SELECT IntezmenyNeve FROM Intezmeny WHERE ModulAzon = '" + (modulka == "3" ? "Szolgalat" : "Kozpont") + "')");
            uSb.Append(" ELSE (SELECT TelephelyNev FROM IntezmenyTelephely WHERE TelephelyID=D.TelephelyID)");
            uSb.Append("END) AS TelephelyNev,");
            uSb.Append("(CASE MunkakorID");
            // Column 1 of each array row is the stored job code and column 0 the label written for
            // it, e.g. a row {"A","7"} adds WHEN '7' THEN 'A'.
            if (modulka == "3")
            {
                for (int i = 0; i < Szoveg.DolgozoTipusSz.GetLength(0); i++)
                {
                    uSb.Append(" WHEN '" + Szoveg.DolgozoTipusSz[i, 1] + "' THEN '" + Szoveg.DolgozoTipusSz[i, 0] + "'");
                }
            }
            else
            {
                for (int i = 0; i < Szoveg.DolgozoTipusKp.GetLength(0); i++)
                {
                    uSb.Append(" WHEN '" + Szoveg.DolgozoTipusKp[i, 1] + "' THEN '" + Szoveg.DolgozoTipusKp[i, 0] + "'");
                }
            }
            // These arrays follow the module-specific one in the CASE, and SQL takes the first
            // WHEN that matches, so if a code appears in more than one array the earlier array's
            // label wins.
            for (int i = 0; i < Szoveg.CsGyJDolgozo2Tipus.GetLength(0); i++)
            {
                uSb.Append(" WHEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo3Tipus.GetLength(0); i++)
            {
                uSb.Append(" WHEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo5Tipus.GetLength(0); i++)
            {
                uSb.Append(" WHEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 0] + "'");
            }
            // Job codes found in no array get a single space as their name.
            uSb.Append(" ELSE ' '");
            uSb.Append(" END) AS MunkakorNev,");
            // Only 1, 2 and 3 are mapped; any other Munkarend has no ELSE and yields NULL.
            uSb.Append("CASE Munkarend WHEN 1 THEN 'Napi' WHEN 2 THEN 'Heti' WHEN 3 THEN 'Havi' END AS MunkarendNev");
            uSb.Append(" FROM CsGyJDolgozoMunkakorData D ");
            uSb.Append(string.Format(" WHERE DolgozoID={0}", kie));
            uSb.Append(" ORDER BY MunkakorID");

            System.Data.SqlClient.SqlCommand comm = con.CreateCommand();
            comm.CommandText = uSb.ToString();

            this.SDAdataAdapter = new System.Data.SqlClient.SqlDataAdapter(comm);

            #region Sql
            System.Text.StringBuilder insertSb = new System.Text.StringBuilder();
            insertSb.Append("INSERT INTO CsGyJDolgozoMunkakorData (DolgozoID,MunkakorID,Munkarend,MunkaorakSzama,TelephelyID)");
            insertSb.Append(" VALUES (@myDolgozoID,@myMunkakorID,@myMunkarend,@myMunkaorakSzama,@myTelephelyID)");
            // The identity from the INSERT is returned through @myID, mapped to the ID column, so
            // new rows receive their database id after Update.
            insertSb.Append(" SELECT @myID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = insertSb.ToString();
            insertCommand.Parameters.Add("@myDolgozoID", System.Data.SqlDbType.Int, 0, "DolgozoID");
            insertCommand.Parameters.Add("@myMunkakorID", System.Data.SqlDbType.Int, 0, "MunkakorID");
            // Munkarend is sent as SmallInt while the other ids are Int.
            insertCommand.Parameters.Add("@myMunkarend", System.Data.SqlDbType.SmallInt, 0, "Munkarend");
            insertCommand.Parameters.Add("@myMunkaorakSzama", System.Data.SqlDbType.Int, 0, "MunkaorakSzama");
            insertCommand.Parameters.Add("@myTelephelyID", System.Data.SqlDbType.Int, 0, "TelephelyID");
            insertCommand.Parameters.Add("@myID", System.Data.SqlDbType.Int, 0, "ID");
            insertCommand.Parameters["@myID"].Direction = System.Data.ParameterDirection.Output;
            this.SDAdataAdapter.InsertCommand = insertCommand;

            System.Text.StringBuilder modifyCommandBuilder = new System.Text.StringBuilder();
            modifyCommandBuilder.Append(
                "UPDATE CsGyJDolgozoMunkakorData SET DolgozoID=@myDolgozoID,MunkakorID=@myMunkakorID,Munkarend=@myMunkarend,");
            modifyCommandBuilder.Append("MunkaorakSzama =@myMunkaorakSzama,TelephelyID=@myTelephelyID");
            modifyCommandBuilder.Append(" WHERE ID=@myID");
            System.Data.SqlClient.SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = modifyCommandBuilder.ToString();
            updateCommand.Parameters.Add("@myDolgozoID", System.Data.SqlDbType.Int, 0, "DolgozoID");
            updateCommand.Parameters.Add("@myMunkakorID", System.Data.SqlDbType.Int, 0, "MunkakorID");
            updateCommand.Parameters.Add("@myMunkarend", System.Data.SqlDbType.SmallInt, 0, "Munkarend");
            updateCommand.Parameters.Add("@myMunkaorakSzama", System.Data.SqlDbType.Int, 0, "MunkaorakSzama");
            updateCommand.Parameters.Add("@myTelephelyID", System.Data.SqlDbType.Int, 0, "TelephelyID");
            updateCommand.Parameters.Add("@myID", System.Data.SqlDbType.Int, 0, "ID");
            // The row is matched on its original ID so a changed key in memory still updates the
            // stored row.
            updateCommand.Parameters["@myID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.SDAdataAdapter.UpdateCommand = updateCommand;

            System.Data.SqlClient.SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM CsGyJDolgozoMunkakorData WHERE ID = @myID";
            deleteCommand.Parameters.Add("@myID", System.Data.SqlDbType.Int, 0, "ID");
            // Deleted rows keep only original values, so the key comes from that version.
            deleteCommand.Parameters["@myID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.SDAdataAdapter.DeleteCommand = deleteCommand;
            #endregion

            this.DTdataTable = new System.Data.DataTable();
            // The connection is opened only if it is not already open and is closed after the fill
            // either way.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            this.SDAdataAdapter.Fill(this.DTdataTable);
            con.Close();
            // Keying by ID after the fill allows lookups with Rows.Find.
            this.DTdataTable.PrimaryKey = new System.Data.DataColumn[] { this.DTdataTable.Columns["ID"] };
        }
    }
}
