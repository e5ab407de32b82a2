/*
 * Integration tests that put fixed-ID rows straight into the site's database, then drive the
 * finance and statistics pages through B's GETs and postbacks and check the grids, messages,
 * database values and exported xlsx workbooks. Q and Sql run raw SQL, and Seed writes one shared
 * scenario of clients, cases, log entries and fees. Export replays a form post and opens the reply
 * as a zip; Part, Cell and Rows read worksheet XML from it, while Arrears and RowLink scrape HTML
 * grids. Each test calls Seed first, because the first page GET creates the client tables. xUnit
 * calls Dispose after every test, and that removes the seeded rows. Rows that a single test adds
 * are removed in its own finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>
/// Joining the "Site" collection keeps these tests from running in parallel with the other tests of
/// that collection, which matters because they all write fixed IDs into the same database.
/// </summary>
[Collection("Site")]
public class PenzugyKshTests(SiteFixture site) : IDisposable
{
    const string Penzugy = "Pages/Alapszolgaltatasok/Penzugy/";
    const string Ksh = "Pages/Alapszolgaltatasok/KSH/";
    /// <summary>
    /// Every GET and postback here goes through this client, so all requests share its cookies.
    /// Export builds a second HttpClient on the same cookie container, so its requests carry the
    /// same server state.
    /// </summary>
    WebForms B => site.Client;


    /// <summary>
    /// Turns a null scalar into 0, so the same helper serves COUNT queries and batches of INSERT,
    /// UPDATE or DELETE statements whose result is not used. Such a batch returns no rows, so
    /// ExecuteScalar gives null.
    /// </summary>
    long Sql(string sql) => Convert.ToInt64(Q(sql) ?? 0L);

    object Q(string sql)
    {
        // Each call opens its own connection and disposes it when the method returns, so no
        // connection is held between batches.
        using var con = site.OpenDatabase();
        // The function is registered on this connection object only, so it is added again on every
        // open, before the batch runs.
        con.CreateFunction("tsql_getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));   // recording-time defaults
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        // Returns the first column of the first row produced, or null when the batch produces no
        // rows.
        return cmd.ExecuteScalar();
    }

    /// <summary>What the client, case-log, traffic-log, catering and home-assistance pages would have recorded, in the settlement
    /// Kshfalva: 9101 man (1990) and 9102 girl (2015, his family member) in a cooperation case of the service in 2024; 9103 woman (1960)
    /// once in the traffic log, 9104 boy (2008) in a case without cooperation, passed on by the centre; 9105 in another settlement;
    /// a broken case and a 2025 case that do not count; the girl abused by a parent and neglected by an adult (traffic log). Centre 2024: 9106 boy (2012) in a special service, 9107 woman (1985) with a
    /// final authority proposal; the boy's two authority proposals of 2024 and his abuse by a parent. Catering fees of 2019 and home assistance of 2021.</summary>
    async Task Seed()
    {
        // This GET has to come before the count below, because that count reads SzeUgyfel.
        await B.Get(Penzugy + "HaviKimut.aspx");   // the client database is made by the first page that opens it
        // Skips the whole batch when client 9101 already exists. All seeded keys are fixed IDs, so
        // running the inserts a second time would collide with them.
        if (Sql("SELECT COUNT(*) FROM SzeUgyfel WHERE UgyfelID = 9101") > 0) return;
        // The service and centre institutions are inserted only when none exists, so any existing
        // ones are reused. CsGyJGesztorTel links the lowest-ID institution of each module to
        // Kshfalva, and the service to Uresfalva, which has no clients. The two new schooling rows
        // are picked as MAX(ID)-1 and MAX(ID). 9105 alone gets a Masfalva address. Case 9304 is
        // marked Rontott and case 9305 is dated 2025, so neither counts for 2024. Each traffic-log
        // entry's module comes from SzolgalatVagyKozpont: 1 for the service, 2 for the centre.
        Sql("""
            INSERT INTO CimTelepules (TelepulesNev, IrSzam) VALUES ('Kshfalva', '6799'), ('Masfalva', '6798'), ('Uresfalva', '6797');
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, HSzVHRSz, Hazszam) SELECT 'CSGYJ szolgalat', 'Szolgalat', (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Kshfalva'), 0, '1' WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'Szolgalat');
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, HSzVHRSz, Hazszam) SELECT 'CSGYJ kozpont', 'Kozpont', (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Kshfalva'), 0, '1' WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'Kozpont');
            INSERT INTO CsGyJGesztorTel (IntezmenyID, TelepulesID) SELECT MIN(IntezmenyID), (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Kshfalva') FROM Intezmeny WHERE ModulAzon IN ('Szolgalat', 'Kozpont') GROUP BY ModulAzon;
            INSERT INTO CsGyJGesztorTel (IntezmenyID, TelepulesID) SELECT MIN(IntezmenyID), (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Uresfalva') FROM Intezmeny WHERE ModulAzon = 'Szolgalat';
            INSERT INTO SzeVegzettseg (MEGNEVEZES) VALUES ('általános iskola nyolc osztálya'), ('általános iskola nyolc osztályánál kevesebb');
            INSERT INTO SzeUgyfel (UgyfelID, Vez_Nev, Uto_Nev, Neme, SzulIdo, GazdAktBesorolas, VegzettsegID, TipusID, rontott) VALUES
             (9101, 'Kshkiss', 'Péter', 1, '1990-03-01 00:00:00.000', 1, (SELECT MAX(ID) - 1 FROM SzeVegzettseg), 3, 0),
             (9102, 'Kshkiss', 'Anna', 2, '2015-06-01 00:00:00.000', 5, (SELECT MAX(ID) FROM SzeVegzettseg), 3, 0),
             (9103, 'Kshnagy', 'Éva', 2, '1960-01-10 00:00:00.000', 4, 0, 3, 0),
             (9104, 'Kshtoth', 'Gábor', 1, '2008-09-09 00:00:00.000', 6, 0, 3, 0),
             (9105, 'Kshpesti', 'Béla', 1, '1970-01-01 00:00:00.000', 1, 0, 3, 0),
             (9106, 'Kshfeher', 'Ödön', 1, '2012-05-05 00:00:00.000', 5, 0, 3, 0),
             (9107, 'Kshfekete', 'Júlia', 2, '1985-05-05 00:00:00.000', 1, 0, 3, 0);
            INSERT INTO SzeUgyfelCim (UgyfelID, Elsodleges, TelepulesID, Rontott) SELECT UgyfelID, 1,
             (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = CASE UgyfelID WHEN 9105 THEN 'Masfalva' ELSE 'Kshfalva' END), 0 FROM SzeUgyfel WHERE UgyfelID > 9100;
            INSERT INTO SzeCsalad (CsaladID, FakeID, CsaladiOsszID) VALUES (9201, 9201, 5), (9202, 9202, 1);
            INSERT INTO SzeCsaladTag (UgyfelID, CsaladID, CsaladdalEgyuttEl) VALUES (9101, 9201, 1), (9102, 9201, 1), (9103, 9202, 1);
            INSERT INTO CsGyJEsetnaplo (EsetNaploID, NyilvTartKezd, Egyuttmukodesi, SzolgalatVagyKozpont, UgyfelId, Rontott, SzocSegtev) VALUES
             (9301, '2024-02-01 00:00:00.000', 1, 1, 9101, 0, 1), (9302, '2024-04-01 00:00:00.000', 0, 1, 9104, 0, NULL),
             (9303, '2024-04-01 00:00:00.000', 1, 1, 9105, 0, 1), (9304, '2024-05-01 00:00:00.000', 1, 1, 9103, 1, 1), (9305, '2025-02-01 00:00:00.000', 1, 1, 9104, 0, 1);
            INSERT INTO CsGyJEsetNaploCsalTagokAdat (EsetNaploID, CsalTagID, SzocSegID) VALUES (9301, 9102, 1);
            UPDATE CsGyJEsetnaplo SET KapcsFelvModID = 6, TorzslapKitMegt = 1 WHERE EsetNaploID = 9301;
            INSERT INTO CsGyJForgNaplo (NaploID, NaploDatum, UgyfelId, SzolgalatVagyKozpont, EgyszeriAlk, KozpAltTovErkezett, Rontott) VALUES
             (9401, '2024-03-03 00:00:00.000', 9103, 1, 1, 0, 0), (9402, '2024-05-05 00:00:00.000', 9104, 1, 0, 1, 0),
             (9403, '2024-06-06 00:00:00.000', 9106, 2, 0, 0, 0), (9404, '2024-07-07 00:00:00.000', 9107, 2, 0, 0, 0), (9405, '2023-07-07 00:00:00.000', 9107, 2, 0, 0, 0),
             (9406, '2024-06-10 00:00:00.000', 9106, 2, 0, 0, 0), (9407, '2024-08-10 00:00:00.000', 9102, 1, 0, 0, 0),
             (9408, '2024-08-12 00:00:00.000', 9106, 2, 0, 0, 0);
            INSERT INTO CsGyJFNBantalmazas (NaploID, CsalBel, Bantalmazott, TipusID, ElkovetoID) VALUES (9407, 1, 1, 1, 1), (9407, 0, 0, 2, 5), (9408, 1, 1, 1, 1);
            INSERT INTO CsGyTCssEsetkezeles (ID, Megnevezes, SzolgalatVagyKozpont, Aktiv, SpecSzolg) VALUES (9901, 'kapcsolattartási ügyelet', 2, 1, 1), (9902, 'esetmenedzselés', 2, 1, 0);
            INSERT INTO CsGyJForgNaploEsetKezAdatok (ForgNaploID, EsetkezelesID, Rontott) VALUES (9403, 9901, 0), (9404, 9902, 0), (9405, 9901, 0),
             (9401, (SELECT MIN(ID) FROM CsGyTCssEsetkezeles WHERE Megnevezes = 'információnyújtás'), 0), (9402, (SELECT MIN(ID) FROM CsGyTCssEsetkezeles WHERE Megnevezes = 'tanácsadás'), 0);
            INSERT INTO CsGyJForgJavaslat (ForgnaploID, JavaslatAllapota) VALUES (9404, 1);
            INSERT INTO CsGyJForgJavaslat (ForgnaploID, JavaslatID, JavaslatIdopontja, JavaslatAllapota, KozpontAltalTettNemlegesJavaslat, NemlJavbolHatInt) VALUES
             (9406, (SELECT JavaslatID FROM CsGyJJavaslatTipusai WHERE Megnevezes = 'védelembe vétel'), '2024-06-10 00:00:00.000', 2, 0, 0),
             (9406, (SELECT JavaslatID FROM CsGyJJavaslatTipusai WHERE Megnevezes = 'nevelésbe vétel'), '2024-06-11 00:00:00.000', 1, 1, 1);
            INSERT INTO CsGyTCssEsetkezeles (ID, Megnevezes, SzolgalatVagyKozpont, Aktiv, SpecSzolg) VALUES (9903, 'gyermekek átmeneti otthonában elhelyezés', 1, 1, 0), (9904, 'Családlátogatás', 2, 1, 0);
            INSERT INTO CsGyJForgNaplo (NaploID, NaploDatum, UgyfelId, SzolgalatVagyKozpont, EgyszeriAlk, KozpAltTovErkezett, Rontott) VALUES
             (9409, '2024-09-01 00:00:00.000', 9102, 1, 0, 0, 0), (9410, '2024-09-02 00:00:00.000', 9102, 1, 0, 0, 0), (9411, '2024-10-01 00:00:00.000', 9106, 2, 0, 0, 0);
            INSERT INTO CsGyJForgNaploEsetKezAdatok (ForgNaploID, EsetkezelesID, Rontott) VALUES (9409, 9903, 0), (9410, 9903, 0), (9411, 9904, 0), (9411, 9902, 0);
            INSERT INTO CsGyJForgJavaslat (ForgnaploID, JavaslatID, JavaslatIdopontja, JavaslatAllapota) VALUES
             (9409, (SELECT JavaslatID FROM CsGyJJavaslatTipusai WHERE Megnevezes = 'védelembe vétel'), '2024-09-01 00:00:00.000', 1),
             (9411, (SELECT JavaslatID FROM CsGyJJavaslatTipusai WHERE Megnevezes = 'nevelésbe vétel'), '2024-10-01 00:00:00.000', 1);
            INSERT INTO CsGyJPrevenciosEsEgyebSzolg (SzolgaltatasID, Megnevezes, Kezdete, Vege, SzolgTipusaID, TelepulesID, SzolgVegzi, Rontott) VALUES
             (9501, 'Kshklub', '2024-03-01 00:00:00.000', '2024-06-30 00:00:00.000', 2, (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Kshfalva'), 0, 0),
             (9502, 'Kshcsoport', '2024-10-01 00:00:00.000', NULL, 4, (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Kshfalva'), 0, 0);
            INSERT INTO CsGyJPrevenciosResztvevok (SzolgaltatasID, UgyfelID, Rontott) VALUES (9501, 9101, 0), (9501, 9102, 0), (9502, 9102, 0);
            INSERT INTO CsGyJJelzorJelz (NaploID, JelzoRTipusa, JrlzoTipusaText, NemKozvetlenJelzes, Rontott) VALUES (9407, 2, 'Rendőrség', 1, 0), (9406, 2, 'védőnői jelzés', 1, 0);
            INSERT INTO CsGyTCssProblemaTipus (ID, Megnevezes, SzolgalatVagyKozpont, Aktiv) VALUES (9601, 'Életviteli', 1, 1), (9602, 'Gyermeknevelési', 1, 1);
            INSERT INTO CsGyJEsetnaploProblemaData (EsetnaploID, ProblemaID, ElsodlegesProblema, ProblemaKezdete, Rontott) VALUES
             (9301, 9601, 1, '2024-02-01 00:00:00.000', 0), (9301, 9602, 0, '2024-02-01 00:00:00.000', 0);
            INSERT INTO TerDijHavi (UgyfelID, MasFizetDijatID, ev, honap, HatarIdo, HaviEtkDij, FizetDij, Hatralek, FizetMikor, Elengedett) VALUES
             (9101, 9101, 2019, 3, '2019-04-10 00:00:00.000', 12000, 12000, 12000, NULL, 0), (9102, 9101, 2019, 4, '2019-05-10 00:00:00.000', 9100, 9100, 9100, NULL, 0),
             (9103, 9103, 2019, 5, '2019-06-10 00:00:00.000', 5300, 5300, 5300, NULL, 0), (9104, 9104, 2019, 6, '2019-07-10 00:00:00.000', 4400, 4400, 0, '2019-07-03 00:00:00.000', 0),
             (9105, 9105, 2019, 7, '2019-08-10 00:00:00.000', 3700, 3700, 3700, NULL, 1);
            INSERT INTO HSNYFelvetel (UgyfelID, TelephelyID, JogosultsagKezd, JogosultsagVege, AktGondozasiSzuks, AktIngyenHSNY, AktVarBentlak, HSNYJogcimID, Megszunt, rontott) VALUES
             (9103, 0, '2020-05-01 00:00:00.000', NULL, 2, 0, 0, 2, 0, 0), (9101, 0, '2021-03-01 00:00:00.000', '2021-09-30 00:00:00.000', 1, 1, 0, 0, 0, 0),
             (9105, 0, '2021-03-01 00:00:00.000', NULL, 1, 0, 0, 0, 0, 0), (9104, 0, '2021-03-01 00:00:00.000', NULL, 0, 0, 0, 0, 0, 0);
            """);
    }

    /// <summary>Leaves the site as the other modules' tests expect it: none of the persons, settlements, entries and fees seeded here.</summary>
    public void Dispose() => Sql("""
        DELETE FROM PuKesFiz WHERE PuKesedelmek IN (SELECT TerDijHaviID FROM TerDijHavi WHERE UgyfelID BETWEEN 9101 AND 9107);
        DELETE FROM PuKesFelsz WHERE PuKesedelmek BETWEEN 9101 AND 9107;
        DELETE FROM TerDijHavi WHERE UgyfelID BETWEEN 9101 AND 9107;
        DELETE FROM HSNYFelvetel WHERE UgyfelID BETWEEN 9101 AND 9107;
        DELETE FROM CsGyJEsetnaploProblemaData WHERE EsetnaploID BETWEEN 9301 AND 9305;
        DELETE FROM CsGyTCssProblemaTipus WHERE ID BETWEEN 9601 AND 9602;
        DELETE FROM CsGyJJelzorJelz WHERE NaploID BETWEEN 9401 AND 9411;
        DELETE FROM CsGyJPrevenciosResztvevok WHERE SzolgaltatasID BETWEEN 9501 AND 9502;
        DELETE FROM CsGyJPrevenciosEsEgyebSzolg WHERE SzolgaltatasID BETWEEN 9501 AND 9502;
        DELETE FROM CsGyJForgJavaslat WHERE ForgnaploID BETWEEN 9401 AND 9411;
        DELETE FROM CsGyJFNBantalmazas WHERE NaploID BETWEEN 9401 AND 9408;
        DELETE FROM CsGyJForgNaploEsetKezAdatok WHERE ForgNaploID BETWEEN 9401 AND 9411;
        DELETE FROM CsGyTCssEsetkezeles WHERE ID BETWEEN 9901 AND 9904;
        DELETE FROM CsGyJForgNaplo WHERE NaploID BETWEEN 9401 AND 9411;
        DELETE FROM CsGyJEsetNaploCsalTagokAdat WHERE EsetNaploID BETWEEN 9301 AND 9305;
        DELETE FROM CsGyJEsetnaplo WHERE EsetNaploID BETWEEN 9301 AND 9305;
        DELETE FROM SzeCsaladTag WHERE UgyfelID BETWEEN 9101 AND 9107;
        DELETE FROM SzeCsalad WHERE CsaladID BETWEEN 9201 AND 9202;
        DELETE FROM SzeUgyfelCim WHERE UgyfelID BETWEEN 9101 AND 9107;
        DELETE FROM SzeUgyfel WHERE UgyfelID BETWEEN 9101 AND 9107;
        DELETE FROM SzeVegzettseg WHERE ID NOT IN (SELECT IFNULL(VegzettsegID, 0) FROM SzeUgyfel) AND MEGNEVEZES LIKE 'általános iskola nyolc osztály%';
        DELETE FROM CSGYJOsap WHERE Ev IN (2023, 2024);
        DELETE FROM Osap1207 WHERE Ev = 2021;
        DELETE FROM CsGyJGesztorTel WHERE TelepulesID IN (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev IN ('Kshfalva', 'Masfalva', 'Uresfalva'));
        DELETE FROM Intezmeny WHERE TelepulesID IN (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev IN ('Kshfalva', 'Masfalva', 'Uresfalva'));
        DELETE FROM CimTelepules WHERE TelepulesNev IN ('Kshfalva', 'Masfalva', 'Uresfalva');
        """);

    /// <summary>The export the page's button sends, as a workbook.</summary>
    async Task<ZipArchive> Export(WebPage page, IDictionary<string, string> values, string button = "ListButton")
    {
        // Copies the page's posted fields and adds the button name with a value, so the server
        // sees that button pressed. The two event fields are blanked so the post is read as a
        // button click, not as a control event.
        var fields = new Dictionary<string, string>(page.Fields) { [page.Name(button)] = "x", ["__EVENTTARGET"] = "", ["__EVENTARGUMENT"] = "" };
        // Caller values are written after the defaults, so they override any field of the same
        // name.
        foreach (var (k, v) in values) fields[page.Name(k)] = v;
        // Reads the reply as raw bytes rather than as a page, and shares B's cookies so the
        // request reaches the same server state that the earlier postbacks built.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = B.Cookies });
        var bytes = await (await http.PostAsync(page.Url, new FormUrlEncodedContent(fields))).Content.ReadAsByteArrayAsync();
        // An xlsx file is a zip, and every zip starts with the bytes "PK". When the reply is
        // anything else, such as an error page, its body becomes the assertion message.
        Assert.True(bytes.Length > 2 && bytes[0] == 'P' && bytes[1] == 'K', System.Text.Encoding.UTF8.GetString(bytes));
        return new ZipArchive(new MemoryStream(bytes));
    }

    /// <summary>
    /// Returns "" when the entry is missing. Cell then finds no match for a missing sheet and
    /// returns "" instead of throwing.
    /// </summary>
    static string Part(ZipArchive x, string name) => x.GetEntry(name) is { } e ? new StreamReader(e.Open()).ReadToEnd() : "";

    /// <summary>A cell's text (shared string or number) on the n-th worksheet (1-based, in the order the code adds them).</summary>
    static string Cell(ZipArchive x, int sheet, string cell)
    {
        // Each <si> entry is stripped of its inner tags, so a rich-text string split into several
        // runs comes back as one joined text. The list index is the shared-string number that the
        // cells refer to.
        var strings = Regex.Matches(Part(x, "xl/sharedStrings.xml"), "<si>(.*?)</si>", RegexOptions.Singleline).Select(m => Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).ToList();
        // The closing quote after the reference makes "B4" match only B4 and never B40. Group 1
        // captures the cell's attributes and group 2 its body; a self-closing cell leaves group 2
        // empty.
        var c = Regex.Match(Part(x, $"xl/worksheets/sheet{sheet}.xml"), "<c r=\"" + cell + "\"([^>]*?)(?:/>|>(.*?)</c>)", RegexOptions.Singleline);
        // Only the <v> element is read, so a cell without one, such as an inline string, yields
        // "".
        var v = Regex.Match(c.Groups[2].Value, "<v>([^<]*)</v>").Groups[1].Value;
        // With t="s" the value is an index: <c r="C4" t="s"><v>3</v></c> gives strings[3]. Any
        // other cell returns its raw value text, such as "2". Entities such as &amp; are decoded
        // last.
        return WebUtility.HtmlDecode(c.Groups[1].Value.Contains("t=\"s\"") && v != "" ? strings[int.Parse(v)] : v);
    }

    /// <summary>The rows of the first worksheet, cells joined by " | ".</summary>
    static List<string> Rows(ZipArchive x) =>
        Regex.Matches(Part(x, "xl/worksheets/sheet1.xml"), "<row[^>]*>(.*?)</row>", RegexOptions.Singleline)
            .Select(r => string.Join(" | ", Regex.Matches(r.Groups[1].Value, "<c r=\"([A-Z]+\\d+)\"").Select(c => Cell(x, 1, c.Groups[1].Value)))).ToList();

    /// <summary>
    /// Takes the first table whose opening tag contains the grid's name. Each row's decoded HTML
    /// has its tags turned into spaces and its whitespace collapsed, and the rows are joined with "
    /// / ". The header row is included, so callers check with Contains, e.g. "2019 3".
    /// </summary>
    static string Arrears(WebPage page, string grid) => string.Join(" / ", Regex.Matches(Regex.Match(page.Html, "<table[^>]*" + grid + ".*?</table>", RegexOptions.Singleline).Value,
        "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(r => Regex.Replace(Regex.Replace(WebUtility.HtmlDecode(r.Groups[1].Value), "<[^>]+>", " "), "\\s+", " ").Trim()));

    /// <summary>The postback of the grid row showing the text (its Edit/Select link).</summary>
    Task<WebPage> RowLink(WebPage page, string grid, string text)
    {
        // The whole page is HTML-decoded first, so the text can be given with accented letters.
        // The row must contain both the text and the grid name; the grid name appears in the row
        // through its postback target. First throws when no row matches.
        var tr = Regex.Matches(WebUtility.HtmlDecode(page.Html), "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).First(t => t.Value.Contains(text) && t.Value.Contains(grid)).Value;
        // Takes the first __doPostBack call in the row, which is its Edit or Select link.
        var link = Regex.Match(tr, "__doPostBack\\('([^']*)','([^']*)'\\)");
        // Replays that link as an event postback instead of a button press.
        return B.Post(page, eventTarget: link.Groups[1].Value, eventArgument: link.Groups[2].Value);
    }

    /// <summary>
    /// Pays 5000 towards 9101's 2019 March fee of 12000. A payment for a month without arrears must
    /// be refused with a message.
    /// </summary>
    [Fact]
    public async Task A_fee_is_paid_for_a_month_and_the_arrears_shrink()
    {
        await Seed();
        // the client is chosen in the popup's list of arrears (Kesedelmek), then the popup's OK lists the unpaid months
        async Task<WebPage> Pick()
        {
            // Opening the client popup gives a page whose iframe holds the list of arrears.
            var p = await B.Post(await B.Get(Penzugy + "BeFizetDij.aspx?Iframe=M1412"), button: "UgyfelPopupWindow$PopupButton");
            // The iframe's src is taken without its leading slash and decoded, because its query
            // string is HTML-escaped. Choosing the row there changes server state reached through
            // B's cookies, so it must happen before the OK postback on p.
            await RowLink(await B.Get(WebUtility.HtmlDecode(Regex.Match(p.Html, "<iframe[^>]*src=\"/([^\"]*)\"").Groups[1].Value)), "KesedelmekGridView", "Kshkiss Péter");
            return await B.Post(p, button: "UgyfelPopupWindow$OKButton");
        }
        var page = await Pick();
        Assert.Equal("Kshkiss Péter", page["UgyfelPopupWindow$TargetNameTextBoxLabel$TBLTextBox"]);
        Assert.Contains("2019 3", Arrears(page, "AdossagGridView"));
        // 9101 has arrears only for 2019 March, so August finds nothing to pay, and the month
        // stays unpaid.
        var wrong = await B.Post(page, F("TargyHoSelMonth$SelMonthTextBox", "2019.08", "OsszegTextBoxLabel$TBLTextBox", "5000", "FizetMikorInputDate$InputDateTextBox", "2019.04.05"), "ListButton");
        Assert.Contains("Nem találok fizetni valót!", wrong.Text);
        // The page this post returns is not used; the next Pick loads a fresh one.
        await B.Post(page, F("TargyHoSelMonth$SelMonthTextBox", "2019.03", "OsszegTextBoxLabel$TBLTextBox", "5000", "FizetMikorInputDate$InputDateTextBox", "2019.04.05"), "ListButton");
        page = await Pick();
        // The three amounts are the fee, the amount payable and the remaining arrears: 12000 -
        // 5000 = 7000.
        Assert.Contains("12000,00 12000,00 7000,00", Arrears(page, "AdossagGridView"));
    }

    /// <summary>
    /// Records a late payment of 5000 on 9102's 2019 April arrears of 9100 through nested popups,
    /// each saved in turn. The 4100 left must show in the grid, in the list and in TerDijHavi.
    /// </summary>
    [Fact]
    public async Task A_late_payment_is_recorded_on_the_arrears_and_the_list_shows_the_rest()
    {
        await Seed();
        const string K = Penzugy + "Kesedelmek.aspx?MODUL=7&Iframe=M1411";
        var page = await RowLink(await B.Get(K), "KesedelmekGridView", "Kshkiss Anna");
        // The arrears row is found by its amount, because 9102 has only one due, of 9100,00.
        page = await RowLink(page, "AdossagGridView", "9100,00");
        page = await B.Post(page, button: "NewPuKesFizButton");
        // The inner save records the payment in the payment popup, and the payment grid then shows
        // it.
        page = await B.Post(page, F("FizetDijTextBoxLabel$TBLTextBox", "5000", "FizetMikorInputDate$InputDateTextBox", "2019.06.01"), "ReszletesPuKesBeFizBPC$BPButtonSave");
        Assert.Contains("5000", Arrears(page, "PuKesFizGridView"));
        // Saving the detail popup applies the payment to the due: 9100 - 5000 leaves 4100 in the
        // arrears grid.
        page = await B.Post(page, button: "ReszletesPuKesFizBPC$BPButtonSave");
        Assert.Contains("9100,00 4100,00", Arrears(page, "AdossagGridView"));
        await B.Post(page, button: "KesedelmekSzukButCont$SzBCButtonSave");
        // A fresh GET of the list shows the client's birth date and the 4100 still owed.
        Assert.Contains("Kshkiss Anna 2015.06.01 4100", Arrears(await B.Get(K), "KesedelmekGridView"));
        // Checks that the remainder reached the database, not only the pages.
        Assert.Equal(4100, Sql("SELECT Hatralek FROM TerDijHavi WHERE UgyfelID = 9102"));
    }

    /// <summary>
    /// Exports four finance lists and finds the seeded fees in each workbook by month, by period or
    /// by the waived flag.
    /// </summary>
    [Fact]
    public async Task The_finance_lists_export_the_recorded_fees()
    {
        await Seed();
        // Month 2019.05 holds only 9103's fee of 5300, which is both charged and payable.
        var havi = Rows(await Export(await B.Get(Penzugy + "HaviKimut.aspx"), F("TargyHoSelMonth$SelMonthTextBox", "2019.05")));
        Assert.Contains("Kshnagy Éva | 5300,00 | 5300,00", havi);
        // The July 2019 period picks up 9104's June fee of 4400, because it was paid on 2019-07-03
        // and its Hatralek is 0.
        var idoszaki = Rows(await Export(await B.Get(Penzugy + "Idoszaki.aspx"), F("StartDatumaInputDate$InputDateTextBox", "2019.07.01", "EndDatumaInputDate$InputDateTextBox", "2019.07.31")));
        Assert.Contains(idoszaki, r => r.StartsWith("Kshtoth Gábor") && r.Contains("2019 | 6 | 2019. 07. 03. | 4400,00"));
        // This list shows each fee with its year, month and payment deadline, here 2019-06-10 for
        // 9103's May fee.
        var terdij = Rows(await Export(await B.Get(Penzugy + "ListTerDij.aspx?MODUL=7&Iframe=M1410"), F("TargyHoSelMonth$SelMonthTextBox", "2019.05")));
        Assert.Contains(terdij, r => r.StartsWith("Kshnagy Éva") && r.Contains("2019 | 5 | 2019. 06. 10. | 5300,00"));
        // With the waived box ticked, 9105's fee (Elengedett = 1) is listed, while 9103's unwaived
        // one must not be.
        var elengedett = Rows(await Export(await B.Get(Penzugy + "PuKesedelmek.aspx?MODUL=7&Iframe=M1413"), F("ctl00$MainContent$ElengedettCheckBoxDB$myCheckBox", "on")));
        Assert.Contains(elengedett, r => r.StartsWith("Kshpesti Béla"));
        Assert.DoesNotContain(elengedett, r => r.StartsWith("Kshnagy"));
    }

    /// <summary>
    /// Computes the 2024 service report for Kshfalva and checks single cells on many sheets against
    /// the seeded scenario.
    /// </summary>
    [Fact]
    public async Task Ksh_1696_service_tables_count_the_settlements_clients_and_families()
    {
        await Seed();
        var page = await B.Get(Ksh + "csalgyjKSH.aspx?TIPUS=1&Iframe=M161817");
        // Year option "3" is the value these tests use for 2024 data, and "-1" is the main site.
        // The same values go to the compute post and to the export.
        var start = F("JelentesEveDDDB$mainDropDownList", "3", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
        // BtnStart computes the tables; the export is then sent from the page it returns.
        page = await B.Post(page, start, "BtnStart");
        var x = await Export(page, start);
        // 1.1 (9th sheet): the served settlements, with clients (1) or without (2)
        var telepulesek = Enumerable.Range(4, 17).Where(r => Cell(x, 9, "B" + r) != "").ToDictionary(r => Cell(x, 9, "B" + r), r => Cell(x, 9, "C" + r));
        // Kshfalva has seeded clients, while Uresfalva is linked to the service without any.
        // ToDictionary would throw if a settlement name appeared twice in B4:B20.
        Assert.Equal(("1", "2"), (telepulesek["Kshfalva"], telepulesek["Uresfalva"]));
        // 1.2 (10th sheet): cooperation 01 man 25-34, 02 girl 6-13, 03 both and their one family; without cooperation 05 boy 14-17,
        // 06 woman 62+, 08 the centre's client, 09 once only; 99 all four, two families
        Assert.Equal(new[] { "1", "1", "2", "1" }, new[] { "I7", "F8", "M9", "N9" }.Select(c => Cell(x, 10, c)));
        Assert.Equal(new[] { "1", "1", "2", "1", "1", "4", "2" }, new[] { "G11", "L12", "M13", "G15", "L16", "M17", "N17" }.Select(c => Cell(x, 10, c)));
        // 1.3: one employed, one dependent girl; 1.4: by schooling, one under 18; 1.5: one family of a couple with 1-2 children
        Assert.Equal(new[] { "1", "1", "1", "2", "1" }, new[] { "C5", "C10", "D10", "C11", "D11" }.Select(c => Cell(x, 11, c)));
        Assert.Equal(new[] { "1", "1", "2", "1", "1" }, new[] { "C5", "C6", "C12", "D12", "E12" }.Select(c => Cell(x, 12, c)));
        Assert.Equal(new[] { "1", "1" }, new[] { "C6", "C11" }.Select(c => Cell(x, 13, c)));
        // 1.7 (15th sheet): the woman informed, the boy advised, once each
        Assert.Equal(new[] { "1", "1", "1", "1", "2", "2" }, new[] { "D5", "E5", "D7", "E7", "D34", "E34" }.Select(c => Cell(x, 15, c)));
        // 1.8: both took the social help in the service's own scope
        Assert.Equal(new[] { "2", "0", "2" }, new[] { "C4", "C5", "C7" }.Select(c => Cell(x, 16, c)));
        // 1.12: the girl, new in the year on her parent's initiative, her child protection sheet filled in
        Assert.Equal(new[] { "1", "1", "0", "1", "1" }, new[] { "C5", "D5", "C6", "C11", "D11" }.Select(c => Cell(x, 20, c)));
        // 1.14: the girl abused physically by a parent (in the family, a girl) and neglected emotionally by an adult outside it
        Assert.Equal(new[] { "1", "1", "1", "1", "1", "1", "0" }, new[] { "D7", "D11", "K13", "K16", "D17", "K17", "E7" }.Select(c => Cell(x, 22, c)));
        // 1.6 (14th sheet): the family's primary problem (a) and both of its problems (b), by the problem types named as the sheet's rows
        Assert.Equal(new[] { "1", "1", "1", "1", "2" }, new[] { "C7", "E7", "E13", "C25", "E25" }.Select(c => Cell(x, 14, c)));
        // 1.9: the girl twice in temporary care, once proposed for protection, one family; 1.10: a club of two, one of them a child,
        // a thematic group (so a group too) of the girl; 99 counts the group once
        Assert.Equal(new[] { "2", "1", "1" }, new[] { "C4", "C5", "C6" }.Select(c => Cell(x, 17, c)));
        Assert.Equal(new[] { "1", "2", "1", "1", "1", "1", "2", "3", "2" }, new[] { "C6", "D6", "E6", "C7", "D7", "C8", "C13", "D13", "E13" }.Select(c => Cell(x, 18, c)));
        // 1.11: the police's signal about the girl (row 10), in the total and the persons
        Assert.Equal(new[] { "1", "0", "1", "1" }, new[] { "C14", "D14", "C31", "C32" }.Select(c => Cell(x, 19, c)));
        // The first sheet's A13 must hold the postal code of the settlement of the lowest-ID
        // service institution, trimmed. It is read back from the database because an existing
        // institution may have been reused instead of the seeded one. A null result compares as
        // "".
        Assert.Equal(Q("SELECT TRIM(IrSzam) FROM CimTelepules WHERE TelepulesID = (SELECT TelepulesID FROM Intezmeny WHERE ModulAzon = 'Szolgalat' ORDER BY IntezmenyID LIMIT 1)")?.ToString() ?? "", Cell(x, 1, "A13"));
    }

    /// <summary>
    /// Without a settlement in the posted fields, computing the report stores nothing.
    /// </summary>
    [Fact]
    public async Task Ksh_1696_needs_the_settlement_before_it_computes()
    {
        await Seed();
        var page = await B.Get(Ksh + "csalgyjKSH.aspx?TIPUS=1&Iframe=M161817");
        // Year option "2" is matched against 2023 by the count below.
        await B.Post(page, F("JelentesEveDDDB$mainDropDownList", "2", "TelephelyIdDDDB$mainDropDownList", "-1"), "BtnStart");
        Assert.Equal(0, Sql("SELECT COUNT(*) FROM CSGYJOsap WHERE Ev = 2023"));
    }

    /// <summary>
    /// Computes the 2024 centre report and checks the special-service, proposal, abuse,
    /// family-visit and signal cells.
    /// </summary>
    [Fact]
    public async Task Ksh_1696_centre_table_counts_special_service_and_authority_cases_of_the_year()
    {
        await Seed();
        var page = await B.Get(Ksh + "csalgyjKSH.aspx?TIPUS=2&Iframe=M111614");
        // Checks that the opening page does not show the error list.
        Assert.DoesNotContain("Hibalista", page.Text);
        var start = F("JelentesEveDDDB$mainDropDownList", "3", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
        var x = await Export(await B.Post(page, start, "BtnStart"), start);
        // 2.1 (9th sheet): 01 the boy of 6-13 in a special service, 03 total; 07 the woman of 35-49 with a final proposal, 08 total with the boy's care proposal
        Assert.Equal(new[] { "1", "1", "1", "1", "2", "0" }, new[] { "F5", "M5", "M7", "J11", "M12", "M13" }.Select(c => Cell(x, 9, c)));
        // 2.2 (10th sheet): the contact duty once, done in the centre, for one person; the same in the total row
        Assert.Equal(new[] { "1", "0", "1", "1", "1", "1" }, new[] { "C6", "D6", "E6", "G6", "I6", "C25" }.Select(c => Cell(x, 10, c)));
        // 2.3 (11th sheet): the boy's rejected protection proposal; his negative care proposal the authority acted on anyway, and his later one
        Assert.Equal(new[] { "1", "1", "2", "1", "1", "3" }, new[] { "C5", "D5", "C8", "F8", "G8", "C14" }.Select(c => Cell(x, 11, c)));
        // 2.7 (15th sheet): the boy abused physically by a parent, not passed on by the service, no girl
        Assert.Equal(new[] { "1", "1", "0", "0", "1" }, new[] { "D6", "D9", "D10", "D11", "D18" }.Select(c => Cell(x, 15, c)));
        // 2.4 (12th sheet): the boy's family visit for his care proposal; 2.5-2.6: he is case-managed towards care, 6-13, in Kshfalva;
        // 2.9 (17th sheet): the health visitor's signal about him, as health provider (01) and health visitor (02), once in the total
        Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { "D14", "E14", "D18", "E18" }.Select(c => Cell(x, 12, c)));
        // Entry 9411 combines the family visit 9904 with the case management 9902, and both are
        // linked to the boy's later care proposal.
        Assert.Equal(new[] { "1", "1", "1", "0", "0" }, new[] { "G4", "I4", "G7", "J4", "E4" }.Select(c => Cell(x, 13, c)));
        Assert.Equal(new[] { "Kshfalva", "1", "1" }, new[] { "B4", "E4", "G4" }.Select(c => Cell(x, 14, c)));
        Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { "C4", "C5", "C30", "C31" }.Select(c => Cell(x, 17, c)));
    }

    /// <summary>The home assistance institution and fee settings KSH 1207 asks for first; true when this call made them.</summary>
    bool HsnySettings()
    {
        // The flag only records whether an HSNySzoc institution existed before this call. The
        // fee-settings row is inserted whenever HSNYTerDijSzamMod is empty, whatever the flag
        // says.
        bool seeded = Sql("SELECT COUNT(*) FROM Intezmeny WHERE ModulAzon = 'HSNySzoc'") == 0;
        Sql("""
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, HSzVHRSz, Hazszam) SELECT 'Gondozasi Kozpont', 'HSNySzoc', (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Kshfalva'), 0, '12' WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'HSNySzoc');
            INSERT INTO HSNYTerDijSzamMod (SzamolasModja, IntezmenyiTerDij, SzemélyiTerDij, OregsegiNyugMin, FixDij, Mikortol, rontott)
                SELECT 2, 1200, 0, 28500, 1200, '2024-01-01 00:00:00.000', 0 WHERE NOT EXISTS (SELECT 1 FROM HSNYTerDijSzamMod);
            """);
        return seeded;
    }

    /// <summary>
    /// Computes the home assistance report for the year the tests check against 2021 data, with
    /// tables 1, 2 and 5 ticked, and counts clients and staff in them.
    /// </summary>
    [Fact]
    public async Task Ksh_1207_counts_home_assistance_clients_by_start_sex_age_and_care_need()
    {
        await Seed();
        bool seeded = HsnySettings();
        // 9702 has two job rows, one under MunkakorID 51 and one under 50. 9703 left at the end of
        // 2020.
        Sql("""
            INSERT INTO HSNYDolgozo (DolgozoID, Vez_Nev, Uto_Nev, MunkaKezdete, MunkaVege, rontott) VALUES (9701, 'Kshgondozo', 'Ilona', '2019-01-01 00:00:00.000', NULL, 0),
             (9702, 'Kshonkentes', 'Pál', '2021-03-01 00:00:00.000', '2021-06-30 00:00:00.000', 0), (9703, 'Kshregi', 'Ida', '2018-01-01 00:00:00.000', '2020-12-31 00:00:00.000', 0);
            INSERT INTO HSNYDolgozoMunkakorData (DolgozoID, MunkakorID, Munkarend, MunkaorakSzama, TelephelyID) VALUES (9701, 50, 2, 20, 0), (9702, 51, 2, 8, 0), (9703, 50, 2, 40, 0), (9702, 50, 2, 4, 0);
            """);
        // The finally removes the staff rows and any settings this test made, even when an
        // assertion fails.
        try
        {
            var page = await B.Get(Ksh + "szocetkKSH.aspx?Iframe=M1318");
            var start = F("JelentesEveDDDB$mainDropDownList", "1", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
            // A browser posts only the ticked boxes, so removing a box's field unticks it. The
            // regex removes the boxes numbered 2, 3 and 5 to 8, which leaves 0, 1 and 4.
            foreach (var n in page.Fields.Keys.Where(k => Regex.IsMatch(k, "ChkBxLstSzocEtkKSH\\$[235-8]$")).ToList()) page.Fields.Remove(n);   // tables 1, 2 and 5
            // Table 1 is written to the second sheet and table 2 to the third, which is why the
            // sheet index is one higher than the table number.
            var x = await Export(await B.Post(page, start, "StartButton"), start);
            // table 1: one from before the year, one started and ended in it, one at the year's end (woman of 60-64), one paying, one free
            Assert.Equal(new[] { "1", "1", "1", "1", "1", "1", "1", "1" }, new[] { "F14", "F15", "F16", "F17", "F39", "F46", "F48", "F51" }.Select(c => Cell(x, 2, c)));
            // table 2: her care need 2 (column D), in total and as a psychiatric client
            Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { "D25", "G25", "H25", "G32" }.Select(c => Cell(x, 3, c)));
            // table 5 (Osap1207Table5): two social carers in 2021 (one of them also a volunteer) for 24 hours, the volunteer's 8; the one gone in 2020 not
            Assert.Equal(new[] { "2", "24", "1", "8", "3", "32" }, new[] { "C7", "D7", "C8", "D8", "C13", "D13" }.Select(c => Cell(x, 6, c)));
        }
        finally
        {
            // Removes the institution and the fee settings only when this test created the
            // institution. The staff rows are always removed.
            if (seeded) Sql("DELETE FROM Intezmeny WHERE ModulAzon = 'HSNySzoc'; DELETE FROM HSNYTerDijSzamMod;");
            Sql("DELETE FROM HSNYDolgozoMunkakorData WHERE DolgozoID BETWEEN 9701 AND 9703; DELETE FROM HSNYDolgozo WHERE DolgozoID BETWEEN 9701 AND 9703;");
        }
    }

    /// <summary>
    /// Moves two seeded values onto the edges of the reporting year and expects the same counts as
    /// the base 1207 test.
    /// </summary>
    [Fact]
    public async Task Ksh_1207_counts_a_start_on_January_1_as_new_and_a_birthday_on_December_31_in_its_age_band()
    {
        await Seed();
        bool seeded = HsnySettings();
        // 9101's start moves to 2021-01-01, the first day of the year. 9103's birth date moves to
        // 1961-12-31, so she turns 60 on the last day of the year.
        Sql("UPDATE HSNYFelvetel SET JogosultsagKezd = '2021-01-01 00:00:00.000' WHERE UgyfelID = 9101; UPDATE SzeUgyfel SET SzulIdo = '1961-12-31 00:00:00.000' WHERE UgyfelID = 9103;");
        try
        {
            var page = await B.Get(Ksh + "szocetkKSH.aspx?Iframe=M1318");
            var start = F("JelentesEveDDDB$mainDropDownList", "1", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
            foreach (var n in page.Fields.Keys.Where(k => Regex.IsMatch(k, "ChkBxLstSzocEtkKSH\\$[235-8]$")).ToList()) page.Fields.Remove(n);
            var x = await Export(await B.Post(page, start, "StartButton"), start);
            // table 1: the man who started on 1 January 2021 is new in the year; the woman who turned 60 on 31 December is 60-64
            Assert.Equal(new[] { "1", "1", "1", "1", "1", "1", "1", "1" }, new[] { "F14", "F15", "F16", "F17", "F39", "F46", "F48", "F51" }.Select(c => Cell(x, 2, c)));
            // table 2: her care need and her psychiatric care in the same age band
            Assert.Equal(new[] { "1", "1", "1" }, new[] { "D25", "G25", "H25" }.Select(c => Cell(x, 3, c)));
        }
        finally
        {
            if (seeded) Sql("DELETE FROM Intezmeny WHERE ModulAzon = 'HSNySzoc'; DELETE FROM HSNYTerDijSzamMod;");
            // Writes back the values Seed inserted, even when an assertion fails.
            Sql("UPDATE HSNYFelvetel SET JogosultsagKezd = '2021-03-01 00:00:00.000' WHERE UgyfelID = 9101; UPDATE SzeUgyfel SET SzulIdo = '1960-01-10 00:00:00.000' WHERE UgyfelID = 9103;");
        }
    }

    /// <summary>
    /// Adds a second site of the home assistance institution in the same settlement and checks that
    /// computing the site's tables leaves the main site's stored tables unchanged.
    /// </summary>
    [Fact]
    public async Task Ksh_1207_keeps_the_tables_of_two_sites_in_the_same_settlement_apart()
    {
        await Seed();
        bool seeded = HsnySettings();
        // The new site belongs to the HSNySzoc institution and lies in the same settlement, and
        // client 9107 is attached to it from 2021-04-01.
        Sql("""
            INSERT INTO IntezmenyTelephely (IntezmenyID, TelepulesID, HSzVHRSz, Hazszam, TelephelyNev) SELECT IntezmenyID, TelepulesID, 0, '14', 'Kshtelephely' FROM Intezmeny WHERE ModulAzon = 'HSNySzoc';
            INSERT INTO HSNYFelvetel (UgyfelID, TelephelyID, JogosultsagKezd, JogosultsagVege, AktGondozasiSzuks, AktIngyenHSNY, AktVarBentlak, HSNYJogcimID, Megszunt, rontott)
             SELECT 9107, MAX(TelephelyID), '2021-04-01 00:00:00.000', NULL, 1, 0, 0, 0, 0, 0 FROM IntezmenyTelephely WHERE TelephelyNev = 'Kshtelephely';
            """);
        // Inside this method this local string hides the constructor's site parameter. Sql and B
        // still reach the fixture through their own code.
        string site = Sql("SELECT MAX(TelephelyID) FROM IntezmenyTelephely WHERE TelephelyNev = 'Kshtelephely'").ToString();
        try
        {
            // the user picks the site first (its settlements are listed then), then the settlement, and starts table 1
            async Task<WebPage> AtSite(string id)
            {
                var page = await B.Get(Ksh + "szocetkKSH.aspx?Iframe=M1318");
                // Only the box ending in KSH$0, table 1, stays ticked.
                foreach (var n in page.Fields.Keys.Where(k => Regex.IsMatch(k, "ChkBxLst") && !Regex.IsMatch(k, "KSH\\$0$")).ToList()) page.Fields.Remove(n);
                // Changing the site is sent as that dropdown's event postback, which makes the
                // page reload the site's settlement list before a settlement can be chosen.
                return await B.Post(page, F("TelephelyIdDDDB$mainDropDownList", id), eventTarget: page.Name("TelephelyIdDDDB$mainDropDownList"));
            }
            Dictionary<string, string> Start(string id) => F("JelentesEveDDDB$mainDropDownList", "1", "TelephelyIdDDDB$mainDropDownList", id, "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
            // The main site is computed first and not exported.
            await B.Post(await AtSite("-1"), Start("-1"), "StartButton");
            // The second site is computed and exported on its own.
            var other = await Export(await B.Post(await AtSite(site), Start(site), "StartButton"), Start(site));
            // The main site is exported again without recomputing, so its cells show whatever
            // survived the other site's computation.
            var main = await Export(await AtSite("-1"), Start("-1"));
            // table 1 (2nd sheet): the site's one client, new in 2021; the main site keeps its own: one from before the year, one new, one ended
            Assert.Equal(new[] { "0", "1", "0", "1" }, new[] { "F14", "F15", "F16", "F17" }.Select(c => Cell(other, 2, c)));
            Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { "F14", "F15", "F16", "F17" }.Select(c => Cell(main, 2, c)));
        }
        finally
        {
            if (seeded) Sql("DELETE FROM Intezmeny WHERE ModulAzon = 'HSNySzoc'; DELETE FROM HSNYTerDijSzamMod;");
            Sql("DELETE FROM HSNYFelvetel WHERE UgyfelID = 9107; DELETE FROM IntezmenyTelephely WHERE TelephelyNev = 'Kshtelephely';");
        }
    }

    /// <summary>
    /// The 1207 page is opened without seeding the settings. The test holds only while no HSNySzoc
    /// institution or fee settings are left in the database; the other 1207 tests delete what they
    /// created.
    /// </summary>
    [Fact]
    public async Task Ksh_1207_sends_to_the_settings_first_when_they_are_missing()
    {
        var page = await B.Get(Ksh + "szocetkKSH.aspx?Iframe=M1318");
        // Being sent to ToltsdKi.aspx shows up as the final URL of the GET.
        Assert.Contains("ToltsdKi.aspx", page.Url.AbsolutePath);
    }
    // ---- KSH 1207 table 5 and F3 on the staff page's kinds, KSH 1696 tables 1.13 and 2.8 ----

    /// <summary>Runs the KSH page with only the tables ticked whose boxes match <paramref name="keep"/>; returns the workbook.</summary>
    async Task<ZipArchive> Report(string url, string keep, Dictionary<string, string> start, string button)
    {
        var page = await B.Get(url);
        // Removes every checkbox field whose name does not match keep, so only the matching tables
        // are computed and exported.
        foreach (var n in page.Fields.Keys.Where(k => Regex.IsMatch(k, "ChkBxLst") && !Regex.IsMatch(k, keep)).ToList()) page.Fields.Remove(n);
        // The same start values are posted to compute and again with the export, so the export
        // reads the selection that was just computed.
        return await Export(await B.Post(page, start, button), start);
    }

    /// <summary>
    /// Adds school community workers (MunkakorID 23) and volunteers (22), checks table 5 and sheet
    /// F3, and checks that a worker who left in 2020 is not counted.
    /// </summary>
    [Fact]
    public async Task Ksh_1207_table_5_counts_volunteers_and_school_community_workers_as_the_staff_page_records_them()
    {
        await Seed();
        bool seeded = HsnySettings();
        Sql("""
            INSERT INTO HSNYDolgozo (DolgozoID, Vez_Nev, Uto_Nev, JogviszonyID, MunkaKezdete, MunkaVege, rontott) VALUES (9711, 'Kshiskolas', 'Ilka', 2, '2020-09-01 00:00:00.000', NULL, 0),
             (9712, 'Kshonkentes', 'Olga', 2, '2021-01-01 00:00:00.000', NULL, 0), (9713, 'Kshonkentes', 'Oszkár', 2, '2021-02-01 00:00:00.000', '2021-11-30 00:00:00.000', 0),
             (9714, 'Kshiskolas', 'Imre', 2, '2018-01-01 00:00:00.000', '2020-12-31 00:00:00.000', 0);
            INSERT INTO HSNYDolgozoMunkakorData (DolgozoID, MunkakorID, Munkarend, MunkaorakSzama, TelephelyID) VALUES (9711, 23, NULL, 0, 0), (9712, 22, NULL, 12, 0), (9713, 22, NULL, 30, 0), (9714, 23, NULL, 0, 0);
            """);
        try
        {
            // keep ticks box 4 of the KSH list (table 5) and box 3 of the F list (F3).
            var x = await Report(Ksh + "szocetkKSH.aspx?MODUL=5&Iframe=M1280", "KSH\\$4$|KSH_F\\$3$",
                F("JelentesEveDDDB$mainDropDownList", "1", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva"), "StartButton");
            // table 5 (6th sheet): two volunteers (02) for 42 hours, the school worker since 2020 (05), not the one gone in 2020; F3 (14th): the same, with the hours
            Assert.Equal(new[] { "2", "42", "1", "0", "3", "42" }, new[] { "C8", "D8", "C11", "D11", "C13", "D13" }.Select(c => Cell(x, 6, c)));
            Assert.Equal(new[] { "3", "2", "1", "42" }, new[] { "D5", "D7", "D8", "D10" }.Select(c => Cell(x, 14, c)));
        }
        finally
        {
            if (seeded) Sql("DELETE FROM Intezmeny WHERE ModulAzon = 'HSNySzoc'; DELETE FROM HSNYTerDijSzamMod;");
            Sql("DELETE FROM HSNYDolgozoMunkakorData WHERE DolgozoID BETWEEN 9711 AND 9714; DELETE FROM HSNYDolgozo WHERE DolgozoID BETWEEN 9711 AND 9714;");
        }
    }

    /// <summary>
    /// Seeds three children in two families with service cases 9831-9833 and centre cases
    /// 9834-9835, each with causes of endangerment and authority proposals, and reads tables 1.13
    /// and 2.8.
    /// </summary>
    [Fact]
    public async Task Ksh_1696_tables_1_13_and_2_8_count_endangered_children_by_cause_measure_and_year_end()
    {
        await Seed();
        Sql("""
            INSERT INTO GYJVeszOka (VeszelyOkID, Megnevezes, Focsoport) VALUES (9951, 'lakhatási probléma', 'K'), (9952, 'drogfogyasztás', 'M'), (9953, 'Gyermek elhanyagolása - lelki', 'K'), (9954, 'tartós betegség', 'E');
            INSERT INTO SzeUgyfel (UgyfelID, Vez_Nev, Uto_Nev, Neme, SzulIdo, rontott) VALUES (9811, 'Kshveszely', 'Bence', 1, '2015-01-01 00:00:00.000', 0),
             (9812, 'Kshveszely', 'Bella', 2, '2012-01-01 00:00:00.000', 0), (9813, 'Kshveszely', 'Vili', 1, '2010-01-01 00:00:00.000', 0);
            INSERT INTO SzeCsalad (CsaladID, FakeID, CsaladiOsszID) VALUES (9821, 9821, 5), (9822, 9822, 1);
            INSERT INTO SzeCsaladTag (UgyfelID, CsaladID, CsaladdalEgyuttEl) VALUES (9811, 9821, 1), (9812, 9821, 1), (9813, 9822, 1);
            INSERT INTO CsGyJEsetnaplo (EsetNaploID, NyilvTartKezd, SzolgalatVagyKozpont, UgyfelId, Rontott, SzolgTov, HatIntKezdMiatt, KozpSpecSzolg, SulyosVesz) VALUES
             (9831, '2024-01-15 00:00:00.000', 1, 9811, 0, 0, 1, 0, 0), (9832, '2024-02-15 00:00:00.000', 1, 9812, 0, 0, 0, 1, 1), (9833, '2024-03-15 00:00:00.000', 1, 9813, 0, 0, 0, 0, 0),
             (9834, '2024-01-15 00:00:00.000', 2, 9811, 0, 0, 1, 0, 1), (9835, '2024-02-15 00:00:00.000', 2, 9813, 0, 0, 0, 1, 0);
            INSERT INTO CsGyJVeszelyeztetettAdat (EsetnaploID, FoOk, VeszelyeztetettsegOkId, Kezdete, Vege, Rontott) VALUES
             (9831, 1, 9951, '2024-02-01 00:00:00.000', NULL, 0), (9831, 0, 9952, '2024-02-01 00:00:00.000', NULL, 0), (9832, 1, 9953, '2024-03-01 00:00:00.000', '2024-10-01 00:00:00.000', 0),
             (9833, 1, 9954, '2024-04-01 00:00:00.000', NULL, 0), (9834, 1, 9953, '2024-02-01 00:00:00.000', NULL, 0), (9835, 1, 9952, '2024-03-01 00:00:00.000', NULL, 0), (9835, 0, 9951, '2024-03-01 00:00:00.000', NULL, 0);
            INSERT INTO CsGyJJavaslatHatInt (EsetnaploID, JavaslatID, JavaslatAllapota, Rontott) VALUES (9831, 2, 1, 0), (9832, 3, 2, 0), (9834, 2, 1, 0), (9835, 3, 1, 0);
            """);
        try
        {
            // Both reports use the same 2024 Kshfalva selection; only the module and the ticked
            // box differ.
            var start = F("JelentesEveDDDB$mainDropDownList", "3", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
            var x = await Report(Ksh + "csalgyjKSH.aspx?TIPUS=1&Iframe=M161817", "KSH\\$12$", start, "BtnStart");
            // 1.13 (21st sheet), columns a-e = F-J: 01 three children, two with authority action, one each of kind 2 and 3; 03 housing (with action,
            // kind 2), 11 neglect (with action, kind 3), 15 drugs only cumulated, 17 the health group, 20 two families
            Assert.Equal(new[] { "3", "2", "1", "1" }, new[] { "F5", "G5", "H5", "I5" }.Select(c => Cell(x, 21, c)));
            Assert.Equal(new[] { "2", "2", "1", "1", "1", "0", "1", "1", "0", "1", "1", "2", "1" }, new[] { "F6", "J6", "F7", "G7", "H7", "I7", "F15", "I15", "F19", "J19", "F21", "F24", "G24" }.Select(c => Cell(x, 21, c)));
            // 21-25 as the query gives them: passed to the centre 2 (authority 1, special service 1), serious 1 (kind 3), at 31 December 2 (kind 2 one)
            Assert.Equal(new[] { "2", "1", "1", "1", "1", "0", "1", "2", "1", "1", "0" }, new[] { "F25", "F26", "F27", "F28", "G28", "H28", "I28", "F29", "G29", "H29", "I29" }.Select(c => Cell(x, 21, c)));

            // The same children as centre cases 9834 (neglect, kind 2, serious) and 9835 (drugs
            // with housing, kind 3).
            x = await Report(Ksh + "csalgyjKSH.aspx?TIPUS=2&Iframe=M111614", "KSH\\$7$", start, "BtnStart");
            // 2.8 (16th sheet), columns a = F, b protection (kind 2) = G, c care (kind 3) = H, d cumulated = I: the neglected boy, the boy on drugs
            // (housing too), two families; 21-23 from the query, 24 the seriously endangered boy (protection), 25 both at 31 December
            Assert.Equal(new[] { "2", "1", "1", "1", "2", "1", "1", "1", "1", "2" }, new[] { "F4", "G4", "H4", "F5", "I5", "I6", "F14", "F17", "H17", "F23" }.Select(c => Cell(x, 16, c)));
            // Row 27, serious, holds only 9834 and its protection proposal. Row 28, at year end,
            // holds both children, one of each kind, and I28 is an empty cell.
            Assert.Equal(new[] { "2", "1", "1", "1", "1", "0", "2", "1", "1", "" }, new[] { "F24", "F25", "F26", "F27", "G27", "H27", "F28", "G28", "H28", "I28" }.Select(c => Cell(x, 16, c)));
        }
        finally
        {
            // Deletes the children's proposals and causes before their cases, and their family
            // links before the families and clients.
            Sql("""
                DELETE FROM CsGyJJavaslatHatInt WHERE EsetnaploID BETWEEN 9831 AND 9835; DELETE FROM CsGyJVeszelyeztetettAdat WHERE EsetnaploID BETWEEN 9831 AND 9835;
                DELETE FROM CsGyJEsetnaplo WHERE EsetNaploID BETWEEN 9831 AND 9835; DELETE FROM SzeCsaladTag WHERE UgyfelID BETWEEN 9811 AND 9813;
                DELETE FROM SzeCsalad WHERE CsaladID BETWEEN 9821 AND 9822; DELETE FROM SzeUgyfel WHERE UgyfelID BETWEEN 9811 AND 9813; DELETE FROM GYJVeszOka WHERE VeszelyOkID BETWEEN 9951 AND 9954;
                """);
        }
    }


    // ---- the reminder print (its dues on separate lines) and the late payment's required amount
    [Fact]
    public async Task The_reminder_prints_each_due_on_its_own_line()
    {
        await Seed();
        // A second unpaid due for 9103, for 2019 June, alongside the seeded May fee of 5300.
        Sql("INSERT INTO TerDijHavi (UgyfelID, MasFizetDijatID, ev, honap, HatarIdo, HaviEtkDij, FizetDij, Hatralek, Elengedett) VALUES (9103, 9103, 2019, 6, '2019-07-10 00:00:00.000', 2800, 2800, 2800, 0)");
        const string K = Penzugy + "Kesedelmek.aspx?MODUL=7&Iframe=M1411";
        var page = await B.Post(await RowLink(await B.Get(K), "KesedelmekGridView", "Kshnagy Éva"), button: "IratFeltoltButton");
        // The template's text contains the placeholder that the print fills with the dues.
        page = await EsetnaploTests.Upload(B, page, "KesedelmekINy$UploadButton", "KesedelmekINy$FileUploadControl", "felszolitas.docx", EsetnaploTests.Docx("Hátralék:", "&IdoHatralek"),
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document", F("KesedelmekINy$MegnevezesBoxLabel$TBLTextBox", "Felszólítás"));
        // Ends the template editing, so the template shows in the list used by the print below.
        await B.Post(page, button: "KesedelmekINy$IratmintaVegeButton");
        page = await B.Post(await RowLink(await B.Get(K), "KesedelmekGridView", "Kshnagy Éva"), button: "PrintFelszButton");
        var templates = Regex.Matches(Regex.Match(page.Html, "<table[^>]*IratmintaGridView.*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline);
        // Select$ arguments count the data rows from 0, so the template's row index minus the
        // header row is its argument.
        int index = templates.ToList().FindIndex(t => WebUtility.HtmlDecode(t.Value).Contains("Felszólítás")) - 1;   // the header row first
        using var zip = new ZipArchive(new MemoryStream(await EsetnaploTests.Download(B, page, "ctl00$MainContent$KesedelmekINy$IratmintaGridView", "Select$" + index)));
        // Line breaks in the document XML become "\n" before all tags are stripped, so each due's
        // break survives in the plain text.
        var text = Regex.Replace(Regex.Replace(new StreamReader(zip.GetEntry("word/document.xml").Open()).ReadToEnd(), "<w:br ?/>", "\n"), "<[^>]+>", "");
        // Each due prints its deadline and amount on its own line, in deadline order.
        Assert.Contains("2019.06.10 5300,00\n2019.07.10 2800,00\n", text);
    }

    /// <summary>
    /// Saving a late payment with an empty amount must show the message, keep the popup open and
    /// write no PuKesFiz row.
    /// </summary>
    [Fact]
    public async Task A_late_payment_without_an_amount_stays_in_its_popup_with_the_message()
    {
        await Seed();
        var page = await RowLink(await B.Get(Penzugy + "Kesedelmek.aspx?MODUL=7&Iframe=M1411"), "KesedelmekGridView", "Kshkiss Péter");
        page = await B.Post(await RowLink(page, "AdossagGridView", "12000,00"), button: "NewPuKesFizButton");
        page = await B.Post(page, F("FizetDijTextBoxLabel$TBLTextBox", "", "FizetMikorInputDate$InputDateTextBox", "2019.06.01"), "ReszletesPuKesBeFizBPC$BPButtonSave");
        Assert.Contains("A befizetett összeg megadása kötelező!", page.Text);
        Assert.Contains("FizetDijTextBoxLabel", page.Html);       // the payment popup is still open
        // The payment table is looked up through 9101's TerDijHavi rows, so a row written there by
        // mistake would be counted.
        Assert.Equal(0, Sql("SELECT COUNT(*) FROM PuKesFiz WHERE PuKesedelmek IN (SELECT TerDijHaviID FROM TerDijHavi WHERE UgyfelID = 9101)"));
    }


    // ---------------------------------------------------------------- T-SQL the stand-in answers as SQL Server

    [Fact]
    public async Task Ksh_1696_staff_table_rounds_the_share_of_full_time_as_a_decimal()
    {
        // 9801, born 2003 with a degree, works 6 hours a week in job row 4.
        await Seed();
        Sql("""
            INSERT INTO Dolgozo (DolgozoID, DolgozoNev, Aktiv, rontott, SzolgVagyKp, TipusID, JogviszonyID, VegzettsegID, Neme, SzulIdo, MunkaKezdete,
                FelsofokuVegzettsegeVan, KozepfokuVegzettsegeVan, AlapfokuVegzRend, Reszmunkaidos) VALUES (9801, 'Kshfiatal Kornél', 1, 0, 1, 4, 1, 1, 1, '2003-02-03 00:00:00.000', '2022-01-01 00:00:00.000', 1, 0, 0, 0);
            INSERT INTO CsGyJDolgozoMunkakorData (DolgozoID, TelephelyID, MunkakorID, Munkarend, MunkaorakSzama) VALUES (9801, 0, 4, 2, 6);
            """);
        try
        {
            var page = await B.Get(Ksh + "csalgyjKSH.aspx?TIPUS=1&Iframe=M161817");
            // Only box 1 of the F list stays ticked; boxes 0 and 2 to 6 are removed.
            foreach (var n in page.Fields.Keys.Where(k => Regex.IsMatch(k, "ChkBxLstCsalgyjKSH_F\\$[02-6]$")).ToList()) page.Fields.Remove(n);   // F1.1.1 only
            var start = F("JelentesEveDDDB$mainDropDownList", "3", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
            var x = await Export(await B.Post(page, start, "BtnStart"), start);
            // F1.1.1 (3rd sheet): a man under 25 with a degree, 6 hours a week: ROUND(6 * 1.00 / 40.0, 1) is 0.2 posts, as on a decimal
            Assert.Equal("0,2", Cell(x, 3, "C4"));
        }
        finally { Sql("DELETE FROM CsGyJDolgozoMunkakorData WHERE DolgozoID = 9801; DELETE FROM Dolgozo WHERE DolgozoID = 9801;"); }
    }

    /// <summary>
    /// The same staff cell for 2023, with a worker whose age depends on the day it is taken.
    /// </summary>
    [Fact]
    public async Task Ksh_1696_staff_ages_are_taken_at_the_end_of_the_reported_year()
    {
        await Seed();
        Sql("""
            INSERT INTO Dolgozo (DolgozoID, DolgozoNev, Aktiv, rontott, SzolgVagyKp, TipusID, JogviszonyID, VegzettsegID, Neme, SzulIdo, MunkaKezdete,
                FelsofokuVegzettsegeVan, KozepfokuVegzettsegeVan, AlapfokuVegzRend, Reszmunkaidos) VALUES (9802, 'Kshhuszonnegy Kornél', 1, 0, 1, 4, 1, 1, 1, '1999-06-01 00:00:00.000', '2022-01-01 00:00:00.000', 1, 0, 0, 0);
            INSERT INTO CsGyJDolgozoMunkakorData (DolgozoID, TelephelyID, MunkakorID, Munkarend, MunkaorakSzama) VALUES (9802, 0, 4, 2, 6);
            """);
        try
        {
            var page = await B.Get(Ksh + "csalgyjKSH.aspx?TIPUS=1&Iframe=M161817");
            foreach (var n in page.Fields.Keys.Where(k => Regex.IsMatch(k, "ChkBxLstCsalgyjKSH_F\\$[02-6]$")).ToList()) page.Fields.Remove(n);   // F1.1.1 only
            // Year option "2" selects 2023.
            var start = F("JelentesEveDDDB$mainDropDownList", "2", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva");
            var x = await Export(await B.Post(page, start, "BtnStart"), start);
            // F1.1.1 for 2023: the man born in 1999 is 24 on 31 December 2023, so under 25
            Assert.Equal("0,2", Cell(x, 3, "C4"));
        }
        finally { Sql("DELETE FROM CsGyJDolgozoMunkakorData WHERE DolgozoID = 9802; DELETE FROM Dolgozo WHERE DolgozoID = 9802;"); }
    }

    /// <summary>
    /// A part-time public worker without any of the listed qualifications must be counted in the
    /// public-work column of F1.2.
    /// </summary>
    [Fact]
    public async Task Ksh_1696_part_time_table_counts_public_workers_without_the_prescribed_qualification()
    {
        await Seed();
        // Kozfogis and Reszmunkaidos are 1 while every qualification flag is 0, so only the
        // public-work condition applies.
        Sql("""
            INSERT INTO Dolgozo (DolgozoID, DolgozoNev, Aktiv, rontott, SzolgVagyKp, TipusID, JogviszonyID, VegzettsegID, Neme, SzulIdo, MunkaKezdete, FelsofokuVegzettsegeVan,
                KozepfokuVegzettsegeVan, AlapfokuVegzRend, EloirtSzakkRend, Erettsegi, OKJ, FOKSZ, KOP, Kozfogis, Reszmunkaidos) VALUES
                (9803, 'Kshkozfoglalkoztatott Kelemen', 1, 0, 1, 4, 1, 1, 1, '1980-02-03 00:00:00.000', '2022-01-01 00:00:00.000', 0, 0, 0, 0, 0, 0, 0, 0, 1, 1);
            INSERT INTO CsGyJDolgozoMunkakorData (DolgozoID, TelephelyID, MunkakorID, Munkarend, MunkaorakSzama) VALUES (9803, 0, 4, 2, 20);
            """);
        try
        {
            // keep ticks box 2 of the F list, which is exported as the fourth sheet.
            var x = await Report(Ksh + "csalgyjKSH.aspx?TIPUS=1&Iframe=M161817", "KSH_F\\$2$",
                F("JelentesEveDDDB$mainDropDownList", "3", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Kshfalva"), "BtnStart");
            // F1.2 (4th sheet): the part-time family helper in public work, with no prescribed qualification, in the public-work column, as in F1.1
            Assert.Equal("1", Cell(x, 4, "S7"));
        }
        finally { Sql("DELETE FROM CsGyJDolgozoMunkakorData WHERE DolgozoID = 9803; DELETE FROM Dolgozo WHERE DolgozoID = 9803;"); }
    }
}
