/*
 * Admin endpoints for the privilege hierarchy, mostly answering JSON. Reads, deletes and paging go
 * straight to the repository, while loading for edit, saving and tree building go through
 * PrivilegeService. Privileges are linked by ParentId, so listing and tree views are both scoped
 * to one parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using P6Demo.Models;
using NBlock.MVCControl;
using NBlock.Core.ORM;
using P6Demo.Services;
namespace P6Demo.Controllers
{
    public class PrivilegeController : Controller
    {
        private readonly PrivilegeService privilegeService;
        private readonly IP6DemoRepository<Privilege> privilegeRepository;

        public PrivilegeController(PrivilegeService privilegeService, IP6DemoRepository<Privilege> privilegeRepository)
        {
            this.privilegeService = privilegeService;
            this.privilegeRepository = privilegeRepository;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Edit(string Id, string parentId)
        {
            var model = privilegeService.GetPrivilege(Id, parentId);
            return View(model);
        }


        [HttpPost]
        public JsonResult Save(string Id)
        {
            // Updates the stored privilege when the Id exists, otherwise starts a new one.
            // TryUpdateModel then copies posted form values onto it before the service saves it.
            var originalModel = privilegeRepository.Find(Id) ?? new Privilege();
            TryUpdateModel(originalModel);
            privilegeService.SavePrivilege(originalModel);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult Delete(string Id)
        {
            privilegeRepository.Delete(Id);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult DeleteAll(string Ids)
        {
            // Ids is a comma-separated list such as "a,b,c", and every privilege whose Id matches
            // one item is deleted.
            var items = Ids.Split(',');
            privilegeRepository.DeleteAll(d => items.Contains(d.Id));
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult List(string parentId, nbPageInfo pager, nbSearchCondition where)
        {
            // Only children of parentId are paged, further filtered by the posted search
            // conditions; pager then shapes the page into grid data.
            var result = privilegeRepository.GetPageable(pager, a => a.ParentId == parentId, where);
            var data = pager.ToGridData(result);
            return Json(data);
        }


        [HttpPost]
        public JsonResult Tree(string Id)
        {
            var data = privilegeService.GetPrivilegesByParentId(Id);
            return Json(privilegeService.GetSubPrivilegeTree(Id, data));
        }

    }
}
