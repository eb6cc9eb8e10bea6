/*
 * Creates a subsite of the current web from the URL name, title and description fields and the
 * template chosen in the template picker. It then returns through CancelButtonClick, and the page
 * requires ManageWeb.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;
using Scms.Lib;
using Scms.Lib.Pages;

namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class CreateWeb : AdminPage
    {
        protected override SPBasePermissions RightsRequired
        {
            get
            {
                return SPBasePermissions.ManageWeb;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void ButtonCreateWeb_Click(object sender, EventArgs e)
        {
            // The subsite is only created from a real postback that carries a valid form digest.
            if (!SPUtility.ValidateFormDigest() ||
                Page.IsPostBack == false)
            {
                throw new System.Security.SecurityException("System error: no valid form.");
            }

            global::Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.TemplatePicker ucTemplatePicker = (global::Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.TemplatePicker)Utils.FindControlRecursive(this, "ucTemplatePicker");

            // The new web takes the current web's language and inherits its permissions, since
            // useUniquePermissions is false. With bConvertIfThere false, an existing folder at
            // that URL is not converted into the web.
            SPContext.Current.Web.Webs.Add(txtUrlNameTextBox.Text.Trim(), txtTitleTextBox.Text.Trim(), txtDescriptionTextBox.Text.Trim(),
                                           SPContext.Current.Web.Language, ucTemplatePicker.SelectedWebTemplate, false, false);

            //Return to caller
            CancelButtonClick(sender, e);
        }
    }
}
