using System.Web;
using System.Web.UI;
using Microsoft.SharePoint.Publishing.Navigation;

namespace Scms.Lib.BasicControls
{
    /// <summary>
    /// The base of the Scms admin user controls.
    /// </summary>
    public class BasicAdminControl : UserControl
    {
        /// <summary>
        /// Drops what the site keeps cached of its navigation, so that it shows the changes.
        /// </summary>
        protected void FlushCache()
        {
            ((PortalSiteMapProvider)SiteMap.Provider).FlushAll();
        }
    }
}
