<%@ Control Language="C#" %>
<%-- Stands in for SharePoint: the heading of a form section. --%>
<script runat="server">
public string Title { get; set; }
public string Description { get; set; }
</script>
<h3><%: Title %></h3>
<p><%: Description %></p>
