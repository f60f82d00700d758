/*
 * Shows the signed-in user's files in two paged grids and sends a chosen file on to the download
 * page. On first load the public-file grid is filled from the session's UserId and the
 * partial-file panel is hidden; the "more" link reveals that panel and fills the second grid. Each
 * grid re-queries and rebinds whenever its page changes. Both grids use the Edit command as a
 * download action that hands the request over to frmDownloadFiles.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class frmNewUserHome : System.Web.UI.Page
{
    clsFileDisplay objFileDisplay;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding happens only on the first request; on postbacks the grid keeps its rows through
        // view state.
        if (!IsPostBack)
        {
            DisplayUserPubilcFileDetails();
            ParitalFilesPanel.Visible = false;
        }
    }
    public void DisplayUserPubilcFileDetails()
    {
        objFileDisplay = new clsFileDisplay();
        objFileDisplay.UserId = Convert.ToInt32(Session["UserId"].ToString());
        DataSet ds = objFileDisplay.DisplayUserPubilcFileDetails();
        // When the query returns no rows the grid is not bound, so it keeps whatever it last
        // showed.
        if (ds.Tables[0].Rows.Count > 0)
        {
            GrvUsers.DataSource = ds.Tables[0];
            GrvUsers.DataBind();
        }
    }
    protected void GrvUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index is set before rebinding because DataBind uses PageIndex to pick which
        // rows are shown.
        GrvUsers.PageIndex = e.NewPageIndex;
        DisplayUserPubilcFileDetails();
    }
    public void DisplayUserPartialFileDetails()
    {
        objFileDisplay = new clsFileDisplay();
        objFileDisplay.UserId = Convert.ToInt32(Session["UserId"]);
        DataSet ds = objFileDisplay.DisplayUserPartialFileDetails();
        if (ds.Tables[0].Rows.Count > 0)
        {
            GrvPartialFiles.DataSource = ds.Tables[0];
            GrvPartialFiles.DataBind();
        }
    }
    protected void GrvPartialFiles_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GrvPartialFiles.PageIndex = e.NewPageIndex;
        DisplayUserPartialFileDetails();
    }
    protected void lnkMore_Click(object sender, EventArgs e)
    {
        ParitalFilesPanel.Visible = true;
        DisplayUserPartialFileDetails();       
    }
    protected void GrvUsers_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // The row being "edited" names the file to download, read from the lblUserFileId label in
        // that row; Server.Transfer hands the request to the download page on the server, with no
        // client redirect.
        Label lblId = (Label)GrvUsers.Rows[e.NewEditIndex].Cells[1].FindControl("lblUserFileId");
        Server.Transfer("~/User/frmDownloadFiles.aspx?FileId=" + lblId.Text);
    }
    protected void GrvPartialFiles_RowEditing(object sender, GridViewEditEventArgs e)
    {
        Label lblId = (Label)GrvPartialFiles.Rows[e.NewEditIndex].Cells[1].FindControl("lblUserFileId");
        Server.Transfer("~/User/frmDownloadFiles.aspx?FileId=" + lblId.Text);
    }

}
