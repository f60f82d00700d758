#pragma warning disable 1591

/// <summary>
/// Admin_frmLoginScrutinizerReport
/// </summary>
public partial class Admin_frmLoginScrutinizerReport {

    protected global::System.Web.UI.WebControls.DropDownList ddlUserName;
    protected global::System.Web.UI.WebControls.Panel PnlReport;
    protected global::System.Web.UI.WebControls.Label lblFirstName;
    protected global::System.Web.UI.WebControls.GridView GrdActivity;
    protected global::System.Web.UI.WebControls.GridView GrdUpLoads;
    protected global::System.Web.UI.WebControls.GridView GrdDownLoads;
    protected global::System.Web.UI.WebControls.Label lblUpLoads;
    protected global::System.Web.UI.WebControls.Label lblDownLoads;

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
