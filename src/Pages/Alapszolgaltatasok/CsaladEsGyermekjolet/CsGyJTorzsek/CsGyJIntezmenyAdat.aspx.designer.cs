namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJIntezmenyAdat
    {
        protected global::synoro.Pages.UserControls.ErrorMsgController CsGyJIntErrorMsgController;
        protected global::System.Web.UI.WebControls.Panel IntezmPanel;
        protected global::System.Web.UI.WebControls.Panel IntezAdatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblIntNev;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblTorzsszam;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblStatFotev;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblMegyekod;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblSzekhelyTelepulesAzon;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblSzekhelyTelephelyAzon;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblTelefon;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblEmail;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblHonlap;
        protected global::synoro.Pages.UserControls.CimMegadasa IHSZvHRSZCimMegadasa;
        protected global::synoro.Pages.UserControls.TextBoxLabel IIrSzamTextBoxLabel;
        protected global::synoro.Pages.UserControls.PopupWindow ITelepulesIDPopupWindow;
        protected global::System.Web.UI.WebControls.Panel IKozteruletPanel;
        protected global::synoro.Pages.UserControls.PopupWindow IKozterIDPopupWindow;
        protected global::synoro.Pages.UserControls.PopupWindow IKoztJellegIDPopoupWindow;
        protected global::synoro.Pages.UserControls.TextBoxLabel IHazszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IEpuletTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel ILepcsoHazTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IEmeletTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IAjtoTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IHelyrajziszamTextBoxLabel;
        protected global::System.Web.UI.WebControls.Button ISzerkButton;
        protected global::System.Web.UI.WebControls.Button ICancelButton;
        protected global::System.Web.UI.WebControls.Panel GesztorPanel;
        protected global::System.Web.UI.WebControls.Panel GesztorCsukiPanel;
        protected global::synoro.Pages.UserControls.SzukitoGridControl GesztorSzGC;
        protected global::System.Web.UI.WebControls.Panel GesztorReszletesAdatokPanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel GIntezmenyIDTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblTelepAzon;
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblGesztorIrSzam;
        protected global::synoro.Pages.UserControls.PopupWindow GesztorTelepulesPopupWindow;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl GesztorSzBPC;
        protected global::System.Web.UI.WebControls.Panel TelephelyPanel;
        protected global::System.Web.UI.WebControls.Panel TelephelyCsukiPanel;
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivSzurCheckBoxDB;
        protected global::synoro.Pages.UserControls.SzukitoGridControl TelephelySzGC;
        protected global::System.Web.UI.WebControls.Panel TelephelyReszletesAdatokPanel;
        protected global::System.Web.UI.UpdatePanel AlapadatokUpdatePanel;
        protected global::synoro.Pages.UserControls.TextBoxLabel IntezmenyIDTextBoxLabel;
        protected global::synoro.Pages.UserControls.CimMegadasa HSZvHRSZCimMegadasa;
        protected global::synoro.Pages.UserControls.TextBoxLabel IrSzamTextBoxLabel;
        protected global::synoro.Pages.UserControls.PopupWindow TelepulesIDPopupWindow;
        protected global::System.Web.UI.WebControls.Panel KozteruletPanel;
        protected global::synoro.Pages.UserControls.PopupWindow KozterIDPopupWindow;
        protected global::synoro.Pages.UserControls.PopupWindow KoztJellegIDPopoupWindow;
        protected global::synoro.Pages.UserControls.TextBoxLabel HazszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.TextBoxLabel HelyrajziszamTextBoxLabel;
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl TelephelySzBC;
        protected global::System.Web.UI.WebControls.Panel IDolgozoAdatokPanel;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender IDolgozoCollapsiblePanelExtender;
        protected global::System.Web.UI.WebControls.Panel IDolgozoAdatok;
        protected global::synoro.Pages.UserControls.DropDownDataBase TelephelyIdDDDB;
        protected global::System.Web.UI.WebControls.Button ShowDolgButton;
        protected global::System.Web.UI.WebControls.GridView IDolgozoGridView;
    }
}
