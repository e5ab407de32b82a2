namespace synoro.Pages.UserControls
{
    public partial class TextBoxLabel
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TBLdiv;
        protected global::System.Web.UI.WebControls.Label TBLLabel;
        protected global::System.Web.UI.WebControls.TextBox TBLTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVTextBox;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCETextBox;
    }
}
