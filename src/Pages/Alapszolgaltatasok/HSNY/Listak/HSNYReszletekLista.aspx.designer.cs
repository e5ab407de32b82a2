namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYReszletekLista
    {
        protected global::System.Web.UI.UpdatePanel UPreszlet;

        protected global::System.Web.UI.WebControls.CheckBox CBidoSzure;

        protected global::synoro.Pages.UserControls.InputDateRange IDRreszlet;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons MasFizetPopupButtons;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetTelTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLmobil;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoEMailTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoCimeTextBoxLabel;

        protected global::System.Web.UI.WebControls.Button BtnLista;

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
