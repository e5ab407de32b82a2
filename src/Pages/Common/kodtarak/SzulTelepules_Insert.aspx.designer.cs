namespace synoro.Pages.Common.kodtarak {
    
    
    public partial class SzulTelepules_Insert {
        
        /// <summary>
        /// SzulTelepulesIFC control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl SzulTelepulesIFC;
        
        /// <summary>
        /// SzulTelepulesPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzulTelepulesPanel;
        
        /// <summary>
        /// SzulTelepulesReszletesPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzulTelepulesReszletesPanel;
        
        /// <summary>
        /// SzulTelepulesVezPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzulTelepulesVezPanel;
        
        /// <summary>
        /// SzulTelepulesLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label SzulTelepulesLabel;
        
        /// <summary>
        /// SzulTelepulesImage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image SzulTelepulesImage;
        
        /// <summary>
        /// SzulTelepulesColPanExt control.
        /// </summary>
        protected global::AjaxControlToolkit.CollapsiblePanelExtender SzulTelepulesColPanExt;
        
        /// <summary>
        /// AdatokPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        
        /// <summary>
        /// OrszagDropDownDataBase control.
        /// </summary>
        protected global::synoro.Pages.UserControls.DropDownDataBase OrszagDropDownDataBase;
        
        /// <summary>
        /// TelepulesNevTextBoxLabel control.
        /// </summary>
        protected global::synoro.Pages.UserControls.TextBoxLabel TelepulesNevTextBoxLabel;
        
        /// <summary>
        /// KeruletTextBoxLabel control.
        /// </summary>
        protected global::synoro.Pages.UserControls.TextBoxLabel KeruletTextBoxLabel;
        
        /// <summary>
        /// AktivCheckBoxDB control.
        /// </summary>
        protected global::synoro.Pages.UserControls.CheckBoxDB AktivCheckBoxDB;
        
        /// <summary>
        /// SzulTelSzBC control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzulTelSzBC;
        
        /// <summary>
        /// UziPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel UziPanel;
        
        /// <summary>
        /// UziLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label UziLabel;
    }
}
