namespace synoro.Pages.Common
{
    public partial class UgyfelEgyesites_Select
    {
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons MegmaradoUgyfelPopupButtons;

        protected global::System.Web.UI.WebControls.Label LblMegtartandoUgyfel;

        protected global::System.Web.UI.WebControls.Button BtnEgyesites;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons TorlendoUgyfelPopupButtons;

        protected global::System.Web.UI.WebControls.Label LblTorlendoUgyfel;

        protected global::System.Web.UI.WebControls.Panel IntezkedesekReszletesPanel;

        protected global::System.Web.UI.WebControls.Label LblConfirmation;

        protected global::System.Web.UI.WebControls.Button BtnYes;

        protected global::System.Web.UI.WebControls.Button BtnNo;

        protected global::System.Web.UI.WebControls.Button Kamu11Button;

        protected global::AjaxControlToolkit.ModalPopupExtender WarningPopupExtender;

        protected global::System.Web.UI.WebControls.Panel SelectMindenPanel;

        protected global::System.Web.UI.UpdatePanel SelectMindenUpdatePanel;

        protected global::System.Web.UI.WebControls.Label SelectMindenLabel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;

        protected global::System.Web.UI.WebControls.Button SelectMindenMaradButton;

        protected global::System.Web.UI.WebControls.Button SelectMindenCancelButton;

        protected global::System.Web.UI.WebControls.Button SM_Button;

        protected global::AjaxControlToolkit.ModalPopupExtender SelMinPopUp;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;
    }
}
