namespace synoro.Pages.Common.kodtarak
{
    public partial class IratmintaValtozok
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;
        protected global::System.Web.UI.WebControls.GridView IratmintaGridView;
    }
}
