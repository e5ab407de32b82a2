namespace synoro.Pages.UserControls
{
    public partial class LineBreak
    {
        protected global::System.Web.UI.WebControls.Literal LiteralLineBreak;
    }
}
