// Keeps the session ID of the request's cookie when its session is gone (after Session.Abandon), as ASP.NET on
// .NET Framework does; Mono's SessionStateModule issues a new ID instead, and the site master's one-login check
// (Cache[user] == Session.SessionID) then signs the user out on the next postback of every page that abandons
// its session on first load (SzukitoGridControl, the institution pages). Registered in Web.config <sessionState>.
using System.Web;
using System.Web.SessionState;

namespace synoro.Class
{
    public class ReuseSessionIDManager : SessionIDManager
    {
        /// <summary>
        /// The ID is taken from the request. A fresh one is generated only when the request carries
        /// none, as on the first visit.
        /// </summary>
        public override string CreateSessionID(HttpContext context)
        {
            string id = GetSessionID(context);
            return string.IsNullOrEmpty(id) ? base.CreateSessionID(context) : id;
        }
    }
}
