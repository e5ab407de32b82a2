/*
 * Loads and saves client and case records in SQL Server through ADO.NET data adapters and data
 * tables. SzabalysertesBuncselekmeny, Ugyfel2H3H and MunkahelyData follow the same pattern in
 * their constructors. Each builds an adapter whose select fetches the Rontott=0 rows for the given
 * id, gives it parameterized insert, update and delete commands mapped to columns by name, and
 * fills an editable table keyed on the identity column. Each also fills a second table with the
 * Rontott=1 rows from the same query. UgyfelAzonosito returns a client's stored identifier, or
 * builds one from a per-year counter and writes it back.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls;
using System.Linq;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    /// <summary>
    /// Loads the CsGyJSzabSertBuncselekmenyAdat rows of one EsetnaploID and keeps SDAdataAdapter so
    /// that changes made in DTDataTable can later be written back through its Update method.
    /// </summary>
    public class SzabalysertesBuncselekmeny
    {
        /// <summary>
        /// Holds the Rontott=0 rows. Its primary key is SzabSertBuncsID, so Rows.Find can look up a
        /// record by id.
        /// </summary>
        public DataTable DTDataTable;
        /// <summary>
        /// Holds the Rontott=1 rows. It is filled by a local adapter that is not kept, and no
        /// primary key is set on it.
        /// </summary>
        public DataTable DTrontottDataTable;
        /// <summary>
        /// Its SelectCommand is the Rontott=0 query. Its insert, update and delete commands read
        /// their values from the columns named in each parameter.
        /// </summary>
        public SqlDataAdapter SDAdataAdapter;

        /// <summary>
        /// The connection is opened here if needed and closed at the end, even when the caller
        /// passed it in already open.
        /// </summary>
        public SzabalysertesBuncselekmeny(int id, SqlConnection con)
        {
            StringBuilder sql1kozos = new StringBuilder();
            sql1kozos.Append("SELECT SzabSertBuncsID,EsetnaploID,SzabSertBuncs,Mikor,TulajdonElleni,Rontott,");
            // Only the value '1' maps to 'Szabálysértés'. Any other value, including NULL (the
            // comparison is not true), falls to the ELSE branch and gives 'Bűncselekmény'.
            sql1kozos.Append("\r\n                CASE WHEN SzabSertBuncs='1' THEN 'Szabálysértés' ELSE 'Bűncselekmény' END AS SzabBuncsMegnevezes");
            sql1kozos.Append(" FROM CsGyJSzabSertBuncselekmenyAdat");
            // This is a shared prefix that both queries finish with a Rontott filter. Because id
            // is an int, the spliced text can only be a number.
            sql1kozos.Append(" WHERE  EsetnaploID = " + id);


            SqlCommand cmd1 = con.CreateCommand();
            // This adapter's select returns only the Rontott=0 rows, so these are the rows that
            // Update can write back.
            cmd1.CommandText = sql1kozos.ToString() + " AND Rontott=0";

            SDAdataAdapter = new SqlDataAdapter(cmd1);

            StringBuilder sql2 = new StringBuilder();
            sql2.Append("INSERT INTO CsGyJSzabSertBuncselekmenyAdat (EsetnaploID,SzabSertBuncs,Mikor,TulajdonElleni,Rontott)");
            sql2.Append("VALUES (@myEsetnaploID,@mySzabSertBuncs,@myMikor,@myTulajdonElleni,@myRontott)");
            // SCOPE_IDENTITY returns the identity created by the INSERT in this batch and stores
            // it in the output parameter. Because that parameter is mapped to SzabSertBuncsID, the
            // adapter copies the new key into the inserted row.
            sql2.Append(" SELECT @mySzabSertBuncsID = SCOPE_IDENTITY();");

            SqlCommand cmd2 = con.CreateCommand();
            cmd2.CommandText = sql2.ToString();

            // With size 0 and a source column, the value is taken from the row's current version
            // when Update runs.
            cmd2.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd2.Parameters.Add("@mySzabSertBuncs", SqlDbType.SmallInt, 0, "SzabSertBuncs");
            cmd2.Parameters.Add("@myMikor", SqlDbType.DateTime, 0, "Mikor");
            cmd2.Parameters.Add("@myTulajdonElleni", SqlDbType.Bit, 0, "TulajdonElleni");
            cmd2.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");

            cmd2.Parameters.Add("@mySzabSertBuncsID", SqlDbType.Int, 0, "SzabSertBuncsID");
            // Output direction is what lets the database-generated key flow back into the DataRow
            // after the insert.
            cmd2.Parameters["@mySzabSertBuncsID"].Direction = ParameterDirection.Output;

            SDAdataAdapter.InsertCommand = cmd2;


            StringBuilder sql3 = new StringBuilder();
            sql3.Append(@"UPDATE CsGyJSzabSertBuncselekmenyAdat SET EsetnaploID = @myEsetnaploID,SzabSertBuncs = @mySzabSertBuncs
                ,Mikor = @myMikor,TulajdonElleni = @myTulajdonElleni,Rontott=@myRontott");
            sql3.Append(" WHERE SzabSertBuncsID = @mySzabSertBuncsID");

            SqlCommand cmd3 = con.CreateCommand();
            cmd3.CommandText = sql3.ToString();

            cmd3.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmd3.Parameters.Add("@mySzabSertBuncs", SqlDbType.SmallInt, 0, "SzabSertBuncs");
            cmd3.Parameters.Add("@myMikor", SqlDbType.DateTime, 0, "Mikor");
            cmd3.Parameters.Add("@myTulajdonElleni", SqlDbType.Bit, 0, "TulajdonElleni");
            cmd3.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");

            cmd3.Parameters.Add("@mySzabSertBuncsID", SqlDbType.Int, 0, "SzabSertBuncsID");
            // The key comes from the Original version, so the WHERE clause matches the row as it
            // was loaded, even if the key cell was changed in the table.
            cmd3.Parameters["@mySzabSertBuncsID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = cmd3;

           
            SqlCommand cmd4 = con.CreateCommand();
            cmd4.CommandText = "DELETE FROM CsGyJSzabSertBuncselekmenyAdat WHERE SzabSertBuncsID = @mySzabSertBuncsID";
            cmd4.Parameters.Add("@mySzabSertBuncsID", SqlDbType.Int, 0, "SzabSertBuncsID");
            // A deleted row only has an Original version, so the key must be read from that
            // version.
            cmd4.Parameters["@mySzabSertBuncsID"].SourceVersion = DataRowVersion.Original;

            SDAdataAdapter.DeleteCommand = cmd4;

            DTDataTable = new DataTable();

            // The connection is opened only if it is not already open. Fill would otherwise open
            // and close it by itself.
            if (con.State != ConnectionState.Open)
            { con.Open(); }

            SDAdataAdapter.Fill(DTDataTable);

            // The key is set after Fill because Fill does not copy primary key information from a
            // plain select by default.
            DTDataTable.PrimaryKey = new DataColumn[] { DTDataTable.Columns["SzabSertBuncsID"] };

            // A new command object is created rather than editing cmd1's text. This keeps the
            // first adapter's SelectCommand on the Rontott=0 query.
            cmd1 = con.CreateCommand();
            cmd1.CommandText = sql1kozos.ToString() + " AND Rontott=1";

            SqlDataAdapter SDAdataAdapter2 = new SqlDataAdapter(cmd1);
            DTrontottDataTable = new DataTable();

            if (con.State != ConnectionState.Open)
            { con.Open(); }

            // The connection is still open from the first fill.
            SDAdataAdapter2.Fill(DTrontottDataTable);

            // Closes unconditionally, so a connection the caller had open is returned closed.
            con.Close();
        }
    }

    /// <summary>
    /// Loads the SzeUgyfelHHH rows of one UgyfelID, joined to JogiSzemely for the name. It follows
    /// the same editable/Rontott split as the other record classes.
    /// </summary>
    public class Ugyfel2H3H
    {
        /// <summary>
        /// Holds the Rontott=0 rows, keyed on HHHID. These rows are written back through
        /// Ugyfel2H3HSqlDataAdapter.
        /// </summary>
        public DataTable Ugyfel2H3HDataTable;
        /// <summary>
        /// Holds the Rontott=1 rows, also keyed on HHHID, filled by a separate adapter that is not
        /// kept.
        /// </summary>
        public DataTable rontottDataTable;

        public SqlDataAdapter Ugyfel2H3HSqlDataAdapter;

        public Ugyfel2H3H(int id, SqlConnection con)
        {
            StringBuilder sql1kozos = new StringBuilder();
            sql1kozos.Append("SELECT HHH.HHHID,HHH.UgyfelID,HHH.ErvenyessegKezdete,HHH.ErvenyessegVege,HHH.HHHOkID1,HHH.HHHOkID2,HHH.HHHOkID3,");
            // HHv3H 0 gives 'Hátrányos helyzet' and any other value gives 'Halmozottan hátrányos
            // helyzet'. Allapot 1, 2 and 3 get text, and any other value leaves AllapotS NULL.
            sql1kozos.Append(@"(CASE HHH.HHv3H WHEN 0 THEN 'Hátrányos helyzet' ELSE 'Halmozottan hátrányos helyzet' END) AS HHHSzov,HHH.HHv3H,Rontott,");
            sql1kozos.Append(@"(CASE HHH.Allapot WHEN 1 THEN 'elfogadva' WHEN 2 THEN 'folyamatban' WHEN 3 THEN 'elutasítva' END) AS AllapotS,");
            sql1kozos.Append("HHH.Hatarozatszam,HHH.HatSzamKelte,HHH.Jogeros,HHH.Elutasitott,HHH.GyamhivatalAltalElrendelt,");
            // HHHSzov, AllapotS and JogiSzemelyNev are display columns with no parameters in
            // insert or update. Elutasitott is loaded too but is likewise not written by either
            // command.
            sql1kozos.Append("HHH.JogiSzemelyID, Jsz.Nev as JogiSzemelyNev,HHH.Allapot,HHH.EljarasiCsel ");
            sql1kozos.Append("FROM SzeUgyfelHHH HHH ");
            // The outer join keeps rows with no matching JogiSzemely; for those rows
            // JogiSzemelyNev is NULL.
            sql1kozos.Append("LEFT OUTER JOIN JogiSzemely Jsz ON Jsz.JogiSzemelyID = HHH.JogiSzemelyID ");
            sql1kozos.Append("WHERE HHH.UgyfelID =  " + id);


            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = sql1kozos.ToString() + " AND Rontott = 0";

            Ugyfel2H3HSqlDataAdapter = new SqlDataAdapter(cmd1);

            StringBuilder sql2 = new StringBuilder();
            sql2.Append("INSERT INTO SzeUgyfelHHH (UgyfelID,HHv3H,ErvenyessegKezdete,ErvenyessegVege,Rontott,HHHOkID1,HHHOkID2,HHHOkID3");
            sql2.Append(",Hatarozatszam,HatSzamKelte,Jogeros,GyamhivatalAltalElrendelt,JogiSzemelyID,Allapot,EljarasiCsel) ");
            sql2.Append("VALUES (@myUgyfelID,@myHHv3H,@myErvenyessegKezdete,@myErvenyessegVege,@myRontott,@myHHHOkID1,@myHHHOkID2,@myHHHOkID3");
            sql2.Append(",@myHatarozatszam,@myHatSzamKelte,@myJogeros,@myGyamhivatalAltalElrendelt,@myJogiSzemelyID,@myAllapot,@myEljarasiCsel) ");
            // Puts the new HHHID into the output parameter, which the adapter copies into the
            // inserted row's HHHID column.
            sql2.Append("SELECT @myHHHID = SCOPE_IDENTITY();");            

            SqlCommand cmd2 = con.CreateCommand();
            cmd2.CommandText = sql2.ToString();

            cmd2.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");            
            cmd2.Parameters.Add("@myHHv3H", SqlDbType.Bit, 0, "HHv3H");            
            cmd2.Parameters.Add("@myErvenyessegKezdete", SqlDbType.DateTime, 0, "ErvenyessegKezdete");            
            cmd2.Parameters.Add("@myErvenyessegVege", SqlDbType.DateTime, 0, "ErvenyessegVege");            
            cmd2.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");            
            cmd2.Parameters.Add("@myHHHOkID1", SqlDbType.Int, 0, "HHHOkID1");            
            cmd2.Parameters.Add("@myHHHOkID2", SqlDbType.Int, 0, "HHHOkID2");            
            cmd2.Parameters.Add("@myHHHOkID3", SqlDbType.Int, 0, "HHHOkID3");            
            // For a VarChar parameter with size 20, longer values are cut to 20 characters when
            // sent.
            cmd2.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 20, "Hatarozatszam");            
            cmd2.Parameters.Add("@myHatSzamKelte", SqlDbType.DateTime, 0, "HatSzamKelte");            
            // Jogeros is sent as a DateTime value in both insert and update.
            cmd2.Parameters.Add("@myJogeros", SqlDbType.DateTime, 0, "Jogeros");            
            cmd2.Parameters.Add("@myGyamhivatalAltalElrendelt", SqlDbType.Bit, 0, "GyamhivatalAltalElrendelt");            
            cmd2.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");            
            cmd2.Parameters.Add("@myAllapot", SqlDbType.Int, 0, "Allapot");  
            cmd2.Parameters.Add("@myEljarasiCsel", SqlDbType.Int, 0, "EljarasiCsel");            

            cmd2.Parameters.Add("@myHHHID", SqlDbType.Int, 0, "HHHID");
            cmd2.Parameters["@myHHHID"].Direction = ParameterDirection.Output;

            Ugyfel2H3HSqlDataAdapter.InsertCommand = cmd2;

            StringBuilder sql3 = new StringBuilder();
            sql3.Append(@"UPDATE SzeUgyfelHHH SET UgyfelID = @myUgyfelID,HHv3H = @myHHv3H,ErvenyessegKezdete = @myErvenyessegKezdete,");
            sql3.Append(@"ErvenyessegVege = @myErvenyessegVege,Rontott = @myRontott,HHHOkID1 = @myHHHOkID1,HHHOkID2 = @myHHHOkID2,HHHOkID3 = @myHHHOkID3");
            sql3.Append(",Hatarozatszam = @myHatarozatszam,HatSzamKelte = @myHatSzamKelte,Jogeros = @myJogeros,GyamhivatalAltalElrendelt = @myGyamhivatalAltalElrendelt,JogiSzemelyID = @myJogiSzemelyID");
            sql3.Append(", Allapot = @myAllapot,EljarasiCsel = @myEljarasiCsel");
            // The trailing newline from AppendLine does not affect the statement.
            sql3.AppendLine(" WHERE HHHID = @myHHHID");

            SqlCommand cmd3 = con.CreateCommand();
            cmd3.CommandText = sql3.ToString();

            cmd3.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");            
            cmd3.Parameters.Add("@myHHv3H", SqlDbType.Bit, 0, "HHv3H");            
            cmd3.Parameters.Add("@myErvenyessegKezdete", SqlDbType.DateTime, 0, "ErvenyessegKezdete");            
            cmd3.Parameters.Add("@myErvenyessegVege", SqlDbType.DateTime, 0, "ErvenyessegVege");            
            cmd3.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");            
            cmd3.Parameters.Add("@myHHHOkID1", SqlDbType.Int, 0, "HHHOkID1");            
            cmd3.Parameters.Add("@myHHHOkID2", SqlDbType.Int, 0, "HHHOkID2");            
            cmd3.Parameters.Add("@myHHHOkID3", SqlDbType.Int, 0, "HHHOkID3");            
            cmd3.Parameters.Add("@myHatarozatszam", SqlDbType.VarChar, 20, "Hatarozatszam");            
            cmd3.Parameters.Add("@myHatSzamKelte", SqlDbType.DateTime, 0, "HatSzamKelte");            
            cmd3.Parameters.Add("@myJogeros", SqlDbType.DateTime, 0, "Jogeros");            
            cmd3.Parameters.Add("@myGyamhivatalAltalElrendelt", SqlDbType.Bit, 0, "GyamhivatalAltalElrendelt");            
            cmd3.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");            
            cmd3.Parameters.Add("@myAllapot", SqlDbType.Int, 0, "Allapot");  
            cmd3.Parameters.Add("@myEljarasiCsel", SqlDbType.Int, 0, "EljarasiCsel");                       
            cmd3.Parameters.Add("@myHHHID", SqlDbType.Int, 0, "HHHID");
            // The WHERE key comes from the Original version, so an edited HHHID cell still updates
            // the row that was loaded.
            cmd3.Parameters["@myHHHID"].SourceVersion = DataRowVersion.Original;
            Ugyfel2H3HSqlDataAdapter.UpdateCommand = cmd3;

            SqlCommand cmd4 = con.CreateCommand();
            cmd4.CommandText = "DELETE FROM SzeUgyfelHHH WHERE HHHID = @myHHHID";
            cmd4.Parameters.Add("@myHHHID", SqlDbType.Int, 0, "HHHID");
            cmd4.Parameters["@myHHHID"].SourceVersion = DataRowVersion.Original;

            Ugyfel2H3HSqlDataAdapter.DeleteCommand = cmd4;

            Ugyfel2H3HDataTable = new DataTable();

            if (con.State != ConnectionState.Open)
            { con.Open(); }

            Ugyfel2H3HSqlDataAdapter.Fill(Ugyfel2H3HDataTable);

            // Unlike the other classes, this one closes the connection between the two fills and
            // reopens it below.
            con.Close();

            // Setting the primary key needs no database access, so it can come after the close.
            Ugyfel2H3HDataTable.PrimaryKey = new DataColumn[] { Ugyfel2H3HDataTable.Columns["HHHID"] };

            // A fresh command object leaves the kept adapter's SelectCommand on the Rontott = 0
            // query.
            cmd1 = con.CreateCommand();
            cmd1.CommandText = sql1kozos.ToString() + " AND Rontott = 1";

            SqlDataAdapter SDAdataAdapter2 = new SqlDataAdapter(cmd1);
            rontottDataTable = new DataTable();

            if (con.State != ConnectionState.Open)
            { con.Open(); }

            SDAdataAdapter2.Fill(rontottDataTable);

            // The connection is closed whatever state it was in when the constructor was called.
            con.Close();
                        
            // This class also keys the Rontott=1 table, so Rows.Find works on it too.
            rontottDataTable.PrimaryKey = new DataColumn[] { rontottDataTable.Columns["HHHID"] };
        }
    }

    /// <summary>
    /// Returns a client's identifier from SzeUgyfel. szolgVKp 1 selects EgyeniAzonosito with the
    /// SzolgSorszam counter, and any other value selects EgyeniAzonosito2 with KozpSorszam.
    /// </summary>
    public class UgyfelAzonosito
    {
        /// <summary>
        /// The connection is supplied by the caller and shared by every call. The methods restore
        /// its open or closed state around their own commands.
        /// </summary>
        SqlConnection con;
        int szolgVKp;

        public UgyfelAzonosito(int _szolgVKp, SqlConnection _con)
        {
                        
            szolgVKp = _szolgVKp;
            con = _con;
        }

        /// <summary>
        /// Returns null when the select gives anything other than exactly one row. It returns the
        /// stored identifier when one is present, and otherwise generates and saves one. A null id
        /// is sent as DBNull, which matches no row, so the result is null.
        /// </summary>
        public string GetEgyediAzonosito(string id)
        {
            SqlCommand ugyfelCmd = con.CreateCommand();
            ugyfelCmd.CommandText = "SELECT EgyeniAzonosito,EgyeniAzonosito2,Neme FROM SzeUgyfel WHERE UgyfelID = @UgyfelID";
            ugyfelCmd.Parameters.AddWithValue("@UgyfelID", (object)id ?? DBNull.Value);
            DataTable ugyfelDT = new DataTable();
            // Fill opens the connection if it is closed and closes it again afterwards.
            new SqlDataAdapter(ugyfelCmd).Fill(ugyfelDT);

            // Both zero matches and several matches return null.
            if(ugyfelDT.Rows.Count==1)
            {
                string szolgvkpS;
                
                if (szolgVKp == 1)
                { szolgvkpS = "EgyeniAzonosito"; }
                else
                { szolgvkpS = "EgyeniAzonosito2"; }

                // DBNull and an empty string both count as missing, so a blank stored value also
                // triggers generation.
                if (ugyfelDT.Rows[0][szolgvkpS] == DBNull.Value || string.IsNullOrEmpty(ugyfelDT.Rows[0][szolgvkpS].ToString()))
                {
                    // The Neme value as text becomes the identifier's prefix.
                    return GenAzonosito(ugyfelDT.Rows[0]["Neme"].ToString(), id);
                }
                else
                { return ugyfelDT.Rows[0][szolgvkpS].ToString(); }                
            }
            else
            { return null; }
                        
        }

        /// <summary>
        /// Builds "Neme-year-counter" with the counter padded to at least five digits. For example,
        /// counter 7 gives "N-YY-00007" and counter 123456 gives "N-YY-123456". The identifier is
        /// then stored in the chosen SzeUgyfel column.
        /// </summary>
        string GenAzonosito(string neme, string id)
        {
            string azonosito;
            // The initial 1 is always overwritten by the counter read from the database.
            int sorszam=1;

            string nyomth, szolgvkpsoS;
            if (szolgVKp == 1)
            {
                nyomth = "EgyeniAzonosito"; szolgvkpsoS = "SzolgSorszam";                
            }
            else
            {
                nyomth = "EgyeniAzonosito2"; szolgvkpsoS = "KozpSorszam";
            }
            
            // The two-digit year is spliced unquoted, so SQL reads it as a numeric literal. For
            // example, "07" compares as 7.
            string SQl = "SELECT Year,ISNULL(SzolgSorszam,0) AS SzolgSorszam,ISNULL(KozpSorszam,0) AS KozpSorszam FROM CSGYEgyeniAzon WHERE Year = "+DateTime.Now.ToString("yy");
                        
            DataTable yearDT = DataBaseFuncClass.RetriveWholeTable(SQl, con);

            // When the year has no row, one is inserted and read again. Its counters start NULL
            // and are read as 0 through ISNULL.
            if (yearDT.Rows.Count == 0)
            {
                DataBaseFuncClass.ExecSQL("INSERT INTO CSGYEgyeniAzon(Year) VALUES(" + DateTime.Now.ToString("yy") + ")", con);
                yearDT = DataBaseFuncClass.RetriveWholeTable(SQl, con);
            }

            SqlCommand sorszamCmd = con.CreateCommand();
            // The counter is incremented and read back in one batch. ExecuteScalar returns the
            // SELECT value because the UPDATE produces no result set. The column name comes only
            // from the two fixed strings above.
            sorszamCmd.CommandText = string.Format("UPDATE CSGYEgyeniAzon SET {0} = ISNULL({0},0) + 1 WHERE Year = {1} SELECT {0} FROM CSGYEgyeniAzon WHERE Year = {1}", szolgvkpsoS, yearDT.Rows[0]["Year"]);
            // The open state is remembered so the connection is left as it was found.
            bool sorszamOpen = con.State == ConnectionState.Open;
            if (!sorszamOpen)
            { con.Open(); }
            sorszam = Convert.ToInt32(sorszamCmd.ExecuteScalar());
            if (!sorszamOpen)
            { con.Close(); }

                        
            // SorszamNulla supplies the leading zeros. For example, counter 42 gives "000" + "42"
            // = "00042".
            azonosito = neme+"-"+yearDT.Rows[0]["Year"].ToString() + "-" + SorszamNulla(sorszam) +sorszam.ToString();

            SqlCommand updateCmd = con.CreateCommand();
            // The column name is one of two fixed strings, and the values are passed as
            // parameters.
            updateCmd.CommandText = "UPDATE SzeUgyfel SET " + nyomth + " = @Azonosito WHERE UgyfelID = @UgyfelID";
            updateCmd.Parameters.AddWithValue("@Azonosito", azonosito);
            updateCmd.Parameters.AddWithValue("@UgyfelID", (object)id ?? DBNull.Value);
            bool wasOpen = con.State == ConnectionState.Open;
            if (!wasOpen)
            { con.Open(); }
            updateCmd.ExecuteNonQuery();
            if (!wasOpen)
            { con.Close(); }

            return azonosito;
        }

        /// <summary>
        /// Returns the zeros needed to pad a counter to five digits: 7 gives "0000", 42 gives
        /// "000", 9999 gives "0", and 10000 or more gives "". Any value below 10, including 0, gets
        /// four zeros.
        /// </summary>
        string SorszamNulla(int sorszam)
        {
            if (sorszam < 10)
            { return "0000"; }
            if (sorszam < 100)
            { return "000"; }
            if (sorszam < 1000)
            { return "00"; }
            if (sorszam < 10000)
            { return "0"; }

            return "";
        }
    }

    /// <summary>
    /// Loads the CsGyJUgyfelMunkahelyAdat rows of one UgyfelID, joined to SzeSzakkepzettseg to get
    /// FoglalkozasNev. Changes to DTdataTable are saved through dataAdapter.
    /// </summary>
    public class MunkahelyData
    {
        /// <summary>
        /// Holds the Rontott=0 rows, keyed on MunkahelyID.
        /// </summary>
        public DataTable DTdataTable;
        /// <summary>
        /// Holds the Rontott=1 rows, filled by an adapter that is not kept, with no primary key.
        /// </summary>
        public DataTable DTdataRontottTable;

        public SqlDataAdapter dataAdapter;

        public MunkahelyData(int id, SqlConnection con)
        {
            StringBuilder sql1kozos = new StringBuilder();
            sql1kozos.AppendLine(@"SELECT MHA.MunkahelyID,MHA.UgyfelID,MHA.FoglalkozasID,MHA.MunkahelyNeve,MHA.MunkahelyCime,MHA.MunkavegzesKezdete,MHA.MunkavegzesVege,MHA.Rontott
,MHA.RegisztraltMunkanelkuli,MHA.MunkanelkuliveValasDatuma,MHA.AlkalmiMunka,MHA.AlkMunkLeiras,F.MEGNEVEZES AS FoglalkozasNev");
            sql1kozos.AppendLine(" FROM CsGyJUgyfelMunkahelyAdat MHA");
            // The outer join keeps work records whose FoglalkozasID has no match; FoglalkozasNev
            // is NULL for them.
            sql1kozos.AppendLine(" LEFT OUTER JOIN SzeSzakkepzettseg F ON F.ID = MHA.FoglalkozasID");
            // Because id is an int, the spliced text is only a number. AppendLine's newline
            // separates it from the Rontott filter added below.
            sql1kozos.AppendLine(" WHERE UgyfelID = " + id.ToString());

            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = sql1kozos.ToString() + " AND Rontott=0";

            dataAdapter = new SqlDataAdapter(cmd1);

            StringBuilder sql2 = new StringBuilder();
            sql2.AppendLine(@"INSERT INTO CsGyJUgyfelMunkahelyAdat (UgyfelID,FoglalkozasID,MunkahelyNeve,MunkahelyCime,MunkavegzesKezdete,MunkavegzesVege,RegisztraltMunkanelkuli,MunkanelkuliveValasDatuma,AlkalmiMunka,AlkMunkLeiras,Rontott)");
            sql2.AppendLine("VALUES (@myUgyfelID,@myFoglalkozasID,@myMunkahelyNeve,@myMunkahelyCime,@myMunkavegzesKezdete,@myMunkavegzesVege,@myRegisztraltMunkanelkuli,@myMunkanelkuliveValasDatuma,@myAlkalmiMunka,@myAlkMunkLeiras,@myRontott)");
            // The new identity goes into the output parameter mapped to MunkahelyID, which the
            // adapter copies back into the inserted row.
            sql2.AppendLine("SELECT @myMunkahelyID = SCOPE_IDENTITY();");

            SqlCommand cmd2 = con.CreateCommand();
            cmd2.CommandText = sql2.ToString();
            cmd2.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmd2.Parameters.Add("@myFoglalkozasID", SqlDbType.Int, 0, "FoglalkozasID");
            // Values longer than the given sizes (300, 1500 and 200 for AlkMunkLeiras) are cut to
            // that length when sent.
            cmd2.Parameters.Add("@myMunkahelyNeve", SqlDbType.VarChar, 300, "MunkahelyNeve");
            cmd2.Parameters.Add("@myMunkahelyCime", SqlDbType.VarChar, 1500, "MunkahelyCime");
            cmd2.Parameters.Add("@myMunkavegzesKezdete", SqlDbType.DateTime, 0, "MunkavegzesKezdete");
            cmd2.Parameters.Add("@myMunkavegzesVege", SqlDbType.DateTime, 0, "MunkavegzesVege");
            cmd2.Parameters.Add("@myRegisztraltMunkanelkuli", SqlDbType.Bit, 0, "RegisztraltMunkanelkuli");
            cmd2.Parameters.Add("@myMunkanelkuliveValasDatuma", SqlDbType.DateTime, 0, "MunkanelkuliveValasDatuma");
            cmd2.Parameters.Add("@myAlkalmiMunka", SqlDbType.Bit, 0, "AlkalmiMunka");
            cmd2.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmd2.Parameters.Add("@myAlkMunkLeiras", SqlDbType.VarChar, 200, "AlkMunkLeiras");
            cmd2.Parameters.Add("@myMunkahelyID", SqlDbType.Int, 0, "MunkahelyID");
            cmd2.Parameters["@myMunkahelyID"].Direction = ParameterDirection.Output;

            dataAdapter.InsertCommand = cmd2;


            StringBuilder sql3 = new StringBuilder();
            sql3.AppendLine(@"UPDATE CsGyJUgyfelMunkahelyAdat SET UgyfelID = @myUgyfelID,FoglalkozasID = @myFoglalkozasID,MunkahelyNeve = @myMunkahelyNeve,MunkahelyCime = @myMunkahelyCime,MunkavegzesKezdete = @myMunkavegzesKezdete,");
            sql3.AppendLine("MunkavegzesVege = @myMunkavegzesVege,RegisztraltMunkanelkuli = @myRegisztraltMunkanelkuli,MunkanelkuliveValasDatuma = @myMunkanelkuliveValasDatuma,AlkalmiMunka = @myAlkalmiMunka,AlkMunkLeiras = @myAlkMunkLeiras,");
            sql3.AppendLine(@"Rontott = @myRontott");
            sql3.AppendLine(" WHERE MunkahelyID = @myMunkahelyID");

            SqlCommand cmd3 = con.CreateCommand();
            cmd3.CommandText = sql3.ToString();
            cmd3.Parameters.Add("@myUgyfelID", SqlDbType.Int, 0, "UgyfelID");
            cmd3.Parameters.Add("@myFoglalkozasID", SqlDbType.Int, 0, "FoglalkozasID");
            cmd3.Parameters.Add("@myMunkahelyNeve", SqlDbType.VarChar, 300, "MunkahelyNeve");
            cmd3.Parameters.Add("@myMunkahelyCime", SqlDbType.VarChar, 1500, "MunkahelyCime");
            cmd3.Parameters.Add("@myMunkavegzesKezdete", SqlDbType.DateTime, 0, "MunkavegzesKezdete");
            cmd3.Parameters.Add("@myMunkavegzesVege", SqlDbType.DateTime, 0, "MunkavegzesVege");
            cmd3.Parameters.Add("@myRegisztraltMunkanelkuli", SqlDbType.Bit, 0, "RegisztraltMunkanelkuli");
            cmd3.Parameters.Add("@myMunkanelkuliveValasDatuma", SqlDbType.DateTime, 0, "MunkanelkuliveValasDatuma");
            cmd3.Parameters.Add("@myAlkalmiMunka", SqlDbType.Bit, 0, "AlkalmiMunka");
            cmd3.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmd3.Parameters.Add("@myAlkMunkLeiras", SqlDbType.VarChar, 200, "AlkMunkLeiras");
            cmd3.Parameters.Add("@myMunkahelyID", SqlDbType.Int, 0, "MunkahelyID");
            // The key is read from the Original version so the update targets the row as it was
            // loaded.
            cmd3.Parameters["@myMunkahelyID"].SourceVersion = DataRowVersion.Original;
            dataAdapter.UpdateCommand = cmd3;


            SqlCommand cmd4 = con.CreateCommand();
            cmd4.CommandText = "DELETE FROM CsGyJUgyfelMunkahelyAdat WHERE MunkahelyID = @myMunkahelyID";
            cmd4.Parameters.Add("@myMunkahelyID", SqlDbType.Int, 0, "MunkahelyID");
            // Deleted rows only have an Original version, so the key is read from there.
            cmd4.Parameters["@myMunkahelyID"].SourceVersion = DataRowVersion.Original;

            dataAdapter.DeleteCommand = cmd4;

            DTdataTable = new DataTable();

            if (con.State != ConnectionState.Open)
            { con.Open(); }

            dataAdapter.Fill(DTdataTable);

            // Sets the key after Fill so Rows.Find works on MunkahelyID.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["MunkahelyID"] };


            // A new command object keeps dataAdapter's select on the Rontott=0 query.
            cmd1 = con.CreateCommand();
            cmd1.CommandText = sql1kozos.ToString() + " AND Rontott=1";


            SqlDataAdapter SDAdataAdapter2 = new SqlDataAdapter(cmd1);
            DTdataRontottTable = new DataTable();

            if (con.State != ConnectionState.Open)
            { con.Open(); }

            SDAdataAdapter2.Fill(DTdataRontottTable);

            // Closes the connection even if it was open when the constructor was called.
            con.Close();
        }
    }    
}
