/*
 * Static page helpers. ReadImageFile reads a file into a byte array only when its extension is on
 * an allowed list. GetTempFolderName returns the Internet cache folder path ending in a backslash,
 * and creates the folder if it is absent.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class UIUtilities
{
    private static DbProviderFactory ProviderFactory = DbProviderFactories.GetFactory("System.Data.SqlClient");

     private  static DbConnection con = null;
     public UIUtilities()
     {
     }
     /// <summary>
     /// The filetype entries must be lower case and include the leading dot, because they are
     /// compared with FileInfo.Extension after lowering. For example, "photo.JPG" matches ".jpg"
     /// but not "jpg" or ".JPG". The method returns null when no entry matches, so callers must
     /// check the result before using it.
     /// </summary>
     public static byte[] ReadImageFile(string PostedFileName,string [] filetype)
     {
         bool flag = false;
         try
         {
             System.IO.FileInfo fInfo = new System.IO.FileInfo(PostedFileName);
             foreach (string extn in filetype)
             {//Check whether correct file selected for upload
                 if (extn == fInfo.Extension.ToLower())
                 {
                     flag = true;break;
                 }
             }
             if (flag)
             {
                 System.IO.FileStream fLoad = new System.IO.FileStream(PostedFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                 System.IO.BinaryReader reader = new System.IO.BinaryReader(fLoad);
                 // The whole file is read in one call, so its length must fit in an int.
                 byte[] getImageingData = reader.ReadBytes((int)fLoad.Length);
                 reader.Close();//close open file objects
                 fLoad.Close();
                 return getImageingData;//return the result object
             }

             return null;
         }
         catch (Exception ex)
         {
             throw ex;
         }
     }
     public static string GetTempFolderName()
     {
         string tempDirectory = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) + "\\";
         if (Directory.Exists(tempDirectory) == false)
         {
             Directory.CreateDirectory(tempDirectory);
         }
         return tempDirectory;
     }
     
}
