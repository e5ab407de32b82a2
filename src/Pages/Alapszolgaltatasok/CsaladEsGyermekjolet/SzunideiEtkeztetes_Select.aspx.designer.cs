namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class SzunideiEtkeztetes_Select
    {
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;

        protected global::System.Web.UI.WebControls.CheckBox SajatCheckBox;

        protected global::System.Web.UI.WebControls.CheckBox CheckBoxEnRontott;

        protected global::System.Web.UI.WebControls.Panel SzunideiEtkeztetesPanel;

        protected global::synoro.Pages.UserControls.SzukitoTablaControl SzunideiEtkeztetesSzTC;
    }
}
