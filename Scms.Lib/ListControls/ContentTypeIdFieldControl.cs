/*
 * Builds a two-step picker whose value is a content type ID. On first load the group list gets the
 * distinct groups of the web's available content types, and the group and type of the item's
 * stored ID are preselected. Choosing another group refills the type list with that group's types.
 * Both lists come from the rendering template, so CreateChildControls must have run before Value
 * is read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace Scms.Lib.ListControls
{
    /// <summary>
    /// Picks a content type group of the web's available content types, then a content type of it.
    /// Its value is the chosen content type's ID. It renders through the ContentTypeIdField
    /// rendering template.
    /// </summary>
    public class ContentTypeIdFieldControl : BaseFieldControl
    {
        private DropDownList _groups;
        private DropDownList _contentTypes;

        protected override string DefaultTemplateName { get { return "ContentTypeIdField"; } }

        public override object Value { get { return _contentTypes.SelectedValue; } }

        private List<SPContentType> AvailableContentTypes { get { return SPContext.Current.Web.AvailableContentTypes; } }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            _groups = (DropDownList)TemplateContainer.FindControl("ddlContentTypeGroup");
            _contentTypes = (DropDownList)TemplateContainer.FindControl("ddlContentType");
            // The handler is wired on every request, so postbacks see it. No ID is passed, so the
            // refilled type list starts at its first entry.
            _groups.SelectedIndexChanged += delegate { FillContentTypes(null); };
            if (!Page.IsPostBack)
            {
                // When no available content type matches the stored ID, current stays null, and
                // the first group and its first type are shown.
                SPContentType current = AvailableContentTypes.FirstOrDefault(c => c.Id == ItemFieldValue as string);
                _groups.DataSource = AvailableContentTypes.Select(c => c.Group).Distinct();
                _groups.DataBind();
                if (current != null)
                    _groups.SelectedValue = current.Group;
                FillContentTypes(current == null ? null : current.Id);
            }
        }

        private void FillContentTypes(string selectedId)
        {
            _contentTypes.DataSource = AvailableContentTypes.Where(c => c.Group == _groups.SelectedValue);
            _contentTypes.DataTextField = "Name";
            _contentTypes.DataValueField = "Id";
            _contentTypes.DataBind();
            if (selectedId != null)
                _contentTypes.SelectedValue = selectedId;
        }
    }
}
