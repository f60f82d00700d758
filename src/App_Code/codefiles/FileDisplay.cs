/*
 * Reads file listings from the database through stored procedures. Set UserId before calling
 * either listing method, or FileId before GetDownLoadFileById, because each method sends only the
 * field it reads as its single parameter. Each call returns the DataSet from
 * SqlHelper.ExecuteDataset unchanged, so callers get whatever tables the procedure yields.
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
public class clsFileDisplay
{
	public clsFileDisplay()
	{
	}
    private int userId;
    private string fileId;

    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }
    public string FileId
    {
        set { fileId = value; }
        get { return fileId; }
    }

    /// <summary>
    /// Sends userId as an Int parameter. An instance whose UserId was never set sends 0, because
    /// the field defaults to zero.
    /// </summary>
    public DataSet DisplayUserPubilcFileDetails()
    {
        SqlParameter param = new SqlParameter("@UserId", userId);
        param.SqlDbType = SqlDbType.Int;
        return SqlHelper.ExecuteDataset(clsConnection.Connection,
            CommandType.StoredProcedure, "spGetUserPublicFileDetails", param);

    }

    public DataSet DisplayUserPartialFileDetails()
    {
        SqlParameter param = new SqlParameter("@UserId", userId);
        param.SqlDbType=SqlDbType.Int;
        return SqlHelper.ExecuteDataset(clsConnection.Connection,
            CommandType.StoredProcedure, "spGetUserPartialFileDetails", param);
    }

    /// <summary>
    /// fileId is a string here, so it is sent typed as VarChar rather than Int.
    /// </summary>
    public DataSet GetDownLoadFileById()
    {
        SqlParameter param = new SqlParameter("@UserFileId", fileId);
        param.SqlDbType = SqlDbType.VarChar;
        return SqlHelper.ExecuteDataset(clsConnection.Connection,
            CommandType.StoredProcedure, "spGetDownLoadFileById", param);

    }
}
