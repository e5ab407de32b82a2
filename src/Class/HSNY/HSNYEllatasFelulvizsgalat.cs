/*
 * Loads the review records of one intake ID into two DataTables, split by the Rontott flag. It
 * also prepares a SqlDataAdapter that can write changes to the Rontott = 0 set back to
 * HSNYFelulvizsg. The constructor builds one shared SELECT prefix and finishes it twice with a
 * different Rontott value. It then attaches parameterized insert, update and delete commands to
 * the main adapter, fills both tables and sets their primary keys. Changes to
 * FelulvizsgalatDataTable are saved by calling Update on FelulvizsgalatSqlDataAdapter, while
 * RontottDataTable is only read; the connection is closed when the constructor returns.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Text;

namespace synoro.Class.HSNY
{
    public class HSNYEllatasFelulvizsgalat
    {

        /// <summary>
        /// Rows with Rontott = 0 for the given intake, highest HSNYFelulvizsgID first. Once filled,
        /// it is keyed on HSNYFelulvizsgID, so Rows.Find works, duplicate IDs are rejected and a
        /// new row must carry a unique, non-null placeholder ID before it is added.
        /// </summary>
        public DataTable FelulvizsgalatDataTable;

        /// <summary>
        /// Rows with Rontott = 1 for the same intake, with the same columns and order; the adapter
        /// that fills it has no write commands and is not kept, so edits made here are not saved by
        /// this class.
        /// </summary>
        public DataTable RontottDataTable;

        /// <summary>
        /// Its commands are created on the connection passed to the constructor, so that connection
        /// object must still be usable when Update is called later.
        /// </summary>
        public SqlDataAdapter FelulvizsgalatSqlDataAdapter;


        /// <summary>
        /// Column names of the review record: the key plus every column the insert and update
        /// write, except Rontott; none of the joined display columns such as MasFizetNev or
        /// FelvizsgTipNev are in it.
        /// </summary>
        public string[] mezok = new string[] { "HSNYFelulvizsgID", "HSNYFelvetelID", "Datum",
            "IncomeWage", "IncomeBusiness", "IncomeSick", "IncomeRetired", "IncomeAutonomy", "IncomeOther", "Income",
             "FelvizsgTip", "Eredmeny", "SzemTerDij", 
            "IngyenHSNY", "MasFizetDijat", "MasFizetDijatID", "FizetoKezd", "FizetoVege", "VegezteDolgozoID",
            "EllenorDolgozoID", "Megszunt", "MegszUgyiratszam", "Megsz_HatKelte", "MegszOkaID", "Terti2megjegy"  };


        /// <summary>
        /// melyik selects the HSNYFelvetelID whose reviews are loaded; con is used for every
        /// command and is opened here only if it is not already open.
        /// </summary>
        public HSNYEllatasFelulvizsgalat(int melyik, SqlConnection con )
        {
            StringBuilder sb = new StringBuilder();

            sb.Append( "SELECT HSNYFelulvizsgID,HSNYFelvetelID,Datum," );
            sb.Append( "IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income," );
            sb.Append( "FelvizsgTip,Eredmeny,SzemTerDij,IngyenHSNY,MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege," );
            // The columns after HSNYF.Rontott come from joins and CASE expressions; they are not
            // in the insert or update commands, so changing them in the table never reaches the
            // database.
            sb.Append("Megszunt,MegszUgyiratszam,Megsz_HatKelte,MegszOkaID,Terti2megjegy,HSNYF.Rontott,"+
                      "fu.UgyfelNev AS MasFizetNev,fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel," );
            // Turns the FelvizsgTip code into display text with one WHEN per row of
            // Szoveg.FelvizsgTip, matching column 1 and returning column 0; a row {"Text", "A"}
            // adds WHEN 'A' THEN 'Text'. With no ELSE, a code that matches no row gives NULL.
            sb.Append( "(CASE FelvizsgTip" );
            for( int i = 0; i < Szoveg.FelvizsgTip.GetLength(0); i++ )
            {
                sb.Append( " WHEN '" + Szoveg.FelvizsgTip[ i, 1 ] + "' THEN '" + Szoveg.FelvizsgTip[ i, 0 ] + "'" );
            }
            sb.Append( " END) AS FelvizsgTipNev," );

            sb.Append( "DV.DolgozoNev AS VegezteDolgozoNev,DE.DolgozoNev AS EllenorDolgozoNev,VegezteDolgozoID,EllenorDolgozoID" );
            sb.Append( " FROM HSNYFelulvizsg HSNYF" );
            // Outer joins keep reviews whose worker, checker or payer ID is NULL or has no match;
            // the joined name and contact columns are then NULL. HSNYDolgozo is joined twice, as
            // DV and DE, to resolve two different worker IDs.
            sb.Append( " LEFT OUTER JOIN HSNYDolgozo DV ON DV.DolgozoID = HSNYF.VegezteDolgozoID");
            sb.Append( " LEFT OUTER JOIN HSNYDolgozo DE ON DE.DolgozoID = HSNYF.EllenorDolgozoID");
            sb.Append(" LEFT OUTER JOIN EtkUgyHoztartView fu ON fu.UgyfelID = HSNYF.MasFizetDijatID");
            // melyik is an int, so its text is only digits and an optional minus sign; 42 gives
            // WHERE HSNYFelvetelID = 42.
            sb.Append( " WHERE HSNYFelvetelID = " + melyik.ToString() );
            // The prefix stops right before the Rontott value so both commands can share it; for
            // melyik 42 the main query ends in HSNYFelvetelID = 42 AND HSNYF.Rontott = 0 ORDER BY
            // HSNYFelulvizsgID DESC.
            sb.Append( " AND HSNYF.Rontott = " );
            SqlCommand sel1 = con.CreateCommand();
            sel1.CommandText = sb.ToString() + "1 ORDER BY HSNYFelulvizsgID DESC";
            // Local: it only serves the Fill of RontottDataTable further down.
            SqlDataAdapter RontottSqlDataAdapter = new SqlDataAdapter( sel1 );

            SqlCommand sel = con.CreateCommand();
            sel.CommandText = sb.ToString() + "0 ORDER BY HSNYFelulvizsgID DESC";
            FelulvizsgalatSqlDataAdapter = new SqlDataAdapter( sel );

            sb = new StringBuilder();
            sb.Append( "INSERT INTO HSNYFelulvizsg (HSNYFelvetelID,Datum," );
            sb.Append( "IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,SzemTerDij," );
            sb.Append( "FelvizsgTip,Eredmeny,VegezteDolgozoID,EllenorDolgozoID,IngyenHSNY,MasFizetDijat,MasFizetDijatID," );
            sb.Append( "FizetoKezd,FizetoVege,Megszunt,MegszUgyiratszam,Megsz_HatKelte,MegszOkaID,Terti2megjegy,Rontott)" );
            sb.Append( "VALUES(@myHSNYFelvetelID,@myDatum," );
            sb.Append( "@myIncomeWage,@myIncomeBusiness,@myIncomeSick,@myIncomeRetired,@myIncomeAutonomy,@myIncomeOther,@myIncome,@mySzemTerDij," );
            sb.Append( "@myFelvizsgTip,@myEredmeny,@myVegezteDolgozoID,@myEllenorDolgozoID,@myIngyenHSNY," );
            sb.Append( "@myMasFizetDijat,@myMasFizetDijatID,@myFizetoKezd,@myFizetoVege,@myMegszunt,@myMegszUgyiratszam," );
            sb.Append( "@myMegsz_HatKelte,@myMegszOkaID,@myTerti2megjegy,@myRontott)" );
            // The output parameter receives the new identity, and with the insert command's
            // default UpdatedRowSource the adapter copies it into the saved row's
            // HSNYFelulvizsgID, replacing the placeholder ID.
            sb.Append( " SELECT @myHSNYFelulvizsgID = SCOPE_IDENTITY();" );

            SqlCommand ins = con.CreateCommand();
            ins.CommandText = sb.ToString();
            // Each parameter names its source column, so the adapter reads its value from the row
            // being saved; the sizes given for Int, Money, Bit and DateTime do not limit anything,
            // as those types have a fixed length.
            ins.Parameters.Add( "@myHSNYFelvetelID", SqlDbType.Int, 1, "HSNYFelvetelID" );
            ins.Parameters.Add( "@myDatum", SqlDbType.DateTime, 1, "Datum" );
            ins.Parameters.Add( "@myIncomeWage", SqlDbType.Money, 1, "IncomeWage" );
            ins.Parameters.Add( "@myIncomeBusiness", SqlDbType.Money, 1, "IncomeBusiness" );
            ins.Parameters.Add( "@myIncomeSick", SqlDbType.Money, 1, "IncomeSick" );
            ins.Parameters.Add( "@myIncomeRetired", SqlDbType.Money, 1, "IncomeRetired" );
            ins.Parameters.Add( "@myIncomeAutonomy", SqlDbType.Money, 1, "IncomeAutonomy" );
            ins.Parameters.Add( "@myIncomeOther", SqlDbType.Money, 1, "IncomeOther" );
            ins.Parameters.Add( "@myIncome", SqlDbType.Money, 1, "Income" );
            ins.Parameters.Add( "@mySzemTerDij", SqlDbType.Money, 1, "SzemTerDij" );
            ins.Parameters.Add( "@myFelvizsgTip", SqlDbType.NChar, 1, "FelvizsgTip" );
            ins.Parameters.Add( "@myEredmeny", SqlDbType.Text, 1000, "Eredmeny" );
            ins.Parameters.Add( "@myVegezteDolgozoID", SqlDbType.Int, 1, "VegezteDolgozoID" );
            ins.Parameters.Add( "@myEllenorDolgozoID", SqlDbType.Int, 1, "EllenorDolgozoID" );
            ins.Parameters.Add( "@myMegszunt", SqlDbType.Bit, 1, "Megszunt" );
            // Longer strings are cut to 30 characters when sent.
            ins.Parameters.Add( "@myMegszUgyiratszam", SqlDbType.NVarChar, 30, "MegszUgyiratszam" );
            ins.Parameters.Add( "@myMegsz_HatKelte", SqlDbType.DateTime, 1, "Megsz_HatKelte" );
            ins.Parameters.Add( "@myMegszOkaID", SqlDbType.Int, 0, "MegszOkaID" );
            ins.Parameters.Add( "@myTerti2megjegy", SqlDbType.Text, 0, "Terti2megjegy" );

            ins.Parameters.Add( "@myIngyenHSNY", SqlDbType.Bit, 1, "IngyenHSNY" );
            ins.Parameters.Add( "@myMasFizetDijat", SqlDbType.Bit, 1, "MasFizetDijat" );
            ins.Parameters.Add( "@myMasFizetDijatID", SqlDbType.Int, 1, "MasFizetDijatID" );
            ins.Parameters.Add( "@myFizetoKezd", SqlDbType.DateTime, 1, "FizetoKezd" );
            ins.Parameters.Add( "@myFizetoVege", SqlDbType.DateTime, 1, "FizetoVege" );
            // Rontott is written as well, so a row saved here with Rontott set to 1 moves to
            // RontottDataTable the next time this class is constructed.
            ins.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            ins.Parameters.Add( "@myHSNYFelulvizsgID", SqlDbType.Int, 0, "HSNYFelulvizsgID" );

            // Without the Output direction the value selected after the INSERT would not come back
            // to the client.
            ins.Parameters[ "@myHSNYFelulvizsgID" ].Direction = ParameterDirection.Output;

            FelulvizsgalatSqlDataAdapter.InsertCommand = ins;

            sb = new StringBuilder();

            // Every writable column, HSNYFelvetelID included, is set from the row's current
            // values, so the whole record is rewritten on each update.
            sb.Append( "UPDATE HSNYFelulvizsg SET HSNYFelvetelID=@myHSNYFelvetelID,Datum=@myDatum," );
            sb.Append( "IncomeWage=@myIncomeWage,IncomeBusiness=@myIncomeBusiness,IncomeSick=@myIncomeSick,IncomeRetired=@myIncomeRetired,"  );
            sb.Append( "IncomeAutonomy=@myIncomeAutonomy,IncomeOther=@myIncomeOther,Income=@myIncome,SzemTerDij=@mySzemTerDij,FelvizsgTip=@myFelvizsgTip," );
            sb.Append( "Eredmeny=@myEredmeny,VegezteDolgozoID=@myVegezteDolgozoID,EllenorDolgozoID=@myEllenorDolgozoID," );
            sb.Append( "IngyenHSNY=@myIngyenHSNY,MasFizetDijat=@myMasFizetDijat,MasFizetDijatID=@myMasFizetDijatID," );
            sb.Append( "FizetoKezd=@myFizetoKezd,FizetoVege=@myFizetoVege,Megszunt=@myMegszunt,MegszUgyiratszam=@myMegszUgyiratszam," );
            sb.Append( "Megsz_HatKelte=@myMegsz_HatKelte,MegszOkaID=@myMegszOkaID,Terti2megjegy=@myTerti2megjegy,Rontott=@myRontott" );
            sb.Append( " WHERE HSNYFelulvizsgID = @myHSNYFelulvizsgID" );

            SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();
            upd.Parameters.Add( "@myHSNYFelvetelID", SqlDbType.Int, 1, "HSNYFelvetelID" );
            upd.Parameters.Add( "@myDatum", SqlDbType.DateTime, 1, "Datum" );
            upd.Parameters.Add( "@myIncomeWage", SqlDbType.Money, 1, "IncomeWage" );
            upd.Parameters.Add( "@myIncomeBusiness", SqlDbType.Money, 1, "IncomeBusiness" );
            upd.Parameters.Add( "@myIncomeSick", SqlDbType.Money, 1, "IncomeSick" );
            upd.Parameters.Add( "@myIncomeRetired", SqlDbType.Money, 1, "IncomeRetired" );
            upd.Parameters.Add( "@myIncomeAutonomy", SqlDbType.Money, 1, "IncomeAutonomy" );
            upd.Parameters.Add( "@myIncomeOther", SqlDbType.Money, 1, "IncomeOther" );
            upd.Parameters.Add( "@myIncome", SqlDbType.Money, 1, "Income" );
            upd.Parameters.Add( "@mySzemTerDij", SqlDbType.Money, 1, "SzemTerDij" );
            upd.Parameters.Add( "@myFelvizsgTip", SqlDbType.NChar, 1, "FelvizsgTip" );
            upd.Parameters.Add( "@myEredmeny", SqlDbType.Text, 1000, "Eredmeny" );
            upd.Parameters.Add( "@myVegezteDolgozoID", SqlDbType.Int, 1, "VegezteDolgozoID" );
            upd.Parameters.Add( "@myEllenorDolgozoID", SqlDbType.Int, 1, "EllenorDolgozoID" );
            upd.Parameters.Add( "@myMegszunt", SqlDbType.Bit, 1, "Megszunt" );
            upd.Parameters.Add( "@myMegszUgyiratszam", SqlDbType.NVarChar, 30, "MegszUgyiratszam" );
            upd.Parameters.Add( "@myMegsz_HatKelte", SqlDbType.DateTime, 1, "Megsz_HatKelte" );
            upd.Parameters.Add( "@myMegszOkaID", SqlDbType.Int, 0, "MegszOkaID" );
            upd.Parameters.Add( "@myTerti2megjegy", SqlDbType.Text, 0, "Terti2megjegy" );

            upd.Parameters.Add( "@myIngyenHSNY", SqlDbType.Bit, 1, "IngyenHSNY" );
            upd.Parameters.Add( "@myMasFizetDijat", SqlDbType.Bit, 1, "MasFizetDijat" );
            upd.Parameters.Add( "@myMasFizetDijatID", SqlDbType.Int, 1, "MasFizetDijatID" );
            upd.Parameters.Add( "@myFizetoKezd", SqlDbType.DateTime, 1, "FizetoKezd" );
            upd.Parameters.Add( "@myFizetoVege", SqlDbType.DateTime, 1, "FizetoVege" );
            upd.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            upd.Parameters.Add( "@myHSNYFelulvizsgID", SqlDbType.Int, 0, "HSNYFelulvizsgID" );

            // The WHERE uses the key as it was loaded, so the stored record is still matched if
            // HSNYFelulvizsgID was changed in the table.
            upd.Parameters[ "@myHSNYFelulvizsgID" ].SourceVersion = DataRowVersion.Original;

            FelulvizsgalatSqlDataAdapter.UpdateCommand = upd;

            SqlCommand del = con.CreateCommand();
            del.CommandText = "DELETE FROM HSNYFelulvizsg WHERE HSNYFelulvizsgID = @myHSNYFelulvizsgID";
            // A deleted row has no current version, so the key has to be read from the original
            // one.
            del.Parameters.Add( "@myHSNYFelulvizsgID", SqlDbType.Int, 0, "HSNYFelulvizsgID" ).SourceVersion = DataRowVersion.Original;
            FelulvizsgalatSqlDataAdapter.DeleteCommand = del;

            FelulvizsgalatDataTable = new DataTable();
            // Fill would open and close a closed connection on its own; opening it here keeps one
            // open connection for both fills.
            if( con.State != ConnectionState.Open )
                con.Open();
            FelulvizsgalatSqlDataAdapter.Fill( FelulvizsgalatDataTable );
            // Set after Fill because the columns only exist once Fill has created them from the
            // result set.
            FelulvizsgalatDataTable.PrimaryKey = new DataColumn[] { FelulvizsgalatDataTable.Columns[ "HSNYFelulvizsgID" ] };

            RontottDataTable = new DataTable();
            if (con.State != ConnectionState.Open)
                con.Open();
            RontottSqlDataAdapter.Fill(RontottDataTable);
            RontottDataTable.PrimaryKey = new DataColumn[] { RontottDataTable.Columns["HSNYFelulvizsgID"] };

            // Closes the connection even if it was open on entry, so a caller sharing it must
            // reopen it afterwards.
            con.Close();

        }

    }
}
