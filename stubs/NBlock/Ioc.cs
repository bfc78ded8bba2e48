// Stand-in for the company framework's container helpers (NBlock.Core.Ioc): registration on the
// Ninject kernel, and the MVC dependency resolver over that kernel.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using Ninject;

namespace NBlock.Core.Ioc
{
    public enum IocScope
    {
        /// <summary>A new instance each time.</summary>
        Transient,
        /// <summary>One instance per web request (per thread outside a request).</summary>
        Request
    }

    public static class IocExtensions
    {
        /// <summary>The context type registered for each connection name.</summary>
        internal static readonly Dictionary<string, Type> ContextTypes = new Dictionary<string, Type>();

        private static Func<object> ScopeOf(IocScope scope)
        {
            if (scope == IocScope.Request) return () => (object)HttpContext.Current ?? Thread.CurrentThread;
            return null;
        }

        public static void RegisterService<TService, TImpl>(this IDependencyResolver resolver, IKernel kernel, IocScope scope)
            where TImpl : TService
        {
            resolver.RegisterService(kernel, typeof(TService), typeof(TImpl), scope);
        }

        public static void RegisterService(this IDependencyResolver resolver, IKernel kernel, Type serviceType, Type implType, IocScope scope)
        {
            kernel.Bind(serviceType, implType, ScopeOf(scope));
        }

        public static void RegisterDbContext<TContext>(this IDependencyResolver resolver, IKernel kernel, string connectionName, IocScope scope)
            where TContext : DbContext
        {
            ContextTypes[connectionName] = typeof(TContext);
            kernel.Bind(typeof(TContext), typeof(TContext), ScopeOf(scope));
        }
    }

    /// <summary>Resolves MVC's services through the kernel; null for what it cannot build.</summary>
    public class NinjectDependencyResolver : IDependencyResolver
    {
        private readonly IKernel kernel;

        public NinjectDependencyResolver(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public object GetService(Type serviceType)
        {
            return kernel.TryGet(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            var service = kernel.TryGet(serviceType);
            return service == null ? new object[0] : new[] { service };
        }
    }
}
