namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class EtkUgyfel_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl EtkUgyfelIFC;
        protected global::synoro.Pages.UserControls.ErrorMsgController EtkUgyfelErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel UgyfelPanel;
        protected global::System.Web.UI.WebControls.Panel UgyfelReszletesAdatokPanel;
        protected global::synoro.Pages.UserControls.DropDownDataBase SzocTipusDDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase TitulusDDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase NemeDDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase SzulHelyDDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase CselekvokepesDDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase KepviseloDDDB;
        protected global::System.Web.UI.WebControls.GridView CimGridView;
        protected global::synoro.Pages.UserControls.DropDownDataBase CimTipusDDDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB ElsodlegesCBDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase CimTelepulesDDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase CimKozterDDDB;
        protected global::synoro.Pages.UserControls.DropDownDataBase CimKozterJellegDDDB;
        protected global::synoro.Pages.UserControls.TextBoxLabel HazszamTBL;
        protected global::synoro.Pages.UserControls.CheckBoxDB CimRontottCBDB;
        protected global::System.Web.UI.WebControls.Button CimMentesButton;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EtkUgyfelSzBC;
    }
}
