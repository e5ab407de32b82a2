namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class csalgyjKozpKSH
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;
        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
