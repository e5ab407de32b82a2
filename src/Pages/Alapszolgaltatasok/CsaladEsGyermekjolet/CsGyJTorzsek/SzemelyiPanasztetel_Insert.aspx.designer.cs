namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class SzemelyiPanasztetel_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl SzemelyiPanasztetelIFC;
        protected global::System.Web.UI.WebControls.Panel SzemelyiPanasztetelReszletesAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        protected global::System.Web.UI.UpdatePanel PanastAdatokUpdatePanel;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons UgyfelPopupButtons;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak1;
        protected global::System.Web.UI.WebControls.GridView GridViewSzuloGyamCimek;
        protected global::synoro.Pages.UserControls.InputDate InputDatePanaszDatuma;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblNev;
        protected global::synoro.Pages.UserControls.TextBoxLabel TextBoxMegjegyzes;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLEredmeny;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak2;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblSzoldVKp;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLBLRogzitoUser;
        protected global::synoro.Pages.UserControls.InputDate IDRogzitesDatuma;
        protected global::System.Web.UI.WebControls.Panel RontottPanel;
        protected global::System.Web.UI.WebControls.Panel RontottVezPanel;
        protected global::System.Web.UI.WebControls.Label LabelRontott;
        protected global::System.Web.UI.WebControls.Image ImageRontott;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtenderRontott;
        protected global::System.Web.UI.WebControls.Panel PanelRontott;
        protected global::synoro.Pages.UserControls.CheckBoxDB CheckBoxDBRontott;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzemelyiPanasztetelSzBC;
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
