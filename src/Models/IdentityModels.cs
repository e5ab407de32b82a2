/*
 * Defines the user manager for ApplicationUser with an SMS service attached, plus helpers that
 * read the confirmation parameters from the query string.
 */
using System.Web;
using Microsoft.AspNet.Identity;

namespace synoro.Models
{
    // A felhasználókezelő, amelyet az Account oldalak az OWIN környezetből kérnek (GetUserManager<ApplicationUserManager>).
    public class ApplicationUserManager : UserManager<ApplicationUser>
    {
        public ApplicationUserManager(IUserStore<ApplicationUser> store)
            : base(store)
        {
            SmsService = new SmsService();
        }
    }

    // A megerősítő levél linkjének paraméterei (Account/Confirm).
    public static class IdentityHelper
    {
        public const string CodeKey = "code";
        public const string UserIdKey = "userId";

        public static string GetCodeFromRequest(HttpRequest request)
        {
            return request.QueryString[CodeKey];
        }

        public static string GetUserIdFromRequest(HttpRequest request)
        {
            // Only the user id passes through UrlDecode; the code is returned as the query string
            // gives it. Either one is null when its key is absent.
            return HttpUtility.UrlDecode(request.QueryString[UserIdKey]);
        }
    }
}
