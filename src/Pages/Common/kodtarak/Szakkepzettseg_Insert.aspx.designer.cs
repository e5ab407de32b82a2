namespace synoro.Pages.Common.kodtarak {
    
    
    public partial class Szakkepzettseg_Insert {
        
        /// <summary>
        /// SzakkepzettsegIFC control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzuroControl.InsertFormControl SzakkepzettsegIFC;
        
        /// <summary>
        /// SzakkepzettsegReszletesPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzakkepzettsegReszletesPanel;
        
        /// <summary>
        /// AlapadatokPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel AlapadatokPanel;
        
        /// <summary>
        /// AlapadatokVegzetsegPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel AlapadatokVegzetsegPanel;
        
        /// <summary>
        /// AlapadatokLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label AlapadatokLabel;
        
        /// <summary>
        /// AlapadatokImage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image AlapadatokImage;
        
        /// <summary>
        /// AlapadatokColPanExt control.
        /// </summary>
        protected global::AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        
        /// <summary>
        /// SzakkepzettsegAdatok control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzakkepzettsegAdatok;
        
        /// <summary>
        /// TBLblMegnevezes control.
        /// </summary>
        protected global::synoro.Pages.UserControls.TextBoxLabel TBLblMegnevezes;
        
        /// <summary>
        /// ChkBxAktiv control.
        /// </summary>
        protected global::synoro.Pages.UserControls.CheckBoxDB ChkBxAktiv;
        
        /// <summary>
        /// SzakkepzettsegSzBC control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzukitoButtonsControl SzakkepzettsegSzBC;
    }
}
