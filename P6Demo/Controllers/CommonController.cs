/*
 * Backs a user-picker page. OrgUserTree returns JSON tree nodes that OrgService builds from the
 * child organizations and users under a node. QueryUser returns users whose code or name contains
 * the keyword.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using NBlock.Core;
using NBlock.MVCControl;
using P6Demo.Services;
using NBlock.Core.ORM;

namespace P6Demo.Controllers
{
  public class CommonController : Controller
  {
    private readonly OrgService orgService;
    private readonly UserService userService;

    public CommonController(OrgService orgService, UserService userService)
    {
      this.orgService = orgService;
      this.userService = userService;
    }

    public ActionResult ChooseUser()
    {
      return View();
    }

    /// <summary>
    /// json异步加载访问路径（节点的信息，包括id,value,text）
    /// </summary>
    /// <returns></returns>
    [HttpPost]
    public JsonResult OrgUserTree(string Id)
    {
      var orgs = orgService.GetOrgsByParentId(Id);
      var users = userService.GetUsersByFullOrgId(Id);

      //根节点设置为组织机构的根节点
      var treeNodes = orgService.GetSubOrgAndUserTree(Id, orgs, users);

      return Json(treeNodes);
    }

    [HttpPost]
    public JsonResult QueryUser(string keywords)
    {
      // Reads the repository directly through userService.userRepo. The two Contains tests are
      // joined with OR, so a match on either field is enough. Results are sorted by SeqNo before
      // serialization.
      var users = userService.userRepo.FindAll(p=>p.UserCode.Contains(keywords) || p.UserName.Contains(keywords)).OrderBy(u=>u.SeqNo).ToList();
      return Json(users);
    }
  }
}
