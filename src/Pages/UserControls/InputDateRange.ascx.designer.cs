namespace synoro.Pages.UserControls
{
    public partial class InputDateRange
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl InputDateRangediv;
        protected global::System.Web.UI.WebControls.Label ControlLable;
        protected global::System.Web.UI.WebControls.TextBox InputDateTol;
        protected global::System.Web.UI.WebControls.TextBox InputDateIg;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderDatumTol;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVInputDateTol;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCEInputDateTol;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidatorDateTol;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderDateTol;
        protected global::System.Web.UI.WebControls.CompareValidator CV1900DateTol;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCE1900DateTol;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderIg;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVInputDateIg;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCEInputDateIg;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidatorDateIg;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderIg;
        protected global::System.Web.UI.WebControls.CompareValidator CV1900DateIg;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCE1900DateIg;
        protected global::System.Web.UI.WebControls.CompareValidator IntervallumCompareValidator;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderInterv;
    }
}
