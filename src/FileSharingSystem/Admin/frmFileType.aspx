<%@ Page Language="C#" Inherits="Admin_frmFileType" %>
<html>
<head runat="server"><title>File Sharing System - File Type</title></head>
<body>
<form id="form1" runat="server">
  <h2>File Type</h2>
  <table>
    <tr><td>Program name</td><td><asp:TextBox ID="txtTypePgName" runat="server" />
      <asp:RequiredFieldValidator ID="reqTypePgName" runat="server" ControlToValidate="txtTypePgName" ErrorMessage="Enter the program name" /></td></tr>
    <tr><td>Extension</td><td><asp:TextBox ID="txtExtension" runat="server" />
      <asp:RequiredFieldValidator ID="reqExtension" runat="server" ControlToValidate="txtExtension" ErrorMessage="Enter the extension" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Add" OnClick="btnSubmit_Click" /></td></tr>
  </table>
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
  <p><asp:HyperLink ID="lnkAdminHome" runat="server" NavigateUrl="~/Admin/frmAdminHome.aspx" Text="Admin Home" /></p>
</form>
</body>
</html>
