/*
 * Holds one login activity record for a user and inserts it as a stored procedure call through
 * SqlHelper. All four properties should be set before InsertLoginActivityDetails runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using FileSharing.DAL;

public class clsLoginActivity
{
    public clsLoginActivity()
    {
    }
    private int userId;
    private string loginActivity;
    private DateTime startingActivity;
    private DateTime endingActivity;

    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }
    public string LoginActivity
    {
        set { loginActivity = value; }
        get { return loginActivity; }
    }
    public DateTime StartingActivity
    {
        set { startingActivity = value; }
        get { return startingActivity; }
    }
    public DateTime EndingActivity
    {
        set { endingActivity = value; }
        get { return endingActivity; }
    }

    /// <summary>
    /// Returns the rows affected. Both dates are sent as SQL datetime, whose range begins in the
    /// year 1753, so an unset date (DateTime.MinValue) makes the call throw. A null LoginActivity
    /// is sent as NULL.
    /// </summary>
    public int InsertLoginActivityDetails()
    {
        SqlParameter[] param = new SqlParameter[4];
        param[0] = new SqlParameter("@UserId", userId);
        param[0].SqlDbType = SqlDbType.Int;
        param[1] = new SqlParameter("@LoginActivity", loginActivity);
        // VarChar overrides the NVarChar type that a string value would otherwise get.
        param[1].SqlDbType = SqlDbType.VarChar;
        param[2] = new SqlParameter("@StartingActivity", startingActivity);
        param[2].SqlDbType = SqlDbType.DateTime;
        param[3] = new SqlParameter("@EndingActivity", endingActivity);
        param[3].SqlDbType = SqlDbType.DateTime;
        return SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure,
            "spInsertLoginActivityDetails", param);
    }
}
