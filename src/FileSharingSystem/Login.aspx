<%@ Page Language="C#" Inherits="frmLogin" %>
<html>
<head runat="server"><title>File Sharing System - Login</title></head>
<body>
<form id="form1" runat="server">
  <h2>File Sharing System</h2>
  <table>
    <tr><td>Login Id</td><td><asp:TextBox ID="txtLoginId" runat="server" />
      <asp:RequiredFieldValidator ID="reqLoginId" runat="server" ControlToValidate="txtLoginId" ErrorMessage="Enter the login id" /></td></tr>
    <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator ID="reqPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter the password" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></td></tr>
  </table>
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /><br />
  <asp:HyperLink ID="lnkRegister" runat="server" NavigateUrl="~/Register.aspx" Text="New user? Register" />
</form>
</body>
</html>
