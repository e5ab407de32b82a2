/*
 * Runs the statistics queries for the family and child welfare reports and fills DataTables
 * supplied by the caller. Each method that runs SQL builds a T-SQL batch in a StringBuilder and
 * binds the date range and the SzolgalatVagyKozpont value as parameters. Worker and job-type
 * filters are integers appended as literal SQL text, and a positive worker ID switches the
 * job-type filter off. The connection given to the constructor is opened on demand and kept open
 * across all fills in one call. On normal completion it is closed at the end of the method. Rows
 * whose SzolgalatVagyKozpont is 3 are accepted whatever value was requested.
 */
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Security.Cryptography;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class DolgstatListak
    {
        /// <summary>
        /// Shared by every query method. Each method that runs SQL opens it if needed and closes it
        /// before returning, even if the caller had it open beforehand.
        /// </summary>
        SqlConnection con;
        public DolgstatListak(SqlConnection _con)
        {
            con = _con;
        }

        public void UjRegiEllatottak(string TOL, string IG, string szulTol, string szulIg,
            int SzolgalatVagyKozpont, int dolgozoID, int tipusID,
            DataTable EredTabla)
        {

            StringBuilder SQL_str = new StringBuilder();
            SQL_str.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int, RegiUjUgyfel smallint);");
            SQL_str.AppendLine("INSERT INTO @ugyfel1Table");
            SQL_str.AppendLine("SELECT UgyfelID, RegiUjUgyfel");
            SQL_str.AppendLine("FROM CsGyJForgNaplo FN");
            SQL_str.AppendLine("WHERE ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            SQL_str.AppendLine("AND FN.Rontott = 0 AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            if (dolgozoID > 0)
            {
                SQL_str.AppendLine(string.Format("AND FN.dolgozoID = {0}", dolgozoID));
            }
            if (tipusID > 0)
            {
                SQL_str.AppendLine(string.Format("FN.dolgozoID IN (SELECT D.DolgozoID FROM CsGyJDolgozoMunkakorData D WHERE D.MunkakorID = {0})", tipusID));
            }


            SQL_str.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int, RegiUjUgyfel smallint);");
            SQL_str.AppendLine("INSERT INTO @ugyfel2Table");
            SQL_str.AppendLine("SELECT * FROM @ugyfel1Table WHERE RegiUjUgyfel=2");

            SQL_str.AppendLine("INSERT INTO @ugyfel2Table");
            SQL_str.AppendLine("SELECT * FROM @ugyfel1Table WHERE RegiUjUgyfel=1");
            SQL_str.AppendLine("EXCEPT");
            SQL_str.AppendLine("SELECT * FROM @ugyfel1Table WHERE RegiUjUgyfel=2");
        }


        /// <summary>
        /// Fills EredTabla with one row per client found in CsGyJForgNaplo within [TOL, IG],
        /// carrying RegiUjUgyfel, GazdAktBesorolas, family composition ID and education ID, limited
        /// to clients born between szulTol and szulIg. It then fills SzeCsalOsszTabla and
        /// SzeVegzTabla with ID and name pairs sorted by name.
        /// </summary>
        public void Ellatottak(string TOL, string IG, string szulTol, string szulIg,
            int SzolgalatVagyKozpont, int dolgozoID, int tipusID,
            DataTable EredTabla, DataTable SzeCsalOsszTabla, DataTable SzeVegzTabla)
        {

            // A specific worker takes priority over the job-type filter, so at most one of the two
            // AND clauses below is appended.
            if (dolgozoID > 0)
            {
                tipusID = 0;
            }
            StringBuilder SQL_str = new StringBuilder();
            SQL_str.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int, RegiUjUgyfel smallint);");
            SQL_str.AppendLine("INSERT INTO @ugyfel1Table");
            // DISTINCT keeps one row per client and RegiUjUgyfel value, however many log entries
            // the client has in the period.
            SQL_str.AppendLine("SELECT DISTINCT UgyfelID, RegiUjUgyfel");
            SQL_str.AppendLine("FROM CsGyJForgNaplo FN");
            // ISNULL substitutes @TOL for a missing date, so undated entries always fall inside
            // the range as long as TOL <= IG.
            SQL_str.AppendLine("WHERE ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            SQL_str.AppendLine("AND FN.Rontott = 0 AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            if (dolgozoID > 0)
            {
                // dolgozoID is an int, so the formatted literal is always a plain number.
                SQL_str.AppendLine(string.Format("AND FN.dolgozoID = {0}", dolgozoID));
            }
            if (tipusID > 0)
            {
                SQL_str.AppendLine(string.Format("AND FN.dolgozoID IN (SELECT D.DolgozoID FROM CsGyJDolgozoMunkakorData D WHERE D.MunkakorID = {0})", tipusID));
            }

            // @ugyfel2Table ends up with one row per client, starting with every RegiUjUgyfel = 2
            // row.
            SQL_str.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int, RegiUjUgyfel smallint);");
            SQL_str.AppendLine("INSERT INTO @ugyfel2Table");
            SQL_str.AppendLine("SELECT * FROM @ugyfel1Table WHERE RegiUjUgyfel=2");

            // Clients with only RegiUjUgyfel = 1 rows are added next. The EXCEPT side projects the
            // value-2 clients as (UgyfelID, 1), which removes exactly those clients from this
            // half. Example: client 5 with rows (5,1) and (5,2) ends up as (5,2) only, and client
            // 7 with only (7,1) ends up as (7,1).
            SQL_str.AppendLine("INSERT INTO @ugyfel2Table");
            SQL_str.AppendLine("SELECT * FROM @ugyfel1Table WHERE RegiUjUgyfel=1");
            SQL_str.AppendLine("EXCEPT");
            SQL_str.AppendLine("SELECT UgyfelID, 1 FROM @ugyfel1Table WHERE RegiUjUgyfel=2");

            // INSERT ... SELECT maps by position, so this column order must match the SELECT list
            // below.
            SQL_str.AppendLine("DECLARE @eredTable TABLE(UgyfelID int, RegiUjUgyfel smallint, GazdAktBesorolas int, CsalAll int,Vegzettseg int);");
            SQL_str.AppendLine("INSERT INTO @eredTable");
            // CsalAll becomes 0 when the client has no cohabiting family row or the family's
            // CsaladiOsszID is NULL.
            SQL_str.AppendLine("SELECT ufi.UgyfelID,ufi.RegiUjUgyfel,U.GazdAktBesorolas,ISNULL(Cs.CsaladiOsszID,0) AS CsalAll,U.VegzettsegID AS Vegzettseg");
            SQL_str.AppendLine("FROM (SELECT * FROM @ugyfel2Table) ufi");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = ufi.UgyfelID AND U.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // Only memberships flagged CsaladdalEgyuttEl = 1 are joined. A client with several
            // such rows gets one result row per membership.
            SQL_str.AppendLine("LEFT OUTER JOIN SzeCsaladTag AS T ON T.UgyfelID = ufi.UgyfelID AND T.CsaladdalEgyuttEl = 1");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeCsalad AS Cs ON T.CsaladID = Cs.FakeID");
            // Testing u.SzulIdo in WHERE drops clients with no live SzeUgyfel row or no birth
            // date, because NULL never satisfies BETWEEN. The outer join to SzeUgyfel therefore
            // acts as an inner join.
            SQL_str.AppendLine("WHERE (u.SzulIdo BETWEEN @szulTol AND @szulIg)");
            SQL_str.AppendLine("SELECT * FROM @eredTable");
            SqlCommand SQL_comm = con.CreateCommand();
            SQL_comm.CommandText = SQL_str.ToString();
            // TOL and IG are bound as strings. SQL Server converts them when comparing with the
            // date columns, so they must be in a format the server can parse.
            SQL_comm.Parameters.AddWithValue("@TOL", TOL);
            SQL_comm.Parameters.AddWithValue("@IG", IG);
            SQL_comm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            // A null bound is swapped for an empty string, because AddWithValue with a null
            // reference leaves the parameter without a value and the command fails.
            SQL_comm.Parameters.AddWithValue("@szulTol", (object)szulTol ?? string.Empty);
            SQL_comm.Parameters.AddWithValue("@szulIg", (object)szulIg ?? string.Empty);
            SqlDataAdapter adapter = new SqlDataAdapter(SQL_comm);
            // Opening here keeps the connection open across all three fills. Without this,
            // SqlDataAdapter.Fill would open and close it for each fill separately.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // Allows up to 600 seconds for the batch instead of the 30-second default.
            adapter.SelectCommand.CommandTimeout = 600;
            // Fill runs the whole batch. The DECLARE and INSERT statements return no rows, so
            // EredTabla receives only the final SELECT of @eredTable.
            adapter.Fill(EredTabla);

            SQL_str = new StringBuilder();
            SQL_str.AppendLine("SELECT OsszetetelID,Megnevezes FROM SzeCsaladiOsszetetel ORDER BY Megnevezes");
            SqlCommand Sql_comm_SzeCsalOssz = con.CreateCommand();
            Sql_comm_SzeCsalOssz.CommandText = SQL_str.ToString();
            SqlDataAdapter Adapter_SzeCsalOssz = new SqlDataAdapter(Sql_comm_SzeCsalOssz);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            Adapter_SzeCsalOssz.SelectCommand.CommandTimeout = 600;
            Adapter_SzeCsalOssz.Fill(SzeCsalOsszTabla);

            //vegzetteseg
            SQL_str = new StringBuilder();
            // Only active education levels (Aktiv = 1) are listed.
            SQL_str.AppendLine("SELECT ID,MEGNEVEZES FROM SzeVegzettseg WHERE Aktiv=1");
            SQL_str.AppendLine("ORDER BY MEGNEVEZES");
            SqlCommand Sql_comm_SzeVegz = con.CreateCommand();
            Sql_comm_SzeVegz.CommandText = SQL_str.ToString();
            SqlDataAdapter Adapter_SzeVegz = new SqlDataAdapter(Sql_comm_SzeVegz);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            Adapter_SzeVegz.SelectCommand.CommandTimeout = 600;
            Adapter_SzeVegz.Fill(SzeVegzTabla);

            con.Close();
        }

        /// <summary>
        /// Fills EredTabla with clients tied to cooperation case logs (Egyuttmukodesi = 1) whose
        /// registration period overlaps [TOL, IG]. This covers both the case's own client and every
        /// family member recorded on those cases. It applies the same birth-date filter and client
        /// columns as Ellatottak but has no RegiUjUgyfel column.
        /// </summary>
        public void EllatottakEN(string TOL, string IG, string szulTol, string szulIg,
            int SzolgalatVagyKozpont, int dolgozoID, int tipusID,
            DataTable EredTabla)
        {
            if (dolgozoID > 0)
            {
                tipusID = 0;
            }
            StringBuilder SQL_str = new StringBuilder();
            SQL_str.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            SQL_str.AppendLine("INSERT INTO @ENaplok");
            SQL_str.AppendLine("SELECT EsetnaploID, UgyfelID");
            SQL_str.AppendLine("FROM CsGyJEsetnaplo EN");
            SQL_str.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi=1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            // Overlap test with open ends. A missing NyilvTartKezd is read as 2100.01.01, so such
            // a case only counts if IG reaches that far. A missing ZarasDatuma is read as
            // 9000.01.01, so a case that was never closed counts for every period ending after its
            // start.
            SQL_str.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            if (dolgozoID > 0)
            {
                // The worker is taken from the log entry the case refers to through ForgNaploID. A
                // case with no such entry gets 0, so it never equals a positive dolgozoID.
                SQL_str.AppendLine(string.Format("AND ISNULL((SELECT FN.dolgozoID FROM CsGyJForgNaplo FN WHERE FN.NaploID=EN.ForgNaploID),0) = {0}", dolgozoID));
            }
            if (tipusID > 0)
            {
                SQL_str.AppendLine(string.Format("AND ISNULL((SELECT FN.dolgozoID FROM CsGyJForgNaplo FN WHERE FN.NaploID=EN.ForgNaploID),0) IN (SELECT D.DolgozoID FROM CsGyJDolgozoMunkakorData D WHERE D.MunkakorID = {0})", tipusID));
            }

            SQL_str.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int);");
            SQL_str.AppendLine("INSERT INTO @ugyfel1Table");
            SQL_str.AppendLine("SELECT DISTINCT UgyfelID FROM @ENaplok");

            // A client can be inserted twice, for example as the case client and as a family
            // member, or from several cases. The DISTINCT copy into @ugyfel2Table below collapses
            // these to one row each.
            SQL_str.AppendLine("INSERT INTO @ugyfel1Table");
            SQL_str.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            SQL_str.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            SQL_str.AppendLine("WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok)");

            SQL_str.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int);");
            SQL_str.AppendLine("INSERT INTO @ugyfel2Table");
            SQL_str.AppendLine("SELECT DISTINCT UgyfelID FROM @ugyfel1Table");

            // Same client enrichment and birth-date filter as in Ellatottak, minus the
            // RegiUjUgyfel column.
            SQL_str.AppendLine("DECLARE @eredTable TABLE(UgyfelID int, GazdAktBesorolas int, CsalAll int,Vegzettseg int);");
            SQL_str.AppendLine("INSERT INTO @eredTable");
            SQL_str.AppendLine("SELECT ufi.UgyfelID,U.GazdAktBesorolas,ISNULL(Cs.CsaladiOsszID,0) AS CsalAll,U.VegzettsegID AS Vegzettseg");
            SQL_str.AppendLine("FROM (SELECT * FROM @ugyfel2Table) ufi");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = ufi.UgyfelID AND U.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeCsaladTag AS T ON T.UgyfelID = ufi.UgyfelID AND T.CsaladdalEgyuttEl = 1");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeCsalad AS Cs ON T.CsaladID = Cs.FakeID");
            SQL_str.AppendLine("WHERE (u.SzulIdo BETWEEN @szulTol AND @szulIg)");
            SQL_str.AppendLine("SELECT * FROM @eredTable");
            SqlCommand SQL_comm = con.CreateCommand();
            SQL_comm.CommandText = SQL_str.ToString();
            SQL_comm.Parameters.AddWithValue("@TOL", TOL);
            SQL_comm.Parameters.AddWithValue("@IG", IG);
            SQL_comm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            SQL_comm.Parameters.AddWithValue("@szulTol", (object)szulTol ?? string.Empty);
            SQL_comm.Parameters.AddWithValue("@szulIg", (object)szulIg ?? string.Empty);
            SqlDataAdapter adapter = new SqlDataAdapter(SQL_comm);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            adapter.SelectCommand.CommandTimeout = 600;
            adapter.Fill(EredTabla);

            con.Close();
        }

        /// <summary>
        /// Fills EredTabla with one row per case-handling record attached to a CsGyJForgNaplo entry
        /// in [TOL, IG] that is not Rontott and has AtadottAtvett = 0, together with the client's
        /// cohabiting family ID. It then fills segedTabla with the case-handling types for the
        /// requested service value.
        /// </summary>
        public void Esetkez(string TOL, string IG, string szulTol, string szulIg,
            int SzolgalatVagyKozpont, int dolgozoID, int tipusID,
            DataTable EredTabla, DataTable segedTabla)
        {

            if (dolgozoID > 0)
            {
                tipusID = 0;
            }
            StringBuilder SQL_str = new StringBuilder();
            SQL_str.AppendLine("SELECT FN.NaploID,FN.NaploDatum,FN.UgyfelId,ISNULL(CST.CsaladID,0) AS CsaladID,ISNULL(FE.EsetKezelesID,0) AS EsetKezelesID");
            SQL_str.AppendLine("FROM CsGyJForgNaplo AS FN");
            // INNER JOIN keeps only log entries with at least one live case-handling record. An
            // entry with several records yields several rows.
            SQL_str.AppendLine("INNER JOIN CsGyJForgNaploEsetKezAdatok AS FE ON (FE.ForgNaploID = FN.NaploID) AND FE.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // CsaladID falls back to 0 when the client has no cohabiting family membership.
            SQL_str.AppendLine("LEFT OUTER JOIN SzeCsaladTag AS CST ON CST.UgyfelID = FN.UgyfelID AND CST.CsaladdalEgyuttEl = 1");
            SQL_str.AppendLine("WHERE FN.Rontott=0 AND FN.AtadottAtvett = 0 AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            SQL_str.AppendLine("AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            // Combined with the ISNULL test above, this plain BETWEEN excludes entries with no
            // NaploDatum, since NULL fails it.
            SQL_str.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            if (dolgozoID > 0)
            {
                SQL_str.AppendLine(string.Format("AND FN.dolgozoID = {0}", dolgozoID));
            }
            if (tipusID > 0)
            {
                SQL_str.AppendLine(string.Format("AND FN.dolgozoID IN (SELECT D.DolgozoID FROM CsGyJDolgozoMunkakorData D WHERE D.MunkakorID = {0})", tipusID));
            }
            SqlCommand SQL_comm = con.CreateCommand();
            SQL_comm.CommandText = SQL_str.ToString();
            SQL_comm.Parameters.AddWithValue("@TOL", TOL);
            SQL_comm.Parameters.AddWithValue("@IG", IG);
            SQL_comm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            SqlDataAdapter adapter = new SqlDataAdapter(SQL_comm);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            adapter.SelectCommand.CommandTimeout = 600;
            adapter.Fill(EredTabla);

            SQL_str = new StringBuilder();
            // Lookup of case-handling types, with 3 again accepted for either requested value.
            // This fill uses the default command timeout.
            SQL_str.AppendLine("SELECT ID,Megnevezes FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont=@SzolgalatVagyKozpont OR SzolgalatVagyKozpont=3 ORDER BY Megnevezes");
            SqlCommand SQL_comm2 = con.CreateCommand();
            SQL_comm2.CommandText = SQL_str.ToString();
            SQL_comm2.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            SqlDataAdapter adapter2 = new SqlDataAdapter(SQL_comm2);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            adapter2.Fill(segedTabla);
            
            con.Close();
        }

        /// <summary>
        /// Same filters and family lookup as Esetkez, but for problem records. segedTabla receives
        /// the problem types for the requested service value.
        /// </summary>
        public void Problema(string TOL, string IG, string szulTol, string szulIg,
            int SzolgalatVagyKozpont, int dolgozoID, int tipusID,
            DataTable EredTabla, DataTable segedTabla)
        {

            if (dolgozoID > 0)
            {
                tipusID = 0;
            }
            StringBuilder SQL_str = new StringBuilder();
            SQL_str.AppendLine("SELECT FN.NaploID,FN.NaploDatum,FN.UgyfelId,ISNULL(CST.CsaladID,0) AS CsaladID,ISNULL(K.ProblemaID,0) AS ProblemaID,ISNULL(K.Elsodleges, 0) AS Elsodleges");
            SQL_str.AppendLine("FROM CsGyJForgNaplo AS FN");
            // LEFT JOIN keeps log entries with no live problem data; they appear once with
            // ProblemaID and Elsodleges 0. An entry with several problems appears once per
            // problem.
            SQL_str.AppendLine("LEFT OUTER JOIN CsGyJForgNaploProblemaAdatok K ON (K.ForgnaploID = FN.NaploID AND K.Rontott = 0) ");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            SQL_str.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            SQL_str.AppendLine("LEFT OUTER JOIN SzeCsaladTag AS CST ON CST.UgyfelID = FN.UgyfelID AND CST.CsaladdalEgyuttEl = 1");
            SQL_str.AppendLine("WHERE FN.Rontott=0 AND FN.AtadottAtvett = 0 AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            SQL_str.AppendLine("AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            SQL_str.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");          
            if (dolgozoID > 0)
            {
                SQL_str.AppendLine(string.Format("AND FN.dolgozoID = {0}", dolgozoID));
            }
            if (tipusID > 0)
            {
                SQL_str.AppendLine(string.Format("AND FN.dolgozoID IN (SELECT D.DolgozoID FROM CsGyJDolgozoMunkakorData D WHERE D.MunkakorID = {0})", tipusID));
            }
            SqlCommand SQL_comm = con.CreateCommand();
            SQL_comm.CommandText = SQL_str.ToString();
            SQL_comm.Parameters.AddWithValue("@TOL", TOL);
            SQL_comm.Parameters.AddWithValue("@IG", IG);
            SQL_comm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            SqlDataAdapter adapter = new SqlDataAdapter(SQL_comm);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            adapter.SelectCommand.CommandTimeout = 600;
            adapter.Fill(EredTabla);

            SQL_str = new StringBuilder();
            SQL_str.AppendLine("SELECT ID,Megnevezes FROM CsGyTCssProblemaTipus WHERE SzolgalatVagyKozpont=@SzolgalatVagyKozpont OR SzolgalatVagyKozpont=3 ORDER BY Megnevezes");           
            SqlCommand SQL_comm2 = con.CreateCommand();
            SQL_comm2.CommandText = SQL_str.ToString();
            SQL_comm2.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);

            SqlDataAdapter adapter2 = new SqlDataAdapter(SQL_comm2);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            adapter2.Fill(segedTabla);

            con.Close();
        }
    }
}
