namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class Dolgstat
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDateRange JelzesIdoszakRange;

        protected global::synoro.Pages.UserControls.InputDateRange InputDateRangeSzulido;

        protected global::synoro.Pages.UserControls.DropDownDataBase TipusIdDDDB;

        protected global::synoro.Pages.UserControls.DropDownDataBase DolgozoIdDDDB;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
