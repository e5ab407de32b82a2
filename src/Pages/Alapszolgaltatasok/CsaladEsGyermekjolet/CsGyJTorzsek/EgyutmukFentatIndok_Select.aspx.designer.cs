namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class EgyutmukFentatIndok_Select
    {
        protected global::System.Web.UI.WebControls.Panel EgyutmukFentatIndokPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl EgyutmukFentatIndokSzTC;
    }
}
