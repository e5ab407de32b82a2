/*
 * Loads instalment records from HSNYReszletFizetes under the options held in ClsHSNYReszFizParam.
 * The constructor builds the query from those flags: a payer filter, an unpaid-only filter and a
 * due-date range. Client details are joined in only when no payer filter is set. The constructor
 * can attach insert and update commands and then fills the inherited table. Get_AktRow finds a row
 * by ID, and Insert_New_Row adds a new unpaid instalment.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    /// <summary>
    /// Query options; UgyfelID and the two dates are read only when their matching flag is true.
    /// </summary>
    public class ClsHSNYReszFizParam
    {
        public bool OnlyNotNull { get; set; }
        public bool UpdateIs { get; set; }
        /// <summary>
        /// When true, rows are filtered by UgyfelID and the client detail columns and joins are
        /// left out.
        /// </summary>
        public bool bFizetoID { get; set; }
        public int UgyfelID { get; set; }
        public bool bDatum { get; set; }
        public DateTime TolDatum { get; set; }
        public DateTime IgDatum { get; set; }

        /// <summary>
        /// By default all four flags are false: no filters, client details joined, and no insert or
        /// update commands.
        /// </summary>
        public ClsHSNYReszFizParam()
        {
            bool bOptValue = false;

            bDatum = bFizetoID = bOptValue;
            UpdateIs = OnlyNotNull = bOptValue;
        }
    }

    public class ClsHSNYReszletFizetes : ClsTableBase
    {
        /// <summary>
        /// Called from the constructor only when UpdateIs is set.
        /// </summary>
        private void UpdateIs()
        {
            StringBuilder szoveg = new StringBuilder();
            szoveg.AppendLine("INSERT INTO HSNYReszletFizetes (UgyfelID,Mikor,EsedekesDatum");
            szoveg.AppendLine(",ReszDij,Hatralek,FizetDatum,FulltFizetve)");
            szoveg.AppendLine("VALUES (@myUgyfelID,@myMikor,@myEsedekesDatum,@myReszDij,@myHatralek");
            szoveg.AppendLine(",@myFizetDatum,@myFulltFizetve)");
            // SCOPE_IDENTITY comes back through the output parameter mapped to HSNYReszFizetesID,
            // so an inserted row receives its database ID.
            szoveg.AppendLine(" SELECT @myHSNYReszFizetesID = SCOPE_IDENTITY(); ");

            SqlCommand Sqlcommand = con.CreateCommand();

            Sqlcommand.CommandText = szoveg.ToString();
            Sqlcommand.Parameters.Add("@myHSNYReszFizetesID", SqlDbType.Int, 0, "HSNYReszFizetesID");
            Sqlcommand.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            Sqlcommand.Parameters.Add("@myMikor", SqlDbType.DateTime, 1, "Mikor");
            Sqlcommand.Parameters.Add("@myEsedekesDatum", SqlDbType.DateTime, 1, "EsedekesDatum");
            Sqlcommand.Parameters.Add("@myReszDij", SqlDbType.Decimal, 1, "ReszDij");
            Sqlcommand.Parameters.Add("@myHatralek", SqlDbType.Decimal, 1, "Hatralek");
            Sqlcommand.Parameters.Add("@myFizetDatum", SqlDbType.DateTime, 1, "FizetDatum");
            Sqlcommand.Parameters.Add("@myFulltFizetve", SqlDbType.Bit, 1, "FulltFizetve");
            Sqlcommand.Parameters["@myHSNYReszFizetesID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = Sqlcommand;

            szoveg = new StringBuilder();
            szoveg.AppendLine("UPDATE HSNYReszletFizetes SET UgyfelID=@myUgyfelID,Mikor=@myMikor,EsedekesDatum=@myEsedekesDatum,ReszDij=@myReszDij,Hatralek=@myHatralek");
            szoveg.AppendLine(",FizetDatum=@myFizetDatum,FulltFizetve=@myFulltFizetve");
            szoveg.AppendLine("WHERE HSNYReszFizetesID = @myHSNYReszFizetesID");

            SqlCommand SqlUpdatecommand = con.CreateCommand();

            SqlUpdatecommand.CommandText = szoveg.ToString();
            SqlUpdatecommand.Parameters.Add("@myHSNYReszFizetesID", SqlDbType.Int, 0, "HSNYReszFizetesID");
            SqlUpdatecommand.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            SqlUpdatecommand.Parameters.Add("@myMikor", SqlDbType.DateTime, 1, "Mikor");
            SqlUpdatecommand.Parameters.Add("@myEsedekesDatum", SqlDbType.DateTime, 1, "EsedekesDatum");
            SqlUpdatecommand.Parameters.Add("@myReszDij", SqlDbType.Decimal, 1, "ReszDij");
            SqlUpdatecommand.Parameters.Add("@myHatralek", SqlDbType.Decimal, 1, "Hatralek");
            SqlUpdatecommand.Parameters.Add("@myFizetDatum", SqlDbType.DateTime, 1, "FizetDatum");
            SqlUpdatecommand.Parameters.Add("@myFulltFizetve", SqlDbType.Bit, 1, "FulltFizetve");
            Sqlcommand.Parameters["@myHSNYReszFizetesID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = SqlUpdatecommand;
        }

        /// <summary>
        /// Searches the rows one by one; returns null when no row has the ID, so callers must check
        /// for that.
        /// </summary>
        public DataRow Get_AktRow(int keresemID)
        {
            foreach (DataRow DTrow in DTdataTable.Rows)
            {
                int Id = Convert.ToInt32(DTrow["HSNYReszFizetesID"]);

                if (Id == keresemID)
                {
                    return DTrow;
                }
            }

            return null;
        }

        public ClsHSNYReszletFizetes(ClsHSNYReszFizParam myParam, SqlConnection _con) : base(_con)
        {
            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("SELECT HSNYReszFizetesID,RF.UgyfelID,Mikor,EsedekesDatum");
            szoveg.AppendLine(",ReszDij,Hatralek,FizetDatum,FulltFizetve");
            if(!myParam.bFizetoID)
            {
                szoveg.AppendLine(",UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Mobil,Telefon,EMail");
            }
            szoveg.AppendLine("FROM HSNYReszletFizetes AS RF");
            // The LEFT OUTER joins keep instalments whose client has no detail or address row,
            // with those columns left null.
            if (!myParam.bFizetoID)
            {
                szoveg.AppendLine("LEFT OUTER JOIN HSNYUgyfelAdatok EUA ON EUA.UgyfelID = RF.UgyfelID");
                szoveg.AppendLine("LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            }
            // The 1=1 lets every optional condition start with AND; with only OnlyNotNull set, the
            // clause becomes WHERE 1=1 AND FulltFizetve=0.
            szoveg.AppendLine("WHERE 1=1");

            if (myParam.bFizetoID)
            {
                szoveg.AppendLine(string.Format("AND RF.UgyfelID={0}", myParam.UgyfelID));
            }
            if (myParam.OnlyNotNull)
            {
                szoveg.AppendLine(string.Format("AND FulltFizetve=0"));
            }
            if (myParam.bDatum)
            {
                // BETWEEN includes both ends and compares full date-time values.
                szoveg.AppendLine(string.Format("AND (EsedekesDatum BETWEEN @myTolDatum AND @myIgDatum)"));
            }


            SqlCommand Sqlcommand = con.CreateCommand();

            Sqlcommand.CommandText = szoveg.ToString();

            SDAdataAdapter = new SqlDataAdapter(Sqlcommand);

            // The parameters are added only when the range is used, because only then does the
            // query name them.
            if (myParam.bDatum)
            {
                Sqlcommand.Parameters.Add("@myTolDatum", SqlDbType.DateTime, 1).Value = myParam.TolDatum;
                Sqlcommand.Parameters.Add("@myIgDatum", SqlDbType.DateTime, 1).Value = myParam.IgDatum;
            }

            if(myParam.UpdateIs)
                UpdateIs();

            DTdataTable = new DataTable();
            if (con.State == ConnectionState.Closed) con.Open();
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
        }

        /// <summary>
        /// The temporary ID equals the current highest ID, or 0 on an empty table, and the insert
        /// command's output parameter replaces it. The whole amount starts as outstanding, the paid
        /// flag starts false, and FizetDatum is left unset.
        /// </summary>
        public void Insert_New_Row(int _UgyfelID, DateTime _EsedekesDatum, decimal _ReszDij)
        {
            int uzId = 0;

            foreach (DataRow DTrow in DTdataTable.Rows)
            {
                int Id = Convert.ToInt32(DTrow["HSNYReszFizetesID"]);

                if (Id > uzId)
                {
                    uzId = Id;
                }
            }

            DataRow ujsor = DTdataTable.NewRow();
            ujsor["HSNYReszFizetesID"] = uzId;
            ujsor["UgyfelID"] = _UgyfelID;
            ujsor["Mikor"] = DateTime.Now;
            ujsor["EsedekesDatum"] = _EsedekesDatum;
            ujsor["ReszDij"] = _ReszDij;
            ujsor["Hatralek"] = _ReszDij;
            ujsor["FulltFizetve"] = false;

            DTdataTable.Rows.Add(ujsor);
        }

       

    }
}
