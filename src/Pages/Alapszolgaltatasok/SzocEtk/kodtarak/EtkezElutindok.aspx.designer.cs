namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezElutindok
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController EEErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel EtkezSzunOkokPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl EtkezSzunOkokSzGC;
        protected global::System.Web.UI.WebControls.Panel EtkezSzunOkokReszletesPanel;
        protected global::System.Web.UI.WebControls.Panel SzunOkokpanel;
        protected global::System.Web.UI.WebControls.Label SzunOkokLabel;
        protected global::System.Web.UI.WebControls.Image SzunOkokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender SzunOkokColPanExt;
        protected global::System.Web.UI.WebControls.Panel SzunOkokCsukiPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel EtkElutindokTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzunOkokSzukButCont;
    }
}
