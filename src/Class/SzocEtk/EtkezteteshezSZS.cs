/*
 * Wraps three database tables in SqlDataAdapter and DataTable pairs. Each constructor builds the
 * SELECT text and attaches parameterised insert and update commands mapped to DataTable columns;
 * the first two classes also attach a delete command. It then fills the table, opening the passed
 * connection when needed and closing it afterwards. Callers edit the DataTable rows and hand the
 * table back to the adapter's Update (TerDijSzamModClass does this in Update_Dij), which picks a
 * command by each row's state. The passed connection is closed when every constructor returns,
 * even if it was open on entry.
 */
using synoro.Class;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace synoro.Class.SzocEtk
{
    /// <summary>
    /// Holds two sets of one client's SzulokGyamVagyonkez records, both filtered by type.
    /// SzuloGyamDataTable gets the Rontott = 0 rows and rontottDataTable the Rontott = 1 rows, and
    /// one adapter fills both.
    /// </summary>
    public class SzuloGyamClass
    {
        public DataTable SzuloGyamDataTable;
        public DataTable rontottDataTable;
        /// <summary>
        /// After construction its SelectCommand is the Rontott = 1 query, while its insert, update
        /// and delete commands work for whichever of the two tables is passed to Update.
        /// </summary>
        public SqlDataAdapter SzuloGyamSqlDataAdapter;
        /// <summary>
        /// id is the UgyfelID whose records are loaded. type is a comma-separated list of TipusID
        /// values, which reaches the SQL only through TipusLista.
        /// </summary>
        public SzuloGyamClass(int id, SqlConnection con, string type)
        {
            StringBuilder cmdTxt = new StringBuilder();

            cmdTxt.Append("SELECT Sz.SzGyVkID,Sz.SzuloID,SZ.GyamGondnokID,Sz.VagyonkID,Sz.UgyfelID,Sz.TipusID,Sz.SzuloiJogok,Sz.SzuloiJogokTxt");
            cmdTxt.Append(",Sz.GyamJogcim,Sz.GyamTipus,Sz.Rontott,SzGy.UgyfelNev,Sz.GondnTipus");
            // The display name depends on TipusID: 3 and 4 use the person joined through
            // GyamGondnokID (Gy), 1 and 2 the person joined through SzuloID (SzGy), and any other
            // type gives NULL. A missing birthplace or birth date makes the whole bracketed part
            // NULL, so ISNULL drops it and only the name remains.
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 THEN Gy.UgyfelNev");
            cmdTxt.Append(" WHEN Sz.TipusID = 3 THEN Gy.UgyfelNev +ISNULL('('+Gy.SzulHelyNev+' '+Gy.SzulidoS+')','')");
            cmdTxt.Append(" WHEN (Sz.TipusID = 2 OR Sz.TipusID = 1)");
            cmdTxt.Append(" THEN SzGy.UgyfelNev + ISNULL('(' + SzGy.SzulHelyNev + ' ' + SzGy.SzulIdoS + ')','')");
            cmdTxt.Append(" END AS SzGyVKNeve");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.Skype");
            cmdTxt.Append(" WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.Skype END AS Skype");
            cmdTxt.Append(",CASE Sz.GyamTipus WHEN 1 THEN 'Gyermekvédelmi gyám' WHEN 2 THEN 'Gyám' END AS GyamTipusNev");
            // SzGyVkTel always reads the SzuloID person and falls back to '-', whatever the type,
            // while the Telefon column below picks the person by type.
            cmdTxt.Append(",ISNULL(SzGy.Telefon,'-') AS SzGyVkTel, Sz.Aktiv");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.Telefon WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.Telefon END Telefon");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.AnyjaNeve WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.AnyjaNeve END AnyjaNeve");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.Telefon WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.Telefon END Telefon");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.EMail WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.EMail END SzGyVkMail");
            cmdTxt.Append(",Gy.UgyfelNev AS GyamGondnokNev,Gy.UgyfelNev AS GyamNev");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.SzulIdo WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.SzulIdo END SzulIdo");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.SzulHelyNev WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.SzulHelyNev END SzulHelyNev");
            // Gives 'email | ' when Gy has an email, otherwise Gy's phone, otherwise an empty
            // string; for example, EMail NULL and Telefon '123' gives '123'.
            cmdTxt.Append(",ISNULL(Gy.EMail+' | ',ISNULL(Gy.Telefon,ISNULL(Gy.EMail,''))) AS GondElerheto");
            cmdTxt.Append(",(CASE Sz.TipusID");
            // Turns each row of Szoveg.SzuloGyamVkTipusok into a WHEN branch: column 1 is compared
            // with TipusID and column 0 becomes TipusNev. A TipusID with no matching entry yields
            // NULL.
            for (int i = 0; i < Szoveg.SzuloGyamVkTipusok.GetLength(0); i++)
            {
                cmdTxt.Append(" WHEN '" + Szoveg.SzuloGyamVkTipusok[i, 1] + "' THEN '" + Szoveg.SzuloGyamVkTipusok[i, 0] + "'");
            }
            cmdTxt.Append(" END) AS TipusNev");
            cmdTxt.Append(",CASE Sz.GondnTipus WHEN 1 THEN 'hivatásos gondnok' WHEN 2 THEN 'eseti gondnok' END AS GondnTipusNev");
            cmdTxt.Append(" FROM SzulokGyamVagyonkez Sz");
            // Both joins are LEFT OUTER, so a record whose SzuloID or GyamGondnokID has no match
            // still loads, with that side's columns NULL.
            cmdTxt.Append(" LEFT OUTER JOIN HSNYUgyfelAdatok AS SzGy ON Sz.SzuloID = SzGy.UgyfelID");
            cmdTxt.Append(" LEFT OUTER JOIN HSNYUgyfelAdatok AS Gy ON Sz.GyamGondnokID = Gy.UgyfelID");
            // id is an int, so its text form adds only digits to the query.
            cmdTxt.Append(" WHERE Sz.UgyfelID = " + id.ToString());
            // TipusLista returns only digits and commas, or NULL. IN (NULL) matches no row, so an
            // unusable type string loads an empty table.
            cmdTxt.Append(" AND Sz.TipusID IN (" + TipusLista(type) + ")");
            cmdTxt.Append(" AND Sz.Rontott =  0");

            SqlCommand LoadCommand = con.CreateCommand();
            LoadCommand.CommandText = cmdTxt.ToString();
            SzuloGyamSqlDataAdapter = new SqlDataAdapter(LoadCommand);

            StringBuilder InsertString = new StringBuilder();

            InsertString.Append("INSERT INTO SzulokGyamVagyonkez (SzuloID,VagyonkID,UgyfelID,TipusID,SzuloiJogok,SzuloiJogokTxt,GyamJogcim,GyamGondnokID,GondnTipus,GyamTipus,Rontott,Aktiv)");
            InsertString.Append("VALUES (@mySzuloID,@myVagyonkID,@myUgyfelID,@myTipusID,@mySzuloiJogok,@mySzuloiJogokTxt,@myGyamJogcim,@myGyamGondnokID,@myGondnTipus,@myGyamTipus,@myRontott,@myAktiv)");
            // SCOPE_IDENTITY puts the key created by this INSERT into the output parameter defined
            // below. The adapter copies it into the row's SzGyVkID, so a later update or delete of
            // that row targets the stored record.
            InsertString.Append(" SELECT @mySzGyVkID = SCOPE_IDENTITY();");

            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = InsertString.ToString();
            // The fourth argument binds each parameter to a DataTable column by name, so Update
            // reads the value from the row being saved.
            InsertCommand.Parameters.Add("@mySzuloID", SqlDbType.Int, 0, "SzuloID");
            InsertCommand.Parameters.Add("@myVagyonkID", SqlDbType.Int, 0, "VagyonkID");
            InsertCommand.Parameters.Add("@myGyamGondnokID", SqlDbType.Int, 0, "GyamGondnokID");
            InsertCommand.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            InsertCommand.Parameters.Add("@myTipusID", SqlDbType.Int, 0, "TipusID");
            InsertCommand.Parameters.Add("@mySzuloiJogok", SqlDbType.Bit, 0, "SzuloiJogok");
            InsertCommand.Parameters.Add("@mySzuloiJogokTxt", SqlDbType.VarChar, 1000, "SzuloiJogokTxt");
            InsertCommand.Parameters.Add("@myGyamJogcim", SqlDbType.Int, 0, "GyamJogcim");
            InsertCommand.Parameters.Add("@myGyamTipus", SqlDbType.Int, 0, "GyamTipus");
            InsertCommand.Parameters.Add("@myGondnTipus", SqlDbType.Int, 0, "GondnTipus");
            InsertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            InsertCommand.Parameters.Add("@myAktiv", SqlDbType.Bit, 0, "Aktiv");
            InsertCommand.Parameters.Add("@mySzGyVkID", SqlDbType.Int, 0, "SzGyVkID");
            InsertCommand.Parameters["@mySzGyVkID"].Direction = ParameterDirection.Output;

            SzuloGyamSqlDataAdapter.InsertCommand = InsertCommand;

            StringBuilder UpdateString = new StringBuilder();

            // The update rewrites every editable column at once, so the row must hold current
            // values for all of them, including values the user did not change.
            UpdateString.Append("UPDATE SzulokGyamVagyonkez SET SzuloID = @mySzuloID,UgyfelID = @myUgyfelID,TipusID = @myTipusID,SzuloiJogok = @mySzuloiJogok,Rontott = @myRontott,Aktiv=@myAktiv,");
            UpdateString.Append("SzuloiJogokTxt = @mySzuloiJogokTxt,GyamJogcim = @myGyamJogcim,VagyonkID = @myVagyonkID,GyamGondnokID=@myGyamGondnokID,GyamTipus=@myGyamTipus,GondnTipus=@myGondnTipus");
            UpdateString.Append(" WHERE SzGyVkID = @mySzGyVkID");

            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = UpdateString.ToString();
            UpdateCommand.Parameters.Add("@mySzuloID", SqlDbType.Int, 0, "SzuloID");
            UpdateCommand.Parameters.Add("@myGyamGondnokID", SqlDbType.Int, 0, "GyamGondnokID");
            UpdateCommand.Parameters.Add("@myVagyonkID", SqlDbType.Int, 0, "VagyonkID");
            UpdateCommand.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            UpdateCommand.Parameters.Add("@myTipusID", SqlDbType.Int, 0, "TipusID");
            UpdateCommand.Parameters.Add("@mySzuloiJogok", SqlDbType.Bit, 0, "SzuloiJogok");
            UpdateCommand.Parameters.Add("@mySzuloiJogokTxt", SqlDbType.VarChar, 1000, "SzuloiJogokTxt");
            UpdateCommand.Parameters.Add("@myGyamJogcim", SqlDbType.Int, 0, "GyamJogcim");
            UpdateCommand.Parameters.Add("@myGyamTipus", SqlDbType.Int, 0, "GyamTipus");
            UpdateCommand.Parameters.Add("@myGondnTipus", SqlDbType.Int, 0, "GondnTipus");
            UpdateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            UpdateCommand.Parameters.Add("@myAktiv", SqlDbType.Bit, 0, "Aktiv");
            UpdateCommand.Parameters.Add("@mySzGyVkID", SqlDbType.Int, 0, "SzGyVkID");
            // The key is taken from the original row version, so the statement still targets the
            // stored record if SzGyVkID was edited in the DataTable.
            UpdateCommand.Parameters["@mySzGyVkID"].SourceVersion = DataRowVersion.Original;

            SzuloGyamSqlDataAdapter.UpdateCommand = UpdateCommand;

            SqlCommand DeleteCommand = con.CreateCommand();
            DeleteCommand.CommandText = "DELETE FROM SzulokGyamVagyonkez WHERE SzGyVkID = @mySzGyVkID";
            DeleteCommand.Parameters.Add("@mySzGyVkID", SqlDbType.Int, 0, "SzGyVkID");
            // A deleted row has only an original version, so the key must be read from it.
            DeleteCommand.Parameters["@mySzGyVkID"].SourceVersion = DataRowVersion.Original;

            SzuloGyamSqlDataAdapter.DeleteCommand = DeleteCommand;

            SzuloGyamDataTable = new DataTable();
            // Opening here and closing after Fill leaves the connection closed on return, even if
            // the caller passed it in open.
            if (con.State != ConnectionState.Open)
            { con.Open(); }
            SzuloGyamSqlDataAdapter.Fill(SzuloGyamDataTable);
            con.Close();

            // The key lets callers look rows up with Rows.Find by SzGyVkID. Because it is set
            // after Fill, duplicate SzGyVkID values in the loaded data would throw here.
            SzuloGyamDataTable.PrimaryKey = new DataColumn[] { SzuloGyamDataTable.Columns["SzGyVkID"] };



            //Ronott rögzitések
            cmdTxt = new StringBuilder();
            // Loads the Rontott = 1 records with the same id and type filters, but the columns
            // differ from the first query. Names for types 1 and 2 have no ISNULL guard, so a
            // missing birthplace or birth date makes SzGyVkNeve NULL. Phone columns come from
            // SzeUgyfel (U) by SzuloID. AnyjaNeve, SzGyVkMail, SzulIdo and SzulHelyNev come from
            // SzGy for every type.
            cmdTxt.Append("SELECT Sz.SzGyVkID,Sz.SzuloID,SZ.GyamGondnokID,Sz.VagyonkID,Sz.UgyfelID,Sz.TipusID,Sz.SzuloiJogok");
            cmdTxt.Append(",Sz.SzuloiJogokTxt,Sz.GyamJogcim,Sz.GyamTipus,Sz.Rontott,SzGy.UgyfelNev,Sz.GondnTipus");
            cmdTxt.Append(",CASE Sz.TipusID WHEN 4 THEN Gy.UgyfelNev +ISNULL('('+Gy.SzulHelyNev+' '+Gy.SzulidoS+')','')");
            cmdTxt.Append(" WHEN 3 THEN Gy.UgyfelNev +ISNULL('('+Gy.SzulHelyNev+' '+Gy.SzulidoS+')','')");
            cmdTxt.Append(" WHEN 2 THEN SzGy.UgyfelNev + ' (' + SzGy.SzulHelyNev + ' ' + SzGy.SzulIdoS + ')'");
            cmdTxt.Append(" WHEN 1 THEN SzGy.UgyfelNev + ' (' + SzGy.SzulHelyNev + ' ' + SzGy.SzulIdoS + ')' END AS SzGyVKNeve");
            cmdTxt.Append(",CASE WHEN Sz.TipusID = 4 OR Sz.TipusID = 3 THEN Gy.Skype");
            cmdTxt.Append(" WHEN Sz.TipusID = 2 OR Sz.TipusID = 1 THEN SzGy.Skype END AS Skype");
            cmdTxt.Append(",CASE Sz.GyamTipus WHEN 1 THEN 'Gyermekvédelmi gyám' WHEN 2 THEN 'Gyám' END AS GyamTipusNev");
            cmdTxt.Append(",ISNULL(U.Telefon,'-') AS SzGyVkTel, Sz.Aktiv");
            cmdTxt.Append(",U.Telefon,SzGy.AnyjaNeve,SzGy.EMail AS SzGyVkMail,Gy.UgyfelNev AS GyamGondnokNev,Gy.UgyfelNev AS GyamNev");
            cmdTxt.Append(",SzGy.SzulIdo,SzGy.SzulHelyNev,ISNULL(Gy.EMail+' | ',ISNULL(Gy.Telefon,ISNULL(Gy.EMail,''))) AS GondElerheto ");
            cmdTxt.Append(",(CASE Sz.TipusID");
            for (int i = 0; i < Szoveg.SzuloGyamVkTipusok.GetLength(0); i++)
            {
                cmdTxt.Append(" WHEN '" + Szoveg.SzuloGyamVkTipusok[i, 1] + "' THEN '" + Szoveg.SzuloGyamVkTipusok[i, 0] + "'");
            }
            cmdTxt.Append(" END) AS TipusNev,");

            cmdTxt.Append(" CASE Sz.GondnTipus WHEN 1 THEN 'hivatásos gondnok' WHEN 2 THEN 'eseti gondnok' END AS GondnTipusNev");
            cmdTxt.Append(" FROM SzulokGyamVagyonkez Sz");
            cmdTxt.Append(" LEFT OUTER JOIN HSNYUgyfelAdatok AS SzGy ON Sz.SzuloID = SzGy.UgyfelID");
            cmdTxt.Append(" LEFT OUTER JOIN HSNYUgyfelAdatok AS Gy ON Sz.GyamGondnokID = Gy.UgyfelID");
            cmdTxt.Append(" LEFT OUTER JOIN SzeUgyfel AS U ON Sz.SzuloID = U.UgyfelID");
            cmdTxt.Append(" WHERE Sz.UgyfelID = " + id.ToString());
            cmdTxt.Append(" AND Sz.TipusID IN (" + TipusLista(type) + ")");
            cmdTxt.Append(" AND Sz.Rontott =  1");

            LoadCommand = con.CreateCommand();
            LoadCommand.CommandText = cmdTxt.ToString();

            // Replacing only SelectCommand keeps the insert, update and delete commands set above,
            // so the same adapter can save changes from either table.
            SzuloGyamSqlDataAdapter.SelectCommand = LoadCommand;

            rontottDataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            { con.Open(); }
            SzuloGyamSqlDataAdapter.Fill(rontottDataTable);
            con.Close();

            // Same key rule as for SzuloGyamDataTable: rows can be found by SzGyVkID, and
            // duplicates would throw here.
            rontottDataTable.PrimaryKey = new DataColumn[] { rontottDataTable.Columns["SzGyVkID"] };

        }

        /// <summary>
        /// Builds the IN list from the type string. Each comma-separated part is trimmed of spaces
        /// and single quotes and kept only if it parses as an integer, then written back in
        /// invariant form. For example, "'1', 2,x" gives "1,2", while null or a string with no
        /// valid number gives "NULL".
        /// </summary>
        private static string TipusLista(string type)
        {
            List<string> tipusok = new List<string>();
            if (type != null)
            {
                foreach (string resz in type.Split(','))
                {
                    int tipus;
                    if (int.TryParse(resz.Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out tipus))
                    {
                        tipusok.Add(tipus.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
            return tipusok.Count > 0 ? string.Join(",", tipusok) : "NULL";
        }
    }

    /// <summary>
    /// Loads the members of one household (HaztartasID) from ViewHaztartas, sorted by UgyfelNev,
    /// and saves member changes to the SzeTag table through the same adapter.
    /// </summary>
    public class EgyHaztartasClass
    {
        public DataTable EgyHaztartasDataTable;
        public SqlDataAdapter EgyHaztartasSqlDataAdapter;
        public int HaztartID;
        /// <summary>
        /// Set from the HaztSzam column of the first loaded row; stays 0 when the household has no
        /// rows.
        /// </summary>
        public int HaztSzama;
        public EgyHaztartasClass(int id, SqlConnection con)
        {
            HaztartID = id;

            StringBuilder cmdTxt = new StringBuilder();
            cmdTxt.Append("SELECT SzeTagID,TagID,HaztartasID,UgyfelNev,SzulIdoS,AnyjaNeve,UgyfelCim,HaztSzam,rontott FROM ViewHaztartas");
            // id is an int, so formatting it into the WHERE clause adds only digits.
            cmdTxt.Append(string.Format(" WHERE HaztartasID={0} ORDER BY UgyfelNev",id));



            SqlCommand LoadCommand = con.CreateCommand();
            LoadCommand.CommandText = cmdTxt.ToString();
            EgyHaztartasSqlDataAdapter = new SqlDataAdapter(LoadCommand);

            



            StringBuilder InsertString = new StringBuilder();
            // The insert does not return the new SzeTagID, so an added row keeps whatever SzeTagID
            // it had in the DataTable until the table is loaded again.
            InsertString.Append("INSERT INTO SzeTag (TagID,HaztartasID,rontott) VALUES(@myTagID,@myHaztartasID,@myrontott)");

            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = InsertString.ToString();
            InsertCommand.Parameters.Add("@myTagID", SqlDbType.Int, 0, "TagID");
            InsertCommand.Parameters.Add("@myHaztartasID", SqlDbType.Int, 0, "HaztartasID");
            InsertCommand.Parameters.Add("@myrontott", SqlDbType.Bit, 1, "rontott");

            EgyHaztartasSqlDataAdapter.InsertCommand = InsertCommand;


            StringBuilder UpdateString = new StringBuilder();
            // Targets the record by the original SzeTagID, like the delete below, so an edited key
            // in the DataTable does not redirect the statement.
            UpdateString.Append("UPDATE SzeTag SET TagID=@myTagID,HaztartasID=@myHaztartasID,rontott=@myrontott WHERE SzeTagID=@mySzeTagID");

            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = UpdateString.ToString();
            UpdateCommand.Parameters.Add("@myTagID", SqlDbType.Int, 0, "TagID");
            UpdateCommand.Parameters.Add("@myHaztartasID", SqlDbType.Int, 0, "HaztartasID");
            UpdateCommand.Parameters.Add("@myrontott", SqlDbType.Bit, 1, "rontott");
            UpdateCommand.Parameters.Add("@mySzeTagID", SqlDbType.Int, 0, "SzeTagID");
            UpdateCommand.Parameters["@mySzeTagID"].SourceVersion = DataRowVersion.Original;

            EgyHaztartasSqlDataAdapter.UpdateCommand = UpdateCommand;


            SqlCommand DeleteCommand = con.CreateCommand();
            DeleteCommand.CommandText = "DELETE FROM SzeTag WHERE SzeTagID = @mySzeTagID";
            DeleteCommand.Parameters.Add("@mySzeTagID", SqlDbType.Int, 0, "SzeTagID");
            DeleteCommand.Parameters["@mySzeTagID"].SourceVersion = DataRowVersion.Original;

            EgyHaztartasSqlDataAdapter.DeleteCommand = DeleteCommand;

            EgyHaztartasDataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            // Fill returns the number of rows loaded. Rows[0] is read only when that number is
            // positive, because on an empty table it would throw.
            if (EgyHaztartasSqlDataAdapter.Fill(EgyHaztartasDataTable) > 0)
            {
                HaztSzama = Convert.ToInt32(EgyHaztartasDataTable.Rows[0]["HaztSzam"]);
            }
            
            con.Close();

            // The key enables Rows.Find by SzeTagID. It is set after Fill, so duplicate SzeTagID
            // values from the view would throw here.
            EgyHaztartasDataTable.PrimaryKey = new DataColumn[] { EgyHaztartasDataTable.Columns["SzeTagID"] };
         

        }
    }
    /// <summary>
    /// Keeps the fee-setting row of EtkezTerDijSzamMod in TerDijSzamModRow; callers change that row
    /// and call Update_Dij to write it back.
    /// </summary>
    public class TerDijSzamModClass
    {
        public DataRow TerDijSzamModRow;
        public DataTable TerDijSzamModDBF;
        public SqlDataAdapter LoadSqlDataAdapter;
        /// <summary>
        /// Kept so Update_Dij can open and close the same connection the constructor used.
        /// </summary>
        public SqlConnection con;
        public TerDijSzamModClass(SqlConnection con_)
        {
            con = con_;

            SqlCommand LoadCommand = con.CreateCommand();
            LoadCommand.CommandText = "SELECT TerDijSzamMod,TerDijFixAr,TerDijFixFiz,SzallDijSzamMod,SzallDijFixAr,";
            LoadCommand.CommandText += "SzallDijSzunFixAr FROM EtkezTerDijSzamMod";

            LoadSqlDataAdapter = new SqlDataAdapter(LoadCommand);

            StringBuilder InsertString = new StringBuilder();
            InsertString.Append("INSERT INTO [dbo].[EtkezTerDijSzamMod] (TerDijSzamMod,TerDijFixAr,TerDijFixFiz,");
            InsertString.Append("SzallDijSzamMod,SzallDijFixAr,SzallDijSzunFixAr)");
            InsertString.Append(" VALUES(@myTerDijSzamMod,@myTerDijFixAr,@myTerDijFixFiz,@mySzallDijSzamMod,@mySzallDijFixAr,");
            InsertString.Append("@mySzallDijSzunFixAr)");
            InsertString.Append(" SELECT @myTerDijSzamMod = SCOPE_IDENTITY()");

            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = InsertString.ToString();
            InsertCommand.Parameters.Add("@myTerDijSzamMod", SqlDbType.Int, 0, "TerDijSzamMod");
            InsertCommand.Parameters.Add("@myTerDijFixAr", SqlDbType.Decimal, 5, "TerDijFixAr");
            InsertCommand.Parameters.Add("@myTerDijFixFiz", SqlDbType.Decimal, 3, "TerDijFixFiz");
            InsertCommand.Parameters.Add("@mySzallDijSzamMod", SqlDbType.Int, 1, "SzallDijSzamMod");
            InsertCommand.Parameters.Add("@mySzallDijFixAr", SqlDbType.Decimal, 5, "SzallDijFixAr");
            InsertCommand.Parameters.Add("@mySzallDijSzunFixAr", SqlDbType.Decimal, 5, "SzallDijSzunFixAr");

            LoadSqlDataAdapter.InsertCommand = InsertCommand;

            StringBuilder UpdateString = new StringBuilder();
            // The statement has no WHERE clause, so it writes these values into every row of
            // EtkezTerDijSzamMod.
            UpdateString.Append("UPDATE EtkezTerDijSzamMod SET TerDijSzamMod=@myTerDijSzamMod,TerDijFixAr=@myTerDijFixAr,");
            UpdateString.Append("TerDijFixFiz=@myTerDijFixFiz,SzallDijSzamMod =@mySzallDijSzamMod,SzallDijFixAr=@mySzallDijFixAr,");
            UpdateString.Append("SzallDijSzunFixAr=@mySzallDijSzunFixAr");

            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = UpdateString.ToString();
            UpdateCommand.Parameters.Add("@myTerDijSzamMod", SqlDbType.Int, 1, "TerDijSzamMod");
            UpdateCommand.Parameters.Add("@myTerDijFixAr", SqlDbType.Decimal, 5, "TerDijFixAr");
            UpdateCommand.Parameters.Add("@myTerDijFixFiz", SqlDbType.Decimal, 3, "TerDijFixFiz");
            UpdateCommand.Parameters.Add("@mySzallDijSzamMod", SqlDbType.Int, 1, "SzallDijSzamMod");
            UpdateCommand.Parameters.Add("@mySzallDijFixAr", SqlDbType.Decimal, 5, "SzallDijFixAr");
            UpdateCommand.Parameters.Add("@mySzallDijSzunFixAr", SqlDbType.Decimal, 5, "SzallDijSzunFixAr");

            LoadSqlDataAdapter.UpdateCommand = UpdateCommand;

            TerDijSzamModDBF = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            // When the table is empty, a default row is added in memory with both modes set to 1
            // and every price set to 0. Its state is Added, so nothing reaches the database until
            // Update_Dij runs InsertCommand for it.
            if (LoadSqlDataAdapter.Fill(TerDijSzamModDBF) == 0)
            {
                DataRow newrow = TerDijSzamModDBF.NewRow();
                newrow["TerDijSzamMod"] = 1;
                newrow["TerDijFixAr"] = 0;
                newrow["TerDijFixFiz"] = 0;
                newrow["SzallDijSzamMod"] = 1;
                newrow["SzallDijFixAr"] = 0;
                newrow["SzallDijSzunFixAr"] = 0;
                TerDijSzamModDBF.Rows.Add(newrow);
            }
            con.Close();

            // A row always exists here, either loaded or the default one. Only the first row is
            // exposed, even when the table holds more.
            TerDijSzamModRow = TerDijSzamModDBF.Rows[0];
        }

        /// <summary>
        /// Sends pending changes in TerDijSzamModDBF: an Added row runs InsertCommand, a Modified
        /// row runs UpdateCommand, and unchanged rows send nothing. The connection is closed
        /// afterwards, whatever its state on entry.
        /// </summary>
        public void Update_Dij()
        {
            if (con.State != ConnectionState.Open) { con.Open(); }
            LoadSqlDataAdapter.Update(TerDijSzamModDBF);
            con.Close();
        }
        
    }
}
