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
        a.Get("User/frmUploadFile.aspx");
        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Data"));
        int space = int.Parse(a.Text("lblSpace"));
        a.Upload("Data", "Text File", "Public", owner + ".txt", Encoding.ASCII.GetBytes("twelve bytes"));
        a.Get("User/frmUploadFile.aspx");
        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Data"));
        Assert.Equal(space - 12, int.Parse(a.Text("lblSpace")));

        a.Post(P + "RBListFolder", P + "RBListFolder", a.Choice("RBListFolder", "Video"));
        a.PostFile("", Tuple.Create(P + "FileUpload1", "clip.txt", new byte[] { 1 }), P + "btnSave", "Save");
        Assert.Equal("File Format Not Supported Choose Another one", a.Text("lblMsg"));

        b.Get("User/frmNewUserHome.aspx");
        Assert.Contains("<td>" + owner + ".txt</td><td>12</td><td>" + owner + "</td>", b.Page);
    }

    [Fact]
    public void APartialPublicFileIsSeenByTheChosenUserOnly()
    {
        string owner, chosen, other;
        var a = User("share", out owner);
        var b = User("chosen", out chosen);
        var c = User("other", out other);
        a.Upload("Data", "JPEG Image", "Partial Public", owner + ".jpg", new byte[] { 1, 2, 3 }, chosen + "@example.org");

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
    public void DownloadReturnsTheUploadedBytesOfTenMegabytes()
    {
        string owner, reader;
        var a = User("big", out owner);
        var b = User("getter", out reader);
        var content = new byte[10 * 1024 * 1024];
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
