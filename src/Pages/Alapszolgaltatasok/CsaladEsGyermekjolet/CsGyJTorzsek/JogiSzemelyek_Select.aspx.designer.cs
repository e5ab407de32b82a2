namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class JogiSzemelyek_Select
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController JoSzErrorMsgController;

        protected global::System.Web.UI.WebControls.Panel JogiSzemelyek_SelectPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl JogiSzemelyekSzTC;
    }
}
