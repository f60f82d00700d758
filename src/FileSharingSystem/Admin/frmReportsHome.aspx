<%@ Page Language="C#" Inherits="Admin_frmReportsHome" %>
<html>
<head runat="server"><title>File Sharing System - Reports</title></head>
<body>
<form id="form1" runat="server">
  <h2>Reports</h2>
  <ul>
    <li><asp:HyperLink ID="lnkScrutinizer" runat="server" NavigateUrl="~/Admin/frmLoginScrutinizerReport.aspx" Text="Login Scrutinizer Report" /></li>
    <li><asp:HyperLink ID="lnkRegistration" runat="server" NavigateUrl="~/Admin/frmUserRegistrationReport.aspx" Text="User Registration Report" /></li>
  </ul>
  <p><asp:HyperLink ID="lnkAdminHome" runat="server" NavigateUrl="~/Admin/frmAdminHome.aspx" Text="Admin Home" /></p>
</form>
</body>
</html>
