<%@ Page Language="C#" MasterPageFile="~/User/UserMasterPage.master" Inherits="User_FrmUpdateProfile" Title="Update Profile" %>
<%@ Register TagPrefix="uc" TagName="PersonalDetails" Src="~/User/UpdatePersonalDetails.ascx" %>
<%@ Register TagPrefix="uc" TagName="ContactDetails" Src="~/User/UpdateContactDetailsControl.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <uc:PersonalDetails ID="UpdatePersonalDetailsUserControl1" runat="server" />
  <uc:ContactDetails ID="UpdateContactDetailsUserControl1" runat="server" />
</asp:Content>
