namespace synoro.Pages.Alapszolgaltatasok.HSNY.Kesedelmek
{
    public partial class HSNYDijhatralek
    {
        protected global::System.Web.UI.UpdatePanel UPDijhatralek;

        protected global::System.Web.UI.WebControls.Panel PanelHatralek;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons UgyfelPopupButtons;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetTelTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLmobil;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoEMailTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FizetoCimeTextBoxLabel;

        protected global::System.Web.UI.WebControls.GridView FeladGridView;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLSzumma;

        protected global::System.Web.UI.WebControls.Button BtnUtemez;

        protected global::System.Web.UI.WebControls.Panel PanelReszlet;

        protected global::synoro.Pages.UserControls.InputDate IDHatralek;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblTorlesztesek;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblTorlHaviOsszeg;

        protected global::System.Web.UI.WebControls.Button BtnMentes;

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
