/*
 * Drives the navigation settings page as the owner through one Browser per test instance. Click
 * selects a list box option by index and names a button as __EVENTTARGET, which is the postback a
 * link button makes. SiteNavigation reads the link texts inside the "navigation" div of the root
 * home page, so each change is checked against the rendered site. The move and show/hide tests put
 * the order and visibility back, while RemoveDeletesALink leaves "Example link" removed. The
 * editor user is refused with 403.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class NavigationTests(Site site)
{
    const string Url = "/_layouts/Scms/Navigation.aspx";
    readonly Browser owner = new(site);

    static string[] Nodes(Page page) => Regex.Matches(page.Html, "<option[^>]*>([^<]*)").Select(m => m.Groups[1].Value).ToArray();
    static string Selected(Page page) => Regex.Match(page.Html, "<option selected=\"selected\"[^>]*>([^<]*)").Groups[1].Value;
    string[] SiteNavigation() => Regex.Matches(Regex.Match(owner.Get("/Pages/default.aspx").Html, "class=\"navigation\">(.*?)</div>", RegexOptions.Singleline).Value, ">([^<]+)</a>").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// The index picks the value of the index-th option with a numeric value. A negative index
    /// removes lbxNavigationItems from the post, so no node is selected.
    /// </summary>
    Page Click(Page page, string button, int index) =>
        owner.Post(page, ("lbxNavigationItems", index < 0 ? null : Regex.Matches(page.Html, "<option[^>]*value=\"(\\d+)\"")[index].Groups[1].Value), ("__EVENTTARGET", page.Name(button)));

    [Fact]
    public void UpAndDownMoveTheSelectedNodeWrappingAtTheEnds()
    {
        var page = owner.Get(Url);
        var nodes = Nodes(page);
        int last = nodes.Length - 1;

        // Down on the last node wraps it to the top. Example: A,B,C,D becomes D,A,B,C, and D stays
        // selected.
        page = Click(page, "btiDown", last);
        Assert.Equal([nodes[last], .. nodes[..last]], Nodes(page));
        Assert.Equal(nodes[last], Selected(page));
        Assert.Equal(Nodes(page), SiteNavigation());

        // Up on D, now first, wraps it back to the end, which restores A,B,C,D with D still
        // selected.
        page = Click(page, "btiUpImage", 0);
        Assert.Equal(nodes, Nodes(page));
        Assert.Equal(nodes[last], Selected(page));

        // Down on B gives A,C,B,D. Up on index 2, which is B, then restores the order and leaves B
        // selected.
        page = Click(page, "btiDown", 1);
        Assert.Equal([nodes[0], nodes[2], nodes[1], .. nodes[3..]], Nodes(page));
        page = Click(page, "btiUp", 2);
        Assert.Equal(nodes, Nodes(page));
        Assert.Equal(nodes[1], Selected(page));
    }

    [Fact]
    public void ShowHideTogglesANodeInTheSiteNavigation()
    {
        var page = owner.Get(Url);
        string node = Nodes(page)[1];
        page = Click(page, "btiShowHide", 1);
        Assert.DoesNotContain(node, SiteNavigation());
        Click(page, "btiShowHideImage", 1);
        Assert.Contains(node, SiteNavigation());

        // With no node selected, the button still answers 200 and the node stays visible.
        var unchanged = Click(owner.Get(Url), "btiShowHide", -1);
        Assert.Equal(HttpStatusCode.OK, unchanged.Status);
        Assert.Contains(node, SiteNavigation());
    }

    [Fact]
    public void RemoveDeletesALink()
    {
        var page = owner.Get(Url);
        page = Click(page, "btiRemoveLink", Array.IndexOf(Nodes(page), "Example link"));
        Assert.DoesNotContain("Example link", Nodes(page));
        Assert.DoesNotContain("Example link", SiteNavigation());
        Assert.Equal(HttpStatusCode.Forbidden, new Browser(site, "editor").Get(Url).Status);
    }
}
