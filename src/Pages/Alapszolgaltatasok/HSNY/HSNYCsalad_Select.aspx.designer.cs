namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYCsalad_Select
    {
        protected global::System.Web.UI.WebControls.Panel CsaladPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl CsaladSzTC;
    }
}
