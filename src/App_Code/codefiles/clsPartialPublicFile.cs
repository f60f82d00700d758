/*
 * Records a file that is shared with only some users. GetFileId looks up a file id by owner
 * through spGetFileId. InsertPartialPublicFileStatus stores UserFileId, the owner and MailIds
 * through spInsertPartialPublicFileStatus.
 */
using System.Data;
using System.Data.SqlClient;
using FileSharing.DAL;

public class clsPartialPublicFile
{
    public clsPartialPublicFile()
    {
    }
    private int fileOwnerId;
    private string userFileId;
    private string mailIds;

    public int FileOwnerId
    {
        set { fileOwnerId = value; }
        get { return fileOwnerId; }
    }
    public string UserFileId
    {
        set { userFileId = value; }
        get { return userFileId; }
    }
    // the mail ids of the users the file is shared with, comma-separated
    public string MailIds
    {
        set { mailIds = value; }
        get { return mailIds; }
    }

    public string GetFileId()
    {
        SqlParameter param = new SqlParameter("@FileOwnerId", fileOwnerId);
        param.SqlDbType = SqlDbType.Int;
        DataSet ds = SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure, "spGetFileId", param);
        // Returns the first cell of the first row as text. A DBNull cell gives an empty string,
        // and a result with no row throws because Rows[0] does not exist.
        return ds.Tables[0].Rows[0][0].ToString();
    }

    public int InsertPartialPublicFileStatus()
    {
        SqlParameter[] param = new SqlParameter[3];
        param[0] = new SqlParameter("@UserFileId", userFileId);
        param[0].SqlDbType = SqlDbType.VarChar;
        param[1] = new SqlParameter("@FileOwnerId", fileOwnerId);
        param[1].SqlDbType = SqlDbType.Int;
        param[2] = new SqlParameter("@MailIds", mailIds);
        param[2].SqlDbType = SqlDbType.VarChar;
        // Returns the rows affected. An unset UserFileId or MailIds is sent as NULL.
        return SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure,
            "spInsertPartialPublicFileStatus", param);
    }
}
