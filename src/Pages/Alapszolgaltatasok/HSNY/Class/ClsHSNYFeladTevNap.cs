/*
 * Holds monthly service-day records (HSNYFeladTevNap) and the payments made against them
 * (HSNYFizetes) in the base class's DataTable and adapter. ClsHSNYFeladTNparams carries switches
 * and values. ClsHSNYFeladTevNap turns them into a select with optional joins and filters, fills
 * its table and, when UpdateIs is set, gives the adapter insert and update commands. New rows are
 * added in memory with a provisional max-plus-one ID and reach the database only through those
 * adapter commands, while Delete_Full_Month deletes directly in the database. ClsHSNYFizetes loads
 * payments with client data and service dates in the same way, always with write commands.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    /// <summary>
    /// Each b-flag turns on one WHERE clause that reads the value property beside it: bFizetoID
    /// with FizetoID, bDatum and bLejart with DTDatum, bDatumSzur with DTdatumtol and DTdatumig.
    /// LoadUgyfel and LoadFizeto add joined client columns, and UpdateIs adds write commands.
    /// </summary>
    public class ClsHSNYFeladTNparams
    {
        public Boolean UpdateIs { get; set; }
        public DateTime DTDatum { get; set; }
        public Boolean bDatum { get; set; }
        public int FizetoID { get; set; }
        public Boolean bFizetoID { get; set; }
        public int UgyfelID { get; set; }
        public Boolean bUgyfelID { get; set; }
        public Boolean bFizetetlen { get; set; }
        public Boolean bTorolheto { get; set; }
        public Boolean bLejart { get; set; }
        public Boolean bLeIrt { get; set; }
        public Boolean bDatumSzur { get; set; }
        public DateTime DTdatumtol { get; set; }
        public DateTime DTdatumig { get; set; }
        public Boolean LoadUgyfel { get; set; }
        public Boolean LoadFizeto { get; set; }
        public ClsHSNYFeladTNparams()
        {
            // Every switch starts off, so a fresh instance loads all records without joins or
            // write commands.
            UpdateIs = LoadFizeto = LoadUgyfel = bLejart = bFizetetlen = bUgyfelID = bFizetoID = bDatum = bLeIrt = bLejart=false;
            FizetoID = UgyfelID =0 ;
        }
    }
    public class ClsHSNYFeladTevNap:synoro.Class.ClsTableBase
    {
        /// <summary>
        /// Set only by the parameter constructor; the connection-only constructor leaves it null,
        /// so Load_Data cannot run on such an instance.
        /// </summary>
        ClsHSNYFeladTNparams myPRM;
        //--------------------------------
        public DataRow Get_AktRow(int keresemID)
        {
            // Linear scan of the loaded rows; returns null when no row has the given ID.
            foreach (DataRow DRow in DTdataTable.Rows)
                if (Convert.ToInt32(DRow["HSNYFeladTevNapID"]) == keresemID) return DRow;
            return null;
        }
        /// <summary>
        /// Adds an unsaved row, taking fee fields from the arguments and rafordido, names, birth
        /// date and TAJSzam from DRakt. The table must have the U_ columns, which exist only when
        /// it was loaded with LoadUgyfel set.
        /// </summary>
        public void Insert_New_Record(int HSNYFelvID,int UgyfelID,int FizetoID,
            DateTime Datum,DateTime HatIdo,
            decimal Income,decimal SzemTerDij,decimal HaviDij,
            DataRow DRakt)
        {
            int maxid = 0;
            foreach (DataRow DR in DTdataTable.Rows)
            {
                Int32 id = Convert.ToInt32(DR["HSNYFeladTevNapID"]);
                if (maxid < id) maxid = id;
            }
            // The provisional key is one above the largest loaded ID: IDs 3, 7 and 5 give 8, and
            // an empty table gives 1. The insert command lists no HSNYFeladTevNapID, so this
            // number is not written to the database.
            maxid += 1;
            //
            DataRow UJrow = DTdataTable.NewRow();
            UJrow["HSNYFeladTevNapID"] = maxid;
            UJrow["HSNYFelvID"] = HSNYFelvID;
            UJrow["UgyfelID"] = UgyfelID;
            UJrow["FizetoID"] = FizetoID;
            UJrow["Datum"] = Datum;
            UJrow["HatIdo"] = HatIdo;
            UJrow["Income"] = Income;
            UJrow["SzemTerDij"] = SzemTerDij;
            UJrow["rafordido"] = DRakt["rafordido"];
            UJrow["HaviDij"] = HaviDij;
            // The outstanding amount starts equal to the monthly fee, so HaviDij 5000 gives
            // Hatralek 5000; this is the state the bTorolheto filter (HaviDij=Hatralek) selects.
            UJrow["Hatralek"] = HaviDij;
            UJrow["Fizetve"] = false;
            UJrow["Leirva"] = false;
            // The parts are joined with one space; the U_ columns are not in the insert command
            // and serve only the in-memory view.
            UJrow["U_UgyfelNevTitu"] = (DRakt["Vez_Nev"]?.ToString() + " " +
                                        DRakt["Uto_Nev"]?.ToString());
            UJrow["U_AnyjaNeve"] = (DRakt["AnyjaVezNev"]?.ToString() + " " +
                                    DRakt["AnyjaUtoNev"]?.ToString());
            UJrow["U_SzulIdo"] = DRakt["SzulIdo"];
            UJrow["U_TAJSzam"] = DRakt["TAJSzam"];
            
            UJrow["rafordido"] = DRakt["rafordido"];
            DTdataTable.Rows.Add(UJrow);
        }
        /// <summary>
        /// Deletes every HSNYFeladTevNap row whose Datum falls in the argument's calendar year and
        /// month, for all HSNYFelvID values, so any day of a month selects the whole month. The
        /// loaded table is not touched, and its rows stay until Load_Data runs again.
        /// </summary>
        public void Delete_Full_Month(DateTime Datum)
        {
            SqlCommand cmdDelete = con.CreateCommand();
            cmdDelete.CommandText = "DELETE HSNYFeladTevNap WHERE YEAR(Datum)=YEAR(@mydatum) AND MONTH(Datum)=MONTH(@mydatum)";
            cmdDelete.Parameters.Add("@mydatum", SqlDbType.DateTime, 1).Value = Datum;
            if (con.State != ConnectionState.Open) { con.Open(); }
            cmdDelete.ExecuteNonQuery();
            con.Close();
        }
        //--------------------------------
        // tábla adatokak módosulását figyelhetjük
        private void UpdateIs()
        {
            // Attaches insert and update commands to the current SDAdataAdapter, binding each
            // parameter to the same-named column so the adapter fills it from each added or
            // modified row. This must run after Load_Data creates the new adapter; otherwise the
            // commands would land on the adapter that is then replaced.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("INSERT INTO HSNYFeladTevNap (HSNYFelvID,UgyfelID,FizetoID,Datum,HatIdo,Income,SzemTerDij,rafordido");
            sb.AppendLine(",HaviDij,Hatralek,FizetDatum,Fizetve,Leirva)");
            sb.AppendLine("VALUES (@myHSNYFelvID,@myUgyfelID,@myFizetoID,@myDatum,@myHatIdo,@myIncome,@mySzemTerDij,@myrafordido,");
            sb.AppendLine("@myHaviDij,@myHatralek,@myFizetDatum,@myFizetve,@myLeirva)");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.Add("@myHSNYFelvID", SqlDbType.Int, 1, "HSNYFelvID");
            cmd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1, "UgyfelID");
            cmd.Parameters.Add("@myFizetoID", SqlDbType.Int, 1, "FizetoID");
            cmd.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmd.Parameters.Add("@myHatIdo", SqlDbType.DateTime, 1, "HatIdo");
            cmd.Parameters.Add("@myIncome", SqlDbType.Decimal, 10, "Income");
            cmd.Parameters.Add("@mySzemTerDij", SqlDbType.Decimal, 10, "SzemTerDij");
            cmd.Parameters.Add("@myrafordido", SqlDbType.Decimal, 10, "rafordido");
            cmd.Parameters.Add("@myHaviDij", SqlDbType.Decimal, 10, "HaviDij");
            cmd.Parameters.Add("@myHatralek", SqlDbType.Decimal, 10, "Hatralek");
            cmd.Parameters.Add("@myFizetDatum", SqlDbType.DateTime, 1, "FizetDatum");
            cmd.Parameters.Add("@myFizetve", SqlDbType.Bit, 1, "Fizetve");
            cmd.Parameters.Add("@myLeirva", SqlDbType.Bit, 1, "Leirva");
            SDAdataAdapter.InsertCommand = cmd;
            //
            sb = new StringBuilder();
            sb.AppendLine("UPDATE HSNYFeladTevNap SET HSNYFelvID=@myHSNYFelvID,UgyfelID=@myUgyfelID,FizetoID=@myFizetoID");
            sb.AppendLine(",Datum=@myDatum,HatIdo=@myHatIdo,Income=@myIncome,SzemTerDij=@mySzemTerDij,HaviDij=@myHaviDij");
            sb.AppendLine(",rafordido=@myrafordido,Hatralek=@myHatralek,FizetDatum=@myFizetDatum,Fizetve=@myFizetve,Leirva=@myLeirva");
            sb.AppendLine("WHERE HSNYFeladTevNapID=@myHSNYFeladTevNapID");
            SqlCommand cmd2 = con.CreateCommand();
            cmd2.CommandText = sb.ToString();
            cmd2.Parameters.Add("@myHSNYFelvID", SqlDbType.Int, 1, "HSNYFelvID");
            cmd2.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1, "UgyfelID");
            cmd2.Parameters.Add("@myFizetoID", SqlDbType.Int, 1, "FizetoID");
            cmd2.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmd2.Parameters.Add("@myHatIdo", SqlDbType.DateTime, 1, "HatIdo");
            cmd2.Parameters.Add("@myIncome", SqlDbType.Decimal, 10, "Income");
            cmd2.Parameters.Add("@mySzemTerDij", SqlDbType.Decimal, 10, "SzemTerDij");
            cmd2.Parameters.Add("@myrafordido", SqlDbType.Decimal, 10, "rafordido");
            cmd2.Parameters.Add("@myHaviDij", SqlDbType.Decimal, 10, "HaviDij");
            // Where
            cmd2.Parameters.Add("@myHSNYFeladTevNapID", SqlDbType.Int, 1, "HSNYFeladTevNapID");
            cmd2.Parameters.Add("@myHatralek", SqlDbType.Decimal, 10, "Hatralek");
            cmd2.Parameters.Add("@myFizetDatum", SqlDbType.DateTime, 1, "FizetDatum");
            cmd2.Parameters.Add("@myFizetve", SqlDbType.Bit, 1, "Fizetve");
            cmd2.Parameters.Add("@myLeirva", SqlDbType.Bit, 1, "Leirva");
            SDAdataAdapter.UpdateCommand = cmd2;
        }
        public void Load_Data()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT TN.HSNYFeladTevNapID,HSNYFelvID,TN.UgyfelID,FizetoID,Datum,HatIdo,TN.Income,SzemTerDij,HaviDij,rafordido");
            sb.AppendLine(",Hatralek,FizetDatum,Fizetve,Leirva");
            // The same eight view columns are read for the client (UA, joined on UgyfelID) and for
            // the payer (FA, joined on FizetoID). The U_ and F_ prefixes keep the two sets apart,
            // so UgyfelCim arrives as U_UgyfelCim and F_UgyfelCim.
            string[] UFmezok = { "UgyfelNevTitu", "AnyjaNeve", 
                "SzulIdo", "TAJSzam", "SzulHelyNev", 
                "UgyfelCim", "Telefon", "EMail" };
            if (myPRM.LoadUgyfel)
            {
                foreach (string oszlop in UFmezok)
                {
                    // Append keeps these columns on the select line; the AppendLine below ends
                    // that line before the optional Ok column and FROM.
                    sb.Append(",UA." + oszlop + " AS U_" + oszlop);
                }
            }
            if (myPRM.LoadFizeto)
            {
                foreach (string oszlop in UFmezok)
                {
                    sb.Append(",FA." + oszlop + " AS F_" + oszlop);
                }
            }
            sb.AppendLine(" ");
            if (myPRM.bLeIrt)
            {
                sb.AppendLine(",OK.Ok");
            }
            sb.AppendLine("FROM HSNYFeladTevNap AS TN");
            if (myPRM.LoadUgyfel)
                sb.AppendLine("LEFT JOIN EtkUgyfelAdatokCimmel AS UA ON UA.UgyfelID = TN.UgyfelID");
            if (myPRM.LoadFizeto)
                sb.AppendLine("LEFT JOIN EtkUgyfelAdatokCimmel AS FA ON FA.UgyfelID = TN.FizetoID");
            if (myPRM.bLeIrt)
                sb.AppendLine("LEFT JOIN HSNYLeirOk AS OK ON OK.HSNYFeladTevNapID = TN.HSNYFeladTevNapID");
            // WHERE 1=1 lets every optional filter below begin with AND, whichever of them are on.
            sb.AppendLine("WHERE 1=1");
            if (myPRM.bLeIrt) sb.AppendLine("AND Leirva=1");
            // Unpaid means neither paid nor written off.
            if (myPRM.bFizetetlen) sb.AppendLine("AND Fizetve=0 AND Leirva=0");
            if (myPRM.bTorolheto)
                sb.AppendLine("AND HaviDij=Hatralek");
            if (myPRM.bFizetoID) sb.AppendLine(string.Format("AND FizetoID = {0}", myPRM.FizetoID));
            if (myPRM.bUgyfelID) sb.AppendLine(string.Format("AND TN.UgyfelID = {0}", myPRM.UgyfelID)); 
            // bDatum keeps one calendar month, bLejart keeps dates strictly before DTDatum, and
            // BETWEEN in bDatumSzur includes both ends.
            if (myPRM.bDatum) sb.AppendLine("AND YEAR(Datum)=YEAR(@mydatum) AND MONTH(Datum)=MONTH(@mydatum)");
            if (myPRM.bDatumSzur) sb.AppendLine("AND (Datum BETWEEN @mydatumtol AND @mydatumig)");
            if (myPRM.bLejart) sb.AppendLine("AND Datum<@mydatum");
            sb.AppendLine("ORDER BY Datum");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            // @mydatum is added once when either bDatum or bLejart is on, since both clauses read
            // the same parameter.
            if (myPRM.bDatum || myPRM.bLejart) cmd.Parameters.Add("@mydatum", SqlDbType.DateTime, 1).Value = myPRM.DTDatum;
            if (myPRM.bDatumSzur)
            {
                cmd.Parameters.Add("@mydatumtol", SqlDbType.DateTime, 1).Value = myPRM.DTdatumtol;
                cmd.Parameters.Add("@mydatumig", SqlDbType.DateTime, 1).Value = myPRM.DTdatumig;
            }
            SDAdataAdapter = new SqlDataAdapter(cmd);
            // A fresh adapter replaces any earlier one, so write commands exist only when this
            // load asked for them.
            if (myPRM.UpdateIs) UpdateIs();
            //----- fill DataTable
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
        }
        /// <summary>
        /// Loads at once; because the parameter object is kept by reference, later changes to it
        /// take effect on the next Load_Data call.
        /// </summary>
        public ClsHSNYFeladTevNap(ClsHSNYFeladTNparams _myParams, SqlConnection _con) : base(_con)
        {
            myPRM = _myParams;
            Load_Data();
        }
        /// <summary>
        /// Only the connection is set: no table is loaded and myPRM stays null, so
        /// Delete_Full_Month is the method that needs nothing more.
        /// </summary>
        public ClsHSNYFeladTevNap(SqlConnection _con) : base(_con)
        {            
        }
    }
    /// <summary>
    /// Each payment row links a client (UgyfelID) to a service-day record (FeladTevNapID), with a
    /// date and an amount.
    /// </summary>
    public class ClsHSNYFizetes : synoro.Class.ClsTableBase
    {
        public int UgyfelID { get; private set; }
        public Boolean bUgyfelID { get; private set; }
        public Boolean VanUpdateIs { get; private set; }
        public decimal TulFizetes { get; private set; }
        //-----------------------------
        public void Insert_New_Record(int UgyfelID, int FeladTevNapID, 
            DateTime Datum, decimal Osszeg)
        {
            // This uses the same provisional max-plus-one key as for service days, and the insert
            // command does not send HSNYFizetesID.
            int maxid = 0;
            foreach (DataRow DR in DTdataTable.Rows)
            {
                Int32 id = Convert.ToInt32(DR["HSNYFizetesID"]);
                if (maxid < id) maxid = id;
            }
            maxid += 1;
            //
            DataRow UJrow = DTdataTable.NewRow();
            UJrow["HSNYFizetesID"] = maxid;
            UJrow["FeladTevNapID"] = FeladTevNapID;
            UJrow["UgyfelID"] = UgyfelID;
            UJrow["Datum"] = Datum;
            UJrow["Osszeg"] = Osszeg;
            //
            DTdataTable.Rows.Add(UJrow);
        }
        /// <summary>
        /// Both commands are bound to the loaded columns; the update finds the stored row by the
        /// HSNYFizetesID the row currently holds.
        /// </summary>
        private void UpdateIs()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("INSERT INTO HSNYFizetes (FeladTevNapID,UgyfelID,Datum,Osszeg)");
            sb.AppendLine("VALUES (@myFeladTevNapID,@myUgyfelID,@myDatum,@myOsszeg)");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.Add("@myFeladTevNapID", SqlDbType.Int, 1, "FeladTevNapID");
            cmd.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1, "UgyfelID");
            cmd.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmd.Parameters.Add("@myOsszeg", SqlDbType.Decimal, 10, "Osszeg");
            SDAdataAdapter.InsertCommand = cmd;
            //
            sb = new StringBuilder();
            sb.AppendLine("UPDATE HSNYFizetes SET FeladTevNapID=@myFeladTevNapID,UgyfelID=@myUgyfelID,Datum=@myDatum,Osszeg=@myOsszeg");
            sb.AppendLine("WHERE HSNYFizetesID=@HSNYFizetesID");
            SqlCommand cmd2 = con.CreateCommand();
            cmd2.CommandText = sb.ToString();
            cmd2.Parameters.Add("@myFeladTevNapID", SqlDbType.Int, 1, "FeladTevNapID");
            cmd2.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1, "UgyfelID");
            cmd2.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmd2.Parameters.Add("@myOsszeg", SqlDbType.Decimal, 10, "Osszeg");
            cmd2.Parameters.Add("@HSNYFizetesID", SqlDbType.Int, 1, "HSNYFizetesID");
            SDAdataAdapter.UpdateCommand = cmd2;
        }
        private void Load()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT HSNYFizetesID,FeladTevNapID,FIZ.UgyfelID,FIZ.Datum,Osszeg");
            sb.AppendLine(",UgyfelNevTitu AS UgyfelNev,AnyjaNeve,SzulIdo,TAJSzam,SzulHelyNev,UgyfelCim,Telefon,EMail");
            // Ellat is the date of the service-day record the payment belongs to. It and the
            // client columns are NULL when the left joins find no match.
            sb.AppendLine(",TN.Datum AS Ellat");
            sb.AppendLine("FROM HSNYFizetes AS FIZ");
            sb.AppendLine("LEFT JOIN EtkUgyfelAdatokCimmel AS SU ON SU.UgyfelID = FIZ.UgyfelID");
            sb.AppendLine("LEFT JOIN HSNYFeladTevNap AS TN ON TN.HSNYFeladTevNapID = FIZ.FeladTevNapID");
            sb.AppendLine("WHERE 1=1");
            // The client filter is the only optional one; without it every payment is loaded.
            if (bUgyfelID) sb.AppendLine(string.Format("AND FIZ.UgyfelID={0}", UgyfelID));
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            //
            SDAdataAdapter = new SqlDataAdapter(cmd);
            if (VanUpdateIs) UpdateIs(); // ha rendelkezünk változás észlelésével akkor update beállítása
            //----- fill DataTable
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
        }
        //
        public ClsHSNYFizetes(int _UgyfelID, SqlConnection _con) : base(_con)
        {
            // Loads only this client's payments, with write commands.
            UgyfelID = _UgyfelID;
            bUgyfelID = true;
            VanUpdateIs = true;
            Load();
        }
        /// <summary>
        /// Loads every client's payments, with write commands.
        /// </summary>
        public ClsHSNYFizetes(SqlConnection _con) : base(_con)
        {
            UgyfelID = 0;
            bUgyfelID = false;
            VanUpdateIs = true;
            Load();
        }
    }
}
