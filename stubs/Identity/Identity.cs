// Stand-in for Microsoft.AspNet.Identity (ASP.NET Identity core, a sign-in service not served by any registry):
// UserManager<TUser> with the synchronous members the Account pages call, IdentityResult, IdentityMessage and the
// message service (SmsService.cs), DefaultAuthenticationTypes, User.Identity.GetUserId() and HttpContext.GetOwinContext().
// No token provider is registered, so an e-mail confirmation token is never valid.
using System;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Security;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.Owin;

namespace Microsoft.AspNet.Identity
{
    public interface IUserStore<TUser> : IDisposable where TUser : IdentityUser
    {
        TUser FindById(string userId);
        TUser FindByName(string userName);
    }

    public class UserManager<TUser> : IDisposable where TUser : IdentityUser
    {
        public UserManager(IUserStore<TUser> store)
        {
            Store = store;
        }

        protected internal IUserStore<TUser> Store { get; set; }

        public IIdentityMessageService SmsService { get; set; }

        public TUser FindByName(string userName)
        {
            return Store.FindByName(userName);
        }

        private TUser FindExisting(string userId)
        {
            TUser user = Store.FindById(userId);
            if (user == null)
                throw new InvalidOperationException("UserId not found.");
            return user;
        }

        public bool IsEmailConfirmed(string userId)
        {
            return FindExisting(userId).EmailConfirmed;
        }

        public IdentityResult ConfirmEmail(string userId, string token)
        {
            return Store.FindById(userId) == null ? IdentityResult.Failed("UserId not found.") : IdentityResult.Failed("Invalid token.");
        }

        // A six-digit code for the user, the phone number and the current three minutes.
        public string GenerateChangePhoneNumberToken(string userId, string phoneNumber)
        {
            return PhoneToken(FindExisting(userId), phoneNumber, 0);
        }

        private static string PhoneToken(TUser user, string phoneNumber, int stepsBack)
        {
            long step = DateTime.UtcNow.Ticks / TimeSpan.FromMinutes(3).Ticks - stepsBack;
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(user.SecurityStamp + "|" + phoneNumber + "|" + step));
                return (BitConverter.ToUInt32(hash, 0) % 1000000).ToString("D6");
            }
        }

        // The code is good for its three minutes and the next three; a changed number gets a new security stamp, so a
        // code is used once. The number is kept where the store keeps the user (for the application's lifetime).
        public IdentityResult ChangePhoneNumber(string userId, string phoneNumber, string token)
        {
            TUser user = FindExisting(userId);
            if (token != PhoneToken(user, phoneNumber, 0) && token != PhoneToken(user, phoneNumber, 1))
                return IdentityResult.Failed("Invalid token.");
            user.PhoneNumber = phoneNumber;
            user.SecurityStamp = Guid.NewGuid().ToString();
            return IdentityResult.Success;
        }

        public ClaimsIdentity CreateIdentity(TUser user, string authenticationType)
        {
            ClaimsIdentity identity = new ClaimsIdentity(authenticationType, ClaimTypes.Name, ClaimTypes.Role);
            identity.AddClaim(new Claim(ClaimTypes.NameIdentifier, user.Id));
            identity.AddClaim(new Claim(ClaimTypes.Name, user.UserName ?? ""));
            return identity;
        }

        public void Dispose()
        {
            Store.Dispose();
        }
    }

    public class IdentityResult
    {
        public IdentityResult(params string[] errors)
        {
            Errors = errors ?? new string[0];
            Succeeded = Errors.Length == 0;
        }

        public bool Succeeded { get; private set; }

        public string[] Errors { get; private set; }

        public static IdentityResult Success
        {
            get { return new IdentityResult(); }
        }

        public static IdentityResult Failed(params string[] errors)
        {
            return new IdentityResult(errors);
        }
    }

    public class IdentityMessage
    {
        public string Destination { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    public interface IIdentityMessageService
    {
        Task SendAsync(IdentityMessage message);
    }

    public static class IdentityMessageServiceExtensions
    {
        public static void Send(this IIdentityMessageService service, IdentityMessage message)
        {
            service.SendAsync(message).GetAwaiter().GetResult();
        }
    }

    public static class DefaultAuthenticationTypes
    {
        public const string ApplicationCookie = "ApplicationCookie";
    }

    public static class IdentityExtensions
    {
        // The user's id claim; for a forms-authentication identity, which has none, the signed-in Membership user's key.
        public static string GetUserId(this IIdentity identity)
        {
            if (identity == null)
                throw new ArgumentNullException("identity");
            ClaimsIdentity claims = identity as ClaimsIdentity;
            Claim id = claims != null ? claims.FindFirst(ClaimTypes.NameIdentifier) : null;
            if (id != null)
                return id.Value;
            // a forms-authentication identity (the site signs in through Membership) carries only the name: its Membership key
            MembershipUser member = identity.IsAuthenticated ? Membership.GetUser(identity.Name, false) : null;
            return member != null ? member.ProviderUserKey.ToString() : null;
        }
    }

    // Microsoft.Owin.Host.SystemWeb declares this in namespace System.Web; here it sits in Microsoft.AspNet.Identity,
    // which every caller imports (ForgotPassword.aspx.cs does not import System.Web).
    public static class HttpContextExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContext context)
        {
            IOwinContext owin = context.Items[typeof(IOwinContext).FullName] as IOwinContext;
            if (owin == null)
                context.Items[typeof(IOwinContext).FullName] = owin = new OwinContext();
            return owin;
        }
    }
}
