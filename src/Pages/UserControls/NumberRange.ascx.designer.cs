namespace synoro.Pages.UserControls
{
    public partial class NumberRange
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NumberRangediv;
        protected global::System.Web.UI.WebControls.Label ControlLable;
        protected global::System.Web.UI.WebControls.TextBox InputNumTol;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FiltTBExtInputNumTol;
        protected global::System.Web.UI.WebControls.TextBox InputNumIg;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FiltTBExtInputNumIg;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVInputNumTol;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCEInputDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVInputNumIg;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    }
}
