<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="Scms.Deployment.Template.Layouts.Scms.CachingSettings, Scms.Deployment.Template" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_title%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form id="form1" runat="server">
    <SharePoint:FormDigest runat="server" />
    <h2><asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_anonymousprofilecaching_title%>" /></h2>
    <p><asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_anonymousprofilecaching_description%>" /></p>
    <SharePoint:InputFormCheckBox ID="cbxAnonymousEnableProfileCaching" runat="server" Text="<%$Resources:scms,cachingpage_enable_profilecaching%>" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_profile_expirationtime%>" />
    <SharePoint:InputFormTextBox ID="txtAnonymousProfileExpirationTime" runat="server" />
    <SharePoint:InputFormCompareValidator ID="vcpAnonymousProfileExpirationtime" runat="server" ControlToValidate="txtAnonymousProfileExpirationTime" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" ErrorMessage="<%$Resources:scms,errormessage_vaild_integer%>" /><br />
    <SharePoint:InputFormCheckBox ID="cbxAnonymousEnableItemCaching" runat="server" Text="<%$Resources:scms,cachingpage_enable_itemcaching%>" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_item_expirationtime%>" />
    <SharePoint:InputFormTextBox ID="txtAnonymousItemExpirationtime" runat="server" />
    <SharePoint:InputFormCompareValidator ID="vpcAnonymousItemExpirationtime" runat="server" ControlToValidate="txtAnonymousItemExpirationtime" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" ErrorMessage="<%$Resources:scms,errormessage_vaild_integer%>" />
    <h2><asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_authenticatedprofilecaching_title%>" /></h2>
    <p><asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_authenticatedprofilecaching_description%>" /></p>
    <SharePoint:InputFormCheckBox ID="cbxAuthenticatedEnableProfileCaching" runat="server" Text="<%$Resources:scms,cachingpage_enable_profilecaching%>" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_profile_expirationtime%>" />
    <SharePoint:InputFormTextBox ID="txtAuthenticatedProfileExpirationTime" runat="server" />
    <SharePoint:InputFormCompareValidator ID="vcpAuthenticatedProfileExpirationtime" runat="server" ControlToValidate="txtAuthenticatedProfileExpirationTime" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" ErrorMessage="<%$Resources:scms,errormessage_vaild_integer%>" /><br />
    <SharePoint:InputFormCheckBox ID="cbxAuthenticatedEnableItemCaching" runat="server" Text="<%$Resources:scms,cachingpage_enable_itemcaching%>" /><br />
    <asp:Literal runat="server" Text="<%$Resources:scms,cachingpage_item_expirationtime%>" />
    <SharePoint:InputFormTextBox ID="txtAuthenticatedItemExpirationtime" runat="server" />
    <SharePoint:InputFormCompareValidator ID="vpcAuthenticatedItemExpirationtime" runat="server" ControlToValidate="txtAuthenticatedItemExpirationtime" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" ErrorMessage="<%$Resources:scms,errormessage_vaild_integer%>" />
    <p>
      <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="ButtonSave_Click" />
      <asp:Button ID="btnCancel" runat="server" Text="<%$Resources:scms,createpage_cancelbutton%>" OnClick="CancelButtonClick" CausesValidation="false" />
    </p>
  </form>
</asp:Content>
