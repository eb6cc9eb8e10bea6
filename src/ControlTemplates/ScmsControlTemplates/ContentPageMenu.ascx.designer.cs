namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates {
    
    public partial class ContentPageMenu {
        
        protected global::Scms.Lib.WebControls.AuthoringModeContainer AuthoringModeContainer1;
        
        protected global::Scms.Lib.WebControls.PageMenu PageMenu;
        
        protected global::Scms.Lib.WebControls.PageMenu PageMenu1;
        
        protected global::Scms.Lib.WebControls.PageMenu PageMenu2;
        
        protected global::Scms.Lib.WebControls.FeatureButtonMenuTemplate FeatureButtonMenuTemplate;
        
        protected global::Scms.Lib.ActionButtons.SavePageActionButton SavePageActionButton1;
        
        protected global::Scms.Lib.ActionButtons.ExitEditActionButton ExitEditActionButton1;
        
        protected global::Scms.Lib.ActionButtons.EditPageActionButton EditPageActionButton1;
    }
}
