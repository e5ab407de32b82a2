/*
 * Drives the family and child welfare client and family pages over HTTP as a browser would, then
 * checks what the lists and forms show. Each test first calls Setup to seed the code tables and
 * then builds its records through chained helpers. ClientForm fills in the new-client form,
 * Address adds a home through its popup, NewClient saves both, and NewFamily groups saved clients
 * found by TAJ. Row, Filter and Pick are the shared navigation steps. Each one takes the last page
 * returned and gives back the server's answer, so every call must be fed the page from the call
 * before it.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>Family and child welfare service: its clients (CsGyJUgyfel_Select/_Insert, CsGyJUgyfelAnonim) and families (Csalad_Select/_Insert).</summary>
[Collection("Site")]
public class CsGyJUgyfelTests(SiteFixture site)
{
    const string Dir = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/";
    const string Szemelyek = Dir + "CsGyJUgyfel_Select.aspx?MODUL=3&Iframe=M161010";
    const string Csaladok = Dir + "Csalad_Select.aspx?MODUL=3&Iframe=M1612";
    /// <summary>
    /// Every request goes through the fixture's client; the tests keep no client of their own.
    /// </summary>
    WebForms B => site.Client;



    /// <summary>A TAJ number of a new person: eight digits and the check digit Fuggvenyek.tajSzamEllenoriz wants.</summary>
    static string Taj()
    {
        // Next's upper bound is exclusive, so d always has exactly eight digits and never starts
        // with zero.
        string d = Random.Shared.Next(10000000, 99999999).ToString();
        // The check digit is the digit sum weighted 3,7,3,7,... from the left, modulo 10. Because
        // % binds before +, a single digit is appended. For d = 12345678 the products are
        // 3+14+9+28+15+42+21+56 = 188, so the TAJ is 123456788.
        return d + Enumerable.Range(0, 8).Sum(i => (d[i] - '0') * (i % 2 == 0 ? 3 : 7)) % 10;
    }

    /// <summary>What the lists need before a client can be recorded: the service's institution with its settlement
    /// (the institution pages set it) and one settlement, street and street type (the address code tables).</summary>
    async Task Setup()
    {
        await B.Get(Szemelyek);     // the client database is made by the first page that opens it
        using var con = site.OpenDatabase();
        var cmd = con.CreateCommand();
        // Every insert is guarded by NOT EXISTS, so Setup can run before each test without
        // duplicating rows. The institution insert reads the settlement's TelepulesID, so it must
        // come after the settlement insert.
        cmd.CommandText = """
            INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Abaliget', '7678' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Abaliget');
            INSERT INTO SzeSzulTelepules (TelepulesNev) SELECT 'Abaliget' WHERE NOT EXISTS (SELECT 1 FROM SzeSzulTelepules WHERE TelepulesNev = 'Abaliget');
            INSERT INTO CimKozterulet (KozteruletNev) SELECT 'Arany János' WHERE NOT EXISTS (SELECT 1 FROM CimKozterulet WHERE KozteruletNev = 'Arany János');
            INSERT INTO CimKozterJellege (Megnevezes) SELECT 'utca' WHERE NOT EXISTS (SELECT 1 FROM CimKozterJellege WHERE Megnevezes = 'utca');
            INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID) SELECT 'Családsegítő Szolgálat', 'Szolgalat', TelepulesID FROM CimTelepules
                WHERE TelepulesNev = 'Abaliget' AND NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'Szolgalat');
            """;
        cmd.ExecuteNonQuery();
    }

    /// <summary>Clicks the row button named like <paramref name="name"/> (+ row number), or a GridView's Select, in the row showing the text.</summary>
    async Task<WebPage> Row(WebPage page, string name, string text)
    {
        // Each row is cut out by a lazy match from a <tr to the next </tr>. The first row whose
        // decoded text contains the text wins, and later matching rows are ignored.
        foreach (Match tr in Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
        {
            // Only this containment test uses decoded HTML, so accented names match; the patterns
            // below search the raw HTML, where quotes appear as &#39;.
            if (!WebUtility.HtmlDecode(tr.Value).Contains(text)) continue;
            // The first try is a link or GridView command. Group 1 is the postback target ending
            // in the name plus an optional row number, and group 3 is the Select$n argument, which
            // is an empty string when the call has none.
            var m = Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(name) + "(\\d*))&#39;,&#39;(Select\\$\\d+)?&#39;\\)");
            if (m.Success) return await B.Post(page, eventTarget: m.Groups[1].Value, eventArgument: m.Groups[3].Value);
            // Otherwise the code looks for a submit button whose name ends in the name followed by
            // at least one digit, and posts it as the pressed button.
            m = Regex.Match(tr.Value, "name=\"([^\"]*" + Regex.Escape(name) + "\\d+)\"");
            if (m.Success) return await B.Post(page, button: m.Groups[1].Value);
        }
        // The exception carries the page's text, so a failing test shows what the page held
        // instead of the row.
        throw new Exception($"no {name} row with {text}: {page.Text}");
    }

    /// <summary>Types into a grid's filter box (it posts back on change).</summary>
    Task<WebPage> Filter(WebPage page, string box, string value) => B.Post(page, F(box, value), eventTarget: page.Name(box));

    /// <summary>Opens a search popup, narrows it with its filter box and picks the row showing the text.</summary>
    async Task<WebPage> Pick(WebPage page, string popup, string box, string text, IDictionary<string, string> values = null)
    {
        // The values are posted with the popup's search button, so fields typed before the popup
        // opens stay on the form.
        page = await B.Post(page, values, popup + "$PopupSearchButton");
        // The filter box posts itself as event target; then Row clicks the S button of the first
        // result row that shows the text.
        return await Row(await Filter(page, "SelectMindenSzTC$" + box, text), "SelectMindenSzTC$S", text);
    }

    /// <summary>The new client form from the list's New button filled in: name, birth place and date, status (its
    /// options follow the birth date), the required code lists and the TAJ number.</summary>
    async Task<WebPage> ClientForm(string vezNev, string utoNev, string szulIdo, string tipus, string taj)
    {
        // The new form comes from the list's New button, not from a direct URL.
        var page = await B.Post(await B.Get(Szemelyek), button: "SzBCButtonNew");
        // The names and the mother's name travel with the birth-place popup post, since Pick's
        // first post carries these values.
        page = await Pick(page, "SzulHelyPopupButtons", "TBTelepulesNev", "Abaliget", F("TBLblVezNev$TBLTextBox", vezNev,
            "TBLblUtoNev$TBLTextBox", utoNev, "TBLblAnyjaVezNev$TBLTextBox", "Nagy", "TBLblAnyjaUtoNev$TBLTextBox", "Mária"));
        // The birth date is posted before the status, so the status drop-down is rebuilt for this
        // date before a value is chosen in it.
        page = await Filter(page, "SzulIdoInputDate$InputDateTextBox", szulIdo);
        page = await Filter(page, "TipusIDDDDB$mainDropDownList", tipus);
        bool kiskoru = tipus == "1";    // a minor: single, incapable, in primary school, dependant
        // These fields are written straight into page.Fields without a postback. They reach the
        // server only with the next post, whether that is the address popup in Address or a direct
        // save.
        foreach (var (k, v) in F("NemeDDDB$mainDropDownList", "2", "CsaladiAllapotDDDB$mainDropDownList", kiskoru ? "6" : "3",
            "DDDBCselekvokepes$mainDropDownList", kiskoru ? "4" : "1", "VegzettsegDDDB$mainDropDownList", kiskoru ? "3" : "5",
            "GazdAktBesorolasDDDB$mainDropDownList", kiskoru ? "5" : "1", "TBLblTAJ$MTBLTextBox", taj)) page.Fields[page.Name(k)] = v;
        return page;
    }

    /// <summary>Adds the home the client lives in through the form's address popup.</summary>
    async Task<WebPage> Address(WebPage page)
    {
        // The address type is set through Filter because its drop-down posts back on change.
        page = await Filter(await B.Post(page, button: "NewCimButton"), "CimTipusIDDropDownDataBase$mainDropDownList", "2");
        page = await Pick(page, "CimTelPopupButtons", "TBTelepulesNev", "Abaliget");
        page = await Pick(page, "CimKozterPopupButtons", "TBKozteruletNev", "Arany János");
        page = await Pick(page, "CimKozterJellegPopupButtons", "TBMegnevezes", "utca");
        // The house number and the primary-address tick are posted together with the detail
        // panel's save; the tick is given under its full control name.
        return await B.Post(page, F("HazszamTextBoxLabel$TBLTextBox", "12", "ctl00$MainContent$ElsodlegesCheckBoxDB$myCheckBox", "on"), "ReszletesCimBPC$BPButtonSave");
    }

    /// <summary>
    /// Order matters: the form comes first, then the address, then the form's save, which returns
    /// to the client list on success.
    /// </summary>
    async Task<WebPage> NewClient(string vezNev, string utoNev, string szulIdo, string tipus, string taj) =>
        await B.Post(await Address(await ClientForm(vezNev, utoNev, szulIdo, tipus, taj)), button: "CsGyJUgyfelSzBC$SzBCButtonSave");

    [Fact]
    public async Task A_client_is_recorded_with_a_home_address_listed_and_renamed()
    {
        // Each test seeds the code tables itself and uses a fresh TAJ, so no test depends on
        // another's rows.
        await Setup();
        string taj = Taj();
        var page = await NewClient("Ábel", "Anna", "1990.05.06", "4", taj);
        // A successful save lands back on the list page.
        Assert.Contains("CsGyJUgyfel_Select.aspx", page.Url.AbsolutePath);
        page = await Filter(page, "CsGyJUgyfelSzTC$TBTAJSzam", taj);
        // Filtering by the fresh TAJ narrows the list. The row's cells read as one space-joined
        // string: name, birth date, mother's name, TAJ, then postcode, settlement, street and
        // house number.
        Assert.Contains($"Ábel Anna 1990.05.06 Nagy Mária {taj} 7678 Abaliget Arany János 12", page.Text);

        // E is the row's edit button, and the row is found by its TAJ.
        page = await Row(page, "CsGyJUgyfelSzTC$E", taj);
        Assert.Equal("Ábel", page["TBLblVezNev$TBLTextBox"]);
        // The edit form shows the street type, "utca", which the list row leaves out.
        Assert.Contains("7678 Abaliget Arany János utca 12", page.Text);
        // Only the given name changes; the rest of the form is posted as it was loaded.
        page = await B.Post(page, F("TBLblUtoNev$TBLTextBox", "Annamária"), "CsGyJUgyfelSzBC$SzBCButtonSave");
        page = await Filter(page, "CsGyJUgyfelSzTC$TBTAJSzam", taj);
        Assert.Contains($"Ábel Annamária 1990.05.06 Nagy Mária {taj}", page.Text);
    }

    [Fact]
    public async Task The_anonymous_client_list_shows_the_active_clients()
    {
        await Setup();
        string taj = Taj();
        // The client is saved through the full form; the anonymous list is then opened by URL with
        // no Iframe parameter.
        await NewClient("Ács", "Béla", "1985.02.03", "5", taj);
        var page = await B.Get(Dir + "CsGyJUgyfelAnonim.aspx?MODUL=3");
        Assert.Contains($"Ács Béla 1985.02.03 Nagy Mária {taj} 7678 Abaliget Arany János 12", page.Text);
    }

    /// <summary>A new family from the list's New button with the clients (found by TAJ) as members; saved, back on the list.</summary>
    async Task<WebPage> NewFamily(params string[] tajok)
    {
        // Each TAJ adds one member: a new-member panel, the member popup filtered by TAJ, then the
        // member panel's save. Only after all members does the family itself get saved, with
        // composition and room count.
        var page = await B.Post(await B.Get(Csaladok), button: "SzBCButtonNew");
        foreach (var taj in tajok)
        {
            page = await Pick(await B.Post(page, button: "NewCsaladtagBtn"), "UjCsaladTagPopupButtons", "TBTAJSzam", taj);
            page = await B.Post(page, button: "ReszletesCsaladtagBPC$BPButtonSave");
        }
        return await B.Post(page, F("DDDBCsaladiOsszetetel$mainDropDownList", "2", "TBLblSzobakSzama$TBLTextBox", "2"), "CsaladSzBC$SzBCButtonSave");
    }

    [Fact]
    public async Task A_family_is_recorded_from_two_clients_and_one_moves_out()
    {
        await Setup();
        // There are two fresh TAJ numbers, the mother and the child. The child has status 1, so
        // ClientForm chooses the minor's code-list values for her.
        string anya = Taj(), gyermek = Taj();
        await NewClient("Antal", "Éva", "1988.07.08", "4", anya);
        await NewClient("Antal", "Ádám", "2015.03.04", "1", gyermek);
        var page = await NewFamily(anya, gyermek);
        Assert.Contains("Csalad_Select.aspx", page.Url.AbsolutePath);
        // Each member row ends with the relation (anya, gyermek) and a living-together flag, Igen,
        // which is cleared below for the child.
        Assert.Contains("Antal Éva 1988.07.08 Nagy Mária 7678 Abaliget Arany János utca 12 anya Igen", page.Text);
        Assert.Contains("Antal Ádám 2015.03.04 Nagy Mária 7678 Abaliget Arany János utca 12 gyermek Igen", page.Text);

        // The family is opened from its list row, then the child's row is selected in the members
        // grid.
        page = await Row(page, "CsaladSzTC$E", "Antal Ádám");
        page = await Row(page, "CsaladTagokGridView", "Antal Ádám");
        // A browser omits an unticked box from the form, so the field is removed before the
        // postback that the box itself triggers.
        page.Fields.Remove(page.Name("ChkBxCsaladdalEl$myCheckBox"));
        page = await B.Post(page, eventTarget: page.Name("ChkBxCsaladdalEl$myCheckBox"));
        // With the box cleared, the reason for not living with the family is filled in before the
        // member save.
        page = await B.Post(page, F("TBLblNemACsaladdalElesOka$TBLTextBox", "kollégium"), "ReszletesCsaladtagBPC$BPButtonSave");
        // The family save returns to the list, where only the child's flag changes.
        page = await B.Post(page, button: "CsaladSzBC$SzBCButtonSave");
        Assert.Contains("Antal Ádám 2015.03.04 Nagy Mária 7678 Abaliget Arany János utca 12 gyermek Nem", page.Text);
        Assert.Contains("Antal Éva 1988.07.08 Nagy Mária 7678 Abaliget Arany János utca 12 anya Igen", page.Text);
    }

    [Fact]
    public async Task A_client_needs_one_home_address_and_a_valid_TAJ_number_of_their_own()
    {
        await Setup();
        string taj = Taj();
        await NewClient("Arató", "Ida", "1970.01.02", "5", taj);

        // The check digit is raised by one, modulo 10, so the number fails the check: 123456788
        // becomes 123456789, and a 9 would become 0.
        var page = await ClientForm("Arató", "Judit", "1972.03.04", "5", taj[..8] + (taj[8] - '0' + 1) % 10);
        page = await B.Post(page, button: "CsGyJUgyfelSzBC$SzBCButtonSave");
        // The first save has no address, and the address error is the one reported even though the
        // TAJ is wrong too.
        Assert.Equal("Pontosan egy életvitelszerűen használt cím kell!", Error(page));
        // After ErrorOKButton dismisses the error, the same form gets the address and is saved
        // again.
        page = await B.Post(await Address(await B.Post(page, button: "ErrorOKButton")), button: "CsGyJUgyfelSzBC$SzBCButtonSave");
        Assert.Equal("TAJ szám hiba!", Error(page));
        // The correct TAJ of the client saved above passes the check but is a duplicate.
        page = await B.Post(await B.Post(page, button: "ErrorOKButton"), F("TBLblTAJ$MTBLTextBox", taj), "CsGyJUgyfelSzBC$SzBCButtonSave");
        Assert.Equal("TAJ szám ismétlődés!", Error(page));
        await B.Post(page, button: "ErrorOKButton");
        // A fresh list filtered by the shared TAJ proves that only the first client was stored.
        page = await Filter(await B.Get(Szemelyek), "CsGyJUgyfelSzTC$TBTAJSzam", taj);
        Assert.Contains("Arató Ida", page.Text);
        Assert.DoesNotContain("Arató Judit", page.Text);
    }

    [Fact]
    public async Task A_family_needs_a_member_and_a_client_belongs_to_one_family()
    {
        await Setup();
        string taj = Taj();
        await NewClient("Apró", "Kata", "1979.09.10", "4", taj);
        var page = await B.Post(await B.Get(Csaladok), button: "SzBCButtonNew");
        // A family with a composition but no member is refused.
        page = await B.Post(page, F("DDDBCsaladiOsszetetel$mainDropDownList", "2"), "CsaladSzBC$SzBCButtonSave");
        Assert.Equal("Legalább egy családtag rögzítése kötelező", Error(page));
        await B.Post(page, button: "ErrorOKButton");

        await NewFamily(taj);
        // A second new family tries to take the same client. The refusal already appears at the
        // member save, before any family save.
        page = await B.Post(await B.Get(Csaladok), button: "SzBCButtonNew");
        page = await Pick(await B.Post(page, button: "NewCsaladtagBtn"), "UjCsaladTagPopupButtons", "TBTAJSzam", taj);
        page = await B.Post(page, button: "ReszletesCsaladtagBPC$BPButtonSave");
        Assert.Contains("Ez a személy már szerepel egy családban", page.Text);
    }

    [Fact]
    public async Task A_disadvantage_in_progress_without_dates_leaves_room_for_an_accepted_one()
    {
        await Setup();
        // The client form is never saved; both entries are added within the unsaved form and
        // checked on the page.
        var page = await ClientForm("Bakó", "Bence", "2014.04.05", "1", Taj());
        // The first entry, with state 2, is saved without any date range.
        page = await Filter(await B.Post(page, button: "BtnNew2H3H"), "DDDB2H3HAllapot$mainDropDownList", "2");
        page = await B.Post(page, button: "Reszletes2H3HBPC$BPButtonSave");
        page = await Filter(await B.Post(page, button: "BtnNew2H3H"), "DDDB2H3HAllapot$mainDropDownList", "1");
        // The second entry, with state 1, gets a 2024 range. The page must still answer 200 with
        // both entries listed.
        page = await B.Post(page, F("HHRange$InputDateTol", "2024.01.01", "HHRange$InputDateIg", "2024.12.31"), "Reszletes2H3HBPC$BPButtonSave");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        Assert.Contains("folyamatban", page.Text);
        Assert.Contains("elfogadva 2024.01.01 2024.12.31", page.Text);
        // The next review date is the day after the accepted range ends: 2024.12.31 plus one day.
        Assert.Equal("2025.01.01", page["ID2H3HKovFelulv$InputDateTextBox"]);
    }

    [Fact]
    public async Task A_client_coming_of_age_before_birth_is_not_saved()
    {
        await Setup();
        string taj = Taj();
        // The birth date is 17 years back from today, so the case holds whenever the test runs.
        var page = await Address(await ClientForm("Bárány", "Csilla", DateTime.Now.AddYears(-17).ToString("yyyy.MM.dd"), "1", taj));
        // A coming-of-age date 18 years back falls a year before the birth date, which the save
        // must refuse.
        page = await B.Post(page, F("NagykoruvaValasInputDate$InputDateTextBox", DateTime.Now.AddYears(-18).ToString("yyyy.MM.dd")), "CsGyJUgyfelSzBC$SzBCButtonSave");
        Assert.Equal("A 'Születési idő' nem lehet nagyobb mint a 'Nagykorúvá/önjogúvá válás'!", Error(page));
        await B.Post(page, button: "ErrorOKButton");
        // A fresh list filtered by TAJ shows that the client was not stored.
        page = await Filter(await B.Get(Szemelyek), "CsGyJUgyfelSzTC$TBTAJSzam", taj);
        Assert.DoesNotContain("Bárány Csilla", page.Text);
    }
}
