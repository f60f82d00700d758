/*
 * Lists users registered between the dates in two date pickers. The list is rebuilt on every page
 * load and again on submit. Submit also fills the report header with the generator, today's date
 * and the chosen range.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_frmUserRegistrationReport : System.Web.UI.Page
{
    private clsUserDetails objUser;
    protected void Page_Load(object sender, EventArgs e)
    {
        DisplayUserReportsByDate();
    }

    public void DisplayUserReportsByDate()
    {

        // Clearing first stops an earlier No User Registered message from staying visible after a
        // search that finds users.
        lblMsg.Text = "";   

        objUser = new clsUserDetails();
        // A date string that cannot be parsed makes Convert.ToDateTime throw a FormatException,
        // which is not caught in this method.
        objUser.FromDate = Convert.ToDateTime(GMDFrom.DateString);
        objUser.ToDate = Convert.ToDateTime(GMDTo.DateString);
        DataSet ds = objUser.ReportForDiplayUserByDate();
        if (ds.Tables[0].Rows.Count > 0)
        {

            PnlUsers.Visible = true;
            GrvUsers.DataSource = ds.Tables[0];
            GrvUsers.DataBind();
            
        }
        else
        {
            PnlUsers.Visible = false;
            lblMsg.Text = "No User Registered";
            
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        DisplayUserReportsByDate();
        lblGenerted.Text = "Adminstration";
        lblDate.Text = System.DateTime.Now.ToShortDateString();
        lblFromDate.Text = GMDFrom.DateString;
        lblToDate.Text = GMDTo.DateString;
    }
}
