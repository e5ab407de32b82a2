namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezElutindok_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl EtkezElutindokIFC;
        protected global::System.Web.UI.WebControls.Panel EtkezElutindokReszletesAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblNev;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EtkezElutindokSzBC;
    }
}
