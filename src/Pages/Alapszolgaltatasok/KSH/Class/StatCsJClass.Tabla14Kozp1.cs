/*
 * Computes counts of children and families for statistical report tables by running parameterised
 * T-SQL batches against the class's shared connection `con`. The first method sends nine SELECT
 * statements in a single batch and reads each count back through its own output parameter into the
 * caller's ref arguments. The second returns a single count of clients matching an abuse-record
 * filter. The third fills a caller-supplied DataTable with one row per case-handling entry,
 * carrying flags and client attributes that the caller aggregates itself. Each method opens `con`
 * only if it is not already open and closes it after the command runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {
        /// <summary>
        /// Fills nine counters with a single round trip. Each `ta_`/`tb_` argument receives the
        /// output parameter with the same suffix. The `b` variant of a row repeats the `a` query
        /// with extra conditions, so for the same inputs it can only match a subset of those rows.
        /// </summary>
        public void CSGYJStatTable13_US(int SzolgalatVagyKozpont
                                        , string TOL
                                        , string IG
                                        , string telepulesNev
                                        , string SpecSzol
                                        , ref int ta_31
                                        , ref int tb_31
                                        , ref int ta_32
                                        , ref int ta_33
                                        , ref int ta_34
                                        , ref int ta_35
                                        , ref int tb_35
                                        , ref int ta_36
                                        , ref int tb_36)
        {
            // The batch is one string of consecutive SELECT assignments. SQL Server runs them in
            // order, and each one sets only its own output variable, so the order of the blocks
            // does not affect the results.
            var stringBuilder = new System.Text.StringBuilder();

            // Counts distinct families (`Tag.CsaladID`) rather than clients, so two children of
            // the same family add one to the count.
            stringBuilder.AppendLine("SELECT @a_31 = COUNT(DISTINCT Tag.CsaladID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            stringBuilder.AppendLine("LEFT JOIN SzeCsaladTag AS Tag ON FN.UgyfelID = Tag.UgyfelID AND Tag.CsaladdalEgyuttEl = 1");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Rontott = 0");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            // Clients without a matching `SzeCsaladTag` row have a NULL here and are dropped, so
            // only clients recorded as living with a family are counted.
            stringBuilder.AppendLine("AND ISNULL(Tag.CsaladdalEgyuttEl, 0) = 1");
            // This is an overlap test between the V record's period and the reporting window,
            // where an open end (NULL `Vege`) counts as far in the future. Example: with TOL
            // 2023-01-01 and IG 2023-12-31, Kezdete 2022-05-01 with no Vege matches, but Vege
            // 2022-12-15 does not. Because `V.Kezdete < @IG` is unknown when V is NULL, rows
            // without a V record are dropped, so the LEFT JOIN behaves like an inner join.
            stringBuilder.AppendLine("AND ISNULL(V.Vege, '2999.12.31') > @TOL AND V.Kezdete < @IG");
            // This age filter works on whole birth years. With TOL and IG both in 2023, birth
            // years 2006 through 2023 pass, whatever the exact birthday.
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            // The settlement filter uses LIKE, so the caller can pass wildcards. Clients with no
            // primary address get a NULL `CT.TelepulesID` and never match.
            stringBuilder.AppendLine("AND CT.TelepulesID IN ( SELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            // Same as `@a_31`, but it also requires a `CsGyJJavaslatHatInt` row for the case whose
            // `VeglegesseValas` is filled in.
            stringBuilder.AppendLine("SELECT @b_31 = COUNT(DISTINCT Tag.CsaladID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            stringBuilder.AppendLine("LEFT JOIN SzeCsaladTag AS Tag ON FN.UgyfelID = Tag.UgyfelID AND Tag.CsaladdalEgyuttEl = 1");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON VED.EsetnaploID = E.EsetNaploID AND VED.Rontott = 0");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            stringBuilder.AppendLine("AND ISNULL(Tag.CsaladdalEgyuttEl, 0) = 1");
            stringBuilder.AppendLine("AND ISNULL(V.Vege, '2999.12.31') > @TOL AND V.Kezdete < @IG");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            // ISNULL to an empty string lets both NULL and empty values fail the check in one
            // comparison.
            stringBuilder.AppendLine("AND ISNULL(VED.VeglegesseValas, '') <> ''");
            stringBuilder.AppendLine("AND CT.TelepulesID IN (\tSELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            // From here on, counts are of distinct clients, not families, and the family-member
            // join is absent.
            stringBuilder.AppendLine("SELECT @a_32 = COUNT(DISTINCT FN.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND ISNULL(V.Vege, '2999.12.31') > @TOL AND V.Kezdete < @IG");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            // Either flag on the case journal row is enough, so `@a_32` covers both the `@a_33`
            // case (HatIntKezdMiatt) and the `@a_34` case (KozpSpecSzolg). A client can be counted
            // in both of those while appearing only once here.
            stringBuilder.AppendLine("AND (E.HatIntKezdMiatt = 1 OR E.KozpSpecSzolg = 1)");
            stringBuilder.AppendLine("AND CT.TelepulesID IN ( SELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            stringBuilder.AppendLine("SELECT @a_33 = COUNT(DISTINCT FN.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");

            // The INNER JOIN keeps only cases that have at least one non-void
            // `CsGyJJavaslatHatInt` row. This narrows `@a_33` compared with a plain flag test.
            stringBuilder.AppendLine("INNER JOIN CsGyJJavaslatHatInt AS Ved ON E.EsetNaploID = Ved.EsetnaploID AND Ved.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJJavasalattetelFelulvizsgalat AS Fel ON Fel.JavaslatID = Ved.JavaslatID AND Fel.DontesID = 2 AND Fel.Rontott = 0");

            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND ISNULL(V.Vege, '2999.12.31') > @TOL AND V.Kezdete < @IG");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            stringBuilder.AppendLine("AND (E.HatIntKezdMiatt = 1)");
            stringBuilder.AppendLine("AND CT.TelepulesID IN (\tSELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            // Same filter as `@a_32`, restricted to the `KozpSpecSzolg` flag.
            stringBuilder.AppendLine("SELECT @a_34 = COUNT(DISTINCT FN.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Rontott = 0");

            stringBuilder.AppendLine("LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FNE ON FN.NaploID = FNE.ForgNaploID AND FNE.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyTCssEsetkezeles AS ET ON FNE.EsetKezelesID = ET.ID");

            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");

            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND ISNULL(V.Vege, '2999.12.31') > @TOL AND V.Kezdete < @IG");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            stringBuilder.AppendLine("AND (E.KozpSpecSzolg = 1)");
            stringBuilder.AppendLine("AND CT.TelepulesID IN (\tSELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            // Counts clients whose case has `SulyosVesz = 1`, with an additional limit on which V
            // periods are considered.
            stringBuilder.AppendLine("SELECT @a_35 = COUNT(DISTINCT FN.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo as FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            // The join itself only attaches V periods still running on @IG (started by IG and
            // ending on or after IG, or open-ended). Example: Kezdete 2023-03-01, Vege 2023-06-30,
            // IG 2023-12-31 attaches nothing, so V is NULL and the WHERE drops the row.
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Kezdete <= @IG  AND ISNULL(V.Vege,'9900.01.01') >= @IG AND V.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND ISNULL(V.Vege, '2999.12.31') > @TOL AND V.Kezdete < @IG");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            stringBuilder.AppendLine("AND E.SulyosVesz = 1");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            stringBuilder.AppendLine("AND CT.TelepulesID IN (\tSELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            // Same as `@a_35`, with three extra requirements on the proposal and V rows.
            stringBuilder.AppendLine("SELECT @b_35 = COUNT(DISTINCT FN.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo as FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Kezdete <= @IG  AND ISNULL(V.Vege,'9900.01.01') >= @IG AND V.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // Unlike the other blocks, this proposal join goes through `FN.EsetnaploID` instead of
            // `E.EsetNaploID`. It can therefore match even when the E join found no row, though
            // the `E.SulyosVesz` test then removes such rows.
            stringBuilder.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON VED.EsetnaploID = FN.EsetnaploID AND VED.Rontott = 0");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND ISNULL(V.Vege, '2999.12.31') > @TOL AND V.Kezdete < @IG");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            stringBuilder.AppendLine("AND E.SulyosVesz = 1");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            stringBuilder.AppendLine("AND V.VeszelyeztetettId IS NOT NULL");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            // Both a filled `VeglegesseValas` and a non-NULL `MegtettJavaslatID` are needed for
            // the client to count here.
            stringBuilder.AppendLine("AND ISNULL(VED.VeglegesseValas, '') <> ''");
            stringBuilder.AppendLine("AND VED.MegtettJavaslatID IS NOT NULL");
            stringBuilder.AppendLine("AND CT.TelepulesID IN ( SELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            // Counts clients whose V period, or failing that their case, is still open at the end
            // of the window, instead of applying the overlap test used above.
            stringBuilder.AppendLine("SELECT @a_36 = COUNT(DISTINCT FN.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Rontott = 0");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            // The nested ISNULL falls back from V.Vege to E.ZarasDatuma and then to a far-future
            // date. Example: Vege NULL, ZarasDatuma 2023-11-30, IG 2023-12-31 gives 2023-12-31 <=
            // 2023-11-30, which is false, so the client is excluded. There is no lower bound
            // against @TOL here apart from the birth-year filter.
            stringBuilder.AppendLine("AND @IG <= ISNULL(V.Vege,ISNULL(E.ZarasDatuma,'2999.12.31'))");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            stringBuilder.AppendLine("AND CT.TelepulesID IN (\tSELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev )");

            // Same as `@a_36`, plus the requirement of a proposal row with a filled
            // `VeglegesseValas`.
            stringBuilder.AppendLine("SELECT @b_36 = COUNT(DISTINCT FN.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            stringBuilder.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS V ON E.EsetNaploID = V.EsetnaploID AND V.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON VED.EsetnaploID = E.EsetNaploID AND VED.Rontott = 0");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stringBuilder.AppendLine("AND FN.EsetnaploID IS NOT NULL");
            stringBuilder.AppendLine("AND @IG <= ISNULL(V.Vege,ISNULL(E.ZarasDatuma,'2999.12.31'))");
            stringBuilder.AppendLine("AND ISNULL(V.FoOk, 0) = 1 AND V.Rontott = 0");
            stringBuilder.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            stringBuilder.AppendLine("AND ISNULL(VED.VeglegesseValas, '') <> ''");
            stringBuilder.AppendLine("AND CT.TelepulesID IN (\tSELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @telepulesNev  )");

            // `con` is the connection field shared by all methods of this partial class, so the
            // command runs on whatever connection the instance holds.
            SqlCommand command = con.CreateCommand();
            command.CommandText = stringBuilder.ToString();
            // A 600-second timeout allows for the nine aggregate queries running back to back in
            // one batch.
            command.CommandTimeout = 600;

            // TOL and IG are bound as strings, so SQL Server has to convert them wherever they
            // meet a date column or YEAR(). They must be in a form the server can convert.
            command.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            command.Parameters.AddWithValue("@TOL", TOL);
            command.Parameters.AddWithValue("@IG", IG);
            command.Parameters.AddWithValue("@telepulesNev", telepulesNev);
            command.Parameters.AddWithValue("@SpecSzol", SpecSzol);

            // Each SELECT @x = COUNT(...) assigns one of these variables. Declaring them as Int
            // output parameters is what makes the values readable after execution.
            command.Parameters.Add("@a_31", System.Data.SqlDbType.Int);
            command.Parameters["@a_31"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@b_31", System.Data.SqlDbType.Int);
            command.Parameters["@b_31"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@a_32", System.Data.SqlDbType.Int);
            command.Parameters["@a_32"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@a_33", System.Data.SqlDbType.Int);
            command.Parameters["@a_33"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@a_34", System.Data.SqlDbType.Int);
            command.Parameters["@a_34"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@a_35", System.Data.SqlDbType.Int);
            command.Parameters["@a_35"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@b_35", System.Data.SqlDbType.Int);
            command.Parameters["@b_35"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@a_36", System.Data.SqlDbType.Int);
            command.Parameters["@a_36"].Direction = ParameterDirection.Output;
            command.Parameters.Add("@b_36", System.Data.SqlDbType.Int);
            command.Parameters["@b_36"].Direction = ParameterDirection.Output;

            // The connection is closed right after execution even if it was already open on entry,
            // so callers cannot rely on it staying open.
            if (con.State != ConnectionState.Open) { con.Open(); }
            command.ExecuteNonQuery();
            con.Close();

            // COUNT without GROUP BY always yields one value, 0 when nothing matches, so each
            // output parameter is set and Convert.ToInt32 receives an integer, not DBNull.
            ta_31 = Convert.ToInt32(command.Parameters["@a_31"].Value);
            tb_31 = Convert.ToInt32(command.Parameters["@b_31"].Value);
            ta_32 = Convert.ToInt32(command.Parameters["@a_32"].Value);
            ta_33 = Convert.ToInt32(command.Parameters["@a_33"].Value);
            ta_34 = Convert.ToInt32(command.Parameters["@a_34"].Value);
            ta_35 = Convert.ToInt32(command.Parameters["@a_35"].Value);
            tb_35 = Convert.ToInt32(command.Parameters["@b_35"].Value);
            ta_36 = Convert.ToInt32(command.Parameters["@a_36"].Value);
            tb_36 = Convert.ToInt32(command.Parameters["@b_36"].Value);
        }

        /// <summary>
        /// Returns the number of distinct under-age clients with an abuse record matching every
        /// filter. The string filters are applied with LIKE, and the int filters either by exact
        /// match or as 0/1 switches.
        /// </summary>
        public int CSGYJStatTable14(int SzolgalatVagyKozpont
                                    , string Tol
                                    , string Ig
                                    , string Bantalmazo
                                    , string bantTipus
                                    , int CsaladonBelul
                                    , int Lany
                                    , string Telepules
                                    , int HatosagiInt
                                    , int Bantalmazott)
        {
            var stringBuilder = new System.Text.StringBuilder();

            // Counting distinct `U.UgyfelID` means a client with several matching abuse rows or
            // proposals counts once.
            stringBuilder.AppendLine("SELECT COUNT(DISTINCT U.UgyfelID)");
            stringBuilder.AppendLine("FROM CsGyJForgNaplo AS FN");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaploProblemaData AS FNP ON FN.NaploID = FNP.EsetnaploID AND FNP.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJFNBantalmazas AS FNB ON FN.NaploID = FNB.NaploID AND FNB.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            stringBuilder.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // Inline lookup tables map numeric `TipusID` and `ElkovetoID` codes to labels. The
            // `@bantTipus` and `@Bantalmazo` filters match these labels, not the codes, so an
            // unmapped code gives a NULL label that never matches.
            stringBuilder.AppendLine("LEFT JOIN (");
            stringBuilder.AppendLine("SELECT 1 ID, 'Fizikai' Megnevezes");
            stringBuilder.AppendLine("UNION SELECT 2, 'Lelki'");
            stringBuilder.AppendLine("UNION SELECT 3, 'Szexuális' ) AS X ON X.ID = FNB.TipusID");
            stringBuilder.AppendLine("LEFT JOIN (");
            stringBuilder.AppendLine("SELECT 1 ID, 'Szülő' Megnevezes");
            stringBuilder.AppendLine("UNION SELECT 2, 'Testvér'");
            stringBuilder.AppendLine("UNION SELECT 3, 'Egyéb rokon, hozzátartozó'");
            stringBuilder.AppendLine("UNION SELECT 4, 'Gyermek'");
            stringBuilder.AppendLine("UNION SELECT 5, 'Felnőtt'");
            stringBuilder.AppendLine("UNION SELECT 6, 'Intézmény munkatársa'");
            stringBuilder.AppendLine(") AS Y ON Y.ID = FNB.ElkovetoID");
            stringBuilder.AppendLine("WHERE FN.Rontott=0");
            stringBuilder.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            // When `@HatosagiInt` is 0 the whole block is true and no proposal is required.
            // Otherwise the journal entry qualifies through either of two sources: a case-level
            // proposal or a journal-level proposal, each with state 1 or 2 and dated inside the
            // window.
            stringBuilder.AppendLine("AND (@HatosagiInt = 0 OR FN.EsetnaploID IN");
            stringBuilder.AppendLine("(");
            stringBuilder.AppendLine("SELECT VED.EsetnaploID FROM CsGyJJavaslatHatInt AS VED");
            stringBuilder.AppendLine("LEFT JOIN CsGyJJavasalattetelFelulvizsgalat AS Fel ON Fel.JavaslatID = VED.JavaslatID AND Fel.DontesID = 1 AND Fel.Rontott = 0");
            stringBuilder.AppendLine("WHERE VED.Rontott = 0 AND (VED.JavaslatAllapota=1 OR VED.JavaslatAllapota=2) AND VED.JavaslatIdopontja BETWEEN @TOL AND @IG");
            // When no review row with `DontesID = 1` exists, the far-future default passes the
            // check. A proposal is only excluded by a review whose `VeglegesseVaslas` falls before
            // @TOL.
            stringBuilder.AppendLine("AND (ISNULL(Fel.VeglegesseVaslas, '9000.01.01') >= @TOL)");
            stringBuilder.AppendLine(")");
            stringBuilder.AppendLine("OR FN.NaploID IN");
            stringBuilder.AppendLine("(");
            stringBuilder.AppendLine("SELECT ForgnaploID FROM CsGyJForgJavaslat FVED");
            stringBuilder.AppendLine("LEFT JOIN CsGyJForgJavaslFelulvizsg AS FFel ON FFel.JavaslatID = FVED.JavaslatID AND FFel.DontesID = 1");
            stringBuilder.AppendLine("WHERE (FVED.JavaslatAllapota=1 OR FVED.JavaslatAllapota=2)  AND FVED.JavaslatIdopontja BETWEEN @TOL AND @IG");
            stringBuilder.AppendLine("AND (ISNULL(FFel.VeglegesseVaslas, '9000.01.01') >= @TOL)");
            stringBuilder.AppendLine(")");
            stringBuilder.AppendLine(")");
            // Unlike the first method, this one limits by the journal entry date, so only entries
            // recorded inside the window count.
            stringBuilder.AppendLine("AND FN.NaploDatum BETWEEN @Tol AND @Ig");
            stringBuilder.AppendLine("AND YEAR(U.SzulIdo) BETWEEN YEAR(@Tol) - 17 AND YEAR(@Ig)");
            // Both label filters use LIKE, so passing a wildcard pattern lets the caller ignore
            // perpetrator or type.
            stringBuilder.AppendLine("AND Y.MEGNEVEZES LIKE @Bantalmazo");
            stringBuilder.AppendLine("AND X.MEGNEVEZES LIKE @bantTipus");
            // `CsalBel` and `Bantalmazott` are exact matches with no wildcard option, so each call
            // selects one specific combination of these two values.
            stringBuilder.AppendLine("AND FNB.CsalBel = @CsaladonBelul");
            stringBuilder.AppendLine("AND FNB.Bantalmazott = @Bantalmazott");
            // `@Lany` works as a switch: 0 ignores sex, and any other value keeps only clients
            // whose `Neme` is '2'.
            stringBuilder.AppendLine("AND (@Lany = 0 OR U.Neme = '2')");
            // The settlement parameter is named `@telepulesNev` in SQL but comes from the
            // `Telepules` argument. Clients without a primary address never match.
            stringBuilder.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev");

            SqlCommand command = con.CreateCommand();
            command.CommandText = stringBuilder.ToString();
            command.CommandTimeout = 600;

            command.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            command.Parameters.AddWithValue("@Tol", Tol);
            command.Parameters.AddWithValue("@Ig", Ig);
            command.Parameters.AddWithValue("@Bantalmazo", Bantalmazo);
            command.Parameters.AddWithValue("@bantTipus", bantTipus);
            command.Parameters.AddWithValue("@CsaladonBelul", CsaladonBelul);
            command.Parameters.AddWithValue("@Lany", Lany);
            command.Parameters.AddWithValue("@telepulesNev", Telepules);
            command.Parameters.AddWithValue("@HatosagiInt", HatosagiInt);
            command.Parameters.AddWithValue("@Bantalmazott", Bantalmazott);

            if (con.State != ConnectionState.Open) { con.Open(); }
            // ExecuteScalar returns the single COUNT value, which is never NULL, so the conversion
            // always yields a number and 0 means no match.
            var db = Convert.ToInt32(command.ExecuteScalar());
            con.Close();
            return db;
        }
        
        /// <summary>
        /// Appends rows to `EredTabla` with columns UgyfelID, EsetKezelesID, SzolgJott, Jogeros,
        /// Speci, szulev and Neme. Filtering by age and settlement, and all counting, is left to
        /// the caller.
        /// </summary>
        public void CSGYJStatTableKozp1(string TOL, string IG, int SzolgalatVagyKozpont, DataTable EredTabla)
        {
            var stringBuilder = new System.Text.StringBuilder();

            // `@Szolg` holds one row per case-handling entry in range, together with three
            // computed 0/1 flags. The second table variable then enriches these rows with client
            // data.
            stringBuilder.AppendLine("DECLARE @Szolg TABLE (UgyfelID int, EsetKezelesID int, SzolgJott bit, Jogeros bit, Speci bit);");
            stringBuilder.AppendLine("INSERT INTO @Szolg");
            stringBuilder.AppendLine("SELECT FN.UgyfelId,FNE.EsetKezelesID,");
            // SzolgJott is 1 only when the linked case journal has `AtadottAtvett = 4` and belongs
            // to service 2 or 3. Entries with no linked case get 0 through the ISNULL.
            stringBuilder.AppendLine("(CASE WHEN (ISNULL(EN.AtadottAtvett, 0) = 4 AND EN.SzolgalatVagyKozpont IN ( 2, 3))");
            stringBuilder.AppendLine("THEN 1 ELSE 0 END) AS SzolgJott,");
            // Jogeros is 1 when either the case-level or the journal-level proposal has state 1 or
            // 2. Since both joins are LEFT JOINs, a journal entry with several proposals yields
            // one row per combination, and these rows are not deduplicated.
            stringBuilder.AppendLine("(CASE WHEN (ISNULL(VED.JavaslatAllapota,0)=1 OR ISNULL(FVED.JavaslatAllapota,0)=1");
            stringBuilder.AppendLine("OR ISNULL(VED.JavaslatAllapota,0)=2 OR ISNULL(FVED.JavaslatAllapota,0)=2)");
            stringBuilder.AppendLine("THEN 1 ELSE 0 END) AS Jogeros");
            // Speci is 1 when the entry's handling type is in the active special-service catalogue
            // for service 2 or 3.
            stringBuilder.AppendLine(",(CASE WHEN(EsetKezelesID IN(SELECT ID FROM CsGyTCssEsetkezeles WHERE[SpecSzolg] = 1 AND SzolgalatVagyKozpont IN(2, 3) AND Aktiv = 1))");
            stringBuilder.AppendLine("THEN 1 ELSE 0 END) AS Speci");
            stringBuilder.AppendLine("FROM CsGyJForgNaploEsetKezAdatok AS FNE");
            stringBuilder.AppendLine("INNER JOIN CsGyJForgNaplo FN ON FN.NaploID = FNE.ForgNaploID AND FN.Rontott=0");
            // The date filter sits in the INNER JOIN condition, so entries outside the window or
            // from other services never reach `@Szolg`.
            stringBuilder.AppendLine("AND (FN.NaploDatum BETWEEN @TOL AND @IG)");
            // Rows with `SzolgalatVagyKozpont = 3` are always included, whatever value the caller
            // passes.
            stringBuilder.AppendLine("AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");

            stringBuilder.AppendLine("LEFT JOIN CsGyJForgDataEsethez FDE ON FDE.ForgalmiNaploID = FN.NaploID AND FDE.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN CsGyJEsetnaplo EN ON EN.EsetnaploID = FDE.EsetNaploID");
            stringBuilder.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON VED.EsetnaploID = EN.EsetNaploID AND VED.Rontott = 0");
            // The journal-level proposal joins without a `Rontott` filter, while the case-level
            // one excludes void rows.
            stringBuilder.AppendLine("LEFT JOIN CsGyJForgJavaslat AS FVED ON FVED.ForgnaploID = FN.NaploID");
            stringBuilder.AppendLine("WHERE FNE.Rontott = 0");

            // `@Ered` column order must match `S.*` followed by birth year and sex, because the
            // INSERT relies on position.
            stringBuilder.AppendLine("DECLARE @Ered TABLE (UgyfelID int, EsetKezelesID int, SzolgJott bit, Jogeros bit, Speci bit, szulev int, Neme int);");
            stringBuilder.AppendLine("INSERT INTO @Ered");
            // Only the birth year is kept, so the caller's age logic works on whole years, as in
            // the other two methods. Clients missing from `SzeUgyfel` or voided there get NULL for
            // both columns.
            stringBuilder.AppendLine("SELECT S.*,YEAR(U.SzulIdo),U.Neme");
            stringBuilder.AppendLine("FROM @Szolg AS S");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = S.UgyfelID AND U.Rontott = 0");
            stringBuilder.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");

            // Only this final SELECT returns a result set, so the adapter fills `EredTabla` from
            // it alone.
            stringBuilder.AppendLine("SELECT * FROM @Ered");

            SqlCommand command = con.CreateCommand();
            command.CommandText = stringBuilder.ToString();
            command.Parameters.AddWithValue("@TOL", TOL);
            command.Parameters.AddWithValue("@IG", IG);
            command.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            // The adapter wraps the same command, so setting `da.SelectCommand.CommandTimeout`
            // below changes this command's timeout.
            SqlDataAdapter da = new SqlDataAdapter(command);

            if (con.State != ConnectionState.Open) { con.Open(); }
            da.SelectCommand.CommandTimeout = 600;
            // Fill appends to the caller's table and does not clear it first. Calling twice with
            // the same table accumulates rows from both runs.
            da.Fill(EredTabla);
            con.Close();
        }
    }
}
