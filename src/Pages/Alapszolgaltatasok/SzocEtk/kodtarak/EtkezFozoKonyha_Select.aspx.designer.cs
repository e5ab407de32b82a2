#pragma warning disable 1591

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak {
    
    
    public partial class EtkezFozoKonyha_Select {
        
        /// <summary>
        /// EtkezFozoKonyhaPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel EtkezFozoKonyhaPanel;
        
        /// <summary>
        /// EtkezFozoKonyhaSzTC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoTablaControl EtkezFozoKonyhaSzTC;
    }
}
