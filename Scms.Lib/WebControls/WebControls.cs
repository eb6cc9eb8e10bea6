/*
 * Provides controls for page layouts. A container is shown only to users who may edit list items,
 * and three classes add nothing to a panel or to the rich text field. Status-bar labels each write
 * one value of the current page's list item, HTML-encoded, as picked by their GetValue override.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace Scms.Lib.WebControls
{
    /// <summary>
    /// Shows what it holds only to users who may edit the page.
    /// </summary>
    public class AuthoringModeContainer : PlaceHolder
    {
        protected override void OnInit(EventArgs e)
        {
            // Visibility is decided once, in OnInit. A hidden placeholder renders none of its
            // children.
            Visible = SPContext.Current.Web.DoesUserHavePermissions(SPBasePermissions.EditListItems);
            base.OnInit(e);
        }
    }

    public class PageMenu : Panel
    {
    }

    public class FeatureButtonMenuTemplate : Panel
    {
    }

    public class ScmsRichTextField : RichTextField
    {
    }

    /// <summary>
    /// Shows one value of the current page's item.
    /// </summary>
    public abstract class StatusBarControl : WebControl
    {
        protected abstract string GetValue(SPListItem item);

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.WriteEncodedText(GetValue(SPContext.Current.ListItem));
        }
    }

    public class VersionStatusBarControl : StatusBarControl
    {
        protected override string GetValue(SPListItem item) { return item.File.UIVersionLabel; }
    }

    public class StatusStatusBarControl : StatusBarControl
    {
        /// <summary>
        /// Gives the level's enum member name, such as Draft, not a localized label.
        /// </summary>
        protected override string GetValue(SPListItem item) { return item.File.Level.ToString(); }
    }

    public class LastModifiedByStatusBarControl : StatusBarControl
    {
        protected override string GetValue(SPListItem item) { return item["Editor"] as string; }
    }

    public class LastModifiedDateTimeStatusBarControl : StatusBarControl
    {
        /// <summary>
        /// HH makes a 24-hour clock. Year, month and day come first, so the texts sort in time
        /// order.
        /// </summary>
        protected override string GetValue(SPListItem item) { return ((DateTime)item["Modified"]).ToString("yyyy-MM-dd HH:mm:ss"); }
    }
}
