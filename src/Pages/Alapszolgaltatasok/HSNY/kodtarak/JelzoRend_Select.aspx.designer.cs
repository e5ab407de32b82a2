namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class JelzoRend_Select
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController JoSzErrorMsgController;

        protected global::System.Web.UI.WebControls.Panel JelzoRend_SelectPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl JelzoRendSzTC;
    }
}
