/*
 * Loads every member row of one family (CsaladID = id) together with each member's client data,
 * relation name and primary address, and configures an adapter to insert and update HSNYCsaladTag
 * rows from that DataTable. The joined columns are for display only: the INSERT and the UPDATE
 * write just the seven HSNYCsaladTag columns. The table is keyed by TagID, which the UPDATE uses
 * to locate rows.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYCsaladTag : ClsTableBase
    {
        public int CsaladID { set; get; }

        public ClsHSNYCsaladTag(int id, SqlConnection _con)
            : base(_con)
        {
            // The id is stored as given; an id with no members simply yields an empty table.
            CsaladID = id;

            //SELECT
            StringBuilder SQL = new StringBuilder();
            SQL.AppendLine("SELECT CsT.TagID,CsT.UgyfelID,CsT.Kezdete,CsT.Vege,CsT.CsaladdalEgyuttEl,CsT.RokoniAgID,CsT.CsaladID,CsT.Oka,");
            SQL.AppendLine("U.TitulusNev,U.TitulusNelkuliNev,U.SzulIdoS,U.SzulIdo,U.AnyjaNeve,U.TAJSzam,RA.Megnevezes,UC.UgyfelCim");
            SQL.AppendLine("FROM HSNYCsaladTag CsT");
            SQL.AppendLine("LEFT OUTER JOIN HSNYUgyfelAdatok U ON CsT.UgyfelID = U.UgyfelID");
            SQL.AppendLine("LEFT OUTER JOIN SzeRokoniAg RA ON CsT.RokoniAgID = RA.RokoniAgID");
            // Only addresses flagged Elsodleges = 1 are joined. If a client has several such rows,
            // its member row repeats and setting the TagID primary key at the end throws.
            SQL.AppendLine("LEFT OUTER JOIN UgyfelCimView UC ON UC.UgyfelID = CsT.UgyfelID AND UC.Elsodleges=1");
            SQL.AppendLine("WHERE CsT.CsaladID = "+id.ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = SQL.ToString();
            SDAdataAdapter = new SqlDataAdapter(cmd);

            //INSERT
            StringBuilder SQLIN = new StringBuilder();
            // TagID is not inserted and no generated value is read back, so after Update a newly
            // added row keeps the TagID it was given in the DataTable. That value must be unique
            // and non-null because TagID is the table's primary key.
            SQLIN.AppendLine("INSERT INTO HSNYCsaladTag (UgyfelID,Kezdete,Vege,CsaladdalEgyuttEl,RokoniAgID,CsaladID,Oka)");
            SQLIN.AppendLine("VALUES (@myUgyfelID,@myKezdete,@myVege,@myCsaladdalEgyuttEl,@myRokoniAgID,@myCsaladID,@myOka)");
            SqlCommand cmdIn = con.CreateCommand();
            cmdIn.CommandText = SQLIN.ToString();
            // Add the parameters for the InsertCommand.
            cmdIn.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmdIn.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            cmdIn.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            cmdIn.Parameters.Add("@myCsaladdalEgyuttEl", SqlDbType.Bit, 0, "CsaladdalEgyuttEl");
            cmdIn.Parameters.Add("@myRokoniAgID", SqlDbType.Int, 0, "RokoniAgID");
            cmdIn.Parameters.Add("@myCsaladID", SqlDbType.Int, 0, "CsaladID");
            cmdIn.Parameters.Add("@myOka", SqlDbType.VarChar, 50, "Oka");
            SDAdataAdapter.InsertCommand = cmdIn;

            //UPDATE
            StringBuilder SQLUP = new StringBuilder();
            SQLUP.AppendLine("UPDATE HSNYCsaladTag SET UgyfelID = @myUgyfelID, Kezdete = @myKezdete, Vege = @myVege,");
            SQLUP.AppendLine("CsaladdalEgyuttEl = @myCsaladdalEgyuttEl, RokoniAgID = @myRokoniAgID, CsaladID = @myCsaladID,Oka = @myOka ");
            SQLUP.AppendLine("WHERE TagID = @myTagID");
            SqlCommand cmdUp = con.CreateCommand();
            cmdUp.CommandText = SQLUP.ToString();
            // Add the parameters for the UpdateCommand.
            cmdUp.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmdUp.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            cmdUp.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            cmdUp.Parameters.Add("@myCsaladdalEgyuttEl", SqlDbType.Bit, 0, "CsaladdalEgyuttEl");
            cmdUp.Parameters.Add("@myRokoniAgID", SqlDbType.Int, 0, "RokoniAgID");
            cmdUp.Parameters.Add("@myCsaladID", SqlDbType.Int, 0, "CsaladID");
            cmdUp.Parameters.Add("@myOka", SqlDbType.VarChar, 50, "Oka");
            cmdUp.Parameters.Add("@myTagID", SqlDbType.Int, 0, "TagID");
            // The Original version keeps the WHERE pointing at the loaded row; TagID itself is not
            // in the SET list.
            cmdUp.Parameters["@myTagID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = cmdUp;

            //az adatfeltöltés
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            // No DeleteCommand is set, so rows deleted from this table cannot be saved through
            // this adapter.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["TagID"] };
        }
    }
}
