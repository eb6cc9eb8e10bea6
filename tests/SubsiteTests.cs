/*
 * Checks through Browser sessions that a created subsite serves its pages under its own path, that
 * a failed creation leaves no web behind, and that the editor is refused the web template list.
 */
using System.Net;
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class SubsiteTests(Site site)
{
    [Fact]
    public void CreatesASubsiteReachableAtItsUrl()
    {
        var owner = new Browser(site);
        Assert.Equal("/", owner.CreateWeb("blog", "Our blog", "BLOG#0").Location);
        Assert.Contains("<title>\r\n\tOur blog", owner.Get("/blog/_layouts/Scms/CreatePage.aspx").Html);
        Assert.Contains("Our blog", owner.Get("/blog/Pages/default.aspx").Html);

        // A fourth argument of "forged" makes the creation fail with a server error, and the 404
        // below shows that no web was made.
        Assert.Equal(HttpStatusCode.InternalServerError, owner.CreateWeb("forgedweb", "Forged", "STS#0", "forged").Status);
        Assert.Equal(HttpStatusCode.NotFound, owner.Get("/forgedweb/Pages/default.aspx").Status);
    }

    [Fact]
    public void WebTemplatesAreShownToSiteAdministratorsOnly()
    {
        var page = new Browser(site).Get("/_layouts/Scms/WebTemplates.aspx");
        Assert.Contains(">Publishing Site<", page.Html);
        Assert.Contains(">Team Site<", page.Html);
        Assert.Equal(HttpStatusCode.Forbidden, new Browser(site, "editor").Get("/_layouts/Scms/WebTemplates.aspx").Status);
    }
}
