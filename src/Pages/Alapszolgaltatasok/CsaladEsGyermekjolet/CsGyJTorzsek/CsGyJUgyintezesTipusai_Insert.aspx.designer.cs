namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyintezesTipusai_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl CsGyJUgyintezesTipusaiIFC;

        protected global::System.Web.UI.WebControls.Panel UgyintAdatokPanel;

        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;

        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;

        protected global::System.Web.UI.WebControls.Image AlapadatokImage;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;

        protected global::System.Web.UI.WebControls.Panel UgyintAdatok;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblMegnevezes;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblRovidNev;

        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;

        protected global::synoro.Pages.UserControls.SzukitoButtonsControl CsGyJUgyintezesTipusaiSzBC;
    }
}
