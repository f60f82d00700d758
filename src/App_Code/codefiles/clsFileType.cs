/*
 * Runs database calls for file types and personal folders. InsertFileTypeDetails stores a program
 * name and an extension, InsertPersonalFolderMaster runs spInsertPersonalFolderMaster for a
 * UserId, and GetFileTypeName returns the rows of spGetFileTypeId without parameters. Each method
 * reads only the fields it sends, so set TypeProgrameName and FileExtention before the insert, or
 * UserId before the folder call.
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
public class clsFileType
{
	public clsFileType()
	{
	}
    private string typeProgrameName;
    private string fileExtention;
    private Image typeIcon;
    private int userId;

    public string FileExtention
    {
        set { fileExtention = value; }
        get { return fileExtention; }
    }

    public string TypeProgrameName
    {
        set { typeProgrameName = value; }
        get { return typeProgrameName; }
    }
    public Image TypeIcon
    {
        set { typeIcon = value; }
        get { return typeIcon; }
    }
    public int UserId
    {
        set { userId = value; }
        get { return userId; }
    }
    public int InsertFileTypeDetails()
    {
        try
        {
            SqlParameter[] param = new SqlParameter[2];
            param[0] = new SqlParameter("@TypeProgramName", typeProgrameName);
            param[0].SqlDbType = SqlDbType.VarChar;
            param[1] = new SqlParameter("@FileExtention", fileExtention);
            param[1].SqlDbType = SqlDbType.VarChar;
            return SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure, "spInsertFileTypeDetails",
                param);
        }
        catch (Exception ex)
        {
            // Any failure, including a SqlException, comes out as an ArgumentException that
            // carries only the original message. Callers must therefore catch ArgumentException,
            // and the original exception type is not visible to them.
            throw new ArgumentException(ex.Message);
        }

    }

    public void InsertPersonalFolderMaster()
    {
        SqlParameter[] param = new SqlParameter[1];
        param[0] = new SqlParameter("@UserId", userId);
        param[0].SqlDbType = SqlDbType.Int;
        SqlHelper.ExecuteNonQuery(clsConnection.Connection, CommandType.StoredProcedure,
            "spInsertPersonalFolderMaster", param);
    }

    public DataSet GetFileTypeName()
    {
        // No parameters are passed, so the procedure's whole result comes back.
        return SqlHelper.ExecuteDataset(clsConnection.Connection, CommandType.StoredProcedure,
            "spGetFileTypeId", null);
    }

}
