namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class ListTerDij
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.SelMonth TargyHoSelMonth;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
