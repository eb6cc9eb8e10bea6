namespace Scms.Deployment.Template.Layouts.Scms
{
	public partial class CachingSettings
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;

		protected global::Microsoft.SharePoint.WebControls.InputFormCheckBox cbxAnonymousEnableProfileCaching;

		protected global::Microsoft.SharePoint.WebControls.InputFormTextBox txtAnonymousProfileExpirationTime;

		protected global::Microsoft.SharePoint.WebControls.InputFormCheckBox cbxAnonymousEnableItemCaching;

		protected global::Microsoft.SharePoint.WebControls.InputFormTextBox txtAnonymousItemExpirationtime;

		protected global::Microsoft.SharePoint.WebControls.InputFormCompareValidator vcpAnonymousProfileExpirationtime;

		protected global::Microsoft.SharePoint.WebControls.InputFormCompareValidator vpcAnonymousItemExpirationtime;

		protected global::Microsoft.SharePoint.WebControls.InputFormCheckBox cbxAuthenticatedEnableProfileCaching;

		protected global::Microsoft.SharePoint.WebControls.InputFormTextBox txtAuthenticatedProfileExpirationTime;

		protected global::Microsoft.SharePoint.WebControls.InputFormCheckBox cbxAuthenticatedEnableItemCaching;

		protected global::Microsoft.SharePoint.WebControls.InputFormTextBox txtAuthenticatedItemExpirationtime;

		protected global::Microsoft.SharePoint.WebControls.InputFormCompareValidator vcpAuthenticatedProfileExpirationtime;

		protected global::Microsoft.SharePoint.WebControls.InputFormCompareValidator vpcAuthenticatedItemExpirationtime;
	}
}
