using AjaxControlToolkit;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class HSNYRendHavJov
    {
        protected LineBreak RHJLB1;
        protected Panel RendHavJovPanel;
        protected Label Label1;
        protected TextBoxLabel IncomeWageTextBoxLabel;
        protected FilteredTextBoxExtender IncomeWageFTBE;
        protected Label Label2;
        protected TextBoxLabel IncomeBusinessTextBoxLabel;
        protected FilteredTextBoxExtender IncomeBusinessFTBE;
        protected Label Label3;
        protected TextBoxLabel IncomeSickTextBoxLabel;
        protected FilteredTextBoxExtender IncomeSickFTBE;
        protected Label Label4;
        protected TextBoxLabel IncomeRetiredTextBoxLabel;
        protected FilteredTextBoxExtender IncomeRetiredFTBE;
        protected Label Label5;
        protected TextBoxLabel IncomeAutonomyTextBoxLabel;
        protected FilteredTextBoxExtender IncomeAutonomyFTBE;
        protected Label Label6;
        protected TextBoxLabel IncomeOtherTextBoxLabel;
        protected FilteredTextBoxExtender IncomeOtherFTBE;
        protected LineBreak RHJLB4;
        protected TextBoxLabel IncomeTextBoxLabel;
        protected Button SzamolButton;
        protected Button RHJButton;
    }
}
