<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" Inherits="Scms.Deployment.Template.Layouts.Scms.Themes, Scms.Deployment.Template" %>
<%@ Register TagPrefix="Scms" TagName="ThemePicker" Src="~/_controltemplates/ScmsControlTemplates/Themes.ascx" %>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><asp:Literal runat="server" Text="<%$Resources:scms,themespage_title%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageDescription" runat="server"><asp:Literal runat="server" Text="<%$Resources:scms,themespage_description%>" /></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form id="form1" runat="server">
    <Scms:ThemePicker ID="ucThemePicker" runat="server" />
    <h3><asp:Literal runat="server" Text="<%$Resources:scms,themes_apply_to_all_subsites_title%>" /></h3>
    <p><asp:Literal runat="server" Text="<%$Resources:scms,themes_apply_to_all_subsites_description%>" /></p>
    <asp:CheckBox ID="chkOverwriteAllSubsiteThemes" runat="server" Text="<%$Resources:scms,themes_overwrite%>" />
    <asp:Button ID="btnApply" runat="server" Text="Apply" OnClick="ButtonApplyTheme_Click" />
  </form>
</asp:Content>
