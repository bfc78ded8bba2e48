/*
 * Ninject module whose Load binds three service interfaces to their nb implementations in this
 * module's kernel through the MVC dependency resolver, using the default IocScope for each
 * binding.
 */
using System.Web.Mvc;
using Ninject.Modules;
using NBlock.Core.Ioc;
using NBlock.Core;
using P6Demo.Models;

namespace P6Demo.Services
{
    public class RegisterService : NinjectModule
    {
        public override void Load()
        {
            DependencyResolver.Current.RegisterService<IUserService, nbUserService>(this.Kernel, default(IocScope));
            DependencyResolver.Current.RegisterService<IPrivilegeService, nbPrivilegeService>(this.Kernel, default(IocScope));
            DependencyResolver.Current.RegisterService<IEnumService, nbEnumService>(this.Kernel, default(IocScope));
        }
    }
}
