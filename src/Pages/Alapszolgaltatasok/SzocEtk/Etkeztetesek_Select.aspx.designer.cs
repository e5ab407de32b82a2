namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class Etkeztetesek_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;

        protected global::synoro.Pages.UserControls.DropDownDataBase AllapotaDDDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB SajatCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB RontSzurCheckBoxDB;

        protected global::System.Web.UI.WebControls.Panel EtkeztetesekPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl EtkeztetesekSzTC;
    }
}
