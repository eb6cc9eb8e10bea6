namespace Scms.Deployment.Template.Layouts.Scms {
    
    public partial class CreateWeb {
        
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral1;
        
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral2;
        
        protected global::System.Web.UI.WebControls.Label Label_UseConfirmation;
        
        protected global::System.Web.UI.WebControls.TextBox txtTitleTextBox;
        
        protected global::System.Web.UI.WebControls.TextBox txtDescriptionTextBox;
        
        protected global::System.Web.UI.WebControls.TextBox txtUrlNameTextBox;
    }
}
