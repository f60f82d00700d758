/*
 * Records one download in the database. The caller fills UserId, the file, folder and subfolder
 * ids and the client IP address, then calls InsertFileDownLoadingMaster, which sends all five to
 * spInsertFileDownLoadingMaster in one stored procedure call. No constructor sets defaults, so any
 * string left unset stays null and UserId stays 0.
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

public class clsFileDownLoadDetails
{
    private int userId;
    private string  ipAddress;
    private string downLoadFileId;
    private string downLoadFolderId;
    private string downLoadSubFolderId;
    public int UserId
    {
        set
        { userId = value; }
        get
        { return userId; }
    }

    public string DownLoadSubFolderId
    {
        set
        { downLoadSubFolderId = value; }
        get
        { return downLoadSubFolderId; }
    }
    public string DownLoadFolderId
    {
        set
        { downLoadFolderId = value; }
        get
        { return downLoadFolderId; }
    }
    public string DownLoadFileId
    {
        set
        { downLoadFileId = value; }
        get
        { return downLoadFileId; }
    }
    public string IpAddress
    {
        set
        { ipAddress = value; }
        get
        { return ipAddress; }
    }
    /// <summary>
    /// Returns SqlHelper.ExecuteNonQuery's result directly. Each parameter name must match the
    /// procedure's own parameter, so renaming one here without changing the procedure breaks the
    /// insert.
    /// </summary>
    public int InsertFileDownLoadingMaster()
    {
        SqlParameter[] param = new SqlParameter[5];
        param[0] = new SqlParameter("@UserId", userId);
        param[0].SqlDbType = SqlDbType.Int;
        param[1] = new SqlParameter("@DownLoadFileId", downLoadFileId);
        param[1].SqlDbType = SqlDbType.VarChar;
        param[2] = new SqlParameter("@DownLoadFolderId", downLoadFolderId);
        param[2].SqlDbType = SqlDbType.VarChar;
        // Reads through the DownLoadSubFolderId property, which returns the same backing field
        // that the other lines use directly.
        param[3] = new SqlParameter("@DownLoadSubFolderId", DownLoadSubFolderId);
        param[3].SqlDbType = SqlDbType.VarChar;
        param[4] = new SqlParameter("@IpAddress ", ipAddress);
        param[4].SqlDbType = SqlDbType.VarChar;
        return SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure,
            "spInsertFileDownLoadingMaster", param);
    }
}
