namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class PageLayoutTemplatePicker
    {
        protected global::System.Web.UI.UserControl layoutPickerSection;

        protected global::System.Web.UI.HtmlControls.HtmlSelect lbxWebTemplate;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgPreviewImage;
    }
}
