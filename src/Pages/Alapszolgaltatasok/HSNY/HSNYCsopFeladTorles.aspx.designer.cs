namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYCsopFeladTorles
    {
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.SelMonth TargyHoSelMonth;

        protected global::System.Web.UI.WebControls.Button FeladButton;

        protected global::System.Web.UI.WebControls.Label UzenetLabel;

        protected global::System.Web.UI.WebControls.GridView FeladGridView;

        protected global::System.Web.UI.WebControls.Button BtnDelete;
    }
}
