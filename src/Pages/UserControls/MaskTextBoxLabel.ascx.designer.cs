namespace synoro.Pages.UserControls
{
    public partial class MaskTextBoxLabel
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MTBLdiv;
        protected global::System.Web.UI.WebControls.Label MTBLLabel;
        protected global::System.Web.UI.WebControls.TextBox MTBLTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVMTextBox;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCEMTextBox;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FiltTBExtMTextBoxLabel;
        protected global::AjaxControlToolkit.MaskedEditExtender MEXMaskTextBoxLabel;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegExValTBL;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCEeTBL;
        protected global::System.Web.UI.WebControls.Literal FirstUpperLiteralM;
    }
}
