/*
 * Builds SQL query text that fills document templates with a client's personal data, their
 * parents, guardians, trustees, family members and related log entries, then merges query results
 * into a one-row DataTable. Each public query method takes an ID as text, passes it through SqlId
 * and returns a SELECT string for the caller to run. The client-level queries pair
 * IratmintaColumnsUgyfel with the shared IratmintaJoinsUgyfel fragment, because the columns refer
 * to the join aliases. EsetnaploPluszValtozok runs one such query, flattens its rows into a single
 * string and appends it to the first row of the caller's table through AddColumn.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Xml.Serialization;

namespace synoro.Class
{
    /// <summary>
    /// Holds no state except the shared join fragment, so one instance can build any number of
    /// queries in any order.
    /// </summary>
    public class IratmintaSelects
    {
        /// <summary>
        /// Join fragment for every client-level query whose column list comes from
        /// IratmintaColumnsUgyfel; the aliases SZHH, JSZ, UCV, UCVV, UCVL, UCVE and UCVT must stay
        /// in step with that column list. SZHH only matches records that are valid now and not
        /// marked Rontott; a null ErvenyessegVege is replaced by a fixed end date so that
        /// open-ended records still pass the BETWEEN test. If a client has more than one live
        /// address of the same type, or more than one primary address, the LEFT JOINs return one
        /// result row per combination.
        /// </summary>
        string IratmintaJoinsUgyfel = @"LEFT OUTER JOIN SzeUgyfelHHH as SZHH on SZHH.UgyfelID = U.UgyfelID 
                    AND GETDATE() BETWEEN SZHH.ErvenyessegKezdete AND ISNULL(SZHH.ErvenyessegVege,'2100.12.31') AND SZHH.Rontott = 0
                LEFT OUTER JOIN JogiSzemely as JSZ on JSZ.JogiSzemelyID = SZHH.JogiSzemelyID
                LEFT OUTER JOIn UgyfelCimView as UCV on(u.UgyfelID = UCV.UgyfelID and UCV.CimTipusID = 1 and UCV.Rontott = 0 )
                LEFT OUTER JOIn UgyfelCimView as UCVV on(u.UgyfelID = UCVV.UgyfelID and UCVV.CimTipusID = 2 and UCVV.Rontott = 0 )
                LEFT OUTER JOIn UgyfelCimView as UCVL on(u.UgyfelID = UCVL.UgyfelID and UCVL.CimTipusID = 3 and UCVL.Rontott = 0 ) 
                LEFT OUTER JOIn UgyfelCimView as UCVE on(u.UgyfelID = UCVE.UgyfelID and UCVE.Elsodleges = 1 and UCVE.Rontott = 0 )
                LEFT OUTER JOIn UgyfelCimView as UCVT on(u.UgyfelID = UCVT.UgyfelID and UCVT.CimTipusID = 5 and UCVT.Rontott = 0 )

                ";

        /// <summary>
        /// Turns the incoming ID text into a number literal that is spliced into every query in
        /// this class.
        /// </summary>
        string SqlId(string id)
        {
            long szam;
            // long.TryParse accepts an optional sign and surrounding whitespace, so " 0042 "
            // becomes "42". A null, empty or non-numeric value fails the parse.
            if (long.TryParse(id, out szam)) {
                return szam.ToString();
            }
            // A failed parse yields the SQL keyword NULL. With standard null handling, "= NULL" is
            // never true, so the query comes back with no rows instead of being invalid SQL.
            return "NULL";
        }

        /// <summary>
        /// Returns the SELECT column list for one client. It only works together with
        /// IratmintaJoinsUgyfel (aliases SZHH, JSZ and the UCV* address joins) and a client view
        /// aliased U.
        /// </summary>
        string IratmintaColumnsUgyfel(int szolgVKp) {
            // Age is DATEDIFF in years minus one when this year's birthday is still ahead. For
            // example, with a birthday in June and today in March, a year difference of 18 gives
            // 17. NEME uses that age to choose a label: under 18 gives the child form and 17 or
            // more the adult form. A Neme value other than 1 or 2, or a null SzulIdo, gives NULL.
            // Each address column joins street, optional extra text and district; a null street or
            // district makes the whole column NULL.
            string s = @"u.titulus as Titulus, U.Vez_nev as FVHV, U.uto_nev as FVHK , U.BeszeltNyelv as B_NYELV, U.KellTolmacs as TOLMACS, U.UgyfelNev AS FVH ,U.Vez_Nev_Mod as MFVHV, U.Uto_Nev_Mod as MFVHU, U.Vez_Nev_Mod + ' ' + U.Uto_Nev_Mod as MFVH, U.NevModDate as MOD_DH, U.JOGALLAS , U.SzulIdoS as SZUL_DH , U.SzulHelyNev as SZUL_HH , U.AnyjaVezNev as ANVHV ,U.AnyjaUtonev as ANVHK
            ,U.AnyjaNeve AS ANVH , U.Leanykoriveznev as LNVHV , U.LeanykoriUtonev as LNVHK,U.LanykoriNev AS LNVH , (CASE WHEN U.Neme = 1 and (DATEDIFF(year, U.SzulIdo, getdate()) - CASE WHEN DATEADD(year, DATEDIFF(year, U.SzulIdo, getdate()), U.SzulIdo) > getdate() THEN 1 ELSE 0 END) < 18 THEN 'Fiú' WHEN U.Neme = 1 and (DATEDIFF(year, U.SzulIdo, getdate()) - CASE WHEN DATEADD(year, DATEDIFF(year, U.SzulIdo, getdate()), U.SzulIdo) > getdate() THEN 1 ELSE 0 END) > 17 then 'Férfi' WHEN U.Neme = 2 and (DATEDIFF(year, U.SzulIdo, getdate()) - CASE WHEN DATEADD(year, DATEDIFF(year, U.SzulIdo, getdate()), U.SzulIdo) > getdate() THEN 1 ELSE 0 END) < 18 THEN 'Lány' WHEN U.Neme = 2 and (DATEDIFF(year, U.SzulIdo, getdate()) - CASE WHEN DATEADD(year, DATEDIFF(year, U.SzulIdo, getdate()), U.SzulIdo) > getdate() THEN 1 ELSE 0 END) > 17 then 'Nő' END) as NEME
            ,NagykoruS as NV_DH , U.Allampolgarsag AS ALLAMP ,U.Cselekvokepesseg as CSELKG ,U.SzemIgSzam as SZEMIG_SZAM ,u.TAJSzam as TAJH ,U.Skype as SKYPE ,U.Telefon as TEL 
            ,U.EMail as EMAIL ,U.Mobil as MTEL ,U.MoTartJogcime as TARTJOGCIM ,U.Adoszam as ADOSZH ,U.CsaladiAllapot as CSALADI_ALLAPOT ,DATEDIFF(year, U.SzulIdo, getdate()) - CASE WHEN DATEADD(year, DATEDIFF(year, U.SzulIdo, getdate()), U.SzulIdo) > getdate() THEN 1 ELSE 0 END as ELETKOR
            ,U.GazdasagiAkt AS GAZDASAGI_AKTIVITAS ,U.LegmagasabbVegzettseg AS ISKOLAI_VEGZETTSEG
            ,(CASE SZHH.HHv3H WHEN 0 THEN 'hátrányos helyzetű' WHEN 1 THEN 'Halmozottan Hátrányos Helyzetű' END) as HHvHHH
            ,(CASE U.Hajlektalan WHEN 0 THEN 'Nem hajléktalan' WHEN 1 THEN 'Hajléktalan' END) as HAJLN
            ,Convert(varchar(10), SZHH.ErvenyessegVege,120) as HHVEGE
            ,Convert(varchar(10), SZHH.ErvenyessegKezdete,120) as HHKEZD
            ,SZHH.Hatarozatszam HHHAT
            ,SZHH.HatSzamKelte HHHATKELT
            ,JSZ.Nev as JOGSZEM
            ,UCVE.ugyfelcim +' '+ ISNULL(UCVE.OttTartMin2, '') + ' ' + UCVE.KERULET as ELSODLEGES_CIM
            ,UCV.ugyfelcim +' '+ ISNULL(UCV.OttTartMin2, '')  + ' ' + UCV.KERULET as ERT_CIM
            ,UCVV.ugyfelcim +' '+ ISNULL(UCVV.OttTartMin2, '') + ' ' + UCVV.KERULET as ALLANDO_CIM
            ,UCVL.ugyfelcim +' '+ ISNULL(UCVL.OttTartMin2, '') + ' ' + UCVL.KERULET as TARTOZKODASI_HELY
            ,UCVT.ugyfelcim +' '+ ISNULL(UCVT.OttTartMin2, '') + ' ' + UCVT.KERULET as TENY_TARTOZKODASI_HELY
            ";
            // szolgVKp equal to 1 selects EgyeniAzonosito, and any other value selects
            // EgyeniAzonosito2. Both are aliased EGYENI_AZONOSITO, so templates see one name
            // either way.
            if (szolgVKp == 1) {
                s += ", U.EgyeniAzonosito AS EGYENI_AZONOSITO";
            }
            else {
                s += ",U.EgyeniAzonosito2 AS EGYENI_AZONOSITO";
            }

            return s;
        }

        /// <summary>
        /// Selects one client row by UgyfelID. The address and SZHH joins can still add extra rows,
        /// as noted on the join fragment.
        /// </summary>
        public string CsGyJIratmintaSelectUgyfel(string id, int szolgVKp) {
            string Iratmintaselect = @"Select 
                " + IratmintaColumnsUgyfel(szolgVKp) + @"
                FROM UgyfelViewCsGyJ U
                " + IratmintaJoinsUgyfel + @"
                WHERE U.UgyfelID = "
                + SqlId(id);

            return Iratmintaselect;
        }
        /// <summary>
        /// Finds the mother through the SzulokGyamVagyonkez link with TipusID 1. The WHERE subquery
        /// takes TOP 1 ordered by Aktiv DESC, so an active link wins, but an inactive one is used
        /// when no active one exists. The join to SzGyVK requires Aktiv = 1, so for an
        /// inactive-only mother the two parental-rights columns come out as ''. Every output is
        /// wrapped in ISNULL, so missing data gives empty text or 'Nincs ' rather than NULL.
        /// </summary>
        public string UgyfelAnyja(string id)
        {
            // The client ID is spliced in twice: once in the join condition and once in the
            // subquery. ANYA_ADATOK ends with CHAR(11), the same separator that
            // EsetnaploPluszValtozok puts between multiple values.
            string Iratmintaselect = @"Select ISNULL(U.UgyfelNev,'') AS ANYA_FVH , ISNULL(U.SzulIdoS,'') as ANYA_SZUL_DH , ISNULL(U.SzulHelyNev,'') as ANYA_SZUL_HH ,'Anya: ' + ISNULL(U.UgyfelNev,'') + ' Címe: ' + ISNULL(UCVE.ugyfelcim,'') + ' Tel: ' + ISNULL(U.Telefon,'Nincs ') + ',Email: ' +ISNULL(U.EMail,'Nincs ') + ',Mobil: ' +ISNULL(U.Mobil,'Nincs ') + CHAR(11) as ANYA_ADATOK,ISNULL(U.AnyjaNeve, '') AS ANYA_ANVH , ISNULL(U.LanykoriNev,'') AS ANYA_LNVH ,ISNULL(U.Allampolgarsag, '') AS ANYA_ALLAMP ,ISNULL(u.TAJSzam,'') as ANYA_TAJH , ('Tel: ' +ISNULL(U.Telefon,'Nincs ') + ',Email: ' +ISNULL(U.EMail,'Nincs ') + ',Mobil: ' +ISNULL(U.Mobil,'Nincs ')) as ANYA_ELERHETOSEG ,ISNULL(UCVE.ugyfelcim,'') + ' ' + ISNULL(UCVE.OttTartMin2, '') as ANYA_ELSODLEGES_CIM ,ISNULL(UCV.ugyfelcim,'') + ' ' + ISNULL(UCV.OttTartMin2, '') as ANYA_ERT_CIM ,ISNULL(UCVV.ugyfelcim,'') + ' ' + ISNULL(UCVV.OttTartMin2, '') as ANYA_ALLANDO_CIM ,ISNULL(UCVL.ugyfelcim,'') + ' ' + ISNULL(UCVL.OttTartMin2, '') as ANYA_TARTOZKODASI_HELY ,ISNULL(UCVTT.ugyfelcim,'') + ' ' + ISNULL(UCVTT.OttTartMin2, '') as ANYA_TENY_TARTOZKODASI_HELY ,ISNULL((CASE SzGyVK.SzuloiJogok WHEN 1 THEN 'Igen' WHEN 0 THEN 'Nem' END),'') as ANYA_GYAK_SZULOI_JOGOT ,ISNULL((CASE SzGyVK.SzuloiJogok WHEN 1 THEN '' ELSE ISNULL(SzGyVK.SzuloiJogokTxt, '') END),'') as ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT FROM UgyfelViewCsGyJ U LEFT OUTER JOIn UgyfelCimView as UCV on(u.UgyfelID = UCV.UgyfelID and UCV.CimTipusID = 1 and UCV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVV on(u.UgyfelID = UCVV.UgyfelID and UCVV.CimTipusID = 2 and UCVV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVL on(u.UgyfelID = UCVL.UgyfelID and UCVL.CimTipusID = 3 and UCVL.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVE on(u.UgyfelID = UCVE.UgyfelID and UCVE.Elsodleges = 1 and UCVE.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVTT on(u.UgyfelID = UCVTT.UgyfelID and UCVTT.CimTipusID = 5 and UCVTT.Rontott = 0) LEFT OUTER JOIN SzulokGyamVagyonkez as SzGyVK on U.ugyfelID = SzGyVK.SzuloID and SzGyVK.TipusID = 1 AND SzGyVK.UgyfelID = "
                + SqlId(id) + @" and SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1"
                + "WHERE U.UgyfelID = (SELECT TOP 1 SzGyVK.SzuloID FROM SzulokGyamVagyonkez SzGyVK WHERE SzGyVK.TipusID = 1 AND SzGyVK.Rontott = 0 AND SzGyVK.UgyfelID = "
                + SqlId(id) + " ORDER BY SzGyVK.Aktiv DESC) ";

            return Iratmintaselect;
        }
        /// <summary>
        /// Same shape as UgyfelAnyja, but for the father link (TipusID 2), with every column
        /// prefixed APA_.
        /// </summary>
        public string UgyfelApa(string id)
        {
            string Iratmintaselect = @"Select ISNULL(U.UgyfelNev, '') AS APA_FVH, ISNULL(U.SzulIdoS, '') as APA_SZUL_DH , ISNULL(U.SzulHelyNev, '') as APA_SZUL_HH ,'Apa: ' + ISNULL(U.UgyfelNev,'') + ' Címe: ' + ISNULL(UCVE.ugyfelcim,'') + ' Tel: ' + ISNULL(U.Telefon,'Nincs ') + ',Email: ' +ISNULL(U.EMail,'Nincs ') + ',Mobil: ' +ISNULL(U.Mobil,'Nincs ') + CHAR(11) as APA_ADATOK,ISNULL(U.AnyjaNeve, '') AS APA_ANVH , ISNULL(U.LanykoriNev,'') AS APA_LNVH, ISNULL(U.Allampolgarsag, '') AS APA_ALLAMP, ISNULL(u.TAJSzam, '') as APA_TAJH , ('Tel: ' + ISNULL(U.Telefon, 'Nincs ') + ',Email: ' + ISNULL(U.EMail, 'Nincs ') + ',Mobil: ' + ISNULL(U.Mobil, 'Nincs ')) as APA_ELERHETOSEG ,ISNULL(UCVE.ugyfelcim, '') + ' ' + ISNULL(UCVE.OttTartMin2, '') as APA_ELSODLEGES_CIM ,ISNULL(UCV.ugyfelcim, '') + ' ' + ISNULL(UCV.OttTartMin2, '') as APA_ERT_CIM ,ISNULL(UCVV.ugyfelcim, '') + ' ' + ISNULL(UCVV.OttTartMin2, '') as APA_ALLANDO_CIM ,ISNULL(UCVL.ugyfelcim, '') + ' ' + ISNULL(UCVL.OttTartMin2, '') as APA_TARTOZKODASI_HELY ,ISNULL(UCVTT.ugyfelcim, '') + ' ' + ISNULL(UCVTT.OttTartMin2, '') as APA_TENY_TARTOZKODASI_HELY ,ISNULL((CASE SzGyVK.SzuloiJogok WHEN 1 THEN 'Igen' WHEN 0 THEN 'Nem' END),'') as APA_GYAK_SZULOI_JOGOT ,ISNULL((CASE SzGyVK.SzuloiJogok WHEN 1 THEN '' ELSE ISNULL(SzGyVK.SzuloiJogokTxt, '') END),'') as APA_MIERT_NEM_GYAK_SZULOI_JOGOT FROM UgyfelViewCsGyJ U LEFT OUTER JOIn UgyfelCimView as UCV on(u.UgyfelID = UCV.UgyfelID and UCV.CimTipusID = 1 and UCV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVV on(u.UgyfelID = UCVV.UgyfelID and UCVV.CimTipusID = 2 and UCVV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVL on(u.UgyfelID = UCVL.UgyfelID and UCVL.CimTipusID = 3 and UCVL.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVE on(u.UgyfelID = UCVE.UgyfelID and UCVE.Elsodleges = 1 and UCVE.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVTT on(u.UgyfelID = UCVTT.UgyfelID and UCVTT.CimTipusID = 5 and UCVTT.Rontott = 0) LEFT OUTER JOIN SzulokGyamVagyonkez as SzGyVK on U.ugyfelID = SzGyVK.SzuloID and SzGyVK.TipusID = 2 AND SzGyVK.UgyfelID = "
                + SqlId(id) + @" and SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1"
                +  "WHERE U.UgyfelID = (SELECT TOP 1 SzGyVK.SzuloID FROM SzulokGyamVagyonkez SzGyVK WHERE SzGyVK.TipusID = 2 AND SzGyVK.Rontott = 0 AND SzGyVK.UgyfelID = "
                + SqlId(id) + " ORDER BY SzGyVK.Aktiv DESC)";

            return Iratmintaselect;
        }
        /// <summary>
        /// Finds the guardian whose link has TipusID 3 and GyamTipus 2 and is active. The WHERE
        /// subquery has no TOP, so it expects at most one such link per client. The join to SzGyVK
        /// matches on GyamGondnokID and GyamTipus only, and the outer DISTINCT collapses identical
        /// rows that the joins produce. GyamJogcim 1 to 3 maps to a text label; other values give
        /// ''.
        /// </summary>
        public string UgyfelGyam(string id)
        {
            string Iratmintaselect = @"Select DISTINCT ISNULL(U.UgyfelNev, '') AS GYAM_FVH, ISNULL(U.SzulIdoS, '') as GYAM_SZUL_DH , ISNULL(U.SzulHelyNev, '') as GYAM_SZUL_HH ,'Gyám: ' + ISNULL(U.UgyfelNev,'') + ' Címe: ' + ISNULL(UCVE.ugyfelcim,'') + ' Tel: ' + ISNULL(U.Telefon,'Nincs ') + ',Email: ' +ISNULL(U.EMail,'Nincs ') + ',Mobil: ' +ISNULL(U.Mobil,'Nincs ') + CHAR(11) as GYAM_ADATOK, ISNULL(U.AnyjaNeve, '') AS GYAM_ANVH , ISNULL(U.LanykoriNev,'') AS GYAM_LNVH , ISNULL(U.Allampolgarsag, '') AS GYAM_ALLAMP, ISNULL(u.TAJSzam, '') as GYAM_TAJH , ('Tel: ' + ISNULL(U.Telefon, 'Nincs ') + ',Email: ' + ISNULL(U.EMail, 'Nincs ') + ',Mobil: ' + ISNULL(U.Mobil, 'Nincs ')) as GYAM_ELERHETOSEG ,ISNULL(UCVE.ugyfelcim, '') + ' ' + ISNULL(UCVE.OttTartMin2, '') as GYAM_ELSODLEGES_CIM ,ISNULL(UCV.ugyfelcim, '') + ' ' + ISNULL(UCV.OttTartMin2, '') as GYAM_ERT_CIM ,ISNULL(UCVV.ugyfelcim, '') + ' ' + ISNULL(UCVV.OttTartMin2, '') as GYAM_ALLANDO_CIM ,ISNULL(UCVL.ugyfelcim, '') + ' ' + ISNULL(UCVL.OttTartMin2, '') as GYAM_TARTOZKODASI_HELY ,ISNULL(UCVTT.ugyfelcim, '') + ' ' + ISNULL(UCVTT.OttTartMin2, '') as GYAM_TENY_TARTOZKODASI_HELY ,ISNULL(CASE SzGyVK.GyamJogcim WHEN 1 THEN 'Egyéb rokon' WHEN 2 THEN 'Nem rokon' WHEN 3 THEN 'Nevelőszülő' END, '') as GYAM_JOGCIM_ROKONSAGI_FOK FROM UgyfelViewCsGyJ U LEFT OUTER JOIn UgyfelCimView as UCV on(u.UgyfelID = UCV.UgyfelID and UCV.CimTipusID = 1 and UCV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVV on(u.UgyfelID = UCVV.UgyfelID and UCVV.CimTipusID = 2 and UCVV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVL on(u.UgyfelID = UCVL.UgyfelID and UCVL.CimTipusID = 3 and UCVL.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVE on(u.UgyfelID = UCVE.UgyfelID and UCVE.Elsodleges = 1 and UCVE.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVTT on(u.UgyfelID = UCVTT.UgyfelID and UCVTT.CimTipusID = 5 and UCVTT.Rontott = 0) LEFT OUTER JOIN SzulokGyamVagyonkez as SzGyVK on U.ugyfelID = SzGyVK.GyamGondnokID and SzGyVK.GyamTipus = 2 AND SzGyVK.UgyfelID = "
                + SqlId(id) + @" and SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1 "
                + "WHERE U.UgyfelID = (SELECT SzGyVK.GyamGondnokID FROM SzulokGyamVagyonkez SzGyVK WHERE SzGyVK.TipusID = 3 AND SzGyVK.Rontott = 0 AND SzGyVK.UgyfelID = "
                + SqlId(id) + " AND SzGyVK.GyamTipus = 2 and SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1) ";

            return Iratmintaselect;
        }
        /// <summary>
        /// Same person data as UgyfelGyam, but for the GyamTipus 1 guardian. There is no join to
        /// the link table, so no legal-basis column is produced. DISTINCT in the subquery lets
        /// several identical links to one person count as a single ID.
        /// </summary>
        public string GyvGyam(string id)
        {
            string Iratmintaselect = @"Select ISNULL(U.UgyfelNev, '') AS GYV_GYAM_FVH, ISNULL(U.SzulIdoS, '') as GYV_GYAM_SZUL_DH , ISNULL(U.SzulHelyNev, '') as GYV_GYAM_SZUL_HH ,'Gyermekvédelmi gyám: ' + ISNULL(U.UgyfelNev,'') + ' Címe: ' + ISNULL(UCVE.ugyfelcim,'') + ' Tel: ' + ISNULL(U.Telefon,'Nincs ') + ',Email: ' +ISNULL(U.EMail,'Nincs ') + ',Mobil: ' +ISNULL(U.Mobil,'Nincs ')+ CHAR(11) as GYV_GYAM_ADATOK, ISNULL(U.AnyjaNeve, '') AS GYV_GYAM_ANVH, ISNULL(U.LanykoriNev,'') AS GYV_GYAM_LNVH , ISNULL(U.Allampolgarsag, '') AS GYV_GYAM_ALLAMP, ISNULL(u.TAJSzam, '') as GYV_GYAM_TAJH , ('Tel: ' + ISNULL(U.Telefon, 'Nincs ') + ',Email: ' + ISNULL(U.EMail, 'Nincs ') + ',Mobil: ' + ISNULL(U.Mobil, 'Nincs ')) as GYV_GYAM_ELERHETOSEG ,ISNULL(UCVE.ugyfelcim, '') + ' ' + ISNULL(UCVE.OttTartMin2, '') as GYV_GYAM_ELSODLEGES_CIM ,ISNULL(UCV.ugyfelcim, '') + ' ' + ISNULL(UCV.OttTartMin2, '') as GYV_GYAM_ERT_CIM ,ISNULL(UCVV.ugyfelcim, '') + ' ' + ISNULL(UCVV.OttTartMin2, '') as GYV_GYAM_ALLANDO_CIM ,ISNULL(UCVL.ugyfelcim, '') + ' ' + ISNULL(UCVL.OttTartMin2, '') as GYV_GYAM_TARTOZKODASI_HELY ,ISNULL(UCVTT.ugyfelcim, '') + ' ' + ISNULL(UCVTT.OttTartMin2, '') as GYV_GYAM_TENY_TARTOZKODASI_HELY FROM UgyfelViewCsGyJ U LEFT OUTER JOIn UgyfelCimView as UCV on(u.UgyfelID = UCV.UgyfelID and UCV.CimTipusID = 1 and UCV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVV on(u.UgyfelID = UCVV.UgyfelID and UCVV.CimTipusID = 2 and UCVV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVL on(u.UgyfelID = UCVL.UgyfelID and UCVL.CimTipusID = 3 and UCVL.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVE on(u.UgyfelID = UCVE.UgyfelID and UCVE.Elsodleges = 1 and UCVE.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVTT on(u.UgyfelID = UCVTT.UgyfelID and UCVTT.CimTipusID = 5 and UCVTT.Rontott = 0) "
                + "WHERE U.UgyfelID = (SELECT DISTINCT SzGyVK.GyamGondnokID FROM SzulokGyamVagyonkez SzGyVK WHERE SzGyVK.TipusID = 3 AND SzGyVK.Rontott = 0 AND SzGyVK.UgyfelID = "
                + SqlId(id) + " AND SzGyVK.GyamTipus = 1 and SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1)";

            return Iratmintaselect;
        }
        /// <summary>
        /// Selects the caretaker linked with TipusID 4. The subquery takes TOP 1 without ORDER BY,
        /// so when several active links exist, which one is used is not fixed. The join to SzGyVK
        /// does not filter on TipusID, so it can also match the same person's other active links;
        /// the outer DISTINCT removes exact duplicate rows only. GondnTipus 1 or 2 maps to a label,
        /// and anything else gives ''.
        /// </summary>
        public string Gondnok(string id)
        {
            string Iratmintaselect = @"Select DISTINCT ISNULL(U.UgyfelNev, '') AS GONDNOK_FVH, ISNULL(U.SzulIdoS, '') as GONDNOK_SZUL_DH , ISNULL(U.SzulHelyNev, '') as GONDNOK_SZUL_HH , ISNULL(U.AnyjaNeve, '') AS GONDNOK_ANVH, ISNULL(U.LanykoriNev, '') AS GONDNOK_LNVH , ISNULL(U.Allampolgarsag, '') AS GONDNOK_ALLAMP, ISNULL(u.TAJSzam, '') as GONDNOK_TAJH , ('Tel: ' + ISNULL(U.Telefon, 'Nincs ') + ',Email: ' + ISNULL(U.EMail, 'Nincs ') + ',Mobil: ' + ISNULL(U.Mobil, 'Nincs ')) as GONDNOK_ELERHETOSEG , ISNULL(UCVE.ugyfelcim, '') + ' ' + ISNULL(UCVE.OttTartMin2, '') as GONDNOK_ELSODLEGES_CIM , ISNULL(UCV.ugyfelcim, '') + ' ' + ISNULL(UCV.OttTartMin2, '') as GONDNOK_ERT_CIM , ISNULL(UCVV.ugyfelcim, '') + ' ' + ISNULL(UCVV.OttTartMin2, '') as GONDNOK_ALLANDO_CIM , ISNULL(UCVL.ugyfelcim, '') + ' ' + ISNULL(UCVL.OttTartMin2, '') as GONDNOK_TARTOZKODASI_HELY , ISNULL(UCVTT.ugyfelcim, '') + ' ' + ISNULL(UCVTT.OttTartMin2, '') as GONDNOK_TENY_TARTOZKODASI_HELY , ISNULL(CASE SzGyVK.GondnTipus WHEN 1 THEN 'Hivatásos gondnok' WHEN 2 THEN 'Eseti gondnok' END, '') as GONDNOK_TIPUSA FROM UgyfelViewCsGyJ U LEFT OUTER JOIn UgyfelCimView as UCV on(u.UgyfelID = UCV.UgyfelID and UCV.CimTipusID = 1 and UCV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVV on(u.UgyfelID = UCVV.UgyfelID and UCVV.CimTipusID = 2 and UCVV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVL on(u.UgyfelID = UCVL.UgyfelID and UCVL.CimTipusID = 3 and UCVL.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVE on(u.UgyfelID = UCVE.UgyfelID and UCVE.Elsodleges = 1 and UCVE.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVTT on(u.UgyfelID = UCVTT.UgyfelID and UCVTT.CimTipusID = 5 and UCVTT.Rontott = 0) LEFT OUTER JOIN SzulokGyamVagyonkez as SzGyVK on U.ugyfelID = SzGyVK.GyamGondnokID AND SzGyVK.UgyfelID = "
                + SqlId(id) + @" and SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1 "
                + "WHERE U.UgyfelID = (SELECT TOP 1 SzGyVK.GyamGondnokID FROM SzulokGyamVagyonkez SzGyVK WHERE SzGyVK.TipusID = 4 AND SzGyVK.Rontott = 0 AND SzGyVK.UgyfelID = "
                + SqlId(id) + " AND SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1) ";

            return Iratmintaselect;
        }

        /// <summary>
        /// Selects the asset manager through the VagyonkID of an active TipusID 5 link. There is no
        /// SzGyVK join, so only personal and address columns are returned.
        /// </summary>
        public string Vagyonkezelo(string id)
        {
            string Iratmintaselect = @"Select ISNULL(U.UgyfelNev, '') AS VKEZELO_FVH, ISNULL(U.SzulIdoS, '') as VKEZELO_SZUL_DH , ISNULL(U.SzulHelyNev, '') as VKEZELO_SZUL_HH , ISNULL(U.AnyjaNeve, '') AS VKEZELO_ANVH, ISNULL(U.LanykoriNev, '') AS VKEZELO_LNVH , ISNULL(U.Allampolgarsag, '') AS VKEZELO_ALLAMP, ISNULL(u.TAJSzam, '') as VKEZELO_TAJH , ('Tel: ' + ISNULL(U.Telefon, 'Nincs ') + ',Email: ' + ISNULL(U.EMail, 'Nincs ') + ',Mobil: ' + ISNULL(U.Mobil, 'Nincs ')) as VKEZELO_ELERHETOSEG ,ISNULL(UCVE.ugyfelcim, '') + ' ' + ISNULL(UCVE.OttTartMin2, '') as VKEZELO_ELSODLEGES_CIM ,ISNULL(UCV.ugyfelcim, '') + ' ' + ISNULL(UCV.OttTartMin2, '') as VKEZELO_ERT_CIM ,ISNULL(UCVV.ugyfelcim, '') + ' ' + ISNULL(UCVV.OttTartMin2, '') as VKEZELO_ALLANDO_CIM ,ISNULL(UCVL.ugyfelcim, '') + ' ' + ISNULL(UCVL.OttTartMin2, '') as VKEZELO_TARTOZKODASI_HELY ,ISNULL(UCVTT.ugyfelcim, '') + ' ' + ISNULL(UCVTT.OttTartMin2, '') as VKEZELO_TENY_TARTOZKODASI_HELY FROM UgyfelViewCsGyJ U LEFT OUTER JOIn UgyfelCimView as UCV on(u.UgyfelID = UCV.UgyfelID and UCV.CimTipusID = 1 and UCV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVV on(u.UgyfelID = UCVV.UgyfelID and UCVV.CimTipusID = 2 and UCVV.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVL on(u.UgyfelID = UCVL.UgyfelID and UCVL.CimTipusID = 3 and UCVL.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVE on(u.UgyfelID = UCVE.UgyfelID and UCVE.Elsodleges = 1 and UCVE.Rontott = 0) LEFT OUTER JOIn UgyfelCimView as UCVTT on(u.UgyfelID = UCVTT.UgyfelID and UCVTT.CimTipusID = 5 and UCVTT.Rontott = 0) WHERE U.UgyfelID = (SELECT DISTINCT SzGyVK.VagyonkID FROM SzulokGyamVagyonkez SzGyVK WHERE SzGyVK.TipusID = 5 AND SzGyVK.UgyfelID = "
                + SqlId(id) + " and SzGyVK.Rontott = 0 AND SzGyVK.Rontott = 0 and SzGyVK.Aktiv = 1)";

            return Iratmintaselect;
        }

        /// <summary>
        /// Returns an incomplete FROM/WHERE fragment: the subquery that finds the client's family
        /// is left open. Each caller must close it with ")", and may put extra conditions before
        /// that bracket. The subquery has no TOP, so it expects the client to live with only one
        /// family (CsaladdalEgyuttEl = 1).
        /// </summary>
        string CsaladiAdatok(string id)
        {
            string CsalTag = @"FROM SzeCsaladTag CsT LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID LEFT OUTER JOIN SzeRokoniAg RA ON CsT.RokoniAgID = RA.RokoniAgID WHERE CsT.CsaladID = (SELECT subCsT.CsaladID FROM SzeCsaladTag subCsT WHERE subCsT.UgyfelID = "
                + SqlId(id) + " and CsaladdalEgyuttEl = 1 ";

            return CsalTag;
        }
        public string CsalTagok(string id)
        {
            // One row per family member, formatted as relation, name and birth date. A null name
            // or birth date makes that member's whole line NULL.
            string CsalTag = @"SELECT (RA.Megnevezes + ': '+ U.UgyfelNev + '  /' + U.SzulIdoS + '/' )as CSAL_TAGOK "
                + CsaladiAdatok(id) + ")";
            return CsalTag;
        }

        public string CsalGyermekekszama(string id)
        {
            // The extra condition lands inside the still-open subquery, where RA refers to the
            // outer row. For a member whose relation is not 'Gyermek', the subquery gives no
            // CsaladID, so that member drops out and only children are counted. LIKE without
            // wildcards matches the whole text only.
            string CsalGyerekekszam = @"SELECT count(*) as CSAL_GYERSZAM "
                + CsaladiAdatok(id) + " and RA.Megnevezes like 'Gyermek')";
            return CsalGyerekekszam;
        }
        public string Csaltagszama(string id)
        {
            // Counts every member of the client's family, including the client, because nothing is
            // appended before the closing bracket.
            string CsalGyerekekszam = @"SELECT count(*) as CSAL_TAGSZAM "
                + CsaladiAdatok(id) + " )";
            return CsalGyerekekszam;
        }

        /// <summary>
        /// Same client columns as CsGyJIratmintaSelectUgyfel, but reached from one CsGyJForgNaplo
        /// entry by NaploID. Style 102 formats dates as yyyy.mm.dd, while the SZHH dates in the
        /// shared columns use style 120 (yyyy-mm-dd).
        /// </summary>
        public string CsGyJIratmintaSelectForgalom(string id, int szolgVKp) {
            string Iratmintaselect = @"Select 
                " + IratmintaColumnsUgyfel(szolgVKp) + @"
                ,convert(varchar(10) ,FN.NaploDatum,102) AS ELLATAS_IGENYBEVETELE_FORGALOM
                ,convert(varchar(10) ,FN.MegszunesDatum,102) AS MEGSZUNES_DATUMA
                ,FN.MegszunesOka as MEGSZUNES_MODJAOKA
                FROM CsGyJForgNaplo FN
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON FN.UgyfelId = U.UgyfelID
                " + IratmintaJoinsUgyfel + @"
                WHERE FN.NaploID = "
                + SqlId(id);

            return Iratmintaselect;
        }

        /// <summary>
        /// Reaches the client from one CsGyJEsetnaplo entry and also pulls dates from its linked
        /// CsGyJForgnaplo entry. KFMOD is a CASE expression generated from a table held in Szoveg.
        /// </summary>
        public string CsGyJIratmintaSelectEset(string id, int szolgVKp) {
            string Iratmintaselect = @"Select 
                " + IratmintaColumnsUgyfel(szolgVKp) + @"
                ,convert(varchar(10) ,EN.NyilvTartKezd,102) AS NYILV_DATUM,convert(varchar(10) ,FN.NaploDatum,102) as FORGN_DH 
                ,convert(varchar(10),EN.ZarasDatuma,102) as ZARAS_DH /*,convert(varchar(10) ,EN.ZarasDatuma,102) AS EGYUTTMUKODESI_MEGSZUNTETES 
                ,convert(varchar(10) ,EN.NyilvTartKezd,102) AS EGYUTTMUKODESI_MEGKOTES*/, CASE EN.KapcsFelvModID ";
            // Each row of the two-dimensional array becomes one WHEN branch: column 1 is inserted
            // as the raw SQL value and column 0 as the quoted label. There is no ELSE, so an
            // unlisted KapcsFelvModID gives NULL. The array needs at least one row, because a CASE
            // with no WHEN is not valid SQL.
            for (int i = 0; i < Szoveg.CsGyJKapcsolatfelvetelModja.GetLength(0); i++) {
                Iratmintaselect = Iratmintaselect + "WHEN " + Szoveg.CsGyJKapcsolatfelvetelModja[i, 1] + " THEN '" + Szoveg.CsGyJKapcsolatfelvetelModja[i, 0] + "' ";
            }
            Iratmintaselect = Iratmintaselect + @" END AS KFMOD 
                FROM CsGyJEsetnaplo EN
                LEFT OUTER JOIN CsGyJForgnaplo FN ON EN.ForgNaploID = FN.NaploID
                LEFT OUTER JOIN UgyfelViewCsGyJ U ON EN.UgyfelID = U.UgyfelID
                " + IratmintaJoinsUgyfel + @"
                WHERE EN.EsetNaploID = "
                + SqlId(id);
            return Iratmintaselect;
        }
        /// <summary>
        /// Follows the case entry back to its CsGyJForgNaplo entry to read the name of the handling
        /// type.
        /// </summary>
        public string ugyt(string id)
        {
            string Ugyintezestipusa = @"SELECT ISNULL(UT.Megnevezes, '') AS FN_UGYINTEZES_TIPUSA_NEV FROM CsGyJForgNaplo as FN LEFT OUTER JOIN CsGyJUgyintezesTipusai as UT ON FN.UgyintezesTipusaID = UT.UgyintezesId LEFT OUTER JOIN CsGyJEsetnaplo AS EN ON FN.NaploID = EN.ForgNaploID WHERE EN.EsetNaploID = " + SqlId(id);

            return Ugyintezestipusa;
        }
        /// <summary>
        /// STRING_AGG returns one row joining every problem of the case's linked log entry with ",
        /// ". The ' Éspedig: ' suffix is added only when Espedig is not null, because concatenating
        /// with NULL gives NULL and ISNULL then replaces it with ''. For example, problems A (no
        /// detail) and B (detail x) give "A, B Éspedig: x" in some order. With no matching
        /// problems, the value is NULL.
        /// </summary>
        public string prob(string id)
        {
            string Problemak = @"SELECT STRING_AGG(PT.Megnevezes+ ISNULL(' Éspedig: '+ FPA.Espedig,''), ', ') as G_PROBLEMA FROM CsGyTCssProblemaTipus as PT JOIN CsGyJForgNaploProblemaAdatok as FPA ON FPA.ProblemaID = PT.ID JOIN CsGyJForgNaplo as FN ON FPA.ForgNaploID = FN.NaploID JOIN CsGyJEsetnaplo as EN ON FN.NaploID = EN.ForgNaploID WHERE EN.EsetNaploID = " + SqlId(id);
            return Problemak;
        }
        /// <summary>
        /// ezvagyaz chooses which column of the inner result is returned: true returns the reporter
        /// description, false the reason text.
        /// </summary>
        public string jelzo(string id, bool ezvagyaz)
        {
            string Jelzoek = null;

            if (ezvagyaz)
            {
                Jelzoek = "SELECT TOP 1 A.JelzoAdatai FROM ";
            }
            else
            {
                Jelzoek = "SELECT TOP 1 A.OKA FROM ";
            }
            // JelzoRTipusa 1 to 3 chooses how the reporter is described; any other value makes
            // JelzoAdatai NULL. Dates are yyyy.mm.dd strings, so sorting them as text is
            // chronological. The UNIONed fallback row carries a datum that sorts below any real
            // date. TOP 1 with ORDER BY datum DESC therefore returns the newest signal, or the
            // fallback text when no live signal exists. UNION also removes duplicate rows.
            Jelzoek = Jelzoek + "(SELECT 'Időpontja: ' + CONVERT(VARCHAR(10), J.Jelzidopontja, 102) + ', Típus: ' + "
                + "CASE J.JelzoRTipusa " +
                "WHEN 1 THEN 'Magánszemély' " +
                "WHEN 2 THEN JTip.Megnevezes " +
                "WHEN 3 THEN 'Anoním jelzés' " +
                "END + ', Adatai: ' + " +
                "CASE J.JelzoRTipusa " +
                "WHEN 1 THEN JelzoAdatai " +
                "WHEN 2 THEN JJ.Nev+ ISNULL(', ' + JJ.KontaktSzemelyTelSzam, '') + ISNULL(', ' + JJ.KontaktSzemelyEmail, '') + ' ' + JJT.Cim " +
                "WHEN 3 THEN 'Anoním jelzés' " +
                "END AS JelzoAdatai, CONVERT(VARCHAR(10), J.Jelzidopontja, 102) as datum, J.JelzTart as OKA FROM CsGyJJelzorJelz AS J LEFT OUTER JOIN CsGyJForgNaplo AS FN " +
                "ON J.NaploID = FN.NaploID LEFT OUTER JOIN JogiSzemely AS JJ ON J.JogiSzemID = JJ.JogiSzemelyID LEFT OUTER JOIN JogiSzemelyTelephelyView AS JJT ON JJT.JogiSzemelyID = JJ.JogiSzemelyID " +
                "LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON JJ.TipusID = JTip.ID WHERE FN.EsetnaploID = " + SqlId(id) + " AND J.Rontott = 0 AND FN.Rontott = 0 " +
                "UNION SELECT 'Nem történt jelzés' as JelzoAdatai, '1900.01.01' as datum, '' as OKA) as A ORDER BY datum DESC";

            return Jelzoek;
        }
        /// <summary>
        /// Can return several rows, one per action on the log entry linked to the given case entry.
        /// A null action text or date makes that row's value NULL.
        /// </summary>
        public string intez(string id)
        {
            string Intezkedesek = @"SELECT + FI.Intezkedes + ' Dátum: ' + CONVERT(VARCHAR(10), FI.Datum, 102) as FNINTDSK FROM CsGyJForgNaploIntezkedesek as FI LEFT OUTER JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FI.ForgNaploID LEFT OUTER JOIN CsGyJEsetnaplo AS EN ON FN.NaploID = EN.ForgNaploID WHERE EN.EsetNaploID = " + SqlId(id);

            return Intezkedesek;
        }

        /// <summary>
        /// Same output as intez, but keyed directly by CsGyJForgNaplo NaploID instead of going
        /// through a case entry.
        /// </summary>
        public string forgintez(string id)
        {
            string Intezkedesek = @"SELECT + FI.Intezkedes + ' Dátum: ' + CONVERT(VARCHAR(10), FI.Datum, 102) as FNINTDSK FROM CsGyJForgNaploIntezkedesek as FI LEFT OUTER JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FI.ForgNaploID WHERE FN.NaploID = " + SqlId(id);

            return Intezkedesek;
        }
        /// <summary>
        /// Returns one row per proposal recorded for the case entry that is not marked Rontott, so
        /// it suits the multi-row mode of EsetnaploPluszValtozok.
        /// </summary>
        public string javaslatTartalma(string id)
        {
            string Javaslat = @"SELECT JT.Megnevezes FROM CsGyJJavaslatHatInt JHI 
                                    LEFT OUTER JOIN CsGyJJavaslatTipusai JT ON JT.JavaslatID = JHI.JavaslatID 
                                    WHERE EsetnaploID = " + SqlId(id) + " AND Rontott = 0";
            return Javaslat;
        }

        /// <summary>
        /// Builds one text line per plan entry of the case. MegoldastSegitok is concatenated
        /// without ISNULL, so when it is null the whole CSEL_TERV line is NULL. The ISNULL-wrapped
        /// parts simply drop out when their column is null. ElsodlegesProblema 1 or 0 adds a label;
        /// other values add ''.
        /// </summary>
        public string cselTervIrat(string id)
        {
            string Csel = @"SELECT 'Dátum:' + CONVERT(VARCHAR(10), CseltervDatum, 102) 
                + ' Problémak megnevezése:' + CASE PD.ElsodlegesProblema WHEN 1 THEN ' Elsődleges probléma:' WHEN 0 THEN ' Nem elsődleges probléma' ELSE '' END + PT.Megnevezes 
                + ' A probléma megoldását segítő:' + MegoldastSegitok 
                + ISNULL(' Személy vállalt feladatai:' + VallaltFeladatok,'') 
                + ISNULL(' A feladatok ellátásának következményeként elérendő cél:' + FeladatokTeljesitese,'')+ISNULL(' A feladat teljesítése (eredeti határideje, a megvalósítás mértéke és időpontja, részleges vagy nemleges teljesítés esetén az okok megnevezése):' + ElerendoCel,'') AS CSEL_TERV
                FROM CsGyJCselTerv CsT
                LEFT OUTER JOIN CsGyJEsetnaploProblemaData PD ON CsT.ProblemaID = PD.ProblemaDataID
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PD.ProblemaID
                WHERE CsT.EsetnaploID = " + SqlId(id) + " AND CsT.Rontott = 0";
            return Csel;
        }

        public string korkapcs(string id)
        {
            // RegiUjUgyfel 1 maps to 'Nem' and 2 to 'Igen'; any other value, or no matching log
            // entry, gives NULL or no row.
            string korkapcstart = @"SELECT CASE FN.RegiUjUgyfel WHEN 1 THEN 'Nem' WHEN 2 THEN 'Igen' END as KORKAPCS  FROM CsGyJForgNaplo as FN LEFT OUTER JOIN CsGyJEsetnaplo AS EN ON FN.NaploID = EN.ForgNaploID WHERE EN.EsetNaploID = " + SqlId(id);
            return korkapcstart;
        }

        /// <summary>
        /// ausz chooses floor area (true) or room count (false), with '0' when the family value is
        /// null. A client in several families gives several rows.
        /// </summary>
        public string alapundszob(string id, bool ausz)
        {
            string alapszobaszam = "SELECT ";
            if (ausz) {
                alapszobaszam = alapszobaszam + "ISNULL(SzCs.Alapterulet, '0') as ALAPT ";
            }else{
                alapszobaszam = alapszobaszam + "ISNULL(SzCs.SzobakSzama, '0') as SZOBASZ ";
            }
            alapszobaszam= alapszobaszam+ " FROM CsGyJForgNaplo as FN LEFT OUTER JOIN SzeCsaladtag as SzCst ON FN.UgyfelId = SzCst.UgyfelID LEFT OUTER JOIN CsGyJEsetnaplo AS EN ON FN.NaploID = EN.ForgNaploID LEFT OUTER JOIN SzeCsalad SzCs ON SzCs.CsaladID = SzCst.CsaladID WHERE EN.EsetNaploID = " + SqlId(id);
            return alapszobaszam;
        }

        /// <summary>
        /// Runs sql, reduces the result to one string, and appends it as a new string column named
        /// valtozonev to the first row of origin. origin must already have a row and must not
        /// already have a column with that name, because DataColumnCollection rejects duplicate
        /// names.
        /// </summary>
        public void EsetnaploPluszValtozok(string valtozonev, string sql, bool oneormore, bool nullable, SqlConnection con, DataTable origin) {
            DataTable tableRe = new DataTable();
            bool kezdmod = false;
            tableRe = DataBaseFuncClass.RetriveWholeTable(sql, con);
            string eredmeny = null;
            // With nullable set and an empty result, a blank row whose first cell is "" is
            // inserted, so Rows[0] exists and the value becomes empty text. Without nullable, an
            // empty result leaves eredmeny null in multi-row mode, and makes the single-value
            // branch's Rows[0] access throw.
            if (nullable && tableRe.Rows.Count < 1 ) {
                DataRow row = tableRe.NewRow();
                tableRe.Rows.InsertAt(row, 0);
                tableRe.Rows[0][0] = "";
            }
            if (oneormore) {
                foreach (DataRow dr in tableRe.Rows) {
                    if (kezdmod) {
                        eredmeny = eredmeny + "\u000B";
                    }
                    eredmeny = eredmeny + dr[valtozonev].ToString();
                    kezdmod = true;
                }
            }
            else {
                // Single-value mode ignores valtozonev and takes the first column of the first
                // row. Any further rows are discarded.
                eredmeny = tableRe.Rows[0][0].ToString();
            }
            // The joined value is passed through HtmlToPlainText before being stored, so HTML
            // markup from stored text does not reach the template.
            eredmeny = Szoveg.HtmlToPlainText(eredmeny);
            AddColumn(origin, valtozonev, eredmeny);
        }
        /// <summary>
        /// Appends a string-typed column and writes data only into the first row; any other rows
        /// get DBNull in the new column. The value goes to index Count - 1, which is the column
        /// just added.
        /// </summary>
        public void AddColumn(DataTable dt, string valt, string data)
        {
            DataColumn col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = valt;
            dt.Columns.Add(col);
            dt.Rows[0][dt.Columns.Count - 1] = data;
        }
    }
}
