#pragma warning disable 1591

/// <summary>
/// User_frmUploadFile
/// </summary>
public partial class User_frmUploadFile {

    protected global::System.Web.UI.WebControls.RadioButtonList RBListFolder;
    protected global::System.Web.UI.WebControls.DropDownList ddlSubFolder;
    protected global::System.Web.UI.WebControls.DropDownList ddlFileTypeId;
    protected global::System.Web.UI.WebControls.DropDownList ddlPermission;
    protected global::System.Web.UI.WebControls.Label lblShareWith;
    protected global::System.Web.UI.WebControls.GridView GrvUsers;
    protected global::System.Web.UI.WebControls.CheckBox ChkActive;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Label lblFileSize;
    protected global::System.Web.UI.WebControls.Label lblSpace;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Label lblMsg;

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
