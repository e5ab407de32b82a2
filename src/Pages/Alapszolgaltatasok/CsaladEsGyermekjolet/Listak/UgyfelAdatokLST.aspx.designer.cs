namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class UgyfelAdatokLST
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDateRange JelzesIdoszakRange;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBUgyfelListaTipus;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
