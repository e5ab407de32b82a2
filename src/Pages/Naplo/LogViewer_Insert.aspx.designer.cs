namespace synoro.Pages.Naplo
{
    public partial class LogViewer_Insert
    {
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl LogViewerIFC;

        protected global::System.Web.UI.WebControls.Panel LogViewerReszletesAdatokPanel;

        protected global::System.Web.UI.WebControls.Panel AdatokPanel;

        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;

        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;

        protected global::System.Web.UI.WebControls.Image AlapadatokImage;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;

        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;

        protected global::synoro.Pages.UserControls.TextBoxLabel FormCaptionTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel LogDateTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel UserNameTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel MuvNevTextBoxLabel;

        protected global::synoro.Pages.UserControls.TextBoxLabel EventTextBoxLabel;

        protected global::synoro.Pages.UserControls.STreeView EventSTreeView;

        protected global::System.Web.UI.WebControls.Button VegeButton;
    }
}
