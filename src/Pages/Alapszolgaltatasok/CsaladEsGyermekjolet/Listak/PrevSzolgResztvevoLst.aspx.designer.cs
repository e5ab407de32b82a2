namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class PrevSzolgResztvevoLst
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDateRange IdoszakRange;

        protected global::synoro.Pages.UserControls.DropDownDataBase PrevSzolgTipusIdDDDB;

        protected global::synoro.Pages.UserControls.InputDateRange InputDateRangeSzulDatuma;

        protected global::synoro.Pages.UserControls.NumberRange NumberRangeKor;

        protected global::synoro.Pages.UserControls.PopupWindow TelepulesPopupWindow;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBRendezes;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
