<%@ Control Language="C#" Inherits="UpdateContactDetailsControl" %>
<h4>Contact details</h4>
<table>
  <tr><td>Mail Id</td><td><asp:TextBox ID="txtMailId" runat="server" />
    <asp:RequiredFieldValidator ID="reqMailId" runat="server" ControlToValidate="txtMailId" ErrorMessage="Enter the mail id" ValidationGroup="Contact" /></td></tr>
  <tr><td>Phone No</td><td><asp:TextBox ID="txtPhoneNo" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" ValidationGroup="Contact" /></td></tr>
</table>
<asp:Label ID="lblMsg" runat="server" />
