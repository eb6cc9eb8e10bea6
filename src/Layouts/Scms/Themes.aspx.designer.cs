namespace Scms.Deployment.Template.Layouts.Scms {
    
    public partial class Themes {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.WebControls.CheckBox chkOverwriteAllSubsiteThemes;
    }
}
