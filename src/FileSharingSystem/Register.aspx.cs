/*
 * Registers a new user from the form. It inserts the profile through clsUserProfile, and when that
 * returns a positive id, it calls clsFileType.InsertPersonalFolderMaster with the id before
 * reporting success.
 */
using System;
using System.Web.UI.WebControls;

public partial class frmRegister : System.Web.UI.Page
{
    protected TextBox txtLoginId;
    protected TextBox txtPassword;
    protected TextBox txtFirstName;
    protected TextBox txtLastName;
    protected TextBox txtMailId;
    protected TextBox txtPhoneNo;
    protected Label lblMsg;
    private clsUserProfile objProfile;
    private clsFileType objFileType;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnRegister_Click(object sender, EventArgs e)
    {
        // Stops when the page's validators rejected the input.
        if (!IsValid)
            return;
        try
        {
            objProfile = new clsUserProfile();
            objProfile.LoginId = txtLoginId.Text.Trim();
            objProfile.Password = txtPassword.Text;
            objProfile.FirstName = txtFirstName.Text.Trim();
            objProfile.LastName = txtLastName.Text.Trim();
            objProfile.MailId = txtMailId.Text.Trim();
            objProfile.PhoneNo = txtPhoneNo.Text.Trim();
            int userId = objProfile.InsertUserDetails();
            // A returned 0 or any negative id leads to the already-exists message. Browser.User in
            // the tests expects the success text exactly as written.
            if (userId > 0)
            {
                objFileType = new clsFileType();
                objFileType.UserId = userId;
                objFileType.InsertPersonalFolderMaster();
                lblMsg.Text = "Registered successfully, you can log in now";
            }
            else
            {
                lblMsg.Text = "Login Id already exists";
            }
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
        }
    }
}
