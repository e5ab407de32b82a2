namespace synoro.Pages.UserControls
{
    public partial class SzukitoTablaControl
    {
        protected global::System.Web.UI.WebControls.Panel SzukitoTablaControlPanel;
        protected global::System.Web.UI.WebControls.Panel SzukitoGombok;
        protected global::System.Web.UI.WebControls.DropDownList SzukitItemNumberDDL;
        protected global::System.Web.UI.WebControls.Button SzukitButtonFind;
        protected global::System.Web.UI.WebControls.Button SzukitButtonFindDelete;
        protected global::System.Web.UI.WebControls.Table MainTable;
        protected global::System.Web.UI.WebControls.LinkButton LeftLB;
        protected global::System.Web.UI.WebControls.LinkButton LB1;
        protected global::System.Web.UI.WebControls.LinkButton LB2;
        protected global::System.Web.UI.WebControls.LinkButton LB3;
        protected global::System.Web.UI.WebControls.LinkButton LB4;
        protected global::System.Web.UI.WebControls.LinkButton LB5;
        protected global::System.Web.UI.WebControls.LinkButton LB6;
        protected global::System.Web.UI.WebControls.LinkButton LB7;
        protected global::System.Web.UI.WebControls.LinkButton LB8;
        protected global::System.Web.UI.WebControls.LinkButton LB9;
        protected global::System.Web.UI.WebControls.LinkButton LB10;
        protected global::System.Web.UI.WebControls.LinkButton RightLB;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzukTablSzBC;
        protected global::AjaxControlToolkit.AlwaysVisibleControlExtender SzukAVCE;
    }
}
