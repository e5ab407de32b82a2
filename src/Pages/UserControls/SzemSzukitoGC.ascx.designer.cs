namespace synoro.Pages.UserControls
{
    public partial class SzemSzukitoGC
    {
        protected global::System.Web.UI.WebControls.Panel SzukitoGridControlPanel;

        protected global::System.Web.UI.WebControls.Panel PanelSzukitesAndGrid;

        protected global::System.Web.UI.WebControls.Panel PanelSzukitoLabel;

        protected global::System.Web.UI.WebControls.Panel PanelSzukitoMezok;

        protected LineBreak Breakline2;

        protected global::System.Web.UI.WebControls.Panel GridPanel;

        protected global::System.Web.UI.WebControls.HiddenField State;

        protected LineBreak Breakline3;

        protected ButtonPanelControl SzemSzukitoButtonPC;

        protected LineBreak LineBreak1;

        protected global::System.Web.UI.WebControls.Panel SzukitoGombok;

        protected global::System.Web.UI.WebControls.DropDownList DropDownListSzukitItemNumber;

        protected global::System.Web.UI.WebControls.Button SzCButtonFind;

        protected global::System.Web.UI.WebControls.Button SzCButtonFindDelete;

        protected LineBreak Breakline4;
    }
}
