using System.Net;
using System.Text.RegularExpressions;
using static synoro.Tests.Forms;

namespace synoro.Tests;

/// <summary>What the SzocEtk and HSNY tests do on a page: post by control ID, click a grid row, read the client database.</summary>
public abstract class PageTests(SiteFixture site)
{
    protected WebForms B => site.Client;

    /// <summary>
    /// Each call opens its own connection. A query that yields no row gives null from
    /// ExecuteScalar, which counts as 0.
    /// </summary>
    protected long Sql(string sql)
    {
        using var con = site.OpenDatabase();
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        return Convert.ToInt64(cmd.ExecuteScalar() ?? 0L);
    }

    /// <summary>Clicks the row button named like <paramref name="name"/> (+ row number) in the row showing the text.</summary>
    protected async Task<WebPage> Row(WebPage page, string name, string text)
    {
        // Rows are tried in page order. The first row that shows the text and has a matching
        // button is clicked; rows without such a button are passed over.
        foreach (Match tr in Regex.Matches(page.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
        {
            if (!WebUtility.HtmlDecode(tr.Value).Contains(text)) continue;
            // The posted name must end with the given name directly followed by digits, so it
            // matches the row's numbered button.
            var m = Regex.Match(tr.Value, "name=\"([^\"]*" + Regex.Escape(name) + "\\d+)\"");
            if (m.Success) return await B.Post(page, button: m.Groups[1].Value);
        }
        throw new Exception($"no {name} row with {text}: {page.Text}");
    }

    /// <summary>The posted name of a control given by its ID, also for an unchecked box (the page's Fields leave it out).</summary>
    protected static string N(WebPage page, string id)
    {
        // Only a name ending in "$" plus the whole ID matches, and the first such name in the page
        // wins.
        var m = Regex.Match(page.Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
        return m.Success ? m.Groups[1].Value : page.Name(id);
    }

    /// <summary>Posts the form with the given values (keys: control IDs) and the pressed button.</summary>
    protected Task<WebPage> Post(WebPage page, IDictionary<string, string> values, string button) =>
        B.Post(page, values.ToDictionary(v => N(page, v.Key), v => v.Value), button);

    /// <summary>Changes a control that posts back on change.</summary>
    protected Task<WebPage> Change(WebPage page, string control, string value) => B.Post(page, F(N(page, control), value), eventTarget: N(page, control));
}
