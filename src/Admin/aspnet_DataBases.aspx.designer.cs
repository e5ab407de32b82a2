namespace synoro.Admin
{
    public partial class aspnet_DataBases
    {
        protected global::System.Web.UI.WebControls.Panel DataBasesPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl DataBasesSzGC;
        protected global::System.Web.UI.WebControls.Panel DataBasesReszletesPanel;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Panel DataBasesVezPanel;
        protected global::System.Web.UI.WebControls.Label DataBasesLabel;
        protected global::System.Web.UI.WebControls.Image DataBasesImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender DataBasesColPanExt;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel DataBaseNameTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel CatalogTextBoxLabel;
        protected global::synoro.Pages.UserControls.InputDate LejarInputDate;
        protected global::synoro.Pages.UserControls.TextBoxLabel ChangePasswdTextBoxLabel;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl DataBasesSzukButCont;
    }
}
