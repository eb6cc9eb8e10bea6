<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="Scms.Deployment.Template.Layouts.Scms.CreatePage, Scms.Deployment.Template" %>
<%@ Register TagPrefix="Scms" TagName="PageLayoutTemplatePicker" Src="~/_controltemplates/ScmsControlTemplates/PageLayoutTemplatePicker.ascx" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral1" runat="server" Text="<%$Resources:scms,title_create_page%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageDescription" runat="server"><SharePoint:EncodedLiteral ID="EncodedLiteral2" runat="server" Text="<%$Resources:scms,description_create_page%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form runat="server">
    <SharePoint:FormDigest runat="server" />
    <asp:Label ID="Label_UseConfirmation" runat="server" />
    <h3><asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_title_page_description%>" /></h3>
    <asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_title%>" /> <asp:TextBox ID="txtTitleTextBox" runat="server" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_description%>" /> <asp:TextBox ID="txtDescriptionTextBox" runat="server" TextMode="MultiLine" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_url%>" /> <asp:TextBox ID="txtUrlNameTextBox" runat="server" />.aspx
    <p><asp:Literal runat="server" Text="<%$Resources:scms,createpage_label_enter_name_url%>" /></p>
    <Scms:PageLayoutTemplatePicker ID="ucPageLayoutTemplatePicker" runat="server" />
    <asp:Button ID="btnCreatePage" runat="server" Text="<%$Resources:scms,createpage_createbutton%>" AccessKey="<%$Resources:scms,createbutton_accesskey%>" OnClick="ButtonCreatePage_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$Resources:scms,createpage_cancelbutton%>" AccessKey="<%$Resources:scms,cancelbutton_accesskey%>" OnClick="CancelButtonClick" />
  </form>
</asp:Content>
