/*
 * Computes one block of counts for a statistical table. It runs a single T-SQL batch that first
 * gathers endangerment records into the @Veszely table variable, then derives per-client rows into
 * @Oszlopok. From those rows and the case and rotating logs it counts distinct clients into seven
 * output parameters. The final SELECT returns the @Oszlopok rows into the caller's DataTable, and
 * the counts come back through the ref arguments. The SQL text, its parameters and the read of the
 * outputs must stay in step: every @name the batch assigns needs a matching Output parameter, and
 * the outputs can only be read after Fill.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Models;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {

        /// <summary>
        /// Appends rows to EredTabla and overwrites all seven ref counters. TOL and IG are sent as
        /// strings and rely on SQL Server converting them for date comparisons and YEAR(). Rows
        /// whose SzolgalatVagyKozpont is 3 match either value of the SzolgalatVagyKozpont argument.
        /// </summary>
        public void CSGYJStatTable13(int SzolgalatVagyKozpont, string TOL, string IG, string Telepules, DataTable EredTabla, ref int ta_32, ref int ta_33, ref int ta_34, ref int ta_35, ref int tb_35, ref int ta_36, ref int tb_36)
        {
            // The whole batch shares one set of table variables, so all statements must run in
            // this single command.
            StringBuilder sb = new StringBuilder();
            // hatint is 1 when a linked proposal's JavaslatAllapota is 1 or 2, and 0 otherwise,
            // including when no proposal row exists.
            sb.AppendLine("DECLARE @Veszely TABLE (UgyfelID int, FoOk bit, VeszelyeztetettsegOkId int, Kezdete datetime, hatint bit);");
            sb.AppendLine("INSERT INTO @Veszely");
            sb.AppendLine("SELECT EN.UgyfelID,FoOk,VeszelyeztetettsegOkId,VA.Kezdete,");
            sb.AppendLine("CASE WHEN (VED.JavaslatAllapota=1 OR VED.JavaslatAllapota=2) THEN 1 ELSE 0 END");
            sb.AppendLine("FROM CsGyJVeszelyeztetettAdat VA");
            // Although EN is LEFT JOINed, the later WHERE EN.Rontott = 0 drops rows without a
            // matching case entry, so the join filters like an inner join.
            sb.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = VA.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            sb.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON EN.EsetNaploID = VED.EsetnaploID AND VED.Rontott = 0");
            sb.AppendLine("WHERE VA.Rontott=0");
            // A missing Kezdete is replaced by a far-future value, so such records fall inside the
            // window only if @IG reaches that far.
            sb.AppendLine("AND ISNULL(VA.Kezdete,'9900.01.01') BETWEEN @TOL AND @IG");
            sb.AppendLine("AND EN.Rontott = 0 AND (EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR EN.SzolgalatVagyKozpont = 3)");
            sb.AppendLine("");
            sb.AppendLine("INSERT INTO @Veszely");
            // Repeats the first insert, but once per family member of the same case, storing the
            // member's CsalTagID in the UgyfelID column. A case with no family members yields a
            // row with a NULL id. That row later drops out because the birth-year filter cannot
            // match NULL.
            sb.AppendLine("SELECT CSA.CsalTagID,FoOk,VeszelyeztetettsegOkId,VA.Kezdete,");
            sb.AppendLine("CASE WHEN (VED.JavaslatAllapota=1 OR VED.JavaslatAllapota=2) THEN 1 ELSE 0 END");
            sb.AppendLine("FROM CsGyJVeszelyeztetettAdat VA");
            sb.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = VA.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            sb.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON EN.EsetNaploID = VED.EsetnaploID AND VED.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyJEsetNaploCsalTagokAdat AS CSA ON CSA.EsetNaploID=EN.EsetNaploID");
            sb.AppendLine("WHERE VA.Rontott=0");
            sb.AppendLine("AND ISNULL(VA.Kezdete,'9900.01.01') BETWEEN @TOL AND @IG");
            sb.AppendLine("AND EN.Rontott = 0 AND (EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR EN.SzolgalatVagyKozpont = 3)");
            sb.AppendLine("");
            sb.AppendLine("INSERT INTO @Veszely");
            sb.AppendLine("SELECT FN.UgyfelID,FoOk,VeszelyeztetettsegOkId,FVA.Kezdete,");
            sb.AppendLine("CASE WHEN (VED.JavaslatAllapota=1 OR VED.JavaslatAllapota=2) THEN 1 ELSE 0 END");
            // Third source: endangerment records kept on rotating logs. Here only the log entry's
            // Rontott is checked, and proposals are joined without a Rontott filter.
            sb.AppendLine("FROM CsGyJForgVeszelyez FVA");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyJForgJavaslat AS VED ON FN.NaploID = VED.ForgnaploID");
            sb.AppendLine("WHERE ISNULL(FVA.Kezdete,'9900.01.01') BETWEEN @TOL AND @IG");
            sb.AppendLine("AND FN.Rontott = 0 AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            sb.AppendLine("");
            sb.AppendLine("DECLARE @Oszlopok TABLE (UgyfelID int, FoOk bit, VeszelyeztetettsegOkId int, hatint bit, CsaladID int, oszlop VARCHAR(1));");
            sb.AppendLine("");
            sb.AppendLine("--a,b oszlop");
            sb.AppendLine("INSERT INTO @Oszlopok");
            sb.AppendLine("SELECT V1.UgyfelID,");
            // For each client, the three correlated subqueries take the most recent FoOk = 1
            // record by Kezdete. A client with no FoOk = 1 record still gets an 'A' row, with NULL
            // in these three columns. A NULL hatint is excluded by the later hatint=1 filters.
            sb.AppendLine("(SELECT TOP 1 V2.FoOk FROM @Veszely V2 WHERE V2.FoOk=1 AND V2.UgyfelID=V1.UgyfelID ORDER BY Kezdete DESC),");
            sb.AppendLine("(SELECT TOP 1 V2.VeszelyeztetettsegOkId FROM @Veszely V2 WHERE V2.FoOk=1 AND V2.UgyfelID=V1.UgyfelID ORDER BY Kezdete DESC),");
            sb.AppendLine("(SELECT TOP 1 V2.hatint FROM @Veszely V2 WHERE V2.FoOk=1 AND V2.UgyfelID=V1.UgyfelID ORDER BY Kezdete DESC),");
            // A client not flagged as living with a family gets CsaladID 0. A client matching
            // several such family rows gets one 'A' row per family.
            sb.AppendLine("ISNULL(CsT.CsaladID,0),(SELECT 'A')");
            sb.AppendLine("FROM (SELECT DISTINCT V3.UgyfelID FROM @Veszely V3");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON V3.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            // Keeps clients born from 17 years before the start year up to the end year. For a
            // window inside year Y, that means birth years Y-17 through Y. Clients without a live
            // SzeUgyfel row have a NULL SzulIdo and are dropped.
            sb.AppendLine("WHERE (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            sb.AppendLine(") AS V1");
            sb.AppendLine("LEFT JOIN SzeCsaladTag CsT ON CsT.UgyfelID = V1.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            sb.AppendLine("");
            sb.AppendLine("--c oszlop");
            sb.AppendLine("INSERT INTO @Oszlopok");
            // 'C' rows keep every distinct reason per client, not only the latest main one, with
            // hatint forced to 0. None of the counts below read 'C' rows; they only reach
            // EredTabla.
            sb.AppendLine("SELECT DISTINCT V1.UgyfelID,FoOk,VeszelyeztetettsegOkId,0,ISNULL(CsT.CsaladID,0),(SELECT 'C')");
            sb.AppendLine("FROM  @Veszely V1");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON V1.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            sb.AppendLine("WHERE (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");




            // Counts distinct 'A' clients who, in the window, had a case entry or rotating-log
            // entry with either flag set. UNION merges the two sources, so a client found in both
            // counts once.
            sb.AppendLine("SELECT @a_32 =COUNT(*) FROM");
            sb.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            sb.AppendLine("(SELECT DISTINCT EN.UgyfelID --, EN.EsetNaploID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            // A case entry overlaps the window when it started on or before @IG and closed on or
            // after @TOL. A NULL start is treated as far in the future, so it is excluded. A NULL
            // close date counts as still open, so it is included.
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("AND (EN.HatIntKezdMiatt = 1 OR EN.KozpSpecSzolg = 1)");
            sb.AppendLine("UNION");
            sb.AppendLine("SELECT DISTINCT FN.UgyfelID --, FN.[NaploSorszam]");
            sb.AppendLine("FROM CsGyJForgNaplo FN");
            sb.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            // A rotating-log entry with no NaploDatum is treated as dated @TOL, so it is always
            // inside the window.
            sb.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            sb.AppendLine("AND(FN.HatIntKezdMiatt = 1 OR FN.KozpSpecSzolg = 1)");
            sb.AppendLine(")a2");
            sb.AppendLine("WHERE UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE oszlop = 'A')");
            sb.AppendLine(") aa2");


            // Same shape as the count above, but only HatIntKezdMiatt = 1 qualifies.
            sb.AppendLine("SELECT @a_33 =COUNT(*) FROM");
            sb.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            sb.AppendLine("(SELECT DISTINCT EN.UgyfelID --, EN.EsetNaploID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("AND (EN.HatIntKezdMiatt = 1)");
            sb.AppendLine("UNION");
            sb.AppendLine("SELECT DISTINCT FN.UgyfelID --, FN.[NaploSorszam]");
            sb.AppendLine("FROM CsGyJForgNaplo FN");
            sb.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            sb.AppendLine("AND(FN.HatIntKezdMiatt = 1)");
            sb.AppendLine(") a3");
            sb.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            sb.AppendLine(") aa3");


            // Same shape again, restricted to KozpSpecSzolg = 1.
            sb.AppendLine("SELECT @a_34 =COUNT(*) FROM");
            sb.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            sb.AppendLine("(SELECT DISTINCT EN.UgyfelID --, EN.EsetNaploID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("AND (EN.KozpSpecSzolg = 1)");
            sb.AppendLine("--AND EN.UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            sb.AppendLine("UNION");
            sb.AppendLine("SELECT DISTINCT FN.UgyfelID --, FN.[NaploSorszam]");
            sb.AppendLine("FROM CsGyJForgNaplo FN");
            sb.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            sb.AppendLine("AND(FN.KozpSpecSzolg = 1)");
            sb.AppendLine(") a4");
            sb.AppendLine("WHERE UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE oszlop = 'A')");
            sb.AppendLine(") aa4");



            sb.AppendLine("SELECT @a_35 = COUNT(*) FROM");
            sb.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            // The inner select also returns the entry ids, so one client can appear several times
            // here. The outer SELECT DISTINCT UgyfelID collapses them, so the count stays per
            // client.
            sb.AppendLine("(SELECT DISTINCT EN.UgyfelID, EN.EsetNaploID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("AND (EN.SulyosVesz = 1)");
            sb.AppendLine("--AND EN.UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            sb.AppendLine("UNION");
            sb.AppendLine("SELECT DISTINCT FN.UgyfelID, FN.[NaploSorszam]");
            sb.AppendLine("FROM CsGyJForgNaplo FN");
            sb.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            sb.AppendLine("AND(FN.SulyosVesz = 1)");
            sb.AppendLine(") a35");
            sb.AppendLine("WHERE UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE oszlop = 'A')");
            sb.AppendLine(") aa35");


            // Same as @a_35, but limited to 'A' clients whose latest main endangerment record had
            // a proposal with JavaslatAllapota 1 or 2.
            sb.AppendLine("SELECT @b_35 = COUNT(*) FROM");
            sb.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            sb.AppendLine("(SELECT DISTINCT EN.UgyfelID, EN.EsetNaploID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("AND (EN.SulyosVesz = 1)");
            sb.AppendLine("UNION");
            sb.AppendLine("SELECT DISTINCT FN.UgyfelID, FN.[NaploSorszam]");
            sb.AppendLine("FROM CsGyJForgNaplo FN");
            sb.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            sb.AppendLine("AND(FN.SulyosVesz = 1)");
            sb.AppendLine("--AND FN.UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop = 'A')");
            sb.AppendLine(") b35");
            sb.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A')");
            sb.AppendLine(") bb35");

            // Counts 'A' clients with a main-reason endangerment record still open after @IG. A
            // missing Vege counts as open. Unlike the other counts, these subqueries filter
            // neither by start date nor by SzolgalatVagyKozpont.
            sb.AppendLine("SELECT @a_36 = COUNT(*) FROM");
            sb.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            sb.AppendLine("(SELECT EN.UgyfelID");
            sb.AppendLine("FROM CsGyJVeszelyeztetettAdat V");
            sb.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = V.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            // ISNULL maps a NULL FoOk to 0, so records with no FoOk value are not counted.
            sb.AppendLine("WHERE ISNULL(V.FoOk, 0) = 1 AND ISNULL(V.Vege,'2099.12.31')>@IG");
            sb.AppendLine("UNION");
            sb.AppendLine("SELECT FN.UgyfelId");
            sb.AppendLine("FROM CsGyJForgVeszelyez FVA");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            sb.AppendLine("WHERE ISNULL(FVA.FoOk, 0) = 1 AND ISNULL(FVA.Vege,'2099.12.31')>@IG");
            sb.AppendLine(") a36");
            sb.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            sb.AppendLine(") aa36");

            // Same as @a_36, limited to 'A' clients whose latest main record has hatint = 1.
            sb.AppendLine("SELECT @b_36 = COUNT(*) FROM");
            sb.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            sb.AppendLine("(SELECT EN.UgyfelID");
            sb.AppendLine("FROM CsGyJVeszelyeztetettAdat V");
            sb.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = V.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            sb.AppendLine("WHERE ISNULL(V.FoOk, 0) = 1 AND ISNULL(V.Vege,'2099.12.31')>@IG");
            sb.AppendLine("UNION");
            sb.AppendLine("SELECT FN.UgyfelId");
            sb.AppendLine("FROM CsGyJForgVeszelyez FVA");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            sb.AppendLine("WHERE ISNULL(FVA.FoOk, 0) = 1 AND ISNULL(FVA.Vege,'2099.12.31')>@IG");
            sb.AppendLine(") b36");
            sb.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A')");
            sb.AppendLine(") bb36");

            sb.AppendLine("");
            // The only result set of the batch. It is what Fill loads into EredTabla.
            sb.AppendLine("SELECT * FROM @Oszlopok");

            // con is the class's connection field. The command text goes to the server as one
            // parameterised batch.
            SqlCommand sqlcom = con.CreateCommand();
            sqlcom.CommandText = sb.ToString();
            sqlcom.CommandTimeout = 600;
            // AddWithValue infers the SQL types from the .NET values, so TOL and IG arrive as
            // strings and are converted on the server.
            sqlcom.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            sqlcom.Parameters.AddWithValue("@TOL", TOL);
            sqlcom.Parameters.AddWithValue("@IG", IG);
            sqlcom.Parameters.AddWithValue("@Telepules", Telepules);
            // Each Output parameter receives the value assigned by the matching SELECT @x =
            // COUNT(*). A name that appears in the SQL text but is missing here makes the batch
            // fail as an undeclared variable.
            sqlcom.Parameters.Add("@a_32", SqlDbType.Int);
            sqlcom.Parameters["@a_32"].Direction = ParameterDirection.Output;
            sqlcom.Parameters.Add("@a_33", SqlDbType.Int);
            sqlcom.Parameters["@a_33"].Direction = ParameterDirection.Output;
            sqlcom.Parameters.Add("@a_34", SqlDbType.Int);
            sqlcom.Parameters["@a_34"].Direction = ParameterDirection.Output;
            sqlcom.Parameters.Add("@a_35", SqlDbType.Int);
            sqlcom.Parameters["@a_35"].Direction = ParameterDirection.Output;
            sqlcom.Parameters.Add("@b_35", SqlDbType.Int);
            sqlcom.Parameters["@b_35"].Direction = ParameterDirection.Output;
            sqlcom.Parameters.Add("@a_36", SqlDbType.Int);
            sqlcom.Parameters["@a_36"].Direction = ParameterDirection.Output;
            sqlcom.Parameters.Add("@b_36", SqlDbType.Int);
            sqlcom.Parameters["@b_36"].Direction = ParameterDirection.Output;

            // The adapter uses sqlcom itself as its SelectCommand, so the timeout and output
            // parameters are shared with it.
            SqlDataAdapter adapter = new SqlDataAdapter(sqlcom);
            // Opens the connection only if it is not already open, so a caller holding an open
            // connection can reuse it. The connection is closed after Fill in either case.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            adapter.SelectCommand.CommandTimeout = 600;
            // Fill runs the whole batch and reads the single result set to its end. Output
            // parameter values are only filled in once that result set has been consumed.
            adapter.Fill(EredTabla);
            con.Close();

            // COUNT(*) always yields a number, so each output holds an integer once the batch has
            // completed.
            ta_32 = System.Convert.ToInt32(sqlcom.Parameters["@a_32"].Value);
            ta_33 = System.Convert.ToInt32(sqlcom.Parameters["@a_33"].Value);
            ta_34 = System.Convert.ToInt32(sqlcom.Parameters["@a_34"].Value);
            ta_35 = System.Convert.ToInt32(sqlcom.Parameters["@a_35"].Value);
            tb_35 = System.Convert.ToInt32(sqlcom.Parameters["@b_35"].Value);
            ta_36 = System.Convert.ToInt32(sqlcom.Parameters["@a_36"].Value);
            tb_36 = System.Convert.ToInt32(sqlcom.Parameters["@b_36"].Value);

        }

    }
}
