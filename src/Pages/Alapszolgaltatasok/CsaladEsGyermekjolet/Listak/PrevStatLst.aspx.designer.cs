namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class PrevStatLst
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDateRange IdoszakRange;

        protected global::synoro.Pages.UserControls.CheckBoxDB NapiCheckBoxDB;

        protected global::synoro.Pages.UserControls.TextBoxLabel OrakTextBoxLabel;

        protected global::synoro.Pages.UserControls.DropDownDataBase PrevSzolgTipusIdDDDB;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons FoglalkoztatottPopupButtons;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBFoglTip;

        protected global::synoro.Pages.UserControls.InputDateRange InputDateRangeSzulDatuma;

        protected global::synoro.Pages.UserControls.NumberRange NumberRangeKor;

        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons PopupButtonsTelepules;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBRendezes;

        protected global::System.Web.UI.WebControls.Button ListButton;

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
