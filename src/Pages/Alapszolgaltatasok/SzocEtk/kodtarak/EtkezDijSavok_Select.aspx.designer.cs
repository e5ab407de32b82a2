namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezDijSavok_Select
    {
        protected global::System.Web.UI.WebControls.Panel EtkezDijSavokPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl EtkezDijSavokSzTC;
    }
}
