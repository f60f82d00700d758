using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_frmLoginTrack : System.Web.UI.Page
{

    private clsLoginTrack obj;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    public void GetUserLogingTimeDetails()
    {
            obj = new clsLoginTrack();
            if (!string.IsNullOrEmpty(txtUserId.Text))
                {
                obj.UserId = Convert.ToInt32(txtUserId.Text);
                }
            if ((GMDatePicker1.Date.ToShortDateString() != "1/1/0001") == true)
            {
                obj.UserLoginTrackDate = GMDatePicker1.Date.ToShortDateString();
            }
           DataSet ds = obj.DisplayUserLoginTrackDetails();
           if (ds.Tables.Count != 0)
                {
                    lblError.Visible = false;
                    gvLoginTrack.Visible = true;
                    gvLoginTrack.DataSource = ds;
                    gvLoginTrack.DataBind();
                    ds.Clear();
                }
                else
                {
                     gvLoginTrack.Visible = false;
                     lblError.Text = "No Login for this User";
               }
                
    }

    protected void imgbtnSearch_Click(object sender, ImageClickEventArgs e)
    {

        try
        {
            GetUserLogingTimeDetails();
        }
        catch (Exception ex)
        {
            gvLoginTrack.Visible = false;
            lblError.Text = ex.Message.ToString();
        }
    }
    protected void gvLoginTrack_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
