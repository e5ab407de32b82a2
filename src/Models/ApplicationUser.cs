/*
 * Extends the Identity user so that sign-in code can turn it into a claims identity for the
 * application cookie. It also offers a Task-returning variant that does the same work.
 */
namespace synoro.Models
{
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using System.Security.Claims;
    using System.Threading.Tasks;

    public class ApplicationUser : IdentityUser
    {
        public ClaimsIdentity GenerateUserIdentity(ApplicationUserManager manager)
        {
            var userIdentity = manager.CreateIdentity(this, DefaultAuthenticationTypes.ApplicationCookie);
            return userIdentity;
        }

        public Task<ClaimsIdentity> GenerateUserIdentityAsync(ApplicationUserManager manager)
        {
            // Runs the identity creation synchronously and wraps the result in a completed task,
            // so an exception is thrown to the caller directly rather than inside the task.
            return Task.FromResult(GenerateUserIdentity(manager));
        }
    }
}
