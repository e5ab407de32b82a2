namespace synoro.Pages.UserControls
{
    public partial class RadioButtonListDb
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myRadiodiv;
        protected global::System.Web.UI.WebControls.Label myLabel;
        protected global::System.Web.UI.WebControls.RadioButtonList myRadioButtonList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVTextBox;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCETextBox;
    }
}
