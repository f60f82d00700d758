<%@ Page Language="C#" MasterPageFile="~/User/UserMasterPage.master" Inherits="frmNewUserHome" Title="Shared Files" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h4>Public files</h4>
  <asp:GridView ID="GrvUsers" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
    OnPageIndexChanging="GrvUsers_PageIndexChanging" OnRowEditing="GrvUsers_RowEditing">
    <Columns>
      <asp:ButtonField CommandName="Edit" Text="DownLoad" />
      <asp:TemplateField HeaderText="File Id">
        <ItemTemplate><asp:Label ID="lblUserFileId" runat="server" Text='<%# Eval("UserFileId") %>' /></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="FileName" HeaderText="File Name" />
      <asp:BoundField DataField="FileSize" HeaderText="Size (bytes)" />
      <asp:BoundField DataField="Owner" HeaderText="Owner" />
    </Columns>
  </asp:GridView>
  <asp:LinkButton ID="lnkMore" runat="server" OnClick="lnkMore_Click" Text="More" />
  <asp:Panel ID="ParitalFilesPanel" runat="server">
    <h4>Files shared with you</h4>
    <asp:GridView ID="GrvPartialFiles" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
      OnPageIndexChanging="GrvPartialFiles_PageIndexChanging" OnRowEditing="GrvPartialFiles_RowEditing">
      <Columns>
        <asp:ButtonField CommandName="Edit" Text="DownLoad" />
        <asp:TemplateField HeaderText="File Id">
          <ItemTemplate><asp:Label ID="lblUserFileId" runat="server" Text='<%# Eval("UserFileId") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="FileName" HeaderText="File Name" />
        <asp:BoundField DataField="FileSize" HeaderText="Size (bytes)" />
        <asp:BoundField DataField="Owner" HeaderText="Owner" />
      </Columns>
    </asp:GridView>
  </asp:Panel>
</asp:Content>
