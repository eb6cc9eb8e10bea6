namespace Scms.Deployment.Template.Layouts.Scms
{
	public partial class AreaWelcomePage
	{
		protected global::System.Web.UI.WebControls.TextBox txtWelcomePagePath;

		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
