/*
 * Builds T-SQL batches in a StringBuilder for four statistics rows, binds the caller's filters as
 * parameters, and runs each batch on the class-level connection con. The first three methods put
 * their counts into integer output parameters and copy them to the caller's ref arguments. The
 * fourth loads a row set into a DataTable that the caller supplies. Every method opens con only if
 * it is not already open, and closes it after a successful run, so a caller that had it open gets
 * it back closed. The period bounds TOL and IG are strings that the server compares with date
 * columns, and telepulesNev is matched with LIKE, so it may hold wildcards.
 */
using System;
using System.Web;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {
        /// <summary> Statisztikai tábla 10.sor.) Prevenciós és egyéb szolgáltatások, csoportok
        /// </summary>
        public void CSGYJStatTable10(string CsoportTipus,
            string TOL, string IG, string telepulesNev, ref int A, ref int B, ref int C, ref int D)
        {
            // One batch made of four SELECT statements, each assigning one column's count to its
            // own output variable. The lookup of type ids 1–8 to names is repeated inline in every
            // statement because each statement is independent.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("--a oszlop.) Szakmai tevékenységek halmozott száma");
            // Counts distinct occasions (SzolgaltatasID), not joined rows. An occasion that fits
            // the filters adds exactly one, whatever the joins return.
            sb.AppendLine("SELECT @a_oszlop = COUNT (DISTINCT alkalom.SzolgaltatasID)");
            sb.AppendLine("FROM CsGyJPrevenciosEsEgyebSzolg AS alkalom");
            // Inline derived table mapping SzolgTipusaID 1–8 to names. The name, not the id, is
            // what gets passed with @CsoportTipus and the '|' separator to dbo.StrContains.
            // Because this is a LEFT JOIN, a type id outside 1–8 gives a NULL Megnevezes.
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine("SELECT 1 ID, 'Játszóház (csak gyermekeknek)' Megnevezes");
            sb.AppendLine("UNION SELECT 2, 'Klub'");
            sb.AppendLine("UNION SELECT 3, 'Csoport'");
            sb.AppendLine("UNION SELECT 4, 'tematikus csoport'");
            sb.AppendLine("UNION SELECT 5, 'Korrepetálás, fejlesztő foglalkozás'");
            sb.AppendLine("UNION SELECT 6, 'Szabadidős rendezvény'");
            sb.AppendLine("UNION SELECT 7, 'Iskolai szünidős táborok'");
            sb.AppendLine("UNION SELECT 8, 'Ifjúsági információs és tanácsadó szolgáltatás' )");
            sb.AppendLine("AS X ON X.ID = alkalom.SzolgTipusaID");
            // In this column the settlement comes from the occasion's own TelepulesID, while
            // columns b–d take it from the participant's primary address.
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON CT.TelepulesID = alkalom.TelepulesID");
            sb.AppendLine("WHERE alkalom.Rontott = 0");
            sb.AppendLine("AND dbo.StrContains(X.Megnevezes, @CsoportTipus, '|')=1");
            // Overlap test between the occasion and the [@Tol, @IG] period: it must start on or
            // before the end and finish on or after the start. A missing Vege is replaced by a
            // far-future literal, so an occasion that starts inside the period and has no end date
            // passes both tests.
            sb.AppendLine("AND alkalom.Kezdete <= @IG AND ISNULL(alkalom.Vege, '9900.01.01') >= @Tol");
            // ISNULL turns a NULL SzolgVegzi into 0, so rows with no value are kept together with
            // explicit zeros.
            sb.AppendLine("AND ISNULL(alkalom.SzolgVegzi, 0) = 0");
            // LIKE against a NULL name is never true. Occasions whose TelepulesID has no
            // CimTelepules row are therefore dropped, even though the join is a LEFT JOIN.
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev");
            sb.AppendLine("--a oszlop.) Szakmai tevékenységek halmozott száma");
            sb.AppendLine("");
            sb.AppendLine("");
            sb.AppendLine("--b oszlop.) Szolgáltatásban részesülők száma");
            // Counts distinct participants, so a client who attended several qualifying occasions
            // counts once. The occasion filters are the same as in column a.
            sb.AppendLine("SELECT @b_oszlop = COUNT(DISTINCT resztvett.UgyfelID)");
            sb.AppendLine("FROM CsGyJPrevenciosResztvevok AS resztvett");
            // INNER JOIN with the Rontott condition in ON keeps only participant rows whose
            // occasion exists and has Rontott = 0.
            sb.AppendLine("INNER JOIN CsGyJPrevenciosEsEgyebSzolg AS alkalom ON resztvett.SzolgaltatasID = alkalom.SzolgaltatasID AND alkalom.Rontott = 0");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine("SELECT 1 ID, 'Játszóház (csak gyermekeknek)' Megnevezes");
            sb.AppendLine("UNION SELECT 2, 'Klub'");
            sb.AppendLine("UNION SELECT 3, 'Csoport'");
            sb.AppendLine("UNION SELECT 4, 'tematikus csoport'");
            sb.AppendLine("UNION SELECT 5, 'Korrepetálás, fejlesztő foglalkozás'");
            sb.AppendLine("UNION SELECT 6, 'Szabadidős rendezvény'");
            sb.AppendLine("UNION SELECT 7, 'Iskolai szünidős táborok'");
            sb.AppendLine("UNION SELECT 8, 'Ifjúsági információs és tanácsadó szolgáltatás' )");
            sb.AppendLine("AS X ON X.ID = alkalom.SzolgTipusaID");
            sb.AppendLine("LEFT JOIN SzeUgyfel as U on resztvett.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            // Only the address row flagged Elsodleges = 1 and not Rontott is joined, and its
            // settlement is the one tested below. Participants with no such address get a NULL
            // name and fail the LIKE.
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS UC ON UC.UgyfelID = U.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CTE ON UC.TelepulesID = CTE.TelepulesID");
            sb.AppendLine("WHERE");
            sb.AppendLine("CTE.TelepulesNev LIKE @telepulesNev");
            sb.AppendLine("AND dbo.StrContains(X.Megnevezes, @CsoportTipus, '|')=1");
            sb.AppendLine("AND alkalom.Kezdete <= @IG AND ISNULL(alkalom.Vege, '9900.01.01') >= @Tol");
            sb.AppendLine("AND ISNULL(alkalom.SzolgVegzi, 0) = 0");
            sb.AppendLine("--b oszlop.) Szolgáltatásban részesülők száma");
            sb.AppendLine("");
            sb.AppendLine("--c oszlop.) Szolgáltatásban részesülők száma");
            // Same as column b, plus the birth-year restriction added at the end of the WHERE
            // clause.
            sb.AppendLine("SELECT @c_oszlop = COUNT(DISTINCT resztvett.UgyfelID)");
            sb.AppendLine("FROM CsGyJPrevenciosResztvevok AS resztvett");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON resztvett.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("INNER JOIN CsGyJPrevenciosEsEgyebSzolg AS alkalom ON resztvett.SzolgaltatasID = alkalom.SzolgaltatasID AND alkalom.Rontott = 0");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine("SELECT 1 ID, 'Játszóház (csak gyermekeknek)' Megnevezes");
            sb.AppendLine("UNION SELECT 2, 'Klub'");
            sb.AppendLine("UNION SELECT 3, 'Csoport'");
            sb.AppendLine("UNION SELECT 4, 'tematikus csoport'");
            sb.AppendLine("UNION SELECT 5, 'Korrepetálás, fejlesztő foglalkozás'");
            sb.AppendLine("UNION SELECT 6, 'Szabadidős rendezvény'");
            sb.AppendLine("UNION SELECT 7, 'Iskolai szünidős táborok'");
            sb.AppendLine("UNION SELECT 8, 'Ifjúsági információs és tanácsadó szolgáltatás' )");
            sb.AppendLine("AS X ON X.ID = alkalom.SzolgTipusaID");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS UC ON UC.UgyfelID = U.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CTE ON UC.TelepulesID = CTE.TelepulesID");
            sb.AppendLine("WHERE");
            sb.AppendLine("CTE.TelepulesNev LIKE @telepulesNev");
            sb.AppendLine("AND dbo.StrContains(X.Megnevezes, @CsoportTipus, '|')=1");
            sb.AppendLine("AND alkalom.Kezdete <= @IG AND ISNULL(alkalom.Vege, '9900.01.01') >= @Tol");
            sb.AppendLine("AND ISNULL(alkalom.SzolgVegzi, 0) = 0");
            // Age is checked by whole years only. For a period inside a single year Y, clients
            // born from Y-17 through Y pass. A NULL SzulIdo makes the test unknown, so the row is
            // dropped.
            sb.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG) - 0)");
            sb.AppendLine("--c oszlop.) Szolgáltatásban részesülők száma");
            sb.AppendLine("");
            sb.AppendLine("--d oszlop.) Szolgáltatásban részesülők száma");
            // Participants who also have a case-log row with Egyuttmukodesi = 1 whose register
            // period overlaps the occasion. DISTINCT keeps a client with several matching case
            // logs or occasions to a single count.
            sb.AppendLine("SELECT @d_oszlop = COUNT(DISTINCT resztvett.UgyfelID)");
            sb.AppendLine("FROM CsGyJPrevenciosResztvevok AS resztvett");
            sb.AppendLine("LEFT JOIN SzeUgyfel as U on resztvett.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            // INNER JOIN on U.UgyfelID: when the LEFT JOIN to SzeUgyfel found no row with Rontott
            // = 0, U.UgyfelID is NULL, and the participant is removed here.
            sb.AppendLine("INNER JOIN CsGyJEsetnaplo E ON E.UgyfelID = U.UgyfelID AND E.Rontott = 0 AND E.SzolgTov = 0");
            sb.AppendLine("INNER JOIN CsGyJPrevenciosEsEgyebSzolg AS alkalom ON resztvett.SzolgaltatasID = alkalom.SzolgaltatasID AND alkalom.Rontott = 0");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine("SELECT 1 ID, 'Játszóház (csak gyermekeknek)' Megnevezes");
            sb.AppendLine("UNION SELECT 2, 'Klub'");
            sb.AppendLine("UNION SELECT 3, 'Csoport'");
            sb.AppendLine("UNION SELECT 4, 'tematikus csoport'");
            sb.AppendLine("UNION SELECT 5, 'Korrepetálás, fejlesztő foglalkozás'");
            sb.AppendLine("UNION SELECT 6, 'Szabadidős rendezvény'");
            sb.AppendLine("UNION SELECT 7, 'Iskolai szünidős táborok'");
            sb.AppendLine("UNION SELECT 8, 'Ifjúsági információs és tanácsadó szolgáltatás' )");
            sb.AppendLine("AS X ON X.ID = alkalom.SzolgTipusaID");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS UC ON UC.UgyfelID = U.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CTE ON UC.TelepulesID = CTE.TelepulesID");
            sb.AppendLine("WHERE");
            sb.AppendLine("CTE.TelepulesNev LIKE @telepulesNev");
            sb.AppendLine("AND dbo.StrContains(X.Megnevezes, @CsoportTipus, '|')=1");
            sb.AppendLine("AND alkalom.Kezdete <= @IG AND ISNULL(alkalom.Vege, '9900.01.01') >= @Tol");
            sb.AppendLine("AND ISNULL(alkalom.SzolgVegzi, 0) = 0");
            sb.AppendLine("--van együttműködésije ennek az ügyfélnek");
            // Overlap test between the case log and the occasion. The register start must fall on
            // or before the occasion's end, and the closing date on or after its start, with each
            // open end replaced by a far-future literal. A NULL NyilvTartKezd makes the first
            // comparison unknown and drops the row.
            sb.AppendLine("AND E.Egyuttmukodesi = 1 AND E.NyilvTartKezd <= ISNULL(alkalom.Vege, '9000.01.01') AND ISNULL(E.ZarasDatuma, '9900.01.01') >= alkalom.Kezdete");
            sb.AppendLine("--d oszlop.) Szolgáltatásban részesülők száma");

            // con is the class's shared connection. It is opened and closed inside this method.
            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();

            // AddWithValue sends the date bounds as strings. Their format must therefore be one
            // the server can convert when it compares them with the date columns.
            cmd.Parameters.AddWithValue("@CsoportTipus", CsoportTipus);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);

            // Each SELECT @x = COUNT(...) assigns exactly once, and COUNT yields 0 on no matching
            // rows. Because of this, the output values are integers and the conversions below do
            // not receive DBNull.
            cmd.Parameters.Add("@a_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@a_oszlop"].Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@b_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@b_oszlop"].Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@c_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@c_oszlop"].Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@d_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@d_oszlop"].Direction = System.Data.ParameterDirection.Output;
            // Opens con only when needed. The Close below runs unconditionally, so the connection
            // ends up closed even if it was already open on entry.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            // 600 seconds. The four counts run in one round trip, and each repeats the joins,
            // which can take time on large tables.
            cmd.CommandTimeout = 600;

            // The batch returns no result set. The output parameters hold their values once
            // execution finishes.
            cmd.ExecuteNonQuery();
            con.Close();

            // Output values stay on the command's parameters after Close, so they can be read
            // here.
            A = Convert.ToInt32(cmd.Parameters["@a_oszlop"].Value);
            B = Convert.ToInt32(cmd.Parameters["@b_oszlop"].Value);
            C = Convert.ToInt32(cmd.Parameters["@c_oszlop"].Value);
            D = Convert.ToInt32(cmd.Parameters["@d_oszlop"].Value);
        }
        /// <summary> Statisztikai tábla 11.sor.) Egyéb jelzőrendszerek
        /// </summary>
        public void CSGYJStatTable11(int SzolgalatVagyKozpont,
            string TOL, string IG,
            string JelzesTipusa, string telepulesNev,
            ref int A, ref int B, ref int C)
        {
            #region A oszlop.) Kiskorú ügyfelek száma (I678) [Gyvéd]

            StringBuilder sb = new StringBuilder();

            // Counts signal rows with a non-NULL NaploID, not distinct clients. Two signals for
            // the same client both count. CSGYJStatTable11_US counts distinct clients instead.
            sb.AppendLine("SELECT @a_oszlop = COUNT(JJ.NaploID)");
            sb.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            // The FN conditions in the WHERE clause below make this LEFT JOIN behave like an inner
            // join. Signals without a matching non-Rontott log row are not counted.
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            // The JogiSzemely row is joined only when JelzoRTipusa = 2. For other signal types O
            // and J stay NULL, so only the free-text and sentinel branches of the type filter can
            // match them.
            sb.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("WHERE JJ.Rontott = 0");
            sb.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            // Column A keeps clients whose birth year lies from YEAR(@TOL) - 17 through YEAR(@IG).
            // A period inside year Y admits birth years Y-17 through Y.
            sb.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG) - 0)");
            // A signal passes if its free text or its organisation type name matches @JelzesTipusa
            // through dbo.StrContains. When @JelzesTipusa is the sentinel '_MSZEMELY_', it also
            // passes for JelzoRTipusa 1 or 3, or for the listed text. LIKE with no wildcard
            // compares that text as a whole string. The outer parentheses keep all four
            // alternatives inside one AND term.
            sb.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @JelzesTipusa, '|')=1");
            sb.AppendLine("OR dbo.StrContains(J.Megnevezes, @JelzesTipusa, '|')=1");
            sb.AppendLine("OR ((JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3) AND @JelzesTipusa = '_MSZEMELY_')");
            sb.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet' AND @JelzesTipusa = '_MSZEMELY_') )");
            // The semicolon ends the first assignment statement. The later statements are appended
            // to the same batch.
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev;");

            #endregion A oszlop.) Kiskorú ügyfelek száma (I678) [Gyvéd]



            #region B oszlop

            sb.AppendLine("");
            sb.AppendLine("--b oszlop");

            sb.AppendLine("SELECT @b_oszlop = COUNT(JJ.NaploID)");
            sb.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("WHERE JJ.Rontott = 0");
            sb.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            // Column B keeps birth years from 1900 through YEAR(@IG) - 18. For a period ending in
            // year Y, that means born in Y-18 or earlier. Clients with a NULL SzulIdo are counted
            // in neither A nor B.
            sb.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN 1900 AND YEAR(@IG) - 18)");
            sb.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @JelzesTipusa, '|')=1");
            sb.AppendLine("OR dbo.StrContains(J.Megnevezes, @JelzesTipusa, '|')=1");
            sb.AppendLine("OR ((JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3) AND @JelzesTipusa = '_MSZEMELY_')");
            sb.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet' AND @JelzesTipusa = '_MSZEMELY_') )");
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev;");

            #endregion B oszlop



            #region C oszlop

            sb.AppendLine("");
            sb.AppendLine("--c oszlop");

            // Column C applies no age restriction and adds the NemKozvetlenJelzes = 1 condition at
            // the end. Its count is therefore not the sum of A and B.
            sb.AppendLine("SELECT @c_oszlop = COUNT(JJ.NaploID)");
            sb.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("WHERE JJ.Rontott = 0");
            sb.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            sb.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @JelzesTipusa, '|')=1");
            sb.AppendLine("OR dbo.StrContains(J.Megnevezes, @JelzesTipusa, '|')=1");
            sb.AppendLine("OR ((JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3) AND @JelzesTipusa = '_MSZEMELY_')");
            sb.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet' AND @JelzesTipusa = '_MSZEMELY_'))");
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev");
            sb.AppendLine("AND JJ.NemKozvetlenJelzes=1");

            #endregion C oszlop



            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();

            // The same parameter values feed all three statements, so the three columns always
            // share one period, one type list and one settlement pattern.
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@JelzesTipusa", JelzesTipusa);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);

            cmd.Parameters.Add("@a_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@a_oszlop"].Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@b_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@b_oszlop"].Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@c_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@c_oszlop"].Direction = System.Data.ParameterDirection.Output;
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            // 600 seconds, as in the other methods.
            cmd.CommandTimeout = 600;

            // No result set comes back. The three counts arrive through the output parameters.
            cmd.ExecuteNonQuery();
            con.Close();

            A = Convert.ToInt32(cmd.Parameters["@a_oszlop"].Value);
            B = Convert.ToInt32(cmd.Parameters["@b_oszlop"].Value);
            C = Convert.ToInt32(cmd.Parameters["@c_oszlop"].Value);
        }

        /// <summary> Statisztikai tábla 11.sor.) Egyéb jelzőrendszerek - Ugyfelek
        /// </summary>
        public void CSGYJStatTable11_US(int SzolgalatVagyKozpont,
            string TOL, string IG,
            string StatbanLevoJelzoRendszerek, string telepulesNev,
            ref int A, ref int B, ref int C)
        {
            #region A oszlop.) Kiskorú ügyfelek száma (I678)
            
            StringBuilder sb = new StringBuilder();

            // Counts distinct clients (FN.UgyfelID) rather than signal rows. Several signals for
            // one client add one.
            sb.AppendLine("SELECT @a_oszlop = COUNT(DISTINCT FN.UgyfelID)");
            sb.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            // Unlike CSGYJStatTable11, the primary-address join here has no Rontott condition.
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("WHERE JJ.Rontott = 0");
            sb.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            // Minor clients by birth year, from YEAR(@TOL) - 17 through YEAR(@IG), as in column A
            // of CSGYJStatTable11.
            sb.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG))");
            // A signal passes on a list match of its free text or organisation type name. Unlike
            // CSGYJStatTable11, signals of JelzoRTipusa 1 or 3, or with the listed text, pass
            // whatever the list holds, since no sentinel is checked. The parenthesis opened here
            // closes after the last alternative, so the four ORs stay one AND term.
            sb.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @StatbanLevoJelzoRendszerek, '|')=1");
            sb.AppendLine("OR dbo.StrContains(J.Megnevezes, @StatbanLevoJelzoRendszerek, '|') = 1"); 
            sb.AppendLine("OR JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3");
            sb.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet'))");
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev;");

            #endregion A oszlop.) Kiskorú ügyfelek száma (I678)



            #region B oszlop

            sb.AppendLine("");
            // Column B counts adult clients by birth year, from 1900 through YEAR(@IG) - 18.
            sb.AppendLine("SELECT @b_oszlop = COUNT(DISTINCT FN.UgyfelID)");
            sb.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            // INNER JOIN here, where columns A and C use a LEFT JOIN. The FN filters in the WHERE
            // clause drop unmatched signals in every column anyway.
            sb.AppendLine("INNER JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("WHERE JJ.Rontott = 0");
            sb.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            sb.AppendLine("AND (YEAR(U.SzulIdo) BETWEEN 1900 AND YEAR(@IG) - 18)");
            sb.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @StatbanLevoJelzoRendszerek, '|')=1");
            sb.AppendLine("OR dbo.StrContains(J.Megnevezes, @StatbanLevoJelzoRendszerek, '|') = 1");
            sb.AppendLine("OR JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3");
            sb.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet'))");
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev;");


            #endregion B oszlop



            #region C oszlop
            
            sb.AppendLine("");

            // Column C has no age restriction and counts only signals flagged NemKozvetlenJelzes =
            // 1. DISTINCT means any extra joined rows do not raise the count.
            sb.AppendLine("SELECT @c_oszlop = COUNT(DISTINCT FN.UgyfelID)");
            sb.AppendLine("FROM CsGyJJelzorJelz AS JJ");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS FN ON (FN.NaploID = JJ.NaploID) AND FN.Rontott = 0");
            sb.AppendLine("LEFT JOIN JogiSzemely AS O ON O.JogiSzemelyID = JJ.JogiSzemID AND JJ.JelzoRTipusa = 2");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN CsGyTJelzorendszer AS J ON J.ID = O.TipusID");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT JOIN CsGyJEsetnaplo AS EN ON FN.NaploID = EN.ForgNaploID AND EN.Rontott = 0 AND EN.SzolgTov = 0");
            sb.AppendLine("WHERE JJ.Rontott = 0");
            sb.AppendLine("AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb.AppendLine("AND FN.NaploDatum BETWEEN @TOL AND @IG");
            sb.AppendLine("AND (dbo.StrContains(JJ.JrlzoTipusaText, @StatbanLevoJelzoRendszerek, '|')=1");
            sb.AppendLine("OR dbo.StrContains(J.Megnevezes, @StatbanLevoJelzoRendszerek, '|') = 1"); 
            sb.AppendLine("OR JJ.JelzoRTipusa = 1 OR JJ.JelzoRTipusa = 3");
            sb.AppendLine("OR (JJ.JrlzoTipusaText LIKE 'állampolgár, gyermek, felnőtt érdekeit képviselő társadalmi szervezet'))");
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev");
            sb.AppendLine("AND JJ.NemKozvetlenJelzes=1");

            #endregion C oszlop



            // Command setup, execution and connection handling follow the same sequence as
            // CSGYJStatTable11.
            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();

            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@StatbanLevoJelzoRendszerek", StatbanLevoJelzoRendszerek);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);

            cmd.Parameters.Add("@a_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@a_oszlop"].Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@b_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@b_oszlop"].Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@c_oszlop", System.Data.SqlDbType.Int);
            cmd.Parameters["@c_oszlop"].Direction = System.Data.ParameterDirection.Output;
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            cmd.CommandTimeout = 600;

            cmd.ExecuteNonQuery();
            con.Close();

            // COUNT guarantees a value in each output, so Convert.ToInt32 receives an integer.
            A = Convert.ToInt32(cmd.Parameters["@a_oszlop"].Value);
            B = Convert.ToInt32(cmd.Parameters["@b_oszlop"].Value);
            C = Convert.ToInt32(cmd.Parameters["@c_oszlop"].Value);
        }



        /// <summary> Statisztikai tábla 12.sor.) Együttműködő ügyfelek és családtagjaik 17 éven aluliak esetén (UgyfélSzint)
        /// </summary>
        public void CSGYJStatTable12(int SzolgalatVagyKozpont,
            string TOL, string IG, string telepulesNev,
            DataTable EredTabla)
        {
            #region Ügyfél és belevalók lekérdezése és ebből a válogatás

            StringBuilder sb = new StringBuilder();

            // First step: the case logs in scope go into a table variable. These are non-Rontott,
            // Egyuttmukodesi = 1, for the requested SzolgalatVagyKozpont or for value 3, which
            // matches either argument. A NULL NyilvTartKezd is replaced by a far-future literal,
            // so such logs fall outside any earlier period.
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int, KapcsFelvModID int, TorzslapKitMegt bit);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID, EN.UgyfelID, EN.KapcsFelvModID, EN.TorzslapKitMegt");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE EN.Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND EN.Egyuttmukodesi = 1");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') BETWEEN @TOL AND @IG");

            sb.AppendLine("");

            // Collects the clients of those case logs and, in the next insert, their family
            // members. Each row carries the KapcsFelvModID and TorzslapKitMegt of the case log it
            // came from.
            sb.AppendLine("DECLARE @ugyfelTable TABLE(UgyfelID int, KapcsFelvModID int, TorzslapKitMegt bit)");
            sb.AppendLine("INSERT INTO @ugyfelTable");
            sb.AppendLine("SELECT UgyfelID, KapcsFelvModID, TorzslapKitMegt FROM @ENaplok");

            sb.AppendLine("");

            sb.AppendLine("INSERT INTO @ugyfelTable");
            // DISTINCT only removes duplicates within the family-member insert. A family member
            // who is also a client of a case log appears twice until the final SELECT DISTINCT.
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID,KapcsFelvModID, TorzslapKitMegt");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("INNER JOIN @ENaplok EN ON EN.EsetnaploID = TE.EsetNaploID");

            sb.AppendLine("");

            // Keeps only people whose birth year lies from YEAR(@TOL) - 17 through YEAR(@IG) and
            // whose primary non-Rontott address matches @telepulesNev. Because the WHERE clause
            // tests U and CT, people without a matching row in the LEFT JOINs are dropped.
            sb.AppendLine("DECLARE @eredTable TABLE( UgyfelID int, KapcsFelvModID int, TorzslapKitMegt bit);");
            sb.AppendLine("INSERT INTO @eredTable");
            sb.AppendLine("SELECT EN.UgyfelID, KapcsFelvModID, TorzslapKitMegt");
            sb.AppendLine("FROM @ugyfelTable EN");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = EN.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("WHERE YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 17 AND YEAR(@IG)");
            sb.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev");
            // The batch's only SELECT that returns rows, so it is what Fill loads. Rows are unique
            // per (UgyfelID, KapcsFelvModID, TorzslapKitMegt). A client reached through case logs
            // with different contact methods yields one row per combination.
            sb.AppendLine("SELECT DISTINCT * FROM @eredTable");

            #endregion Ügyfél és belevalók lekérdezése és ebből a válogatás



            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();

            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);


            // The adapter uses cmd as its SelectCommand. The timeout set below therefore applies
            // to this batch.
            SqlDataAdapter da = new SqlDataAdapter(cmd);

            // The connection is opened here, so Fill leaves it open afterwards. The explicit Close
            // below is what closes it.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            da.SelectCommand.CommandTimeout = 600;

            // Fill adds rows to the caller's DataTable and creates the three columns if they are
            // missing. This method does not remove rows already in the table.
            da.Fill(EredTabla);

            con.Close();
        }
    }
}
