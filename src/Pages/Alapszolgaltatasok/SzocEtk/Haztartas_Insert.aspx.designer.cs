namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class Haztartas_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl HaztartasIFC;
        protected global::synoro.Pages.UserControls.ErrorMsgController CsaladErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel HaztartasReszletesAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        protected global::System.Web.UI.WebControls.GridView HaztartasTagokGridView;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons UjHaztartTagPopupButtons;
        protected global::System.Web.UI.WebControls.Button UjHaztartTagButton;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl HaztartasSzBC;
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
