/*
 * Searches login records by user and date when the search image button is clicked. Both filters
 * are optional: an empty id box or an unset date picker leaves that property of the clsLoginTrack
 * object unset. Whatever DataSet comes back is bound to the grid.
 */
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

    private clsLoginTrack objLoginTrack;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    public void GetUserLogingTimeDetails()
    {
            objLoginTrack = new clsLoginTrack();
            if (!string.IsNullOrEmpty(txtUserId.Text))
                {
                objLoginTrack.UserId = Convert.ToInt32(txtUserId.Text);
                }
            // DateTime.MinValue means no date was picked. Otherwise the date is sent as a short
            // date string, whose format follows the current culture.
            if (GMDatePicker1.Date != DateTime.MinValue)
            {
                objLoginTrack.UserLoginTrackDate = GMDatePicker1.Date.ToShortDateString();
            }
           DataSet ds = objLoginTrack.DisplayUserLoginTrackDetails();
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

        // Errors from parsing the id or loading data are caught here; the grid is hidden and the
        // message is shown.
        try
        {
            GetUserLogingTimeDetails();
        }
        catch (Exception ex)
        {
            gvLoginTrack.Visible = false;
            lblError.Text = ex.Message;
        }
    }
    protected void gvLoginTrack_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
