/*
 * End-to-end tests of the catering pages, run against the shared site fixture as a user of the
 * browser client would. Most tests call Setup first, which records the rows no page can record,
 * sets the work-site cookie, and records fee bands and a kitchen once per site. Persons are
 * inserted by SQL; everything after them goes through the pages: households, requests,
 * justification, catering, plans, reviews and postings. Each form is posted by control ID, and
 * grid rows are clicked by the text they show. The helpers chain: NewRequest, Justify,
 * DecidedRequest, NewCatering, OpenCatering. The site and database are shared across tests, so
 * every test uses its own person names and filing numbers.
 */
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>Social catering (SzocEtk): households, requests and their decision, catering with its fee, monthly plan, reviews,
/// suspensions, complaints and termination, the group monthly posting, the lists and the code tables, from the menu.</summary>
[Collection("Site")]
public class SzocEtkTests(SiteFixture site) : PageTests(site), IDisposable
{
    /// <summary>
    /// The module's page folder; each URL below is this prefix plus a page and its menu query
    /// string, passed to B.Get as a relative path.
    /// </summary>
    const string E = "Pages/Alapszolgaltatasok/SzocEtk/";
    /// <summary>
    /// The list pages the helpers start from: NewHousehold opens Haztartasok, NewRequest and
    /// Justify open Kerelmek, NewCatering and OpenCatering open Ellatasok, the posting test opens
    /// Feladas, and the rejection tests open the Elutindok code table.
    /// </summary>
    const string Haztartasok = E + "Haztartas_Select.aspx?MODUL=6&Iframe=M1313";
    const string Kerelmek = E + "EtkKerelem_Select.aspx?MODUL=6&Iframe=M1314";
    const string Ellatasok = E + "Etkeztetesek_Select.aspx?MODUL=6&Iframe=M1315";
    const string Feladas = E + "CsopHaviTervFelad.aspx?MODUL=6&Iframe=M1316";
    const string Elutindok = E + "kodtarak/EtkezElutindok_Select.aspx?MODUL=6&Iframe=M131013";

    /// <summary>
    /// Set by Setup to true only when it found no HSNySzoc institution, so that its own insert is
    /// what created the row. Dispose deletes the institution only then, and a test that never calls
    /// Setup leaves it false.
    /// </summary>
    bool seeded;

    /// <summary>What no page of the build records: the institution (the HSNY institution page), as the HSNY tests record it, and the work
    /// site cookie SetTelephely gives; then the fee settings (bands, fixed delivery) and a kitchen from their own pages, once.</summary>
    async Task Setup()
    {
        // Opening a page first lets the page create the client database, so the SQL below runs
        // against the tables the site made. Sql opens the file named by the Catalog cookie.
        await B.Get(Haztartasok);   // the client database is made by the first page that opens it
        // Counted before the insert below, so a count of 0 means that insert adds the row this
        // test must remove.
        seeded = Sql("SELECT COUNT(*) FROM Intezmeny WHERE ModulAzon = 'HSNySzoc'") == 0;
        // Every INSERT is guarded by NOT EXISTS, so running Setup in each test adds each town,
        // street, street type and institution at most once. The institution takes the smallest IDs
        // among the address rows that match those names.
        Sql("""
            INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Szeged', '6720' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Szeged');
            INSERT INTO CimKozterulet (KozteruletNev) SELECT 'Kossuth' WHERE NOT EXISTS (SELECT 1 FROM CimKozterulet WHERE KozteruletNev = 'Kossuth');
            INSERT INTO CimKozterJellege (Megnevezes) SELECT 'utca' WHERE NOT EXISTS (SELECT 1 FROM CimKozterJellege WHERE Megnevezes = 'utca');
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, KozterID, KoztJellegeID, Hazszam, HSzVHRSz)
                SELECT 'Gondozasi Kozpont', 'HSNySzoc', (SELECT MIN(TelepulesID) FROM CimTelepules WHERE TelepulesNev = 'Szeged'),
                (SELECT MIN(KozteruletID) FROM CimKozterulet WHERE KozteruletNev = 'Kossuth'), (SELECT MIN(KozJellegID) FROM CimKozterJellege WHERE Megnevezes = 'utca'), '12', 0
                WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'HSNySzoc');
            """);
        // The work-site cookie with TelephelyID=0, added under the site's root path; Dispose
        // expires it again.
        B.Cookies.Add(B.BaseUri, new Cookie("Telephely", "TelephelyID=0", "/"));
        // Once any band exists, an earlier test in this shared database has already saved the fee
        // settings, bands and kitchen, so the rest of Setup runs once per site.
        if (Sql("SELECT COUNT(*) FROM EtkezDijSavok") > 0) return;

        // The fee-settings page; the same URL is checked by the two fee-settings tests.
        var page = await B.Get(E + "kodtarak/TerDijSzamMod.aspx?MODUL=6&Iframe=M131110");
        // The drop-down posts back on change, so the page is rebuilt for the chosen mode before
        // the fixed delivery fees are posted. The saved values 150 and 75 are the ones the later
        // tests read back.
        page = await Change(page, "TerDijSzamModDDDB$mainDropDownList", "3");        // bands
        await Post(page, F("SzallDijFixArTextBoxLabel$TBLTextBox", "150", "SzallDijSzunFixArTextBoxLabel$TBLTextBox", "75"), "TerDijSzamModBPC$BPButtonSave");
        // Each tuple is (CSALADOS, lowest income, highest income, fee). Alone (0): 0–100000 costs
        // 300, above that 600. In a household (1): 0–80000 costs 200, above that 500. For example,
        // an income of 90000 costs 300 alone but 500 in a household, and 70000 in a household
        // costs 200.
        foreach (var (csalados, min, max, dij) in new[] { ("0", "0", "100000", "300"), ("0", "100001", "9999999", "600"), ("1", "0", "80000", "200"), ("1", "80001", "9999999", "500") })
        {
            // The Iframe suffix ends in 2 for the household bands and 1 for the bands of people
            // alone. CSALADOS picks which band table is listed, and New opens its insert form.
            page = await B.Post(await B.Get(E + $"kodtarak/EtkezDijSavok_Select.aspx?MODUL=6&Iframe=M13111{(csalados == "1" ? 2 : 1)}&CSALADOS={csalados}"), button: "SzBCButtonNew");
            // The band's own delivery fees are posted as 0, while the fee test expects a delivery
            // fee of 150, the fixed amount saved at the top of Setup.
            await Post(page, F("MinLoveTextBoxLabel$TBLTextBox", min, "MaxLoveTextBoxLabel$TBLTextBox", max, "TerDijTextBoxLabel$TBLTextBox", dij,
                "SzallDijTextBoxLabel$TBLTextBox", "0", "SzallDijSzunTextBoxLabel$TBLTextBox", "0"), "SzBCButtonSave");
        }
        // A new kitchen: its town comes from the search popup, by clicking the row that shows
        // Szeged, the town inserted above.
        page = await B.Post(await B.Get(E + "kodtarak/EtkezFozoKonyha_Select.aspx?MODUL=6&Iframe=M131012"), button: "SzBCButtonNew");
        page = await Row(await B.Post(page, button: "CimTelPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S", "Szeged");
        // DecidedRequest and the tests pick the kitchen by the name "Központi konyha", so the name
        // must match exactly.
        await Post(page, F("FozoKonyhaTextBoxLabel$TBLTextBox", "Központi konyha", "okoltsTextBoxLabel$TBLTextBox", "1000", "dietokoltsTextBoxLabel$TBLTextBox", "1200",
            "HazszamTextBoxLabel$TBLTextBox", "1"), "SzBCButtonSave");
    }

    /// <summary>Leaves the site as the other modules' tests expect it: no institution they did not record, no work site.</summary>
    public void Dispose()
    {
        // A cookie with the same name and path marked as expired replaces the one Setup added, so
        // later requests send no work site.
        B.Cookies.Add(B.BaseUri, new Cookie("Telephely", "", "/") { Expired = true });
        // Runs only when this test's Setup inserted the institution, so a row recorded by the HSNY
        // tests stays.
        if (seeded) Sql("DELETE FROM Intezmeny WHERE ModulAzon = 'HSNySzoc'");
    }

    /// <summary>A person as the client page (EtkUgyfel_Insert) records one; returns the UgyfelID.</summary>
    long Client(string vez, string uto) =>
        Sql($"""
            INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, Neme, SzulIdo, AnyjaVezNev, AnyjaUtoNev, TAJSzam, Aktiv, SzocTipusID, CselekvokepesID, rontott)
                VALUES ('{vez}', '{uto}', 2, '1940-03-02 00:00:00.000', 'Nagy', 'Mária', '123456789', 1, 1, 1, 0);
            SELECT MAX(UgyfelID) FROM SzeUgyfel;
            """);

    /// <summary>
    /// Posts the grid's filter box with the value and names that box as __EVENTTARGET, as a box
    /// that posts back on change would. Unlike Change, it gets the posted name from page.Name, not
    /// from N.
    /// </summary>
    Task<WebPage> Filter(WebPage page, string box, string value) => B.Post(page, F(box, value), eventTarget: page.Name(box));

    /// <summary>The postback a page's startup script sends right after a popup's save (it refreshes the panels).</summary>
    Task<WebPage> AutoPostBack(WebPage page, string updatePanel) => B.Post(page, eventTarget: "ctl00$MainContent$" + updatePanel, eventArgument: "PBArg");

    /// <summary>Opens a search popup, narrows it by name and picks the row showing the name.</summary>
    async Task<WebPage> Pick(WebPage page, string popup, string name, string table = "SelectMindenSzTC")
    {
        // Opens the search grid of the popup whose control name is given.
        page = await B.Post(page, button: popup + "$PopupSearchButton");
        // Filtering first puts the wanted row on the page. Row then clicks the button named table
        // + "$S" plus a row number in the first row whose decoded text contains the name. The
        // default table is SelectMindenSzTC; the complainant picker passes SzTCSelectMinden.
        return await Row(await Filter(page, table + "$TBUgyfelNev", name), table + "$S", name);
    }

    /// <summary>The text cells of an Excel export (shared strings and numbers), as the list button sends it.</summary>
    async Task<string> Excel(WebPage page, IDictionary<string, string> values)
    {
        // Copies every posted field of the page and adds the list button as if it were clicked
        // with the value "x". The event target and argument are emptied so the server sees a
        // button click, not a change postback.
        var fields = new Dictionary<string, string>(page.Fields) { [page.Name("ListButton")] = "x", ["__EVENTTARGET"] = "", ["__EVENTARGUMENT"] = "" };
        // Keys are control IDs, turned into posted names with page.Name; these override the copied
        // values.
        foreach (var (k, v) in values) fields[page.Name(k)] = v;
        // A separate HttpClient shares B's cookie container, so the post keeps the licensed
        // session while the answer is read as raw bytes.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = B.Cookies });
        var bytes = await (await http.PostAsync(page.Url, new FormUrlEncodedContent(fields))).Content.ReadAsByteArrayAsync();
        // The export is an xlsx file, which is a zip archive; Part returns an entry's text, or ""
        // when the entry is absent.
        using var zip = new ZipArchive(new MemoryStream(bytes));
        string Part(string name) => zip.GetEntry(name) is { } e ? new StreamReader(e.Open()).ReadToEnd() : "";
        // Takes the text of every t and v element, first from the shared strings and then from the
        // first sheet, and joins them with " | ". Cell numbers therefore appear in sheet order
        // after all the strings; the posting test's pattern relies on that.
        return WebUtility.HtmlDecode(string.Join(" | ", Regex.Matches(Part("xl/sharedStrings.xml") + Part("xl/worksheets/sheet1.xml"), "<(?:t|v)[^>]*>([^<]*)</").Select(m => m.Groups[1].Value)));
    }

    /// <summary>
    /// Opens a new household form and, for each member, picks the person in the popup and presses
    /// the add button. The form is returned unsaved, so the caller either saves it or reads the
    /// error.
    /// </summary>
    async Task<WebPage> NewHousehold(params string[] members)
    {
        var page = await B.Post(await B.Get(Haztartasok), button: "SzBCButtonNew");
        foreach (var member in members)
            page = await B.Post(await Pick(page, "UjHaztartTagPopupButtons", member), button: "UjHaztartTagButton");
        return page;
    }

    /// <summary>A new request from the list: the client, arrival, filing number, state "in progress", then the income.</summary>
    async Task<WebPage> NewRequest(string client, string iktatoszam, string income, string arrived = "2026.03.01")
    {
        // The client is picked in the UgyfelPopupButtons search, narrowed by the full name.
        var page = await Pick(await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew"), "UgyfelPopupButtons", client);
        // Opens the income panel; the income computed there is what the fee band is later chosen
        // by.
        page = await B.Post(page, button: "KerelemRendHavJov$RHJButton");
        page = await Post(page, F("KerelemRendHavJov$IncomeRetiredTextBoxLabel$TBLTextBox", income), "KerelemRendHavJov$SzamolButton");
        // On success the page returned is the request list. A taken filing number or a 60-day
        // warning keeps the insert page instead, which the request tests assert.
        return await Post(page, F("BeerkezesDatumaInputDate$InputDateTextBox", arrived, "IktatoszamTextBoxLabel$TBLTextBox", iktatoszam,
            "AllapotDDDB$mainDropDownList", "3", "KerelmezesModjaDDDB$mainDropDownList", "2"), "SzBCButtonSave");
    }

    /// <summary>The request's justification examined with the given result (1 justified: entitled, 2 not: rejected).</summary>
    async Task<WebPage> Justify(string iktatoszam, string result)
    {
        // Narrows the request list by filing number and clicks the row's E button to open the
        // request.
        var page = await Row(await Filter(await B.Get(Kerelmek), "EtkKerelemSzTC$TBIktatoszam", iktatoszam), "EtkKerelemSzTC$E", iktatoszam);
        // A new justification dated 2026.03.02. The startup-script postback then refreshes the
        // panel, so the returned page already shows the state it set.
        page = await B.Post(page, button: "NewIndokoltsagButton");
        page = await Post(page, F("VizsgalatIdejeID$InputDateTextBox", "2026.03.02", "IndokoltsagDDDB$mainDropDownList", result), "IndokoltsagReszlBPC$BPButtonSave");
        return await AutoPostBack(page, "IndokoltsagUpdatePanel");
    }

    /// <summary>An entitled request: justified, cooked in the kitchen, delivered.</summary>
    async Task DecidedRequest(string client, string iktatoszam, string income)
    {
        // Saving needs the kitchen: the request test shows a justified request saved without one
        // stays on its page.
        await NewRequest(client, iktatoszam, income);
        var page = await Justify(iktatoszam, "1");
        // Picks the kitchen that Setup recorded, by its name.
        page = await Row(await B.Post(page, button: "KonyhaIDPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S", "Központi konyha");
        await Post(page, F("EtkezModjaDDDB$mainDropDownList", "3", "EtkezJogcimIDDDB$mainDropDownList", "1"), "SzBCButtonSave");
    }

    /// <summary>Catering from the client's request: the request picked (its fee computed), agreement, open-ended, start, Save.</summary>
    async Task<WebPage> NewCatering(string iktatoszam, string megallapodas, Action<WebPage> check = null)
    {
        // Opens a new catering and then the search popup of the requests.
        var page = await B.Post(await B.Post(await B.Get(Ellatasok), button: "SzBCButtonNew"), button: "PopupButtonsEtkKerelem$PopupSearchButton");
        // Narrowing by filing number makes the row unique among all tests' requests. Picking it
        // fills the fee fields from that request.
        page = await Row(await Filter(page, "SzTCSelectMinden$TBIktatoszam", iktatoszam), "SzTCSelectMinden$S", iktatoszam);
        // Runs before the save, so a test can read the fees the pick filled in.
        check?.Invoke(page);
        // The start date 2026.03.06 entered here is what the print test expects to find in its
        // template.
        return await Post(page, F("FelvUgyiratszamTextBoxLabel$TBLTextBox", megallapodas, "FelvetelDatumaInputDate$InputDateTextBox", "2026.03.05",
            "EllatasIdotartamaDropDownDataBase$mainDropDownList", "2", "JogosultsagInputDateRange$InputDateTol", "2026.03.06"), "SzBCButtonSave");
    }

    /// <summary>
    /// Finds the catering by the client's name in the list and opens it with the row's E button.
    /// </summary>
    async Task<WebPage> OpenCatering(string client) =>
        await Row(await Filter(await B.Get(Ellatasok), "EtkeztetesekSzTC$TBUgyfelNev", client), "EtkeztetesekSzTC$E", client);

    /// <summary>
    /// Keeps the part of the field before its first comma or dot, so "300,00" gives "300". It gives
    /// null when the page has no such field.
    /// </summary>
    static string Fee(WebPage page, string field) => page[field]?.Split(',', '.')[0];

    [Fact]
    public async Task A_household_is_recorded_with_its_members_and_a_member_cannot_be_in_two()
    {
        // Two persons inserted by SQL; the household is then recorded through its page.
        await Setup();
        Client("Ékes", "Emma"); Client("Ékes", "Endre");
        // Saving with both members returns to the household list.
        var list = await B.Post(await NewHousehold("Ékes Emma", "Ékes Endre"), button: "SzBCButtonSave");
        Assert.Contains("Haztartas_Select.aspx", list.Url.AbsolutePath);
        var rows = (await Filter(list, "HaztartasSzTC$TBUgyfelNev", "Ékes")).Text;
        Assert.Contains("Ékes Emma", rows);
        Assert.Contains("Ékes Endre", rows);

        // Emma already belongs to the saved household, so adding her to a new one raises the error
        // dialog.
        var page = await NewHousehold("Ékes Emma");
        Assert.Equal("Ez a személy már tagja egy háztartásnak!", Error(page));
        // Closes the error dialog with its OK button.
        await B.Post(page, button: "ctl00$ErrorOKButton");
    }

    [Fact]
    public async Task A_request_is_decided_with_its_justification_or_rejected_with_a_reason()
    {
        // Both persons make requests with the same income; only the filing numbers differ.
        await Setup();
        Client("Éder", "Elek"); Client("Éder", "Erika");
        var list = await NewRequest("Éder Elek", "ETK-1/2026", "90000");
        Assert.Contains("EtkKerelem_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("ETK-1/2026", list.Text);

        // the filing number is taken: the request stays on its page
        var page = await NewRequest("Éder Erika", "ETK-1/2026", "90000");
        // Same filing number as the first request: the save is refused and the insert page stays.
        Assert.Contains("EtkKerelem_Insert.aspx", page.Url.AbsolutePath);
        Assert.Contains("Már van ilyen iktatószámú kérelem!", page.Text);

        // justified: entitled, kitchen and mode of meals required, then listed as entitled
        page = await Justify("ETK-1/2026", "1");
        // A result of 1 sets the request's state to 1, as the refreshed page shows.
        Assert.Equal("1", page["AllapotDDDB$mainDropDownList"]);
        // Saving right after justification still keeps the insert page, until a kitchen is chosen.
        page = await B.Post(page, button: "SzBCButtonSave");
        Assert.Contains("EtkKerelem_Insert.aspx", page.Url.AbsolutePath);
        page = await Row(await B.Post(page, button: "KonyhaIDPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S", "Központi konyha");
        list = await Post(page, F("EtkezModjaDDDB$mainDropDownList", "1", "EtkezJogcimIDDDB$mainDropDownList", "1"), "SzBCButtonSave");
        // The list's state filter posts back on change; state 1 lists the entitled request.
        Assert.Contains("ETK-1/2026", (await Change(list, "AllapotSzuroDDDB$mainDropDownList", "1")).Text);

        // not justified: rejected with a reason from the code table, no kitchen needed
        var reason = await B.Post(await B.Get(Elutindok), button: "SzBCButtonNew");
        await Post(reason, F("TBLblNev$TBLTextBox", "Nem rászorult"), "SzBCButtonSave");
        await NewRequest("Éder Erika", "ETK-2/2026", "90000");
        // A result of 2 brings up the reason picker in place of the kitchen.
        page = await Row(await B.Post(await Justify("ETK-2/2026", "2"), button: "ElutindokPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S", "Nem rászorult");
        list = await Post(page, F("ElutIktatoSzamTextBoxLabel$TBLTextBox", "EL-2/2026", "ElutDatumInputDate$InputDateTextBox", "2026.03.03"), "SzBCButtonSave");
        Assert.Contains("EtkKerelem_Select.aspx", list.Url.AbsolutePath);
        // With state filter 2 the rejected request is listed, and with filter 1 it is not.
        Assert.Contains("ETK-2/2026", (await Change(list, "AllapotSzuroDDDB$mainDropDownList", "2")).Text);
        Assert.DoesNotContain("ETK-2/2026", (await Change(list, "AllapotSzuroDDDB$mainDropDownList", "1")).Text);
    }

    [Fact]
    public async Task A_second_request_of_the_same_state_within_60_days_is_saved_once_the_warning_is_confirmed()
    {
        await Setup();
        Client("Örsi", "Olga");
        // Today's date keeps both requests inside the 60-day window the warning checks; a fixed
        // date could fall outside it, depending on when the tests run.
        string today = DateTime.Now.ToString("yyyy.MM.dd");
        Assert.Contains("EtkKerelem_Select.aspx", (await NewRequest("Örsi Olga", "ETK-11/2026", "90000", today)).Url.AbsolutePath);

        // one request in progress already: the warning asks, and "yes" saves the second one
        var page = await NewRequest("Örsi Olga", "ETK-12/2026", "90000", today);
        Assert.Contains("már van ilyen állapotú kérelem rögzítve az utolsó 60 napban", page.Text);
        // YesButton confirms the warning, and the second request is saved.
        var list = await B.Post(page, button: "YesButton");
        Assert.Contains("EtkKerelem_Select.aspx", list.Url.AbsolutePath);
        // Both filing numbers are in EtkezKerelem, so the warning did not block the save.
        Assert.Equal(2, Sql("SELECT COUNT(*) FROM EtkezKerelem WHERE Iktatoszam IN ('ETK-11/2026', 'ETK-12/2026')"));
    }

    [Fact]
    public async Task The_fee_comes_from_the_band_of_the_income_for_people_alone_or_in_a_household()
    {
        await Setup();
        Client("Égei", "Ede"); Client("Égei", "Éva"); Client("Égei", "Ernő");
        // Éva and Ernő share a household, so their fees come from the CSALADOS=1 bands; Ede is
        // alone.
        await B.Post(await NewHousehold("Égei Éva", "Égei Ernő"), button: "SzBCButtonSave");
        await DecidedRequest("Égei Ede", "ETK-3/2026", "90000");     // alone: 0..100000 -> 300
        await DecidedRequest("Égei Éva", "ETK-4/2026", "90000");     // household of two: 80001.. -> 500
        await DecidedRequest("Égei Ernő", "ETK-5/2026", "70000");    // household of two: 0..80000 -> 200
        foreach (var (ik, dij) in new[] { ("ETK-3/2026", "300"), ("ETK-4/2026", "500"), ("ETK-5/2026", "200") })
            await NewCatering(ik, "MEG-" + ik, form =>
            {
                // The check runs on the catering form right after the request is picked, before
                // the save.
                Assert.Equal(dij, Fee(form, "SzemTerDijTextBoxLabel$TBLTextBox"));
                Assert.Equal("150", Fee(form, "SzallDijTextBoxLabel$TBLTextBox"));   // fixed delivery fee
            });
        // The agreement number entered at save time shows in the catering list.
        Assert.Contains("MEG-ETK-4/2026", (await Filter(await B.Get(Ellatasok), "EtkeztetesekSzTC$TBUgyfelNev", "Égei Éva")).Text);
    }

    [Fact]
    public async Task Catering_is_planned_reviewed_suspended_complained_about_and_terminated()
    {
        await Setup();
        Client("Ércsi", "Etel");
        await DecidedRequest("Ércsi Etel", "ETK-6/2026", "90000");
        var list = await NewCatering("ETK-6/2026", "MEG-6/2026");
        // On failure, the message carries the page's error and text.
        Assert.True(list.Url.AbsolutePath.Contains("Etkeztetesek_Select.aspx"), Error(list) + list.Text);

        // the month's plan: every day planned, the first ten eaten and delivered
        var page = await Post(await OpenCatering("Ércsi Etel"), F("TargyHoInputDate$InputDateTextBox", "2026.03.01"), "INaploButton");
        // Marks every day as planned.
        page = await B.Post(page, button: "MindJel1Button");
        // Days 1 to 10 are marked as eaten (dCheckBox) and delivered (SzallCheckBox) with "on", as
        // a browser posts a checked box. Full posted names are used because this dictionary goes
        // to B.Post without N.
        var days = Enumerable.Range(1, 10).SelectMany(d => new[] { ($"ctl00$MainContent$dCheckBox{d}", "on"), ($"ctl00$MainContent$SzallCheckBox{d}", "on") }).ToDictionary(x => x.Item1, x => x.Item2);
        page = await B.Post(page, days, "EtkezHaviBPC$BPButtonSave");

        // a review with a lower income lowers the fee (alone, 0..100000 -> 300 stays; 150000 -> 600)
        page = await B.Post(page, button: "NewFelulvizsgButton");
        page = await B.Post(page, button: "EtkezFelulvizsgRendHavJov$RHJButton");
        page = await Post(page, F("EtkezFelulvizsgRendHavJov$IncomeRetiredTextBoxLabel$TBLTextBox", "150000"), "EtkezFelulvizsgRendHavJov$SzamolButton");
        page = await B.Post(page, button: "SzamitasButton");
        // An income of 150000 falls in the band for people alone from 100001 upward, so the
        // recomputed fee is 600.
        Assert.Equal("600", Fee(page, "FVSzemTerDijTextBoxLabel$TBLTextBox"));
        // The reviewer is inserted directly, so the staff picker has a row to find.
        Sql("INSERT INTO HSNYDolgozo (Vez_Nev, Uto_Nev) VALUES ('Éberling', 'Ede')");   // staff, as the HSNY staff page records it
        page = await B.Post(page, button: "PopupButtonsVegezte$PopupSearchButton");
        page = await Row(await Filter(page, "SzTCSelectMinden$TBDolgozoNev", "Éberling"), "SzTCSelectMinden$S", "Éberling Ede");
        // After the pick, the name box shows the chosen staff member.
        Assert.Equal("Éberling Ede", page["PopupButtonsVegezte$TargetNameTextBoxLabel$TBLTextBox"]);   // the reviewer's name (HSNYDolgozo.DolgozoNev)
        page = await Post(page, F("DatumInputDate$InputDateTextBox", "2026.03.20", "FelvizsgTipDDDB$mainDropDownList", "1"), "ReszletesFelulvizsgBPC$BPButtonSave");

        page = await B.Post(page, button: "NewSzunetelButton");
        // A suspension from 2026.03.21 to 2026.03.24; the panel refresh follows its save, as after
        // every popup save.
        page = await AutoPostBack(await Post(page, F("SzunDatumInputDate$InputDateTextBox", "2026.03.21", "MunkaInputDateRange$InputDateTol", "2026.03.21",
            "MunkaInputDateRange$InputDateIg", "2026.03.24", "EtkezSzunOkIDDDB$mainDropDownList", "1"), "EtkezSzunetelReszlBPC$BPButtonSave"), "SzunetUpdatePanel");
        // The complainant is picked in the SzTCSelectMinden table, not the default one.
        page = await Pick(await B.Post(page, button: "EtkezPanaszButton"), "PopupButtonsPanasztevo", "Ércsi Etel", "SzTCSelectMinden");
        page = await AutoPostBack(await Post(page, F("PanDatumInputDate$InputDateTextBox", "2026.03.22", "PanaszTargyaTextBoxLabel$TBLTextBox", "Hideg étel"),
            "EtkezPanaszReszlBPC$BPButtonSave"), "PanaszUpdatePanel");
        list = await B.Post(page, button: "SzBCButtonSave");
        var row = (await Filter(list, "EtkeztetesekSzTC$TBUgyfelNev", "Ércsi Etel")).Text;
        // The list row shows the suspension's start and end dates side by side.
        Assert.Contains("2026.03.21 2026.03.24", row);      // the suspension in the list

        page = await OpenCatering("Ércsi Etel");
        Assert.Contains("Hideg étel", page.Text);
        // The review grid shows its date 2026.03.20 and, further on, the fee 600.
        Assert.Matches("2026\\.03\\.20 .* 600", page.Text);   // the review's grid

        // termination is a review that ends the catering
        page = await Change(await B.Post(page, button: "NewFelulvizsgButton"), "MegszuntCheckBoxDB$myCheckBox", "on");
        // The box is posted again as "on" with the save, together with the termination's effective
        // date and reason.
        page = await Post(page, F("DatumInputDate$InputDateTextBox", "2026.03.30", "FelvizsgTipDDDB$mainDropDownList", "1", "MegszuntCheckBoxDB$myCheckBox", "on",
            "Megsz_HatKelteInputDate$InputDateTextBox", "2026.03.31", "MegszOkaIDDDB$mainDropDownList", "4"), "ReszletesFelulvizsgBPC$BPButtonSave");
        list = await B.Post(page, button: "SzBCButtonSave");
        // The list's state filter 2 then shows the terminated catering.
        Assert.Contains("Ércsi Etel", (await Change(list, "AllapotaDDDB$mainDropDownList", "2")).Text);
    }

    [Fact]
    public async Task Two_reviews_of_one_visit_the_termination_note_and_a_long_complaint_are_stored_whole()
    {
        await Setup();
        Client("Ónodi", "Ottó");
        await DecidedRequest("Ónodi Ottó", "ETK-13/2026", "90000");
        await NewCatering("ETK-13/2026", "MEG-13/2026");
        // A subquery giving this test's catering ID, found by its agreement number and reused in
        // the SQL asserts below.
        const string Felvetel = "(SELECT EtkFelvetelID FROM EtkezFelvetel WHERE FelvUgyiratszam = 'MEG-13/2026')";
        // The sentence has 50 characters; five copies joined by four spaces give 254.
        string panasz = string.Join(" ", Enumerable.Repeat("Az ebéd többször langyosan érkezett meg a lakásra.", 5));   // over 200 characters
        var page = await Pick(await B.Post(await OpenCatering("Ónodi Ottó"), button: "EtkezPanaszButton"), "PopupButtonsPanasztevo", "Ónodi Ottó", "SzTCSelectMinden");
        // The complaint text is posted in full; the assert at the end compares its stored length.
        page = await AutoPostBack(await Post(page, F("PanDatumInputDate$InputDateTextBox", "2026.03.22", "PanaszTargyaTextBoxLabel$TBLTextBox", "Langyos ebéd",
            "PanaszSzovegeTextBoxLabel$TBLTextBox", panasz), "EtkezPanaszReszlBPC$BPButtonSave"), "PanaszUpdatePanel");

        // a review, then in the same visit the termination with its note on the returned receipt
        page = await Post(await B.Post(page, button: "NewFelulvizsgButton"), F("DatumInputDate$InputDateTextBox", "2026.03.20", "FelvizsgTipDDDB$mainDropDownList", "1"),
            "ReszletesFelulvizsgBPC$BPButtonSave");
        page = await Change(await B.Post(page, button: "NewFelulvizsgButton"), "MegszuntCheckBoxDB$myCheckBox", "on");
        page = await Post(page, F("DatumInputDate$InputDateTextBox", "2026.03.30", "FelvizsgTipDDDB$mainDropDownList", "1", "MegszuntCheckBoxDB$myCheckBox", "on",
            "Megsz_HatKelteInputDate$InputDateTextBox", "2026.03.31", "MegszOkaIDDDB$mainDropDownList", "4", "Terti2megjegyTextBoxLabel$TBLTextBox", "A lánya vette át"),
            "ReszletesFelulvizsgBPC$BPButtonSave");
        var list = await B.Post(page, button: "SzBCButtonSave");
        Assert.True(list.Url.AbsolutePath.Contains("Etkeztetesek_Select.aspx"), Error(list) + list.Text);
        // Two review rows prove that the second review did not overwrite the first.
        Assert.Equal(2, Sql($"SELECT COUNT(*) FROM EtkezFelulvizsg WHERE EtkezFelvetelID = {Felvetel}"));
        Assert.Equal(1, Sql($"SELECT COUNT(*) FROM EtkezFelulvizsg WHERE EtkezFelvetelID = {Felvetel} AND Terti2megjegy = 'A lánya vette át'"));
        // SQLite's LENGTH counts characters, so it matches C#'s Length for this text of plain
        // letters, e.g. 254.
        Assert.Equal(panasz.Length, Sql($"SELECT LENGTH(PanaszSzovege) FROM EtkezPanasz WHERE EtkFelvetelID = {Felvetel}"));
    }

    [Fact]
    public async Task The_month_is_posted_with_the_days_eaten_times_the_fee_and_listed()
    {
        await Setup();
        Client("Ézsiás", "Ella");
        // This catering runs for February 2027, a month that no other test plans.
        await DecidedRequest("Ézsiás Ella", "ETK-7/2026", "90000");   // alone: 300 a meal, 150 a delivery
        await NewCatering("ETK-7/2026", "MEG-7/2026");
        var page = await Post(await OpenCatering("Ézsiás Ella"), F("TargyHoInputDate$InputDateTextBox", "2027.02.01"), "INaploButton");
        // Four days eaten and delivered.
        var days = Enumerable.Range(1, 4).SelectMany(d => new[] { ($"ctl00$MainContent$dCheckBox{d}", "on"), ($"ctl00$MainContent$SzallCheckBox{d}", "on") }).ToDictionary(x => x.Item1, x => x.Item2);
        // Marks all days as planned, saves the plan, then saves the catering.
        await B.Post(await B.Post(await B.Post(page, button: "MindJel1Button"), days, "EtkezHaviBPC$BPButtonSave"), button: "SzBCButtonSave");

        // the month and the deadline are required
        page = await B.Post(await B.Get(Feladas), F("TargyHoSelMonth$SelMonthTextBox", ""), "FeladButton");
        Assert.DoesNotContain("feladva", page.Text);
        // With the month and the payment deadline filled in, the one catering planned for 2027.02
        // is posted.
        page = await B.Post(await B.Get(Feladas), F("TargyHoSelMonth$SelMonthTextBox", "2027.02", "FizHatIdoInputDate$InputDateTextBox", "2027.03.10"), "FeladButton");
        Assert.Contains("1 db ellátás feladva!", page.Text);

        var lista = await Excel(await B.Get(E + "Listak/EtkTDNy.aspx?MODUL=6&Iframe=M131711"), F("TargyHoSelMonth$SelMonthTextBox", "2027.02"));
        // In the export, 4 meals at 300 give 1200 and 4 deliveries at 150 give 600.
        Assert.Matches("Ézsiás Ella.*\\| 300 \\| 4 \\| 150 \\| 4 \\|.*\\| 1200", lista);   // 4 meals x 300, 4 deliveries x 150
        // The stored monthly total is 1200 + 600 = 1800.
        Assert.Equal(1800, Sql("SELECT FizetDij FROM TerDijHavi WHERE ev = 2027 AND honap = 2"));
        Assert.Contains("Ézsiás Ella", await Excel(await B.Get(E + "Listak/ListHaviTerv.aspx?MODUL=6&Iframe=M131710"), F("TargyHoSelMonth$SelMonthTextBox", "2027.02")));
        Assert.Contains("MEG-7/2026", await Excel(await B.Get(E + "Listak/EtkKimutatasok.aspx?MODUL=6&Iframe=M131712"), F("ListTipDDB$mainDropDownList", "2")));
    }

    [Fact]
    public async Task The_fee_settings_need_the_delivery_fee_and_are_saved_back_to_the_home_page()
    {
        await Setup();
        const string Beallitas = E + "kodtarak/TerDijSzamMod.aspx?MODUL=6&Iframe=M131110";
        // An empty fixed delivery fee is refused.
        var page = await Post(await B.Get(Beallitas), F("SzallDijFixArTextBoxLabel$TBLTextBox", ""), "TerDijSzamModBPC$BPButtonSave");
        Assert.Contains("TerDijSzamMod.aspx", page.Url.AbsolutePath);     // refused: stays on the page
        page = await Post(page, F("SzallDijFixArTextBoxLabel$TBLTextBox", "150"), "TerDijSzamModBPC$BPButtonSave");
        // A valid save goes on to the home page.
        Assert.Equal("/Pages/Default", page.Url.AbsolutePath);
        Assert.Contains("Főoldal", page.Text);
        // Reopened, the page shows the saved 150.
        Assert.Equal("150", Fee(await B.Get(Beallitas), "SzallDijFixArTextBoxLabel$TBLTextBox"));
    }

    [Fact]
    public async Task The_fee_settings_show_the_stored_values_when_the_page_is_opened_again()
    {
        await Setup();
        const string Beallitas = E + "kodtarak/TerDijSzamMod.aspx?MODUL=6&Iframe=M131110";
        // Opening without saving must not reset the stored settings.
        await B.Get(Beallitas);     // opened and left without saving
        var page = await B.Get(Beallitas);
        // Still the mode and the suspension fee saved by Setup.
        Assert.Equal("3", page["TerDijSzamModDDDB$mainDropDownList"]);
        Assert.Equal("75", Fee(page, "SzallDijSzunFixArTextBoxLabel$TBLTextBox"));
    }

    [Fact]
    public async Task Rejection_reasons_are_recorded_from_the_code_table_and_listed()
    {
        // This test does not call Setup, so seeded stays false and Dispose deletes nothing.
        foreach (var ok in new[] { "Jövedelem túl magas", "Nem illetékes" })
        {
            var form = await B.Post(await B.Get(Elutindok), button: "SzBCButtonNew");
            Assert.Contains("EtkezElutindok_Insert.aspx", form.Url.AbsolutePath);
            var back = await B.Post(form, F("TBLblNev$TBLTextBox", ok), "SzBCButtonSave");
            Assert.Contains("EtkezElutindok_Select.aspx", back.Url.AbsolutePath);
        }
        var page = await B.Get(Elutindok);
        Assert.Contains("Jövedelem túl magas", page.Text);
        Assert.Contains("Nem illetékes", page.Text);
    }

    [Fact]
    public async Task Job_roles_and_kitchens_are_recorded_and_a_kitchen_needs_its_name()
    {
        await Setup();
        const string Roles = E + "kodtarak/EtkMunkakor_Select.aspx?MODUL=6&Iframe=M131014";
        await B.Post(await B.Post(await B.Get(Roles), button: "SzBCButtonNew"), F("EtkMunkakorNevTextBoxLabel$TBLTextBox", "Ételkiszállító"), "SzBCButtonSave");
        Assert.Contains("Ételkiszállító", (await B.Get(Roles)).Text);   // user roles are numbered from 100: the list shows only those

        var kitchens = E + "kodtarak/EtkezFozoKonyha_Select.aspx?MODUL=6&Iframe=M131012";
        var page = await B.Post(await B.Get(kitchens), button: "SzBCButtonNew");
        // Without a name the kitchen is refused, and the insert page stays.
        page = await Post(page, F("FozoKonyhaTextBoxLabel$TBLTextBox", "", "okoltsTextBoxLabel$TBLTextBox", "900", "dietokoltsTextBoxLabel$TBLTextBox", "950"), "SzBCButtonSave");
        Assert.Contains("EtkezFozoKonyha_Insert.aspx", page.Url.AbsolutePath);
        // The kitchen list still shows the one Setup recorded.
        Assert.Contains("Központi konyha", (await B.Get(kitchens)).Text);
    }

    // ---- the person card of SzocEtk and HSNY (EtkUgyfel_Insert) ----

    [Fact]
    public async Task A_person_is_recorded_on_the_card_with_an_address_and_income_and_needs_a_surname()
    {
        await Setup();
        // The person card is opened from its list as a new record.
        var page = await B.Post(await B.Get(E + "EtkUgyfel_Select.aspx?Iframe=M131210&MODUL=6"), button: "SzBCButtonNew");
        // The address is saved first, with the town's ID read from the database, because the
        // drop-down posts IDs.
        page = await Post(page, F("CimTipusDDDB$mainDropDownList", "2", "CimTelepulesDDDB$mainDropDownList",
            Sql("SELECT MIN(TelepulesID) FROM CimTelepules WHERE TelepulesNev = 'Szeged'").ToString(), "HazszamTBL$TBLTextBox", "4"), "CimMentesButton");
        // Without a surname the save is refused with the required-field message.
        page = await Post(page, F("UtoNevTBL$TBLTextBox", "Olga", "SzulIdoInputDate$InputDateTextBox", "1938.04.05"), "SzBCButtonSave");
        Assert.Contains("A 'Vezetéknév' kitöltése kötelező", page.Text);
        // The income is computed in the card's income panel before the final save.
        page = await B.Post(page, button: "UgyfelRendHavJov$RHJButton");
        page = await Post(page, F("UgyfelRendHavJov$IncomeRetiredTextBoxLabel$TBLTextBox", "85000"), "UgyfelRendHavJov$SzamolButton");
        var list = await Post(page, F("VezNevTBL$TBLTextBox", "Ódor"), "SzBCButtonSave");
        // The card is reopened through the list's E button to check what was stored.
        page = await Row(await Filter(list, "EtkUgyfelSzTC$TBUgyfelNev", "Ódor Olga"), "EtkUgyfelSzTC$E", "Ódor Olga");
        Assert.Contains("6720 Szeged", page.Text);     // the card again, with its address and income
        Assert.Equal("85000", page["UgyfelRendHavJov$IncomeTextBoxLabel$TBLTextBox"]);
        // The persons export (list type 0) shows the name followed by the birth date.
        Assert.Contains("Ódor Olga | 1938.04.05", await Excel(await B.Get(E + "Listak/EtkKimutatasok.aspx?MODUL=6&Iframe=M131712"), F("ListTipDDB$mainDropDownList", "0")));
    }

    // the catering pages check the catering fee settings (EtkezToltsdKi Modulbol="6"), not home assistance's

    [Fact]
    public async Task The_catering_pages_ask_for_their_own_fee_settings_not_home_assistances()
    {
        await Setup();
        // Negating the mode makes home assistance's fee settings count as not saved, per the
        // comment above.
        Sql("UPDATE HSNYTerDijSzamMod SET SzamolasModja = -SzamolasModja");     // home assistance's fee settings not saved
        try
        {
            // Each catering page must open at its own path, not be sent elsewhere.
            foreach (var url in new[] { "EtkUgyfel_Select.aspx?Iframe=M131210&MODUL=6", "CsopHaviTervFelad.aspx?MODUL=6&Iframe=M1316",
                         "Listak/ListHaviTerv.aspx?MODUL=6&Iframe=M131710", "Listak/EtkTDNy.aspx?MODUL=6&Iframe=M131711", "Listak/EtkKimutatasok.aspx?MODUL=6&Iframe=M131712" })
                Assert.Equal("/" + E + url.Split('?')[0], (await B.Get(E + url)).Url.AbsolutePath);
            Assert.Contains("EtkKerelem_Insert.aspx", (await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew")).Url.AbsolutePath);

            // With the catering's own settings negated too, a new request is sent to the fill-in
            // page.
            Sql("UPDATE EtkezTerDijSzamMod SET TerDijSzamMod = -TerDijSzamMod");    // nor the catering's
            var page = await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew");
            Assert.Contains("ToltsdKi.aspx", page.Url.AbsolutePath);
            Assert.Contains("Kérem töltse ki a térítési díj számítás beállításait!", page.Text);
        }
        finally
        {
            // The finally block restores both settings with ABS even when an assert fails, so
            // later tests find them saved.
            Sql("UPDATE HSNYTerDijSzamMod SET SzamolasModja = ABS(SzamolasModja); UPDATE EtkezTerDijSzamMod SET TerDijSzamMod = ABS(TerDijSzamMod)");
        }
    }

    // ---- the catering's print (Nyomtatás on Etkeztetesek_Insert) fills a template with the record's person and start
    [Fact]
    public async Task The_catering_prints_a_template_with_its_person_and_start()
    {
        await Setup();
        Client("Nyomó", "Nelli");
        await DecidedRequest("Nyomó Nelli", "ETK-22/2026", "90000");
        await NewCatering("ETK-22/2026", "MEG-22/2026");
        // The print is started from the catering card's IratFeltoltButton.
        var page = await B.Post(await OpenCatering("Nyomó Nelli"), button: "IratFeltoltButton");
        // The template's placeholders must come back filled with the person's name and the start
        // date that NewCatering entered.
        Assert.Equal("Ellátott: Nyomó Nelli Kezdete: 2026.03.06",
            await EsetnaploTests.PrintTemplate(B, page, "Étkeztetési értesítő", "Ellátott: &FVHV &FVHK", "Kezdete: &ELL_KEZD"));
    }

    // the person views give what the person pages recorded (title, addresses), not constants

    [Fact]
    public async Task The_persons_list_shows_the_title_and_the_primary_address()
    {
        await Setup();
        // Three addresses: type 1 not primary, type 2 primary, and type 3 primary but with Rontott
        // = 1. The list must show the type 2 address, Kossuth utca 12.
        long id = Client("Ősz", "Ilona");
        Sql($"""
            INSERT INTO SzeTitulus (Megnevezes) SELECT 'dr.' WHERE NOT EXISTS (SELECT 1 FROM SzeTitulus WHERE Megnevezes = 'dr.');
            UPDATE SzeUgyfel SET TitulusID = (SELECT MIN(ID) FROM SzeTitulus WHERE Megnevezes = 'dr.') WHERE UgyfelID = {id};
            INSERT INTO SzeUgyfelCim (UgyfelID, CimTipusID, Elsodleges, UgyfelCim, Rontott) VALUES ({id}, 1, 0, '6720 Szeged, Kossuth utca 3.', 0),
                ({id}, 2, 1, '6720 Szeged, Kossuth utca 12.', 0), ({id}, 3, 1, '6720 Szeged, Kossuth utca 40.', 1);
            """);
        var page = await Filter(await B.Get(E + "EtkUgyfel_Select.aspx?Iframe=M131210&MODUL=6"), "EtkUgyfelSzTC$TBUgyfelNev", "Ősz Ilona");
        // The birth date, the mother's name and the 123456789 number come from the row inserted by
        // Client.
        Assert.Contains("dr. Ősz Ilona 1940.03.02 Nagy Mária 123456789 6720 Szeged, Kossuth utca 12.", page.Text);
    }

    // the older household page (kodtarak/Haztartas.aspx; nothing links to it) picks its members in the person list

    [Fact]
    public async Task The_older_household_page_adds_two_persons_from_the_picker_and_saves_them()
    {
        await Setup();
        Client("Ülkei", "Ulla"); Client("Ülkei", "Ubul");
        // The older page is opened directly and starts a new household with BPButtonNew.
        var page = await B.Post(await B.Get(E + "kodtarak/Haztartas.aspx?MODUL=6&Iframe=M1313"), button: "BPButtonNew");
        foreach (var name in new[] { "Ülkei Ulla", "Ülkei Ubul" })
        {
            // The picker opens in an iframe; its src is decoded and loaded as a page of its own,
            // then filtered by the name.
            page = await B.Post(page, button: "UjHaztartTagPopupWindow$PopupButton");
            var picker = await Filter(await B.Get(WebUtility.HtmlDecode(Regex.Match(page.Html, "<iframe[^>]*src=\"/([^\"]*)\"").Groups[1].Value)),
                "UgyfelSSzGC$SzuroControlTitulusNelkuliNev", name);
            // The grid's select link carries a __doPostBack call; its target and argument are
            // replayed as a postback.
            var select = Regex.Match(WebUtility.HtmlDecode(picker.Html), "__doPostBack\\('([^']*UgyfelGridView)','(Select\\$\\d+)'\\)");
            var chosen = await B.Post(picker, eventTarget: select.Groups[1].Value, eventArgument: select.Groups[2].Value);
            Assert.Equal("", Error(chosen));
            // OK closes the popup window, then the add button puts the chosen person into the
            // household.
            page = await B.Post(await B.Post(page, button: "UjHaztartTagPopupWindow$OKButton"), button: "UjHaztartTagButton");
        }
        var list = await B.Post(page, button: "HaztartasSzukButCont$SzBCButtonSave");
        // The backreference requires both names to follow the same number, with Ubul listed before
        // Ulla.
        Assert.Matches("(\\d+) Ülkei Ubul 1940\\.03\\.02 Nagy Mária\\W+\\1 Ülkei Ulla", (await Filter(list, "HaztartasSzGC$SzuroControlUgyfelNev", "Ülkei")).Text);
    }
}
