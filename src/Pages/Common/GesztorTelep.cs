/*
 * Loads the settlement rows of one institution into a DataTable and prepares an adapter whose
 * insert, update and delete commands write the changed rows back. The settlement name and postal
 * code come from a join and are never written. The connection is opened only if it is not already
 * open, and it is closed after the fill. The primary key is set afterwards, so callers can find
 * rows by GesztorID.
 */
using System.Data;
using System.Data.SqlClient;

namespace synoro.Pages.Common
{
    public class GesztorTelep
    {
        public DataTable DataTable;
        public SqlDataAdapter DataAdapter;

        //CsGyJGesztorTel tábla meghívása
        public GesztorTelep(int id, SqlConnection con)
        {
            SqlCommand cmd = con.CreateCommand();
            // The left join keeps rows whose settlement no longer matches, with a null name and
            // postal code.
            cmd.CommandText = "SELECT T.GesztorID,T.IntezmenyID,T.TelepulesID,T.TelepulesAzonosito,CT.TelepulesNev,CT.IrSzam"
                + " FROM CsGyJGesztorTel T"
                + " LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID"
                + " WHERE T.IntezmenyID = @IntezmenyIDFilter ORDER BY TelepulesAzonosito";
            cmd.Parameters.Add("@IntezmenyIDFilter", SqlDbType.Int);
            cmd.Parameters["@IntezmenyIDFilter"].Value = id;

            DataAdapter = new SqlDataAdapter(cmd);

            SqlCommand insertCmd = con.CreateCommand();
            insertCmd.CommandText = "INSERT INTO CsGyJGesztorTel (IntezmenyID,TelepulesID,TelepulesAzonosito)"
                + "VALUES (@myIntezmenyID,@myTelepulesID,@myTelepulesAzonosito)"
                + " SELECT @myGesztorID = SCOPE_IDENTITY();";
            Add_Parameters(insertCmd);
            // SCOPE_IDENTITY returns the new key through this output parameter. The adapter copies
            // it into the row's GesztorID, so the row matches the database after Update.
            insertCmd.Parameters["@myGesztorID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCmd;

            SqlCommand updateCmd = con.CreateCommand();
            updateCmd.CommandText = "UPDATE CsGyJGesztorTel SET IntezmenyID = @myIntezmenyID,TelepulesID = @myTelepulesID,TelepulesAzonosito = @myTelepulesAzonosito"
                + " WHERE GesztorID = @myGesztorID";
            Add_Parameters(updateCmd);
            // The row is located by the key it was loaded with, not by any edited value.
            updateCmd.Parameters["@myGesztorID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCmd;

            SqlCommand deleteCmd = con.CreateCommand();
            deleteCmd.CommandText = "DELETE FROM CsGyJGesztorTel WHERE GesztorID = @myGesztorID";
            // Delete needs only the original key.
            deleteCmd.Parameters.Add("@myGesztorID", SqlDbType.Int, 0, "GesztorID");
            deleteCmd.Parameters["@myGesztorID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCmd;

            DataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            // Closed after the fill whatever its state was before the constructor ran.
            con.Close();
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["GesztorID"] };
        }

        private void Add_Parameters(SqlCommand cmd)
        {
            // Each parameter is bound to its same-named source column, so the adapter takes the
            // value from the row being written.
            cmd.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            cmd.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            cmd.Parameters.Add("@myTelepulesAzonosito", SqlDbType.Int, 0, "TelepulesAzonosito");
            cmd.Parameters.Add("@myGesztorID", SqlDbType.Int, 0, "GesztorID");
        }
    }
}
