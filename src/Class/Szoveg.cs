/*
 * Converts an HTML fragment to plain text, and holds many fixed lookup tables that pair a text
 * value with a code string. The conversion runs in a fixed order: break tags become
 * Environment.NewLine, all other tags are removed, and entities are decoded last. The tables are
 * public static arrays with no methods of their own. Most are string[,] with the text at [r,0] and
 * the code at [r,1], seven are jagged string[][] with two-element rows, one is a flat string[],
 * and one has a third code column. Codes are strings, often out of row order and sometimes with
 * gaps, so a lookup has to search by column value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Text.RegularExpressions;

namespace synoro.Class
{
    /// <summary>
    /// Holds no instance state. Every field is public, static and not readonly, so all callers in
    /// the process share the same array instances, and a write to an element is seen by every later
    /// reader.
    /// </summary>
    public static class Szoveg 
    {
        /// <summary>
        /// Runs three passes over the input and returns the result without trimming or collapsing
        /// whitespace. Spaces and newlines that sat between tags in the source stay in the output.
        /// A null argument makes Regex.Replace throw ArgumentNullException, and an empty string
        /// comes back empty.
        /// </summary>
        public static string HtmlToPlainText(string html)
        {
            const string tagWhiteSpace = @"(>|$)(\W|\n|\r)+<";// match one or more (white space or line breaks) between '>' and '<'
            // The negated class [^>]* also matches newlines and is greedy. A bare '<' in ordinary
            // text therefore starts a match that runs to the next '>' or to the end of the input.
            // For example, "1 < 2" with no later '>' becomes "1 ", and "a <b> c" becomes "a  c".
            const string stripFormatting = @"<[^>]*(>|$)";// match any character between '<' and '>', even when end tag is missing
            // Matches <br>, <BR>, <br/>, <br /> and <BR />. A mixed-case <Br>, or a tag with two
            // spaces before the slash, does not match here, so the strip pass removes it without
            // leaving a line break.
            const string lineBreak = @"<(br|BR)\s{0,1}\/{0,1}>";// match <br/> with optional whitespace and optional forwardslash for XHTML
            var lineBreakRegex = new Regex(lineBreak, RegexOptions.Multiline);
            // RegexOptions.Multiline only changes what ^ and $ match. Because the greedy class
            // already reaches the end of the input when no '>' follows, the pattern still ends its
            // match at the end of the string.
            var stripFormattingRegex = new Regex(stripFormatting, RegexOptions.Multiline);
            var tagWhiteSpaceRegex = new Regex(tagWhiteSpace, RegexOptions.Multiline);

            // The order of the passes matters. Breaks must become newlines before the strip pass,
            // or they would vanish with the other tags. Decoding must come last, so that an
            // encoded "&lt;b&gt;" turns into the literal text "<b>" in the output instead of being
            // removed as a tag.
            var text = html;
            
            //Replace <br/> with line breaks
            text = lineBreakRegex.Replace(text, Environment.NewLine);
            //Remove formatting tags
            text = stripFormattingRegex.Replace(text, string.Empty);
            //Decode html specific characters
            text = WebUtility.HtmlDecode(text);
            // Worked trace: "Hi<br />You &amp; <b>me</b>" becomes "Hi" + NewLine + "You &amp;
            // <b>me</b>", then "Hi" + NewLine + "You &amp; me", and finally "Hi" + NewLine + "You
            // & me".
            return  text;
        }
        /// <summary>
        /// Has 21 rows whose codes run "100" to "120" in row order, so row r carries code 100 + r.
        /// For example, row 9, "Kisgyermeknevelő", has code "109".
        /// </summary>
        public static string[,] BolcsiDolgozoTipus = {
                { "Bölcsődei dajka","100" },
                { "Élelmezésvezető","101" },
                { "Gazdasági vezető","102" },
                { "Gondozó","103" },
                { "Gyógypedagógiai asszisztens","104" },
                { "Gyógypedagógus","105" },
                { "Gyógytornász","106" },
                { "Intézményvezető","107" },
                { "Intézményvezető-helyettes","108" },
                { "Kisgyermeknevelő","109" },
                { "Konduktor","110" },
                { "Koordinátor", "111" },
                { "Nevelő", "112" },
                { "Orvos", "113" },
                { "Segédgondozó", "114" },
                { "Segítő személy", "115" },
                { "Szakgondozó", "116" },
                { "Szaktanácsadó", "117" },
                { "Szolgáltatást nyújtó személy", "118" },
                { "Tejkonyhavezető", "119" },
                { "Vezetői feladatokat ellátó kisgyermeknevelő", "120" }
            };
        /// <summary>
        /// Has three rows with codes "3", "4" and "7". Codes "3" and "7" carry the same labels as
        /// in DolgozoTipusKp, so those two codes mean the same text in both tables.
        /// </summary>
        public static string[,] DolgozoTipusSz = {
                { "Intézményvezető", "3" },
                { "Családsegítő","4" },
                { "Szociális asszisztens","7" }
            };
        /// <summary>
        /// Uses codes "3" and "5" to "9". Together with DolgozoTipusSz it covers codes 3 to 9, with
        /// only "3" and "7" appearing in both.
        /// </summary>
        public static string[,] DolgozoTipusKp = {
                { "Intézményvezető", "3" },
                { "Esetmenedzser","5" },
                { "Fogyatékosságügyi tanácsadó","6" },
                { "Szociális asszisztens","7" },
                { "Tanácsadó","8" },
                { "Óvodai és iskolai szociális segítő","9" }
            };
        /// <summary>
        /// Codes "1" to "10" follow row order, so row r has code r + 1. All labels are lowercase,
        /// and a label lookup that compares exactly is case-sensitive.
        /// </summary>
        public static string[,] CsGyJDolgozo1Tipus = {
            { "ápoló","1" },
            { "asszisztens","2" },
            { "falugondnok","3" },
            { "gondozó","4" },
            { "intézményvezető","5" },
            { "orvos","6" },
            { "segítő","7" },
            { "szociális munkatárs","8" },
            { "tanyagondnok","9" },
            { "terápiás munkatárs","10" }
        };
        /// <summary>
        /// Is a subset of CsGyJDolgozo1Tipus with the same label and code pairs ("1", "4", "5").
        /// The row index is therefore not the code: row 1 holds code "4".
        /// </summary>
        public static string[,] HSNYDolgozo1Tipus = {
            { "ápoló","1" },
            { "gondozó","4" },
            { "intézményvezető","5" }
        };
        /// <summary>
        /// Uses codes "21" to "24". Two labels here also appear in CsGyJDolgozo4Tipus under
        /// different codes, so a label alone does not identify one code across these tables.
        /// </summary>
        public static string[,] CsGyJDolgozo2Tipus = {
            { "közfoglalkoztatott","21" },
            { "önkéntes","22" },
            { "iskolai közösségi szolgálatot teljesítő","23" },
            { "nyugdíjas szövetkezet tagja","24" }
        };
        /// <summary>
        /// Codes "31" to "40" follow row order. The five CsGyJDolgozo tables use ranges that do not
        /// overlap (1–10, 21–24, 31–40, 50–55, 11–12), so a code by itself points to exactly one
        /// row among them.
        /// </summary>
        public static string[,] CsGyJDolgozo3Tipus = {
            { "orvos","31" },
            { "pszichiáter","32" },
            { "pszichológus/családterapeuta","33" },
            { "gyógypedagógus","34" },
            { "gazdasági, élelmezési szakember","35" },
            { "gyógytornász","36" },
            { "konduktor","37" },
            { "gyógypedagógiai asszisztens","38" },
            { "szociális asszisztens","39" },
            { "jogi tanácsadó","40" }
        };
        /// <summary>
        /// Uses codes "50" to "55". Here "önkéntes" is "51" and "közfoglalkoztatott" is "52", while
        /// CsGyJDolgozo2Tipus gives the same words "22" and "21".
        /// </summary>
        public static string[,] CsGyJDolgozo4Tipus = {
            { "társadalmi gondozó","50" },
            { "önkéntes","51" },
            { "közfoglalkoztatott","52" },
            { "szociális szövetkezeten keresztül","53" },
            { "iskolai közösségi szolgálatot teljesítő","54" },
            { "munkakörét egyházi személyként látja el","55" }
        };
        /// <summary>
        /// Uses codes "11" and "12", which fall between the ranges of CsGyJDolgozo1Tipus and
        /// CsGyJDolgozo2Tipus instead of after them.
        /// </summary>
        public static string[,] CsGyJDolgozo5Tipus = {
            { "Gazdasági, műszaki, ügyviteli","11" },
            { "Kisegítő (fizikai)","12" }
        };
        /// <summary>
        /// Has three rows with codes "1" to "3" in row order.
        /// </summary>
        public static string[,] ottTartMinosege = {
            { "albérlő","1" },
            { "egyéb","2" },
            { "tulajdonos vagy rokona","3" }
        };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] GondnokTipus = {
            { "hivatásos gondnok","1"},
            { "eseti gondnok","2"} };
        /// <summary>
        /// Has seven rows with codes "1" to "7" in row order.
        /// </summary>
        public static string[,] CsaladiAllapot =   { { "élettársi viszonyban élő", "1" },
                                                     { "elvált","2" },
                                                     { "férjezett","3" },
                                                     { "hajadon","4" },
                                                     { "nős","5" },
                                                     { "nőtlen","6" },
                                                     { "özvegy","7" } };
        /// <summary>
        /// Has seven rows with codes "1" to "7" in row order. The longer labels are full
        /// descriptions, so any control showing them has to allow for their width.
        /// </summary>
        public static string[,] CsaladiOsszetetel = { { "egyedül élő", "1" },
                                                      { "egy szülő/törvényes képviselő 1-2 gyermekkel (eltartott fiatal felnőttel)","2" },
                                                      { "egy szülő/törvényes képviselő 3 vagy több gyermekkel (eltartott fiatal felnőttel)","3" },
                                                      { "házastársi (élettársi) kapcsolatban együtt élők gyermek nélkül","4" },
                                                      { "házastársi (élettársi) kapcsolatban együtt élők 1-2 gyermekkel (eltartott fiatal felnőttel)","5" },
                                                      { "házastársi (élettársi) kapcsolatban együtt élők 3 vagy több gyermekkel (eltartott fiatal felnőttel)","6" },
                                                      { "egyéb","7" } };
        /// <summary>
        /// Uses codes "1" to "6" and then "8" to "18"; no row has code "7". Two labels end with a
        /// trailing space, so an exact label comparison has to include that space.
        /// </summary>
        public static string[,] RokoniAg = { { "gyermek", "1" },
                                             { "apa", "2" },
                                             { "anya", "3" },
                                             { "mostohaszülő", "4" },
                                             { "mostoha gyermek", "5" },
                                             { "egyéb", "6" },
                                             { "házastárs", "8" },
                                             { "házastárs egyenes ágbeli rokona ", "9" },
                                             { "testvér", "10" },
                                             { "testvér házastársa", "11" },
                                             { "élettárs", "12" },
                                             { "élettárs egyenes ágbeli rokona ", "13" },
                                             { "örökbefogadott", "14" },
                                             { "örökbefogadó", "15" },
                                             { "nevelt gyermek", "16" },
                                             { "nevelőszülő", "17" },
                                             { "gyám", "18" }
                                                                     
        };
        /// <summary>
        /// Has three rows with codes "1" to "3" in row order.
        /// </summary>
        public static string[,] SzocSegtev = { { "Saját ügykörben végzett tevékenység", "1" },
                                               { "Egyéni gondozási nevelési terv megvalósításába központ által bevonva", "2" },
                                               { "Szociális válsághelyzetben lévő kiskorú várandós anya gondozása" , "3"}};
        /// <summary>
        /// Has four rows with codes "1" to "4" in row order.
        /// </summary>
        public static string[,] UtogondEllatasElrendOk = { {"Tanulmányok", "1"},
                                                        { "Szociális bentlakásos intézménybe felvételét várja", "2" },
                                                        { "Létfenntartási ok", "3" },
                                                        {"A gyermek nagykorúságának elérése előtt a gyám javaslatára", "4" }
        };
        /// <summary>
        /// The codes run "1", "3", "2", "4", "6", "5" down the rows. For example, row 1 ("önjogú")
        /// carries code "3", so the row index cannot stand in for the code.
        /// </summary>
        public static string[,] Tipus = { { "kiskorú", "1" },
                                          { "önjogú", "3" },
                                          { "fiatal felnőtt", "2" },
                                          { "anya", "4" },
                                          { "apa", "6" },
                                          { "egyéb", "5" } };
        /// <summary>
        /// Holds codes "1", "5" and "6". Each row matches, by label and code, the row with the same
        /// code in Cselekvokepes.
        /// </summary>
        public static string[,] NagykoruCselekvokepes = { { "cselekvőképes", "1" },
                                                        { "cselekvőképességében részlegesen korlátozott (gondnokság alatt)", "5" },
                                                        { "cselekvőképtelen (gondnokság alatt)", "6" }
                                                        };
        /// <summary>
        /// Holds codes "2", "3", "4" and "8". Code "8" is the only one here with no row in
        /// Cselekvokepes.
        /// </summary>
        public static string[,] KisKoruCselekvokepes = { { "cselekvőképességében részlegesen korlátozott (gyámság alatt)", "2" },
                                                        { "cselekvőképtelen (gyámság alatt)", "3" },
                                                        { "cselekvőképtelen", "4" },
                                                        { "cselekvőképességében részlegesen korlátozott (szülői gondviseléssel)", "8" }
                                                        };
        /// <summary>
        /// Holds codes "1" to "6" in row order. It is the union of NagykoruCselekvokepes and
        /// KisKoruCselekvokepes, leaving out KisKoruCselekvokepes's code "8".
        /// </summary>
        public static string[,] Cselekvokepes = { { "cselekvőképes", "1" },
                                                  { "cselekvőképességében részlegesen korlátozott (gyámság alatt)", "2" },
                                                  { "cselekvőképtelen (gyámság alatt)", "3" },
                                                  { "cselekvőképtelen", "4" },
                                                  { "cselekvőképességében részlegesen korlátozott (gondnokság alatt)", "5" },
                                                  { "cselekvőképtelen (gondnokság alatt)", "6" }
                                                        
                                                        };
        /// <summary>
        /// Has five rows with codes "1" to "5" in row order.
        /// </summary>
        public static string[,] javasoloTipus = { { "Saját család-és gyermekjóléti szolgálat", "1" },
                                                  { "más család-és gyermekjóléti szolgálat", "2" },
                                                  { "Saját család-és gyermekjóléti központ", "3" },
                                                  { "más család-és gyermekjóléti központ", "4" },
                                                  { "Járási hivatal gyámhivatala", "5" } };
        /// <summary>
        /// Uses codes "1" to "3". The same codes mean different rows in other tables, so a stored
        /// code needs its table to be read.
        /// </summary>
        public static string[,] CsGyJBantalmazasTipus = { { "Fizikai", "1" },
                                                          { "Lelki", "2" },
                                                          { "Szexuális", "3" }        
                                                        };
        /// <summary>
        /// Uses codes "1" and "2", with the same first two labels as CsGyJBantalmazasTipus under
        /// the same codes.
        /// </summary>
        public static string[,] CsGyJElhanyagolasTipus = { { "Fizikai", "1" },
                                                          { "Lelki", "2" }
                                                        };
        /// <summary>
        /// Uses codes "4" to "6", while CsGyJBantalmazoElhanyagolo uses "1" to "3". Together they
        /// fill 1 to 6 without overlap.
        /// </summary>
        public static string[,] CsGyJCsalKivBantalmazo = {{"Gyermek", "4"},
                                                          {"Felnőtt", "5"},
                                                          {"Intézmény munkatársa", "6"}
                                                        };
        /// <summary>
        /// Uses codes "1" to "3", the range not taken by CsGyJCsalKivBantalmazo.
        /// </summary>
        public static string[,] CsGyJBantalmazoElhanyagolo = { { "Szülő", "1" },
                                                               { "Testvér", "2" },
                                                               { "Egyéb rokon, hozzátartozó", "3" }
                                                        };
        /// <summary>
        /// Has two rows. Code "1" has the same label as code "1" in EsetnaploMegszuntetesOka, but
        /// code "2" has different wording there.
        /// </summary>
        public static string[,] CsGyJEllatasMegszuntOka = {{"Nem jogosult az ellátás igénybevételére", "1"},
                                                           {"Az eset lezárult", "2"}
                                                        };
        /// <summary>
        /// Has four rows with codes "1" to "4" in row order.
        /// </summary>
        public static string[,] CsGyJLakasJellege = {{"Családi ház", "1"},
                                                     {"Panellakás", "2"},
                                                     {"Társasház", "3"},
                                                     {"Egyéb", "4"}
                                                        };
        /// <summary>
        /// Has five rows with codes "1" to "5" in row order.
        /// </summary>
        public static string[,] CsGyJLakasHasznJogcime = {{"Tulajdon", "1"},
                                                        {"Önkormányzati bérlakás", "2"},
                                                        {"Albérlet", "3"},
                                                        {"Szívességi lakáshasználat", "4"},
                                                        {"Egyéb", "5"}
                                                        };
        /// <summary>
        /// Has four rows with codes "1" to "4" in row order.
        /// </summary>
        public static string[,] CsGyJKomfort = {{"Komfort nélküli", "1"},
                                                {"Félkomfortos", "2"},
                                                {"Komfortos", "3"},
                                                {"Összkomfortos", "4"}
                                                        };
        /// <summary>
        /// The codes are "1", "2", "3" and then "5" to "8"; no row has code "4". The row index and
        /// the code therefore part from row 3 onward (row 3 holds code "5").
        /// </summary>
        public static string[,] CsGyJKapcsolatfelvetelModja = { {"gyámhatóság által kezdeményezett", "1"},
                                                                {"jelzőrendszer által kezdeményezett", "2"},
                                                                {"más család-és gyermekjóléti szolgálat vagy központ által kezdeményezett, ide átirányított", "3"},
                                                                {"önkéntes (gyermek kezdeményezte)", "5"},
                                                                {"önkéntes (szülő kezdeményezte)", "6"},
                                                                {"szülővel közösen", "7"},
                                                                {"önkéntes (saját jogon)", "8"}
                                                        };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] EsetnaploMegszuntetesOka = {{"Nem jogosult az ellátás igénybevételére", "1"},
                                                            { "Az ellátás lezárult", "2" }
                                                        };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] SzabSertBuncs = {{"Szabálysértés", "1"  },
                                                 { "Bűncselekmény", "2"}
                                                        };
        /// <summary>
        /// Has two rows: "Új ellátott" is code "1" and "Régi ellátott" is code "2".
        /// </summary>
        public static string[,] RegiUjEllatott = {{"Új ellátott", "1"  },
                                                 { "Régi ellátott", "2"}
                                                        };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string [,] EgyenCsalad = {                { "Személy", "1"},
                                                               { "Család", "2" }};
        /// <summary>
        /// Holds codes "1" to "5". "Elutasítva" is "2" and "Folyamatban" is "3" here, which is the
        /// reverse of HHH_Allapot.
        /// </summary>
        public static string [,] JavaslatAllapota = {{"Elfogadva", "1"},
                                                    { "Elutasítva", "2" },
                                                    { "Folyamatban", "3" },
                                                    { "Lezárva", "4" },
                                                    { "Visszautasítva", "5" }
                                                        };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string [,] FelulvDontes = {{"Fenntartás", "1"},
                                                        { "Megszüntetés", "2" }
                                                        };
        /// <summary>
        /// Has eight rows with codes "1" to "8" in row order.
        /// </summary>
        public static string[,] PrevSzolgTipus = {{"Játszóház (csak gyermekeknek)", "1"},
                                                  { "Klub", "2" },
                                                  { "Csoport", "3" },
                                                  { "Tematikus csoport", "4" },
                                                  { "Korrepetálás, fejlesztő foglalkozás", "5" },
                                                  { "Szabadidős rendezvény", "6" },
                                                  { "Iskolai szünidős táborok", "7" },
                                                  { "Ifjúsági információs és tanácsadó szolgáltatás", "8" }
                                                        };
        /// <summary>
        /// Has 22 rows whose codes are two-digit, zero-padded strings from "01" to "22" in row
        /// order. A match against an integer has to pad it, so 1 must become "01". The trailing
        /// comma after the last row is allowed in a C# array initializer.
        /// </summary>
        public static string[,] MegyeKod = {
                                            { "Budapest","01" },
                                            { "Baranya vármegye","02" },
                                            { "Bács-Kiskun vármegye","03" },
                                            { "Békés vármegye","04" },
                                            { "Borsod-Abaúj-Zemplén vármegye","05" },
                                            { "Csongrád vármegye","06" },
                                            { "Fejér vármegye","07" },
                                            { "Győr-Moson-Sopron vármegye","08" },
                                            { "Hajdú-Bihar vármegye","09" },
                                            { "Heves vármegye","10" },
                                            { "Komárom-Esztergom vármegye","11" },
                                            { "Nógrád vármegye","12" },
                                            { "Pest vármegye","13" },
                                            { "Somogy vármegye","14" },
                                            { "Szabolcs-Szatmár-Bereg vármegye","15" },
                                            { "Jász-Nagykun-Szolnok vármegye","16" },
                                            { "Tolna vármegye","17" },
                                            { "Vas vármegye","18" },
                                            { "Veszprém vármegye","19" },
                                            { "Zala vármegye","20" },
                                            { "Országhatáron kívüli tevékenység","21" },
                                            { "Az ország területre nem bontható adatai","22" },

        };
        /// <summary>
        /// Is a flat array of labels with no code column. The only identifier is the position, 0 to
        /// 5. For example, index 0 is "Fix személyi térítési díj" and index 5 is "Eseti
        /// díjmeghatározás".
        /// </summary>
        public static string[] StrSzamolasModjai = new string[] { "Fix személyi térítési díj","Ft-ban megadott sávok alapján díjmeghatározás %-ban megadott óradíjjal",
            "Ft-ban megadott sávok alapján díjmeghatározás Ft-ban megadott óradíjjal",
            "%-ban megadott sávok alapján díjmeghatározás %-ban megadott óradíjjal",
            "%-ban megadott sávok alapján díjmeghatározás Ft-ban megadott óradíjjal",
            "Eseti díjmeghatározás" };
        /// <summary>
        /// Has two rows whose codes start at "0": row 0 has code "0" and row 1 has code "1", so
        /// here the index and the code agree.
        /// </summary>
        public static string[,] HSZvHRSZ = { {"közterülettel","0"},
                                             {"helyrajzi számmal","1"} };
        /// <summary>
        /// Has six rows with codes "1" to "6" in row order.
        /// </summary>
        public static string[,] MoTartozkodasJogcime = { {"huzamos tartózkodási jogosultsággal rendelkező","1"},
                                                         {"EU kék kártyával rendelkező","2"},
                                                         {"hontalan","3"},
                                                         {"menekült","4"},
                                                         {"oltalmazott","5"},
                                                         {"szabad mozgás és tartózkodás jogával rendelkező","6"} };
        /// <summary>
        /// Has two rows with codes "0" and "1", so each row's code equals its index.
        /// </summary>
        public static string[,] HH_3H = { {"Hátrányos helyzetű","0"},
                                          {"Halmozottan hátrányos helyzetű","1"} };
        /// <summary>
        /// Has three rows with codes "1" to "3". They are the same first three rows that HHHok
        /// holds.
        /// </summary>
        public static string[,] HHok = { {"Szülő/Gyám alacsony iskolai végzettsége","1" },
                                         {"Szülő/Gyám alacsony foglalkoztatottsága","2"},
                                         {"A gyermek elégtelen lakókörnyezete","3"} };
        /// <summary>
        /// Repeats HHok's three rows with the same codes and adds codes "4" and "5".
        /// </summary>
        public static string[,] HHHok = { {"Szülő/Gyám alacsony iskolai végzettsége","1" },
                                          {"Szülő/Gyám alacsony foglalkoztatottsága","2"},
                                          {"A gyermek elégtelen lakókörnyezete","3"},
                                          {"Nevelésbe vett gyermek","4"},
                                          {"Utógondozói ellátásban részesülő gyermek","5"} };
        /// <summary>
        /// Has five rows with codes "1" to "5" in row order.
        /// </summary>
        public static string[,] HHH_EgyebEljaras = { {"szakhatóság megkeresése","1"},
                                                     {"módszertani központ megkeresése","2"},
                                                     {"hiánypótlás","3"},
                                                     {"egyéb","4"},
                                                     {"függő hatályú végzés","5"} };
        /// <summary>
        /// "folyamatban" is "2" and "elutasítva" is "3" here, while JavaslatAllapota gives them "3"
        /// and "2". A code has to be read against the table it was stored from.
        /// </summary>
        public static string[,] HHH_Allapot = { {"elfogadva","1" },
                                                {"folyamatban","2"},
                                                {"elutasítva","3"} };
        /// <summary>
        /// Has three rows with codes "1" to "3" in row order.
        /// </summary>
        public static string[,] EsetnaploRendetes = { {"Nincs lezárva","1" },
                                                      {"Lezárva","2"},
                                                      {"Mind","3"} };
        /// <summary>
        /// The codes run "2", "1", "3", "4", "5": the first row is code "2" and the second is code
        /// "1".
        /// </summary>
        public static string[,] CimTipus = { { "lakóhely", "2" },
                                             { "értesítési cím", "1" },
                                             { "tartózkodási hely", "3" },
                                             { "település szintű lakcím", "4" },
                                             { "tényleges tartózkodási hely", "5" } };
        /// <summary>
        /// Holds the same rows in the same order as CimTipus, but as a jagged array. Each row is
        /// read as CimTipus1[r][0] and CimTipus1[r][1], not [r,0] and [r,1].
        /// </summary>
        public static string[][] CimTipus1 = { new string[] { "lakóhely", "2" },
                                               new string[] { "értesítési cím", "1" },
                                               new string[] { "tartózkodási hely", "3" },
                                               new string[] { "település szintű lakcím", "4" },
                                               new string[] { "tényleges tartózkodási hely", "5" }
        };
        /// <summary>
        /// Has six rows with codes "1" to "6" in row order.
        /// </summary>
        public static string[,] SzuloGyamVkTipusok = { {"Anya","1" },
                                                       {"Apa","2" },
                                                       {"Gyám","3" },
                                                       {"Gondnok","4" },
                                                       {"Vagyonkezelő","5" },
                                                       {"Tartásra köteles személy","6" } };
        /// <summary>
        /// Has three rows with codes "1" to "3" in row order.
        /// </summary>
        public static string[,] JogcimRokoniFok = { {"Egyéb rokon","1" },
                                                    {"Nem rokon","2" },
                                                    {"Nevelőszülő","3" } };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] GyamTipus = { {"Gyermekvédelmi gyám","1" },
                                              {"Gyám","2" } };
        /// <summary>
        /// Has codes "1" and "2". FoglalkoztatottNeme holds identical rows.
        /// </summary>
        public static string[,] Neme = { { "férfi","1"},
                                         { "nő","2"} };
        /// <summary>
        /// Has the same labels and codes as Neme, as a separate array instance.
        /// </summary>
        public static string[,] FoglalkoztatottNeme = {{"férfi","1" },
                                                       {"nő","2" } };
        /// <summary>
        /// Uses "1" for "Igen" and "2" for "Nem". Neither value is "0", so no stored code in this
        /// table maps to a default of zero.
        /// </summary>
        public static string[,] YesNo = { { "Igen","1" },
                                          { "Nem","2" } };
        /// <summary>
        /// Has five rows with codes "1" to "5" in row order.
        /// </summary>
        public static string[,] SzocTipus = {{"Kérelmet benyújtó","1" },
                                             { "Törvényes képviselő","2" },
                                             { "Fizető személyek","3" },
                                             { "Közeli hozzátartozó","4" },
                                             { "Mind","5" } };
        /// <summary>
        /// The first row pairs an empty label with code "0", so the real entries start at row 1
        /// with code "1".
        /// </summary>
        public static string[,] MegszunesJogcim = {{"","0" },
                                                   {"Elköltözés","1" },
                                                   {"Halál","2" },
                                                   {"Örökbefogadottá vált","3" } };
        /// <summary>
        /// Has six rows with codes "1" to "6" in row order.
        /// </summary>
        public static string[,] GazdAktBesorol = {{"foglalkoztatott", "1" },
                                                   {"munkanélküli", "2" },
                                                   {"inaktív", "3" },
                                                   {"inaktív (nyugdíjas)", "4" },
                                                   {"eltartott 0-14 éves korú gyermek", "5" },
                                                   {"inaktív 15 éves vagy idősebb tanuló", "6" } };
        /// <summary>
        /// Has four rows with codes "1" to "4" in row order.
        /// </summary>
        public static string[,] SzunetTipus = { { "Őszi szünet", "1" },
                                                { "Tavaszi szünet", "2" },
                                                { "Téli szünet", "3" },
                                                { "Nyári szünet", "4" } };
        /// <summary>
        /// Has four rows with codes "1" to "4" in row order.
        /// </summary>
        public static string[,] UgyfelListaTipus = { { "Esetnaplóval rendelkező gyermekek", "1" },
                                                     { "Esetnaplóval nem rendelkező gyermekek", "2" },
                                                     { "Esetnaplóval rendelkező felnőttek", "3" },
                                                     { "Esetnaplóval nem rendelkező felnőttek", "4" } };
        /// <summary>
        /// Holds codes "1" to "7", each once, in the row order 3, 1, 7, 5, 6, 4, 2. For example,
        /// row 0 carries code "3" and the last row carries code "2".
        /// </summary>
        public static string[,] Vegzettseg = { { "általános iskola nyolc osztályánál kevesebb", "3" },
                                                { "általános iskola nyolc osztálya", "1" },
                                                { "befejezett szakmunkásképző iskola, szakiskola", "7" },
                                                { "befejezett szakközépiskola", "5" },
                                                { "befejezett gimnázium", "6" },
                                                { "érettségire épülő befejezett OKJ iskola", "4" },
                                                { "felsőfokú iskola (főiskola, egyetem)", "2" } };
        /// <summary>
        /// Has eleven rows with codes "1" to "11" in row order.
        /// </summary>
        public static string[,] strSzocSeg = { {"takarítás a lakás életvitelszerűen használt helyiségeiben (hálószobában, fürdőszobában, konyhában és illemhelyiségben)", "1" },
                                               {"mosás" , "2" },
                                               {"vasalás" , "3" },
                                               {"bevásárlás (személyes szükséglet mértékében), gyógyszer kiváltása" , "4" },
                                               {"segítségnyújtás ételkészítésben és az étkezés előkészítésében" , "5" },
                                               {"mosogatás" , "6" },
                                               {"ruhajavítás" , "7" },
                                               {"közkútról, fúrtkútról vízhordás" , "8" },
                                               {"tüzelő behordása kályhához, egyedi fűtés beindítása (kivéve ha ez a tevékenység egyéb szakmai kompetenciát igényel)" , "9" },
                                               {"télen hóeltakarítás és síkosságmentesítés a lakás bejárata előtt" , "10" },
                                               {"kísérés" , "11" } };
        /// <summary>
        /// Has 24 rows with codes "1" to "24" in row order.
        /// </summary>
        public static string[,] strSzemGond = { {"információnyújtás, tanácsadás és mentális támogatás", "1" },
                                                {"családdal, ismerősökkel való kapcsolattartás segítése", "2" },
                                                {"az egészség megőrzésére irányuló aktív szabadidős tevékenységben való közreműködés", "3" },
                                                {"ügyintézés az ellátott érdekeinek védelmében", "4" },
                                                {"mosdatás", "5" },
                                                {"fürdetés", "6" },
                                                {"öltöztetés", "7" },
                                                {"inkontinens beteg ellátása, testfelület tisztítása, kezelése", "8" },
                                                {"haj, arcszőrzet ápolás", "9" },
                                                {"száj, fog és protézis ápolása", "10" },
                                                {"körömápolás, bőrápolás", "11" },
                                                {"folyadékpótlás, étkeztetés (segédeszköz nélkül)", "12" },
                                                {"mozgatás ágyban", "13" },
                                                {"decubitus megelőzés", "14" },
                                                {"felületi sebkezelés", "15" },
                                                {"sztómazsák cseréje", "16" },
                                                {"gyógyszer kiváltása", "17" },
                                                {"gyógyszer adagolása, gyógyszerelés monitorozása", "18" },
                                                {"vérnyomás és vércukor mérése", "19" },
                                                {"hely- és helyzetváltoztatás segítése lakáson belül és kívül", "20" },
                                                {"kényelmi és gyógyászati segédeszközök beszerzésében való közreműködés", "21" },
                                                {"kényelmi és gyógyászati segédeszközök használatának betanítása, karbantartásában való segítségnyújtás", "22" },
                                                {"a háziorvos írásos rendelésén alapuló terápia követése (a tevékenység elvégzéséhez való kompetencia határáig)", "23" },
                                                {"a szolgáltatás nyújtásának maximális időtartama a gondozási szükséglet felmérés alapján legfeljebb", "24" }
        };
        /// <summary>
        /// Holds codes "1", "2", "3" and "5", with no code "4". The last row's index is 3 while its
        /// code is "5".
        /// </summary>
        public static string[,] HSNYCimTipus = { { "értesítési cím", "1" },
                                                 { "lakóhely", "2" },
                                                 { "tartózkodási hely", "3" },
                                                 { "tényleges tartózkodási hely", "5" } };
        /// <summary>
        /// Differs from HSNYCimTipus: it is jagged, it adds code "4", and four labels start with a
        /// capital. Rows are in code order 1 to 5.
        /// </summary>
        public static string[][] HSNYCimTipus1 = { 
            new string[] { "Értesítési cím", "1" },
            new string[] { "Lakóhely", "2" },
            new string[] { "Tartózkodási hely", "3" },
            new string[] { "Település szintű lakcím", "4" },
            new string[] { "tényleges tartózkodási hely", "5" }
        };
        /// <summary>
        /// The codes run "1", "2", "3", "5", "4": the last two rows are out of code order.
        /// </summary>
        public static string[,] DolgAlk = {
            { "Alkalmazásban álló", "1"},
            { "Egyéb, állományba nem tartozó munkavállalók", "2" },
            { "Egyéb szakemberek (megbízási és vállalkozási szerződéssel)", "3" },
            { "Egyéb munkakörökben dolgozó személyek", "5" },
            { "Házi segítségnyújtás keretében foglalkoztatott egyéb munkavállalók", "4" }
        };
        /// <summary>
        /// Holds four rows in the code order "1", "5", "2", "3"; no row has code "4". The labels
        /// match DolgAlk's rows with the same codes.
        /// </summary>
        public static string[,] CsDolgAlk = {
            { "Alkalmazásban álló", "1" },
            { "Egyéb munkakörökben dolgozó személyek", "5" },
            { "Egyéb, állományba nem tartozó munkavállalók", "2" },            
            { "Egyéb szakemberek (megbízási és vállalkozási szerződéssel)", "3" }
        };
        /// <summary>
        /// Each row has three columns: the label, the code used in CsGyJDolgozo2Tipus ("21" to
        /// "24"), and a code in CsGyJDolgozo4Tipus's 50–55 range. The rows with 52, 51 and 54 carry
        /// the same label there (up to letter case). The row with 53 does not.
        /// </summary>
        public static string[,] Dolgozo2TipusKSH = { { "közfoglalkoztatott", "21", "52" },
                                                     { "önkéntes", "22", "51" },
                                                     { "Iskolai közösségi szolgálatot teljesítő", "23", "54" },
                                                     { "nyugdíjas szövetkezet tagja", "24", "53" } };
        /// <summary>
        /// Has ten rows with codes "1" to "10" in row order.
        /// </summary>
        public static string[,] HSNYVegzets = { { "felsőfokú szociális", "1" },
                                                { "mentálhigiénés", "2" },
                                                { "pedagógiai", "3" },
                                                { "pszichológiai", "4" },
                                                { "hitéleti", "5" },
                                                { "egyéb társadalom- és gazdaságtudományi", "6" },
                                                { "jogi és államtudományi", "7" },
                                                { "egyéb bölcsészettudományi", "8" },
                                                { "orvos- és egészségtudományi", "9" },
                                                { "egyéb felsőfokú", "10" } };
        /// <summary>
        /// The first row pairs an empty label with code "0", followed by codes "1" to "5" in row
        /// order.
        /// </summary>
        public static string[,] LakashasznalatJogcime = { { "", "0" },
                                                          { "tulajdonos", "1" },
                                                          { "haszonélvező", "2" },
                                                          { "bérlő", "3" },
                                                          { "társbérlő", "4" },
                                                          { "albérlő", "5" }
        };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] HSNYJogcimek = { { "személyi gondozás", "1" },
                                                 { "szociális segítés", "2" } };
        /// <summary>
        /// Starts with an empty-label row coded "0", then codes "1" to "6" in row order.
        /// </summary>
        public static string[,] HSNYSzocialisRaszorultsag = { { "", "0" },
                                                              { "egyedül élő 65 év feletti személy", "1" },
                                                              { "egyedül élő súlyosan fogyatékos beteg", "2" },
                                                              { "egyedül élő pszichiátriai beteg", "3" },
                                                              { "kétszemélyes háztartásban élő 65 év feletti beteg", "4" },
                                                              { "kétszemélyes háztartásban élő súlyosan fogyatékos beteg", "5" },
                                                              { "kétszemélyes háztartásban élő pszichiátriai beteg", "6" }
        };
        /// <summary>
        /// The code "0" row holds a single space as its label, not an empty string, followed by
        /// codes "1" to "5".
        /// </summary>
        public static string[,] HSNYKerelemAllapota = { { " ", "0" },
                                                        { "Ellátásra jogosult", "1" },
                                                        { "Elutasítva", "2" },
                                                        { "Folyamatban", "3" },
                                                        { "Illetékességből átadva", "4" },
                                                        { "Visszautasítva", "5" }
        };
        /// <summary>
        /// Is a subset of HSNYKerelemAllapota, with the same label and code pairs for codes 0, 3, 4
        /// and 5.
        /// </summary>
        public static string[,] HSNYKerelemAllapotaIndulo = { { " ", "0" }, { "Folyamatban", "3" }, { "Illetékességből átadva", "4" }, { "Visszautasítva", "5" } };
        /// <summary>
        /// Is a subset of HSNYKerelemAllapota, with the same label and code pairs for codes 0 to 3.
        /// </summary>
        public static string[,] HSNYKerelemAllapotaBefogadott = { { " ", "0" }, { "Ellátásra jogosult", "1" }, { "Elutasítva", "2" }, { "Folyamatban", "3" } };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] HSNYKerelemIndokoltsag = { { "Indokolt", "1" }, { "Nem indokolt", "2" } };
        /// <summary>
        /// Is jagged, with codes "1" to "5". It uses its own numbering: code "5" here is a
        /// different label from code "5" in Cselekvokepes.
        /// </summary>
        public static string[][] HSNYCselekvokepes = {new string[] { "Cselekvőképes (18 év felett)", "1" },
                                                      new string[] { "Cselekvőképtelen kiskorú (0-14 év)", "2" },
                                                      new string[] { "Korlátozottan cselekvőképes kiskorú (14-18 év)", "3" },
                                                      new string[] { "Cselekvőképességében részlegesen korlátozott nagykorú", "4" },
                                                      new string[] { "Cselekvőképtelen nagykorú", "5" }
        };
        /// <summary>
        /// Each code is one above the level shown in its label. For example, "0. fokozat" is code
        /// "1" and "III. fokozat" is code "4".
        /// </summary>
        public static string[][] HSNYGondozasiSzukseglet = {new string[] { "0. fokozat", "1"},
                                                      new string[] { "I. fokozat", "2"},
                                                      new string[] { "II. fokozat", "3"},
                                                      new string[] { "III. fokozat", "4"},
        };
        /// <summary>
        /// Is jagged, with two rows coded "1" and "2".
        /// </summary>
        public static string[][] HSNYEllatasIdotartam = {new string[] { "Határozott", "1"},
                                                         new string[] { "Határozatlan", "2"}
        };
        /// <summary>
        /// Has 14 rows with codes "1" to "14" in row order.
        /// </summary>
        public static string[,] HSNYMegszunOkok = {{ "Az intézmény jogutód nélkül megszűnik","1"},
                                                   { "A jogosult elhalálálozik","2"},
                                                   { "Határozott idejű megállapodás esetén a megjelölt időtartam lejár","3"},
                                                   { "Az ellátásra igénybevételére megkötött megállapodást felmondják","4"},
                                                   { "együttműködő magatartás hiányában az ellátásra megkötött megállapodás felmondásával","5"},
                                                   { "az ellátás nem indokolt","6"},
                                                   { "ha a jogosult lemondta","7"},
                                                   { "más ellátási formába kerül véglegesen, mely ellátással egyidejűleg a házi segítségnyújtás  nem vehető igénybe","8"},
                                                   { "elköltözött","9"},
                                                   { "az ellátás szociális és/vagy egészségi indoka megszűnik","10"},
                                                   { "az ellátott a hely házirendjét megsértette, vagy a közösségre nézve agresszív, fenyegető magatartást tanúsít","11"},
                                                   { "közegészségügyi, járványügyi szabályokat nem tartotta be","12"},
                                                   { "az ellátott másik intézményben történő elhelyezése indokolt vagy további intézményi ellátása nem indokolt","13"},
                                                   { "az ellátott és/vagy a törvényes képviselője vagy a térítési díjat megfizető személy térítési díj-fizetési kötelezettségének nem tett eleget","14"}
        };
        
        /// <summary>
        /// Is jagged, with two rows coded "1" and "2".
        /// </summary>
        public static string[][] PuTartTip = { 
            new string[] { "Étkeztetés", "1" },
            new string[] { "Házi segítségnyújtás", "2" }
        };
        /// <summary>
        /// Has three rows with codes "1" to "3" in row order.
        /// </summary>
        public static string[,] TerDijSzamMod = { { "Fix térítési díj", "1" },
                                                  { "Állandó kedvezmény", "2" },
                                                  { "Sávos kedvezmények", "3" } };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] SzallDijSzamMod = { { "Fix szállítási díj", "1" },
                                                  { "Sávos díjak", "2" } };
        /// <summary>
        /// Has three rows with codes "1" to "3" in row order.
        /// </summary>
        public static string[,] EtkezModja = { { "Helybenfogyasztás", "1" },
                                               { "Elvitel", "2" },
                                               { "Kiszállítás", "3" } };
        /// <summary>
        /// Each row holds an image path instead of a label, together with codes "1" to "6". The
        /// paths start with "~/", which ASP.NET treats as application-relative, so they need
        /// resolving before a browser can use them.
        /// </summary>
        public static string[][] EtkezAllapotaURL = { new string[] { "~/images_elemek/kszh_elfogadvalila_80x33.png", "1" },
                                                      new string[] { "~/images_elemek/kszh_elutasitaspirosban_80x33.png", "2" },
                                                      new string[] { "~/images_elemek/kszh_folyamatbanzold_80x33.png", "3" },
                                                      new string[] { "~/images_elemek/kszh_atadvakek_80x33.png", "4" },
                                                      new string[] { "~/images_elemek/kszh_viszautasitas80x33.png", "5" },
                                                      new string[] { "~/images_elemek/kszh_varakozo80x33.png", "6" } };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] KerelmezesModja = { { "szóban", "1" },
                                                    { "írásban", "2" } };
        /// <summary>
        /// Has four rows with codes "1" to "4" in row order.
        /// </summary>
        public static string[,] FelvizsgTip = { { "Hivatalból induló", "1" },
                                                { "Ügyfél által indított", "2" },
                                                { "Egyéb szerv által indított", "3" },
                                                { "Méltányosság kérése", "4" } };
        /// <summary>
        /// Has six rows with codes "1" to "6" in row order.
        /// </summary>
        public static string[,] EtkezJogcim = { { "Kora miatt rászoruló", "1" },
                                                { "Egészségi állapota miatt rászoruló", "2" },
                                                { "Szenvedélybetegsége miatt rászoruló", "3" },
                                                { "Pszichiátriai betegsége, illetve fogyatékossága miatt rászoruló", "4" },
                                                { "Hajléktalansága miatt rászoruló", "5" },
                                                { "Szociálisan rászoruló", "6" } };
        /// <summary>
        /// Has 12 rows with codes "1" to "12" in row order. The labels for codes "8" and "9" begin
        /// with a space, which an exact text comparison has to include.
        /// </summary>
        public static string[,] EtkezMegszunOkok = { { "az intézmény jogutód nélküli megszűnése", "1" },
                                                     { "a jogosult halála", "2" },
                                                     { "a határozott idő lejárt", "3" },
                                                     { "a jogosult, illetve a törvényes képviselője kezdeményezése alapján a megegyezés szerinti időpontban a szolgáltatásra megkötött megállapodás felmondása", "4" },
                                                     { "együttműködő magatartás hiányában a szolgáltatásra megkötött megállapodás felmondásával", "5" },
                                                     { "az ellátás nem indokolt", "6" },
                                                     { "más ellátási formába kerül véglegesen, mely ellátással egyidejűleg az étkeztetés nem vehető igénybe", "7" },
                                                     { " elköltözött", "8" },
                                                     { " az étkezési hely házirendjét megsérti, vagy a közösségre nézve agresszív, fenyegető magatartást tanúsít", "9" },
                                                     { "közegészségügyi, járványügyi szabályokat nem tartotta be", "10" },
                                                     { "az ellátott másik intézményben történő elhelyezése indokolt vagy további intézményi ellátása nem indokolt", "11" },
                                                     { "az ellátott és/vagy a törvényes képviselője vagy a térítési díjat megfizető személy térítési díj-fizetési kötelezettségének nem tett eleget", "12" } };
        /// <summary>
        /// Has two rows, codes "1" and "2".
        /// </summary>
        public static string[,] EtkezSzunOkok = { { "Kórházi tartózkodás", "1" },
                                                     { "Otthonától való tartós távollét", "2" }};
    }
}
