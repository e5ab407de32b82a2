namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJDolgozo_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;

        protected global::System.Web.UI.WebControls.CheckBox RontSzurCheckBox;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl CsGyJDolgozoSzTC;
    }
}
