// Stand-in for the company framework (NBlock.Core, NBlock.Core.Auth): the service contracts that
// P6Demo.Services implements, the signed-in user's context and the sign-in filter.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace NBlock.Core
{
    public interface IUserInfo
    {
        string UserId { get; set; }
        string UserName { get; set; }
        string OrgCode { get; set; }
        string OrgName { get; set; }
        string UnitCode { get; set; }
        string UnitName { get; set; }
    }

    public interface IUserService
    {
        IUserInfo GetUserInfo(string userId);
        bool HasRight(string userId, string privilegeId);
        bool IsInRole(string userId, string roleCode);
        /// <summary>The user's Id when the password matches, else an empty string.</summary>
        string ValidUser(string userCode, string password);
    }

    public interface IPrivilege
    {
        string Id { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string ParentId { get; set; }
        string ParentCode { get; set; }
        string Url { get; set; }
    }

    public interface IPrivilegeService
    {
        IList<IPrivilege> GetMenuPrivileges();
    }

    public interface IEnumService
    {
        IList<SelectListItem> GetEnumDataSource(string enumKey);
        string GetEnumText(string enumKey, string value);
        string GetEnumValue(string enumKey, string text);
    }

    /// <summary>
    /// The signed-in user: the forms-authenticated name is the user's Id (Home/Login sets it so).
    /// </summary>
    public class nbUserContext
    {
        public static nbUserContext Current
        {
            get { return new nbUserContext(); }
        }

        private static string UserId
        {
            get
            {
                var context = HttpContext.Current;
                return context == null || context.User == null ? null : context.User.Identity.Name;
            }
        }

        private static IUserService Service
        {
            get { return DependencyResolver.Current.GetService<IUserService>(); }
        }

        public IUserInfo CurrentUser
        {
            get { return string.IsNullOrEmpty(UserId) ? null : Service.GetUserInfo(UserId); }
        }

        public bool HasRight(string privilegeId)
        {
            return !string.IsNullOrEmpty(UserId) && Service.HasRight(UserId, privilegeId);
        }
    }
}

namespace NBlock.Core.Auth
{
    /// <summary>
    /// Every action needs a signed-in user, except the login URL (GET and POST).
    /// </summary>
    public class nbAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            var loginUrl = FormsAuthentication.LoginUrl;
            if (loginUrl.StartsWith("~")) loginUrl = VirtualPathUtility.ToAbsolute(loginUrl);
            if (string.Equals(filterContext.HttpContext.Request.Path, loginUrl, StringComparison.OrdinalIgnoreCase)) return;
            base.OnAuthorization(filterContext);
        }
    }
}
