<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="Scms.Deployment.Template.Layouts.Scms.Navigation, Scms.Deployment.Template" %>
<%@ Import Namespace="Microsoft.SharePoint" %>
<%@ Register TagPrefix="Scms" TagName="NavigationEditor" Src="~/_controltemplates/ScmsControlTemplates/NavigationEditor.ascx" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral1" runat="server" Text="<%$Resources:scms,navigationpage_title_navigation%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageDescription" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral2" runat="server" Text="<%$Resources:scms,navigationpage_description%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form runat="server">
    <SharePoint:FormDigest runat="server" />
    <asp:Label ID="Label_UseConfirmation" runat="server" />
    <Scms:NavigationEditor ID="ucNavigationEditor" runat="server" />
    <p><a href="<%: SPContext.Current.Web.Url %>"><asp:Literal runat="server" Text="<%$Resources:scms,navigationpage_backbutton%>" /></a></p>
  </form>
</asp:Content>
