namespace synoro.Pages.UserControls
{
    public partial class MonthCheckBox
    {
        protected global::System.Web.UI.WebControls.Panel monthPanel;
    }
}
