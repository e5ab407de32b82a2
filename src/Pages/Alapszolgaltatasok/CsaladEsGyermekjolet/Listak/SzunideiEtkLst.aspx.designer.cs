namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class SzunideiEtkLst
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.InputDateRange IdoszakRange;

        protected global::synoro.Pages.UserControls.DropDownDataBase SzunetTipusDDDB;

        protected global::synoro.Pages.UserControls.InputDateRange InputDateRangeSzulDatuma;

        protected global::synoro.Pages.UserControls.NumberRange NumberRangeKor;

        protected global::synoro.Pages.UserControls.DropDownDataBase HelybenDDDB;

        protected global::synoro.Pages.UserControls.DropDownDataBase MindenNapDDDB;

        protected global::synoro.Pages.UserControls.DropDownDataBase HazhozDDDB;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
