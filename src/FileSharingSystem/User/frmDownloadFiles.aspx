<%@ Page Language="C#" MasterPageFile="~/User/UserMasterPage.master" Inherits="User_frmDownloadFiles" Title="Download" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h4>Download</h4>
  File <asp:Label ID="lblFiname" runat="server" /><br />
  Size <asp:Label ID="lblSize" runat="server" /><br />
  <asp:LinkButton ID="lnkDownload" runat="server" OnClick="lnkDownload_Click" Text="DownLoad" /><br />
  <asp:Label ID="lblMsg" runat="server" /><asp:Label ID="lblError" runat="server" ForeColor="Red" />
</asp:Content>
