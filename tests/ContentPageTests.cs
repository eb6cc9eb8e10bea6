/*
 * Creates pages as the editor through Steps.CreatePage and checks how a content page renders: its
 * title, breadcrumb, layout preview image, menus and status bar. It also checks the edit cycle.
 * Edit redirects to ?ControlMode=Edit, Save posts the RichHtmlField text area and redirects back,
 * and Exit Edit discards the text. Status reads the text that follows the element whose id ends
 * with the given ID. The reader user sees the content alone.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class ContentPageTests(Site site)
{
    /// <summary>
    /// Captures everything after `id"&gt;` up to the next tag. It gives "" when the ID is absent.
    /// </summary>
    static string Status(Page page, string id) => Regex.Match(page.Html, id + "\">([^<]*)").Groups[1].Value;

    [Fact]
    public void ACreatedPageShowsItsTitleTextBreadcrumbImageAndMenus()
    {
        var editor = new Browser(site, "editor");
        // Layout index 1 picks the second numeric option of the layout picker, the one whose
        // preview image the test expects below.
        editor.CreatePage("/news", "shown", "Shown page", 1);
        var page = editor.Get("/news/Pages/shown.aspx");
        Assert.Contains("<h1>Shown page</h1>", page.Html);
        Assert.Matches("<a href=\"/\">Scms</a>.*<a href=\"/news\">News</a>.*<span>Shown page</span>", page.Html);
        Assert.Contains("src=\"/_catalogs/masterpage/PreviewImages/SubLevelContentPage.png\"", page.Html);
        Assert.Contains("<a href=\"../_layouts/Scms/CreatePage.aspx\">Create page</a>", page.Html);
        Assert.Contains("value=\"Edit\"", page.Html);
        // A new page shows version 1.1.
        Assert.Equal("1.1", Status(page, "VersionStatusBarControl"));
    }

    [Fact]
    public void EditSavesTheTextAsANewVersionAndExitEditKeepsIt()
    {
        var editor = new Browser(site, "editor");
        editor.CreatePage("", "edited", "Edited page", 0);
        var edit = editor.Post(editor.Get("/Pages/edited.aspx"), ("EditPageActionButton1", "Edit"));
        Assert.Equal("/Pages/edited.aspx?ControlMode=Edit", edit.Location);

        // "RichHtmlField" is resolved by Page.Name to the full name of the text area that
        // RichTextField adds in edit mode.
        var saved = editor.Post(editor.Get(edit.Location), ("RichHtmlField", "<p>New text</p>"), ("SavePageActionButton1", "Save"));
        Assert.Equal("/Pages/edited.aspx", saved.Location);
        var page = editor.Get(saved.Location);
        Assert.Contains("<p>New text</p>", page.Html);
        // The save raises the version from 1.1 to 1.2, marks the page Draft, and records the
        // editor as the last modifier.
        Assert.Equal(("1.2", "Draft", "Site Editor"), (Status(page, "VersionStatusBarControl"), Status(page, "StatusStatusBarControl"), Status(page, "LastModifiedByStatusBarControl")));

        // The text is posted with Exit Edit instead of Save, so the stored page must keep the
        // saved text.
        editor.Post(editor.Get(edit.Location), ("RichHtmlField", "<p>Dropped</p>"), ("ExitEditActionButton1", "Exit Edit"));
        Assert.DoesNotContain("Dropped", editor.Get("/Pages/edited.aspx").Html);
    }

    [Fact]
    public void TheReaderSeesTheContentButNoPageMenuNorStatusBar()
    {
        var page = new Browser(site, "reader").Get("/news/Pages/default.aspx");
        Assert.Contains("<p>Welcome to News.</p>", page.Html);
        Assert.DoesNotContain("EditPageActionButton1", page.Html);
        Assert.DoesNotContain("statusbar", page.Html);
    }
}
