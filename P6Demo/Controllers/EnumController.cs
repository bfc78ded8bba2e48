/*
 * An MVC controller that manages enumeration types and their items through two repositories, with
 * a sub-item view in which items point at a parent item, and an Excel import. Edit actions load a
 * record, or build a new one with defaults such as sequence number 9999, and render a form. Save
 * actions reload the record by id, bind the posted fields with TryUpdateModel and persist it. Grid
 * actions return paged rows filtered by type code or by parent id. Deleting a type also deletes
 * the items whose TypeId matches, so items are tied to types by Id here, while listing and import
 * match items by TypeCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using P6Demo.Models;
using NBlock.Components.Excel;
using NBlock.Core;
using NBlock.MVCControl;
using NBlock.Core.ORM;
using System.Data;

namespace P6Demo.Controllers
{
    public class EnumController : Controller
    {
        #region 构造

        /// <summary>
        /// Repositories and the importer are supplied by the constructor, and every action works
        /// through them.
        /// </summary>
        private readonly IP6DemoRepository<EnumItem> enumitemRepository;
        private readonly IP6DemoRepository<EnumType> enumTypeRepository;
        private readonly IExcelImporter excelImporter;
        public EnumController(IP6DemoRepository<EnumItem> enumitemRepository,
            IP6DemoRepository<EnumType> enumTypeRepository,
            IExcelImporter excelImporter)
        {
            this.enumitemRepository = enumitemRepository;
            this.enumTypeRepository = enumTypeRepository;
            this.excelImporter = excelImporter;
        }
        #endregion

        #region 枚举项

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Edit(string Id, string parentId)
        {
            // A fresh EnumItem stands in when no record is found, so one view serves both create
            // and edit.
            var m = enumitemRepository.Find(Id, false) ?? new EnumItem();
            if (string.IsNullOrEmpty(m.TypeId))//新录入，根据typecode取Id
            {
                // Here parentId carries a type code, not an item id. If no type has that code,
                // TypeId stays empty.
                m.TypeCode = parentId;
                EnumType findTypeResult = enumTypeRepository.Find(t => t.TypeCode == parentId);
                if (findTypeResult != null)
                {
                    m.TypeId = findTypeResult.Id;
                }
                m.SeqNo = 9999;
            } 
            return View(m);
        }

        [HttpPost]
        public JsonResult Save(string Id)
        {
            // An unknown Id yields a new item, so this action both inserts and updates.
            var m = enumitemRepository.Find(Id, false) ?? new EnumItem();
            TryUpdateModel(m);
            // If the form posts no TypeCode, the item falls back to its ParentId. For example,
            // TypeCode null and ParentId "X" gives TypeCode "X".
            m.TypeCode = m.TypeCode ?? m.ParentId;
            enumitemRepository.Save(m);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult Delete(string Id)
        {
            enumitemRepository.Delete(Id);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult DeleteAll(string Ids)
        {
            // The ids arrive comma-separated with no trimming. "a,b" becomes ["a","b"], while "a,
            // b" gives " b", which matches no stored id.
            string[] items = Ids.Split(',');
            enumitemRepository.DeleteAll(t => items.Contains(t.Id));
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult List(string type, NBlock.MVCControl.nbPageInfo pager, NBlock.MVCControl.nbSearchCondition where)
        {
            // Items are filtered by TypeCode, which is the value the Tree nodes carry as id and
            // value.
            var result = enumitemRepository.GetPageable(pager, e => e.TypeCode == type, where);
            return Json(pager.ToGridData(result));
        }

        [HttpPost]
        public JsonResult Tree(string Id)
        {
            List<JsonTreeNode> datas = new List<JsonTreeNode>();
            // Only a request with a blank Id gets the type list, ordered by SeqNo. Any other Id
            // gets an empty array.
            if (string.IsNullOrWhiteSpace(Id))
            {
                var enumTypes = enumTypeRepository.FindAll().OrderBy(t => t.SeqNo);
                datas = enumTypes.Select(t => new JsonTreeNode() { 
                    id = t.TypeCode, 
                    text = t.TypeName, 
                    value = t.TypeCode,
                    isexpand = false, 
                    complete = true
                }).ToList();
            }
            return Json(datas);
        }

        public JsonResult GetFirstChar(string Id, string name)
        {
            string result = string.Empty;
            // A blank name returns an empty string instead of calling HZ2PY.
            if (!string.IsNullOrWhiteSpace(name))
            {
                result = HZ2PY.GetFirstPY(name);
            }
            return Json(AjaxMessage.Successful.SetData(result));
        }
        #endregion

        #region EXCEL模板导入
        /// <summary>
        /// 导入枚举项
        /// </summary>
        /// <param name="excelKey">配置文件key,成员名</param>
        /// <returns></returns>
        public ActionResult Import(string excelKey)
        {
            ViewBag.TemplateUrl = excelImporter.GetExcelTemplateUrl(excelKey);
            ViewBag.ExcelKey = excelKey;
            return View();
        }

        /// <summary>
        /// 处理excel模板导入
        /// </summary>
        /// <param name="file">excel文件</param>
        /// <param name="ExcelKey">数据录入类型</param>
        /// <returns></returns>
        [HttpPost]
        public FileUploadJsonResult Import(HttpPostedFileBase file, string ExcelKey, string UpdateMode)
        {
            // Only the rows in data.RepeatData are written. Each row either updates a match or
            // creates a new item.
            ExcelData data = excelImporter.Import(file, ExcelKey);
            foreach (var row in data.RepeatData.Rows)
            {
                var item = row.ToEntity<EnumItem>();
                // An existing item is matched by EnumName together with TypeCode, not by id.
                EnumItem existItem = enumitemRepository.Find(i => i.EnumName == item.EnumName && i.TypeCode == item.TypeCode);
                if (existItem != null)
                {
                    // Row values are copied onto the stored entity, so its Id is kept and the Save
                    // below updates that record.
                    item = row.ToEntity(existItem);
                }
                else
                {
                    // Only new items get FirstChar, TypeId and a generated EnumCode. Matched items
                    // keep what they already have.
                    item.FirstChar = HZ2PY.GetFirstPY(item.EnumName);

                    EnumType type = enumTypeRepository.Find(t => t.TypeCode == item.TypeCode);
                    if (type != null)
                    {
                        item.TypeId = type.Id;
                    }
                    if (string.IsNullOrWhiteSpace(item.EnumCode))
                    {
                        item.EnumCode = HZ2PY.ConvertPY(item.EnumName);
                        // The code is counted among other items, excluding this one, and the count
                        // is appended. If "abc" already exists twice, the new code becomes "abc2".
                        var existsCount = enumitemRepository.FindAll(i => i.EnumCode == item.EnumCode && i.Id != item.Id,true).Count();
                        if (existsCount > 0)
                        {
                            item.EnumCode = item.EnumCode + existsCount.ToString();
                        }
                    }
                }
                enumitemRepository.Save(item);
            }

            return new FileUploadJsonResult { Data = AjaxMessage.Successful };
        }
        #endregion

        #region 子项页面
        public ActionResult SubItem(string parentId)
        {
            ViewBag.ParentId = parentId;
            return View();
        }

        public ActionResult EditSubItem(string Id, string parentId)
        {
            var m = enumitemRepository.Find(Id, false) ?? new EnumItem();
            // A new sub-item takes its code, type code and type id from the parent item. If the
            // parent is missing, only ParentId is set.
            if (string.IsNullOrEmpty(m.TypeId))//新录入，根据parentId取父记录,同步数据到子项中
            {
                m.ParentId = parentId;
                var parent = enumitemRepository.Find(parentId, false);
                if (parent != null)
                {
                    m.ParentCode = parent.EnumCode;
                    m.TypeCode = parent.TypeCode;
                    m.TypeId = parent.TypeId;
                }
                m.SeqNo = 9999;
            } 
            // Sub-items reuse the Edit view, so Save stores them through the same path.
            return View("Edit", m);
        }

        [HttpPost]
        public JsonResult SubItemList(string parentId, NBlock.MVCControl.nbPageInfo pager, NBlock.MVCControl.nbSearchCondition where)
        {
            // Rows are filtered by ParentId, so only direct children of the given item are listed.
            var result = enumitemRepository.GetPageable(pager, e => e.ParentId == parentId, where);
            return Json(pager.ToGridData(result));
        }
        #endregion

        #region 枚举类型管理
        public ActionResult EnumType()
        {
            return View();
        }

        public ActionResult EditEnumType(string Id)
        {
            var m = enumTypeRepository.Find(Id, false) ?? new EnumType();
            m.SeqNo = m.SeqNo ?? 9999;//默认排序号为9999
            return View(m);
        }

        [HttpPost]
        public JsonResult SaveEnumType(string Id)
        {
            var enumType = enumTypeRepository.Find(Id, false) ?? new EnumType();
            TryUpdateModel(enumType);
            enumTypeRepository.Save(enumType);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult DeleteEnumType(string Id)
        {
            enumTypeRepository.Delete(Id);
            // The type is removed first, then every item whose TypeId equals it.
            enumitemRepository.DeleteAll(t => t.TypeId == Id);
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult DeleteEnumTypes(string Ids)
        {
            string[] items = Ids.Split(',');
            enumTypeRepository.DeleteAll(t => items.Contains(t.Id));
            // The same id list is matched against the items' TypeId, removing the items of every
            // deleted type.
            enumitemRepository.DeleteAll(t => items.Contains(t.TypeId));
            return Json(AjaxMessage.Successful);
        }

        [HttpPost]
        public JsonResult EnumTypeList(NBlock.MVCControl.nbPageInfo pager, NBlock.MVCControl.nbSearchCondition where)
        {
            var result = enumTypeRepository.GetPageable(pager, where);
            return Json(pager.ToGridData(result));
        }

        [HttpPost]
        public JsonResult GetTypeCode(string name)
        {
            string result = string.Empty;
            if (!string.IsNullOrWhiteSpace(name))
            {
                // This uses the same HZ2PY.ConvertPY that the import uses to fill a missing
                // EnumCode.
                result = HZ2PY.ConvertPY(name);
            }
            return Json(AjaxMessage.Successful.SetData(result));
        }
        #endregion

    }
}
