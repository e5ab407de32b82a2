namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezDijSavok
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel EtkezDijSavokPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl EtkezDijSavokSzGC;
        protected global::System.Web.UI.WebControls.Panel EtkezDijSavokReszletesPanel;
        protected global::System.Web.UI.WebControls.Panel EtkezDijSavokVezPanel;
        protected global::System.Web.UI.WebControls.Label EtkezDijSavokLabel;
        protected global::System.Web.UI.WebControls.Image EtkezDijSavokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender EtkezDijSavokColPanExt;
        protected global::System.Web.UI.WebControls.Panel EtkezDijSavokCsukiPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MinLoveTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MaxLoveTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TerDijTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB csaladosCheckBoxDB;
        protected global::synoro.Pages.UserControls.TextBoxLabel SzallDijTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel SzallDijSzunTextBoxLabel;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EtkezDijSavokSzukButCont;
    }
}
