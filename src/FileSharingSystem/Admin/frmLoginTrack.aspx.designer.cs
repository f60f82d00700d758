#pragma warning disable 1591

/// <summary>
/// Admin_frmLoginTrack
/// </summary>
public partial class Admin_frmLoginTrack {

    protected global::System.Web.UI.WebControls.TextBox txtUserId;
    protected global::GrayMatterSoft.GMDatePicker GMDatePicker1;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnSearch;
    protected global::System.Web.UI.WebControls.GridView gvLoginTrack;
    protected global::System.Web.UI.WebControls.Label lblError;

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
