using System;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Scms.Lib.Pages;
using Scms.Lib;

namespace Scms.Deployment.Template.Layouts.Scms
{
	/// <summary>
	/// Scms.Deployment.Template.Layouts.Scms
	/// </summary>
	public partial class AreaWelcomePage : AdminPage
	{
		internal string WelcomePagePath
		{
            // The text box is found by ID through the control tree. The path is trimmed so stray
            // spaces are not stored.
            get { return ((TextBox)Utils.FindControlRecursive(this, "txtWelcomePagePath")).Text.Trim(); }
		}

		/// <summary>
		/// OnLoad routine - shows the current welcome page.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!base.IsPostBack)
			{
				// The current welcome page is shown only on the first request, so a posted edit is
				// not overwritten.
				txtWelcomePagePath.Text = SPContext.Current.Web.RootFolder.WelcomePage;
			}
		}

		/// <summary>
		/// Event handler for the Click event of the ButtonCreatePage button.
		/// </summary>
		protected void ButtonCreatePage_Click(object sender, EventArgs e)
		{
			// The request is rejected without a valid form digest, before the site is changed.
			if (!SPUtility.ValidateFormDigest() || !base.Page.IsPostBack)
			{
				throw new System.Security.SecurityException("System error: no valid form.");
			}
			SPFolder folder = SPContext.Current.Web.RootFolder;
			folder.WelcomePage = WelcomePagePath;
			// The welcome page is stored only by Update. The page then leaves through the same
			// path as Cancel.
			folder.Update();
			base.CancelButtonClick(sender, e);
		}

		/// <summary>
		/// Gets a value indicating the rights required by this page.
		/// </summary>
		protected override SPBasePermissions RightsRequired
		{
			get
			{
				return SPBasePermissions.AddAndCustomizePages;
			}
		}
	}
}
