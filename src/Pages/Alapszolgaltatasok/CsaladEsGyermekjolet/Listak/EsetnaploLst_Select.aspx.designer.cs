namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class EsetnaploLst_Select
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
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons FoglalkoztatottPopupButtons;
        protected global::synoro.Pages.UserControls.InputDateRange EsetkezelesIdoszakaInputDateRange;
        protected global::synoro.Pages.UserControls.InputDateRange FelvetelDatumaInputDateRange;
        protected global::synoro.Pages.UserControls.InputDateRange CselTervFvInputDateRange;
        protected global::synoro.Pages.UserControls.LineBreak LBCselTervFvInputDateRange;
        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBEgyuttmukodesi;
        protected global::synoro.Pages.UserControls.LineBreak LineBreak1;
        protected global::synoro.Pages.UserControls.DropDownDataBase DDDBRendezes;
        protected global::System.Web.UI.WebControls.Button ListButton;
        protected global::System.Web.UI.WebControls.Panel SelectMindenPanel;
        protected global::System.Web.UI.UpdatePanel SelectMindenUpdatePanel;
        protected global::System.Web.UI.WebControls.Label SelectMindenLabel;
        protected global::synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;
        protected global::System.Web.UI.WebControls.Button SelectMindenMaradButton;
        protected global::System.Web.UI.WebControls.Button SelectMindenCancelButton;
        protected global::System.Web.UI.WebControls.Button SM_Button;
        protected global::AjaxControlToolkit.ModalPopupExtender SelMinPopUp;
        protected global::synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;
    }
}
