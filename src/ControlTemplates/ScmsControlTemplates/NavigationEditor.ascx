<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.NavigationEditor, Scms.Deployment.Template" %>
<asp:ListBox ID="lbxNavigationItems" runat="server" Rows="8" onchange="ReloadButtonStates()" />
<div>
  <asp:LinkButton ID="btiUpImage" runat="server" OnClick="btnUp_Click"><img src="../Images/up.gif" alt="Up" /></asp:LinkButton>
  <asp:LinkButton ID="btiUp" runat="server" OnClick="btnUp_Click">Up</asp:LinkButton>
  <asp:LinkButton ID="btiDownImage" runat="server" OnClick="btnDown_Click"><img src="../Images/down.gif" alt="Down" /></asp:LinkButton>
  <asp:LinkButton ID="btiDown" runat="server" OnClick="btnDown_Click">Down</asp:LinkButton>
  <asp:LinkButton ID="btiShowHideImage" runat="server" OnClick="btiShowHide_Click"><img src="../Images/showhide.gif" alt="Show/Hide" /></asp:LinkButton>
  <asp:LinkButton ID="btiShowHide" runat="server" OnClick="btiShowHide_Click">Hide</asp:LinkButton>
  <asp:LinkButton ID="btiRemoveLinkImage" runat="server" OnClick="btiRemoveLink_Click"><img src="../Images/remove.gif" alt="Remove" /></asp:LinkButton>
  <asp:LinkButton ID="btiRemoveLink" runat="server" OnClick="btiRemoveLink_Click">Remove</asp:LinkButton>
</div>
<div>
  <img id="selecteditem_imgurl" alt="" />
  <span id="selecteditem_title"></span> <span id="selecteditem_url"></span> <span id="selecteditem_type"></span>
</div>
