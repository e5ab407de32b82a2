/*
 * Loads the EtkezFelulvizsg rows for one EtkezFelvetelID into two in-memory tables, split by the
 * Rontott flag, and prepares an adapter that can write edits back. The constructor builds one
 * shared SELECT text and finishes it twice, once with Rontott = 0 and once with Rontott = 1. It
 * attaches parameterised INSERT and UPDATE commands to the adapter for the Rontott = 0 rows, then
 * fills both tables and closes the connection. Callers edit FelulvizsgalatDataTable and pass it to
 * FelulvizsgalatSqlDataAdapter.Update to save; the class gives no way to save RontottDataTable.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class.SzocEtk
{
    public class EtkFelulvizsgalatClass
    {
        /// <summary>
        /// Holds the rows with Rontott = 0 for the record, highest EtkezFelulvizsgID first. It is
        /// keyed by EtkezFelulvizsgID, so rows can be looked up with Rows.Find.
        /// </summary>
        public DataTable FelulvizsgalatDataTable;
        /// <summary>
        /// Its SelectCommand is fixed to the EtkezFelvetelID given to the constructor. Only
        /// InsertCommand and UpdateCommand are set on it, so an Update call sends new and changed
        /// rows.
        /// </summary>
        public SqlDataAdapter FelulvizsgalatSqlDataAdapter;
        /// <summary>
        /// Has the same columns and order as FelulvizsgalatDataTable, but holds the Rontott = 1
        /// rows. It is filled by a local adapter that has no write commands, so changes made here
        /// are not written back by this class.
        /// </summary>
        public DataTable RontottDataTable;

        /// <summary>
        /// Data column names of EtkezFelulvizsg. The key EtkezFelulvizsgID, the joined name and
        /// contact columns, Rontott and Egyeni are not in the list.
        /// </summary>
        public string[] mezok = {
             "EtkezFelvetelID",
             "Datum",
             "VegezteDolgozoID",
             "EllenorDolgozoID",
             "IncomeWage",
             "IncomeBusiness", 
             "IncomeSick",
             "IncomeRetired",
             "IncomeAutonomy",
             "IncomeOther",
             "Income",
             "IngyenKaja",
             "SzemTerDij",
             "SzallDij",
             "SzallDijSzab",
             "IngyenSzall",
             "FelvizsgTip",
             "Eredmeny",
             "MasFizetDijat",
             "MasFizetDijatID",
             "FizetoKezd",
             "FizetoVege",
             "Megszunt",
             "MegszUgyiratszam",
             "Megsz_HatKelte",
             "MegszOkaID",
             "Terti2megjegy"
        };

        /// <summary>
        /// melyik is the EtkezFelvetelID whose rows are loaded. The queries run during
        /// construction, so con must be usable. It is opened if needed and is closed before
        /// returning, even if the caller passed it in already open.
        /// </summary>
        public EtkFelulvizsgalatClass(int melyik, SqlConnection con)
        {
            #region SQL utasitasok osszeallitasa
            #region select FelulvizsgalatSqlDataAdapter
            // The SELECT text is built once and left open-ended after 'EF.Rontott = ', so the two
            // commands below can finish it with 1 or 0.
            StringBuilder SelectCommand = new StringBuilder();
            SelectCommand.Append("SELECT EtkezFelulvizsgID,EtkezFelvetelID,Datum,VegezteDolgozoID,EllenorDolgozoID,");
            SelectCommand.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            SelectCommand.Append("IngyenKaja,SzemTerDij,SzallDij,SzallDijSzab,IngyenSzall,EF.Rontott,");
            SelectCommand.Append("Megszunt,MegszUgyiratszam,Megsz_HatKelte,MegszOkaID,Terti2megjegy,Egyeni,");
            SelectCommand.Append("FelvizsgTip,Eredmeny,MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,");

            // Builds a CASE that turns the stored FelvizsgTip value into FelvizsgTipNev. Each row
            // i of Szoveg.FelvizsgTip adds WHEN [i,1] THEN [i,0], so column 1 is matched against
            // the stored value and column 0 is returned. A value with no matching row gives NULL.
            SelectCommand.Append("(CASE FelvizsgTip");
            for (int i = 0; i < Szoveg.FelvizsgTip.GetLength(0); i++)
            {
                SelectCommand.Append(" WHEN '" + Szoveg.FelvizsgTip[i, 1] + "' THEN '" + Szoveg.FelvizsgTip[i, 0] + "'");
            }
            SelectCommand.Append(" END) AS FelvizsgTipNev,");

            // The names join Vez_Nev and Uto_Nev with no separator. Because these are LEFT OUTER
            // JOINs, a missing HSNYDolgozo row or a NULL name part gives a NULL name under SQL
            // Server's default null concatenation.
            SelectCommand.Append("(DV.Vez_Nev + DV.Uto_Nev) AS VegezteDolgozoNev,(DE.Vez_Nev + DE.Uto_Nev) AS EllenorDolgozoNev,");
            // These columns come from the UgyfelAdatokAll row matching MasFizetDijatID. Rows with
            // no match still appear, with these columns NULL.
            SelectCommand.Append("MF.UgyfelNev AS MasFizetNev,MF.EMail AS FizetoEMail,MF.Telefon AS FizTel,MF.UgyfelCim AS FizCime");
            SelectCommand.Append(" FROM EtkezFelulvizsg EF");
            SelectCommand.Append(" LEFT OUTER JOIN HSNYDolgozo DV ON DV.DolgozoID = EF.VegezteDolgozoID");
            SelectCommand.Append(" LEFT OUTER JOIN HSNYDolgozo DE ON DE.DolgozoID = EF.EllenorDolgozoID");
            SelectCommand.Append(" LEFT OUTER JOIN UgyfelAdatokAll MF ON MF.UgyfelID = EF.MasFizetDijatID");
            // Example: melyik = 42 gives '... WHERE EtkezFelvetelID = 42 AND EF.Rontott = 0 ORDER
            // BY EtkezFelulvizsgID DESC' for the main command.
            SelectCommand.Append(" WHERE EtkezFelvetelID = " + melyik.ToString()); 
            SelectCommand.Append(" AND EF.Rontott = ");

            SqlCommand komRontottSelect = con.CreateCommand();
            // Selects the Rontott = 1 rows, highest EtkezFelulvizsgID first.
            komRontottSelect.CommandText = SelectCommand.ToString() + "1 ORDER BY EtkezFelulvizsgID DESC";

            // This local adapter is used only for the one Fill below and is not kept on the
            // object.
            SqlDataAdapter SqlDataAdapterRontottFelulv = new SqlDataAdapter(komRontottSelect);

            SqlCommand komSelect = con.CreateCommand();
            // Selects the Rontott = 0 rows in the same order; this is the adapter the caller saves
            // through.
            komSelect.CommandText = SelectCommand.ToString() + "0 ORDER BY EtkezFelulvizsgID DESC";

            FelulvizsgalatSqlDataAdapter = new SqlDataAdapter(komSelect);
            #endregion
            #region insert FelulvizsgalatSqlDataAdapter
            StringBuilder InsertCommand = new StringBuilder();
            InsertCommand.Append("INSERT INTO EtkezFelulvizsg (EtkezFelvetelID,Datum,VegezteDolgozoID,EllenorDolgozoID,");
            InsertCommand.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            InsertCommand.Append("IngyenKaja,SzemTerDij,SzallDij,SzallDijSzab,IngyenSzall,");
            InsertCommand.Append("FelvizsgTip,Eredmeny,MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,");
            InsertCommand.Append("Megszunt,MegszUgyiratszam,Megsz_HatKelte,MegszOkaID,Terti2megjegy,Rontott,Egyeni)");
            InsertCommand.Append("VALUES(@myEtkezFelvetelID,@myDatum,@myVegezteDolgozoID,@myEllenorDolgozoID,");
            InsertCommand.Append("@myIncomeWage,@myIncomeBusiness,@myIncomeSick,@myIncomeRetired,@myIncomeAutonomy,@myIncomeOther,@myIncome,");
            InsertCommand.Append("@myIngyenKaja,@mySzemTerDij,@mySzallDij,@mySzallDijSzab,@myIngyenSzall,");
            InsertCommand.Append("@myFelvizsgTip,@myEredmeny,@myMasFizetDijat,@myMasFizetDijatID,@myFizetoKezd,@myFizetoVege,");
            InsertCommand.Append("@myMegszunt,@myMegszUgyiratszam,@myMegsz_HatKelte,@myMegszOkaID,@myTerti2megjegy,@myRontott,@myEgyeni)");
            // SCOPE_IDENTITY returns the identity created in this batch, and the output parameter
            // @myEtkezFelulvizsgID carries it back. The adapter copies it into the row's
            // EtkezFelulvizsgID column, so a newly added row holds its database key after Update.
            InsertCommand.Append(" SELECT @myEtkezFelulvizsgID = SCOPE_IDENTITY();");

            SqlCommand komInsert = con.CreateCommand();
            komInsert.CommandText = InsertCommand.ToString();

            // Each parameter is bound to the DataTable column named in the last argument, and the
            // adapter reads that column from every row it writes. SqlClient matches parameters by
            // name, so their order need not follow the SQL text.
            komInsert.Parameters.Add("@myEtkezFelvetelID", SqlDbType.Int, 1, "EtkezFelvetelID");
            komInsert.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            komInsert.Parameters.Add("@myVegezteDolgozoID", SqlDbType.Int, 1, "VegezteDolgozoID");
            komInsert.Parameters.Add("@myEllenorDolgozoID", SqlDbType.Int, 1, "EllenorDolgozoID");
            komInsert.Parameters.Add("@myIncomeWage", SqlDbType.Decimal, 10, "IncomeWage");
            komInsert.Parameters.Add("@myIncomeBusiness", SqlDbType.Decimal, 10, "IncomeBusiness");
            komInsert.Parameters.Add("@myIncomeSick", SqlDbType.Decimal, 10, "IncomeSick");
            komInsert.Parameters.Add("@myIncomeRetired", SqlDbType.Decimal, 10, "IncomeRetired");
            komInsert.Parameters.Add("@myIncomeAutonomy", SqlDbType.Decimal, 10, "IncomeAutonomy");
            komInsert.Parameters.Add("@myIncomeOther", SqlDbType.Decimal, 10, "IncomeOther");
            komInsert.Parameters.Add("@myIncome", SqlDbType.Decimal, 10, "Income");
            komInsert.Parameters.Add("@myIngyenKaja", SqlDbType.Bit, 1, "IngyenKaja");
            komInsert.Parameters.Add("@mySzemTerDij", SqlDbType.Decimal, 10, "SzemTerDij");
            komInsert.Parameters.Add("@mySzallDij", SqlDbType.Decimal, 10, "SzallDij");
            komInsert.Parameters.Add("@mySzallDijSzab", SqlDbType.Decimal, 10, "SzallDijSzab");
            komInsert.Parameters.Add("@myIngyenSzall", SqlDbType.Bit, 1, "IngyenSzall");
            // With Size 1, FelvizsgTip is sent as one character.
            komInsert.Parameters.Add("@myFelvizsgTip", SqlDbType.NChar, 1, "FelvizsgTip");
            komInsert.Parameters.Add("@myEredmeny", SqlDbType.Text, 1000, "Eredmeny");
            komInsert.Parameters.Add("@myMasFizetDijat", SqlDbType.Bit, 1, "MasFizetDijat");
            komInsert.Parameters.Add("@myMasFizetDijatID", SqlDbType.Int, 1, "MasFizetDijatID");
            komInsert.Parameters.Add("@myMegszunt", SqlDbType.Bit, 1, "Megszunt");
            // Size 30 limits the MegszUgyiratszam text sent to 30 characters.
            komInsert.Parameters.Add("@myMegszUgyiratszam", SqlDbType.NVarChar, 30, "MegszUgyiratszam");
            komInsert.Parameters.Add("@myMegsz_HatKelte", SqlDbType.DateTime, 1, "Megsz_HatKelte");
            komInsert.Parameters.Add("@myMegszOkaID", SqlDbType.Int, 0, "MegszOkaID");
            komInsert.Parameters.Add("@myTerti2megjegy", SqlDbType.Text, 0, "Terti2megjegy");
            komInsert.Parameters.Add("@myFizetoKezd", SqlDbType.DateTime, 1, "FizetoKezd");
            komInsert.Parameters.Add("@myFizetoVege", SqlDbType.DateTime, 1, "FizetoVege");
            // Rontott and Egyeni are written from the row even though mezok leaves them out. If a
            // row's Rontott is set to true and saved, the next load puts that row in
            // RontottDataTable instead of FelulvizsgalatDataTable.
            komInsert.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            komInsert.Parameters.Add("@myEgyeni", SqlDbType.Bit, 1, "Egyeni");
            // This parameter is bound to EtkezFelulvizsgID, so the returned identity lands in that
            // column of the inserted row.
            komInsert.Parameters.Add("@myEtkezFelulvizsgID", SqlDbType.Int, 0, "EtkezFelulvizsgID");
            komInsert.Parameters["@myEtkezFelulvizsgID"].Direction = ParameterDirection.Output;

            FelulvizsgalatSqlDataAdapter.InsertCommand = komInsert;
            #endregion
            #region update FelulvizsgalatSqlDataAdapter
            StringBuilder UpdateCommand = new StringBuilder();
            // Every data column is overwritten with the row's current values, EtkezFelvetelID
            // included. Changing that column and saving therefore attaches the row to another
            // record.
            UpdateCommand.Append("UPDATE EtkezFelulvizsg SET EtkezFelvetelID=@myEtkezFelvetelID,Datum=@myDatum,");
            UpdateCommand.Append("VegezteDolgozoID =@myVegezteDolgozoID,EllenorDolgozoID=@myEllenorDolgozoID,");
            UpdateCommand.Append("IncomeWage=@myIncomeWage,IncomeBusiness=@myIncomeBusiness,IncomeSick=@myIncomeSick,IncomeRetired=@myIncomeRetired,");
            UpdateCommand.Append("IncomeAutonomy=@myIncomeAutonomy,IncomeOther=@myIncomeOther,Income=@myIncome,");
            UpdateCommand.Append("IngyenKaja=@myIngyenKaja,SzemTerDij=@mySzemTerDij,SzallDij=@mySzallDij,");
            UpdateCommand.Append("SzallDijSzab=@mySzallDijSzab,IngyenSzall=@myIngyenSzall,FelvizsgTip=@myFelvizsgTip,Eredmeny=@myEredmeny,");
            UpdateCommand.Append("MasFizetDijat=@myMasFizetDijat,MasFizetDijatID=@myMasFizetDijatID,");
            UpdateCommand.Append("FizetoKezd=@myFizetoKezd,FizetoVege=@myFizetoVege,Megszunt=@myMegszunt,MegszUgyiratszam=@myMegszUgyiratszam,");
            UpdateCommand.Append("Megsz_HatKelte=@myMegsz_HatKelte,MegszOkaID=@myMegszOkaID,Terti2megjegy=@myTerti2megjegy,Rontott=@myRontott,");
            UpdateCommand.Append("Egyeni=@myEgyeni WHERE EtkezFelulvizsgID = @myEtkezFelulvizsgID");

            SqlCommand komUpdate = con.CreateCommand();
            komUpdate.CommandText = UpdateCommand.ToString();

            // These use the same column bindings as the insert command, in a different order.
            // Binding is by name, so the order has no effect.
            komUpdate.Parameters.Add("@myEtkezFelvetelID", SqlDbType.Int, 1, "EtkezFelvetelID");
            komUpdate.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            komUpdate.Parameters.Add("@myIncomeWage", SqlDbType.Decimal, 10, "IncomeWage");
            komUpdate.Parameters.Add("@myIncomeBusiness", SqlDbType.Decimal, 10, "IncomeBusiness");
            komUpdate.Parameters.Add("@myIncomeSick", SqlDbType.Decimal, 10, "IncomeSick");
            komUpdate.Parameters.Add("@myIncomeRetired", SqlDbType.Decimal, 10, "IncomeRetired");
            komUpdate.Parameters.Add("@myIncomeAutonomy", SqlDbType.Decimal, 10, "IncomeAutonomy");
            komUpdate.Parameters.Add("@myIncomeOther", SqlDbType.Decimal, 10, "IncomeOther");
            komUpdate.Parameters.Add("@myIncome", SqlDbType.Decimal, 10, "Income");
            komUpdate.Parameters.Add("@myIngyenKaja", SqlDbType.Bit, 1, "IngyenKaja");
            komUpdate.Parameters.Add("@mySzemTerDij", SqlDbType.Decimal, 10, "SzemTerDij");
            komUpdate.Parameters.Add("@mySzallDij", SqlDbType.Decimal, 10, "SzallDij");
            komUpdate.Parameters.Add("@mySzallDijSzab", SqlDbType.Decimal, 10, "SzallDijSzab");
            komUpdate.Parameters.Add("@myIngyenSzall", SqlDbType.Bit, 1, "IngyenSzall");
            komUpdate.Parameters.Add("@myFelvizsgTip", SqlDbType.NChar, 1, "FelvizsgTip");
            komUpdate.Parameters.Add("@myEredmeny", SqlDbType.Text, 1000, "Eredmeny");
            komUpdate.Parameters.Add("@myVegezteDolgozoID", SqlDbType.Int, 1, "VegezteDolgozoID");
            komUpdate.Parameters.Add("@myEllenorDolgozoID", SqlDbType.Int, 1, "EllenorDolgozoID");
            komUpdate.Parameters.Add("@myMasFizetDijat", SqlDbType.Bit, 1, "MasFizetDijat");
            komUpdate.Parameters.Add("@myMasFizetDijatID", SqlDbType.Int, 1, "MasFizetDijatID");
            komUpdate.Parameters.Add("@myFizetoKezd", SqlDbType.DateTime, 1, "FizetoKezd");
            komUpdate.Parameters.Add("@myFizetoVege", SqlDbType.DateTime, 1, "FizetoVege");
            komUpdate.Parameters.Add("@myMegszunt", SqlDbType.Bit, 1, "Megszunt");
            komUpdate.Parameters.Add("@myMegszUgyiratszam", SqlDbType.NVarChar, 30, "MegszUgyiratszam");
            komUpdate.Parameters.Add("@myMegsz_HatKelte", SqlDbType.DateTime, 1, "Megsz_HatKelte");
            komUpdate.Parameters.Add("@myMegszOkaID", SqlDbType.Int, 0, "MegszOkaID");
            komUpdate.Parameters.Add("@myTerti2megjegy", SqlDbType.Text, 0, "Terti2megjegy");
            komUpdate.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            komUpdate.Parameters.Add("@myEgyeni", SqlDbType.Bit, 1, "Egyeni");
            komUpdate.Parameters.Add("@myEtkezFelulvizsgID", SqlDbType.Int, 0, "EtkezFelulvizsgID");
            // The key is taken from the row's Original version, so the WHERE clause hits the row
            // as loaded even if EtkezFelulvizsgID was edited in memory. No other column is
            // compared, so the saved values replace whatever the database holds.
            komUpdate.Parameters["@myEtkezFelulvizsgID"].SourceVersion = DataRowVersion.Original;

            FelulvizsgalatSqlDataAdapter.UpdateCommand = komUpdate;
            #endregion
            #endregion


            FelulvizsgalatDataTable = new DataTable();
            // Opening here lets both Fill calls share one open connection. Fill on a closed
            // connection would open and close it by itself.
            if (con.State != ConnectionState.Open) { con.Open(); }
            FelulvizsgalatSqlDataAdapter.Fill(FelulvizsgalatDataTable);
            // The key is set after Fill, from the EtkezFelulvizsgID column the SELECT returns. It
            // enables Rows.Find, and it makes a later Fill into this table refresh matching rows
            // instead of adding duplicates.
            FelulvizsgalatDataTable.PrimaryKey = new DataColumn[] { FelulvizsgalatDataTable.Columns["EtkezFelulvizsgID"] };

            RontottDataTable = new DataTable();
            // The connection is normally still open from the step above, so this check usually
            // does nothing.
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDataAdapterRontottFelulv.Fill(RontottDataTable);
            RontottDataTable.PrimaryKey = new DataColumn[] { RontottDataTable.Columns["EtkezFelulvizsgID"] };

            // The connection is closed whatever state it came in. A later Update call opens and
            // closes it on its own.
            con.Close();
        }

    }
}
