namespace synoro.Pages.Common.kodtarak
{
    public partial class CimKozterJelleg_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::System.Web.UI.WebControls.CheckBox CsakAktivCheckBox;
        protected global::System.Web.UI.WebControls.Panel CimKozterJellegPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl CimKozterJellegSzTC;
    }
}
