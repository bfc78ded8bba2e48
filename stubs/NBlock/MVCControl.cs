// Stand-in for the company framework's MVC helpers (NBlock.MVCControl, NBlock.MVCControl.Filters):
// tree nodes, AJAX answers, grid paging and search, upload answers, action URLs and the filters.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using NBlock.Core.ORM;
using NBlock.Core.ORM.EF;

namespace NBlock.MVCControl
{
    public class JsonTreeNode
    {
        public string id { get; set; }
        public string text { get; set; }
        public string value { get; set; }
        public bool isexpand { get; set; }
        public bool showcheck { get; set; }
        public bool complete { get; set; }
        /// <summary>0 unchecked, 1 checked, 2 partly checked.</summary>
        public byte checkstate { get; set; }
        public string classes { get; set; }
        public List<JsonTreeNode> ChildNodes { get; set; }
    }

    public class AjaxMessage
    {
        public bool IsSuccess { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }

        public static AjaxMessage Successful
        {
            get { return new AjaxMessage { IsSuccess = true, Msg = "操作成功" }; }
        }

        public AjaxMessage SetData(object data)
        {
            Data = data;
            return this;
        }
    }

    /// <summary>A grid's page, page size, sort column and order, bound from the request.</summary>
    public class nbPageInfo
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SortName { get; set; }
        public string SortOrder { get; set; }

        public object ToGridData<T>(Pageable<T> pageable)
        {
            return new { total = pageable.Total, page = pageable.PageIndex, rows = pageable.Items };
        }
    }

    /// <summary>A grid's search, bound from the request: rows whose Field contains Value.</summary>
    public class nbSearchCondition
    {
        public string Field { get; set; }
        public string Value { get; set; }
    }

    /// <summary>JSON sent as text/html, for uploads posted from a form.</summary>
    public class FileUploadJsonResult : JsonResult
    {
        public override void ExecuteResult(ControllerContext context)
        {
            ContentType = "text/html";
            base.ExecuteResult(context);
        }
    }

    public static class UrlHelperExtensions
    {
        public static string ActionLink<TController>(this UrlHelper url, Expression<Action<TController>> action)
            where TController : Controller
        {
            var name = typeof(TController).Name;
            var controller = name.EndsWith("Controller") ? name.Substring(0, name.Length - "Controller".Length) : name;
            return url.Action(((MethodCallExpression)action.Body).Method.Name, controller);
        }
    }
}

namespace NBlock.MVCControl.Filters
{
    /// <summary>An exception in an AJAX request comes back as an AjaxMessage that is not successful.</summary>
    public class AjaxExceptionAttribute : FilterAttribute, IExceptionFilter
    {
        public void OnException(ExceptionContext filterContext)
        {
            if (filterContext.ExceptionHandled || !filterContext.HttpContext.Request.IsAjaxRequest()) return;
            filterContext.Result = new JsonResult
            {
                Data = new AjaxMessage { IsSuccess = false, Msg = filterContext.Exception.GetBaseException().Message },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            filterContext.ExceptionHandled = true;
            filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
        }
    }

    /// <summary>Commits the request's contexts after an action that threw nothing.</summary>
    public class DBCommitAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            if (filterContext.Exception != null) return;
            var contexts = filterContext.HttpContext.Items[DbContextBase.RequestKey] as List<System.Data.Entity.DbContext>;
            if (contexts == null) return;
            foreach (var context in contexts) context.SaveChanges();
        }
    }
}
