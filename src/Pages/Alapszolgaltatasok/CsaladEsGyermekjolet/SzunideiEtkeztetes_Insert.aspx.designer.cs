namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class SzunideiEtkeztetes_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl SzunideiEtkeztetesIFC;
        protected global::synoro.Pages.UserControls.ErrorMsgController SzunEtkErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel SzunideiEtkeztetesReszletesAdatokPanel;
        protected global::synoro.Pages.UserControls.BtnNyitZar SzunEtkBtnNyitZar;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLUgyintezoID;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLSzunEtkID;
        protected global::System.Web.UI.WebControls.Panel SzunEtkVezPanel;
        protected global::System.Web.UI.WebControls.Label SzunEtkLabel;
        protected global::System.Web.UI.WebControls.Image SzunEtkImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender SzunEtkColPanExt;
        protected global::System.Web.UI.WebControls.Panel SzunEtkCsukiPanel;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons CsGyJUgyfelPopupButtons;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons TelepulesPopupButtons;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak5;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblIntezmeny;
        protected global::synoro.Pages.UserControls.DropDownDataBase SzunetTipusDDDB;
        protected global::synoro.Pages.UserControls.InputDateRange SzunIdoRange;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak7;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons DolgozoPopupButtons;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxHelyben;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxMindenNap;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxHazhoz;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxRontott;
        protected global::synoro.Pages.UserControls.TextBoxLabel RogzitoTextBoxLabel;
        protected global::synoro.Pages.UserControls.InputDate RogzitesDatumaInputDate;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzunideiEtkeztetesSzBC;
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
