namespace synoro.Pages.UserControls
{
    public partial class Kepviseltek
    {
        protected global::System.Web.UI.WebControls.Panel KepviseltekPanel;

        protected global::System.Web.UI.WebControls.Panel KepviseltekVezPanel;

        protected global::System.Web.UI.WebControls.Label KepviseltekPanelLabel;

        protected global::System.Web.UI.WebControls.Image KepviseltekImg;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender KepviseltekPanelColPanExt;

        protected global::System.Web.UI.WebControls.Panel KepviseltekPanelCsuki;

        protected global::System.Web.UI.UpdatePanel KepviseltekUpdatePanel;

        protected global::System.Web.UI.WebControls.GridView KepviseltekGridView;
    }
}
