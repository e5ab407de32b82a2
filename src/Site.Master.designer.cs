namespace synoro
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.WebControls.LoginView LoginView1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuNameHolder;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;

        protected global::System.Web.UI.WebControls.HyperLink homeLink;

        protected global::System.Web.UI.WebControls.Panel ErrorMSGpanel;

        protected global::System.Web.UI.UpdatePanel SelectMasterErrorUpdatePanel;

        protected global::System.Web.UI.WebControls.Label ErrorLabel;

        protected global::System.Web.UI.WebControls.Button ErrorOKButton;

        protected global::System.Web.UI.WebControls.Button ErrorKamu1Button;

        protected global::AjaxControlToolkit.ModalPopupExtender ErrorPopup;
    }
}
