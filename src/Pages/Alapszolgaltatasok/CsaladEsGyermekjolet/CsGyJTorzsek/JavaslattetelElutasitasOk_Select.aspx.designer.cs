namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek {
    
    
    /// <summary>
    /// JavaslattetelElutasitasOk_Select osztály.
    /// </summary>
    /// <remarks>
    /// Automatikusan generált osztály.
    /// </remarks>
    public partial class JavaslattetelElutasitasOk_Select {
        
        /// <summary>
        /// JavaslattetelElutasitasOkPanel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel JavaslattetelElutasitasOkPanel;
        
        /// <summary>
        /// JavaslattetelElutasitasOkSzTC vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoTablaControl JavaslattetelElutasitasOkSzTC;
    }
}
