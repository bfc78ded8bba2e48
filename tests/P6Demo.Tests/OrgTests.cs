/*
 * Exercises the organization screens: form defaults, code suggestion and uniqueness, tree and list
 * contents, deletion one or several at a time, rebuilding subtree codes, and the organization and
 * user pickers. AddOrg is public and static so the user, role and home tests can create
 * organizations with their own client, and Root is the parent they all default to. Because the app
 * is shared, codes such as SCB persist between tests in the collection.
 */
using System;
using System.Linq;
using Xunit;

namespace P6Demo.Tests
{
    [Collection("web")]
    public class OrgTests
    {
        /// <summary>
        /// Organization used as the default parent; opened as a parent in the edit form it shows
        /// the code ZB.
        /// </summary>
        public const string Root = "a0000000-0000-0000-0000-000000000001";
        private readonly Client client;

        public OrgTests(WebApp app)
        {
            client = app.Open();
        }

        /// <summary>
        /// Saves a department with SeqNo 1 under a new GUID and returns that GUID.
        /// </summary>
        public static string AddOrg(Client client, string name, string code, string parentId = Root)
        {
            var id = Guid.NewGuid().ToString();
            client.Ok("/Org/Save", "Id", id, "ParentId", parentId, "OrgName", name, "OrgCode", code, "OrgType", "Dept", "SeqNo", "1");
            return id;
        }

        [DbFact]
        public void AnOrganizationAddedUnderTheSelectedNodeShowsInTheTreeAndItsCodeStaysUnique()
        {
            var form = client.Page("/Org/Edit?parentId=" + Root);
            Assert.Contains("value=\"ZB\"", form);
            Assert.Contains("<option selected=\"selected\" value=\"Dept\">部门</option>", form);
            // With no parent given, the form selects Unit as the type instead of Dept.
            Assert.Contains("<option selected=\"selected\" value=\"Unit\">单位</option>", client.Page("/Org/Edit"));
            Assert.Equal("CWB", client.Post("/Org/GetFirstPY", "name", "财务部")["Data"]);
            var id = AddOrg(client, "财务部", "CWB");
            // Tree nodes carry the organization code as value; the new node is looked up among
            // Root's children.
            Assert.Equal("CWB", Client.Node(Client.Node(client.Post("/Org/Tree"), Root)["ChildNodes"], id)["value"]);
            // ValidOrgCode answers plain 'true' or 'false': a code held by another id is refused,
            // but the holder itself may keep it.
            Assert.Equal("false", client.PostText("/Org/ValidOrgCode", "Id", Guid.NewGuid().ToString(), "OrgCode", "CWB"));
            Assert.Equal("true", client.PostText("/Org/ValidOrgCode", "Id", id, "OrgCode", "CWB"));
            // Saving with the same Id renames the organization and changes its code.
            client.Ok("/Org/Save", "Id", id, "OrgName", "财务处", "OrgCode", "CWC", "ParentId", Root);
            Assert.Contains(client.Rows("/Org/List", "parentId", Root), r => (string)((dynamic)r)["OrgName"] == "财务处");
        }

        [DbFact]
        public void OrganizationsAreDeletedOneOrSeveralAtOnce()
        {
            var ids = new[] { AddOrg(client, "甲", "J1"), AddOrg(client, "乙", "Y1"), AddOrg(client, "丙", "B1") };
            client.Ok("/Org/Delete", "Id", ids[0]);
            client.Ok("/Org/DeleteAll", "Ids", ids[1] + "," + ids[2]);
            Assert.DoesNotContain(client.Rows("/Org/List", "parentId", Root), r => ids.Contains((string)((dynamic)r)["Id"]));
        }

        [DbFact]
        public void SyncRebuildsTheSubtreeCodesAndNumbersATakenCode()
        {
            // SCB is taken before the sync, so the code rebuilt for the child from its name is
            // expected with a suffix, SCB1.
            AddOrg(client, "其他", "SCB");
            var parent = AddOrg(client, "同步", "X1");
            var child = AddOrg(client, "生产部", "X2", parent);
            Assert.Equal("操作成功了！", client.PostText("/Org/Sync", "parentId", parent));
            Assert.Equal("SCB1", Client.Node(client.Post("/Org/Tree"), child)["value"]);
        }

        [DbFact]
        public void OrgUserListsTheUsersOfAnOrganization()
        {
            Assert.Contains("/Org/OrgUser", client.Page("/Org/OrgUser?orgId=" + Root));
            Assert.Contains(client.Rows("/Org/OrgUser", "orgId", Root), r => (string)((dynamic)r)["UserCode"] == "admin");
        }

        [DbFact]
        public void PickersShowTheOrganizationsAndTheUsersUnderTheirOwnOrganization()
        {
            Assert.Contains("/Org/OrgTree", client.Page("/Org/SetOrg"));
            Assert.NotNull(Client.Node(client.Post("/Org/OrgTree"), Root));
            Assert.Contains("/Common/OrgUserTree", client.Page("/Common/ChooseUser"));
            // The user node with this id sits under Root's children in the organization-user tree
            // and must be checkable.
            var admin = Client.Node(Client.Node(client.Post("/Common/OrgUserTree"), Root)["ChildNodes"], "b0000000-0000-0000-0000-000000000001");
            Assert.True(admin["showcheck"]);
            UserTests.AddUser(client, "孙权", "pw");
            // Only one user must match this keyword, the admin; the user added just before must
            // not.
            Assert.Equal("admin", Assert.Single(client.Post("/Common/QueryUser", "keywords", "员"))["UserCode"]);
        }
    }
}
