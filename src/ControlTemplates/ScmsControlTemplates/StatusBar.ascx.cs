/*
 * Backs a user control that hosts status bar controls for version, status, last modifier and last
 * modified time; loading adds no logic.
 */
using System;
using Scms.Lib.ScmsObjects;
using Scms.Lib.Common;
using Scms.Lib.WebControls;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class StatusBar : System.Web.UI.UserControl
    {
        #region [ Event Methods ]
        #region > Page_Load <
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #endregion
    }
}
