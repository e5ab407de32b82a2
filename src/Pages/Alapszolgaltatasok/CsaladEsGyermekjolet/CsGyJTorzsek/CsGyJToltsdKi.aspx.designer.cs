namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJToltsdKi
    {
        protected global::System.Web.UI.WebControls.Panel IntezmenyMissingPanel;
    }
}
