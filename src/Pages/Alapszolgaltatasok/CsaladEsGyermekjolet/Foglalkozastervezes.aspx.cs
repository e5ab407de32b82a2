/*
 * Loads, for one service identifier, the responsible staff and the participants of a prevention
 * service into in-memory tables, and prepares a shared adapter to write edits back. Felelos and
 * Resztvevo work the same way. Each constructor builds a parameterised insert, an update, and a
 * delete that only sets the Rontott flag. It then fills Table with rows whose Rontott is 0, swaps
 * the adapter's select to rows whose Rontott is 1, and fills rontottTable. Both tables are keyed
 * on their identity column, and the connection is closed again after each fill.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public class Felelos
    {
        /// <summary>
        /// Rows of this service whose Rontott is 0, keyed by FelelosID; the adapter's write
        /// commands map their parameters to these column names.
        /// </summary>
        public DataTable Table;
        /// <summary>
        /// Rows of this service already marked with Rontott = 1, filled by the second select.
        /// </summary>
        public DataTable rontottTable;
        /// <summary>
        /// After construction its SelectCommand is the Rontott = 1 query, not the one that filled
        /// Table; the write commands serve either table.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// id goes into both selects as an integer literal; con is opened only when it is not
        /// already open.
        /// </summary>
        public Felelos(int id, SqlConnection con)
        {
            StringBuilder SQL = new StringBuilder();

            SQL.Append("SELECT DISTINCT PF.FelelosID,PF.SzolgaltatasID,D.DolgozoNev as DolgozoNev,PF.DolgozoID, PF.Rontott,");
            SQL.Append("(CASE DMK.MunkakorID");

            // Emits one WHEN per row of DolgozoTipusSz, comparing MunkakorID with column 1 and
            // yielding column 0, so a three-row array gives three WHEN branches.
            for (int i = 0; i < Class.Szoveg.DolgozoTipusSz.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + Class.Szoveg.DolgozoTipusSz[i, 1] + "' THEN '" + Class.Szoveg.DolgozoTipusSz[i, 0] + "'");
            }

            // An employee whose code matches no row, or who has no DMK row at all through the left
            // join, gets a single space as MunkakorNev.
            SQL.Append(" ELSE ' '");

            SQL.Append(" END) AS MunkakorNev");

            SQL.Append(" FROM CsGyJPrevenciosFelelosok PF");
            SQL.Append(" LEFT OUTER JOIN Dolgozo D ON PF.DolgozoID = D.DolgozoID");
            SQL.Append(" LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DMK ON DMK.DolgozoID=D.DolgozoID");
            SQL.Append(" WHERE SzolgaltatasID = " + id.ToString());
            SQL.Append(" AND PF.Rontott = 0");

            var command = con.CreateCommand();
            command.CommandText = SQL.ToString();
            // The adapter starts with the Rontott = 0 select, so the first Fill below reads the
            // active rows.
            DataAdapter = new SqlDataAdapter(command);

            SQL = new StringBuilder();
            SQL.Append("INSERT INTO CsGyJPrevenciosFelelosok (SzolgaltatasID,DolgozoID,Rontott)");
            SQL.Append(" VALUES (@mySzolgaltatasID,@myDolgozoID,@myRontott)");
            // Returns the new identity through the output parameter; with the adapter's default
            // UpdatedRowSource, that value is copied back into the inserted row's FelelosID.
            SQL.Append(" SELECT @myFelelosID = SCOPE_IDENTITY();");

            var ins = con.CreateCommand();
            ins.CommandText = SQL.ToString();
            ins.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            ins.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            ins.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            ins.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");
            ins.Parameters["@myFelelosID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = ins;

            SQL = new StringBuilder();
            SQL.Append("UPDATE CsGyJPrevenciosFelelosok SET SzolgaltatasID = @mySzolgaltatasID, DolgozoID = @myDolgozoID, Rontott = @myRontott ");
            SQL.Append(" WHERE FelelosID = @myFelelosID");

            var upd = con.CreateCommand();
            upd.CommandText = SQL.ToString();
            upd.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            upd.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            upd.Parameters.Add("@myRontott", SqlDbType.Int, 0, "Rontott");
            upd.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");
            // The key uses the value as originally loaded, so the WHERE matches the stored row
            // even if FelelosID was changed in memory.
            upd.Parameters["@myFelelosID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = upd;

            var del = con.CreateCommand();
            // Deleting a row through the adapter keeps it in the database with Rontott set to 1,
            // so on the next load it appears in rontottTable instead of Table.
            del.CommandText = "UPDATE CsGyJPrevenciosFelelosok SET Rontott = 1 WHERE FelelosID = @myFelelosID";
            del.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");
            // A deleted DataRow has no current version to read, so the key must come from the
            // original version.
            del.Parameters["@myFelelosID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.DeleteCommand = del;

            Table = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // Fill leaves an already open connection open, so the explicit Close is what returns
            // the connection to the closed state.
            DataAdapter.Fill(Table);
            con.Close();
            // Setting the key after Fill lets Rows.Find locate rows by FelelosID.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["FelelosID"] };

            SQL = new StringBuilder();
            SQL.Append("SELECT DISTINCT PF.FelelosID,PF.SzolgaltatasID,D.DolgozoNev as DolgozoNev,PF.DolgozoID, PF.Rontott,");
            SQL.Append("(CASE DMK.MunkakorID");

            for (int i = 0; i < synoro.Class.Szoveg.DolgozoTipusSz.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + synoro.Class.Szoveg.DolgozoTipusSz[i, 1] + "' THEN '" + synoro.Class.Szoveg.DolgozoTipusSz[i, 0] + "'");
            }

            SQL.Append(" ELSE ' '");
            SQL.Append(" END) AS MunkakorNev");
            SQL.Append(" FROM CsGyJPrevenciosFelelosok PF");
            SQL.Append(" LEFT OUTER JOIN Dolgozo D ON PF.DolgozoID = D.DolgozoID");
            SQL.Append(" LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DMK ON DMK.DolgozoID=D.DolgozoID");
            SQL.Append(" WHERE SzolgaltatasID = " + id.ToString());
            SQL.Append(" AND PF.Rontott = 1");

            command = con.CreateCommand();
            command.CommandText = SQL.ToString();
            // Only the select is replaced; the insert, update and delete commands assigned above
            // stay on the adapter.
            DataAdapter.SelectCommand = command;

            rontottTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["FelelosID"] };
        }
    }
    /// <summary>
    /// Participants of a service, loaded and written back the same way as Felelos, keyed by
    /// ResztvevoID.
    /// </summary>
    public class Resztvevo
    {
        public DataTable Table;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;

        public Resztvevo(int id, SqlConnection con)
        {
            StringBuilder SQL = new StringBuilder();

            // Client details come from the client view, and the settlement comes from the client's
            // primary, non-voided address. Rows without such an address still appear, with a null
            // Telepules.
            SQL.Append("SELECT PR.ResztvevoID, PR.SzolgaltatasID, Ellatott, PR.ForgalmiNaploID AS ForgalmiNaploID, U.AnyjaNeve as AnyjaNeve, PR.Rontott,");
            SQL.Append(" U.TajSzam as TAJSzam, U.SzulIdoS as SzulIdo, U.UgyfelNev as UgyfelNev, PR.UgyfelID as UgyfelID,CT.TelepulesNev AS Telepules");
            SQL.Append(" FROM CsGyJPrevenciosResztvevok PR");
            SQL.Append(" LEFT OUTER JOIN CsGyJForgNaplo FN ON FN.NaploID = PR.ForgalmiNaploID");
            SQL.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = PR.UgyfelID");
            SQL.Append(" LEFT OUTER JOIN SzeUgyfelCim UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott = 0");
            SQL.Append(" LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID");
            SQL.Append(" WHERE SzolgaltatasID = " + id.ToString());
            // Only active participants go into Table; voided ones are read later into
            // rontottTable.
            SQL.Append(" AND PR.Rontott = 0");

            var command = con.CreateCommand();
            command.CommandText = SQL.ToString();
            DataAdapter = new SqlDataAdapter(command);

            SQL = new StringBuilder();
            SQL.Append("INSERT INTO CsGyJPrevenciosResztvevok (SzolgaltatasID,UgyfelID,ForgalmiNaploID,Ellatott,Rontott)");
            SQL.Append(" VALUES (@mySzolgaltatasID,@myUgyfelID,@myForgalmiNaploID,@myEllatott,@myRontott)");
            SQL.Append(" SELECT @myResztvevoID = SCOPE_IDENTITY();");

            var ins = con.CreateCommand();
            ins.CommandText = SQL.ToString();
            ins.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            ins.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            ins.Parameters.Add("@myForgalmiNaploID", SqlDbType.Int, 0, "ForgalmiNaploID");
            ins.Parameters.Add("@myEllatott", SqlDbType.Bit, 0, "Ellatott");
            ins.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            ins.Parameters.Add("@myResztvevoID", SqlDbType.Int, 0, "ResztvevoID");
            // As with Felelos, the output value carries the new ResztvevoID back to the inserted
            // row.
            ins.Parameters["@myResztvevoID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = ins;

            SQL = new StringBuilder();
            SQL.Append("UPDATE CsGyJPrevenciosResztvevok SET SzolgaltatasID = @mySzolgaltatasID, UgyfelID = @myUgyfelID, ForgalmiNaploID = @myForgalmiNaploID, ");
            SQL.Append("Ellatott = @myEllatott, Rontott = @myRontott WHERE ResztvevoID = @myResztvevoID");

            var upd = con.CreateCommand();
            upd.CommandText = SQL.ToString();
            upd.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            upd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            upd.Parameters.Add("@myForgalmiNaploID", SqlDbType.Int, 0, "ForgalmiNaploID");
            upd.Parameters.Add("@myEllatott", SqlDbType.Bit, 0, "Ellatott");
            upd.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            upd.Parameters.Add("@myResztvevoID", SqlDbType.Int, 0, "ResztvevoID");
            // Matching on the original key keeps the update aimed at the stored row.
            upd.Parameters["@myResztvevoID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = upd;

            var del = con.CreateCommand();
            // The participant stays in the table with Rontott = 1 rather than being removed.
            del.CommandText = "UPDATE CsGyJPrevenciosResztvevok SET Rontott = 1 WHERE ResztvevoID = @myResztvevoID";
            del.Parameters.Add("@myResztvevoID", SqlDbType.Int, 0, "ResztvevoID");
            del.Parameters["@myResztvevoID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.DeleteCommand = del;

            Table = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            // Keyed by ResztvevoID so rows can be found by their identity.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ResztvevoID"] };

            //ROntott résztvevők:

            SQL = new StringBuilder();
            SQL.Append("SELECT PR.ResztvevoID, PR.SzolgaltatasID, Ellatott, PR.ForgalmiNaploID AS ForgalmiNaploID, U.AnyjaNeve as AnyjaNeve, PR.Rontott,");
            SQL.Append(" U.TajSzam as TAJSzam, U.SzulIdoS as SzulIdo, U.UgyfelNev as UgyfelNev, PR.UgyfelID as UgyfelID,CT.TelepulesNev AS Telepules");
            SQL.Append(" FROM CsGyJPrevenciosResztvevok PR");
            SQL.Append(" LEFT OUTER JOIN CsGyJForgNaplo FN ON FN.NaploID = PR.ForgalmiNaploID");
            SQL.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = PR.UgyfelID");
            SQL.Append(" LEFT OUTER JOIN SzeUgyfelCim UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott = 0");
            SQL.Append(" LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID");
            SQL.Append(" WHERE SzolgaltatasID = " + id.ToString());
            SQL.Append(" AND PR.Rontott = 1");

            command = con.CreateCommand();
            command.CommandText = SQL.ToString();
            // Swapping the select leaves the write commands in place for both tables.
            DataAdapter.SelectCommand = command;

            rontottTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // The same open-then-close pattern leaves the connection closed when the constructor
            // ends.
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["ResztvevoID"] };

        }
    }
}
