namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class WebTemplates
    {
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral1;

        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral2;

        protected global::System.Web.UI.WebControls.Label Label_UseConfirmation;
    }
}
