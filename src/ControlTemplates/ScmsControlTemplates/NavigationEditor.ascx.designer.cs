namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates {
    
    public partial class NavigationEditor {
        
        protected global::System.Web.UI.WebControls.LinkButton btiDownImage;
        
        protected global::System.Web.UI.WebControls.LinkButton btiDown;
        
        protected global::System.Web.UI.WebControls.LinkButton btiUpImage;
        
        protected global::System.Web.UI.WebControls.LinkButton btiUp;
        
        protected global::System.Web.UI.WebControls.LinkButton btiShowHideImage;
        
        protected global::System.Web.UI.WebControls.LinkButton btiShowHide;
        
        protected global::System.Web.UI.WebControls.LinkButton btiRemoveLinkImage;
        
        protected global::System.Web.UI.WebControls.LinkButton btiRemoveLink;
        
        protected global::System.Web.UI.WebControls.ListBox lbxNavigationItems;
    }
}
