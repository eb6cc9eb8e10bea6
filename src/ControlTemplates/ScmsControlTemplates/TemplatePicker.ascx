<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.TemplatePicker, Scms.Deployment.Template" %>
<asp:ListBox ID="lbxWebTemplates" runat="server" Rows="6" />
