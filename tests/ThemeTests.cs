/*
 * Applies a theme by posting the Themes form and reads it back from the selected option, checking
 * that a subsite without a theme shows its parent's theme and that a themed subsite keeps its own
 * unless all subsites are overwritten.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class ThemeTests(Site site)
{
    readonly Browser owner = new(site);

    /// <summary>
    /// Fetches the web's Themes page first and posts back from it, sending "on" for the overwrite
    /// box only when overwriteAllSubsites is true and null otherwise.
    /// </summary>
    void Apply(string web, string theme, bool overwriteAllSubsites) =>
        owner.Post(owner.Get(web + "/_layouts/Scms/Themes.aspx"), ("lbxThemes", theme), ("chkOverwriteAllSubsiteThemes", overwriteAllSubsites ? "on" : null), ("btnApply", "Apply"));

    /// <summary>
    /// If no option is marked selected, the match fails and an empty string is returned.
    /// </summary>
    string Shown(string web) => Regex.Match(owner.Get(web + "/_layouts/Scms/Themes.aspx").Html, "<option selected=\"selected\" value=\"(\\w+)\"").Groups[1].Value;

    [Fact]
    public void ASubsiteWithoutAThemeShowsItsParentsTheme()
    {
        owner.CreateWeb("plain", "Plain", "STS#0");
        var themes = owner.Get("/_layouts/Scms/Themes.aspx");
        Assert.Contains("'/App_Themes/Ocean/thumbnail.jpg'", themes.Html);
        Assert.Contains("'/App_Themes/thumbnail_notavailable.jpg'", themes.Html);

        Apply("", "Forest", false);
        Assert.Equal("Forest", Shown("/plain"));
        Assert.Contains("App_Themes/Forest/style.css", owner.Get("/plain/Pages/default.aspx").Html);
        Assert.Equal(HttpStatusCode.Forbidden, new Browser(site, "editor").Get("/_layouts/Scms/Themes.aspx").Status);
    }

    [Fact]
    public void ASubsitesOwnThemeStaysUnlessAllSubsitesAreOverwritten()
    {
        owner.CreateWeb("themed", "Themed", "STS#0");
        // The subsite gets Ocean before the root changes, so the first Forest apply, which does
        // not overwrite, must leave Ocean in place.
        Apply("/themed", "Ocean", false);
        Apply("", "Forest", false);
        Assert.Equal("Ocean", Shown("/themed"));
        Apply("", "Forest", true);
        Assert.Equal("Forest", Shown("/themed"));
    }
}
