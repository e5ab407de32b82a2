/*
 * End-to-end tests drive the home assistance pages through the shared browser B and check the
 * results in the pages, the forms and the database through Sql. Each test starts with Setup, which
 * opens a page so the client database exists, seeds the institution, the fee settings and the
 * income bands with guarded inserts, and chooses the work site cookie if it is missing. The
 * helpers build on one another: Request and DecidedRequest create requests, StartCare turns a
 * decided request into care, and OpenCare, Tab and Activity work on that care. Tests in the Site
 * collection share one site and one database, so rows from earlier tests can still be there.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>Home assistance (HSNY): the work site, requests, care, activity log and its monthly posting, staff, families,
/// representatives and the lists, from the Házi segítségnyújtás menu.</summary>
[Collection("Site")]
public class HSNYTests(SiteFixture site) : PageTests(site)
{
    /// <summary>
    /// Every page path is relative to B.BaseUri. H is also the folder that SiteCookie looks up the
    /// Telephely cookie for, so it must stay the folder that holds SetTelephely.
    /// </summary>
    const string H = "Pages/Alapszolgaltatasok/HSNY/";
    const string Kerelmek = H + "HSNYKerelem_Select.aspx?MODUL=5&Iframe=M1217";
    const string Ellatasok = H + "HSNYEllatas_Select.aspx?MODUL=5&Iframe=M1218";
    const string Feladas = H + "Penzugy/CsopHaviTevNaploFelad.aspx?MODUL=5&Iframe=M1219";
    const string FeladTorles = H + "Penzugy/HSNYCsopFeladTorles.aspx?MODUL=5&Iframe=M1220";

    /// <summary>What the institution pages and code tables would have recorded: the HSNY institution (ModulAzon HSNySzoc) with its
    /// address (in ASCII: SetTelephely puts it into the Telephely cookie as it is, and HttpClient sends only ASCII headers), the fee settings (fee from the income band) with two bands, then the work site chosen on SetTelephely.</summary>
    async Task Setup()
    {
        await B.Get(Kerelmek);    // the client database is made by the first page that opens it
        // Every insert is guarded by NOT EXISTS because each test runs Setup against the same
        // database. Only the first run adds rows. Two income bands are seeded: a monthly income of
        // 85000 falls into the first band (0 to 100000) with fee 300, and 150000 falls into the
        // second band (100000.01 to 9999999) with fee 600.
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
                WHERE NOT EXISTS (SELECT 1 FROM HSNYJovSavok);
            """);
        // The cookie outlives a single test, so the site is chosen only when no Telephely cookie
        // is stored for H.
        if (SiteCookie == null) await ChooseSite();
    }

    /// <summary>The Telephely cookie as the HSNY pages get it. HttpClient splits its Set-Cookie header at the comma of the site's
    /// address (a browser does not), so it keeps the part before the comma with the default path, the folder of SetTelephely.</summary>
    Cookie SiteCookie => B.Cookies.GetCookies(new Uri(B.BaseUri, H))["Telephely"];

    /// <summary>SetTelephely: the institution itself is the work site (TelephelyID 0); it sets the Telephely cookie.</summary>
    async Task ChooseSite()
    {
        // The page is fetched first so the post carries its form state. Site 0 is then chosen from
        // the dropdown and submitted with the SetTelephely button.
        var page = await B.Get(H + "SetTelephely.aspx?MODUL=5&Iframe=M121011");
        await Post(page, F("TelephelyIdDDDB$mainDropDownList", "0"), "SetTelephelyButton");
    }

    /// <summary>A client (as the SzocEtk client pages record one) with a monthly income; returns the UgyfelID.</summary>
    long Client(string vez, string uto, int income) =>
        Sql($"""
            INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, Neme, SzulIdo, AnyjaVezNev, AnyjaUtoNev, TAJSzam, Aktiv, SzocTipusID, CselekvokepesID, rontott, Income, Magyar)
                VALUES ('{vez}', '{uto}', 2, '1940-03-02 00:00:00.000', 'Nagy', 'Mária', '123456789', 1, 1, 1, 0, {income}, 1);
            SELECT MAX(UgyfelID) FROM SzeUgyfel;
            """);

    /// <summary>Types into a grid's filter box (it posts back on change).</summary>
    Task<WebPage> Filter(WebPage page, string box, string value) => B.Post(page, F(box, value), eventTarget: page.Name(box));

    /// <summary>Opens a search popup, narrows it by name and picks the row showing the name.</summary>
    async Task<WebPage> Pick(WebPage page, string popup, string name, IDictionary<string, string> values = null)
    {
        // The given form values travel in the same post as the click that opens the popup, so
        // fields already typed on the form are submitted along with it.
        page = await B.Post(page, values, popup + "$PopupSearchButton");
        // The popup's client name filter narrows the list, and Row then opens the row in
        // SelectMindenSzTC$S whose text shows the name.
        return await Row(await Filter(page, "SelectMindenSzTC$TBUgyfelNev", name), "SelectMindenSzTC$S", name);
    }

    /// <summary>
    /// Switches tabs by posting back to the main tab control, with the zero-based tab index as the
    /// event argument.
    /// </summary>
    Task<WebPage> Tab(WebPage page, int tab) => B.Post(page, eventTarget: "ctl00$MainContent$TCmain", eventArgument: tab.ToString());

    /// <summary>A new request from the list: arrival, filing number, applicant, the client from the picker, state "in progress", Save.</summary>
    async Task<WebPage> Request(string client, string iktatoszam)
    {
        // SzBCButtonNew on the request list leads to the insert form. Without a work site cookie
        // it goes to SetTelephely instead, as the test on that case shows.
        var page = await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew");
        // The arrival date, filing number and applicant name are sent together with the opening of
        // the client picker. The picker then fills in the client.
        page = await Pick(page, "UgyfelPopupButtons", client, F("BeerkezesDatumaInputDate$InputDateTextBox", "2024.03.01",
            "IktatoszamTextBoxLabel$TBLTextBox", iktatoszam, "Kerbrivemex_NevTextBoxLabel$TBLTextBox", client));
        // The state dropdown gets its own change postback before the remaining fields and Save are
        // posted. State 3 is the one the first test later filters out once the request has been
        // decided.
        page = await Change(page, "AllapotDDDB$mainDropDownList", "3");
        // On success the save lands back on HSNYKerelem_Select.aspx, which is what the callers
        // assert.
        return await Post(page, F("KerelmezesModjaDDDB$mainDropDownList", "2", "AllapotDatumInputDate$InputDateTextBox", "2024.03.01"),
            "HSNYKerelemSzBC$SzBCButtonSave");
    }

    /// <summary>A request already decided (entitled, accepted), as the request page leaves it.</summary>
    void DecidedRequest(long ugyfelId, string iktatoszam, int income) =>
        Sql($"""
            INSERT INTO HSNYKerelem (BeerkezesDatuma, Iktatoszam, Kerbrivemex_Nev, UgyfelID, RogzitesDatuma, KerelmezesModja, Allapot, AllapotDatum, Befogadva, Income, TelephelyID, rontott, Rogzito)
                VALUES ('2024-03-01 00:00:00.000', '{iktatoszam}', 'kérelmező', {ugyfelId}, '2024-03-01 00:00:00.000', 2, 1, '2024-03-01 00:00:00.000', 1, {income}, 0, 0, 'admin')
            """);

    /// <summary>Care started from the client's decided request: agreement accepted, filing number, dates, social help activity, Save.</summary>
    async Task<WebPage> StartCare(string client, string iktatoszam, Action<WebPage> check = null)
    {
        // The insert form of the care list is opened first, and then the picker of decided
        // requests.
        var page = await B.Post(await B.Get(Ellatasok), button: "SzBCButtonNew");
        page = await B.Post(page, button: "KerelemPopupButtons$PopupSearchButton");
        page = await Row(await Filter(page, "SelectMindenSzTC$TBUgyfelNev", client), "SelectMindenSzTC$S", client);
        // The check callback sees the form right after the picked request has filled it and before
        // anything else is changed. The fee test reads the income band fee here.
        check?.Invoke(page);
        // The duration dropdown and the accepted agreement checkbox are each changed through their
        // own postback. Without the accepted agreement the save is refused, as the validation test
        // shows.
        page = await Change(page, "DDDBEllatasIdotartama$mainDropDownList", "2");
        page = await Change(page, "ElfogadCheckBoxDB$myCheckBox", "on");
        // The filing number, signing date, start of entitlement and the first extra activity with
        // a monthly value of 10 are posted with Save.
        return await Post(page, F("IktatoszamTextBoxLabel$TBLTextBox", iktatoszam, "MegkotesDatumaInputDate$InputDateTextBox", "2024.03.05",
            "JogosultsagInputDateRange$InputDateTol", "2024.03.10", "ExCBDB1$myCheckBox", "on", "ExCBDB1$TBExtHavi", "10"), "HSNYEllatasSzBC$SzBCButtonSave");
    }

    /// <summary>
    /// Filters the care list by client name and opens the row of HSNYEllatasSzTC$E that shows that
    /// name.
    /// </summary>
    async Task<WebPage> OpenCare(string client) =>
        await Row(await Filter(await B.Get(Ellatasok), "HSNYEllatasSzTC$TBUgyfelNev", client), "HSNYEllatasSzTC$E", client);

    /// <summary>One activity in the care's activity log tab: month, day, new row, the activities (by row, the first if none), from-to, travel, Save.</summary>
    async Task<WebPage> Activity(string client, string day, string from, string to, params string[] items)
    {
        // The activity log is tab 3 of the opened care.
        var page = await Tab(await OpenCare(client), 3);
        // The month is the first seven characters of the day, so "2024.04.03" gives "2024.04". The
        // log is then refreshed for that month.
        page = await Post(page, F("SMAktHo$SelMonthTextBox", day[..7]), "BtnRefreshTN");
        page = await Post(page, F("IDpredatumja$InputDateTextBox", day), "HSNYTevNapButton");
        // When the form shows no row number for that day, a new row is made with BtnUjSor.
        // Otherwise the row already shown is reused.
        if (string.IsNullOrEmpty(page["TBLSorszam$TBLTextBox"])) page = await B.Post(page, button: "BtnUjSor");
        // Each item is selected in the upper list and moved down with its own post. When no items
        // are passed, DefaultIfEmpty supplies item "1".
        foreach (var item in items.DefaultIfEmpty("1")) page = await Post(page, F("DLBTevekenys$FelsoListBox", item), "DLBTevekenys$LeButton");
        // Only the hours vary. The minutes are fixed at 00 and the travel time at 10, so "08" to
        // "09" logs one hour.
        return await Post(page, F("WTPkezd$OraDDL", from, "WTPkezd$PercDDL", "00", "WTPveg$OraDDL", to, "WTPveg$PercDDL", "00",
            "TBLutazido$TBLTextBox", "10"), "BPCTevNaplo$BPButtonSave");
    }

    /// <summary>
    /// A request is created through the form, opened again by its filing number and decided on the
    /// admission tab. The state filter of the list then shows it under state 1 and hides it under
    /// state 3.
    /// </summary>
    [Fact]
    public async Task A_request_is_recorded_for_a_client_then_decided_and_listed_by_its_state()
    {
        await Setup();
        Client("Őri", "Olga", 85000);
        var list = await Request("Őri Olga", "HSNY-12/2024");
        Assert.Contains("HSNYKerelem_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("HSNY-12/2024", list.Text);

        // The list is filtered by filing number, and then the row showing that number is opened.
        var page = await Row(await Filter(list, "HSNYKerelemSzTC$TBIktatoszam", "HSNY-12/2024"), "HSNYKerelemSzTC$E", "HSNY-12/2024");
        Assert.Equal("Őri Olga", page["Kerbrivemex_NevTextBoxLabel$TBLTextBox"]);
        page = await Tab(page, 3);           // admission: the documents handed over, accepted, entitled
        // Item 0 of the upper list is moved down as a document handed over, before the accepted
        // box and state 1 are set.
        page = await Post(page, F("DLBUPkerbefog$FelsoListBox", "0"), "DLBUPkerbefog$LeButton");
        page = await Change(page, "BefogadvaCheckBoxDB$myCheckBox", "on");
        page = await Change(page, "AllapotDDDB$mainDropDownList", "1");
        list = await B.Post(page, button: "HSNYKerelemSzBC$SzBCButtonSave");
        Assert.Contains("HSNYKerelem_Select.aspx", list.Url.AbsolutePath);

        // Both filters start from the same saved list page, so the second filter does not depend
        // on the first.
        Assert.Contains("HSNY-12/2024", (await Change(list, "AllapotSzuroDDDB$mainDropDownList", "1")).Text);
        Assert.DoesNotContain("HSNY-12/2024", (await Change(list, "AllapotSzuroDDDB$mainDropDownList", "3")).Text);
    }

    /// <summary>
    /// A client with 150000 income and a decided request starts care. The fee proposed on the form
    /// is checked against the band, and then a review changes the fee and the care is ended.
    /// </summary>
    [Fact]
    public async Task Care_starts_from_a_decided_request_with_the_fee_of_the_clients_income_band()
    {
        await Setup();
        DecidedRequest(Client("Ördög", "Orsolya", 150000), "HSNY-13/2024", 150000);
        // The fee box may show decimals. Splitting at a comma or dot and taking the first part
        // turns "600,00" or "600.00" into "600", the fee of the second band.
        var list = await StartCare("Ördög Orsolya", "MEG-13/2024", form => Assert.Equal("600", form["SzemTerDijTextBoxLabel$TBLTextBox"]?.Split(',', '.')[0]));
        // On failure the message carries the page's error text and the whole page, so the
        // assertion shows why the save stayed on the form.
        Assert.True(list.Url.AbsolutePath.Contains("HSNYEllatas_Select.aspx"), Error(list) + list.Text);
        var row = (await Filter(list, "HSNYEllatasSzTC$TBUgyfelNev", "Ördög Orsolya")).Text;
        Assert.Contains("MEG-13/2024", row);
        // "2024.03.10" is the start of entitlement posted by StartCare, shown in the care's row.
        Assert.Contains("2024.03.10", row);

        // a review changes the fee from July; the care is then ended
        var page = await B.Post(await Tab(await OpenCare("Ördög Orsolya"), 4), button: "NewFelulvizsgButton");
        // The fee change box is ticked through its own postback first, so the fee fields of the
        // review can be posted.
        page = await Change(page, "CBDBFelulvValtSzemTerDij$myCheckBox", "on");
        page = await Post(page, F("FVDatumInputDate$InputDateTextBox", "2024.06.01", "FelvizsgTipDDDB$mainDropDownList", "1",
            "IDSzemTerDijDatum$InputDateTextBox", "2024.07.01", "SzemTerDijAktTextBoxLabel$TBLTextBox", "450", "EredmenyTextBoxLabel$TBLTextBox", "Felülvizsgálva"),
            "ReszletesFelulvizsgBPC$BPButtonSave");
        // The match runs from the "Dátum" header through "Rontott" to the end of that line,
        // because a dot does not match a line break. The review's date 2024.06.01 and its fee 450
        // must appear in that stretch, in that order.
        Assert.Matches("2024.06.01 .* 450", Regex.Match(page.Text, "Dátum .*? Rontott .*").Value);   // the reviews' grid
        // The end of care is recorded on tab 0: the box is ticked first, then the end date and
        // reason are posted with Save.
        page = await Change(await Tab(page, 0), "CBDBMegszunt$myCheckBox", "on");
        await Post(page, F("IDMegsz_HatKelte$InputDateTextBox", "2024.12.31", "DDDBMegszOkaID$mainDropDownList", "1"), "HSNYEllatasSzBC$SzBCButtonSave");
        Assert.Contains("2024.12.31", (await Filter(await B.Get(Ellatasok), "HSNYEllatasSzTC$TBUgyfelNev", "Ördög Orsolya")).Text);
        // The newest care should hold two fee rows: the one set when care started and the one the
        // review added from July.
        Assert.Equal(2, Sql("SELECT COUNT(*) FROM HSNYSzemTerDij WHERE HSNYFelvetelID = (SELECT MAX(HSNYFelvetelID) FROM HSNYFelvetel)"));
    }

    /// <summary>
    /// Two activities are logged in April, the month is exported, posted with a payment deadline,
    /// found in the posting deletion page, deleted there, and then no longer listed.
    /// </summary>
    [Fact]
    public async Task Activities_are_logged_posted_for_the_month_and_the_posting_deleted()
    {
        await Setup();
        DecidedRequest(Client("Ónodi", "Ottó", 85000), "HSNY-14/2024", 85000);
        await StartCare("Ónodi Ottó", "MEG-14/2024");
        // The first activity logs 08 to 09 on April 3. The second logs 10 to 12 on April 10, and
        // its page is the one checked.
        await Activity("Ónodi Ottó", "2024.04.03", "08", "09");
        var page = await Activity("Ónodi Ottó", "2024.04.10", "10", "12");
        Assert.Contains("2024.04.10", page.Text);

        var export = await B.Post(await B.Get(H + "Listak/HSNYTevNaplo.aspx?MODUL=5&Iframe=M125010"), F("TargyHoSelMonth$SelMonthTextBox", "2024.04"), "ListButton");
        // An xlsx file is a zip package, and zip data starts with the bytes "PK". This shows a
        // file came back and not an HTML page.
        Assert.StartsWith("PK", export.Html);   // an xlsx

        // The posting takes the month and a payment deadline. The client's name on the result
        // shows the client's activities were posted.
        page = await B.Post(await B.Get(Feladas), F("TargyHoSelMonth$SelMonthTextBox", "2024.04", "FizHatIdoInputDate$InputDateTextBox", "2024.05.15"), "FeladButton");
        Assert.Contains("Ónodi Ottó", page.Text);
        page = await B.Post(await B.Get(FeladTorles), F("TargyHoSelMonth$SelMonthTextBox", "2024.04"), "FeladButton");
        Assert.Contains("Ónodi Ottó", page.Text);
        // The delete is posted on the page listing the month's postings. Listing the month again
        // must no longer show the client.
        page = await B.Post(page, button: "BtnDelete");
        page = await B.Post(await B.Get(FeladTorles), F("TargyHoSelMonth$SelMonthTextBox", "2024.04"), "FeladButton");
        Assert.DoesNotContain("Ónodi Ottó", page.Text);
    }

    /// <summary>
    /// A staff member is first refused without a job role. Then a role with working hours is added,
    /// and the saved staff member appears in the filtered list.
    /// </summary>
    [Fact]
    public async Task Staff_is_recorded_with_a_job_role_and_working_hours()
    {
        await Setup();
        const string List = H + "HSNYDolgozo_Select.aspx?MODUL=5&TIPUS=1&Iframe=M121211";
        var page = await B.Post(await B.Get(List), button: "SzBCButtonNew");
        page = await Post(page, F("Vez_NevTextBoxLabel$TBLTextBox", "Erdős", "Uto_NevTextBoxLabel$TBLTextBox", "Edit", "IHelyrajziszamTextBoxLabel$TBLTextBox", "1234/5"),
            "DolgozoSzBC$SzBCButtonSave");
        // This is the error for saving a staff card with no job role. ErrorOKButton closes it so
        // the card can be edited further.
        Assert.Equal("Nincs munkakör!", Error(page));
        page = await B.Post(page, button: "ErrorOKButton");

        page = await Change(page, "AlapfokuVegzRendCheckBoxDB$myCheckBox", "on");
        page = await Change(page, "JogviszonyDDB$mainDropDownList", "1");
        page = await B.Post(page, button: "BtnNewMunkakor");
        // The role dialog has a checkbox list of work sites. The regex reads the name and value of
        // the first input whose name contains TelephelyIDCBLDB, so that posting them back ticks
        // that site.
        var site0 = Regex.Match(page.Html, "name=\"([^\"]*TelephelyIDCBLDB[^\"]*)\" value=\"([^\"]*)\"");
        // Role 4, work schedule option 2 and 40 hours are posted together with the ticked site.
        // Then the dialog is saved, and after it the staff card.
        page = await Post(page, F("MunkakorDDB$mainDropDownList", "4", "MunkarendRBLDB$myRadioButtonList", "2", "TBLblMunkaora$TBLTextBox", "40",
            site0.Groups[1].Value, site0.Groups[2].Value), "MunkakorBPC$BPButtonSave");
        var list = await B.Post(page, button: "DolgozoSzBC$SzBCButtonSave");
        Assert.Contains("HSNYDolgozo_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("Erdős Edit", (await Filter(list, "HSNYDolgozoSzTC$TBDolgozoNev", "Erdős")).Text);
    }

    /// <summary>
    /// A family saved without members is refused with the error shown. After two clients are added
    /// as members it saves and lists both.
    /// </summary>
    [Fact]
    public async Task A_family_needs_a_member_and_is_listed_with_its_two_members()
    {
        await Setup();
        Client("Ürmös", "Ferenc", 90000);
        Client("Ürmös", "Flóra", 80000);
        const string List = H + "HSNYCsalad_Select.aspx?Iframe=M1216&MODUL=5";
        var page = await B.Post(await B.Get(List), button: "SzBCButtonNew");
        page = await Post(page, F("DDDBCsaladiOsszetetel$mainDropDownList", "1"), "CsaladSzBC$SzBCButtonSave");
        Assert.Equal("Legalább egy családtag rögzítése kötelező", Error(page));
        page = await B.Post(page, button: "ErrorOKButton");

        foreach (var tag in new[] { "Ürmös Ferenc", "Ürmös Flóra" })
        {
            // For each member the member dialog is opened and the client is picked by name. Then
            // relation 8 and "lives with the family" are saved for that member.
            page = await Pick(await B.Post(page, button: "NewCsaladtagBtn"), "UjCsaladTagPopupButtons", tag);
            page = await Post(page, F("DDDBRokoniAg$mainDropDownList", "8", "ChkBxCsaladdalEl$myCheckBox", "on"), "ReszletesCsaladtagBPC$BPButtonSave");
        }
        // The family composition dropdown is posted with value 2 here, after the refused save used
        // 1.
        var list = await Post(page, F("DDDBCsaladiOsszetetel$mainDropDownList", "2"), "CsaladSzBC$SzBCButtonSave");
        Assert.Contains("HSNYCsalad_Select.aspx", list.Url.AbsolutePath);
        var text = (await Filter(list, "CsaladSzTC$TBTitulusNelkuliNev", "Ürmös")).Text;
        Assert.Contains("Ürmös Ferenc", text);
        Assert.Contains("Ürmös Flóra", text);
    }

    /// <summary>
    /// A ward is linked to a representative by a direct insert. The representatives list shows only
    /// the representative, and the ward appears once the representative's row is opened.
    /// </summary>
    [Fact]
    public async Task A_representative_is_listed_with_the_person_represented()
    {
        await Setup();
        long gyam = Client("Éles", "Gergely", 200000), ward = Client("Éles", "Gizella", 70000);
        // The row links the ward (UgyfelID) to the representative (GyamGondnokID) with type 2 and
        // marks the link active.
        Sql($"INSERT INTO SzulokGyamVagyonkez (UgyfelID, TipusID, GyamGondnokID, Rontott, Aktiv) VALUES ({ward}, 2, {gyam}, 0, 1)");
        var page = await B.Get(H + "HSNYKepviseltek_Select.aspx?Iframe=M1215&MODUL=5");
        Assert.Contains("Éles Gergely", page.Text);
        Assert.DoesNotContain("Éles Gizella", page.Text);
        Assert.Contains("Éles Gizella", (await Row(page, "EtkUgyfelSzTC$E", "Éles Gergely")).Text);
    }

    /// <summary>
    /// Each list page is posted with the fields it needs, and the response must be an xlsx file.
    /// </summary>
    [Fact]
    public async Task The_care_lists_are_exported_to_excel()
    {
        await Setup();
        // Each tuple holds the page under H, the fields to post and the button that starts the
        // export. F() posts no fields.
        foreach (var (url, values, button) in new[] {
                     ("Listak/HSNYEllatottLista.aspx?MODUL=5&Iframe=M121617", F(), "BtnLista"),
                     ("Listak/HSNYElletVar.aspx?MODUL=5&Iframe=M121618", F("IDVarMikor$InputDateTextBox", "2024.12.31"), "BtnLista"),
                     ("Listak/HSNYSzamlahozLista.aspx?MODUL=5&Iframe=M121612", F("TargyHoSelMonth$SelMonthTextBox", "2024.03"), "BtnLista"),
                     ("Listak/SzemTerDijTorzslap.aspx?MODUL=5&Iframe=M125011", F("ElogondozasInputDateRange$InputDateTol", "2024.01.01", "ElogondozasInputDateRange$InputDateIg", "2024.12.31"), "ListButton") })
        {
            var page = await B.Post(await B.Get(H + url), values, button);
            // The failure message names the page and includes its text, so the failing list and
            // the reason are visible.
            Assert.True(page.Html.StartsWith("PK"), url + ": " + page.Text);
        }
    }

    /// <summary>
    /// Two required checks: a request without a filing number stays on its insert page with the
    /// validator message, and care without an accepted agreement stays on its insert page with the
    /// error dialog.
    /// </summary>
    [Fact]
    public async Task A_request_without_filing_number_and_care_without_an_accepted_agreement_are_not_saved()
    {
        await Setup();
        var page = await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew");
        page = await Post(page, F("BeerkezesDatumaInputDate$InputDateTextBox", "2024.05.01", "AllapotDDDB$mainDropDownList", "3",
            "KerelmezesModjaDDDB$mainDropDownList", "1"), "HSNYKerelemSzBC$SzBCButtonSave");
        Assert.Contains("HSNYKerelem_Insert.aspx", page.Url.AbsolutePath);
        // The required field validator of the filing number is rendered in red with its message,
        // so this match only succeeds when the validator fired.
        Assert.Matches("IktatoszamTextBoxLabel_RFVTextBox\" style=\"color:Red;\">Kötelező mező!", page.Html);

        page = await B.Post(await B.Get(Ellatasok), button: "SzBCButtonNew");
        page = await Post(page, F("ExCBDB1$myCheckBox", "on"), "HSNYEllatasSzBC$SzBCButtonSave");
        Assert.Contains("HSNYEllatas_Insert.aspx", page.Url.AbsolutePath);
        Assert.Contains("nem ismerte meg és fogadta el", Error(page));
        // The error dialog is closed so the page is left in a normal state.
        await B.Post(page, button: "ErrorOKButton");
    }

    /// <summary>
    /// With the site cookie removed, a new request leads to SetTelephely. Choosing site 0 there
    /// sets the cookie again, and then the insert form opens.
    /// </summary>
    [Fact]
    public async Task Without_a_work_site_a_new_request_asks_for_one_first()
    {
        await Setup();
        // An expired cookie is no longer returned by the container, so SiteCookie reads null
        // afterwards, as the next line checks.
        SiteCookie.Expired = true;     // as if it had never been chosen
        Assert.Null(SiteCookie);
        var page = await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew");
        Assert.Contains("SetTelephely.aspx", page.Url.AbsolutePath);
        // The site page lists the institution seeded by Setup under its name.
        Assert.Contains("Gondozasi Kozpont", page.Text);
        // After the site is chosen the page redirects to /Pages/Default.
        Assert.Equal("/Pages/Default", (await Post(page, F("TelephelyIdDDDB$mainDropDownList", "0"), "SetTelephelyButton")).Url.AbsolutePath);
        // The stored value starts with the chosen site id. Any text after the comma of the address
        // is cut off, as described at SiteCookie.
        Assert.StartsWith("TelephelyID=0", SiteCookie.Value);
        page = await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew");
        Assert.Contains("HSNYKerelem_Insert.aspx", page.Url.AbsolutePath);
    }

    // what the client database gives the HSNY pages (income parts, addresses, code rows)

    [Fact]
    public async Task The_family_income_popup_records_a_members_income_parts_and_the_average()
    {
        await Setup();
        // The client starts with 0 income, so any income on the request comes from the popup.
        long id = Client("Ábel", "Anna", 0);
        await Request("Ábel Anna", "HSNY-18/2024");
        var page = await Row(await Filter(await B.Get(Kerelmek), "HSNYKerelemSzTC$TBIktatoszam", "HSNY-18/2024"), "HSNYKerelemSzTC$E", "HSNY-18/2024");
        // The opened request's income popup lists the client as a family member.
        page = await B.Post(page, button: "KerelemRendHavJov$ButtonRHJMain");
        Assert.Contains("Ábel Anna", page.Text);
        // Select$0 on the members grid opens the first row, the client, for editing the income
        // parts.
        page = await B.Post(page, eventTarget: "ctl00$MainContent$KerelemRendHavJov$CsaladTagokGridView", eventArgument: "Select$0");
        // A wage of 60000 and a pension of 40000 are saved for that member. Calculate then adds
        // the parts, and Save writes them back.
        page = await Post(page, F("TBLIncomeWage$TBLTextBox", "60000", "TBLIncomeRetired$TBLTextBox", "40000"), "KerelemRendHavJov$ButtonSaveReszlet");
        page = await B.Post(page, button: "KerelemRendHavJov$ButtonSzamol");
        page = await B.Post(page, button: "KerelemRendHavJov$ButtonSave");
        // With one member, 60000 + 40000 gives 100000 in the request's income box.
        Assert.Equal("100000", page["KerelemRendHavJov$TBLIncome$TBLTextBox"]);
        // The wage part lands in the client's own row, so the popup writes to SzeUgyfel.
        Assert.Equal(60000, Sql($"SELECT IncomeWage FROM SzeUgyfel WHERE UgyfelID = {id}"));
    }

    // ---- the person card (EtkUgyfel_Insert) from a picker ----

    [Fact]
    public async Task A_picker_records_a_new_person_of_its_kind_on_the_card_in_its_popup()
    {
        await Setup();
        // The payer picker is opened from a new request form.
        var page = await B.Post(await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew"), button: "MasFizetPopupButtons$PopupSearchButton");
        // The picker's own New button loads the person card into an iframe instead of a new page.
        page = await B.Post(page, button: "SelectMindenSzTC$SzukTablSzBC$SzBCButtonNew");
        // The card is fetched from the iframe's src. HtmlDecode turns encoded ampersands back into
        // the raw query, and the leading slash is dropped so the path resolves against BaseUri
        // like the other paths.
        var card = await B.Get(WebUtility.HtmlDecode(Regex.Match(page.Html, "<iframe id=\"dynamicframe\" src=\"/([^\"]*)\"").Groups[1].Value));
        Assert.Equal("3", card["SzocTipusDDDB$mainDropDownList"]);    // a payer, as the payer's picker asks
        card = await Post(card, F("VezNevTBL$TBLTextBox", "Örkényi", "UtoNevTBL$TBLTextBox", "Ödön"), "SzBCButtonSave");
        Assert.DoesNotContain("VezNevTBL", card.Html);                // saved: the popup's card is closed
        // A fresh request form picks the new person through the same picker. Its name in the
        // target box shows the card saved a person the picker can find.
        page = await Pick(await B.Post(await B.Get(Kerelmek), button: "SzBCButtonNew"), "MasFizetPopupButtons", "Örkényi Ödön");
        Assert.Equal("Örkényi Ödön", page["MasFizetPopupButtons$TargetNameTextBoxLabel$TBLTextBox"]);
    }

    // the activity list control and the staff card's required Igen/Nem pair

    [Fact]
    public async Task Logged_activities_show_their_own_names_and_kiseres_does_not_stop_the_months_export()
    {
        // Two activities are logged for one client whose care has its entitlement changed. The log
        // must show both activity names, and the month's export must still return an xlsx.
        await Setup();
        DecidedRequest(Client("Ürge", "Ulrika", 85000), "HSNY-22/2024", 85000);
        await StartCare("Ürge Ulrika", "MEG-22/2024");
        await B.Post(await Change(await OpenCare("Ürge Ulrika"), "HSNYJogcimDDDB$mainDropDownList", "2"), button: "HSNYEllatasSzBC$SzBCButtonSave");  // social help
        // Items "1" and "10" are moved into the activity. Each item gets its own post in Activity.
        var page = await Activity("Ürge Ulrika", "2024.05.06", "08", "09", "1", "10");
        // The names appear joined by "; ", each followed by a semicolon.
        Assert.Contains("mosás; kísérés;", page.Text);
        var export = await B.Post(await B.Get(H + "Listak/HSNYTevNaplo.aspx?MODUL=5&Iframe=M125010"), F("TargyHoSelMonth$SelMonthTextBox", "2024.05"), "ListButton");
        Assert.StartsWith("PK", export.Html);
    }

    /// <summary>
    /// Ticking secondary education makes the Igen/Nem pair for Erettsegi required. Saving stays on
    /// the insert page until one of the pair is ticked.
    /// </summary>
    [Fact]
    public async Task Staff_with_secondary_education_stays_on_the_card_until_Erettsegi_is_answered()
    {
        await Setup();
        var page = await B.Post(await B.Get(H + "HSNYDolgozo_Select.aspx?MODUL=5&TIPUS=1&Iframe=M121211"), button: "SzBCButtonNew");
        // The checkbox is changed through its own postback, which switches on the pair's required
        // validator.
        page = await Change(page, "KozepfokujaVanChkBoxDB$myCheckBox", "on");
        page = await Post(page, F("Vez_NevTextBoxLabel$TBLTextBox", "Ürge", "Uto_NevTextBoxLabel$TBLTextBox", "Ubul", "IHelyrajziszamTextBoxLabel$TBLTextBox", "1234/5"),
            "DolgozoSzBC$SzBCButtonSave");
        Assert.Contains("HSNYDolgozo_Insert.aspx", page.Url.AbsolutePath);
        // The validator of the pair is rendered in red with its message, as with the required
        // filing number.
        Assert.Contains("ErettsegiChkBoxDB_DCBDBCV\" style=\"color:Red;\">Kötelező mező!", page.Html);
        // Ticking Nem alone answers the pair.
        page = await Post(page, F("ErettsegiChkBoxDB$NemCheckBox", "on"), "DolgozoSzBC$SzBCButtonSave");
        Assert.Equal("Nincs munkakör!", Error(page));     // the pair answered, the card goes on to its next check
        await B.Post(page, button: "ErrorOKButton");
    }

    // the SzocEtk menu's staff list (MODUL=6) asks for the catering fee settings, not home assistance's

    [Fact]
    public async Task The_catering_staff_list_asks_for_the_catering_fee_settings_not_home_assistances()
    {
        await Setup();
        // The catering fee settings are saved with mode 3 and two fixed prices, so the catering
        // menu's staff list finds its settings.
        var page = await Change(await B.Get("Pages/Alapszolgaltatasok/SzocEtk/kodtarak/TerDijSzamMod.aspx?MODUL=6&Iframe=M131110"), "TerDijSzamModDDDB$mainDropDownList", "3");
        await Post(page, F("SzallDijFixArTextBoxLabel$TBLTextBox", "150", "SzallDijSzunFixArTextBoxLabel$TBLTextBox", "75"), "TerDijSzamModBPC$BPButtonSave");
        // Two staff rows are inserted directly so both names can be found by the "Étkes" filter.
        Sql("INSERT INTO HSNYDolgozo (Vez_Nev, Uto_Nev, Aktiv, rontott) VALUES ('Étkes', 'Éva', 1, 0), ('Étkes', 'Ödön', 1, 0)");
        Sql("UPDATE HSNYTerDijSzamMod SET SzamolasModja = -SzamolasModja");     // home assistance's fee settings not saved
        // The finally block restores the sign with ABS, so a value of 2 turned into -2 goes back
        // to 2 and later tests sharing the database find the home assistance settings again, even
        // when an assertion fails.
        try
        {
            // The same staff list under MODUL=6 opens without the home assistance fee settings and
            // lists both staff members.
            page = await Filter(await B.Get(H + "HSNYDolgozo_Select.aspx?MODUL=6&TIPUS=1&Iframe=M131211"), "HSNYDolgozoSzTC$TBDolgozoNev", "Étkes");
            Assert.Contains("Étkes Éva", page.Text);
            Assert.Contains("Étkes Ödön", page.Text);
            // Under MODUL=5 the same list redirects to ToltsdKi.aspx, the page it uses while the
            // home assistance fee settings are not saved.
            Assert.Contains("ToltsdKi.aspx", (await B.Get(H + "HSNYDolgozo_Select.aspx?MODUL=5&TIPUS=1&Iframe=M121211")).Url.AbsolutePath);
        }
        finally
        {
            Sql("UPDATE HSNYTerDijSzamMod SET SzamolasModja = ABS(SzamolasModja)");
        }
    }

    // a complaint on the care's page

    [Fact]
    public async Task A_complaint_keeps_its_text_and_representative_and_a_deleted_one_is_gone_after_the_save()
    {
        // A complaint with long text and a representative is added on tab 5 and saved with the
        // care. It is then opened again, checked, deleted and saved away.
        await Setup();
        DecidedRequest(Client("Ősi", "Panna", 85000), "HSNY-29/2024", 85000);
        await StartCare("Ősi Panna", "MEG-29/2024");
        // The sentence is repeated six times, giving 282 characters, so the whole text must be
        // kept for the exact match in the database.
        string szoveg = string.Concat(Enumerable.Repeat("A gondozó a megbeszélt napon nem érkezett meg. ", 6));
        var page = await B.Post(await Tab(await OpenCare("Ősi Panna"), 5), button: "HSNYPanaszButton");
        page = await Post(page, F("PanDatumInputDate$InputDateTextBox", "2024.04.02", "PanaszTargyaTextBoxLabel$TBLTextBox", "Elmaradt látogatás",
            "PanaszSzovegeTextBoxLabel$TBLTextBox", szoveg, "JogKepviNevTextBoxLabel1$TBLTextBox", "Ősi Péter"), "HSNYPanaszReszlBPC$BPButtonSave");
        // The complaint is written to the database by the care's Save. The count below runs after
        // it.
        await B.Post(page, button: "HSNYEllatasSzBC$SzBCButtonSave");
        // The count needs both the full text and the representative's name to match, so a cut text
        // or a lost name gives 0.
        Assert.Equal(1, Sql($"SELECT COUNT(*) FROM HSNYPanasz WHERE PanaszSzovege = '{szoveg}' AND JogKepvNeve = 'Ősi Péter'"));

        page = await Tab(await OpenCare("Ősi Panna"), 5);
        // The grid's postback target is read from the Select$0 link of its first row. HtmlDecode
        // is needed because the quotes in the href are encoded.
        string grid = Regex.Match(WebUtility.HtmlDecode(page.Html), "__doPostBack\\('([^']*HSNYPanaszGridView)','Select\\$0'\\)").Groups[1].Value;
        page = await B.Post(page, eventTarget: grid, eventArgument: "Select$0");
        Assert.Equal("Ősi Péter", page["JogKepviNevTextBoxLabel1$TBLTextBox"]);
        // The delete only marks the complaint on the page. The care's Save afterwards must remove
        // it from HSNYPanasz.
        page = await B.Post(page, button: "HSNYPanaszReszlBPC$BPButtonDelete");
        var list = await B.Post(page, button: "HSNYEllatasSzBC$SzBCButtonSave");
        Assert.True(list.Url.AbsolutePath.Contains("HSNYEllatas_Select.aspx"), Error(list) + list.Text);
        // The subject is unique to this test, so a count of 0 means the saved complaint is gone.
        Assert.Equal(0, Sql("SELECT COUNT(*) FROM HSNYPanasz WHERE PanaszTargya = 'Elmaradt látogatás'"));
    }

    /// <summary>
    /// A review is added on tab 4 and saved with the care, then selected, deleted and saved again.
    /// Its row must then be gone.
    /// </summary>
    [Fact]
    public async Task A_review_deleted_from_a_care_is_gone_after_the_save()
    {
        await Setup();
        long id = Client("Ömböli", "Rózsa", 85000);
        DecidedRequest(id, "HSNY-30/2024", 85000);
        await StartCare("Ömböli Rózsa", "MEG-30/2024");
        var page = await B.Post(await Tab(await OpenCare("Ömböli Rózsa"), 4), button: "NewFelulvizsgButton");
        page = await Post(page, F("FVDatumInputDate$InputDateTextBox", "2024.06.01", "FelvizsgTipDDDB$mainDropDownList", "1", "EredmenyTextBoxLabel$TBLTextBox", "Rendben"),
            "ReszletesFelulvizsgBPC$BPButtonSave");
        await B.Post(page, button: "HSNYEllatasSzBC$SzBCButtonSave");
        // The shared FROM clause limits reviews to the newest care of this client, so rows from
        // other tests' care do not count.
        string review = $"FROM HSNYFelulvizsg WHERE HSNYFelvetelID = (SELECT MAX(HSNYFelvetelID) FROM HSNYFelvetel WHERE UgyfelID = {id})";
        Assert.Equal(1, Sql("SELECT COUNT(*) " + review));

        page = await Tab(await OpenCare("Ömböli Rózsa"), 4);
        string grid = Regex.Match(WebUtility.HtmlDecode(page.Html), "__doPostBack\\('([^']*FelulvizsgGridView)','Select\\$0'\\)").Groups[1].Value;
        // The first review row is selected through the grid's postback and deleted in its dialog.
        // The care's Save follows.
        page = await B.Post(await B.Post(page, eventTarget: grid, eventArgument: "Select$0"), button: "ReszletesFelulvizsgBPC$BPButtonDelete");
        var list = await B.Post(page, button: "HSNYEllatasSzBC$SzBCButtonSave");
        Assert.True(list.Url.AbsolutePath.Contains("HSNYEllatas_Select.aspx"), Error(list) + list.Text);
        // After the save the newest care of the client holds no review.
        Assert.Equal(0, Sql("SELECT COUNT(*) " + review));
    }
}
