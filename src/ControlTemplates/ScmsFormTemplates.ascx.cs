/*
 * Backs a user control that holds a rendering template for a content type field; loading adds no
 * logic.
 */
using System;
using Microsoft.SharePoint.WebControls;
using Scms.Lib.ListControls;

namespace Scms.Deployment.Template.ControlTemplates
{
    public partial class ScmsFormTemplates : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
