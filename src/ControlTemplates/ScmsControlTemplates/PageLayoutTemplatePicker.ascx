<%@ Control Language="C#" Inherits="Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates.PageLayoutTemplatePicker, Scms.Deployment.Template" %>
<%@ Register TagPrefix="wssuc" TagName="InputFormSection" Src="~/_controltemplates/InputFormSection.ascx" %>
<wssuc:InputFormSection ID="layoutPickerSection" runat="server" Title="<%$Resources:scms,createpage_pagelayout_sectionheader%>" Description="<%$Resources:scms,createpage_pagelayout_sectiondescription%>" />
<select id="lbxWebTemplate" runat="server" size="6" onchange="OnWebTemplateChange()"></select>
<img id="imgPreviewImage" runat="server" alt="<%$Resources:scms,createpage_generic_previewimage_alttext%>" />
<div id="txtPageDescription"></div>
