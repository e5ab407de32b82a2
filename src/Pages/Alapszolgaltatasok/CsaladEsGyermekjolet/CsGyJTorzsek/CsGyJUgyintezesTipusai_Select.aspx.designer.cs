namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyintezesTipusai_Select
    {
        protected global::System.Web.UI.WebControls.Panel CsGyJUgyintezesTipusaiPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl CsGyJUgyintezesTipusaiSzTC;
    }
}
