namespace synoro.Pages.Common.kodtarak
{
    public partial class Allampolgarsag_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;

        protected global::System.Web.UI.WebControls.CheckBox CsakAktivCheckBox;

        protected global::System.Web.UI.WebControls.Panel AllampolgarsagPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl AllampolgarsagSzTC;
    }
}
