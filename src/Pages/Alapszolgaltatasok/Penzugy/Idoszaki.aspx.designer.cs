namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class Idoszaki
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDate StartDatumaInputDate;

        protected global::synoro.Pages.UserControls.InputDate EndDatumaInputDate;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
