/*
 * Starts the web application by registering areas, global filters, the default route and the
 * dependency container. RegisterDependencies runs last. It sets MVC's resolver to a Ninject
 * kernel, so controllers receive their repositories, services and Excel importer through their
 * constructors.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

using NBlock.Core;
using NBlock.Core.ORM;
using NBlock.MVCControl.Filters;
using NBlock.Components.Excel;
using NBlock.Core.Auth;
using NBlock.MVCControl;
using NBlock.Core.Ioc;
using Ninject;

using P6Demo.Models;
using P6Demo.Services;

namespace P6Demo
{
  // 注意: 有关启用 IIS6 或 IIS7 经典模式的说明，
  // 请访问 http://go.microsoft.com/?LinkId=9394801

  public class MvcApplication : System.Web.HttpApplication
  {
    public static void RegisterGlobalFilters(GlobalFilterCollection filters)
    {
      // Added globally, so every action passes through these filters without per-action
      // attributes.
      filters.Add(new HandleErrorAttribute());
      filters.Add(new nbAuthorizeAttribute());
      filters.Add(new AjaxExceptionAttribute());
      filters.Add(new DBCommitAttribute());
    }

    public static void RegisterRoutes(RouteCollection routes)
    {
      routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

      // For example, "/User/Edit/5" maps to UserController.Edit with id "5". An empty path falls
      // back to Home/Index.
      routes.MapRoute(
          "Default", // 路由名称
          "{controller}/{action}/{id}", // 带有参数的 URL
          new { controller = "Home", action = "Index", id = UrlParameter.Optional } // 参数默认值
      );
    }

    protected void Application_Start()
    {
      AreaRegistration.RegisterAllAreas();
      RegisterGlobalFilters(GlobalFilters.Filters);
      RegisterRoutes(RouteTable.Routes);
      RegisterDependencies();
    }

    /// <summary>
    /// The container: both RegisterService modules, the Excel importer, and MVC's resolver over it.
    /// </summary>
    public static IKernel RegisterDependencies()
    {
      // Both modules share the name RegisterService, so each is written with its full namespace.
      IKernel kernel = new StandardKernel(new P6Demo.Models.RegisterService(), new P6Demo.Services.RegisterService());
      // The importer is transient, so each resolution gets a new ExcelImporter.
      DependencyResolver.Current.RegisterService<IExcelImporter, ExcelImporter>(kernel, IocScope.Transient);
      // Must follow the registrations so the resolver wraps a fully configured kernel.
      DependencyResolver.SetResolver(new NinjectDependencyResolver(kernel));
      return kernel;
    }
  }
}
