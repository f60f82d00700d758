/*
 * Drives the file pages through logged-in browser sessions made by User, checking uploads, sharing
 * rules and downloads from the web side. Each test logs in an owner and one or more readers. The
 * owner uploads through the upload form, and the readers check what their home page and its
 * partial-files list show. Login ids returned through the out parameters make file names and mail
 * addresses unique, so assertions can find a row by name among other tests' data.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;
using static Browser;

public class FileTests
{
    [Fact]
    public void UploadStoresAGoodFileAndRefusesAWrongExtension()
    {
        string owner, reader;
        var a = User("up", out owner);
        var b = User("pub", out reader);
        a.Post(P + "Menu1|0");
        a.Post("", P + "rblCreate", a.Choice("rblCreate", "Video"), P + "txtnewfolder", "Clips", P + "btncreate", "Create");
        a.Get("User/frmUploadFile.aspx");
        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Data"));
        // The free space for the Data folder is read before the upload; "twelve bytes" is 12 ASCII
        // bytes, so it must drop by exactly 12.
        int space = int.Parse(a.Text("lblSpace"));
        a.Upload("Data", "Text File", "Public", owner + ".txt", Encoding.ASCII.GetBytes("twelve bytes"));
        a.Get("User/frmUploadFile.aspx");
        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Data"));
        Assert.Equal(space - 12, int.Parse(a.Text("lblSpace")));

        // Choosing Video must offer the Clips subfolder made above, and a .txt file saved there is
        // refused by its extension.
        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Video"));
        Assert.Contains(">Clips</option>", a.Page);
        a.PostFile("", Tuple.Create(P + "FileUpload1", "clip.txt", new byte[] { 1 }), P + "btnSave", "Save");
        Assert.Equal("File Format Not Supported Choose Another one", a.Text("lblMsg"));
        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Data"));
        Assert.DoesNotContain("Clips", a.Page);
        a.Upload("Music", "MP3 Audio", "Private", owner + ".mp3", new byte[] { 1 });

        b.Get("User/frmNewUserHome.aspx");
        Assert.Contains("<td>" + owner + ".txt</td><td>12</td><td>" + owner + "</td>", b.Page);
        // Splitting on <tr> and skipping two pieces drops the text before the first row and that
        // first row, so the found index is the number posted as Edit$n.
        b.Post(P + "GrvUsers|Edit$" + b.Page.Split("<tr>").Skip(2).ToList().FindIndex(r => r.Contains(owner + ".txt")));
        // 12 / 1,048,576 = 0.000011444091796875, so the size is shown in MB with no rounding.
        Assert.Equal("0.000011444091796875 MB", b.Text("lblSize"));
    }

    [Fact]
    public void APartialPublicFileIsSeenByTheChosenUserOnly()
    {
        string owner, chosen, other;
        var a = User("share", out owner);
        var b = User("chosen", out chosen);
        var c = User("other", out other);
        // The last argument names the one user the file is shared with.
        a.Upload("Data", "JPEG Image", "Partial Public", owner + ".jpg", new byte[] { 1, 2, 3 }, chosen + "@example.org");

        // Neither reader may see the file in the main list; lnkMore then leaves each browser on
        // the partial-files page checked below.
        foreach (var user in new[] { b, c })
        {
            user.Get("User/frmNewUserHome.aspx");
            Assert.DoesNotContain(owner + ".jpg", user.Page);
            user.Post(P + "lnkMore");
        }
        Assert.Contains("<td>" + owner + ".jpg</td>", b.Page);
        Assert.DoesNotContain(owner + ".jpg", c.Page);
    }

    [Fact]
    public void PartialPublicChoicesOutlivePagingAndTheSharedFilesPage()
    {
        string owner, far, near, pad;
        var a = User("pager", out owner);
        var d = User("far", out far);
        // Padding users lengthen the user grid so that picking recipients needs paging.
        for (int i = 0; i < 4; i++) User("pad", out pad);
        var b = User("near", out near);
        a.Get("User/frmUploadFile.aspx");
        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Data"));
        a.Post(P + "ddlPermission", P + "ddlPermission", "Partial Public");
        a.Post(P + "GrvUsers|Page$2", a.Choice("Cbx_MailId1", near + "@example.org"), "on");
        a.Post(P + "GrvUsers|Page$1");
        // The box ticked on page 2 must still be among the form fields after moving to page 1.
        Assert.True(a.Fields().ContainsKey(a.Choice("Cbx_MailId1", near + "@example.org")));
        a.Post(P + "GrvUsers|Page$2");
        a.PostFile("", Tuple.Create(P + "FileUpload1", owner + ".txt", new byte[] { 1 }), P + "ddlFileTypeId",
            a.Option("ddlFileTypeId", "Text File"), a.Choice("Cbx_MailId1", far + "@example.org"), "on", P + "btnSave", "Save");
        a.Post("", P + "btnSubmit", "Submit");
        Assert.Equal("", a.Text("lblMsg"));
        foreach (var user in new[] { d, b })
        {
            user.Get("User/frmNewUserHome.aspx");
            user.Post(P + "lnkMore");
            Assert.Contains("<td>" + owner + ".txt</td>", user.Page);
        }

        // Ten newer files shared with the same user push the first one onto page 2 of that user's
        // partial-files grid.
        for (int i = 0; i < 10; i++) a.Upload("Data", "Text File", "Partial Public", owner + i + ".txt", new byte[] { 1 }, near + "@example.org");
        b.Post(P + "lnkMore");
        b.Post(P + "GrvPartialFiles|Page$2");
        Assert.Contains("<td>" + owner + ".txt</td>", b.Page);
    }

    [Fact]
    public void DownloadReturnsTheUploadedBytesOfTenMegabytes()
    {
        string owner, reader;
        var a = User("big", out owner);
        var b = User("getter", out reader);
        var content = new byte[10 * 1024 * 1024];
        // A fixed seed gives the same 10,485,760 bytes on each run, shown as exactly 10 MB.
        new Random(7).NextBytes(content);
        a.Upload("Data", "JPEG Image", "Public", owner + ".jpg", content);

        b.Get("User/frmNewUserHome.aspx");
        int row = b.Page.Split("<tr>").Skip(2).ToList().FindIndex(r => r.Contains(owner + ".jpg"));
        b.Post(P + "GrvUsers|Edit$" + row);
        Assert.Equal(owner + ".jpg", b.Text("lblFiname"));
        Assert.Equal("10 MB", b.Text("lblSize"));
        b.Post(P + "lnkDownload");
        Assert.Equal("application/vnd.msp-manager", b.Response.Content.Headers.ContentType.MediaType);
        Assert.True(content.SequenceEqual(b.Body));
    }
}
