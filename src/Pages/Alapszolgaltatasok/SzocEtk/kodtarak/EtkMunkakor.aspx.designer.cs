#pragma warning disable 1591

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak {
    
    
    public partial class EtkMunkakor {
        
        /// <summary>
        /// EMKErrorMsgController control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.ErrorMsgController EMKErrorMsgController;
        
        /// <summary>
        /// EtkMunkakorPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkMunkakorPanel;
        
        /// <summary>
        /// EtkMunkakorSzGC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoGridControl EtkMunkakorSzGC;
        
        /// <summary>
        /// EtkMunkakorReszletesPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkMunkakorReszletesPanel;
        
        /// <summary>
        /// EtkMunkakorVezPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkMunkakorVezPanel;
        
        /// <summary>
        /// EtkMunkakorLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label EtkMunkakorLabel;
        
        /// <summary>
        /// EtkMunkakorImage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image EtkMunkakorImage;
        
        /// <summary>
        /// EtkMunkakorCsukiPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkMunkakorCsukiPanel;
        
        /// <summary>
        /// EtkMunkakorNevTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel EtkMunkakorNevTextBoxLabel;
        
        /// <summary>
        /// EtkMunkakorColPanExt control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.CollapsiblePanelExtender EtkMunkakorColPanExt;
        
        /// <summary>
        /// EtkMunkakorSzukButCont control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EtkMunkakorSzukButCont;
    }
}
