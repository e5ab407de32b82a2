namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class KapcsTartRendszTipus_Select
    {
        protected global::System.Web.UI.WebControls.Panel KapcsTartRendszTipusPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl KapcsTartRendszTipusSzTC;
    }
}
