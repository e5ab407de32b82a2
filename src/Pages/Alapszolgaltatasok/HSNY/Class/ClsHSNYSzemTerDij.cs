/*
 * Reads the personal fee records of one care admission from HSNYSzemTerDij and prepares them to be
 * written back, using the connection, adapter and table inherited from ClsTableBase. Load_table
 * fills DTdataTable, optionally keeping only records dated on or before the service date. When
 * UpdateIs is set, Load_table also attaches insert and update commands so edited rows can be saved
 * through the adapter. The dated constructor then exposes the first qualifying record through
 * Talalt, valtkezd, SzemTerDij, IngyenHSNY and FulltFizet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYSzemTerDij :ClsTableBase
    {
        int HSNYFelvetelID;
        bool UpdateIs;
        DateTime EllatDate;
        public decimal SzemTerDij { get; private set; }
        public bool IngyenHSNY { get; private set; }
        public bool FulltFizet { get; private set; }
        public DateTime valtkezd { get; private set; }
        public bool Talalt { get; private set; }
        /// <summary>
        /// Parameters are bound to source column names, so the adapter copies each row's values
        /// into them when it runs a command.
        /// </summary>
        void UpdateInsertIs()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("INSERT INTO HSNYSzemTerDij (HSNYFelvetelID,Mikor,SzemTerDijDatum");
            sb.AppendLine(",SzemTerDij,IngyenHSNY,FulltFizet)");
            sb.AppendLine("VALUES (@myHSNYFelvetelID,@myMikor,@mySzemTerDijDatum,@mySzemTerDij,@myIngyenHSNY");
            sb.AppendLine(",@myFulltFizet)");
            // SCOPE_IDENTITY returns the identity created by this insert. The output parameter,
            // mapped to HSNYSzemTerDijID, carries it back into the row.
            sb.AppendLine(" SELECT @myHSNYSzemTerDijID = SCOPE_IDENTITY(); ");

            var myInsCmd = con.CreateCommand();
            myInsCmd.CommandText = sb.ToString();
            myInsCmd.Parameters.Add("@myHSNYSzemTerDijID", SqlDbType.Int, 0, "HSNYSzemTerDijID");
            myInsCmd.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int, 0, "HSNYFelvetelID");
            myInsCmd.Parameters.Add("@myMikor", SqlDbType.DateTime, 1, "Mikor");
            myInsCmd.Parameters.Add("@mySzemTerDijDatum", SqlDbType.DateTime, 1, "SzemTerDijDatum");
            myInsCmd.Parameters.Add("@mySzemTerDij", SqlDbType.Decimal, 1, "SzemTerDij");
            myInsCmd.Parameters.Add("@myIngyenHSNY", SqlDbType.Bit, 1, "IngyenHSNY");
            myInsCmd.Parameters.Add("@myFulltFizet", SqlDbType.Bit, 1, "FulltFizet");
            myInsCmd.Parameters["@myHSNYSzemTerDijID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = myInsCmd;
            sb = new StringBuilder();
            sb.AppendLine("UPDATE HSNYSzemTerDij SET HSNYFelvetelID=@myHSNYFelvetelID,Mikor=@myMikor,SzemTerDijDatum=@mySzemTerDijDatum");
            sb.AppendLine(",SzemTerDij=@mySzemTerDij,IngyenHSNY=@myIngyenHSNY,FulltFizet=@myFulltFizet");
            // Rows are matched by HSNYSzemTerDijID, and every other column is overwritten with the
            // row's values.
            sb.AppendLine("WHERE HSNYSzemTerDijID=@myHSNYSzemTerDijID");
            var myUpdCmd = con.CreateCommand();
            myUpdCmd.CommandText = sb.ToString();
            myUpdCmd.Parameters.Add("@myHSNYSzemTerDijID", SqlDbType.Int, 0, "HSNYSzemTerDijID");
            myUpdCmd.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int, 0, "HSNYFelvetelID");
            myUpdCmd.Parameters.Add("@myMikor", SqlDbType.DateTime, 1, "Mikor");
            myUpdCmd.Parameters.Add("@mySzemTerDijDatum", SqlDbType.DateTime, 1, "SzemTerDijDatum");
            myUpdCmd.Parameters.Add("@mySzemTerDij", SqlDbType.Decimal, 1, "SzemTerDij");
            myUpdCmd.Parameters.Add("@myIngyenHSNY", SqlDbType.Bit, 1, "IngyenHSNY");
            myUpdCmd.Parameters.Add("@myFulltFizet", SqlDbType.Bit, 1, "FulltFizet");
            myInsCmd.Parameters["@myHSNYSzemTerDijID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = myUpdCmd;
        }
        /// <summary>
        /// Adds the row to the in-memory table only and stamps Mikor with the current time. The
        /// adapter has an insert command only when UpdateIs was set.
        /// </summary>
        public void Insert_New_Row(int _HSNYFelvetelID, DateTime _SzemTerDijDatum, decimal _SzemTerDij, bool _IngyenHSNY, bool _FulltFizet)
        {
            int Ujsorazon = 0;
            // Finds the largest loaded HSNYSzemTerDijID. For example, IDs 4, 9 and 7 give 9, and
            // an empty table gives 0.
            foreach (DataRow Sor in DTdataTable.Rows)
            {
                int azon = Convert.ToInt32(Sor["HSNYSzemTerDijID"]);
                if (azon > Ujsorazon)
                    Ujsorazon = azon;
            }
            DataRow myRow = DTdataTable.NewRow();
            myRow["HSNYSzemTerDijID"] = Ujsorazon;
            myRow["HSNYFelvetelID"] = _HSNYFelvetelID;
            myRow["Mikor"] = DateTime.Now;
            myRow["SzemTerDijDatum"] = _SzemTerDijDatum;
            myRow["SzemTerDij"] = _SzemTerDij;
            myRow["IngyenHSNY"] = _IngyenHSNY;
            myRow["FulltFizet"] = _FulltFizet;
            DTdataTable.Rows.Add(myRow);
        }
        void Load_table(bool szur = false)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT HSNYSzemTerDijID,HSNYFelvetelID,Mikor,SzemTerDijDatum,SzemTerDij");
            sb.AppendLine(",IngyenHSNY,FulltFizet");
            sb.AppendLine("FROM HSNYSzemTerDij");
            sb.AppendLine("WHERE HSNYFelvetelID=@myFelvID");
            // With szur, only records dated on or before EllatDate are kept. Descending ID order
            // puts the most recently inserted record first, which is not necessarily the one with
            // the latest SzemTerDijDatum.
            if (szur) sb.AppendLine("AND SzemTerDijDatum<=@myEllatDate");
            sb.AppendLine("ORDER BY HSNYSzemTerDijID DESC");

            var myCmd = con.CreateCommand();
            myCmd.CommandText = sb.ToString();
            myCmd.Parameters.Add("@myFelvID", SqlDbType.Int).Value = HSNYFelvetelID;
            if(szur)
                myCmd.Parameters.Add("@myEllatDate", SqlDbType.DateTime, 1).Value = EllatDate;
            SDAdataAdapter = new SqlDataAdapter(myCmd);
            // The commands are attached before Fill so that the same adapter can later save the
            // loaded table.
            if (UpdateIs)
                UpdateInsertIs();
            DTdataTable = new DataTable();
            if (con.State is ConnectionState.Closed) con.Open();
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
        }
        /// <summary>
        /// Loads every fee record of the admission with no date filter and leaves Talalt and the
        /// value properties at their defaults.
        /// </summary>
        public ClsHSNYSzemTerDij(int _HSNYFelvetelID, SqlConnection _con, bool _UpdateIs = false) : base(_con)
        {
            HSNYFelvetelID = _HSNYFelvetelID;
            UpdateIs = _UpdateIs;
            Load_table();
        }
        public ClsHSNYSzemTerDij(int _HSNYFelvetelID, DateTime _EllatDate, SqlConnection _con, 
            bool _UpdateIs = false) : base(_con)
        {
            HSNYFelvetelID = _HSNYFelvetelID;
            UpdateIs = _UpdateIs;
            EllatDate =_EllatDate;
            // This is the filtered load, so only records already in effect on EllatDate are
            // considered.
            Load_table(true);
            Talalt = false;
            if (DTdataTable.Rows.Count >= 1)
            {
                Talalt = true;
                DataRow sor = DTdataTable.Rows[0];
                valtkezd = Convert.ToDateTime(sor["SzemTerDijDatum"]);
                FulltFizet = (bool)sor["FulltFizet"];
                IngyenHSNY = (bool)sor["IngyenHSNY"];
                // A free service forces the fee to 0, whatever amount is stored.
                if (IngyenHSNY)
                    SzemTerDij = 0;
                else
                    SzemTerDij = Convert.ToDecimal(sor["SzemTerDij"]);
            }
        }
    }
}
