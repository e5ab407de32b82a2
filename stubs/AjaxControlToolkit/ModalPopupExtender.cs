// Stand-in for AjaxControlToolkit.ModalPopupExtender (AjaxControlToolkit package, not served by any registry).
// Show()/Hide() act on the server: the popup control (PopupControlID) is shown on this request's render when Show()
// was called last, else it is hidden (display:none). As with the toolkit, a postback closes the popup unless the code
// shows it again.
namespace AjaxControlToolkit
{
    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool _shown;

        public string PopupControlID
        {
            get { return (string)ViewState["PopupControlID"] ?? ""; }
            set { ViewState["PopupControlID"] = value; }
        }

        public string BackgroundCssClass
        {
            get { return (string)ViewState["BackgroundCssClass"] ?? ""; }
            set { ViewState["BackgroundCssClass"] = value; }
        }

        public string OkControlID
        {
            get { return (string)ViewState["OkControlID"] ?? ""; }
            set { ViewState["OkControlID"] = value; }
        }

        public string CancelControlID
        {
            get { return (string)ViewState["CancelControlID"] ?? ""; }
            set { ViewState["CancelControlID"] = value; }
        }

        public bool DropShadow
        {
            get { return (bool?)ViewState["DropShadow"] ?? false; }
            set { ViewState["DropShadow"] = value; }
        }

        public void Show()
        {
            _shown = true;
        }

        public void Hide()
        {
            _shown = false;
        }

        protected override void ApplyToTarget()
        {
            SetDisplayed(FindControlHelper(PopupControlID), _shown);
        }
    }
}
