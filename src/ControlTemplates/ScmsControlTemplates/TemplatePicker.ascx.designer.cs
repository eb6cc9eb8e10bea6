namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class TemplatePicker
    {
        protected global::System.Web.UI.WebControls.ListBox lbxWebTemplates;
    }
}
