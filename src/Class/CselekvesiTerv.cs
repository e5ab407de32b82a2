/*
 * Loads the action-plan rows of one EsetnaploID into two in-memory tables and wires one adapter to
 * insert, update and delete rows in CsGyJCselTerv. The constructor builds the write commands and
 * fills DataTable with non-Rontott rows, highest CselTervID first. It then swaps in a second
 * select and fills rontottTable with Rontott rows, latest CseltervDatum first. Each row carries a
 * display name for its linked problem, built from the problem type name and whether the problem is
 * marked primary. Both tables share the adapter and its write commands.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Class
{
    public class CselekvesiTerv
    {
        /// <summary>
        /// Non-Rontott plans keyed on CselTervID.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Rontott plans keyed on CselTervID; their select leaves out Sorszam, so this table has no
        /// Sorszam column.
        /// </summary>
        public DataTable rontottTable;        
        /// <summary>
        /// After construction its SelectCommand is the Rontott = 1 query, so a later Fill reloads
        /// rontottTable's rows.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        public CselekvesiTerv(int id, SqlConnection con)
        {

            StringBuilder a = new StringBuilder();
            a.Append("SELECT CsT.CselTervID,CsT.EsetnaploID,CsT.ProblemaID,CsT.CseltervDatum,CsT.MegoldastSegitok,CsT.VallaltFeladatok,");
            a.Append(" CsT.FeladatokTeljesitese,CsT.ElerendoCel,CsT.Rontott,CsT.Sorszam,");            
            // An ElsodlegesProblema of 1 prefixes the type name with the primary label, and 0
            // prefixes it with the non-primary label; any other value, including null, gives the
            // bare name. With no PD row, PT has no match either, so ProblemaNev ends up null.
            a.Append(" CASE PD.ElsodlegesProblema WHEN 1 THEN 'Elsődleges probléma: ' + PT.Megnevezes WHEN 0 THEN 'Nem elsődleges probléma: ' + PT.Megnevezes ELSE PT.Megnevezes END AS ProblemaNev");
            a.Append(" FROM CsGyJCselTerv CsT");
            // ProblemaID points at a row of CsGyJEsetnaploProblemaData, not at the problem type;
            // the type is reached through PD.ProblemaID.
            a.Append(" LEFT OUTER JOIN CsGyJEsetnaploProblemaData PD ON PD.ProblemaDataID = CsT.ProblemaID");
            a.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PD.ProblemaID");
            a.Append(" WHERE CsT.EsetnaploID = @myId");
            a.Append(" AND CsT.Rontott = 0");
            // Descending CselTervID puts the most recently inserted plan first, but this order
            // holds only for loaded rows; rows added later go to the end of the table.
            a.Append(" ORDER BY CsT.CselTervID DESC");


            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = a.ToString();
            selectCommand.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            DataAdapter = new SqlDataAdapter(selectCommand);


            StringBuilder b = new StringBuilder();
            b.Append("INSERT INTO CsGyJCselTerv (EsetnaploID,ProblemaID,CseltervDatum,MegoldastSegitok,VallaltFeladatok,FeladatokTeljesitese,ElerendoCel,Rontott,Sorszam)");
            b.Append("VALUES (@myEsetnaploID,@myProblemaID,@myCseltervDatum,@myMegoldastSegitok,@myVallaltFeladatok,@myFeladatokTeljesitese,@myElerendoCel,@myRontott,@mySorszam)");
            // SCOPE_IDENTITY returns the identity created by this insert, which is passed back
            // through @myCselTervID.
            b.Append(" SELECT @myCselTervID = SCOPE_IDENTITY();");
            
            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = b.ToString();

            insertCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@myProblemaID", SqlDbType.Int, 0, "ProblemaID");
            insertCommand.Parameters.Add("@myCseltervDatum", SqlDbType.DateTime, 0, "CseltervDatum");
            insertCommand.Parameters.Add("@myMegoldastSegitok", SqlDbType.VarChar, 50, "MegoldastSegitok");
            insertCommand.Parameters.Add("@myVallaltFeladatok", SqlDbType.VarChar, 200, "VallaltFeladatok");
            insertCommand.Parameters.Add("@myFeladatokTeljesitese", SqlDbType.VarChar, 200, "FeladatokTeljesitese");
            insertCommand.Parameters.Add("@myElerendoCel", SqlDbType.VarChar, 200, "ElerendoCel");
            insertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            insertCommand.Parameters.Add("@mySorszam", SqlDbType.Int, 0, "Sorszam");
            insertCommand.Parameters.Add("@myCselTervID", SqlDbType.Int, 0, "CselTervID");
            // As an output mapped to CselTervID, the identity is copied into the inserted row
            // after Update under the command's default UpdatedRowSource.
            insertCommand.Parameters["@myCselTervID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            StringBuilder c = new StringBuilder();
            c.Append("UPDATE CsGyJCselTerv SET EsetnaploID = @myEsetnaploID,ProblemaID = @myProblemaID,CseltervDatum = @myCseltervDatum,MegoldastSegitok = @myMegoldastSegitok,");
            c.Append("VallaltFeladatok = @myVallaltFeladatok,FeladatokTeljesitese=@myFeladatokTeljesitese,ElerendoCel=@myElerendoCel,Rontott=@myRontott,");
            // ProblemaNev is never written; it is only recomputed on the next load.
            c.Append("Sorszam=@mySorszam WHERE CselTervID = @myCselTervID");

            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = c.ToString();
            
            updateCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@myProblemaID", SqlDbType.Int, 0, "ProblemaID");
            updateCommand.Parameters.Add("@myCseltervDatum", SqlDbType.DateTime, 0, "CseltervDatum");
            updateCommand.Parameters.Add("@myMegoldastSegitok", SqlDbType.VarChar, 50, "MegoldastSegitok");
            updateCommand.Parameters.Add("@myVallaltFeladatok", SqlDbType.VarChar, 200, "VallaltFeladatok");
            updateCommand.Parameters.Add("@myFeladatokTeljesitese", SqlDbType.VarChar, 200, "FeladatokTeljesitese");
            updateCommand.Parameters.Add("@myElerendoCel", SqlDbType.VarChar, 200, "ElerendoCel");
            updateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            updateCommand.Parameters.Add("@mySorszam", SqlDbType.Int, 0, "Sorszam");
            updateCommand.Parameters.Add("@myCselTervID", SqlDbType.Int, 0, "CselTervID");
            // The key comes from the original version, so a row whose CselTervID was edited in
            // memory still updates the row it was loaded from.
            updateCommand.Parameters["@myCselTervID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = updateCommand;

            SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM CsGyJCselTerv WHERE CselTervID = @myCselTervID";

            deleteCommand.Parameters.Add("@myCselTervID", SqlDbType.Int, 0, "CselTervID");
            // A deleted row only exposes its original version, so the key is read from there.
            deleteCommand.Parameters["@myCselTervID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.DeleteCommand = deleteCommand;


            DataTable = new System.Data.DataTable();
            // The connection is opened here if needed and closed after Fill, leaving it closed
            // whatever its state on entry.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // The key makes CselTervID unique and non-null, so a new row needs a distinct value
            // until the insert writes the identity back.
            DataTable.PrimaryKey = new System.Data.DataColumn[] { DataTable.Columns["CselTervID"] };
            // The default means a row from NewRow sends 0 as Rontott on insert, which matches this
            // table's own select filter.
            DataTable.Columns["Rontott"].DefaultValue = false; // az új sor nem rontott (Esetnaplo_Insert nem tölti ki)

            a = new StringBuilder();
            a.Append("SELECT CsT.CselTervID,CsT.EsetnaploID,CsT.ProblemaID,CsT.CseltervDatum,CsT.MegoldastSegitok,CsT.VallaltFeladatok,");
            // Unlike the first select, this list has no Sorszam.
            a.Append(" CsT.FeladatokTeljesitese,CsT.ElerendoCel,CsT.Rontott,");            
            a.Append(" CASE PD.ElsodlegesProblema WHEN 1 THEN 'Elsődleges probléma: ' + PT.Megnevezes WHEN 0 THEN 'Nem elsődleges probléma: ' + PT.Megnevezes ELSE PT.Megnevezes END AS ProblemaNev");
            a.Append(" FROM CsGyJCselTerv CsT");
            a.Append(" LEFT OUTER JOIN CsGyJEsetnaploProblemaData PD ON PD.ProblemaDataID = CsT.ProblemaID");
            a.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PD.ProblemaID");
            a.Append(" WHERE CsT.EsetnaploID = @myId");
            a.Append(" AND CsT.Rontott = 1");
            // Rontott plans are ordered by plan date, latest first, rather than by id.
            a.Append(" ORDER BY CsT.CseltervDatum DESC");

            selectCommand = con.CreateCommand();
            selectCommand.CommandText = a.ToString();
            selectCommand.Parameters.Add("@myId", SqlDbType.Int).Value = id;
            
            // Only the select is replaced; the write commands above stay attached and apply to
            // either table passed to Update.
            DataAdapter.SelectCommand = selectCommand;

            rontottTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new System.Data.DataColumn[] { rontottTable.Columns["CselTervID"] };

        }
    }
}
