namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJPrevSzolgTipusai
    {
        protected global::System.Web.UI.WebControls.Panel PrevSzolgTipusPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl PrevSzolgTipusSzGC;
        protected global::System.Web.UI.WebControls.Panel PrevSzolgAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected global::System.Web.UI.WebControls.Panel PrevSzolgAdatok;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblMegnevezes;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxOurs;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;
    }
}
