// Stand-in for Microsoft.AspNet.FriendlyUrls (package not served by any registry). Pages redirect to extensionless URLs
// ("~/Pages/Default?1211"), which EnableFriendlyUrls (Global.asax) leads to the page of that name; ViewSwitcher asks the
// resolver whether the mobile view is on. No view-switching route is registered, so ViewSwitcher hides itself (it finds no
// "AspNet.FriendlyUrls.SwitchView" route).
using System.Web;
using System.Web.Hosting;
using System.Web.Routing;

namespace Microsoft.AspNet.FriendlyUrls
{
    public static class FriendlyUrl
    {
    }

    public static class RouteCollectionExtensions
    {
        /// <summary>An extensionless URL reaches the .aspx page of the same path, when there is one.</summary>
        public static void EnableFriendlyUrls(this RouteCollection routes)
        {
            routes.Add(new Route("{*friendlyPath}", null, new RouteValueDictionary { { "friendlyPath", new PageExists() } }, new PageHandler()));
        }

        static string PagePath(RouteValueDictionary values) => "~/" + values["friendlyPath"] + ".aspx";

        sealed class PageExists : IRouteConstraint
        {
            public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection) =>
                values[parameterName] is string path && path.Length > 0 && !VirtualPathUtility.GetExtension("/" + path).Contains(".")
                && HostingEnvironment.VirtualPathProvider.FileExists(PagePath(values));
        }

        sealed class PageHandler : IRouteHandler
        {
            public IHttpHandler GetHttpHandler(RequestContext requestContext) =>
                new PageRouteHandler(PagePath(requestContext.RouteData.Values), false).GetHttpHandler(requestContext);
        }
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
