/*
 * Starts the site once for every test class in the "site" collection and gives the tests an HTTP
 * client that acts as one user. Site picks two free loopback ports and runs start.sh with them in
 * PORT and FASTCGI_PORT. It then polls the welcome page until it answers 200, and kills the
 * process tree on dispose. Browser does not follow redirects, so tests see the status and Location
 * themselves. Post rebuilds a form from the HTML with regexes, applies overrides and posts it to
 * the form's action. Steps fills the create forms.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace Scms.Tests;

/// <summary>Starts the site with the start script on free ports, and stops it after the tests.</summary>
public sealed class Site : IDisposable
{
    readonly Process process;
    public readonly string Url;

    public Site()
    {
        // Port 0 lets the OS choose a free port. Both ports are read and their listeners stopped,
        // so the site can bind them.
        var listeners = new[] { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
        foreach (var l in listeners) l.Start();
        int[] ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
        foreach (var l in listeners) l.Stop();
        Url = "http://127.0.0.1:" + ports[0];
        // start.sh is looked for four directories above the test binaries' directory.
        string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        var start = new ProcessStartInfo("bash", Path.Combine(root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
        start.Environment["PORT"] = ports[0].ToString();
        start.Environment["FASTCGI_PORT"] = ports[1].ToString();
        process = Process.Start(start)!;
        // The child's output is forwarded to the test output. The asynchronous reads also keep the
        // redirected pipes drained, so the child is not blocked by a full pipe.
        process.OutputDataReceived += (_, e) => Console.WriteLine(e.Data);
        process.ErrorDataReceived += (_, e) => Console.Error.WriteLine(e.Data);
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        // Polls once a second for up to five minutes. It throws if the process exits or time runs
        // out. A refused connection raises HttpRequestException, which is swallowed so the poll
        // tries again.
        for (var until = DateTime.Now.AddMinutes(5); ; Thread.Sleep(1000))
        {
            if (process.HasExited || DateTime.Now > until) throw new Exception("The site did not start.");
            try { if (new Browser(this).Get("/_layouts/Scms/AreaWelcomePage.aspx").Status == HttpStatusCode.OK) break; }
            catch (HttpRequestException) { }
        }
    }

    /// <summary>
    /// Kill(true) ends the whole process tree, so the processes that start.sh launched stop too.
    /// </summary>
    public void Dispose() => process.Kill(true);
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>A page as a browser got it.</summary>
public record Page(string Url, HttpStatusCode Status, string Html, string Location)
{
    /// <summary>The name (or postback target) of the control whose ID ends with the given one.</summary>
    public string Name(string id) => Regex.Match(Html, "(?:name=\"|__doPostBack\\(&#39;)([^\"&]*\\$" + Regex.Escape(id) + ")[\"&]").Groups[1].Value;

    /// <summary>
    /// Replaces each tag with a space and then decodes entities, so the text of adjacent elements
    /// does not run together.
    /// </summary>
    public string Text => WebUtility.HtmlDecode(Regex.Replace(Html, "<[^>]+>", " "));
}

/// <summary>Acts as a browser of one user: gets pages and posts their forms back.</summary>
public class Browser(Site site, string user = null)
{
    /// <summary>
    /// With AllowAutoRedirect off, a 302 and its Location reach the test as they are.
    /// </summary>
    readonly HttpClient client = new(new HttpClientHandler { AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(2) };

    public Page Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, site.Url + url));

    /// <summary>
    /// Posts the page's form to its action with what a browser sends (hidden fields, text boxes,
    /// checked boxes, chosen options, text areas), changed by the given fields, which are named
    /// by full name or by control ID.
    /// </summary>
    public Page Post(Page page, params (string Name, string Value)[] fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(page.Html, "<input[^>]*>"))
        {
            // Maps each attribute name to its decoded value. ToDictionary throws if a tag repeats
            // an attribute.
            var a = Regex.Matches(input.Value, "(\\w+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            string type = a.GetValueOrDefault("type", "text");
            // Only hidden and text inputs and checked boxes are posted, and a tag with no type
            // counts as text. A checkbox with no value sends "on". Submit buttons are left out, so
            // tests pass the button they click as a field.
            if (a.ContainsKey("name") && (type is "hidden" or "text" || type == "checkbox" && a.ContainsKey("checked")))
                form[a["name"]] = a.GetValueOrDefault("value", type == "checkbox" ? "on" : "");
        }
        foreach (Match select in Regex.Matches(page.Html, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            // Only an option written exactly as `selected="selected" value=` counts. A select with
            // no such option is not posted.
            Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (option.Success) form[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
        }
        foreach (Match area in Regex.Matches(page.Html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value).TrimStart('\r', '\n');
        foreach (var (name, value) in fields)
        {
            // Names starting with "__", such as __EVENTTARGET, are used as they are. Others are
            // resolved by Page.Name, which gives "" when no control matches.
            string key = name.StartsWith("__") ? name : page.Name(name);
            if (value == null) form.Remove(key); else form[key] = value;
        }
        // The action is decoded because a query string in it is rendered with &amp;.
        string action = WebUtility.HtmlDecode(Regex.Match(page.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Send(new HttpRequestMessage(HttpMethod.Post, site.Url + action) { Content = new FormUrlEncodedContent(form) });
    }

    Page Send(HttpRequestMessage request)
    {
        // Sends Basic credentials of the user name with an empty password. A null user sends no
        // header at all.
        if (user != null) request.Headers.Authorization = new("Basic", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(user + ":")));
        using var response = client.Send(request);
        // Location is null when the response has no such header. Url keeps only the path and query
        // of the request.
        return new Page(request.RequestUri!.PathAndQuery, response.StatusCode, response.Content.ReadAsStringAsync().Result, response.Headers.Location?.OriginalString);
    }
}

/// <summary>What several tests do through the site's own pages; a digest, when given, replaces the form's own.</summary>
public static class Steps
{
    public static Page CreatePage(this Browser browser, string web, string name, string title, int layoutIndex, string digest = null)
    {
        var page = browser.Get(web + "/_layouts/Scms/CreatePage.aspx");
        // layoutIndex picks the n-th option with a numeric value in the layout list.
        string layout = Regex.Matches(page.Html, "<option[^>]*value=\"(\\d+)\"")[layoutIndex].Groups[1].Value;
        // The digest pair comes last, so it overrides the __REQUESTDIGEST hidden field the form
        // rendered.
        return browser.Post(page, [("txtTitleTextBox", title), ("txtDescriptionTextBox", "About " + title), ("txtUrlNameTextBox", name),
            ("lbxWebTemplate", layout), ("btnCreatePage", "Create"), .. Digest(digest)]);
    }

    public static Page CreateWeb(this Browser browser, string name, string title, string template, string digest = null) =>
        browser.Post(browser.Get("/_layouts/Scms/CreateWeb.aspx"), [("txtTitleTextBox", title), ("txtDescriptionTextBox", "About " + title),
            ("txtUrlNameTextBox", name), ("lbxWebTemplates", template), ("btnCreateWeb", "Create"), .. Digest(digest)]);

    /// <summary>
    /// With no digest given it adds nothing, so the form's own digest is posted.
    /// </summary>
    static (string, string)[] Digest(string digest) => digest == null ? [] : [("__REQUESTDIGEST", digest)];
}
