<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="Scms.Deployment.Template.Layouts.Scms.WebTemplates, Scms.Deployment.Template" %>
<%@ Register TagPrefix="Scms" TagName="TemplatePicker" Src="~/_controltemplates/ScmsControlTemplates/TemplatePicker.ascx" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral1" runat="server" Text="Web templates" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageDescription" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral2" runat="server" Text="The web templates that this site offers." /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form runat="server">
    <asp:Label ID="Label_UseConfirmation" runat="server" />
    <Scms:TemplatePicker ID="ucTemplatePicker" runat="server" />
  </form>
</asp:Content>
