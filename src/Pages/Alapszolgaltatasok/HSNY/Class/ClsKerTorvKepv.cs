/*
 * Loads the name, mobile, phone, e-mail and address of each person tied to the given UgyfelID as
 * SzuloID or GyamGondnokID in SzulokGyamVagyonkez into DTDataTable, sorted by UgyfelNevTitu; zero
 * IDs and rows whose Rontott is not 0 are skipped, and all the work happens in the constructor.
 */
using System.Data;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsKerTorvKepv : ClsTableBase
	{
		public DataTable DTDataTable { get; set; }

        public ClsKerTorvKepv(int UgyfelID, SqlConnection _con) : base(_con)
		{
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

            strSQL.AppendLine($"SELECT UgyfelNevTitu,Mobil,Telefon,EMail,UgyfelCim");
            strSQL.AppendLine($"FROM EtkUgyfelAdatokCimmel AS K");
            strSQL.AppendLine($"WHERE K.UgyfelID IN");
            strSQL.AppendLine($"(SELECT SzuloID FROM SzulokGyamVagyonkez AS VK1 WHERE VK1.UgyfelID={UgyfelID} AND SzuloID>0 AND Rontott=0");
            // The union gathers IDs from both columns, and the IN test matches each
            // EtkUgyfelAdatokCimmel row at most once, however often its ID appears.
            strSQL.AppendLine($"UNION");
            strSQL.AppendLine($"SELECT GyamGondnokID AS SzuloID FROM SzulokGyamVagyonkez AS VK2 WHERE VK2.UgyfelID={UgyfelID}");
            strSQL.AppendLine($"AND GyamGondnokID>0 AND Rontott=0");
            strSQL.AppendLine($") ORDER BY UgyfelNevTitu");
            SqlCommand myComm = con.CreateCommand();
            myComm.CommandText = strSQL.ToString();
            SqlDataAdapter sda = new SqlDataAdapter(myComm);
            DTDataTable = new DataTable();

            // The connection is opened only if it is not already open, and it is closed after a
            // successful fill.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            sda.Fill(DTDataTable);
            con.Close();
        }
    }
}
