/*
 * Drives the family and child welfare prevention service, holiday meal and list pages through the
 * shared fixture's WebForms client, and checks what the list pages export to Excel. Seed and
 * SeedLog write their rows straight into the client database. Each insert in Seed is guarded by
 * NOT EXISTS, and SeedLog returns early after a marker count, so any test in the collection can
 * call them again. Pick runs the three postbacks of a popup search. NewPrevention builds an
 * unsaved insert form from Pick's choices. Excel posts a list form with its period and turns the
 * returned workbook into one " | "-joined string that the tests search.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace synoro.Tests;

/// <summary>CsGyJ prevention services, holiday meals and their lists.</summary>
[Collection("Site")]
public class CsGyJPrevListakTests(SiteFixture site)
{
    /// <summary>
    /// Prev and Szun are list pages opened with their own query strings; Lst is the folder of the
    /// list pages, and each test appends the page name and its query string to it.
    /// </summary>
    const string Dir = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/";
    const string Prev = Dir + "PrevenciosEsEgyebSzolg_Select.aspx?MODUL=3&Iframe=M1615";
    const string Szun = Dir + "SzunideiEtkeztetes_Select.aspx?MODUL=3&Iframe=M1616";
    const string Lst = Dir + "Listak/";
    /// <summary>
    /// The fixture's single client, so its cookies and session carry across every request of a
    /// test; Excel reuses its cookie container for its own HttpClient.
    /// </summary>
    WebForms B => site.Client;

    /// <summary>
    /// Runs the SQL on a new connection and returns the first column of the first row as text, or
    /// null when there is no row; a count comes back as a string such as "0". SeedLog passes a
    /// whole batch of statements through it.
    /// </summary>
    string Sql(string sql)
    {
        // The connection is disposed when the method returns, so nothing stays open between calls.
        using var con = site.OpenDatabase();
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        return cmd.ExecuteScalar()?.ToString();
    }

    /// <summary>The list page's Excel export for the period (and other fields): its cells in order, " | " between them.</summary>
    async Task<string> Excel(string page, string range, string tol, string ig, Dictionary<string, string> values = null)
    {
        // Loading the page first gives the form fields it rendered (hidden state included) and the
        // names the short control ids post under.
        var form = await B.Get(Lst + page);
        // Every rendered field is kept, the list button is posted as the clicked control and the
        // event fields are cleared, so the server handles a click of the list button. The period
        // fills both ends of the range control, e.g. "IdoszakRange" with "2026.03.01" and
        // "2026.03.31".
        var fields = new Dictionary<string, string>(form.Fields) { [form.Name("ListButton")] = "Lista", ["__EVENTTARGET"] = "", ["__EVENTARGUMENT"] = "",
            [form.Name(range + "$InputDateTol")] = tol, [form.Name(range + "$InputDateIg")] = ig };
        // Extra values go in by short id, like the range, and override any rendered value; a null
        // dictionary adds nothing.
        foreach (var (k, v) in values ?? new()) fields[form.Name(k)] = v;
        // A separate HttpClient shares the client's cookie container, so the post runs in the same
        // session while its raw response bytes can be read directly.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = B.Cookies });
        // The whole response body is buffered and opened as a zip, since an .xlsx workbook is a
        // zip of XML parts; a response that is not a zip makes the ZipArchive constructor throw.
        using var zip = new ZipArchive(new MemoryStream(await (await http.PostAsync(form.Url, new FormUrlEncodedContent(fields))).Content.ReadAsByteArrayAsync()));
        // Reads one part of the workbook as text; GetEntry returns null for a missing entry, so a
        // workbook without that part ends in an exception.
        string Part(string name) => new StreamReader(zip.GetEntry(name).Open()).ReadToEnd();
        // Each <si> element becomes one string made of all its <t> runs joined, so a cell with
        // several formatted runs still reads as one text. The list position is the index that
        // shared-string cells refer to.
        var strings = Regex.Matches(Part("xl/sharedStrings.xml"), "<si>(.*?)</si>", RegexOptions.Singleline).Select(m => string.Concat(Regex.Matches(m.Value, "<t[^>]*>([^<]*)</t>").Select(t => t.Groups[1].Value))).ToList();
        // Only cells that have a <v> element are taken, in sheet order. A cell marked t="s" holds
        // a shared-string index, so <v>3</v> becomes strings[3]; any other cell gives its value as
        // written. Entities are decoded once over the joined result, e.g. &amp; becomes &.
        return System.Net.WebUtility.HtmlDecode(string.Join(" | ", Regex.Matches(Part("xl/worksheets/sheet1.xml"), "<c ([^>]*?)>\\s*<v>([^<]*)</v>")
            .Select(c => c.Groups[1].Value.Contains("t=\"s\"") ? strings[int.Parse(c.Groups[2].Value)] : c.Groups[2].Value)));
    }

    /// <summary>What the client, staff, traffic-log and case-log pages record, in 2024: two staff members (family helper, social
    /// assistant), children Anna (new on 03.05, with a case, old on 03.20) and Bence (new, 03.10), adult Cecília (old on 03.09 with a
    /// signal, and on 2023.12.01).</summary>
    async Task SeedLog()
    {
        // Seed also makes the first page request that brings the client database, and SeedLog's
        // inserts depend on that database existing.
        await Seed();
        // The first staff member of the batch acts as a marker: if that person already exists, the
        // batch has run in this fixture, and a second call returns instead of inserting every row
        // again.
        if (Sql("SELECT COUNT(*) FROM Dolgozo WHERE DolgozoNev = 'Tlista Erika'") != "0") return;
        // Appended to every date literal, so "2024-03-05" becomes "2024-03-05 00:00:00.000".
        const string T = " 00:00:00.000";
        // U and D turn a name into a scalar subquery, so later statements of the same batch can
        // refer to rows inserted earlier without knowing their generated ids. U matches the
        // surname, a space and the given name, joined with ||.
        string U(string n) => $"(SELECT UgyfelID FROM SzeUgyfel WHERE Vez_Nev || ' ' || Uto_Nev = '{n}')";
        string D(string n) => $"(SELECT DolgozoID FROM Dolgozo WHERE DolgozoNev = '{n}')";
        // One traffic-log row: the same day as log date and recording date, sequence number 1,
        // client and staff member by name, and regiUj, which is 1 for a new and 2 for an old
        // client, matching the summary (the first child's 03.05 entry is new, its 03.20 entry
        // old).
        string Fn(string u, string d, string date, int regiUj) =>
            $"INSERT INTO CsGyJForgNaplo (NaploDatum, RogzitesDatuma, NaploSorszam, UgyfelId, DolgozoId, RegiUjUgyfel, SzolgalatVagyKozpont, EsetRovidLeiras) VALUES ('{date}{T}', '{date}{T}', 1, {U(u)}, {D(d)}, {regiUj}, 1, 'Tájékoztatás');";
        // The order matters because each subquery looks up rows inserted above it: clients, staff
        // and their jobs, the five log entries, then a case for the first child's 03.05 entry. The
        // UPDATE links that entry back to the case through MAX(EsetNaploID), i.e. the case just
        // inserted, and the adult's 2024 entry gets a signal.
        Sql($@"INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, TipusID, Aktiv, AnyjaVezNev, AnyjaUtoNev, GazdAktBesorolas) VALUES
  ('Tlista', 'Anna', '2014-03-04{T}', 1, 1, 'Nagy', 'Éva', 1), ('Tlista', 'Bence', '2015-05-06{T}', 1, 1, 'Nagy', 'Éva', 1), ('Tlista', 'Cecília', '1985-01-02{T}', 3, 1, 'Kiss', 'Ida', 2);
INSERT INTO Dolgozo (DolgozoNev, Aktiv, SzolgVagyKp, TipusID) VALUES ('Tlista Erika', 1, 1, 4), ('Tlista Márta', 1, 1, 7);
INSERT INTO CsGyJDolgozoMunkakorData (DolgozoID, MunkakorID) VALUES ({D("Tlista Erika")}, 4), ({D("Tlista Márta")}, 7);
{Fn("Tlista Anna", "Tlista Erika", "2024-03-05", 1)} {Fn("Tlista Cecília", "Tlista Erika", "2024-03-09", 2)} {Fn("Tlista Bence", "Tlista Márta", "2024-03-10", 1)}
{Fn("Tlista Anna", "Tlista Erika", "2024-03-20", 2)} {Fn("Tlista Cecília", "Tlista Márta", "2023-12-01", 2)}
INSERT INTO CsGyJEsetnaplo (NaploSorszam, NyilvTartKezd, Egyuttmukodesi, SzolgalatVagyKozpont, ForgNaploID, UgyfelId) SELECT 1, NaploDatum, 1, 1, NaploID, UgyfelId FROM CsGyJForgNaplo WHERE UgyfelId = {U("Tlista Anna")} AND NaploDatum LIKE '2024-03-05%';
UPDATE CsGyJForgNaplo SET EsetnaploID = (SELECT MAX(EsetNaploID) FROM CsGyJEsetnaplo) WHERE UgyfelId = {U("Tlista Anna")} AND NaploDatum LIKE '2024-03-05%';
INSERT INTO CsGyJJelzorJelz (NaploID, JelzoRTipusa, JelzoAdatai, Jelzidopontja, JelzTart) SELECT NaploID, 1, 'Tlista Sára', NaploDatum, 'Jelzés' FROM CsGyJForgNaplo WHERE UgyfelId = {U("Tlista Cecília")} AND NaploDatum LIKE '2024%';");
    }


    /// <summary>What the institution and client pages would have recorded: the service's seat, a child with an address, a staff member.</summary>
    async Task Seed()
    {
        await B.Get(Szun);                                                  // the client database comes with the first page
        using var con = site.OpenDatabase();
        var cmd = con.CreateCommand();
        // The settlement is inserted first because the institution and the address look it up by
        // name. Each insert is skipped once its row exists, so every test may call Seed.
        cmd.CommandText = @"INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Prevfalva', '7999' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Prevfalva');
INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID) SELECT 'CSGYSZ', 'szolgalat', (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Prevfalva')
  WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'szolgalat');
INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, TipusID, Aktiv, AnyjaVezNev, AnyjaUtoNev) SELECT 'Prevkiss', 'Anna', '2012-03-04', 1, 1, 'Nagy', 'Éva'
  WHERE NOT EXISTS (SELECT 1 FROM SzeUgyfel WHERE Vez_Nev = 'Prevkiss');
INSERT INTO SzeUgyfelCim (UgyfelID, TelepulesID, Elsodleges, Rontott) SELECT (SELECT UgyfelID FROM SzeUgyfel WHERE Vez_Nev = 'Prevkiss'),
  (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Prevfalva'), 1, 0
  WHERE NOT EXISTS (SELECT 1 FROM SzeUgyfelCim C JOIN SzeUgyfel U ON U.UgyfelID = C.UgyfelID WHERE U.Vez_Nev = 'Prevkiss');
INSERT INTO Dolgozo (DolgozoNev, Aktiv, SzolgVagyKp) SELECT 'Prevvarga Júlia', 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Dolgozo WHERE DolgozoNev = 'Prevvarga Júlia');";
        // The whole batch runs as one command, and no result is read.
        cmd.ExecuteNonQuery();
    }

    /// <summary>Opens a popup search, narrows it to the name and picks the first row.</summary>
    async Task<WebPage> Pick(WebPage page, string popupButtons, string filterField, string name)
    {
        // Opens the popup search of the given control group on the page.
        page = await B.Post(page, button: popupButtons + "$PopupSearchButton");
        // Narrows the popup's list by setting one filter field and pressing its find button.
        page = await B.Post(page, new Dictionary<string, string> { ["SelectMindenSzTC$" + filterField] = name }, "SelectMindenSzTC$SzukitButtonFind");
        // Posting back with the first row's control as event target chooses that row; if several
        // rows match the name, the first in the popup's order wins.
        return await B.Post(page, eventTarget: page.Name("SelectMindenSzTC$S0"));
    }

    /// <summary>
    /// Presses New on the prevention list and returns the insert form with the seeded staff member
    /// added as responsible, and with the seeded child as participant when withParticipant is set.
    /// The service itself is not saved yet.
    /// </summary>
    async Task<WebPage> NewPrevention(bool withParticipant)
    {
        await Seed();
        var form = await B.Post(await B.Get(Prev), button: "SzBCButtonNew");
        Assert.Contains("PrevenciosEsEgyebSzolg_Insert.aspx", form.Url.AbsolutePath);
        if (withParticipant)
        {
            form = await B.Post(form, button: "BtnAddResztvevo");
            // A browser posts no unchecked box, so removing the field unchecks it, and the
            // following postback with it as event target reports the change to the server.
            form.Fields.Remove(form.Name("ChkBxEllatott$myCheckBox"));        // not from the traffic log: a client
            form = await B.Post(form, eventTarget: form.Name("ChkBxEllatott$myCheckBox"));
            form = await Pick(form, "UgyfelPopupButtons", "TBTitulusNelkuliNev", "Prevkiss Anna");
            // The participant panel is saved before the responsible staff member is added, so the
            // form returned carries both.
            form = await B.Post(form, button: "BPCResztvevo$BPButtonSave");
        }
        form = await B.Post(form, button: "BtnAddFelelos");
        form = await Pick(form, "FelelosPopupButtons", "TBDolgozoNeveTit", "Prevvarga");
        return await B.Post(form, button: "BPCFelelos$BPButtonSave");
    }

    /// <summary>
    /// The insert form's fields for a service running from 2026.03.02 to 2026.03.20. Type value 2
    /// is the one the list then shows as "Klub".
    /// </summary>
    static Dictionary<string, string> Service(string name) => new()
    {
        ["TBLblMegnevezes$TBLTextBox"] = name, ["PrevSzolgIdoRange$InputDateTol"] = "2026.03.02",
        ["PrevSzolgIdoRange$InputDateIg"] = "2026.03.20", ["PrevSzolgTipusIdDDDB$mainDropDownList"] = "2",
    };

    [Fact]
    public async Task Prevention_service_with_participant_and_staff_is_saved_listed_and_exported()
    {
        var form = await NewPrevention(true);
        Assert.Contains("Prevkiss Anna", form.Text);
        Assert.Contains("Prevvarga Júlia", form.Text);
        // Saving with a participant and a responsible person returns to the list page, which the
        // next assertion checks.
        var list = await B.Post(form, Service("Prevenciós szülői klub"), "PrevenciosEsEgyebSzolgSzBC$SzBCButtonSave");
        Assert.Contains("PrevenciosEsEgyebSzolg_Select.aspx", list.Url.AbsolutePath);
        // The list row's cells in grid order: name, start, end and type text.
        Assert.Contains("Prevenciós szülői klub 2026.03.02 2026.03.20 Klub", list.Text);

        // The statistics list for March 2026 takes the service, whose period lies inside that
        // month.
        var lst = await Excel("PrevStatLst.aspx?MODUL=3&Iframe=M161816", "IdoszakRange", "2026.03.01", "2026.03.31");
        // [^|]* skips exactly one cell whose content is not checked; the period is exported as one
        // "start-end" cell, and the responsible staff member follows later in the row.
        Assert.Matches("Prevenciós szülői klub \\| Klub \\|[^|]*\\| 2026.03.02-2026.03.20 .*Prevvarga Júlia", lst);
        // The participant list repeats the service's cells and adds the participant's name and
        // birth date.
        Assert.Matches("Prevenciós szülői klub \\| Klub \\|[^|]*\\| 2026.03.02-2026.03.20 \\| Prevkiss Anna \\| 2012.03.04",
            await Excel("PrevSzolgResztvevoLst.aspx?MODUL=3&Iframe=M161816", "IdoszakRange", "2026.03.01", "2026.03.31"));
    }

    [Fact]
    public async Task Prevention_service_without_participant_is_refused()
    {
        var form = await NewPrevention(false);
        // The form has a responsible staff member but no participant, so the save is refused and
        // the insert page comes back with the message.
        var page = await B.Post(form, Service("Résztvevő nélküli"), "PrevenciosEsEgyebSzolgSzBC$SzBCButtonSave");
        Assert.Contains("PrevenciosEsEgyebSzolg_Insert.aspx", page.Url.AbsolutePath);
        Assert.Contains("Legalább egy részvevő rögzítése kötelező", page.Text);
        await B.Post(page, button: "ErrorOKButton");                         // the user closes the message
    }

    [Fact]
    public async Task Holiday_meal_is_saved_and_listed_and_needs_its_period()
    {
        await Seed();
        var form = await B.Post(await B.Get(Szun), button: "SzBCButtonNew");
        form = await Pick(form, "CsGyJUgyfelPopupButtons", "TBTitulusNelkuliNev", "Prevkiss Anna");
        // Holiday type 4 with both ends of the period empty.
        var meal = new Dictionary<string, string> { ["SzunetTipusDDDB$mainDropDownList"] = "4", ["SzunIdoRange$InputDateTol"] = "", ["SzunIdoRange$InputDateIg"] = "" };
        var page = await B.Post(form, meal, "SzunideiEtkeztetesSzBC$SzBCButtonSave");
        Assert.Contains("SzunideiEtkeztetes_Insert.aspx", page.Url.AbsolutePath);                 // no period: stays on the form

        // The second save reuses the page that came back from the refused save, with its state and
        // the chosen child, now with the summer period filled in.
        meal["SzunIdoRange$InputDateTol"] = "2026.06.22";
        meal["SzunIdoRange$InputDateIg"] = "2026.08.28";
        var list = await B.Post(page, meal, "SzunideiEtkeztetesSzBC$SzBCButtonSave");
        Assert.Contains("SzunideiEtkeztetes_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("Prevkiss Anna", list.Text);
        // The list shows the period's start and end as adjacent cells.
        Assert.Contains("2026.06.22 2026.08.28", list.Text);
    }

    [Fact]
    public async Task Lists_export_the_period_s_records()
    {
        await SeedLog();
        // List type 1 over the whole of 2024: only the first child has a case opened in that year,
        // so the second child, who has a log entry but no case, is left out.
        string child = await Excel("UgyfelAdatokLST.aspx?MODUL=3&Iframe=M161811", "JelzesIdoszakRange", "2024.01.01", "2024.12.31", new() { ["DDDBUgyfelListaTipus$mainDropDownList"] = "1" });
        Assert.Contains("Tlista Anna", child);                                                       // children with a case opened in the period
        Assert.DoesNotContain("Tlista Bence", child);
        // The signalling-system list exports the signal's source recorded on the adult's 2024
        // entry.
        Assert.Contains("Tlista Sára", await Excel("JelzorendszLst.aspx?MODUL=3&Iframe=M161812", "JelzesIdoszakRange", "2024.01.01", "2024.12.31"));
        // From 03.10 to 03.31 only the second child's 03.10 entry (new) and the first child's
        // 03.20 entry (old) fall in the period; the adult's 03.09 entry is outside it, and the
        // 03.05 entry has a case.
        string log = await Excel("ForgNaploEsetekNelkulLst.aspx?MODUL=3&Iframe=M161814", "IdoszakRange", "2024.03.10", "2024.03.31");
        // The client cell holds the name, a line break and the birth date in brackets, then the
        // new-or-old cell.
        Assert.Contains("Tlista Bence\n(2015.05.06) | új", log);                                   // entries without a case, in the period
        Assert.Contains("Tlista Anna\n(2014.03.04) | régi", log);
        Assert.DoesNotContain("Tlista Cecília", log);
        // The case log list, filtered by admission date, takes the case opened on 2024.03.05.
        Assert.Contains("Tlista Anna", await Excel("EsetnaploLst_Select.aspx?MODUL=3&Iframe=M161815", "FelvetelDatumaInputDateRange", "2024.03.01", "2024.03.31"));
    }

    [Theory]
    [InlineData("Tlista Erika", "2024.01.01", "0 | 2 | 2")]     // Anna new and then old counts once, as old; Cecília old
    [InlineData("Tlista Márta", "2024.01.01", "1 | 0 | 1")]     // Bence new
    [InlineData("Tlista Márta", "2023.01.01", "1 | 1 | 2")]     // and Cecília's 2023 entry
    public async Task Dolgstat_counts_each_client_once_per_staff_member_in_the_period(string staff, string tol, string counts)
    {
        await SeedLog();
        var form = await B.Get(Lst + "Dolgstat.aspx?MODUL=3&Iframe=M161810");
        // The staff id comes from the drop-down option whose text matches the name HTML-encoded by
        // WebUtility, e.g. an accented letter as a numeric entity, so the match relies on the page
        // encoding the name the same way.
        string id = Regex.Match(form.Html, "value=\"(\\d+)\">" + Regex.Escape(System.Net.WebUtility.HtmlEncode(staff))).Groups[1].Value;
        string xlsx = await Excel("Dolgstat.aspx?MODUL=3&Iframe=M161810", "JelzesIdoszakRange", tol, "2024.12.31", new() { ["DolgozoIdDDDB$mainDropDownList"] = id });
        // The header cells are followed directly by the staff member's row: new, old and total for
        // the period up to 2024.12.31.
        Assert.Contains("Új ellátottak | Régi ellátottak | Összesen | " + counts, xlsx);
    }

    [Fact]
    public async Task Group_admission_gives_holiday_meals_to_the_disadvantaged_children_once()
    {
        await SeedLog();
        // Gives both children of SeedLog (type 1; the adult has type 3) a SzeUgyfelHHH row valid
        // for the whole of 2024.
        Sql("INSERT INTO SzeUgyfelHHH (UgyfelID, ErvenyessegKezdete, ErvenyessegVege) SELECT UgyfelID, '2024-01-01 00:00:00.000', '2024-12-31 00:00:00.000' FROM SzeUgyfel WHERE Vez_Nev = 'Tlista' AND TipusID = 1");
        var meal = new Dictionary<string, string> { ["SzunetTipusDDDB$mainDropDownList"] = "4", ["SzunIdoRange$InputDateTol"] = "2024.06.24", ["SzunIdoRange$InputDateIg"] = "2024.06.28" };
        // The same group admission is made twice for the same week, to show that the second one
        // adds no meal.
        for (int i = 0; i < 2; i++)
        {
            var form = await Pick(await B.Post(await B.Get(Szun), button: "SzBCButtonNew"), "CsGyJUgyfelPopupButtons", "TBTitulusNelkuliNev", "Tlista Anna");
            // Settlement and staff member are chosen in their popups after the child, each through
            // Pick.
            form = await Pick(await Pick(form, "TelepulesPopupButtons", "TBTelepulesNev", "Prevfalva"), "DolgozoPopupButtons", "TBDolgozoNeveTit", "Prevvarga");
            // A group admission returns to the holiday meal list.
            Assert.Contains("SzunideiEtkeztetes_Select.aspx", (await B.Post(form, meal, "BtnCsoportosFelvetel")).Url.AbsolutePath);
        }
        string list = await Excel("SzunideiEtkLst.aspx?MODUL=3&Iframe=M161813", "IdoszakRange", "2024.06.01", "2024.06.30");
        // Exactly one row for the first child after two admissions, with the mother's name, the HH
        // mark, the holiday kind and the week's start and end.
        Assert.Single(Regex.Matches(list, Regex.Escape("Tlista Anna | 2014.03.04 | Nagy Éva | HH | Nyári | 2024.06.24 | 2024.06.28")));
        // The second child, who was never picked, also gets exactly one meal from the group
        // admissions; the adult gets none.
        Assert.Single(Regex.Matches(list, "Tlista Bence"));
        Assert.DoesNotContain("Tlista Cecília", list);
    }

    [Fact]
    public async Task Holiday_meals_of_a_group_admission_are_among_the_user_s_own_items()
    {
        await SeedLog();
        // NOT EXISTS skips children who already have a row from another test in the same fixture.
        Sql("INSERT INTO SzeUgyfelHHH (UgyfelID, ErvenyessegKezdete, ErvenyessegVege) SELECT UgyfelID, '2024-01-01 00:00:00.000', '2024-12-31 00:00:00.000' FROM SzeUgyfel U WHERE Vez_Nev = 'Tlista' AND TipusID = 1 AND NOT EXISTS (SELECT 1 FROM SzeUgyfelHHH H WHERE H.UgyfelID = U.UgyfelID)");
        var form = await Pick(await B.Post(await B.Get(Szun), button: "SzBCButtonNew"), "CsGyJUgyfelPopupButtons", "TBTitulusNelkuliNev", "Tlista Anna");
        form = await Pick(await Pick(form, "TelepulesPopupButtons", "TBTelepulesNev", "Prevfalva"), "DolgozoPopupButtons", "TBDolgozoNeveTit", "Prevvarga");
        // A group admission of type 1 for 2024.10.28–2024.10.31, picked through the first child.
        var list = await B.Post(form, new Dictionary<string, string> { ["SzunetTipusDDDB$mainDropDownList"] = "1", ["SzunIdoRange$InputDateTol"] = "2024.10.28", ["SzunIdoRange$InputDateIg"] = "2024.10.31" }, "BtnCsoportosFelvetel");
        list.Fields["ctl00$MainContent$SajatCheckBox"] = "on";                // own items only
        list = await B.Post(list, eventTarget: "ctl00$MainContent$SajatCheckBox");
        // The second child's meal appears among the user's own items, so the group admission
        // recorded it under the current user.
        Assert.Contains("Tlista Bence", list.Text);
        Assert.Contains("2024.10.28 2024.10.31", list.Text);
    }

    [Fact]
    public async Task The_holiday_meal_list_up_to_an_age_takes_a_child_of_that_age_after_the_birthday()
    {
        await Seed();
        string szul = DateTime.Today.AddYears(-10).AddDays(-1).ToString("yyyy-MM-dd");      // ten since yesterday
        // Both inserts are guarded, so the child and its one meal in April 2025 are written once.
        Sql($@"INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, TipusID, Aktiv, AnyjaVezNev, AnyjaUtoNev) SELECT 'Korhatár', 'Kinga', '{szul} 00:00:00.000', 1, 1, 'Nagy', 'Éva'
  WHERE NOT EXISTS (SELECT 1 FROM SzeUgyfel WHERE Vez_Nev = 'Korhatár');
INSERT INTO CsGyJSzunEtk (UgyfelID, SzunKezdete, SzunVege, SzunetTipus, Rontott) SELECT UgyfelID, '2025-04-14 00:00:00.000', '2025-04-18 00:00:00.000', 2, 0
  FROM SzeUgyfel U WHERE Vez_Nev = 'Korhatár' AND NOT EXISTS (SELECT 1 FROM CsGyJSzunEtk S WHERE S.UgyfelID = U.UgyfelID);");
        // The age range's upper end is 10 and the child turned ten the day before, so the list
        // must still take it.
        string list = await Excel("SzunideiEtkLst.aspx?MODUL=3&Iframe=M161813", "IdoszakRange", "2025.04.01", "2025.04.30", new() { ["NumberRangeKor$InputNumIg"] = "10" });
        Assert.Contains("Korhatár Kinga", list);
    }

    // ---- the participants list filtered by the settlement picked in its popup (the settlement picker)
    [Fact]
    public async Task Participants_are_listed_for_the_settlement_picked_in_the_popup()
    {
        await Seed();
        // Two settlements, each with one service in March 2025 and one participant, so that a
        // settlement filter can tell them apart.
        Sql(@"INSERT INTO CimTelepules (TelepulesNev, IrSzam) VALUES ('Kézfalva', '7801'), ('Lábfalva', '7802');
INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, TipusID, Aktiv) VALUES ('Prevtelep', 'Panna', '2013-01-01', 1, 1), ('Prevtelep', 'Pál', '2011-02-02', 1, 1);
INSERT INTO CsGyJPrevenciosEsEgyebSzolg (Megnevezes, Kezdete, Vege, SzolgTipusaID, TelepulesID, SzolgVegzi, Rontott) VALUES
  ('Kézfalvi klub', '2025-03-02', '2025-03-20', 2, (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Kézfalva'), 0, 0),
  ('Lábfalvi csoport', '2025-03-03', '2025-03-25', 4, (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Lábfalva'), 0, 0);
INSERT INTO CsGyJPrevenciosResztvevok (SzolgaltatasID, UgyfelID, Rontott) SELECT S.SzolgaltatasID, U.UgyfelID, 0 FROM CsGyJPrevenciosEsEgyebSzolg S, SzeUgyfel U
  WHERE (S.Megnevezes = 'Kézfalvi klub' AND U.Uto_Nev = 'Panna' OR S.Megnevezes = 'Lábfalvi csoport' AND U.Uto_Nev = 'Pál') AND U.Vez_Nev = 'Prevtelep';");
        const string Page = "PrevSzolgResztvevoLst.aspx?MODUL=3&Iframe=M161816";
        // Pressing the popup button renders the settlement picker in an iframe on the list page.
        var form = await B.Post(await B.Get(Lst + Page), button: "TelepulesPopupWindow$PopupButton");
        // The picker page is loaded from the iframe's src, HTML-decoded (e.g. &amp; in the query)
        // and without its leading slash, so it resolves like the other relative paths.
        var picker = await B.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(form.Html, "<iframe[^>]*src=\"/([^\"]*)\"").Groups[1].Value));
        picker = await B.Post(picker, new Dictionary<string, string> { ["TelepulesSzGC$SzuroControlTelepulesNev"] = "Kézfalva" }, "TelepulesSzGC$SzCButtonFind");
        // Finds the first select link of the picker's grid; in the HTML its apostrophes are
        // encoded as &#39;, and it yields the grid's postback target and an argument such as
        // Select$0.
        var select = Regex.Match(picker.Html, "__doPostBack\\(&#39;([^&]*TelepulesGridView)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
        // The selection postback's page is not needed; what it chose reaches the list page through
        // the session once OK is pressed.
        await B.Post(picker, eventTarget: select.Groups[1].Value, eventArgument: select.Groups[2].Value);
        form = await B.Post(form, button: "TelepulesPopupWindow$OKButton");
        Assert.Equal("Kézfalva", form["TelepulesPopupWindow$TargetNameTextBoxLabel$TBLTextBox"]);

        // The hidden id and the shown name of the picked settlement, read from the list form and
        // keyed by short id, so Excel posts them with the list request.
        var picked = new[] { "TargetIDTextBoxLabel", "TargetNameTextBoxLabel" }.ToDictionary(f => $"TelepulesPopupWindow${f}$TBLTextBox", f => form[$"TelepulesPopupWindow${f}$TBLTextBox"]);
        var list = await Excel(Page, "IdoszakRange", "2025.03.01", "2025.03.31", picked);
        // With the filter only the first settlement's service and participant are exported; the
        // row shows the settlement name before the period.
        Assert.Contains("Kézfalvi klub | Klub | Kézfalva | 2025.03.02-2025.03.20 | Prevtelep Panna", list);
        Assert.DoesNotContain("Prevtelep Pál", list);
        // Without the picked settlement, the same period also takes the other settlement's
        // participant.
        Assert.Contains("Prevtelep Pál", await Excel(Page, "IdoszakRange", "2025.03.01", "2025.03.31"));
    }

    // the education levels are code rows the lists read by the ids the person pages store

    [Fact]
    public async Task The_lists_name_the_education_the_client_page_stored_by_id()
    {
        await SeedLog();
        Sql("UPDATE SzeUgyfel SET VegzettsegID = 5 WHERE Vez_Nev = 'Tlista' AND Uto_Nev = 'Cecília'");   // "befejezett szakközépiskola"
        string log = await Excel("ForgNaploEsetekNelkulLst.aspx?MODUL=3&Iframe=M161814", "IdoszakRange", "2024.03.01", "2024.03.31");
        // The adult's 03.09 entry is exported with its date and the sequence number 1 that Fn
        // writes.
        Assert.Contains("2024.03.09 | 1 |", log);
        Assert.Contains("Tlista Cecília\n(1985.01.02) | régi |", log);
        Assert.Contains("befejezett szakközépiskola", log);
        var form = await B.Get(Lst + "Dolgstat.aspx?MODUL=3&Iframe=M161810");
        // No HTML encoding is needed here, since this staff name has no accented letters.
        string id = Regex.Match(form.Html, "value=\"(\\d+)\">Tlista Erika").Groups[1].Value;
        string xlsx = await Excel("Dolgstat.aspx?MODUL=3&Iframe=M161810", "JelzesIdoszakRange", "2024.01.01", "2024.12.31", new() { ["DolgozoIdDDDB$mainDropDownList"] = id });
        // The staff statistics export counts one client with that education level.
        Assert.Contains("befejezett szakközépiskola | 1", xlsx);
    }
}
