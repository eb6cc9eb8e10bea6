using System.Web.UI;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class ContentPageMenu : UserControl
    {
    }
}
