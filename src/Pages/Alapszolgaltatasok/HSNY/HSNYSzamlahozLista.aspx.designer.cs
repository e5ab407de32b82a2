namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYSzamlahozLista
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.SelMonth TargyHoSelMonth;

        protected global::System.Web.UI.WebControls.Button BtnLista;

        protected global::System.Web.UI.WebControls.Label UzenetLabel;
    }
}
