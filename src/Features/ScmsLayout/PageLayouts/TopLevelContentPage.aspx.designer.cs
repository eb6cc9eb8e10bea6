namespace Scms.Deployment.Template.Features.ScmsLayout.PageLayouts {
    
    public partial class TopLevelContentPage {
        
        protected global::Microsoft.SharePoint.WebControls.EncodedLiteral EncodedLiteral1;
        
        protected global::Microsoft.SharePoint.WebControls.ProjectProperty ProjectProperty1;
        
        protected global::Microsoft.SharePoint.WebControls.ProjectProperty ProjectProperty2;
        
        protected global::Microsoft.SharePoint.WebControls.DelegateControl DelegateControl1;
        
        protected global::System.Web.UI.WebControls.SiteMapPath ContentMap;
        
        protected global::Microsoft.SharePoint.WebControls.ProjectProperty ProjectProperty3;
        
        protected global::Scms.Lib.WebControls.ScmsRichTextField RichTextField1;
        
        protected global::Microsoft.SharePoint.WebPartPages.WebPartZone Left;
        
        protected global::Microsoft.SharePoint.WebPartPages.WebPartZone Right;
        
        protected global::Microsoft.SharePoint.WebPartPages.ImageWebPart g_ae49ca18_d9dc_41e8_9e81_6cd5af693504;
    }
}
