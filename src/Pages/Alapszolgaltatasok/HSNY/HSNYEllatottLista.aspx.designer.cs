namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYEllatottLista
    {
        protected global::System.Web.UI.WebControls.Panel UgyfelPanel;

        protected global::System.Web.UI.UpdatePanel AlapadatokUpdatePanel;

        protected global::synoro.Pages.UserControls.InputDateRange IDRSzuletett;

        protected global::synoro.Pages.UserControls.NumberRange NREletkora;

        protected global::synoro.Pages.UserControls.InputDate IDkoraMikor;

        protected global::synoro.Pages.UserControls.DropDownDataBase NemeDDDB;

        protected global::synoro.Pages.UserControls.InputDateRange IDREllatasIdeje;

        protected global::synoro.Pages.UserControls.InputDateRange IDREllatasKezdete;

        protected global::synoro.Pages.UserControls.InputDateRange IDREllatasVege;

        protected global::synoro.Pages.UserControls.InputDate IDEllatasNapon;

        protected global::synoro.Pages.UserControls.DropDownDataBase HSNYJogcimDDDB;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBGondozasiSzuk;

        protected global::synoro.Pages.UserControls.CheckBoxDB CheckBoxDBH4;

        protected global::synoro.Pages.UserControls.CheckBoxDB CBDBFizet;

        protected global::synoro.Pages.UserControls.CheckBoxDB CBDBNemFizet;

        protected global::System.Web.UI.WebControls.Button BtnLista;
    }
}
