namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak {
    
    
    public partial class TerDijSzamMod {
        
        /// <summary>
        /// ErrorMsgController control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;
        
        /// <summary>
        /// TerDijSzamModPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel TerDijSzamModPanel;
        
        /// <summary>
        /// TerDijSzamModVezPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel TerDijSzamModVezPanel;
        
        /// <summary>
        /// TerDijSzamModLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label TerDijSzamModLabel;
        
        /// <summary>
        /// TerDijSzamModImage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image TerDijSzamModImage;
        
        /// <summary>
        /// TerDijSzamModColPanExt control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.CollapsiblePanelExtender TerDijSzamModColPanExt;
        
        /// <summary>
        /// TerDijSzamModCsukiPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel TerDijSzamModCsukiPanel;
        
        /// <summary>
        /// TerDijPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel TerDijPanel;
        
        /// <summary>
        /// TerDijSzamModDDDB control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.DropDownDataBase TerDijSzamModDDDB;
        
        /// <summary>
        /// TerDijFixArTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel TerDijFixArTextBoxLabel;
        
        /// <summary>
        /// TerDijFixFizTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel TerDijFixFizTextBoxLabel;
        
        /// <summary>
        /// SzallDijPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel SzallDijPanel;
        
        /// <summary>
        /// SzallDijSzamModDDDB control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.DropDownDataBase SzallDijSzamModDDDB;
        
        /// <summary>
        /// SzallDijFixArTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel SzallDijFixArTextBoxLabel;
        
        /// <summary>
        /// SzallDijSzunFixArTextBoxLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.TextBoxLabel SzallDijSzunFixArTextBoxLabel;
        
        /// <summary>
        /// TerDijSzamModBPC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::synoro.Pages.UserControls.ButtonPanelControl TerDijSzamModBPC;
    }
}
