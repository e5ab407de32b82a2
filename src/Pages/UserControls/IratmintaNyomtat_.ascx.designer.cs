namespace synoro.Pages.UserControls
{
    public partial class IratmintaNyomtato
    {
        protected global::System.Web.UI.WebControls.Panel IratmintaPanel;

        protected global::System.Web.UI.WebControls.Label IratmintaLabel;

        protected global::System.Web.UI.WebControls.Label ErrorMSGLabel;

        protected global::System.Web.UI.WebControls.GridView IratmintaGridView;

        protected global::System.Web.UI.WebControls.Panel FeltoltPanel;

        protected TextBoxLabel MegnevezesBoxLabel;

        protected global::System.Web.UI.WebControls.FileUpload FileUploadControl;

        protected global::System.Web.UI.WebControls.Label StatusLabel;

        protected global::System.Web.UI.WebControls.Button UploadButton;

        protected global::System.Web.UI.WebControls.Button ValtozokButton;

        protected global::System.Web.UI.WebControls.Button IratmintaVegeButton;

        protected global::System.Web.UI.WebControls.Button IratmintaKamuButton;

        protected global::AjaxControlToolkit.ModalPopupExtender IratmintaPopup;
    }
}
