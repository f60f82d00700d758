/*
 * Walks one user's folder pages in order: it creates two Video subfolders, then renames one, moves
 * it and deletes it. Tree flattens the left tree to "Root[sub,...]" text, so each step is checked
 * against the whole tree.
 */
using Xunit;
using static Browser;

public class FolderTests
{
    [Fact]
    public void SubfoldersAreCreatedRenamedMovedAndDeleted()
    {
        string login;
        var b = User("fold", out login);
        b.Post(P + "Menu1|0");
        b.Post("", P + "rblCreate", b.Choice("rblCreate", "Video"), P + "txtnewfolder", "Holiday", P + "btncreate", "Create");
        b.Post("", P + "rblCreate", b.Choice("rblCreate", "Video"), P + "txtnewfolder", "Work", P + "btncreate", "Create");
        Assert.Equal("Video[Holiday,Work] Music[] Data[]", b.Tree("TrvLeft"));

        b.Post(P + "Menu1|2");
        b.Post(P + "Rblrename", P + "Rblrename", b.Choice("Rblrename", "Video"));
        // PostBack fires the rename tree's click on Holiday, selecting it for the ReName button.
        b.Post(b.PostBack("TrvRename", "Holiday"));
        b.Post("", P + "txtRename", "Trips", P + "btnReName", "ReName");
        Assert.Equal("Video[Trips,Work] Music[] Data[]", b.Tree("TrvLeft"));
        Assert.DoesNotContain("already exist", b.Page);
        // Renaming Work to the taken name Trips must raise the alert and leave the tree unchanged.
        b.Post(b.PostBack("TrvRename", "Work"));
        b.Post("", P + "txtRename", "Trips", P + "btnReName", "ReName");
        Assert.Contains("alert('sub foldername already exist.')", b.Page);
        Assert.Equal("Video[Trips,Work] Music[] Data[]", b.Tree("TrvLeft"));

        b.Post(P + "Menu1|3");
        b.Post(P + "RbnMove", P + "RbnMove", b.Choice("RbnMove", "Video"));
        b.Post(b.PostBack("TrvMove", "Trips"));
        // Moves the selected Trips from Video into Data.
        b.Post("", P + "RblMoveTo", b.Choice("RblMoveTo", "Data"), P + "btmove", "Move");
        Assert.Equal("Video[Work] Music[] Data[Trips]", b.Tree("TrvLeft"));

        b.Post(P + "Menu1|1");
        b.Post(P + "RblDelete", P + "RblDelete", b.Choice("RblDelete", "Data"));
        // Delete with only a top folder chosen and no subfolder picked is refused.
        b.Post("", P + "btndelete", "Delete");
        Assert.Equal("you should select subfolder", b.Text("lblErrorMsg"));
        b.Post(b.PostBack("TrvDelete", "Trips"));
        b.Post("", P + "btndelete", "Delete");
        Assert.Equal("Video[Work] Music[] Data[]", b.Tree("TrvLeft"));
    }
}
