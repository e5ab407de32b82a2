/*
 * Finds one open case diary (no closing date) of the given service kind in which the client is
 * either the main client or a listed family member. On a match talalt is set and the diary id and
 * serial number are kept as strings; otherwise both stay empty.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class ClsUgyfelEsetNaploja
    {
        public bool talalt;
        public string esetID = "";
        public string esetSorszam = "";

        public ClsUgyfelEsetNaploja(string UgyfelID, int SzolgalaltVagyKozpont, System.Data.SqlClient.SqlConnection con)
        {
            System.Text.StringBuilder sqlSb = new System.Text.StringBuilder();
            sqlSb.Append("SELECT TOP 1 EN.EsetNaploID,EN.NaploSorszam FROM CsGyJEsetnaplo EN");
            sqlSb.Append(string.Format(" WHERE EN.ZarasDatuma IS NULL AND SzolgalatVagyKozpont = {0} AND", SzolgalaltVagyKozpont));
            sqlSb.Append(" ( (EN.UgyfelID=@myUgyfelID) OR");
            sqlSb.Append(" (EN.EsetNaploID IN (SELECT EsetNaploID FROM CsGyJEsetNaploCsalTagokAdat CsA");
            sqlSb.Append(" WHERE CsA.CsalTagID=@myUgyfelID)))");
            System.Data.SqlClient.SqlCommand comm = con.CreateCommand();
            comm.CommandText = sqlSb.ToString();
            // A null client id is sent as DBNull; an equality test with NULL matches no row, so
            // talalt then stays false.
            comm.Parameters.AddWithValue("@myUgyfelID", (object)UgyfelID ?? System.DBNull.Value);

            System.Data.SqlClient.SqlDataAdapter SDA = new System.Data.SqlClient.SqlDataAdapter(comm);
            System.Data.DataTable DT = new System.Data.DataTable();

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // TOP 1 caps the result at one row, so Fill returning 1 means a match and 0 means
            // none; with no ORDER BY, which diary is picked among several matches is up to the
            // server.
            if (SDA.Fill(DT) == 1)
            {
                this.talalt = true;
            }
            con.Close();

            if (this.talalt)
            {
                this.esetID = DT.Rows[0]["EsetNaploID"].ToString();
                this.esetSorszam = DT.Rows[0]["NaploSorszam"].ToString();
            }
        }
    }
}
