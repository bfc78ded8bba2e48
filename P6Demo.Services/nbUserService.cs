/*
 * Answers the framework's user questions against the demo repositories: user details, privilege
 * checks, role membership and login validation. Each method resolves its repositories from the MVC
 * DependencyResolver at call time instead of holding them. HasRight relies on GetPrivilegeIds to
 * widen one privilege into every privilege whose FullPath contains it. It then looks for a
 * matching role permission.
 */
using System;
using System.Linq;
using NBlock.Core;
using Ninject;
using NBlock.Core.ORM;
using P6Demo.Models;
using System.Web.Security;
using System.Web.Mvc;
using System.Configuration;

namespace P6Demo.Services
{
    public class nbUserService : NBlock.Core.IUserService
    {

        public NBlock.Core.IUserInfo GetUserInfo(string userId)
        {
            var userRepo = DependencyResolver.Current.GetService<IP6DemoRepository<UserInfo>>();
            var userInfo = userRepo.Find(userId, false);

            var orgRepo = DependencyResolver.Current.GetService<IP6DemoRepository<Organization>>();
            // UnitCode and UnitName stay null when the user's organization is not found. The whole
            // result is null when the user is not found.
            var org = userInfo != null ? orgRepo.Find(userInfo.OrgId, false) : null;

            if (userInfo != null)
            {
                return new nbUserInfo
                {
                    UserId = userInfo.Id,
                    UserName = userInfo.UserName,
                    OrgCode = userInfo.OrgId,
                    OrgName = userInfo.OrgName,
                    UnitCode = org != null ? org.UnitId : null,
                    UnitName = org != null ? org.UnitName : null
                };
            }

            return null;
        }

        public bool HasRight(string userId, string privilegeId)
        {
            //判断是否超级管理员
            string superUserId = ConfigurationManager.AppSettings["SuperAdminUserId"];
            // The check is skipped when the setting is missing or blank, and the Id comparison
            // ignores case.
            if (!string.IsNullOrWhiteSpace(superUserId) && superUserId.Equals(userId, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            var userRoleRepo = DependencyResolver.Current.GetService<IP6DemoRepository<UserRole>>();
            var roles = userRoleRepo.FindAll(u => u.UserId == userId, tracking: true).Select(u => u.RoleId).ToArray();

            string[] childIds = GetPrivilegeIds(privilegeId);

            var repo = DependencyResolver.Current.GetService<IP6DemoRepository<Permission>>();
            // A user with no roles gets an empty array and so never matches. Only permissions
            // whose MasterType is "Role" count.
            return repo.IsExist(p => roles.Contains(p.MasterValue) && p.MasterType == "Role" && childIds.Contains(p.PrivilegeId));

        }

        private string[] GetPrivilegeIds(string parentId)
        {

            // Loads every privilege into memory and filters there with a substring test on
            // FullPath.
            var privileges = DependencyResolver.Current
                .GetService<IP6DemoRepository<Privilege>>()
                .FindAll(tracking: true)
                .ToList();

            string[] privilegeIds = privileges.Where(p => p.FullPath.Contains(parentId))
                                               .Select(p => p.Id)
                                               .ToArray();

            return privilegeIds;
        }


        public bool IsInRole(string userId, string roleCode)
        {
            var userRoleRepo = DependencyResolver.Current.GetService<IP6DemoRepository<UserRole>>();
            return userRoleRepo.IsExist(u => u.UserId == userId && u.RoleCode == roleCode);
        }

        /// <summary>
        /// There are three outcomes: the user Id when the MD5 hash of password equals the stored
        /// Password, an empty string on a wrong password, and an exception when no user has this
        /// userCode.
        /// </summary>
        public string ValidUser(string userCode, string password)
        {
            var repository = DependencyResolver.Current.GetService<IP6DemoRepository<UserInfo>>();
            var exist = repository.Find(u => u.UserCode == userCode);
            if (exist != null)
            {
                if (exist.Password == FormsAuthentication.HashPasswordForStoringInConfigFile(password, "md5"))
                {
                    return exist.Id;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                throw new Exception("用户名不存在!");
            }
        }
    }
}
