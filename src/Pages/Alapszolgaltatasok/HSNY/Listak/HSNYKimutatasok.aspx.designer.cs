namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYKimutatasok
    {
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.DropDownDataBase ListTipDDB;

        protected global::synoro.Pages.UserControls.LineBreak Ugyfelbol;

        protected global::System.Web.UI.WebControls.Label UgyfelbolLabel;

        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.InputDateRange SzuletInputDateRange;

        protected global::synoro.Pages.UserControls.TextBoxLabel kortolTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel korigTextBoxLabel;

        protected global::synoro.Pages.UserControls.InputDate VizsgInputDate;

        protected global::synoro.Pages.UserControls.DropDownDataBase NemeDDDB;

        protected global::synoro.Pages.UserControls.LineBreak Kerelembol;

        protected global::System.Web.UI.WebControls.Label KerelembolLabel;

        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.InputDateRange BeerkInputDateRange;

        protected global::synoro.Pages.UserControls.DropDownDataBase AllapotDDDB;

        protected global::synoro.Pages.UserControls.DropDownDataBase GondozasiSzukDDDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB EllatasraCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB SoronKivuliCB;

        protected global::synoro.Pages.UserControls.LineBreak Ellatasbol;

        protected global::System.Web.UI.WebControls.Label EllatasbolLabel;

        protected global::synoro.Pages.UserControls.DropDownDataBase EllatasIdotartamaDDB;

        protected global::synoro.Pages.UserControls.DropDownDataBase HSNYJogcimDDDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB LakTamogatCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB VarBentlakCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB MasFizetDijatCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB IngyenHSNYCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB NemIngyenHSNYCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB MegkotesDatumaCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB UjEllatCheckBoxDB;

        protected global::synoro.Pages.UserControls.CheckBoxDB MegszuntEllatCheckBoxDB;

        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.InputDateRange IdoszakInputDateRange;

        protected global::synoro.Pages.UserControls.LineBreak LineBreak13;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
