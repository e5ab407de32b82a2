/*
 * Keeps a modal error popup whose message and visibility survive across requests through session
 * keys: Page_Init restores the flag, Page_Load shows the popup again, and Page_Unload saves the
 * state. It also guards against cross-site request forgery. Page_Init reads or creates a GUID
 * token cookie, binds it to ViewStateUserKey and hooks PreLoad. PreLoad stores the token and user
 * name in view state on first load, and on postback signs out and redirects if either differs.
 * Page_Load also records each user's session ID in the application cache, reads the catalog
 * cookie, and reveals the menu for signed-in users.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Linq;
using Microsoft.AspNet.Identity;

namespace synoro
{
    public partial class SiteMaster : MasterPage, Class.IErrorMasterP
    {
        /// <summary>
        /// The same string serves as the cookie name and as the view-state key for the token.
        /// </summary>
        private const string AntiXsrfTokenKey = "__AntiXsrfToken";
        private const string AntiXsrfUserNameKey = "__AntiXsrfUserName";
        /// <summary>
        /// Set in Page_Init for this request and compared against view state in
        /// master_Page_PreLoad.
        /// </summary>
        private string _antiXsrfTokenValue;

        /// <summary>
        /// Filled from the "Catalog" cookie in Page_Load; stays empty when there is no such cookie.
        /// </summary>
        public string database = "";

        /// <summary>
        /// Loaded from session in Page_Init and written back in Page_Unload, so an error shown now
        /// is shown again on the next request until it is dismissed.
        /// </summary>
        private bool Show_Error = false;

        public HtmlGenericControl MenuPath
        {
            get { return MenuNameHolder; }
            set { MenuNameHolder.InnerText = value.ToString(); }
        }

        /// <summary>
        /// Unload runs last, so the label text at that point is the message Page_Load will show on
        /// the next request.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session["Master_Show_Error"] = Show_Error;
            Session["Master_Error_Msg"] = ErrorLabel.Text;
        }

        public void SetErrorMessage(string _error)
        {
            SetPopupErrorMessage(_error);
        }

        /// <summary>
        /// The message goes to the session as well as the label so a later request can show it
        /// again. The display style is removed before it is set, so an earlier "none" does not
        /// remain.
        /// </summary>
        public void SetPopupErrorMessage(string _error)
        {
            ErrorLabel.Text = _error;
            Session["Master_Error_Msg"] = _error;
            ErrorMSGpanel.Style.Remove("display");
            ErrorMSGpanel.Style.Add("display", "normal");
            Show_Error = true;
            Session["Master_Show_Error"] = Show_Error;
            ErrorPopup.Show();
        }

        /// <summary>
        /// Reuses the OK handler, so hiding the popup from code clears the same state as a click
        /// does.
        /// </summary>
        public void HideErrorMessage()
        {
            ErrorOKButton_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Every "M" is stripped before parsing, so "M12" gives 12. A missing or non-numeric value
        /// gives 0.
        /// </summary>
        public int GetMenuNumber()
        {
            int menuNumber = 0;
            if (Request.QueryString["Iframe"] != null)
                Int32.TryParse(Request.QueryString["Iframe"].Replace("M", ""), out menuNumber);
            return menuNumber;
        }

        /// <summary>
        /// A missing parameter yields just "U", since concatenating null adds nothing.
        /// </summary>
        public string GetUniqCode()
        {
            return "U" + Request.QueryString["Iframe"];
        }

        /// <summary>
        /// Clearing the session flag keeps Page_Load from opening the popup again on the next
        /// request.
        /// </summary>
        protected void ErrorOKButton_Click(object sender, EventArgs e)
        {
            ErrorPopup.Hide();
            Show_Error = false;
            Session["Master_Show_Error"] = Show_Error;

            ErrorMSGpanel.Style.Remove("display");
            ErrorMSGpanel.Style.Add("display", "none;");
        }

        /// <summary>
        /// The flag must be restored before Page_Load checks it.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["Master_Show_Error"] != null)
            {
                Show_Error = (bool)Session["Master_Show_Error"];
            }

            // https://go.microsoft.com/fwlink/?LinkID=252931
            HttpCookie requestCookie = Request.Cookies[AntiXsrfTokenKey];
            Guid requestCookieGuidValue;
            // A cookie is reused only if its value parses as a GUID; otherwise a new token is
            // issued.
            if (requestCookie != null && Guid.TryParse(requestCookie.Value, out requestCookieGuidValue))
            {
                // Use the Anti-XSRF token from the cookie
                _antiXsrfTokenValue = requestCookie.Value;
                // ViewStateUserKey is mixed into the view-state MAC, so view state rendered under
                // a different token fails validation.
                Page.ViewStateUserKey = _antiXsrfTokenValue;
            }
            else
            {
                // Generate a new Anti-XSRF token and save to the cookie
                _antiXsrfTokenValue = Guid.NewGuid().ToString("N");
                Page.ViewStateUserKey = _antiXsrfTokenValue;

                HttpCookie responseCookie = new HttpCookie(AntiXsrfTokenKey)
                {
                    HttpOnly = true,
                    Value = _antiXsrfTokenValue
                };
                // The cookie is marked Secure only when forms authentication requires SSL and this
                // request actually came over HTTPS.
                if (FormsAuthentication.RequireSSL && Request.IsSecureConnection)
                {
                    responseCookie.Secure = true;
                }
                Response.Cookies.Set(responseCookie);
            }

            // Validation waits until PreLoad because view state has been loaded by then.
            Page.PreLoad += master_Page_PreLoad;
        }

        protected void master_Page_PreLoad(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Set Anti-XSRF token
                ViewState[AntiXsrfTokenKey] = Page.ViewStateUserKey;
                // Null names become empty strings, so anonymous requests compare as equal.
                ViewState[AntiXsrfUserNameKey] = Context.User.Identity.Name ?? String.Empty;
            }
            else
            {
                // Validate the Anti-XSRF token
                if ((string)ViewState[AntiXsrfTokenKey] != _antiXsrfTokenValue
                    || (string)ViewState[AntiXsrfUserNameKey] != (Context.User.Identity.Name ?? String.Empty))
                {
                    FormsAuthentication.SignOut();
                    // Redirect(string) ends the response, so the rest of the page does not run
                    // after a failed check.
                    Response.Redirect("~/Login.aspx");
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MembershipUser usr = Membership.GetUser();

            if (usr != null)
            {
                HttpContext ctx = HttpContext.Current;
                // The first request seen for a user name records its session ID. A later
                // authenticated request under another session is signed out, so only the recorded
                // session keeps its login while the cache entry lasts.
                if (ctx.Cache[usr.UserName] == null)
                {
                    System.Web.HttpContext.Current.Cache.Insert(usr.UserName, Session.SessionID);
                }
                else
                {
                    if (ctx.Request.IsAuthenticated == true && ctx.Cache[usr.UserName].ToString() != ctx.Session.SessionID.ToString())
                    {
                        FormsAuthentication.SignOut();
                    }
                }
            }

            if (Request.Cookies["Catalog"] != null)
                this.database = Request.Cookies["Catalog"].Value;

            if (HttpContext.Current.User != null && HttpContext.Current.User.Identity.IsAuthenticated)
            {
                // Removing the inline display style makes the menu holder visible.
                MenuNameHolder.Style.Remove("display");
            }

            // The flag came from session in Page_Init, so the popup is shown again with the stored
            // message.
            if (Show_Error)
            {
                ErrorMSGpanel.Style.Remove("display");
                ErrorMSGpanel.Style.Add("display", "normal");
                ErrorLabel.Text = Session["Master_Error_Msg"].ToString();
                ErrorPopup.Show();
            }
        }

        protected void Unnamed_LoggingOut(object sender, LoginCancelEventArgs e)
        {
            // Signs out the OWIN application cookie and hides the menu holder straight away.
            Context.GetOwinContext().Authentication.SignOut(DefaultAuthenticationTypes.ApplicationCookie);
            MenuNameHolder.Style.Add("display", "none");
        }

        protected void OnMenuItemDataBound(object sender, MenuEventArgs e)
        {
            // When a menu item's text matches the current site-map node title, its parent is
            // selected if it has one, so the top-level entry is marked instead.
            if (SiteMap.CurrentNode != null && e.Item.Text == SiteMap.CurrentNode.Title)
            {
                if (e.Item.Parent != null)
                {
                    e.Item.Parent.Selected = true;
                }
                else
                {
                    e.Item.Selected = true;
                }
            }
        }

        protected void OnLoggedOut(object sender, EventArgs e)
        {
            Session.Abandon();
        }
    }
}
