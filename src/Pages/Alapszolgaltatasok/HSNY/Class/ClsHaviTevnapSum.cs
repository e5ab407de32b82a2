/*
 * Handles the monthly roll-up of activity log entries in HSNYTevNap through their Feladva flag.
 * The date constructor loads, for the month of mikor, the unposted time summed per admission and
 * client, together with the client's personal data. Set_Feladva then marks one admission's entries
 * for that month as posted, and Set_Nem_Feladva clears the flag for the whole month. The
 * connection-only constructor loads nothing and is there so the two setters can be called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHaviTevnapSum:ClsTableBase
    {
        public void Set_Feladva(int ellatID, DateTime mikor)
        {
            StringBuilder sb=new StringBuilder();
            sb.AppendLine("UPDATE HSNYTevNap SET Feladva=1");
            // Both YEAR and MONTH are compared, so the same month in another year is untouched,
            // and entries already posted are skipped.
            sb.AppendLine("WHERE Feladva=0 AND YEAR(Datum)=YEAR(@mydatum) AND MONTH(Datum)=MONTH(@mydatum)");
            sb.AppendLine("AND HSNYFelvID=@myellatID");
            var myCmd = con.CreateCommand();
            myCmd.CommandText = sb.ToString();
            myCmd.Parameters.Add("@mydatum", SqlDbType.DateTime,1).Value = mikor;
            myCmd.Parameters.Add("@myellatID", SqlDbType.Int).Value = ellatID;
            if (con.State != ConnectionState.Open) con.Open();
            myCmd.ExecuteNonQuery();
            con.Close();
        }
        public void Set_Nem_Feladva(DateTime mikor)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("UPDATE HSNYTevNap SET Feladva=0");
            // Unlike Set_Feladva, this has no admission filter, so it reopens every entry of the
            // month.
            sb.AppendLine("WHERE Feladva=1 AND YEAR(Datum)=YEAR(@mydatum) AND MONTH(Datum)=MONTH(@mydatum)");
            var myCmd = con.CreateCommand();
            myCmd.CommandText = sb.ToString();
            myCmd.Parameters.Add("@mydatum", SqlDbType.DateTime, 1).Value = mikor;
            if (con.State != ConnectionState.Open) con.Open();
            myCmd.ExecuteNonQuery();
            con.Close();
        }
        public ClsHaviTevnapSum(DateTime mikor, SqlConnection _con) : base(_con)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT TN.*,SU.Vez_Nev,SU.Uto_Nev,SU.SzulIdo,SU.AnyjaVezNev,SU.AnyjaUtoNev,SU.TAJSzam FROM");
            // The summed idohossz, which the export shows under a minutes heading, is divided by
            // 60 for each admission and client.
            sb.AppendLine("(SELECT HSNYFelvID,TNB.UgyfelID,SUM(idohossz)/60 AS rafordido");
            sb.AppendLine("FROM HSNYTevNap TNB");
            sb.AppendLine("LEFT JOIN HSNYFelvetel AS HF ON HF.HSNYFelvetelID=TNB.HSNYFelvID");
            // Because HF.rontott is tested in WHERE, the LEFT JOIN acts as an inner join. Entries
            // without an admission row, or whose rontott is not 0, are left out.
            sb.AppendLine("WHERE Feladva=0 AND YEAR(Datum)=YEAR(@mydatum) AND MONTH(Datum)=MONTH(@mydatum) AND HF.rontott=0");
            sb.AppendLine("GROUP BY HSNYFelvID,TNB.UgyfelID) AS TN");
            // The LEFT JOIN keeps totals whose client has no SzeUgyfel row; their personal fields
            // come back as NULL.
            sb.AppendLine("LEFT JOIN SzeUgyfel AS SU ON SU.UgyfelID = TN.UgyfelID");
            var myCmd = con.CreateCommand();
            myCmd.CommandText = sb.ToString();
            myCmd.Parameters.Add("@mydatum", SqlDbType.DateTime,1).Value=mikor;
            var myda = new SqlDataAdapter(myCmd);
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            myda.Fill(DTdataTable);
            con.Close();
        }
        public ClsHaviTevnapSum(SqlConnection _con) : base(_con)
        {}
    }
}
