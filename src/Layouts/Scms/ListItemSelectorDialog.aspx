<%@ Page Language="C#" Inherits="Scms.Deployment.Template.Layouts.Scms.ListItemSelectorDialog, Scms.Deployment.Template" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
  <title>Pages</title>
  <SharePoint:CssLink ID="CssLink1" runat="server" />
  <SharePoint:ScriptLink ID="ScriptLink1" runat="server" />
  <script type="text/javascript">
    function LoadFiles() {
      var request = new XMLHttpRequest();
      request.open('GET', 'ListItemSelectorDialog.aspx?resp=xml');
      request.onload = function () {
        var files = request.responseXML.getElementsByTagName('File'), list = document.getElementById('files');
        for (var i = 0; i < files.length; i++) {
          var item = document.createElement('li'), link = document.createElement('a');
          link.href = files[i].getAttribute('url');
          link.textContent = files[i].getAttribute('name') + ' (' + files[i].getAttribute('size') + ' KB)';
          item.appendChild(link);
          list.appendChild(item);
        }
      };
      request.send();
    }
    _spBodyOnLoadFunctionNames.push('LoadFiles');
  </script>
</head>
<body>
  <form id="form1" runat="server">
    <ul id="files"></ul>
  </form>
</body>
</html>
