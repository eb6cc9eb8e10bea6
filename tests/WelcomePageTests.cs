/*
 * Drives a web's welcome page form: a save redirects to the Source page and points the web's root
 * at the saved path, a forged request digest changes nothing, and the reader is refused where the
 * editor gets the page.
 */
using System.Net;
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class WelcomePageTests(Site site)
{
    [Fact]
    public void SavesTheWelcomePageAndTheWebsRootLeadsToIt()
    {
        var owner = new Browser(site);
        var page = owner.Get("/news/_layouts/Scms/AreaWelcomePage.aspx?Source=%2Fnews%2FPages");
        Assert.Contains("value=\"Pages/default.aspx\"", page.Html);

        // The padded value is saved trimmed, so /news redirects to /news/Pages/about.aspx while
        // the root web keeps its own default.
        var saved = owner.Post(page, ("txtWelcomePagePath", " Pages/about.aspx "), ("btnSave", "Save"));
        Assert.Equal("/news/Pages", saved.Location);
        Assert.Equal("/news/Pages/about.aspx", owner.Get("/news").Location);
        Assert.Equal("/Pages/default.aspx", owner.Get("/").Location);
    }

    [Fact]
    public void APostWithoutAValidDigestWritesNothing()
    {
        var owner = new Browser(site);
        var page = owner.Get("/_layouts/Scms/AreaWelcomePage.aspx");
        // Overriding __REQUESTDIGEST with "forged" yields a server error, and the root still leads
        // to its old page.
        var refused = owner.Post(page, ("txtWelcomePagePath", "Pages/forged.aspx"), ("btnSave", "Save"), ("__REQUESTDIGEST", "forged"));
        Assert.Equal(HttpStatusCode.InternalServerError, refused.Status);
        Assert.Equal("/Pages/default.aspx", owner.Get("/").Location);
    }

    [Fact]
    public void RefusesTheReader()
    {
        Assert.Equal(HttpStatusCode.Forbidden, new Browser(site, "reader").Get("/_layouts/Scms/AreaWelcomePage.aspx").Status);
        Assert.Equal(HttpStatusCode.OK, new Browser(site, "editor").Get("/_layouts/Scms/AreaWelcomePage.aspx").Status);
    }
}
