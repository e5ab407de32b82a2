namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls
{
    public partial class RendHavJov
    {
        protected global::synoro.Pages.UserControls.LineBreak RHJLB1;

        protected global::System.Web.UI.WebControls.Panel RendHavJovPanel;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::synoro.Pages.UserControls.TextBoxLabel IncomeWageTextBoxLabel;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender IncomeWageFTBE;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::synoro.Pages.UserControls.TextBoxLabel IncomeBusinessTextBoxLabel;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender IncomeBusinessFTBE;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::synoro.Pages.UserControls.TextBoxLabel IncomeSickTextBoxLabel;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender IncomeSickFTBE;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::synoro.Pages.UserControls.TextBoxLabel IncomeRetiredTextBoxLabel;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender IncomeRetiredFTBE;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::synoro.Pages.UserControls.TextBoxLabel IncomeAutonomyTextBoxLabel;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender IncomeAutonomyFTBE;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::synoro.Pages.UserControls.TextBoxLabel IncomeOtherTextBoxLabel;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender IncomeOtherFTBE;

        protected global::synoro.Pages.UserControls.LineBreak RHJLB4;

        protected global::synoro.Pages.UserControls.TextBoxLabel IncomeTextBoxLabel;

        protected global::System.Web.UI.WebControls.Button SzamolButton;

        protected global::System.Web.UI.WebControls.Button RHJButton;
    }
}
