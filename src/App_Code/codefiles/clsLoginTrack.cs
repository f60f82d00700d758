/*
 * Writes and reads login history. InsertUserLoginTracingDetails stores one login with its date,
 * login time and logoff time through spInsertLoginDetails. DisplayUserLoginTrackDetails builds a
 * filtered text query on tbl_LoginMaster. The times travel as strings while the login date is a
 * DateTime, and the query returns that date formatted by SQL style 101 as mm/dd/yyyy.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using FileSharing.DAL;
public class clsLoginTrack
{
	public clsLoginTrack()
	{}
    private int userId ;
    private DateTime userLoginDate;
    private string userLoginTime;
    private string userLogoutTime;
    private string userLoginTrackDate;

    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }

    public DateTime UserLoginDate
    {
        set { userLoginDate = value; }
        get { return userLoginDate; }

    }

    public string UserLoginTime
    {
        set { userLoginTime = value; }
        get { return userLoginTime; }
    }

    public string UserLogOutTime
    {
        set { userLogoutTime = value; }
        get { return userLogoutTime; }
    }
    public string UserLoginTrackDate
    {
        set { userLoginTrackDate = value; }
        get { return userLoginTrackDate; }
    }

    public void InsertUserLoginTracingDetails()
    {
        SqlParameter[] param = new SqlParameter[4];
        param[0]=new SqlParameter("@UserId",userId);
        param[0].SqlDbType = SqlDbType.Int;
        
        param[1]=new SqlParameter("@LoginDate",userLoginDate);
        param[1].SqlDbType=SqlDbType.DateTime;
        
        param[2]=new SqlParameter("@LoginTime",userLoginTime);
        param[2].SqlDbType=SqlDbType.VarChar;
        
        param[3]=new SqlParameter("@LogOffTime",userLogoutTime);
        param[3].SqlDbType=SqlDbType.VarChar;

        SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure,"spInsertLoginDetails",param);

    }

    /// <summary>
    /// The query starts from "where 1=1" so that each optional filter can be appended with "and",
    /// whichever filters apply.
    /// </summary>
    public DataSet DisplayUserLoginTrackDetails()
    {
        string Sql = "select userid,convert(varchar(10),userlogindate,101) as userlogindate,userlogintime,userlogofftime from tbl_LoginMaster where 1=1";
        SqlParameter[] param = null;

        // A UserId of 0 or less means all users. For example, UserId 5 adds a userid filter, while
        // UserId 0 adds none.
        if ( userId > 0)
        {
            Sql = Sql + "and userid=" + userId + " ";

        }
        // The date filter goes in as a parameter. With no date, param stays null and the query
        // runs without parameters.
        if (!string.IsNullOrEmpty(userLoginTrackDate))
        {
            Sql = Sql + " and UserLoginDate=@UserLoginDate ";
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@UserLoginDate", userLoginTrackDate);
            param[0].SqlDbType = SqlDbType.VarChar;

        }
        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.Text, Sql,param);
    }


}
