namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek {
    
    
    /// <summary>
    /// JavaslattetelMegszuntetesOk_Select osztály.
    /// </summary>
    /// <remarks>
    /// Automatikusan generált osztály.
    /// </remarks>
    public partial class JavaslattetelMegszuntetesOk_Select {
        
        /// <summary>
        /// JavaslattetelMegszuntetesOkPanel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel JavaslattetelMegszuntetesOkPanel;
        
        /// <summary>
        /// JavaslattetelMegszuntetesOkSzTC vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoTablaControl JavaslattetelMegszuntetesOkSzTC;
    }
}
