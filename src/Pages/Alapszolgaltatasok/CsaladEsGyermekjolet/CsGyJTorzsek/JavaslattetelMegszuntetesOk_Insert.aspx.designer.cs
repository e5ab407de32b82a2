namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek {
    
    
    /// <summary>
    /// JavaslattetelMegszuntetesOk_Insert osztály.
    /// </summary>
    /// <remarks>
    /// Automatikusan generált osztály.
    /// </remarks>
    public partial class JavaslattetelMegszuntetesOk_Insert {
        
        /// <summary>
        /// JavaslattetelMegszuntetesOkIFC vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl JavaslattetelMegszuntetesOkIFC;
        
        /// <summary>
        /// JavMegszuntOkaReszletesAdatokPanel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel JavMegszuntOkaReszletesAdatokPanel;
        
        /// <summary>
        /// AdatokPanel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel AdatokPanel;
        
        /// <summary>
        /// AlapadatokVezPanel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel AlapadatokVezPanel;
        
        /// <summary>
        /// AlapadatokLabel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        
        /// <summary>
        /// AlapadatokImage vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        
        /// <summary>
        /// AlapadatokColPanExt vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        
        /// <summary>
        /// AlapadatokPanel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        
        /// <summary>
        /// TBLblNev vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblNev;
        
        /// <summary>
        /// ChkBxAktiv vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;
        
        /// <summary>
        /// JavaslattetelMegszuntetesOkSzBC vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl JavaslattetelMegszuntetesOkSzBC;
    }
}
