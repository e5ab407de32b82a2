using System.Net;
using System.Text.RegularExpressions;

namespace synoro.Tests;

/// <summary>A page as the browser got it: address, status, HTML and the form fields it would post.</summary>
public sealed class WebPage
{
    public Uri Url { get; init; }
    public HttpStatusCode Status { get; init; }
    public string Html { get; init; }
    /// <summary>name -> value of every field a browser posts (inputs, checked boxes, selects, textareas), buttons left out.</summary>
    public Dictionary<string, string> Fields { get; } = new();
    /// <summary>name -> value of the submit buttons.</summary>
    public Dictionary<string, string> Buttons { get; } = new();

    /// <summary>The page's text with the tags stripped, for assertions.</summary>
    public string Text => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Html, "<(script|style)[^>]*>.*?</\\1>|<[^>]+>", " ",
        RegexOptions.Singleline | RegexOptions.IgnoreCase), "\\s+", " "));

    /// <summary>
    /// Null when the field is not posted, such as an unchecked box.
    /// </summary>
    public string this[string idOrName] => Fields.TryGetValue(Name(idOrName), out var v) ? v : null;

    /// <summary>The posted name of a control given by its ID (ctl00$MainContent$X ends with $X).</summary>
    public string Name(string idOrName)
    {
        if (Fields.ContainsKey(idOrName) || Buttons.ContainsKey(idOrName)) return idOrName;
        // Exact keys win; otherwise the first posted name ending in "$" plus the ID, so
        // "UserNameTextBox" finds "ctl00$MainContent$UserNameTextBox". An unknown name comes back
        // unchanged and is posted as given.
        return Fields.Keys.Concat(Buttons.Keys).FirstOrDefault(n => n.EndsWith("$" + idOrName)) ?? idOrName;
    }

    internal static WebPage Parse(HttpResponseMessage response, string html)
    {
        // With redirects followed, this is the address of the last request, which relative form
        // actions are resolved against.
        var page = new WebPage { Url = response.RequestMessage.RequestUri, Status = response.StatusCode, Html = html };
        foreach (Match m in Regex.Matches(html, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Value, "name");
            if (name == null || Regex.IsMatch(m.Value, "\\bdisabled\\b", RegexOptions.IgnoreCase)) continue; // a browser posts no disabled field
            string type = (Attr(m.Value, "type") ?? "text").ToLowerInvariant();
            string value = Attr(m.Value, "value") ?? "";
            // Buttons go to their own map so that none is posted unless pressed. Checkboxes and
            // radios are posted only when checked, as "on" if they have no value.
            if (type is "submit" or "image" or "button") page.Buttons[name] = value;
            else if (type is "checkbox" or "radio") { if (Regex.IsMatch(m.Value, "\\bchecked\\b", RegexOptions.IgnoreCase)) page.Fields[name] = Attr(m.Value, "value") ?? "on"; }
            else if (type != "file") page.Fields[name] = value;
        }
        foreach (Match m in Regex.Matches(html, "<select\\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Groups[1].Value, "name");
            if (name == null) continue;
            var options = Regex.Matches(m.Groups[2].Value, "<option\\b[^>]*>", RegexOptions.IgnoreCase);
            // With no option selected the first one is posted; a select with no options posts
            // nothing.
            var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, "\\bselected\\b", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
            if (chosen != null) page.Fields[name] = Attr(chosen.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(html, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Groups[1].Value, "name");
            // Leading line breaks after the opening tag are dropped from the posted text.
            if (name != null) page.Fields[name] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        }
        return page;
    }

    static string Attr(string tag, string attr)
    {
        // Only quoted values are matched; an unquoted attribute reads as null.
        var m = Regex.Match(tag, "\\b" + attr + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }
}

/// <summary>A browser for Web Forms: GET, POST back the form with __EVENTTARGET, keeps cookies.</summary>
public sealed class WebForms
{
    readonly HttpClient http;
    public CookieContainer Cookies { get; } = new();
    public Uri BaseUri { get; }

    public WebForms(Uri baseUri)
    {
        BaseUri = baseUri;
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, UseCookies = true, AllowAutoRedirect = true })
        { BaseAddress = baseUri, Timeout = TimeSpan.FromMinutes(5) };
    }

    public async Task<WebPage> Get(string path)
    {
        using var response = await http.GetAsync(path);
        return WebPage.Parse(response, await response.Content.ReadAsStringAsync());
    }

    /// <summary>Posts the page's form back: its fields, the given values (keys: posted name or control ID),
    /// the pressed button, or __EVENTTARGET/__EVENTARGUMENT for a link or autopostback.</summary>
    public async Task<WebPage> Post(WebPage page, IDictionary<string, string> values = null, string button = null,
        string eventTarget = "", string eventArgument = "")
    {
        // A copy, so the page's own Fields stay as parsed and the same page can be posted again
        // with other values.
        var fields = new Dictionary<string, string>(page.Fields);
        foreach (var (key, value) in values ?? new Dictionary<string, string>()) fields[page.Name(key)] = value;
        if (button != null)
        {
            string name = page.Name(button);
            // Only the pressed button is posted, with its caption, or an empty value if the page
            // has no such button.
            fields[name] = page.Buttons.TryGetValue(name, out var text) ? text : "";
        }
        // Always set, even when empty, overriding the hidden fields parsed from the page, so an
        // earlier postback's target is never resent.
        fields["__EVENTTARGET"] = eventTarget;
        fields["__EVENTARGUMENT"] = eventArgument;
        // Only the first form with a double-quoted action counts; without one the form posts back
        // to the page's own address.
        var action = Regex.Match(page.Html, "<form\\b[^>]*\\baction=\"([^\"]*)\"", RegexOptions.IgnoreCase);
        var target = action.Success ? new Uri(page.Url, WebUtility.HtmlDecode(action.Groups[1].Value)) : page.Url;
        using var response = await http.PostAsync(target, new FormUrlEncodedContent(fields));
        return WebPage.Parse(response, await response.Content.ReadAsStringAsync());
    }

    /// <summary>Logs in through Login.aspx; returns the page it lands on.</summary>
    public async Task<WebPage> Login(string user, string password)
    {
        var login = await Get("Login.aspx");
        return await Post(login, new Dictionary<string, string> { ["UserNameTextBox"] = user, ["PasswordTextBox"] = password }, "LoginButton");
    }

    public string Cookie(string name) => Cookies.GetCookies(BaseUri)[name]?.Value;

    /// <summary>The cookies a licensed login gets: the client database, not expired, all seven modules activated.</summary>
    public void SetLicenceCookies(string catalog)
    {
        Cookies.Add(BaseUri, new Cookie("Catalog", catalog, "/"));
        Cookies.Add(BaseUri, new Cookie("Lejart", "0", "/"));
        // Gives "Node1=1&Node2=1&...&Node7=1".
        Cookies.Add(BaseUri, new Cookie("AktivNode", string.Join("&", Enumerable.Range(1, 7).Select(i => $"Node{i}=1")), "/"));
    }
}

/// <summary>What the modules' tests post and read on a page.</summary>
public static class Forms
{
    /// <summary>Form values from name, value pairs.</summary>
    public static Dictionary<string, string> F(params string[] kv) =>
        Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

    /// <summary>The text of the site master's error popup.</summary>
    public static string Error(WebPage page) => WebUtility.HtmlDecode(Regex.Match(page.Html, "id=\"ctl00_ErrorLabel\"[^>]*>([^<]*)<").Groups[1].Value);
}
