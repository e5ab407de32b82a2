/*
 * Drives the site's admin, log viewer and Account pages end to end through the fixture's shared
 * client. Each test issues GETs and WebForms postbacks, fills form fields by name with F, and
 * asserts on the returned page's flattened text, raw HTML, URL or status. Row finds a grid row by
 * its visible text and replays the __doPostBack call the browser would make, which is how most
 * tests reach edit and select modes. Some tests write rows straight into the SQLite files under
 * DataDir/db to set up data the pages then read. Tests in the "Site" collection share one client
 * and its databases, and each test creates users, roles and databases under its own names.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>Admin (client databases, roles, users, log settings, informs), the log viewer and the Account pages.</summary>
[Collection("Site")]
public class AdminTests(SiteFixture site)
{
    /// <summary>
    /// Admin page addresses relative to the site root, each with the MODUL and Iframe query values
    /// it is requested with here.
    /// </summary>
    const string DataBases = "Admin/aspnet_DataBases.aspx?MODUL=0&Iframe=M9010";
    const string RolesPage = "Admin/aspnet_Roles.aspx?MODUL=0&Iframe=M9011";
    const string UsersPage = "Admin/aspnet_Users.aspx?MODUL=0&Iframe=M9012";
    const string LogFields = "Admin/LogFieldsData.aspx?MODUL=0&Iframe=M9013";
    const string LogForms = "Admin/LogFormsData.aspx?MODUL=0&Iframe=M9014";

    /// <summary>
    /// B is the fixture's shared client, so every test here acts as the same signed-in user unless
    /// it makes its own WebForms.
    /// </summary>
    WebForms B => site.Client;
    /// <summary>
    /// The admin's client database name from the login cookies; it is also the row text Row looks
    /// for and the name of the SQLite file under DataDir/db.
    /// </summary>
    string Catalog => site.LoginCookies["Catalog"];


    /// <summary>Clicks a grid row's command (Edit, Select) as the browser does: the row is the one showing the text.</summary>
    Task<WebPage> Row(WebPage page, string grid, string command, string text)
    {
        // Singleline lets a row that spans several lines match, and the lazy .*? stops each match
        // at the first closing tag. The rows are scanned in page order and the first qualifying
        // one is used, so the text should single out one row.
        foreach (Match tr in Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
        {
            // Quotes in the rendered postback link are HTML-encoded as &#39;, so the pattern
            // matches them literally. For grid RolesGridView and command Select, a link calling
            // __doPostBack('ctl00$MainContent$RolesGridView','Select$2') yields target
            // ctl00$MainContent$RolesGridView and argument Select$2. The grid and command are
            // placed into the pattern unescaped, so they must be plain names.
            var m = Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]*\\$" + grid + ")&#39;,&#39;(" + command + "\\$\\d+)&#39;\\)");
            // The text is searched in the decoded row markup, tags included. Callers pass ">nagy<"
            // to match a whole cell rather than, say, part of an e-mail address, and "&" in the
            // text matches "&amp;" in the HTML.
            if (m.Success && WebUtility.HtmlDecode(tr.Value).Contains(text))
                return B.Post(page, eventTarget: m.Groups[1].Value, eventArgument: m.Groups[2].Value);
        }
        // Carrying the page text in the message shows in the test output what the page displayed
        // instead of the expected row.
        throw new Exception($"no {command} row with {text} in {grid}: {page.Text}");
    }


    /// <summary>
    /// Returns the page after Save: the refreshed list when the record was saved, or the form again
    /// when it was refused. Empty catalog or date strings are allowed so that the refusal can be
    /// tested.
    /// </summary>
    async Task<WebPage> NewDataBase(string name, string catalog, string lejar)
    {
        var page = await B.Post(await B.Get(DataBases), button: "BPButtonNew");
        return await B.Post(page, F("DataBaseNameTextBoxLabel$TBLTextBox", name, "CatalogTextBoxLabel$TBLTextBox", catalog,
            "LejarInputDate$InputDateTextBox", lejar, "ChangePasswdTextBoxLabel$TBLTextBox", "False"), "SzBCButtonSave");
    }

    [Fact]
    public async Task Client_databases_are_created_edited_and_listed()
    {
        // The first database only has to exist for the filter check at the end.
        await NewDataBase("Iroda A", "iroda_a", "2030.06.30");
        var page = await NewDataBase("Iroda B", "iroda_b", "2030.06.30");
        // Edit is found by catalog, and the loaded form must show the saved name.
        page = await Row(page, "DataBasesGridView", "Edit", "iroda_b");
        Assert.Equal("Iroda B", page["DataBaseNameTextBoxLabel$TBLTextBox"]);
        // Only the date is posted, so the name and catalog keep the values the edit form loaded.
        await B.Post(page, F("LejarInputDate$InputDateTextBox", "2031.01.31"), "SzBCButtonSave");

        page = await B.Get(DataBases);
        // The list text joins the name, catalog and date cells of a row with single spaces.
        Assert.Contains("Iroda A iroda_a 2030.06.30", page.Text);
        Assert.Contains("Iroda B iroda_b 2031.01.31", page.Text);
        // Posting with the filter control's own full name as event target replays the automatic
        // postback a change of that control makes; page.Name maps the short id to that name.
        page = await B.Post(page, F("SzuroControlCatalog", "iroda_b"), eventTarget: page.Name("SzuroControlCatalog"));
        Assert.DoesNotContain("iroda_a", page.Text);
    }

    [Fact]
    public async Task A_database_needs_a_catalog_and_is_deleted_only_without_users()
    {
        var page = await NewDataBase("Katalogus nelkul", "", "");
        // A Save button still present shows that the form came back instead of the list.
        Assert.Contains(page.Name("SzBCButtonSave"), page.Buttons.Keys);   // still the form: nothing saved
        page = await B.Post(page, button: "SzBCButtonCancel");
        Assert.DoesNotContain("Katalogus nelkul", page.Text);

        // This database holds the admin's own account, so deletion must be refused.
        page = await Row(page, "DataBasesGridView", "Edit", Catalog);      // the admin's database
        page = await B.Post(page, button: "SzBCButtonDelete");
        Assert.Equal("First delete all users from this database!", Error(page));

        // A database created here has no users, so Delete removes it.
        page = await Row(await NewDataBase("Torlendo", "torlendo", ""), "DataBasesGridView", "Edit", "torlendo");
        page = await B.Post(page, button: "SzBCButtonDelete");
        Assert.DoesNotContain("torlendo", page.Text);
    }

    [Fact]
    public async Task Roles_are_created_edited_and_deleted_when_no_user_has_them()
    {
        // The New form comes with the application id already filled in, and the test expects
        // exactly this value.
        var page = await B.Post(await B.Get(RolesPage), button: "BPButtonNew");
        Assert.Equal("5e1f0c2a-7d3b-4c11-9a6e-000000000001", page["ApplicationIdTextBoxLabel$TBLTextBox"]);
        // The empty form is posted, and its result is kept apart. The named role is then saved
        // from the original New form page, not from the refused one.
        var empty = await B.Post(page, button: "SzBCButtonSave");
        Assert.Contains(empty.Name("SzBCButtonSave"), empty.Buttons.Keys);   // a role needs its name
        page = await B.Post(page, F("RoleNameTextBoxLabel$TBLTextBox", "Ellenor", "DescriptionTextBoxLabel$TBLTextBox", "Olvas"), "SzBCButtonSave");
        page = await Row(page, "RolesGridView", "Select", "Ellenor");
        await B.Post(page, F("DescriptionTextBoxLabel$TBLTextBox", "Csak olvas"), "SzBCButtonSave");
        page = await B.Get(RolesPage);
        Assert.Contains("Csak olvas", page.Text);

        // The Admin role still has the admin user, so deletion is refused. Cancel then leaves the
        // edit form before the next row is chosen.
        page = await B.Post(await Row(page, "RolesGridView", "Select", "Admin"), button: "SzBCButtonDelete");
        Assert.Equal("First delete all users from this Role!", Error(page));
        page = await B.Post(page, button: "SzBCButtonCancel");
        page = await B.Post(await Row(page, "RolesGridView", "Select", "Ellenor"), button: "SzBCButtonDelete");
        Assert.DoesNotContain("Ellenor", page.Text);
    }

    /// <summary>
    /// A null role skips the roles sub-grid. Otherwise NewRoleButton opens it and selecting the row
    /// adds that role. The e-mail address is built from the user name.
    /// </summary>
    async Task<WebPage> NewUser(string name, string password, string password2, string role)
    {
        var page = await B.Post(await B.Get(UsersPage), button: "BPButtonNew");
        if (role != null)
            page = await Row(await B.Post(page, button: "NewRoleButton"), "RolesReszlGridView", "Select", role);
        return await B.Post(page, F("UserNameTextBoxLabel$TBLTextBox", name, "PasswordTextBoxLabel$TBLTextBox", password,
            "Password2TextBoxLabel$TBLTextBox", password2, "EmailTextBoxLabel$TBLTextBox", name + "@example.hu"), "SzBCButtonSave");
    }

    [Fact]
    public async Task A_user_is_created_with_a_role_and_a_client_database_and_logs_in()
    {
        var page = await B.Post(await B.Get(UsersPage), button: "BPButtonNew");
        // Adds the HSNY role from the roles sub-grid before the database is chosen.
        page = await Row(await B.Post(page, button: "NewRoleButton"), "RolesReszlGridView", "Select", "HSNY");
        // NewDataBaseButton opens the database part of the form, and PopupButton then shows the
        // popup that holds the frame.
        page = await B.Post(await B.Post(page, button: "NewDataBaseButton"), button: "DatabasesPopupWindow$PopupButton");
        // the popup's frame lists the client databases; one is chosen there, then OK
        var frame = await B.Get("Admin/" + WebUtility.HtmlDecode(Regex.Match(page.Html, "<iframe[^>]*src=\"([^\"]*)\"").Groups[1].Value));
        // The page returned by the frame's Select postback is not kept. The assert after OK shows
        // that the choice made in that request is what OK picks up.
        await Row(frame, "DataBasesGridView", "Select", Catalog);
        page = await B.Post(page, button: "DatabasesPopupWindow$OKButton");
        Assert.Equal(Catalog, page["DatabasesPopupWindow$TargetNameTextBoxLabel$TBLTextBox"]);
        // The database part has its own Save, posted before the user form's main Save.
        page = await B.Post(page, button: "DatabasesReszlBPC$BPButtonSave");
        await B.Post(page, F("UserNameTextBoxLabel$TBLTextBox", "kovacs", "PasswordTextBoxLabel$TBLTextBox", "Jelszo1!",
            "Password2TextBoxLabel$TBLTextBox", "Jelszo1!", "EmailTextBoxLabel$TBLTextBox", "kovacs@example.hu"), "SzBCButtonSave");

        page = await B.Get(UsersPage);
        // The list row joins user name, role and catalog with single spaces.
        Assert.Contains($"kovacs HSNY {Catalog}", page.Text);
        // A fresh client with no cookies signs in as the new user, and landing on Default.aspx
        // shows that the account works.
        var home = await new WebForms(site.BaseUri).Login("kovacs", "Jelszo1!");
        Assert.EndsWith("/Default.aspx", home.Url.AbsolutePath);
    }

    [Fact]
    public async Task A_user_needs_matching_passwords_is_locked_out_and_deleted_only_without_roles()
    {
        // Passwords that differ are refused with an error, and no role is added.
        var page = await NewUser("szabo", "Jelszo1!", "Jelszo2!", null);
        Assert.Equal("Password error!", Error(page));
        await B.Post(page, button: "SzBCButtonCancel");
        await NewUser("nagy", "Jelszo1!", "Jelszo1!", "Naplo");

        page = await Row(await B.Get(UsersPage), "UsersGridView", "Select", ">nagy<");
        // The user still has the Naplo role, so Delete is refused.
        Assert.Equal("First delete user from all Role!", Error(await B.Post(page, button: "SzBCButtonDelete")));
        // The lockout check box is posted under its full control name with the value a checked box
        // sends.
        await B.Post(page, F("ctl00$MainContent$IsLockedOutCheckBoxDB$myCheckBox", "on"), "SzBCButtonSave");
        var browser = new WebForms(site.BaseUri);
        // A locked-out account gets the same wrong-credentials message as a bad password.
        Assert.Contains("Hibás felhasználónév vagy jelszó!", (await browser.Login("nagy", "Jelszo1!")).Text);

        page = await Row(await B.Get(UsersPage), "UsersGridView", "Select", ">nagy<");
        // Selecting a row in the user's own roles grid removes that role, as the successful Delete
        // after the Save shows.
        page = await Row(page, "RolesGridView", "Select", "Naplo");           // the role taken away
        await B.Post(page, button: "SzBCButtonSave");
        page = await Row(await B.Get(UsersPage), "UsersGridView", "Select", ">nagy<");
        page = await B.Post(page, button: "SzBCButtonDelete");
        Assert.DoesNotContain(">nagy<", page.Html);
        // The user refused at the start was never saved.
        Assert.DoesNotContain("szabo", page.Text);
    }

    [Fact]
    public async Task Two_roles_are_taken_from_a_user_one_after_the_other_and_he_is_deleted()
    {
        var page = await B.Post(await B.Get(UsersPage), button: "BPButtonNew");
        // Each role needs its own trip through NewRoleButton and the roles sub-grid, and every
        // step carries the page returned by the one before.
        foreach (var role in new[] { "HSNY", "Naplo" })
            page = await Row(await B.Post(page, button: "NewRoleButton"), "RolesReszlGridView", "Select", role);
        await B.Post(page, F("UserNameTextBoxLabel$TBLTextBox", "kettes", "PasswordTextBoxLabel$TBLTextBox", "Jelszo1!",
            "Password2TextBoxLabel$TBLTextBox", "Jelszo1!", "EmailTextBoxLabel$TBLTextBox", "kettes@example.hu"), "SzBCButtonSave");

        page = await Row(await B.Get(UsersPage), "UsersGridView", "Select", ">kettes<");
        // Both roles are taken away on the same page, one postback after the other, before a
        // single Save. The status check shows the second removal still returns a normal page.
        page = await Row(page, "RolesGridView", "Select", "HSNY");
        page = await Row(page, "RolesGridView", "Select", "Naplo");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        await B.Post(page, button: "SzBCButtonSave");
        page = await Row(await B.Get(UsersPage), "UsersGridView", "Select", ">kettes<");
        page = await B.Post(page, button: "SzBCButtonDelete");
        Assert.DoesNotContain(">kettes<", page.Html);
    }

    [Fact]
    public async Task The_membership_users_page_creates_a_user_in_roles_and_refuses_a_taken_name()
    {
        var page = await B.Get("Admin/Users.aspx");
        // Finds the check box in the row whose cell holds exactly the role name, and returns the
        // input's full name so that "on" can be posted for it.
        string Box(WebPage p, string role) => Regex.Match(p.Html, "<td>" + role + "</td><td><input[^>]*name=\"([^\"]*chkRow)\"").Groups[1].Value;
        // The same values, check box name included, are posted again on a fresh page further down.
        var user = F("userNameInput", "toth", "passwordInputPassword", "Jelszo1!", "confirmInputPassword", "Jelszo1!",
            "emailInputEmail", "toth@example.hu", Box(page, "SzocEtk"), "on");
        // SaveButton creates the user, and UpdateUseresButton then applies the checked roles. The
        // list row then shows name, e-mail and role.
        page = await B.Post(await B.Post(page, user, "SaveButton"), button: "UpdateUseresButton");
        Assert.Contains("toth toth@example.hu SzocEtk", page.Text);

        page = await B.Post(await B.Get("Admin/Users.aspx"), user, "SaveButton");
        // A second user with the same name brings up the danger alert.
        Assert.Matches("id=\"[^\"]*userCheckAlert\" class=\"alert alert-danger\"", page.Html);
    }

    [Fact]
    public async Task The_users_list_filters_by_name()
    {
        var page = await B.Get("Admin/aspnet_Users_Select.aspx?MODUL=0&Iframe=M9016");
        // The admin's roles appear comma-separated in one cell, followed by the catalog.
        Assert.Contains("admin Admin,Naplo,User,Szolgalat,Kozpont,HSNY,SzocEtk,Penzugy " + Catalog, page.Text);
        // A name that matches no one removes the admin row from the list.
        page = await B.Post(page, F("TBUserName", "senki"), "SzukitButtonFind");
        Assert.DoesNotContain("admin Admin", page.Text);
    }

    [Fact]
    public async Task Log_settings_name_the_forms_and_fields_that_are_logged()
    {
        var page = await B.Get(LogForms);
        // Each form record is made by New followed by Save. The page returned by one Save is used
        // for the next New.
        foreach (var (menu, caption) in new[] { ("131013", "Elutasitas oka"), ("1313", "Haztartas") })
            page = await B.Post(await B.Post(page, button: "BPButtonNew"), F("MenuIDTextBoxLabel$TBLTextBox", menu,
                "FormCaptionTextBoxLabel$TBLTextBox", caption, "RekordAzonositoTextBoxLabel$TBLTextBox", "Nev",
                "ctl00$MainContent$ToLogCheckBoxDB$myCheckBox", "on"), "SzBCButtonSave");
        page = await Row(page, "LogFormsGridView", "Edit", "Haztartas");
        // A browser sends nothing for an unchecked box, so removing the field from the posted
        // values is how the box is cleared.
        page.Fields.Remove("ctl00$MainContent$ToLogCheckBoxDB$myCheckBox");   // not logged any more
        await B.Post(page, F("FormCaptionTextBoxLabel$TBLTextBox", "Haztartasok"), "SzBCButtonSave");
        page = await B.Get(LogForms);
        Assert.Contains("131013 Elutasitas oka Nev", page.Text);
        Assert.Contains("1313 Haztartasok Nev", page.Text);
        // The negative lookahead checks that the ToLog input in the renamed form's row has no
        // checked attribute.
        Assert.Matches("<td[^>]*>Haztartasok</td><td[^>]*>Nev</td><td[^>]*><span[^>]*><input(?![^>]*checked)", page.Html);

        page = await B.Get(LogFields);
        foreach (var (field, type) in new[] { ("EtkElutindok", "S"), ("Aktiv", "B") })
            page = await B.Post(await B.Post(page, button: "BPButtonNew"), F("MenuIDTextBoxLabel$TBLTextBox", "131013",
                "TableNameTextBoxLabel$TBLTextBox", "Main", "FieldNameTextBoxLabel$TBLTextBox", field, "FieldCaptionTextBoxLabel$TBLTextBox", field,
                "FieldTypeTextBoxLabel$TBLTextBox", type, "ctl00$MainContent$ToLogCheckBoxDB$myCheckBox", "on"), "SzBCButtonSave");
        page = await B.Get(LogFields);
        // The list shows Aktiv before EtkElutindok, although Aktiv was added second.
        Assert.Contains("131013 Main Aktiv Aktiv B 131013 Main EtkElutindok EtkElutindok S", page.Text);
    }

    /// <summary>A log entry as NewLog.Write_Log of a module's page writes it.</summary>
    void WriteLog(int modul, string user, string caption, int eventType, string field, string oldValue, string newValue)
    {
        // Writes to the client database file directly, the same file the pages use for this
        // catalog.
        using var con = new SqliteConnection($"Data Source={Path.Combine(site.DataDir, "db", Catalog + ".db")}");
        con.Open();
        var cmd = con.CreateCommand();
        // LogDate is a fixed value.
        cmd.CommandText = "INSERT INTO Log (ModulID,MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito)" +
            " VALUES ($m,1,$u,'2099-01-01 10:00:00.000',$c,$t,$e,$r)";
        cmd.Parameters.AddWithValue("$m", modul);
        cmd.Parameters.AddWithValue("$u", user);
        cmd.Parameters.AddWithValue("$c", caption);
        cmd.Parameters.AddWithValue("$t", eventType);
        // The Event is an XML text with one element per field, holding its caption and its old and
        // new values. The values go in unescaped, so they must not contain markup characters.
        cmd.Parameters.AddWithValue("$e", $"<LogText>\n<{field}>\n<caption>{field}</caption>\n<oldValue>{oldValue}</oldValue>\n<newValue>{newValue}</newValue>\n</{field}>\n</LogText>\n");
        // This is the text the viewer's list shows. For field Megnevezes with new value "Uj ok" it
        // is "Megnevezes: Uj ok", the text Row looks for further down.
        cmd.Parameters.AddWithValue("$r", field + ": " + newValue);
        cmd.ExecuteNonQuery();
    }

    [Fact]
    public async Task The_log_viewer_lists_a_modules_entries_and_shows_what_changed()
    {
        // Event type 0 is listed as Javítás here, and 1 as Törlés further down.
        WriteLog(6, "admin", "Szocialis etkeztetes", 0, "Megnevezes", "Regi ok", "Uj ok");
        WriteLog(5, "admin", "Hazi segitsegnyujtas", 1, "Nev", "Kiss Anna", "");
        // MODUL=6 lists only entries whose ModulID is 6, so the entry written for module 5 is
        // absent.
        var page = await B.Get("Pages/Naplo/LogViewer.aspx?Iframe=M1319&MODUL=6");
        Assert.Contains("admin Javítás Megnevezes: Uj ok Szocialis etkeztetes", page.Text);
        Assert.DoesNotContain("Hazi segitsegnyujtas", page.Text);
        // Edit on the entry opens its detail, which shows the old and new value from the Event
        // XML.
        page = await Row(page, "LogViewerGridView", "Edit", "Megnevezes: Uj ok");
        Assert.Contains("Megnevezes Régi érték: Regi ok Új érték: Uj ok", page.Text);

        WriteLog(4, "admin", "Kozpont", 1, "Ugyfel", "Teszt Elek", "Torolve");
        page = await B.Get("Pages/Naplo/LogViewer_Select.aspx?Iframe=M1120&MODUL=4");
        Assert.Contains("admin Törlés Ugyfel: Torolve Kozpont", page.Text);
        // This button on the select page shows the detail of the entry written just before.
        page = await B.Post(page, button: "LogViewerSzTC$E0");
        Assert.Contains("Ugyfel Régi érték: Teszt Elek Új érték: Torolve", page.Text);
        // VegeButton closes the detail and stays on the select page.
        page = await B.Post(page, button: "VegeButton");
        Assert.Contains("LogViewer_Select.aspx", page.Url.AbsolutePath);
    }

    [Fact]
    public async Task A_kitchens_new_name_with_an_ampersand_is_logged_and_shown_in_the_log_viewer()
    {
        const string kitchens = "Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezFozoKonyha_Select.aspx?MODUL=6&Iframe=M131012";
        const string viewer = "Pages/Naplo/LogViewer.aspx?Iframe=M1319&MODUL=6";
        await B.Get(viewer);   // the client database is made on first use
        using (var con = site.OpenDatabase())
        {
            // The LogForms and LogField rows turn on logging of KonyhaNeve for menu 131012 under
            // the caption "Konyha neve". The town is inserted only if missing, and the kitchen
            // takes the lowest id of that town.
            var cmd = con.CreateCommand();   // the kitchen's name logged, as Log settings record it; a kitchen to rename
            cmd.CommandText = "INSERT INTO LogForms (MenuID, FormCaption, ToLog, RekordAzonosito) VALUES (131012, 'Fozokonyha', 1, 'KonyhaNeve');" +
                "INSERT INTO LogField (MenuID, TableName, FieldName, FieldCaption, ToLog, FieldType) VALUES (131012, 'Main', 'KonyhaNeve', 'Konyha neve', 1, 'S');" +
                "INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Szeged', '6720' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Szeged');" +
                "INSERT INTO EtkezFozoKonyha (KonyhaNeve, TelepulesID, Hazszam, HSzVHRSz, Aktiv, okolts, dietokolts)" +
                " SELECT 'Zold es Tarsa konyha', MIN(TelepulesID), '2', 0, 0, 800, 900 FROM CimTelepules WHERE TelepulesNev = 'Szeged'";
            cmd.ExecuteNonQuery();
        }
        var page = await B.Get(kitchens);
        // The kitchen's row is found in the list, and the button whose name ends in $E and a
        // number within that row opens its edit form.
        var row = Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(m => m.Value.Contains("Zold es Tarsa konyha")).Value;
        page = await B.Post(page, button: Regex.Match(row, "name=\"([^\"]*\\$E\\d+)\"").Groups[1].Value);
        // The new name holds an ampersand, which the log entry and the viewer must keep as it was
        // typed.
        await B.Post(page, F("FozoKonyhaTextBoxLabel$TBLTextBox", "Zold & Tarsa konyha"), "SzBCButtonSave");

        // Row decodes the HTML, so the ampersand in the searched text matches the encoded one on
        // the page.
        page = await Row(await B.Get(viewer), "LogViewerGridView", "Edit", "Konyha neve: Zold & Tarsa konyha");
        Assert.Contains("Konyha neve Régi érték: Zold es Tarsa konyha Új érték: Zold & Tarsa konyha", page.Text);
    }

    [Fact]
    public async Task Informs_decodes_the_databases_activation_and_stops_where_there_is_none()
    {
        // the page decodes BinData as it stands: a database with no activation record (no key is made) gives no page
        var page = await B.Get("Admin/InformsData.aspx?MODUL=0&Iframe=M9015");
        // The assert expects a server error status with the exception type name in the response
        // body.
        Assert.Equal(HttpStatusCode.InternalServerError, page.Status);
        Assert.Contains("InvalidCastException", page.Text);
    }

    [Fact]
    public async Task Account_pages_run_for_a_user_the_site_knows()
    {
        var page = await B.Get("Account/AddPhoneNumber.aspx");
        // The button is taken as the first one inside the page's main content.
        page = await B.Post(page, F("PhoneNumber", "+36 30 123 4567"), page.Buttons.Keys.First(k => k.StartsWith("ctl00$MainContent$")));
        // The redirect carries the number URL-encoded: "+" becomes %2b and spaces become "+".
        Assert.Equal("/Account/VerifyPhoneNumber?PhoneNumber=%2b36+30+123+4567", page.Url.PathAndQuery);

        page = await B.Get("Account/ForgotPassword.aspx");
        string send = page.Buttons.Keys.First(k => k.StartsWith("ctl00$MainContent$"));
        // A known user name gets the "check your mail" message, and an unknown one gets the error.
        Assert.Contains("Kérjük, nézze meg a leveleit", (await B.Post(page, F("Email", "admin"), send)).Text);
        Assert.Contains("The user either does not exist or is not confirmed.", (await B.Post(page, F("Email", "senki"), send)).Text);
        // A made-up confirmation code for this user id gives the error page.
        Assert.Contains("Hiba történt.", (await B.Get("Account/Confirm.aspx?code=123456&userId=5e1f0c2a-7d3b-4c11-9a6e-000000000201")).Text);
        Assert.Contains("Ez a fiók zárolva van", (await B.Get("Account/Lockout.aspx")).Text);
    }

    [Fact]
    public async Task An_employee_is_linked_to_a_user()
    {
        await B.Get("Admin/SetCsGyJDolgozo.aspx?MODUL=0");   // the client database is made on first use
        using (var con = new SqliteConnection($"Data Source={Path.Combine(site.DataDir, "db", Catalog + ".db")}"))
        {
            con.Open();
            var cmd = con.CreateCommand();
            // The two employees differ in SzolgVagyKp, 1 and 2, so the edit form's dropdown shows
            // which row was loaded.
            cmd.CommandText = "INSERT INTO Dolgozo (DolgozoNev, Aktiv, rontott, SzolgVagyKp) VALUES ('Abai Kata',1,0,1),('Abai Lili',1,0,2)";
            cmd.ExecuteNonQuery();
        }
        var page = await Row(await B.Get("Admin/SetCsGyJDolgozo.aspx?MODUL=0"), "DolgozoGridView", "Edit", "Abai Lili");
        Assert.Equal("2", page["SzolgVagyKpDDB$mainDropDownList"]);
        page = await B.Post(page, F("UserNameTextBoxLabel$TBLTextBox", "lili"), "SzBCButtonSave");
        // \s+ allows for the empty user cell of the unlinked row between the two names.
        Assert.Matches("Abai Kata\\s+Abai Lili lili", page.Text);   // Kata is linked to no one
    }

    // ---- password change, phone verification, the signed-out Account pages ----

    [Fact]
    public async Task A_user_changes_his_password_and_logs_in_with_it()
    {
        var users = await B.Get("Admin/Users.aspx");
        // Picks the check box of the Szolgalat role row on the membership users page.
        string szolgalat = Regex.Match(users.Html, "<td>Szolgalat</td><td><input[^>]*name=\"([^\"]*chkRow)\"").Groups[1].Value;
        await B.Post(await B.Post(users, F("userNameInput", "jelszavas", "passwordInputPassword", "Jelszo1!", "confirmInputPassword", "Jelszo1!",
            "emailInputEmail", "jelszavas@example.hu", szolgalat, "on"), "SaveButton"), button: "UpdateUseresButton");
        using (var con = new SqliteConnection($"Data Source={Path.Combine(site.DataDir, "db", "SynoroMain.db")}"))
        {
            con.Open();
            // Registers the CI collation, compared case-insensitively. SQLite needs it on this
            // connection before any comparison that uses it.
            con.CreateCollation("CI", (a, b) => string.Compare(a, b, StringComparison.OrdinalIgnoreCase));
            var cmd = con.CreateCommand();   // the user's client database, as Admin/aspnet_Users gives it
            // Links the new user to the database with DataBaseID 1. The user keeps the role given
            // above.
            cmd.CommandText = "INSERT INTO aspnet_UsersInDataBases (UserId, DataBaseID) SELECT UserId, 1 FROM aspnet_Users WHERE UserName = 'jelszavas'";
            cmd.ExecuteNonQuery();
        }
        var user = new WebForms(site.BaseUri);
        await user.Login("jelszavas", "Jelszo1!");
        // Prefix of the full names of the controls nested inside the ChangePassword control.
        const string X = "ctl00$MainContent$JelszoChangePassword$ChangePasswordContainerID$";
        var page = await user.Get("Pages/Common/ChangePasswd.aspx?MODUL=2&Iframe=M1012");
        var values = F(X + "CurrentPassword", "Jelszo1!", X + "NewPassword", "Masik-jelszo2", X + "ConfirmNewPassword", "Masik-jelszo3");
        // Confirmation that differs from the new password is refused. The same values are then
        // corrected and posted again from the same page.
        Assert.Contains("A két új jelszó nem egyezik.", (await user.Post(page, values, X + "ChangePasswordPushButton")).Text);
        values[X + "ConfirmNewPassword"] = "Masik-jelszo2";
        Assert.Contains("A jelszó megváltozott.", (await user.Post(page, values, X + "ChangePasswordPushButton")).Text);

        // After the change the old password fails and the new one signs in. Each try uses a fresh
        // client.
        Assert.Contains("Hibás felhasználónév vagy jelszó!", (await new WebForms(site.BaseUri).Login("jelszavas", "Jelszo1!")).Text);
        Assert.EndsWith("/Default.aspx", (await new WebForms(site.BaseUri).Login("jelszavas", "Masik-jelszo2")).Url.AbsolutePath);
    }

    [Fact]
    public async Task A_phone_number_is_verified_with_the_code_the_sms_stand_in_logged()
    {
        var page = await B.Get("Account/AddPhoneNumber.aspx");
        page = await B.Post(page, F("PhoneNumber", "+36 70 555 0101"), page.Buttons.Keys.First(k => k.StartsWith("ctl00$MainContent$")));
        string send = page.Buttons.Keys.First(k => k.StartsWith("ctl00$MainContent$"));
        // A wrong code is refused first.
        Assert.Contains("Hibás kód.", (await B.Post(page, F("Code", "1234567"), send)).Text);
        // The sent code is read from the site's log. Last() takes the newest message for this
        // number, so codes logged earlier for it are passed over.
        string code = Regex.Matches(File.ReadAllText(Path.Combine(site.DataDir, "logs", "mono.log")),
            "SMS to \\+36 70 555 0101: Your security code is (\\d{6})").Last().Groups[1].Value;
        Assert.Contains("A telefonszám (+36 70 555 0101) megerősítve.", (await B.Post(page, F("Code", code), send)).Text);
    }

    [Fact]
    public async Task The_account_pages_meant_for_a_signed_out_user_open_without_a_login()
    {
        // A client that never signed in.
        var anonymous = new WebForms(site.BaseUri);
        Assert.Contains("Elfelejtett jelszó E-mail:", (await anonymous.Get("Account/ForgotPassword.aspx")).Text);
        Assert.Contains("Hiba történt.", (await anonymous.Get("Account/Confirm.aspx?code=1&userId=5e1f0c2a-7d3b-4c11-9a6e-000000000201")).Text);
        Assert.Contains("Ez a fiók zárolva van", (await anonymous.Get("Account/Lockout.aspx")).Text);
        // Unlike the Account pages, the password change page sends a signed-out client to
        // Login.aspx.
        Assert.EndsWith("/Login.aspx", (await anonymous.Get("Pages/Common/ChangePasswd.aspx?MODUL=2&Iframe=M1012")).Url.AbsolutePath);
    }
}
