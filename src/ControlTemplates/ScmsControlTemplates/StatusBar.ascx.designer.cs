namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class StatusBar
    {
        protected global::Scms.Lib.WebControls.AuthoringModeContainer AuthoringModeContainer1;

        protected global::Scms.Lib.WebControls.VersionStatusBarControl VersionStatusBarControl;

        protected global::Scms.Lib.WebControls.StatusStatusBarControl StatusStatusBarControl;

        protected global::Scms.Lib.WebControls.LastModifiedByStatusBarControl LastModifiedByStatusBarControl;

        protected global::Scms.Lib.WebControls.LastModifiedDateTimeStatusBarControl LastModifiedDateTimeStatusBarControl;
    }
}
