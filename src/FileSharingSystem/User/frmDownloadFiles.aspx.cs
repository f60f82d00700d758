/*
 * Shows one stored file picked by the FileId request value and streams its bytes to the browser
 * when the download link is clicked. Page_Load calls GetData on every request, postbacks included,
 * so the labels and the ViewState entries holding the content and its ids are refilled before
 * lnkDownload_Click runs. The click handler sets a content type from the extension and records the
 * download. That record in turn logs an activity span whose start and end times pass through
 * Session, and then the handler writes the bytes and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Net;
public partial class User_frmDownloadFiles : System.Web.UI.Page
{
    clsFileDisplay objFile;
    clsFileDownLoadDetails objFileDownLoad;
    clsLoginActivity objLoginActivity;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only an exactly empty FileId goes back to the home page; a missing key yields null,
        // which is not equal to "", so GetData still runs.
        if (Request["FileId"] != "")
        {
            GetData();
        }
        else
        {
            Server.Transfer("~/User/frmNewUserHome.aspx");
        }
    }

    private void GetData()
    {
        try
        {
            string FileId = Request["FileId"];
            objFile = new clsFileDisplay();
            objFile.FileId = FileId;
            DataSet ds = objFile.GetDownLoadFileById();
            // Only the first row of the first table is read; with no rows nothing is shown or
            // stored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                lblFiname.Text = dr["FileName"].ToString();
                int Filesize = Convert.ToInt32(dr["FileSize"]);
                // Decimal division turns bytes into megabytes: 1572864 / 1048576 gives 1.5, shown
                // as "1.5 MB".
                decimal size = Convert.ToDecimal(Filesize) / (1024 * 1024);
                lblSize.Text = size.ToString() + " MB";
                // The whole file is kept in ViewState, so it goes out inside the page and comes
                // back on postback, where lnkDownload_Click reads it.
                ViewState["Content"] = (byte[])dr["FileContent"];
                ViewState["UserFolderId"] = dr["UserFolderId"].ToString();
                ViewState["UserSubFolderId"] = dr["UserSubFolderId"].ToString();
                ViewState["UserFileId"] = dr["UserFileId"].ToString();
            }
        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }
    protected void lnkDownload_Click(object sender, EventArgs e)
    {
        try
        {
            byte[] bContent = (byte[])ViewState["Content"];
            if (bContent != null)
            {
                // Stored as text and parsed back in InsertLoginActivityDetails; the round trip
                // uses the current culture and drops fractions of a second.
                Session["DownLoadStartTime"] = DateTime.Now.ToString();
                string strFileName = lblFiname.Text ;
                string[] nameParts = strFileName.Split('.');
                // Takes the part after the last dot, upper-cased: "Report.final.pdf" gives ".PDF".
                // A name with no dot gives the whole name, e.g. ".README", which matches no
                // branch, so the response keeps its default content type and gets no disposition
                // header.
                String Ext = "." + nameParts[nameParts.Length - 1].ToUpper();
                string path = UIUtilities.GetTempFolderName() + strFileName;
                if ((Ext == ".DOC") || (Ext == ".DOCX"))
                {
                    Response.ContentType = "application/vnd.ms-word";
                    Response.AddHeader("content-disposition", "inline;filename=" + strFileName);
                }
                else if ((Ext == ".XLS") || (Ext == ".XLSX"))
                {
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.AddHeader("content-disposition", "inline;filename=" + strFileName);
                }
                else if ((Ext == ".PDF"))
                {
                    Response.ContentType = "application/pdf";
                    Response.AddHeader("content-disposition", "inline;filename=" + strFileName);
                }
                else if ((Ext == ".WMV") || (Ext == ".MPG") || (Ext == ".MPEG"))
                {
                    Response.ContentType = "application/vnd.wm-player";
                    Response.AddHeader("content-disposition", "attachment;filename=" + strFileName);
                }
                if ((Ext == ".JPG") || (Ext == ".JPEG") || (Ext == ".BMP"))
                {
                    Response.ContentType = "application/vnd.msp-manager";
                    Response.AddHeader("content-disposition", "attachment;filename=" + strFileName);
                }
                // Logging has to come before Response.End, which stops the request, so nothing
                // placed after it would run.
                InsertFileDownLoadingMaster();
                Response.Charset = "";
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.BinaryWrite(bContent);
                Response.End();                
            }
            else
            {
                lblMsg.Text = "File doesn't contain any data.";
            }
        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }
    /// <summary>
    /// Builds the download record from the session's UserId, the ids GetData put in ViewState and
    /// the client address. The activity entry is written only when the insert returns 1. A missing
    /// UserId in Session throws here, and the exception reaches the catch in lnkDownload_Click.
    /// </summary>
    public void InsertFileDownLoadingMaster()
    {
       
        objFileDownLoad = new clsFileDownLoadDetails();
        objFileDownLoad.UserId = Convert.ToInt32(Session["UserId"].ToString());
        objFileDownLoad.DownLoadFileId = (string)ViewState["UserFileId"];
        objFileDownLoad.DownLoadFolderId = (string)ViewState["UserFolderId"];
        objFileDownLoad.DownLoadSubFolderId = (string)ViewState["UserSubFolderId"];
        objFileDownLoad.IpAddress = GetIP();
        int iRet = objFileDownLoad.InsertFileDownLoadingMaster();
        if (iRet == 1)
        {
            InsertLoginActivityDetails();
        }       
    }
    private string GetIP()
    {
        return Request.UserHostAddress;
    }


    /// <summary>
    /// The end time is taken here, before the file bytes are written, so the logged span runs from
    /// the click to the download record being saved. Errors go to lblMsg instead of being thrown,
    /// so a logging failure does not stop the download.
    /// </summary>
    public void InsertLoginActivityDetails()
    {
        try
        {
            Session["DownLoadEndTime"] = DateTime.Now.ToString();
            objLoginActivity = new clsLoginActivity();
            objLoginActivity.UserId = Convert.ToInt32(Session["UserId"]);
            objLoginActivity.LoginActivity = "DownLoading";
            objLoginActivity.StartingActivity = Convert.ToDateTime(Session["DownLoadStartTime"].ToString());
            objLoginActivity.EndingActivity = Convert.ToDateTime(Session["DownLoadEndTime"].ToString());
            objLoginActivity.InsertLoginActivityDetails();
        }
        catch (Exception ex)
        {
            lblMsg.Visible = true;
            lblMsg.Text = ex.Message;
        }
    }   
}
