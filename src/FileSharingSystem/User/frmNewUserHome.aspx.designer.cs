#pragma warning disable 1591

/// <summary>
/// frmNewUserHome
/// </summary>
public partial class frmNewUserHome {

    protected global::System.Web.UI.WebControls.GridView GrvUsers;
    protected global::System.Web.UI.WebControls.LinkButton lnkMore;
    protected global::System.Web.UI.WebControls.Panel ParitalFilesPanel;
    protected global::System.Web.UI.WebControls.GridView GrvPartialFiles;

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
