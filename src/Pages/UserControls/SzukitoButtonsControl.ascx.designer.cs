namespace synoro.Pages.UserControls
{
    public partial class SzukitoButtonsControl
    {
        protected global::System.Web.UI.WebControls.Button SzBCButtonNew;

        protected global::System.Web.UI.WebControls.Button SzBCButtonSave;

        protected global::System.Web.UI.WebControls.Button SzBCButtonCancel;

        protected global::System.Web.UI.WebControls.Button SzBCButtonPrint;

        protected global::System.Web.UI.WebControls.Button SzBCButtonDelete;
    }
}
