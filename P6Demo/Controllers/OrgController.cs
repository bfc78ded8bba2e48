/*
 * Exposes organization maintenance as MVC actions: edit and save, single or comma-list delete,
 * paged child listing, lazy-loaded tree nodes and code checks, all through the organization
 * repository and OrgService. It also pages users by their exact OrgId. Sync regenerates OrgCode
 * values: it loads organizations once, then walks them depth-first, committing each update before
 * descending.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections.Generic;
using NBlock.Core;
using NBlock.Core.ORM;
using NBlock.Core.Auth;
using NBlock.MVCControl;
using NBlock.MVCControl.Filters;
using P6Demo.Models;
using P6Demo.Services;
using System.Linq.Expressions;

namespace P6Demo.Controllers
{
  public class OrgController : Controller
  {
    OrgService _OrgService;
    IP6DemoRepository<Organization> _Repo;
    IP6DemoRepository<UserInfo> _RepoUser;

    public OrgController(IP6DemoRepository<Organization> repo, OrgService orgService, IP6DemoRepository<UserInfo> repoUser)
    {
      _Repo = repo;
      _OrgService = orgService;
      _RepoUser = repoUser;
    }

    //
    // GET: /Org/
    public ActionResult Index()
    {
      // The organization with the shortest FullPath becomes the default node. For example, lengths
      // 3, 7 and 7 pick the 3. Ties keep the repository's order, and with no organizations the
      // value is null.
      ViewBag.DefaultNodeid = _Repo.FindAll(null, true)
                                     .OrderBy(o => o.FullPath.Length).Select(o => o.Id).FirstOrDefault(); //根节点组织的ParentID=""，与显示出来的结果是一致的。
      return View();
    }

    //
    // GET: /Org/Edit/5

    public ActionResult Edit(string Id, string parentId)
    {
      Organization m = _OrgService.GetOrg(Id, parentId);
      return View(m);
    }

    //
    // POST: /Org/Save/5
    [HttpPost]
    public JsonResult Save(string Id)
    {
      // When Find yields null, a new Organization is created. TryUpdateModel then overwrites its
      // fields from the posted form before SaveOrg sees it.
      Organization m = _Repo.Find(Id, false) ?? new Organization();
      TryUpdateModel<Organization>(m);

      _OrgService.SaveOrg(m);
      return Json(AjaxMessage.Successful);
    }

    //
    // POST: /Org/Delete/5
    [HttpPost]
    public JsonResult Delete(string Id)
    {
      _Repo.Delete(Id);
      return Json(AjaxMessage.Successful);
    }

    [HttpPost]
    public JsonResult DeleteAll(string Ids)
    {
      // Ids is a comma list, so "a,b" gives two items and "" gives one empty item. All matching
      // rows are removed in one DeleteAll call.
      string[] items = Ids.Split(',');
      _Repo.DeleteAll(d => items.Contains(d.Id));
      return Json(AjaxMessage.Successful);
    }

    [HttpPost]
    public JsonResult List(string parentId, nbPageInfo pager, nbSearchCondition where)
    {
      // Only direct children whose ParentId equals parentId exactly are paged. The grid's search
      // conditions are applied on top of that.
      Pageable<Organization> pageObj = _Repo.GetPageable(pager,
          o => o.ParentId == parentId,
          where);
      return Json(pager.ToGridData(pageObj));
    }

    /// <summary>
    /// json异步加载访问路径（节点的信息，包括id,value,text）
    /// </summary>
    /// <returns></returns>
    [HttpPost]
    public JsonResult Tree(string Id)
    {
      IList<Organization> orgs = _OrgService.GetOrgsByParentId(Id);
      //根节点设置为组织机构的根节点
      List<JsonTreeNode> treeNodes = _OrgService.GetSubOrgTree(Id, orgs);
      
      return Json(treeNodes);
    }

    public JsonResult ValidOrgCode(string Id, string OrgCode)
    {
      // AllowGet is needed because this action is not limited to POST, and MVC refuses to return
      // JSON to a GET without it.
      bool isValidCode = _OrgService.IsValidCode(Id, OrgCode);
      return Json(isValidCode, JsonRequestBehavior.AllowGet);
    }
    
    /// <summary>
    /// 获取默认组织机构代码
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    [HttpPost]
    public JsonResult GetFirstPY(string name)
    {
      string orgCode=String.Empty;
      // A null or whitespace-only name skips conversion, so the response carries an empty code.
      if (!string.IsNullOrWhiteSpace(name))
      {
        orgCode = HZ2PY.GetFirstPY(name);
      }
      return Json(AjaxMessage.Successful.SetData(orgCode));
    }

    /// <summary>
    /// 查看组织人员
    /// </summary>
    /// <param name="orgId"></param>
    /// <returns></returns>
    public ActionResult OrgUser(string orgId)
    {
      ViewBag.OrgId = orgId;
      return View();
    }

    /// <summary>
    /// 用户列表数据查询
    /// </summary>
    /// <param name="orgId"></param>
    /// <param name="pager"></param>
    /// <param name="where"></param>
    /// <returns></returns>
    [HttpPost]
    public JsonResult OrgUser(string orgId, nbPageInfo pager, nbSearchCondition where)
    {
      // Matches OrgId exactly, so users of sub-organizations are not included.
      var pageable = _RepoUser.GetPageable(pager, u => u.OrgId == orgId, where);
      return Json(pager.ToGridData(pageable));
    }

    /// <summary>
    /// 设置用户机构
    /// </summary>
    public ActionResult SetOrg()
    {
      return View();
    }

    [HttpPost]
    public JsonResult OrgTree(string Id)
    {
      IList<Organization> orgs = _OrgService.GetOrgsByParentId(Id);

      //根节点设置为组织机构的根节点
      List<JsonTreeNode> treeNodes =_OrgService.GetSubOrgTree(Id,orgs);
      return Json(treeNodes);
    }

    /// <summary>
    /// 组织代码生成服务
    /// </summary>
    public ActionResult Sync(string parentId)
    {
      // A null parentId is mapped to empty so top-level organizations, whose ParentId is empty,
      // are matched.
      parentId = parentId ?? String.Empty;
       IList<Organization> orgs = _OrgService.GetOrgsByParentId(parentId);
      SyncSubOrg(parentId, orgs);
      return new ContentResult() { Content = "操作成功了！" };
    }
    /// <summary>
    /// Recurses only through organizations present in orgs, filtering that same list by ParentId at
    /// each level. Descendants absent from the list are never visited.
    /// </summary>
    void SyncSubOrg(string parentId, IList<Organization> orgs)
    {
      parentId = parentId ?? String.Empty;
      var subOrg = orgs.Where(o => o.ParentId == parentId);
      foreach (var org in subOrg)
      {
        org.OrgCode = HZ2PY.GetFirstPY(org.OrgName);
        // Counts other organizations whose code starts with the new code and appends that count.
        // For example, if "AB" and "AB1" already exist, the count is 2 and this one becomes "AB2".
        var length = _Repo.FindAll(o => o.OrgCode.StartsWith(org.OrgCode) && o.Id != org.Id).Count();
        if (length > 0) org.OrgCode += length.ToString();
        // Null parent fields are stored as empty strings before the update.
        org.ParentId = org.ParentId ?? String.Empty;
        org.ParentCode = org.ParentCode ?? String.Empty;
        org.ParentName = org.ParentName ?? String.Empty;
        _Repo.Update(org);
        // Committing per organization lets the prefix count for the next sibling or child include
        // codes written just before it.
        _Repo.Commit();
        SyncSubOrg(org.Id, orgs);
      }
    }

  }
}
