namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class KapcsTartRendszTipus_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl KapcsTartRendszTipusIFC;

        protected global::System.Web.UI.WebControls.Panel KapcsTartRendszTipusReszletesAdatokPanel;

        protected global::System.Web.UI.WebControls.Panel AdatokPanel;

        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;

        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;

        protected global::System.Web.UI.WebControls.Image AlapadatokImage;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;

        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblNev;

        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;

        protected global::synoro.Pages.UserControls.SzukitoButtonsControl KapcsTartRendszTipusSzBC;
    }
}
