using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Scms.Lib.ScmsObjects;

namespace Scms.Lib.Pages
{
    /// <summary>
    /// The base of the Scms application pages.
    /// </summary>
    public class AdminPage : LayoutsPageBase
    {
        private CacheManagerSettings _cacheManagerSettings;

        /// <summary>
        /// The caching settings of the current web, read once per request.
        /// </summary>
        protected CacheManagerSettings CacheManagerSettings
        {
            get { return _cacheManagerSettings ?? (_cacheManagerSettings = new CacheManagerSettings(SPContext.Current.Web)); }
        }

        /// <summary>
        /// Returns the user to the Source query value, else to the current web.
        /// </summary>
        protected void CancelButtonClick(object sender, EventArgs e)
        {
            Response.Redirect(Request.QueryString["Source"] ?? SPContext.Current.Web.Url);
        }
    }
}
