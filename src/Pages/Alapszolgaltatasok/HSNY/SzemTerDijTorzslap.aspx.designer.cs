namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class SzemTerDijTorzslap
    {
        protected global::System.Web.UI.UpdatePanel UPkerelem;

        protected global::System.Web.UI.WebControls.Panel HSNYKerelemReszletesAdatokPanel;

        protected global::synoro.Pages.UserControls.InputDateRange ElogondozasInputDateRange;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons UgyfelPopupButtons;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLSzulHely;

        protected global::synoro.Pages.UserControls.InputDate SzulIdoInputDate;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLAnyjaNeve;

        protected global::synoro.Pages.UserControls.MaskTextBoxLabel MTBLTAJSzam;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLAllampolgarsag;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLTelefon;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons MasFizetPopupButtons;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetTelTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoEMailTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoCimeTextBoxLabel;

        protected global::synoro.Pages.UserControls.DropDownDataBase TelephelyIdDDDB;

        protected global::System.Web.UI.WebControls.Button ListButton;

        protected global::System.Web.UI.WebControls.Panel SelectMindenPanel;

        protected global::System.Web.UI.UpdatePanel SelectMindenUpdatePanel;

        protected global::System.Web.UI.WebControls.Button KamuButton10;

        protected global::System.Web.UI.WebControls.Label SelectMindenLabel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;

        protected global::System.Web.UI.WebControls.Button SelectMindenMaradButton;

        protected global::System.Web.UI.WebControls.Button SelectMindenCancelButton;

        protected global::System.Web.UI.WebControls.Button SM_Button;

        protected global::AjaxControlToolkit.ModalPopupExtender SelMinPopUp;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;
    }
}
