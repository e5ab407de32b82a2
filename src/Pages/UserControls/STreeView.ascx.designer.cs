namespace synoro.Pages.UserControls
{
    public partial class STreeView
    {
        protected global::System.Web.UI.WebControls.TreeView SajatTreeView;
    }
}
