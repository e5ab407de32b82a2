/*
 * Loads the daily activity records of HSNYTevNap for one month into the inherited DTdataTable and
 * adds two display columns built from each record's times and its linked activity lists. One
 * constructor loads the records of a single HSNYFelvetel record and wires insert and update
 * commands on SDAdataAdapter. The other loads every record of the month with the client name and
 * sets up no write commands. Both run the select, fill and display steps in that order, since each
 * step uses what the previous one built. The other public methods run their own commands outside
 * the adapter, including reads and writes of the child tables HSNYTevSzocSeg and HSNYTevSzemGond,
 * picked by a flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYTevNap : synoro.Class.ClsTableBase
    {
        /// <summary>
        /// Backing field of Sorszam, set only by Set_Sorszam.
        /// </summary>
        private int _Sorszam;
        public int Sorszam
        {
            get { return _Sorszam; }
            private set { _Sorszam = value; }
        }

        /// <summary>
        /// Filled by Load_Tev with a single SelID column holding the activity IDs stored for one
        /// record.
        /// </summary>
        public DataTable DTTevData { get; set; }
        /// <summary>
        /// Pads to two digits with a leading zero: 7 gives "07", while 12 stays "12".
        /// </summary>
        public string intToStr0(int intbe)
        {
            string st = "";
            if (intbe < 10)
            {
                st += "0";
            }
            st += intbe.ToString();
            return st;
        }

        /// <summary>
        /// Sets Sorszam to the highest serial number already used for the given HSNYFelvetel record
        /// in Datum's year and month, or 0 when there is none. For example, with numbers 1, 2 and 4
        /// in that month it becomes 4. The day of Datum plays no part.
        /// </summary>
        public void Set_Sorszam(int HSNYFelvID, DateTime Datum)
        {
            System.Text.StringBuilder Sbuild = new System.Text.StringBuilder();
            Sbuild.AppendLine("SELECT ISNULL(MAX(Sorszam),0)");
            Sbuild.AppendLine("FROM HSNYTevNap AS TN");
            Sbuild.AppendLine(String.Format("WHERE HSNYFelvID={0} AND YEAR(Datum)={1} AND MONTH(Datum)={2}", HSNYFelvID, Datum.Year, Datum.Month));
            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = Sbuild.ToString();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            Sorszam = Convert.ToInt32(SelectCommand.ExecuteScalar());
            con.Close();
        }

        /// <summary>
        /// Selects one record's activities in Datum's month. HF.rontott=0 in the WHERE clause also
        /// drops rows whose HSNYFelvetel row is missing, since the joined rontott would be NULL, so
        /// the left join acts like an inner join.
        /// </summary>
        private void Create_Select(int HSNYFelvID, DateTime Datum)
        {
            StringBuilder Sbuild = new StringBuilder();
            Sbuild.AppendLine("SELECT HSNYTevNapID,TN.HSNYFelvID,TN.UgyfelID,Sorszam,Datum,SzocSeg,SzemGond");
            Sbuild.AppendLine(",kezd,veg,utazido,idohossz,Feladva,rafordido");
            Sbuild.AppendLine("FROM HSNYTevNap AS TN");
            Sbuild.AppendLine("LEFT JOIN HSNYFelvetel AS HF ON HF.HSNYFelvetelID=TN.HSNYFelvID");
            Sbuild.AppendLine(String.Format("WHERE HF.rontott=0 AND TN.HSNYFelvID={0} AND YEAR(Datum)={1} AND MONTH(Datum)={2}", HSNYFelvID, Datum.Year, Datum.Month));
            Sbuild.AppendLine("ORDER BY HSNYTevNapID");
            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = Sbuild.ToString();
            SDAdataAdapter = new SqlDataAdapter(SelectCommand);
        }

        /// <summary>
        /// Same month filter without the per-record condition. It adds the client name from
        /// HSNYUgyfelAdatokCimmel and sorts by it, so each client's records come together.
        /// </summary>
        private void Create_Select2(DateTime Datum)
        {
            System.Text.StringBuilder Sbuild = new System.Text.StringBuilder();
            Sbuild.AppendLine("SELECT HSNYTevNapID,TN.HSNYFelvID,TN.UgyfelID,Sorszam,Datum,SzocSeg,SzemGond");
            Sbuild.AppendLine(",kezd,veg,utazido,idohossz,Feladva,rafordido");
            Sbuild.AppendLine(",[UgyfelNevTitu] AS UgyfelNev");
            Sbuild.AppendLine("FROM HSNYTevNap AS TN");
            Sbuild.AppendLine("LEFT JOIN HSNYFelvetel AS HF ON HF.HSNYFelvetelID=TN.HSNYFelvID");
            Sbuild.AppendLine("LEFT OUTER JOIN HSNYUgyfelAdatokCimmel uf ON uf.VUgyfelID = TN.UgyfelID");
            Sbuild.AppendLine(String.Format("WHERE HF.rontott=0 AND YEAR(Datum)={0} AND MONTH(Datum)={1}", Datum.Year, Datum.Month));
            Sbuild.AppendLine("ORDER BY UgyfelNev,HSNYTevNapID");
            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = Sbuild.ToString();
            SDAdataAdapter = new SqlDataAdapter(SelectCommand);
        }

        /// <summary>
        /// Attaches insert and update commands to the adapter made by Create_Select, so it must run
        /// after that. Parameters are bound to source columns, and Feladva is read by the select
        /// but written by neither command.
        /// </summary>
        private void Create_Insert_Update()
        {
            System.Text.StringBuilder Sbuild = new System.Text.StringBuilder();
            Sbuild.Append("INSERT INTO HSNYTevNap (HSNYFelvID,UgyfelID,Sorszam,Datum,SzocSeg,SzemGond,kezd,veg,utazido,idohossz,rafordido)");
            Sbuild.Append(" VALUES(@myHSNYFelvID,@myUgyfelID,@mySorszam,@myDatum,@mySzocSeg,@mySzemGond,@mykezd,@myveg,@myutazido,@myidohossz,@myrafordido)");
            Sbuild.Append(" SELECT @myHSNYTevNapID = SCOPE_IDENTITY();");
            SqlCommand SqlInsertCommand = con.CreateCommand();
            SqlInsertCommand.CommandText = Sbuild.ToString();
            SqlInsertCommand.Parameters.Add("@myHSNYFelvID", SqlDbType.Int, 1, "HSNYFelvID");
            SqlInsertCommand.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1, "UgyfelID");
            SqlInsertCommand.Parameters.Add("@mySorszam", SqlDbType.Int, 1, "Sorszam");
            SqlInsertCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            SqlInsertCommand.Parameters.Add("@mySzocSeg", SqlDbType.Bit, 1, "SzocSeg");
            SqlInsertCommand.Parameters.Add("@mySzemGond", SqlDbType.Bit, 1, "SzemGond");
            SqlInsertCommand.Parameters.Add("@mykezd", SqlDbType.DateTime, 1, "kezd");
            SqlInsertCommand.Parameters.Add("@myveg", SqlDbType.DateTime, 1, "veg");
            SqlInsertCommand.Parameters.Add("@myutazido", SqlDbType.Decimal, 3, "utazido");
            SqlInsertCommand.Parameters.Add("@myidohossz", SqlDbType.Decimal, 3, "idohossz");
            SqlInsertCommand.Parameters.Add("@myrafordido", SqlDbType.Decimal, 5, "rafordido");
            // The identity from SCOPE_IDENTITY returns through this output parameter into the
            // row's HSNYTevNapID column when the adapter inserts an added row.
            SqlInsertCommand.Parameters.Add("@myHSNYTevNapID", SqlDbType.Int, 0, "HSNYTevNapID");
            SqlInsertCommand.Parameters["@myHSNYTevNapID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = SqlInsertCommand;
            StringBuilder Sbuild2 = new StringBuilder();
            Sbuild2.AppendLine("UPDATE HSNYTevNap SET HSNYFelvID=@myHSNYFelvID,UgyfelID=@myUgyfelID,Sorszam=@mySorszam,Datum=@myDatum");
            Sbuild2.AppendLine(",SzocSeg=@mySzocSeg,SzemGond=@mySzemGond,kezd=@mykezd,veg=@myveg,utazido=@myutazido,idohossz=@myidohossz,rafordido=@myrafordido");
            Sbuild2.AppendLine("WHERE HSNYTevNapID=@myHSNYTevNapID");
            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = Sbuild2.ToString();
            UpdateCommand.Parameters.Add("@myHSNYFelvID", SqlDbType.Int, 1, "HSNYFelvID");
            UpdateCommand.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1, "UgyfelID");
            UpdateCommand.Parameters.Add("@mySorszam", SqlDbType.Int, 1, "Sorszam");
            UpdateCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            UpdateCommand.Parameters.Add("@mySzocSeg", SqlDbType.Bit, 1, "SzocSeg");
            UpdateCommand.Parameters.Add("@mySzemGond", SqlDbType.Bit, 1, "SzemGond");
            UpdateCommand.Parameters.Add("@mykezd", SqlDbType.DateTime, 1, "kezd");
            UpdateCommand.Parameters.Add("@myveg", SqlDbType.DateTime, 1, "veg");
            UpdateCommand.Parameters.Add("@myutazido", SqlDbType.Decimal, 3, "utazido");
            UpdateCommand.Parameters.Add("@myidohossz", SqlDbType.Decimal, 3, "idohossz");
            UpdateCommand.Parameters.Add("@myrafordido", SqlDbType.Decimal, 5, "rafordido");
            UpdateCommand.Parameters.Add("@myHSNYTevNapID", SqlDbType.Int, 1, "HSNYTevNapID");
            // The update matches on the ID as it was originally loaded.
            UpdateCommand.Parameters["@myHSNYTevNapID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = UpdateCommand;
        }

        /// <summary>
        /// Fills DTdataTable with the prepared select and closes the connection afterwards. It then
        /// makes HSNYTevNapID the primary key, so rows can be found by ID and duplicate IDs are
        /// rejected.
        /// </summary>
        private void Load_Data()
        {
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["HSNYTevNapID"] };
        }

        /// <summary>
        /// Adds two string columns that default to empty and fills them for each row: TevIdo shows
        /// the start and end clock times, and TevNev lists the names of the linked activities. The
        /// kezd, veg and idohossz columns and both flags must be non-null, or the conversions and
        /// casts throw.
        /// </summary>
        private void Load_EllatReszl()
        {
            DataColumn MyDataColumn;

            MyDataColumn = new DataColumn();
            MyDataColumn.DataType = System.Type.GetType("System.String");
            MyDataColumn.Caption = "TevNev";
            MyDataColumn.ColumnName = "TevNev";
            MyDataColumn.AllowDBNull = true;
            MyDataColumn.DefaultValue = "";
            DTdataTable.Columns.Add(MyDataColumn);

            MyDataColumn = new DataColumn();
            MyDataColumn.DataType = System.Type.GetType("System.String");
            MyDataColumn.Caption = "TevIdo";
            MyDataColumn.ColumnName = "TevIdo";
            MyDataColumn.AllowDBNull = true;
            MyDataColumn.DefaultValue = "";
            DTdataTable.Columns.Add(MyDataColumn);
            foreach (DataRow sor in DTdataTable.Rows)
            {
                DateTime DtKezd = Convert.ToDateTime(sor["kezd"]);
                DateTime DtVeg = Convert.ToDateTime(sor["veg"]);
                Decimal IdoHossz = Convert.ToDecimal(sor["idohossz"]);
                // For kezd 8:05 and veg 9:30 this gives "08.05-09.30"; the dates are ignored.
                sor["TevIdo"] = intToStr0(DtKezd.Hour) + "." + intToStr0(DtKezd.Minute) + "-" + intToStr0(DtVeg.Hour) + "." + intToStr0(DtVeg.Minute);
                StringBuilder Sb = new StringBuilder();
                // Each set flag costs one extra query for the row. When both flags are set, both
                // lists go into the same string, with every name followed by "; ".
                if ((Boolean)(sor["SzocSeg"]))
                {
                    DataTable DT = synoro.Class.DataBaseFuncClass.RetriveWholeTable(String.Format("SELECT * FROM HSNYTevSzocSeg WHERE HSNYTevNap = {0}", sor["HSNYTevNapID"]), con);
                    foreach (DataRow sor2 in DT.Rows)
                    {
                        Int32 Szoc = Convert.ToInt32(sor2["SzocSegID"]);
                        // The stored ID is used directly as the first index into the name table,
                        // so it must fall inside that table's bounds.
                        Sb.Append(synoro.Class.Szoveg.strSzocSeg[Szoc,0] + "; ");
                    }
                }
                if ((Boolean)(sor["SzemGond"]))
                {
                    DataTable DT = synoro.Class.DataBaseFuncClass.RetriveWholeTable(String.Format("SELECT * FROM HSNYTevSzemGond WHERE HSNYTevNap = {0}", sor["HSNYTevNapID"]), con);
                    foreach (DataRow sor2 in DT.Rows)
                    {
                        Int32 Szemg = Convert.ToInt32(sor2["SzemGondID"]);
                        Sb.Append(synoro.Class.Szoveg.strSzemGond[Szemg, 0] + "; ");
                    }
                }
                sor["TevNev"] = Sb.ToString();
            }
        }

        /// <summary>
        /// Order matters: the select creates the adapter that the insert and update step attaches
        /// to, and the display columns need the loaded table.
        /// </summary>
        public ClsHSNYTevNap(int HSNYFelvID, DateTime Datum,SqlConnection _con)
            : base(_con)
        {
            Create_Select(HSNYFelvID, Datum);
            Create_Insert_Update();
            Load_Data();
            Load_EllatReszl();
        }

        /// <summary>
        /// Month-wide view of every record. No write commands are attached, so the adapter can only
        /// read.
        /// </summary>
        public ClsHSNYTevNap(DateTime Datum, SqlConnection _con)
            : base(_con)
        {
            Create_Select2(Datum);
            Load_Data();
            Load_EllatReszl();
        }

        /// <summary>
        /// Inserts one record from the values of DRujsor without the adapter, then inserts one
        /// child row per entry of tevek into the table chosen by the row's SzocSeg flag: true
        /// selects HSNYTevSzocSeg, false selects HSNYTevSzemGond. For example, SzocSeg true and
        /// tevek {"2","5"} give two HSNYTevSzocSeg rows pointing at the new ID. Each insert runs on
        /// its own, so a failure part-way leaves the rows written before it.
        /// </summary>
        public void WriteNewRecord(DataRow DRujsor, String[] tevek)
        {
            StringBuilder Sbuild = new StringBuilder();
            Sbuild.AppendLine("INSERT INTO HSNYTevNap (HSNYFelvID,UgyfelID,Sorszam,Datum,SzocSeg,SzemGond,kezd,veg,utazido,idohossz,rafordido)");
            Sbuild.AppendLine("VALUES (@myHSNYFelvID,@myUgyfelID,@mySorszam,@myDatum,@mySzocSeg,@mySzemGond,@mykezd,@myveg,@myutazido,@myidohossz,@myrafordido)");
            Sbuild.Append(" SELECT SCOPE_IDENTITY();");
            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = Sbuild.ToString();
            InsertCommand.Parameters.Add("@myHSNYFelvID", SqlDbType.Int, 1).Value = DRujsor["HSNYFelvID"];
            InsertCommand.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1).Value = DRujsor["UgyfelID"];
            InsertCommand.Parameters.Add("@mySorszam", SqlDbType.Int, 1).Value = DRujsor["Sorszam"];
            InsertCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 1).Value = DRujsor["Datum"];
            InsertCommand.Parameters.Add("@mySzocSeg", SqlDbType.Bit, 1).Value = DRujsor["SzocSeg"];
            InsertCommand.Parameters.Add("@mySzemGond", SqlDbType.Bit, 1).Value = DRujsor["SzemGond"];
            InsertCommand.Parameters.Add("@mykezd", SqlDbType.DateTime, 1).Value = DRujsor["kezd"];
            InsertCommand.Parameters.Add("@myveg", SqlDbType.DateTime, 1).Value = DRujsor["veg"];
            InsertCommand.Parameters.Add("@myutazido", SqlDbType.Decimal, 3).Value = DRujsor["utazido"];
            InsertCommand.Parameters.Add("@myidohossz", SqlDbType.Decimal, 3).Value = DRujsor["idohossz"];
            InsertCommand.Parameters.Add("@myrafordido", SqlDbType.Decimal, 5).Value = DRujsor["rafordido"];
            InsertCommand.Parameters.Add("@myHSNYTevNapID", SqlDbType.Int, 0, "HSNYTevNapID");
            InsertCommand.Parameters["@myHSNYTevNapID"].Direction = ParameterDirection.Output;
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // ExecuteScalar returns the value of the trailing SELECT SCOPE_IDENTITY(), which is
            // the new record's ID and links the child rows to it.
            Int32 TevNapID = Convert.ToInt32(InsertCommand.ExecuteScalar());
            Boolean Szoc = (Boolean)DRujsor["SzocSeg"];
            foreach (String II in tevek)
            {
                Sbuild = new StringBuilder();
                Sbuild.AppendLine("INSERT INTO " + (Szoc ? "HSNYTevSzocSeg" : "HSNYTevSzemGond") + " (HSNYTevNap," + (Szoc ? "SzocSegID" : "SzemGondID") + ")");
                Sbuild.AppendLine(String.Format("VALUES({0},@myTev)",TevNapID));
                SqlCommand TevCommand = con.CreateCommand();
                TevCommand.CommandText = Sbuild.ToString();
                // A null entry in tevek is sent as DBNull.
                TevCommand.Parameters.AddWithValue("@myTev", (object)II ?? DBNull.Value);
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                TevCommand.ExecuteNonQuery();
            }
            con.Close();
        }

        /// <summary>
        /// Reads the activity IDs stored for one record into DTTevData under the name SelID, from
        /// the table chosen by SzocSeg. It uses its own adapter, so SDAdataAdapter and DTdataTable
        /// stay unchanged.
        /// </summary>
        public void Load_Tev(Int32 HSNYTevNapID, Boolean SzocSeg)
        {
            System.Text.StringBuilder Sbuild = new System.Text.StringBuilder();
            Sbuild.Append("SELECT "+(SzocSeg?"SzocSegID":"SzemGondID")+" AS SelID");
            Sbuild.Append(" FROM "+(SzocSeg?"HSNYTevSzocSeg":"HSNYTevSzemGond"));
            Sbuild.Append(String.Format(" WHERE HSNYTevNap={0}",HSNYTevNapID));
            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = Sbuild.ToString();
            SqlDataAdapter SDAdataAdapter2 = new SqlDataAdapter(SelectCommand);
            DTTevData = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter2.Fill(DTTevData);
            con.Close();
        }

        /// <summary>
        /// Replaces a record's activity list. Both child tables are cleared for the ID first, then
        /// every entry of tevek goes into the one table chosen by SzocSeg. Switching the flag
        /// therefore moves the list to the other table, and an empty tevek just clears both.
        /// </summary>
        public void Write_Tev(Int32 HSNYTevNapID, Boolean SzocSeg, String[] tevek)
        {
            SqlCommand TevCommand = con.CreateCommand();
            TevCommand.CommandText = String.Format("DELETE FROM HSNYTevSzocSeg WHERE HSNYTevNap={0}", HSNYTevNapID);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            TevCommand.ExecuteNonQuery();
            SqlCommand TevCommand2 = con.CreateCommand();
            TevCommand2.CommandText = String.Format("DELETE FROM HSNYTevSzemGond WHERE HSNYTevNap={0}", HSNYTevNapID);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            TevCommand2.ExecuteNonQuery();
            foreach (String II in tevek)
            {
                StringBuilder Sbuild = new StringBuilder();
                Sbuild.AppendLine("INSERT INTO " + (SzocSeg ? "HSNYTevSzocSeg" : "HSNYTevSzemGond") + " (HSNYTevNap," + (SzocSeg ? "SzocSegID" : "SzemGondID") + ")");
                Sbuild.AppendLine(String.Format("VALUES({0},@myTev)", HSNYTevNapID));
                SqlCommand TevCommand3 = con.CreateCommand();
                TevCommand3.CommandText = Sbuild.ToString();
                TevCommand3.Parameters.AddWithValue("@myTev", (object)II ?? DBNull.Value);
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                TevCommand3.ExecuteNonQuery();
            }
            con.Close();
        }

    }
}
