/*
 * Loads every LogForms row into a DataTable and lets callers add form entries to be saved back.
 * Load_Data creates the adapter, and UpdateIsVan attaches the insert and update commands to it.
 * The table is then filled and maxInd is set to the highest ID. Insert_New appends a row with
 * ToLog set to true, vanmar tells whether a MenuID has exactly one row, and the inherited Update
 * saves the changes.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace synoro.Class
{
    public class ClsLogForms : ClsTableBase
    {

        /// <summary>
        /// The highest loaded ID, or 0 for an empty table; each Insert_New uses the current value
        /// and then adds one.
        /// </summary>
        private int maxInd;

        private void UpdateIsVan()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("INSERT INTO LogForms (MenuID,FormCaption,ToLog");
            sqlBuilder.AppendLine(",RekordAzonosito)");
            sqlBuilder.AppendLine("VALUES (@myMenuID,@myFormCaption,@myToLog,@myRekordAzonosito)");
            // The generated identity is returned in @myID, an output bound to ID, so a saved row
            // receives its database ID in place of the temporary one.
            sqlBuilder.AppendLine(" SELECT @myID = SCOPE_IDENTITY(); ");

            SqlCommand insertCmd = con.CreateCommand();
            insertCmd.CommandText = sqlBuilder.ToString();
            insertCmd.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            insertCmd.Parameters.Add("@myMenuID", SqlDbType.Int, 0, "MenuID");
            insertCmd.Parameters.Add("@myFormCaption", SqlDbType.VarChar, 200, "FormCaption");
            insertCmd.Parameters.Add("@myToLog", SqlDbType.Bit, 1, "ToLog");
            insertCmd.Parameters.Add("@myRekordAzonosito", SqlDbType.VarChar, 200, "RekordAzonosito");
            insertCmd.Parameters["@myID"].Direction = ParameterDirection.Output;

            SDAdataAdapter.InsertCommand = insertCmd;

            sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("UPDATE LogForms SET MenuID=@myMenuID,FormCaption=@myFormCaption,ToLog=@myToLog,RekordAzonosito=@myRekordAzonosito");
            sqlBuilder.AppendLine("WHERE ID = @myID");

            SqlCommand updateDb = con.CreateCommand();
            updateDb.CommandText = sqlBuilder.ToString();
            updateDb.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            updateDb.Parameters.Add("@myMenuID", SqlDbType.Int, 0, "MenuID");
            updateDb.Parameters.Add("@myFormCaption", SqlDbType.VarChar, 200, "FormCaption");
            updateDb.Parameters.Add("@myToLog", SqlDbType.Bit, 1, "ToLog");
            updateDb.Parameters.Add("@myRekordAzonosito", SqlDbType.VarChar, 200, "RekordAzonosito");
            insertCmd.Parameters["@myID"].SourceVersion = DataRowVersion.Original;

            SDAdataAdapter.UpdateCommand = updateDb;

        }

        private void Load_Data()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("SELECT ID,MenuID,FormCaption,ToLog,RekordAzonosito");
            // With no WHERE clause, the rows of every menu are loaded.
            sqlBuilder.AppendLine("FROM LogForms");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuilder.ToString();
            SDAdataAdapter = new SqlDataAdapter(cmd);
            // UpdateIsVan must run after the adapter is created, because it sets commands on
            // SDAdataAdapter.
            UpdateIsVan();
            DTdataTable = new DataTable();
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            maxInd = SDAdataAdapter.Fill(DTdataTable);
            con.Close();

            if (maxInd > 0)
            {
                maxInd = DTdataTable.AsEnumerable().Select(row => row.Field<int>("ID")).Max(); //Max ér
            }
        }

        /// <summary>
        /// This does not consult vanmar, so a caller that wants one row per MenuID must check
        /// first.
        /// </summary>
        public void Insert_New(int _MenuID, string _FormCaption, string _RekordAzonosito)
        {
            DataRow _row = DTdataTable.NewRow();
            _row["ID"] = maxInd;
            _row["MenuID"] = _MenuID;
            _row["FormCaption"] = _FormCaption;
            _row["ToLog"] = true;
            _row["RekordAzonosito"] = _RekordAzonosito;
            DTdataTable.Rows.Add(_row);
            maxInd++;
        }

        /// <summary>
        /// Returns true only when exactly one loaded or added row has this MenuID; zero matches and
        /// several matches both give false.
        /// </summary>
        public bool vanmar(int kulcs)
        {
            return DTdataTable.AsEnumerable().Where(row => row.Field<int>("MenuID") == kulcs).Count() == 1;
        }

        public ClsLogForms(SqlConnection _con) : base(_con)
        {
            this.Load_Data();
        }
    }
}
