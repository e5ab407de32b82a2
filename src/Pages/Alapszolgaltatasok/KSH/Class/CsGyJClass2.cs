/*
 * Adds three counting queries to the partial class, each built as T-SQL text in a StringBuilder,
 * with the inputs bound as command parameters and run on the class's shared connection `con`. Each
 * method opens `con` if it is not already open, allows 600 seconds for the command and then closes
 * `con`, so the connection ends up closed after every successful call. The first method returns
 * one distinct-client count through ExecuteScalar. The other two run three SELECT assignments in
 * one batch and pass the three counts back through output parameters into the caller's ref
 * arguments. Period bounds and flags arrive as strings, and SQL Server converts them where they
 * are compared.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {
        /// <summary>
        /// Counts distinct clients whose live case-log entries for the given SzolgalatVagyKozpont
        /// have a risk record overlapping Tol–Ig, a birth year in the window, a primary-address
        /// settlement matching Telepules, and pass every optional filter. Each flag passed as "0"
        /// switches its filter off. A value that SQL Server cannot convert to a number makes the
        /// query fail.
        /// </summary>
        public int CSGYJStatTableKozp8_US(int SzolgalatVagyKozpont, String Tol, String Ig, String HatosagKezd, String SpecSzol, String SzolgalatTovabbitotta, String Kozvetlen, String Dec31, String Telepules)
        {
            StringBuilder sb02 = new StringBuilder();

            // The left joins can return several rows per case entry, for example one per risk
            // record and one per case-handling row. DISTINCT keeps each client counted once.
            sb02.AppendLine("SELECT COUNT(DISTINCT EN.UgyfelID)");
            sb02.AppendLine("FROM CsGyJEsetnaplo EN");
            sb02.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED ON EN.EsetNaploID = VED.EsetnaploID AND VED.Rontott = 0");
            sb02.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON EN.ForgNaploID = FN.NaploID AND FN.Rontott = 0");
            sb02.AppendLine("LEFT JOIN CsGyJVeszelyeztetettAdat AS VO ON VO.EsetnaploID = EN.EsetNaploID AND VO.Rontott = 0");
            sb02.AppendLine("LEFT JOIN GYJVeszOka AS V ON V.VeszelyOkID = VO.VeszelyeztetettsegOkId");
            sb02.AppendLine("LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FNE ON FN.NaploID = FNE.ForgNaploID AND FNE.Rontott = 0");
            sb02.AppendLine("LEFT JOIN CsGyTCssEsetkezeles AS ET ON FNE.EsetKezelesID = ET.ID");
            sb02.AppendLine("LEFT JOIN SzeUgyfel AS U ON EN.UgyfelID = U.UgyfelID");
            // Only the primary address is joined, so the settlement test at the end looks at one
            // address per client.
            sb02.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            sb02.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID"); 

            sb02.AppendLine("WHERE EN.Rontott = 0");
            sb02.AppendLine("AND EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");

            sb02.AppendLine("AND (@Kozvetlen = 0 OR EN.SulyosVesz = 1 /*VED.HatosagKozvetlenErt = 1*/ )");
            // Overlap test in which a missing end date counts as open-ended. Example: Kezdete
            // 2020-05-01, Vege NULL, Tol 2021-01-01, Ig 2021-12-31 gives 2999.12.31 > Tol and
            // Kezdete < Ig, so the row is kept. Both comparisons are strict.
            sb02.AppendLine("AND ISNULL(VO.Vege, '2999.12.31') > @TOL AND VO.Kezdete < @IG");
            // The birth window uses years only. With Tol and Ig in 2021 it accepts birth years
            // 2004 to 2021. A NULL SzulIdo or a missing client row fails the test.
            sb02.AppendLine("AND YEAR(U.SzulIdo) BETWEEN YEAR(@Tol) - 17 AND YEAR(@Ig)");
            // Together with the tests on VO above, this drops every case entry that has no live
            // risk record. In effect, the left join to VO acts as an inner join.
            sb02.AppendLine("AND VO.VeszelyeztetettsegOkId IS NOT NULL");
            // When the flag is set, an entry also passes if its decision number appears among the
            // decision numbers of the same client's entries with SzolgalatVagyKozpont = 1 whose
            // proposer's type short name matches 'SZEMGONDK'. A LIKE with no wildcards works as an
            // equality test here.
            sb02.AppendLine("AND (@SzolgalatTovabbitotta = 0 OR (EN.HatIntKezdMiatt = 1 OR EN.KozpSpecSzolg = 1)  /*(EN.AtadottAtvett=4 AND EN.SzolgalatVagyKozpont IN ( 2, 3))*/ OR VED.Hatarozastszam IN (");
            sb02.AppendLine("SELECT DISTINCT HatarozastSzam FROM CsGyJEsetnaplo EN2");
            sb02.AppendLine("LEFT JOIN CsGyJJavaslatHatInt AS VED2 ON EN2.EsetNaploID = VED2.EsetnaploID AND VED2.Rontott = 0");
            sb02.AppendLine("LEFT JOIN JogiSzemely AS FJ ON VED2.JavaslatTevoID= FJ.JogiSzemelyID");
            sb02.AppendLine("LEFT JOIN CsGyTJelzorendszer JF ON FJ.TipusID = JF.ID");
            sb02.AppendLine("WHERE EN2.UgyfelID = EN.UgyfelID AND EN2.SzolgalatVagyKozpont = 1 AND JF.RovidNev LIKE 'SZEMGONDK')\t)");
            // When the flag is set, an entry passes if HatIntKezdMiatt is set or the decision date
            // falls inside Tol–Ig, both ends included. A NULL decision date fails the first
            // comparison.
            sb02.AppendLine("AND (@HatosagKezd = 0 OR EN.HatIntKezdMiatt = 1  OR (VED.HatarozatKelte <= @IG AND ISNULL(VED.HatarozatKelte,'9900.01.01') >= @TOL) )");
            // Keeps only risk records still running at the end of the period, meaning they started
            // and have no end date or end after Ig.
            sb02.AppendLine("AND (@Dec31 = 0 OR (VO.Kezdete IS NOT NULL AND ISNULL(VO.Vege, '2999.12.31') > @IG))");
            // An empty SpecSzol switches this filter off, because LIKE '' is true only for an
            // empty string. Otherwise the entry needs KozpSpecSzolg = 1 or a result of 1 from
            // dbo.StrContains on the case-handling name, the filter text and '|'.
            sb02.AppendLine("AND (@SpecSzol LIKE '' OR EN.KozpSpecSzolg = 1 OR (dbo.StrContains(ET.Megnevezes, @SpecSzol, '|') = 1))");
            // Telepules is a LIKE pattern, so '%' accepts any named settlement. Clients with no
            // primary address or no settlement row are always excluded, because a NULL TelepulesID
            // is never IN the list.
            sb02.AppendLine("AND CT.TelepulesID IN ( SELECT CT.TelepulesID FROM CimTelepules CT WHERE CT.TelepulesNev LIKE @Telepules )");

            SqlCommand com = con.CreateCommand();

            com.CommandText = sb02.ToString();

            // AddWithValue infers the SQL type from the .NET value, so the string dates go over as
            // text. The server must be able to convert them in the date comparisons, or the
            // command throws.
            com.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            com.Parameters.AddWithValue("@TOL", Tol);
            com.Parameters.AddWithValue("@IG", Ig);
            com.Parameters.AddWithValue("@HatosagKezd", HatosagKezd);
            com.Parameters.AddWithValue("@SpecSzol", SpecSzol);
            com.Parameters.AddWithValue("@SzolgalatTovabbitotta", SzolgalatTovabbitotta);
            com.Parameters.AddWithValue("@Kozvetlen", Kozvetlen);
            com.Parameters.AddWithValue("@Dec31", Dec31);
            com.Parameters.AddWithValue("@Telepules", Telepules);

            // If ExecuteScalar throws, the Close below is skipped and the connection is left open.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            com.CommandTimeout = 600;
            // COUNT always returns one row, so the scalar is never NULL and the conversion gets a
            // number.
            int result = Convert.ToInt32(com.ExecuteScalar());
            con.Close();

            return result;
        }

        /// <summary>
        /// Fills A, B and C with counts of signal rows, not distinct clients, from live
        /// forwarding-log entries dated Tol–Ig that match JelzesTipusa. A covers the young
        /// birth-year window, B covers birth years 1900 to YEAR(IG)-18, and C has no age limit but
        /// requires NemKozvetlenJelzes = 1. A client with two matching signals adds 2.
        /// </summary>
        public void CSGYJStatTableKozp9(int SzolgalatVagyKozpont, String TOL, String IG, String JelzesTipusa, ref int A, ref int B, ref int C)
        {
            StringBuilder sb03 = new StringBuilder();

            // The three SELECTs run as one batch, and each one assigns one of the output
            // parameters declared after the query text.
            sb03.AppendLine("SELECT @a_oszlop = COUNT(JJ.NaploID)");
            sb03.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb03.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            // The legal-person row is joined only when JelzoRTipusa = 2. For the other types,
            // J.Megnevezes is NULL and only the text test or the '_MSZEMELY_' branches can match.
            sb03.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb03.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb03.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb03.AppendLine("WHERE JJ.Rontott = 0");

            // Because these conditions are on FN in the WHERE clause, signals without a live
            // forwarding-log row are dropped. In effect, the left join acts as an inner join.
            sb03.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb03.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            sb03.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG) - 0)");

            sb03.AppendLine("AND ( dbo.StrContains(JJ.JrlzoTipusaText, @JelzesTipusa, '|')=1");
            sb03.AppendLine("OR dbo.StrContains(J.Megnevezes, @JelzesTipusa, '|')=1");
            // Passing the token '_MSZEMELY_' also admits JelzoRTipusa 1 and 3, plus signals whose
            // text equals the organisation description on the next line.
            sb03.AppendLine("OR ((JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3) AND @JelzesTipusa = '_MSZEMELY_')");
            sb03.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet' AND @JelzesTipusa = '_MSZEMELY_') )");
            sb03.AppendLine("");
            sb03.AppendLine("--b oszlop");
            sb03.AppendLine("SELECT @b_oszlop = COUNT(JJ.NaploID)");
            sb03.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb03.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb03.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb03.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb03.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb03.AppendLine("WHERE JJ.Rontott = 0");

            sb03.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb03.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            // With IG in 2021 this accepts birth years 1900 to 2003. When TOL and IG fall in the
            // same year, columns A and B do not overlap. Signals whose client has a NULL birth
            // date appear in neither column.
            sb03.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN 1900 AND YEAR(@IG) - 18)");

            sb03.AppendLine("AND ( dbo.StrContains(JJ.JrlzoTipusaText, @JelzesTipusa, '|')=1");
            sb03.AppendLine("OR dbo.StrContains(J.Megnevezes, @JelzesTipusa, '|')=1");
            sb03.AppendLine("OR ((JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3) AND @JelzesTipusa = '_MSZEMELY_')");
            sb03.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet' AND @JelzesTipusa = '_MSZEMELY_') )");
            sb03.AppendLine("");
            sb03.AppendLine("--c oszlop");
            sb03.AppendLine("SELECT @c_oszlop = COUNT(JJ.NaploID)");
            sb03.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb03.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb03.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb03.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb03.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb03.AppendLine("WHERE JJ.Rontott = 0");

            sb03.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            // Column C has no birth-year condition, so it includes every age and clients with
            // unknown birth dates.
            sb03.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");

            sb03.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @JelzesTipusa, '|')=1");
            sb03.AppendLine("OR dbo.StrContains(J.Megnevezes, @JelzesTipusa, '|')=1");
            sb03.AppendLine("OR ((JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3) AND @JelzesTipusa = '_MSZEMELY_')");
            sb03.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet' AND @JelzesTipusa = '_MSZEMELY_'))");
            sb03.AppendLine("AND JJ.NemKozvetlenJelzes=1");

            SqlCommand com2 = con.CreateCommand();

            com2.CommandText = sb03.ToString();

            com2.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            com2.Parameters.AddWithValue("@TOL", TOL);
            com2.Parameters.AddWithValue("@IG", IG);
            com2.Parameters.AddWithValue("@JelzesTipusa", JelzesTipusa);

            // The output parameters carry no input value. The batch assigns them, and they are
            // read only after execution.
            com2.Parameters.Add("@a_oszlop", SqlDbType.Int);
            com2.Parameters["@a_oszlop"].Direction = ParameterDirection.Output;

            com2.Parameters.Add("@b_oszlop", SqlDbType.Int);
            com2.Parameters["@b_oszlop"].Direction = ParameterDirection.Output;

            com2.Parameters.Add("@c_oszlop", SqlDbType.Int);
            com2.Parameters["@c_oszlop"].Direction = ParameterDirection.Output;

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            com2.CommandTimeout = 600;
            com2.ExecuteNonQuery();
            con.Close();

            // All three counts come from COUNT, so each output value is a number even when nothing
            // matches.
            A = Convert.ToInt32(com2.Parameters["@a_oszlop"].Value);
            B = Convert.ToInt32(com2.Parameters["@b_oszlop"].Value);
            C = Convert.ToInt32(com2.Parameters["@c_oszlop"].Value);
        }

        /// <summary>
        /// Same three-column layout as CSGYJStatTableKozp9, but each column counts distinct
        /// clients. Types 1 and 3 and the organisation text are accepted regardless of the list
        /// passed in StatbanLevoJelzoRendszerek.
        /// </summary>
        public void CSGYJStatTableKozp9_US(int SzolgalatVagyKozpont, String TOL, String IG, String StatbanLevoJelzoRendszerek,
            ref int A, ref int B, ref int C)
        {
            StringBuilder sb03 = new StringBuilder();

            sb03.AppendLine("--a oszlop");
            // A client with several matching signals in the period adds 1 to the column, not one
            // per signal.
            sb03.AppendLine("SELECT @a_oszlop = COUNT(DISTINCT FN.UgyfelID)");
            sb03.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb03.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb03.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb03.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb03.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb03.AppendLine("WHERE JJ.Rontott = 0");

            sb03.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb03.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            sb03.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");

            sb03.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @StatbanLevoJelzoRendszerek, '|')=1");
            sb03.AppendLine("OR dbo.StrContains(J.Megnevezes, @StatbanLevoJelzoRendszerek, '|') = 1");
            // Unlike the token-gated version, any signal of type 1 or 3 matches, whatever the list
            // contains.
            sb03.AppendLine("OR JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3");
            sb03.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet'))");
            sb03.AppendLine("");
            sb03.AppendLine("--b oszlop");
            sb03.AppendLine("SELECT @b_oszlop = COUNT(DISTINCT FN.UgyfelID)");
            sb03.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            // This inner join keeps the same rows as the left join used in the other columns,
            // because the WHERE clause already requires FN values.
            sb03.AppendLine("INNER JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb03.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb03.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb03.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb03.AppendLine("WHERE JJ.Rontott = 0");

            sb03.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb03.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            sb03.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN 1900 AND YEAR(@IG) - 18)");

            sb03.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @StatbanLevoJelzoRendszerek, '|')=1");
            sb03.AppendLine("OR dbo.StrContains(J.Megnevezes, @StatbanLevoJelzoRendszerek, '|') = 1");
            sb03.AppendLine("OR JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3");
            sb03.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet'))");
            sb03.AppendLine("");
            sb03.AppendLine("--c oszlop");
            sb03.AppendLine("SELECT @c_oszlop = COUNT(DISTINCT FN.UgyfelID)");
            sb03.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb03.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb03.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb03.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb03.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            // Any extra rows produced by this join repeat the same forwarding-log row. The
            // distinct client count keeps column C from growing because of them.
            sb03.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON FN.NaploID = EN.ForgNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            sb03.AppendLine("WHERE JJ.Rontott = 0");

            sb03.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb03.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");

            sb03.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @StatbanLevoJelzoRendszerek, '|')=1");
            sb03.AppendLine("OR dbo.StrContains(J.Megnevezes, @StatbanLevoJelzoRendszerek, '|') = 1");
            sb03.AppendLine("OR JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3");
            sb03.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet'))");
            // Column C requires the NemKozvetlenJelzes flag and has no birth-year condition.
            sb03.AppendLine("AND JJ.NemKozvetlenJelzes=1");

            SqlCommand com2 = con.CreateCommand();

            com2.CommandText = sb03.ToString();

            com2.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            com2.Parameters.AddWithValue("@TOL", TOL);
            com2.Parameters.AddWithValue("@IG", IG);
            com2.Parameters.AddWithValue("@StatbanLevoJelzoRendszerek", StatbanLevoJelzoRendszerek);

            com2.Parameters.Add("@a_oszlop", SqlDbType.Int);
            com2.Parameters["@a_oszlop"].Direction = ParameterDirection.Output;

            com2.Parameters.Add("@b_oszlop", SqlDbType.Int);
            com2.Parameters["@b_oszlop"].Direction = ParameterDirection.Output;

            com2.Parameters.Add("@c_oszlop", SqlDbType.Int);
            com2.Parameters["@c_oszlop"].Direction = ParameterDirection.Output;

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            com2.CommandTimeout = 600;
            com2.ExecuteNonQuery();
            // The connection is closed here even if it was open before the call. Output values
            // stay readable on the command afterwards.
            con.Close();

            A = Convert.ToInt32(com2.Parameters["@a_oszlop"].Value);
            B = Convert.ToInt32(com2.Parameters["@b_oszlop"].Value);
            C = Convert.ToInt32(com2.Parameters["@c_oszlop"].Value);
        }
    }
}
