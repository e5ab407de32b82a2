// Stand-in for Microsoft.AspNet.Identity.EntityFramework (ASP.NET Identity, not served by any registry): IdentityUser,
// the base of synoro's ApplicationUser, and UserStore<TUser>, kept in memory for the application's lifetime instead
// of in a database.
using System;
using System.Collections.Concurrent;
using System.Linq;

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

    public class UserStore<TUser> : IUserStore<TUser> where TUser : IdentityUser
    {
        private static readonly ConcurrentDictionary<string, TUser> Users = new ConcurrentDictionary<string, TUser>();

        public void Create(TUser user)
        {
            Users[user.Id] = user;
        }

        public TUser FindById(string userId)
        {
            TUser user;
            return userId != null && Users.TryGetValue(userId, out user) ? user : null;
        }

        public TUser FindByName(string userName)
        {
            return Users.Values.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        public void Dispose()
        {
        }
    }
}
