<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.ContentPageMenu, Scms.Deployment.Template" %>
<%@ Register TagPrefix="Scms" Namespace="Scms.Lib.WebControls" Assembly="Scms.Lib" %>
<%@ Register TagPrefix="ScmsAction" Namespace="Scms.Lib.ActionButtons" Assembly="Scms.Lib" %>
<Scms:AuthoringModeContainer ID="AuthoringModeContainer1" runat="server">
  <Scms:PageMenu ID="PageMenu" runat="server" CssClass="pagemenu">
    <Scms:PageMenu ID="PageMenu1" runat="server">
      <Scms:FeatureButtonMenuTemplate ID="FeatureButtonMenuTemplate" runat="server">
        <ScmsAction:EditPageActionButton ID="EditPageActionButton1" runat="server" Text="Edit" />
        <ScmsAction:SavePageActionButton ID="SavePageActionButton1" runat="server" Text="Save" />
        <ScmsAction:ExitEditActionButton ID="ExitEditActionButton1" runat="server" Text="Exit Edit" />
      </Scms:FeatureButtonMenuTemplate>
    </Scms:PageMenu>
    <Scms:PageMenu ID="PageMenu2" runat="server" />
  </Scms:PageMenu>
</Scms:AuthoringModeContainer>
