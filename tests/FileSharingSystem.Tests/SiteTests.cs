/*
 * An anonymous visit to a user page must end on the login form.
 */
using Xunit;

public class SiteTests
{
    [Fact]
    public void AnonymousUserIsSentToTheLoginPage()
    {
        var b = new Browser();
        b.Get("User/frmUserHome.aspx");
        Assert.Contains("/Login.aspx", b.Url.AbsolutePath);
        Assert.Contains("txtLoginId", b.Page);
    }
}
