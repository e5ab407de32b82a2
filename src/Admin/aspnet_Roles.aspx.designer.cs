namespace synoro.Admin
{
    public partial class aspnet_Roles
    {
        protected global::System.Web.UI.WebControls.Panel RolesPanel;
        protected global::System.Web.UI.WebControls.Panel GridPanel;
        protected global::System.Web.UI.WebControls.GridView RolesGridView;
        protected global::synoro.Pages.UserControls.ButtonPanelControl GridButtonsControl;
        protected global::System.Web.UI.WebControls.Panel RolesReszletesPanel;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Panel RolesVezPanel;
        protected global::System.Web.UI.WebControls.Label RolesLabel;
        protected global::System.Web.UI.WebControls.Image RolesImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender RolesColPanExt;
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel RoleNameTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel DescriptionTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel ApplicationIdTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel RoleIDTextBoxLabel;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl RolesSzukButCont;
    }
}
