/*
 * Loads and saves staff job assignments for a site, plus per-day travel and monthly activity-log
 * records, against SQL Server through ADO.NET. Each class keeps the SqlConnection it is given,
 * opens it only when it is not already open, and in most methods closes it afterwards, so a
 * connection passed in open can come back closed. The travel class and the single-day activity-log
 * constructor work the same way: they look up the existing record into an edit row, and if there
 * is none they fill in defaults and insert it at once, so later update calls have a database key
 * to target. The activity log keeps one row per intake per month, with 31 numbered columns for
 * each daily measure, and the day chosen at construction decides which of those columns the
 * single-day methods read and write.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using synoro.Class.HSNY;

namespace synoro.Class.HSNY
{
    /// <summary>
    /// Holds the job-assignment rows of one site (TelephelyID) in a DataTable, with the adapter
    /// that filled it kept so that Save can write edits back.
    /// </summary>
    public class HSNYDolgozoMunkakor
    {
        public DataTable DataTable;
        /// <summary>
        /// Kept from the constructor so that Save reuses the same adapter, and with it the select
        /// command, that filled DataTable.
        /// </summary>
        public SqlDataAdapter DataAdapter;
        /// <summary>
        /// Builds one query that adds the employee name, flags and job name to each assignment row,
        /// fills the table, and then keys the table on ID so rows can be looked up by that column.
        /// </summary>
        public HSNYDolgozoMunkakor(int id, SqlConnection con)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT * FROM");
            // The inner select computes rontott and Aktiv with correlated subqueries, and SQL
            // cannot use those aliases in the same level's WHERE, which is why the filter sits in
            // the outer query.
            strSQL.Append(" (SELECT D.ID,D.Munkarend,D.DolgozoID,D.MunkakorID,D.MunkaorakSzama,TelephelyID,");
            strSQL.Append("(SELECT DolgozoNev FROM HSNYDolgozo HD WHERE HD.DolgozoID = D.DolgozoID) AS DolgozoNev,");
            strSQL.Append("(SELECT rontott FROM HSNYDolgozo HD WHERE HD.DolgozoID = D.DolgozoID) AS rontott,");
            strSQL.Append("(SELECT Aktiv FROM HSNYDolgozo HD WHERE HD.DolgozoID = D.DolgozoID) AS Aktiv,");
            strSQL.Append("(SELECT EtkMunkakorNev FROM EtkMunkakor WHERE EtkMunkakorID=D.MunkakorID) AS MunkakorNev,");
            // Turns the numeric work schedule into a label, so 1 gives 'Napi' and 2 gives 'Heti';
            // any value other than 1 to 3 gives NULL.
            strSQL.Append("CASE D.Munkarend WHEN 1 THEN 'Napi' WHEN 2 THEN 'Heti' WHEN 3 THEN 'Havi' END AS MunkarendNev");
            strSQL.Append(" FROM HSNYDolgozoMunkakorData D ");
            strSQL.Append(" WHERE D.TelephelyID = " + id.ToString());
            // Keeps only rows whose employee is not flagged rontott and is active. An assignment
            // whose DolgozoID has no HSNYDolgozo match gets NULL in both columns and is dropped by
            // this filter.
            strSQL.Append(") aa WHERE rontott=0 AND Aktiv=1");
            strSQL.Append(" ORDER BY DolgozoNev");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            this.DataAdapter = new SqlDataAdapter(command);
            this.DataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            this.DataAdapter.Fill(this.DataTable);
            con.Close();
            // Set after Fill because the ID column exists only once the query result has been
            // loaded into the table.
            this.DataTable.PrimaryKey = new DataColumn[] { this.DataTable.Columns["ID"] };
        }
        /// <summary>
        /// Sends the added, changed and deleted rows of DataTable through the stored adapter, then
        /// closes the connection.
        /// </summary>
        public void Save(SqlConnection con)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            this.DataAdapter.Update(DataTable);
            con.Close();
        }
    }
    /// <summary>
    /// Edits the travel minutes (UtazPerc) of one employee on one calendar day, kept as a single
    /// row in NapiUtazEditRow.
    /// </summary>
    public class HSNYNapiUtazClass
    {
        public DataRow NapiUtazEditRow;
        public DataTable NapiUtazEditDBF;
        SqlConnection con;
        private int nap;
        /// <summary>
        /// melyik is the DolgozoID. The match is on the year, month and day parts of UtazasDatuma,
        /// so the time of day stored in the column does not matter.
        /// </summary>
        public HSNYNapiUtazClass(int melyik, DateTime mikor, SqlConnection con_)
        {
            con = con_;
            bool van = false;
            nap = mikor.Day;
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT HSNYDolgUtazID,UtazasDatuma,DolgozoID,UtazPerc");
            strSQL.Append(" FROM HSNYDolgUtaz");
            strSQL.Append(string.Format(" WHERE DolgozoID = {0} AND YEAR(UtazasDatuma)={1}", melyik.ToString(), mikor.Year));
            strSQL.Append(string.Format(" AND MONTH(UtazasDatuma)={0} AND DAY(UtazasDatuma)={1}", mikor.Month, mikor.Day));
            this.NapiUtazEditRow = DataBaseFuncClass.RetriveOneRow(strSQL.ToString(), ref van, con);
            // When no record exists for that day, the row handed back is filled with zero minutes
            // and the given date, and is inserted immediately so that NapiUtazEditRow holds a real
            // key.
            if (!van)
            {
                this.NapiUtazEditRow["HSNYDolgUtazID"] = 0;
                this.NapiUtazEditRow["UtazasDatuma"] = mikor;
                this.NapiUtazEditRow["DolgozoID"] = melyik;
                this.NapiUtazEditRow["UtazPerc"] = 0;
                this.Insert_New();
            }
        }
        /// <summary>
        /// Inserts the values now in NapiUtazEditRow and writes the new identity back into
        /// HSNYDolgUtazID.
        /// </summary>
        public void Insert_New()
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("INSERT INTO HSNYDolgUtaz (UtazasDatuma,DolgozoID,UtazPerc)");
            strSQL.Append("VALUES (@myUtazasDatuma,@myDolgozoID,@myUtazPerc)");
            // SCOPE_IDENTITY() gives the identity created by this INSERT in this scope. The
            // trailing SELECT returns it as a result set, and that is the value ExecuteScalar
            // reads.
            strSQL.Append(" SELECT @myHSNYDolgUtazID = SCOPE_IDENTITY();");
            strSQL.Append("SELECT HSNYDolgUtazID FROM HSNYDolgUtaz WHERE HSNYDolgUtazID=@myHSNYDolgUtazID");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            var myUtazasDatuma = command.Parameters.Add("@myUtazasDatuma", SqlDbType.DateTime);
            myUtazasDatuma.Value = NapiUtazEditRow["UtazasDatuma"];
            var myDolgozoID = command.Parameters.Add("@myDolgozoID", SqlDbType.Int);
            myDolgozoID.Value = NapiUtazEditRow["DolgozoID"];
            var myUtazPerc = command.Parameters.Add("@myUtazPerc", SqlDbType.Decimal, 4);
            myUtazPerc.Value = NapiUtazEditRow["UtazPerc"];
            var myHSNYDolgUtazID = command.Parameters.Add("@myHSNYDolgUtazID", SqlDbType.Int, 0, "HSNYDolgUtazID");
            myHSNYDolgUtazID.Direction = ParameterDirection.Output;
            if (con.State != ConnectionState.Open) { con.Open(); }
            // The cast works because the first column of the first result set is the int key
            // selected above.
            this.NapiUtazEditRow["HSNYDolgUtazID"] = (int)command.ExecuteScalar();
            con.Close();
        }
        /// <summary>
        /// Writes date, employee and minutes back to the database row identified by the edit row's
        /// HSNYDolgUtazID. It is meant to be called after the caller has changed NapiUtazEditRow.
        /// </summary>
        public void Update_NapiUtaz()
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("UPDATE HSNYDolgUtaz SET UtazasDatuma=@myUtazasDatuma,DolgozoID=@myDolgozoID,");
            strSQL.Append("UtazPerc=@myUtazPerc WHERE HSNYDolgUtazID=@myHSNYDolgUtazID");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            var myUtazasDatuma = command.Parameters.Add("@myUtazasDatuma", SqlDbType.DateTime);
            myUtazasDatuma.Value = NapiUtazEditRow["UtazasDatuma"];
            var myDolgozoID = command.Parameters.Add("@myDolgozoID", SqlDbType.Int);
            myDolgozoID.Value = NapiUtazEditRow["DolgozoID"];
            var myUtazPerc = command.Parameters.Add("@myUtazPerc", SqlDbType.Decimal, 4);
            myUtazPerc.Value = NapiUtazEditRow["UtazPerc"];
            var myHSNYDolgUtazID = command.Parameters.Add("@myHSNYDolgUtazID", SqlDbType.Int);
            myHSNYDolgUtazID.Value = NapiUtazEditRow["HSNYDolgUtazID"];
            myHSNYDolgUtazID.SourceVersion = DataRowVersion.Original;
            if (con.State != ConnectionState.Open) { con.Open(); }
            command.ExecuteNonQuery();
            con.Close();
        }
    }
    /// <summary>
    /// Works on the HSNYTevekenysegNaplo log, where each intake (HSNYFelvetelID) has one row per
    /// year and month, and each day d of that month has its own SzemOra d, SzocOra d and DolgozoID
    /// d columns. The three constructors prepare the class for three different uses: editing one
    /// day, updating billing fields for a whole month, or editing all 31 days of a new row.
    /// </summary>
    public class HSNYTevekenysegNaploClass
    {
        public DataRow TevekenysegNaploEditRow;
        public DataTable TevekenysegNaploEditDBF;
        /// <summary>
        /// The day of month, 1 to 31, chosen in the single-day constructor. Insert_New and
        /// Update_Tev use it to pick the column suffix.
        /// </summary>
        private int nap;
        SqlConnection con;
        /// <summary>
        /// Reads one day of one intake's monthly row. For example, with mikor on the 15th the query
        /// selects SzemOra15, SzocOra15 and DolgozoID15 under the plain names SzemOra, SzocOra and
        /// DolgozoID, so the edit row looks the same whatever the day.
        /// </summary>
        public HSNYTevekenysegNaploClass(int melyik, DateTime mikor, SqlConnection con_)
        {
            con = con_;
            bool van = false;
            nap = mikor.Day;
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT HSNYTevekenysegNaploID,HSNYFelvetelID,MunkavegzesDatuma,ev,honap,UgyfelID,");
            strSQL.Append(string.Format("SzemOra{0} AS SzemOra,SzocOra{1} AS SzocOra,DolgozoID{2} AS DolgozoID,",nap,nap,nap));
            // The name is looked up from the Dolgozo table using that day's DolgozoID column, and
            // comes back NULL when that day has no matching employee.
            strSQL.Append(string.Format("(SELECT DolgozoNev FROM Dolgozo WHERE Dolgozo.DolgozoID=TN.DolgozoID{0}) AS DolgozoNev",nap));
            strSQL.Append(" FROM HSNYTevekenysegNaplo TN");
            // The row is chosen by year and month only, since a month's days all live in the same
            // row.
            strSQL.Append(string.Format(" WHERE HSNYFelvetelID = {0} AND YEAR(MunkavegzesDatuma)={1}", melyik.ToString(), mikor.Year));
            strSQL.Append(string.Format(" AND MONTH(MunkavegzesDatuma)={0}", mikor.Month));
            this.TevekenysegNaploEditRow = DataBaseFuncClass.RetriveOneRow(strSQL.ToString(), ref van, con);
            if (!van)
            {
                this.TevekenysegNaploEditRow["HSNYTevekenysegNaploID"] = 0;
                this.TevekenysegNaploEditRow["HSNYFelvetelID"] = melyik;
                this.TevekenysegNaploEditRow["MunkavegzesDatuma"] = mikor;
                this.TevekenysegNaploEditRow["ev"] = mikor.Year;
                this.TevekenysegNaploEditRow["honap"] = mikor.Month;
                // A new log row takes its client from the intake record, so the month row carries
                // the same UgyfelID as HSNYFelvetel.
                this.TevekenysegNaploEditRow["UgyfelID"] = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT UgyfelID FROM HSNYFelvetel WHERE HSNYFelvetelID={0}",melyik), "UgyfelID", con);
                this.TevekenysegNaploEditRow["SzemOra"] = 0;
                this.TevekenysegNaploEditRow["SzocOra"] = 0;
                this.TevekenysegNaploEditRow["DolgozoID"] = 0;
                this.TevekenysegNaploEditRow["DolgozoNev"] = "";
                this.Insert_New();
            }
        }
        /// <summary>
        /// Creates the month row with only the current day's three columns set. The column names
        /// get the nap suffix, while the parameters keep fixed names.
        /// </summary>
        public void Insert_New()
        {
            StringBuilder strSQL = new StringBuilder(); 
            strSQL.Append("INSERT INTO HSNYTevekenysegNaplo (HSNYFelvetelID,MunkavegzesDatuma,ev,honap,UgyfelID,");
            strSQL.Append(string.Format("SzemOra{0},SzocOra{1},DolgozoID{2})",nap,nap,nap));
            strSQL.Append(" VALUES (@myHSNYFelvetelID,@myMunkavegzesDatuma,@myev,@myhonap,@myUgyfelID,");
            strSQL.Append("@mySzemOra,@mySzocOra,@myDolgozoID)");
            strSQL.Append(" SELECT @myHSNYTevekenysegNaploID = SCOPE_IDENTITY();");
            // Same pattern as the travel insert: the identity comes back through the final SELECT
            // so that ExecuteScalar can return it.
            strSQL.Append("SELECT HSNYTevekenysegNaploID FROM HSNYTevekenysegNaplo WHERE HSNYTevekenysegNaploID=@myHSNYTevekenysegNaploID");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            var myHSNYFelvetelID = command.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int);
            myHSNYFelvetelID.Value = TevekenysegNaploEditRow["HSNYFelvetelID"];
            var myMunkavegzesDatuma = command.Parameters.Add("@myMunkavegzesDatuma", SqlDbType.DateTime);
            myMunkavegzesDatuma.Value = TevekenysegNaploEditRow["MunkavegzesDatuma"];
            var myev = command.Parameters.Add("@myev", SqlDbType.Int);
            myev.Value = TevekenysegNaploEditRow["ev"];
            var myhonap = command.Parameters.Add("@myhonap", SqlDbType.Int);
            myhonap.Value = TevekenysegNaploEditRow["honap"];
            var myUgyfelID = command.Parameters.Add("@myUgyfelID", SqlDbType.Int);
            myUgyfelID.Value = TevekenysegNaploEditRow["UgyfelID"];
            var mySzemOra = command.Parameters.Add("@mySzemOra", SqlDbType.Decimal, 4);
            mySzemOra.Value = TevekenysegNaploEditRow["SzemOra"];
            var mySzocOra = command.Parameters.Add("@mySzocOra", SqlDbType.Decimal, 4);
            mySzocOra.Value = TevekenysegNaploEditRow["SzocOra"];
            var myDolgozoID = command.Parameters.Add("@myDolgozoID", SqlDbType.Int);
            myDolgozoID.Value = TevekenysegNaploEditRow["DolgozoID"];
            var myHSNYTevekenysegNaploID = command.Parameters.Add("@myHSNYTevekenysegNaploID", SqlDbType.Int, 0, "HSNYTevekenysegNaploID");
            myHSNYTevekenysegNaploID.Direction = ParameterDirection.Output;
            if (con.State != ConnectionState.Open) { con.Open(); }
            this.TevekenysegNaploEditRow["HSNYTevekenysegNaploID"] = (int)command.ExecuteScalar();
            con.Close();
        }
        /// <summary>
        /// Writes the generic SzemOra, SzocOra and DolgozoID values of the edit row into the
        /// day-suffixed columns for nap. UgyfelID is not part of this update.
        /// </summary>
        public void Update_Tev()
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("UPDATE HSNYTevekenysegNaplo SET HSNYFelvetelID=@myHSNYFelvetelID,MunkavegzesDatuma=@myMunkavegzesDatuma,");
            strSQL.Append("ev=@myev,honap=@myhonap,");
            strSQL.Append(string.Format("SzemOra{0}=@mySzemOra,SzocOra{1}=@mySzocOra,DolgozoID{2}=@myDolgozoID",nap,nap,nap));
            strSQL.Append(" WHERE HSNYTevekenysegNaploID=@myHSNYTevekenysegNaploID");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            var myHSNYFelvetelID = command.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int);
            myHSNYFelvetelID.Value = TevekenysegNaploEditRow["HSNYFelvetelID"];
            var myMunkavegzesDatuma = command.Parameters.Add("@myMunkavegzesDatuma", SqlDbType.DateTime);
            myMunkavegzesDatuma.Value = TevekenysegNaploEditRow["MunkavegzesDatuma"];
            var myev = command.Parameters.Add("@myev", SqlDbType.Int);
            myev.Value = TevekenysegNaploEditRow["ev"];
            var myhonap = command.Parameters.Add("@myhonap", SqlDbType.Int);
            myhonap.Value = TevekenysegNaploEditRow["honap"];
            var mySzemOra = command.Parameters.Add("@mySzemOra", SqlDbType.Decimal, 4);
            mySzemOra.Value = TevekenysegNaploEditRow["SzemOra"];
            var mySzocOra = command.Parameters.Add("@mySzocOra", SqlDbType.Decimal, 4);
            mySzocOra.Value = TevekenysegNaploEditRow["SzocOra"];
            var myDolgozoID = command.Parameters.Add("@myDolgozoID", SqlDbType.Int);
            myDolgozoID.Value = TevekenysegNaploEditRow["DolgozoID"];
            var myHSNYTevekenysegNaploID = command.Parameters.Add("@myHSNYTevekenysegNaploID", SqlDbType.Int);
            myHSNYTevekenysegNaploID.Value = TevekenysegNaploEditRow["HSNYTevekenysegNaploID"];
            myHSNYTevekenysegNaploID.SourceVersion = DataRowVersion.Original;
            if (con.State != ConnectionState.Open) { con.Open(); }
            command.ExecuteNonQuery();
            con.Close();
        }
        /// <summary>
        /// Loads every log row of the given year and month into TevekenysegNaploEditDBF, for
        /// callers that go through the rows and pass each one to Update_Row.
        /// </summary>
        public HSNYTevekenysegNaploClass(DateTime mikor, SqlConnection con_)
        {
            con = con_;

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT * FROM HSNYTevekenysegNaplo");
            strSQL.Append(string.Format(" WHERE ev={0} AND honap={1}", mikor.Year, mikor.Month));
            this.TevekenysegNaploEditDBF = DataBaseFuncClass.RetriveWholeTable(strSQL.ToString(), con);
        }

        /// <summary>
        /// Saves the client and billing fields (total hours, free flag, fees, sent flag) of one row
        /// from a whole-month table. It returns true only when exactly one database row was
        /// changed, so a key that no longer exists gives false.
        /// </summary>
        public bool Update_Row(DataRow MelyikSor)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("UPDATE HSNYTevekenysegNaplo SET UgyfelID=@myUgyfelID,OsszOra=@myOsszOra,");
            strSQL.Append("IngyenHSNY=@myIngyenHSNY,SzemTerDij=@mySzemTerDij,HaviDij=@myHaviDij,Feladva=@myFeladva");
            strSQL.Append(" WHERE HSNYTevekenysegNaploID=@myHSNYTevekenysegNaploID");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            var myUgyfelID = command.Parameters.Add("@myUgyfelID", SqlDbType.Int);
            myUgyfelID.Value = MelyikSor["UgyfelID"];
            var myOsszOra = command.Parameters.Add("@myOsszOra", SqlDbType.Decimal, 4);
            myOsszOra.Value = MelyikSor["OsszOra"];
            var myIngyenHSNY = command.Parameters.Add("@myIngyenHSNY", SqlDbType.Bit);
            myIngyenHSNY.Value = MelyikSor["IngyenHSNY"];
            var mySzemTerDij = command.Parameters.Add("@mySzemTerDij", SqlDbType.Decimal, 10);
            mySzemTerDij.Value = MelyikSor["SzemTerDij"];
            var myHaviDij = command.Parameters.Add("@myHaviDij", SqlDbType.Decimal, 10);
            myHaviDij.Value = MelyikSor["HaviDij"];
            var myFeladva = command.Parameters.Add("@myFeladva", SqlDbType.Bit);
            myFeladva.Value = MelyikSor["Feladva"];
            var myHSNYTevekenysegNaploID = command.Parameters.Add("@myHSNYTevekenysegNaploID", SqlDbType.Int);
            myHSNYTevekenysegNaploID.Value = MelyikSor["HSNYTevekenysegNaploID"];
            myHSNYTevekenysegNaploID.SourceVersion = DataRowVersion.Original;
            if (con.State != ConnectionState.Open) { con.Open(); }
            bool eredmeny=false;
            if (command.ExecuteNonQuery() == 1)
            {
                eredmeny = true;
            }
            con.Close();
            return eredmeny;
        }
        /// <summary>
        /// Inserts a blank month row for intake melyik, dated the first of that month, then reloads
        /// the complete row with all 93 daily columns into TevekenysegNaploEditRow. new DateTime
        /// throws when honap is outside 1 to 12.
        /// </summary>
        public HSNYTevekenysegNaploClass(int melyik, int ev, int honap, SqlConnection con_)
        {
            con = con_;

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("INSERT INTO HSNYTevekenysegNaplo (HSNYFelvetelID,MunkavegzesDatuma,ev,honap)");
            strSQL.Append(" VALUES (@myHSNYFelvetelID,@myMunkavegzesDatuma,@myev,@myhonap)");
            strSQL.Append(" SELECT @myHSNYTevekenysegNaploID = SCOPE_IDENTITY();");
            strSQL.Append(" SELECT HSNYTevekenysegNaploID FROM HSNYTevekenysegNaplo WHERE HSNYTevekenysegNaploID=@myHSNYTevekenysegNaploID");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            var myHSNYFelvetelID = command.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int);
            myHSNYFelvetelID.Value = melyik;
            var myMunkavegzesDatuma = command.Parameters.Add("@myMunkavegzesDatuma", SqlDbType.DateTime);
            myMunkavegzesDatuma.Value = new DateTime(ev, honap, 1);
            var myev = command.Parameters.Add("@myev", SqlDbType.Int);
            myev.Value = ev;
            var myhonap = command.Parameters.Add("@myhonap", SqlDbType.Int);
            myhonap.Value = honap;
            var myHSNYTevekenysegNaploID = command.Parameters.Add("@myHSNYTevekenysegNaploID", SqlDbType.Int, 0, "HSNYTevekenysegNaploID");
            myHSNYTevekenysegNaploID.Direction = ParameterDirection.Output;
            if (con.State != ConnectionState.Open) { con.Open(); }
            // Reads the new key from the final SELECT of the batch. The reload below goes by that
            // key, so the edit row has the database's defaults for every column that was not
            // inserted.
            int id = (int)command.ExecuteScalar();
            this.TevekenysegNaploEditRow = DataBaseFuncClass.RetriveOneRow(string.Format(
                "SELECT * FROM HSNYTevekenysegNaplo WHERE HSNYTevekenysegNaploID={0}", id), con);
        }

        /// <summary>
        /// Writes UgyfelID and all 31 days of the edit row in one statement. It needs an edit row
        /// holding the numbered columns SzemOra1 to DolgozoID31, such as the one loaded by the
        /// (melyik, ev, honap) constructor. The aliased row from the single-day constructor lacks
        /// those columns, and reading them would throw.
        /// </summary>
        public void Update_FullTev()
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("UPDATE HSNYTevekenysegNaplo SET UgyfelID=@myUgyfelID");
            // Days 1 to 31 each add three assignments, for example
            // ",SzemOra1=@mySzemOra1,SzocOra1=@mySzocOra1,DolgozoID1=@myDolgozoID1", which makes
            // 93 columns. Months shorter than 31 days just carry their unused day columns along.
            for (int i = 1; i < 32; i++)
            {
                strSQL.Append(string.Format(",SzemOra{0}=@mySzemOra{1},SzocOra{2}=@mySzocOra{3},DolgozoID{4}=@myDolgozoID{5}",
                    i,i,i,i,i,i));
            } 
            strSQL.Append(" WHERE HSNYTevekenysegNaploID=@myHSNYTevekenysegNaploID");
            var command = con.CreateCommand();
            command.CommandText = strSQL.ToString();
            var myHSNYFelvetelID = command.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int);
            myHSNYFelvetelID.Value = TevekenysegNaploEditRow["HSNYFelvetelID"];
            var myUgyfelID = command.Parameters.Add("@myUgyfelID", SqlDbType.Int);
            myUgyfelID.Value = TevekenysegNaploEditRow["UgyfelID"];
            // Adds one parameter for each placeholder built in the loop above, using the same
            // names, so every placeholder in the SQL has a value.
            for (int i = 1; i < 32; i++)
            {
                var mySzemOra = command.Parameters.Add(string.Format("@mySzemOra{0}", i), SqlDbType.Decimal, 4);
                mySzemOra.Value = TevekenysegNaploEditRow[string.Format("SzemOra{0}", i)];

                var mySzocOra = command.Parameters.Add(string.Format("@mySzocOra{0}",i), SqlDbType.Decimal, 4);
                mySzocOra.Value = TevekenysegNaploEditRow[string.Format("SzocOra{0}", i)];

                var myDolgozoID = command.Parameters.Add(string.Format("@myDolgozoID{0}",i), SqlDbType.Int);
                myDolgozoID.Value = TevekenysegNaploEditRow[string.Format("DolgozoID{0}",i)];
            }
            var myHSNYTevekenysegNaploID = command.Parameters.Add("@myHSNYTevekenysegNaploID", SqlDbType.Int);
            myHSNYTevekenysegNaploID.Value = TevekenysegNaploEditRow["HSNYTevekenysegNaploID"];
            myHSNYTevekenysegNaploID.SourceVersion = DataRowVersion.Original;
            if (con.State != ConnectionState.Open) { con.Open(); }
            command.ExecuteNonQuery();
            con.Close();
        }

    }
}
