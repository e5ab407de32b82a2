/*
 * Loads the action-plan entries of one case diary, newest first, and prepares an adapter that
 * writes edits back. Each row gets a problem label built from its linked problem record and
 * problem type. The constructor builds the SELECT, then the insert, update and delete commands
 * bound by column name, fills DataTable, and finally keys it by CselTervID. Callers edit DataTable
 * and pass it to DataAdapter.Update to save.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{

    /// <summary>
    /// All work happens in the constructor, which leaves the connection closed.
    /// </summary>
    public class CselekvesiTerv
    {
        /// <summary>
        /// Action-plan rows of the case diary, keyed by CselTervID once loaded.
        /// </summary>
        public System.Data.DataTable DataTable;
        /// <summary>
        /// Holds the SELECT that filled DataTable and the commands that save its inserted, changed
        /// and deleted rows.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        /// <summary>
        /// id is the case diary id matched against CsT.EsetnaploID.
        /// </summary>
        public CselekvesiTerv(int id, System.Data.SqlClient.SqlConnection con)
        {
            System.Text.StringBuilder sqlSb = new System.Text.StringBuilder();

            sqlSb.Append("SELECT CsT.CselTervID,CsT.EsetnaploID,CsT.ProblemaID,CsT.CseltervDatum,CsT.MegoldastSegitok,CsT.VallaltFeladatok,");
            sqlSb.Append(" CsT.FeladatokTeljesitese,CsT.ElerendoCel,CsT.Sorszam,");
            // ElsodlegesProblema 1 or 0 adds a prefix to the type name; any other value, including
            // NULL when no problem record joins, falls to ELSE and shows just the type name, which
            // is itself NULL when nothing joined.
            sqlSb.Append(" CASE PD.ElsodlegesProblema WHEN 1 THEN 'Elsődleges probléma: ' + PT.Megnevezes WHEN 0 THEN 'Nem elsődleges probléma: ' + PT.Megnevezes ELSE PT.Megnevezes END AS ProblemaNev");
            sqlSb.Append(" FROM CsGyJCselTerv CsT");
            // Both joins are outer joins, so a plan row is kept even when its ProblemaID matches
            // no problem record.
            sqlSb.Append(" LEFT OUTER JOIN CsGyJEsetnaploProblemaData PD ON PD.ProblemaDataID = CsT.ProblemaID");
            sqlSb.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PD.ProblemaID");
            sqlSb.Append(" WHERE CsT.EsetnaploID = " + id);
            // Rows come back with the latest plan date first.
            sqlSb.Append(" ORDER BY CsT.CseltervDatum DESC");

            System.Data.SqlClient.SqlCommand comm = con.CreateCommand();
            comm.CommandText = sqlSb.ToString();

            this.DataAdapter = new System.Data.SqlClient.SqlDataAdapter(comm);

            System.Text.StringBuilder insertSb = new System.Text.StringBuilder();
            insertSb.Append("INSERT INTO CsGyJCselTerv (EsetnaploID,ProblemaID,CseltervDatum,MegoldastSegitok,VallaltFeladatok,FeladatokTeljesitese,ElerendoCel,Sorszam)");
            insertSb.Append("VALUES (@myEsetnaploID,@myProblemaID,@myCseltervDatum,@myMegoldastSegitok,@myVallaltFeladatok,@myFeladatokTeljesitese,@myElerendoCel,@mySorszam)");
            // The identity created by this INSERT is returned through @myCselTervID, mapped to
            // CselTervID, so the adapter fills the new row's key after Update.
            insertSb.Append(" SELECT @myCselTervID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = insertSb.ToString();
            insertCommand.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@myProblemaID", System.Data.SqlDbType.Int, 0, "ProblemaID");
            insertCommand.Parameters.Add("@myCseltervDatum", System.Data.SqlDbType.DateTime, 0, "CseltervDatum");
            // These sizes (50 for MegoldastSegitok, 200 for the other text fields) bound the text
            // values sent for each column.
            insertCommand.Parameters.Add("@myMegoldastSegitok", System.Data.SqlDbType.VarChar, 50, "MegoldastSegitok");
            insertCommand.Parameters.Add("@myVallaltFeladatok", System.Data.SqlDbType.VarChar, 200, "VallaltFeladatok");
            insertCommand.Parameters.Add("@myFeladatokTeljesitese", System.Data.SqlDbType.VarChar, 200, "FeladatokTeljesitese");
            insertCommand.Parameters.Add("@myElerendoCel", System.Data.SqlDbType.VarChar, 200, "ElerendoCel");
            insertCommand.Parameters.Add("@mySorszam", System.Data.SqlDbType.Int, 0, "Sorszam");
            insertCommand.Parameters.Add("@myCselTervID", System.Data.SqlDbType.Int, 0, "CselTervID");
            insertCommand.Parameters["@myCselTervID"].Direction = System.Data.ParameterDirection.Output;
            this.DataAdapter.InsertCommand = insertCommand;

            System.Text.StringBuilder updateSb = new System.Text.StringBuilder();
            updateSb.Append("UPDATE CsGyJCselTerv SET EsetnaploID = @myEsetnaploID,ProblemaID = @myProblemaID,CseltervDatum = @myCseltervDatum,MegoldastSegitok = @myMegoldastSegitok,");
            updateSb.Append("VallaltFeladatok = @myVallaltFeladatok,FeladatokTeljesitese=@myFeladatokTeljesitese,ElerendoCel=@myElerendoCel,");
            // Every editable column is rewritten, including EsetnaploID and Sorszam.
            updateSb.Append("Sorszam=@mySorszam WHERE CselTervID = @myCselTervID");
            System.Data.SqlClient.SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = updateSb.ToString();
            updateCommand.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@myProblemaID", System.Data.SqlDbType.Int, 0, "ProblemaID");
            updateCommand.Parameters.Add("@myCseltervDatum", System.Data.SqlDbType.DateTime, 0, "CseltervDatum");
            updateCommand.Parameters.Add("@myMegoldastSegitok", System.Data.SqlDbType.VarChar, 50, "MegoldastSegitok");
            updateCommand.Parameters.Add("@myVallaltFeladatok", System.Data.SqlDbType.VarChar, 200, "VallaltFeladatok");
            updateCommand.Parameters.Add("@myFeladatokTeljesitese", System.Data.SqlDbType.VarChar, 200, "FeladatokTeljesitese");
            updateCommand.Parameters.Add("@myElerendoCel", System.Data.SqlDbType.VarChar, 200, "ElerendoCel");
            updateCommand.Parameters.Add("@mySorszam", System.Data.SqlDbType.Int, 0, "Sorszam");
            updateCommand.Parameters.Add("@myCselTervID", System.Data.SqlDbType.Int, 0, "CselTervID");
            // The row is found by its original CselTervID, so a key edited in memory still targets
            // the stored row.
            updateCommand.Parameters["@myCselTervID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.DataAdapter.UpdateCommand = updateCommand;

            System.Data.SqlClient.SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM CsGyJCselTerv WHERE CselTervID = @myCselTervID";
            deleteCommand.Parameters.Add("@myCselTervID", System.Data.SqlDbType.Int, 0, "CselTervID");
            // Deleted rows only have original values, so the key is read from that version.
            deleteCommand.Parameters["@myCselTervID"].SourceVersion = System.Data.DataRowVersion.Original;
            this.DataAdapter.DeleteCommand = deleteCommand;

            this.DataTable = new System.Data.DataTable();
            // The connection is opened only if not already open and is closed after the fill
            // regardless of its earlier state.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            this.DataAdapter.Fill(this.DataTable);
            con.Close();
            // The key is set after filling so rows can be found with Rows.Find and duplicate ids
            // are rejected.
            this.DataTable.PrimaryKey = new System.Data.DataColumn[] { this.DataTable.Columns["CselTervID"] };
        }
    }

}
