/*
 * Adds a file type: on submit, the trimmed program name and extension from two text boxes go to a
 * clsFileType object, and a label reports the result. Any exception's message is shown in that
 * same label, so it does not escape the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_frmFileType : System.Web.UI.Page
{
    private clsFileType objFile;
    protected void Page_Load(object sender, EventArgs e)
    {


    }


    public void InsertFileTypeDetails()
    {
        try
        {
            objFile = new clsFileType();
            objFile.TypeProgrameName = txtTypePgName.Text.Trim();
            objFile.FileExtention = txtExtension.Text.Trim();
           
            int i = objFile.InsertFileTypeDetails();
            // Any count above zero is success; zero or a negative value shows Failed.
            if (i > 0)
            {
                lblMsg.Text = "Successfully added";
            }
            else
            {
                lblMsg.Text = "Failed";
            }
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
        }
    }

    protected void IconUpload_Load(object sender, EventArgs e)
    {

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        InsertFileTypeDetails();
    }
}
