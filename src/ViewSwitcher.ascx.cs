/*
 * Renders a link to switch between desktop and mobile views. Page_Load asks the FriendlyUrls
 * resolver for the current view, names the other view, and builds the link from the SwitchView
 * route with the current raw URL as ReturnUrl.
 */
using Microsoft.AspNet.FriendlyUrls.Resolvers;
using System;
using System.Web;
using System.Web.Routing;
using System.Web.UI;

namespace synoro
{
    public partial class ViewSwitcher : UserControl
    {
        protected string CurrentView { get; private set; }
        protected string AlternateView { get; private set; }
        protected string SwitchUrl { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            var isMobileView = WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(Context));
            CurrentView = isMobileView ? "Mobile" : "Desktop";
            AlternateView = isMobileView ? "Desktop" : "Mobile";

            const string routeName = "AspNet.FriendlyUrls.SwitchView";
            // Without that route there is nowhere to switch to, so the control hides itself.
            if (RouteTable.Routes[routeName] == null)
            {
                Visible = false;
                return;
            }

            var switchUrl = GetRouteUrl(routeName, new { newView = AlternateView, decodeUrl = true });
            // Encoding keeps the page's own query string inside the ReturnUrl value.
            switchUrl += "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl);
            SwitchUrl = switchUrl;
        }
    }
}
