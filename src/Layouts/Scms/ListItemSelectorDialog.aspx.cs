/*
 * When the query string has resp set to xml in any letter case, writes an XML list of the current
 * web's publishing pages with title, URL and size, then ends the response; otherwise the page
 * renders normally.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Linq;
using System.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Publishing.Navigation;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Publishing;
using Scms.Lib.Common;

namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class ListItemSelectorDialog : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["resp"]) && Request.QueryString["resp"].ToLower().Equals("xml"))
            {
                var pageCollection = new ScmsPublishingPageCollection(SPContext.Current.Web);
                StringBuilder builder = new StringBuilder();
                builder.Append("<Files>");
                foreach (var item in pageCollection.Items)
                {
                    long fileSize;
                    // Sizes are whole kilobytes rounded down, and anything under 1024 bytes is
                    // reported as 1; for example, 3000 bytes gives 2 and 500 gives 1.
                    if (item.FileSize < 1024)
                        fileSize = 1;
                    else
                        fileSize = item.FileSize / 1024;
                    // SecurityElement.Escape encodes quotes, ampersands and angle brackets so
                    // titles and URLs can sit inside the attributes.
                    builder.Append(string.Format(@"<File name=""{0}"" url=""{1}"" size=""{2}""/>", SecurityElement.Escape(item.Title), SecurityElement.Escape(item.Url), fileSize));
                }
                builder.Append("</Files>");
                Response.ContentType = "text/xml";
                // An expiry date in the past keeps browsers from caching the list.
                Response.ExpiresAbsolute = DateTime.MinValue;
                Response.Write(builder.ToString());
                // Ending the response here means no page markup follows the XML.
                Response.End();
            }
        }
    }
}
