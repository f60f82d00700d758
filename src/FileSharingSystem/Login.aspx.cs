/*
 * Handles the login form. It checks the typed login id and password through clsUserProfile. On a
 * match it fills the session, issues a non-persistent forms authentication cookie, and redirects
 * admins and other users to their own home pages.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;

public partial class frmLogin : System.Web.UI.Page
{
    protected TextBox txtLoginId;
    protected TextBox txtPassword;
    protected Label lblMsg;
    private clsUserProfile objProfile;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Exit: ends the user's session; global_asax.Session_End stores the login record
        if (!IsPostBack && Session["UserId"] != null)
        {
            Session.Abandon();
            FormsAuthentication.SignOut();
        }
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string url = null;
        try
        {
            objProfile = new clsUserProfile();
            objProfile.LoginId = txtLoginId.Text.Trim();
            objProfile.Password = txtPassword.Text;
            DataSet ds = objProfile.CheckUserLogin();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                Session["UserId"] = Convert.ToInt32(dr["UserId"]);
                Session["UserLoginDate"] = DateTime.Now.ToShortDateString();
                Session["UserLoginTime"] = DateTime.Now.ToShortTimeString();
                FormsAuthentication.SetAuthCookie(objProfile.LoginId, false);
                // Only the exact text Admin in UserType leads to the admin home; every other type
                // goes to the user home.
                url = dr["UserType"].ToString() == "Admin" ? "~/Admin/frmAdminHome.aspx" : "~/User/frmUserHome.aspx";
            }
            else
            {
                lblMsg.Text = "Invalid Login Id or Password";
            }
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
        }
        // Response.Redirect ends the response by throwing ThreadAbortException. Calling it after
        // the try keeps the catch from showing that exception's message instead of redirecting.
        if (url != null)
            Response.Redirect(url);
    }
}
