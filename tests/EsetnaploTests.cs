/*
 * Exercises the family-help case log and its other-tasks page over HTTP, checking lists, reopened
 * forms and generated files. Client seeds, through Sql, the client, family and traffic-log rows
 * that the case pages read, instead of going through their pages. NewCase opens a case from that
 * traffic-log entry and stops with the case-worker panel open. Save then stores the panel and the
 * case, landing on the list. Upload and Download post with their own HttpClient on the fixture
 * client's cookies, for file uploads and for answers that are files. Docx, PrintTemplate and
 * DocxText build and read .docx templates. Each test uses clients with names of its own and reads
 * back what it saved.
 */
using System.IO.Compression;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>The case log (Esetnaplo_Select/_Insert) and the other tasks (EsetnaploPluszFeladatok_Select/_Insert) of the service.</summary>
[Collection("Site")]
public class EsetnaploTests(SiteFixture site)
{
    /// <summary>
    /// Both pages share this folder; List is the case-log list and Plusz is the other-tasks list.
    /// </summary>
    const string Dir = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/";
    const string List = Dir + "Esetnaplo_Select.aspx?MODUL=3&Iframe=M161410";
    const string Plusz = Dir + "EsetnaploPluszFeladatok_Select.aspx?MODUL=3&Iframe=M161411";
    WebForms B => site.Client;


    /// <summary>The first choice of a drop-down (the empty one skipped).</summary>
    static string Option(WebPage page, string id) =>
        Regex.Matches(Regex.Match(page.Html, "<select[^>]*" + id + ".*?</select>", RegexOptions.Singleline).Value, "value=\"([^\"]+)\"").First(m => m.Groups[1].Value != "0").Groups[1].Value;


    /// <summary>A client with a traffic-log entry (10 January 2025, one primary problem) in a family of its own (or the previous
    /// client's), as the client, family and traffic-log pages would have recorded them; the service and the logged-in user as a
    /// case worker. The names sort after the other tests' clients, whose name-ordered lists they would push off the first page.</summary>
    void Sql(string sql)
    {
        // CreateFunction registers on one connection only, so each batch gets a new connection
        // with the function added before its SQL runs.
        using var con = site.OpenDatabase();
        con.CreateFunction("tsql_getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));   // the entry's recording time default
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        // The whole string runs as one command, so its semicolon-separated statements execute in
        // order.
        cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Seeds one client straight into the tables, with a family membership and a traffic-log entry.
    /// The names are placed inside SQL literals, so they must not contain a single quote.
    /// </summary>
    async Task Client(string vez, string uto, bool sameFamily = false)
    {
        await B.Get(List);   // the client database is made by the first page that opens it
        // MAX(UgyfelID) and MAX(CsaladID) pick the rows inserted just above, so the statements
        // must keep this order. With sameFamily no family row is added, and the client joins the
        // newest family, which is the previous Client call's. The institution and the admin worker
        // are added only once. The entry is dated 2025-01-10 and has problem 2 as primary, which a
        // later test relies on.
        Sql($"""
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, HSzVHRSz, Hazszam) SELECT 'Szolgálat', 'Szolgalat', 1, 0, '1' WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'Szolgalat');
            INSERT INTO Dolgozo (DolgozoNev, UserName, Aktiv, rontott, SzolgVagyKp, TipusID) SELECT 'Admin Anna', 'admin', 1, 0, 1, 103 WHERE NOT EXISTS (SELECT 1 FROM Dolgozo WHERE UserName = 'admin');
            INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, AnyjaVezNev, AnyjaUtoNev, TipusID) VALUES ('{vez}', '{uto}', '2015-03-04 00:00:00.000', 'Kiss', 'Mária', 1);
            {(sameFamily ? "" : "INSERT INTO SzeCsalad (SzobakSzama) VALUES (2);")}
            INSERT INTO SzeCsaladTag (UgyfelID, CsaladID, CsaladdalEgyuttEl) SELECT MAX(UgyfelID), (SELECT MAX(CsaladID) FROM SzeCsalad), 1 FROM SzeUgyfel;
            INSERT INTO CsGyJForgNaplo (UgyfelId, CsaladID, NaploDatum, NaploSorszam, SzolgalatVagyKozpont, Rontott, DolgozoId, EsetRovidLeiras, EgyszeriAlk)
                SELECT MAX(UgyfelID), (SELECT MAX(CsaladID) FROM SzeCsalad), '2025-01-10 00:00:00.000', 1, 1, 0, (SELECT DolgozoID FROM Dolgozo WHERE UserName = 'admin'), 'megkeresés', 1 FROM SzeUgyfel;
            INSERT INTO CsGyJForgNaploProblemaAdatok (ForgNaploID, ProblemaID, Elsodleges, Rontott) SELECT MAX(NaploID), 2, 1, 0 FROM CsGyJForgNaplo;
            """);
    }

    /// <summary>Clicks the row button named like <paramref name="name"/> (+ row number), or a grid's link, in the row showing the text.</summary>
    async Task<WebPage> Row(WebPage page, string name, string text)
    {
        // This is the same row search as the client tests' Row, except that the postback argument
        // is captured whatever it is, so grid links with any command work.
        foreach (Match tr in Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
        {
            if (!WebUtility.HtmlDecode(tr.Value).Contains(text)) continue;
            // Group 1 is the target ending in the name plus an optional row number, and group 2 is
            // the argument, which may be empty.
            var m = Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(name) + "\\d*)&#39;,&#39;([^&]*)&#39;\\)");
            if (m.Success) return await B.Post(page, eventTarget: m.Groups[1].Value, eventArgument: m.Groups[2].Value);
            m = Regex.Match(tr.Value, "name=\"([^\"]*" + Regex.Escape(name) + "\\d+)\"");
            if (m.Success) return await B.Post(page, button: m.Groups[1].Value);
        }
        throw new Exception($"no {name} row with {text}: {page.Text}");
    }

    /// <summary>Posts the page's form with a file in the named file input and the pressed button, as a browser uploads.</summary>
    internal static async Task<WebPage> Upload(WebForms b, WebPage page, string button, string input, string fileName, byte[] data, string contentType, Dictionary<string, string> values = null)
    {
        // A separate HttpClient shares the WebForms client's cookie container, so the upload runs
        // in the same session.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
        var form = new MultipartFormDataContent();
        // The page's current fields are copied, and the pressed button is added under its full
        // name with an empty value, as a submit button is posted.
        var fields = new Dictionary<string, string>(page.Fields) { [page.Name(button)] = "" };
        // Extra values override copied fields; a null dictionary adds nothing.
        foreach (var (k, v) in values ?? new()) fields[page.Name(k)] = v;
        foreach (var (k, v) in fields) form.Add(new StringContent(v, Encoding.UTF8), k);
        var file = new ByteArrayContent(data);
        file.Headers.ContentType = new MediaTypeHeaderValue(contentType);
        // The file part is named with the input's name under the ctl00$MainContent$ prefix and
        // carries the file name, as a browser sends it.
        form.Add(file, "ctl00$MainContent$" + input, fileName);
        using var r = await http.PostAsync(page.Url, form);
        // The reply is parsed like any other post, so error popups and grids can be read from it.
        return WebPage.Parse(r, await r.Content.ReadAsStringAsync());
    }

    /// <summary>The file a grid's link or a button sends back (a postback answered with a download).</summary>
    internal static async Task<byte[]> Download(WebForms b, WebPage page, string target, string argument = "", string button = null)
    {
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
        // The form mimics __doPostBack: the event target and argument, such as a grid and
        // Select$0, are set on top of the page's own fields.
        var fields = new Dictionary<string, string>(page.Fields) { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = argument };
        // With a button given, the post also carries that pressed button; the report download uses
        // this with an empty target.
        if (button != null) fields[page.Name(button)] = "";
        using var r = await http.PostAsync(page.Url, new FormUrlEncodedContent(fields));
        // The body is returned as raw bytes and not parsed, since it is a file.
        return await r.Content.ReadAsByteArrayAsync();
    }

    internal static byte[] Docx(params string[] lines)
    {
        // The archive keeps the stream open and is disposed before ToArray. Disposing writes the
        // zip's central directory, without which the bytes would not open as a zip, while the
        // MemoryStream stays readable.
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var (name, xml) in new[] {
                ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>"),
                ("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>"),
                ("word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" +
                    string.Concat(lines.Select(l => "<w:p><w:r><w:t xml:space=\"preserve\">" + System.Security.SecurityElement.Escape(l) + "</w:t></w:r></w:p>")) + "</w:body></w:document>") })
                using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml);
        return ms.ToArray();
    }

    /// <summary>Uploads a template of these lines under a name on the page's document-template panel (UgyfelINy, opened with
    /// IratFeltoltButton), prints the record with it and returns the .docx's text.</summary>
    internal static async Task<string> PrintTemplate(WebForms b, WebPage page, string name, params string[] lines)
    {
        // The file goes to the template panel's upload button, with the template's name in the
        // name box.
        page = await Upload(b, page, "UgyfelINy$UploadButton", "UgyfelINy$FileUploadControl", "minta.docx", Docx(lines),
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document", new() { ["UgyfelINy$MegnevezesBoxLabel$TBLTextBox"] = name });
        // IratmintaVegeButton closes the template panel; PrintUgyfelButton then answers with the
        // page whose IratmintaGridView is searched below.
        page = await b.Post(await b.Post(page, button: "UgyfelINy$IratmintaVegeButton"), button: "PrintUgyfelButton");
        // The table is the first one whose tag mentions IratmintaGridView, and only its rows are
        // taken.
        var templates = Regex.Matches(Regex.Match(page.Html, "<table[^>]*IratmintaGridView.*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline);
        // With the header at index 0 and the template's row at 2, the argument is Select$1. A name
        // on no row gives FindIndex -1, and so -2.
        int index = templates.ToList().FindIndex(t => WebUtility.HtmlDecode(t.Value).Contains(name)) - 1;   // the header row first
        // Selecting the row posts back and is answered with the filled .docx, whose text is
        // returned.
        return DocxText(await Download(b, page, "ctl00$MainContent$UgyfelINy$IratmintaGridView", "Select$" + index));
    }

    /// <summary>The text of a .docx (its paragraphs' runs).</summary>
    internal static string DocxText(byte[] docx)
    {
        // Only word/document.xml is read. Each w:t element's text is entity-decoded, and all of
        // them are joined with single spaces, so the lines written by Docx come back as one
        // space-separated string.
        using var zip = new ZipArchive(new MemoryStream(docx));
        using var r = new StreamReader(zip.GetEntry("word/document.xml").Open());
        return string.Join(" ", Regex.Matches(r.ReadToEnd(), "<w:t[^>]*>([^<]*)</w:t>").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)));
    }

    /// <summary>New case: the client's traffic-log entry from the picker, opening date and how contact was made.</summary>
    async Task<WebPage> NewCase(string name, string date = "2025.01.15")
    {
        // A case is begun from the list's New button.
        var page = await B.Post(await B.Get(List), button: "SzBCButtonNew");
        page = await B.Post(page, button: "AlapForgalomPopupButtons$PopupSearchButton");
        // The traffic-log popup is narrowed with its Find button, not with a postback on the box.
        page = await B.Post(page, F("SelectMindenSzTC$TBUgyfelNev", name), "SelectMindenSzTC$SzukitButtonFind");
        page = await Row(page, "SelectMindenSzTC$S", name);
        // The date and contact mode are posted with BtnNewCsalsegEsetMgr, which opens the
        // case-worker panel. NewCase returns with that panel open, for Save or the test to
        // complete.
        return await B.Post(page, F("InputDateNaploNyitasDatum$InputDateTextBox", date, "DDDBKapcsolatFelvModja$mainDropDownList", "1"), "BtnNewCsalsegEsetMgr");
    }

    /// <summary>The case worker popup (the logged-in user) saved, then the case: back on the list.</summary>
    async Task<WebPage> Save(WebPage page)
    {
        // The worker's period starts on NewCase's default opening date. This panel save has to
        // come before the case save, which refuses a case without a case worker.
        page = await B.Post(page, F("FoglalkoztatottRange$InputDateTol", "2025.01.15"), "BPCFoglalkoztatott$BPButtonSave");
        return await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");
    }

    [Fact]
    public async Task A_case_is_opened_from_a_traffic_log_entry_with_a_case_worker_and_listed()
    {
        await Client("Élő", "Elek");
        var form = await NewCase("Élő Elek");
        // The panel opens filled with the logged-in user's worker, which Client seeds as Admin
        // Anna.
        Assert.Equal("Admin Anna", form["FoglalkoztatottPopupButtons$TargetNameTextBoxLabel$TBLTextBox"]);
        Assert.Contains("gyermeknevelési probléma", form.Text);   // the entry's problem comes along

        // Cancelling the panel leaves the case without a worker, so the case save is refused.
        var refused = await B.Post(await B.Post(form, button: "BPCFoglalkoztatott$BPButtonCancel"), button: "EsetnaploSzBC$SzBCButtonSave");
        Assert.Equal("Legalább egy Családsegítőt rögzíteni kell!", Error(refused));

        // After the error is dismissed, BtnNewCsalsegEsetMgr reopens the panel and Save completes
        // it.
        var list = await Save(await B.Post(await B.Post(refused, button: "ctl00$ErrorOKButton"), button: "BtnNewCsalsegEsetMgr"));
        Assert.Contains("Esetnaplo_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("Élő Elek", list.Text);
        Assert.Contains("Admin Anna", list.Text);
    }

    [Fact]
    public async Task A_case_takes_a_problem_an_action_plan_and_a_measure_and_prints()
    {
        await Client("Ötvös", "Tamás");
        // The case is saved first and reopened by its E button, so the panels below work on a
        // stored case.
        await Save(await NewCase("Ötvös Tamás"));
        var page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ötvös Tamás");

        page = await B.Post(page, button: "BtnNewProblema");
        // Problem 1 is posted as the drop-down's own postback, before the panel's start date is
        // saved.
        page = await B.Post(page, F("DDDBProbMegnev$mainDropDownList", "1"), eventTarget: page.Name("DDDBProbMegnev$mainDropDownList"));
        page = await B.Post(page, F("InputDateProblemaRange$InputDateTol", "2025.01.20"), "BPCProblema$BPButtonSave");
        page = await B.Post(page, button: "BtnNewCselekvesiTerv");
        // Option takes the first non-zero choice of the plan's problem drop-down, so the test
        // needs no fixed ID.
        page = await B.Post(page, F("InputDateCselTerv$InputDateTextBox", "2025.01.21", "DDDBCselTervProblema$mainDropDownList", Option(page, "DDDBCselTervProblema"),
            "TBLblElerendoCel$TBLTextBox", "rendezett családi viszonyok"), "BPCCselTerv$BPButtonSave");
        page = await B.Post(page, button: "BtnNewIntezkedes");
        page = await B.Post(page, F("IntezkedesekInputDate$InputDateTextBox", "2025.01.22", "IntezkedesekTextBoxLabel$TBLTextBox", "családlátogatás"), "BPCIntezkedesek$BPButtonSave");
        // The whole case is saved once, after all three panels.
        await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");

        page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ötvös Tamás");
        foreach (var saved in new[] { "anyagi (megélhetési) probléma", "rendezett családi viszonyok", "családlátogatás" })
            Assert.Contains(saved, page.Text);
        // The print link's postback is answered with a file, and a zip-based .xlsx starts with the
        // bytes PK.
        var print = await B.Post(page, eventTarget: "ctl00$MainContent$EsetnaploNyomtatasaLButton");
        Assert.StartsWith("PK", print.Html);   // esetnaplo.xlsx
    }

    [Fact]
    public async Task A_closed_case_leaves_the_open_list_and_is_listed_as_closed()
    {
        await Client("Ürmös", "Zita");
        await Save(await NewCase("Ürmös Zita"));
        var page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ürmös Zita");
        // The closing date is sent as the box's own postback, before the save that carries the
        // reason for closing.
        page = await B.Post(page, F("ZarasDatumaInputDate$InputDateTextBox", "2025.04.30"), eventTarget: page.Name("ZarasDatumaInputDate$InputDateTextBox"));
        var list = await B.Post(page, F("TBLblMegszuntetesOka$TBLTextBox", "megoldódott"), "EsetnaploSzBC$SzBCButtonSave");
        // The list that the save returns does not show the closed case.
        Assert.DoesNotContain("Ürmös Zita", list.Text);

        // Switching DDDBLezaras to 2 posts back and lists the closed case with its closing date.
        list = await B.Post(list, F("DDDBLezaras$mainDropDownList", "2"), eventTarget: list.Name("DDDBLezaras$mainDropDownList"));
        Assert.Contains("Ürmös Zita", list.Text);
        Assert.Contains("2025.04.30", list.Text);
    }

    [Fact]
    public async Task A_family_with_an_open_case_gets_no_second_one_and_a_problem_is_not_taken_twice_on_a_day()
    {
        await Client("Őri", "Csaba");
        // The second client joins the first one's family, since sameFamily adds no family row.
        await Client("Őri", "Cecília", sameFamily: true);
        await Save(await NewCase("Őri Csaba"));
        // Cecília's case gets its worker as Save would give it, but the case save is refused
        // because her family already has a case for the period.
        var second = await B.Post(await NewCase("Őri Cecília"), F("FoglalkoztatottRange$InputDateTol", "2025.01.15"), "BPCFoglalkoztatott$BPButtonSave");
        var refused = await B.Post(second, button: "EsetnaploSzBC$SzBCButtonSave");
        Assert.Equal("Ennek a családnak már van egy esetnaplója erre az időszakra!", Error(refused));
        await B.Post(refused, button: "ctl00$ErrorOKButton");

        var page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Őri Csaba");
        page = await B.Post(page, button: "BtnNewProblema");
        // Problem 2 dated 2025.01.10 matches the primary problem that Client put on the
        // traffic-log entry, which came along into the case, so the save finds the same problem
        // twice on one day.
        page = await B.Post(page, F("DDDBProbMegnev$mainDropDownList", "2"), eventTarget: page.Name("DDDBProbMegnev$mainDropDownList"));
        page = await B.Post(page, F("InputDateProblemaRange$InputDateTol", "2025.01.10"), "BPCProblema$BPButtonSave");   // as the entry's
        refused = await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");
        Assert.Equal("Nem lehet 2 egyforma problémát rögzíteni ugyanarra a napra!", Error(refused));
        await B.Post(refused, button: "ctl00$ErrorOKButton");
    }

    [Fact]
    public async Task A_handed_over_case_offers_its_file_and_sheet()
    {
        await Client("Úszó", "Ágnes");
        await Save(await NewCase("Úszó Ágnes"));
        // BtnAtadas opens the handover panel of the reopened case.
        var page = await B.Post(await Row(await B.Get(List), "EsetnaploSzTC$E", "Úszó Ágnes"), button: "BtnAtadas");
        Assert.Equal("Admin Anna", page["AtadoFoglalkoztatottPopupButtons$TargetNameTextBoxLabel$TBLTextBox"]);
        page = await B.Post(page, F("TBLblAtadasOka$TBLTextBox", "költözés"), "BPCAtadas$BPButtonSave");
        // After the handover the page offers the handed-over case's download, and its link answers
        // with a file starting with PK.
        Assert.Contains("Átadott eset letöltése", page.Text);
        Assert.StartsWith("PK", (await B.Post(page, eventTarget: "ctl00$MainContent$LinkButtonDownloadEsetatadoLap")).Html);
    }

    [Fact]
    public async Task An_action_plan_is_reviewed_and_a_cooperation_agreement_is_made_and_reviewed()
    {
        await Client("Ölbei", "Benedek");
        // The contact-frequency code that the agreement's popup lists is seeded once.
        Sql("INSERT INTO CsGsJKapcsTartRendszTipus (Megnevezes) SELECT 'kéthetente' WHERE NOT EXISTS (SELECT 1 FROM CsGsJKapcsTartRendszTipus WHERE Megnevezes = 'kéthetente')");
        await Save(await NewCase("Ölbei Benedek"));
        var page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ölbei Benedek");
        page = await B.Post(page, button: "BtnNewProblema");
        page = await B.Post(page, F("DDDBProbMegnev$mainDropDownList", "1"), eventTarget: page.Name("DDDBProbMegnev$mainDropDownList"));
        page = await B.Post(page, F("InputDateProblemaRange$InputDateTol", "2025.01.20"), "BPCProblema$BPButtonSave");
        page = await B.Post(page, button: "BtnNewCselekvesiTerv");
        page = await B.Post(page, F("InputDateCselTerv$InputDateTextBox", "2025.01.21", "DDDBCselTervProblema$mainDropDownList", Option(page, "DDDBCselTervProblema"),
            "TBLblElerendoCel$TBLTextBox", "rendszeres iskolába járás"), "BPCCselTerv$BPButtonSave");
        // The plan review on 2025.03.01 is what sets the next review date checked at the end.
        page = await B.Post(page, button: "BtnNewCselTervFelulv");
        page = await B.Post(page, F("InputDateFelulvDatum$InputDateTextBox", "2025.03.01", "TBLBLEredmeny$TBLTextBox", "részben teljesült"), "BPCCselTervFelulv$BPButtonSave");

        page.Fields.Remove(page.Name("ChkBxDBEgyuttmukodesi$NemCheckBox"));   // "Igen" ticked: the agreement's fields open
        // The Igen box is posted ticked and as the event target, just as a click would post it.
        page = await B.Post(page, F("ctl00$MainContent$ChkBxDBEgyuttmukodesi$IgenCheckBox", "on"), eventTarget: "ctl00$MainContent$ChkBxDBEgyuttmukodesi$IgenCheckBox");
        page = await B.Post(page, button: "BtnNewEgyMegallFelulv");
        // The contact frequency is picked from its popup by the seeded name.
        page = await Row(await B.Post(page, button: "KapcsolattartasRendPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S", "kéthetente");
        page = await B.Post(page, F("EMFelulvInputDate$InputDateTextBox", "2025.02.15"), "BPCEgyutmMegFelulv$BPButtonSave");
        // The agreement's start date goes with the first case save, which is refused.
        var refused = await B.Post(page, F("InputDateEgyMegallKezdete$InputDateTextBox", "2025.01.16"), "EsetnaploSzBC$SzBCButtonSave");
        Assert.Contains("A szociális segítőtevékenység típusa kötelező", refused.Text);   // required with an agreement
        // On the refused page, social-help type 1 is chosen and the case is saved again, this time
        // stored.
        var list = await B.Post(refused, F("DDDBSzocSegtev$mainDropDownList", "1"), "EsetnaploSzBC$SzBCButtonSave");
        // The case's list row is found as Row would find it, but it is read instead of clicked.
        var row = Regex.Matches(list.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(t => WebUtility.HtmlDecode(t.Value).Contains("Ölbei Benedek")).Value;
        Assert.Contains("Igen", row);   // cooperation agreement column

        page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ölbei Benedek");
        foreach (var saved in new[] { "rendszeres iskolába járás", "részben teljesült", "kéthetente", "2025.02.15" })
            Assert.Contains(saved, page.Text);
        Assert.Equal("2025.09.01", page["InputDateKovFelulvizsgDatuma$InputDateTextBox"]);   // six months after the last review
        Assert.Equal("2025.01.16", page["InputDateEgyMegallKezdete$InputDateTextBox"]);
    }

    [Fact]
    public async Task An_endangered_child_needs_the_record_sheet_and_a_proposal_is_accepted_and_reviewed()
    {
        await Client("Ősze", "Cili");
        // One endangerment cause in group A is seeded, only once.
        Sql("INSERT INTO GYJVeszOka (Megnevezes, Focsoport) SELECT 'bántalmazás', 'A' WHERE NOT EXISTS (SELECT 1 FROM GYJVeszOka WHERE Megnevezes = 'bántalmazás')");
        await Save(await NewCase("Ősze Cili"));
        var page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ősze Cili");
        page = await B.Post(page, button: "BtnNewVeszelyeztetettseg");
        page = await Row(await B.Post(page, button: "VeszOkaPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S", "bántalmazás");
        // The picked cause is marked as the main cause and given a start date.
        page = await B.Post(page, F("ctl00$MainContent$CheckBoxDBFoOk$myCheckBox", "on", "InputDataVeszelyeztetettsegRange$InputDateTol", "2025.01.20"), "BPCVeszelyezt$BPButtonSave");
        var refused = await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");
        Assert.StartsWith("A 'Törzslap(gyermekeink védelmében) kitöltése megtörtént' jelzés veszélyeztetett kiskorúnál kötelező", Error(refused));
        // Dismissing the error returns to the unsaved case, which still holds the endangerment
        // entry.
        page = await B.Post(refused, button: "ctl00$ErrorOKButton");

        page = await B.Post(page, button: "BtnNewJavHatInt");
        var proposal = F("DDDBJavaslatTart$mainDropDownList", "1", "InputDateJavaslatIdopontja$InputDateTextBox", "2025.02.01", "TBLblHatszam$TBLTextBox", "GY-12/2025");
        // The proposal fields are copied into a new dictionary with a decision date one day before
        // the proposal date (2025.01.31 against 2025.02.01), which the panel refuses.
        var early = await B.Post(page, new Dictionary<string, string>(proposal) { [page.Name("InputDateHatszamKelte$InputDateTextBox")] = "2025.01.31" }, "BPCJavHatInt$BPButtonSave");
        Assert.Contains("A határozatszám kelte nem lehet korábbi mint a javaslat időpontja", early.Text);
        // The decision date moves to 2025.02.10, and state 1 is set through its own postback; the
        // panel save and a case save with the record-sheet box ticked then store the proposal.
        page = await B.Post(early, F("InputDateHatszamKelte$InputDateTextBox", "2025.02.10", "DDDBJavaslatAllapota$mainDropDownList", "1"), eventTarget: early.Name("DDDBJavaslatAllapota$mainDropDownList"));
        page = await B.Post(page, button: "BPCJavHatInt$BPButtonSave");
        await B.Post(page, F("ctl00$MainContent$CheckBoxDBTorzslap$myCheckBox", "on"), "EsetnaploSzBC$SzBCButtonSave");
        // the saved proposal, accepted, takes its review (a review filed with a proposal new in the same edit is kept under the
        // proposal's key before saving, which the save then changes: the first commit's page works on saved proposals)
        page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ősze Cili");
        // Select$0 opens the first proposal row of the reopened case.
        page = await B.Post(page, eventTarget: "ctl00$MainContent$JavHatIntGridView", eventArgument: "Select$0");
        page = await B.Post(page, button: "BtnNewJavHatIntFelulv");   // accepted: its reviews open
        page = await B.Post(page, F("DDDBJavHatIntFelulvDontes$mainDropDownList", "1", "TBLblJavHatIntFelulvHatSzam$TBLTextBox", "GY-40/2025",
            "InputDateJavHatIntFelulvHatszamKelte$InputDateTextBox", "2025.08.01"), "JavHatIntFelulvBPC$BPButtonSave");
        // The review is saved into the proposal, then the proposal into the case, and the case
        // last.
        page = await B.Post(page, button: "BPCJavHatInt$BPButtonSave");
        await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");

        page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Ősze Cili");
        foreach (var saved in new[] { "bántalmazás", "védelembe vétel", "Elfogadva", "Fenntartás" })
            Assert.Contains(saved, page.Text);
        // The reopened proposal keeps its decision number, and the page shows the review's number
        // too.
        page = await B.Post(page, eventTarget: "ctl00$MainContent$JavHatIntGridView", eventArgument: "Select$0");
        Assert.Equal("GY-12/2025", page["TBLblHatszam$TBLTextBox"]);
        Assert.Contains("GY-40/2025", page.Text);
    }

    [Fact]
    public async Task Attachments_are_uploaded_and_removed_and_a_template_prints_the_case_as_docx()
    {
        await Client("Órás", "Dalma");
        await Save(await NewCase("Órás Dalma"));
        var page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Órás Dalma");
        // A text file is accepted into the plan files.
        page = await Upload(B, page, "ButtonUploadCselTervFiles", "AsyncFileUploadCselTerv", "elso_terv.txt", "terv"u8.ToArray(), "text/plain");
        // An executable is refused with a format error, which must be dismissed before going on.
        var refused = await Upload(B, page, "ButtonUploadCselTervFiles", "AsyncFileUploadCselTerv", "program.exe", "MZ"u8.ToArray(), "application/x-msdownload");
        Assert.StartsWith("Nem megfelelő fájlformátum", Error(refused));
        page = await B.Post(refused, button: "ctl00$ErrorOKButton");
        // A PDF goes into the other file list, EsetInt.
        page = await Upload(B, page, "ButtonUploadEsetIntFiles", "AsyncFileUploadEsetInt", "jegyzokonyv.pdf", "%PDF-1.4"u8.ToArray(), "application/pdf");
        // Delete$0 removes the first plan file, elso_terv.txt, before the second one is added.
        page = await B.Post(page, eventTarget: "ctl00$MainContent$GridViewCselTervFiles", eventArgument: "Delete$0");
        page = await Upload(B, page, "ButtonUploadCselTervFiles", "AsyncFileUploadCselTerv", "masodik_terv.txt", "terv 2"u8.ToArray(), "text/plain");
        await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");

        page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Órás Dalma");
        Assert.Contains("masodik_terv", page.Text);
        Assert.Contains("jegyzokonyv", page.Text);
        Assert.DoesNotContain("elso_terv", page.Text);
        // Row 0 of the plan files now holds the second upload, whose bytes come back as "terv 2".
        Assert.Equal("terv 2", Encoding.UTF8.GetString(await Download(B, page, "ctl00$MainContent$GridViewCselTervFiles", "Select$0")));

        // IratFeltoltButton opens the template panel that PrintTemplate uploads into.
        page = await B.Post(page, button: "IratFeltoltButton");
        // Each line holds one placeholder. The printed text shows them replaced by the client's
        // name, the case's opening date and the case worker, and DocxText joins the three lines
        // with spaces.
        Assert.Equal("Ellátott: Órás Dalma Nyilvántartásba vétel: 2025.01.15 Családsegítő: Admin Anna",
            await PrintTemplate(B, page, "Esetlap Órás", "Ellátott: &FVH", "Nyilvántartásba vétel: &NYILV_DATUM", "Családsegítő: &CSALADSEGITO"));
    }

    [Fact]
    public async Task Two_action_plan_files_attached_before_saving_keep_their_own_contents()
    {
        await Client("Őszi", "Kálmán");
        await Save(await NewCase("Őszi Kálmán", "2025.01.10"));   // listed after the other tests' cases
        var page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Őszi Kálmán");
        // Both files are uploaded into the same unsaved edit and saved together.
        page = await Upload(B, page, "ButtonUploadCselTervFiles", "AsyncFileUploadCselTerv", "elso_terv.txt", "terv 1"u8.ToArray(), "text/plain");
        page = await Upload(B, page, "ButtonUploadCselTervFiles", "AsyncFileUploadCselTerv", "masodik_terv.txt", "terv 2"u8.ToArray(), "text/plain");
        await B.Post(page, button: "EsetnaploSzBC$SzBCButtonSave");

        page = await Row(await B.Get(List), "EsetnaploSzTC$E", "Őszi Kálmán");
        var contents = new List<string>();
        // Both rows are downloaded and compared after sorting, so the grid's row order does not
        // matter; each row must keep its own bytes.
        foreach (var row in new[] { "Select$0", "Select$1" })
            contents.Add(Encoding.UTF8.GetString(await Download(B, page, "ctl00$MainContent$GridViewCselTervFiles", row)));
        Assert.Equal(new[] { "terv 1", "terv 2" }, contents.Order());
    }

    [Fact]
    public async Task Other_tasks_record_an_offence_for_a_client_and_list_it()
    {
        await Client("Éber", "Endre");
        // The other-tasks list's New button sits inside its search table control.
        var page = await B.Post(await B.Get(Plusz), button: "EsetnaploPluszFeladatokSzTC$SzukTablSzBC$SzBCButtonNew");
        page = await B.Post(page, button: "UgyfelPopupButtons$PopupSearchButton");
        // The client is found by the name filter that goes without a title.
        page = await B.Post(page, F("SelectMindenSzTC$TBTitulusNelkuliNev", "Éber Endre"), "SelectMindenSzTC$SzukitButtonFind");
        page = await Row(page, "SelectMindenSzTC$S", "Éber Endre");
        page = await B.Post(page, button: "BtnNewSzabSertBuncs");
        // Offence type 1 without a date is refused, and the message shows on the page.
        var empty = await B.Post(page, F("DDDBSzabSertBuncs$mainDropDownList", "1"), "BPCSzabSertBunCsel$BPButtonSave");
        Assert.Contains("Az időpont kötelező", empty.Text);
        page = await B.Post(empty, F("DDDBSzabSertBuncs$mainDropDownList", "1", "InputDateSzabSertBuncsIdopontja$InputDateTextBox", "2025.02.02"), "BPCSzabSertBunCsel$BPButtonSave");
        // The saved offence shows in the panel's grid under its type name.
        Assert.Contains("Szabálysértés", page.Text);

        var list = await B.Post(page, button: "EsetnaploPluszFeladatokSzBC$SzBCButtonSave");
        var row = Regex.Matches(list.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(t => WebUtility.HtmlDecode(t.Value).Contains("Éber Endre")).Value;
        Assert.Contains("Van", WebUtility.HtmlDecode(row));   // offence column
    }

    // ---------------------------------------------------------------- T-SQL the stand-in answers as SQL Server

    [Fact]
    public async Task The_case_worker_picker_offers_staff_with_a_user_name_and_the_chosen_one_is_saved()
    {
        await Client("Ürge", "Ödön");
        // Two extra active workers are added: one with a real user name and one whose user name is
        // only blanks.
        Sql("INSERT INTO Dolgozo (DolgozoNev, UserName, Aktiv, rontott, SzolgVagyKp, TipusID) VALUES ('Bíró Béla', 'biro', 1, 0, 1, 4), ('Szóköz Szilvia', '  ', 1, 0, 1, 4)");
        var page = await B.Post(await NewCase("Ürge Ödön"), button: "FoglalkoztatottPopupButtons$PopupSearchButton");
        Assert.DoesNotContain("Szóköz Szilvia", page.Text);   // LEN(UserName)>0: trailing blanks do not count
        page = await Row(page, "SelectMindenSzTC$S", "Bíró Béla");
        Assert.Equal("Bíró Béla", page["FoglalkoztatottPopupButtons$TargetNameTextBoxLabel$TBLTextBox"]);
        // Save posts the panel with the picked worker, and the list row shows him.
        var list = await Save(page);
        var row = Regex.Matches(list.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(t => WebUtility.HtmlDecode(t.Value).Contains("Ürge Ödön")).Value;
        Assert.Contains("Bíró Béla", WebUtility.HtmlDecode(row));
    }

    // ---- the causes of endangerment a fresh install has, picked for two children and counted in KSH 1696 table 1.13

    [Fact]
    public async Task Seeded_causes_of_two_groups_are_picked_for_two_children_and_counted_in_their_rows_of_ksh_1696_table_1_13()
    {
        // Two children, each with a cause from a different group, go through the same steps.
        foreach (var (uto, ok) in new[] { ("Kata", "lakhatási probléma"), ("Sanyi", "drogfogyasztás") })
        {
            await Client("Űrös", uto);
            Sql("UPDATE CsGyJForgNaplo SET NaploDatum = '2024-02-10 00:00:00.000' WHERE UgyfelId = (SELECT MAX(UgyfelID) FROM SzeUgyfel)");   // a case of 2024
            // The case opens on 2024.02.15, after the moved entry's date.
            await Save(await NewCase("Űrös " + uto, "2024.02.15"));
            var page = await B.Post(await Row(await B.Get(List), "EsetnaploSzTC$E", "Űrös " + uto), button: "BtnNewVeszelyeztetettseg");
            // The cause popup is narrowed by name with Find, and the row showing that name is
            // picked.
            page = await B.Post(await B.Post(page, button: "VeszOkaPopupButtons$PopupSearchButton"), F("SelectMindenSzTC$TBMEGNEVEZES", ok), "SelectMindenSzTC$SzukitButtonFind");
            page = await B.Post(await Row(page, "SelectMindenSzTC$S", ok), F("ctl00$MainContent$CheckBoxDBFoOk$myCheckBox", "on",
                "InputDataVeszelyeztetettsegRange$InputDateTol", "2024.03.01"), "BPCVeszelyezt$BPButtonSave");
            // The record-sheet box is ticked so that the case save is not refused.
            await B.Post(page, F("ctl00$MainContent$CheckBoxDBTorzslap$myCheckBox", "on"), "EsetnaploSzBC$SzBCButtonSave");
            Assert.Contains(ok, (await Row(await B.Get(List), "EsetnaploSzTC$E", "Űrös " + uto)).Text);
        }
        // A new settlement is tied to the service's institution, and the report below is run for
        // that settlement.
        Sql("""
            INSERT INTO CimTelepules (TelepulesNev, IrSzam) VALUES ('Veszfalva', '6796');
            INSERT INTO CsGyJGesztorTel (IntezmenyID, TelepulesID) SELECT MIN(IntezmenyID), (SELECT MAX(TelepulesID) FROM CimTelepules) FROM Intezmeny WHERE ModulAzon = 'Szolgalat';
            """);
        // try/finally undoes the added settlement and both children's 2024 records whatever the
        // report gives.
        try
        {
            var page = await B.Get("Pages/Alapszolgaltatasok/KSH/csalgyjKSH.aspx?TIPUS=1&Iframe=M161817");
            foreach (var n in page.Fields.Keys.Where(k => k.Contains("ChkBxLst") && !k.EndsWith("KSH$12")).ToList()) page.Fields.Remove(n);   // table 1.13 only
            // Year choice 3, every site (-1) and the new settlement are posted with BtnStart.
            page = await B.Post(page, F("JelentesEveDDDB$mainDropDownList", "3", "TelephelyIdDDDB$mainDropDownList", "-1", "TelepulesIdDDDB$mainDropDownList", "Veszfalva"), "BtnStart");
            // The list button answers with the workbook; Download posts it with an empty event
            // target.
            using var zip = new ZipArchive(new MemoryStream(await Download(B, page, "", button: "ListButton")));
            // The table's sheet and the shared strings are read out of the xlsx zip.
            var sheet = new StreamReader(zip.GetEntry("xl/worksheets/sheet21.xml").Open()).ReadToEnd();
            // Shared strings are kept in order with their inner tags stripped, so the index in a
            // cell's <v> maps to its text: <v>3</v> reads strings[3].
            var strings = Regex.Matches(new StreamReader(zip.GetEntry("xl/sharedStrings.xml").Open()).ReadToEnd(), "<si>(.*?)</si>", RegexOptions.Singleline).Select(m => Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).ToList();
            // column a (the cells are shared strings): 01 both children, 02 the environmental group, 03 housing, 14 the behavioural group,
            // 15 drugs, 17 and 19 none, 20 two families
            Assert.Equal("2 1 1 1 1 0 0 2", string.Join(" ", new[] { 5, 6, 7, 18, 19, 21, 23, 24 }.Select(r => strings[int.Parse(Regex.Match(sheet, $"<c r=\"F{r}\"[^>]*><v>([^<]*)</v>").Groups[1].Value)])));
        }
        finally
        {
            // Both children's cases and log entries are marked Rontott, and the report row, the
            // institution link and the settlement are deleted. The link goes before the settlement
            // because its delete finds the settlement's ID by name.
            Sql("""
                UPDATE CsGyJEsetnaplo SET Rontott = 1 WHERE UgyfelId IN (SELECT UgyfelID FROM SzeUgyfel WHERE Vez_Nev = 'Űrös');   -- the KSH tests' 2024 counts
                UPDATE CsGyJForgNaplo SET Rontott = 1 WHERE UgyfelId IN (SELECT UgyfelID FROM SzeUgyfel WHERE Vez_Nev = 'Űrös');
                DELETE FROM CSGYJOsap WHERE TelepulesNev = 'Veszfalva'; DELETE FROM CsGyJGesztorTel WHERE TelepulesID IN (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Veszfalva');
                DELETE FROM CimTelepules WHERE TelepulesNev = 'Veszfalva';
                """);
        }
    }
}
