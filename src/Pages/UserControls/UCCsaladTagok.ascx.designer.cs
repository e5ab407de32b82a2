namespace synoro.Pages.UserControls
{
    public partial class UCCsaladTagok
    {
        protected global::System.Web.UI.WebControls.GridView CsaladTagokGridView;
    }
}
