<%@ Page Language="C#" Inherits="Admin_frmAdminHome" %>
<html>
<head runat="server"><title>File Sharing System - Administration</title></head>
<body>
<form id="form1" runat="server">
  <h2>Administration</h2>
  <ul>
    <li><asp:HyperLink ID="lnkFileType" runat="server" NavigateUrl="~/Admin/frmFileType.aspx" Text="File Type" /></li>
    <li><asp:HyperLink ID="lnkReports" runat="server" NavigateUrl="~/Admin/frmReportsHome.aspx" Text="Reports" /></li>
    <li><asp:HyperLink ID="lnkSearch" runat="server" NavigateUrl="~/Admin/frmSearchPage.aspx" Text="Search" /></li>
    <li><asp:HyperLink ID="lnkExit" runat="server" NavigateUrl="~/Login.aspx" Text="Exit" /></li>
  </ul>
</form>
</body>
</html>
