using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Xunit;

namespace synoro.Tests;

[Collection("Site")]
public class ForgalmiNaploTests(SiteFixture site)
{
    const string List = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Select.aspx?MODUL=3&Iframe=M1613";
    WebForms B => site.Client;
    static string Today => DateTime.Today.ToString("yyyy.MM.dd");

    /// <summary>The institution (szolgálat, központ) and a client, as their own pages would have recorded them.</summary>
    void Sql(string sql)
    {
        using var con = new SqliteConnection($"Data Source={Path.Combine(site.DataDir, "db", B.Cookie("Catalog") + ".db")}");
        con.Open();
        con.CreateCollation("CI", (a, b) => string.Compare(a, b, StringComparison.OrdinalIgnoreCase)); // the stand-in's text columns
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    async Task Client(string vez, string uto)
    {
        await B.Get(List); // the client database is made on its first use
        foreach (var m in new[] { "szolgalat", "kozpont" })
            Sql($"INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID, HSzVHRSz, Hazszam) SELECT 'CSGYJ {m}', '{m}', 1, 0, '1' " +
                $"WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = '{m}')");
        Sql($"INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, AnyjaVezNev, AnyjaUtoNev, TipusID) VALUES ('{vez}', '{uto}', '1980-05-01 00:00:00.000', 'Nagy', 'Mária', 3)");
    }

    static string Option(WebPage page, string ddl) =>
        Regex.Matches(Regex.Match(page.Html, "<select[^>]*" + ddl + ".*?</select>", RegexOptions.Singleline).Value, "value=\"([^\"]+)\"")[1].Groups[1].Value;

    Task<WebPage> Click(WebPage page, string row, string command) // a grid row's button (S = choose, E = edit) in the row showing the text
    {
        var tr = Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).FirstOrDefault(t => t.Value.Contains(row) && Regex.IsMatch(t.Value, "\\$" + command + "\\d+&#39;"))
            ?? throw new Exception($"no {command} row with {row}: {page.Text}");
        return B.Post(page, eventTarget: Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]*\\$" + command + "\\d+)&#39;").Groups[1].Value);
    }

    /// <summary>New entry from the list: person, client from the picker, one problem, one case handling, date; Save.</summary>
    async Task<WebPage> Record(string client)
    {
        var page = await B.Post(await B.Get(List), button: "SzBCButtonNew");
        page = await B.Post(page, new Dictionary<string, string> { ["EgyenCsaladDDDB$mainDropDownList"] = "1" }, eventTarget: page.Name("EgyenCsaladDDDB$mainDropDownList"));
        page = await B.Post(page, button: "UgyfelPopupButtons$PopupSearchButton");
        page = await B.Post(page, new Dictionary<string, string> { ["SelectMindenSzTC$TBTitulusNelkuliNev"] = client }, "SelectMindenSzTC$SzukitButtonFind");
        page = await Click(page, client, "S");
        foreach (var (button, ddl, save) in new[] { ("BtnNewProblema", "DDDBProblema", "ProblemaBPC$BPButtonSave"), ("BtnNewEsetkezeles", "DDDBEsetkezeles", "BPCEsetkezeles$BPButtonSave") })
        {
            page = await B.Post(page, button: button);
            var value = new Dictionary<string, string> { [ddl + "$mainDropDownList"] = Option(page, ddl) };
            page = await B.Post(await B.Post(page, value, eventTarget: page.Name(ddl + "$mainDropDownList")), value, save);
        }
        return await B.Post(page, new Dictionary<string, string> { ["InputDateForgBejDatum$InputDateTextBox"] = Today, ["RegiUjUgyfel$mainDropDownList"] = "1", ["TBLblRovidintezkedes$TBLTextBox"] = "Tájékoztatás" }, "SzBCButtonSave");
    }

    [Fact]
    public async Task A_contact_is_recorded_for_a_client_then_closed_and_listed()
    {
        await Client("Forgács", "Ferenc");
        var form = await B.Post(await B.Get(List), button: "SzBCButtonNew");
        Assert.Contains("Kötelező mező!", (await B.Post(form, new Dictionary<string, string> { ["InputDateForgBejDatum$InputDateTextBox"] = Today }, "SzBCButtonSave")).Text);

        var list = await Record("Forgács Ferenc");
        Assert.Contains("ForgalmiNaplo_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("Forgács Ferenc", list.Text);

        var page = await Click(await B.Get(List), "Forgács Ferenc", "E");
        await B.Post(page, new Dictionary<string, string> { ["InputDateZarasDatuma$InputDateTextBox"] = Today, ["TBLblMegszuntetesOka$TBLTextBox"] = "lezárva" }, "SzBCButtonSave");
        var row = Regex.Matches((await B.Get(List)).Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).First(t => t.Value.Contains("Forgács Ferenc")).Value;
        Assert.Equal(2, Regex.Matches(row, Regex.Escape(Today)).Count); // entry date and closing date
    }

    [Fact]
    public async Task An_entry_recorded_more_than_72_hours_ago_takes_no_new_problem()
    {
        await Client("Gál", "Gizella");
        await Record("Gál Gizella");
        static bool Disabled(WebPage p) => Regex.IsMatch(p.Html, "<input[^>]*BtnNewProblema\"[^>]*disabled");
        Assert.False(Disabled(await Click(await B.Get(List), "Gál Gizella", "E")));

        Sql("UPDATE CsGyJForgNaplo SET RogzitesDatuma = datetime('now', '-4 days') WHERE UgyfelId = (SELECT MAX(UgyfelID) FROM SzeUgyfel WHERE Vez_Nev = 'Gál')");
        Assert.True(Disabled(await Click(await B.Get(List), "Gál Gizella", "E")));
    }
}
