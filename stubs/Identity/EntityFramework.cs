// Stand-in for Microsoft.AspNet.Identity.EntityFramework (ASP.NET Identity, not served by any registry): IdentityUser,
// the base of synoro's ApplicationUser, and UserStore<TUser> over the site's Membership users instead of a database of
// its own.
using System;
using System.Collections.Concurrent;
using System.Web.Security;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUser
    {
        public IdentityUser()
        {
            Id = Guid.NewGuid().ToString();
            SecurityStamp = Guid.NewGuid().ToString();
        }

        public string Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public bool EmailConfirmed { get; set; }
        public string PhoneNumber { get; set; }
        public string SecurityStamp { get; set; }
    }

    // The users the sign-in service knows are the site's own, where the site signs in (System.Web.Security.Membership):
    // a user is found by its Membership key (Id) or name, and its e-mail counts as confirmed when Membership approved it.
    // What Membership has no column for (the security stamp) is kept in memory for the application's lifetime.
    public class UserStore<TUser> : IUserStore<TUser> where TUser : IdentityUser, new()
    {
        private static readonly ConcurrentDictionary<string, TUser> Users = new ConcurrentDictionary<string, TUser>();

        public TUser FindById(string userId)
        {
            Guid key;
            return Guid.TryParse(userId, out key) ? Known(Membership.GetUser(key, false)) : null;
        }

        public TUser FindByName(string userName)
        {
            return string.IsNullOrEmpty(userName) ? null : Known(Membership.GetUser(userName, false));
        }

        private static TUser Known(MembershipUser member)
        {
            if (member == null)
                return null;
            TUser user = Users.GetOrAdd(member.ProviderUserKey.ToString(), id => new TUser { Id = id });
            user.UserName = member.UserName;
            user.Email = member.Email;
            user.EmailConfirmed = member.IsApproved;
            return user;
        }

        public void Dispose()
        {
        }
    }
}
