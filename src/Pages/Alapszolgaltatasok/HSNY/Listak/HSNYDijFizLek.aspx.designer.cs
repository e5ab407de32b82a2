namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYDijFizLek
    {
        protected global::System.Web.UI.UpdatePanel UPkerelem;
        protected global::System.Web.UI.WebControls.Panel HSNYKerelemReszletesAdatokPanel;
        protected global::synoro.Pages.UserControls.InputDateRange IDRlekerd;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons UgyfelPopupButtons;
        protected global::synoro.Pages.UserControls.TextBoxLabel FizetTelTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLmobil;
        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoEMailTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoCimeTextBoxLabel;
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
