/*
 * Checks that the item edit form's content type list shows only the types of the chosen group. It
 * switches the group with a postback and checks that a saved type comes back selected together
 * with its group.
 */
using Xunit;

namespace Scms.Tests;

[Collection("site")]
public class ContentTypeFieldTests(Site site)
{
    [Fact]
    public void StoresTheChosenContentTypeAndShowsItAgain()
    {
        var owner = new Browser(site);
        const string Form = "/news/Pages/Forms/EditForm.aspx?ID=1";
        var page = owner.Get(Form);
        Assert.Contains("<option value=\"0x0104\">Announcement</option>", page.Html);
        Assert.DoesNotContain(">Document</option>", page.Html);

        // Setting __EVENTTARGET to the group list's full name copies the postback its change
        // fires. Post keeps "__" names as given.
        page = owner.Post(page, ("ddlContentTypeGroup", "Document Content Types"), ("__EVENTTARGET", page.Name("ddlContentTypeGroup")));
        Assert.Contains("<option value=\"0x0101\">Document</option>", page.Html);
        Assert.DoesNotContain(">Announcement</option>", page.Html);

        owner.Post(page, ("ddlContentType", "0x0101"), ("btnSave", "Save"));
        page = owner.Get(Form);
        Assert.Contains("<option selected=\"selected\" value=\"Document Content Types\">", page.Html);
        Assert.Contains("<option selected=\"selected\" value=\"0x0101\">Document</option>", page.Html);
    }
}
