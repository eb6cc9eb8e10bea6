<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.StatusBar, Scms.Deployment.Template" %>
<%@ Register TagPrefix="Scms" Namespace="Scms.Lib.WebControls" Assembly="Scms.Lib" %>
<Scms:AuthoringModeContainer ID="AuthoringModeContainer1" runat="server">
  <div class="statusbar">
    Version: <Scms:VersionStatusBarControl ID="VersionStatusBarControl" runat="server" />
    Status: <Scms:StatusStatusBarControl ID="StatusStatusBarControl" runat="server" />
    Last modified by: <Scms:LastModifiedByStatusBarControl ID="LastModifiedByStatusBarControl" runat="server" />
    Last modified at: <Scms:LastModifiedDateTimeStatusBarControl ID="LastModifiedDateTimeStatusBarControl" runat="server" />
  </div>
</Scms:AuthoringModeContainer>
