using System;
using System.Web;
using Microsoft.SharePoint.WebControls;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class TemplatePicker : global::Microsoft.SharePoint.WebControls.TemplatePicker
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
