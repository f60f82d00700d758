/*
 * Stores one uploaded file and its metadata. A caller sets the user, folder and subfolder ids,
 * file type, name, size, status, permission and raw bytes, then calls InsertFileUpLoadDetails,
 * which sends all nine values to spInsertFileUploadingMaster in one call. FileSize is sent as
 * given and is not computed from FileContent, so callers must keep the two consistent.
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
public class clsFileUploading
{
	public clsFileUploading()
	{
	}
	private  int userId;
    private int fileTypeId;
    /// <summary>
    /// Held as an int, so sizes are limited to int.MaxValue in whatever unit the caller uses.
    /// </summary>
    private int fileSize;
    private string userFolderId;
    private string userSubFolderId;
    private string fileStatus;
    private string filePermission;
    private string fileName;
    private Byte[] fileContent;

    public int FileSize
    {
        set { fileSize = value; }
        get { return fileSize; }
    }
    public int FileTypeId
    {
        set { fileTypeId = value; }
        get { return fileTypeId; }
    }
    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }
    public string FileName
    {
        set {fileName = value; }
        get { return fileName; }

    }
    public string FilePermission
    {
        set { filePermission = value;}
        get { return filePermission; }
       
    }
    public string FileStatus
    {
        set { fileStatus = value; }
        get { return fileStatus; }
    }
    
    public string UserSubFolderId
    {
        set { userSubFolderId = value; }
        get { return userSubFolderId; }
    }  
    public string UserFolderId
    {
        set { userFolderId = value; }
        get { return userFolderId;}
    }
    public Byte [] FileContent
    {
        set { fileContent = value; }
        get { return fileContent;}
    }
    /// <summary>
    /// Each array slot pairs a parameter name with its field and SQL type. The names must match the
    /// procedure's parameters, or the insert fails. The method returns the ExecuteNonQuery result
    /// unchanged.
    /// </summary>
    public int InsertFileUpLoadDetails()
    {
        SqlParameter[] param = new SqlParameter[9];
        param[0]=new SqlParameter("@UserId",userId);
        param[0].SqlDbType=SqlDbType.Int;
        param[1]=new SqlParameter("@UserFolderId",userFolderId);
        param[1].SqlDbType=SqlDbType.VarChar;
        param[2]=new SqlParameter("@UserSubFolderId",userSubFolderId);
        param[2].SqlDbType=SqlDbType.VarChar;
        param[3]=new SqlParameter("@FileTypeId",fileTypeId);
        param[3].SqlDbType=SqlDbType.Int;
        param[4]=new SqlParameter("@FileName",fileName);
        param[4].SqlDbType=SqlDbType.VarChar;
        param[5]=new SqlParameter("@FileSize",fileSize);
        param[5].SqlDbType=SqlDbType.Int;
        param[6]=new SqlParameter("@FileStatus",fileStatus);
        param[6].SqlDbType=SqlDbType.VarChar;
        param[7]=new SqlParameter("@FilePermission",filePermission);
        param[7].SqlDbType=SqlDbType.VarChar;
        // The whole file travels in memory as one byte array, so its size is bounded by what the
        // process can hold.
        param[8]=new SqlParameter("@FileContent",fileContent);
        param[8].SqlDbType=SqlDbType.Binary;

        return SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure,
            "spInsertFileUploadingMaster", param);
    }




}
