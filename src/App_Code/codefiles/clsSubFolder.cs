/*
 * Lists a user's folders through two stored procedures. GetUserPersonalFolderNames uses UserId to
 * fetch the personal folders, and GetUserSubFolderNames uses UserFolderId to fetch the subfolders
 * of one folder.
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
public class clsSubFolder
{
	public clsSubFolder()
	{
	}
    private int userId;
    private string userFolderId;

    public int UserId
    {
        set { userId = value; }
        get { return userId;}
    }

    public string UserFolderId
    {
        set { userFolderId = value; }
        get { return userFolderId; }
    }
    public DataSet GetUserPersonalFolderNames()
    {
        SqlParameter param=new SqlParameter("@UserId",userId);
        param.SqlDbType=SqlDbType.Int;
        return  SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure,
            "spGetUserPersonalFolders", param);
    }
    /// <summary>
    /// Reads only userFolderId, so UserId need not be set for this call. The id is sent as VarChar
    /// text.
    /// </summary>
    public DataSet GetUserSubFolderNames()
    {
        SqlParameter param = new SqlParameter("@UserFolderId", userFolderId);
        param.SqlDbType=SqlDbType.VarChar;
        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure,
            "spGetUserSubFolderDetails", param);
    }



}
