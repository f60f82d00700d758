#pragma warning disable 1591

/// <summary>
/// Admin_frmUserRegistrationReport
/// </summary>
public partial class Admin_frmUserRegistrationReport {

    protected global::GrayMatterSoft.GMDatePicker GMDFrom;
    protected global::GrayMatterSoft.GMDatePicker GMDTo;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Panel PnlUsers;
    protected global::System.Web.UI.WebControls.GridView GrvUsers;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.Label lblGenerted;
    protected global::System.Web.UI.WebControls.Label lblDate;
    protected global::System.Web.UI.WebControls.Label lblFromDate;
    protected global::System.Web.UI.WebControls.Label lblToDate;

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

#pragma warning restore 1591
