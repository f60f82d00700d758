#pragma warning disable 1591

/// <summary>
/// Admin_frmFileType
/// </summary>
public partial class Admin_frmFileType {

    protected global::System.Web.UI.WebControls.TextBox txtTypePgName;
    protected global::System.Web.UI.WebControls.TextBox txtExtension;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Label lblMsg;

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
