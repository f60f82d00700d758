<%@ Page Language="C#" Inherits="Admin_frmLoginTrack" %>
<%@ Register Assembly="GMDatePicker" Namespace="GrayMatterSoft" TagPrefix="GMDP" %>
<html>
<head runat="server"><title>File Sharing System - Login Track</title></head>
<body>
<form id="form1" runat="server">
  <h2>Login Track</h2>
  User Id <asp:TextBox ID="txtUserId" runat="server" />
  Date <GMDP:GMDatePicker ID="GMDatePicker1" runat="server" />
  <asp:ImageButton ID="imgbtnSearch" runat="server" ImageUrl="~/images/blank.gif" AlternateText="Search" OnClick="imgbtnSearch_Click" />
  <asp:GridView ID="gvLoginTrack" runat="server" EmptyDataText="No Login for this User" />
  <asp:Label ID="lblError" runat="server" ForeColor="Red" />
  <p><asp:HyperLink ID="lnkAdminHome" runat="server" NavigateUrl="~/Admin/frmAdminHome.aspx" Text="Admin Home" /></p>
</form>
</body>
</html>
