namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJDolgozo_Insert
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController CsGyJDolgErrorMsgController;
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl DolgozoIFC;
        protected global::System.Web.UI.WebControls.Panel DolgozoReszletesAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel RogzitoUserTextBoxLabel;
        protected global::synoro.Pages.UserControls.InputDate RogzitesDatumInputDate;
        protected global::synoro.Pages.UserControls.TextBoxLabel SzolgVagyKpTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel DolgozoNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel DolgozoSzulNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBTitulus;
        protected global::synoro.Pages.UserControls.TextBoxLabel Vez_NevTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel Uto_NevTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel LeanyKoriVezNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel LeanykoriUtoNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.DropDownDataBase NemeDDB;
        protected global::synoro.Pages.UserControls.TextBoxLabel AnyjaVezNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel AnyjaUtoNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons SzulHelyPopupButtons;
        protected global::synoro.Pages.UserControls.InputDate SzulIdoInputDate;
        protected global::synoro.Pages.UserControls.CimMegadasa IHSZvHRSZCimMegadasa;
        protected global::synoro.Pages.UserControls.TextBoxLabel IIrSzamTextBoxLabel;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons CimTelPopupButtons;
        protected global::System.Web.UI.WebControls.Panel IKozteruletPanel;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons CimKozterPopupButtons;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons CimKozterJellegPopupButtons;
        protected global::synoro.Pages.UserControls.TextBoxLabel IHazszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IEpuletTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel ILepcsoHazTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IEmeletTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IAjtoTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IHelyrajziszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.DropDownDataBase JogviszonyDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase TipusDDB;
        protected global::synoro.Pages.UserControls.InputDateRange MunkaInputDateRange;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB CBDBReszmunkaidos;
        protected global::synoro.Pages.UserControls.CheckBoxDB KozfogisCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB AlapfokuVegzRendCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB KozepfokujaVanChkBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB ErettsegiChkBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB VanFelsofokuChkBoxDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase VegzettsegDDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB CBDBOKJ;
        protected global::synoro.Pages.UserControls.CheckBoxDB CBDBFOKSZ;
        protected global::synoro.Pages.UserControls.CheckBoxDB CBDBKOP;
        protected global::synoro.Pages.UserControls.CheckBoxDB EloirtSzakkRendCheckBoxDB;
        protected global::synoro.Pages.UserControls.TextBoxLabel TelefonTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MobilTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel EmailTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel SkypeTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel UserNameTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB rontottCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl DolgozoSzBC;
        protected global::System.Web.UI.WebControls.Panel SelectMindenPanel;
        protected global::System.Web.UI.WebControls.Label SelectMindenLabel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;
        protected global::System.Web.UI.WebControls.Button SelectMindenCancelButton;
        protected global::System.Web.UI.WebControls.Button SM_Button;
        protected global::AjaxControlToolkit.ModalPopupExtender SelMinPopUp;
    }
}
