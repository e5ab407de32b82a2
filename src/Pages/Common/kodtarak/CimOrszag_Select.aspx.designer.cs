namespace synoro.Pages.Common.kodtarak
{
    public partial class CimOrszag_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::System.Web.UI.WebControls.CheckBox CsakAktivCheckBox;
        protected global::System.Web.UI.WebControls.Panel CimOrszagPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl CimOrszagSzTC;
    }
}
