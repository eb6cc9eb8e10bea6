namespace Scms.Deployment.Template.ControlTemplates
{
    public partial class ScmsFormTemplates
    {
        protected global::Microsoft.SharePoint.WebControls.RenderingTemplate ContentTypeIdField;
    }
}
