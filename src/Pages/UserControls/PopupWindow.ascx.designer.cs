namespace synoro.Pages.UserControls
{
    public partial class PopupWindow
    {
        protected global::System.Web.UI.UpdatePanel popMainUpdatePanel;
        protected global::System.Web.UI.WebControls.Panel PopLatPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TargetIDTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TargetNameTextBoxLabel;
        protected global::System.Web.UI.WebControls.Button PopupDeleteButton;
        protected global::System.Web.UI.WebControls.Button PopupButton;
        protected global::System.Web.UI.WebControls.Panel PopupPanel;
        protected global::System.Web.UI.WebControls.Label PopUpUzenetLabel;
        protected global::System.Web.UI.WebControls.Button OKButton;
        protected global::System.Web.UI.WebControls.Button CancelButton;
        protected global::System.Web.UI.WebControls.Literal PopupLiteral;
        protected global::System.Web.UI.WebControls.Button KamuGomb;
        protected global::AjaxControlToolkit.ModalPopupExtender MainModalPopupExtender;
    }
}
