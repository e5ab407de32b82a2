namespace synoro.Pages.Common.kodtarak
{
    public partial class CimKozter_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl CimKozterIFC;
        protected global::System.Web.UI.WebControls.Panel CimKozterPanel;
        protected global::System.Web.UI.WebControls.Panel CimKozterReszletesPanel;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Panel CimKozterVezPanel;
        protected global::System.Web.UI.WebControls.Label CimKozterLabel;
        protected global::System.Web.UI.WebControls.Image CimKozterImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CimKozterColPanExt;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel KozteruletNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl CimKozterSzBC;
    }
}
