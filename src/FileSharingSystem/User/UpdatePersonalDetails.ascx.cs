/*
 * Lets the logged-in user edit first and last name. The first load fills both boxes from the
 * profile of the session's user id, and Update saves them through
 * clsUserProfile.UpdatePersonalDetails.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class UpdatePersonalDetails : System.Web.UI.UserControl
{
    protected TextBox txtFirstName;
    protected TextBox txtLastName;
    protected Button btnUpdate;
    protected Label lblMsg;
    private clsUserProfile objProfile;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            objProfile = new clsUserProfile();
            objProfile.UserId = Convert.ToInt32(Session["UserId"]);
            DataSet ds = objProfile.GetUserProfile();
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtFirstName.Text = ds.Tables[0].Rows[0]["FirstName"].ToString();
                txtLastName.Text = ds.Tables[0].Rows[0]["LastName"].ToString();
            }
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // A user control has no IsValid of its own, so the hosting page's validation result
        // decides.
        if (!Page.IsValid)
            return;
        try
        {
            objProfile = new clsUserProfile();
            objProfile.UserId = Convert.ToInt32(Session["UserId"]);
            objProfile.FirstName = txtFirstName.Text.Trim();
            objProfile.LastName = txtLastName.Text.Trim();
            // Any row count other than 1 shows Failed; exceptions reach the catch and show their
            // message.
            lblMsg.Text = objProfile.UpdatePersonalDetails() == 1 ? "Personal details updated" : "Failed";
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
        }
    }
}
