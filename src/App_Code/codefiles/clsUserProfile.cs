/*
 * Carries one user's account and contact fields and maps them to stored procedures through
 * SqlHelper: login check, registration, profile read, and two partial updates. Each method sends
 * only the fields its procedure takes, so the caller sets UserId or LoginId plus the fields to
 * change; unset strings go as NULL. The login and registration pages and the two profile user
 * controls each create a fresh instance per request. They fill it from form boxes or the session
 * and call one method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using FileSharing.DAL;

public class clsUserProfile
{
    public clsUserProfile()
    {
    }
    private int userId;
    private string loginId;
    private string password;
    private string firstName;
    private string lastName;
    private string mailId;
    private string phoneNo;

    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }
    public string LoginId
    {
        set { loginId = value; }
        get { return loginId; }
    }
    public string Password
    {
        set { password = value; }
        get { return password; }
    }
    public string FirstName
    {
        set { firstName = value; }
        get { return firstName; }
    }
    public string LastName
    {
        set { lastName = value; }
        get { return lastName; }
    }
    public string MailId
    {
        set { mailId = value; }
        get { return mailId; }
    }
    public string PhoneNo
    {
        set { phoneNo = value; }
        get { return phoneNo; }
    }

    // the user's id and type when the login id and password match, no row otherwise
    public DataSet CheckUserLogin()
    {
        // Both values go as varchar. The login page trims the login id but not the password, so
        // spaces typed in a password count.
        SqlParameter[] param = new SqlParameter[2];
        param[0] = new SqlParameter("@LoginId", loginId);
        param[0].SqlDbType = SqlDbType.VarChar;
        param[1] = new SqlParameter("@Password", password);
        param[1].SqlDbType = SqlDbType.VarChar;
        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure, "spCheckUserLogin", param);
    }

    // the new user's id, 0 when the login id is taken
    public int InsertUserDetails()
    {
        SqlParameter[] param = new SqlParameter[6];
        param[0] = new SqlParameter("@LoginId", loginId);
        param[0].SqlDbType = SqlDbType.VarChar;
        param[1] = new SqlParameter("@Password", password);
        param[1].SqlDbType = SqlDbType.VarChar;
        param[2] = new SqlParameter("@FirstName", firstName);
        param[2].SqlDbType = SqlDbType.VarChar;
        param[3] = new SqlParameter("@LastName", lastName);
        param[3].SqlDbType = SqlDbType.VarChar;
        param[4] = new SqlParameter("@MailId", mailId);
        param[4].SqlDbType = SqlDbType.VarChar;
        param[5] = new SqlParameter("@PhoneNo", phoneNo);
        param[5].SqlDbType = SqlDbType.VarChar;
        DataSet ds = SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure, "spInsertUserDetails", param);
        // Reads the id from the first cell of the first table. A missing row or a NULL cell throws
        // instead of returning 0.
        return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
    }

    /// <summary>
    /// The first row supplies the FirstName, LastName, MailId and PhoneNo columns that the profile
    /// controls read. With no row, those controls leave their boxes unchanged.
    /// </summary>
    public DataSet GetUserProfile()
    {
        SqlParameter param = new SqlParameter("@UserId", userId);
        param.SqlDbType = SqlDbType.Int;
        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure, "spGetUserProfile", param);
    }

    /// <summary>
    /// Returns the rows affected. The personal details control reports success only when this is
    /// exactly 1.
    /// </summary>
    public int UpdatePersonalDetails()
    {
        SqlParameter[] param = new SqlParameter[3];
        param[0] = new SqlParameter("@UserId", userId);
        param[0].SqlDbType = SqlDbType.Int;
        param[1] = new SqlParameter("@FirstName", firstName);
        param[1].SqlDbType = SqlDbType.VarChar;
        param[2] = new SqlParameter("@LastName", lastName);
        param[2].SqlDbType = SqlDbType.VarChar;
        return SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure, "spUpdatePersonalDetails", param);
    }

    /// <summary>
    /// Works like UpdatePersonalDetails but for MailId and PhoneNo. The contact control also treats
    /// only a count of 1 as success.
    /// </summary>
    public int UpdateContactDetails()
    {
        SqlParameter[] param = new SqlParameter[3];
        param[0] = new SqlParameter("@UserId", userId);
        param[0].SqlDbType = SqlDbType.Int;
        param[1] = new SqlParameter("@MailId", mailId);
        param[1].SqlDbType = SqlDbType.VarChar;
        param[2] = new SqlParameter("@PhoneNo", phoneNo);
        param[2].SqlDbType = SqlDbType.VarChar;
        return SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure, "spUpdateContactDetails", param);
    }
}
