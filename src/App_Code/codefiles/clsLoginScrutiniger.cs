/*
 * Fetches a report for one user. Set UserId, then DisplayReportForUserLoginScrutiniger runs
 * spReportForUserLoginScrutiniger with it and returns the resulting DataSet. A UserId that was
 * never set is sent as 0.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using FileSharing.DAL;

public class clsLoginScrutiniger
{
	public clsLoginScrutiniger()
	{
	}
    private int userId;
    
   
    public int UserId
    {
        set { userId= value; }
        get { return userId; }
    }

    public DataSet DisplayReportForUserLoginScrutiniger()
    {
        SqlParameter param = new SqlParameter("@UserId", userId);
        param.SqlDbType = SqlDbType.Int;

        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure,
            "spReportForUserLoginScrutiniger", param);
    }

}
