namespace synoro.Pages.Common.kodtarak {
    
    
    public partial class Szakkepzettseg_Select {
        
        /// <summary>
        /// SzurokPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzurokPanel;
        
        /// <summary>
        /// CsakAktivCheckBox control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox CsakAktivCheckBox;
        
        /// <summary>
        /// SzakkepzettsegPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel SzakkepzettsegPanel;
        
        /// <summary>
        /// SzakkepzettsegSzTC control.
        /// </summary>
        protected global::synoro.Pages.UserControls.SzukitoTablaControl SzakkepzettsegSzTC;
    }
}
