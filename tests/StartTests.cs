/*
 * Exercises login and the start page through the shared SiteFixture: the admin's menu, the cookies
 * set at login, a refused wrong password, and whether a forged Catalog cookie changes which
 * database is read. The tests reuse the fixture's logged-in client and its cookies, so any test
 * that alters them resets them before it ends.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

namespace synoro.Tests;

[Collection("Site")]
public class StartTests(SiteFixture site)
{
    /// <summary>
    /// Expected first-level menu texts; Assert.Equal compares the sequences item by item, so both
    /// order and count must match.
    /// </summary>
    static readonly string[] Modulok =
    [
        "Adminisztráció", "Napló", "Törzsadatok", "Család-és gyermekjólét szolgálat", "Család-és gyermekjólét központ",
        "Házi segítségnyújtás", "Szociális étkeztetés", "Pénzügy",
    ];

    [Fact]
    public async Task Admin_logs_in_and_sees_the_eight_modules_in_the_menu()
    {
        Assert.EndsWith("/Default.aspx", site.Home.Url.AbsolutePath);

        var page = await site.Client.Get("Default.aspx");
        Assert.EndsWith("/Default.aspx", page.Url.AbsolutePath);
        // the menu's first level (its items are ctl00_ctlNN_0l .. _7l; their sub-items _0_0l ...)
        var menu = Regex.Matches(page.Html, "<a [^>]*id=\"ctl00_ctl\\d+_\\d+l\">([^<]*)</a>").Select(m => m.Groups[1].Value.Trim());
        Assert.Equal(Modulok, menu);
        Assert.Contains("Kijelentkezés", page.Text);
    }

    [Fact]
    public void Login_sets_the_client_database_and_no_module_without_activation()
    {
        Assert.False(string.IsNullOrEmpty(site.LoginCookies["Catalog"]));
        Assert.Equal("0", site.LoginCookies["Lejart"]);
        // the seeded database has no BinData: none of the seven modules is activated
        Assert.Equal(string.Join("&", Enumerable.Range(1, 7).Select(i => $"Node{i}=0")), site.LoginCookies["AktivNode"]);
        Assert.Equal("True", site.LoginCookies["AdminVagy"]);
    }

    [Fact]
    public async Task Wrong_password_is_refused()
    {
        // A separate WebForms client, so the failed login leaves site.Client's session and cookies
        // untouched.
        var browser = new WebForms(site.BaseUri);
        var page = await browser.Login(SiteFixture.AdminUser, "Rossz123!");
        Assert.EndsWith("/Login.aspx", page.Url.AbsolutePath);
        Assert.Contains("Hibás felhasználónév vagy jelszó!", page.Text);
        Assert.Null(browser.Cookie("Catalog"));

        // With no Catalog cookie set, asking for the home page lands back on Login.aspx.
        var home = await browser.Get("Default.aspx");
        Assert.EndsWith("/Login.aspx", home.Url.AbsolutePath);
    }

    [Fact]
    public async Task A_Catalog_cookie_naming_another_database_still_opens_the_users_own()
    {
        // This list page first triggers creation of the client database, then shows which database
        // a request actually read.
        const string list = "Pages/Common/kodtarak/Allampolgarsag_Select.aspx?MODUL=2&Iframe=M101110";
        string own = site.LoginCookies["Catalog"];
        await site.Client.Get(list);   // the client database is made on first use
        // another office's database: a copy of the user's own with a citizenship of its own
        using (var con = site.OpenDatabase())
        using (var other = new SqliteConnection($"Data Source={Path.Combine(site.DataDir, "db", "masik_ugyfel.db")}"))
        {
            other.Open();
            // The copy has its citizenship table replaced by the single row 'norvég', so seeing
            // that row would prove the page read the other database.
            con.BackupDatabase(other);
            var cmd = other.CreateCommand();
            cmd.CommandText = "DELETE FROM SzeAllampolgarsag; INSERT INTO SzeAllampolgarsag (Megnevezes, Aktiv) VALUES ('norvég', 1)";
            cmd.ExecuteNonQuery();
        }
        site.Client.Cookies.Add(site.BaseUri, new Cookie("Catalog", "masik_ugyfel", "/"));
        try
        {
            var page = await site.Client.Get(list);
            Assert.Contains(own, page.Text);
            Assert.DoesNotContain("norvég", page.Text);
        }
        finally
        {
            // Runs even when an assertion fails, because site.Client is shared with the other
            // tests.
            site.Client.SetLicenceCookies(own);
        }
    }
}
