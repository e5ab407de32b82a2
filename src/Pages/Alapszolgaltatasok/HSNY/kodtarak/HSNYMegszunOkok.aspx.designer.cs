namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class HSNYMegszunOkok
    {
        protected global::System.Web.UI.WebControls.Panel HSNYMegszunOkokPanel;

        protected global::synoro.Pages.UserControls.SzukitoGridControl HSNYMegszunOkokSzGC;

        protected global::System.Web.UI.WebControls.Panel HSNYMegszunOkokReszletesPanel;

        protected global::System.Web.UI.WebControls.Panel MegszunOkokpanel;

        protected global::System.Web.UI.WebControls.Label MegszunOkokLabel;

        protected global::System.Web.UI.WebControls.Image MegszunOkokImage;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender MegszunOkokColPanExt;

        protected global::System.Web.UI.WebControls.Panel MegszunOkokCsukiPanel;

        protected global::synoro.Pages.UserControls.TextBoxLabel MegszunOkokTextBoxLabel;

        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;

        protected global::synoro.Pages.UserControls.SzukitoButtonsControl MegszunOkokSzukButCont;
    }
}
