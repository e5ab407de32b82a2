namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYDijFizetes
    {
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons EllatottUgyfelPopupButtons;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetTelTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLmobil;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoEMailTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoCimeTextBoxLabel;

        protected global::System.Web.UI.WebControls.GridView FeladGridView;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLSzumma;

        protected global::synoro.Pages.UserControls.InputDate FizetMikorInputDate;

        protected global::synoro.Pages.UserControls.TextBoxLabel OsszegTextBoxLabel;

        protected global::System.Web.UI.WebControls.Button BtnFizet;

        protected global::System.Web.UI.WebControls.Label SelectMindenLabel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;

        protected global::System.Web.UI.WebControls.Button SelectMindenMaradButton;

        protected global::System.Web.UI.WebControls.Button SelectMindenCancelButton;

        protected global::AjaxControlToolkit.ModalPopupExtender SelMinPopUp;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;
    }
}
