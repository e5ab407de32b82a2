namespace synoro.Pages.Common.kodtarak
{
    public partial class CimKozter_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::System.Web.UI.WebControls.CheckBox CsakAktivCheckBox;
        protected global::System.Web.UI.WebControls.Panel CimKozterPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl CimKozterSzTC;
    }
}
