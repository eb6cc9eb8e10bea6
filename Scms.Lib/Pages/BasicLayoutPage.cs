using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Publishing;
using Scms.Lib.WebTemplates;

namespace Scms.Lib.Pages
{
    /// <summary>
    /// The base of the Scms page layouts: shows the page with the theme of its web.
    /// </summary>
    public class BasicLayoutPage : PublishingLayoutPage
    {
        protected override void OnPreInit(EventArgs e)
        {
            string theme = WebTemplatesHelper.GetInheritedWebTheme(SPContext.Current.Web);
            if (theme.Length > 0)
            {
                Theme = theme;
            }
            base.OnPreInit(e);
        }
    }
}
