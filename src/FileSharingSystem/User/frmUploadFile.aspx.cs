/*
 * Uploads a file in two postbacks, then records it and, for partial sharing, its recipients.
 * btnSave_Click checks the posted file's size and its extension against the chosen folder type,
 * then keeps the bytes and name in session. btnSubmit_Click later builds the upload record from
 * those session values and the form controls, inserts it, logs the activity and updates the
 * folder's storage. Recipients for partial sharing can be ticked across several grid pages. Their
 * emails are carried between requests as a comma-separated Session["UserLoginIds"], where "0"
 * means nothing has been carried over yet. Choosing a folder rebinds the sub-folder list and shows
 * the space available.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class User_frmUploadFile : System.Web.UI.Page
{
    clsSubFolder objSubFolder;
    clsFileType objFileType;
    clsUserDetails objUsers;
    clsAvaliableStorage objStorage;
    clsFileUploading objUpload;
    clsLoginActivity objLoginActivity;
    clsUpdateStorageCapacity objUpdateCapacity;
    clsPartialPublicFile objPartial;
    string path;
    /// <summary>
    /// The page object is recreated on each request, so this field only gathers the emails ticked
    /// on the grid page being left.
    /// </summary>
    string checkedMailIds = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindPersonalFolderNames();
            GetFileTypeNames();            
            GrvUsers.Visible = false;
            Session["i"] = 0;
            // The "0" marker tells the paging and submit code that no recipient list has been
            // carried over yet.
            Session["UserLoginIds"] = "0";
        }
       
    }
    protected void Page_Init(object sender, EventArgs e)
    {

    }
    protected void ddlPermission_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only the fourth permission entry shows the user grid for picking recipients; any other
        // choice hides it again.
        if (ddlPermission.SelectedIndex == 3)
        {
            lblShareWith.Visible = true;
            GrvUsers.Visible = true;
            DisplayUserDetailsOnGrid();
        }
        else
        {
            GrvUsers.Visible = false;
            lblShareWith.Visible = false;
        }   
     
    }
    public void BindPersonalFolderNames()
    {
        objSubFolder = new clsSubFolder();
        objSubFolder.UserId = Convert.ToInt32(Session["UserId"].ToString());

        DataSet ds = objSubFolder.GetUserPersonalFolderNames();

        if (ds.Tables[0].Rows.Count > 0)
        {
            RBListFolder.DataTextField = "FolderName";
            RBListFolder.DataValueField = "UserFolderId";
            RBListFolder.DataSource = ds.Tables[0];
            RBListFolder.DataBind();
        }
    }
    public void BindSubFolderNames()
    {
        objSubFolder = new clsSubFolder();
        objSubFolder.UserFolderId = RBListFolder.SelectedItem.Value;

        DataSet ds = objSubFolder.GetUserSubFolderNames();
        // Items are cleared first so sub-folders of the previously chosen folder do not remain; if
        // the new folder has none, the list stays empty with no "Select" entry.
        ddlSubFolder.Items.Clear();
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlSubFolder.DataTextField = "SubFolderName";
            ddlSubFolder.DataValueField = "UserSubFolderId";
            ddlSubFolder.DataSource = ds.Tables[0];
            ddlSubFolder.DataBind();
            ddlSubFolder.Items.Insert(0, "Select");
        }
    }
    protected void ddlSubFolder_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void RBListFolder_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindSubFolderNames();
        GetAvaliableStorage();
    }
    public void GetFileTypeNames()
    {
        objFileType = new clsFileType();
        DataSet ds = objFileType.GetFileTypeName();

        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlFileTypeId.DataTextField = "TypeProgramName";
            ddlFileTypeId.DataValueField = "FileTypeId";
            ddlFileTypeId.DataSource = ds.Tables[0];
            ddlFileTypeId.DataBind();
            // The placeholder's value is the text "Select", so if it is left chosen,
            // Convert.ToInt32 in btnSubmit_Click throws and that method's catch shows the message.
            ddlFileTypeId.Items.Insert(0, "Select");
        }
    }
    public void DisplayUserDetailsOnGrid()
    {
        objUsers = new clsUserDetails();
        objUsers.UserId = Convert.ToInt32(Session["UserId"]);
        DataSet ds = objUsers.DisplayUserDetails();
        if (ds.Tables[0].Rows.Count > 0)
        {          
            GrvUsers.DataSource = ds.Tables[0];
            GrvUsers.DataBind();
        }
    }
  
    /// <summary>
    /// Before the grid leaves the current page, that page's checkbox states are merged into
    /// Session["UserLoginIds"]: ticked emails are collected into checkedMailIds, unticked ones are
    /// removed from the session list, and the two are then joined.
    /// </summary>
    protected void GrvUsers_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        foreach (GridViewRow row in GrvUsers.Rows)
        {
            CheckBox chk1 = (CheckBox)row.FindControl("Cbx_MailId1");
            if (chk1.Checked)
            {
                if (checkedMailIds == "")
                {
                    checkedMailIds = chk1.Text;
                }
                else
                {
                    string userloginId = (string)Session["UserLoginIds"];
                    // After the first ticked email, later ones are skipped when the session string
                    // already contains them; this is a substring test on the whole comma-joined
                    // string.
                    if (!userloginId.Contains(chk1.Text))
                    {
                        checkedMailIds = checkedMailIds + "," + chk1.Text;
                    }
                }
            }
            else
            {
                // An unticked email is removed by rebuilding the list without its exact matches,
                // e.g. "a,b,c" with b unticked becomes "a,c".
                string getUserLoginIds = (string)Session["UserLoginIds"];
                string[] split = getUserLoginIds.Split(',');
                string remainingMailIds = "";
                for (int i = 0; i <= split.Length - 1; i++)
                {
                    if (split[i] == chk1.Text)
                    {
                        split[i] = "";
                    }
                    else
                    {
                        if (remainingMailIds == "")
                        {
                            remainingMailIds = split[i];
                        }
                        else
                        {
                            remainingMailIds = remainingMailIds + "," + split[i];
                        }
                    }
                }
                Session["UserLoginIds"] = remainingMailIds;
            }
        }

        // While the list is still "0" the page's ticked emails replace it; otherwise they are put
        // in front, e.g. "d" with "a,c" gives "d,a,c".
        if (Session["UserLoginIds"].ToString() == "0")
        {
            Session["UserLoginIds"] = checkedMailIds;
        }
        else
        {
            Session["UserLoginIds"] = checkedMailIds + "," + (string)Session["UserLoginIds"];
        }
        // After the page index changes, the rebind runs GrvUsers_RowDataBound, which re-ticks
        // boxes from the merged list.
        GrvUsers.PageIndex = e.NewPageIndex;
        DisplayUserDetailsOnGrid();
    }

    protected void FileUpload1_Load(object sender, EventArgs e)
    {

    }
    public void GetAvaliableStorage()
    {
        objStorage = new clsAvaliableStorage();
        objStorage.UserId = Convert.ToInt32(Session["UserId"]);
        objStorage.UserFolderId = RBListFolder.SelectedValue;
        int Storage = objStorage.GetAvaliableSpace();
        lblSpace.Text = Storage.ToString();
    }
    protected void OnChekedChange_Chek(object sender, EventArgs e)
    {

    }
    protected void ddlFileTypeId_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// This step depends on btnSave_Click having already stored FileName and FileContent in session
    /// and filled lblFileSize.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            objUpload = new clsFileUploading();

            objUpload.UserId = Convert.ToInt32(Session["UserId"]);
            objUpload.UserFolderId = RBListFolder.SelectedValue;
            objUpload.UserSubFolderId = ddlSubFolder.SelectedValue;

            objUpload.FileTypeId = Convert.ToInt32(ddlFileTypeId.SelectedValue);
            // lblFileSize holds the byte count written by btnSave_Click, not megabytes.
            objUpload.FileSize = Convert.ToInt32(lblFileSize.Text);
            objUpload.FileName = Session["FileName"].ToString();

            string fileStatus;
            if (ChkActive.Checked)
            {
                fileStatus = "Active";
            }
            else
            {
                fileStatus = "NotActive";
            }
            objUpload.FileStatus = fileStatus;

            objUpload.FilePermission = ddlPermission.SelectedItem.Text;

            objUpload.FileContent = (byte[])Session["FileContent"];

            // The follow-up steps below run only when the insert reports exactly one affected row.
            int rows = objUpload.InsertFileUpLoadDetails();

            if (rows == 1)
            {
                // The ending time is stamped here; the starting time was stamped in btnSave_Click,
                // and InsertLoginActivityDetails parses both strings back into dates.
                Session["ActivityEndingTime"] = DateTime.Now.ToString();

                InsertLoginActivityDetails();
                // Once cleared, a second submit without a new save no longer has this file's
                // bytes: the string left in FileContent fails the byte[] cast, and the catch shows
                // the error.
                Session["FileName"] = "";
                Session["FileContent"] = "";
                UpdateStorageCapacity();
            }

            if (rows == 1 && ddlPermission.SelectedItem.Text == "Partial Public")
            {
                string chosenMailIds = "";
                // "0" means the grid was never paged, so recipients come only from the boxes
                // ticked on the visible page.
                if (Session["UserLoginIds"].ToString() == "0")
                {
                    foreach (GridViewRow row in GrvUsers.Rows)
                    {

                        CheckBox chk1 = (CheckBox)row.FindControl("Cbx_MailId1");
                        if (chk1.Checked)
                        {
                            Label lblId = (Label)row.FindControl("lblUserId");

                            if (chosenMailIds == "")
                            {
                                chosenMailIds = chk1.Text;

                            }
                            else
                            {
                                chosenMailIds = chosenMailIds + "," + chk1.Text;
                            }
                        }
                    }


                    Session["UserLoginIds"] = chosenMailIds;
                    chosenMailIds = Session["UserLoginIds"].ToString();

                    objPartial = new clsPartialPublicFile();
                    objPartial.FileOwnerId = Convert.ToInt32(Session["UserId"]);
                    objPartial.UserFileId = objPartial.GetFileId();
                    objPartial.MailIds = chosenMailIds;
                    objPartial.InsertPartialPublicFileStatus();

                    // The marker is reset so the next upload starts with no carried-over
                    // recipients.
                    Session["UserLoginIds"] = "0";

                }
                else if (Session["UserLoginIds"].ToString() != "0")
                {

                    // For each row on the visible page, its email is first removed and then added
                    // back only if it is ticked, so that page's current state overrides the stored
                    // list. For example, stored "a,b" with b unticked and c ticked gives "a", then
                    // "a,c".
                    chosenMailIds = Session["UserLoginIds"].ToString();
                    foreach (GridViewRow row in GrvUsers.Rows)
                    {
                        CheckBox chk1 = (CheckBox)row.FindControl("Cbx_MailId1");
                        chosenMailIds = string.Join(",", chosenMailIds.Split(',').Where(id => id != chk1.Text));
                        if (chk1.Checked)
                        {
                            chosenMailIds = chosenMailIds + "," + chk1.Text;
                        }
                    }

                    objPartial = new clsPartialPublicFile();
                    objPartial.FileOwnerId = Convert.ToInt32(Session["UserId"]);
                    objPartial.UserFileId = objPartial.GetFileId();
                    objPartial.MailIds = chosenMailIds;
                    objPartial.InsertPartialPublicFileStatus();
                }
            }


           
        }
        catch (Exception Ex)
        {
            // Any failure in the chain is only shown here, and steps that already completed stay
            // in place.
            lblMsg.Visible = true;
            lblMsg.Text = Ex.Message;
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            lblMsg.Text = "";

            int fileLength = FileUpload1.PostedFile.ContentLength;

            // Integer division truncates, so the limit is just under 11 MB: 11,534,335 bytes gives
            // 10 and is accepted, while 11,534,336 gives 11 and is rejected.
            int fileLengthMB = (fileLength / (1024 * 1024));
            
            if (fileLengthMB <= 10)
              {
                // The size is recorded before the extension check, so it is set even when the file
                // is then refused.
                lblFileSize.Text = fileLength.ToString();

                // The allowed extensions are chosen by the selected folder's display text; a
                // folder with any other name stores nothing and shows no message.
                if (RBListFolder.SelectedItem.Text == "Video")
                {
                    string[] extensions = { ".mpeg", ".wmi", ".wmv" };
                    // This starting time later becomes the StartingActivity of the upload's
                    // activity record.
                    Session["ActivityStaringTime"] = DateTime.Now.ToString();

                    byte[] content = ReadPostedFile(extensions);
                    if (content != null)
                    {
                        Session["FileContent"] = content;
                        Session["FileName"] = FileUpload1.FileName;
                    }
                    else
                    {
                            lblMsg.Visible = true;
                            lblMsg.Text = "File Format Not Supported Choose Another one";
                    }

                }
                else if (RBListFolder.SelectedItem.Text == "Music")
                {
                    string[] extensions = { ".wmi", ".wmv", ".mp3", ".wma", ".wav" };
                    Session["ActivityStaringTime"] = DateTime.Now.ToString();

                    byte[] content = ReadPostedFile(extensions);
                    if (content != null)
                    {
                        Session["FileContent"] = content;
                        Session["FileName"] = FileUpload1.FileName;
                    }
                    else
                    {
                        lblMsg.Visible = true;
                        lblMsg.Text = "File Format Not Supported Choose Another one";
                    }
                }
                else if (RBListFolder.SelectedItem.Text == "Data")
                {
                    string[] extensions = { ".doc", ".txt", ".xl", ".jpeg", ".mpeg", ".png", ".gif", ".jpg", ".bmp" };
                    Session["ActivityStaringTime"] = DateTime.Now.ToString();

                    byte[] content = ReadPostedFile(extensions);
                    if (content != null)
                    {
                        Session["FileContent"] = content;
                        // Only the Data branch trims the stored file name.
                        Session["FileName"] = FileUpload1.FileName.Trim();
                    }
                    else
                    {
                        lblMsg.Visible = true;
                        lblMsg.Text = "File Format Not Supported Choose Another one";
                    }
                }
               
              }
                else
                {
                    lblMsg.Visible = true;
                    lblMsg.Text = "File Lengh Too Long";
                } 
            
        }
        catch (Exception Ex)
        {
            lblMsg.Visible = true;
            lblMsg.Text = Ex.Message;
        }
          

    }
    /// <summary>
    /// Path.GetExtension keeps the leading dot and the comparison ignores case, so "CLIP.WMV"
    /// matches ".wmv". A name with no extension yields an empty extension that matches no entry. A
    /// rejected file returns null, and its bytes are not read.
    /// </summary>
    private byte[] ReadPostedFile(string[] extensions)
    {
        string extension = System.IO.Path.GetExtension(FileUpload1.FileName);
        if (!extensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
        {
            return null;
        }
        return FileUpload1.FileBytes;
    }
    /// <summary>
    /// This method catches its own errors, so a logging failure shows a message but btnSubmit_Click
    /// still goes on to UpdateStorageCapacity.
    /// </summary>
    public void InsertLoginActivityDetails()
    {
        try
        {
            objLoginActivity = new clsLoginActivity();
            objLoginActivity.UserId = Convert.ToInt32(Session["UserId"]);
            objLoginActivity.LoginActivity = "UpLoading";
            objLoginActivity.StartingActivity = Convert.ToDateTime(Session["ActivityStaringTime"].ToString());
            objLoginActivity.EndingActivity = Convert.ToDateTime(Session["ActivityEndingTime"].ToString());
            objLoginActivity.InsertLoginActivityDetails();
        }
        catch (Exception Ex)
        {
            lblMsg.Visible = true;
            lblMsg.Text = Ex.Message;
        }
    }
    public void UpdateStorageCapacity()
    {
        objUpdateCapacity = new clsUpdateStorageCapacity();
        objUpdateCapacity.UserId = Convert.ToInt32(Session["UserId"]);
        objUpdateCapacity.UserFolderId = RBListFolder.SelectedValue;
        // The byte count and folder are the same ones sent with the upload record, so the storage
        // change matches the stored file.
        objUpdateCapacity.FileSize = Convert.ToInt32(lblFileSize.Text);
        objUpdateCapacity.UpdateStorageCapacity();
    }

    /// <summary>
    /// Each data row's box is ticked when its email appears in the carried-over list, so choices
    /// made on other grid pages stay visible after paging; this is a substring test on the
    /// comma-joined string.
    /// </summary>
    protected void GrvUsers_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string userloginId = (string)Session["UserLoginIds"];
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox chk1 = (CheckBox)e.Row.FindControl("Cbx_MailId1");
            if (userloginId.Contains(chk1.Text))
            {
                chk1.Checked = true;
            }
        }
    }
}
