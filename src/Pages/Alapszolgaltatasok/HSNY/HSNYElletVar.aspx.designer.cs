namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYElletVar
    {
        protected global::System.Web.UI.WebControls.Panel UgyfelPanel;

        protected global::System.Web.UI.UpdatePanel AlapadatokUpdatePanel;

        protected global::synoro.Pages.UserControls.InputDate IDVarMikor;

        protected global::System.Web.UI.WebControls.Button BtnLista;
    }
}
