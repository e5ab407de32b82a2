/*
 * Builds several client lists for a reporting period by running seven SQL Server batches over one
 * shared connection and keeping each result in its own public DataTable. The constructor stores
 * the service code, period bounds, settlement pattern and connection, then runs every query in a
 * fixed order, so a caller reads the tables right after construction. CSGYJHiba gathers clients
 * linked to the service in the period and returns those with missing personal or family data. The
 * other queries start from case logs with Egyuttmukodesi = 1, add those logs' family members, and
 * filter by primary-address settlement plus a condition specific to each table. Each method opens
 * the connection if needed and closes it after filling its table.
 */
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    /// <summary>
    /// All inputs are fixed at construction and no method takes arguments, so calling a method
    /// again repeats the same query and replaces its table.
    /// </summary>
    public class StatCsJErrorClass
    {
        private SqlConnection con; // kapcsolódási objektum

        /// <summary>
        /// Period start, sent as a string parameter. SQL Server converts it when comparing it with
        /// date columns, so it must be in a format the server can parse.
        /// </summary>
        private string TOL;
        /// <summary>
        /// Period end, used the same way as TOL. Every range test in the queries includes this
        /// bound.
        /// </summary>
        private string IG;
        /// <summary>
        /// Pattern matched with LIKE against the settlement name of a client's primary address in
        /// every query except CSGYJHiba. It may therefore carry % or _ wildcards, while a plain
        /// name must match the whole settlement name.
        /// </summary>
        private string telepules;
        /// <summary>
        /// Service code compared with the SzolgalatVagyKozpont column. Rows stored with 3 match
        /// whatever value is given here.
        /// </summary>
        private int SzolgalatVagyKozpont;
       
        /// <summary>
        /// Result of CSGYJHiba: one row per client and cohabiting family-tag row in which at least
        /// one required field is missing.
        /// </summary>
        public DataTable CSGYJHibaTabla;

        /// <summary>
        /// Result of CSGYJStatTable2: clients of the qualifying case logs, with their family
        /// members, who live in the chosen settlement.
        /// </summary>
        public DataTable Ered2Tabla;

        /// <summary>
        /// Result of CSGYJStatTable3: the same client set as Ered2Tabla, limited to clients with a
        /// positive GazdAktBesorolas.
        /// </summary>
        public DataTable Ered3Tabla;

        /// <summary>
        /// Result of CSGYJStatTable4: the same client set as Ered2Tabla, limited to clients with a
        /// positive VegzettsegID, and with that column added.
        /// </summary>
        public DataTable Ered4Tabla;

        /// <summary>
        /// Result of CSGYJStatTable5: only clients living with a family whose SzeCsalad row has a
        /// CsaladiOsszID.
        /// </summary>
        public DataTable Ered5Tabla;

        /// <summary>
        /// Result of CSGYJStatTable6: one row per client, case log and named problem type,
        /// including the problem's start.
        /// </summary>
        public DataTable Ered6Tabla;

        /// <summary>
        /// Result of CSGYJStatTable8. Its client set comes from the same case logs and family
        /// members as Ered2Tabla.
        /// </summary>
        public DataTable Ered8Tabla;

        /// <summary>
        /// Collects client IDs from four sources tied to the service and period. It keeps only IDs
        /// with exactly one client record and returns rows where SzulIdo is missing or Neme,
        /// GazdAktBesorolas, Vegzettseg, CsalTagID or CsaladiOssz is 0.
        /// </summary>
        public void CSGYJHiba()
        {
            StringBuilder sb = new StringBuilder();

            // @Ugyfelek receives IDs from all four sources without removing duplicates between
            // them. Duplicates are removed when the table is read further down.
            sb.AppendLine("DECLARE @Ugyfelek TABLE(UgyfelID int);");
            sb.AppendLine("INSERT INTO @Ugyfelek");
            sb.AppendLine("SELECT DISTINCT UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            // Rontott = 0 keeps only rows not flagged. Rows with SzolgalatVagyKozpont 3 are
            // included for either service code.
            sb.AppendLine("WHERE Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            // Overlap test: a case log counts if it started by IG and was not closed before TOL. A
            // missing start becomes 2100.01.01, which drops the log for any earlier IG. A missing
            // close becomes 9000.01.01, so an open log stays in. Example with TOL 2023.01.01 and
            // IG 2023.12.31: a log started 2022.06.01 with no close passes, because 2022.06.01 <=
            // IG and 9000.01.01 >= TOL.
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("INSERT INTO @Ugyfelek");
            // Family members recorded against any qualifying case log count as clients too. The
            // subquery repeats the case-log filter above.
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("WHERE TE.EsetNaploID IN (SELECT EN.EsetnaploID FROM CsGyJEsetnaplo EN WHERE EN.Rontott = 0 AND (EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR EN.SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL)");
            sb.AppendLine("INSERT INTO @Ugyfelek");
            sb.AppendLine("SELECT DISTINCT UgyfelID");
            sb.AppendLine("FROM CsGyJForgNaplo FN");
            // A missing NaploDatum is replaced by TOL, so undated entries always fall inside the
            // BETWEEN range, which includes both ends.
            sb.AppendLine("WHERE ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            sb.AppendLine("AND FN.Rontott = 0 AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            sb.AppendLine("INSERT INTO @Ugyfelek");
            sb.AppendLine("SELECT DISTINCT PR.UgyfelID");
            sb.AppendLine("FROM CsGyJPrevenciosEsEgyebSzolg AS P");
            // The left join yields a NULL UgyfelID for a service with no participants. Such NULLs
            // drop out later, because the COUNT test finds no client row equal to NULL.
            sb.AppendLine("LEFT OUTER JOIN CsGyJPrevenciosResztvevok AS PR ON P.SzolgaltatasID = PR.SzolgaltatasID");
            // Prevention services are filtered only by dates, not by service code. A missing Vege
            // is treated as open-ended.
            sb.AppendLine("WHERE P.Rontott = 0 AND P.Kezdete <= @IG AND ISNULL(P.Vege, '2999.12.13') >= @TOL");
            // @eredTable holds the fields checked at the end. Missing codes are turned into 0, so
            // one test catches both NULL and 0.
            sb.AppendLine("DECLARE @eredTable TABLE(UgyfelID int, UgyfelNeve varchar(100),AnyjaNeve varchar(100), SzulIdo datetime, Neme int,");
            sb.AppendLine("GazdAktBesorolas int, Vegzettseg int, CsalTagID int, CsaladiOssz int);");
            sb.AppendLine("INSERT INTO @eredTable");
            sb.AppendLine("SELECT ufi.UgyfelID, (U.Vez_Nev + ' ' + U.Uto_Nev) AS UgyfelNeve,(U.AnyjaVezNev + ' ' + U.AnyjaUtoNev) AS AnyjaNeve,");
            sb.AppendLine("U.SzulIdo,ISNULL(U.Neme,0) AS Neme,");
            sb.AppendLine("ISNULL(U.GazdAktBesorolas,0) AS GazdAktBesorolas,ISNULL(U.VegzettsegID,0) AS Vegzettseg,");
            sb.AppendLine("ISNULL(T.TagID,0) AS CsalTagID,");
            // CsaladiOssz is taken from one SzeCsalad row whose FakeID equals the client's family
            // ID. It is 0 when there is no such row or no cohabiting family.
            sb.AppendLine("ISNULL((SELECT TOP 1 CsaladiOsszID FROM SzeCsalad Cs WHERE Cs.FakeID = T.CsaladID),0) AS CsaladiOssz");
            // Only IDs with exactly one SzeUgyfel row pass. IDs with no row, including NULL, and
            // IDs with duplicate rows are left out, which keeps the join below to one client row
            // per ID.
            sb.AppendLine("FROM (SELECT DISTINCT UgyfelID FROM @Ugyfelek AS DAD WHERE (SELECT COUNT(*) FROM SzeUgyfel WHERE SzeUgyfel.UgyfelID = DAD.UgyfelID) = 1 ) AS ufi");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON u.UgyfelID = ufi.UgyfelID");
            // Only family tags with CsaladdalEgyuttEl = 1 join. A client in several such tags
            // yields several rows, and a client in none gets CsalTagID 0.
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladTag AS T ON T.UgyfelID = ufi.UgyfelID AND T.CsaladdalEgyuttEl = 1");
            sb.AppendLine("");
            sb.AppendLine("SELECT * FROM @eredTable");
            // A row is returned if any one field is missing. A complete record produces no row, so
            // an empty table means no gaps were found.
            sb.AppendLine("WHERE SzulIdo IS NULL OR Neme=0 OR GazdAktBesorolas=0 OR Vegzettseg=0 OR CsalTagID=0 OR CsaladiOssz=0" );
            sb.AppendLine("");



            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            // AddWithValue sends TOL and IG as strings, so the date conversion happens on the
            // server.
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            // The connection is opened here only if needed. The Close below shuts it even if the
            // caller had it open, so each later method reopens it.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            CSGYJHibaTabla = new DataTable();
            // Allows the whole batch 600 seconds instead of the 30-second command default.
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(CSGYJHibaTabla);
            con.Close();
        }

        /// <summary>
        /// Lists clients of case logs with Egyuttmukodesi = 1 that overlap the period, plus those
        /// logs' family members, who live in the settlement matching telepules.
        /// </summary>
        public void CSGYJStatTable2()
        {
            StringBuilder sb = new StringBuilder();
            // @ENaplok holds the qualifying case logs once, so both client sources below reuse the
            // same filter.
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, Egyuttmukodesi int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID, Egyuttmukodesi, UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi=1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("");
            sb.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int, Egyuttmukodes int);");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID, (SELECT 1)");
            sb.AppendLine("FROM @ENaplok");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID, (SELECT 1)");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok)");
            // @ugyfel2Table removes duplicates, such as a case-log client who is also listed as a
            // family member.
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int);");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ugyfel1Table");
            sb.AppendLine("SELECT (U.Vez_Nev + ' ' + U.Uto_Nev) AS UgyfelNeve,(U.AnyjaVezNev + ' ' + U.AnyjaUtoNev) AS AnyjaNeve,");
            // Style 102 formats the birth date as yyyy.mm.dd. A missing date becomes an empty
            // string.
            sb.AppendLine("ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') AS SzulIdo,");
            // Neme values 1 and 2 map to labels. NULL, 0 or any other value shows as ???.
            sb.AppendLine("(CASE ISNULL(U.Neme,0) WHEN 1 THEN 'Férfi' WHEN 2 THEN 'Nő' ELSE '???' END)AS Neme,");
            // The mother's name is selected twice, and the adapter gives the second column a
            // different name in the DataTable. Csalad is NULL for clients without a cohabiting
            // family, and several cohabiting tags give several rows.
            sb.AppendLine("(U.AnyjaVezNev+' '+U.AnyjaUtoNev) AS AnyjaNeve,CST.CsaladID AS Csalad");
            sb.AppendLine("FROM @ugyfel2Table U2");
            // U.Rontott = 0 sits in the join condition, so a flagged client keeps a row with NULL
            // personal fields, because the address join below uses U2.UgyfelID.
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = U2.UgyfelID AND U.Rontott = 0");
            // Only the primary, unflagged address is used.
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U2.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
            sb.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U2.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            // Filtering on the left-joined settlement drops clients without a matching primary
            // address, just as an inner join would.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@telepulesNev", telepules);
            Ered2Tabla = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(Ered2Tabla);
            con.Close();
        }

        /// <summary>
        /// Same client set and columns as CSGYJStatTable2, limited to clients whose
        /// GazdAktBesorolas is positive.
        /// </summary>
        public void CSGYJStatTable3()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID,UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int)");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ENaplok");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            // Family members are found through an inner join to the case logs. This gives the same
            // rows as the IN subquery used in CSGYJStatTable2.
            sb.AppendLine("INNER JOIN @ENaplok EN ON EN.EsetnaploID = TE.EsetNaploID");
            sb.AppendLine("WHERE TE.EsetNaploID = EN.EsetnaploID");
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int);");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ugyfel1Table");
            sb.AppendLine("SELECT (U.Vez_Nev + ' ' + U.Uto_Nev) AS UgyfelNeve,(U.AnyjaVezNev + ' ' + U.AnyjaUtoNev) AS AnyjaNeve,");
            sb.AppendLine("ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') AS SzulIdo,");
            sb.AppendLine("(CASE ISNULL(U.Neme,0) WHEN 1 THEN 'Férfi' WHEN 2 THEN 'Nő' ELSE '???' END)AS Neme,");
            sb.AppendLine("(U.AnyjaVezNev+' '+U.AnyjaUtoNev) AS AnyjaNeve,CST.CsaladID AS Csalad");
            sb.AppendLine("FROM @ugyfel2Table U2");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = U2.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U2.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
            sb.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U2.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            // ISNULL(...,0) > 0 rejects both missing and zero codes. A flagged client, whose U
            // fields are NULL from the join, is rejected as well.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev AND ISNULL(U.GazdAktBesorolas,0)>0");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepules);

            Ered3Tabla = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // This query allows 300 seconds, half the limit used by CSGYJHiba.
            da.SelectCommand.CommandTimeout = 300;
            da.Fill(Ered3Tabla);
            con.Close();
        }

        /// <summary>
        /// Same as CSGYJStatTable3, but it requires a positive VegzettsegID instead and returns
        /// that column.
        /// </summary>
        public void CSGYJStatTable4()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID, UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int)");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ENaplok");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("INNER JOIN @ENaplok EN ON EN.EsetnaploID = TE.EsetNaploID");
            sb.AppendLine("WHERE TE.EsetNaploID = EN.EsetnaploID");
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int);");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ugyfel1Table");
            sb.AppendLine("SELECT (U.Vez_Nev + ' ' + U.Uto_Nev) AS UgyfelNeve,(U.AnyjaVezNev + ' ' + U.AnyjaUtoNev) AS AnyjaNeve,");
            sb.AppendLine("ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') AS SzulIdo,");
            sb.AppendLine("(CASE ISNULL(U.Neme,0) WHEN 1 THEN 'Férfi' WHEN 2 THEN 'Nő' ELSE '???' END)AS Neme,");
            sb.AppendLine("(U.AnyjaVezNev+' '+U.AnyjaUtoNev) AS AnyjaNeve,CST.CsaladID AS Csalad,U.VegzettsegID");
            sb.AppendLine("FROM @ugyfel2Table U2");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = U2.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U2.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
            sb.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U2.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            // As with GazdAktBesorolas in CSGYJStatTable3, both NULL and 0 fail this test.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev AND ISNULL(U.VegzettsegID,0)>0");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepules);
            Ered4Tabla = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(Ered4Tabla);
            con.Close();
        }


        /// <summary>
        /// Same client set as CSGYJStatTable2, limited to clients in a cohabiting family whose
        /// SzeCsalad row has a CsaladiOsszID.
        /// </summary>
        public void CSGYJStatTable5()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID, UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int)");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ENaplok");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok)");
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int);");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ugyfel1Table");
            sb.AppendLine("SELECT (U.Vez_Nev + ' ' + U.Uto_Nev) AS UgyfelNeve,(U.AnyjaVezNev + ' ' + U.AnyjaUtoNev) AS AnyjaNeve,");
            sb.AppendLine("ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') AS SzulIdo,");
            sb.AppendLine("(CASE ISNULL(U.Neme,0) WHEN 1 THEN 'Férfi' WHEN 2 THEN 'Nő' ELSE '???' END)AS Neme,");
            sb.AppendLine("(U.AnyjaVezNev+' '+U.AnyjaUtoNev) AS AnyjaNeve,CST.CsaladID AS Csalad");
            sb.AppendLine("FROM @ugyfel2Table U2");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = U2.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U2.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
            sb.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U2.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            // The family is matched by FakeID, as in CSGYJHiba's CsaladiOssz lookup.
            sb.AppendLine("LEFT OUTER JOIN SzeCsalad AS Cs ON CsT.CsaladID = Cs.FakeID");
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladiOsszetetel AS O ON (O.OsszetetelID = Cs.CsaladiOsszID)");
            // The IS NOT NULL tests turn the family joins into requirements. A client with no
            // cohabiting tag, or whose family has no SzeCsalad row or no CsaladiOsszID, is
            // dropped.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev AND CsT.CsaladID IS NOT NULL AND Cs.CsaladiOsszID IS NOT NULL");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepules);
            Ered5Tabla = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 300;
            da.Fill(Ered5Tabla);
            con.Close();
        }

        /// <summary>
        /// For each client of the qualifying case logs and their family members, lists the problems
        /// recorded on each case log they belong to, filtered by settlement.
        /// </summary>
        public void CSGYJStatTable6()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID, UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("");
            // Unlike the other queries, this one keeps the case-log ID with each client. A person
            // in two case logs therefore forms two pairs and gets rows for the problems of both.
            sb.AppendLine("DECLARE @ugyfel1Table TABLE(EsetnaploID int,UgyfelID int)");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT EsetnaploID, UgyfelID FROM @ENaplok");
            sb.AppendLine("");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            // Family members take the case log they are attached to. Duplicate pairs are removed
            // in @ugyfel2Table below.
            sb.AppendLine("SELECT TE.EsetNaploID, TE.CsalTagID AS UgyfelID");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok)");
            sb.AppendLine("");
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(EsetnaploID int,UgyfelID int);");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT EsetnaploID int,UgyfelID FROM @ugyfel1Table");
            sb.AppendLine("");
            sb.AppendLine("SELECT (U.Vez_Nev + ' ' + U.Uto_Nev) AS UgyfelNeve,(U.AnyjaVezNev + ' ' + U.AnyjaUtoNev) AS AnyjaNeve,");
            sb.AppendLine("ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') AS SzulIdo,");
            sb.AppendLine("(CASE ISNULL(U.Neme,0) WHEN 1 THEN 'Férfi' WHEN 2 THEN 'Nő' ELSE '???' END)AS Neme,");
            sb.AppendLine("(U.AnyjaVezNev+' '+U.AnyjaUtoNev) AS AnyjaNeve,Cst_Sub.CsaladID AS Csalad,");
            sb.AppendLine("PT.Megnevezes,PF.ProblemaKezdete");
            sb.AppendLine("FROM @ugyfel2Table AS EN");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON EN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sb.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladTag AS Cst_Sub ON Cst_Sub.UgyfelID = EN.UgyfelID AND Cst_Sub.CsaladdalEgyuttEl = 1");
            // Only unflagged problem records join, and each such problem on the case log gives its
            // own row.
            sb.AppendLine("LEFT OUTER JOIN CsGyJEsetnaploProblemaData AS PF ON PF.EsetnaploID = EN.EsetNaploID AND PF.Rontott = 0");
            sb.AppendLine("LEFT OUTER JOIN CsGyTCssProblemaTipus AS PT ON PT.ID = PF.ProblemaID");
            // The condition appended next also removes pairs with no problem record or no problem
            // type, because the left joins leave Megnevezes NULL for them.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev");
            // nem kellenek az üres megnevezések
            sb.AppendLine("AND PT.Megnevezes IS NOT NULL");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepules);
            Ered6Tabla = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 300;
            da.Fill(Ered6Tabla);
            con.Close();
        }

        /// <summary>
        /// Combines case-log clients and family members with a date and a SzocSegtev value. It then
        /// returns the same client columns as CSGYJStatTable2 for the distinct IDs in the
        /// settlement.
        /// </summary>
        public void CSGYJStatTable8()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, Mikor date, UgyfelID int, [SzocSegtev] int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            // Mikor is the case log's NyilvTartKezd. A NULL start cannot reach this table unless
            // IG is 2100.01.01 or later, because otherwise the date test rejects it.
            sb.AppendLine("SELECT EsetnaploID, EN.NyilvTartKezd AS Mikor, UgyfelID, [SzocSegtev]");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi=1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("DECLARE @PipasTable TABLE(EsetnaploID int, Mikor date, UgyfelID int, SzocSegtev int);");
            sb.AppendLine("INSERT INTO @PipasTable");
            // Each family member takes the case log's date together with their own SzocSegID.
            sb.AppendLine("SELECT EN.EsetnaploID, EN.Mikor, CST.[CsalTagID] AS [UgyfelID],CST.[SzocSegID] AS SzocSegtev");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat CST");
            sb.AppendLine("INNER JOIN @ENaplok AS EN ON CST.EsetNaploID=EN.EsetnaploID");
            sb.AppendLine("DECLARE @MindTable TABLE(EsetnaploID int, Mikor date, UgyfelID int, SzocSegtev int);");
            sb.AppendLine("INSERT INTO @MindTable");
            // SELECT * relies on @ENaplok and @MindTable declaring the same four columns in the
            // same order.
            sb.AppendLine("SELECT * FROM @ENaplok");
            sb.AppendLine("INSERT INTO @MindTable");
            sb.AppendLine("SELECT * FROM @PipasTable");
            sb.AppendLine("DECLARE @Ugyfel2Table TABLE(UgyfelID int);");
            sb.AppendLine("INSERT INTO @Ugyfel2Table");
            // Only the distinct client IDs go forward to the final select.
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @MindTable");
            sb.AppendLine("SELECT (U.Vez_Nev + ' ' + U.Uto_Nev) AS UgyfelNeve,(U.AnyjaVezNev + ' ' + U.AnyjaUtoNev) AS AnyjaNeve,");
            sb.AppendLine("ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') AS SzulIdo,");
            sb.AppendLine("(CASE ISNULL(U.Neme,0) WHEN 1 THEN 'Férfi' WHEN 2 THEN 'Nő' ELSE '???' END)AS Neme,");
            sb.AppendLine("(U.AnyjaVezNev+' '+U.AnyjaUtoNev) AS AnyjaNeve,CST.CsaladID AS Csalad");
            sb.AppendLine("FROM @ugyfel2Table U2");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = U2.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U2.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
            sb.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT OUTER JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U2.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@telepulesNev", telepules);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // The table is created after the connection opens. If opening fails, Ered8Tabla keeps
            // its previous value or stays null.
            Ered8Tabla = new DataTable();
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(Ered8Tabla);
            con.Close();
        }

        /// <summary>
        /// Stores the inputs and runs all seven queries, so construction blocks until every table
        /// is loaded. An exception from any query leaves the constructor, and the tables that come
        /// later in the sequence stay null.
        /// </summary>
        public StatCsJErrorClass(int _SzolgalatVagyKozpont, string _TOL, string _IG, string _telepules, SqlConnection _con)
        {
            SzolgalatVagyKozpont = _SzolgalatVagyKozpont;
            TOL = _TOL;
            IG = _IG;
            telepules = _telepules;
            // The connection is only borrowed. Each query method closes it after use, so it is
            // closed when the constructor returns normally.
            con = _con;
            // The queries do not depend on each other's results. Each one reads the database
            // afresh with the same four parameters.
            CSGYJHiba();
            CSGYJStatTable2();
            CSGYJStatTable3();
            CSGYJStatTable4();
            CSGYJStatTable5();
            CSGYJStatTable6();
            CSGYJStatTable8();
        }
    }
}
