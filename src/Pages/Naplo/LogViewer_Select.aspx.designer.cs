namespace synoro.Pages.Naplo
{
    public partial class LogViewer_Select
    {
        protected global::System.Web.UI.WebControls.Panel LogViewerPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl LogViewerSzTC;
    }
}
