namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class HSNYJovedelemSavok2
    {
        protected global::System.Web.UI.WebControls.Panel HSNYJovSavokPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl HSNYJovSavokSzGC;
        protected global::System.Web.UI.WebControls.Panel HSNYJovSavokReszletesPanel;
        protected global::System.Web.UI.WebControls.Panel HSNYJovSavokVezPanel;
        protected global::System.Web.UI.WebControls.Label HSNYJovSavokLabel;
        protected global::System.Web.UI.WebControls.Image HSNYJovSavokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender HSNYJovSavokColPanExt;
        protected global::System.Web.UI.WebControls.Panel HSNYJovSavokCsukiPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MinLoveTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MaxLoveTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TerDijTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TerDijSzazalekTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB csaladosCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl HSNYJovSavokSzukButCont;
    }
}
