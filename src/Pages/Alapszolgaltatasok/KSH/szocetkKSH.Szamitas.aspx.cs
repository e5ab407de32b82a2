/*
 * Computes the figures of a statistical report for one selected year and writes each figure into a
 * numbered table cell through ClsStatHSNY.Stat_HSNYBeiro. calculateT reads the year, site and
 * settlement filters from the page dropdowns, then branches on the table name. For "1." and "2.",
 * it loads client rows through StatTable1 into a DataTable and counts distinct UgyfelID values
 * under LINQ filters on dates, gender, age band and care level. For "5.", it calls a stored
 * procedure once per staff type. Each cell is addressed by table name, column letter and row
 * number, and per-row counts are summed into local totals that are written after their rows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.KSH.Class;
using AjaxControlToolkit;
using static synoro.Class.Szoveg;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class szocetkKSH : System.Web.UI.Page
    {
        static string[,] tabla_F2 =
        {
            {"Gazdasági,műszaki,ügyviteli", "11"},
            {"Kisegítő(fizikai)","12"}
        };

        /// <summary>
        /// Age bands as inclusive {lowest, highest} age pairs, one band per row. Tables 1 and 2
        /// loop over its 11 rows (Length 22 divided by Rank 2) and put band i on row offset + i, so
        /// adding or removing a band shifts every row number after it.
        /// </summary>
        static int[,] korok =
        {
            {0,5},
            {6,13},
            {14,17},
            {18,39},
            {40,59},
            {60,64},
            {65,69},
            {70,74},
            {75,79},
            {80,89},
            {90,180}
        };

        static string[,] tabla_1 =
        {
            {  "111","1","-1","-1" },
            {  "111","0","-1","0" },
            {  "111","-1","1","0" },
            {  "113","-1","-1","-1" },
            {  "113","-1","1","-1" }
        };

        /// <summary>
        /// Handles only "1.", "2." and "5.", and each of those branches returns after its own
        /// writes. Any other name falls through and writes nothing.
        /// </summary>
        void calculateT(string tablaNev, SqlConnection con)
        {

            // hsny is built on con, the same connection object that the table 5 stored procedure
            // call uses.
            ClsStatHSNY hsny = new ClsStatHSNY(con);

            // The report year comes from the dropdown text. A non-numeric selection throws
            // FormatException here, before anything is written.
            int jel = int.Parse(JelentesEveDDDB.SelectedText);


            // actYearStart separates clients carried over from new ones, and actYearEnd is the
            // cutoff for clients still active.
            DateTime actYearStart = new DateTime(jel, 1, 1);
            DateTime actYearEnd = new DateTime(jel, 12, 31);
            DateTime lastYearStart = new DateTime(jel - 1, 1, 1);
            DateTime lastYearEnd = new DateTime(jel - 1, 12, 31);

            int actFentId = 0; // feladat ellatošhely id
            string vtelepules = "";


            // Dropdown values "0" and "-1" both mean no single site, which leaves actFentId at 0.
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue!="-1")
                actFentId = int.Parse(TelephelyIdDDDB.SelectedValue);

            // The settlement is passed by its displayed text, not its value. A value of "0" leaves
            // it as an empty string.
            if (TelepulesIdDDDB.SelectedValue != "0")
                vtelepules = TelepulesIdDDDB.SelectedText;

            //AZ 1100-HOZ (feladatellátóhelyek szakmájlagos férőhelyf (személyszám és feladat ütemszám FŐ)) tartozik a KSH széctkezt biztosító
            //111-es szakmacsoportba tartozó feladatellátó helyek!
            // pl. hozzá tartonak jelzőrendszer is, ott a főhe nagyobb mint az alap szolss, ilyenkor csak az alap kerül beírásra, TEHÁT
            // pl. ha 150 fősé válttozik a jelzőrendszer, de az alap szolss marad 140 fős, akkor az 1100 alatt m 140 fő lesz az eredmény
            //női, férfi, és ha az ütemszáma is máshogy módsultam az úgyfelek számához vegylek (pl 20 béntes van, de csak 11 ember igényb veszi)

            int tempDarab, korhatarI, fokero, katSzolgAllo;
            DataTable dt;
            if (tablaNev.Equals("1."))
            {

                korhatarI = 21; // mivel a kor sikélomb szecrint rendeztem dinmausan fókiszámolódnak, akkor a köv helyre keelkeznek írva
                fokero = 1;
                katSzolgAllo = 0; // ez az hogy az összes 11 pedig a kat szolgálatra vonatkozik
                dt = new DataTable();
                // Every table 1 count below comes from this one DataTable. Distinct on UgyfelID
                // keeps a client with several rows from being counted more than once.
                hsny.StatTable1(actYearStart,actYearEnd,vtelepules,actFentId, dt);
                // Row 14 counts clients whose entitlement began before the report year, that is,
                // carried over.
                tempDarab = dt.AsEnumerable()
                .Where(row => row.Field<DateTime>("JogosultsagKezd") < actYearStart)
                .Select(row => row.Field<int>("UgyfelID"))
                .Distinct()
                .Count();
                katSzolgAllo += tempDarab;
                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", 14, 'I');

                // Row 15 counts clients whose entitlement began in the report year or later. After
                // this step katSzolgAllo holds carried plus new.
                tempDarab = dt.AsEnumerable()
                .Where(row => row.Field<DateTime>("JogosultsagKezd") >= actYearStart)
                .Select(row => row.Field<int>("UgyfelID"))
                .Distinct()
                .Count();
                katSzolgAllo += tempDarab;
                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", 15, 'I');

                // Row 16 counts clients whose entitlement ended before year end, or whose
                // termination flag is set with a termination date before year end. They are
                // subtracted so that row 17 holds the closing count; for example, 40 carried, 10
                // new and 5 ended gives 45.
                tempDarab = dt.AsEnumerable()
                .Where(row => row.Field<DateTime>("JogosultsagVege") < actYearEnd || (row.Field<DateTime>("Megsz_HatKelte") < actYearEnd && row.Field<bool>("Megszunt")))
                .Select(row => row.Field<int>("UgyfelID"))
                .Distinct()
                .Count();
                katSzolgAllo -= tempDarab;
                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", 16, 'I');

                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", katSzolgAllo, fokero, "F", 17, 'I');


                // Row 19 comes from a separate query keyed on year end, not from dt.
                tempDarab = hsny.StatTable1Var(actYearEnd,vtelepules, actFentId);

                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", 19, 'I');

                //SQL ben mindké 1-es "neme" ként 1 és 2 esetén ( férfi, nő) koronként feltételkékek meghaározva. 1-es 0-5évig ... 11-es 80... 180 évig lesz.

                tempDarab = katSzolgAllo = 0;
                // Gender 1 writes band rows 21–31 and its total on row 32. korhatarI then becomes
                // 34, so gender 2 writes rows 34–44 and its total on row 45.
                for (int neme = 1; neme < 3; neme++)
                {
                    int nemeOsszesen = 0;

                    for (int i = 0, j = korok.Length / korok.Rank; i < j; i++)
                    {
                        // Bands work by birth year. For report year Y, band {6,13} accepts births
                        // from the start of year Y-13 through the end of year Y-6, meaning clients
                        // who reach ages 6 to 13 during Y. Adjacent bands meet without
                        // overlapping.
                        DateTime DTkortol = actYearStart.AddYears(-1 * korok[i, 1]);
                        DateTime DTkorig = actYearEnd.AddYears(-1 * korok[i, 0]);

                        // Only clients still active at year end are counted. Their entitlement
                        // must not end before year end, and they must either not be terminated or
                        // have a termination date at or after year end.
                        tempDarab = dt.AsEnumerable()
                            .Where(row => row.Field<int>("Neme") == neme && row.Field<DateTime>("JogosultsagVege") >= actYearEnd &&
                            (row.Field<DateTime>("Megsz_HatKelte") >= actYearEnd || !row.Field<bool>("Megszunt")) &&
                            (row.Field<DateTime>("SzulIdo") >= DTkortol && row.Field<DateTime>("SzulIdo") <= DTkorig))
                            .Select(row => row.Field<int>("UgyfelID"))
                            .Distinct()
                            .Count();

                        nemeOsszesen += tempDarab;
                        katSzolgAllo += tempDarab;
                        hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", (korhatarI + i), 'I');
                    }

                    hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", nemeOsszesen, fokero, "F", (korhatarI + 11), 'I');

                    korhatarI = 34;
                }


                // katSzolgAllo was reset to zero and now holds both genders' band counts.
                // korhatarI is still 34 after the loop, so this grand total lands on row 46.
                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", katSzolgAllo, fokero, "F", (korhatarI + 12), 'I');

                // Rows 48 and 51 split clients by AktIngyenHSNY, false on 48 and true on 51. These
                // counts run over all of dt with no year-end activity filter.
                tempDarab = dt.AsEnumerable()
                    .Where(row => !row.Field<bool>("AktIngyenHSNY"))
                    .Select(row => row.Field<int>("UgyfelID"))
                    .Distinct()
                    .Count() ;

                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", 48, 'I');

                tempDarab = dt.AsEnumerable()
                    .Where(row => row.Field<bool>("AktIngyenHSNY"))
                    .Select(row => row.Field<int>("UgyfelID"))
                    .Distinct()
                    .Count();

                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", 51, 'I');

                //lakhatás térítési díj bet
                tempDarab = dt.AsEnumerable()
                    .Where(row => row.Field<bool>("AktVarBentlak"))
                    .Select(row => row.Field<int>("UgyfelID"))
                    .Distinct()
                    .Count();

                // Row 54 counts clients with AktVarBentlak set, again over all of dt.
                hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "1.", tempDarab, fokero, "F", 54, 'I');
                return;
            }


            if ( tablaNev.Equals("2."))
            {


                int korhatarI1 = 29 - 21; //esztétikai meghatározás oka
                fokero = 2;
                DataTable dt2 = new DataTable();

                // Table 2 fills its own DataTable with the same arguments as table 1 and does not
                // reuse dt.
                hsny.StatTable1(actYearStart, actYearEnd, vtelepules, actFentId,dt2);

                //SQL ben mindké 1-es "neme" ként 1 és 2 esetén ( férfi, nő) koronként feltételkékek meghaározva. 1-es 0-5évig ... 11-es 80... 180 évig lesz.
                // és további feltételek :    AktGondozasiSzuks == fok => A B C D leltéplehetősége
                int[] Szuksageil;

                // Seven running sums match columns C to I: indexes 0–3 are care levels 1–4 (C–F),
                // 4 is their sum (G), 5 is HSNYJogcimID 2 (H) and 6 is HSNYJogcimID 1 (I).
                // mindosszesen spans both genders, while Szuksageil is recreated for each gender.
                int[] mindosszesen = new int[7];
                // Gender 1 uses rows 8–18 for bands and row 19 for its totals. Gender 2 uses rows
                // 20–30 and row 31, and row 32 holds both genders.
                for (int neme = 1; neme < 3; neme++)
                {
                    Szuksageil = new int[7];
                    for (int i = 0, j = korok.Length / korok.Rank; i < j; i++)
                    {
                        DateTime DTkortol = actYearStart.AddYears(-1 * korok[i, 1]);
                        DateTime DTkorig = actYearEnd.AddYears(-1 * korok[i, 0]);
                        tempDarab = 0;
                        // Care level fok+1 maps to column 'C'+fok, so level 1 goes to C and level
                        // 4 goes to F.
                        for (int fok = 0; fok < 4; fok++)
                        {
                            katSzolgAllo = 0;
                            // In table 2 a client is active when both the entitlement end and the
                            // termination date are at or after year end. Gender, care level and
                            // birth-year band must also match.
                            katSzolgAllo = dt2.AsEnumerable()
                            .Where(row => row.Field<int>("Neme") == neme && row.Field<int>("AktGondozasiSzuks") == fok+1 &&
                            row.Field<DateTime>("JogosultsagVege") >= actYearEnd &&
                            row.Field<DateTime>("Megsz_HatKelte") >= actYearEnd &&
                            (row.Field<DateTime>("SzulIdo") >= DTkortol && row.Field<DateTime>("SzulIdo") <= DTkorig))
                            .Select(row => row.Field<int>("UgyfelID")).Distinct().Count();

                            Szuksageil[fok] +=  katSzolgAllo;
                            mindosszesen[fok] += katSzolgAllo;
                            tempDarab += katSzolgAllo;

                            hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "2.", katSzolgAllo, fokero, string.Format("{0}", (char)((int)'C' + fok)), korhatarI1 + i, 'I');
                        }

                        // Column G is the sum of the four care-level counts for this band; for
                        // example, 3+2+0+1 gives 6.
                        hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "2.", tempDarab, fokero, "G", korhatarI1 + i, 'I');

                        Szuksageil[4] += tempDarab;
                        mindosszesen[4] += tempDarab;


                        // pszichs din béráltak
                        katSzolgAllo = dt2.AsEnumerable()
                            .Where(row => row.Field<int>("Neme") == neme && row.Field<int>("HSNYJogcimID") == 2 &&
                            row.Field<DateTime>("JogosultsagVege") >= actYearEnd &&
                            row.Field<DateTime>("Megsz_HatKelte") >= actYearEnd &&
                            (row.Field<DateTime>("SzulIdo") >= DTkortol && row.Field<DateTime>("SzulIdo") <= DTkorig))
                            .Select(row => row.Field<int>("UgyfelID")).Distinct().Count();

                        hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "2.", katSzolgAllo, fokero, "H", korhatarI1 + i, 'I');

                        Szuksageil[5] += katSzolgAllo;
                        mindosszesen[5] += katSzolgAllo;

                        // szenzo.. din béráltak száma
                        katSzolgAllo = dt2.AsEnumerable()
                            .Where(row => row.Field<int>("Neme") == neme && row.Field<int>("HSNYJogcimID") == 1 &&
                            row.Field<DateTime>("JogosultsagVege") >= actYearEnd &&
                            row.Field<DateTime>("Megsz_HatKelte") >= actYearEnd &&
                            (row.Field<DateTime>("SzulIdo") >= DTkortol && row.Field<DateTime>("SzulIdo") <= DTkorig))
                            .Select(row => row.Field<int>("UgyfelID")).Distinct().Count();

                        hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "2.", katSzolgAllo, fokero, "I", korhatarI1 + i, 'I');

                        Szuksageil[6] += katSzolgAllo;
                        mindosszesen[6] += katSzolgAllo;


                    }

                    for (int ki = 0; ki < 7; ki++)
                    {
                        // The char arithmetic turns index 0–6 into letters C–I. Per-gender totals
                        // go on row korhatarI1+11.
                        hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "2.", Szuksageil[ki], fokero, string.Format("{0}", (char)((int)'C' + ki)), korhatarI1 + 11, 'I');
                    }
                    korhatarI1 = 41 - 21; //esztétikai meghatározás oka
                }

                for (int ki = 0; ki < 7; ki++)
                {
                    // Grand totals across both genders go on row 32.
                    hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "2.", mindosszesen[ki], fokero, string.Format("{0}", (char)((int)'C' + ki)), 32, 'I');
                }
                return;
            }

            if (tablaNev.Equals("5."))
            {
                int totalAlkalmazott = 0;
                float totalOraAlkalm = 0, fOra = 0;
                int korhatarI2 = 7, fokero2=5;
                // Makes one stored procedure call per row of CsGyJDolgozo4Tipus, passing that
                // row's second column as @TipusID.
                for (int i = 0, j = synoro.Class.Szoveg.CsGyJDolgozo4Tipus.Length / synoro.Class.Szoveg.CsGyJDolgozo4Tipus.Rank; i < j; i++)
                {

                    using (SqlCommand cmd = new SqlCommand("Osap1207Table5", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@EV", jel);
                        cmd.Parameters.AddWithValue("@telephelyID", actFentId);
                        cmd.Parameters.AddWithValue("@TipusID", synoro.Class.Szoveg.CsGyJDolgozo4Tipus[i, 1]);
                        cmd.Parameters.Add("@Fo", SqlDbType.Int);
                        cmd.Parameters["@Fo"].Direction = ParameterDirection.Output;
                        cmd.Parameters.Add("@Ora", SqlDbType.Int);
                        cmd.Parameters["@Ora"].Direction = ParameterDirection.Output;

                        // The connection is opened only for this call and closed right after it.
                        // SqlConnection.Open throws if con is already open, so con must be closed
                        // when this point is reached.
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                        // Output parameters are read after execution. fokero is reused as this
                        // type's headcount, while fokero2 keeps the fixed value 5; the hours
                        // arrive as an int and are stored in a float.
                        fokero = Convert.ToInt32(cmd.Parameters["@Fo"].Value);
                        fOra = Convert.ToInt32(cmd.Parameters["@Ora"].Value);

                        totalAlkalmazott += fokero;
                        totalOraAlkalm += fOra;
                        

                        // Staff type i goes on row 7+i, with the headcount in column C and the
                        // hours in column D.
                        hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "5.", fokero, fokero2, "C", korhatarI2 + i, 'I');
                        hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "5.", fOra, fokero2, "D", korhatarI2 + i, 'I');
                    }
                    // These writes sit inside the loop, so row 13 receives the running totals
                    // after every type. After the last pass they cover all types.
                    hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "5.", totalAlkalmazott, fokero2, "C", 13, 'I');
                    hsny.Stat_HSNYBeiro(jel, vtelepules, actFentId, "5.", totalOraAlkalm, fokero2, "D", 13, 'I');
                    
                }
                return;


            }


        }

    }
}
