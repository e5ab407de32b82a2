namespace synoro.Pages.Common.kodtarak
{
    public partial class CimOrszag
    {
        protected global::System.Web.UI.WebControls.Panel OrszagPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl OrszagSzGC;
        protected global::System.Web.UI.WebControls.Panel OrszagReszletesPanel;
        protected global::System.Web.UI.WebControls.Panel CimOrszagVezPanel;
        protected global::System.Web.UI.WebControls.Label CimOrszagLabel;
        protected global::System.Web.UI.WebControls.Image CimOrszagImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CimOrszagColPanExt;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel OrszagNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;
    }
}
