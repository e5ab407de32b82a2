/*
 * Loads the income columns of a client, or of every member who lives with that client's family,
 * into DTdataTable, and sets up an adapter that can write edited income values back. The
 * constructor first resolves the family from the client id. It then picks one of two SELECTs based
 * on that result, fills the table, and keys it by TagID or UgyfelID to match the chosen query.
 * Only an UpdateCommand is set, so only modified rows can be saved through SDAdataAdapter.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYCsaladJovedelem : ClsTableBase
    {
        public int CsaladID { set; get; }

        //az adott tagból indul ki
        public ClsHSNYCsaladJovedelem(int id, SqlConnection _con)
            : base(_con)
        {
            // ISNULL turns a missing match into 0, so a client with no HSNYCsaladTag row where
            // CsaladdalEgyuttEl = 1 takes the single-client branch below. If the client has more
            // than one such row, the scalar subquery returns several values and SQL Server raises
            // an error.
            CsaladID = Convert.ToInt32(DataBaseFuncClass.ExecScalarSQL(String.Format("SELECT ISNULL((SELECT CsaladID FROM HSNYCsaladTag WHERE UgyfelID = {0} AND CsaladdalEgyuttEl = 1),0)", id), con));

            StringBuilder SQL = new StringBuilder();

            if (CsaladID > 0)
            {
                // Family branch: one row per member with CsaladdalEgyuttEl = 1, the starting
                // client included, each carrying its own income columns.
                SQL.AppendLine("SELECT CsT.TagID,CsT.UgyfelID,CsT.Kezdete,CsT.Vege,CsT.CsaladdalEgyuttEl,CsT.RokoniAgID,CsT.CsaladID,CsT.Oka,");
                SQL.AppendLine("U.TitulusNev,U.TitulusNelkuliNev,U.SzulIdoS,U.SzulIdo,U.AnyjaNeve,U.TAJSzam,");
                SQL.AppendLine("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income");
                SQL.AppendLine("FROM HSNYCsaladTag CsT");
                SQL.AppendLine("LEFT OUTER JOIN HSNYUgyfelAdatok U ON CsT.UgyfelID = U.UgyfelID");
                SQL.AppendLine(String.Format("WHERE CsT.CsaladID = {0} AND CsT.CsaladdalEgyuttEl = 1", CsaladID));
            }
            else
            {
                // The constant 0 AS CsaladID keeps a CsaladID column present in both result
                // shapes.
                SQL.AppendLine("SELECT UgyfelID,TitulusNev,TitulusNelkuliNev,SzulIdoS,SzulIdo,AnyjaNeve,TAJSzam,0 AS CsaladID,");
                SQL.AppendLine("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income");
                SQL.AppendLine(String.Format("FROM HSNYUgyfelAdatok WHERE UgyfelID = {0}",id));
            }

            //SELECT
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = SQL.ToString();
            SDAdataAdapter = new SqlDataAdapter(cmd);

            //UPDATE
            StringBuilder SQLUP = new StringBuilder();
            SQLUP.AppendLine("UPDATE SzeUgyfel SET IncomeWage=@myIncomeWage,IncomeBusiness=@myIncomeBusiness,IncomeSick=@myIncomeSick,");
            SQLUP.AppendLine("IncomeRetired=@myIncomeRetired,IncomeAutonomy=@myIncomeAutonomy,IncomeOther=@myIncomeOther,Income=@myIncome");
            SQLUP.AppendLine("WHERE UgyfelID = @myUgyfelID");
            SqlCommand cmdUp = con.CreateCommand();
            cmdUp.CommandText = SQLUP.ToString();
            // Add the parameters for the UpdateCommand.
            cmdUp.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmdUp.Parameters.Add("@myIncomeWage", SqlDbType.Decimal, 10, "IncomeWage");
            cmdUp.Parameters.Add("@myIncomeBusiness", SqlDbType.Decimal, 10, "IncomeBusiness");
            cmdUp.Parameters.Add("@myIncomeSick", SqlDbType.Decimal, 10, "IncomeSick");
            cmdUp.Parameters.Add("@myIncomeRetired", SqlDbType.Decimal, 10, "IncomeRetired");
            cmdUp.Parameters.Add("@myIncomeAutonomy", SqlDbType.Decimal, 10, "IncomeAutonomy");
            cmdUp.Parameters.Add("@myIncomeOther", SqlDbType.Decimal, 10, "IncomeOther");
            cmdUp.Parameters.Add("@myIncome", SqlDbType.Decimal, 10, "Income");
            // The key comes from the row's Original version, so the UPDATE still targets the
            // loaded client if UgyfelID is edited in the table. Rows are written to SzeUgyfel and
            // matched by UgyfelID alone.
            cmdUp.Parameters["@myUgyfelID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = cmdUp;

            //az adatfeltöltés
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            // The connection is closed after the fill even when it was already open on entry.
            con.Close();
            // This must mirror the branch choice above, because TagID exists only in the family
            // query. With CsaladID 0, the single row is keyed by UgyfelID.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns[CsaladID > 0 ? "TagID" : "UgyfelID"] };
        }
    }
}
