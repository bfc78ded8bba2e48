/*
 * Drives the enum type and item screens of the running app over HTTP, then checks the enum service
 * against rows written through the kernel. The WebApp and its database are shared by every class
 * in the 'web' collection, so each test builds its own types and items under fresh GUIDs and
 * distinct names. Type codes come from the server's GetTypeCode, and later calls pass the code the
 * test expects for that name, such as 'xueli'. EnumServiceTableTests inserts rows through
 * repositories and commits them before asking the service.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using NBlock.Core;
using P6Demo.Models;
using Xunit;

namespace P6Demo.Tests
{
    [Collection("web")]
    public class EnumTests
    {
        /// <summary>
        /// Signed in as admin by WebApp.Open; xUnit builds a new class instance for each test, so
        /// each test gets its own client.
        /// </summary>
        private readonly Client client;

        public EnumTests(WebApp app)
        {
            client = app.Open();
        }

        /// <summary>
        /// Asks the server for the type code of the name, saves a type with that code under a new
        /// GUID and returns the GUID; Ok fails the test if the save is refused.
        /// </summary>
        private string AddType(string name)
        {
            var id = Guid.NewGuid().ToString();
            client.Ok("/Enum/SaveEnumType", "Id", id, "TypeName", name, "TypeCode", client.Post("/Enum/GetTypeCode", "name", name)["Data"]);
            return id;
        }

        /// <summary>
        /// Type id and type code are posted as separate fields, so the caller must pass the code
        /// that belongs to typeId.
        /// </summary>
        private string AddItem(string typeId, string typeCode, string name, string code)
        {
            var id = Guid.NewGuid().ToString();
            client.Ok("/Enum/Save", "Id", id, "TypeId", typeId, "TypeCode", typeCode, "EnumName", name, "EnumCode", code);
            return id;
        }

        /// <summary>
        /// Item rows of one type code, as dynamic dictionaries so tests can index fields by name.
        /// </summary>
        private dynamic[] Items(string typeCode)
        {
            return client.Rows("/Enum/List", "type", typeCode).Cast<dynamic>().ToArray();
        }

        [DbFact]
        public void EnumTypesAreAddedEditedAndDeletedWithTheirItems()
        {
            var id = AddType("学历");
            Assert.Contains(client.Rows("/Enum/EnumTypeList").Cast<dynamic>(), t => t["Id"] == id && t["TypeCode"] == "xueli");
            // Saving again with the same Id edits the type, and its edit page must show the new
            // name.
            client.Ok("/Enum/SaveEnumType", "Id", id, "TypeName", "最高学历", "TypeCode", "xueli");
            Assert.Contains("最高学历", client.Page("/Enum/EditEnumType?Id=" + id));
            AddItem(id, "xueli", "本科", "BK");
            // The first of these types is expected to get the code 'minzu', which the item below
            // relies on.
            var others = new[] { AddType("民族"), AddType("血型") };
            AddItem(others[0], "minzu", "汉族", "HZ");
            // Deleting a type, alone or as a comma-separated batch, must also remove its items,
            // which the empty item lists below check.
            client.Ok("/Enum/DeleteEnumType", "Id", id);
            client.Ok("/Enum/DeleteEnumTypes", "Ids", string.Join(",", others));
            Assert.DoesNotContain(client.Rows("/Enum/EnumTypeList").Cast<dynamic>(), t => t["Id"] == id || others.Contains((string)t["Id"]));
            Assert.Empty(Items("xueli"));
            Assert.Empty(Items("minzu"));
        }

        [DbFact]
        public void ItemsOfTheSelectedTypeAreAddedEditedAndDeleted()
        {
            var type = AddType("职称");
            // Tree nodes are keyed by type code rather than type id.
            Assert.Contains(((object[])client.Post("/Enum/Tree")).Cast<dynamic>(), n => n["id"] == "zhicheng");
            // Opening the item form under a type node fills in the type id and selects that type
            // in the dropdown.
            var form = client.Page("/Enum/Edit?parentId=zhicheng");
            Assert.Contains("value=\"" + type + "\"", form);
            Assert.Contains("<option selected=\"selected\" value=\"zhicheng\">职称</option>", form);
            // GetFirstChar is expected to give one upper-case letter per character: five
            // characters give 'GJGCS'.
            Assert.Equal("GJGCS", client.Post("/Enum/GetFirstChar", "name", "高级工程师")["Data"]);
            var ids = new[] { AddItem(type, "zhicheng", "高级工程师", "GJ"), AddItem(type, "zhicheng", "工程师", "ZJ"), AddItem(type, "zhicheng", "助理", "ZL") };
            // Saving the first item again with its Id edits its name in place.
            client.Ok("/Enum/Save", "Id", ids[0], "TypeId", type, "TypeCode", "zhicheng", "EnumName", "高工", "EnumCode", "GJ");
            Assert.Contains(Items("zhicheng"), i => i["Id"] == ids[0] && i["EnumName"] == "高工");
            client.Ok("/Enum/Delete", "Id", ids[0]);
            // DeleteAll takes the ids as one comma-separated value.
            client.Ok("/Enum/DeleteAll", "Ids", ids[1] + "," + ids[2]);
            Assert.Empty(Items("zhicheng"));
        }

        [DbFact]
        public void SubItemsTakeTheirParentsCodeAndType()
        {
            var type = AddType("地区");
            var parent = AddItem(type, "diqu", "华北", "HB");
            Assert.Contains("/Enum/SubItemList", client.Page("/Enum/SubItem?parentId=" + parent));
            // The sub-item form takes its defaults from the parent item: its code HB as parent
            // code, its type id and its type selected.
            var form = client.Page("/Enum/EditSubItem?parentId=" + parent);
            Assert.Contains("value=\"HB\"", form);
            Assert.Contains("value=\"" + type + "\"", form);
            Assert.Contains("<option selected=\"selected\" value=\"diqu\">地区</option>", form);
            // Posting ParentId and ParentCode makes the item a child, so SubItemList must return
            // exactly this one row with the parent's type code.
            client.Ok("/Enum/Save", "Id", Guid.NewGuid().ToString(), "ParentId", parent, "ParentCode", "HB", "TypeId", type, "TypeCode", "diqu", "EnumName", "北京", "EnumCode", "BJ");
            var child = client.Rows("/Enum/SubItemList", "parentId", parent).Cast<dynamic>().Single();
            Assert.Equal("北京", child["EnumName"]);
            Assert.Equal("diqu", child["TypeCode"]);
        }

        [DbFact]
        public void ImportUpdatesAMatchingItemAndNumbersTheCodeOfANewOne()
        {
            // The import page links the CSV template named by excelKey.
            Assert.Contains("/Content/ExcelTemplates/EnumItem.csv", client.Page("/Enum/Import?excelKey=EnumItem"));
            var type = AddType("方向");
            var existing = AddItem(type, "fangxiang", "北", "N");
            // This item already holds the code 'nan', so the imported new item cannot take it.
            AddItem(type, "fangxiang", "其他", "nan");
            var upload = new MultipartFormDataContent();
            upload.Add(new StringContent("EnumItem"), "ExcelKey");
            // Columns are name, type code and remark; the first row matches an existing item of
            // the type by name, the second is new.
            upload.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("枚举名称,枚举类型,备注\n北,fangxiang,更新\n南,fangxiang,新\n")), "file", "items.csv");
            Assert.Contains("\"IsSuccess\":true", client.Send("/Enum/Import", upload));
            var items = Items("fangxiang");
            // The matched item keeps its id and code and takes the imported remark.
            Assert.Contains(items, i => i["Id"] == existing && i["Remark"] == "更新" && i["EnumCode"] == "N");
            var added = items.Single(i => i["EnumName"] == "南");
            // Because 'nan' is taken in this type, the new item's code is expected with a numeric
            // suffix, 'nan1'; its FirstChar and type id are filled in from the name and type code.
            Assert.Equal(new object[] { "nan1", "N", type }, new object[] { added["EnumCode"], added["FirstChar"], added["TypeId"] });
        }
    }

    [Collection("kernel")]
    public class EnumServiceTableTests
    {
        private readonly Kernel kernel;

        public EnumServiceTableTests(Kernel kernel)
        {
            this.kernel = kernel;
        }

        [DbFact]
        public void TableKeysListTheTypesAndATypesItemsAndTranslateBetweenThem()
        {
            var types = kernel.Get<IP6DemoRepository<EnumType>>();
            types.Insert(new EnumType { TypeCode = "gender", TypeName = "性别", SeqNo = 1 });
            var items = kernel.Get<IP6DemoRepository<EnumItem>>();
            // F is inserted first but with SeqNo 2, so the order check below shows sorting by
            // SeqNo.
            items.Insert(new EnumItem { TypeCode = "gender", EnumCode = "F", EnumName = "女", SeqNo = 2 });
            items.Insert(new EnumItem { TypeCode = "gender", EnumCode = "M", EnumName = "男", SeqNo = 1 });
            items.Commit();
            var service = kernel.Get<IEnumService>();
            // The key 'dictype' lists the enum types themselves, type code as value and type name
            // as text.
            Assert.Contains(service.GetEnumDataSource("dictype"), i => i.Value == "gender" && i.Text == "性别");
            // Items of a type come ordered by SeqNo: M (1) before F (2).
            Assert.Equal(new[] { "M:男", "F:女" }, service.GetEnumDataSource("gender").Select(i => i.Value + ":" + i.Text));
            Assert.Equal("女", service.GetEnumText("gender", "F"));
            Assert.Equal("M", service.GetEnumValue("gender", "男"));
            // A code with no item translates to an empty string rather than failing.
            Assert.Equal(string.Empty, service.GetEnumText("gender", "X"));
        }
    }
}
