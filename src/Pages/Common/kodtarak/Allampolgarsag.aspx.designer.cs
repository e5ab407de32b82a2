namespace synoro.Pages.Common.kodtarak
{
    public partial class Allampolgarsag
    {
        protected global::System.Web.UI.WebControls.Panel AllampolgarsagPanel;

        protected global::synoro.Pages.UserControls.SzukitoGridControl AllampolgarsagSzGC;

        protected global::System.Web.UI.WebControls.Panel AllampolgarsagReszletesPanel;

        protected global::System.Web.UI.WebControls.Panel AllampolgarsagVezPanel;

        protected global::System.Web.UI.WebControls.Label AllampolgarsagLabel;

        protected global::System.Web.UI.WebControls.Image AllampolgarsagImage;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender AllampolgarsagColPanExt;

        protected global::System.Web.UI.WebControls.Panel AdatokPanel;

        protected global::synoro.Pages.UserControls.TextBoxLabel MegnevezesTextBoxLabel;

        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;

        protected global::synoro.Pages.UserControls.SzukitoButtonsControl AllampolgarsagSzukButCont;
    }
}
