<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="Scms.Deployment.Template.Layouts.Scms.AreaWelcomePage, Scms.Deployment.Template" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><asp:Literal runat="server" Text="<%$Resources:scms,areawelcomepage_title%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageDescription" runat="server"><asp:Literal runat="server" Text="<%$Resources:scms,areawelcomepage_description%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form id="form1" runat="server">
    <SharePoint:FormDigest runat="server" />
    <asp:TextBox ID="txtWelcomePagePath" runat="server" Columns="60" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="ButtonCreatePage_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$Resources:scms,createpage_cancelbutton%>" OnClick="CancelButtonClick" />
  </form>
</asp:Content>
