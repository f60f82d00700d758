<%@ Control Language="C#" Inherits="UpdatePersonalDetails" %>
<h4>Personal details</h4>
<table>
  <tr><td>First Name</td><td><asp:TextBox ID="txtFirstName" runat="server" />
    <asp:RequiredFieldValidator ID="reqFirstName" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Enter the first name" ValidationGroup="Personal" /></td></tr>
  <tr><td>Last Name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" ValidationGroup="Personal" /></td></tr>
</table>
<asp:Label ID="lblMsg" runat="server" />
