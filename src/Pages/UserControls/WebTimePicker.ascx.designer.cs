namespace synoro.Pages.UserControls
{
    public partial class WebTimePicker
    {
        protected global::System.Web.UI.WebControls.DropDownList OraDDL;
        protected global::System.Web.UI.WebControls.DropDownList PercDDL;
    }
}
