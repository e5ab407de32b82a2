namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezDijSavok_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl EtkezDijSavokIFC;
        protected global::System.Web.UI.WebControls.Panel EtkezDijSavokReszletesAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MinLoveTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MaxLoveTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TerDijTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB csaladosCheckBoxDB;
        protected global::synoro.Pages.UserControls.TextBoxLabel SzallDijTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel SzallDijSzunTextBoxLabel;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EtkezDijSavokSzBC;
    }
}
