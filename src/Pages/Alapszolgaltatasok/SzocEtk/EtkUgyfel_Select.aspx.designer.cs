namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class EtkUgyfel_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::System.Web.UI.WebControls.CheckBox RontSzurCheckBox;
        protected global::synoro.Pages.UserControls.DropDownDataBase TipusaDDB;
        protected global::System.Web.UI.WebControls.Panel EtkUgyfelPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl EtkUgyfelSzTC;
    }
}
