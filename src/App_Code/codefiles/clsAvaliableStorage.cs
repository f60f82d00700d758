/*
 * Asks the database how much storage is left for a user's folder. Set UserId and UserFolderId,
 * then call GetAvaliableSpace, which runs spGetAvaliableSpace and returns the value the procedure
 * writes to an output parameter.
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

public class clsAvaliableStorage
{
	public clsAvaliableStorage()
	{
	}
    private int userId;
    private string userFolderId;
    private int avaliableStorage;
    

    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }

    public string UserFolderId
    {
        set { userFolderId = value; }
        get { return userFolderId; }
    }
    public int AvaliableStorage
    {
        get { return avaliableStorage; }
    }

    public int GetAvaliableSpace()
    {
        SqlParameter[] param = new SqlParameter[3];
        param[0] = new SqlParameter("@UserId", userId);
        param[0].SqlDbType = SqlDbType.Int;
        param[1] = new SqlParameter("@UserFolderId",userFolderId);
        param[1].SqlDbType = SqlDbType.VarChar;
        // An output parameter carries no input value. After ExecuteNonQuery, the procedure's
        // result is read back from param[2].
        param[2]=new SqlParameter("@AvaliableStorage",SqlDbType.Int);
        param[2].Direction=ParameterDirection.Output;

        SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure, "spGetAvaliableSpace",
            param);
        // If the procedure leaves the output unset, its value is DBNull, and Convert.ToInt32
        // rejects that with an InvalidCastException instead of returning 0.
        return Convert.ToInt32(param[2].Value);
    }
}
