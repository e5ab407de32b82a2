using System.Web.UI.WebControls;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class SzemTerDijak
    {
        protected CheckBoxDB MasFizetDijatCheckBoxDB;
        protected LineBreak LineBreak28;
        protected Panel MasFizetPanel;
        protected TextBoxLabel FizetUgyfelNevTextBoxLabel;
        protected LineBreak LineBreak25;
        protected TextBoxLabel FizetTelTextBoxLabel;
        protected TextBoxLabel TextBoxLabel1;
        protected TextBoxLabel FizetoCimeTextBoxLabel;
        protected LineBreak LineBreak29;
        protected InputDate FizetoKezdInputDate;
        protected InputDate FizetoVegeInputDate;
        protected LineBreak LineBreak27;
        protected CheckBoxDB OIngyenKajaCheckBoxDB;
        protected LineBreak LineBreak3;
        protected TextBoxLabel IncomeTextBoxLabel;
        protected TextBoxLabel OSzemTerDijTextBoxLabel;
        protected LineBreak LineBreak2;
        protected CheckBoxDB OIngyenSzallCheckBoxDB;
        protected LineBreak LineBreak26;
        protected TextBoxLabel OSzallDijTextBoxLabel;
        protected TextBoxLabel OSzallDijSzabTextBoxLabel;
        protected LineBreak LineBreak10;
    }
}
