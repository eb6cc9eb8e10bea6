// Stands in for SharePoint: the host's page base and web controls that the project's markup and
// code use, plainly.
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint.WebControls
{
    public enum SPControlMode { Invalid, Display, Edit, New }

    /// <summary>Refuses (HTTP 403) a user who lacks the page's rights before the page's own code runs.</summary>
    public class LayoutsPageBase : Page
    {
        protected virtual SPBasePermissions RightsRequired => SPBasePermissions.ViewPages;
        protected virtual bool RequireSiteAdministrator => false;

        public override void ProcessRequest(HttpContext context)
        {
            SPWeb web = SPContext.Current.Web;
            if (!web.DoesUserHavePermissions(RightsRequired) || RequireSiteAdministrator && !web.CurrentUser.IsSiteAdmin)
                throw new HttpException(403, "Access denied.");
            base.ProcessRequest(context);
        }
    }

    public class FormDigest : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
            string digest = Guid.NewGuid().ToString("N");
            lock (SPUtility.IssuedDigests) SPUtility.IssuedDigests.Add(digest);
            writer.Write("<input type=\"hidden\" name=\"__REQUESTDIGEST\" value=\"" + digest + "\" />");
        }
    }

    /// <summary>Defines _spBodyOnLoadFunctionNames and runs its functions when the body has loaded.</summary>
    public class ScriptLink : Control
    {
        protected override void Render(HtmlTextWriter writer) =>
            writer.Write("<script type=\"text/javascript\">var _spBodyOnLoadFunctionNames = [];" +
                         "window.addEventListener('load', function () { for (var i = 0; i < _spBodyOnLoadFunctionNames.length; i++) window[_spBodyOnLoadFunctionNames[i]](); });</script>");
    }

    public class CssLink : Control
    {
        protected override void Render(HtmlTextWriter writer) =>
            writer.Write("<link rel=\"stylesheet\" type=\"text/css\" href=\"/_layouts/core.css\" />");
    }

    public class EncodedLiteral : Literal
    {
        public EncodedLiteral() { Mode = LiteralMode.Encode; }
    }

    public class InputFormCheckBox : CheckBox { }

    public class InputFormTextBox : TextBox { }

    public class InputFormCompareValidator : CompareValidator { }

    public class SiteActions : Panel { }

    public class TemplatePicker : UserControl { }

    /// <summary>Shows a property of the current web.</summary>
    public class ProjectProperty : Control
    {
        public string Property { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            SPWeb web = SPContext.Current.Web;
            writer.Write(HttpUtility.HtmlEncode(Property == "Description" ? web.Description : web.Title));
        }
    }

    /// <summary>Holds the controls that features register for its ID.</summary>
    public class DelegateControl : Control
    {
        public string ControlId { get; set; }

        protected override void CreateChildControls()
        {
            foreach (var registration in SPContext.Current.Site.DelegateControls.Where(c => c.Key == ControlId))
                Controls.Add(Page.LoadControl(registration.Value));
        }
    }

    [ParseChildren(true)]
    public class RenderingTemplate : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TemplateContainer))]
        public ITemplate Template { get; set; }
    }

    public class TemplateContainer : Control { }

    /// <summary>
    /// A control for one field of the current item. In edit mode it joins the form context, whose
    /// field controls a save writes into the item. It renders through the rendering template that
    /// its TemplateName names, found among the controls under /_controltemplates/.
    /// </summary>
    public abstract class BaseFieldControl : Control, INamingContainer
    {
        public string FieldName { get; set; }
        public SPListItem ListItem => SPContext.Current.ListItem;
        public SPControlMode ControlMode => SPContext.Current.FormContext.FormMode;
        public object ItemFieldValue => ListItem?[FieldName];
        public abstract object Value { get; }
        protected virtual string DefaultTemplateName => null;
        protected TemplateContainer TemplateContainer { get; private set; }

        public virtual void UpdateFieldValueInItem() => ListItem[FieldName] = Value;

        protected override void OnInit(EventArgs e)
        {
            if (ControlMode == SPControlMode.Edit)
                SPContext.Current.FormContext.FieldControlCollection.Add(this);
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (DefaultTemplateName == null) return;
            TemplateContainer = new TemplateContainer();
            foreach (string path in Directory.GetFiles(HttpRuntime.AppDomainAppPath + "_controltemplates", "*.ascx"))
            {
                Control templates = Page.LoadControl("~/_controltemplates/" + Path.GetFileName(path));
                if (templates.FindControl(DefaultTemplateName) is RenderingTemplate template)
                {
                    template.Template.InstantiateIn(TemplateContainer);
                    break;
                }
            }
            Controls.Add(TemplateContainer);
        }
    }

    /// <summary>Shows the field's HTML; in edit mode, a text area that holds it.</summary>
    public class RichTextField : BaseFieldControl
    {
        TextBox editor;

        public override object Value => editor?.Text ?? ItemFieldValue;

        protected override void CreateChildControls()
        {
            if (ControlMode == SPControlMode.Edit)
                Controls.Add(editor = new TextBox { ID = "RichHtmlField", TextMode = TextBoxMode.MultiLine, Rows = 10, Columns = 80, Text = ItemFieldValue as string });
            else
                Controls.Add(new LiteralControl(ItemFieldValue as string));
        }
    }
}
