namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYCsalad_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl CsaladIFC;
        protected global::synoro.Pages.UserControls.ErrorMsgController CsaladErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel CsaladPanel;
        protected global::System.Web.UI.WebControls.Panel CsaladReszlPanel;
        protected global::System.Web.UI.WebControls.Panel CsaladVezPanel;
        protected global::System.Web.UI.WebControls.Label CsaladLabel;
        protected global::System.Web.UI.WebControls.Image CsaladImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CsaladColPanExt;
        protected global::System.Web.UI.WebControls.Panel CsaladCsukiPanel;
        protected global::synoro.Pages.UserControls.SzinMagyarazo CsaladSzin2;
        protected global::System.Web.UI.UpdatePanel TagUpdatePanel;
        protected global::System.Web.UI.WebControls.GridView CsaladTagokGridView;
        protected global::synoro.Pages.UserControls.LineBreak Linebreak3;
        protected global::System.Web.UI.WebControls.Button NewCsaladtagBtn;
        protected global::synoro.Pages.UserControls.LineBreak Breakline3;
        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBCsaladiOsszetetel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblCsaladId;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak1;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl CsaladSzBC;
        protected global::System.Web.UI.WebControls.Panel CsaladTagReszletesAdatokPanel;
        protected global::System.Web.UI.UpdatePanel TagReszletesUpdatePanel;
        protected global::synoro.Pages.UserControls.LineBreak Linebreak2;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLBLTitulus;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLSzulIdo;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons UjCsaladTagPopupButtons;
        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBRokoniAg;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxCsaladdalEl;
        protected global::synoro.Pages.UserControls.InputDateRange InputDateRangeMikor;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblNemACsaladdalElesOka;
        protected global::System.Web.UI.WebControls.Panel ErrorPanel;
        protected global::System.Web.UI.WebControls.Label ErrorMessage;
        protected global::synoro.Pages.UserControls.LineBreak Linebreak4;
        protected global::synoro.Pages.UserControls.ButtonPanelControl ReszletesCsaladtagBPC;
        protected global::synoro.Pages.UserControls.LineBreak Linebreak5;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;
        protected global::System.Web.UI.WebControls.Button Kamu1Button;
        protected global::AjaxControlToolkit.ModalPopupExtender Popup;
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
