namespace synoro.Pages.Common.kodtarak
{
    public partial class CimTelepules
    {
        protected global::System.Web.UI.WebControls.Panel TelepulesPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl TelepulesSzGC;
        protected global::System.Web.UI.WebControls.Panel TelepulesReszletesPanel;
        protected global::System.Web.UI.WebControls.Panel CimTelepulesVezPanel;
        protected global::System.Web.UI.WebControls.Label CimTelepulesLabel;
        protected global::System.Web.UI.WebControls.Image CimTelepulesImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CimTelepulesColPanExt;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::synoro.Pages.UserControls.DropDownDataBase OrszagDropDownDataBase;
        protected global::synoro.Pages.UserControls.TextBoxLabel IrszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TelepulesNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel KeruletTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;
    }
}
