/*
 * Passes a file size for a user's folder to spUpdateStorageCapacity. Set UserId, UserFolderId and
 * FileSize first, because the method reads the three fields directly and checks none of them.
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

public class clsUpdateStorageCapacity
{
	public clsUpdateStorageCapacity()
	{
	}
    private int userId;
    private int fileSize;
    private string userFolderId;

    public int FileSize
    {
        set { fileSize = value; }
        get { return fileSize; }
    }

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
    /// <summary>
    /// Discards the ExecuteNonQuery result, so callers learn of a failure only through an
    /// exception. A FileSize left unset is sent as 0.
    /// </summary>
    public void UpdateStorageCapacity()
    {
        SqlParameter[] param = new SqlParameter[3];
        param[0] = new SqlParameter("@UserId", userId);
        param[0].SqlDbType = SqlDbType.Int;
        param[1] = new SqlParameter("@UserFolderId", userFolderId);
        param[1].SqlDbType=SqlDbType.VarChar;
        param[2]=new SqlParameter("@FileSize",fileSize);
        param[2].SqlDbType=SqlDbType.Int;
        SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure, "spUpdateStorageCapacity",param);
    }
}
