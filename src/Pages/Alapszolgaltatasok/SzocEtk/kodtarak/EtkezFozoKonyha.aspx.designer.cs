namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezFozoKonyha
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController EFKErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel FozoKonyhaPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl EtkezFozoKonyhaSzGC;
        protected global::System.Web.UI.WebControls.Panel FozoKonyhaReszletesPanel;
        protected global::System.Web.UI.WebControls.Panel FozoKonyhaVezPanel;
        protected global::System.Web.UI.WebControls.Label FozoKonyhaLabel;
        protected global::System.Web.UI.WebControls.Image FozoKonyhaImage;
        protected global::System.Web.UI.WebControls.Panel FozoKonyhaCsukiPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel FozoKonyhaTextBoxLabel;
        protected global::synoro.Pages.UserControls.DropDownDataBase HSZvHRSZDropDownDataBase;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak8;
        protected global::synoro.Pages.UserControls.PopupWindow TelepulesIDPopupWindow;
        protected global::System.Web.UI.WebControls.Panel KozteruletPanel;
        protected global::synoro.Pages.UserControls.PopupWindow KozterIDPopupWindow;
        protected global::synoro.Pages.UserControls.PopupWindow KoztJellegIDPopoupWindow;
        protected global::synoro.Pages.UserControls.TextBoxLabel HazszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel EpuletTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel LepcsoHazTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel EmeletTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel AjtoTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel HelyrajziszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak6;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblKontaktSzemelyNeve;
        protected global::synoro.Pages.UserControls.TextBoxLabel KontaktSzemelyTelSzam;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblKontaktSzemelyEmail;
        protected global::synoro.Pages.UserControls.TextBoxLabel okoltsTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel dietokoltsTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender FozoKonyhaColPanExt;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl FozoKonyhaSzukButCont;
    }
}
