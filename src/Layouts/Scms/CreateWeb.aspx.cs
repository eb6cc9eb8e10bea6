using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;
using Scms.Lib.Pages;

namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class CreateWeb : AdminPage
    {
        /// <summary>
        /// Creating a subsite needs the right to manage the current site.
        /// </summary>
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
    }
}
