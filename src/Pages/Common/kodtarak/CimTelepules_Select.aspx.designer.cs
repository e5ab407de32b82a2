namespace synoro.Pages.Common.kodtarak
{
    public partial class CimTelepules_select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::System.Web.UI.WebControls.CheckBox CsakAktivCheckBox;
        protected global::System.Web.UI.WebControls.Panel CimTelepulesPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl CimTelepulesSzTC;
    }
}
