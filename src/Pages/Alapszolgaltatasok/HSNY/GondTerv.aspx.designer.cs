namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class GondTerv
    {
        protected global::synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.EtkezToltsdKi HsnyKEtkezToltsdKi;

        protected global::System.Web.UI.WebControls.Panel PanelMain;

        protected global::synoro.Pages.UserControls.SelMonth TargyHoSelMonth;

        protected global::System.Web.UI.WebControls.Button CreateButton;

        protected global::synoro.Pages.UserControls.LineBreak LineBreak1;

        protected global::System.Web.UI.WebControls.Panel GondTervPanel;

        protected global::synoro.Pages.UserControls.PopupWindow EllatoPopupWindow;

        protected global::synoro.Pages.UserControls.LineBreak LineBreak54;

        protected global::System.Web.UI.HtmlControls.HtmlTable FoTabla;

        protected global::System.Web.UI.WebControls.Label informLabel;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox1;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox2;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox3;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox4;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox5;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox6;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox7;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox8;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox9;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox10;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox11;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox12;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox13;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox14;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox15;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox16;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox17;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox18;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox19;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox20;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox21;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox22;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox23;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox24;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox25;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox26;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox27;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox28;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox29;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox30;

        protected global::System.Web.UI.WebControls.CheckBox TervCheckBox31;

        protected global::System.Web.UI.WebControls.Button MindJel1Button;

        protected global::System.Web.UI.WebControls.Button MindNemJel1Button;

        protected global::synoro.Pages.UserControls.LineBreak LineBreak2;

        protected global::System.Web.UI.WebControls.GridView EllatottakGridView;

        protected global::synoro.Pages.UserControls.PopupWindow UjEllatPopupWindow;

        protected global::System.Web.UI.WebControls.Button UjTervButton;
    }
}
