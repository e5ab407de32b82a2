/*
 * End-to-end xUnit tests for the code tables, institution data, document templates and client
 * merging. They drive the site through the shared SiteFixture client: they fetch pages, post forms
 * by button name or postback target, and assert on the rendered text. Tests in the "Site"
 * collection share one database, so each test records its own distinct names. Helpers build on
 * each other: Record and Filter save and search code tables, Choose and Row click grid rows,
 * PickClient searches clients, and Upload posts multipart template files. Some tests seed rows
 * directly with Sql, which appends SQLite's last_insert_rowid().
 */
using System.IO.Compression;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace synoro.Tests;

/// <summary>Common: the address and person code tables of the Törzsadatok menu, institution data with its sites,
/// document templates.</summary>
[Collection("Site")]
public class CommonTests(SiteFixture site)
{
    const string K = "Pages/Common/kodtarak/";
    const string Orszag = "CimOrszag_Select.aspx?MODUL=2&Iframe=M101010";

    // New on the list, the name (and more) on the edit page, Save: the page the save lands on.
    async Task<WebPage> Record(string list, string nameField, string name, Dictionary<string, string> more = null)
    {
        // Clicks New on the list, then posts the edit form with the name and Save. Entries in more
        // are copied first, so the name overrides a same-named key.
        var form = await site.Client.Post(await site.Client.Get(K + list), button: "SzBCButtonNew");
        var values = new Dictionary<string, string>(more ?? new()) { [nameField + "$TBLTextBox"] = name };
        return await site.Client.Post(form, values, "SzBCButtonSave");
    }

    // The list filtered by a column (the text box over it, then Keres).
    async Task<WebPage> Filter(string list, string column, string text, bool csakAktiv = true)
    {
        var page = await site.Client.Get(K + list);
        // An unchecked box is not posted in an HTML form, so removing the field and posting with
        // it as the event target unticks it. This happens only when the field was present, that is
        // ticked.
        if (!csakAktiv && page.Fields.Remove(page.Name("CsakAktivCheckBox")))
            page = await site.Client.Post(page, eventTarget: page.Name("CsakAktivCheckBox"));
        // The filter text goes into the box named "TB" plus the column, then the Keres button is
        // clicked.
        return await site.Client.Post(page, new Dictionary<string, string> { ["TB" + column] = text }, "SzukitButtonFind");
    }

    /// <summary>
    /// Returns the numeric value of the option whose decoded text equals the given text exactly.
    /// First throws when there is none.
    /// </summary>
    static string Option(WebPage page, string text) => Regex.Matches(page.Html, "<option[^>]*value=\"(\\d+)\"[^>]*>([^<]*)<")
        .First(m => System.Net.WebUtility.HtmlDecode(m.Groups[2].Value) == text).Groups[1].Value;

    [Theory]
    [InlineData(Orszag, "OrszagNevTextBoxLabel", "OrszagNev", "Ország")]
    [InlineData("CimKozter_Select.aspx?MODUL=2&Iframe=M101012", "KozteruletNevTextBoxLabel", "KozteruletNev", "Petőfi")]
    [InlineData("CimKozterJelleg_Select.aspx?MODUL=2&Iframe=M101013", "MegnevezesTextBoxLabel", "Megnevezes", "fasor")]
    [InlineData("Allampolgarsag_Select.aspx?MODUL=2&Iframe=M101110", "MegnevezesTextBoxLabel", "Megnevezes", "osztrák")]
    [InlineData("Szakkepzettseg_Select.aspx?MODUL=2&Iframe=M101111", "TBLblMegnevezes", "Megnevezes", "ápoló")]
    public async Task Code_table_entries_are_recorded_and_listed(string list, string field, string column, string name)
    {
        foreach (var n in new[] { name + " egy", name + " kettő" })
            Assert.Contains(list.Split('?')[0], (await Record(list, field, n)).Url.AbsolutePath);
        var page = await Filter(list, column, name);
        Assert.Contains(name + " egy", page.Text);
        Assert.Contains(name + " kettő", page.Text);
        // Filtering on "name e" keeps "name egy" but drops "name kettő". With "Ország", for
        // example, "Ország e" matches only the first entry.
        Assert.DoesNotContain(name + " kettő", (await Filter(list, column, name + " e")).Text);
    }

    [Fact]
    public async Task Settlements_and_birthplaces_are_recorded_with_their_country_and_postal_code()
    {
        await Record(Orszag, "OrszagNevTextBoxLabel", "Telepország");
        var form = await site.Client.Post(await site.Client.Get(K + "CimTelepules_select.aspx?MODUL=2&Iframe=M101011"), button: "SzBCButtonNew");
        var back = await site.Client.Post(form, new Dictionary<string, string> { ["OrszagDropDownDataBase$mainDropDownList"] = Option(form, "Telepország"),
            ["IrszamTextBoxLabel$TBLTextBox"] = "7632", ["TelepulesNevTextBoxLabel$TBLTextBox"] = "Pécsvárad" }, "SzBCButtonSave");
        Assert.Contains("CimTelepules_select.aspx", back.Url.AbsolutePath);
        // The settlement list shows the postal code before the name.
        Assert.Contains("7632 Pécsvárad", (await Filter("CimTelepules_select.aspx?MODUL=2&Iframe=M101011", "TelepulesNev", "Pécsvárad")).Text);

        form = await site.Client.Post(await site.Client.Get(K + "SzulTelepules_Select.aspx?MODUL=2&Iframe=M101112"), button: "SzBCButtonNew");
        back = await site.Client.Post(form, new Dictionary<string, string> { ["OrszagDropDownDataBase$mainDropDownList"] = Option(form, "Telepország"),
            ["TelepulesNevTextBoxLabel$TBLTextBox"] = "Zengővárkony", ["KeruletTextBoxLabel$TBLTextBox"] = "II" }, "SzBCButtonSave");
        Assert.Contains("SzulTelepules_Select.aspx", back.Url.AbsolutePath);
        // The birthplace list shows the name followed by the district.
        Assert.Contains("Zengővárkony II", (await Filter("SzulTelepules_Select.aspx?MODUL=2&Iframe=M101112", "TelepulesNev", "Zengővárkony")).Text);
    }

    [Fact]
    public async Task A_repeated_or_empty_name_is_not_saved()
    {
        const string list = "Allampolgarsag_Select.aspx?MODUL=2&Iframe=M101110";
        await Record(list, "MegnevezesTextBoxLabel", "ismétlődő");
        var again = await Record(list, "MegnevezesTextBoxLabel", "ismétlődő");
        // A second save with an existing name stays on the Insert page with the duplicate message.
        // ErrorOKButton dismisses it before the next step.
        Assert.Contains("Allampolgarsag_Insert.aspx", again.Url.AbsolutePath);
        Assert.Contains("Már van ilyen rögzítve!", again.Text);
        await site.Client.Post(again, button: "ErrorOKButton");

        var empty = await Record(list, "MegnevezesTextBoxLabel", "");
        Assert.Contains("Allampolgarsag_Insert.aspx", empty.Url.AbsolutePath);
        // Neither the repeat nor the empty save added a row: the name occurs exactly once in the
        // filtered page.
        Assert.Single(Regex.Matches((await Filter(list, "Megnevezes", "ismétlődő")).Text, "ismétlődő"));
    }

    [Fact]
    public async Task An_edited_entry_set_inactive_leaves_the_active_list()
    {
        await Record(Orszag, "OrszagNevTextBoxLabel", "Régiország");
        var list = await Filter(Orszag, "OrszagNev", "Régiország");
        // E0 posts back from the first row's edit control, which opens that entry's edit form.
        var form = await site.Client.Post(list, eventTarget: list.Name("E0"));
        Assert.Equal("Régiország", form["OrszagNevTextBoxLabel$TBLTextBox"]);
        // Dropping the active check box field unticks it, in the same way as in Filter.
        form.Fields.Remove(form.Name("AktivCheckBoxDB$myCheckBox"));
        await site.Client.Post(form, new Dictionary<string, string> { ["OrszagNevTextBoxLabel$TBLTextBox"] = "Újország" }, "SzBCButtonSave");

        Assert.DoesNotContain("Újország", (await Filter(Orszag, "OrszagNev", "Újország")).Text);
        var inactive = await Filter(Orszag, "OrszagNev", "Újország", csakAktiv: false);
        Assert.Contains("Újország Nem", inactive.Text);
        // The old name is gone from both lists, so the edit updated the row instead of adding one.
        Assert.DoesNotContain("Régiország", inactive.Text);
    }

    [Fact]
    public async Task Without_only_active_the_list_shows_the_active_entries_too()
    {
        await Record(Orszag, "OrszagNevTextBoxLabel", "Mindenország");
        // With only-active off, the list renders the active column, here as Igen.
        Assert.Contains("Mindenország Igen", (await Filter(Orszag, "OrszagNev", "Mindenország", csakAktiv: false)).Text);
    }

    [Fact]
    public async Task An_entry_being_edited_is_saved_after_another_list_is_opened_meanwhile()
    {
        var form = await site.Client.Post(await site.Client.Get(K + Orszag), button: "SzBCButtonNew");
        // Another list is opened in between. Posting the earlier form afterwards must still save
        // into the country table.
        await site.Client.Get(K + "SzulTelepules_Select.aspx?MODUL=2&Iframe=M101112");
        await site.Client.Post(form, new Dictionary<string, string> { ["OrszagNevTextBoxLabel$TBLTextBox"] = "Másikfülország" }, "SzBCButtonSave");
        Assert.Contains("Másikfülország", (await Filter(Orszag, "OrszagNev", "Másikfülország")).Text);
    }

    [Fact]
    public async Task A_user_not_in_the_Admin_role_gets_no_New_on_a_code_table_whatever_his_AdminVagy_cookie_says()
    {
        // a user with the admin's client database and no role, made on the Users page
        string catalog = site.LoginCookies["Catalog"];
        var page = await site.Client.Post(await site.Client.Get("Admin/aspnet_Users.aspx?MODUL=0&Iframe=M9012"), button: "BPButtonNew");
        page = await site.Client.Post(await site.Client.Post(page, button: "NewDataBaseButton"), button: "DatabasesPopupWindow$PopupButton");
        // The database chooser is an iframe. Its src is decoded from the HTML and fetched, and the
        // catalog's row is clicked there before the popup's OK takes it over.
        await Row(await site.Client.Get("Admin/" + System.Net.WebUtility.HtmlDecode(Regex.Match(page.Html, "<iframe[^>]*src=\"([^\"]*)\"").Groups[1].Value)),
            "DataBasesGridView", catalog);
        page = await site.Client.Post(await site.Client.Post(page, button: "DatabasesPopupWindow$OKButton"), button: "DatabasesReszlBPC$BPButtonSave");
        await site.Client.Post(page, new Dictionary<string, string> { ["UserNameTextBoxLabel$TBLTextBox"] = "olvaso", ["PasswordTextBoxLabel$TBLTextBox"] = "Jelszo1!",
            ["Password2TextBoxLabel$TBLTextBox"] = "Jelszo1!", ["EmailTextBoxLabel$TBLTextBox"] = "olvaso@example.hu" }, "SzBCButtonSave");

        var user = new WebForms(site.BaseUri);
        Assert.EndsWith("/Default.aspx", (await user.Login("olvaso", "Jelszo1!")).Url.AbsolutePath);
        // The second client gets the same licence cookies plus an AdminVagy cookie of True. The
        // login writes that cookie from the role check, but here it is set by hand.
        user.SetLicenceCookies(catalog);
        user.Cookies.Add(site.BaseUri, new System.Net.Cookie("AdminVagy", "True", "/"));
        Assert.Contains("BPButtonNew", (await site.Client.Get(K + "CimOrszag.aspx?MODUL=2")).Html);
        // The admin sees New but the role-less user does not, so the page decides by role, not by
        // the cookie.
        Assert.DoesNotContain("BPButtonNew", (await user.Get(K + "CimOrszag.aspx?MODUL=2")).Html);
    }

    // The code table's selection popup (its own page, POPUP=1) chooses the row; the caller's OK takes it over.
    async Task<WebPage> Choose(WebPage page, string popup, string row, string popupWindow)
    {
        // Opens the selection popup as its own page in the same session. It takes the first row
        // whose decoded HTML contains the text and replays its Select postback. The caller's OK
        // then reads the choice.
        var grid = await site.Client.Get(K + popup + "?POPUP=1&Iframe=77&MODUL=3");
        var tr = Regex.Matches(System.Net.WebUtility.HtmlDecode(grid.Html), "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).First(m => m.Value.Contains(row)).Value;
        var select = Regex.Match(tr, "__doPostBack\\('([^']*)','(Select\\$\\d+)'\\)");
        await site.Client.Post(grid, eventTarget: select.Groups[1].Value, eventArgument: select.Groups[2].Value);
        return await site.Client.Post(page, button: popupWindow + "$OKButton");
    }

    [Fact]
    public async Task Institution_data_are_saved_with_a_site_chosen_from_the_address_tables()
    {
        await Record(Orszag, "OrszagNevTextBoxLabel", "Intézményország");
        var form = await site.Client.Post(await site.Client.Get(K + "CimTelepules_select.aspx?MODUL=2&Iframe=M101011"), button: "SzBCButtonNew");
        await site.Client.Post(form, new Dictionary<string, string> { ["OrszagDropDownDataBase$mainDropDownList"] = Option(form, "Intézményország"),
            ["IrszamTextBoxLabel$TBLTextBox"] = "6720", ["TelepulesNevTextBoxLabel$TBLTextBox"] = "Szeged" }, "SzBCButtonSave");
        await Record("CimKozter_Select.aspx?MODUL=2&Iframe=M101012", "KozteruletNevTextBoxLabel", "Tisza Lajos");
        await Record("CimKozterJelleg_Select.aspx?MODUL=2&Iframe=M101013", "MegnevezesTextBoxLabel", "körút");

        const string url = "Pages/Common/IntezmenyAdat.aspx?MODUL=3&Iframe=M161910";
        var page = await site.Client.Get(url);
        // Edit is clicked only when the page offers it.
        if (page.Buttons.ContainsKey(page.Name("BtnEdit"))) page = await site.Client.Post(page, button: "BtnEdit");
        var empty = await site.Client.Post(page, new Dictionary<string, string> { ["TBLblIntNev$TBLTextBox"] = "" }, "BtnSave");
        // After saving an empty name, Save is still offered, so the page stayed in edit mode
        // without saving.
        Assert.True(empty.Buttons.ContainsKey(empty.Name("BtnSave")));
        page = await site.Client.Post(empty, new Dictionary<string, string> { ["TBLblIntNev$TBLTextBox"] = "Szegedi Szolgálat",
            ["TBLblTorzsszam$TBLTextBox"] = "123456", ["TBLblStatFotev$TBLTextBox"] = "8899", ["TBLblMegyekod$TBLTextBox"] = "6" }, "BtnSave");

        page = await site.Client.Post(await site.Client.Post(page, button: "BtnEdit"), button: "NewCimButton");
        page = await Choose(page, "CimTelepules.aspx", "Szeged", "TelepulesIDPopupWindow");
        // Choosing the settlement fills its postal code into the address.
        Assert.Equal("6720", page["IrSzamTextBoxLabel$TBLTextBox"]);
        page = await Choose(page, "CimKozter.aspx", "Tisza Lajos", "KozterIDPopupWindow");
        page = await Choose(page, "CimKozterJelleg.aspx", "körút", "KoztJellegIDPopoupWindow");
        page = await site.Client.Post(page, new Dictionary<string, string> { ["TBLblTelephelyNeve$TBLTextBox"] = "Központ",
            ["HazszamTextBoxLabel$TBLTextBox"] = "2" }, "ReszletesCimBPC$BPButtonSave");
        await site.Client.Post(page, button: "BtnSave");

        var saved = await site.Client.Get(url);
        Assert.Equal("Szegedi Szolgálat", saved["TBLblIntNev$TBLTextBox"]);
        // \W+ allows any markup-free gap between the site name and the formatted address.
        Assert.Matches("Központ\\W+6720 Szeged, Tisza Lajos körút 2\\.", saved.Text);
    }

    static byte[] Docx(string text)
    {
        // Builds the smallest Word package the upload accepts: content types, a root relationship
        // to word/document.xml, and one paragraph. SecurityElement.Escape turns & into &amp; so
        // the placeholders stay valid XML.
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var (name, xml) in new[] {
                ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>"),
                ("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>"),
                ("word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + System.Security.SecurityElement.Escape(text) + "</w:t></w:r></w:p></w:body></w:document>") })
                using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml);
        // Disposing the archive writes its central directory, so the bytes are read only after the
        // using block. leaveOpen keeps the stream usable.
        return ms.ToArray();
    }

    // Iratminta.aspx's upload (or the IratmintaNyomtato control's, given its ID and $): the form's fields, the template's
    // name, the file, the Feltöltés button.
    async Task<WebPage> Upload(WebPage page, string name, string fileName, string contentType, string control = "")
    {
        // A separate HttpClient shares the site client's cookie container, so the multipart post
        // runs in the same session.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = site.Client.Cookies });
        var form = new MultipartFormDataContent();
        // Iratminta.aspx names its field IratText. The control's field is its prefix plus
        // MegnevezesBoxLabel$TBLTextBox, and the upload button is posted with its "Feltöltés"
        // value.
        var fields = new Dictionary<string, string>(page.Fields) { [page.Name(control == "" ? "IratText" : control + "MegnevezesBoxLabel$TBLTextBox")] = name,
            [page.Name(control + "UploadButton")] = "Feltöltés" };
        foreach (var (k, v) in fields) form.Add(new StringContent(v, Encoding.UTF8), k);
        // The template holds the placeholders &FVHV, &FVHK and &TAJH, which the client-card print
        // test expects to be filled in.
        var file = new ByteArrayContent(Docx("Ügyfél: &FVHV &FVHK, TAJ: &TAJH"));
        // The caller's content type goes into the file part's header. The PNG case sends the same
        // docx bytes under image/png.
        file.Headers.ContentType = new MediaTypeHeaderValue(contentType);
        form.Add(file, "ctl00$MainContent$" + control + "FileUploadControl", fileName);
        using var r = await http.PostAsync(page.Url, form);
        return WebPage.Parse(r, await r.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Document_templates_are_uploaded_listed_downloaded_and_deleted()
    {
        const string url = "Pages/Common/Iratminta.aspx?WMODUL=13&MODUL=5&Iframe=M1290";
        const string docx = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
        var page = await Upload(await site.Client.Get(url), "Értesítő levél", "ertesito.docx", docx);
        Assert.Contains("Fájl sikeresen feltöltve", page.Text);
        page = await Upload(page, "Határozat", "hatarozat.docx", docx);
        Assert.Contains("Értesítő levél", page.Text);
        Assert.Contains("Határozat", page.Text);
        var hiba = await Upload(page, "", "nev_nelkul.docx", docx);
        Assert.Contains("Iratminta nevének megadása kötelező", hiba.Text);
        // The name error must be dismissed with ErrorOKButton before the next upload.
        hiba = await Upload(await site.Client.Post(hiba, button: "ErrorOKButton"), "Fénykép", "kep.png", "image/png");
        Assert.Contains("Nem megfelelő fájlformátum", hiba.Text);
        await site.Client.Post(hiba, button: "ErrorOKButton");

        page = await site.Client.Get(url);
        Assert.DoesNotContain("Fénykép", page.Text);
        const string grid = "ctl00$MainContent$IratmintaGridView";
        // Select$0 answers with the template file itself, whose bytes start with the zip signature
        // "PK".
        Assert.StartsWith("PK", (await site.Client.Post(page, eventTarget: grid, eventArgument: "Select$0")).Html);
        // Row 1 is the second upload here, so deleting it removes "Határozat" and keeps the first
        // template.
        page = await site.Client.Post(await site.Client.Get(url), eventTarget: grid, eventArgument: "Delete$1");
        Assert.Contains("Értesítő levél", page.Text);
        Assert.DoesNotContain("Határozat", page.Text);
        // the variables a template may hold, narrowed by name
        var valtozok = await site.Client.Post(page, new Dictionary<string, string> { ["IratSzukitbox1"] = "ANYJA" }, "IratSzukitbutton");
        Assert.Contains("&AnyjaVezNev", valtozok.Text);
        Assert.DoesNotContain("&TAJSzam", valtozok.Text);
    }

    [Fact]
    public async Task Template_variables_are_listed()
    {
        var page = await site.Client.Get(K + "IratmintaValtozok.aspx?MODUL=2&Iframe=M1013");
        // Each variable is listed as its label followed by its placeholder.
        Assert.Contains("ÜGYFÉL VEZETÉKNEVE &FVHV", page.Text);
        Assert.Contains("ÜGYFÉL EMAIL CÍME &EMAIL", page.Text);
    }

    [Fact]
    public async Task Template_editor_of_the_family_service_lists_each_client_variable_with_its_own_placeholder()
    {
        var page = await site.Client.Get("Pages/Common/Iratminta.aspx?WMODUL=16&MODUL=3&Iframe=M1610");
        Assert.Contains("ÜGYFÉL ANYJA VEZETÉKNEVE &ANVHV", page.Text);
        Assert.Contains("ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE &LNVHV", page.Text);
        Assert.Contains("ÜGYFÉL SZÜLETÉSI UTÓNEVE &LNVHK", page.Text);
        Assert.Contains("&SKYPE", page.Text);
    }

    const string Ugyfelek = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Select.aspx?MODUL=3&Iframe=M161010";

    // Rows the client pages need, written into the client database as the other modules' tests do; returns the last id.
    long Sql(string sql)
    {
        // ExecuteScalar returns the first cell of the first result. When sql is itself a SELECT,
        // its value comes back instead of the row ID, and the cast needs an integer result.
        using var con = site.OpenDatabase();
        var cmd = con.CreateCommand();
        cmd.CommandText = sql + "; SELECT last_insert_rowid();";
        return (long)cmd.ExecuteScalar();
    }

    // The service's institution with its settlement, which the client pages ask for first.
    async Task Szolgalat()
    {
        await site.Client.Get(Ugyfelek);
        // Both inserts are guarded by NOT EXISTS, so calling Szolgalat from several tests leaves
        // one settlement and one service institution.
        Sql(@"INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Abaliget', '7678' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Abaliget');
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID) SELECT 'Családsegítő Szolgálat', 'Szolgalat', TelepulesID FROM CimTelepules
                WHERE TelepulesNev = 'Abaliget' AND NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'Szolgalat')");
    }

    /// <summary>
    /// Inserts an active client with fixed birth and mother data and returns the new ID.
    /// </summary>
    long Client(string vezNev, string utoNev, string taj) => Sql($@"INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, TipusID, Aktiv, AnyjaVezNev, AnyjaUtoNev, TAJSzam)
        VALUES ('{vezNev}', '{utoNev}', '1980-02-03', 1, 1, 'Kovács', 'Ilona', '{taj}')");

    // The grid row showing the text: its row button named like name (+ row number) clicked.
    async Task<WebPage> Row(WebPage page, string name, string text)
    {
        // Checks rows in page order and uses the first one whose decoded text contains the text
        // and has a clickable control. A matching row without one is skipped, and the method
        // throws only when no row fits.
        foreach (Match tr in Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
        {
            if (!System.Net.WebUtility.HtmlDecode(tr.Value).Contains(text)) continue;
            // It first looks for a named input whose name ends in name plus a row number.
            var m = Regex.Match(tr.Value, "name=\"([^\"]*" + Regex.Escape(name) + "\\d+)\"");
            if (m.Success) return await site.Client.Post(page, button: m.Groups[1].Value);
            // It then looks for a postback link. In raw HTML the quotes are &#39;, and the
            // Select$n argument may be missing.
            m = Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(name) + "\\d*)&#39;,&#39;(Select\\$\\d+)?&#39;\\)");
            if (m.Success) return await site.Client.Post(page, eventTarget: m.Groups[1].Value, eventArgument: m.Groups[2].Value);
        }
        throw new Exception($"no {name} row with {text}");
    }

    // A client picked in the merge page's search popup, narrowed by TAJ number.
    async Task<WebPage> PickClient(WebPage page, string popup, string taj)
    {
        page = await site.Client.Post(page, button: popup + "$PopupSearchButton");
        // Typing the TAJ number and posting with the box as the event target narrows the search
        // list before the row is clicked.
        page = await site.Client.Post(page, new Dictionary<string, string> { ["SelectMindenSzTC$TBTAJSzam"] = taj }, eventTarget: page.Name("SelectMindenSzTC$TBTAJSzam"));
        return await Row(page, "SelectMindenSzTC$S", taj);
    }

    /// <summary>
    /// Returns the master page's error label text, decoded, or an empty string when the label is
    /// absent.
    /// </summary>
    static string Message(WebPage page) => System.Net.WebUtility.HtmlDecode(Regex.Match(page.Html, "id=\"ctl00_ErrorLabel\"[^>]*>([^<]*)<").Groups[1].Value);

    [Fact]
    public async Task Merging_two_clients_moves_what_pointed_at_the_dropped_one_to_the_kept_one()
    {
        await site.Client.Get(Ugyfelek);
        long keep = Client("Egyesítő", "Marad", "100000016"), drop = Client("Egyesítő", "Törlődik", "100000024");
        Sql($"INSERT INTO SzeUgyfelCim (UgyfelID, Elsodleges, Rontott) VALUES ({drop}, 1, 0)");
        long naplo = Sql($"INSERT INTO CsGyJForgNaplo (NaploDatum, RogzitesDatuma, UgyfelId, SzolgalatVagyKozpont) VALUES ('2024-03-01', '2024-03-01', {drop}, 1)");
        long eset = Sql($"INSERT INTO CsGyJEsetnaplo (NaploSorszam, NyilvTartKezd, UgyfelId, SzolgalatVagyKozpont) VALUES (1, '2024-01-10', {keep}, 1)");
        long esetDrop = Sql($"INSERT INTO CsGyJEsetnaplo (NaploSorszam, NyilvTartKezd, ZarasDatuma, UgyfelId, SzolgalatVagyKozpont) VALUES (2, '2024-02-01', '2024-05-31', {drop}, 1)");
        long problema = Sql($"INSERT INTO CsGyJEsetnaploProblemaData (EsetnaploID, ProblemaID, ElsodlegesProblema, ProblemaKezdete) VALUES ({esetDrop}, 2, 1, '2024-02-01')");
        long intezkedes = Sql($"INSERT INTO CsGyJForgNaploIntezkedesek (EsetnaploID, Datum, Intezkedes) VALUES ({esetDrop}, '2024-02-07', 'Tanácsadás')");

        const string url = "Pages/Common/UgyfelEgyesites_Select.aspx?MODUL=3&Iframe=M1622";
        // Keep and drop are the same client, so the merge must be refused.
        var page = await PickClient(await PickClient(await site.Client.Get(url), "MegmaradoUgyfelPopupButtons", "100000016"), "TorlendoUgyfelPopupButtons", "100000016");
        Assert.Equal("Egy ellátott saját magával nem egyesíthető", Message(await site.Client.Post(page, button: "BtnEgyesites")));

        page = await PickClient(await PickClient(await site.Client.Get(url), "MegmaradoUgyfelPopupButtons", "100000016"), "TorlendoUgyfelPopupButtons", "100000024");
        // BtnYes confirms the merge that BtnEgyesites asked about.
        page = await site.Client.Post(await site.Client.Post(page, button: "BtnEgyesites"), button: "BtnYes");
        Assert.Equal("A művelet sikeresen lefutott", Message(page));
        page = await site.Client.Post(await site.Client.Post(page, button: "ErrorOKButton"), button: "TorlendoUgyfelPopupButtons$PopupSearchButton");
        page = await site.Client.Post(page, new Dictionary<string, string> { ["SelectMindenSzTC$TBTitulusNelkuliNev"] = "Egyesítő" }, eventTarget: page.Name("SelectMindenSzTC$TBTitulusNelkuliNev"));
        Assert.Contains("Egyesítő Marad", page.Text);
        Assert.DoesNotContain("Egyesítő Törlődik", page.Text);
        // the traffic-log entry and the case now the kept client's; the overlapping case's new problem (not primary) and measure moved into his case
        Assert.Equal(2 * keep, Sql($"SELECT (SELECT UgyfelId FROM CsGyJForgNaplo WHERE NaploID = {naplo}) + (SELECT UgyfelId FROM CsGyJEsetnaplo WHERE EsetNaploID = {esetDrop})"));
        // Folding both checks into one number means the problem must have moved to the kept case
        // and lost its primary flag. For example, case 7 gives 70, while a kept primary flag would
        // give 71.
        Assert.Equal(eset * 10, Sql($"SELECT EsetnaploID * 10 + ElsodlegesProblema FROM CsGyJEsetnaploProblemaData WHERE ProblemaDataID = {problema}"));
        Assert.Equal(eset, Sql($"SELECT EsetnaploID FROM CsGyJForgNaploIntezkedesek WHERE IntezkedesID = {intezkedes}"));
        // The dropped client and his address rows are deleted.
        Assert.Equal(0L, Sql($"SELECT (SELECT COUNT(*) FROM SzeUgyfel WHERE UgyfelID = {drop}) + (SELECT COUNT(*) FROM SzeUgyfelCim WHERE UgyfelID = {drop})"));
    }

    [Fact]
    public async Task A_template_uploaded_on_the_client_card_is_printed_with_his_data()
    {
        await Szolgalat();
        Client("Mintás", "Irén", "100000032");
        var list = await site.Client.Get(Ugyfelek);
        list = await site.Client.Post(list, new Dictionary<string, string> { ["CsGyJUgyfelSzTC$TBTAJSzam"] = "100000032" }, eventTarget: list.Name("CsGyJUgyfelSzTC$TBTAJSzam"));
        var card = await site.Client.Post(await Row(list, "CsGyJUgyfelSzTC$E", "100000032"), button: "IratFeltoltButton");
        const string docx = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
        card = await Upload(card, "", "level.docx", docx, "UgyfelINy$");
        // An empty template name is refused on the client card too.
        Assert.Contains("Iratminta nevének megadása kötelező", card.Text);
        card = await Upload(card, "Kártyalevél", "level.docx", docx, "UgyfelINy$");
        Assert.Contains("Fájl sikeresen feltöltve", card.Text);

        // The printer control is closed and reopened through the print button to get the template
        // list.
        card = await site.Client.Post(await site.Client.Post(card, button: "UgyfelINy$IratmintaVegeButton"), button: "PrintUgyfelButton");
        var row = Regex.Matches(card.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(m => System.Net.WebUtility.HtmlDecode(m.Value).Contains("Kártyalevél")).Value;
        // The Select postback is sent raw because the answer is the printed file, not a page.
        var fields = new Dictionary<string, string>(card.Fields) { ["__EVENTTARGET"] = "ctl00$MainContent$UgyfelINy$IratmintaGridView",
            ["__EVENTARGUMENT"] = Regex.Match(row, "Select\\$\\d+").Value };
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = site.Client.Cookies });
        using var r = await http.PostAsync(card.Url, new FormUrlEncodedContent(fields));
        using var zip = new ZipArchive(new MemoryStream(await r.Content.ReadAsByteArrayAsync()));
        var text = Regex.Replace(new StreamReader(zip.GetEntry("word/document.xml").Open()).ReadToEnd(), "<[^>]+>", "");
        // The placeholders are replaced by the client's surname, given name and TAJ number, with
        // all markup stripped.
        Assert.Equal("Ügyfél: Mintás Irén, TAJ: 100000032", text);
    }

    [Fact]
    public async Task The_CsGyJ_service_institution_lists_its_gesztor_settlements()
    {
        await Szolgalat();
        // Links a new settlement to the service institution, with settlement code 17.
        Sql(@"INSERT INTO CimTelepules (TelepulesNev, IrSzam) VALUES ('Gesztorfalva', '7602');
            INSERT INTO CsGyJGesztorTel (IntezmenyID, TelepulesID, TelepulesAzonosito) SELECT (SELECT MIN(IntezmenyID) FROM Intezmeny WHERE ModulAzon = 'Szolgalat'),
                (SELECT MAX(TelepulesID) FROM CimTelepules WHERE TelepulesNev = 'Gesztorfalva'), '17'");
        const string url = "Pages/Common/IntezmenyAdat.aspx?MODUL=CSGYJ&Iframe=M161910";
        // With MODUL=CSGYJ the page lists gesztor settlements as code, name and postal code. With
        // MODUL=3 the section is absent.
        Assert.Matches("Gesztor települések.*17 Gesztorfalva 7602", (await site.Client.Get(url)).Text);
        Assert.DoesNotContain("Gesztor települések", (await site.Client.Get("Pages/Common/IntezmenyAdat.aspx?MODUL=3&Iframe=M161910")).Text);
        // opened for editing; its own Save stays hidden: the page's MODUL names the module, no licence node
        var page = await Row(await site.Client.Post(await site.Client.Get(url), button: "BtnEdit"), "GesztorGridView", "Gesztorfalva");
        Assert.Equal("17", page["TBLblTelepAzon$TBLTextBox"]);
        Assert.Equal("7602", page["TBLblGesztorIrSzam$TBLTextBox"]);
        // Choosing the row fills its code and postal code, but its detail Save button is not
        // rendered.
        Assert.DoesNotContain(page.Name("GesztorReszletesBPC$BPButtonSave"), page.Buttons.Keys);
    }
}
