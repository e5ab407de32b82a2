namespace synoro.Pages.Alapszolgaltatasok.Penzugy {
    
    
    public partial class BeFizetDij {
        
        /// <summary>
        /// PanelMain control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel PanelMain;
        
        /// <summary>
        /// KerelemUpdatePanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel KerelemUpdatePanel;
        
        /// <summary>
        /// TargyHoSelMonth control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SelMonth TargyHoSelMonth;
        
        /// <summary>
        /// UgyfelPopupWindow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.PopupWindow UgyfelPopupWindow;
        
        /// <summary>
        /// FizetMikorInputDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.InputDate FizetMikorInputDate;
        
        /// <summary>
        /// OsszegTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel OsszegTextBoxLabel;
        
        /// <summary>
        /// AdossagGridView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView AdossagGridView;
        
        /// <summary>
        /// ListButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button ListButton;
    }
}
