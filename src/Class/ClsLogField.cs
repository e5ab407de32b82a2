/*
 * Keeps the LogField rows of one MenuID in a DataTable and adds missing field entries so they can
 * be saved. The constructor stores the menu ID and table name. Load_Data then creates the adapter,
 * lets UpdateIsVan attach the insert and update commands, fills the table and records the highest
 * ID. Insert_New checks vanmar before adding a row, and the inherited Update writes added and
 * edited rows back.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace synoro.Class
{
    public class ClsLogField : ClsTableBase
    {
        /// <summary>
        /// After loading, this holds the highest ID in the table, or 0 when nothing was loaded;
        /// Insert_New uses it as the new row's ID and then increments it.
        /// </summary>
        private int maxInd;
        private int MenuID;
        /// <summary>
        /// Copied into every row added by Insert_New.
        /// </summary>
        private string TableName = "";


        /// <summary>
        /// SDAdataAdapter must already exist, because this method only sets that adapter's
        /// InsertCommand and UpdateCommand.
        /// </summary>
        private void UpdateIsVan()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("INSERT INTO LogField (MenuID,TableName,FieldName");
            sqlBuilder.AppendLine(",FieldCaption,ToLog,FieldType)");
            sqlBuilder.AppendLine("VALUES (@myMenuID,@myTableName,@myFieldName,@myFieldCaption,@myToLog");
            sqlBuilder.AppendLine(",@myFieldType)");
            // The identity created by the insert comes back through @myID, an output bound to ID,
            // so the temporary ID given by Insert_New is replaced with the database value when the
            // row is saved.
            sqlBuilder.AppendLine(" SELECT @myID = SCOPE_IDENTITY(); ");

            SqlCommand insertCmd = con.CreateCommand();
            insertCmd.CommandText = sqlBuilder.ToString();
            insertCmd.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            insertCmd.Parameters.Add("@myMenuID", SqlDbType.Int, 0, "MenuID");
            insertCmd.Parameters.Add("@myTableName", SqlDbType.VarChar, 100, "TableName");
            insertCmd.Parameters.Add("@myFieldName", SqlDbType.VarChar, 100, "FieldName");
            insertCmd.Parameters.Add("@myFieldCaption", SqlDbType.VarChar, 200, "FieldCaption");
            insertCmd.Parameters.Add("@myToLog", SqlDbType.Bit, 1, "ToLog");
            insertCmd.Parameters.Add("@myFieldType", SqlDbType.Char, 1, "FieldType");
            insertCmd.Parameters["@myID"].Direction = ParameterDirection.Output;

            SDAdataAdapter.InsertCommand = insertCmd;
            sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("UPDATE LogField SET MenuID=@myMenuID,TableName=@myTableName,FieldName=@myFieldName,FieldCaption=@myFieldCaption,ToLog=@myToLog");
            sqlBuilder.AppendLine(",FieldType=@myFieldType");
            sqlBuilder.AppendLine("WHERE ID = @myID");

            SqlCommand updateDb = con.CreateCommand();
            updateDb.CommandText = sqlBuilder.ToString();
            updateDb.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            updateDb.Parameters.Add("@myMenuID", SqlDbType.Int, 0, "MenuID");
            updateDb.Parameters.Add("@myTableName", SqlDbType.VarChar, 100, "TableName");
            updateDb.Parameters.Add("@myFieldName", SqlDbType.VarChar, 100, "FieldName");
            updateDb.Parameters.Add("@myFieldCaption", SqlDbType.VarChar, 200, "FieldCaption");
            updateDb.Parameters.Add("@myToLog", SqlDbType.Bit, 1, "ToLog");
            updateDb.Parameters.Add("@myFieldType", SqlDbType.Char, 1, "FieldType");
            insertCmd.Parameters["@myID"].SourceVersion = DataRowVersion.Original;

            SDAdataAdapter.UpdateCommand = updateDb;

        }

        private void Load_Data()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.AppendLine("SELECT ID,MenuID,TableName,FieldName,FieldCaption,ToLog,FieldType");
            sqlBuilder.AppendLine("FROM LogField");
            sqlBuilder.AppendLine("WHERE MenuID=@MenuIDFilter");

            SqlCommand sqlMyCommand = con.CreateCommand();
            sqlMyCommand.CommandText = sqlBuilder.ToString();
            sqlMyCommand.Parameters.Add("@MenuIDFilter", SqlDbType.Int);
            sqlMyCommand.Parameters["@MenuIDFilter"].Value = this.MenuID;
            // The adapter has to be created before UpdateIsVan runs, because that method attaches
            // its commands to this instance.
            SDAdataAdapter = new SqlDataAdapter(sqlMyCommand);
            UpdateIsVan();
            DTdataTable = new DataTable();
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            // Fill returns the number of rows loaded, which is used only to tell an empty result
            // from a non-empty one.
            maxInd = SDAdataAdapter.Fill(DTdataTable);
            con.Close();

            // With rows, maxInd becomes the largest ID: for IDs 4, 7 and 9 it is 9. With no rows
            // it stays 0.
            if (maxInd > 0)
            {
                maxInd = DTdataTable.AsEnumerable().Select(row => row.Field<int>("ID")).Max(); //Max ér
            }
        }

        /// <summary>
        /// Adds a row only when vanmar finds no row with that field name. ToLog starts as true, and
        /// MenuID and TableName come from the constructor. The row stays in the Added state until
        /// Update is called.
        /// </summary>
        public void Insert_New(string _FieldName, string _FieldCaption, char _FieldType)
        {
            if (!vanmar(_FieldName))
            {
                DataRow _row = DTdataTable.NewRow();
                _row["ID"] = maxInd;
                _row["MenuID"] = MenuID;
                _row["TableName"] = TableName;
                _row["FieldName"] = _FieldName;
                _row["FieldCaption"] = _FieldCaption;
                _row["ToLog"] = true;
                _row["FieldType"] = _FieldType;
                DTdataTable.Rows.Add(_row);
                maxInd++;
            }
        }

        /// <summary>
        /// Counts the loaded and added rows whose FieldName equals the argument with C# ordinal,
        /// case-sensitive string equality, and returns true only when that count is exactly one.
        /// </summary>
        public bool vanmar(string _FieldName)
        {
            return DTdataTable.AsEnumerable().Where(row => row.Field<string>("FieldName") == _FieldName).Count() == 1;
        }

        /// <summary>
        /// Loads at once, so the object is ready for vanmar and Insert_New as soon as it is
        /// constructed.
        /// </summary>
        public ClsLogField(int _MenuID, string _TableName, SqlConnection _con) : base(_con)
        {
            this.MenuID = _MenuID;
            this.TableName = _TableName;
            this.Load_Data();
        }
    }
}
