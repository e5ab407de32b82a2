namespace synoro.Pages.UserControls
{
    public partial class UCDualListBox
    {
        protected global::System.Web.UI.WebControls.ListBox FelsoListBox;
        protected global::System.Web.UI.WebControls.Button LeButton;
        protected global::System.Web.UI.WebControls.Button FelButton;
        protected global::System.Web.UI.WebControls.ListBox AlsoListBox;
    }
}
