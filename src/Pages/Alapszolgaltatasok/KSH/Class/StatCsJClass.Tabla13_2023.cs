/*
 * Builds one T-SQL batch, runs it through a data adapter, and returns two kinds of result: the
 * rows of the @Oszlopok table variable go into the caller's DataTable, and eleven client counts
 * come back through output parameters copied into the ref arguments. The batch first gathers
 * hazard records from three sources into @Veszely. It then derives per-client 'A' and 'C' rows in
 * @Oszlopok from them. Each count selects distinct clients from the case diary or forg tables and
 * keeps only those that have an 'A' row. The output parameters are read only after Fill has
 * consumed the batch's single result set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {
        /// <summary>
        /// Every ref argument is overwritten from an output parameter, so its incoming value is
        /// ignored. TOL and IG bound the reporting period, and SzolgalatVagyKozpont picks which
        /// diary rows match. Rows are added to EredTabla, and the counts land in ta_21 through
        /// td_25.
        /// </summary>
        public void CSGYJStatTable13_2023(int SzolgalatVagyKozpont, string TOL, string IG, string Telepules, DataTable EredTabla,
            ref int ta_21, ref int ta_22, ref int ta_23, ref int ta_24, ref int tb_24, ref int tc_24, ref int td_24,
            ref int ta_25, ref int tb_25, ref int tc_25, ref int td_25)
        {

            // Each fragment is added with AppendLine, so the SQL "--" comments in the batch end at
            // the newline. With Append instead, those comments would swallow the SQL text that
            // follows them.
            StringBuilder strSQL = new StringBuilder();
            // @Veszely holds one row per hazard record and client. hatint is 1 only when the
            // joined JavaslatAllapota is 1 or 2. When no CsGyJJavaslatHatInt row matches, the NULL
            // comparison makes it 0.
            strSQL.AppendLine("DECLARE @Veszely TABLE (UgyfelID int, FoOk bit, VeszelyeztetettsegOkId int, JavaslatId int, Kezdete datetime, hatint bit);");
            strSQL.AppendLine("INSERT INTO @Veszely");
            // Source one: hazard rows tied directly to the case diary's own client, EN.UgyfelID.
            strSQL.AppendLine("SELECT EN.UgyfelID,FoOk,VeszelyeztetettsegOkId,VED.JavaslatID,VA.Kezdete,");
            strSQL.AppendLine("CASE WHEN (VED.JavaslatAllapota=1 OR VED.JavaslatAllapota=2) THEN 1 ELSE 0 END");
            strSQL.AppendLine("FROM CsGyJVeszelyeztetettAdat VA");
            // Although this is a LEFT JOIN, the WHERE test EN.Rontott = 0 is unknown for a NULL
            // EN. A VA row with no matching diary entry is therefore dropped, just as with an
            // inner join.
            strSQL.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = VA.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            strSQL.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON EN.EsetNaploID = VED.EsetnaploID AND VED.Rontott = 0");
            strSQL.AppendLine("WHERE VA.Rontott=0");
            // A missing Kezdete is replaced by 9900.01.01, so an undated record falls outside any
            // period whose IG comes before that date.
            strSQL.AppendLine("AND ISNULL(VA.Kezdete,'9900.01.01') BETWEEN @TOL AND @IG");
            // A diary row with SzolgalatVagyKozpont = 3 matches whatever value the caller passes.
            // Otherwise the value must equal the parameter.
            strSQL.AppendLine("AND EN.Rontott = 0 AND (EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR EN.SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("");
            strSQL.AppendLine("INSERT INTO @Veszely");
            // Source two: the same hazard rows, recorded once for each family member listed for
            // the diary entry (CSA.CsalTagID) instead of for its client.
            strSQL.AppendLine("SELECT CSA.CsalTagID,FoOk,VeszelyeztetettsegOkId,VED.JavaslatID,VA.Kezdete,");
            strSQL.AppendLine("CASE WHEN (VED.JavaslatAllapota=1 OR VED.JavaslatAllapota=2) THEN 1 ELSE 0 END");
            strSQL.AppendLine("FROM CsGyJVeszelyeztetettAdat VA");
            strSQL.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = VA.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            strSQL.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON EN.EsetNaploID = VED.EsetnaploID AND VED.Rontott = 0");
            // A diary entry with no family-member rows yields a NULL UgyfelID here. Such rows
            // later fail the SzeUgyfel join and the birth-year test, so they never reach
            // @Oszlopok.
            strSQL.AppendLine("LEFT JOIN CsGyJEsetNaploCsalTagokAdat AS CSA ON CSA.EsetNaploID=EN.EsetNaploID");
            strSQL.AppendLine("WHERE VA.Rontott=0");
            strSQL.AppendLine("AND ISNULL(VA.Kezdete,'9900.01.01') BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND EN.Rontott = 0 AND (EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR EN.SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("");
            strSQL.AppendLine("INSERT INTO @Veszely");
            // Source three: hazard rows from CsGyJForgVeszelyez, attributed to the client of the
            // linked CsGyJForgNaplo entry. The same date window and SzolgalatVagyKozpont test
            // apply.
            strSQL.AppendLine("SELECT FN.UgyfelID,FoOk,VeszelyeztetettsegOkId,VED.JavaslatID,FVA.Kezdete,");
            strSQL.AppendLine("CASE WHEN (VED.JavaslatAllapota=1 OR VED.JavaslatAllapota=2) THEN 1 ELSE 0 END");
            strSQL.AppendLine("FROM CsGyJForgVeszelyez FVA");
            strSQL.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            strSQL.AppendLine("LEFT JOIN CsGyJForgJavaslat AS VED ON FN.NaploID = VED.ForgnaploID");
            strSQL.AppendLine("WHERE ISNULL(FVA.Kezdete,'9900.01.01') BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND FN.Rontott = 0 AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("");
            // @Oszlopok marks each row with oszlop: 'A' rows feed every count below, and 'C' rows
            // are only returned to EredTabla.
            strSQL.AppendLine("DECLARE @Oszlopok TABLE (UgyfelID int, FoOk bit, VeszelyeztetettsegOkId int, hatint bit, JavaslatId int, CsaladID int, oszlop VARCHAR(1));");
            strSQL.AppendLine("");
            //a,b
            strSQL.AppendLine("--a,b oszlop");
            // 'A' rows: one per distinct client in @Veszely, or more if the client has several
            // family rows, carrying the client's latest main-cause record.
            strSQL.AppendLine("INSERT INTO @Oszlopok");
            strSQL.AppendLine("SELECT V1.UgyfelID,");
            // Each of these four subqueries takes the FoOk = 1 row with the newest Kezdete for the
            // client. If the client has no FoOk = 1 row, all four columns stay NULL. Such a client
            // still gets an 'A' row and still counts in a_21 through a_25, but never in the
            // hatint- or JavaslatId-filtered counts.
            strSQL.AppendLine("(SELECT TOP 1 V2.FoOk FROM @Veszely V2 WHERE V2.FoOk=1 AND V2.UgyfelID=V1.UgyfelID ORDER BY Kezdete DESC),");
            strSQL.AppendLine("(SELECT TOP 1 V2.VeszelyeztetettsegOkId FROM @Veszely V2 WHERE V2.FoOk=1 AND V2.UgyfelID=V1.UgyfelID ORDER BY Kezdete DESC),");
            strSQL.AppendLine("(SELECT TOP 1 V2.hatint FROM @Veszely V2 WHERE V2.FoOk=1 AND V2.UgyfelID=V1.UgyfelID ORDER BY Kezdete DESC),");
            strSQL.AppendLine("(SELECT TOP 1 V2.JavaslatID FROM @Veszely V2 WHERE V2.FoOk=1 AND V2.UgyfelID=V1.UgyfelID ORDER BY Kezdete DESC),");
            // A client without a living-with-family SzeCsaladTag row gets CsaladID 0 instead of
            // NULL.
            strSQL.AppendLine("ISNULL(CsT.CsaladID,0),(SELECT 'A')");
            strSQL.AppendLine("FROM (SELECT DISTINCT V3.UgyfelID FROM @Veszely V3");
            strSQL.AppendLine("LEFT JOIN SzeUgyfel AS U ON V3.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            // The birth-year window runs from 17 years before TOL's year through IG's year. For a
            // TOL and IG in 2023, that admits births from 2006 to 2023. Clients with no SzeUgyfel
            // row fail this test and are dropped.
            strSQL.AppendLine("WHERE (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            strSQL.AppendLine(") AS V1");
            // A client with several SzeCsaladTag rows where CsaladdalEgyuttEl = 1 gets one 'A' row
            // per family. The counts are unaffected because they test membership with IN.
            strSQL.AppendLine("LEFT JOIN SzeCsaladTag CsT ON CsT.UgyfelID = V1.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            strSQL.AppendLine("");
            strSQL.AppendLine("--c oszlop");
            // 'C' rows: every distinct combination of client, FoOk, cause and family among
            // age-eligible @Veszely rows, not just the latest one.
            strSQL.AppendLine("INSERT INTO @Oszlopok");
            // hatint and JavaslatId are stored as 0 here, so a 'C' row can never satisfy the
            // hatint = 1 or JavaslatId filters.
            strSQL.AppendLine("SELECT DISTINCT V1.UgyfelID,FoOk,VeszelyeztetettsegOkId,0,0,ISNULL(CsT.CsaladID,0),(SELECT 'C')");
            strSQL.AppendLine("FROM  @Veszely V1");
            strSQL.AppendLine("LEFT JOIN SzeUgyfel AS U ON V1.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            strSQL.AppendLine("LEFT JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            strSQL.AppendLine("WHERE (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            // a_21 counts 'A' clients who have a diary entry overlapping the period, or a forg
            // entry dated inside it, with HatIntKezdMiatt or KozpSpecSzolg set. UNION merges the
            // two sources, so a client found in both is counted once.
            strSQL.AppendLine("SELECT @a_21 =COUNT(*) FROM"); //4
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT DISTINCT EN.UgyfelID --, EN.EsetNaploID");
            strSQL.AppendLine("FROM CsGyJEsetnaplo EN");
            strSQL.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            // This is an overlap test. A missing start becomes 2100.01.01, which excludes the row
            // unless IG is later. A missing closing date becomes 9000.01.01, which keeps the row
            // open. For example, an entry started 2022.05.01 and not closed is counted for a 2023
            // period.
            strSQL.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            strSQL.AppendLine("AND (EN.HatIntKezdMiatt = 1 OR EN.KozpSpecSzolg = 1)");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT DISTINCT FN.UgyfelID --, FN.[NaploSorszam]");
            strSQL.AppendLine("FROM CsGyJForgNaplo FN");
            strSQL.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            // A forg entry with no NaploDatum is treated as dated TOL, so it always falls inside
            // the period.
            strSQL.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND(FN.HatIntKezdMiatt = 1 OR FN.KozpSpecSzolg = 1)");
            strSQL.AppendLine(")a21");
            // Limiting the result to clients with an 'A' row applies the age window and the
            // @Veszely hazard dates to this count.
            strSQL.AppendLine("WHERE UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE oszlop = 'A')");
            strSQL.AppendLine(") aa21");
            // a_22 is the same as a_21, but only the HatIntKezdMiatt flag qualifies a row.
            strSQL.AppendLine("SELECT @a_22 =COUNT(*) FROM"); //5+6
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT DISTINCT EN.UgyfelID --, EN.EsetNaploID");
            strSQL.AppendLine("FROM CsGyJEsetnaplo EN");
            strSQL.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            strSQL.AppendLine("AND (EN.HatIntKezdMiatt = 1)");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT DISTINCT FN.UgyfelID --, FN.[NaploSorszam]");
            strSQL.AppendLine("FROM CsGyJForgNaplo FN");
            strSQL.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND(FN.HatIntKezdMiatt = 1)");
            strSQL.AppendLine(") a22");
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            strSQL.AppendLine(") aa22");
            // a_23 is the same as a_21, but only the KozpSpecSzolg flag qualifies a row.
            strSQL.AppendLine("SELECT @a_23 =COUNT(*) FROM"); //8
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT DISTINCT EN.UgyfelID --, EN.EsetNaploID");
            strSQL.AppendLine("FROM CsGyJEsetnaplo EN");
            strSQL.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            strSQL.AppendLine("AND (EN.KozpSpecSzolg = 1)");
            strSQL.AppendLine("--AND EN.UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT DISTINCT FN.UgyfelID --, FN.[NaploSorszam]");
            strSQL.AppendLine("FROM CsGyJForgNaplo FN");
            strSQL.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND(FN.KozpSpecSzolg = 1)");
            strSQL.AppendLine(") a23");
            strSQL.AppendLine("WHERE UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE oszlop = 'A')");
            strSQL.AppendLine(") aa23");
            // a_24 counts 'A' clients with a SulyosVesz entry in either source. The inner rows
            // also carry EsetNaploID or NaploSorszam, but the outer DISTINCT UgyfelID collapses
            // them to one per client.
            strSQL.AppendLine("SELECT @a_24 = COUNT(*) FROM"); //9
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT DISTINCT EN.UgyfelID, EN.EsetNaploID");
            strSQL.AppendLine("FROM CsGyJEsetnaplo EN");
            strSQL.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            strSQL.AppendLine("AND (EN.SulyosVesz = 1)");
            strSQL.AppendLine("--AND EN.UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT DISTINCT FN.UgyfelID, FN.[NaploSorszam]");
            strSQL.AppendLine("FROM CsGyJForgNaplo FN");
            strSQL.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND(FN.SulyosVesz = 1)");
            strSQL.AppendLine(") a24");
            strSQL.AppendLine("WHERE UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE oszlop = 'A')");
            strSQL.AppendLine(") aa24");
            // b_24 uses the same SulyosVesz rows as a_24, limited to clients whose latest
            // main-cause record has hatint = 1.
            strSQL.AppendLine("SELECT @b_24 = COUNT(*) FROM"); //10
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT DISTINCT EN.UgyfelID, EN.EsetNaploID");
            strSQL.AppendLine("FROM CsGyJEsetnaplo EN");
            strSQL.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            strSQL.AppendLine("AND (EN.SulyosVesz = 1)");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT DISTINCT FN.UgyfelID, FN.[NaploSorszam]");
            strSQL.AppendLine("FROM CsGyJForgNaplo FN");
            strSQL.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND(FN.SulyosVesz = 1)");
            strSQL.AppendLine("--AND FN.UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop = 'A')");
            strSQL.AppendLine(") b24");
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A')");
            strSQL.AppendLine(") bb24");
            // c_24 is b_24 further limited to a latest main-cause JavaslatId of 2.
            strSQL.AppendLine("SELECT @c_24 = COUNT(*) FROM"); //11
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT DISTINCT EN.UgyfelID, EN.EsetNaploID");
            strSQL.AppendLine("FROM CsGyJEsetnaplo EN");
            strSQL.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            strSQL.AppendLine("AND (EN.SulyosVesz = 1)");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT DISTINCT FN.UgyfelID, FN.[NaploSorszam]");
            strSQL.AppendLine("FROM CsGyJForgNaplo FN");
            strSQL.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND(FN.SulyosVesz = 1)");
            strSQL.AppendLine("--AND FN.UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop = 'A')");
            strSQL.AppendLine(") c24");
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A'  AND JavaslatId = 2)");
            strSQL.AppendLine(") cc24");
            // d_24 is b_24 further limited to a latest main-cause JavaslatId of 3.
            strSQL.AppendLine("SELECT @d_24 = COUNT(*) FROM"); //12
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT DISTINCT EN.UgyfelID, EN.EsetNaploID");
            strSQL.AppendLine("FROM CsGyJEsetnaplo EN");
            strSQL.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            strSQL.AppendLine("AND (EN.SulyosVesz = 1)");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT DISTINCT FN.UgyfelID, FN.[NaploSorszam]");
            strSQL.AppendLine("FROM CsGyJForgNaplo FN");
            strSQL.AppendLine("WHERE FN.Rontott = 0 AND(SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            strSQL.AppendLine("AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            strSQL.AppendLine("AND(FN.SulyosVesz = 1)");
            strSQL.AppendLine("--AND FN.UgyfelID IN(SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop = 'A')");
            strSQL.AppendLine(") d24");
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A'  AND JavaslatId = 3)");
            strSQL.AppendLine(") dd24");
            // a_25 counts 'A' clients holding a main-cause hazard record in either source that is
            // still open after IG. These subqueries have no start-date or SzolgalatVagyKozpont
            // test of their own. That filtering comes only through the 'A' membership check.
            strSQL.AppendLine("SELECT @a_25 = COUNT(*) FROM"); //14
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT EN.UgyfelID");
            strSQL.AppendLine("FROM CsGyJVeszelyeztetettAdat V");
            strSQL.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = V.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            // A missing Vege becomes 2099.12.31, so an unfinished record counts as open. For an IG
            // of 2023.12.31, a Vege of 2024.01.15 counts and a Vege of 2023.12.31 does not,
            // because the comparison is strict.
            strSQL.AppendLine("WHERE V.Rontott=0 AND ISNULL(V.FoOk, 0) = 1 AND ISNULL(V.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT FN.UgyfelId");
            strSQL.AppendLine("FROM CsGyJForgVeszelyez FVA");
            strSQL.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            strSQL.AppendLine("WHERE ISNULL(FVA.FoOk, 0) = 1 AND ISNULL(FVA.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine(") a25");
            // Hazard rows with no matching diary or forg entry give a NULL UgyfelID. IN never
            // matches NULL, so those rows are not counted.
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE oszlop='A')");
            strSQL.AppendLine(") aa25");
            // b_25 uses the same open main-cause rows as a_25, limited to 'A' clients with hatint
            // = 1.
            strSQL.AppendLine("SELECT @b_25 = COUNT(*) FROM"); //15
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT EN.UgyfelID");
            strSQL.AppendLine("FROM CsGyJVeszelyeztetettAdat V");
            strSQL.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = V.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            strSQL.AppendLine("WHERE V.Rontott=0 AND ISNULL(V.FoOk, 0) = 1 AND ISNULL(V.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT FN.UgyfelId");
            strSQL.AppendLine("FROM CsGyJForgVeszelyez FVA");
            strSQL.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            strSQL.AppendLine("WHERE ISNULL(FVA.FoOk, 0) = 1 AND ISNULL(FVA.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine(") b25");
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A')");
            strSQL.AppendLine(") bb25");
            // c_25 is b_25 further limited to a latest main-cause JavaslatId of 2.
            strSQL.AppendLine("SELECT @c_25 = COUNT(*) FROM"); //16
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT EN.UgyfelID");
            strSQL.AppendLine("FROM CsGyJVeszelyeztetettAdat V");
            strSQL.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = V.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            strSQL.AppendLine("WHERE V.Rontott=0 AND ISNULL(V.FoOk, 0) = 1 AND ISNULL(V.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT FN.UgyfelId");
            strSQL.AppendLine("FROM CsGyJForgVeszelyez FVA");
            strSQL.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            strSQL.AppendLine("WHERE ISNULL(FVA.FoOk, 0) = 1 AND ISNULL(FVA.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine(") c25");
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A' AND JavaslatId = 2)");
            strSQL.AppendLine(") cc25");
            // d_25 is b_25 further limited to a latest main-cause JavaslatId of 3.
            strSQL.AppendLine("SELECT @d_25 = COUNT(*) FROM"); //17
            strSQL.AppendLine("(SELECT DISTINCT UgyfelID FROM");
            strSQL.AppendLine("(SELECT EN.UgyfelID");
            strSQL.AppendLine("FROM CsGyJVeszelyeztetettAdat V");
            strSQL.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetnaploID = V.EsetNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            strSQL.AppendLine("WHERE V.Rontott=0 AND ISNULL(V.FoOk, 0) = 1 AND ISNULL(V.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine("UNION");
            strSQL.AppendLine("SELECT FN.UgyfelId");
            strSQL.AppendLine("FROM CsGyJForgVeszelyez FVA");
            strSQL.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FVA.ForgnaploID AND FN.Rontott = 0");
            strSQL.AppendLine("WHERE ISNULL(FVA.FoOk, 0) = 1 AND ISNULL(FVA.Vege,'2099.12.31')>@IG");
            strSQL.AppendLine(") d25");
            strSQL.AppendLine("WHERE UgyfelID IN (SELECT UgyfelID FROM @Oszlopok WHERE hatint=1 AND oszlop='A' AND JavaslatId = 3)");
            strSQL.AppendLine(") dd25");
            strSQL.AppendLine("");
            // This is the only result set the batch returns. The counts above are assignments to
            // variables and produce no rows.
            strSQL.AppendLine("SELECT * FROM @Oszlopok");

            // The command runs on the class's con connection, which this method opens when needed
            // and closes afterwards.
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = strSQL.ToString();
            // The timeout is in seconds. da.SelectCommand is this same command, so the later
            // setting changes the same property.
            cmd.CommandTimeout = 600;
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            // TOL and IG are sent as strings. SQL Server converts them wherever they meet datetime
            // columns, BETWEEN, or YEAR().
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@Telepules", Telepules);
            // Each count is returned through an Int output parameter that the batch fills with
            // SELECT @x = COUNT(*).
            cmd.Parameters.Add("@a_21", SqlDbType.Int);
            cmd.Parameters["@a_21"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@a_22", SqlDbType.Int);
            cmd.Parameters["@a_22"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@a_23", SqlDbType.Int);
            cmd.Parameters["@a_23"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@a_24", SqlDbType.Int);
            cmd.Parameters["@a_24"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@b_24", SqlDbType.Int);
            cmd.Parameters["@b_24"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@c_24", SqlDbType.Int);
            cmd.Parameters["@c_24"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@d_24", SqlDbType.Int);
            cmd.Parameters["@d_24"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@a_25", SqlDbType.Int);
            cmd.Parameters["@a_25"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@b_25", SqlDbType.Int);
            cmd.Parameters["@b_25"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@c_25", SqlDbType.Int);
            cmd.Parameters["@c_25"].Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@d_25", SqlDbType.Int);
            cmd.Parameters["@d_25"].Direction = ParameterDirection.Output;

            // The adapter runs cmd as its SelectCommand, and Fill reads the one result set.
            SqlDataAdapter da = new SqlDataAdapter(cmd);

            // When Fill finds the connection already open, it leaves it open. The Close call below
            // then ends it in either case.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            da.SelectCommand.CommandTimeout = 600;
            // Fill adds the @Oszlopok rows to EredTabla. Rows already in the table are not cleared
            // here.
            da.Fill(EredTabla);
            // The output parameter values stay on cmd after the connection closes, so reading them
            // afterwards still works.
            con.Close();

            // Output values are populated only once the result set has been fully read, which Fill
            // has done by now. COUNT(*) never returns NULL, so each value is a number when the
            // batch succeeds.
            ta_21 = Convert.ToInt32(cmd.Parameters["@a_21"].Value);
            ta_22 = Convert.ToInt32(cmd.Parameters["@a_22"].Value);
            ta_23 = Convert.ToInt32(cmd.Parameters["@a_23"].Value);
            ta_24 = Convert.ToInt32(cmd.Parameters["@a_24"].Value);
            tb_24 = Convert.ToInt32(cmd.Parameters["@b_24"].Value);
            tc_24 = Convert.ToInt32(cmd.Parameters["@c_24"].Value);
            td_24 = Convert.ToInt32(cmd.Parameters["@d_24"].Value);
            ta_25 = Convert.ToInt32(cmd.Parameters["@a_25"].Value);
            tb_25 = Convert.ToInt32(cmd.Parameters["@b_25"].Value);
            tc_25 = Convert.ToInt32(cmd.Parameters["@c_25"].Value);
            td_25 = Convert.ToInt32(cmd.Parameters["@d_25"].Value);
        }
    }

}
