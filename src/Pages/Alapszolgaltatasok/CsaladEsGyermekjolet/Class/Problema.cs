/*
 * Loads the problem records of one case log from CsGyJEsetnaploProblemaData, each labelled with
 * its type name. It prepares DataAdapter to write changes in DataTable back through insert, update
 * and delete commands bound to column names. Live rows (Rontott = 0) go into DataTable and rontott
 * rows into rontottTable, both keyed by ProblemaDataID. The same adapter fills both tables: its
 * SelectCommand is swapped for the Rontott = 1 query before the second fill and stays that way,
 * while its modifying commands are unchanged. The connection is closed after each fill.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class Problemak
    {
        public DataTable DataTable;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;

        public Problemak(Int32 id, SqlConnection con)
        {
            StringBuilder sb = new StringBuilder();
            // ProblemaNev is 'type: detail' when Espedig is set. If Espedig is NULL the
            // concatenation is NULL and ISNULL falls back to the bare type name. For example, A
            // and b give 'A: b', while A with NULL gives 'A'.
            sb.Append("SELECT ProblemaDataID,EsetnaploID,P.ProblemaID,ElsodlegesProblema,ProblemaKezdete,ProblemaVege,P.Espedig,ISNULL(PT.Megnevezes + ': '+ P.Espedig ,PT.Megnevezes) AS ProblemaNev,P.Rontott,'' AS UjID");
            sb.Append(" FROM CsGyJEsetnaploProblemaData P ");
            sb.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID");
            // The integer id is embedded as text. Both the live and the rontott query append their
            // Rontott filter to this string.
            sb.Append(" WHERE P.EsetnaploID = " + id.ToString());
            SqlCommand sqlComm = con.CreateCommand();
            sqlComm.CommandText = sb.ToString() + " AND P.Rontott = 0";

            DataAdapter = new SqlDataAdapter(sqlComm);

            StringBuilder sb2 = new StringBuilder();
            sb2.Append("INSERT INTO CsGyJEsetnaploProblemaData (EsetnaploID,ProblemaID,ElsodlegesProblema,ProblemaKezdete,ProblemaVege,Espedig,Rontott)");
            sb2.Append("VALUES (@myEsetnaploID,@myProblemaID,@myElsodlegesProblema,@myProblemaKezdete,@myProblemaVege,@myEspedig,@myRontott)");
            // SCOPE_IDENTITY returns the key generated by this INSERT through the output
            // parameter, and the adapter writes it back into the new row's ProblemaDataID.
            sb2.Append(" SELECT @myProblemaDataID = SCOPE_IDENTITY();");
            SqlCommand sqlComm2 = con.CreateCommand();
            sqlComm2.CommandText = sb2.ToString();
            sqlComm2.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            sqlComm2.Parameters.Add("@myProblemaID", SqlDbType.Int, 0, "ProblemaID");
            sqlComm2.Parameters.Add("@myElsodlegesProblema", SqlDbType.Bit, 0, "ElsodlegesProblema");
            sqlComm2.Parameters.Add("@myProblemaKezdete", SqlDbType.DateTime, 0, "ProblemaKezdete");
            sqlComm2.Parameters.Add("@myProblemaVege", SqlDbType.DateTime, 0, "ProblemaVege");
            sqlComm2.Parameters.Add("@myEspedig", SqlDbType.VarChar, 100, "Espedig");
            sqlComm2.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            sqlComm2.Parameters.Add("@myProblemaDataID", SqlDbType.Int, 0, "ProblemaDataID");
            sqlComm2.Parameters["@myProblemaDataID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = sqlComm2;

            StringBuilder sb3 = new StringBuilder();
            sb3.Append("UPDATE CsGyJEsetnaploProblemaData SET EsetnaploID = @myEsetnaploID,ProblemaID=@myProblemaID,ElsodlegesProblema=@myElsodlegesProblema");
            sb3.Append(",ProblemaKezdete=@myProblemaKezdete,ProblemaVege=@myProblemaVege,Espedig = @myEspedig,Rontott=@myRontott WHERE ProblemaDataID = @myProblemaDataID");
            SqlCommand sqlComm3 = con.CreateCommand();
            sqlComm3.CommandText = sb3.ToString();
            sqlComm3.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            sqlComm3.Parameters.Add("@myProblemaID", SqlDbType.Int, 0, "ProblemaID");
            sqlComm3.Parameters.Add("@myElsodlegesProblema", SqlDbType.Bit, 0, "ElsodlegesProblema");
            sqlComm3.Parameters.Add("@myProblemaKezdete", SqlDbType.DateTime, 0, "ProblemaKezdete");
            sqlComm3.Parameters.Add("@myProblemaVege", SqlDbType.DateTime, 0, "ProblemaVege");
            sqlComm3.Parameters.Add("@myEspedig", SqlDbType.VarChar, 100, "Espedig");
            sqlComm3.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            sqlComm3.Parameters.Add("@myProblemaDataID", SqlDbType.Int, 0, "ProblemaDataID");
            // The Original version keeps the UPDATE aimed at the row's loaded key, even if
            // ProblemaDataID was changed in the DataTable.
            sqlComm3.Parameters["@myProblemaDataID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = sqlComm3;

            SqlCommand sqlComm4 = con.CreateCommand();
            sqlComm4.CommandText = "DELETE FROM CsGyJEsetnaploProblemaData WHERE ProblemaDataID = @myProblemaDataID";
            sqlComm4.Parameters.Add("@myProblemaDataID", SqlDbType.Int, 0, "ProblemaDataID");
            sqlComm4.Parameters["@myProblemaDataID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = sqlComm4;

            DataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // Set after Fill so Rows.Find works by ProblemaDataID. From here on, the column's
            // values must stay unique and non-null.
            DataTable.PrimaryKey = new System.Data.DataColumn[] { DataTable.Columns["ProblemaDataID"] };
            DataTable.Columns["Rontott"].DefaultValue = false; // az új sor nem rontott (Esetnaplo_Insert nem tölti ki)

            sqlComm = con.CreateCommand();
            sqlComm.CommandText = sb.ToString() + " AND P.Rontott = 1";
            // After this assignment a Fill through DataAdapter returns rontott rows, not live
            // ones. Update still uses the insert, update and delete commands set above.
            DataAdapter.SelectCommand = sqlComm;
            rontottTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new System.Data.DataColumn[] { rontottTable.Columns["ProblemaDataID"] };
        }
    }
}
