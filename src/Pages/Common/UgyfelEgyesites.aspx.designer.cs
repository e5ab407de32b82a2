namespace synoro.Pages.Common
{
    public partial class UgyfelEgyesites
    {
        protected global::synoro.Pages.UserControls.PopupWindow MegmaradoUgyfelPopoupWindow;
        protected global::System.Web.UI.WebControls.Label LblMegtartandoUgyfel;
        protected global::System.Web.UI.WebControls.Button BtnEgyesites;
        protected global::synoro.Pages.UserControls.PopupWindow TorlendoUgyfelPopupWindow;
        protected global::System.Web.UI.WebControls.Label LblTorlendoUgyfel;
        protected global::System.Web.UI.WebControls.Panel IntezkedesekReszletesPanel;
        protected global::System.Web.UI.WebControls.Label LblConfirmation;
        protected global::System.Web.UI.WebControls.Button BtnYes;
        protected global::System.Web.UI.WebControls.Button BtnNo;
        protected global::System.Web.UI.WebControls.Button Kamu11Button;
        protected global::AjaxControlToolkit.ModalPopupExtender WarningPopupExtender;
    }
}
