#pragma warning disable 1591

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak {
    
    
    public partial class EtkezFozoKonyha_Insert {
        
        /// <summary>
        /// EtkezFozoKonyhaIFC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl EtkezFozoKonyhaIFC;
        
        /// <summary>
        /// EtkezFozoKonyhaReszletesAdatokPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkezFozoKonyhaReszletesAdatokPanel;
        
        /// <summary>
        /// AdatokPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        
        /// <summary>
        /// AlapadatokVezPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;
        
        /// <summary>
        /// AlapadatokLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        
        /// <summary>
        /// AlapadatokImage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        
        /// <summary>
        /// AlapadatokColPanExt control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        
        /// <summary>
        /// AlapadatokPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        
        /// <summary>
        /// AlapadatokUpdatePanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel AlapadatokUpdatePanel;
        
        /// <summary>
        /// FozoKonyhaTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel FozoKonyhaTextBoxLabel;
        
        /// <summary>
        /// HSZvHRSZDropDownDataBase control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.DropDownDataBase HSZvHRSZDropDownDataBase;
        
        /// <summary>
        /// LineBreak8 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.LineBreak LineBreak8;
        
        /// <summary>
        /// CimTelPopupButtons control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons CimTelPopupButtons;
        
        /// <summary>
        /// KozteruletPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel KozteruletPanel;
        
        /// <summary>
        /// CimKozterPopupButtons control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons CimKozterPopupButtons;
        
        /// <summary>
        /// CimKozterJellegPopupButtons control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.PopupButtons CimKozterJellegPopupButtons;
        
        /// <summary>
        /// HazszamTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel HazszamTextBoxLabel;
        
        /// <summary>
        /// EpuletTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel EpuletTextBoxLabel;
        
        /// <summary>
        /// LepcsoHazTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel LepcsoHazTextBoxLabel;
        
        /// <summary>
        /// EmeletTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel EmeletTextBoxLabel;
        
        /// <summary>
        /// AjtoTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel AjtoTextBoxLabel;
        
        /// <summary>
        /// HelyrajziszamTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel HelyrajziszamTextBoxLabel;
        
        /// <summary>
        /// LineBreak6 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.LineBreak LineBreak6;
        
        /// <summary>
        /// TBLblKontaktSzemelyNeve control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblKontaktSzemelyNeve;
        
        /// <summary>
        /// KontaktSzemelyTelSzam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel KontaktSzemelyTelSzam;
        
        /// <summary>
        /// TBLblKontaktSzemelyEmail control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblKontaktSzemelyEmail;
        
        /// <summary>
        /// okoltsTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel okoltsTextBoxLabel;
        
        /// <summary>
        /// dietokoltsTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel dietokoltsTextBoxLabel;
        
        /// <summary>
        /// AktivCheckBoxDB control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        
        /// <summary>
        /// EtkezFozoKonyhaSzBC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EtkezFozoKonyhaSzBC;
        
        /// <summary>
        /// SelectMindenPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel SelectMindenPanel;
        
        /// <summary>
        /// SelectMindenUpdatePanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel SelectMindenUpdatePanel;
        
        /// <summary>
        /// SelectMindenLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label SelectMindenLabel;
        
        /// <summary>
        /// SelectMindenSzTC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoTablaControl SelectMindenSzTC;
        
        /// <summary>
        /// SelectMindenMaradButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button SelectMindenMaradButton;
        
        /// <summary>
        /// SelectMindenCancelButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button SelectMindenCancelButton;
        
        /// <summary>
        /// SM_Button control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button SM_Button;
        
        /// <summary>
        /// SelMinPopUp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ModalPopupExtender SelMinPopUp;
        
        /// <summary>
        /// EditPEW control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;
    }
}
