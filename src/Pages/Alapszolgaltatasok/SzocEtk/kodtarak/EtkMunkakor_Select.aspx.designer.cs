namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak {
    
    
    public partial class EtkMunkakor_Select {
        
        /// <summary>
        /// EtkMunkakorPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkMunkakorPanel;
        
        /// <summary>
        /// EtkMunkakorSzTC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoTablaControl EtkMunkakorSzTC;
    }
}
