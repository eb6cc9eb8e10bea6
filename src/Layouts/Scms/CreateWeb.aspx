<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="Scms.Deployment.Template.Layouts.Scms.CreateWeb, Scms.Deployment.Template" %>
<%@ Register TagPrefix="Scms" TagName="TemplatePicker" Src="~/_controltemplates/ScmsControlTemplates/TemplatePicker.ascx" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral1" runat="server" Text="<%$Resources:scms,title_create_web%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageDescription" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral2" runat="server" Text="<%$Resources:scms,description_create_web%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form runat="server">
    <SharePoint:FormDigest runat="server" />
    <asp:Label ID="Label_UseConfirmation" runat="server" />
    <asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_title%>" /> <asp:TextBox ID="txtTitleTextBox" runat="server" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_description%>" /> <asp:TextBox ID="txtDescriptionTextBox" runat="server" TextMode="MultiLine" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_url%>" /> <asp:TextBox ID="txtUrlNameTextBox" runat="server" /><br />
    <Scms:TemplatePicker ID="ucTemplatePicker" runat="server" /><br />
    <asp:Button ID="btnCreateWeb" runat="server" Text="<%$Resources:scms,createpage_createbutton%>" OnClick="ButtonCreateWeb_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$Resources:scms,createpage_cancelbutton%>" OnClick="CancelButtonClick" />
  </form>
</asp:Content>
