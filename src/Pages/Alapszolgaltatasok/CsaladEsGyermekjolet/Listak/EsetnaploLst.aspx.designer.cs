namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class EsetnaploLst
    {
        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::System.Web.UI.WebControls.Panel KorAlapjan;

        protected global::synoro.Pages.UserControls.NumberRange NumberRangeKor;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBNeme;

        protected global::System.Web.UI.WebControls.Panel CsaladiOsszetetelSzerint;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBCsalOsszetetel;

        protected global::System.Web.UI.WebControls.Panel EsetnaploAdatai;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBProblema;

        protected global::System.Web.UI.WebControls.CheckBox ChkBxElsodlegesProblema;

        protected global::synoro.Pages.UserControls.PopupWindow FoglalkoztatottPopupWindow;

        protected global::synoro.Pages.UserControls.InputDateRange EsetkezelesIdoszakaInputDateRange;

        protected global::synoro.Pages.UserControls.InputDateRange FelvetelDatumaInputDateRange;

        protected global::synoro.Pages.UserControls.InputDateRange CselTervFvInputDateRange;

        protected global::synoro.Pages.UserControls.LineBreak LBCselTervFvInputDateRange;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBEgyuttmukodesi;

        protected global::synoro.Pages.UserControls.LineBreak LineBreak1;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBJavHatInt;

        protected global::synoro.Pages.UserControls.InputDateRange JavDatumaInputDateRange;

        protected global::System.Web.UI.WebControls.CheckBox ChkBxJogeroreEmelkedett;

        protected global::System.Web.UI.WebControls.Panel eszelyeztetettseg;

        protected global::synoro.Pages.UserControls.InputDateRange VeszInputDateRange;

        protected global::synoro.Pages.UserControls.PopupWindow VeszOkaPopoupWindow;

        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBRendezes;

        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
