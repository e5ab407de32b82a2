/*
 * Loads the participants of one prevention service into Table and prepares a SqlDataAdapter to
 * write them back. Each row shows the client's identifying data and the town of their primary,
 * non-cancelled address. Only SzolgaltatasID, UgyfelID, ForgalmiNaploID and Ellatott are written
 * back. The other columns come from joins and are display-only. The constructor builds the select
 * and the three write commands, fills Table and keys it on ResztvevoID.
 */
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class Resztvevo
    {
        public DataTable Table;
        public SqlDataAdapter DataAdapter;
        public Resztvevo(int id, SqlConnection con)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The aliases rename view columns, e.g. SzulIdoS appears as SzulIdo and TajSzam as
            // TAJSzam. Code reading Table must use these alias names.
            sb.Append("SELECT PR.ResztvevoID, PR.SzolgaltatasID, Ellatott, PR.ForgalmiNaploID AS ForgalmiNaploID, U.AnyjaNeve as AnyjaNeve,");
            sb.Append(" U.TajSzam as TAJSzam, U.SzulIdoS as SzulIdo, U.UgyfelNev as UgyfelNev, PR.UgyfelID as UgyfelID,CT.TelepulesNev AS Telepules");
            sb.Append(" FROM CsGyJPrevenciosResztvevok PR");
            sb.Append(" LEFT OUTER JOIN CsGyJForgNaplo FN ON FN.NaploID = PR.ForgalmiNaploID");
            sb.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = PR.UgyfelID");
            // Only an address with Elsodleges = 1 and Rontott = 0 supplies the town. A client
            // without one still loads, with Telepules NULL.
            sb.Append(" LEFT OUTER JOIN SzeUgyfelCim UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott = 0");
            sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID");
            // The int id is inlined as digits. The unqualified SzolgaltatasID resolves to PR.
            sb.Append(" WHERE SzolgaltatasID = " + id.ToString());

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            DataAdapter = new SqlDataAdapter(cmd);

            sb = new System.Text.StringBuilder();
            sb.Append("INSERT INTO CsGyJPrevenciosResztvevok (SzolgaltatasID,UgyfelID,ForgalmiNaploID,Ellatott)");
            sb.Append(" VALUES (@mySzolgaltatasID,@myUgyfelID,@myForgalmiNaploID,@myEllatott)");
            // The new identity flows back through @myResztvevoID into the ResztvevoID column of
            // the inserted row during Update.
            sb.Append(" SELECT @myResztvevoID = SCOPE_IDENTITY();");
            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            // UgyfelID is bound as Int here, so the row's UgyfelID value must be convertible to an
            // integer when Update runs.
            cmd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmd.Parameters.Add("@myForgalmiNaploID", SqlDbType.Int, 0, "ForgalmiNaploID");
            cmd.Parameters.Add("@myEllatott", SqlDbType.Bit, 0, "Ellatott");
            cmd.Parameters.Add("@myResztvevoID", SqlDbType.Int, 0, "ResztvevoID");
            cmd.Parameters["@myResztvevoID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = cmd;

            sb = new System.Text.StringBuilder();
            sb.Append("UPDATE CsGyJPrevenciosResztvevok SET SzolgaltatasID = @mySzolgaltatasID, UgyfelID = @myUgyfelID, ForgalmiNaploID = @myForgalmiNaploID, ");
            sb.Append("Ellatott = @myEllatott WHERE ResztvevoID = @myResztvevoID");
            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.Add("@mySzolgaltatasID", SqlDbType.Int, 0, "SzolgaltatasID");
            cmd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmd.Parameters.Add("@myForgalmiNaploID", SqlDbType.Int, 0, "ForgalmiNaploID");
            cmd.Parameters.Add("@myEllatott", SqlDbType.Bit, 0, "Ellatott");
            cmd.Parameters.Add("@myResztvevoID", SqlDbType.Int, 0, "ResztvevoID");
            // The update is matched on the original ResztvevoID, so in-memory key edits do not
            // redirect it.
            cmd.Parameters["@myResztvevoID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = cmd;

            cmd = con.CreateCommand();
            cmd.CommandText = "DELETE FROM CsGyJPrevenciosResztvevok WHERE ResztvevoID = @myResztvevoID";
            cmd.Parameters.Add("@myResztvevoID", SqlDbType.Int, 0, "ResztvevoID");
            // Deleted rows carry only original values, so the key must come from
            // DataRowVersion.Original.
            cmd.Parameters["@myResztvevoID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmd;

            Table = new DataTable();
            // The connection is opened only when closed. It is always closed after a successful
            // Fill, even if the caller passed it open.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            // The key lets Table.Rows.Find locate a participant by ResztvevoID. It needs that
            // column to be unique and non-null after Fill.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ResztvevoID"] };
        }
    }
}
