/*
 * End-to-end tests drive the site's web-forms pages through the shared fixture's client and check
 * the returned HTML with regular expressions. Each test first seeds a client row with raw SQL. It
 * then records entries by replaying the postbacks a user would send, and asserts on grids, buttons
 * and messages. Client seeds the data, Record and NewCase walk the entry and case forms, and Click
 * finds a grid row by its text and posts that row's command. Tests share one site and database, so
 * each uses its own client name and checks only rows showing that name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>
/// Classes in the "Site" collection receive the same SiteFixture and are not run in parallel with
/// each other, so data written by one test stays visible to later ones.
/// </summary>
[Collection("Site")]
public class ForgalmiNaploTests(SiteFixture site)
{
    /// <summary>
    /// List and Cases carry MODUL=3, while CentreList and CentreCases carry MODUL=4. The centre
    /// test shows that an entry recorded under one module is absent from the other module's list.
    /// </summary>
    const string List = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Select.aspx?MODUL=3&Iframe=M1613";
    const string CentreList = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Select.aspx?MODUL=4&Iframe=M1113";
    const string Cases = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Esetnaplo_Select.aspx?MODUL=3&Iframe=M161410";
    const string CentreCases = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/Esetnaplo_Select.aspx?MODUL=4&Iframe=M111410";
    WebForms B => site.Client;
    /// <summary>
    /// Dot-separated year, month and day, the form typed into the date boxes. It is also the form
    /// the first test counts in a list row.
    /// </summary>
    static string Today => DateTime.Today.ToString("yyyy.MM.dd");


    /// <summary>The institution (szolgálat, központ) and a client, as their own pages would have recorded them.</summary>
    void Sql(string sql)
    {
        // Each call opens and disposes its own connection and runs the text exactly as given, with
        // no parameters.
        using var con = site.OpenDatabase();
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    async Task Client(string vez, string uto)
    {
        await B.Get(List); // the client database is made on its first use
        // The NOT EXISTS guards make the two institution rows and the admin worker one-time
        // inserts, so any test may call Client again. The client insert has no guard, so every
        // call adds a new person row, which is why the backdating test picks MAX(UgyfelID).
        foreach (var m in new[] { "szolgalat", "kozpont" })
            Sql($"INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, HSzVHRSz, Hazszam) SELECT 'CSGYJ {m}', '{m}', 1, 0, '1' " +
                $"WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = '{m}')");
        Sql("INSERT INTO Dolgozo (DolgozoNev, UserName, Aktiv, rontott, SzolgVagyKp, TipusID) SELECT 'Admin Anna', 'admin', 1, 0, 1, 103 WHERE NOT EXISTS (SELECT 1 FROM Dolgozo WHERE UserName = 'admin')");
        Sql($"INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, AnyjaVezNev, AnyjaUtoNev, TipusID) VALUES ('{vez}', '{uto}', '1980-05-01 00:00:00.000', 'Nagy', 'Mária', 3)");
    }

    /// <summary>
    /// The pattern takes the first select whose opening tag mentions ddl and returns its second
    /// non-empty value attribute (index 1). Options with an empty value are not counted at all, and
    /// fewer than two counted options throw ArgumentOutOfRangeException.
    /// </summary>
    static string Option(WebPage page, string ddl) =>
        Regex.Matches(Regex.Match(page.Html, "<select[^>]*" + ddl + ".*?</select>", RegexOptions.Singleline).Value, "value=\"([^\"]+)\"")[1].Groups[1].Value;

    Task<WebPage> Click(WebPage page, string row, string command) // a grid row's button (S = choose, E = edit) in the row showing the text
    {
        // A row qualifies when its decoded text contains the given text and its raw markup holds a
        // postback target ending in $command, digits and the encoded quote. For example,
        // "...$S3&#39;" matches command "S". The first such row in page order wins.
        var tr = Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).FirstOrDefault(t => WebUtility.HtmlDecode(t.Value).Contains(row) && Regex.IsMatch(t.Value, "\\$" + Regex.Escape(command) + "\\d+&#39;"))
            ?? throw new Exception($"no {command} row with {row}: {page.Text}");
        // The captured target runs from after the opening &#39; up to the digits and is posted as
        // the event target, as the grid's own button would.
        return B.Post(page, eventTarget: Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]*\\$" + Regex.Escape(command) + "\\d+)&#39;").Groups[1].Value);
    }

    /// <summary>New entry from the list: person, client from the picker, one problem, one case handling, date; Save.</summary>
    async Task<WebPage> Record(string client, string list = List)
    {
        var page = await B.Post(await B.Get(list), button: "SzBCButtonNew");
        // Changing the person/family list posts back with the list as event target; "1" is the
        // person option, as the last test's comment says.
        page = await B.Post(page, new Dictionary<string, string> { ["EgyenCsaladDDDB$mainDropDownList"] = "1" }, eventTarget: page.Name("EgyenCsaladDDDB$mainDropDownList"));
        page = await B.Post(page, button: "UgyfelPopupButtons$PopupSearchButton");
        page = await B.Post(page, new Dictionary<string, string> { ["SelectMindenSzTC$TBTitulusNelkuliNev"] = client }, "SelectMindenSzTC$SzukitButtonFind");
        page = await Click(page, client, "S");
        // Both sub-grids are filled the same way: open a new row, pick the list's second option,
        // post it as a change, then post the same value again with that panel's save button.
        foreach (var (button, ddl, save) in new[] { ("BtnNewProblema", "DDDBProblema", "ProblemaBPC$BPButtonSave"), ("BtnNewEsetkezeles", "DDDBEsetkezeles", "BPCEsetkezeles$BPButtonSave") })
        {
            page = await B.Post(page, button: button);
            var value = new Dictionary<string, string> { [ddl + "$mainDropDownList"] = Option(page, ddl) };
            page = await B.Post(await B.Post(page, value, eventTarget: page.Name(ddl + "$mainDropDownList")), value, save);
        }
        // The final save carries the entry date, the RegiUjUgyfel choice and the short-measure
        // text. The first test shows that saving with only the date gives the required-field
        // message instead.
        return await B.Post(page, new Dictionary<string, string> { ["InputDateForgBejDatum$InputDateTextBox"] = Today, ["RegiUjUgyfel$mainDropDownList"] = "1", ["TBLblRovidintezkedes$TBLTextBox"] = "Tájékoztatás" }, "SzBCButtonSave");
    }

    /// <summary>A case opened from the client's (first listed) entry, the logged-in user its case worker, both from today.</summary>
    async Task<WebPage> NewCase(string client, string cases = Cases)
    {
        var page = await B.Post(await B.Post(await B.Get(cases), button: "SzBCButtonNew"), button: "AlapForgalomPopupButtons$PopupSearchButton");
        // The picker is narrowed by name before Click, so the chosen row is the first match among
        // the filtered results.
        page = await Click(await B.Post(page, F("SelectMindenSzTC$TBUgyfelNev", client), "SelectMindenSzTC$SzukitButtonFind"), client, "S");
        // The opening date and contact mode are posted together with the button that opens the
        // case-worker panel, so they survive that postback.
        page = await B.Post(page, F("InputDateNaploNyitasDatum$InputDateTextBox", Today, "DDDBKapcsolatFelvModja$mainDropDownList", "1"), "BtnNewCsalsegEsetMgr");
        page = await B.Post(page, F("FoglalkoztatottRange$InputDateTol", Today), "BPCFoglalkoztatott$BPButtonSave");
        return await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");
    }

    /// <summary>
    /// Counts rows of the first table whose tag mentions grid and whose decoded text contains text.
    /// If no such table exists, Match.Value is empty and the count is 0.
    /// </summary>
    static int Rows(WebPage page, string grid, string text) =>
        Regex.Matches(Regex.Match(page.Html, "<table[^>]*" + grid + ".*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline).Count(t => WebUtility.HtmlDecode(t.Value).Contains(text));

    [Fact]
    public async Task A_contact_is_recorded_for_a_client_then_closed_and_listed()
    {
        await Client("Forgács", "Ferenc");
        var form = await B.Post(await B.Get(List), button: "SzBCButtonNew");
        // Posting only the entry date must fail validation, which shows the other fields are
        // required.
        Assert.Contains("Kötelező mező!", (await B.Post(form, new Dictionary<string, string> { ["InputDateForgBejDatum$InputDateTextBox"] = Today }, "SzBCButtonSave")).Text);

        var list = await Record("Forgács Ferenc");
        Assert.Contains("ForgalmiNaplo_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("Forgács Ferenc", list.Text);

        var page = await Click(await B.Get(List), "Forgács Ferenc", "E");
        // The entry is closed by the edit form's save with a closing date and reason. The list
        // then shows the date twice, as asserted below.
        await B.Post(page, new Dictionary<string, string> { ["InputDateZarasDatuma$InputDateTextBox"] = Today, ["TBLblMegszuntetesOka$TBLTextBox"] = "lezárva" }, "SzBCButtonSave");
        var row = Regex.Matches((await B.Get(List)).Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(t => t.Value.Contains("Forgács Ferenc")).Value;
        Assert.Equal(2, Regex.Matches(row, Regex.Escape(Today)).Count); // entry date and closing date
    }

    [Fact]
    public async Task A_second_entry_is_linked_to_the_clients_case_and_offered_no_more()
    {
        await Client("Ürményi", "Hanna");
        // Two entries for the same client let the case link one and then offer the other.
        await Record("Ürményi Hanna");
        await Record("Ürményi Hanna");
        var list = await NewCase("Ürményi Hanna");
        var page = await Click(list, "Ürményi Hanna", "E");
        // A new case starts holding exactly one of the client's entries.
        Assert.Equal(1, Rows(page, "ForgalmakSzTC", "Ürményi Hanna"));
        page = await B.Post(await B.Post(page, button: "BtnNewForgalom"), button: "ForgalomPopupButtons$PopupSearchButton");
        Assert.Equal(1, Rows(page, "SelectMindenSzTC", "Ürményi Hanna"));   // the entry already in the case is not offered
        page = await B.Post(await Click(page, "Ürményi Hanna", "SelectMindenSzTC$S"), button: "BPCForgNaplo$BPButtonSave");
        await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");

        page = await Click(await B.Get(Cases), "Ürményi Hanna", "E");
        // After the second entry is linked and the case saved, both appear and none remains for
        // the picker.
        Assert.Equal(2, Rows(page, "ForgalmakSzTC", "Ürményi Hanna"));
        page = await B.Post(await B.Post(page, button: "BtnNewForgalom"), button: "ForgalomPopupButtons$PopupSearchButton");
        Assert.Equal(0, Rows(page, "SelectMindenSzTC", "Ürményi Hanna"));
    }

    [Fact]
    public async Task A_spoiled_entry_leaves_the_list_is_listed_as_spoiled_and_opens_read_only()
    {
        await Client("Ügyes", "Imre");
        await Record("Ügyes Imre");
        var page = await Click(await B.Get(List), "Ügyes Imre", "E");
        // The checkbox is posted "on" with itself as event target, the autopostback a click would
        // cause, before saving.
        page = await B.Post(page, F("ctl00$MainContent$CheckBoxDBRontott$myCheckBox", "on"), eventTarget: "ctl00$MainContent$CheckBoxDBRontott$myCheckBox");
        var list = await B.Post(page, button: "SzBCButtonSave");
        Assert.DoesNotContain("Ügyes Imre", list.Text);

        // The list's checkbox switches it to spoiled entries, where the hidden entry reappears.
        var spoiled = await B.Post(list, F("ctl00$MainContent$CheckBoxFnRontott", "on"), eventTarget: "ctl00$MainContent$CheckBoxFnRontott");
        page = await Click(spoiled, "Ügyes Imre", "E");
        // A spoiled entry opens with its info label set and its editing controls rendered
        // disabled.
        Assert.Matches("LblInfo\"[^>]*>Rontott<", page.Html);
        Assert.Matches("<input[^>]*BtnNewProblema\"[^>]*disabled", page.Html);
        Assert.Matches("<input[^>]*CheckBoxDBRontott\\$myCheckBox\"[^>]*disabled", page.Html);
    }

    [Fact]
    public async Task The_list_is_filtered_by_name_and_an_entry_prints_its_sheet_and_a_template_as_docx()
    {
        await Client("Üveges", "Judit");
        await Client("Őrsi", "Kata");
        await Record("Üveges Judit");
        await Record("Őrsi Kata");
        // Filtering by surname alone must keep one client and drop the other; the clear button
        // restores the full list.
        var list = await B.Post(await B.Get(List), F("ForgalmiNaploSzTC$TBUgyfelNev", "Üveges"), "ForgalmiNaploSzTC$SzukitButtonFind");
        Assert.Contains("Üveges Judit", list.Text);
        Assert.DoesNotContain("Őrsi Kata", list.Text);
        list = await B.Post(list, button: "ForgalmiNaploSzTC$SzukitButtonFindDelete");
        Assert.Contains("Őrsi Kata", list.Text);

        var page = await Click(list, "Üveges Judit", "E");
        // The printed xlsx is read as a zip archive; its text cells sit in xl/sharedStrings.xml,
        // where the sheet title must name the client.
        using (var xlsx = new ZipArchive(new MemoryStream(await EsetnaploTests.Download(B, page, "", button: "SzBCButtonPrint"))))   // one-off contacts sheet
        using (var strings = new StreamReader(xlsx.GetEntry("xl/sharedStrings.xml").Open()))
            Assert.Contains("Üveges Judit egyszeri forgalmai", strings.ReadToEnd());

        page = await B.Post(await Click(await B.Get(List), "Üveges Judit", "E"), button: "IratFeltoltButton");
        // The expected text shows &FVH filled with the client's name and &ANVH with the mother's
        // name seeded by Client.
        Assert.Equal("Ügyfél: Üveges Judit Anyja neve: Nagy Mária", await EsetnaploTests.PrintTemplate(B, page, "Forgalmi lap Üveges", "Ügyfél: &FVH", "Anyja neve: &ANVH"));
    }

    [Fact]
    public async Task The_centre_records_its_own_entries_and_opens_its_own_cases()
    {
        await Client("Óvári", "Lili");
        var list = await Record("Óvári Lili", CentreList);
        Assert.Contains("ForgalmiNaplo_Select.aspx?MODUL=4", list.Url.PathAndQuery);
        Assert.Contains("Óvári Lili", list.Text);
        // A centre entry must not leak into the MODUL=3 list; the case checks below hold the same
        // rule for case lists.
        Assert.DoesNotContain("Óvári Lili", (await B.Get(List)).Text);

        var cases = await NewCase("Óvári Lili", CentreCases);
        Assert.Contains("Esetnaplo_Select.aspx?MODUL=4", cases.Url.PathAndQuery);
        Assert.Contains("Óvári Lili", cases.Text);
        // Opening the centre case must render the case-worker assignment section.
        Assert.Contains("Esetmenedzser hozzárendelése", (await Click(cases, "Óvári Lili", "E")).Html);
        Assert.DoesNotContain("Óvári Lili", (await B.Get(Cases)).Text);
    }

    [Fact]
    public async Task An_entry_recorded_more_than_72_hours_ago_takes_no_new_problem()
    {
        await Client("Gál", "Gizella");
        await Record("Gál Gizella");
        // The problem button counts as locked only when its input tag carries the disabled
        // attribute.
        static bool Disabled(WebPage p) => Regex.IsMatch(p.Html, "<input[^>]*BtnNewProblema\"[^>]*disabled");
        Assert.False(Disabled(await Click(await B.Get(List), "Gál Gizella", "E")));

        // Backdating by four days (SQLite's datetime modifier) moves the entry past 72 hours. MAX
        // picks this test's newest "Gál" client, since repeated Client calls add duplicates.
        Sql("UPDATE CsGyJForgNaplo SET RogzitesDatuma = datetime('now', '-4 days') WHERE UgyfelId = (SELECT MAX(UgyfelID) FROM SzeUgyfel WHERE Vez_Nev = 'Gál')");
        Assert.True(Disabled(await Click(await B.Get(List), "Gál Gizella", "E")));
    }

    [Fact]
    public async Task An_entry_whose_only_case_handling_is_deleted_is_not_saved()
    {
        await Client("Törlő", "Tamás");
        await Record("Törlő Tamás");
        var page = await Click(await B.Get(List), "Törlő Tamás", "E");
        // The "Select$0" argument selects the first row of the case-handling grid, the only one
        // Record added.
        page = await B.Post(page, eventTarget: "ctl00$MainContent$GridViewEsetkezeles", eventArgument: "Select$0");
        // Deleting that row and saving must be refused with the message asserted next.
        page = await B.Post(await B.Post(page, button: "BPCEsetkezeles$BPButtonDelete"), button: "SzBCButtonSave");
        Assert.Equal("Legalább egy esetkezelést kötelező rögzíteni!", Error(page));
        await B.Post(page, button: "ErrorOKButton");                         // the user closes the message
    }

    // ---- the older single-page traffic log (ForgalmiNaplo.aspx) opens with its list and filters it
    [Fact]
    public async Task The_older_traffic_log_page_lists_the_entries_and_filters_them_by_name()
    {
        await Client("Öreglap", "Olga");
        await Client("Öreglap", "Oszkár");
        await Record("Öreglap Olga");
        await Record("Öreglap Oszkár");
        var page = await B.Get("Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo.aspx?MODUL=3&Iframe=M1613");
        Assert.Contains("Öreglap Olga", page.Text);
        Assert.Contains("Öreglap Oszkár", page.Text);
        // Both clients share a surname, so the filter needs the start of the given name to keep
        // Olga and drop Oszkár.
        page = await B.Post(page, F("NaploSzGC$SzuroControlUgyfelNev", "Öreglap Ol"), "NaploSzGC$SzCButtonFind");
        Assert.Contains("Öreglap Olga", page.Text);
        Assert.DoesNotContain("Öreglap Oszkár", page.Text);
    }

    [Fact]
    public async Task The_older_traffic_log_page_keeps_the_person_or_family_chosen_for_a_new_entry()
    {
        await Client("Öreglap", "Ödön");
        var page = await B.Post(await B.Get("Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo.aspx?MODUL=3&Iframe=M1613"), button: "NaploSzGC$SzukButtonPC$BPButtonNew");
        page = await B.Post(page, F("EgyenCsaladDDDB$mainDropDownList", "1"), eventTarget: page.Name("EgyenCsaladDDDB$mainDropDownList"));
        // After the autopostback the page must still hold the chosen value in the person/family
        // list.
        Assert.Equal("1", page["EgyenCsaladDDDB$mainDropDownList"]);   // Személy, as chosen
    }
}
