<%@ Page Language="C#" Inherits="Admin_frmSearchPage" %>
<html>
<head runat="server"><title>File Sharing System - Search</title></head>
<body>
<form id="form1" runat="server">
  <h2>Search</h2>
  <ul>
    <li><asp:HyperLink ID="lnkLoginTrack" runat="server" NavigateUrl="~/Admin/frmLoginTrack.aspx" Text="Login Track" /></li>
  </ul>
  <p><asp:HyperLink ID="lnkAdminHome" runat="server" NavigateUrl="~/Admin/frmAdminHome.aspx" Text="Admin Home" /></p>
</form>
</body>
</html>
