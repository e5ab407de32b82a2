using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace synoro.Tests;

[Collection("Site")]
public class SzocEtkTests(SiteFixture site)
{
    const string Elutindok = "Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezElutindok_Select.aspx?MODUL=6&Iframe=M131013";

    [Fact]
    public async Task Rejection_reasons_are_recorded_from_the_code_table_and_listed()
    {
        foreach (var ok in new[] { "Jövedelem túl magas", "Nem illetékes" })
        {
            var list = await site.Client.Get(Elutindok);
            var form = await site.Client.Post(list, button: "SzBCButtonNew");
            Assert.Contains("EtkezElutindok_Insert.aspx", form.Url.AbsolutePath);
            var back = await site.Client.Post(form, new Dictionary<string, string> { ["TBLblNev$TBLTextBox"] = ok }, "SzBCButtonSave");
            Assert.Contains("EtkezElutindok_Select.aspx", back.Url.AbsolutePath);
        }
        var page = await site.Client.Get(Elutindok);
        Assert.Contains("Jövedelem túl magas", page.Text);
        Assert.Contains("Nem illetékes", page.Text);
    }

    [Fact]
    public async Task Catering_lists_open_from_the_menu()
    {
        foreach (var url in new[] { "Haztartas_Select.aspx?MODUL=6&Iframe=M1313", "EtkKerelem_Select.aspx?MODUL=6&Iframe=M1314",
                     "Etkeztetesek_Select.aspx?MODUL=6&Iframe=M1315", "kodtarak/TerDijSzamMod.aspx?MODUL=6&Iframe=M131110" })
        {
            var page = await site.Client.Get("Pages/Alapszolgaltatasok/SzocEtk/" + url);
            Assert.Equal(System.Net.HttpStatusCode.OK, page.Status);
            Assert.Contains("Szociális Étkeztetés", page.Text);
        }
    }
}
