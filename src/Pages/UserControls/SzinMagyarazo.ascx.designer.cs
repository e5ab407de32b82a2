namespace synoro.Pages.UserControls
{
    public partial class SzinMagyarazo
    {
        protected global::System.Web.UI.WebControls.Panel Colorpanel;

        protected global::System.Web.UI.WebControls.Label ColorLabel;
    }
}
