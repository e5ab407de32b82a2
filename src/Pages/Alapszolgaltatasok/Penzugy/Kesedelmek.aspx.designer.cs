namespace synoro.Pages.Alapszolgaltatasok.Penzugy {

    public partial class Kesedelmek {

        protected global::System.Web.UI.WebControls.GridView AdossagGridView;
        protected global::System.Web.UI.WebControls.GridView PuKesFizGridView;
        protected global::System.Web.UI.WebControls.GridView PuKesFelszGridView;
        protected global::synoro.Pages.UserControls.TextBoxLabel UgyfelNevTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel AnyjaNeveTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel SzulIdoSTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel FizetDijTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel Hatralek2TextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IktatoszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.CheckBoxDB KiegyeCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB ElevCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB ElengedCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB KiegyenlitettCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB ElevultCheckBoxDB;
        protected global::synoro.Pages.UserControls.CheckBoxDB ElengedettCheckBoxDB;
        protected global::synoro.Pages.UserControls.InputDate FizetMikorInputDate;
        protected global::synoro.Pages.UserControls.InputDate FelszMikorInputDate;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender KesAdatokColPanExt;
        protected global::AjaxControlToolkit.ModalPopupExtender KesFizReszlPopup;
        protected global::AjaxControlToolkit.ModalPopupExtender PuKesFelszPopup;
        protected global::synoro.Pages.UserControls.BtnNyitZar KesedelmekBtnNyitZar;
        protected global::synoro.Pages.UserControls.IratmintaNyomtato KesedelmekINy;
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::System.Web.UI.WebControls.Panel KesedelmekPanel;
        protected global::System.Web.UI.WebControls.Panel KesedelmekReszletesAdatokPanel;
        protected global::System.Web.UI.WebControls.Panel PuKesFizVezPanel;
        protected global::System.Web.UI.WebControls.Panel PuKesFizPanel;
        protected global::System.Web.UI.WebControls.Panel PuKesBeFizPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl KesedelmekSGC;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl KesedelmekSzukButCont;
        protected global::System.Web.UI.WebControls.Button NewPuKesFizButton;
        protected global::System.Web.UI.WebControls.Button NewPuKesFelszgButton;
        protected global::synoro.Pages.UserControls.ButtonPanelControl ReszletesPuKesFizBPC;
        protected global::synoro.Pages.UserControls.ButtonPanelControl ReszletesPuKesBeFizBPC;
        protected global::synoro.Pages.UserControls.ButtonPanelControl ReszletesPuKesFelszBPC;
    }
}
