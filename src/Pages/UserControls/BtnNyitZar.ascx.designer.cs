namespace synoro.Pages.UserControls
{
    public partial class BtnNyitZar
    {
        protected global::System.Web.UI.WebControls.Button NyitZarButton;
    }
}
