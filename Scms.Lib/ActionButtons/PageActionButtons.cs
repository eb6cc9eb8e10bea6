using System;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace Scms.Lib.ActionButtons
{
    /// <summary>
    /// A button of the page menu, shown in one form mode of the page.
    /// </summary>
    public abstract class PageActionButton : Button
    {
        protected abstract SPControlMode ShownIn { get; }

        protected override void OnLoad(EventArgs e)
        {
            Visible = SPContext.Current.FormContext.FormMode == ShownIn;
            base.OnLoad(e);
        }

        protected void ReturnToPage(SPControlMode mode)
        {
            Page.Response.Redirect(Page.Request.RawUrl.Split('?')[0] + (mode == SPControlMode.Edit ? "?ControlMode=Edit" : ""));
        }
    }

    /// <summary>
    /// Switches the page to edit mode.
    /// </summary>
    public class EditPageActionButton : PageActionButton
    {
        protected override SPControlMode ShownIn { get { return SPControlMode.Display; } }
        protected override void OnClick(EventArgs e) { ReturnToPage(SPControlMode.Edit); }
    }

    /// <summary>
    /// Stores the edited field values in the page's item as a new version, then shows the page.
    /// </summary>
    public class SavePageActionButton : PageActionButton
    {
        protected override SPControlMode ShownIn { get { return SPControlMode.Edit; } }

        protected override void OnClick(EventArgs e)
        {
            foreach (BaseFieldControl field in SPContext.Current.FormContext.FieldControlCollection)
                field.UpdateFieldValueInItem();
            SPContext.Current.ListItem.Update();
            ReturnToPage(SPControlMode.Display);
        }
    }

    /// <summary>
    /// Shows the page again without saving.
    /// </summary>
    public class ExitEditActionButton : PageActionButton
    {
        protected override SPControlMode ShownIn { get { return SPControlMode.Edit; } }
        protected override void OnClick(EventArgs e) { ReturnToPage(SPControlMode.Display); }
    }
}
