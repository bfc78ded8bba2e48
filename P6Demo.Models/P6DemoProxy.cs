/*
 * Wires the data layer for the P6Demo connection. A Ninject module registers the DbContext and the
 * open generic repository with request scope. The context and the repository both pass the same
 * connection name to their base classes, and the context builds its model through
 * ModelConfig.ModelCreating.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using System.Web;
using NBlock.Core.ORM;
using NBlock.Core.ORM.EF;
using NBlock.Core.Ioc;
using System.Web.Mvc;

namespace P6Demo.Models
{
    public class RegisterService : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// The repository registration is open generic, so any IP6DemoRepository&lt;T&gt; resolves
        /// to P6DemoRepository&lt;T&gt;, also once per request.
        /// </summary>
        public override void Load()
        {
            // P6Demo DbContext
            // 在一个http请求范围内，仅产生一个上下文对象实例
            DependencyResolver.Current.RegisterDbContext<P6DemoDbContext>
                (Kernel, P6DemoConstant.CONN_NAME_P6Demo, IocScope.Request);
                
            // Register repository    
            DependencyResolver.Current.RegisterService(Kernel, typeof(IP6DemoRepository<>),
                    typeof(P6DemoRepository<>), IocScope.Request);
                
        }
    }


    public class P6DemoConstant
    {
        /// <summary>
        /// This one name is shared by the registration, the context and the repository, so changing
        /// it changes all three together.
        /// </summary>
        public const string CONN_NAME_P6Demo = "P6Demo";
    }

    public class P6DemoDbContext : DbContextBase
    {
        public P6DemoDbContext()
            : base(P6DemoConstant.CONN_NAME_P6Demo)
        {
        }

        /// <summary>
        /// Model building is handed entirely to ModelConfig.ModelCreating, and base.OnModelCreating
        /// is not called.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Custom Mappings
            ModelConfig.ModelCreating(modelBuilder);
        }
    }

    /// <summary>
    /// T is constrained to reference types, as EF entity sets require.
    /// </summary>
    public class P6DemoRepository<T> : EFRepository<T>, IP6DemoRepository<T> where T : class
    {
        public P6DemoRepository()
            : base(P6DemoConstant.CONN_NAME_P6Demo)
        {
        }


    }

    /// <summary>
    /// Repository of the P6Demo connection, as the services and controllers ask for it.
    /// </summary>
    public interface IP6DemoRepository<T> : IRepository<T> where T : class
    {
    }

}
