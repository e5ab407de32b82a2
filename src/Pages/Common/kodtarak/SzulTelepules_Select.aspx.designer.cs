namespace synoro.Pages.Common.kodtarak {
    
    
    public partial class SzulTelepules_Select {
        
        /// <summary>
        /// SzurokPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        
        /// <summary>
        /// CsakAktivCheckBox control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox CsakAktivCheckBox;
        
        /// <summary>
        /// SzulTelepulesPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzulTelepulesPanel;
        
        /// <summary>
        /// SzulTelepulesSzTC control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzukitoTablaControl SzulTelepulesSzTC;
    }
}
