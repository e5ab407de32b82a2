/*
 * Drives the home assistance fee pages of a running site as a browser would, then checks the
 * outcome in the returned pages, in the database through Sql and in the Excel files the pages send
 * back. Every test first calls Setup, which seeds an institution, a fee-setting line and the bands
 * for people living alone, and chooses a work site. The helpers build state in the order the pages
 * need it: Client writes a person and a decided request straight into SQL, StartCare opens care
 * from that request, and PostedFee logs one activity and posts the month. Payment, arrears and
 * write-off pages then act on the posted fee. Excel sends a form outside the page flow with the
 * same cookies, unzips the workbook and flattens its first sheet into one " | "-joined string that
 * the tests match against.
 */
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>Home assistance (HSNY) fees: fee settings and income bands, the fee computed from them and recomputed after a change
/// in law, paying it, instalments, arrears and writing off, the institution, signalling systems, reasons for ending care and the
/// fee lists with their Excel exports, from the Házi segítségnyújtás menu.</summary>
[Collection("Site")]
public class HSNYFeesTests(SiteFixture site) : PageTests(site)
{
    /// <summary>
    /// Every page URL is built on this prefix, and the query strings pass on MODUL and Iframe
    /// exactly as given.
    /// </summary>
    const string H = "Pages/Alapszolgaltatasok/HSNY/";
    /// <summary>
    /// The family band page that FamilyBands edits and two tests read back.
    /// </summary>
    const string Csaladi = H + "kodtarak/HSNYJovedelemSavok_Select.aspx?MODUL=5&Iframe=M121113&CSALADOS=1";
    /// <summary>
    /// The payment page. Tests load it again before each pick, so the sum they read reflects the
    /// payments already saved.
    /// </summary>
    const string Befizetes = H + "Penzugy/HSNYDijFizetes.aspx?MODUL=5&Iframe=M1221";

    /// <summary>As the HSNY tests record them: the institution, the fee settings (fee from the income band) with the bands for people
    /// living alone (up to 100000 Ft: 300 Ft/hour, above: 600 Ft/hour), then the work site chosen on SetTelephely.</summary>
    async Task Setup()
    {
        // A page is fetched before the inserts and before the cookie lookup below, so the client
        // already holds a response from the site when its cookies are read.
        await B.Get(H + "HSNYKerelem_Select.aspx?MODUL=5&Iframe=M1217");
        // The town, street, street-type, institution and fee-setting inserts are each guarded by
        // NOT EXISTS. The MIN(...ID) subqueries return one value even if a name occurs twice.
        // Method 2 with an institution hourly fee of 1200 is the base the family percentages are
        // taken from, for example 20% gives 240. The bands with csalados = 0 split at 100000: an
        // income up to 100000 gets 300, and from 100000.01 it gets 600.
        Sql("""
            INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Szeged', '6720' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Szeged');
            INSERT INTO CimKozterulet (KozteruletNev) SELECT 'Kossuth' WHERE NOT EXISTS (SELECT 1 FROM CimKozterulet WHERE KozteruletNev = 'Kossuth');
            INSERT INTO CimKozterJellege (Megnevezes) SELECT 'utca' WHERE NOT EXISTS (SELECT 1 FROM CimKozterJellege WHERE Megnevezes = 'utca');
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, KozterID, KoztJellegeID, Hazszam, HSzVHRSz)
                SELECT 'Gondozasi Kozpont', 'HSNySzoc', (SELECT MIN(TelepulesID) FROM CimTelepules WHERE TelepulesNev = 'Szeged'),
                (SELECT MIN(KozteruletID) FROM CimKozterulet WHERE KozteruletNev = 'Kossuth'), (SELECT MIN(KozJellegID) FROM CimKozterJellege WHERE Megnevezes = 'utca'), '12', 0
                WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'HSNySzoc');
            INSERT INTO HSNYTerDijSzamMod (SzamolasModja, IntezmenyiTerDij, SzemélyiTerDij, OregsegiNyugMin, FixDij, Mikortol, rontott)
                SELECT 2, 1200, 0, 28500, 1200, '2024-01-01 00:00:00.000', 0 WHERE NOT EXISTS (SELECT 1 FROM HSNYTerDijSzamMod);
            INSERT INTO HSNYJovSavok (MinLoveSzazalek, MinLove, MaxLoveSzazalek, MaxLove, TerDijSzazalek, TerDij, csalados, Mikortol)
                SELECT 0, 0, 0, 100000, 0, 300, 0, '2024-01-01 00:00:00.000' UNION ALL SELECT 0, 100000.01, 0, 9999999, 0, 600, 0, '2024-01-01 00:00:00.000'
                WHERE NOT EXISTS (SELECT 1 FROM HSNYJovSavok WHERE csalados = 0);
            """);
        // The chosen work site is kept as a "Telephely" cookie under the HSNY path. SetTelephely
        // is posted only when that cookie is missing, so later tests on the same client skip it.
        if (B.Cookies.GetCookies(new Uri(B.BaseUri, H))["Telephely"] == null)
        {
            var page = await B.Get(H + "SetTelephely.aspx?MODUL=5&Iframe=M121011");
            // The value 0 chooses the site with id 0, which is the same TelephelyID that Client
            // writes on every request.
            await Post(page, F("TelephelyIdDDDB$mainDropDownList", "0"), "SetTelephelyButton");
        }
    }

    /// <summary>Presses the last button named like <paramref name="name"/> (+ row number) before the text (a cell's): the row's own button.</summary>
    new async Task<WebPage> Row(WebPage page, string name, string text)
    {
        // The HTML is decoded first so that accented names written as character entities still
        // match the plain text.
        string html = WebUtility.HtmlDecode(page.Html);
        // Only the HTML before the first ">"+text is searched, and m[^1] takes the last matching
        // button in that slice, which is the nearest one above the cell. Example: with buttons S0,
        // S1 and S2 and the text in row 1's cell, only S0 and S1 come before it, so S1 is chosen.
        // A missing text makes IndexOf return -1 and the range throws. No matching button makes
        // m[^1] throw.
        var m = Regex.Matches(html[..html.IndexOf(">" + text, StringComparison.Ordinal)], "name=\"([^\"]*" + Regex.Escape(name) + "\\d+)\"");
        // The button is posted by the full name captured from the page.
        return await B.Post(page, button: m[^1].Groups[1].Value);
    }

    /// <summary>A GridView's row command (Edit, Select) in the row showing the text.</summary>
    Task<WebPage> Command(WebPage page, string command, string text)
    {
        // Rows are matched lazily across lines and the first row containing the text wins, so the
        // text has to be unique to its row. First throws if no row contains it.
        var tr = Regex.Matches(WebUtility.HtmlDecode(page.Html), "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(t => t.Value.Contains(text));
        // The command goes into the pattern unescaped, so it must be a plain word such as Edit or
        // Select. Group 2 captures the argument with its row index, for example "Edit$3".
        var m = Regex.Match(tr.Value, "__doPostBack\\('([^']*)','(" + command + "\\$\\d+)'\\)");
        // The grid's link is replayed as a postback carrying its event target and argument instead
        // of a button name.
        return B.Post(page, eventTarget: m.Groups[1].Value, eventArgument: m.Groups[2].Value);
    }

    /// <summary>Opens a person picker, narrows it by name and takes the person.</summary>
    async Task<WebPage> Pick(WebPage page, string popup, string name)
    {
        page = await B.Post(page, button: popup + "$PopupSearchButton");
        // The name is typed into the filter box and posted with that box as the event target,
        // which makes the picker reload narrowed to that name.
        page = await B.Post(page, F("SelectMindenSzTC$TBUgyfelNev", name), eventTarget: page.Name("SelectMindenSzTC$TBUgyfelNev"));
        // Row then presses the select button of the row showing the name.
        return await Row(page, "SelectMindenSzTC$S", name);
    }

    /// <summary>The Excel file the button gives, its cells in order with " | " between them (an empty cell: "| |").</summary>
    async Task<string> Excel(WebPage page, IDictionary<string, string> values, string button)
    {
        // All current fields are copied, and the button is added with an empty value so the server
        // treats it as pressed. The event fields are blanked so that no earlier postback is
        // replayed.
        var fields = new Dictionary<string, string>(page.Fields) { [page.Name(button)] = "", ["__EVENTTARGET"] = "", ["__EVENTARGUMENT"] = "" };
        // The caller's values are written over the copied fields.
        foreach (var (k, v) in values) fields[N(page, k)] = v;
        // A separate HttpClient shares the cookie container, so the request runs in the same
        // session while its response, a file rather than a page, is read raw.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = B.Cookies });
        // The body is read as bytes and opened below as a zip package, which is how an .xlsx
        // workbook is stored.
        var bytes = await (await http.PostAsync(page.Url, new FormUrlEncodedContent(fields))).Content.ReadAsByteArrayAsync();
        using var zip = new ZipArchive(new MemoryStream(bytes));
        // Part returns empty text for a missing entry, so a workbook without shared strings gives
        // an empty list instead of throwing.
        string Part(string name) => zip.GetEntry(name) is { } e ? new StreamReader(e.Open()).ReadToEnd() : "";
        // Each <si> joins all of its <t> runs, so text split over several runs comes back whole. A
        // string's position in the list equals its shared-string index.
        var strings = Regex.Matches(Part("xl/sharedStrings.xml"), "<si>(.*?)</si>", RegexOptions.Singleline)
            .Select(m => string.Concat(Regex.Matches(m.Value, "<t[^>]*>([^<]*)</t>").Select(t => t.Groups[1].Value))).ToList();
        // Cells are read in document order from sheet1 only. A cell with t="s" holds an index into
        // strings; any other cell takes its <v> value or its inline <t> text. Joining "a", "" and
        // "b" gives "a |  | b", and collapsing runs of spaces turns that into "a | | b". Entities
        // are decoded after the join.
        return Regex.Replace(WebUtility.HtmlDecode(string.Join(" | ", Regex.Matches(Part("xl/worksheets/sheet1.xml"), "<c ([^>]*?)>\\s*(?:<v>([^<]*)</v>|<is><t[^>]*>([^<]*)</t>)")
            .Select(c => c.Groups[1].Value.Contains("t=\"s\"") ? strings[int.Parse(c.Groups[2].Value)] : c.Groups[2].Value + c.Groups[3].Value))), " +", " ");
    }

    /// <summary>A client (as the person pages record one) with a decided request (as the request page leaves it); returns the UgyfelID.</summary>
    long Client(string vez, string uto, decimal income)
    {
        // The invariant culture keeps a decimal point in the SQL text, so 80000.5 is written as
        // "80000.5" and not "80000,5".
        string inc = income.ToString(System.Globalization.CultureInfo.InvariantCulture);
        // The names go into the SQL text as they are, so they must not contain an apostrophe.
        // MAX(UgyfelID) returns the row just inserted. The mother's name, birth date and TAJSzam
        // are fixed, and the list exports are checked for exactly these values.
        long id = Sql($"""
            INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, Neme, SzulIdo, AnyjaVezNev, AnyjaUtoNev, TAJSzam, Aktiv, SzocTipusID, CselekvokepesID, rontott, Income, Magyar)
                VALUES ('{vez}', '{uto}', 2, '1941-05-06 00:00:00.000', 'Kovács', 'Éva', '987654321', 1, 1, 1, 0, {inc}, 1);
            SELECT MAX(UgyfelID) FROM SzeUgyfel;
            """);
        // The request takes the filing number "D-" plus the id, which the summary test looks for.
        // It also takes the same income and work site 0.
        Sql($"""
            INSERT INTO HSNYKerelem (BeerkezesDatuma, Iktatoszam, Kerbrivemex_Nev, UgyfelID, RogzitesDatuma, KerelmezesModja, Allapot, AllapotDatum, Befogadva, Income, TelephelyID, rontott, Rogzito)
                VALUES ('2024-03-01 00:00:00.000', 'D-{id}', 'kérelmező', {id}, '2024-03-01 00:00:00.000', 2, 1, '2024-03-01 00:00:00.000', 1, {inc}, 0, 0, 'admin')
            """);
        return id;
    }

    /// <summary>A new care: the client's request taken from the picker; the personal fee the page computes for it.</summary>
    async Task<WebPage> NewCare(string client)
    {
        var page = await B.Post(await B.Get(H + "HSNYEllatas_Select.aspx?MODUL=5&Iframe=M1218"), button: "SzBCButtonNew");
        // The picker lists requests, so the care is built from the request that Client wrote.
        return await Pick(page, "KerelemPopupButtons", client);
    }

    /// <summary>
    /// The box text is split at a comma or point and only the whole part is kept, so "480,00" gives
    /// "480". The result is null when the box is absent.
    /// </summary>
    static string Fee(WebPage care) => care["SzemTerDijTextBoxLabel$TBLTextBox"]?.Split(',', '.')[0];

    /// <summary>Care started from the request: agreement accepted, filing number, dates, social help activity, Save.</summary>
    async Task StartCare(string client)
    {
        var page = await NewCare(client);
        // The duration and the acceptance box are changed one at a time before the final post,
        // each in its own postback.
        page = await Change(page, "DDDBEllatasIdotartama$mainDropDownList", "2");
        page = await Change(page, "ElfogadCheckBoxDB$myCheckBox", "on");
        // The filing number "M-" plus the client's name is what the summary test later finds in
        // its export.
        await Post(page, F("IktatoszamTextBoxLabel$TBLTextBox", "M-" + client, "MegkotesDatumaInputDate$InputDateTextBox", "2024.03.05",
            "JogosultsagInputDateRange$InputDateTol", "2024.03.10", "ExCBDB1$myCheckBox", "on", "ExCBDB1$TBExtHavi", "10"), "HSNYEllatasSzBC$SzBCButtonSave");
    }

    /// <summary>Care started, one activity on the month's 3rd day from 8:00 (2 hours, or until the time given), then the month posted
    /// with its deadline on the 15th: the client owes the month's fee.</summary>
    async Task<WebPage> PostedFee(string client, string month, string until = "10:00", bool started = false)
    {
        // When started is true, StartCare is skipped, so a test can insert its own fee rows
        // between starting the care and posting the month.
        if (!started) await StartCare(client);
        var page = await B.Get(H + "HSNYEllatas_Select.aspx?MODUL=5&Iframe=M1218");
        page = await B.Post(page, F("HSNYEllatasSzTC$TBUgyfelNev", client), eventTarget: page.Name("HSNYEllatasSzTC$TBUgyfelNev"));
        // After the client's edit button is pressed, a postback on TCmain with argument "3"
        // switches the care page to another tab.
        page = await B.Post(await Row(page, "HSNYEllatasSzTC$E", client), eventTarget: "ctl00$MainContent$TCmain", eventArgument: "3");
        page = await Post(page, F("SMAktHo$SelMonthTextBox", month), "BtnRefreshTN");
        page = await Post(page, F("IDpredatumja$InputDateTextBox", month + ".03"), "HSNYTevNapButton");
        // An empty row number means the day has no log line yet, so a new line is opened;
        // otherwise the existing line is reused.
        if (string.IsNullOrEmpty(page["TBLSorszam$TBLTextBox"])) page = await B.Post(page, button: "BtnUjSor");
        page = await Post(page, F("DLBTevekenys$FelsoListBox", "1"), "DLBTevekenys$LeButton");
        // until must be "HH:MM". For example "11:25" splits into hour "11" and minute "25". The
        // default 10:00 gives 120 minutes from 8:00, and the travel time is 0.
        await Post(page, F("WTPkezd$OraDDL", "08", "WTPkezd$PercDDL", "00", "WTPveg$OraDDL", until[..2], "WTPveg$PercDDL", until[3..], "TBLutazido$TBLTextBox", "0"), "BPCTevNaplo$BPButtonSave");
        page = await B.Post(await B.Get(H + "Penzugy/CsopHaviTevNaploFelad.aspx?MODUL=5&Iframe=M1219"),
            F("TargyHoSelMonth$SelMonthTextBox", month, "FizHatIdoInputDate$InputDateTextBox", month + ".15"), "FeladButton");
        // The posting page has to list the client afterwards, otherwise the month was not posted
        // for them.
        Assert.Contains(client, page.Text);
        return page;
    }

    /// <summary>New income bands for families on their page: the old ones archived first; each band from-to Ft with its % of the
    /// institution's hourly fee (1200 Ft).</summary>
    async Task FamilyBands(params string[] bands)
    {
        var page = await B.Get(Csaladi);
        // The archive step, confirmed with BtnYes, runs only when the page offers BtnNewJovSavok.
        // A page with no bands yet skips it.
        if (page.Buttons.Keys.Any(k => k.EndsWith("BtnNewJovSavok"))) page = await B.Post(await B.Post(page, button: "BtnNewJovSavok"), button: "BtnYes");
        // The bands come as triples of from, to and percent, so the count must be a multiple of 3
        // or bands[i + 2] runs past the end. For example "0", "80000", "20" is one band at 20% of
        // 1200, which is 240 Ft.
        for (int i = 0; i < bands.Length; i += 3)
        {
            page = await B.Post(page, button: "BtnNewJovSav");
            page = await Post(page, F("TBLMinLove$TBLTextBox", bands[i], "TBLMaxLove$TBLTextBox", bands[i + 1], "TBLTerDijSzazalek$TBLTextBox", bands[i + 2]),
                "BPCStripeDetails$BPButtonSave");
        }
        // The bands are stored only when BtnSaveSavok is pressed after all of them have been
        // entered.
        await B.Post(page, button: "BtnSaveSavok");
    }

    /// <summary>A family of the two clients living together, as the family page records it.</summary>
    async Task Family(params string[] members)
    {
        var page = await B.Post(await B.Get(H + "HSNYCsalad_Select.aspx?Iframe=M1216&MODUL=5"), button: "SzBCButtonNew");
        foreach (var m in members)
        {
            page = await Pick(await B.Post(page, button: "NewCsaladtagBtn"), "UjCsaladTagPopupButtons", m);
            // Each member is saved with relation value 8 and the living-together box on, which is
            // what makes the family bands apply to them.
            page = await Post(page, F("DDDBRokoniAg$mainDropDownList", "8", "ChkBxCsaladdalEl$myCheckBox", "on"), "ReszletesCsaladtagBPC$BPButtonSave");
        }
        // The family itself is saved only after all members are added.
        await Post(page, F("DDDBCsaladiOsszetetel$mainDropDownList", "2"), "CsaladSzBC$SzBCButtonSave");
    }

    [Fact]
    public async Task Fee_settings_are_saved_as_a_new_line_shown_again_and_exported_an_empty_fee_is_refused()
    {
        // An empty institution fee is posted first. It must be refused by the required-field
        // validator without adding a line, and then the same form with 1200 is saved.
        await Setup();
        const string Url = H + "kodtarak/HSNYTerDijSzamMod.aspx?MODUL=5&Iframe=M121110";
        long lines = Sql("SELECT COUNT(*) FROM HSNYTerDijSzamMod");
        var page = await B.Post(await B.Get(Url), button: "HSNYTerDijSzukButCont$SzBCButtonNew");
        var refused = await Post(page, F("RBLSzamolasModja", "2", "TBLintezTerDij$TBLTextBox", "", "TBLOregsegiNyugMin$TBLTextBox", "28500", "TBLonkolts$TBLTextBox", "3100"),
            "HSNYTerDijSzukButCont$SzBCButtonSave");
        Assert.Matches("TBLintezTerDij_RFVTextBox\" style=\"color:Red;\">Kötelező mező!", refused.Html);
        // The count taken before the refused save must be unchanged.
        Assert.Equal(lines, Sql("SELECT COUNT(*) FROM HSNYTerDijSzamMod"));

        // The refused page is reused, so the second save carries the same form state.
        await Post(refused, F("RBLSzamolasModja", "2", "TBLintezTerDij$TBLTextBox", "1200", "TBLOregsegiNyugMin$TBLTextBox", "28500", "TBLonkolts$TBLTextBox", "3100"),
            "HSNYTerDijSzukButCont$SzBCButtonSave");
        page = await B.Get(Url);
        // The pattern expects value before name, with the amount in Hungarian format, for example
        // 3100 shown as "3100,00".
        Assert.Matches("value=\"3100,00\" name=\"[^\"]*TBLonkolts", page.Html);
        // Either attribute order is accepted for the checked radio button of method 2.
        Assert.Matches("checked=\"checked\" value=\"2\"|value=\"2\" checked=\"checked\"", page.Html);
        // The export row has the columns in this order: TBLonkolts, the institution fee, the
        // minimum pension and the method's text.
        Assert.Contains("3100,00 | 1200,00 | 28500,00 | Ft-ban megadott sávok alapján díjmeghatározás %-ban megadott óradíjjal", await Excel(page, F(), "BtnExcelExport"));
    }

    [Fact]
    public async Task Income_bands_for_families_replace_the_archived_ones_and_are_listed_with_their_hourly_fee()
    {
        await Setup();
        // The second call archives these bands before writing the new ones.
        await FamilyBands("0", "70000", "10", "70000,01", "9999999", "30");
        await FamilyBands("0", "80000", "20", "80000,01", "9999999", "40");
        var page = await B.Get(Csaladi);
        // The hourly fee column is the percentage of 1200: 20 gives 240 and 40 gives 480.
        Assert.Matches("0,00 0,00 0,00 80000,00 20,00 240,00 .* 0,00 80000,01 0,00 9999999,00 40,00 480,00", page.Text);
        Assert.DoesNotContain("70000,00", page.Text);
        Assert.Contains("80000,01 | 9999999,00 | 40,00 | 480,00 | Igen", await Excel(page, F(), "BtnExcelExport"));
        // The old-band export still holds the archived 30% band, shown as 360.
        Assert.Contains("70000,01 | 9999999,00 | 30,00 | 360,00 | Igen", await Excel(page, F(), "BtnOldExcelExport"));
    }

    [Fact]
    public async Task The_fee_is_the_band_of_the_income_up_to_its_upper_edge_from_the_family_bands_for_a_family_living_together()
    {
        await Setup();
        await FamilyBands("0", "80000", "20", "80000,01", "9999999", "40");
        // The incomes sit exactly at, and one Ft above, the upper edge of a band: 100000 for
        // Setup's bands and 80000 for the family bands.
        Client("Ábel", "Fanni", 100000);
        Client("Ábel", "Félix", 100001);
        Client("Ágoston", "Gréta", 80000);
        Client("Ágoston", "Gábor", 80001);
        // Only the second pair forms a family, so the first pair keeps Setup's bands for people
        // living alone.
        await Family("Ágoston Gréta", "Ágoston Gábor");
        Assert.Equal("300", Fee(await NewCare("Ábel Fanni")));     // alone, at the first band's upper edge
        Assert.Equal("600", Fee(await NewCare("Ábel Félix")));
        Assert.Equal("240", Fee(await NewCare("Ágoston Gréta")));       // family: 20% and 40% of 1200
        Assert.Equal("480", Fee(await NewCare("Ágoston Gábor")));
    }

    [Fact]
    public async Task After_a_change_in_law_the_fees_are_recomputed_from_the_date_given_which_is_required()
    {
        await Setup();
        await FamilyBands("0", "80000", "20", "80000,01", "9999999", "40");
        Client("Íjász", "Hanna", 90000);
        Client("Íjász", "Henrik", 60000);
        await Family("Íjász Hanna", "Íjász Henrik");
        await StartCare("Íjász Hanna");
        string care = "(SELECT MAX(HSNYFelvetelID) FROM HSNYFelvetel WHERE UgyfelID = (SELECT UgyfelID FROM SzeUgyfel WHERE Vez_Nev = 'Íjász' AND Uto_Nev = 'Hanna'))";
        // The income of 90000 is above 80000, so the fee is 40% of 1200, which is 480.
        Assert.Equal(480, Sql($"SELECT SzemTerDij FROM HSNYSzemTerDij WHERE HSNYFelvetelID = {care}"));

        // Raising the upper band to 50% means a recomputation should give 600.
        await FamilyBands("0", "80000", "20", "80000,01", "9999999", "50");
        const string Url = H + "Penzugy/HSNYSzemTerDijRecalc.aspx?MODUL=5&Iframe=M121114";
        long fees = Sql("SELECT COUNT(*) FROM HSNYSzemTerDij");
        // Without a date the page stays on the recalculation screen and no fee row is added, as
        // the next two asserts check.
        var page = await B.Post(await B.Get(Url), button: "BtnAlkalmaz");
        Assert.Contains("HSNYSzemTerDijRecalc.aspx", page.Url.AbsolutePath);
        Assert.Equal(fees, Sql("SELECT COUNT(*) FROM HSNYSzemTerDij"));
        // With a date given, a new fee row starting on that date is written for the care.
        await Post(await B.Get(Url), F("IDSzemTerDijDatum$InputDateTextBox", "2024.07.01"), "BtnAlkalmaz");
        Assert.Equal(600, Sql($"SELECT SzemTerDij FROM HSNYSzemTerDij WHERE HSNYFelvetelID = {care} AND SzemTerDijDatum = '2024-07-01 00:00:00.000'"));
    }

    [Fact]
    public async Task A_fee_is_paid_in_part_not_more_than_owed_and_the_payment_and_the_rest_in_arrears_are_listed()
    {
        await Setup();
        Client("Úri", "Irén", 85000);
        await PostedFee("Úri Irén", "2024.09");          // 2 hours at 300 Ft
        var page = await Pick(await B.Get(Befizetes), "EllatottUgyfelPopupButtons", "Úri Irén");
        // The sum is 2 hours × 300 = 600.
        Assert.StartsWith("600", page["TBLSzumma$TBLTextBox"]);
        // 700 is more than the 600 owed, so the page answers with an error.
        var refused = await Post(page, F("FizetMikorInputDate$InputDateTextBox", "2024.10.10", "OsszegTextBoxLabel$TBLTextBox", "700"), "BtnFizet");
        Assert.Equal("Túl nagy összeget írt be!", Error(refused));
        // The error dialog is closed before the picker is opened again.
        await B.Post(refused, button: "ErrorOKButton");
        await Post(await Pick(await B.Get(Befizetes), "EllatottUgyfelPopupButtons", "Úri Irén"),
            F("FizetMikorInputDate$InputDateTextBox", "2024.10.10", "OsszegTextBoxLabel$TBLTextBox", "250"), "BtnFizet");
        // After paying 250 out of 600, 350 is left, read back from a freshly loaded page.
        Assert.StartsWith("350", (await Pick(await B.Get(Befizetes), "EllatottUgyfelPopupButtons", "Úri Irén"))["TBLSzumma$TBLTextBox"]);

        page = await B.Get(H + "Listak/HSNYDijFizLek.aspx?MODUL=5&Iframe=M121613");
        // The payment list is asked for the month of the payment, and its row also shows the end
        // of the posted month.
        Assert.Contains("Úri Irén | 2024. 10. 10. | 250,00 | 2024. 09. 30.",
            await Excel(page, F("IDRlekerd$InputDateTol", "2024.10.01", "IDRlekerd$InputDateIg", "2024.10.31"), "ListButton"));
        page = await B.Get(H + "Kesedelmek/HSNYKesedelemLista.aspx?MODUL=5&Iframe=M124011");
        // The arrears row shows the deadline, the hourly fee of 300, the fee of 600 and the 350
        // still owed.
        Assert.Matches("Úri Irén \\| Kovács Éva \\| 1941\\. 05\\. 06\\. .*\\| 2024\\. 09\\. 30\\. \\| 2024\\. 09\\. 15\\. \\| 300,00 \\| [^|]* \\| 600,00 \\| 350,00", await Excel(page, F(), "BtnLista"));
    }

    [Fact]
    public async Task Arrears_chosen_are_scheduled_in_monthly_instalments_and_listed()
    {
        await Setup();
        Client("Újvári", "Jolán", 85000);
        await PostedFee("Újvári Jolán", "2024.10");
        const string Url = H + "Kesedelmek/HSNYDijhatralek.aspx?MODUL=5&Iframe=M124012";
        var page = await Pick(await B.Get(Url), "UgyfelPopupButtons", "Újvári Jolán");
        // Scheduling with no arrears ticked returns an error instead of the schedule form.
        var none = await B.Post(page, button: "BtnUtemez");
        Assert.Equal("Nem választott ki hátralékot!", Error(none));
        page = await B.Post(none, button: "ErrorOKButton");
        // The checkbox's full name is taken from the HTML because its grid prefix is not fixed
        // here.
        string box = Regex.Match(page.Html, "name=\"([^\"]*CBReszlet)\"").Groups[1].Value;
        // Ticking the box posts back, and the sum then shows the 600 chosen.
        page = await B.Post(page, F(box, "on"), eventTarget: box);
        Assert.StartsWith("600", page["TBLSzumma$TBLTextBox"]);
        page = await B.Post(page, button: "BtnUtemez");
        // Three instalments are set from the given first due date.
        await Post(page, F("IDHatralek$InputDateTextBox", "2024.12.01", "TBLblTorlesztesek$TBLTextBox", "3"), "BtnMentes");

        page = await B.Get(H + "Listak/HSNYReszletekLista.aspx?MODUL=5&Iframe=M121615");
        string list = await Excel(page, F(), "BtnLista");
        // 600 / 3 = 200 per instalment, due on the first day of three months in a row, and none of
        // them paid yet.
        foreach (var due in new[] { "2024. 12. 01.", "2025. 01. 01.", "2025. 02. 01." })
            Assert.Contains($"Újvári Jolán | Kovács Éva | 1941. 05. 06. | | | | | | {due} | 200,00 | 200,00 | - | Nem", list);
    }

    [Fact]
    public async Task What_is_owed_is_written_off_with_its_reason_and_listed()
    {
        await Setup();
        Client("Űrös", "Klára", 85000);
        await PostedFee("Űrös Klára", "2024.11");
        var page = await Pick(await B.Get(H + "Kesedelmek/HSNYleirva.aspx?MODUL=5&Iframe=M124013"), "MasFizetPopupButtons", "Űrös Klára");
        // The row is selected by the end date of the posted month, which the grid shows.
        page = await Command(page, "Select", "2024.11.30");
        page = await Post(page, F("TBLok$TBLTextBox", "Behajthatatlan"), "ReszletesFelulvizsgBPC$BPButtonSave");
        // The row shows the fee of 600 followed by 0.
        Assert.Matches("Űrös Klára 2024.11.30 2024.11.15 600 0", page.Text);
        // BtnSave is pressed after the reason, and only then does the write-off appear in the list
        // checked below.
        await B.Post(page, button: "BtnSave");

        page = await B.Get(H + "Listak/HSNYleirtakLista.aspx?MODUL=5&Iframe=M121616");
        // The wide date range lets the list include the write-off whenever it was saved.
        Assert.Matches("Űrös Klára \\| .* \\| 2024\\. 11\\. 30\\. .* \\| 600,00 \\| Űrös Klára \\| 987654321 \\| Behajthatatlan",
            await Excel(page, F("IDRleiras$InputDateTol", "2000.01.01", "IDRleiras$InputDateIg", "2099.12.31"), "BtnLista"));
    }

    [Fact]
    public async Task The_institution_is_edited_and_gets_sites_a_site_needs_a_name()
    {
        await Setup();
        const string Url = H + "kodtarak/HSNYIntezmenyAdat_Insert.aspx?MODUL=5&Iframe=M121210";
        // The same button first switches the form to editing and then, pressed again below, saves
        // it.
        var page = await B.Post(await B.Get(Url), button: "ISzerkButton");
        await Post(page, F("TBLblTorzsszam$TBLTextBox", "123456", "TBLblStatFotev$TBLTextBox", "8810", "TBLblSzekhelyTelepulesAzon$TBLTextBox", "33367",
            "TBLblSzekhelyTelephelyAzon$TBLTextBox", "S0001", "TBLblTelefon$TBLTextBox", "06-62-123456"), "ISzerkButton");
        page = await B.Get(Url);
        Assert.Matches("value=\"33367\"", page.Html);
        Assert.Matches("value=\"06-62-123456\"", page.Html);

        page = await B.Post(page, button: "TelephelySzGC$SzukButtonPC$BPButtonNew");
        // A site saved with an empty name is refused by its required-field validator.
        var refused = await B.Post(page, button: "TelephelySzBC$SzBCButtonSave");
        Assert.Matches("TelephelyNevTextBoxLabel_RFVTextBox\" style=\"color:Red;\">", refused.Html);
        page = await B.Post(refused, button: "TelepulesIDPopupButtons$PopupSearchButton");
        page = await B.Post(page, F("SelectMindenSzTC$TBTelepulesNev", "Szeged"), eventTarget: page.Name("SelectMindenSzTC$TBTelepulesNev"));
        // The town is chosen through the picker. Its postcode 6720 comes from Setup and is shown
        // in the site list.
        page = await Row(page, "SelectMindenSzTC$S", "Szeged");
        page = await Post(page, F("TelephelyNevTextBoxLabel$TBLTextBox", "Tarjan telephely", "TelephelyAzonositoTextBoxLabel$TBLTextBox", "T0009", "HazszamTextBoxLabel$TBLTextBox", "3"),
            "TelephelySzBC$SzBCButtonSave");
        Assert.Matches("Tarjan telephely T0009 6720 Szeged", page.Text);
        // The grid's Edit opens the saved site with its name filled in.
        page = await Command(page, "Edit", "Tarjan telephely");
        Assert.Equal("Tarjan telephely", page["TelephelyNevTextBoxLabel$TBLTextBox"]);
    }

    [Fact]
    public async Task Signalling_systems_are_recorded_edited_and_listed_once_each_with_a_name()
    {
        await Setup();
        const string Url = H + "kodtarak/JelzoRend_Select.aspx?Iframe=M1213&MODUL=5";
        async Task<WebPage> New(string nev, string adoszam)
        {
            // Each record starts from a freshly loaded list page with the same contact name.
            var page = await B.Post(await B.Get(Url), button: "JelzoRendSzTC$SzukTablSzBC$SzBCButtonNew");
            return await Post(page, F("TBLblNev$TBLTextBox", nev, "TBLblAdoszam$TBLTextBox", adoszam, "TBLblKontaktSzemelyNeve$TBLTextBox", "Lakatos Lili"),
                "JelzoRendSzBC$SzBCButtonSave");
        }
        Assert.Contains("Lánchíd Jelzőrendszer", (await New("Lánchíd Jelzőrendszer", "11111111-1-06")).Text);
        var list = await New("Liget Segélyhívó", "22222222-2-06");
        Assert.Contains("Liget Segélyhívó 22222222-2-06", list.Text);
        // An empty name is refused by the validator.
        Assert.Matches("TBLblNev_RFVTextBox\" style=\"color:Red;\">", (await New("", "33333333-3-06")).Html);
        // Saving the same name and tax number again returns an error instead of a second row.
        var twice = await New("Liget Segélyhívó", "22222222-2-06");
        Assert.Equal("Ezt a jelzőrendszert már rögzítették!", Error(twice));
        await B.Post(twice, button: "ErrorOKButton");

        // The row's edit button is pressed, and only the contact person is changed.
        var page = await Row(await B.Get(Url), "JelzoRendSzTC$E", "Liget Segélyhívó");
        list = await Post(page, F("TBLblKontaktSzemelyNeve$TBLTextBox", "Major Márta"), "JelzoRendSzBC$SzBCButtonSave");
        Assert.Matches("Liget Segélyhívó 22222222-2-06 .*Major Márta", list.Text);
        // After the refused duplicate and the edit, exactly one row carries the name.
        Assert.Equal(1, Sql("SELECT COUNT(*) FROM HSNYJelzoRend WHERE Nev = 'Liget Segélyhívó'"));
    }

    [Fact]
    public async Task Reasons_for_ending_care_are_added_and_edited_a_reason_is_required()
    {
        await Setup();
        const string Url = H + "kodtarak/HSNYMegszunOkok.aspx?MODUL=5&Iframe=M121299";
        // Each reason is added from a freshly loaded list page.
        async Task<WebPage> New(string ok) =>
            await Post(await B.Post(await B.Get(Url), button: "HSNYMegszunOkokSzGC$SzukButtonPC$BPButtonNew"), F("MegszunOkokTextBoxLabel$TBLTextBox", ok),
                "MegszunOkokSzukButCont$SzBCButtonSave");
        await New("Elköltözött");
        Assert.Contains("Bentlakásos intézménybe került", (await New("Bentlakásos intézménybe került")).Text);
        // An empty reason is refused by the validator.
        Assert.Matches("MegszunOkokTextBoxLabel_RFVTextBox\" style=\"color:Red;\">", (await New("")).Html);
        // The grid's Edit postback opens the reason; the text is then changed and saved.
        var page = await Command(await B.Get(Url), "Edit", "Elköltözött");
        page = await Post(page, F("MegszunOkokTextBoxLabel$TBLTextBox", "Elköltözött a településről"), "MegszunOkokSzukButCont$SzBCButtonSave");
        Assert.Contains("Elköltözött a településről", page.Text);
    }

    [Fact]
    public async Task The_summaries_care_sheet_fee_statement_and_travel_times_are_exported_to_excel()
    {
        await Setup();
        long id = Client("Ábrányi", "Lőrinc", 85000);
        await StartCare("Ábrányi Lőrinc");
        // the monthly care sheet and travel times as the older single-page care screen records them
        string days = string.Concat(Enumerable.Range(1, 31).Select(d => $", SzemOra{d}, SzocOra{d}")), hours = string.Concat(Enumerable.Range(1, 62).Select(d => d == 5 ? ", 2" : ", 0"));
        // days lists SzemOra1, SzocOra1 up to SzemOra31, SzocOra31, which makes 62 columns. hours
        // gives 62 values with 2 only in the 5th place, and the 5th column is SzemOra3, so 2 hours
        // fall on the month's 3rd day. The travel row of 25 minutes is on the same day.
        Sql($"""
            INSERT INTO HSNYTevekenysegNaplo (HSNYFelvetelID, ev, honap, UgyfelID, OsszOra, SzemTerDij, HaviDij, Feladva{days}) VALUES (0, 2024, 5, {id}, 2, 300, 600, 1{hours});
            INSERT INTO HSNYDolgozo (Vez_Nev, Uto_Nev, Aktiv, rontott) VALUES ('Ábrahám', 'Léna', 1, 0);
            INSERT INTO HSNYDolgUtaz (UtazasDatuma, DolgozoID, UtazPerc) VALUES ('2024-05-03 00:00:00.000', (SELECT MAX(DolgozoID) FROM HSNYDolgozo), 25);
            """);
        const string L = H + "Listak/";
        var month = F("TargyHoSelMonth$SelMonthTextBox", "2024.05");
        // The care sheet shows 2 in the 3rd day's column, then the 2 hours and 600 as totals.
        Assert.Matches("Ábrányi Lőrinc \\| 0 \\| 0 \\| 2 \\| 0 .* \\| 2 \\| 600 \\|", await Excel(await B.Get(L + "HSNYGondLepedo.aspx?MODUL=5&Iframe=M121619"), month, "ListButton"));
        Assert.Contains("Ábrányi Lőrinc | 1941.05.06 | 300", await Excel(await B.Get(L + "HSNYTDNy.aspx?MODUL=5&Iframe=M121622"), month, "ListButton"));
        // The travel times show 25 minutes on the 3rd day and 25 as the total.
        Assert.Matches("Ábrahám Léna \\| 0 \\| 0 \\| 25 \\| 0 .* \\| 25", await Excel(await B.Get(L + "HSNYHaviUtido.aspx?MODUL=5&Iframe=M121620"), month, "ListButton"));

        var page = await B.Get(L + "HSNYKimutatasok.aspx?MODUL=5&Iframe=M121621");
        // ListTipDDB values 0, 1 and 2 each give a different export. The last two carry the
        // request's "D-" number and the care's "M-" number.
        Assert.Contains("Ábrányi Lőrinc | 1941.05.06 | Kovács Éva | 987654321", await Excel(page, F("ListTipDDB$mainDropDownList", "0"), "ListButton"));
        Assert.Contains($"D-{id} | Ábrányi Lőrinc", await Excel(page, F("ListTipDDB$mainDropDownList", "1"), "ListButton"));
        Assert.Contains("M-Ábrányi Lőrinc | Ábrányi Lőrinc | 1941.05.06", await Excel(page, F("ListTipDDB$mainDropDownList", "2"), "ListButton"));
    }

    [Fact]
    public async Task A_month_is_posted_with_the_newest_personal_fee_begun_by_then()
    {
        await Setup();
        long id = Client("Ökrös", "Piroska", 85000);      // 300 Ft/hour from the start of care in March
        await StartCare("Ökrös Piroska");
        Sql($"""
            INSERT INTO HSNYSzemTerDij (HSNYFelvetelID, Mikor, SzemTerDijDatum, SzemTerDij, IngyenHSNY, FulltFizet)
                SELECT MAX(HSNYFelvetelID), '2024-06-20 00:00:00.000', '2024-07-01 00:00:00.000', 450, 0, 0 FROM HSNYFelvetel WHERE UgyfelID = {id}
            """);                                           // 450 Ft/hour from July, as the fee recomputation records it
        var page = await PostedFee("Ökrös Piroska", "2024.08", started: true);
        // The fee row starting before the posted month replaces the starting 300, so 2 hours × 450
        // = 900.
        Assert.Matches("Ökrös Piroska 987654321 2024.08 2024.08.15 \\S+ 450,00 900", page.Text);
    }

    [Fact]
    public async Task The_payment_list_holds_only_the_payments_of_the_period_asked()
    {
        await Setup();
        long id = Client("Ódry", "Olivér", 85000);
        // Two payments are inserted directly, one inside and one outside the period asked.
        Sql($"INSERT INTO HSNYFizetes (FeladTevNapID, UgyfelID, Datum, Osszeg) VALUES (0, {id}, '2024-10-10 00:00:00.000', 250), (0, {id}, '2024-11-05 00:00:00.000', 170)");
        string list = await Excel(await B.Get(H + "Listak/HSNYDijFizLek.aspx?MODUL=5&Iframe=M121613"),
            F("IDRlekerd$InputDateTol", "2024.10.01", "IDRlekerd$InputDateIg", "2024.10.31"), "ListButton");
        Assert.Contains("Ódry Olivér | 2024. 10. 10. | 250,00", list);
        // The payment from the next month must not appear in the list.
        Assert.DoesNotContain("Ódry Olivér | 2024. 11. 05.", list);
    }

    [Fact]
    public async Task A_signalling_system_given_by_parcel_number_keeps_its_address()
    {
        await Setup();
        var page = await B.Post(await B.Get(H + "kodtarak/JelzoRend_Select.aspx?Iframe=M1213&MODUL=5"), button: "JelzoRendSzTC$SzukTablSzBC$SzBCButtonNew");
        // The address dropdown is changed in its own postback before the name, tax number and
        // parcel number are posted.
        page = await Change(page, "DDDBHSzVHRSz$mainDropDownList", "1");
        await Post(page, F("TBLblNev$TBLTextBox", "Tanya Jelzőrendszer", "TBLblAdoszam$TBLTextBox", "44444444-4-06", "HelyrajziszamTextBoxLabel$TBLTextBox", "0712/3"),
            "JelzoRendSzBC$SzBCButtonSave");
        // The parcel number must be stored once, on the address row tied to the system's
        // JogiSzemelyID.
        Assert.Equal(1, Sql("SELECT COUNT(*) FROM CimTelephely WHERE Helyrajziszam = '0712/3' AND JogiSzemelyID = (SELECT MAX(JogiSzemelyID) FROM HSNYJelzoRend WHERE Nev = 'Tanya Jelzőrendszer')"));
    }

    [Fact]
    public async Task Instalments_are_saved_after_a_wrong_count_is_corrected()
    {
        await Setup();
        long id = Client("Ötvösi", "Róza", 85000);
        await PostedFee("Ötvösi Róza", "2024.12");
        var page = await Pick(await B.Get(H + "Kesedelmek/HSNYDijhatralek.aspx?MODUL=5&Iframe=M124012"), "UgyfelPopupButtons", "Ötvösi Róza");
        string box = Regex.Match(page.Html, "name=\"([^\"]*CBReszlet)\"").Groups[1].Value;
        page = await B.Post(await B.Post(page, F(box, "on"), eventTarget: box), button: "BtnUtemez");
        // A count of 0 leaves the page without a BtnMentes button, so nothing can be saved.
        page = await Change(page, "TBLblTorlesztesek$TBLTextBox", "0");
        Assert.DoesNotContain(page.Buttons.Keys, k => k.EndsWith("$BtnMentes"));
        // Changing the count to 2 brings the save back.
        page = await Change(page, "TBLblTorlesztesek$TBLTextBox", "2");
        await Post(page, F("IDHatralek$InputDateTextBox", "2025.02.01", "TBLblTorlesztesek$TBLTextBox", "2"), "BtnMentes");
        // 600 / 2 = 300, so exactly two instalment rows of 300 exist for the client.
        Assert.Equal(2, Sql($"SELECT COUNT(*) FROM HSNYReszletFizetes WHERE UgyfelID = {id} AND ReszDij = 300"));
    }

    // ---------------------------------------------------------------- T-SQL the stand-in answers as SQL Server

    [Fact]
    public async Task The_monthly_posting_counts_the_minutes_that_make_no_whole_hour()
    {
        // From 8:00 to 11:25 is 205 minutes. 205 / 60 = 3.416666 hours, and at 300 Ft per hour the
        // fee is 1025. The asserted text shows the hours with six decimals.
        await Setup();
        Client("Őszi", "Ottília", 85000);
        var page = await PostedFee("Őszi Ottília", "2024.06", "11:25");   // 205 minutes at 300 Ft/hour: SUM(idohossz)/60 on a decimal column
        Assert.Contains("Őszi Ottília 987654321 2024.06 2024.06.15 3,416666 300,00 1025", page.Text);
    }
}
