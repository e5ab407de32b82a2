namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYleirtakLista
    {
        protected global::synoro.Pages.UserControls.InputDateRange IDRleiras;
        protected global::System.Web.UI.WebControls.Button BtnLista;
    }
}
