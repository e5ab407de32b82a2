namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek {
    
    
    /// <summary>
    /// JavaslattetelElutasitasOk_Insert osztály.
    /// </summary>
    /// <remarks>
    /// Automatikusan generált osztály.
    /// </remarks>
    public partial class JavaslattetelElutasitasOk_Insert {
        
        /// <summary>
        /// JavaslattetelElutasitasOkIFC vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl JavaslattetelElutasitasOkIFC;
        
        /// <summary>
        /// JavElutOkaReszletesAdatokPanel vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel JavElutOkaReszletesAdatokPanel;
        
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
        /// JavaslattetelElutasitasOkSzBC vezérlő.
        /// </summary>
        /// <remarks>
        /// Automatikusan generált mező.
        /// A módosításhoz helyezze át a mező deklarációját a tervező fájlból a code-behind fájlba.
        /// </remarks>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl JavaslattetelElutasitasOkSzBC;
    }
}
