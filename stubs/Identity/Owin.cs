// Stand-in for OWIN (Owin, Microsoft.Owin, Microsoft.Owin.Security) and Microsoft.AspNet.Identity.Owin (packages not
// served by any registry): the per-request OWIN context the pages reach through Context.GetOwinContext(), its
// Authentication (sign-out) and GetUserManager<T>(). No OWIN middleware runs here: the site signs in with forms
// authentication, so there is no OWIN cookie to remove on sign-out.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.Owin;
using Microsoft.Owin.Security;

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
    }
}

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IAuthenticationManager Authentication { get; }
        T Get<T>(string key);
        IOwinContext Set<T>(string key, T value);
    }

    public class OwinContext : IOwinContext
    {
        private readonly Dictionary<string, object> _environment = new Dictionary<string, object>();
        private readonly IAuthenticationManager _authentication = new AuthenticationManager();

        public IAuthenticationManager Authentication
        {
            get { return _authentication; }
        }

        public T Get<T>(string key)
        {
            object value;
            return _environment.TryGetValue(key, out value) ? (T)value : default(T);
        }

        public IOwinContext Set<T>(string key, T value)
        {
            _environment[key] = value;
            return this;
        }
    }
}

namespace Microsoft.Owin.Security
{
    public interface IAuthenticationManager
    {
        void SignOut(params string[] authenticationTypes);
    }

    public class AuthenticationManager : IAuthenticationManager
    {
        public void SignOut(params string[] authenticationTypes)
        {
        }
    }
}

namespace Microsoft.AspNet.Identity.Owin
{
    public static class OwinContextExtensions
    {
        // The manager set on the context for this request. With none set (no OWIN startup runs here) one is made, as the
        // startup of the project template does: on the in-memory UserStore when its constructor takes a user store,
        // else with its parameterless constructor. It is kept for the request.
        public static TManager GetUserManager<TManager>(this IOwinContext context)
        {
            string key = typeof(TManager).AssemblyQualifiedName;
            TManager manager = context.Get<TManager>(key);
            if (manager == null)
            {
                foreach (ConstructorInfo constructor in typeof(TManager).GetConstructors())
                {
                    ParameterInfo[] parameters = constructor.GetParameters();
                    Type store = parameters.Length == 1 ? parameters[0].ParameterType : null;
                    if (store != null && store.IsGenericType && store.GetGenericTypeDefinition() == typeof(IUserStore<>))
                        manager = (TManager)constructor.Invoke(new[] { Activator.CreateInstance(typeof(UserStore<>).MakeGenericType(store.GetGenericArguments())) });
                }
                if (manager == null)
                    manager = (TManager)Activator.CreateInstance(typeof(TManager));
                context.Set(key, manager);
            }
            return manager;
        }
    }
}
