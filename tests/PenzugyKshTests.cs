using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace synoro.Tests;

[Collection("Site")]
public class PenzugyKshTests(SiteFixture site)
{
    const string Penzugy = "Pages/Alapszolgaltatasok/Penzugy/";

    [Fact]
    public async Task Arrears_are_listed_and_exported_from_the_finance_menu()
    {
        var list = await site.Client.Get(Penzugy + "Kesedelmek.aspx?MODUL=7&Iframe=M1411");
        Assert.Equal(System.Net.HttpStatusCode.OK, list.Status);
        Assert.Contains("Késedelmek nyilvántartása", list.Text);
        var page = await site.Client.Get(Penzugy + "PuKesedelmek.aspx?MODUL=7&Iframe=M1413");
        var xlsx = await site.Client.Post(page, button: "ListButton");
        Assert.StartsWith("PK", xlsx.Html);
    }

    [Fact]
    public async Task Monthly_statement_needs_a_month()
    {
        var page = await site.Client.Get(Penzugy + "HaviKimut.aspx");
        var again = await site.Client.Post(page, button: "ListButton");
        Assert.Contains("Havi kimutatás", again.Text);
        var xlsx = await site.Client.Post(page, new Dictionary<string, string> { ["TargyHoSelMonth$SelMonthTextBox"] = "2024. 03." }, "ListButton");
        Assert.StartsWith("PK", xlsx.Html);
    }

    [Fact]
    public async Task Ksh_1696_sheet_offers_the_service_and_centre_tables()
    {
        var szolg = await site.Client.Get("Pages/Alapszolgaltatasok/KSH/csalgyjKSH.aspx?TIPUS=1&Iframe=M161817");
        Assert.Contains("1.14 A szolgálatnál ellátott bántalmazott", szolg.Text);
        var kozp = await site.Client.Get("Pages/Alapszolgaltatasok/KSH/csalgyjKSH.aspx?TIPUS=2&Iframe=M111614");
        Assert.Contains("2.9 Az észlelő - és jelzőrendszer", kozp.Text);
        Assert.DoesNotContain("Hibalista", kozp.Text);
    }

    [Fact]
    public async Task Ksh_1207_sends_to_the_settings_first_when_they_are_missing()
    {
        var page = await site.Client.Get("Pages/Alapszolgaltatasok/KSH/szocetkKSH.aspx?Iframe=M1318");
        Assert.Contains("ToltsdKi.aspx", page.Url.AbsolutePath);
    }
}
