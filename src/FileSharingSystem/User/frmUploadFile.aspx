<%@ Page Language="C#" MasterPageFile="~/User/UserMasterPage.master" Inherits="User_frmUploadFile" Title="Upload" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h4>Upload a file</h4>
  <table>
    <tr><td>Folder</td><td><asp:RadioButtonList ID="RBListFolder" runat="server" RepeatDirection="Horizontal" AutoPostBack="true"
      OnSelectedIndexChanged="RBListFolder_SelectedIndexChanged" /></td></tr>
    <tr><td>Available space</td><td><asp:Label ID="lblSpace" runat="server" /> bytes</td></tr>
    <tr><td>Subfolder</td><td><asp:DropDownList ID="ddlSubFolder" runat="server" /></td></tr>
    <tr><td>File type</td><td><asp:DropDownList ID="ddlFileTypeId" runat="server" /></td></tr>
    <tr><td>Permission</td><td><asp:DropDownList ID="ddlPermission" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPermission_SelectedIndexChanged">
      <asp:ListItem>Select</asp:ListItem>
      <asp:ListItem>Private</asp:ListItem>
      <asp:ListItem>Public</asp:ListItem>
      <asp:ListItem>Partial Public</asp:ListItem>
    </asp:DropDownList></td></tr>
    <tr><td><asp:Label ID="lblShareWith" runat="server" Text="Share with" Visible="false" /></td><td>
      <asp:GridView ID="GrvUsers" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
        OnPageIndexChanging="GrvUsers_PageIndexChanging" OnRowDataBound="GrvUsers_RowDataBound">
        <Columns>
          <asp:TemplateField HeaderText="Mail Id">
            <ItemTemplate>
              <asp:CheckBox ID="Cbx_MailId1" runat="server" Text='<%# Eval("MailId") %>' />
              <asp:Label ID="lblUserId" runat="server" Text='<%# Eval("UserId") %>' Visible="false" />
            </ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="FirstName" HeaderText="Name" />
        </Columns>
      </asp:GridView></td></tr>
    <tr><td>Status</td><td><asp:CheckBox ID="ChkActive" runat="server" Text="Active" Checked="true" /></td></tr>
    <tr><td>File</td><td><asp:FileUpload ID="FileUpload1" runat="server" />
      <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></td></tr>
    <tr><td>File size</td><td><asp:Label ID="lblFileSize" runat="server" /> bytes</td></tr>
    <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></td></tr>
  </table>
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
</asp:Content>
