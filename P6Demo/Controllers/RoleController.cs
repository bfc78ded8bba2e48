/*
 * MVC controller for roles that works alongside grid views. Its GET actions render views, and its
 * POST actions return JSON acknowledged with AjaxMessage.Successful. Role records are edited,
 * deleted and paged through the role repository, and a role code can be derived from a typed name.
 * Membership is written as UserRole rows but listed through UserRoleRelation. Privileges are
 * stored as Permission rows tagged with MasterType "Role" and the role's Id as MasterValue. Each
 * privilege save replaces the role's whole permission set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using P6Demo.Models;
using NBlock.Components.Excel;
using NBlock.MVCControl;
using NBlock.Core;
using NBlock.Core.ORM;
using P6Demo.Services;

namespace P6Demo.Controllers
{
    public class RoleController : Controller
    {
        private readonly IP6DemoRepository<Role> roleRepository;
        private readonly IP6DemoRepository<UserInfo> userRepository;
        private readonly IP6DemoRepository<UserRole> userRoleRepository;
        /// <summary>
        /// Only read, to fill the role's user grid. Membership changes go through
        /// userRoleRepository instead.
        /// </summary>
        private readonly IP6DemoRepository<UserRoleRelation> userRoleRelationRepository;
        private readonly IP6DemoRepository<Permission> permissionRepository;
        private readonly IP6DemoRepository<Privilege> privilegeRepository;
        private readonly PrivilegeService privilegeService;

        public RoleController(IP6DemoRepository<Role> roleRepository
            , IP6DemoRepository<UserRoleRelation> userRoleRelationRepository
            , IP6DemoRepository<UserRole> userRoleRepository
            , IP6DemoRepository<UserInfo> userRepository
            , IP6DemoRepository<Permission> permissionRepository
            , IP6DemoRepository<Privilege> privilegeRepository
            , PrivilegeService privilegeService)
        {
            this.roleRepository = roleRepository;
            this.userRoleRelationRepository = userRoleRelationRepository;
            this.userRoleRepository = userRoleRepository;
            this.userRepository = userRepository;
            this.permissionRepository = permissionRepository;
            this.privilegeRepository = privilegeRepository;
            this.privilegeService = privilegeService;
        }
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Edit(String Id)
        {
            // An Id that matches nothing yields a blank Role. SeqNo falls back to 9999 only when
            // it is null, so an existing order value is kept.
            var model = roleRepository.Find(Id) ?? new Role();
            model.SeqNo = model.SeqNo ?? 9999;
            return View(model);
        }

        [HttpPost]
        public JsonResult Save(String Id)
        {
            // The same action handles create and edit. The found or new role receives the posted
            // form values through TryUpdateModel before Save.
            var model = roleRepository.Find(Id) ?? new Role();
            TryUpdateModel(model);
            roleRepository.Save(model);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult Delete(String Id)
        {
            roleRepository.Delete(Id);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult DeleteAll(String Ids)
        {
            // Ids is a comma-separated list. For example, "a,b" becomes ["a","b"] and deletes the
            // roles whose Id is a or b.
            var items = Ids.Split(',');
            roleRepository.DeleteAll(d => items.Contains(d.Id));
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult List(nbPageInfo pager, nbSearchCondition where)
        {
            var pageable = roleRepository.GetPageable(pager, where);
            var data = pager.ToGridData(pageable);
            return Json(data);
        }

        [HttpPost]
        public JsonResult GetRoleCode(String name)
        {
            String roleCode = String.Empty;

            // A null, empty or whitespace name returns an empty code without calling the
            // converter.
            if (!String.IsNullOrWhiteSpace(name))
            {
                roleCode = HZ2PY.GetFirstPY(name);
            }

            return Json(AjaxMessage.Successful.SetData(roleCode));
        }

        #region Role Users

        public ActionResult RoleUser(String roleId)
        {
            ViewBag.RoleId = roleId;
            return View();
        }

        [HttpPost]
        public JsonResult RoleUser(String roleId, nbPageInfo pager, nbSearchCondition where)
        {
            // The role filter is applied together with the grid's own search condition, so
            // searches stay within this role's users.
            var pageable = userRoleRelationRepository.GetPageable(pager, u => u.RoleId == roleId, where);
            return Json(pager.ToGridData(pageable));
        }

        public ActionResult SetRoleUser(String roleId)
        {
            ViewBag.RoleId = roleId;
            return View();
        }

        [HttpPost]
        public JsonResult AddRoleUser(String roleId, String userids)
        {
            var role = roleRepository.Find(roleId);

            // An unknown roleId inserts nothing but still reports success.
            if (role != null)
            {
                // Only ids that match existing users produce rows. Each row copies the role's
                // RoleCode and the user's UserCode and gets a new GUID string as its Id.
                var ids = userids.Split(',');
                var users = userRepository.FindAll(u => ids.Contains(u.Id));
                foreach (var user in users)
                {
                    userRoleRepository.Insert(new UserRole() { Id = Guid.NewGuid().ToString(), RoleId = role.Id, RoleCode = role.RoleCode, UserId = user.Id, UserCode = user.UserCode });
                }
            }

            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult RemoveRoleUser(String Id)
        {
            // Id is the membership row's Id, not a user Id, so only that one link is removed.
            userRoleRepository.Delete(Id);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult RemoveRoleUsers(String Ids)
        {
            var items = Ids.Split(',');
            userRoleRepository.DeleteAll(u => items.Contains(u.Id));
            return Json(AjaxMessage.Successful);
        }

        #endregion

        #region Role privilege

        public ActionResult RolePrivilege(String roleId)
        {
            ViewBag.RoleId = roleId;
            return View();
        }

        [HttpPost]
        public JsonResult SetRolePrivilege(String roleId, String ids)
        {
            var role = roleRepository.Find(roleId);

            if (role != null)
            {
                // Existing role permissions are cleared first so the posted list becomes the
                // complete set. A null ids turns into an empty string, which Split returns as one
                // empty item, so unless a privilege has an empty Id, nothing is re-inserted and
                // the role is left with no permissions.
                permissionRepository.DeleteAll(p => p.MasterValue == roleId && p.MasterType == "Role");
                var items = (ids ?? string.Empty).Split(',');
                var privileges = privilegeRepository.FindAll(r => items.Contains(r.Id));

                foreach (var item in privileges)
                {
                    // Each selected privilege becomes a "Permit" permission carrying its code and
                    // type alongside the role Id.
                    permissionRepository.Insert(new Permission() { 
                        Id = Guid.NewGuid().ToString(),
                        MasterValue = role.Id,
                        MasterType = "Role",
                        PrivilegeId = item.Id,
                        PrivilegeCode = item.PrivilegeCode,
                        PrivilegeType = item.PrivilegeType,
                        Operation = "Permit"
                    });
                }
            }

            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult GetRolePrivileges(String roleId, String Id)
        {
            // The role's permissions are loaded into a list once. Then the privileges under the
            // requested parent Id, together with those permissions, are passed to the service,
            // which builds the subtree returned to the view.
            var permissions = permissionRepository.FindAll(p => p.MasterValue == roleId && p.MasterType == "Role").ToList();
            var privileges = privilegeService.GetPrivilegesByParentId(Id);
            var data = privilegeService.GetSubPrivilegeTree(Id, privileges, permissions);

            return Json(data);
        }

        #endregion
    }
}
