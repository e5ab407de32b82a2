namespace synoro.Pages.Common
{
    public partial class Iratminta
    {
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.Panel PanelMain;
        protected global::System.Web.UI.WebControls.TextBox IratText;
        protected global::AjaxControlToolkit.AsyncFileUpload FileUploadControl;
        protected global::System.Web.UI.WebControls.Button UploadButton;
        protected global::System.Web.UI.WebControls.Label StatusLabel;
        protected global::System.Web.UI.WebControls.GridView IratmintaGridView;
        protected global::System.Web.UI.UpdatePanel Iratvaltozokupdpane;
        protected global::System.Web.UI.WebControls.Panel IratvaltozokVezPanel;
        protected global::System.Web.UI.WebControls.Label IratvaltozokLabel;
        protected global::System.Web.UI.WebControls.Image IratvaltozokImage;
        protected global::AjaxControlToolkit.CollapsiblePanelExtender Iratcolpanext;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.TextBox IratSzukitbox1;
        protected global::System.Web.UI.WebControls.TextBox IratSzukitbox2;
        protected global::System.Web.UI.WebControls.Button IratSzukitbutton;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
