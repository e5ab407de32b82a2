namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezElutindok_Select
    {
        protected global::System.Web.UI.WebControls.Panel EtkezElutindokPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl EtkezElutindokSzTC;
    }
}
