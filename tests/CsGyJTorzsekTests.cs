/*
 * Exercises the CsGyJ register and code-table pages through the fixture's client: code tables,
 * prevention service types, institution data with a site, legal persons, employees, causes of
 * endangerment and complaints. Small wrappers turn (id, value) tuples into posted fields, narrow a
 * list, choose a row in a popup and fire an auto-postback control. Sql loads a page first so that
 * the client database exists, then writes rows no page is used for. EnsureInstitution saves the
 * institution data when its postal code shows empty or when asked, so tests that need it call it
 * first. Shown reads values straight from the HTML, which also covers disabled inputs that are
 * absent from the form fields.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace synoro.Tests;

/// <summary>The CsGyJ registers and code tables (Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek).</summary>
[Collection("Site")]
public class CsGyJTorzsekTests(SiteFixture site)
{
    const string Dir = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/";

    Task<WebPage> Get(string url) => site.Client.Get(url);

    /// <summary>
    /// The tuples become the posted values, keyed by short id, and the button is sent as the
    /// clicked control; a key given twice makes ToDictionary throw.
    /// </summary>
    Task<WebPage> Post(WebPage page, string button, params (string Key, string Value)[] values) =>
        site.Client.Post(page, values.ToDictionary(v => v.Key, v => v.Value), button);

    /// <summary>
    /// Reloads the list and presses its narrowing button with one field set, e.g. Filter(list,
    /// "TBNev", "Kovács Háziorvosi").
    /// </summary>
    async Task<WebPage> Filter(string list, string field, string text) => await Post(await Get(list), "SzukitButtonFind", (field, text));

    /// <summary>Rows the first commit has no page to write (employees, causes of endangerment), straight into the client database.</summary>
    async Task Sql(string sql)
    {
        await Get(Dir + "CsGyJToltsdKi.aspx");                              // the client database comes with the first page
        using var con = site.OpenDatabase();
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        // The SQL is run without reading a result, so multi-statement batches are passed as one
        // command.
        cmd.ExecuteNonQuery();
    }

    /// <summary>What a field shows, disabled ones included (a browser posts no disabled field).</summary>
    static string Shown(WebPage page, string id) => WebUtility.HtmlDecode(Regex.Match(Regex.Match(page.Html,
        "<input[^>]*name=\"[^\"]*\\$" + Regex.Escape(id) + "\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value);

    Task<WebPage> AutoPostBack(WebPage page, string control, string value)
    {
        // Sets the control's value as a browser would, then posts with the control as event
        // target, as an auto-postback drop-down or checkbox does. Callers pass either a short id
        // or a full ctl00$MainContent$ name, and both go through page.Name.
        page.Fields[page.Name(control)] = value;
        return site.Client.Post(page, eventTarget: page.Name(control));
    }

    /// <summary>The address parts to choose (the Common code tables' rows, as their own tests make them).</summary>
    Task EnsureAddressParts() => Sql(@"INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Szentes', '6600' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Szentes');
INSERT INTO CimKozterulet (KozteruletNev) SELECT 'Kossuth Lajos' WHERE NOT EXISTS (SELECT 1 FROM CimKozterulet WHERE KozteruletNev = 'Kossuth Lajos');
INSERT INTO CimKozterJellege (Megnevezes) SELECT 'utca' WHERE NOT EXISTS (SELECT 1 FROM CimKozterJellege WHERE Megnevezes = 'utca');");

    /// <summary>Chooses a row in one of the page's code-table popups, its list narrowed by name.</summary>
    async Task<WebPage> Choose(WebPage page, string popupButtons, string filterField, string name)
    {
        // Opens the popup search of the given control group.
        page = await Post(page, popupButtons + "$PopupSearchButton");
        // Narrows the popup's list by the one filter field.
        page = await Post(page, "SelectMindenSzTC$SzukitButtonFind", ("SelectMindenSzTC$" + filterField, name));
        // Chooses the first row of the narrowed list, so a name matching several rows gives the
        // first in the popup's order.
        return await Post(page, "SelectMindenSzTC$S0");
    }

    /// <summary>Szentes, Kossuth Lajos utca in the page's address popups.</summary>
    async Task<WebPage> ChooseStreet(WebPage page, string telepules, string kozter, string jelleg)
    {
        // The three address popups are filled in order: settlement, public-space name, then its
        // type.
        page = await Choose(page, telepules, "TBTelepulesNev", "Szentes");
        page = await Choose(page, kozter, "TBKozteruletNev", "Kossuth Lajos");
        return await Choose(page, jelleg, "TBMegnevezes", "utca");
    }

    /// <summary>The institution's data (the menu's Intézmény adatok) with a settlement, which the registers ask for first.</summary>
    async Task<WebPage> EnsureInstitution(string modul, bool save = false)
    {
        // The frame value depends on the module: "3" gives M161910, any other module M111710.
        string url = Dir + $"CsGyJIntezmenyAdat_Insert.aspx?MODUL={modul}&Iframe=M1{(modul == "3" ? "619" : "117")}10";
        var page = await Get(url);
        // A non-empty postal code shows that a settlement was saved already, so the page is
        // returned unchanged unless save forces a new save.
        if (!save && Shown(page, "IIrSzamTextBoxLabel$TBLTextBox") != "") return page;
        await EnsureAddressParts();
        // The same button first switches the form to editing; the address is then chosen in its
        // popups.
        page = await ChooseStreet(await Post(await Get(url), "ISzerkButton"), "CimTelPopupButtons", "CimKozterPopupButtons", "CimKozterJellegPopupButtons");
        // The second press saves, with the institution name set by module ("Szolgálat" for 3,
        // "Központ" otherwise) and the register number, statistics code and house number.
        page = await Post(page, "ISzerkButton", ("TBLblIntNev$TBLTextBox", $"Család- és Gyermekjóléti {(modul == "3" ? "Szolgálat" : "Központ")}"),
            ("TBLblTorzsszam$TBLTextBox", "123456"), ("TBLblStatFotev$TBLTextBox", "8899"), ("IHazszamTextBoxLabel$TBLTextBox", "3"));
        // After the save the button's caption reads "Szerkeszt" again, which shows the form left
        // editing mode.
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
        // Each code table has its own list page named after the table, opened with its own module
        // and frame values.
        string list = Dir + $"{table}_Select.aspx?MODUL={modul}&Iframe={iframe}";
        foreach (var name in new[] { "első", "második" })
        {
            var form = await Post(await Get(list), "SzBCButtonNew");
            Assert.Contains($"{table}_Insert.aspx", form.Url.AbsolutePath);
            // Names are prefixed with the table name so that each table's entries differ and can
            // be filtered to this test's rows.
            var back = await Post(form, "SzBCButtonSave", (nameField + "$TBLTextBox", $"{table} {name}"));
            Assert.Contains($"{table}_Select.aspx", back.Url.AbsolutePath);
        }
        // edit the first (the list, narrowed to this test's entries, is ordered by name): renamed, and no longer active
        var edit = await Post(await Filter(list, "TBMegnevezes", table), table + "SzTC$E0");
        Assert.Equal($"{table} első", edit[nameField + "$TBLTextBox"]);
        // Removing the field posts the active box as unchecked.
        edit.Fields.Remove(edit.Name("ChkBxAktiv$myCheckBox"));
        await Post(edit, "SzBCButtonSave", (nameField + "$TBLTextBox", $"{table} első javítva"));
        var page = await Filter(list, "TBMegnevezes", table);
        // The list ends each row with the active flag: "Nem" for the edited entry, "Igen" for the
        // untouched one.
        Assert.Contains($"{table} első javítva Nem", page.Text);
        Assert.Contains($"{table} második Igen", page.Text);
    }

    [Fact]
    public async Task A_code_table_entry_without_a_name_is_not_saved()
    {
        string list = Dir + "AdomanyTipusok_Select.aspx?MODUL=4&Iframe=M111713";
        var form = await Post(await Get(list), "SzBCButtonNew");
        // An empty name keeps the insert page instead of returning to the list.
        var again = await Post(form, "SzBCButtonSave", ("TBLblNev$TBLTextBox", ""));
        Assert.Contains("AdomanyTipusok_Insert.aspx", again.Url.AbsolutePath);
        // Cancel leaves the insert page without saving and returns to the list.
        var back = await Post(again, "SzBCButtonCancel");
        Assert.Contains("AdomanyTipusok_Select.aspx", back.Url.AbsolutePath);
    }

    [Fact]
    public async Task Prevention_service_types_are_recorded_once_and_edited_in_the_grid()
    {
        string url = Dir + "CsGyJPrevSzolgTipusai.aspx?MODUL=3&Iframe=M1";
        WebPage page = await Get(url);
        // "Klub" is entered twice; each round presses New on the page the previous save returned.
        foreach (var name in new[] { "Játszóház", "Klub", "Klub" })
        {
            var form = await Post(page, "PrevSzolgTipusSzGC$SzukButtonPC$BPButtonNew");
            page = await Post(form, "SzukitoButtonsControl1$SzBCButtonSave", ("TBLblMegnevezes$TBLTextBox", name));
        }
        // The second "Klub" is refused with the duplicate message.
        Assert.Contains("Ezt a prevenciós típust már rögzítették!", page.Text);
        await Post(page, "ErrorOKButton");
        page = await Get(url);
        // After reloading, the type appears exactly once in the grid.
        Assert.Single(Regex.Matches(page.Text, "Klub"));

        // The grid's own Edit$0 postback opens the first row, here the first type entered, in the
        // form above it.
        page = await site.Client.Post(page, eventTarget: "ctl00$MainContent$PrevSzolgTipusSzGC$ctl00$PrevSzolgTipusGridView", eventArgument: "Edit$0");
        Assert.Equal("Játszóház", page["TBLblMegnevezes$TBLTextBox"]);
        page = await Post(page, "SzukitoButtonsControl1$SzBCButtonSave", ("TBLblMegnevezes$TBLTextBox", "Játszóház (iskolásoknak)"));
        Assert.Contains("Játszóház (iskolásoknak)", page.Text);
    }

    [Fact]
    public async Task Institution_data_are_saved_with_a_site_and_shown_on_every_institution_page()
    {
        // save forces the save even when data are already there, so this test writes the
        // institution itself.
        var page = await EnsureInstitution("4", save: true);
        Assert.Equal("Család- és Gyermekjóléti Központ", Shown(page, "TBLblIntNev$TBLTextBox"));
        Assert.Equal("Szentes", Shown(page, "CimTelPopupButtons$TargetNameTextBoxLabel$TBLTextBox"));

        // a site of the institution, given by its lot number
        page = await Post(page, "TelephelySzGC$SzukButtonPC$BPButtonNew");
        page = await Choose(page, "TelepulesIDPopupButtons", "TBTelepulesNev", "Szentes");
        // Drop-down value 1 switches the site's address to a lot number; the auto-postback makes
        // the page show the lot number field.
        page = await AutoPostBack(page, "HSZvHRSZCimMegadasa$megadDropDownList", "1");
        page = await Post(page, "TelephelySzBC$SzBCButtonSave", ("TelephelyNevTextBoxLabel$TBLTextBox", "Fiókiroda"),
            ("TelephelyAzonositoTextBoxLabel$TBLTextBox", "T-01"), ("HelyrajziszamTextBoxLabel$TBLTextBox", "99/1"));
        // The site row shows its name, identifier, postal code and settlement, and the lot number.
        Assert.Contains("Fiókiroda T-01 6600 Szentes, Helyrajzi szám: 99/1", page.Text);

        foreach (var other in new[] { "CsGyJIntezmenyAdat_Select.aspx", "CsGyJIntezmenyAdat.aspx" })
            Assert.Equal("Család- és Gyermekjóléti Központ", Shown(await Get(Dir + other + "?MODUL=4&Iframe=X" + other.Length), "TBLblIntNev$TBLTextBox"));
    }

    [Fact]
    public async Task An_institution_without_its_settlement_is_asked_for_first()
    {
        var page = await Get(Dir + "CsGyJToltsdKi.aspx");
        // The page reached by Sql before each write shows the request to fill in the institution's
        // data.
        Assert.Contains("töltse ki az intézmény adatait", page.Text);
    }

    [Fact]
    public async Task Legal_persons_of_the_signalling_system_are_recorded_once_with_their_address()
    {
        await EnsureInstitution("3");
        await EnsureAddressParts();
        string list = Dir + "JogiSzemelyek_Select.aspx?MODUL=3&Iframe=M1611";
        WebPage page = null;
        // The third entry repeats the first name and tax number, to provoke the duplicate check.
        foreach (var (nev, adoszam) in new[] { ("Szegedi Általános Iskola", "15555555-2-06"), ("Kovács Háziorvosi Rendelő", "18888888-1-06"),
                     ("Szegedi Általános Iskola", "15555555-2-06") })
        {
            var form = await Post(await Get(list), "SzBCButtonNew");
            form = await ChooseStreet(form, "CimTelPopupButtons", "CimKozterPopupButtons", "CimKozterJellegPopupButtons");
            page = await Post(form, "JogiSzemelyekSzBC$SzBCButtonSave", ("TBLblNev$TBLTextBox", nev), ("TBLblAdoszam$TBLTextBox", adoszam),
                ("HazszamTextBoxLabel$TBLTextBox", "7"));
        }
        // The page returned by the last save holds the duplicate message.
        Assert.Contains("Ezt a jogi személyt már rögzítették!", page.Text);
        await Post(page, "ErrorOKButton");

        Assert.Contains("Kovács Háziorvosi Rendelő 18888888-1-06", (await Filter(list, "TBNev", "Kovács Háziorvosi")).Text);
        page = await Filter(list, "TBNev", "Szegedi Általános");
        // After the refused duplicate the school is listed once, with its full address; .{0,20}
        // allows a short cell between the tax number and the address.
        Assert.Single(Regex.Matches(page.Text, "Szegedi Általános Iskola 15555555-2-06 .{0,20}6600 Szentes, Kossuth Lajos utca 7\\."));
    }

    [Fact]
    public async Task A_legal_person_s_address_given_by_lot_number_is_saved()
    {
        await EnsureInstitution("3");
        await EnsureAddressParts();
        string list = Dir + "JogiSzemelyek_Select.aspx?MODUL=3&Iframe=M1611";
        var form = await Choose(await Post(await Get(list), "SzBCButtonNew"), "CimTelPopupButtons", "TBTelepulesNev", "Szentes");
        // Value 1 of the address-kind drop-down asks for a lot number instead of a street; no
        // street is chosen.
        form = await AutoPostBack(form, "DDDBHSzVHRSz$mainDropDownList", "1");
        await Post(form, "JogiSzemelyekSzBC$SzBCButtonSave", ("TBLblNev$TBLTextBox", "Tanyasi Tanoda"), ("TBLblAdoszam$TBLTextBox", "17777777-1-06"),
            ("HelyrajziszamTextBoxLabel$TBLTextBox", "0123/4"));
        // The filtered list shows the saved lot number.
        Assert.Contains("0123/4", (await Filter(list, "TBNev", "Tanyasi Tanoda")).Text);
    }

    [Fact]
    public async Task Employees_of_the_service_are_listed_and_the_struck_off_ones_apart()
    {
        await EnsureInstitution("3");
        // Three employees: one active at the service (SzolgVagyKp 1), one struck off (rontott 1)
        // and one whose SzolgVagyKp is 2.
        await Sql(@"INSERT INTO Dolgozo (DolgozoNev, SzolgVagyKp, TipusID, JogviszonyID, MunkaKezdete) VALUES ('Torzsek Éva', 1, 4, 1, '2020-01-01 00:00:00.000');
INSERT INTO Dolgozo (DolgozoNev, SzolgVagyKp, TipusID, rontott) VALUES ('Torzsek Ádám', 1, 3, 1);
INSERT INTO Dolgozo (DolgozoNev, SzolgVagyKp, TipusID) VALUES ('Torzsek Kata', 2, 5);");
        string list = Dir + "CsGyJDolgozo_Select.aspx?TIPUS=1&MODUL=3&Iframe=M161919";
        var page = await Filter(list, "TBDolgozoNeveTit", "Torzsek");
        // The row shows the relationship and job names for the stored ids, the start date and the
        // active flag.
        Assert.Contains("Torzsek Éva Alkalmazásban álló Családsegítő 2020.01.01 Igen", page.Text);
        Assert.DoesNotContain("Torzsek Ádám", page.Text);
        Assert.DoesNotContain("Torzsek Kata", page.Text);                  // the centre's
        // With the struck-off box checked, the list shows only struck-off employees.
        page = await AutoPostBack(page, "ctl00$MainContent$RontSzurCheckBox", "on");
        Assert.Contains("Torzsek Ádám", page.Text);
        Assert.DoesNotContain("Torzsek Éva", page.Text);
    }

    [Fact]
    public async Task Causes_of_endangerment_are_listed_for_selection_by_main_group()
    {
        var page = await Get(Dir + "VeszelyeztetettsegOkai.aspx?POPUP=1&MODUL=3&Iframe=X1");   // the seeded causes (db/client.sql)
        Assert.Contains("anyagi (megélhetési) probléma Anyagi", page.Text);
        Assert.Contains("csavargás Magatartási", page.Text);
        // As a popup, the page offers a select button.
        Assert.Contains("Kiválaszt", page.Buttons.Values);
    }

    [Fact]
    public async Task Complaints_are_recorded_for_a_person_and_the_spoiled_ones_listed_apart()
    {
        await EnsureInstitution("3");
        // Sql loads a page first, so the person is written into the database that exists by then.
        await Sql("INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo) VALUES ('Panaszos', 'Piroska', '1980-04-05 00:00:00.000');");
        string list = Dir + "SzemelyiPanasztetel_Select.aspx?Iframe=M1620&MODUL=3";
        foreach (var targy in new[] { "Késedelmes ügyintézés", "Udvariatlan hangnem" })
        {
            // Each complaint starts from a fresh New on the list, with the person chosen in the
            // client popup.
            var form = await Choose(await Post(await Get(list), "SzBCButtonNew"), "UgyfelPopupButtons", "TBTitulusNelkuliNev", "Panaszos Piroska");
            var back = await Post(form, "SzemelyiPanasztetelSzBC$SzBCButtonSave", ("TBLblNev$TBLTextBox", targy),
                ("InputDatePanaszDatuma$InputDateTextBox", "2026.12.01"), ("TBLEredmeny$TBLTextBox", "kivizsgálva"));
            Assert.Contains("SzemelyiPanasztetel_Select.aspx", back.Url.AbsolutePath);
        }
        var page = await Filter(list, "TBUgyfelNev", "Panaszos");
        Assert.Contains("Panaszos Piroska 1980.04.05", page.Text);
        // The filtered list shows the person and birth date, then each complaint's subject and
        // result.
        Assert.Contains("Udvariatlan hangnem kivizsgálva", page.Text);

        // the newest first; what was recorded stays, only spoiled can be set
        var edit = await Post(page, "SzemelyiPanasztetelSzTC$E0");
        // The edit form still shows the subject, but the field is absent from the posted form
        // fields, which is why the value is read from the HTML.
        Assert.Equal("Udvariatlan hangnem", Shown(edit, "TBLblNev$TBLTextBox"));
        Assert.Null(edit["TBLblNev$TBLTextBox"]);
        // Only the spoiled box is posted with the save.
        page = await Post(edit, "SzemelyiPanasztetelSzBC$SzBCButtonSave", ("ctl00$MainContent$CheckBoxDBRontott$myCheckBox", "on"));
        Assert.Contains("Késedelmes ügyintézés", page.Text);
        // The spoiled complaint drops out of the default list; the other stays.
        Assert.DoesNotContain("Udvariatlan hangnem", page.Text);
        // With the spoiled filter on, only spoiled complaints are listed.
        page = await AutoPostBack(page, "ctl00$MainContent$CheckBoxEnRontott", "on");
        Assert.Contains("Udvariatlan hangnem", page.Text);
        Assert.DoesNotContain("Késedelmes ügyintézés", page.Text);
    }

    [Fact]
    public async Task A_complaint_needs_the_person_who_made_it()
    {
        await EnsureInstitution("3");
        var list = await Get(Dir + "SzemelyiPanasztetel_Select.aspx?Iframe=M1620&MODUL=3");
        Assert.Contains("Személyi panasztétel", list.Text);
        var form = await Post(list, "SzBCButtonNew");
        // The recording user is filled in from the logged-in user, "admin".
        Assert.Equal("admin", form["TBLBLRogzitoUser$TBLTextBox"]);
        var again = await Post(form, "SzemelyiPanasztetelSzBC$SzBCButtonSave", ("TBLblNev$TBLTextBox", "Késedelmes ügyintézés"),
            ("InputDatePanaszDatuma$InputDateTextBox", "2026.12.01"));
        // Without a person chosen, the save stays on the insert page.
        Assert.Contains("SzemelyiPanasztetel_Insert.aspx", again.Url.AbsolutePath);
    }

    // ---- the employee card (CsGyJDolgozo_Insert) ----

    [Fact]
    public async Task An_employee_is_recorded_on_the_card_with_a_job_and_edited()
    {
        await EnsureInstitution("4");
        string list = Dir + "CsGyJDolgozo_Select.aspx?TIPUS=1&MODUL=4&Iframe=M111710";
        var form = await Post(await Get(list), "SzBCButtonNew");
        // The legal relationship is chosen before adding a job; the next test shows a job cannot
        // be added without it.
        form = await Post(form, "BtnNewMunkakor", ("JogviszonyDDB$mainDropDownList", "1"));
        // The job panel is saved with job, work schedule and weekly hours; the form then lists the
        // job row.
        form = await Post(form, "MunkakorBPC$BPButtonSave", ("MunkakorDDB$mainDropDownList", "5"), ("MunkarendDDB$mainDropDownList", "2"),
            ("TBLblMunkaora$TBLTextBox", "40"));
        Assert.Contains("Esetmenedzser Heti 40", form.Text);
        var back = await Post(form, "DolgozoSzBC$SzBCButtonSave", ("Vez_NevTextBoxLabel$TBLTextBox", "Kártyás"), ("Uto_NevTextBoxLabel$TBLTextBox", "Kornél"),
            ("TipusDDB$mainDropDownList", "5"), ("MunkaInputDateRange$InputDateTol", "2024.02.01"));
        Assert.Contains("CsGyJDolgozo_Select.aspx", back.Url.AbsolutePath);

        var edit = await Post(await Filter(list, "TBDolgozoNeveTit", "Kártyás"), "CsGyJDolgozoSzTC$E0");
        Assert.Contains("Esetmenedzser Heti 40", edit.Text);                 // the job was saved with the new employee
        // Only the given name is changed on the saved card.
        await Post(edit, "DolgozoSzBC$SzBCButtonSave", ("Uto_NevTextBoxLabel$TBLTextBox", "Kolos"));
        Assert.Contains("Kártyás Kolos Alkalmazásban álló Esetmenedzser 2024.02.01 Igen", (await Filter(list, "TBDolgozoNeveTit", "Kártyás")).Text);

        // another legal relationship, listed under the card's name for it
        await Post(await Post(await Get(list), "SzBCButtonNew"), "DolgozoSzBC$SzBCButtonSave", ("Vez_NevTextBoxLabel$TBLTextBox", "Kártyás"),
            ("Uto_NevTextBoxLabel$TBLTextBox", "Klára"), ("JogviszonyDDB$mainDropDownList", "3"), ("TipusDDB$mainDropDownList", "5"));
        // Relationship 3 is listed by its name, and the job type from the card follows it.
        Assert.Contains("Kártyás Klára Egyéb szakemberek (megbízási és vállalkozási szerződéssel) Esetmenedzser", (await Filter(list, "TBDolgozoNeveTit", "Kártyás")).Text);
    }

    [Fact]
    public async Task An_employee_needs_a_name_and_a_legal_relationship_before_a_job()
    {
        await EnsureInstitution("3");
        var form = await Post(await Get(Dir + "CsGyJDolgozo_Select.aspx?TIPUS=1&MODUL=3&Iframe=M161919"), "SzBCButtonNew");
        // Pressing the job button with no relationship chosen returns the error page.
        var hiba = await Post(form, "BtnNewMunkakor");
        Assert.Equal("Előbb a jogviszonyt válassza ki!", Forms.Error(hiba));
        await Post(hiba, "ErrorOKButton");
        // The form from before the error is posted again with relationship and type but no names.
        var again = await Post(form, "DolgozoSzBC$SzBCButtonSave", ("JogviszonyDDB$mainDropDownList", "1"), ("TipusDDB$mainDropDownList", "4"));
        Assert.Contains("CsGyJDolgozo_Insert.aspx", again.Url.AbsolutePath);   // not saved: the names are required
    }
}
