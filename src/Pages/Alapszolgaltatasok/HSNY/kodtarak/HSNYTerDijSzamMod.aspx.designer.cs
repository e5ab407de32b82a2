namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class HSNYTerDijSzamMod
    {
        protected global::System.Web.UI.WebControls.Panel HSNYTerDijReszletesPanel;

        protected global::System.Web.UI.WebControls.Panel HSNYTerDijVezPanel;

        protected global::System.Web.UI.WebControls.Label HSNYTerDijLabel;

        protected global::System.Web.UI.WebControls.Image HSNYTerDijImage;

        protected global::System.Web.UI.WebControls.Panel HSNYTerDijPanel;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLonkolts;

        protected global::System.Web.UI.WebControls.Label LbInfo;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLintezTerDij;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLOregsegiNyugMin;

        protected global::System.Web.UI.WebControls.Label CsaladtagokLbl;

        protected global::System.Web.UI.WebControls.RadioButtonList RBLSzamolasModja;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVSzamolasModja;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCESzamolasModja;

        protected global::synoro.Pages.UserControls.TextBoxLabel TBLmiota;

        protected global::synoro.Pages.UserControls.CheckBoxDB rontottCheckBoxDB;

        protected global::synoro.Pages.UserControls.SzukitoButtonsControl HSNYTerDijSzukButCont;

        protected global::System.Web.UI.WebControls.Button BtnExcelExport;
    }
}
