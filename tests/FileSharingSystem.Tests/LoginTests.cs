/*
 * Checks login, logout and registration through fresh Browser sessions: a new user lands on a home
 * page with three empty top folders, and failed logins or refused registrations leave the user
 * pages closed.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public void RegisteredUserLogsInToTheirThreeFolders()
    {
        string login;
        var b = Browser.User("reg", out login);
        Assert.EndsWith("/User/frmUserHome.aspx", b.Url.AbsolutePath);
        Assert.Equal("Video[] Music[] Data[]", b.Tree("TrvLeft"));
        b.Get("Login.aspx"); // Exit (the login record it stores: AdminTests)
        b.Get("User/frmUserHome.aspx");
        Assert.Contains("/Login.aspx", b.Url.AbsolutePath);

        // A fresh Browser carries no session, so after the wrong password the user page still
        // redirects to login.
        var other = new Browser();
        other.LogIn(login, "wrong");
        Assert.Equal("Invalid Login Id or Password", other.Text("lblMsg"));
        other.Get("User/frmUserHome.aspx");
        Assert.Contains("/Login.aspx", other.Url.AbsolutePath);
    }

    [Fact]
    public void RegistrationRefusesATakenLoginIdAndAnEmptyField()
    {
        string login;
        Browser.User("dup", out login);
        var b = new Browser();
        b.Get("Register.aspx");
        b.Post("", "txtLoginId", login, "txtPassword", "x", "txtFirstName", "Other", "txtMailId", "o@example.org", "btnRegister", "Register");
        Assert.Equal("Login Id already exists", b.Text("lblMsg"));
        b.Post("", "txtLoginId", login + "new", "txtPassword", "x", "txtFirstName", "", "txtMailId", "o@example.org", "btnRegister", "Register");
        Assert.Contains("Enter the first name", b.Page);
        // This failed login shows that the form with the empty first name stored no account.
        b.LogIn(login + "new", "x");
        Assert.Equal("Invalid Login Id or Password", b.Text("lblMsg"));
    }
}
