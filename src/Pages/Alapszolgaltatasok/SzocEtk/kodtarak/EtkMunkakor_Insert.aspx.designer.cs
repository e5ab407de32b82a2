namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak {
    
    
    public partial class EtkMunkakor_Insert {
        
        /// <summary>
        /// EtkMunkakorIFC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl EtkMunkakorIFC;
        
        /// <summary>
        /// EtkMunkakorReszletesAdatokPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkMunkakorReszletesAdatokPanel;
        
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
        /// EtkMunkakorNevTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel EtkMunkakorNevTextBoxLabel;
        
        /// <summary>
        /// EtkMunkakorSzBC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl EtkMunkakorSzBC;
    }
}
