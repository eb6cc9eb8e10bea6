<%@ Page Language="C#" %>
<%@ Import Namespace="Microsoft.SharePoint" %>
<%-- Stands in for SharePoint: a web's root URL sends the visitor to the web's welcome page. --%>
<script runat="server">
protected void Page_Load(object sender, EventArgs e)
{
    SPWeb web = SPContext.Current.Web;
    Response.Redirect(web.ServerRelativeUrl.TrimEnd('/') + "/" + web.RootFolder.WelcomePage);
}
</script>
