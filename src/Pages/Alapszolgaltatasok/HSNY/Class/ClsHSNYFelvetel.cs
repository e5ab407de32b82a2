/*
 * Reads client admission records from HSNYFelvetel into the inherited table and adapter. The
 * connection-only constructor loads every record whose Megszunt and rontott flags are both 0. The
 * other constructor loads one record by ID and works out who pays and which fee applies on a given
 * care date. Both open the connection only if it is closed and close it after filling. Both set
 * Talalt only when exactly one row comes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYFelvetel : ClsTableBase
    {
        public int UgyfelID { get; private set; }
        public int FizetDijatID { get; private set; }
        public decimal Income { get; private set; }
        public decimal SzemTerDij { get; private set; }
        public bool IngyenHSNY { get; private set; }
        public bool FulltFizet { get; private set; }
        public bool EtkezestIsKer { get; private set; }
        public DateTime valtkezd { get; private set; }
        /// <summary>
        /// True only when the query returned exactly one row; when it is false, the second
        /// constructor leaves every other property at its default.
        /// </summary>
        public bool Talalt { get; private set; }

        public ClsHSNYFelvetel(SqlConnection _con) : base(_con)
        {
            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("SELECT HSNYFelvetelID,UgyfelID");
            szoveg.AppendLine("FROM HSNYFelvetel");
            szoveg.AppendLine("WHERE Megszunt=0 AND rontott=0");

            SqlCommand Sqlcommand = con.CreateCommand();
            Sqlcommand.CommandText = szoveg.ToString();
            SDAdataAdapter = new SqlDataAdapter(Sqlcommand);

            Talalt = false;
            DTdataTable = new DataTable();
            if (con.State == ConnectionState.Closed) con.Open();
            // Two or more active records still leave Talalt false, even though the table then
            // holds all of them.
            if (SDAdataAdapter.Fill(DTdataTable) == 1) Talalt = true;
            con.Close();
        }

        public ClsHSNYFelvetel(int _HSNYFelvID, DateTime _EllatDate, SqlConnection _con) : base(_con)
        {
            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("SELECT HSNYFelvetelID,UgyfelID,SzemTerDij,Income,IngyenHSNY,EtkezestIsKer,MasFizetDijat,MasFizetDijatID,FizetoKezd");
            // A missing end date becomes a far-future date, so the upper-bound test below treats
            // an open-ended payer period as still running.
            szoveg.AppendLine(",ISNULL(FizetoVege,'2082.01.01') AS FizetoVege,AktMegszunt,AktIncome,AktSzemTerDij,AktIngyenHSNY,AktMasFizetDijat,AktMasFizetDijatID,AktFulltFizet");
            szoveg.AppendLine(",Fellebbezett,FellebbSzemTerDij");
            szoveg.AppendLine("FROM HSNYFelvetel");
            szoveg.AppendLine(string.Format("WHERE HSNYFelvetelID={0} AND rontott=0", _HSNYFelvID));

            SqlCommand Sqlcommand = con.CreateCommand();
            Sqlcommand.CommandText = szoveg.ToString();
            SDAdataAdapter  = new SqlDataAdapter(Sqlcommand);

            Talalt = false;
            DTdataTable = new DataTable();
            if (con.State == ConnectionState.Closed) con.Open();
            if (SDAdataAdapter.Fill(DTdataTable) == 1) Talalt = true;
            con.Close();

            if (Talalt)
            {
                DataRow row = DTdataTable.Rows[0];

                // The client is the payer by default; FizetDijatID changes only when another
                // payer's period covers the care date.
                UgyfelID = FizetDijatID = Convert.ToInt32(row["UgyfelID"]);
                Income = Convert.ToDecimal(row["Income"]);
                EtkezestIsKer = (bool)row["EtkezestIsKer"];
                IngyenHSNY = (bool)row["IngyenHSNY"];
                FulltFizet = (bool)row["AktFulltFizet"];

                // Free care sets the fee to zero, even when an appealed fee is stored.
                if(IngyenHSNY)
                {
                    SzemTerDij = 0;
                } else
                {
                    SzemTerDij = Convert.ToDecimal(row["SzemTerDij"]);

                    // An appeal replaces the calculated fee with the appealed one.
                    if ((bool)row["Fellebbezett"])
                        SzemTerDij = Convert.ToDecimal(row["FellebbSzemTerDij"]);
                }

                if ((bool)row["MasFizetDijat"])
                {
                    DateTime fizetoKezdDate = Convert.ToDateTime(row["FizetoKezd"]);
                    DateTime fizetoVegeDate = Convert.ToDateTime(row["FizetoVege"]);

                    // Both bounds are inclusive, so care on the other payer's first or last day is
                    // billed to that payer; outside the period the client stays the payer.
                    if (_EllatDate >= fizetoKezdDate && _EllatDate <= fizetoVegeDate)
                        FizetDijatID = Convert.ToInt32(row["MasFizetDijatID"]);
                }
            }
        }
    }
}
