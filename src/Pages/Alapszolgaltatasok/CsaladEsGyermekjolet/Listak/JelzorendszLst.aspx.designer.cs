namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class JelzorendszLst
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDateRange JelzesIdoszakRange;

        protected global::synoro.Pages.UserControls.DropDownDataBase TipusIdDDDB;

        protected global::synoro.Pages.UserControls.DropDownDataBase RendezesDDDB;

        protected global::System.Web.UI.WebControls.CheckBox CBRendIrany;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
