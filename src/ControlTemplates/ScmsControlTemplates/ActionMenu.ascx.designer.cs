namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
	public partial class ActionMenu
	{
		protected global::Microsoft.SharePoint.WebControls.SiteActions SiteActionsMenuMain;
	}
}
