namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class EgyutmukFentatIndok_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl EgyutmukFentatIFC;

        protected global::System.Web.UI.WebControls.Panel EgyutmukFentatReszletesAdatokPanel;

        protected global::System.Web.UI.WebControls.Panel AdatokPanel;

        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;

        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;

        protected global::System.Web.UI.WebControls.Image AlapadatokImage;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;

        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblNev;

        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;

        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EgyutmukFentatSzBC;
    }
}
