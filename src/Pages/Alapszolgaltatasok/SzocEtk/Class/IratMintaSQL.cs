/*
 * Builds the SELECT statement that reads one client's data for document templates, plus two
 * matching arrays: the placeholder names and their labels. Each placeholder is a column alias of
 * the query with "&" in front. IratVariables and IratHelps list their entries in the same order,
 * so entry i of one describes entry i of the other. Honnan picks the source: 1 reads SzeUgyfel
 * directly, while 2 and 3 start from an admission table and add two entitlement date columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.Class
{
    public class IratMintaSQL
    {
        /// <summary>
        /// The column list is the same for every Honnan, and only the FROM part and the two date
        /// columns differ. For a value other than 1, 2 or 3 nothing is appended after the column
        /// list, so the string has no FROM clause.
        /// </summary>
        public string SQLString(int Honnan)
        {
            StringBuilder S = new StringBuilder();

            // TITULUS is the title plus a trailing space, or '' when the title is NULL, so it can
            // stand directly before the name. Dates use style 102, so 7 March 1950 becomes
            // 1950.03.07, and a missing date becomes ''.
            S.Append("SELECT ISNULL(ST.Megnevezes + ' ', '') AS TITULUS,T.Vez_Nev as FVHV,T.Uto_Nev as FVHK,ISNULL(convert(nvarchar(10),T.SzulIdo,102),'') AS SZUL_DH,");
                S.Append("szh.TelepulesNev AS SZUL_HH,szh.Kerulet as KERULET,T.NyugSzam as NYUGSZAM,");
                S.Append("T.AnyjaVezNev as ANVHV,T.AnyjaUtoNev as ANVHK,T.LeanyKoriVezNev as LNVHV,T.LeanykoriUtoNev as LNVHK,T.TAJSzam as TAJH,");
                S.Append("T.SzemIgSzam as SZEMIG_SZAM,T.Telefon as TEL,T.EMail as EMAIL,");
                // The three representative columns come from separate scalar subqueries on
                // KepviseloID. Each yields NULL when the client has no representative, and each
                // needs KepviseloID to match at most one row.
                S.Append("(SELECT KU1.UgyfelNev FROM EtkUgyfelAdatok KU1 WHERE (KU1.UgyfelID = T.KepviseloID)) AS KFVH,");
                S.Append("(SELECT KU2.Telefon FROM EtkUgyfelAdatok KU2 WHERE (KU2.UgyfelID = T.KepviseloID)) AS KTEL,");
                S.Append("(SELECT KU3.EMail FROM EtkUgyfelAdatok KU3 WHERE (KU3.UgyfelID = T.KepviseloID)) AS KEMAIL,");
                // When no citizenship row is joined, the label 'Magyar' is used.
                S.Append("ISNULL(al.Megnevezes,'Magyar') AS ALLAMP,");
                // Addresses are picked by CimTipusID 1, 2, 3 and 5 and by the Elsodleges flag.
                // Each subquery must find at most one row per client, or the statement fails at
                // run time.
                S.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 1) AS ERT_CIM,");
                S.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 2) AS ALLANDO_CIM,");
                S.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 3) AS TARTOZKODASI_HELY,");
                S.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 5) AS TENY_TARTOZKODASI_HELY,");
                S.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.Elsodleges = 1) AS ELSODLEGES_CIM,");
                // Translates the stored ID into text inside SQL. Each row of
                // Szoveg.MoTartozkodasJogcime adds WHEN column 1 THEN column 0, and an ID that
                // matches no row gives NULL.
                S.Append("(CASE MoTartozkodasJogcimID");
                for (int i = 0; i < Szoveg.MoTartozkodasJogcime.GetLength(0);i++ )
                {
                    S.Append(" WHEN '" + Szoveg.MoTartozkodasJogcime[i,1] + "' THEN '" + Szoveg.MoTartozkodasJogcime[i,0] + "'");
                }
                S.Append(" END) AS TARTJOGCIM");
            if (Honnan == 1)
            {
                S.Append(" FROM SzeUgyfel T");
                S.Append(" LEFT OUTER JOIN SzeSzulTelepules szh ON szh.TelepulesID = T.SzulHely");
                S.Append(" LEFT OUTER JOIN SzeAllampolgarsag al ON al.ID = T.AllampolgarsagID");
                S.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = T.TitulusID");
            }
            if (Honnan == 2)
            {
                // For the admission-based sources the two entitlement dates are appended to the
                // column list before FROM. The client is then reached through a LEFT JOIN from EF.
                S.Append(",ISNULL(CONVERT(nvarchar(10),EF.JogosultsagKezd, 102), '') AS ELL_KEZD,ISNULL(CONVERT(nvarchar(10), EF.JogosultsagVege, 102), '') AS ELL_VEGE");
                S.Append(" FROM HSNYFelvetel EF");
                S.Append(" LEFT OUTER JOIN SzeUgyfel T ON T.UgyfelID = EF.UgyfelID");
                S.Append(" LEFT OUTER JOIN SzeSzulTelepules szh ON szh.TelepulesID = T.SzulHely");
                S.Append(" LEFT OUTER JOIN SzeAllampolgarsag al ON al.ID = T.AllampolgarsagID");
                S.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = T.TitulusID");
            }
            if (Honnan == 3)
            {
                S.Append(",ISNULL(CONVERT(nvarchar(10), EF.JogosultsagKezd, 102), '') AS ELL_KEZD,ISNULL(CONVERT(nvarchar(10), EF.JogosultsagVege, 102), '') AS ELL_VEGE");
                S.Append(" FROM EtkezFelvetel EF");
                S.Append(" LEFT OUTER JOIN SzeUgyfel T ON T.UgyfelID = EF.UgyfelID");
                S.Append(" LEFT OUTER JOIN SzeSzulTelepules szh ON (szh.TelepulesID = T.SzulHely)");
                S.Append(" LEFT OUTER JOIN SzeAllampolgarsag al ON(al.ID = T.AllampolgarsagID)");
                S.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = T.TitulusID");
            }

            return S.ToString();
        }

        /// <summary>
        /// Honnan 2 appends the two entitlement dates, giving 27 entries instead of 25.
        /// </summary>
        public string[] IratVariables(int Honnan)
        {
            List<string> lis = new List<string>{"&TITULUS","&FVHV","&FVHK","&SZUL_DH","&SZUL_HH","&KERULET","&NYUGSZAM","&ANVHV","&ANVHK","&LNVHV",
                "&LNVHK","&TAJH","&SZEMIG_SZAM","&TEL","&EMAIL","&KFVH","&KTEL","&KEMAIL","&ALLAMP","&ERT_CIM","&ALLANDO_CIM","&TARTOZKODASI_HELY",
                "&TENY_TARTOZKODASI_HELY","&ELSODLEGES_CIM","&TARTJOGCIM"};
            if (Honnan == 2)
            {
                lis.Add("&ELL_KEZD");
                lis.Add("&ELL_VEGE");
            }
            return lis.ToArray<string>();
        }

        /// <summary>
        /// Both lists grow by the same two items for Honnan 2, so they stay equal in length.
        /// </summary>
        public string[] IratHelps(int Honnan)
        {
            List<string> lis = new List<string>{"ÜGYFÉL titulusa","ÜGYFÉL VEZETÉKNEVE","ÜGYFÉL UTÓNEVE","ÜGYFÉL SZÜLETÉSI IDEJE","ÜGYFÉL SZÜLETÉSI HELYE",
                "ÜGYFÉL SZÜLETÉSI HELYE KERÜLET","ÜGYFÉL NYUGDÍJFOLYÓSÍTÁSI TÖRZSSZÁM","ÜGYFÉL ANYJA VEZETÉKNEVE","ÜGYFÉL ANYJA UTÓNEVE","ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE","ÜGYFÉL SZÜLETÉSI UTÓNEVE",
                "ÜGYFÉL TAJSZÁMA","ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA","ÜGYFÉL TELEFONSZÁMA","ÜGYFÉL EMAIL CÍME",
                "TÖRVÉNYES KÉPVISELŐ NEVE","TÖRVÉNYES KÉPVISELŐ TELEFONSZÁMA","TÖRVÉNYES KÉPVISELŐ EMAIL CÍME","ÜGYFÉL ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL ÉRTESÍTÉSI CÍME","ÜGYFÉL LAKÓHELYE","ÜGYFÉL TARTÓZKODÁSI HELYE","ÜGYFÉL TÉNYLEGES TARTÓZKODÁSI HELYE","ÜGYFÉL ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL MAGYARORSZÁGON TARTÓZKODÁS JOGCÍME"};
            if (Honnan == 2)
            {
                lis.Add("ELLÁTÁS KEZDETE");
                lis.Add("ELLÁTÁS VÉGE");
            }
            return lis.ToArray<string>();
        }

    }
}
