using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Publishing;
using Scms.Lib.Pages;

namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class Navigation : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets a value indicating the rights required by this page.
        /// </summary>
        protected override SPBasePermissions RightsRequired
        {
            get
            {
                // Opening this page requires the right to manage lists.
                return SPBasePermissions.ManageLists;
            }
        }
    }
}
