/*
 * Sets up an editable table of the HSNYDolgozoMunkakorData rows for one DolgozoID (kie). The
 * constructor gives SDAdataAdapter a select that adds read-only name columns for the site, the
 * MunkakorID and the Munkarend. It also gets insert, update and delete commands that write only
 * the five stored columns, keyed by ID. It then fills DTdataTable and makes ID its primary key, so
 * that changes made to that table can be sent back through the same adapter.
 */
using System.Data;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsMunkakorok : ClsTableBase
    {

        public ClsMunkakorok(int kie,SqlConnection _con, string modulka) :  base(_con)
        {

            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.Append("SELECT ID,Munkarend,DolgozoID,MunkakorID,MunkaorakSzama,TelephelyID,");
            // When TelephelyID is 0, TelephelyNev is the IntezmenyNeve of the Intezmeny row whose
            // ModulAzon equals @modulka. Any other value looks up the matching IntezmenyTelephely
            // name instead.
            strSQL.Append("(CASE TelephelyID");
            strSQL.Append(" WHEN 0 THEN (SELECT IntezmenyNeve FROM Intezmeny WHERE ModulAzon = @modulka)");
            strSQL.Append(" ELSE (SELECT TelephelyNev FROM IntezmenyTelephely WHERE TelephelyID=D.TelephelyID)");
            strSQL.Append("END) AS TelephelyNev,");
            strSQL.Append("(SELECT EtkMunkakorNev FROM EtkMunkakor WHERE EtkMunkakorID=MunkakorID) AS MunkakorNev,");
            // Codes 1, 2 and 3 become 'Napi', 'Heti' and 'Havi'; any other value leaves
            // MunkarendNev NULL.
            strSQL.Append("CASE Munkarend WHEN 1 THEN 'Napi' WHEN 2 THEN 'Heti' WHEN 3 THEN 'Havi' END AS MunkarendNev");
            strSQL.Append(" FROM HSNYDolgozoMunkakorData D ");
            strSQL.Append($" WHERE DolgozoID={kie}");
            strSQL.Append(" ORDER BY MunkakorID");

            SqlCommand cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = strSQL.ToString();
            // A null modulka is sent as an empty string, so the parameter always has a value.
            cmdSelect.Parameters.Add("@modulka", SqlDbType.NVarChar).Value = modulka ?? string.Empty;
            SDAdataAdapter = new SqlDataAdapter(cmdSelect);

            //Insert command
            System.Text.StringBuilder strInsert = new System.Text.StringBuilder();
            strInsert.Append("INSERT INTO HSNYDolgozoMunkakorData (DolgozoID,MunkakorID,Munkarend,MunkaorakSzama,TelephelyID)");
            strInsert.Append(" VALUES (@myDolgozoID,@myMunkakorID,@myMunkarend,@myMunkaorakSzama,@myTelephelyID)");
            // SCOPE_IDENTITY returns the ID generated by this INSERT. It goes out through @myID,
            // which is mapped to the ID column, so after an insert the adapter can copy the
            // database ID back into the new DataRow.
            strInsert.Append(" SELECT @myID = SCOPE_IDENTITY();");

            SqlCommand cmdInsert = new SqlCommand();
            cmdInsert.CommandText = strInsert.ToString();
            cmdInsert.Connection = con;
            // Size 0 with a source column name binds each parameter to that column of the row
            // being saved.
            cmdInsert.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            cmdInsert.Parameters.Add("@myMunkakorID", SqlDbType.Int, 0, "MunkakorID");
            cmdInsert.Parameters.Add("@myMunkarend", SqlDbType.SmallInt, 0, "Munkarend");
            cmdInsert.Parameters.Add("@myMunkaorakSzama", SqlDbType.Int, 0, "MunkaorakSzama");
            cmdInsert.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            cmdInsert.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            cmdInsert.Parameters["@myID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = cmdInsert;

            //Update command
            System.Text.StringBuilder strUpdate = new System.Text.StringBuilder();
            strUpdate.Append("UPDATE HSNYDolgozoMunkakorData SET DolgozoID=@myDolgozoID,MunkakorID=@myMunkakorID,Munkarend=@myMunkarend,");
            strUpdate.Append("MunkaorakSzama =@myMunkaorakSzama,TelephelyID=@myTelephelyID");
            strUpdate.Append(" WHERE ID=@myID");

            SqlCommand cmdUpdate = new SqlCommand();
            cmdUpdate.CommandText = strUpdate.ToString();
            cmdUpdate.Connection = con;
            cmdUpdate.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            cmdUpdate.Parameters.Add("@myMunkakorID", SqlDbType.Int, 0, "MunkakorID");
            cmdUpdate.Parameters.Add("@myMunkarend", SqlDbType.SmallInt, 0, "Munkarend");
            cmdUpdate.Parameters.Add("@myMunkaorakSzama", SqlDbType.Int, 0, "MunkaorakSzama");
            cmdUpdate.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            cmdUpdate.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // Using the Original version makes the WHERE clause still find the stored row even if
            // ID was edited in the DataTable.
            cmdUpdate.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = cmdUpdate;

            //Delete command
            System.Text.StringBuilder strDelete = new System.Text.StringBuilder();
            strDelete.Append("DELETE FROM HSNYDolgozoMunkakorData");
            strDelete.Append(" WHERE ID = @myID");

            SqlCommand cmdDelete = new SqlCommand();
            cmdDelete.CommandText = strDelete.ToString();
            cmdDelete.Connection = con;
            cmdDelete.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // A deleted DataRow keeps only its Original values; reading its Current ID would
            // throw.
            cmdDelete.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.DeleteCommand = cmdDelete;

            DTdataTable = new DataTable();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            SDAdataAdapter.Fill(DTdataTable);
            con.Close();

            // The key on ID lets rows be found by ID and rejects duplicate IDs in the table.
            DataColumn[] PK = new DataColumn[1];
            PK[0] = DTdataTable.Columns["ID"];
            DTdataTable.PrimaryKey = PK;
        }
	}
}
