using System.Text.RegularExpressions;
using Xunit;

namespace synoro.Tests;

/// <summary>The CsGyJ registers and code tables (Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek).</summary>
[Collection("Site")]
public class CsGyJTorzsekTests(SiteFixture site)
{
    const string Dir = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/";

    Task<WebPage> Get(string url) => site.Client.Get(url);

    Task<WebPage> Post(WebPage page, string button, params (string Key, string Value)[] values) =>
        site.Client.Post(page, values.ToDictionary(v => v.Key, v => v.Value), button);

    Task<WebPage> AutoPostBack(WebPage page, string control, string value)
    {
        page.Fields[page.Name(control)] = value;
        return site.Client.Post(page, eventTarget: page.Name(control));
    }

    /// <summary>A settlement to choose (the Common code tables: a country, then a settlement in it).</summary>
    async Task EnsureSettlement()
    {
        const string list = "Pages/Common/kodtarak/CimTelepules_select.aspx?MODUL=2&Iframe=M101011";
        if ((await Get(list)).Text.Contains("Szeged")) return;
        var countries = await Get("Pages/Common/kodtarak/CimOrszag_Select.aspx?MODUL=2&Iframe=M101010");
        if (!countries.Text.Contains("Magyarország"))
            await Post(await Post(countries, "SzBCButtonNew"), "SzBCButtonSave", ("OrszagNevTextBoxLabel$TBLTextBox", "Magyarország"));
        var form = await Post(await Get(list), "SzBCButtonNew");
        string orszag = Regex.Match(form.Html, "<option[^>]*value=\"(\\d+)\"[^>]*>Magyarorsz").Groups[1].Value;
        await Post(form, "SzBCButtonSave", ("OrszagDropDownDataBase$mainDropDownList", orszag),
            ("IrszamTextBoxLabel$TBLTextBox", "6720"), ("TelepulesNevTextBoxLabel$TBLTextBox", "Szeged"));
    }

    /// <summary>The institution's data (the menu's Intézmény adatok) with a settlement, which the registers ask for first.</summary>
    async Task<WebPage> EnsureInstitution(string modul)
    {
        string url = Dir + $"CsGyJIntezmenyAdat_Insert.aspx?MODUL={modul}&Iframe=M1{(modul == "3" ? "619" : "117")}10";
        var page = await Get(url);
        if (page["IIrSzamTextBoxLabel$TBLTextBox"] == "6720") return page;
        await EnsureSettlement();
        page = await Post(await Get(url), "ISzerkButton");
        page = await Post(await Post(page, "CimTelPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S0");
        page = await AutoPostBack(page, "IHSZvHRSZCimMegadasa$megadDropDownList", "1");
        page = await Post(page, "ISzerkButton", ("TBLblIntNev$TBLTextBox", $"Család- és Gyermekjóléti {(modul == "3" ? "Szolgálat" : "Központ")}"),
            ("TBLblTorzsszam$TBLTextBox", "123456"), ("TBLblStatFotev$TBLTextBox", "8899"), ("IHelyrajziszamTextBoxLabel$TBLTextBox", "1234/5"));
        Assert.Equal("Szerkeszt", page.Buttons[page.Name("ISzerkButton")]);
        return await Get(url);
    }

    [Theory]
    [InlineData("AdomanyTipusok", "3", "M161913", "TBLblNev")]
    [InlineData("AdossagTipusok", "3", "M161912", "TBLblNev")]
    [InlineData("AdoskezelIdoElottiMegszunOka", "3", "M161918", "TBLblNev")]
    [InlineData("CsGyJUgyintezesTipusai", "4", "M111711", "TBLblMegnevezes")]
    [InlineData("EgyutmukFentatIndok", "3", "M161914", "TBLblNev")]
    [InlineData("JavaslattetelElutasitasOk", "4", "M11171210", "TBLblNev")]
    [InlineData("JavaslattetelMegszuntetesOk", "3", "M16161711", "TBLblNev")]
    [InlineData("KapcsTartRendszTipus", "3", "M161915", "TBLblNev")]
    public async Task Code_table_entries_are_recorded_edited_and_listed(string table, string modul, string iframe, string nameField)
    {
        string list = Dir + $"{table}_Select.aspx?MODUL={modul}&Iframe={iframe}";
        foreach (var name in new[] { "első", "második" })
        {
            var form = await Post(await Get(list), "SzBCButtonNew");
            Assert.Contains($"{table}_Insert.aspx", form.Url.AbsolutePath);
            var back = await Post(form, "SzBCButtonSave", (nameField + "$TBLTextBox", $"{table} {name}"));
            Assert.Contains($"{table}_Select.aspx", back.Url.AbsolutePath);
        }
        // edit the first (the list is ordered by name): renamed, and no longer active
        var edit = await Post(await Get(list), table + "SzTC$E0");
        Assert.Equal($"{table} első", edit[nameField + "$TBLTextBox"]);
        edit.Fields.Remove(edit.Name("ChkBxAktiv$myCheckBox"));
        var page = await Post(edit, "SzBCButtonSave", (nameField + "$TBLTextBox", $"{table} első javítva"));
        Assert.Contains($"{table} első javítva Nem", page.Text);
        Assert.Contains($"{table} második Igen", page.Text);
    }

    [Fact]
    public async Task A_code_table_entry_without_a_name_is_not_saved()
    {
        string list = Dir + "AdomanyTipusok_Select.aspx?MODUL=4&Iframe=M111713";
        var form = await Post(await Get(list), "SzBCButtonNew");
        var again = await Post(form, "SzBCButtonSave", ("TBLblNev$TBLTextBox", ""));
        Assert.Contains("AdomanyTipusok_Insert.aspx", again.Url.AbsolutePath);
        var back = await Post(again, "SzBCButtonCancel");
        Assert.Contains("AdomanyTipusok_Select.aspx", back.Url.AbsolutePath);
    }

    [Fact]
    public async Task Prevention_service_types_are_recorded_once_and_edited_in_the_grid()
    {
        string url = Dir + "CsGyJPrevSzolgTipusai.aspx?MODUL=3&Iframe=M1";
        WebPage page = await Get(url);
        foreach (var name in new[] { "Játszóház", "Klub", "Klub" })
        {
            var form = await Post(page, "PrevSzolgTipusSzGC$SzukButtonPC$BPButtonNew");
            page = await Post(form, "SzukitoButtonsControl1$SzBCButtonSave", ("TBLblMegnevezes$TBLTextBox", name));
        }
        Assert.Contains("Ezt a prevenciós típust már rögzítették!", page.Text);
        await Post(page, "ErrorOKButton");
        page = await Get(url);
        Assert.Single(Regex.Matches(page.Text, "Klub"));

        page = await site.Client.Post(page, eventTarget: "ctl00$MainContent$PrevSzolgTipusSzGC$ctl00$PrevSzolgTipusGridView", eventArgument: "Edit$0");
        Assert.Equal("Játszóház", page["TBLblMegnevezes$TBLTextBox"]);
        page = await Post(page, "SzukitoButtonsControl1$SzBCButtonSave", ("TBLblMegnevezes$TBLTextBox", "Játszóház (iskolásoknak)"));
        Assert.Contains("Játszóház (iskolásoknak)", page.Text);
    }

    [Fact]
    public async Task Institution_data_are_saved_with_a_site_and_shown_on_every_institution_page()
    {
        var page = await EnsureInstitution("4");
        Assert.Equal("Család- és Gyermekjóléti Központ", page["TBLblIntNev$TBLTextBox"]);
        Assert.Equal("Szeged", page["CimTelPopupButtons$TargetNameTextBoxLabel$TBLTextBox"]);

        // a site of the institution, given by its lot number
        page = await Post(page, "TelephelySzGC$SzukButtonPC$BPButtonNew");
        page = await Post(await Post(page, "TelepulesIDPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S0");
        page = await AutoPostBack(page, "HSZvHRSZCimMegadasa$megadDropDownList", "1");
        page = await Post(page, "TelephelySzBC$SzBCButtonSave", ("TelephelyNevTextBoxLabel$TBLTextBox", "Fiókiroda"),
            ("TelephelyAzonositoTextBoxLabel$TBLTextBox", "T-01"), ("HelyrajziszamTextBoxLabel$TBLTextBox", "99/1"));
        Assert.Contains("Fiókiroda T-01 6720 Szeged, Helyrajzi szám: 99/1", page.Text);

        foreach (var other in new[] { "CsGyJIntezmenyAdat_Select.aspx", "CsGyJIntezmenyAdat.aspx" })
            Assert.Equal("Család- és Gyermekjóléti Központ", (await Get(Dir + other + "?MODUL=4&Iframe=X" + other.Length))["TBLblIntNev$TBLTextBox"]);
    }

    [Fact]
    public async Task An_institution_without_its_settlement_is_asked_for_first()
    {
        var page = await Get(Dir + "CsGyJToltsdKi.aspx");
        Assert.Contains("töltse ki az intézmény adatait", page.Text);
    }

    [Fact]
    public async Task Legal_persons_of_the_signalling_system_are_recorded_once_with_their_address()
    {
        await EnsureInstitution("3");
        string list = Dir + "JogiSzemelyek_Select.aspx?MODUL=3&Iframe=M1611";
        WebPage page = null;
        foreach (var (nev, adoszam) in new[] { ("Szegedi Általános Iskola", "15555555-2-06"), ("Kovács Háziorvosi Rendelő", "18888888-1-06"),
                     ("Szegedi Általános Iskola", "15555555-2-06") })
        {
            var form = await Post(await Get(list), "SzBCButtonNew");
            form = await Post(await Post(form, "CimTelPopupButtons$PopupSearchButton"), "SelectMindenSzTC$S0");
            form = await AutoPostBack(form, "DDDBHSzVHRSz$mainDropDownList", "1");
            page = await Post(form, "JogiSzemelyekSzBC$SzBCButtonSave", ("TBLblNev$TBLTextBox", nev), ("TBLblAdoszam$TBLTextBox", adoszam),
                ("HelyrajziszamTextBoxLabel$TBLTextBox", "77/2"));
        }
        Assert.Contains("Ezt a jogi személyt már rögzítették!", page.Text);
        await Post(page, "ErrorOKButton");

        page = await Get(list);
        Assert.Contains("Kovács Háziorvosi Rendelő 18888888-1-06", page.Text);
        Assert.Single(Regex.Matches(page.Text, "Szegedi Általános Iskola 15555555-2-06 .{0,20}6720 Szeged, Helyrajzi szám: 77/2"));
    }

    [Fact]
    public async Task Employees_are_listed_once_the_institution_is_given()
    {
        await EnsureInstitution("3");
        var page = await Get(Dir + "CsGyJDolgozo_Select.aspx?TIPUS=1&MODUL=3&Iframe=M161919");
        Assert.Contains("CsGyJDolgozo_Select.aspx", page.Url.AbsolutePath);
        Assert.Contains("Intézmény/Foglalkoztatottak", page.Text);
    }

    [Fact]
    public async Task Causes_of_endangerment_open_as_a_selection_list()
    {
        var page = await Get(Dir + "VeszelyeztetettsegOkai.aspx?POPUP=1&MODUL=3&Iframe=X1");
        Assert.Contains("Kiválaszt Megnevezés Főcsoport", page.Text);
    }

    [Fact]
    public async Task A_complaint_needs_the_person_who_made_it()
    {
        await EnsureInstitution("3");
        var list = await Get(Dir + "SzemelyiPanasztetel_Select.aspx?Iframe=M1620&MODUL=3");
        Assert.Contains("Személyi panasztétel", list.Text);
        var form = await Post(list, "SzBCButtonNew");
        Assert.Equal("admin", form["TBLBLRogzitoUser$TBLTextBox"]);
        var again = await Post(form, "SzemelyiPanasztetelSzBC$SzBCButtonSave", ("TBLblNev$TBLTextBox", "Késedelmes ügyintézés"),
            ("InputDatePanaszDatuma$InputDateTextBox", "2026.12.01"));
        Assert.Contains("SzemelyiPanasztetel_Insert.aspx", again.Url.AbsolutePath);
    }
}
