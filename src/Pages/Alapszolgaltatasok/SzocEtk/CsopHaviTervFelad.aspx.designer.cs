namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class CsopHaviTervFelad
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;
        protected global::System.Web.UI.WebControls.Panel PanelMain;
        protected global::synoro.Pages.UserControls.SelMonth TargyHoSelMonth;
        protected global::synoro.Pages.UserControls.InputDate FizHatIdoInputDate;
        protected global::synoro.Pages.UserControls.DropDownDataBase EtkezModjaDDDB;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Button FeladButton;
        protected global::System.Web.UI.WebControls.Label UzenetLabel;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
