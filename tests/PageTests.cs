/*
 * Exercises the create page form and the list item selector dialog as the editor. It creates two
 * root pages on layouts 0 and 1, checks that the dialog's XML lists them with encoded titles, and
 * checks that each page shows its layout's preview image. It also checks that the picker's script
 * arrays line up with its list box options. A post carrying an unissued digest must create
 * nothing, and the reader must get 403.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class PageTests(Site site)
{
    [Fact]
    public void CreatesPagesOnBothLayoutsAndTheDialogListsThem()
    {
        var editor = new Browser(site, "editor");
        // A created page answers with a redirect to its web, here the root "/".
        Assert.Equal("/", editor.CreatePage("", "first", "First page", 0).Location);
        editor.CreatePage("", "second", "Questions & answers", 1);

        string xml = editor.Get("/_layouts/Scms/ListItemSelectorDialog.aspx?resp=xml").Html;
        Assert.Contains("<File name=\"First page\" url=\"/Pages/first.aspx\" size=\"1\"/>", xml);
        // The "&" in the title must come out as &amp; in the XML attribute.
        Assert.Contains("<File name=\"Questions &amp; answers\" url=\"/Pages/second.aspx\" size=\"1\"/>", xml);
        Assert.Contains("TopLevelContentPage.png", editor.Get("/Pages/first.aspx").Html);
        Assert.Contains("SubLevelContentPage.png", editor.Get("/Pages/second.aspx").Html);
        Assert.Contains("LoadFiles", editor.Get("/_layouts/Scms/ListItemSelectorDialog.aspx").Html);
    }

    [Fact]
    public void ThePickersScriptArraysFollowItsListBox()
    {
        var page = new Browser(site, "editor").Get("/_layouts/Scms/CreatePage.aspx");
        // Takes the text from "name = " to the first semicolon and collects each single-quoted
        // string in it.
        string[] Array(string name) => Regex.Matches(Regex.Match(page.Html, name + " = [^;]*").Value, "'([^']*)'").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(["Top level content page", "Sub level content page"], Regex.Matches(page.Html, "<option[^>]*>([^<]*)").Select(m => m.Groups[1].Value));
        Assert.Equal(["/_catalogs/masterpage/PreviewImages/TopLevelContentPage.png", "/_catalogs/masterpage/PreviewImages/SubLevelContentPage.png"], Array("PreviewImageUrlArray"));
        Assert.Collection(Array("DescriptionArray"), d => Assert.Contains("top level", d), d => Assert.Contains("subsites", d));
    }

    [Fact]
    public void APostWithoutAValidDigestCreatesNothing()
    {
        var editor = new Browser(site, "editor");
        // "forged" was never added to SPUtility.IssuedDigests by a FormDigest render, so
        // ValidateFormDigest returns false. The test expects a 500, and the dialog must not list
        // forged.aspx.
        Assert.Equal(HttpStatusCode.InternalServerError, editor.CreatePage("", "forged", "Forged", 0, "forged").Status);
        Assert.DoesNotContain("forged.aspx", editor.Get("/_layouts/Scms/ListItemSelectorDialog.aspx?resp=xml").Html);
        Assert.Equal(HttpStatusCode.Forbidden, new Browser(site, "reader").Get("/_layouts/Scms/CreatePage.aspx").Status);
    }
}
