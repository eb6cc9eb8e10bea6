<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.Themes, Scms.Deployment.Template" %>
<select id="lbxThemes" runat="server" size="6" onchange="OnThemeChange()"></select>
<img id="imgPreviewImage" runat="server" alt="Preview of the theme" />
