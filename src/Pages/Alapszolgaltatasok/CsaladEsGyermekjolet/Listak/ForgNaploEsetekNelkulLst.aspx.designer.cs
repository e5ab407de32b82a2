namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class ForgNaploEsetekNelkulLst
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDateRange IdoszakRange;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
