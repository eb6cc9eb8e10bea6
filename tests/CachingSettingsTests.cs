/*
 * Drives the caching settings page of the news web as the site owner, who is the Browser with no
 * user name. Input finds the input tag whose name ends in "$" plus a control ID. Value and Checked
 * read that tag's value and checked attribute. The Site fixture is shared by every class in the
 * "site" collection, so saved settings stay for later tests. The second test checks that a bad
 * entry is refused with no save and that the editor user gets 403.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class CachingSettingsTests(Site site)
{
    const string Url = "/news/_layouts/Scms/CachingSettings.aspx";

    /// <summary>
    /// The trailing "$id\"" matches the rendered name of a control inside a naming container. With
    /// no match, Regex gives an empty Value, so Value returns "" and Checked returns false instead
    /// of throwing.
    /// </summary>
    static string Input(Page page, string id) => Regex.Match(page.Html, "<input[^>]*\\$" + id + "\"[^>]*>").Value;
    static string Value(Page page, string id) => Regex.Match(Input(page, id), "value=\"([^\"]*)\"").Groups[1].Value;
    static bool Checked(Page page, string id) => Input(page, id).Contains("checked=\"checked\"");

    [Fact]
    public void ShowsDefaultsThenSavesAllEightValuesForTheWeb()
    {
        var owner = new Browser(site);
        var page = owner.Get(Url);
        Assert.False(Checked(page, "cbxAnonymousEnableProfileCaching"));
        Assert.Equal("60", Value(page, "txtAuthenticatedItemExpirationtime"));

        // These pairs override the fields Browser.Post gathers from the page. The null for
        // cbxAuthenticatedEnableItemCaching removes that box from the post, which is how a browser
        // sends an unchecked box.
        var saved = owner.Post(page, ("cbxAnonymousEnableProfileCaching", "on"), ("txtAnonymousProfileExpirationTime", "11"),
            ("cbxAnonymousEnableItemCaching", "on"), ("txtAnonymousItemExpirationtime", "12"),
            ("cbxAuthenticatedEnableProfileCaching", "on"), ("txtAuthenticatedProfileExpirationTime", "21"),
            ("cbxAuthenticatedEnableItemCaching", null), ("txtAuthenticatedItemExpirationtime", "22"), ("btnSave", "Save"));
        Assert.Equal(HttpStatusCode.Redirect, saved.Status);

        page = owner.Get(Url);
        Assert.True(Checked(page, "cbxAnonymousEnableProfileCaching") && Checked(page, "cbxAnonymousEnableItemCaching"));
        Assert.True(Checked(page, "cbxAuthenticatedEnableProfileCaching") && !Checked(page, "cbxAuthenticatedEnableItemCaching"));
        // The last value is expected to stay at the default 60, not the posted 22, after its item
        // caching box was posted unchecked.
        Assert.Equal(["11", "12", "21", "60"], new[] { "txtAnonymousProfileExpirationTime", "txtAnonymousItemExpirationtime",
            "txtAuthenticatedProfileExpirationTime", "txtAuthenticatedItemExpirationtime" }.Select(id => Value(page, id)));
        // The root web still shows the default 60, so the save changed only /news.
        Assert.Equal("60", Value(owner.Get("/_layouts/Scms/CachingSettings.aspx"), "txtAnonymousProfileExpirationTime"));
    }

    [Fact]
    public void RefusesANonIntegerExpirationAndSavesNothing()
    {
        var owner = new Browser(site);
        var refused = owner.Post(owner.Get("/_layouts/Scms/CachingSettings.aspx"), ("cbxAnonymousEnableProfileCaching", "on"),
            ("txtAnonymousProfileExpirationTime", "soon"), ("btnSave", "Save"));
        // A refused save answers 200 with the page and its validator message instead of the
        // redirect that a save gives.
        Assert.Equal(HttpStatusCode.OK, refused.Status);
        Assert.Matches("vcpAnonymousProfileExpirationtime\" style=\"color:Red;\">Enter a whole number.", refused.Html);
        Assert.False(Checked(owner.Get("/_layouts/Scms/CachingSettings.aspx"), "cbxAnonymousEnableProfileCaching"));
        Assert.Equal(HttpStatusCode.Forbidden, new Browser(site, "editor").Get(Url).Status);
    }
}
