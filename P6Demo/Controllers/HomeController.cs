/*
 * Serves sign-in, sign-out, the home page and a navigation menu script. Sign-in checks credentials
 * through the user service and, on success, issues a non-persistent forms-authentication cookie
 * that carries the user id. Menu turns the flat list of menu privileges into a nested tree,
 * keeping only entries the current user has rights to, and returns it as JavaScript assigning the
 * tree to a global variable. Index reads the signed-in user from the shared user context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using NBlock.Core;
using System.Web.Security;
using NBlock.MVCControl;
using System.Web.Script.Serialization;
namespace P6Demo.Controllers
{
    public class HomeController : Controller
    {        
        private readonly IUserService userService;
        private readonly IPrivilegeService privilegeService;

        public HomeController(IUserService userService, IPrivilegeService privilegeService)
        {
            this.userService = userService;
            this.privilegeService = privilegeService;
        }
        public ActionResult Login(string ReturnUrl)
        {
            // After sign-in the page redirects to ReturnUrl, or to the Index action when no
            // ReturnUrl was passed.
            ViewBag.RedirectUrl=string.IsNullOrEmpty(ReturnUrl)?Url.ActionLink<HomeController>(c=>c.Index()):ReturnUrl;
            return View();
        }

        [HttpPost]
        public JsonResult Login(string userCode, string password)
        {
            // ValidUser yields the user id, and an empty or null result means the credentials were
            // rejected.
            var userId = userService.ValidUser(userCode, password);
            if (!string.IsNullOrEmpty(userId))
            {
                // The cookie name is the user id rather than the user code, and false makes it a
                // session cookie.
                FormsAuthentication.SetAuthCookie(userId,false);
                return Json(AjaxMessage.Successful);
            }
            return Json(new AjaxMessage() { IsSuccess = false, Msg = "用户名或密码是否记错了，好好想想！" });
        }

        public ActionResult Logout()
        {
            Session.Abandon();
            // The session is abandoned and the auth cookie cleared before redirecting to the
            // configured login URL.
            FormsAuthentication.SignOut();
            return Redirect(FormsAuthentication.LoginUrl);
        }


        public ActionResult Index()
        {           
            ViewBag.UserName = nbUserContext.Current.CurrentUser.UserName;
            ViewBag.UserId = nbUserContext.Current.CurrentUser.UserId;
            return View();
        }

        public JavaScriptResult Menu()
        {
            var data = privilegeService.GetMenuPrivileges() as List<IPrivilege>;
            var menus = BuildSubTreeNode(data);

            var serializer = new JavaScriptSerializer();
            var builder = new StringBuilder();
            serializer.Serialize(menus, builder);
            // The result is a script like "var menudata=[...]" that a page can include to get the
            // tree.
            builder.Insert(0, "var menudata=");

            return JavaScript(builder.ToString());
        }

        /// <summary>
        /// Recursive. The default empty parentId selects root entries, and each accepted node
        /// recurses with its own Id. An entry the user lacks rights to is skipped along with its
        /// whole subtree.
        /// </summary>
        private List<JsonTreeNode> BuildSubTreeNode(List<IPrivilege> menus,string parentId="")
        {
            parentId = parentId ?? string.Empty;
            var childMenus = menus.Where(m => m.ParentId == parentId);
            var list = new List<JsonTreeNode>();

            foreach (var item in childMenus)
            {
                if(nbUserContext.Current.HasRight(item.Id))
                {
                    var node = new JsonTreeNode();
                    node.id = item.Code;
                    node.text = item.Name;
                    node.value = GetHttpPath(item.Url);
                    // Expands the first six visible siblings, since Count is 0 to 5 before each is
                    // added; the seventh finds Count 6 and is collapsed.
                    node.isexpand = list.Count <= 5;
                    node.showcheck = false;
                    node.complete = true;
                    node.ChildNodes = BuildSubTreeNode(menus, item.Id);
                    list.Add(node);
                }                
            }
         
            return list;
        }

        private string GetHttpPath(string path)
        {
           

            // Absolute http or https URLs and other paths pass through unchanged, "~/" paths
            // become application-relative, and null or empty yields "".
            if (string.IsNullOrEmpty(path)) return "";
            if (path.ToLower().StartsWith("http://") || path.ToLower().StartsWith("https://"))
            {
                return path;
            }
            else if (path.StartsWith("~/"))
            {
                return Url.Content(path);
            }
            return path;
        }

        public ActionResult Portal()
        {
            return View();
        }
    }
}
