namespace synoro.Pages.Common.kodtarak
{
    public partial class CimKozterJelleg
    {
        protected global::System.Web.UI.WebControls.Panel CimKozterJellegPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl CimKozterJellegSzGC;
        protected global::System.Web.UI.WebControls.Panel CimKozterJellegReszletesPanel;
        protected global::System.Web.UI.WebControls.Panel CimKozterJellegVezPanel;
        protected global::System.Web.UI.WebControls.Label CimKozterJellegLabel;
        protected global::System.Web.UI.WebControls.Image CimKozterJellegImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CimKozterJellegColPanExt;
        protected global::System.Web.UI.WebControls.Panel CimKozterJellegCsukiPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel MegnevezesTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl CimKozterJellegSzukButCont;
    }
}
