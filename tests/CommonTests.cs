using System.IO.Compression;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace synoro.Tests;

/// <summary>Common (issue 04): the address and person code tables of the Törzsadatok menu, institution data with its sites,
/// document templates.</summary>
[Collection("Site")]
public class CommonTests(SiteFixture site)
{
    const string K = "Pages/Common/kodtarak/";
    const string Orszag = "CimOrszag_Select.aspx?MODUL=2&Iframe=M101010";

    // New on the list, the name (and more) on the edit page, Save: the page the save lands on.
    async Task<WebPage> Record(string list, string nameField, string name, Dictionary<string, string> more = null)
    {
        var form = await site.Client.Post(await site.Client.Get(K + list), button: "SzBCButtonNew");
        var values = new Dictionary<string, string>(more ?? new()) { [nameField + "$TBLTextBox"] = name };
        return await site.Client.Post(form, values, "SzBCButtonSave");
    }

    // The list filtered by a column (the text box over it, then Keres).
    async Task<WebPage> Filter(string list, string column, string text, bool csakAktiv = true)
    {
        var page = await site.Client.Get(K + list);
        if (!csakAktiv && page.Fields.Remove(page.Name("CsakAktivCheckBox")))
            page = await site.Client.Post(page, eventTarget: page.Name("CsakAktivCheckBox"));
        return await site.Client.Post(page, new Dictionary<string, string> { ["TB" + column] = text }, "SzukitButtonFind");
    }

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
        Assert.Contains("7632 Pécsvárad", (await Filter("CimTelepules_select.aspx?MODUL=2&Iframe=M101011", "TelepulesNev", "Pécsvárad")).Text);

        form = await site.Client.Post(await site.Client.Get(K + "SzulTelepules_Select.aspx?MODUL=2&Iframe=M101112"), button: "SzBCButtonNew");
        back = await site.Client.Post(form, new Dictionary<string, string> { ["OrszagDropDownDataBase$mainDropDownList"] = Option(form, "Telepország"),
            ["TelepulesNevTextBoxLabel$TBLTextBox"] = "Zengővárkony", ["KeruletTextBoxLabel$TBLTextBox"] = "II" }, "SzBCButtonSave");
        Assert.Contains("SzulTelepules_Select.aspx", back.Url.AbsolutePath);
        Assert.Contains("Zengővárkony II", (await Filter("SzulTelepules_Select.aspx?MODUL=2&Iframe=M101112", "TelepulesNev", "Zengővárkony")).Text);
    }

    [Fact]
    public async Task A_repeated_or_empty_name_is_not_saved()
    {
        const string list = "Allampolgarsag_Select.aspx?MODUL=2&Iframe=M101110";
        await Record(list, "MegnevezesTextBoxLabel", "ismétlődő");
        var again = await Record(list, "MegnevezesTextBoxLabel", "ismétlődő");
        Assert.Contains("Allampolgarsag_Insert.aspx", again.Url.AbsolutePath);
        Assert.Contains("Már van ilyen rögzítve!", again.Text);
        await site.Client.Post(again, button: "ErrorOKButton");

        var empty = await Record(list, "MegnevezesTextBoxLabel", "");
        Assert.Contains("Allampolgarsag_Insert.aspx", empty.Url.AbsolutePath);
        Assert.Single(Regex.Matches((await Filter(list, "Megnevezes", "ismétlődő")).Text, "ismétlődő"));
    }

    [Fact]
    public async Task An_edited_entry_set_inactive_leaves_the_active_list()
    {
        await Record(Orszag, "OrszagNevTextBoxLabel", "Régiország");
        var list = await Filter(Orszag, "OrszagNev", "Régiország");
        var form = await site.Client.Post(list, eventTarget: list.Name("E0"));
        Assert.Equal("Régiország", form["OrszagNevTextBoxLabel$TBLTextBox"]);
        form.Fields.Remove(form.Name("AktivCheckBoxDB$myCheckBox"));
        await site.Client.Post(form, new Dictionary<string, string> { ["OrszagNevTextBoxLabel$TBLTextBox"] = "Újország" }, "SzBCButtonSave");

        Assert.DoesNotContain("Újország", (await Filter(Orszag, "OrszagNev", "Újország")).Text);
        var inactive = await Filter(Orszag, "OrszagNev", "Újország", csakAktiv: false);
        Assert.Contains("Újország Nem", inactive.Text);
        Assert.DoesNotContain("Régiország", inactive.Text);
    }

    // The code table's selection popup (its own page, POPUP=1) chooses the row; the caller's OK takes it over.
    async Task<WebPage> Choose(WebPage page, string popup, string row, string popupWindow)
    {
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
        if (page.Buttons.ContainsKey(page.Name("BtnEdit"))) page = await site.Client.Post(page, button: "BtnEdit");
        var empty = await site.Client.Post(page, new Dictionary<string, string> { ["TBLblIntNev$TBLTextBox"] = "" }, "BtnSave");
        Assert.True(empty.Buttons.ContainsKey(empty.Name("BtnSave")));
        page = await site.Client.Post(empty, new Dictionary<string, string> { ["TBLblIntNev$TBLTextBox"] = "Szegedi Szolgálat",
            ["TBLblTorzsszam$TBLTextBox"] = "123456", ["TBLblStatFotev$TBLTextBox"] = "8899", ["TBLblMegyekod$TBLTextBox"] = "6" }, "BtnSave");

        page = await site.Client.Post(await site.Client.Post(page, button: "BtnEdit"), button: "NewCimButton");
        page = await Choose(page, "CimTelepules.aspx", "Szeged", "TelepulesIDPopupWindow");
        Assert.Equal("6720", page["IrSzamTextBoxLabel$TBLTextBox"]);
        page = await Choose(page, "CimKozter.aspx", "Tisza Lajos", "KozterIDPopupWindow");
        page = await Choose(page, "CimKozterJelleg.aspx", "körút", "KoztJellegIDPopoupWindow");
        page = await site.Client.Post(page, new Dictionary<string, string> { ["TBLblTelephelyNeve$TBLTextBox"] = "Központ",
            ["HazszamTextBoxLabel$TBLTextBox"] = "2" }, "ReszletesCimBPC$BPButtonSave");
        await site.Client.Post(page, button: "BtnSave");

        var saved = await site.Client.Get(url);
        Assert.Equal("Szegedi Szolgálat", saved["TBLblIntNev$TBLTextBox"]);
        Assert.Matches("Központ\\W+6720 Szeged, Tisza Lajos körút 2\\.", saved.Text);
    }

    static byte[] Docx(string text)
    {
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var (name, xml) in new[] {
                ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>"),
                ("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>"),
                ("word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + System.Security.SecurityElement.Escape(text) + "</w:t></w:r></w:p></w:body></w:document>") })
                using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(xml);
        return ms.ToArray();
    }

    // Iratminta.aspx's upload: the form's fields, the template's name, the file, the Feltöltés button.
    async Task<WebPage> Upload(WebPage page, string name, string fileName, string contentType)
    {
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = site.Client.Cookies });
        var form = new MultipartFormDataContent();
        var fields = new Dictionary<string, string>(page.Fields) { [page.Name("IratText")] = name, [page.Name("UploadButton")] = "Feltöltés" };
        foreach (var (k, v) in fields) form.Add(new StringContent(v, Encoding.UTF8), k);
        var file = new ByteArrayContent(Docx("Ügyfél: &FVHV &FVHK"));
        file.Headers.ContentType = new MediaTypeHeaderValue(contentType);
        form.Add(file, "ctl00$MainContent$FileUploadControl", fileName);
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
        hiba = await Upload(await site.Client.Post(hiba, button: "ErrorOKButton"), "Fénykép", "kep.png", "image/png");
        Assert.Contains("Nem megfelelő fájlformátum", hiba.Text);
        await site.Client.Post(hiba, button: "ErrorOKButton");

        page = await site.Client.Get(url);
        Assert.DoesNotContain("Fénykép", page.Text);
        const string grid = "ctl00$MainContent$IratmintaGridView";
        Assert.StartsWith("PK", (await site.Client.Post(page, eventTarget: grid, eventArgument: "Select$0")).Html);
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
        Assert.Contains("ÜGYFÉL VEZETÉKNEVE &FVHV", page.Text);
        Assert.Contains("ÜGYFÉL EMAIL CÍME &EMAIL", page.Text);
    }
}
