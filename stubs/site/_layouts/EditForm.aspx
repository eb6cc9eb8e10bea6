<%@ Page Language="C#" MasterPageFile="~/_layouts/application.master" %>
<%@ Import Namespace="Microsoft.SharePoint" %>
<%@ Import Namespace="Microsoft.SharePoint.WebControls" %>
<%@ Register TagPrefix="ScmsList" Namespace="Scms.Lib.ListControls" Assembly="Scms.Lib" %>
<%-- Stands in for SharePoint: the item form of a page of the Pages library, served at
     <web url>/Pages/Forms/EditForm.aspx?ID=<item ID>, with its content type ID field. --%>
<script runat="server">
protected void Page_PreInit(object sender, EventArgs e)
{
    SPContext.Current.FormContext.FormMode = SPControlMode.Edit;
}

protected void Save_Click(object sender, EventArgs e)
{
    foreach (BaseFieldControl field in SPContext.Current.FormContext.FieldControlCollection)
        field.UpdateFieldValueInItem();
    SPContext.Current.ListItem.Update();
    Response.Redirect(Request.RawUrl);
}
</script>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server"><%: SPContext.Current.ListItem.Title %></asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <form runat="server">
    <ScmsList:ContentTypeIdFieldControl ID="ContentTypeId" FieldName="ContentTypeId" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="Save_Click" />
  </form>
</asp:Content>
