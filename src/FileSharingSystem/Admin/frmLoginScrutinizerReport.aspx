<%@ Page Language="C#" Inherits="Admin_frmLoginScrutinizerReport" %>
<html>
<head runat="server"><title>File Sharing System - Login Scrutinizer Report</title></head>
<body>
<form id="form1" runat="server">
  <h2>Login Scrutinizer Report</h2>
  User <asp:DropDownList ID="ddlUserName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUserName_SelectedIndexChanged"
    DataSourceID="SqlDataSourceUsers" DataTextField="firstname" DataValueField="userid" AppendDataBoundItems="true">
    <asp:ListItem Text="" Value="" />
  </asp:DropDownList>
  <asp:SqlDataSource ID="SqlDataSourceUsers" runat="server" ConnectionString="<%$ ConnectionStrings:FileSharingSystemConnectionString %>"
    SelectCommand="SELECT userid, firstname FROM tbl_UserMaster WHERE usertype = 'User' ORDER BY firstname, userid" />
  <asp:Panel ID="PnlReport" runat="server" Visible="false">
    <p>First name: <asp:Label ID="lblFirstName" runat="server" /></p>
    <h4>Activities</h4><asp:GridView ID="GrdActivity" runat="server" />
    <h4>UpLoads</h4><asp:GridView ID="GrdUpLoads" runat="server" />
    <h4>DownLoads</h4><asp:GridView ID="GrdDownLoads" runat="server" />
    <p>Number of uploads: <asp:Label ID="lblUpLoads" runat="server" /></p>
    <p>Number of downloads: <asp:Label ID="lblDownLoads" runat="server" /></p>
  </asp:Panel>
  <p><asp:HyperLink ID="lnkAdminHome" runat="server" NavigateUrl="~/Admin/frmAdminHome.aspx" Text="Admin Home" /></p>
</form>
</body>
</html>
