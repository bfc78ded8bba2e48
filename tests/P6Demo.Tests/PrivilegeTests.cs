/*
 * Checks privilege maintenance through the running app: form defaults, saving every field, tree
 * and list contents, the home menu entry built from a menu privilege's URL, and deletion.
 * DataPrivilegeTests stores a data rule through the kernel's repository and reads it back by the
 * key set on insert.
 */
using System;
using System.Linq;
using P6Demo.Models;
using Xunit;

namespace P6Demo.Tests
{
    [Collection("web")]
    public class PrivilegeTests
    {
        /// <summary>
        /// Parent for new privileges; its form shows its name when opened as a parent.
        /// </summary>
        private const string TopMenu = "c0000000-0000-0000-0000-000000000000";
        private readonly Client client;

        public PrivilegeTests(WebApp app)
        {
            client = app.Open();
        }

        /// <summary>
        /// Saves a Menu privilege whose name equals its code and returns the new GUID.
        /// </summary>
        private string AddPrivilege(string code, string url = "", string parentId = TopMenu)
        {
            var id = Guid.NewGuid().ToString();
            client.Ok("/Privilege/Save", "Id", id, "ParentId", parentId, "PrivilegeCode", code, "PrivilegeName", code, "PrivilegeType", "Menu", "Url", url);
            return id;
        }

        [DbFact]
        public void APrivilegeSavedUnderItsParentShowsInTheTreeAndAsAMenuEntryOpeningItsUrl()
        {
            var form = client.Page("/Privilege/Edit?parentId=" + TopMenu);
            Assert.Contains("系统管理", form);
            Assert.Contains("<option selected=\"selected\" value=\"Menu\">菜单</option>", form);
            var id = Guid.NewGuid().ToString();
            // Every editable field is posted so the list row below can check each one was stored.
            client.Ok("/Privilege/Save", "Id", id, "ParentId", TopMenu, "PrivilegeCode", "BB", "PrivilegeName", "报表", "PrivilegeType", "Menu",
                "Url", "~/Home/Portal", "ControllerName", "Home", "ActionName", "Portal", "SeqNo", "7", "Remark", "说明");
            Assert.Equal("报表", Client.Node(Client.Node(client.Post("/Privilege/Tree"), TopMenu)["ChildNodes"], id)["text"]);
            var row = client.Rows("/Privilege/List", "parentId", TopMenu).Cast<dynamic>().Single(r => r["Id"] == id);
            // SeqNo comes back from the list as a number, not the posted string.
            Assert.Equal(new object[] { "BB", "Home", "Portal", 7, "说明" }, new object[] { row["PrivilegeCode"], row["ControllerName"], row["ActionName"], row["SeqNo"], row["Remark"] });
            // The menu entry's value is the stored Url with its leading '~' removed.
            Assert.Contains("\"text\":\"报表\",\"value\":\"/Home/Portal\"", client.Page("/Home/Menu"));
            Assert.Contains("系统管理", client.Page("/Privilege/Edit?Id=" + id));
        }

        [DbFact]
        public void PrivilegesAreDeletedOneOrSeveralAtOnce()
        {
            var ids = new[] { AddPrivilege("D1"), AddPrivilege("D2"), AddPrivilege("D3") };
            client.Ok("/Privilege/Delete", "Id", ids[0]);
            client.Ok("/Privilege/DeleteAll", "Ids", ids[1] + "," + ids[2]);
            // Node returns null when the id is absent from the whole tree.
            Assert.All(ids, id => Assert.Null(Client.Node(client.Post("/Privilege/Tree"), id)));
        }
    }

    [Collection("kernel")]
    public class DataPrivilegeTests
    {
        private readonly Kernel kernel;

        public DataPrivilegeTests(Kernel kernel)
        {
            this.kernel = kernel;
        }

        [DbFact]
        public void ARuleIsSavedWithItsGuidKeyAndWholeFilterExpression()
        {
            var rules = kernel.Get<IP6DemoRepository<DataPrivilege>>();
            // No Id is set here; the insert is expected to assign the key that Find uses below.
            var rule = new DataPrivilege { Master = "Role", RuleExpression = "OrgId = 'a0000000-0000-0000-0000-000000000001'" };
            rules.Insert(rule);
            rules.Commit();
            // The whole expression, quotes included, must come back unchanged.
            Assert.Equal(rule.RuleExpression, rules.Find(rule.Id).RuleExpression);
        }
    }
}
