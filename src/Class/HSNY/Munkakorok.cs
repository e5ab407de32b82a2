/*
 * Loads the job-role rows of one worker into a DataTable and prepares an SqlDataAdapter whose
 * insert, update and delete commands write edits back to HSNYDolgozoMunkakorData. Callers change
 * MunkakorokDataTable and pass it to Update on MunkakorokSqlDataAdapter. The computed columns
 * (site name, role name, schedule name) are only read and never written back. The constructor
 * fills the table at once and leaves the connection closed.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;

namespace synoro.Class.HSNY
{
    public class Munkakorok
    {
        public System.Data.DataTable MunkakorokDataTable;
        public System.Data.SqlClient.SqlDataAdapter MunkakorokSqlDataAdapter;

        /// <summary>
        /// kie selects the worker rows; modulka is used only to fetch the institution name for rows
        /// whose TelephelyID is 0.
        /// </summary>
        public Munkakorok(int kie, System.Data.SqlClient.SqlConnection con, string modulka)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ID,Munkarend,DolgozoID,MunkakorID,MunkaorakSzama,TelephelyID,");
            // A TelephelyID of 0 takes its name from Intezmeny for the given module, while any
            // other ID looks up IntezmenyTelephely.
            sb.Append("(CASE TelephelyID");
            sb.Append(" WHEN 0 THEN (SELECT IntezmenyNeve FROM Intezmeny WHERE ModulAzon = @modulka)");
            sb.Append(" ELSE (SELECT TelephelyNev FROM IntezmenyTelephely WHERE TelephelyID=D.TelephelyID)");
            sb.Append("END) AS TelephelyNev,");
            sb.Append("(SELECT EtkMunkakorNev FROM EtkMunkakor WHERE EtkMunkakorID=MunkakorID) AS MunkakorNev,");
            // Munkarend values 1, 2 and 3 map to the three texts; any other value, including NULL,
            // gives a NULL MunkarendNev.
            sb.Append("CASE Munkarend WHEN 1 THEN 'Napi' WHEN 2 THEN 'Heti' WHEN 3 THEN 'Havi' END AS MunkarendNev");
            sb.Append(" FROM HSNYDolgozoMunkakorData D ");
            // The worker ID is an int and is written into the SQL text as digits.
            sb.Append(String.Format(" WHERE DolgozoID={0}", kie));
            sb.Append(" ORDER BY MunkakorID");

            SqlCommand cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = sb.ToString();
            cmdSelect.Parameters.AddWithValue("@modulka", (object)modulka ?? DBNull.Value);

            MunkakorokSqlDataAdapter = new SqlDataAdapter(cmdSelect);

            //INSERT
            StringBuilder sbi = new StringBuilder();
            sbi.Append("INSERT INTO HSNYDolgozoMunkakorData (DolgozoID,MunkakorID,Munkarend,MunkaorakSzama,TelephelyID)");
            sbi.Append(" VALUES (@myDolgozoID,@myMunkakorID,@myMunkarend,@myMunkaorakSzama,@myTelephelyID)");
            // SCOPE_IDENTITY returns the key created by this insert, and the output parameter maps
            // it to the ID column, so a newly added row gets its database ID during Update.
            sbi.Append(" SELECT @myID = SCOPE_IDENTITY();");
            SqlCommand cmdInsert = con.CreateCommand();
            cmdInsert.CommandText = sbi.ToString();

            cmdInsert.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            cmdInsert.Parameters.Add("@myMunkakorID", SqlDbType.Int, 0, "MunkakorID");
            cmdInsert.Parameters.Add("@myMunkarend", SqlDbType.SmallInt, 0, "Munkarend");
            cmdInsert.Parameters.Add("@myMunkaorakSzama", SqlDbType.Int, 0, "MunkaorakSzama");
            cmdInsert.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            cmdInsert.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            cmdInsert.Parameters["@myID"].Direction = ParameterDirection.Output;
            MunkakorokSqlDataAdapter.InsertCommand = cmdInsert;
            //UPDATE
            StringBuilder sbu = new StringBuilder();
            sbu.Append("UPDATE HSNYDolgozoMunkakorData SET DolgozoID=@myDolgozoID,MunkakorID=@myMunkakorID,Munkarend=@myMunkarend,");
            sbu.Append("MunkaorakSzama =@myMunkaorakSzama,TelephelyID=@myTelephelyID");
            sbu.Append(" WHERE ID=@myID");
            SqlCommand cmdUpdate = con.CreateCommand();
            cmdUpdate.CommandText = sbu.ToString();

            cmdUpdate.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            cmdUpdate.Parameters.Add("@myMunkakorID", SqlDbType.Int, 0, "MunkakorID");
            cmdUpdate.Parameters.Add("@myMunkarend", SqlDbType.SmallInt, 0, "Munkarend");
            cmdUpdate.Parameters.Add("@myMunkaorakSzama", SqlDbType.Int, 0, "MunkaorakSzama");
            cmdUpdate.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            cmdUpdate.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // The original ID is used so the WHERE clause finds the stored row even if ID was
            // edited in the DataTable.
            cmdUpdate.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            MunkakorokSqlDataAdapter.UpdateCommand = cmdUpdate;
            //DELETE
            SqlCommand cmdDelete = con.CreateCommand();
            cmdDelete.CommandText = "DELETE FROM HSNYDolgozoMunkakorData WHERE ID = @myID";
            cmdDelete.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // A deleted DataRow keeps only its original version, so the key has to be read from
            // it.
            cmdDelete.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            MunkakorokSqlDataAdapter.DeleteCommand = cmdDelete;
            //SELECT
            MunkakorokDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            };
            // The connection is opened only when closed, but it is closed after Fill in either
            // case, so a caller that had it open must reopen it.
            MunkakorokSqlDataAdapter.Fill(MunkakorokDataTable);
            con.Close();
            // Set after Fill because the ID column exists only once Fill has built it from the
            // query result; it lets Rows.Find look up rows by ID.
            MunkakorokDataTable.PrimaryKey = new DataColumn[] { MunkakorokDataTable.Columns["ID"] };
        }
    }
}
