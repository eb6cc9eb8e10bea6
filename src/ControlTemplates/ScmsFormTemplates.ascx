<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsFormTemplates, Scms.Deployment.Template" %>
<SharePoint:RenderingTemplate ID="ContentTypeIdField" runat="server">
  <Template>
    <asp:Literal runat="server" Text="<%$Resources:scms,contentypegroup_label%>" />
    <asp:DropDownList ID="ddlContentTypeGroup" runat="server" AutoPostBack="true" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,contentype_label%>" />
    <asp:DropDownList ID="ddlContentType" runat="server" />
    <p><asp:Literal runat="server" Text="<%$Resources:scms,contentype_description%>" /></p>
  </Template>
</SharePoint:RenderingTemplate>
