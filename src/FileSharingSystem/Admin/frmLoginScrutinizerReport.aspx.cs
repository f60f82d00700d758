/*
 * Builds a report for one user when an administrator picks a name from a drop-down list. The
 * selected item's value is parsed as an integer user id and given to a clsLoginScrutiniger object.
 * The returned DataSet is read by position: table 0 fills the name label, tables 1 to 3 fill the
 * activity, upload and download grids, and tables 4 and 5 fill the upload and download labels.
 * Each empty table gets its own fallback text. Any exception is shown in the name label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_frmLoginScrutinizerReport : System.Web.UI.Page
{
    private clsLoginScrutiniger objLoginScrutiniger;
  

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    public void GetReport()
    {
        try
        {
            // An item with blank text is skipped, and the panel and grids stay as they were.
            if (ddlUserName.SelectedItem.Text != "")
            {
                PnlReport.Visible = true;
                objLoginScrutiniger = new clsLoginScrutiniger();
                // The id comes from the item's value, not its text; a non-integer value throws and
                // is handled by the catch below.
                objLoginScrutiniger.UserId = Convert.ToInt32(ddlUserName.SelectedItem.Value);
                DataSet ds = objLoginScrutiniger.DisplayReportForUserLoginScrutiniger();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first cell of the first row is shown, whatever else the table
                    // holds.
                    lblFirstName.Visible = true;
                    lblFirstName.Text = ds.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    lblFirstName.Visible = true;
                    lblFirstName.Text = "No User Found";
                }


                if (ds.Tables[1].Rows.Count > 0)
                {
                    GrdActivity.Visible = true;
                    GrdActivity.DataSource = ds.Tables[1];
                    GrdActivity.DataBind();

                }
                else
                {
                    // The empty table is still bound so the grid drops rows from an earlier user
                    // and shows this empty-data text in their place.
                    GrdActivity.EmptyDataText = "No Activities Performed";
                    GrdActivity.DataSource = ds.Tables[1];
                    GrdActivity.DataBind();
                }


                if (ds.Tables[2].Rows.Count > 0)
                {
                    GrdUpLoads.Visible = true;
                    GrdUpLoads.DataSource = ds.Tables[2];
                    GrdUpLoads.DataBind();

                }
                else
                {
                    GrdUpLoads.EmptyDataText = "No UpLoads Happen";
                    GrdUpLoads.DataSource = ds.Tables[2];
                    GrdUpLoads.DataBind();
                }


                if (ds.Tables[3].Rows.Count > 0)
                {
                    GrdDownLoads.Visible = true;
                    GrdDownLoads.DataSource = ds.Tables[3];
                    GrdDownLoads.DataBind();

                }
                else
                {
                    GrdDownLoads.EmptyDataText = "No DownLoads Happen";
                    GrdDownLoads.DataSource = ds.Tables[3];
                    GrdDownLoads.DataBind();
                }

                // As with the name, only the first cell of tables 4 and 5 reaches the labels.
                if (ds.Tables[4].Rows.Count > 0)
                {
                    lblUpLoads.Visible = true;
                    lblUpLoads.Text = ds.Tables[4].Rows[0][0].ToString();
                }
                else
                {
                    lblUpLoads.Visible = true;
                    lblUpLoads.Text = "No UpLoads";
                }
                if (ds.Tables[5].Rows.Count > 0)
                {
                    lblDownLoads.Visible = true;
                    lblDownLoads.Text = ds.Tables[5].Rows[0][0].ToString();
                }
                else
                {
                    lblDownLoads.Visible = true;
                    lblDownLoads.Text = "No DownLoads";
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure lands here, including a DataSet with fewer than six tables, and the
            // message replaces the user's name.
            lblFirstName.Visible = true;
            lblFirstName.Text = ex.Message;
        }

    }

    protected void ddlUserName_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The report is rebuilt each time the selected user changes.
        GetReport();
    }
}
