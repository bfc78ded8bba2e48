/*
 * Provides user maintenance actions: edit and save through UserService, deletes and locking
 * through the user repository, paged listing, an organization tree for filtering, code helpers,
 * and Excel import. List and OrgTree work as a pair. The extra root node OrgTree adds has an empty
 * id, and an empty orgId makes List drop its organization filter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Linq.Expressions;
using NBlock.Core;
using NBlock.Core.ORM;
using NBlock.Core.Auth;
using NBlock.Components.Excel;
using NBlock.MVCControl;
using NBlock.MVCControl.Filters;
using P6Demo.Models;
using P6Demo.Services;

namespace P6Demo.Controllers
{
  public class UserController : Controller
  {
    UserService _UserService;
    OrgService _OrgService;
    IP6DemoRepository<UserInfo> _Repo;
    private IExcelImporter excelImporter;

    public UserController(IP6DemoRepository<UserInfo> repo, UserService userService, OrgService orgService,
      IExcelImporter excelImporter)
    {
      _UserService = userService;
      _OrgService = orgService;
      _Repo = repo;
      this.excelImporter = excelImporter;
    }

    //
    // GET: /User/
    public ActionResult Index()
    {
      return View();
    }

    //
    // GET: /User/Edit/5

    public ActionResult Edit(string Id, string orgId)
    {
      UserInfo m = _UserService.GetUserInfo(Id, orgId);
      return View(m);
    }

    //
    // POST: /User/Save/5
    [HttpPost]
    public JsonResult Save(string Id)
    {
      // A null Find result yields a new UserInfo. The posted form is bound onto it before SaveUser
      // runs.
      UserInfo m = _Repo.Find(Id, false) ?? new UserInfo();
      TryUpdateModel<UserInfo>(m);
      _UserService.SaveUser(m);
      return Json(AjaxMessage.Successful);
    }

    //
    // POST: /User/Delete/5
    [HttpPost]
    public JsonResult Delete(string Id)
    {
      _Repo.Delete(Id);
      return Json(AjaxMessage.Successful);
    }

    [HttpPost]
    public JsonResult DeleteAll(string Ids)
    {
      // "a,b" yields two ids and "" one empty id. All are deleted in a single call.
      string[] items = Ids.Split(',');
      
      _Repo.DeleteAll(d => items.Contains(d.Id));
      
      return Json(AjaxMessage.Successful);
    }

    /// <summary>
    /// 根据页面查询条件查询并序列化成为grid结构所需的数据
    /// </summary>
    /// <param name="orgId"></param>
    /// <param name="pager"></param>
    /// <param name="where"></param>
    /// <returns></returns>
    [HttpPost]
    public JsonResult List(string orgId, nbPageInfo pager, nbSearchCondition where)
    {
      // With a null or empty orgId the filter stays null and the page covers all users. Otherwise
      // only users with that exact OrgId are listed.
      Expression<Func<UserInfo, bool>> func = null;
      if (!string.IsNullOrEmpty(orgId))
      {
        func = u => u.OrgId == orgId;
      }
      var  pageObj = _Repo.GetPageable(pager, func, where);

      return Json(pager.ToGridData(pageObj));
    }

    [HttpPost]
    public JsonResult OrgTree(string Id)
    {
      var orgs = _OrgService.GetOrgsByParentId(Id);

      //根节点设置为组织机构的根节点
      var treeNodes = _OrgService.GetSubOrgTree(Id,orgs);

      // Only the first, parameterless load adds the "all users" node, appended after the
      // organization nodes. Its empty id makes List return every user.
      if (Id == null)
      {
        var rootNode = new JsonTreeNode();
        rootNode.id = "";
        rootNode.text = "所有用户";
        rootNode.value = "";
        treeNodes.Add(rootNode);
      }
      return Json(treeNodes);
    }

    public JsonResult ValidUserCode(string Id, string UserCode)
    {
      var isValidCode = _UserService.IsValidCode(Id, UserCode);
      // AllowGet is required because this action also answers GET requests.
      return Json(isValidCode, JsonRequestBehavior.AllowGet);
    }

    /// <summary>
    /// 获得默认人员帐号
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    [HttpPost]
    public JsonResult GetDefaultUserCode(string name)
    {
      string userCode = String.Empty;
      // A null or whitespace name returns an empty account code.
      if (!string.IsNullOrWhiteSpace(name))
      {
        userCode = HZ2PY.ConvertPY(name);
      }
      return Json(AjaxMessage.Successful.SetData(userCode));
    }

    /// <summary>
    /// 锁定账号
    /// </summary>
    /// <param name="Id"></param>
    [HttpPost]
    public JsonResult SetUserState(string Id)
    {
      var user=  _Repo.Find(Id,false);
      // An unknown Id changes nothing, yet still reports success.
      if (user != null)
      {
        user.AccountStateEnum=AccountState.Disabled;
       _Repo.Update(user);
      }
      return Json(AjaxMessage.Successful);
    }

    public ActionResult Import(string excelKey)
    {
      // The view receives the template URL for this excelKey. The key is passed on so the upload
      // posts back under it.
      ViewBag.TemplateUrl = excelImporter.GetExcelTemplateUrl(excelKey);
      ViewBag.ExcelKey = excelKey;
      return View();
    }

    [HttpPost]
    public FileUploadJsonResult Import(HttpPostedFileBase file, string ExcelKey, string UpdateMode)
    {
      // Only rows in RepeatData are processed. Each becomes a new UserInfo and goes through
      // SaveUser one at a time.
      ExcelData excelData = excelImporter.Import(file, ExcelKey);
      foreach (ImportRow row in excelData.RepeatData.Rows)
      {
        var user = row.ToEntity<UserInfo>(null);
        _UserService.SaveUser(user);
      }
      return new FileUploadJsonResult { Data = AjaxMessage.Successful };
    }
  }
}
