namespace synoro.Pages.Naplo
{
    public partial class LogViewer
    {
        protected global::System.Web.UI.WebControls.Panel LogViewerPanel;

        protected global::synoro.Pages.UserControls.SzukitoGridControl LogViewerSzGC;

        protected global::System.Web.UI.WebControls.Panel LogViewerReszletesPanel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FormCaptionTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel LogDateTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel UserNameTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel MuvNevTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel EventTextBoxLabel;

        protected global::synoro.Pages.UserControls.STreeView EventSTreeView;

        protected global::System.Web.UI.WebControls.Button VegeButton;
    }
}
