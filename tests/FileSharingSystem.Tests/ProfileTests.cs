/*
 * Edits a user's personal and contact details through the two user controls on the profile page
 * and reloads the page to read them back. It then confirms through an admin report that the new
 * first name is what the rest of the site sees.
 */
using Xunit;
using static Browser;

public class ProfileTests
{
    [Fact]
    public void ProfileDetailsAreUpdatedAndReadBack()
    {
        string login;
        var b = User("prof", out login);
        b.Get("User/FrmUpdateProfile.aspx");
        // These asserts expect the seeded first name to equal the login id and the mail to be that
        // id at example.org.
        Assert.Equal(login, b.Fields()[P + "UpdatePersonalDetailsUserControl1$txtFirstName"]);
        Assert.Equal(login + "@example.org", b.Fields()[P + "UpdateContactDetailsUserControl1$txtMailId"]);

        // An empty first name updates nothing and shows no message.
        b.Post("", P + "UpdatePersonalDetailsUserControl1$txtFirstName", "", P + "UpdatePersonalDetailsUserControl1$btnUpdate", "Update");
        Assert.Equal("", b.Text("UpdatePersonalDetailsUserControl1_lblMsg"));
        b.Post("", P + "UpdatePersonalDetailsUserControl1$txtFirstName", login + "X", P + "UpdatePersonalDetailsUserControl1$btnUpdate", "Update");
        Assert.Equal("Personal details updated", b.Text("UpdatePersonalDetailsUserControl1_lblMsg"));
        b.Post("", P + "UpdateContactDetailsUserControl1$txtMailId", "new" + login + "@example.org", P + "UpdateContactDetailsUserControl1$btnUpdate", "Update");
        Assert.Equal("Contact details updated", b.Text("UpdateContactDetailsUserControl1_lblMsg"));

        b.Get("User/FrmUpdateProfile.aspx");
        Assert.Equal(login + "X", b.Fields()[P + "UpdatePersonalDetailsUserControl1$txtFirstName"]);
        Assert.Equal("new" + login + "@example.org", b.Fields()[P + "UpdateContactDetailsUserControl1$txtMailId"]);
        var admin = Admin();
        admin.Get("Admin/frmLoginScrutinizerReport.aspx");
        admin.Post("ddlUserName", "ddlUserName", admin.Option("ddlUserName", login + "X"));
        Assert.Equal(login + "X", admin.Text("lblFirstName"));
    }
}
