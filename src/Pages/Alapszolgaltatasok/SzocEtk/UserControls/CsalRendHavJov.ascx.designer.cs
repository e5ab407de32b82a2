using AjaxControlToolkit;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class CsalRendHavJov
    {
        protected Panel PanelRendHavJovMain;
        protected Panel PanelRendHavJovCsalad;
        protected UpdatePanel UpdatePanelRendHavJovCsalad;
        protected Label LabelRendHavJovMain;
        protected GridView CsaladTagokGridView;
        protected TextBoxLabel TBLatlag;
        protected Button ButtonSzamol;
        protected Button ButtonSave;
        protected Button ButtonCancel;
        protected Panel PanelRendHavJovReszl;
        protected UpdatePanel UpdatePanelRendHavJovReszl;
        protected Label LabelRendHavJovReszl;
        protected TextBoxLabel TBLtitulus;
        protected TextBoxLabel TBLCsalTagNeve;
        protected TextBoxLabel TBLSzulIdo;
        protected Label Label1;
        protected TextBoxLabel TBLIncomeWage;
        protected FilteredTextBoxExtender IncomeWageFTBE;
        protected Label Label2;
        protected TextBoxLabel TBLIncomeBusiness;
        protected FilteredTextBoxExtender IncomeBusinessFTBE;
        protected Label Label3;
        protected TextBoxLabel TBLIncomeSick;
        protected FilteredTextBoxExtender IncomeSickFTBE;
        protected Label Label4;
        protected TextBoxLabel TBLIncomeRetired;
        protected FilteredTextBoxExtender IncomeRetiredFTBE;
        protected Label Label5;
        protected TextBoxLabel TBLIncomeAutonomy;
        protected FilteredTextBoxExtender IncomeAutonomyFTBE;
        protected Label Label6;
        protected TextBoxLabel TBLIncomeOther;
        protected FilteredTextBoxExtender IncomeOtherFTBE;
        protected Button ButtonSaveReszlet;
        protected Button ButtonCancelReszlet;
        protected Button ButtonRHJKamu;
        protected ModalPopupExtender MPERendHavJov;
        protected TextBoxLabel TBLIncome;
        protected Button ButtonRHJMain;
    }
}
