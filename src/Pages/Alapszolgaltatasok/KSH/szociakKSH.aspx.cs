/*
 * Writes one section of a yearly statistical report for the institution or site picked on the
 * page. The section is chosen by tablaNev: "E" writes header text read from the institution and
 * site tables, and "F1.1", "F1.2", "F2", "F3" and "F4" count rows of a DataTable that StatTableF
 * fills for the chosen year and site. Every value goes out through ClsStatHSNY, as a string
 * through Stat_HSNYBeiroStr or as a number through Stat_HSNYBeiro. Each write is given the year,
 * settlement name, site id, section name, a letter and a number. The year, site and settlement all
 * come from the page's selector controls, so those must hold valid selections before the method
 * runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using Xceed.Words.NET;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using synoro.Pages.Alapszolgaltatasok.KSH.Class;


namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class szocetkKSH : System.Web.UI.Page
    {
        #region Calculations

        /// <summary>
        /// Runs one section per call, and all queries share the connection passed in. A name that
        /// matches no branch still loads the DataTable and then returns without writing anything.
        /// </summary>
        private void calculateF(string tablaNev, SqlConnection con)
        {
            // One ClsStatHSNY instance over con handles every write in the method and also the
            // StatTableF load below.
            ClsStatHSNY clsStatHSNY = new ClsStatHSNY(con);
            // int.Parse throws if the selected text is not a whole number. Every write below
            // passes ev, as well as using it for the date range.
            int ev = int.Parse(JelentesEveDDDB.SelectedText);
            // For ev = 2023 the range is 2023-01-01 00:00 to 2023-12-31 00:00, and both ends are
            // passed to StatTableF.
            DateTime startTime = new DateTime(ev, 1, 1);
            DateTime endTime = new DateTime(ev, 12, 31);
            // These defaults stay in place when the selectors hold their placeholder values, and
            // they are passed on to every write.
            int telephelyid = 0;
            string telepulesnev = "";
            // Both "0" and "-1" leave telephelyid at 0. The "E" section then writes the
            // institution-level identifier instead of the site block, and StatTableF receives 0.
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
            {
                telephelyid = int.Parse(TelephelyIdDDDB.SelectedValue);
            }
            // Only "0" is treated as no settlement here. When one is chosen, its display text is
            // used rather than its value.
            if (TelepulesIdDDDB.SelectedValue != "0")
            {
                telepulesnev = TelepulesIdDDDB.SelectedText;
            }
            // The header section does not return, so after it the DataTable is still loaded, but
            // no later branch uses it for "E".
            if (tablaNev.Equals("E"))
            {
                // The parameter's Ertek is compared with ModulAzon both here and in the
                // telephelyid == 0 query further down.
                ClsGetDBParam clsGetDBAdding = new ClsGetDBParam("HSNyIntkod");
                // Convert.ToInt32 turns the single cell into the id that the institution query
                // below filters on.
                int intezmenyid = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString($"SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '{clsGetDBAdding.Ertek}' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));    //IntézményID
                StringBuilder sb = new StringBuilder();
                // The column aliases in this SELECT are the exact keys read through dr[...] below,
                // so renaming one means changing both places.
                sb.Append($"SELECT I.Torzsszam TorzsSzam, I.StatFotev FoTev, I.MegyeKod Megye, I.IntezmenyNeve IntNev,");// [TorzsSzam]
                sb.Append(" I.HSZvHRSZ HSZvHRSZ, I.Helyrajziszam Helyrajz, TRIM(CT.IrSzam) IrSzam, CT.TelepulesNev Varos, CU.KozteruletNev Kozter,");
                // In SQL, ' ' + NULL gives NULL, so ISNULL turns each missing part into an empty
                // string. For example, Epulet 'A', Emelet '2' and the other two NULL give " A ép.
                // 2 em.".
                sb.Append(" ISNULL(' '+ TRIM(I.Epulet)+' ép.','')+ISNULL(' '+TRIM(I.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(I.Emelet)+' em.','')+ ISNULL(' '+TRIM(I.Ajto)+' ajtó','') LepcsEmAjto, I.Hazszam Hazszam");
                sb.Append(" FROM Intezmeny AS I");
                // The outer joins keep the institution row even when an address reference has no
                // match. The missing columns then come back as DBNull, and ToString() turns them
                // into empty strings in the writes.
                sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
                sb.Append(" LEFT OUTER JOIN CimOrszag CO ON CO.OrszagID=CT.OrszagID");
                sb.Append(" LEFT OUTER JOIN CimKozterulet CU ON CU.KozteruletID = I.KozterID");
                sb.Append(" LEFT OUTER JOIN CimKozterJellege CKJ ON CKJ.KozJellegID = I.KoztJellegeID");
                sb.Append($" WHERE I.IntezmenyID = {intezmenyid} ");

                DataRow dr = DataBaseFuncClass.RetriveOneRow(sb.ToString(), con);

                // The string writes put TorzsSzam at B/10, FoTev at G/10 and the institution name
                // at B/11, all with the 'S' flag.
                clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["TorzsSzam"].ToString(), 0, "B", 10, 'S');    //torzsszam
                clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["FoTev"].ToString(), 0, "G", 10, 'S');    //fotevekenyseg 
                clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["IntNev"].ToString(), 0, "B", 11, 'S');    //Intezmeny
                try
                {
                    // The stored code is one-based. For example, Megye "1" reads
                    // Szoveg.MegyeKod[0, 0]. A null or non-numeric code makes int.Parse throw, and
                    // a code outside the array makes the index throw.
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", Szoveg.MegyeKod[int.Parse(dr["Megye"].ToString()) - 1, 0], 0, "K", 10, 'S');    //Megye
                }
                catch (Exception)
                {
                    // Any such failure writes an empty string to K/10, so that position is still
                    // set.
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", "", 0, "K", 10, 'S');
                }
                clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["IrSzam"].ToString(), 0, "A", 13, 'S');   //irszam
                clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["Varos"].ToString(), 0, "C", 13, 'S');   //varos
                // A bit column's ToString() gives "True" or "False". DBNull gives "", which is not
                // "False", so a null flag also takes the helyrajzi branch.
                if (dr["HSZvHRSZ"].ToString().Equals("False"))
                {
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["Kozter"].ToString(), 0, "H", 13, 'S'); //kozter
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["LepcsEmAjto"].ToString(), 0, "M", 13, 'S'); //lepcsoKom
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["Hazszam"].ToString(), 0, "N", 13, 'S');//Hazszam

                }
                else
                {
                    // This branch always adds the "Helyrajzi szám: " prefix, even when Helyrajz is
                    // empty, and it blanks M/13 and N/13.
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", "Helyrajzi szám: " + dr["Helyrajz"].ToString(), 0, "H", 13, 'S'); //kozter
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", "", 0, "M", 13, 'S'); //lepcsoKom
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", "", 0, "N", 13, 'S');//Hazszam
                }
                // The builder is reused for the second query, so it has to be cleared first, or
                // the new SQL would be appended to the old one.
                sb.Clear();

                // With no site chosen, only the institution's IntTelephelyAzon is written, and the
                // site address rows 15 and 17 are left untouched.
                if (telephelyid == 0)
                {
                    sb.Append("SELECT IntTelephelyAzon TelephAzon");
                    sb.Append(" FROM Intezmeny");
                    sb.Append(" WHERE ModulAzon = '" + clsGetDBAdding.Ertek + "' ");
                    // dr is overwritten here, so the institution row read above is no longer
                    // available after this point.
                    dr = DataBaseFuncClass.RetriveOneRow(sb.ToString(), con);

                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["TelephAzon"].ToString(), 0, "A", 19, 'S');  //intEgyediTelephelyAzonositoja
                }
                else
                {
                    // The site query uses the same aliases as the institution query, so the
                    // address fields are read with the same dr keys.
                    sb.Append("SELECT T.Telephelyazonosito TelephAzon, T.TelephelyNev TelepNev, T.HSZvHRSZ HSZvHRSZ, T.Helyrajziszam Helyrajz, TRIM(CT.IrSzam) IrSzam, CT.TelepulesNev Varos, CU.KozteruletNev Kozter,");
                    sb.Append(" ISNULL(' '+ TRIM(T.Epulet)+' ép.','')+ISNULL(' '+TRIM(T.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(T.Emelet)+' em.','')+ ISNULL(' '+TRIM(T.Ajto)+' ajtó','') LepcsEmAjto, T.Hazszam Hazszam");
                    sb.Append(" FROM IntezmenyTelephely AS T");
                    sb.Append(" LEFT OUTER JOIN Intezmeny AS I ON I.IntezmenyID = T.IntezmenyID");
                    sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON T.TelepulesID = CT.TelepulesID");
                    sb.Append(" LEFT OUTER JOIN CimOrszag CO ON CO.OrszagID=CT.OrszagID");
                    sb.Append(" LEFT OUTER JOIN CimKozterulet CU ON CU.KozteruletID = T.KozterID");
                    sb.Append(" LEFT OUTER JOIN CimKozterJellege CKJ ON CKJ.KozJellegID = T.KoztJellegeID");
                    sb.Append($" WHERE T.telephelyID = {telephelyid} ");

                    dr = DataBaseFuncClass.RetriveOneRow(sb.ToString(), con);

                    // The site name goes to C/15, and the site address goes to row 17 with the
                    // same letters the institution address uses on row 13.
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["TelepNev"].ToString(), 0, "C", 15, 'S');   //telephelyNev

                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["IrSzam"].ToString(), 0, "A", 17, 'S');   //telephelyiISZ
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["Varos"].ToString(), 0, "C", 17, 'S');   //telephelyiVAROS
                    //HSZVHRSZ
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["Kozter"].ToString(), 0, "H", 17, 'S');   //telephelyiKOZTER
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["LepcsEmAjto"].ToString(), 0, "M", 17, 'S');    //telephelyiLepcsoHazetal
                    // This is the same "False" test as on row 13, and DBNull again leads to the
                    // helyrajzi branch.
                    if (dr["HSZvHRSZ"].ToString().Equals("False"))
                    {
                        clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["Kozter"].ToString(), 0, "H", 17, 'S');   //telephelyiKOZTER
                        clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["LepcsEmAjto"].ToString(), 0, "M", 17, 'S');    //telephelyiLepcsoHazetal
                        clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["Hazszam"].ToString(), 0, "N", 17, 'S');    //telephelyiHAZSZAM
                    }
                    else
                    {
                        // Unlike the institution branch, the prefix is added here only when
                        // Helyrajz is not empty. For example, "" is written as "", while "123/4"
                        // becomes "Helyrajzi szám: 123/4".
                        clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", (dr["Helyrajz"].ToString().Length > 0 ? "Helyrajzi szám: " : "") + dr["Helyrajz"].ToString(), 0, "H", 17, 'S');    //hszvhrsz
                        clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", "", 0, "M", 17, 'S');    //telephelyiLepcsoHazetal
                        clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", "", 0, "N", 17, 'S');    //telephelyiHAZSZAM

                    }
                    // This is the same A/19 position as the institution-level write. Only one of
                    // the two runs per call, depending on telephelyid.
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", dr["TelephAzon"].ToString(), 0, "A", 19, 'S');  //telephelyiEgyediTelephelyAzonositoja
                    // The settlement name goes to I/19, and it is empty when no settlement is
                    // selected.
                    clsStatHSNY.Stat_HSNYBeiroStr(ev, telepulesnev, telephelyid, "E", telepulesnev, 0, "I", 19, 'S');  //telephely Telepuleses
                }

            }

            // The table starts empty and StatTableF fills it for the date range and site. The
            // columns that the queries below read with Field<T> must exist in it.
            DataTable dt = new DataTable();
            clsStatHSNY.StatTableF(startTime, endTime, telephelyid, dt);
            // F1.1 counts rows with JogviszonyID 1 where ReszMunkaidos is false, one output row
            // per entry of HSNYDolgozo1Tipus.
            if (tablaNev.Equals("F1.1"))
            {
                // ki is the first output row number, be is the index in wsSzamol that holds the
                // grand total, and so is the number argument passed to every write. For example,
                // the third type (i = 2) goes to row 18, and the totals row is ki + siz.
                int ki = 16, be = 18, so = 10;
                double vissza = 0;
                // wsSzamol keeps per-column totals by index, and rsOsszSzamol keeps one running
                // total per type row.
                double[] wsSzamol, rsOsszSzamol;
                int i = 0, siz, tipus = 0;

                // For a two-column array with n rows, Length is 2n and Rank is 2, so siz comes out
                // as n.
                siz = Szoveg.HSNYDolgozo1Tipus.Length / Szoveg.HSNYDolgozo1Tipus.Rank;
                wsSzamol = new double[20];
                rsOsszSzamol = new double[20];

                for (i = 0; i < 20; i++)
                {
                    wsSzamol[i] = rsOsszSzamol[i] = 0;
                }

                for (i = 0; i < siz; i++)
                {
                    // Column 1 of each entry holds the MunkakorID that this row filters on, and
                    // Convert.ToInt32 parses it.
                    tipus = Convert.ToInt32(Szoveg.HSNYDolgozo1Tipus[i, 1]);
                    #region a-f
                    // There is one count per HSNYVegzets entry, and each also requires
                    // VegzettsegID to match and FelsofokuVegzettsegeVan to be true. The letter is
                    // (char)(67 + j), so j = 0 gives 'C' and j = 3 gives 'F'.
                    for (int j = 0; j < Szoveg.HSNYVegzets.Length / Szoveg.HSNYVegzets.Rank; j++)
                    {
                        // Count() counts matching rows, not distinct DolgozoID values, so an id
                        // that appears on two rows counts twice. Field<int> and Field<bool> throw
                        // on a DBNull cell.
                        vissza =
                            dt.AsEnumerable()//a row
                                .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<int>("VegzettsegID") == Convert.ToInt32(Szoveg.HSNYVegzets[j, 1]) && row.Field<bool>("FelsofokuVegzettsegeVan") && !row.Field<bool>("ReszMunkaidos"))
                                .Select(row => row.Field<int>("DolgozoID"))
                                .Count();

                        //Beolvasása 
                        wsSzamol[j] += vissza;
                        // The row total collects the a–f, g, h and i counts. The j through n
                        // counts below are added only to their own column totals.
                        rsOsszSzamol[i] += vissza;
                        // wsSzamol[18] gets every count that also goes into a row total, so in the
                        // end it equals the sum of all rsOsszSzamol entries.
                        wsSzamol[be] += vissza;
                        clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, string.Format("{0}", (char)(67 + j)), ki + i, 'F');//a-f-ig
                    }
                    #endregion
                    #region g., h, i, j, k, l, m
                    //g.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("KozepfokuVegzettsegeVan") && row.Field<bool>("Erettsegi") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[10] += vissza;
                    rsOsszSzamol[i] += vissza;
                    wsSzamol[be] += vissza;
                    // Index 10 matches the letter M, since (char)(67 + 10) is 'M', so the totals
                    // loop writes wsSzamol[10] back to column M.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, $"M", ki + i, 'F');
                    //h.
                    vissza = dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("KozepfokuVegzettsegeVan") && !row.Field<bool>("Erettsegi") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[11] += vissza;
                    rsOsszSzamol[i] += vissza;
                    wsSzamol[be] += vissza;
                    // Index 11 matches N, in the same way as g matches M.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, $"N", ki + i, 'F');
                    //Beolvasása 
                    //i.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("AlapfokuVegzRend") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[12] += vissza;
                    rsOsszSzamol[i] += vissza;
                    wsSzamol[be] += vissza;
                    // Index 12 matches O.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, "O", ki + i, 'F');
                    //j.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[13] += vissza;
                    // From here on, the counts add to wsSzamol[13] through wsSzamol[17] (letters P
                    // to T) but not to rsOsszSzamol[i] or wsSzamol[be].
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, $"P", ki + i, 'F');
                    //k.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && row.Field<bool>("FOKSZ") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[14] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, $"Q", ki + i, 'F');
                    //l.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && row.Field<bool>("OKJ") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[15] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, $"R", ki + i, 'F');
                    //m.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && row.Field<bool>("KOP") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[16] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, $"S", ki + i, 'F');
                    //n.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("Kozfogis") && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[17] += vissza;
                    // Kozfogis is the only flag in the n count. It is still limited to
                    // JogviszonyID 1 and to rows where ReszMunkaidos is false.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", vissza, so, $"T", ki + i, 'F');
                    // The type's row total goes into column B on the same row as its other counts.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", rsOsszSzamol[i], so, "B", ki + i, 'F');

                    #endregion

                }
                // j runs from 0 to 17 and uses the same letter formula as the rows. For example, j
                // = 17 gives (char)84, which is 'T'. Indices the a–f loop never reached stay 0 and
                // are written as 0.
                for (int j = 0; j < be; j++)
                {

                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", wsSzamol[j], so, $"{(char)(67 + j)}", ki + siz, 'F');
                }
                // The grand total, wsSzamol[18], goes into column B of the totals row.
                clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.1", wsSzamol[be], so, "B", ki + siz, 'F');

                // The return stops the method here, so none of the later branches' tests run.
                return;
            }
            else if (tablaNev.Equals("F1.2"))
            {
                #region F1.2
                // F1.2 mirrors F1.1, but every count requires ReszMunkaidos to be true. It also
                // starts at row 6 and passes 11 as the number argument.
                int ki = 6, be = 18, so = 11;

                double vissza = 0;
                double[] wsSzamol, rsOsszSzamol;
                int i = 0, siz, tipus = 0;

                siz = Szoveg.HSNYDolgozo1Tipus.Length / Szoveg.HSNYDolgozo1Tipus.Rank;
                wsSzamol = new double[20];
                rsOsszSzamol = new double[20];
                for (i = 0; i < 20; i++)
                {
                    wsSzamol[i] = rsOsszSzamol[i] = 0;
                }

                for (i = 0; i < siz; i++)
                {
                    tipus = Convert.ToInt32(Szoveg.HSNYDolgozo1Tipus[i, 1]);
                    #region a-f
                    for (int j = 0; j < Szoveg.HSNYVegzets.Length / Szoveg.HSNYVegzets.Rank; j++)
                    {
                        // The only difference from the F1.1 a–f query is that the ReszMunkaidos
                        // test is not negated.
                        vissza =
                         dt.AsEnumerable()//a row
                             .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<int>("VegzettsegID") == Convert.ToInt32(Szoveg.HSNYVegzets[j, 1]) && row.Field<bool>("FelsofokuVegzettsegeVan") && row.Field<bool>("ReszMunkaidos"))
                             .Select(row => row.Field<int>("DolgozoID"))
                             .Count();

                        //Beolvasása 
                        wsSzamol[j] += vissza;
                        rsOsszSzamol[i] += vissza;
                        wsSzamol[be] += vissza;
                        clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"{(char)(67 + j)}", ki + i, 'F');//a-f-ig
                    }
                    #endregion
                    #region g., h, i, j, k, l, m
                    //g.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("KozepfokuVegzettsegeVan") && row.Field<bool>("Erettsegi") && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[10] += vissza;
                    rsOsszSzamol[i] += vissza;
                    wsSzamol[be] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"M", ki + i, 'F');
                    //h.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("KozepfokuVegzettsegeVan") && !row.Field<bool>("Erettsegi") && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[11] += vissza;
                    rsOsszSzamol[i] += vissza;
                    wsSzamol[be] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"N", ki + i, 'F');
                    //Beolvasása 
                    //i.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("AlapfokuVegzRend") && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[12] += vissza;
                    rsOsszSzamol[i] += vissza;
                    wsSzamol[be] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, "O", ki + i, 'F');
                    //j.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[13] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"P", ki + i, 'F');
                    //k.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && row.Field<bool>("FOKSZ") && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[14] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"Q", ki + i, 'F');
                    //l.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && row.Field<bool>("OKJ") && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[15] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"R", ki + i, 'F');
                    //m.
                    vissza =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 1 && row.Field<bool>("EloirtSzakkRend") && row.Field<bool>("KOP") && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    wsSzamol[16] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"S", ki + i, 'F');
                    //n+o.
                    vissza = rsOsszSzamol[i];
                    // F1.2 has no Kozfogis count, so column T gets the type's row total. As a
                    // result, wsSzamol[17] ends up equal to wsSzamol[18].
                    wsSzamol[17] += vissza;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", vissza, so, $"T", ki + i, 'F');
                    // Column B gets the same row total as T.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", rsOsszSzamol[i], so, $"B", ki + i, 'F');

                    #endregion

                }
                for (int j = 0; j < be; j++)
                {

                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", wsSzamol[j], so, $"{(char)(67 + j)}", ki + siz, 'F');
                }
                clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F1.2", wsSzamol[be], so, "B", ki + siz, 'F');

                // The return ends the method after the F1.2 totals row.
                return;
                #endregion
            }
            else if (tablaNev.Equals("F2"))
            {
                #region F2
                // cs1 is the current count, cs2 is the row sum of the C and D counts, and cs3 is
                // the column F total across all rows.
                int cs1 = 0, cs2 = 0, cs3 = 0;
                // In this section ki (12) is passed where the F1 sections pass so, and so + i
                // gives the row number, starting at 5.
                int ki = 12, so = 5;

                // or[0] and or[1] collect the column C and column D totals for the summary row.
                int[] or = new int[2];

                // siz is computed with the same Length / Rank rule as in F1, and column 1 of each
                // tabla_F2 entry is parsed as the MunkakorID.
                for (int i = 0, siz = tabla_F2.Length / tabla_F2.Rank; i < siz; i++)
                {
                    // cs2 is reset for every row because it feeds the row's E value. cs3 is not
                    // reset, so it builds up over all rows.
                    cs2 = 0;
                    int tipus = Convert.ToInt32(tabla_F2[i, 1]);

                    #region Dolgozo1
                    //a.
                    cs1 =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 5 && !row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    cs2 += cs1;
                    // This adds the C count, which covers rows where ReszMunkaidos is false, into
                    // the summary.
                    or[0] += cs1;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F2", cs1, ki, $"C", so + i, 'I');
                    //b.
                    cs1 =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 5 && row.Field<bool>("ReszMunkaidos"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    cs2 += cs1;
                    // This adds the D count, which covers rows where ReszMunkaidos is true, into
                    // the summary.
                    or[1] += cs1;
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F2", cs1, ki, $"D", so + i, 'I');
                    //c.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F2", cs2, ki, $"E", so + i, 'I');

                    //h.
                    cs1 =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 5 && row.Field<bool>("Kozfogis"))
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();

                    //Beolvasása 
                    cs3 += cs1;
                    // Unlike C and D, the F count does not check ReszMunkaidos, so a matching row
                    // counts here whatever that flag holds.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F2", cs1, ki, "F", so + i, 'I');
                    #endregion
                }
                // The summary goes to row 7: i = 0 writes or[0] to C, and i = 1 writes or[1] to D.
                for (int i = 0; i < 2; i++)
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F2", or[i], ki, i == 0 ? "C" : "D", 7, 'I');

                // E on the summary row is the sum of the two totals, which matches the sum of the
                // per-row E values.
                clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F2", or[0] + or[1], ki, "E", 7, 'I');
                clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F2", cs3, ki, "F", 7, 'I');
                #endregion
                // The return ends the method after the F2 summary row.
                return;
            }
            else if (tablaNev.Equals("F3"))
            {
                #region F3
                // cs1 holds each row's count and cs2 their total. cs3 is reused below for a sum of
                // hours.
                int cs1 = 0, cs2 = 0, cs3 = 0;
                int ki = 13, so = 6;
                // The row count is fixed at 4 rather than taken from Dolgozo2TipusKSH, so that
                // array needs at least 4 entries, or the index throws.
                int sz = 4;
                for (int i = 0; i < sz; i++)
                {
                    // Each row takes its MunkakorID from column 1, just as in the other sections.
                    int tipus = Convert.ToInt32(Szoveg.Dolgozo2TipusKSH[i, 1]);

                    //a., b., c.
                    cs1 =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 2)
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();
                    //Beolvasása 
                    cs2 += cs1;
                    // The counts go to column D on rows 6 to 9, and the only filters are the
                    // MunkakorID and JogviszonyID 2.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F3", cs1, ki, $"D", so + i, 'I');

                }
                // The total of the four rows goes to D/5, above them.
                clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F3", cs2, ki, "D", 5, 'I');

                // This sums MunkaorakSzama over rows with MunkakorID 22 and JogviszonyID 2. No
                // matching rows give 0, and a DBNull hour value makes Field<int> throw.
                cs3 = dt.AsEnumerable()
                        .Where(row => row.Field<int>("MunkakorID") == 22 && row.Field<int>("JogviszonyID") == 2)
                        .Select(row => row.Field<int>("MunkaorakSzama"))
                        .Sum();

                // The hour sum goes to D/10, below the four count rows.
                clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F3", cs3, ki, "D", 10, 'I');
                #endregion
            }
            else if (tablaNev.Equals("F4"))
            {
                #region F4
                // cs2 holds each row's count and cs3 builds up their total.
                int cs2 = 0, cs3 = 0;
                int ki = 14;
                // siz again equals the row count of CsGyJDolgozo3Tipus when each entry has two
                // columns.
                int siz = Szoveg.CsGyJDolgozo3Tipus.Length / Szoveg.CsGyJDolgozo3Tipus.Rank;
                for (int i = 0; i < siz; i++)
                {
                    // sor is set to 4 on every pass, so each row lands at 4 + i.
                    int sor = 4;
                    int tipus = Convert.ToInt32(Szoveg.CsGyJDolgozo3Tipus[i, 1]);

                    //a., b., c.
                    cs2 =
                        dt.AsEnumerable()
                            .Where(row => row.Field<int>("MunkakorID") == tipus && row.Field<int>("JogviszonyID") == 3)
                            .Select(row => row.Field<int>("DolgozoID"))
                            .Count();
                    //Beolvasása 
                    cs3 += cs2;

                    // The count of rows with JogviszonyID 3 for this MunkakorID goes to column C.
                    clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F4", cs2, ki, $"C", sor + i, 'I');

                }
                // The total of all the counted rows goes to C/14.
                clsStatHSNY.Stat_HSNYBeiro(ev, telepulesnev, telephelyid, "F4", cs3, ki, "C", 14, 'I');

                #endregion
            }
        }



        #endregion
    }
}
