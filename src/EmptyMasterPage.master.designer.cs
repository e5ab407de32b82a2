namespace synoro
{
    public partial class EmptyMasterPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuNameHolder;

        protected global::System.Web.UI.UpdatePanel ErrorUpdatePanel;

        protected global::System.Web.UI.WebControls.Panel ErrorMSGpanel;

        protected global::System.Web.UI.WebControls.Label ErrorLabel;

        protected global::System.Web.UI.WebControls.Button ErrorOKButton;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
