namespace synoro.Pages.Common.kodtarak {
    
    
    public partial class SzulTelepules {
        
        /// <summary>
        /// TelepulesPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel TelepulesPanel;
        
        /// <summary>
        /// TelepulesSzGC control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzukitoGridControl TelepulesSzGC;
        
        /// <summary>
        /// TelepulesReszletesPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel TelepulesReszletesPanel;
        
        /// <summary>
        /// CimTelepulesVezPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel CimTelepulesVezPanel;
        
        /// <summary>
        /// CimTelepulesLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label CimTelepulesLabel;
        
        /// <summary>
        /// CimTelepulesImage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image CimTelepulesImage;
        
        /// <summary>
        /// CimTelepulesColPanExt control.
        /// </summary>
        protected global::AjaxControlToolkit.CollapsiblePanelExtender CimTelepulesColPanExt;
        
        /// <summary>
        /// AdatokPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        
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
        /// SzukitoButtonsControl1 control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;
    }
}
