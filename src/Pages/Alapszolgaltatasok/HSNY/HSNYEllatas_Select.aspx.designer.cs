namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYEllatas_Select
    {
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::synoro.Pages.UserControls.CheckBoxDB SajatCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB RontSzurCheckBoxDB;
        protected global::synoro.Pages.UserControls.LineBreak SzurokLB;
        protected global::System.Web.UI.WebControls.Panel HSNYEllatasPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl HSNYEllatasSzTC;
    }
}
