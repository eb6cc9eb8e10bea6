/*
 * Lets a user with ManageLists pick a theme for the current web and apply it. The first request
 * preselects the theme that WebTemplatesHelper reports as inherited for this web. The apply
 * handler passes the picked theme, the web and the checkbox value to SetWebTheme.
 */
using System;
using Microsoft.SharePoint;
using Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates;
using Scms.Lib;
using Scms.Lib.Pages;
using Scms.Lib.WebTemplates;

namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class Themes : AdminPage
    {
        #region Overrides of AdminPage

        protected override SPBasePermissions RightsRequired
        {
            get
            {
                return SPBasePermissions.ManageLists;
            }
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Preselection runs only on the first request, so a choice made before a postback is
            // not replaced.
            if (!IsPostBack)
            {
                global::Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.Themes ucThemePicker = (global::Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.Themes)Utils.FindControlRecursive(this, "ucThemePicker");
                ucThemePicker.SelectedTheme = WebTemplatesHelper.GetInheritedWebTheme(SPContext.Current.Web);
            }
        }

        protected void ButtonApplyTheme_Click(object sender, EventArgs e)
        {
            global::Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.Themes ucThemePicker = (global::Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.Themes)Utils.FindControlRecursive(this, "ucThemePicker");
            string selectedTheme = ucThemePicker.SelectedTheme;
            WebTemplatesHelper.SetWebTheme(selectedTheme, SPContext.Current.Web, chkOverwriteAllSubsiteThemes.Checked);
        }
    }
}
