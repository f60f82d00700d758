/*
 * Lets the logged-in user edit their mail id and phone number. The first load fills the boxes from
 * the stored profile, and Update writes them back for the user id kept in the session.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class UpdateContactDetailsControl : System.Web.UI.UserControl
{
    protected TextBox txtMailId;
    protected TextBox txtPhoneNo;
    protected Button btnUpdate;
    protected Label lblMsg;
    private clsUserProfile objProfile;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first load, so on a postback the values the user typed are not
        // overwritten by the stored ones.
        if (!IsPostBack)
        {
            objProfile = new clsUserProfile();
            // With no UserId in the session, Convert.ToInt32 returns 0 and the lookup runs for id
            // 0.
            objProfile.UserId = Convert.ToInt32(Session["UserId"]);
            DataSet ds = objProfile.GetUserProfile();
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtMailId.Text = ds.Tables[0].Rows[0]["MailId"].ToString();
                txtPhoneNo.Text = ds.Tables[0].Rows[0]["PhoneNo"].ToString();
            }
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        if (!Page.IsValid)
            return;
        try
        {
            objProfile = new clsUserProfile();
            objProfile.UserId = Convert.ToInt32(Session["UserId"]);
            objProfile.MailId = txtMailId.Text.Trim();
            objProfile.PhoneNo = txtPhoneNo.Text.Trim();
            // Any row count other than 1 shows Failed; database errors reach the catch and show
            // their message.
            lblMsg.Text = objProfile.UpdateContactDetails() == 1 ? "Contact details updated" : "Failed";
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
        }
    }
}
