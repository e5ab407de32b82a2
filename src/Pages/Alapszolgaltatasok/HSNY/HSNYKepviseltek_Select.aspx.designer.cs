namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYKepviseltek_Select
    {
        protected global::System.Web.UI.WebControls.Panel EtkUgyfelPanel;
        protected global::System.Web.UI.WebControls.Label LblKepviselok;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl EtkUgyfelSzTC;
        protected global::System.Web.UI.WebControls.Label KepviseloPanelLabel;
        protected global::System.Web.UI.WebControls.GridView KepviseloGridView;
        protected global::System.Web.UI.WebControls.Label KepviseltekPanelLabel;
        protected global::System.Web.UI.WebControls.GridView KepviseltekGridView;
    }
}
