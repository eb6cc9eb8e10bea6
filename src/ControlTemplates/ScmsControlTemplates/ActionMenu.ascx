<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.ActionMenu, Scms.Deployment.Template" %>
<SharePoint:SiteActions ID="SiteActionsMenuMain" runat="server" CssClass="siteactions">
  <a href="../_layouts/Scms/CreatePage.aspx"><asp:Literal runat="server" Text="<%$Resources:scms,title_create_page%>" /></a>
  <a href="../_layouts/Scms/CreateWeb.aspx"><asp:Literal runat="server" Text="<%$Resources:scms,title_create_web%>" /></a>
  <a href="../_layouts/Scms/Navigation.aspx"><asp:Literal runat="server" Text="<%$Resources:scms,navigationpage_title_navigation%>" /></a>
  <a href="../_layouts/Scms/Themes.aspx"><asp:Literal runat="server" Text="<%$Resources:scms,themespage_title%>" /></a>
  <a href="../_layouts/Scms/AreaWelcomePage.aspx"><asp:Literal runat="server" Text="<%$Resources:scms,welcome_page_settings%>" /></a>
  <a href="../_layouts/Scms/CachingSettings.aspx"><asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_title%>" /></a>
  <a href="../_layouts/Scms/WebTemplates.aspx">Web templates</a>
</SharePoint:SiteActions>
