/*
 * Computes staff and client statistics from SQL Server tables and stores single result values by
 * spreadsheet cell. Two methods sum weighted weekly working hours into full-time equivalents for
 * full-time or part-time staff. Three methods append client rows for a period and settlement
 * pattern to a DataTable the caller supplies. Two methods upsert one value into CSGYJOsap. Every
 * method builds one parameterised batch with a StringBuilder and runs it on the connection given
 * to the constructor, opening that connection only if it is not open and closing it afterwards.
 */
using AjaxControlToolkit;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xceed.Document.NET;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {
        /// <summary>
        /// Shared by every method; because each method closes it before returning, a caller that
        /// had it open finds it closed after any call.
        /// </summary>
        private SqlConnection con;

        /// <summary>
        /// Only stores the connection; it is not opened until a query method runs.
        /// </summary>
        public StatCsJClass(SqlConnection tcon)
        {
            con = tcon;
        }

        /// <summary>
        /// Returns the full-time equivalent of weekly hours for full-time employees (ReszMunkaidos
        /// = 0) matching the service code, job (tipuska), site, education-name pattern and flag
        /// filters, active on the IG date. Each hours row is weighted by its Munkarend factor and
        /// divided by 40, and the total is rounded to one decimal.
        /// </summary>
        public double CSGYJStatTableF1_1(int SzolgalatVagyKozpont, string TOL, string IG, string tipuska, string besor, int telephelyID, byte Erettsegi, byte NemErettsegi, byte AlapfokuVegzettseg, byte KozepfokuVegzettseg, byte FelsofokuVegzettseg, byte EloirtSzakkepesites, byte Kozfoglalkoztatott, byte OKJ, byte FOKSZ, byte KOP)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("SELECT ROUND((");
            // Worked example: a row with MunkaorakSzama 20 and Munkarend 2 gives 20*1.00/40 = 0.5,
            // and a row with 40 hours and Munkarend 3 adds 40*0.25/40 = 0.25, so the sum 0.75
            // rounds to 0.8. With no matching rows SUM yields NULL and ISNULL turns it into 0.
            sb.AppendLine("SELECT ISNULL(SUM(DMK.MunkaorakSzama*XX.szorzo / 40.0),0)");
            sb.AppendLine("FROM Dolgozo AS D");
            // Although written as LEFT JOINs, the WHERE conditions on DMK columns drop every
            // employee without a matching CsGyJDolgozoMunkakorData row, so only employees with
            // hours for this job and site contribute.
            sb.AppendLine("LEFT JOIN CsGyJDolgozoMunkakorData AS DMK ON DMK.DolgozoID = D.DolgozoID");
            sb.AppendLine("LEFT JOIN(");
            // Inline lookup that maps VegzettsegID 1 to 10 to a name so @besor can be matched as
            // text; an employee with any other ID gets a NULL name.
            sb.AppendLine("SELECT 1 ID, 'felsőfokú szociális' Megnevezes");
            sb.AppendLine("UNION SELECT 2, 'mentálhigiénés'");
            sb.AppendLine("UNION SELECT 3, 'pedagógiai'");
            sb.AppendLine("UNION SELECT 4, 'pszichológiai'");
            sb.AppendLine("UNION SELECT 5, 'hitéleti'");
            sb.AppendLine("UNION SELECT 6, 'egyéb társadalom- és gazdaságtudományi'");
            sb.AppendLine("UNION SELECT 7, 'jogi és államtudományi'");
            sb.AppendLine("UNION SELECT 8, 'egyéb bölcsészettudományi'");
            sb.AppendLine("UNION SELECT 9, 'orvos- és egészségtudományi'");
            sb.AppendLine("UNION SELECT 10, 'egyéb felsőfokú') AS X ON X.ID = D.VegzettsegID");
            // Munkarend 1 weights by 5.00, 2 by 1.00 and 3 by 0.25; any other value leaves szorzo
            // NULL, so that row's product is NULL and SUM skips it.
            sb.AppendLine("LEFT JOIN(SELECT 1 ID, 5.00 szorzo UNION SELECT 2, 1.00 UNION SELECT 3, 0.25) AS XX ON XX.ID = DMK.Munkarend");
            sb.AppendLine("WHERE D.SzolgVagyKp = @SzolgalatVagyKozpont");
            sb.AppendLine("AND DMK.MunkakorID = @tipuska");
            // The string '0' switches the education filter off; any other value is a LIKE pattern
            // against X.Megnevezes, which an employee with a NULL name can never satisfy.
            sb.AppendLine("AND((@besor = '0') OR(X.Megnevezes LIKE @besor))");
            sb.AppendLine("AND DMK.TelephelyID = @telephelyID");
            // Keeps employees whose employment span contains @IG, with a missing start or end
            // replaced by a distant bound. @IG arrives as a string that SQL Server converts for
            // the comparison, so it must be in a date format the server parses.
            sb.AppendLine("AND @IG BETWEEN ISNULL(D.MunkaKezdete,'1900.01.01') AND ISNULL(D.MunkaVege,'2050.01.01')");

            // Each byte flag disables its condition when 0 and otherwise requires the employee
            // attribute. The middle-level flag accepts KozepfokuVegzettsegeVan or a set Erettsegi.
            // Because AND binds tighter than OR, the NemErettsegi flag requires
            // KozepfokuVegzettsegeVan = 1 together with Erettsegi 0 or NULL.
            sb.AppendLine("AND((@AlapfokuVegzettseg = 0) OR(D.AlapfokuVegzRend = 1))");
            sb.AppendLine("AND((@KozepfokuVegzettseg = 0) OR(D.KozepfokuVegzettsegeVan = 1) OR(ISNULL(D.Erettsegi, 0) = 1))");
            sb.AppendLine("AND((@FelsofokuVegzettseg = 0) OR(D.FelsofokuVegzettsegeVan = 1))");
            sb.AppendLine("AND((@Erettsegi = 0) OR(ISNULL(D.Erettsegi, 0) = 1))");
            sb.AppendLine("AND((@NemErettsegi = 0) OR(D.KozepfokuVegzettsegeVan = 1) AND(ISNULL(D.Erettsegi, 0) = 0))");
            sb.AppendLine("AND((@Kozfoglalkoztatott = 0) OR(D.Kozfogis = 1))");
            sb.AppendLine("AND((@OKJ = 0) OR(D.OKJ = 1))");
            sb.AppendLine("AND ((@FOKSZ = 0) OR(D.FOKSZ = 1))");
            sb.AppendLine("AND ((@KOP = 0) OR(D.KOP = 1))");
            // CSGYJStatTableF1_2 uses the same query with ReszMunkaidos = 1. Calling both with
            // identical arguments therefore splits the matching hours between the two groups.
            sb.AppendLine("AND(D.ReszMunkaidos = 0)");
            sb.AppendLine("AND(D.rontott = 0)");
            sb.AppendLine("AND((@EloirtSzakkepesites = 0) OR(D.EloirtSzakkRend = 1))");

            sb.AppendLine("),1) AS CC");


            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);

            cmd.Parameters.AddWithValue("@tipuska", tipuska);
            cmd.Parameters.AddWithValue("@besor", besor);
            cmd.Parameters.AddWithValue("@telephelyID", telephelyID);



            cmd.Parameters.AddWithValue("@Erettsegi", Erettsegi);
            cmd.Parameters.AddWithValue("@NemErettsegi", NemErettsegi);
            cmd.Parameters.AddWithValue("@AlapfokuVegzettseg", AlapfokuVegzettseg);
            cmd.Parameters.AddWithValue("@KozepfokuVegzettseg", KozepfokuVegzettseg);
            cmd.Parameters.AddWithValue("@FelsofokuVegzettseg", FelsofokuVegzettseg);
            cmd.Parameters.AddWithValue("@EloirtSzakkepesites", EloirtSzakkepesites);
            cmd.Parameters.AddWithValue("@Kozfoglalkoztatott", Kozfoglalkoztatott);
            cmd.Parameters.AddWithValue("@OKJ", OKJ);
            cmd.Parameters.AddWithValue("@FOKSZ", FOKSZ);
            cmd.Parameters.AddWithValue("@KOP", KOP);


            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // CommandTimeout is in seconds, so the query may run up to ten minutes before it
            // fails.
            cmd.CommandTimeout = 600;
            // The outer SELECT has no FROM and the inner aggregate has no GROUP BY, so exactly one
            // row returns, and ISNULL makes its value numeric rather than DBNull.
            double t = Convert.ToDouble(cmd.ExecuteScalar());
            con.Close();

            return t;

        }

        /// <summary>
        /// Same calculation, parameters and rounding as CSGYJStatTableF1_1, restricted to part-time
        /// employees (ReszMunkaidos = 1).
        /// </summary>
        public double CSGYJStatTableF1_2(int SzolgalatVagyKozpont, string TOL, string IG, string tipuska, string besor, int telephelyID, byte Erettsegi, byte NemErettsegi, byte AlapfokuVegzettseg, byte KozepfokuVegzettseg, byte FelsofokuVegzettseg, byte EloirtSzakkepesites, byte Kozfoglalkoztatott, byte OKJ, byte FOKSZ, byte KOP)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("SELECT ROUND((");
            sb.AppendLine("SELECT ISNULL(SUM(DMK.MunkaorakSzama*XX.szorzo / 40.0),0)");
            sb.AppendLine("FROM Dolgozo AS D");
            sb.AppendLine("LEFT JOIN CsGyJDolgozoMunkakorData AS DMK ON DMK.DolgozoID = D.DolgozoID");
            sb.AppendLine("LEFT JOIN(");
            sb.AppendLine("SELECT 1 ID, 'felsőfokú szociális' Megnevezes");
            sb.AppendLine("UNION SELECT 2, 'mentálhigiénés'");
            sb.AppendLine("UNION SELECT 3, 'pedagógiai'");
            sb.AppendLine("UNION SELECT 4, 'pszichológiai'");
            sb.AppendLine("UNION SELECT 5, 'hitéleti'");
            sb.AppendLine("UNION SELECT 6, 'egyéb társadalom- és gazdaságtudományi'");
            sb.AppendLine("UNION SELECT 7, 'jogi és államtudományi'");
            sb.AppendLine("UNION SELECT 8, 'egyéb bölcsészettudományi'");
            sb.AppendLine("UNION SELECT 9, 'orvos- és egészségtudományi'");
            sb.AppendLine("UNION SELECT 10, 'egyéb felsőfokú') AS X ON X.ID = D.VegzettsegID");
            sb.AppendLine("LEFT JOIN(SELECT 1 ID, 5.00 szorzo UNION SELECT 2, 1.00 UNION SELECT 3, 0.25) AS XX ON XX.ID = DMK.Munkarend");
            sb.AppendLine("WHERE D.SzolgVagyKp = @SzolgalatVagyKozpont");
            sb.AppendLine("AND DMK.MunkakorID = @tipuska");
            sb.AppendLine("AND((@besor = '0') OR(X.Megnevezes LIKE @besor))");
            sb.AppendLine("AND DMK.TelephelyID = @telephelyID");
            sb.AppendLine("AND @IG BETWEEN ISNULL(D.MunkaKezdete,'1900.01.01') AND ISNULL(D.MunkaVege,'2050.01.01')");

            sb.AppendLine("AND ((@AlapfokuVegzettseg = 0) OR (D.AlapfokuVegzRend = 1))");
            sb.AppendLine("AND ((@KozepfokuVegzettseg = 0) OR (D.KozepfokuVegzettsegeVan = 1) OR (ISNULL(D.Erettsegi, 0) = 1))");
            sb.AppendLine("AND ((@FelsofokuVegzettseg = 0) OR (D.FelsofokuVegzettsegeVan = 1))");
            sb.AppendLine("AND ((@Erettsegi = 0) OR (ISNULL(D.Erettsegi, 0) = 1))");
            sb.AppendLine("AND ((@NemErettsegi = 0) OR (D.KozepfokuVegzettsegeVan = 1) AND (ISNULL(D.Erettsegi, 0) = 0))");


            sb.AppendLine("AND ((@Kozfoglalkoztatott = 0) OR(D.Kozfogis = 1))");
            sb.AppendLine("AND ((@OKJ = 0) OR(D.OKJ = 1))");
            sb.AppendLine("AND ((@FOKSZ = 0) OR(D.FOKSZ = 1))");
            sb.AppendLine("AND ((@KOP = 0) OR(D.KOP = 1))");
            // This condition is the only difference from CSGYJStatTableF1_1, so changes to the
            // shared filters need to be made in both query texts.
            sb.AppendLine("AND (D.ReszMunkaidos = 1)");
            sb.AppendLine("AND (D.rontott = 0)");
            sb.AppendLine("AND ((@EloirtSzakkepesites = 0) OR(D.EloirtSzakkRend = 1))");

            sb.AppendLine("),1) AS CC");


            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);

            cmd.Parameters.AddWithValue("@tipuska", tipuska);
            cmd.Parameters.AddWithValue("@besor", besor);
            cmd.Parameters.AddWithValue("@telephelyID", telephelyID);



            cmd.Parameters.AddWithValue("@Erettsegi", Erettsegi);
            cmd.Parameters.AddWithValue("@NemErettsegi", NemErettsegi);
            cmd.Parameters.AddWithValue("@AlapfokuVegzettseg", AlapfokuVegzettseg);
            cmd.Parameters.AddWithValue("@KozepfokuVegzettseg", KozepfokuVegzettseg);
            cmd.Parameters.AddWithValue("@FelsofokuVegzettseg", FelsofokuVegzettseg);
            cmd.Parameters.AddWithValue("@EloirtSzakkepesites", EloirtSzakkepesites);
            cmd.Parameters.AddWithValue("@Kozfoglalkoztatott", Kozfoglalkoztatott);
            cmd.Parameters.AddWithValue("@OKJ", OKJ);
            cmd.Parameters.AddWithValue("@FOKSZ", FOKSZ);
            cmd.Parameters.AddWithValue("@KOP", KOP);


            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            cmd.CommandTimeout = 600;
            double t = Convert.ToDouble(cmd.ExecuteScalar());
            con.Close();

            return t;

        }


        /// <summary>
        /// Upserts one value into CSGYJOsap. If a row exists for the year, settlement, name,
        /// worksheet, column and row, it overwrites that row's value, format and service code.
        /// Otherwise it inserts a new row. The value is stored as the text passed in.
        /// </summary>
        public void Stat_CSGYJBeiroStr(int Ev, string TelepulesNev, string Neve, string Ertek, int XLSMunkalap, string XLSOszlop, int XLSSor, char Formatum, int SzolgalatVagyKozpont)
        {

            StringBuilder sb = new StringBuilder();

            // TelepulesNev is matched with LIKE in both the existence test and the UPDATE, so a
            // pattern with % or _ can match and overwrite several rows, while the INSERT stores
            // the text as given. SzolgalatVagyKozpont is not part of the key, so writing the same
            // cell with another service code overwrites the existing row instead of adding one.
            sb.AppendLine("IF EXISTS( SELECT * FROM CSGYJOsap WHERE [Ev]=@Ev AND [TelepulesNev] LIKE @TelepulesNev AND [Neve]=@Neve AND [XLSMunkalap]=@XLSMunkalap");
            sb.AppendLine("AND[XLSOszlop] = @XLSOszlop AND[XLSSor] = @XLSSor)");
            sb.AppendLine("UPDATE CSGYJOsap");
            sb.AppendLine("SET Ertek = @Ertek, XLSMunkalap = @XLSMunkalap, XLSOszlop = @XLSOszlop, XLSSor = @XLSSor, Formatum = @Formatum, SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            sb.AppendLine("WHERE [Ev] = @Ev AND[TelepulesNev] LIKE @TelepulesNev AND [Neve] = @Neve AND [XLSMunkalap] = @XLSMunkalap");
            sb.AppendLine("AND [XLSOszlop] = @XLSOszlop AND[XLSSor] = @XLSSor");
            sb.AppendLine("ELSE");
            sb.AppendLine("INSERT INTO CSGYJOsap(Ev, TelepulesNev, Neve, Ertek, XLSMunkalap, XLSOszlop, XLSSor, Formatum, SzolgalatVagyKozpont)");
            sb.AppendLine("VALUES(@Ev, @TelepulesNev, @Neve, @Ertek, @XLSMunkalap, @XLSOszlop, @XLSSor, @Formatum, @SzolgalatVagyKozpont);");

            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddWithValue("@Ev", Ev);
            cmd.Parameters.AddWithValue("@TelepulesNev", TelepulesNev);
            cmd.Parameters.AddWithValue("@Neve", Neve);
            cmd.Parameters.AddWithValue("@Ertek", Ertek);
            cmd.Parameters.AddWithValue("@XLSMunkalap", XLSMunkalap);
            cmd.Parameters.AddWithValue("@XLSOszlop", XLSOszlop);
            cmd.Parameters.AddWithValue("@XLSSor", XLSSor);
            cmd.Parameters.AddWithValue("@Formatum", Formatum);
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);


            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            cmd.ExecuteNonQuery();
            con.Close();

        }

        /// <summary>
        /// double.ToString() uses the current thread culture, so the stored text and its decimal
        /// separator depend on the culture the request runs under; 0.8 can be written as "0,8".
        /// </summary>
        public void Stat_CSGYJBeiro(int Ev, string TelepulesNev, string Neve, double Ertek, int XLSMunkalap, string XLSOszlop, int XLSSor, char Formatum, int SzolgalatVagyKozpont)
        {
            Stat_CSGYJBeiroStr(Ev, TelepulesNev, Neve,Ertek.ToString(), XLSMunkalap, XLSOszlop, XLSSor, Formatum, SzolgalatVagyKozpont);
        }
        /// <summary>
        /// Appends to EredTabla one row per client reached between TOL and IG for the given service
        /// code, where the client's primary address lies in a settlement matching the telepules
        /// pattern. DataAdapter.Fill creates any columns the table lacks.
        /// </summary>
        public void CSGYJStatTable2(string TOL, string IG, int SzolgalatVagyKozpont, string telepules, DataTable EredTabla)
        {
            StringBuilder sb = new StringBuilder();

            // Case logs overlapping the period. A missing NyilvTartKezd becomes a far-future date,
            // so the log is excluded; a missing ZarasDatuma becomes a far-future date, so the log
            // counts as still open. Rows with service code 3 are taken whatever code is requested.
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, Egyuttmukodesi int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID, Egyuttmukodesi, UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("");

            // Clients and family members (CsalTagID) of cooperative case logs, marked with
            // Egyuttmukodes 1.
            sb.AppendLine("DECLARE @ugyfel1Table TABLE(UgyfelID int, Egyuttmukodes int);");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID, (SELECT 1)");
            sb.AppendLine("FROM @ENaplok WHERE Egyuttmukodesi=1");
            sb.AppendLine("INSERT INTO @ugyfel1Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID, (SELECT 1)");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok WHERE Egyuttmukodesi=1)");
            sb.AppendLine("");

            // Other people reached in the period, marked 0. These are members of non-cooperative
            // logs, clients with CsGyJForgNaplo entries in the period (a NULL date counts as @TOL
            // and is included), and participants of prevention services that overlap the period.
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int, Egyuttmukodes int);");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID, (SELECT 0)");
            sb.AppendLine("FROM @ENaplok WHERE Egyuttmukodesi=0");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID, (SELECT 0)");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("WHERE TE.EsetNaploID IN (SELECT EsetnaploID FROM @ENaplok WHERE Egyuttmukodesi=0)");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID,(SELECT 0)");
            sb.AppendLine("FROM CsGyJForgNaplo FN");
            sb.AppendLine("WHERE ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG");
            sb.AppendLine("AND FN.Rontott = 0 AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT PR.UgyfelID, (SELECT 0)");
            sb.AppendLine("FROM CsGyJPrevenciosEsEgyebSzolg AS P");
            // A service with no participant rows contributes a NULL UgyfelID. It finds no
            // SzeUgyfel row later and drops out at the settlement filter.
            sb.AppendLine("LEFT JOIN CsGyJPrevenciosResztvevok AS PR ON P.SzolgaltatasID = PR.SzolgaltatasID");
            sb.AppendLine("WHERE P.Rontott = 0 AND P.Kezdete <= @IG AND ISNULL(P.Vege, '2999.12.13') >= @TOL");
            // Cooperation takes precedence. For example, a client with a cooperative case log who
            // also has a ForgNaplo entry remains only in @ugyfel1Table, with Egyuttmukodes 1.
            sb.AppendLine("DELETE @ugyfel2Table WHERE UgyfelID IN(SELECT UgyfelID FROM @ugyfel1Table)");


            // After the delete the two sets share no client, and each DISTINCT collapses repeats
            // from the several inserts, so each client appears here once.
            sb.AppendLine("DECLARE @ugyfel3Table TABLE(UgyfelID int, Egyuttmukodes int);");
            sb.AppendLine("INSERT INTO @ugyfel3Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID,Egyuttmukodes FROM @ugyfel1Table");
            sb.AppendLine("INSERT INTO @ugyfel3Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID,Egyuttmukodes FROM @ugyfel2Table");

            // KozpAltTovErkezett is 1 when at least one ForgNaplo entry in the period has that
            // flag. EgyszeriAlk is 1 when a ForgNaplo entry in the period has EgyszeriAlk set or
            // the client joined a prevention service overlapping the period. Both are 0 otherwise.
            sb.AppendLine("DECLARE @eredTable TABLE( UgyfelID int, egyutt int, szulev int, Neme int, csalad int, KozpAltTovErkezett bit, EgyszeriAlk bit);");
            sb.AppendLine("INSERT INTO @eredTable");
            sb.AppendLine("SELECT U3.UgyfelID,Egyuttmukodes,YEAR(U.SzulIdo),U.Neme,ISNULL(CsT.CsaladID,0),");
            sb.AppendLine("(CASE WHEN");
            sb.AppendLine("(SELECT COUNT(*) FROM CsGyJForgNaplo FN WHERE FN.UgyfelId = U3.UgyfelID AND KozpAltTovErkezett = 1 AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG) = 0");
            sb.AppendLine("THEN 0 else 1 END),");
            sb.AppendLine("(CASE WHEN");
            sb.AppendLine("(SELECT COUNT(*) FROM CsGyJForgNaplo FN WHERE FN.UgyfelId = U3.UgyfelID AND EgyszeriAlk=1 AND ISNULL(FN.NaploDatum, @TOL) BETWEEN @TOL AND @IG) = 0 AND");
            sb.AppendLine("(SELECT COUNT(*) FROM CsGyJPrevenciosEsEgyebSzolg AS P");
            sb.AppendLine("LEFT JOIN CsGyJPrevenciosResztvevok AS PR ON P.SzolgaltatasID = PR.SzolgaltatasID");
            sb.AppendLine("WHERE P.Rontott = 0 AND PR.UgyfelID = U3.UgyfelID AND P.Kezdete <= @IG AND ISNULL(P.Vege, '2999.12.13') >= @TOL) = 0");
            sb.AppendLine("THEN 0 else 1 END)");
            sb.AppendLine("FROM @ugyfel3Table U3");
            // The LEFT JOINs keep clients without family data, whose CsaladID becomes 0.
            // SzeUgyfelCim and SzeCsaladTag can each supply several matching rows, which repeats
            // that client's row.
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = U3.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb.AppendLine("LEFT JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");

            // A client marked Rontott, or without a non-deleted primary address, has a NULL
            // settlement name and is removed, because NULL never satisfies LIKE, not even with the
            // pattern '%'.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev");

            // Javas is 1 when any proposal with JavaslatAllapota 1 is linked to one of the
            // client's ForgNaplo entries, otherwise 0; this lookup has no date filter.
            sb.AppendLine("SELECT *,ISNULL(");
            sb.AppendLine("(SELECT TOP 1 JH.JavaslatAllapota FROM CsGyJForgJavaslat AS JH");
            sb.AppendLine("LEFT JOIN CsGyJForgNaplo AS F2 ON JH.ForgnaploID=F2.NaploID");
            sb.AppendLine("WHERE JH.JavaslatAllapota=1 AND F2.UgyfelID=ere.UgyfelId");
            sb.AppendLine("),0) AS Javas");
            sb.AppendLine("FROM @eredTable AS ere");
            sb.AppendLine("");

            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();
            cmd.CommandTimeout = 600;

            cmd.Parameters.AddWithValue("@TOL", TOL);
            cmd.Parameters.AddWithValue("@IG", IG);
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            cmd.Parameters.AddWithValue("@telepulesNev", telepules);

            // The DECLARE and INSERT statements return no result set, so the final SELECT is the
            // only result and is what Fill loads into EredTabla.
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // SelectCommand is the same cmd object, so this sets the same ten-minute timeout
            // again.
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(EredTabla);
            con.Close();

        }


        /// <summary>
        /// Appends to EredTabla the sex and GazdAktBesorolas of each client or family member of
        /// cooperative case logs overlapping the period. It uses the same service-code, date and
        /// settlement rules as CSGYJStatTable2 but leaves out non-cooperative logs, ForgNaplo
        /// entries and prevention services.
        /// </summary>
        public void CSGYJStatTable3(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, DataTable EredTabla)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID,UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("DECLARE @eredTable TABLE( UgyfelID int, Neme int, GazdAktBesorolas int);");
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int)");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            // Case-log clients and the family members added below can repeat; the DISTINCT
            // subquery in the final insert reduces them to one id each before the joins.
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ENaplok");
            sb.AppendLine("");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("INNER JOIN @ENaplok EN ON EN.EsetnaploID = TE.EsetNaploID");
            sb.AppendLine("WHERE TE.EsetNaploID = EN.EsetnaploID");
            sb.AppendLine("");

            sb.AppendLine("INSERT INTO @eredTable");
            sb.AppendLine("SELECT ufi.UgyfelID,U.Neme,U.GazdAktBesorolas");
            sb.AppendLine("FROM (SELECT DISTINCT UgyfelID FROM @ugyfel2Table) ufi");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = ufi.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // Same LIKE rule as in CSGYJStatTable2: clients without a valid primary address, or
            // marked Rontott, have a NULL name and are dropped.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev");

            sb.AppendLine("SELECT * FROM @eredTable");


            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();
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
        /// Same population and rules as CSGYJStatTable3, but returns birth year, sex and education
        /// name instead of economic activity, and only for clients with a positive VegzettsegID.
        /// </summary>
        public void CSGYJStatTable4(int SzolgalatVagyKozpont, string TOL, string IG, string telepulesNev, DataTable EredTabla)
        {
            StringBuilder sb = new StringBuilder();
            
            
            sb.AppendLine("DECLARE @ENaplok TABLE(EsetnaploID int, UgyfelID int);");
            sb.AppendLine("INSERT INTO @ENaplok");
            sb.AppendLine("SELECT EsetnaploID, UgyfelID");
            sb.AppendLine("FROM CsGyJEsetnaplo EN");
            sb.AppendLine("WHERE Rontott = 0 AND Egyuttmukodesi = 1 AND (SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR SzolgalatVagyKozpont = 3)");
            sb.AppendLine("AND ISNULL(EN.NyilvTartKezd, '2100.01.01') <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            sb.AppendLine("");
            
            sb.AppendLine("DECLARE @eredTable TABLE( UgyfelID int,szulev int, Neme int, Vegzettseg VARCHAR (100));");
            sb.AppendLine("");
            sb.AppendLine("DECLARE @ugyfel2Table TABLE(UgyfelID int)");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT UgyfelID FROM @ENaplok");
            sb.AppendLine("");
            sb.AppendLine("INSERT INTO @ugyfel2Table");
            sb.AppendLine("SELECT DISTINCT TE.CsalTagID AS UgyfelID");
            sb.AppendLine("FROM CsGyJEsetNaploCsalTagokAdat TE");
            sb.AppendLine("INNER JOIN @ENaplok EN ON EN.EsetnaploID = TE.EsetNaploID");
            sb.AppendLine("WHERE TE.EsetNaploID = EN.EsetnaploID");
            sb.AppendLine("");

            sb.AppendLine("INSERT INTO @eredTable");
            sb.AppendLine("SELECT ufi.UgyfelID,YEAR(U.SzulIdo),U.Neme,V.Megnevezes");
            sb.AppendLine("FROM (SELECT DISTINCT UgyfelID FROM @ugyfel2Table) ufi");
            sb.AppendLine("LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = ufi.UgyfelID AND U.Rontott = 0");
            sb.AppendLine("LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            sb.AppendLine("LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // A VegzettsegID with no SzeVegzettseg row still keeps the client, with Vegzettseg
            // NULL.
            sb.AppendLine("LEFT JOIN SzeVegzettseg V ON (U.VegzettsegID=V.ID)");
            // U.VegzettsegID > 0 also removes clients whose VegzettsegID is NULL, because the
            // comparison is not true for NULL.
            sb.AppendLine("WHERE CT.TelepulesNev LIKE @telepulesNev AND U.VegzettsegID>0");
            sb.AppendLine("");
            sb.AppendLine("SELECT * FROM @eredTable");


            SqlCommand cmd = con.CreateCommand();

            cmd.CommandText = sb.ToString();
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
            // The connection is already open, so Fill leaves it open, and the Close below returns
            // it to the closed state.
            da.Fill(EredTabla);
            con.Close();
        }

    }




}
