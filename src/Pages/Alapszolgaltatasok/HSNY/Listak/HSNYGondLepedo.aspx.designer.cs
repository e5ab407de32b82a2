namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYGondLepedo
    {
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.SelMonth TargyHoSelMonth;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
