namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class Themes
    {
        protected global::System.Web.UI.HtmlControls.HtmlSelect lbxThemes;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgPreviewImage;
    }
}
