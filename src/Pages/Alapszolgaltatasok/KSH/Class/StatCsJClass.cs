/*
 * Produces report statistics by running parameterized T-SQL batches over the shared connection
 * con. Each batch is filtered by SzolgalatVagyKozpont (rows whose value is 3 match as well), a
 * TOL–IG date window and a TelepulesNev LIKE pattern. Each method builds its batch in a
 * StringBuilder and stages intermediate sets in table variables. It then either fills a DataTable
 * supplied by the caller or returns counts through ref parameters. Apart from con, which each
 * method opens when needed and closes at its end, the methods share no state, so they can be
 * called in any order.
 */
using synoro.Class;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {
        /// <summary>
        /// Fills EredTabla with distinct CsaladID / CsaladiOsszID pairs for households of clients
        /// tied to matching case logs. It then appends a CsaladiOsszetetel text column whose value
        /// is looked up in Szoveg.CsaladiOsszetetel. EredTabla must not already have a
        /// CsaladiOsszetetel column, or Columns.Add throws.
        /// </summary>
        public void CSGYJStatTable5(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, DataTable EredTabla)
        {
            StringBuilder sqlBuild = new StringBuilder();

            // Stage the case logs that count for the period. This set is the single source that
            // the later client and household steps build on.
            sqlBuild.AppendLine(@"DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sqlBuild.AppendLine(@"INSERT INTO @ENaplok");
            sqlBuild.AppendLine(@"SELECT EsetnaploID, UgyfelID");
            sqlBuild.AppendLine(@"FROM CsGyJEsetnaplo EN");
            sqlBuild.AppendLine(@"WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            // An overlap test between the record interval and the TOL–IG window. A missing
            // NyilvTartKezd becomes 2100.01.01, so the row is dropped for any IG before that date.
            // A missing ZarasDatuma becomes 9000.01.01, so an unclosed record counts as still
            // open. For example, with TOL=2023.01.01 and IG=2023.12.31, a record from 2022.05.01
            // to 2023.02.01 is kept.
            sqlBuild.AppendLine(@"AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"DECLARE @eredTable TABLE( CsaladID int, CsaladiOsszID int);");
            sqlBuild.AppendLine(@"");

            // The client set joins the case log owners with every CsalTagID linked to those logs.
            // The two inserts can produce the same UgyfelID twice, so the set is de-duplicated
            // again when it is read.
            sqlBuild.AppendLine(@"DECLARE @ugyfel2Table TABLE(UgyfelID int)");
            sqlBuild.AppendLine(@"INSERT INTO @ugyfel2Table");
            sqlBuild.AppendLine(@"SELECT DISTINCT UgyfelID FROM @ENaplok");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"INSERT INTO @ugyfel2Table");
            sqlBuild.AppendLine(@"SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            sqlBuild.AppendLine(@"FROM CsGyJEsetNaploCsalTagokAdat TE");
            sqlBuild.AppendLine(@"WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok)");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"INSERT INTO @eredTable");
            sqlBuild.AppendLine(@"SELECT T.CsaladID,Cs.CsaladiOsszID");
            sqlBuild.AppendLine(@"FROM (SELECT DISTINCT UgyfelID FROM @ugyfel2Table) ufi");
            // The joins are LEFT JOINs, but the WHERE on CT.TelepulesNev keeps only clients that
            // have a primary address with Rontott = 0 in a matching settlement. A NULL
            // TelepulesNev never satisfies LIKE.
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = ufi.UgyfelID AND U.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sqlBuild.AppendLine(@"");
            // Only family memberships with CsaladdalEgyuttEl = 1 are used. A client with several
            // such memberships yields one row per family.
            sqlBuild.AppendLine(@"LEFT JOIN SzeCsaladTag AS T ON T.UgyfelID = ufi.UgyfelID AND T.CsaladdalEgyuttEl = 1");
            // SzeCsalad is matched on FakeID, not on an ID column. CsaladiOsszID comes out NULL
            // when no SzeCsalad row has that FakeID.
            sqlBuild.AppendLine(@"LEFT JOIN SzeCsalad AS Cs ON T.CsaladID = Cs.FakeID");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"WHERE CT.TelepulesNev LIKE @telepulesNev");
            sqlBuild.AppendLine(@"");

            // Clients with no qualifying family membership leave CsaladID NULL and are dropped
            // here. DISTINCT makes each family appear once even when several of its members
            // qualified.
            sqlBuild.AppendLine(@"SELECT DISTINCT * FROM @eredTable WHERE CsaladID IS NOT NULL");
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuild.ToString();
            // The batch can be slow, so the timeout is raised to 600 seconds. It is set again on
            // the adapter's SelectCommand, which is the same command object.
            cmd.CommandTimeout = 600;
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
            SqlDataAdapter da = new SqlDataAdapter(cmd);

            // con is shared and may already be open from an earlier call. Opening an already open
            // connection throws, so it is opened only when needed.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            // Fill appends to EredTabla, so rows the caller left in the table stay in it.
            da.Fill(EredTabla);
            con.Close();

            // The column is added after Fill so that it is not taken for a query result column.
            // Because AllowDBNull is false with DefaultValue " ", rows that already exist receive
            // " " and keep it when no lookup entry matches.
            DataColumn newColumn = new DataColumn();
            newColumn.ColumnName = "CsaladiOsszetetel";
            newColumn.DataType = System.Type.GetType("System.String");
            newColumn.Caption = "CsaladiOsszetetel";
            newColumn.AllowDBNull = false;
            newColumn.DefaultValue = " ";
            EredTabla.Columns.Add(newColumn);

            foreach (DataRow rws in EredTabla.Rows)
            {
                // Szoveg.CsaladiOsszetetel is read as a two-dimensional array. Dividing Length by
                // Rank (always 2 here) gives the row count when there are two columns. For
                // example, 10 rows × 2 columns gives 20 / 2 = 10 iterations.
                for (int i = 0; i < (Szoveg.CsaladiOsszetetel.Length / Szoveg.CsaladiOsszetetel.Rank); i++)
                {
                    // Column 1 holds the key text and column 0 the label. A NULL CsaladiOsszID
                    // becomes an empty string through ToString, and that string is compared like
                    // any other key. The first match wins, and break stops the scan.
                    if (rws["CsaladiOsszID"].ToString() == Szoveg.CsaladiOsszetetel[i, 1])
                    {
                        rws["CsaladiOsszetetel"] = Szoveg.CsaladiOsszetetel[i, 0].ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills EredTabla with one row per family. The row holds the Megnevezes of the family's
        /// most recently started primary problem, drawn from the matching case logs.
        /// </summary>
        public void CSGYJStatTable6(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, DataTable EredTabla)
        {
            StringBuilder sqlBuild = new StringBuilder();

            sqlBuild.AppendLine(@"DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sqlBuild.AppendLine(@"INSERT INTO @ENaplok");
            sqlBuild.AppendLine(@"SELECT EsetnaploID, UgyfelID");
            sqlBuild.AppendLine(@"FROM CsGyJEsetnaplo EN");
            sqlBuild.AppendLine(@"WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sqlBuild.AppendLine(@"AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sqlBuild.AppendLine(@"");

            // Unlike CSGYJStatTable5, each client keeps its EsetnaploID, so problems can be joined
            // per case log. The same client can appear under several logs.
            sqlBuild.AppendLine(@"DECLARE @ugyfel1Table TABLE(EsetnaploID int,UgyfelID int)");
            sqlBuild.AppendLine(@"INSERT INTO @ugyfel1Table");
            sqlBuild.AppendLine(@"SELECT DISTINCT EsetnaploID, UgyfelID FROM @ENaplok");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"INSERT INTO @ugyfel1Table");
            sqlBuild.AppendLine(@"SELECT TE.EsetNaploID, TE.CsalTagID AS UgyfelID");
            sqlBuild.AppendLine(@"FROM CsGyJEsetNaploCsalTagokAdat TE");
            sqlBuild.AppendLine(@"WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok)");
            sqlBuild.AppendLine(@"");

            // The union of owners and linked members is de-duplicated on the (EsetnaploID,
            // UgyfelID) pair, so a client who is both owner and member of one log counts once.
            sqlBuild.AppendLine(@"DECLARE @ugyfel2Table TABLE(EsetnaploID int,UgyfelID int);");
            sqlBuild.AppendLine(@"INSERT INTO @ugyfel2Table");
            sqlBuild.AppendLine(@"SELECT DISTINCT EsetnaploID int,UgyfelID FROM @ugyfel1Table");
            sqlBuild.AppendLine(@"");

            // @mindTable holds one row per client, family membership and problem record. The
            // problem name and its ProblemaKezdete date are kept so a latest problem can be chosen
            // per family.
            sqlBuild.AppendLine(@"DECLARE @mindTable TABLE(EsetNaploID int, CsaladID int, problema VARCHAR (100), mikor date);");
            sqlBuild.AppendLine(@"INSERT INTO @mindTable");
            sqlBuild.AppendLine(@"SELECT EN.EsetnaploID,Cst_Sub.CsaladID,PT.Megnevezes,PF.ProblemaKezdete");
            sqlBuild.AppendLine(@"FROM @ugyfel2Table AS EN");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON EN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sqlBuild.AppendLine(@"LEFT JOIN SzeCsaladTag AS Cst_Sub ON Cst_Sub.UgyfelID = EN.UgyfelID AND Cst_Sub.CsaladdalEgyuttEl = 1");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyJEsetnaploProblemaData AS PF ON PF.EsetnaploID = EN.EsetNaploID AND PF.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyTCssProblemaTipus AS PT ON PT.ID = PF.ProblemaID");
            sqlBuild.AppendLine(@"");
            // ISNULL turns a missing problem or flag into 0, so only rows whose problem record has
            // ElsodlegesProblema = 1 survive. Together with the Megnevezes check, this removes
            // logs that have no named primary problem.
            sqlBuild.AppendLine(@"WHERE ISNULL(PF.ElsodlegesProblema, 0) = 1");
            sqlBuild.AppendLine(@"AND CT.TelepulesNev LIKE @telepulesNev");
            sqlBuild.AppendLine(@"AND PT.Megnevezes IS NOT NULL");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"DECLARE @csalTable TABLE(CsaladID int);");
            // Families are collected once each. Rows without a family membership (NULL CsaladID)
            // are left out.
            sqlBuild.AppendLine(@"INSERT INTO @csalTable SELECT DISTINCT CsaladID FROM @mindTable WHERE CsaladID IS NOT NULL");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"DECLARE @eredmenyTable TABLE(CsaladID int, problema VARCHAR (100));");
            sqlBuild.AppendLine(@"INSERT INTO @eredmenyTable");
            sqlBuild.AppendLine(@"SELECT CsaladID,");
            // For each family, the correlated TOP 1 takes the problem with the latest
            // ProblemaKezdete among all its members' logs. For example, dates 2023.03.01 and
            // 2023.07.15 yield the problem from 2023.07.15. Ties pick an unspecified row, and NULL
            // dates sort last under DESC.
            sqlBuild.AppendLine(@"(SELECT TOP 1 problema FROM @mindTable AS mT WHERE mT.CsaladID = csT.CsaladID ORDER BY mikor DESC) AS prob");
            sqlBuild.AppendLine(@"FROM @csalTable AS csT");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"SELECT * FROM @eredmenyTable");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuild.ToString();
            cmd.CommandTimeout = 600;
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
            SqlDataAdapter da = new SqlDataAdapter(cmd);

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(EredTabla);
            con.Close();
        }

        /// <summary>
        /// Works like CSGYJStatTable6 but drops the primary-problem filter and the latest-date
        /// pick. The result is every distinct (CsaladID, problema) pair, so a family with three
        /// different named problems gives three rows.
        /// </summary>
        public void CSGYJStatTable6B(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, DataTable EredTabla)
        {
            StringBuilder sqlBuild = new StringBuilder();

            sqlBuild.AppendLine(@"DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sqlBuild.AppendLine(@"INSERT INTO @ENaplok");
            sqlBuild.AppendLine(@"SELECT EsetnaploID, UgyfelID");
            sqlBuild.AppendLine(@"FROM CsGyJEsetnaplo EN");
            sqlBuild.AppendLine(@"WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sqlBuild.AppendLine(@"AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"DECLARE @ugyfel1Table TABLE(EsetnaploID int,UgyfelID int)");
            sqlBuild.AppendLine(@"INSERT INTO @ugyfel1Table");
            sqlBuild.AppendLine(@"SELECT DISTINCT EsetnaploID, UgyfelID FROM @ENaplok");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"INSERT INTO @ugyfel1Table");
            sqlBuild.AppendLine(@"SELECT TE.EsetNaploID, TE.CsalTagID AS UgyfelID");
            sqlBuild.AppendLine(@"FROM CsGyJEsetNaploCsalTagokAdat TE");
            sqlBuild.AppendLine(@"WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok)");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"DECLARE @ugyfel2Table TABLE(EsetnaploID int,UgyfelID int);");
            sqlBuild.AppendLine(@"INSERT INTO @ugyfel2Table");
            sqlBuild.AppendLine(@"SELECT DISTINCT EsetnaploID int,UgyfelID FROM @ugyfel1Table");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"DECLARE @mindTable TABLE(EsetNaploID int, CsaladID int, problema VARCHAR (100), mikor date);");
            sqlBuild.AppendLine(@"INSERT INTO @mindTable");
            sqlBuild.AppendLine(@"SELECT EN.EsetnaploID,Cst_Sub.CsaladID,PT.Megnevezes,PF.ProblemaKezdete");
            sqlBuild.AppendLine(@"FROM @ugyfel2Table AS EN");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON EN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sqlBuild.AppendLine(@"LEFT JOIN SzeCsaladTag AS Cst_Sub ON Cst_Sub.UgyfelID = EN.UgyfelID AND Cst_Sub.CsaladdalEgyuttEl = 1");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyJEsetnaploProblemaData AS PF ON PF.EsetnaploID = EN.EsetNaploID AND PF.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyTCssProblemaTipus AS PT ON PT.ID = PF.ProblemaID");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"WHERE CT.TelepulesNev LIKE @telepulesNev");
            sqlBuild.AppendLine(@"AND PT.Megnevezes IS NOT NULL");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"DECLARE @eredmenyTable TABLE(CsaladID int, problema VARCHAR (100));");
            sqlBuild.AppendLine(@"INSERT INTO @eredmenyTable");
            // There is no CsaladID IS NOT NULL filter here, so problems of clients without a
            // family membership appear with a NULL CsaladID.
            sqlBuild.AppendLine(@"SELECT DISTINCT CsaladID, problema");
            sqlBuild.AppendLine(@"FROM @mindTable");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"SELECT * FROM @eredmenyTable");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuild.ToString();
            cmd.CommandTimeout = 600;
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
            SqlDataAdapter da = new SqlDataAdapter(cmd);

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(EredTabla);
            con.Close();
        }



        /// <summary>
        /// Runs two queries on the same open connection. The first fills EredTabla with one row per
        /// matching case-handling entry (CsGyJForgNaploEsetKezAdatok). The second fills segedTabla
        /// with the ID / Megnevezes list from CsGyTCssEsetkezeles, so the caller can label the
        /// EsetKezelesID values.
        /// </summary>
        public void CSGYJStatTable7(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, DataTable EredTabla, DataTable segedTabla) {
            var sqlBuild = new StringBuilder();

            // ISNULL maps a missing family or case-handling ID to 0, so the caller sees 0 rather
            // than DBNull in those columns.
            sqlBuild.AppendLine(@"SELECT FN.NaploID,FN.NaploDatum,FN.UgyfelId,ISNULL(CST.CsaladID,0) AS CsaladID,ISNULL(FE.EsetKezelesID,0) AS EsetKezelesID");
            sqlBuild.AppendLine(@"FROM CsGyJForgNaplo AS FN ");
            // The INNER JOIN keeps only log entries that have at least one case-handling row with
            // Rontott = 0. An entry with several such rows appears once per row.
            sqlBuild.AppendLine(@"INNER JOIN CsGyJForgNaploEsetKezAdatok AS FE ON (FE.ForgNaploID = FN.NaploID) AND FE.Rontott = 0 ");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sqlBuild.AppendLine(@"LEFT JOIN SzeCsaladTag AS CST ON CST.UgyfelID = FN.UgyfelID AND CST.CsaladdalEgyuttEl = 1 ");
            // Entries with AtadottAtvett set are excluded, as are dates outside TOL–IG inclusive.
            // BETWEEN compares NaploDatum with the string parameters after SQL Server's implicit
            // conversion.
            sqlBuild.AppendLine(@"WHERE FN.Rontott=0 AND FN.AtadottAtvett = 0 AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG ");
            sqlBuild.AppendLine(@"AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3) ");
            sqlBuild.AppendLine(@"AND FN.NaploDatum BETWEEN @TOL AND @IG");
            sqlBuild.AppendLine(@"AND CT.TelepulesNev LIKE @telepulesNev ");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuild.ToString();
            cmd.CommandTimeout = 600;
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
            SqlDataAdapter da = new SqlDataAdapter(cmd);

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            // con is left open after this Fill, so the second command reuses it. The state check
            // below only opens it if something closed it in between.
            da.Fill(EredTabla);

            sqlBuild = new StringBuilder();

            // The lookup list uses the same SzolgalatVagyKozpont rule as the data query, with 3
            // always included, so every EsetKezelesID returned above can be resolved.
            sqlBuild.AppendLine("SELECT ID,Megnevezes FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont=@SzolgalatVagyKozpont OR SzolgalatVagyKozpont=3");

            SqlCommand cmd2 = con.CreateCommand();
            cmd2.CommandText = sqlBuild.ToString();
            cmd2.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            SqlDataAdapter data = new SqlDataAdapter(cmd2);

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            data.Fill(segedTabla);
            con.Close();
        }

        /// <summary>
        /// Counts clients from matching case logs by their latest SzocSegtev value and sets n1, n2
        /// and n3 to the number of clients whose value is 1, 2 or 3. The counters are zeroed first,
        /// so their incoming values are ignored.
        /// </summary>
        public void CSGYJStatTable8(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, ref int n1, ref int n2, ref int n3)
        {
            StringBuilder sqlBuild = new StringBuilder();
            sqlBuild.AppendLine(@"DECLARE @ENaplok TABLE(EsetnaploID int, Mikor date, UgyfelID int, [SzocSegtev] int);");
            sqlBuild.AppendLine(@"INSERT INTO @ENaplok");
            // NyilvTartKezd is kept as Mikor so each client's most recent record can be chosen
            // later.
            sqlBuild.AppendLine(@"SELECT EsetnaploID, EN.NyilvTartKezd AS Mikor, UgyfelID, [SzocSegtev]");
            sqlBuild.AppendLine(@"FROM CsGyJEsetnaplo EN");
            sqlBuild.AppendLine(@"WHERE Rontott = 0 AND Egyuttmukodesi=1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sqlBuild.AppendLine(@"AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"DECLARE @PipasTable TABLE(EsetnaploID int, Mikor date, UgyfelID int, SzocSegtev int);");
            sqlBuild.AppendLine(@"INSERT INTO @PipasTable");
            // Linked family members carry their own SzocSegID under the SzocSegtev column, with
            // the Mikor of the log they belong to. This lets members and owners be ranked on one
            // scale.
            sqlBuild.AppendLine(@"SELECT EN.EsetnaploID, EN.Mikor, CST.[CsalTagID] AS [UgyfelID],CST.[SzocSegID] AS SzocSegtev");
            sqlBuild.AppendLine(@"FROM CsGyJEsetNaploCsalTagokAdat CST");
            sqlBuild.AppendLine(@"INNER JOIN @ENaplok AS EN ON CST.EsetNaploID=EN.EsetnaploID");
            sqlBuild.AppendLine(@"");
            // SELECT * relies on @ENaplok and @PipasTable having the same four columns in the same
            // order. Changing either declaration breaks the inserts.
            sqlBuild.AppendLine(@"DECLARE @MindTable TABLE(EsetnaploID int, Mikor date, UgyfelID int, SzocSegtev int);");
            sqlBuild.AppendLine(@"INSERT INTO @MindTable");
            sqlBuild.AppendLine(@"SELECT * FROM @ENaplok");
            sqlBuild.AppendLine(@"INSERT INTO @MindTable");
            sqlBuild.AppendLine(@"SELECT * FROM @PipasTable");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"DECLARE @UgyfelTable TABLE(UgyfelID int);");
            sqlBuild.AppendLine(@"INSERT INTO @UgyfelTable");
            sqlBuild.AppendLine(@"SELECT DISTINCT UgyfelID FROM @MindTable");
            sqlBuild.AppendLine(@"");
            sqlBuild.AppendLine(@"DECLARE @EredTable TABLE(UgyfelID int, SzocSegtev int,TelepulesNev [nvarchar](50));");
            sqlBuild.AppendLine(@"INSERT INTO @EredTable");
            sqlBuild.AppendLine(@"SELECT UT.UgyfelID,");
            // Each client gets the SzocSegtev from its latest Mikor, whether it came from an owner
            // row or a member row. For example, a client with value 1 on 2022.04.01 and value 3 on
            // 2023.02.01 counts toward n3.
            sqlBuild.AppendLine(@"(SELECT TOP 1 SzocSegtev FROM @MindTable AS MI WHERE MI.[UgyfelID] = UT.UgyfelID ORDER BY Mikor DESC) AS SzocSegtev,");
            sqlBuild.AppendLine(@"CT.TelepulesNev");
            sqlBuild.AppendLine(@"FROM @UgyfelTable UT");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = UT.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sqlBuild.AppendLine(@"");
            // The settlement filter is applied after the latest value is chosen. Clients without a
            // primary address have a NULL TelepulesNev, fail the LIKE and are not counted.
            sqlBuild.AppendLine(@"SELECT * FROM @EredTable");
            sqlBuild.AppendLine(@"WHERE TelepulesNev LIKE @telepulesNev");


            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuild.ToString();
            cmd.CommandTimeout = 600;
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            // This EredTabla is a local table that exists only to hold rows for counting. It is
            // not returned to the caller.
            DataTable EredTabla = new DataTable();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(EredTabla);
            con.Close();

            n1 = 0;
            n2 = 0;
            n3 = 0;

            foreach (DataRow dr in EredTabla.Rows)
            {
                // Values other than 1, 2 and 3 fall through the switch and are not counted in any
                // of the three totals.
                switch (Convert.ToInt32(dr["SzocSegtev"]))
                {
                    case 1:
                        {
                            n1++;
                            break;
                        }
                    case 2:
                        {
                            n2++;
                            break;
                        }
                    case 3:
                        {
                            n3++;
                            break;
                        }

                }
            }
        }

        /// <summary>
        /// Computes three counts in one batch and returns them through output parameters. A is the
        /// number of matching log entries for the placement-type case handlings. C is the number of
        /// distinct CsaladID values among them. B is the number of protection proposals for the
        /// same clients.
        /// </summary>
        public void CSGYJStatTable9(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, ref int A, ref int B, ref int C)
        {
            StringBuilder sqlBuild = new StringBuilder();
            // @ered1Tabla holds one row per log entry and case-handling pair. The WHERE conditions
            // on ET, U and CT discard the rows where those LEFT JOINs found nothing.
            sqlBuild.AppendLine(@"DECLARE @ered1Tabla TABLE (NaploDatum DATE,UgyfelId INT,CsaladID INT, esetTipus VARCHAR(200));");
            sqlBuild.AppendLine(@"INSERT INTO @ered1Tabla");
            sqlBuild.AppendLine(@"SELECT FN.NaploDatum,FN.UgyfelId,ISNULL(CST.CsaladID,0) AS CsaladID,ET.Megnevezes AS esetTipus");
            sqlBuild.AppendLine(@"FROM CsGyJForgNaplo AS FN ");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FE ON (FE.ForgNaploID = FN.NaploID) AND FE.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyTCssEsetkezeles AS ET ON ET.ID = FE.EsetKezelesID");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sqlBuild.AppendLine(@"LEFT JOIN SzeCsaladTag AS CST ON CST.UgyfelID = FN.UgyfelID AND CST.CsaladdalEgyuttEl = 1 ");
            sqlBuild.AppendLine(@"WHERE FN.Rontott=0 AND FN.AtadottAtvett = 0 AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG ");
            sqlBuild.AppendLine(@"AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3) ");
            sqlBuild.AppendLine(@"AND FN.NaploDatum BETWEEN @TOL AND @IG");
            // Compares only birth years. For example, TOL=2023.01.01 and IG=2023.12.31 allow birth
            // years 2005 through 2023, whatever the day in the year.
            sqlBuild.AppendLine(@"AND YEAR(U.SzulIdo) BETWEEN YEAR(@TOL)-18 AND YEAR(@IG)");
            // A row is kept only when dbo.StrContains returns 1 for ET.Megnevezes and the
            // '|'-separated pattern list, with '|' passed as the third argument.
            sqlBuild.AppendLine(@"AND dbo.StrContains(ET.Megnevezes,'%helyettes szülőnél%|%családok átmeneti otthon%|%gyermekek átmeneti otthon%', '|') = 1");
            sqlBuild.AppendLine(@"AND CT.TelepulesNev LIKE @telepulesNev");
            sqlBuild.AppendLine(@"");

            sqlBuild.AppendLine(@"SELECT @a=COUNT(*) FROM @ered1Tabla");
            // CsaladID was mapped to 0 when missing, so all clients without a family count
            // together as one extra distinct value. For example, CsaladID values 5, 5 and 0 give C
            // = 2.
            sqlBuild.AppendLine(@"SELECT @c=COUNT( DISTINCT CsaladID) FROM @ered1Tabla");
            sqlBuild.AppendLine(@"");

            // Proposals come from two sources: case-log proposals in CsGyJJavaslatHatInt and
            // log-entry proposals in CsGyJForgJavaslat. UNION removes duplicate
            // (MegtettJavaslatID, UgyfelID) pairs, so a pair found in both sources is counted
            // once.
            sqlBuild.AppendLine(@"SELECT @b=COUNT(*) FROM (");
            sqlBuild.AppendLine(@"SELECT MegtettJavaslatID,EN.UgyfelID FROM CsGyJJavaslatHatInt JHI");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyJJavaslatTipusai AS JT ON JT.JavaslatID = JHI.JavaslatID");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyJEsetnaplo EN ON EN.EsetNaploID = JHI.EsetnaploID ");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON EN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // The Rontott = 0 check applies only to the CsGyJJavaslatHatInt branch. The
            // CsGyJForgJavaslat branch filters by proposal date, age, type, service and settlement
            // only.
            sqlBuild.AppendLine(@"WHERE JHI.Rontott = 0 AND JHI.JavaslatIdopontja BETWEEN @TOL AND @IG");
            sqlBuild.AppendLine(@"AND YEAR(U.SzulIdo) BETWEEN YEAR(@TOL)-18 AND YEAR(@IG)");
            sqlBuild.AppendLine(@"AND JT.Megnevezes LIKE 'védelembe vétel' ");
            sqlBuild.AppendLine(@"AND (EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR EN.SzolgalatVagyKozpont = 3) ");
            sqlBuild.AppendLine(@"AND CT.TelepulesNev LIKE @telepulesNev");
            sqlBuild.AppendLine(@"UNION");
            sqlBuild.AppendLine(@"SELECT MegtettJavaslatID,FN.UgyfelID FROM CsGyJForgJavaslat FJHI");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyJJavaslatTipusai AS JT ON JT.JavaslatID = FJHI.JavaslatID");
            sqlBuild.AppendLine(@"LEFT JOIN CsGyJForgNaplo FN ON FN.NaploID = FJHI.ForgnaploID ");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sqlBuild.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sqlBuild.AppendLine(@"WHERE FJHI.JavaslatIdopontja BETWEEN @TOL AND @IG ");
            sqlBuild.AppendLine(@"AND YEAR(U.SzulIdo) BETWEEN YEAR(@TOL)-18 AND YEAR(@IG)");
            sqlBuild.AppendLine(@"AND JT.Megnevezes LIKE 'védelembe vétel'");
            sqlBuild.AppendLine(@"AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3) ");
            sqlBuild.AppendLine(@"AND CT.TelepulesNev LIKE @telepulesNev");
            sqlBuild.AppendLine(@")aa");
            // B only counts proposals for clients that already appear in @ered1Tabla. This ties B
            // to the population behind A and C.
            sqlBuild.AppendLine(@"WHERE UgyfelID IN (SELECT DISTINCT UgyfelId FROM @ered1Tabla)");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuild.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
            // The three output parameters receive the SELECT @a=, @b= and @c= assignments from the
            // batch. The values become readable only after ExecuteNonQuery has completed.
            cmd.Parameters.Add("@a", SqlDbType.Int);
            cmd.Parameters["@a"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@b", SqlDbType.Int);
            cmd.Parameters["@b"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@c", SqlDbType.Int);
            cmd.Parameters["@c"].Direction = ParameterDirection.Output;

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            cmd.CommandTimeout = 600;
            cmd.ExecuteNonQuery();

            con.Close();


            // COUNT always returns a number, so each output parameter holds an integer once the
            // batch has succeeded.
            A = Convert.ToInt32(cmd.Parameters["@a"].Value);
            B = Convert.ToInt32(cmd.Parameters["@b"].Value);
            C = Convert.ToInt32(cmd.Parameters["@c"].Value);
        }

    }
}
