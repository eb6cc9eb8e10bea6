/*
 * Backs an application page with no load logic that is open only to site collection
 * administrators.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Publishing;

namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class WebTemplates : LayoutsPageBase
    {
        /// <summary>
        /// Returning true tells LayoutsPageBase to demand site administrator rights for this page.
        /// </summary>
        protected override bool RequireSiteAdministrator
        {
            get
            {
                return true;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
