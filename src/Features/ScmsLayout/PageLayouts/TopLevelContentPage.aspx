<%@ Page Language="C#" Inherits="Scms.Deployment.Template.Features.ScmsLayout.PageLayouts.TopLevelContentPage, Scms.Deployment.Template" %>
<%@ Import Namespace="Microsoft.SharePoint" %>
<%@ Register TagPrefix="WebPartPages" Namespace="Microsoft.SharePoint.WebPartPages" Assembly="Microsoft.SharePoint" %>
<%@ Register TagPrefix="Scms" Namespace="Scms.Lib.WebControls" Assembly="Scms.Lib" %>
<%@ Register TagPrefix="Scms" TagName="ActionMenu" Src="~/_controltemplates/ScmsControlTemplates/ActionMenu.ascx" %>
<%@ Register TagPrefix="Scms" TagName="ContentPageMenu" Src="~/_controltemplates/ScmsControlTemplates/ContentPageMenu.ascx" %>
<%@ Register TagPrefix="Scms" TagName="StatusBar" Src="~/_controltemplates/ScmsControlTemplates/StatusBar.ascx" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitle" runat="server"><%: SPContext.Current.ListItem.Title %> - <SharePoint:ProjectProperty ID="ProjectProperty1" Property="Title" runat="server" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <Scms:ActionMenu runat="server" />
  <Scms:ContentPageMenu runat="server" />
  <Scms:StatusBar runat="server" />
  <SharePoint:DelegateControl ID="DelegateControl1" ControlId="SmallSearchInputBox" runat="server" />
  <div class="contentmap"><SharePoint:EncodedLiteral ID="EncodedLiteral1" runat="server" Text="Content map: " /><asp:SiteMapPath ID="ContentMap" runat="server" /></div>
  <h1><%: SPContext.Current.ListItem.Title %></h1>
  <Scms:ScmsRichTextField ID="RichTextField1" FieldName="PublishingPageContent" runat="server" />
  <WebPartPages:WebPartZone ID="Left" runat="server" CssClass="zone">
    <WebPartPages:ImageWebPart ID="g_ae49ca18_d9dc_41e8_9e81_6cd5af693504" runat="server" ImageUrl="/_catalogs/masterpage/PreviewImages/TopLevelContentPage.png" AlternateText="Image" />
  </WebPartPages:WebPartZone>
  <WebPartPages:WebPartZone ID="Right" runat="server" CssClass="zone" />
  <p><SharePoint:ProjectProperty ID="ProjectProperty2" Property="Title" runat="server" />: <SharePoint:ProjectProperty ID="ProjectProperty3" Property="Description" runat="server" /></p>
</asp:Content>
