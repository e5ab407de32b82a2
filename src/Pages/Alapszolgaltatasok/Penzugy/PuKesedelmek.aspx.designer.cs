namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class PuKesedelmek
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.CheckBoxDB ElevultCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB NemElevultCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB ElengedettCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB NemElengedettCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB KiegyenlitettCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB NemKiegyenlitettCheckBoxDB;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
