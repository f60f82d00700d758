<%@ Page Language="C#" Inherits="frmRegister" %>
<html>
<head runat="server"><title>File Sharing System - Register</title></head>
<body>
<form id="form1" runat="server">
  <h2>New User Registration</h2>
  <table>
    <tr><td>Login Id</td><td><asp:TextBox ID="txtLoginId" runat="server" />
      <asp:RequiredFieldValidator ID="reqLoginId" runat="server" ControlToValidate="txtLoginId" ErrorMessage="Enter a login id" /></td></tr>
    <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator ID="reqPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter a password" /></td></tr>
    <tr><td>First Name</td><td><asp:TextBox ID="txtFirstName" runat="server" />
      <asp:RequiredFieldValidator ID="reqFirstName" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Enter the first name" /></td></tr>
    <tr><td>Last Name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
    <tr><td>Mail Id</td><td><asp:TextBox ID="txtMailId" runat="server" />
      <asp:RequiredFieldValidator ID="reqMailId" runat="server" ControlToValidate="txtMailId" ErrorMessage="Enter the mail id" /></td></tr>
    <tr><td>Phone No</td><td><asp:TextBox ID="txtPhoneNo" runat="server" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnRegister" runat="server" Text="Register" OnClick="btnRegister_Click" /></td></tr>
  </table>
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /><br />
  <asp:HyperLink ID="lnkLogin" runat="server" NavigateUrl="~/Login.aspx" Text="Login" />
</form>
</body>
</html>
