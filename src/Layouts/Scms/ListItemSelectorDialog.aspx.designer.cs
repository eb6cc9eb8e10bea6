namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class ListItemSelectorDialog
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::Microsoft.SharePoint.WebControls.CssLink CssLink1;

        protected global::Microsoft.SharePoint.WebControls.ScriptLink ScriptLink1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
