namespace synoro.Pages.UserControls
{
    public partial class FreeTextBoxLabel
    {
        protected global::System.Web.UI.WebControls.Label FTBLLabel;

        protected global::FreeTextBoxControls.FreeTextBox FTBLFreeTextBox;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVTextBox;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCETextBox;
    }
}
