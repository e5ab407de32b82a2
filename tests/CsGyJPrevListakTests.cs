using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Xunit;

namespace synoro.Tests;

/// <summary>CsGyJ prevention services, holiday meals and their lists (issue 10).</summary>
[Collection("Site")]
public class CsGyJPrevListakTests(SiteFixture site)
{
    const string Dir = "Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/";
    const string Prev = Dir + "PrevenciosEsEgyebSzolg_Select.aspx?MODUL=3&Iframe=M1615";
    const string Szun = Dir + "SzunideiEtkeztetes_Select.aspx?MODUL=3&Iframe=M1616";
    WebForms B => site.Client;


    /// <summary>What the institution and client pages would have recorded: the service's seat, a child with an address, a staff member.</summary>
    async Task Seed()
    {
        await B.Get(Szun);                                                  // the client database comes with the first page
        using var con = new SqliteConnection($"Data Source={Path.Combine(site.DataDir, "db", site.LoginCookies["Catalog"] + ".db")}");
        con.Open();
        con.CreateCollation("CI", (a, b) => string.Compare(a, b, System.StringComparison.OrdinalIgnoreCase));   // the stand-in's text collation
        var cmd = con.CreateCommand();
        cmd.CommandText = @"INSERT INTO CimTelepules (TelepulesNev, IrSzam) SELECT 'Prevfalva', '7999' WHERE NOT EXISTS (SELECT 1 FROM CimTelepules WHERE TelepulesNev = 'Prevfalva');
INSERT INTO Intezmeny (IntezmenyNeve, ModulAzon, TelepulesID) SELECT 'CSGYSZ', 'szolgalat', (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Prevfalva')
  WHERE NOT EXISTS (SELECT 1 FROM Intezmeny WHERE ModulAzon = 'szolgalat');
INSERT INTO SzeUgyfel (Vez_Nev, Uto_Nev, SzulIdo, TipusID, Aktiv, AnyjaVezNev, AnyjaUtoNev) SELECT 'Prevkiss', 'Anna', '2012-03-04', 1, 1, 'Nagy', 'Éva'
  WHERE NOT EXISTS (SELECT 1 FROM SzeUgyfel WHERE Vez_Nev = 'Prevkiss');
INSERT INTO SzeUgyfelCim (UgyfelID, TelepulesID, Elsodleges, Rontott) SELECT (SELECT UgyfelID FROM SzeUgyfel WHERE Vez_Nev = 'Prevkiss'),
  (SELECT TelepulesID FROM CimTelepules WHERE TelepulesNev = 'Prevfalva'), 1, 0
  WHERE NOT EXISTS (SELECT 1 FROM SzeUgyfelCim C JOIN SzeUgyfel U ON U.UgyfelID = C.UgyfelID WHERE U.Vez_Nev = 'Prevkiss');
INSERT INTO Dolgozo (DolgozoNev, Aktiv, SzolgVagyKp) SELECT 'Prevvarga Júlia', 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Dolgozo WHERE DolgozoNev = 'Prevvarga Júlia');";
        cmd.ExecuteNonQuery();
    }

    /// <summary>Opens a popup search, narrows it to the name and picks the first row.</summary>
    async Task<WebPage> Pick(WebPage page, string popupButtons, string filterField, string name)
    {
        page = await B.Post(page, button: popupButtons + "$PopupSearchButton");
        page = await B.Post(page, new Dictionary<string, string> { ["SelectMindenSzTC$" + filterField] = name }, "SelectMindenSzTC$SzukitButtonFind");
        return await B.Post(page, eventTarget: page.Name("SelectMindenSzTC$S0"));
    }

    async Task<WebPage> NewPrevention(bool withParticipant)
    {
        await Seed();
        var form = await B.Post(await B.Get(Prev), button: "SzBCButtonNew");
        Assert.Contains("PrevenciosEsEgyebSzolg_Insert.aspx", form.Url.AbsolutePath);
        if (withParticipant)
        {
            form = await B.Post(form, button: "BtnAddResztvevo");
            form.Fields.Remove(form.Name("ChkBxEllatott$myCheckBox"));        // not from the traffic log: a client
            form = await B.Post(form, eventTarget: form.Name("ChkBxEllatott$myCheckBox"));
            form = await Pick(form, "UgyfelPopupButtons", "TBTitulusNelkuliNev", "Prevkiss Anna");
            form = await B.Post(form, button: "BPCResztvevo$BPButtonSave");
        }
        form = await B.Post(form, button: "BtnAddFelelos");
        form = await Pick(form, "FelelosPopupButtons", "TBDolgozoNeveTit", "Prevvarga");
        return await B.Post(form, button: "BPCFelelos$BPButtonSave");
    }

    static Dictionary<string, string> Service(string name) => new()
    {
        ["TBLblMegnevezes$TBLTextBox"] = name, ["PrevSzolgIdoRange$InputDateTol"] = "2026.03.02",
        ["PrevSzolgIdoRange$InputDateIg"] = "2026.03.20", ["PrevSzolgTipusIdDDDB$mainDropDownList"] = "2",
    };

    [Fact]
    public async Task Prevention_service_with_participant_and_staff_is_saved_listed_and_exported()
    {
        var form = await NewPrevention(true);
        Assert.Contains("Prevkiss Anna", form.Text);
        Assert.Contains("Prevvarga Júlia", form.Text);
        var list = await B.Post(form, Service("Prevenciós szülői klub"), "PrevenciosEsEgyebSzolgSzBC$SzBCButtonSave");
        Assert.Contains("PrevenciosEsEgyebSzolg_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("Prevenciós szülői klub 2026.03.02 2026.03.20 Klub", list.Text);

        var lst = await B.Get(Dir + "Listak/PrevStatLst.aspx?MODUL=3&Iframe=M161816");
        var xlsx = await B.Post(lst, new Dictionary<string, string> { ["IdoszakRange$InputDateTol"] = "2026.01.01", ["IdoszakRange$InputDateIg"] = "2026.12.31" }, "ListButton");
        Assert.StartsWith("PK", xlsx.Html);
    }

    [Fact]
    public async Task Prevention_service_without_participant_is_refused()
    {
        var form = await NewPrevention(false);
        var page = await B.Post(form, Service("Résztvevő nélküli"), "PrevenciosEsEgyebSzolgSzBC$SzBCButtonSave");
        Assert.Contains("PrevenciosEsEgyebSzolg_Insert.aspx", page.Url.AbsolutePath);
        Assert.Contains("Legalább egy részvevő rögzítése kötelező", page.Text);
        await B.Post(page, button: "ErrorOKButton");                         // the user closes the message
    }

    [Fact]
    public async Task Holiday_meal_is_saved_and_listed_and_needs_its_period()
    {
        await Seed();
        var form = await B.Post(await B.Get(Szun), button: "SzBCButtonNew");
        form = await Pick(form, "CsGyJUgyfelPopupButtons", "TBTitulusNelkuliNev", "Prevkiss Anna");
        var meal = new Dictionary<string, string> { ["SzunetTipusDDDB$mainDropDownList"] = "4", ["SzunIdoRange$InputDateTol"] = "", ["SzunIdoRange$InputDateIg"] = "" };
        var page = await B.Post(form, meal, "SzunideiEtkeztetesSzBC$SzBCButtonSave");
        Assert.Contains("SzunideiEtkeztetes_Insert.aspx", page.Url.AbsolutePath);                 // no period: stays on the form

        meal["SzunIdoRange$InputDateTol"] = "2026.06.22";
        meal["SzunIdoRange$InputDateIg"] = "2026.08.28";
        var list = await B.Post(page, meal, "SzunideiEtkeztetesSzBC$SzBCButtonSave");
        Assert.Contains("SzunideiEtkeztetes_Select.aspx", list.Url.AbsolutePath);
        Assert.Contains("Prevkiss Anna", list.Text);
        Assert.Contains("2026.06.22 2026.08.28", list.Text);
    }
}
