/*
 * End-to-end tests of the admin pages against the running site. Each test builds its own browsers
 * with Browser.User and Browser.Admin, drives the pages by posting back their forms, and checks
 * the rendered HTML and label texts. Test users get unique names, so each test reads only its own
 * rows from the shared database.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static Browser;

public class AdminTests
{
    [Fact]
    public void NavigationPagesLinkToTheAdminScreens()
    {
        var admin = Admin();
        // The login redirect must land on the admin home, which is the page Login picks for
        // UserType Admin.
        Assert.EndsWith("/Admin/frmAdminHome.aspx", admin.Url.AbsolutePath);
        foreach (var link in new[] { "frmFileType.aspx", "frmReportsHome.aspx", "frmSearchPage.aspx" })
            Assert.Contains("href=\"" + link + "\"", admin.Page);
        admin.Get("Admin/frmReportsHome.aspx");
        foreach (var link in new[] { "frmLoginScrutinizerReport.aspx", "frmUserRegistrationReport.aspx", "frmAdminHome.aspx" })
            Assert.Contains("href=\"" + link + "\"", admin.Page);
        admin.Get("Admin/frmSearchPage.aspx");
        foreach (var link in new[] { "frmLoginTrack.aspx", "frmAdminHome.aspx" })
            Assert.Contains("href=\"" + link + "\"", admin.Page);
    }

    [Fact]
    public void AddedFileTypeIsOfferedOnTheUploadPage()
    {
        var admin = Admin();
        admin.Get("Admin/frmFileType.aspx");
        // A unique name, so the option found later belongs to this run.
        string name = "Notepad " + Guid.NewGuid().ToString("N").Substring(0, 6);
        admin.Post("", "txtTypePgName", name, "txtExtension", ".txt", "btnSubmit", "Add");
        Assert.Equal("Successfully added", admin.Text("lblMsg"));
        string login;
        var b = User("type", out login);
        b.Get("User/frmUploadFile.aspx");
        // Option asserts that the text is an option, so this call is the check.
        b.Option("ddlFileTypeId", name);
    }

    [Fact]
    public void LoginTrackSearchesByUserIdDateOrBoth()
    {
        string login;
        var b = User("track", out login);
        // Getting Login.aspx with a live session ends that session, which stores the login the
        // searches below must find.
        b.Get("Login.aspx");
        // The date field posts dates as M/d/yyyy, while the grid row shows the user id next to the
        // date as MM/dd/yyyy.
        string id = UserIdOf(login), today = DateTime.Today.ToString("M/d/yyyy"), row = "<td>" + id + "</td><td>" + DateTime.Today.ToString("MM/dd/yyyy") + "</td>";
        var admin = Admin();
        admin.Get("Admin/frmLoginTrack.aspx");
        Assert.Equal(today, admin.Fields()["GMDatePicker1"]);
        foreach (var search in new[] { new[] { id, "" }, new[] { "", today }, new[] { id, today } })
        {
            // An image button reports its click as name.x and name.y, and that is how the page
            // sees imgbtnSearch was used.
            admin.Post("", "txtUserId", search[0], "GMDatePicker1", search[1], "imgbtnSearch.x", "1", "imgbtnSearch.y", "1");
            Assert.Contains(row, admin.Page);
        }
        admin.Post("", "txtUserId", id, "GMDatePicker1", "1/1/2001", "imgbtnSearch.x", "1", "imgbtnSearch.y", "1");
        Assert.Contains("No Login for this User", admin.Page);
        admin.Post("", "txtUserId", "99999", "GMDatePicker1", "", "imgbtnSearch.x", "1", "imgbtnSearch.y", "1");
        Assert.Contains("No Login for this User", admin.Page);
        // Text returns null only when no such span exists, so the error label must not be rendered
        // at all.
        Assert.Null(admin.Text("lblError"));
    }

    [Fact]
    public void ScrutinizerReportShowsAUsersActivityOrItsAbsence()
    {
        string owner, reader, idle;
        var a = User("scrA", out owner);
        var b = User("scrB", out reader);
        User("scrC", out idle);
        a.Upload("Data", "Text File", "Public", owner + ".txt", Encoding.ASCII.GetBytes("abc"));
        b.Get("User/frmNewUserHome.aspx");
        // Edit$0 is the argument for row 0 of the users grid; the download link is posted after
        // it.
        b.Post(P + "GrvUsers|Edit$0");
        b.Post(P + "lnkDownload");

        var admin = Admin();
        admin.Get("Admin/frmLoginScrutinizerReport.aspx");
        // The list's texts are first names, which User sets to the login, so selecting by login
        // picks this user. The list itself is the event target.
        admin.Post("ddlUserName", "ddlUserName", admin.Option("ddlUserName", reader));
        Assert.Equal(reader, admin.Text("lblFirstName"));
        Assert.Contains("<td>DownLoading</td>", admin.Page);
        Assert.Contains("<td>" + owner + ".txt</td>", admin.Page);
        Assert.Equal("0", admin.Text("lblUpLoads"));
        Assert.Equal("1", admin.Text("lblDownLoads"));
        Assert.Contains("<td>127.0.0.1</td>", admin.Page);
        admin.Post("ddlUserName", "ddlUserName", admin.Option("ddlUserName", owner));
        Assert.Contains("<td>UpLoading</td>", admin.Page);
        Assert.Equal("1", admin.Text("lblUpLoads"));
        admin.Post("ddlUserName", "ddlUserName", admin.Option("ddlUserName", idle));
        foreach (var text in new[] { "No Activities Performed", "No UpLoads Happen", "No DownLoads Happen" })
            Assert.Contains(text, admin.Page);
    }

    [Fact]
    public void RegistrationReportListsTheUsersOfTheRange()
    {
        string login;
        User("regrep", out login);
        var admin = Admin();
        admin.Get("Admin/frmUserRegistrationReport.aspx");
        Assert.Contains("<td>" + login + "</td>", admin.Page);
        string today = DateTime.Today.ToString("M/d/yyyy");
        admin.Post("", "GMDFrom", today, "GMDTo", today, "btnSubmit", "Show");
        Assert.Contains("<td>" + login + "</td>", admin.Page);
        Assert.Equal("Adminstration", admin.Text("lblGenerted"));
        Assert.Equal(today, admin.Text("lblFromDate"));
        // A range long before the run must show no user.
        admin.Post("", "GMDFrom", "1/1/2001", "GMDTo", "1/2/2001", "btnSubmit", "Show");
        Assert.Equal("No User Registered", admin.Text("lblMsg"));
        Assert.DoesNotContain(login, admin.Page);
    }
}
