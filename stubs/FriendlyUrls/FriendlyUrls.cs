// Stand-in for Microsoft.AspNet.FriendlyUrls (package not served by any registry). Pages import the namespace and use
// nothing from it; ViewSwitcher asks the resolver whether the mobile view is on. No friendly-URL routes are registered
// here, so ViewSwitcher hides itself (it finds no "AspNet.FriendlyUrls.SwitchView" route).
using System.Web;

namespace Microsoft.AspNet.FriendlyUrls
{
    public static class FriendlyUrl
    {
    }
}

namespace Microsoft.AspNet.FriendlyUrls.Resolvers
{
    public class WebFormsFriendlyUrlResolver
    {
        // With no view switching registered, the view is what the browser says it is.
        public static bool IsMobileView(HttpContextBase httpContext)
        {
            return httpContext.Request.Browser != null && httpContext.Request.Browser.IsMobileDevice;
        }
    }
}
