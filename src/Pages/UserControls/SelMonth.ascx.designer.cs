namespace synoro.Pages.UserControls
{
    public partial class SelMonth
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SelMonthdiv;

        protected global::System.Web.UI.WebControls.Label SelMonthLabel;

        protected global::System.Web.UI.WebControls.TextBox SelMonthTextBox;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVSelMonth;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCESelMonth;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator REVSelMonth;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCESelMonth2;

        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderSelMonth;
    }
}
