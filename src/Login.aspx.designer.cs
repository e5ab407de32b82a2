namespace synoro
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.TextBox UserNameTextBox;

        protected global::System.Web.UI.WebControls.TextBox PasswordTextBox;

        protected global::System.Web.UI.WebControls.Label FailureLabel;
    }
}
