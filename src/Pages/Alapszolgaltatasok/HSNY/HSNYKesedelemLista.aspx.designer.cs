namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYKesedelemLista
    {
        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBTipus;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons MasFizetPopupButtons;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetTelTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoEMailTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoCimeTextBoxLabel;

        protected global::System.Web.UI.WebControls.Label SelectMindenLabel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;

        protected global::System.Web.UI.WebControls.Button SelectMindenMaradButton;

        protected global::System.Web.UI.WebControls.Button SelectMindenCancelButton;

        protected global::AjaxControlToolkit.ModalPopupExtender SelMinPopUp;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;
    }
}
