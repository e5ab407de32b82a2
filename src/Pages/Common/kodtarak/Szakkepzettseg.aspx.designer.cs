namespace synoro.Pages.Common.kodtarak
{
    public partial class Szakkepzettseg
    {
        protected global::System.Web.UI.WebControls.Panel SzakkepzettsegTipusPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl SzakkepzettsegSzGC;
        protected global::System.Web.UI.WebControls.Panel SzakkepzettsegAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokVegzetsegPanel;
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected global::System.Web.UI.WebControls.Panel SzakkepzettsegAdatok;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblMegnevezes;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;
    }
}
