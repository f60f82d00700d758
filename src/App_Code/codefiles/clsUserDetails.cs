/*
 * Reads user records. DisplayUserDetails fetches one user by UserId through spGetUserDetails, and
 * ReportForDiplayUserByDate fetches users for a FromDate to ToDate range through
 * spReportForDiplayUserByDate. The two methods share no fields, so set only the properties the
 * chosen method reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using FileSharing.DAL;
public class clsUserDetails
{
	public clsUserDetails()
	{
	}

    private int userId;
    private DateTime fromDate;
    private DateTime toDate;

    
    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }

    public DataSet DisplayUserDetails()
    {
        SqlParameter param = new SqlParameter("@UserId", userId);
        param.SqlDbType = SqlDbType.Int;
        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure, "spGetUserDetails", param);
    }

    public DateTime FromDate
    {
        set { fromDate = value; }
        get { return fromDate; }
    }
    public DateTime ToDate
    {
        set { toDate = value; }
        get { return toDate; }
    }
    /// <summary>
    /// Unset DateTime fields default to DateTime.MinValue, in year 1. That lies outside the SQL
    /// Server datetime range, which starts in 1753, so both dates must be assigned before calling.
    /// </summary>
    public DataSet ReportForDiplayUserByDate()
    {
        SqlParameter[] param = new SqlParameter[2];
        param[0] = new SqlParameter("@FromDate", fromDate);
        param[0].SqlDbType = SqlDbType.DateTime;
        param[1] = new SqlParameter("ToDate",ToDate);
        param[1].SqlDbType = SqlDbType.DateTime;
        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure, "spReportForDiplayUserByDate", param);
    }

}
