/*
 * Builds the data query and the placeholder lists for client document templates. SQLString returns
 * a SELECT whose column aliases match the entries of IratVariables without the leading '&'.
 * IratHelps returns the human-readable descriptions in the same order, so entry i of one list
 * describes entry i of the other. The argument m selects the source table: 1 reads clients
 * directly, while 2 and 3 start from an intake table and add the service start and end dates.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.Class
{
    public class ClsEtkUgyfelIratMintaSQL
    {
        /// <summary>
        /// Every column is listed before the FROM clause, which is appended according to m, so the
        /// date columns for m 2 and 3 can still extend the select list.
        /// </summary>
        public string SQLString(int m)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // TITULUS is the title followed by one space, or empty when there is no title, because
            // null + ' ' stays null and ISNULL turns it into ''. Dates use style 102 (yyyy.mm.dd).
            stringBuilder.Append("SELECT ISNULL(ST.Megnevezes + ' ', '') AS TITULUS,T.Vez_Nev as FVHV,T.Uto_Nev as FVHK,ISNULL(convert(nvarchar(10),T.SzulIdo,102),'') AS SZUL_DH,");
            stringBuilder.Append("szh.TelepulesNev AS SZUL_HH,szh.Kerulet as KERULET,T.NyugSzam as NYUGSZAM,");

            stringBuilder.Append("T.AnyjaVezNev as ANVHV,T.AnyjaUtoNev as ANVHK,T.LeanyKoriVezNev as LNVHV,T.LeanykoriUtoNev as LNVHK,T.TAJSzam as TAJH,");
            stringBuilder.Append("T.SzemIgSzam as SZEMIG_SZAM,T.Telefon as TEL,T.EMail as EMAIL,");

            // A missing citizenship row yields 'Magyar'.
            stringBuilder.Append("ISNULL(al.Megnevezes,'Magyar') AS ALLAMP,");

            // Each address subquery must return at most one row per client, or SQL Server raises
            // an error.
            stringBuilder.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 1) AS ERT_CIM,");
            stringBuilder.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 2) AS ALLANDO_CIM,");
            stringBuilder.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 3) AS TARTOZKODASI_HELY,");
            stringBuilder.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.CimTipusID = 5) AS TENY_TARTOZKODASI_HELY,");
            stringBuilder.Append("(SELECT UgyfelCim FROM EtkUgyfelCimMind WHERE EtkUgyfelCimMind.UgyfelID = T.UgyfelID AND EtkUgyfelCimMind.Elsodleges = 1) AS ELSODLEGES_CIM,");
            stringBuilder.Append("(CASE MoTartozkodasJogcimID");
            // Each row of MoTartozkodasJogcime becomes one WHEN branch that maps the code in
            // column 1 to the text in column 0. For example, a row [code, text] adds " WHEN 'code'
            // THEN 'text'".
            for (int i = 0; i < synoro.Class.Szoveg.MoTartozkodasJogcime.GetLength(0); i++)
            {
                stringBuilder.Append(" WHEN '" + synoro.Class.Szoveg.MoTartozkodasJogcime[i, 1] + "' THEN '" +
                    synoro.Class.Szoveg.MoTartozkodasJogcime[i, 0] + "'");
            }
            // There is no ELSE branch, so an unmatched code gives NULL.
            stringBuilder.Append(" END) AS TARTJOGCIM");

            // With m == 1 the query reads SzeUgyfel directly, so it returns one row per client.
            if (m == 1)
            {
                stringBuilder.Append(" FROM SzeUgyfel T");
                stringBuilder.Append(" LEFT OUTER JOIN SzeSzulTelepules szh ON szh.TelepulesID = T.SzulHely");
                stringBuilder.Append(" LEFT OUTER JOIN SzeAllampolgarsag al ON al.ID = T.AllampolgarsagID");
                stringBuilder.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = T.TitulusID");
            }

            // With m == 2 or m == 3 the query starts from the intake table and left-joins the
            // client, so there is one row per intake.
            if (m == 2)
            {
                // The leading comma continues the select list, so this must be appended before
                // FROM.
                stringBuilder.Append(",ISNULL(CONVERT(nvarchar(10),EF.JogosultsagKezd, 102), '') AS ELL_KEZD,ISNULL(CONVERT(nvarchar(10), EF.JogosultsagVege, 102), '') AS ELL_VEGE");
                stringBuilder.Append(" FROM HSNYFelvetel EF");

                stringBuilder.Append(" LEFT OUTER JOIN SzeUgyfel T ON T.UgyfelID = EF.UgyfelID");
                stringBuilder.Append(" LEFT OUTER JOIN SzeSzulTelepules szh ON szh.TelepulesID = T.SzulHely");
                stringBuilder.Append(" LEFT OUTER JOIN SzeAllampolgarsag al ON al.ID = T.AllampolgarsagID");
                stringBuilder.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = T.TitulusID");
            }

            if (m == 3)
            {
                stringBuilder.Append(",ISNULL(CONVERT(nvarchar(10), EF.JogosultsagKezd, 102), '') AS ELL_KEZD,ISNULL(CONVERT(nvarchar(10), EF.JogosultsagVege, 102), '') AS ELL_VEGE");
                stringBuilder.Append(" FROM EtkezFelvetel EF");

                stringBuilder.Append(" LEFT OUTER JOIN SzeUgyfel T ON T.UgyfelID = EF.UgyfelID");
                stringBuilder.Append(" LEFT OUTER JOIN SzeSzulTelepules szh ON (szh.TelepulesID = T.SzulHely)");
                stringBuilder.Append(" LEFT OUTER JOIN SzeAllampolgarsag al ON(al.ID = T.AllampolgarsagID)");
                stringBuilder.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = T.TitulusID");
            }

            return stringBuilder.ToString();
        }
        /// <summary>
        /// Returns the 22 shared placeholders; the date placeholders are added only for m == 2.
        /// </summary>
        public string[] IratVariables(int m)
        {
            List<string> l = new List<string>(new string[] { 
                "&TITULUS" , 
                "&FVHV" , 
                "&FVHK" , 
                "&SZUL_DH" ,
                "&SZUL_HH" ,
                "&KERULET" ,
                "&NYUGSZAM",

                "&ANVHV" , 
                "&ANVHK" , 
                "&LNVHV" , 
                "&LNVHK" , 
                "&TAJH" , 
                "&SZEMIG_SZAM" , 
                "&TEL" , 
                "&EMAIL", 
                "&ALLAMP" ,

                "&ERT_CIM",
                "&ALLANDO_CIM",
                "&TARTOZKODASI_HELY",
                "&TENY_TARTOZKODASI_HELY",
                "&ELSODLEGES_CIM",
                "&TARTJOGCIM"
            }
            );

            // The two added entries line up with the ELL_KEZD and ELL_VEGE aliases in SQLString.
            if (m == 2)
            {
                l.Add("&ELL_KEZD");
                l.Add("&ELL_VEGE");
            }
            
            return l.ToArray();
        }
        /// <summary>
        /// Returns 22 descriptions in the same order as IratVariables, with two more for m == 2, so
        /// the two arrays stay index-aligned.
        /// </summary>
        public string[] IratHelps(int m)
        {
            List<string> l = new List<string>(new string[] { 
                        "ÜGYFÉL titulusa",
                        "ÜGYFÉL VEZETÉKNEVE",
                        "ÜGYFÉL UTÓNEVE",
                        "ÜGYFÉL SZÜLETÉSI IDEJE",
                        "ÜGYFÉL SZÜLETÉSI HELYE",
                        "ÜGYFÉL SZÜLETÉSI HELYE KERÜLET",
                        "ÜGYFÉL NYUGDÍJFOLYÓSÍTÁSI TÖRZSSZÁM",

                        "ÜGYFÉL ANYJA VEZETÉKNEVE",
                        "ÜGYFÉL ANYJA UTÓNEVE",
                        "ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE",
                        "ÜGYFÉL SZÜLETÉSI UTÓNEVE",
                        "ÜGYFÉL TAJSZÁMA",
                        "ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA",
                        "ÜGYFÉL TELEFONSZÁMA",
                        "ÜGYFÉL EMAIL CÍME",
                        "ÜGYFÉL ÁLLAMPOLGÁRSÁGA",
                        "ÜGYFÉL ÉRTESÍTÉSI CÍME",
                        "ÜGYFÉL LAKÓHELYE",
                        "ÜGYFÉL TARTÓZKODÁSI HELYE",
                        "ÜGYFÉL TÉNYLEGES TARTÓZKODÁSI HELYE",
                        "ÜGYFÉL ÉLETVITELSZERŰ CÍME",
                        "ÜGYFÉL MAGYARORSZÁGON TARTÓZKODÁS JOGCÍME"
                    }
                    );

            if (m == 2)
            {
                l.Add("ELLÁTÁS KEZDETE");
                l.Add("ELLÁTÁS VÉGE");
            }

            return l.ToArray();
        }
    }
}
