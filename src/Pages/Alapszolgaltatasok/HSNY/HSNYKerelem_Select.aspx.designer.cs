namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYKerelem_Select
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController HSNYKErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::synoro.Pages.UserControls.DropDownDataBase AllapotSzuroDDDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB SajatCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB RontSzurCheckBoxDB;
        protected global::synoro.Pages.UserControls.LineBreak SzurokLB;
        protected global::System.Web.UI.WebControls.Panel HSNYKerelemPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl HSNYKerelemSzTC;
    }
}
