<%@ Page Language="C#" MasterPageFile="~/User/UserMasterPage.master" Inherits="User_frmUserHome" Title="My Folders" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Image ID="imgtop" runat="server" ImageUrl="~/images/blank.gif" AlternateText="" />
  <asp:Menu ID="Menu1" runat="server" Orientation="Horizontal" OnMenuItemClick="Menu1_MenuItemClick">
    <Items>
      <asp:MenuItem Text="Create" Value="Create" />
      <asp:MenuItem Text="Delete" Value="Delete" />
      <asp:MenuItem Text="ReName" Value="ReName" />
      <asp:MenuItem Text="Move" Value="Move" />
      <asp:MenuItem Text="UpLoad" Value="UpLoad" NavigateUrl="~/User/frmUploadFile.aspx" />
      <asp:MenuItem Text="DownLoad" Value="DownLoad" NavigateUrl="~/User/frmNewUserHome.aspx" />
      <asp:MenuItem Text="Exit" Value="Exit" NavigateUrl="~/Login.aspx" />
    </Items>
  </asp:Menu>
  <table><tr><td valign="top">
    <asp:TreeView ID="TrvLeft" runat="server" ShowLines="true" />
  </td><td valign="top">
  <asp:Panel ID="PnlCreate" runat="server" Visible="false">
    <h4>Create a subfolder</h4>
    <asp:RadioButtonList ID="rblCreate" runat="server" DataSourceID="SqlDataSource1" DataTextField="foldername" DataValueField="userfolderid" RepeatDirection="Horizontal" />
    <asp:RequiredFieldValidator ID="Req1" runat="server" ControlToValidate="rblCreate" ErrorMessage="Choose a folder" ValidationGroup="Create" />
    <br />Name <asp:TextBox ID="txtnewfolder" runat="server" />
    <asp:RequiredFieldValidator ID="Req2" runat="server" ControlToValidate="txtnewfolder" ErrorMessage="Enter the subfolder name" ValidationGroup="Create" />
    <br /><asp:Button ID="btncreate" runat="server" Text="Create" OnClick="btncreate_Click" ValidationGroup="Create" />
    <asp:Button ID="btnCreateCancel" runat="server" Text="Cancel" OnClick="btnCreateCancel_Click" CausesValidation="false" />
  </asp:Panel>
  <asp:Panel ID="PnlDelete" runat="server" Visible="false">
    <h4>Delete a subfolder</h4>
    <asp:RadioButtonList ID="RblDelete" runat="server" DataSourceID="SqlDataSource2" DataTextField="foldername" DataValueField="userfolderid" RepeatDirection="Horizontal"
      AutoPostBack="true" OnSelectedIndexChanged="RblDelete_SelectedIndexChanged" />
    <asp:RequiredFieldValidator ID="Req3" runat="server" ControlToValidate="RblDelete" ErrorMessage="Choose a folder" ValidationGroup="Delete" />
    <asp:TreeView ID="TrvDelete" runat="server" />
    <asp:Button ID="btndelete" runat="server" Text="Delete" OnClick="btndelete_Click" ValidationGroup="Delete" />
    <asp:Button ID="btncanceldelfolder" runat="server" Text="Cancel" OnClick="btncancelsubfolder_Click" CausesValidation="false" />
  </asp:Panel>
  <asp:Panel ID="PnlRename" runat="server" Visible="false">
    <h4>Rename a subfolder</h4>
    <asp:RadioButtonList ID="Rblrename" runat="server" DataSourceID="SqlDataSource1" DataTextField="foldername" DataValueField="userfolderid" RepeatDirection="Horizontal"
      AutoPostBack="true" OnSelectedIndexChanged="Rblrename_SelectedIndexChanged" />
    <asp:RequiredFieldValidator ID="Req4" runat="server" ControlToValidate="Rblrename" ErrorMessage="Choose a folder" ValidationGroup="Rename" />
    <asp:TreeView ID="TrvRename" runat="server" OnSelectedNodeChanged="TrvRename_SelectedNodeChanged" />
    <asp:TextBox ID="txtRename" runat="server" Visible="false" />
    <asp:RequiredFieldValidator ID="Req6" runat="server" ControlToValidate="txtRename" ErrorMessage="Enter the new name" ValidationGroup="Rename" />
    <br /><asp:Button ID="btnReName" runat="server" Text="ReName" OnClick="btnUpdate_Click" ValidationGroup="Rename" />
    <asp:Button ID="btnRenameCancel" runat="server" Text="Cancel" OnClick="Renamebtncancelsubfolder_Click" CausesValidation="false" />
  </asp:Panel>
  <asp:Panel ID="PnlMove" runat="server" Visible="false">
    <h4>Move a subfolder</h4>
    <asp:RadioButtonList ID="RbnMove" runat="server" DataSourceID="SqlDataSource3" DataTextField="foldername" DataValueField="userfolderid" RepeatDirection="Horizontal"
      AutoPostBack="true" OnSelectedIndexChanged="RbnMove_SelectedIndexChanged" />
    <asp:RequiredFieldValidator ID="req7" runat="server" ControlToValidate="RbnMove" ErrorMessage="Choose a folder" ValidationGroup="Move" />
    <asp:TreeView ID="TrvMove" runat="server" />
    To <asp:RadioButtonList ID="RblMoveTo" runat="server" DataTextField="foldername" DataValueField="userfolderid" RepeatDirection="Horizontal" />
    <asp:RequiredFieldValidator ID="req8" runat="server" ControlToValidate="RblMoveTo" ErrorMessage="Choose the folder to move to" ValidationGroup="Move" />
    <br /><asp:Button ID="btmove" runat="server" Text="Move" OnClick="btmove_Click" ValidationGroup="Move" />
    <asp:Button ID="btnmovecancel" runat="server" Text="Cancel" OnClick="btnmovecancel_Click" CausesValidation="false" />
  </asp:Panel>
  <asp:Label ID="lblErrorMsg" runat="server" ForeColor="Red" />
  </td></tr></table>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:FileSharingSystemConnectionString %>"
    SelectCommand="SELECT userfolderid, foldername FROM tbl_PersonalFolderMaster WHERE userid = @userid ORDER BY userfolderid">
    <SelectParameters><asp:SessionParameter Name="userid" SessionField="UserId" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:FileSharingSystemConnectionString %>"
    SelectCommand="SELECT userfolderid, foldername FROM tbl_PersonalFolderMaster WHERE userid = @userid ORDER BY userfolderid">
    <SelectParameters><asp:SessionParameter Name="userid" SessionField="UserId" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:SqlDataSource ID="SqlDataSource3" runat="server" ConnectionString="<%$ ConnectionStrings:FileSharingSystemConnectionString %>"
    SelectCommand="SELECT userfolderid, foldername FROM tbl_PersonalFolderMaster WHERE userid = @userid ORDER BY userfolderid">
    <SelectParameters><asp:SessionParameter Name="userid" SessionField="UserId" /></SelectParameters>
  </asp:SqlDataSource>
</asp:Content>
