/*
 * Computes the cells of the F1.1, F1.1.1, F1.2, F1.2.1, F2, F3 and F4 tables for one JelentesEve,
 * TelephelyID and SzolgalatVagyKozpont value. StatTableF runs one SQL query and keeps its rows in
 * DTered; each row carries the Dolgozo flags, the job-data IDs, a rounded weighted-hours value
 * (ido) and an age (Kora). CalculateF picks one CalcF method, which counts or sums DTered rows in
 * memory. That method passes every cell value, with a column letter and a row number, to
 * Stat_CSGYJBeiro on a StatCsJClass that shares the same connection. StatTableF reads DatumTol and
 * DatumIg, which CalculateF sets, and the CalcF methods read DTered, which only StatTableF fills.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    /// <summary>
    /// Report parameters are settable properties. The caller sets JelentesEve, TelephelyID,
    /// SzolgalatVagyKozpont and TelepulesNev before querying, because the SQL filters and every
    /// Stat_CSGYJBeiro call read them from here rather than taking arguments.
    /// </summary>
    public class ClsCsGyJCalcFtables
    {
        /// <summary>
        /// This is the caller's connection. StatTableF opens it if it is not already open, and
        /// nothing in this class closes or disposes it. myT is built on the same object, so both
        /// share one connection and its state.
        /// </summary>
        private SqlConnection con;
        /// <summary>
        /// Receives every computed cell through Stat_CSGYJBeiro. It is created once in the
        /// constructor, so every table computed by one instance goes through the same StatCsJClass.
        /// </summary>
        private StatCsJClass myT;
        /// <summary>
        /// Holds the StatTableF result: one row per matching job-data row at TelephelyID, not one
        /// per DolgozoID. A Dolgozo with two such rows appears twice, and each LINQ Count() below
        /// sees both. It stays null until StatTableF runs, so any CalcF method called earlier
        /// throws NullReferenceException when it enumerates it.
        /// </summary>
        private System.Data.DataTable DTered;
        //Jelentés éve
        public int JelentesEve { get; set; }
        //Telepelyazonosító
        public int TelephelyID { get; set; }
        //Szolgálat vagy Központ: 1 szolgálat, 0 központ
        public int SzolgalatVagyKozpont { get; set; }
        public string TelepulesId { get; set; }
        /// <summary>
        /// Passed unchanged as the second argument of every Stat_CSGYJBeiro call in this class. It
        /// plays no part in the SQL filters.
        /// </summary>
        public string TelepulesNev { get; set; }
        //------------------------------------------
        public DateTime Jan01 { get; set; }
        /// <summary>
        /// Jan01 and this value are assigned only in CalculateF, to the first and last day of
        /// JelentesEve. They serve only as the source of DatumTol and DatumIg.
        /// </summary>
        public DateTime Dec31 { get; set; }
        public string DatumTol { get; set; }
        public string DatumIg { get; set; }

        /// <summary>
        /// Stores the connection without opening it and builds the StatCsJClass on it. No SQL runs
        /// until StatTableF is called.
        /// </summary>
        public ClsCsGyJCalcFtables(SqlConnection _con)
        {
            con = _con;
            myT = new StatCsJClass(con);
        }

        /// <summary>
        /// Stat tábla adatainak feltöltéséhez szükséges adatok kigyűjtése (összevonó tábla)
        /// </summary>
        public void StatTableF()
        {
            // The query is assembled with AppendLine, which ends each fragment with a newline.
            // Adjacent fragments therefore never run together, even where a fragment starts
            // without a space.
            StringBuilder Query = new StringBuilder();

            Query.AppendLine("SELECT D.DolgozoID");
            Query.AppendLine(",FelsofokuVegzettsegeVan,KozepfokuVegzettsegeVan,AlapfokuVegzRend,EloirtSzakkRend");
            Query.AppendLine(",Erettsegi,OKJ,FOKSZ,KOP");
            Query.AppendLine(",Kozfogis,ReszMunkaidos,JogviszonyID");
            // MunkakorID, TelephelyID and MunkaorakSzama are wrapped in ISNULL(...,0) because the
            // CalcF methods read them with Field<int>, which throws on DBNull. The boolean flag
            // columns have no such guard, so a NULL flag makes the matching Field<bool> read throw
            // InvalidCastException.
            Query.AppendLine(",D.VegzettsegID,ISNULL(MunkakorID,0) AS MunkakorID,ISNULL(DMK.TelephelyID,0)  AS TelephelyID,ISNULL(DMK.MunkaorakSzama,0)  AS MunkaorakSzama");
            // ido is a correlated subquery over all job-data rows of the same Dolgozo at this
            // TelephelyID. Each MunkaorakSzama is multiplied by a factor looked up by Munkarend
            // and divided by 40.0, then the products are summed. Example: 8 hours with Munkarend 1
            // gives 8*5/40 = 1.0, and 20 hours with Munkarend 2 gives 20*1/40 = 0.5, so ido = 1.5.
            Query.AppendLine(",ROUND((SELECT ISNULL( SUM(D2MK.MunkaorakSzama*XX.szorzo/40.0) ,0 ) FROM CsGyJDolgozoMunkakorData AS D2MK");
            // The inline table maps Munkarend 1 to 5.00, 2 to 1.00 and 3 to 0.25. A Munkarend
            // outside 1–3 finds no match, so szorzo is NULL and that row's product is NULL, which
            // SUM ignores. If every product is NULL or there are no rows, ISNULL makes the sum 0.
            Query.AppendLine("LEFT OUTER JOIN (SELECT 1 ID, 5.00 szorzo UNION SELECT 2, 1.00 UNION SELECT 3, 0.25) AS XX ON XX.ID = D2MK.Munkarend");
            // ROUND(...,1) rounds the summed value to one decimal. For example, three rows of 10
            // hours with Munkarend 2 give 0.25 each, 0.75 in total, which rounds to 0.8. The C#
            // code rounds to one decimal once more before adding.
            Query.AppendLine("WHERE D2MK.DolgozoID = D.DolgozoID AND D2MK.TelephelyID=@TelephelyID ),1) AS ido");
            // Kora is DATEDIFF(YEAR) between SzulIdo and @IG, which counts crossed year
            // boundaries, so with @IG on the last day of the year it is that year minus the birth
            // year. A NULL SzulIdo makes the whole expression NULL, ISNULL turns it into 0, and
            // the age bands then put that row in the lowest band.
            Query.AppendLine(", ISNULL(DATEDIFF(YEAR, D.SzulIdo, @IG) - CASE WHEN MONTH(D.SzulIdo) > 12 OR (MONTH(D.SzulIdo) = 12 AND DAY(D.SzulIdo) > 31) THEN 1 ELSE 0 END, 0) AS Kora, D.Neme");
            Query.AppendLine("FROM Dolgozo AS D");
            // The LEFT JOIN produces one row per matching job-data row. Because the WHERE clause
            // repeats the DMK.TelephelyID test, Dolgozo rows with no job data at this TelephelyID
            // have NULL there, fail the comparison and are dropped, so the join acts as an inner
            // join.
            Query.AppendLine("LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DMK ON DMK.DolgozoID = D.DolgozoID AND DMK.TelephelyID=@TelephelyID");
            // Period test: MunkaKezdete strictly before @IG, and MunkaVege strictly after @TOL,
            // with a NULL MunkaVege replaced by a far-future value so open-ended rows pass.
            // Someone starting on the last day or ending on the first day is excluded. SzolgVagyKp
            // must equal the flag, so the two groups never mix.
            Query.AppendLine("WHERE D.SzolgVagyKp = @SzolgalatVagyKozpont AND MunkaKezdete<@IG AND ISNULL(MunkaVege,'2990.12.31')>@TOL AND DMK.TelephelyID=@TelephelyID");

            SqlCommand cmd = con.CreateCommand(); // To create a command
            cmd.CommandText = Query.ToString();
            cmd.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            // AddWithValue infers parameter types from the .NET values, so @TOL and @IG go to the
            // server as strings. SQL Server then has to convert them when comparing them with the
            // date columns.
            cmd.Parameters.AddWithValue("@TOL", DatumTol);
            cmd.Parameters.AddWithValue("@IG", DatumIg);
            cmd.Parameters.AddWithValue("@telephelyID", TelephelyID);
            SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
            // A new DataTable replaces any earlier result, so DTered always reflects the property
            // values of the latest StatTableF call.
            DTered = new System.Data.DataTable();

            // The connection is opened only when not already open, and it stays open afterwards.
            // Fill would otherwise open and close a closed connection itself; because it is opened
            // here, it remains open for the caller and for myT.
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            // 600 seconds, applied to the SelectCommand, which is the same SqlCommand built above.
            // The ido subquery is evaluated once per result row.
            dataAdapter.SelectCommand.CommandTimeout = 600;
            // Fill adds one DataRow per result row, with column names as aliased in the query.
            // Every CalcF method reads these names: ido, Kora, MunkakorID and so on.
            dataAdapter.Fill(DTered);
        }


        /// <summary>
        /// Fills table F1.1 with row counts of DTered rows having JogviszonyID 1 and ReszMunkaidos
        /// false. There is one output row per entry of the DolgozoTipus list chosen by
        /// SzolgalatVagyKozpont, starting at row 16, then a totals row. Each output row gets one
        /// column per HSNYVegzets entry from C onward, plus columns M to T. type1 accumulates
        /// column totals and type2 accumulates row totals.
        /// </summary>
        private void CalcF1_1()
        {
            //Fájlszöveg tábla
            int OroSor = 16;
            // type1[18] holds the grand total written to column B of the totals row. The final
            // loop writes indexes 0–17 as column 'C'+j, so index 10 is column M and index 17 is
            // column T, matching the letters used for the individual cells.
            int utolsoType = 18;
            // Passed as the fifth argument of every Stat_CSGYJBeiro call in this method. The other
            // methods pass 3 (F1.1.1), 4 (F1.2), 5 (F1.2.1) and 6 (F2) in the same position.
            int tablanevFkod = 2;
            double DarabSzam = 0;
            //---------
            double[] type1;
            double[] type2;
            // Number of type rows. For a table with two columns, Length/Rank equals the row count;
            // for example, 7 rows by 2 columns gives 14/2 = 7. The Sz list is used when
            // SzolgalatVagyKozpont is 1 and the Kp list otherwise. Column 1 of each entry holds
            // the MunkakorID to match.
            int munkarendNum = SzolgalatVagyKozpont == 1 ? Szoveg.DolgozoTipusSz.Length / Szoveg.DolgozoTipusSz.Rank : Szoveg.DolgozoTipusKp.Length / Szoveg.DolgozoTipusKp.Rank;
            int tipus = 0;

            // Twenty slots each. type1 uses indexes 0–9 for HSNYVegzets entries, 10–17 for columns
            // M–T and 18 for the grand total. type2 is indexed by the type row k, so more than 20
            // type entries would run past its end.
            type1 = new double[20];
            type2 = new double[20];
            for (int i = 0; i < 20; i++)
                type1[i] = type2[i] = 0;
            // One pass per type entry. Its cells go to row OroSor + k, so the first entry lands on
            // row 16 and the second on row 17.
            for (int k = 0; k < munkarendNum; k++)
            {
                // The same flag that chose the list for munkarendNum chooses it here, so k always
                // indexes the list whose length bounds the loop. Convert.ToInt32 throws if column
                // 1 does not hold a number.
                if (SzolgalatVagyKozpont == 1)
                    tipus = Convert.ToInt32(Szoveg.DolgozoTipusSz[k, 1]);
                else
                    tipus = Convert.ToInt32(Szoveg.DolgozoTipusKp[k, 1]);
                {
                    //A-E // KSH-ban    C-F 
                    for (int vegzett = 0, count = Szoveg.HSNYVegzets.Length / Szoveg.HSNYVegzets.Rank; vegzett < count; vegzett++)
                    {
                        // Counts rows of this MunkakorID with JogviszonyID 1 whose VegzettsegID
                        // equals column 1 of HSNYVegzets entry vegzett, with
                        // FelsofokuVegzettsegeVan set and ReszMunkaidos false. Count() counts
                        // rows, so the Select of DolgozoID does not change the number.
                        DarabSzam =
                          DTered
                          .AsEnumerable()
                          .Where(row => row.Field<int>("MunkakorID") == tipus &&
                                  row.Field<int>("JogviszonyID") == 1 &&
                                  row.Field<int>("VegzettsegID") == Convert.ToInt32(Szoveg.HSNYVegzets[vegzett, 1]) &&
                                  row.Field<bool>("FelsofokuVegzettsegeVan") &&
                                  row.Field<bool>("ReszMunkaidos") == false)
                                  .Select(row => row.Field<int>("DolgozoID"))
                                  .Count();
                        // The same count feeds three totals: the column total type1[vegzett], the
                        // row total type2[k] and the grand total type1[18]. HSNYVegzets must have
                        // at most 10 entries, or an entry index would share slot 10 with column M.
                        type1[vegzett] += DarabSzam;
                        type2[k] += DarabSzam;
                        type1[utolsoType] += DarabSzam;

                        // The column letter is 'C' plus the entry index: entry 0 goes to C, entry
                        // 1 to D, entry 2 to E. The row is OroSor + k.
                        myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, string.Format("{0}", (char)('C' + vegzett)), OroSor + k, 'F', SzolgalatVagyKozpont);
                    }
                }


                //B KSH, G  //Középfokú képesítéssel rendelkező középiskolai érettségivel
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("KozepfokuVegzettsegeVan") &&
                          row.Field<bool>("Erettsegi") &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // KozepfokuVegzettsegeVan with Erettsegi set goes to index 10, column M. Like the
                // HSNYVegzets columns, M, N and O are added to the row total and the grand total.
                type1[10] += DarabSzam;
                type2[k] += DarabSzam;
                type1[utolsoType] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "M", OroSor + k, 'F', SzolgalatVagyKozpont);


                //C KSH, H  //Középfokú képesítéssel rendelkező középiskolai érettségi nélküli
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("KozepfokuVegzettsegeVan") &&
                          row.Field<bool>("Erettsegi") == false &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // KozepfokuVegzettsegeVan with Erettsegi false goes to index 11, column N. The
                // opposite Erettsegi tests make M and N disjoint, so each row with the middle flag
                // counts in exactly one of them.
                type1[11] += DarabSzam;
                type2[k] += DarabSzam;
                type1[utolsoType] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "N", OroSor + k, 'F', SzolgalatVagyKozpont);

                //D KSH I  //Alapfokú vagy felsőfokú képesítést nem igénylő
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("AlapfokuVegzRend") &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // AlapfokuVegzRend rows go to index 12, column O, and into both totals. The filter
                // does not look at the other two flags, so a row with several flags set also
                // appears in the earlier columns and in column B more than once.
                type1[12] += DarabSzam;
                type2[k] += DarabSzam;
                type1[utolsoType] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "O", OroSor + k, 'F', SzolgalatVagyKozpont);
                //E KSH J  //Előírt szakképesítéssel rendelkező
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("EloirtSzakkRend") &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // EloirtSzakkRend rows go to index 13, column P. From here on, each count updates
                // only its own column total in type1, not type2[k] or type1[18], so column B does
                // not include P to T.
                type1[13] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "P", OroSor + k, 'F', SzolgalatVagyKozpont);

                //F KSH K  //előírt szakképesítéssel rendelkező / FOKSZ rendelkezők
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("EloirtSzakkRend") &&
                          row.Field<bool>("FOKSZ") &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // FOKSZ combined with EloirtSzakkRend goes to index 14, column Q, a subset of P. A
                // row with both FOKSZ and OKJ counts once in P and once each in Q and R.
                type1[14] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "Q", OroSor + k, 'F', SzolgalatVagyKozpont);
                //G KSH L  //Előírt szakképesítéssel rendelkező / OKJ
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("EloirtSzakkRend") &&
                          row.Field<bool>("OKJ") &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // OKJ combined with EloirtSzakkRend goes to index 15, column R, again a subset of
                // P that can overlap Q.
                type1[15] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "R", OroSor + k, 'F', SzolgalatVagyKozpont);

                //H KSH M  //Előírt szakképesítéssel rendelkező / KOP
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("EloirtSzakkRend") &&
                          row.Field<bool>("KOP") &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // KOP combined with EloirtSzakkRend goes to index 16, column S.
                type1[16] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "S", OroSor + k, 'F', SzolgalatVagyKozpont);

                //I KSH N  //Közfoglalkoztatásban részt vevő  
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("Kozfogis") &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // Kozfogis rows go to index 17, column T, regardless of any of the qualification
                // flags tested above.
                type1[17] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", DarabSzam, tablanevFkod, "T", OroSor + k, 'F', SzolgalatVagyKozpont);

                //B KSH össz sor =DMMMMZ+C
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", type2[k], tablanevFkod, "B", OroSor + k, 'F', SzolgalatVagyKozpont);
                //----------------
            }
            //Összesen //KSH 34 sor
            for (int j = 0; j < utolsoType; j++)
            {
                // The totals row is OroSor + munkarendNum, directly below the last type row. j
                // runs from 0 to 17, so HSNYVegzets slots with no entry are written as 0. For
                // example, with 3 entries, columns F to L of the totals row receive 0.
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", type1[j], tablanevFkod, string.Format("{0}", (char)('C' + j)), OroSor + munkarendNum, 'F', SzolgalatVagyKozpont);
            }
            //KSH B oszlop
            myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1", type1[utolsoType], tablanevFkod, "B", OroSor + munkarendNum, 'F', SzolgalatVagyKozpont);
        }

        /// <summary>
        /// Fills table F1.1.1 with sums of ido for DTered rows with ReszMunkaidos false. The sums
        /// are split by Neme (1 or 2), by Kora band and by which one of three flags is set. Unlike
        /// F1.1, it does not filter on MunkakorID or JogviszonyID, and it adds rounded ido values
        /// instead of counting rows.
        /// </summary>
        private void CalcF1_1_1()
        {
            //Stat tábla  BD $A$350:$C$355
            int tablanevFkod = 3;
            int munkarendNum = SzolgalatVagyKozpont == 1 ? Szoveg.DolgozoTipusSz.Length / Szoveg.DolgozoTipusSz.Rank : Szoveg.DolgozoTipusKp.Length / Szoveg.DolgozoTipusKp.Rank;

            // Indexes 0–7 are the Neme 1 bands (≤24, 25–39, 40–54, 55–59, 60–64, 65–69, 70–74,
            // above 74) and index 8 is their subtotal. Indexes 9–16 are the same bands for Neme 2,
            // 17 is their subtotal and 18 is the grand total. The second index maps to columns C,
            // D and E.
            double[,] darabszam = new double[19, 3];


            //K sor
            double kOsszC = 0;
            // Running Neme 1 subtotals per column, copied into index 8 after the loop. Every
            // addition to indexes 0–7 is mirrored here, so they equal the sums of those indexes.
            double kOsszD = 0;
            double kOsszE = 0;

            //R sor
            double rOsszC = 0;
            // Running Neme 2 subtotals per column, copied into index 17 after the loop. They
            // mirror every addition to indexes 9–16.
            double rOsszD = 0;
            double rOsszE = 0;

            // Each DTered row adds to at most one cell and one subtotal. A row contributes nothing
            // if its Neme is not 1 or 2, or if the three flags are not set in exactly one of the
            // three tested patterns.
            foreach (System.Data.DataRow dr in DTered.Rows)
            {
                // Only ReszMunkaidos false rows are summed here. CalcF1_2_1 runs the same logic
                // for true.
                if (dr.Field<bool>("ReszMunkaidos") == false)
                {
                    if (dr.Field<int>("Neme") == 1)
                    {
                        // Kora up to 24 goes to index 0, row 4. This includes the 0 that the query
                        // produces when SzulIdo is NULL.
                        if (dr.Field<int>("Kora") <= 24)
                        {
                            // The three patterns have exactly one flag set: only
                            // FelsofokuVegzettsegeVan goes to column C, only
                            // KozepfokuVegzettsegeVan to D, only AlapfokuVegzRend to E. A row with
                            // two flags set, or with none, matches no branch.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                // ido is rounded to one decimal again before adding, and is added
                                // to both the cell and the subtotal. For example, an ido of 1.5
                                // here appears in column C at row 4, at row 12 (index 8) and at
                                // row 22 (index 18).
                                darabszam[0, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[0, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[0, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 25 && dr.Field<int>("Kora") <= 39)
                        {
                            // The bands are tested in ascending order with inclusive bounds. Kora
                            // 25–39 goes to index 1, row 5.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[1, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[1, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[1, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 40 && dr.Field<int>("Kora") <= 54)
                        {
                            // Kora 40–54 goes to index 2, row 6.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[2, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[2, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[2, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 55 && dr.Field<int>("Kora") <= 59)
                        {
                            // Kora 55–59 goes to index 3, row 7.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[3, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[3, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[3, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 60 && dr.Field<int>("Kora") <= 64)
                        {
                            // Kora 60–64 goes to index 4, row 8.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[4, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[4, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[4, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 65 && dr.Field<int>("Kora") <= 69)
                        {
                            // Kora 65–69 goes to index 5, row 9.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[5, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[5, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[5, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 70 && dr.Field<int>("Kora") <= 74)
                        {
                            // Kora 70–74 goes to index 6, row 10.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[6, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[6, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[6, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        // KSH KV
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                      dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                      dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            // A Kora of 75 or more fails every band test and reaches these final
                            // pattern tests, landing at index 7, row 11. The same three flag
                            // patterns apply.
                            darabszam[7, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (
                           dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                      dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                      dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            darabszam[7, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                      dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                      dr.Field<bool>("AlapfokuVegzRend") == true)
                        {
                            darabszam[7, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                    }
                    else if (dr.Field<int>("Neme") == 2)
                    {
                        // Neme 2 uses the same bands shifted by 9 indexes: Kora up to 24 goes to
                        // index 9, row 13.
                        if (dr.Field<int>("Kora") <= 24)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[9, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[9, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[9, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 25 && dr.Field<int>("Kora") <= 39)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[10, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                // Example: a Neme 2 row with Kora 30, only KozepfokuVegzettsegeVan
                                // set and ido 0.8 adds 0.8 here, at index 10 column D (row 14).
                                // Through rOsszD it also adds to row 21 and row 22 of column D.
                                darabszam[10, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[10, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 40 && dr.Field<int>("Kora") <= 54)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[11, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[11, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[11, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 55 && dr.Field<int>("Kora") <= 59)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[12, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[12, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[12, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 60 && dr.Field<int>("Kora") <= 64)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[13, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[13, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[13, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 65 && dr.Field<int>("Kora") <= 69)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[14, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[14, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[14, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 70 && dr.Field<int>("Kora") <= 74)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[15, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                               dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                          dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[15, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                          dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                          dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[15, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        //KSH KV
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                      dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                      dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            // Neme 2 with Kora 75 or more goes to index 16, row 20.
                            darabszam[16, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (
                           dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                      dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                      dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            darabszam[16, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                      dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                      dr.Field<bool>("AlapfokuVegzRend") == true)
                        {
                            darabszam[16, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                    }
                }
            }


            // Indexes 8 and 17 are never touched inside the loop, so assigning the subtotals here
            // loses nothing. Index 18 adds both subtotals; for example, kOsszC 3.5 and rOsszC 2.0
            // give 5.5 in row 22, column C.
            darabszam[8, 0] = kOsszC;
            darabszam[8, 1] = kOsszD;
            darabszam[8, 2] = kOsszE;
            darabszam[17, 0] = rOsszC;
            darabszam[17, 1] = rOsszD;
            darabszam[17, 2] = rOsszE;

            darabszam[18, 0] = kOsszC + rOsszC;
            darabszam[18, 1] = kOsszD + rOsszD;
            darabszam[18, 2] = kOsszE + rOsszE;


            // All 19 × 3 cells are passed, zeros included, with row 4 + i. The rows therefore run
            // from 4 to 22.
            for (int i = 0; i < 19; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    double ertek = darabszam[i, j];
                    short sor = (short)(4 + i);

                    // j selects the column letter: 0 gives C, 1 gives D and 2 gives E.
                    if (j == 0)
                    {
                        myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1.1", ertek, tablanevFkod, "C", sor, 'F', SzolgalatVagyKozpont);
                    }
                    else if (j == 1)
                    {
                        myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1.1", ertek, tablanevFkod, "D", sor, 'F', SzolgalatVagyKozpont);
                    }
                    else
                    {
                        myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.1.1", ertek, tablanevFkod, "E", sor, 'F', SzolgalatVagyKozpont);
                    }
                }
            }

        }


        /// <summary>
        /// Fills table F1.2 from DTered rows with JogviszonyID 1 and ReszMunkaidos true, with rows
        /// starting at 6 and table code 4. It uses the same type rows and HSNYVegzets columns as
        /// F1.1. Columns M–O feed the row total, P–R are EloirtSzakkRend subsets and S counts
        /// Kozfogis. T repeats each row total, so the KOP count of F1.1 has no place here.
        /// </summary>
        private void CalcF1_2()
        {
            int OroSor = 6;
            int utolsoType = 18;
            int tablanevFkod = 4;
            double DarabSzam = 0;
            double[] type1;
            double[] type2;
            // Row count of the type list chosen by SzolgalatVagyKozpont, derived as in CalcF1_1:
            // Length divided by Rank of a two-column table.
            int munkarendNum = SzolgalatVagyKozpont == 1 ? Szoveg.DolgozoTipusSz.Length / Szoveg.DolgozoTipusSz.Rank : Szoveg.DolgozoTipusKp.Length / Szoveg.DolgozoTipusKp.Rank;
            int tipus = 0;

            type1 = new double[20];
            type2 = new double[20];
            for (int i = 0; i < 20; i++)
                type1[i] = type2[i] = 0;

            for (int k = 0; k < munkarendNum; k++)
            {
                if (SzolgalatVagyKozpont == 1)
                    tipus = Convert.ToInt32(Szoveg.DolgozoTipusSz[k, 1]);
                else
                    tipus = Convert.ToInt32(Szoveg.DolgozoTipusKp[k, 1]);
                // One column per HSNYVegzets entry from C onward. The entry count must stay at or
                // below 10 so that these slots do not reach index 10, which is column M.
                for (int vegzett = 0, count = Szoveg.HSNYVegzets.Length / Szoveg.HSNYVegzets.Rank; vegzett < count; vegzett++)
                {
                    // Same filter as the matching count in CalcF1_1, except that ReszMunkaidos
                    // must be true.
                    DarabSzam =
                      DTered
                      .AsEnumerable()
                      .Where(row => row.Field<int>("MunkakorID") == tipus &&
                              row.Field<int>("JogviszonyID") == 1 &&
                              row.Field<int>("VegzettsegID") == Convert.ToInt32(Szoveg.HSNYVegzets[vegzett, 1]) &&
                              row.Field<bool>("FelsofokuVegzettsegeVan") &&
                              row.Field<bool>("ReszMunkaidos"))
                              .Select(row => row.Field<int>("DolgozoID"))
                              .Count();
                    // Adds to the column total, the row total type2[k] and the grand total
                    // type1[18], exactly as in CalcF1_1.
                    type1[vegzett] += DarabSzam;
                    type2[k] += DarabSzam;
                    type1[utolsoType] += DarabSzam;

                    myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, string.Format("{0}", (char)('C' + vegzett)), OroSor + k, 'F', SzolgalatVagyKozpont);

                }

                //B sor
                DarabSzam =
                    DTered
                      .AsEnumerable()
                      .Where(row => row.Field<int>("MunkakorID") == tipus &&
                              row.Field<int>("JogviszonyID") == 1 &&
                              row.Field<bool>("KozepfokuVegzettsegeVan") &&
                              row.Field<bool>("Erettsegi") &&
                              row.Field<bool>("ReszMunkaidos"))
                              .Select(row => row.Field<int>("DolgozoID"))
                              .Count();
                // KozepfokuVegzettsegeVan with Erettsegi set goes to index 10, column M. It is
                // counted in the row and grand totals.
                type1[10] += DarabSzam;
                type2[k] += DarabSzam;
                type1[utolsoType] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, "M", OroSor + k, 'F', SzolgalatVagyKozpont);

                //D ID sor kp
                DarabSzam =
                    DTered
                      .AsEnumerable()
                      .Where(row => row.Field<int>("MunkakorID") == tipus &&
                              row.Field<int>("JogviszonyID") == 1 &&
                              row.Field<bool>("KozepfokuVegzettsegeVan") &&
                              row.Field<bool>("Erettsegi") == false &&
                              row.Field<bool>("ReszMunkaidos"))
                              .Select(row => row.Field<int>("DolgozoID"))
                              .Count();
                // KozepfokuVegzettsegeVan without Erettsegi goes to index 11, column N. It is
                // disjoint from M and counted in both totals.
                type1[11] += DarabSzam;
                type2[k] += DarabSzam;
                type1[utolsoType] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, "N", OroSor + k, 'F', SzolgalatVagyKozpont);

                //E KSH V  //Alapfokú vagy felsőfokú képesítést nem igénylő
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("AlapfokuVegzRend") &&
                          row.Field<bool>("ReszMunkaidos"))
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // AlapfokuVegzRend goes to index 12, column O. It is the last category added to
                // the row total.
                type1[12] += DarabSzam;
                type2[k] += DarabSzam;
                type1[utolsoType] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, "O", OroSor + k, 'F', SzolgalatVagyKozpont);

                //F KSH W  //Előírt szakképesítéssel rendelkező
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("EloirtSzakkRend") &&
                          row.Field<bool>("ReszMunkaidos"))
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // EloirtSzakkRend goes to index 13, column P. This and the following counts update
                // only their own column total.
                type1[13] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, "P", OroSor + k, 'F', SzolgalatVagyKozpont);

                //G KSH X  //előírt szakképesítéssel rendelkező / FOKSZ rendelkezők
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("EloirtSzakkRend") &&
                          row.Field<bool>("FOKSZ") &&
                          row.Field<bool>("ReszMunkaidos"))
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // FOKSZ within EloirtSzakkRend goes to index 14, column Q.
                type1[14] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, "Q", OroSor + k, 'F', SzolgalatVagyKozpont);

                //H KSH Y  //Előírt szakképesítéssel rendelkező / OKJ
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("EloirtSzakkRend") &&
                          row.Field<bool>("OKJ") &&
                          row.Field<bool>("ReszMunkaidos"))
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // OKJ within EloirtSzakkRend goes to index 15, column R. A row may count in both Q
                // and R.
                type1[15] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, "R", OroSor + k, 'F', SzolgalatVagyKozpont);

                //I KSH Z  //Közfoglalkoztatásban részt vevő  
                DarabSzam =
                DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 1 &&
                          row.Field<bool>("Kozfogis") &&
                          row.Field<bool>("ReszMunkaidos"))
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // Kozfogis goes to index 16, column S, independent of the qualification flags.
                type1[16] += DarabSzam;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", DarabSzam, tablanevFkod, "S", OroSor + k, 'F', SzolgalatVagyKozpont);

                //B KSH össz sor =DMMMMZ+C
                type1[17] += type2[k];
                // Column T of each row repeats the row total, and type1[17] accumulates it. For
                // example, rows with totals 3 and 5 give 8 in column T of the totals row, the same
                // as type1[18] in its column B.
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", type2[k], tablanevFkod, "T", OroSor + k, 'F', SzolgalatVagyKozpont);

                // The row total also goes to column B. Row 6 + k is the same row as OroSor + k
                // while OroSor is 6.
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", type2[k], tablanevFkod, "B", 6 + k, 'F', SzolgalatVagyKozpont);
                //----------------
            }
            //Összesen //KSH 34 sor
            for (int j = 0; j < utolsoType; j++)
            {
                // The totals row is 6 + munkarendNum. Indexes 0–17 map to columns C through T,
                // with unused HSNYVegzets slots written as 0.
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", type1[j], tablanevFkod, string.Format("{0}", (char)('C' + j)), OroSor + munkarendNum, 'F', SzolgalatVagyKozpont);
            }
            //KSH B oszlop
            myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2", type1[utolsoType], tablanevFkod, "B", OroSor + munkarendNum, 'F', SzolgalatVagyKozpont);
        }

        /// <summary>
        /// Fills table F1.2.1 with table code 5 using the CalcF1_1_1 logic, restricted to
        /// ReszMunkaidos true rows. The Neme and Kora bands, flag patterns, indexes 0–18 and rows
        /// 4–22 are all the same.
        /// </summary>
        private void CalcF1_2_1()
        {
            //Stat tábla  BD $A$350:$C$355
            int tablanevFkod = 5;
            int munkarendNum = SzolgalatVagyKozpont == 1 ? Szoveg.DolgozoTipusSz.Length / Szoveg.DolgozoTipusSz.Rank : Szoveg.DolgozoTipusKp.Length / Szoveg.DolgozoTipusKp.Rank;
            // Same layout as in CalcF1_1_1: indexes 0–7 and 9–16 are the bands for Neme 1 and Neme
            // 2, 8 and 17 their subtotals and 18 the grand total, with columns C, D and E.
            double[,] darabszam = new double[19, 3];



            //K sor
            double kOsszC = 0;
            double kOsszD = 0;
            double kOsszE = 0;

            //R sor
            double rOsszC = 0;
            double rOsszD = 0;
            double rOsszE = 0;

            foreach (System.Data.DataRow dr in DTered.Rows)
            {
                // Only ReszMunkaidos true rows are summed. Every other row is skipped entirely.
                if (dr.Field<bool>("ReszMunkaidos") == true)
                {
                    if (dr.Field<int>("Neme") == 1)
                    {
                        // Kora up to 24, including 0 for a NULL SzulIdo, goes to index 0, row 4.
                        // The later bands follow the same order as in CalcF1_1_1.
                        if (dr.Field<int>("Kora") <= 24)
                        {
                            // Exactly one of the three flags must be set. It selects column C, D
                            // or E, and any other combination adds nothing.
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[0, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[0, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[0, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 25 && dr.Field<int>("Kora") <= 39)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[1, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[1, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[1, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 40 && dr.Field<int>("Kora") <= 54)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[2, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[2, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[2, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 55 && dr.Field<int>("Kora") <= 59)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[3, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[3, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[3, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 60 && dr.Field<int>("Kora") <= 64)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[4, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[4, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[4, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 65 && dr.Field<int>("Kora") <= 69)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[5, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[5, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[5, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 70 && dr.Field<int>("Kora") <= 74)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[6, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[6, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[6, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        //KSH KV
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                        dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                        dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            // Neme 1 rows with Kora above 74 go to index 7, row 11.
                            darabszam[7, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (
                            dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                        dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                        dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            darabszam[7, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                        dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                        dr.Field<bool>("AlapfokuVegzRend") == true)
                        {
                            darabszam[7, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); kOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                    }
                    else if (dr.Field<int>("Neme") == 2)
                    {
                        // Neme 2 starts at index 9, row 13, for Kora up to 24.
                        if (dr.Field<int>("Kora") <= 24)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[9, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[9, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[9, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 25 && dr.Field<int>("Kora") <= 39)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[10, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[10, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[10, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 40 && dr.Field<int>("Kora") <= 54)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[11, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[11, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[11, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 55 && dr.Field<int>("Kora") <= 59)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[12, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[12, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[12, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 60 && dr.Field<int>("Kora") <= 64)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[13, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[13, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[13, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 65 && dr.Field<int>("Kora") <= 69)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[14, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[14, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[14, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        else if (dr.Field<int>("Kora") >= 70 && dr.Field<int>("Kora") <= 74)
                        {
                            if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[15, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (
                                dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                            dr.Field<bool>("AlapfokuVegzRend") == false)
                            {
                                darabszam[15, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                            else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                            dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                            dr.Field<bool>("AlapfokuVegzRend") == true)
                            {
                                darabszam[15, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                            }
                        }
                        // KSH KV
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == true &&
                        dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                        dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            // Neme 2 rows with Kora above 74 go to index 16, row 20.
                            darabszam[16, 0] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszC += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (
                            dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                        dr.Field<bool>("KozepfokuVegzettsegeVan") == true &&
                        dr.Field<bool>("AlapfokuVegzRend") == false)
                        {
                            darabszam[16, 1] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszD += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                        else if (dr.Field<bool>("FelsofokuVegzettsegeVan") == false &&
                        dr.Field<bool>("KozepfokuVegzettsegeVan") == false &&
                        dr.Field<bool>("AlapfokuVegzRend") == true)
                        {
                            darabszam[16, 2] += Math.Round(Convert.ToDouble(dr["ido"]), 1); rOsszE += Math.Round(Convert.ToDouble(dr["ido"]), 1);
                        }
                    }
                }
            }


            // Subtotals fill indexes 8 (row 12) and 17 (row 21), and their sum fills index 18 (row
            // 22), for each of the three columns.
            darabszam[8, 0] = kOsszC;
            darabszam[8, 1] = kOsszD;
            darabszam[8, 2] = kOsszE;
            darabszam[17, 0] = rOsszC;
            darabszam[17, 1] = rOsszD;
            darabszam[17, 2] = rOsszE;

            darabszam[18, 0] = kOsszC + rOsszC;
            darabszam[18, 1] = kOsszD + rOsszD;
            darabszam[18, 2] = kOsszE + rOsszE;


            // Passes all 57 cells, zeros included, as rows 4 to 22 of columns C, D and E.
            for (int i = 0; i < 19; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    double ertek = darabszam[i, j];
                    short sor = (short)(4 + i);

                    if (j == 0)
                    {
                        myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2.1", ertek, tablanevFkod, "C", sor, 'F', SzolgalatVagyKozpont);
                    }
                    else if (j == 1)
                    {
                        myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2.1", ertek, tablanevFkod, "D", sor, 'F', SzolgalatVagyKozpont);
                    }
                    else
                    {
                        myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F1.2.1", ertek, tablanevFkod, "E", sor, 'F', SzolgalatVagyKozpont);
                    }
                }
            }
        }

        /// <summary>
        /// Fills table F2 with row counts of DTered rows having JogviszonyID 5, one output row per
        /// CsGyJDolgozo5Tipus entry starting at row 5. ReszMunkaidos false goes to column C, true
        /// to D, their sum to E and Kozfogis to F. Column totals go to row 7. These calls pass 'I'
        /// where the F1 methods pass 'F'.
        /// </summary>
        private void CalcF2()
        {
            //Stat tábla 
            int KiksoredmejelDolg = 0;
            int darabszamKi = 0;
            int tablanevFkod = 6;
            int kozfogisOsszeg = 0;
            int[] colOsszeg;
            // First row of the type list: entry k goes to row 5 + k.
            int CalcDbMIN = 5;
            // colOsszeg[0] accumulates column C over all entries and colOsszeg[1] accumulates
            // column D.
            colOsszeg = new int[2];
            // Entry count from Length/Rank of the two-column table. Column 1 of each entry holds
            // the MunkakorID.
            for (int k = 0, count = Szoveg.CsGyJDolgozo5Tipus.Length / Szoveg.CsGyJDolgozo5Tipus.Rank; k < count; k++)
            {
                // Reset for every entry, so column E holds only this entry's C plus D.
                KiksoredmejelDolg = 0;
                int tipus = Convert.ToInt32(Szoveg.CsGyJDolgozo5Tipus[k, 1]);
                //Év eleji munkarend

                //TELJES MUNKAIDŐ
                darabszamKi =
                  DTered
                  .AsEnumerable()
                  .Where(row => row.Field<int>("MunkakorID") == tipus &&
                          row.Field<int>("JogviszonyID") == 5 &&
                          row.Field<bool>("ReszMunkaidos") == false)
                          .Select(row => row.Field<int>("DolgozoID"))
                          .Count();
                // The two filters split the rows on ReszMunkaidos, so C + D covers every
                // JogviszonyID 5 row of this MunkakorID. For example, 4 and 1 give E = 5.
                KiksoredmejelDolg += darabszamKi;
                colOsszeg[0] += darabszamKi;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F2", darabszamKi, tablanevFkod, "C", CalcDbMIN + k, 'I', SzolgalatVagyKozpont);

                //RÉSZ MUNKAIDŐ
                darabszamKi =
              DTered
              .AsEnumerable()
              .Where(row => row.Field<int>("MunkakorID") == tipus &&
                      row.Field<int>("JogviszonyID") == 5 &&
                      row.Field<bool>("ReszMunkaidos"))
                      .Select(row => row.Field<int>("DolgozoID"))
                      .Count();
                KiksoredmejelDolg += darabszamKi;
                colOsszeg[1] += darabszamKi;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F2", darabszamKi, tablanevFkod, "D", CalcDbMIN + k, 'I', SzolgalatVagyKozpont);

                // Column E for this entry: the sum of the two counts just written to C and D.
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F2", KiksoredmejelDolg, tablanevFkod, "E", CalcDbMIN + k, 'I', SzolgalatVagyKozpont);

                // K k oszlop
                darabszamKi =
            DTered
            .AsEnumerable()
            .Where(row => row.Field<int>("MunkakorID") == tipus &&
                    row.Field<int>("JogviszonyID") == 5 &&
                    row.Field<bool>("Kozfogis"))
                    .Select(row => row.Field<int>("DolgozoID"))
                    .Count();
                // Kozfogis is counted regardless of ReszMunkaidos, so column F overlaps C and D
                // and is not part of E.
                kozfogisOsszeg += darabszamKi;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F2", darabszamKi, tablanevFkod, "F", CalcDbMIN + k, 'I', SzolgalatVagyKozpont);
            }

            //Év végi roszad 
            for (int i = 0; i < 2; i++)
            {
                // Totals go to the fixed row 7: column C gets colOsszeg[0] and column D gets
                // colOsszeg[1].
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F2", colOsszeg[i], tablanevFkod, i == 0 ? "C" : "D", 7, 'I', SzolgalatVagyKozpont);
            }

            // E in row 7 is the total of C plus D. F in row 7 is the sum of the per-entry Kozfogis
            // counts.
            myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F2", colOsszeg[0] + colOsszeg[1], tablanevFkod, "E", 7, 'I', SzolgalatVagyKozpont);
            myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F2", kozfogisOsszeg, tablanevFkod, "F", 7, 'I', SzolgalatVagyKozpont);
        }

        /// <summary>
        /// Fills table F3 with row counts of DTered rows having JogviszonyID 2, one per type entry
        /// in column D from row 6. The total goes to row 5, and the summed MunkaorakSzama of
        /// MunkakorID 22 rows goes to row 10. The value 7 is passed where the F1 and F2 methods
        /// pass their table code.
        /// </summary>
        private void CalcF3()
        {
            //Stat tábla 
            int KiksoredmejelDolg = 0;
            int darabszamKi = 0;
            int orasDarab = 0;
            // Type entry k is written to row 6 + k. Column D is fixed for every cell of this
            // table.
            int WhichCol = 6;
            int WhichSor = 7;
            // The loop length comes from CsGyJDolgozo2Tipus, but the MunkakorID comes from row k
            // of Dolgozo2TipusKSH. The latter must have at least as many rows, or the index throws
            // IndexOutOfRangeException.
            for (int k = 0, count = Szoveg.CsGyJDolgozo2Tipus.Length / Szoveg.CsGyJDolgozo2Tipus.Rank; k < count; k++)
            {
                int tipus = Convert.ToInt32(Szoveg.Dolgozo2TipusKSH[k, 1]);
                darabszamKi =
              DTered
              .AsEnumerable()
              .Where(row => row.Field<int>("MunkakorID") == tipus &&
                      row.Field<int>("JogviszonyID") == 2)
                      .Select(row => row.Field<int>("DolgozoID"))
                      .Count();
                // Running total of the DTered counts, written to row 5 after the loop.
                KiksoredmejelDolg += darabszamKi;
                // The DTered count for this entry goes to column D, row 6 + k.
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F3", darabszamKi, WhichSor, "D", WhichCol + k, 'I', SzolgalatVagyKozpont);

                if (Szoveg.CsGyJDolgozo2Tipus[k, 0].ToLower().Equals("önkéntes"))
                {

                    //Külön számolni
                    StringBuilder Query2 = new StringBuilder();
                    Query2.Append("SELECT COUNT(DISTINCT D.DolgozoID) AS CC, ISNULL(SUM(ISNULL(DE.MunkaorakSzama,0)),0) AS MO");
                    Query2.Append(" FROM Dolgozo AS D");
                    Query2.Append(" LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DE ON D.DolgozoID = DE.DolgozoID");
                    Query2.Append(string.Format(" WHERE D.Rontott = 0 AND D.SzolgVagyKp = {0}", SzolgalatVagyKozpont));
                    Query2.Append(string.Format(" AND {0} BETWEEN ISNULL(YEAR(D.MunkaKezdete), '1900') AND ISNULL(YEAR(D.MunkaVege), '2050')", JelentesEve));
                    Query2.Append(" AND DE.MunkakorID = " + Convert.ToInt32(Szoveg.CsGyJDolgozo2Tipus[k, 1]));
                    Query2.Append(string.Format(" AND DE.TelephelyID = {0}", TelephelyID));
                    System.Data.DataRow DR = synoro.Class.DataBaseFuncClass.RetriveOneRow(Query2.ToString(), con);

                    darabszamKi = Convert.ToInt32(DR["CC"]);
                    orasDarab = Convert.ToInt32(DR["MO"]);
                }
                else
                {
                    //Külön számolni
                    StringBuilder Query2 = new StringBuilder();
                    Query2.Append("SELECT COUNT(DISTINCT D.DolgozoID) AS CC");
                    Query2.Append(" FROM Dolgozo AS D");
                    Query2.Append(" LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DE ON D.DolgozoID = DE.DolgozoID");
                    Query2.Append(string.Format(" WHERE D.Rontott = 0 AND D.SzolgVagyKp = {0}", SzolgalatVagyKozpont));
                    Query2.Append(string.Format(" AND {0} BETWEEN ISNULL(YEAR(D.MunkaKezdete), '1900') AND ISNULL(YEAR(D.MunkaVege), '2050')", JelentesEve));
                    Query2.Append(" AND DE.MunkakorID = " + Convert.ToInt32(Szoveg.CsGyJDolgozo2Tipus[k, 1]));
                    Query2.Append(string.Format(" AND DE.telephelyID = {0}", TelephelyID));
                    System.Data.DataRow DR = synoro.Class.DataBaseFuncClass.RetriveOneRow(Query2.ToString(), con);

                    darabszamKi = Convert.ToInt32(DR["CC"]);
                }
            }




            // The total of all per-entry counts goes to row 5, above the per-entry rows.
            myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F3", KiksoredmejelDolg, WhichSor, "D", 5, 'I', SzolgalatVagyKozpont);


            // Sums MunkaorakSzama (0 wherever the query found NULL) over rows with MunkakorID 22
            // and JogviszonyID 2. Sum returns 0 for no rows, so row 10 always gets a number.
            orasDarab =
                        DTered
                        .AsEnumerable()
                        .Where(row => row.Field<int>("MunkakorID") == 22 &&
                                row.Field<int>("JogviszonyID") == 2)
                                .Select(row => row.Field<int>("MunkaorakSzama"))
                                .Sum();

            // 9 + 1 evaluates to row 10.
            myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F3", orasDarab, WhichSor, "D", 9 + 1, 'I', SzolgalatVagyKozpont);
        }

        /// <summary>
        /// Fills table F4 with row counts of DTered rows having JogviszonyID 3, one per
        /// CsGyJDolgozo3Tipus entry in column C, with entry k at row 4 + k. The total goes to row
        /// 14, and the value 8 is passed in the table-code position.
        /// </summary>
        private void CalcF4()
        {
            //Stat tábla 
            int KiksoredmejelDolg = 0;
            int darabszamKi = 0;
            int WhichCol = 4;
            int Whichsor = 8;
            // Entry count from Length/Rank of the two-column table. Column 1 of each entry is the
            // MunkakorID matched against DTered.
            for (int k = 0, count = Szoveg.CsGyJDolgozo3Tipus.Length / Szoveg.CsGyJDolgozo3Tipus.Rank; k < count; k++)
            {
                int tipus = Convert.ToInt32(Szoveg.CsGyJDolgozo3Tipus[k, 1]);
                darabszamKi =
              DTered
              .AsEnumerable()
              .Where(row => row.Field<int>("MunkakorID") == tipus &&
                      row.Field<int>("JogviszonyID") == 3)
                      .Select(row => row.Field<int>("DolgozoID"))
                      .Count();
                // Accumulates the counts for the total row. Every DTered row of a listed
                // MunkakorID with JogviszonyID 3 is counted, with no ReszMunkaidos split.
                KiksoredmejelDolg += darabszamKi;
                myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F4", darabszamKi, Whichsor, "C", WhichCol + k, 'I', SzolgalatVagyKozpont);
            }

            // 8 + 6 is the fixed row 14. It follows the entry rows directly only when the list has
            // ten entries, which occupy rows 4–13.
            myT.Stat_CSGYJBeiro(JelentesEve, TelepulesNev, "F4", KiksoredmejelDolg, Whichsor, "C", 8 + 6, 'I', SzolgalatVagyKozpont);
        }


        /// <summary>
        /// Sets the date properties from JelentesEve and runs the one table method named by
        /// tablaNev. The table methods read DTered, so StatTableF must have filled it, and every
        /// call recomputes the chosen table in full.
        /// </summary>
        public void CalculateF(string tablaNev)
        {

            // new DateTime throws ArgumentOutOfRangeException when JelentesEve is outside 1–9999,
            // before any table is computed.
            Jan01 = new DateTime(JelentesEve, 1, 1); //01.01
            Dec31 = new DateTime(JelentesEve, 12, 31); //12.31
            // The dots in the format are literal. For a JelentesEve of Y the strings are Y.01.01
            // and Y.12.31, with a four-digit year. StatTableF sees these values only if it runs
            // after they are set here.
            DatumTol = Jan01.ToString("yyyy.MM.dd");
            DatumIg = Dec31.ToString("yyyy.MM.dd");

            // Matching is exact and case-sensitive. The two sub-table labels are "F1.1.1." and
            // "F1.2.1." with a trailing dot, while the others have none.
            switch (tablaNev)
            {
                case "F1.1":
                    {
                        CalcF1_1();
                        break;
                    }
                case "F1.1.1.":
                    {
                        CalcF1_1_1();
                        break;
                    }
                case "F1.2":
                    {
                        CalcF1_2();
                        break;
                    }
                case "F1.2.1.":
                    {
                        CalcF1_2_1();
                        break;
                    }

                case "F2":
                    {
                        CalcF2();
                        break;
                    }
                case "F3":
                    {
                        CalcF3();
                        break;
                    }
                case "F4":
                    {
                        CalcF4();
                        break;
                    }
                // Any other tablaNev computes nothing and sends no cell to Stat_CSGYJBeiro, though
                // the date properties above are still updated.
                default:
                    break;
            }
        }
    }
}
