namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class SzemelyiPanasztetel_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::System.Web.UI.WebControls.CheckBox CheckBoxEnRontott;
        protected global::synoro.Pages.UserControls.LineBreak SzurokLB;
        protected global::System.Web.UI.WebControls.Panel SzemelyiPanasztetelPanel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl SzemelyiPanasztetelSzTC;
    }
}
