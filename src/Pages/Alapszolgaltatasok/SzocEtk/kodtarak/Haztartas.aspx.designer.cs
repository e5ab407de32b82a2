namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class Haztartas
    {
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;

        protected global::System.Web.UI.WebControls.Panel SzurokPanel;

        protected global::synoro.Pages.UserControls.CheckBoxDB RontSzurCheckBoxDB;

        protected global::System.Web.UI.WebControls.Panel HaztartasPanel;

        protected global::synoro.Pages.UserControls.SzukitoGridControl HaztartasSzGC;

        protected global::System.Web.UI.WebControls.Panel HaztartasReszlPanel;

        protected global::System.Web.UI.WebControls.Panel HaztartasVezPanel;

        protected global::System.Web.UI.WebControls.Label HaztartasLabel;

        protected global::System.Web.UI.WebControls.Image HaztartasImage;

        protected global::System.Web.UI.WebControls.Panel HaztartasCsukiPanel;

        protected global::System.Web.UI.WebControls.GridView HaztartasTagokGridView;

        protected global::synoro.Pages.UserControls.PopupWindow UjHaztartTagPopupWindow;

        protected global::System.Web.UI.WebControls.Button UjHaztartTagButton;

        protected global::AjaxControlToolkit.CollapsiblePanelExtender HaztartasColPanExt;

        protected global::synoro.Pages.UserControls.SzukitoButtonsControl HaztartasSzukButCont;
    }
}
