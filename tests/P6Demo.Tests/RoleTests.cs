/*
 * Covers role maintenance, role membership and privilege grants through the running app, then
 * IsInRole through the kernel. Roles get their codes from GetRoleCode; members are added as a
 * comma-separated list of user ids and removed by the ids of their membership rows. The grant test
 * signs in a second client as a user who is not admin and checks that its menu shows only what its
 * roles were granted, and that clearing the grants empties it again.
 */
using System;
using System.Linq;
using NBlock.Core;
using P6Demo.Models;
using Xunit;

namespace P6Demo.Tests
{
    [Collection("web")]
    public class RoleTests
    {
        /// <summary>
        /// Privilege granted in the grant test; granting it puts /Org/Index in the member's menu.
        /// </summary>
        private const string OrgMenu = "c0000000-0000-0000-0000-000000000001";
        private readonly WebApp app;
        private readonly Client client;

        public RoleTests(WebApp app)
        {
            this.app = app;
            client = app.Open();
        }

        /// <summary>
        /// Asks the server for a role code from the name, then saves; a name of four characters is
        /// expected to give four letters, such as 'XMJL'.
        /// </summary>
        private string AddRole(string name)
        {
            var id = Guid.NewGuid().ToString();
            client.Ok("/Role/Save", "Id", id, "RoleName", name, "RoleCode", client.Post("/Role/GetRoleCode", "name", name)["Data"]);
            return id;
        }

        private dynamic[] Roles()
        {
            return client.Rows("/Role/List").Cast<dynamic>().ToArray();
        }

        [DbFact]
        public void RolesAreAddedEditedAndDeleted()
        {
            Assert.Contains("/Role/GetRoleCode", client.Page("/Role/Edit"));
            var id = AddRole("项目经理");
            Assert.Contains(Roles(), r => r["Id"] == id && r["RoleCode"] == "XMJL");
            client.Ok("/Role/Save", "Id", id, "RoleName", "项目主管", "RoleCode", "XMZG");
            // Save and Delete reached by GET must change nothing: the check below expects the role
            // with the name last saved by POST.
            client.Get("/Role/Save?Id=" + id + "&RoleName=" + Uri.EscapeDataString("甲"));
            client.Get("/Role/Delete?Id=" + id);
            Assert.Contains(Roles(), r => r["Id"] == id && r["RoleName"] == "项目主管");
            var others = new[] { AddRole("甲"), AddRole("乙") };
            client.Ok("/Role/Delete", "Id", id);
            client.Ok("/Role/DeleteAll", "Ids", string.Join(",", others));
            Assert.DoesNotContain(Roles(), r => r["Id"] == id || others.Contains((string)r["Id"]));
        }

        [DbFact]
        public void UsersAreAddedToARoleAndRemovedOneOrSeveralAtOnce()
        {
            var role = AddRole("组员");
            Assert.Contains("/Common/ChooseUser", client.Page("/Role/SetRoleUser?roleId=" + role));
            var users = new[] { UserTests.AddUser(client, "member1", "pw"), UserTests.AddUser(client, "member2", "pw"), UserTests.AddUser(client, "member3", "pw") };
            // userids takes a comma-separated list of user ids.
            client.Ok("/Role/AddRoleUser", "roleId", role, "userids", string.Join(",", users));
            var rows = client.Rows("/Role/RoleUser", "roleId", role).Cast<dynamic>().ToArray();
            // The three codes are sorted before comparing, so the order of the returned rows does
            // not matter.
            Assert.Equal(new[] { "member1", "member2", "member3" }, rows.Select(r => (string)r["UserCode"]).OrderBy(c => c));
            // Removal takes the membership row's Id, not the user's id.
            client.Ok("/Role/RemoveRoleUser", "Id", rows[0]["Id"]);
            client.Ok("/Role/RemoveRoleUsers", "Ids", rows[1]["Id"] + "," + rows[2]["Id"]);
            Assert.Empty(client.Rows("/Role/RoleUser", "roleId", role));
        }

        [DbFact]
        public void GrantsShowAsCheckStatesAndMakeTheMenuOfAUserWhoIsNotTheAdministrator()
        {
            var role = AddRole("查看组织");
            UserTests.AddUser(client, "viewer", "pw");
            var viewer = app.Open("viewer", "pw");
            // With no role yet, the menu script holds an empty array.
            Assert.Equal("var menudata=[]", viewer.Page("/Home/Menu"));
            // The first QueryUser match for 'viewer' supplies the user id.
            client.Ok("/Role/AddRoleUser", "roleId", role, "userids", client.Post("/Common/QueryUser", "keywords", "viewer")[0]["Id"]);
            client.Ok("/Role/SetRolePrivilege", "roleId", role, "ids", OrgMenu);
            var tree = client.Post("/Role/GetRolePrivileges", "roleId", role);
            // Granting only OrgMenu is expected to give checkstate 2 to the node c...000, 1 to
            // OrgMenu itself and 0 to the node c...002.
            Assert.Equal(2, Client.Node(tree, "c0000000-0000-0000-0000-000000000000")["checkstate"]);
            Assert.Equal(1, Client.Node(tree, OrgMenu)["checkstate"]);
            Assert.Equal(0, Client.Node(tree, "c0000000-0000-0000-0000-000000000002")["checkstate"]);
            var menu = viewer.Page("/Home/Menu");
            Assert.Contains("系统管理", menu);
            Assert.Contains("/Org/Index", menu);
            Assert.DoesNotContain("/User/Index", menu);
            // An empty ids value removes every grant of the role.
            client.Ok("/Role/SetRolePrivilege", "roleId", role, "ids", "");
            Assert.Equal("var menudata=[]", viewer.Page("/Home/Menu"));
        }
    }

    [Collection("kernel")]
    public class UserServiceTests
    {
        private readonly Kernel kernel;

        public UserServiceTests(Kernel kernel)
        {
            this.kernel = kernel;
        }

        [DbFact]
        public void IsInRoleAnswersWhetherTheUserHasTheRoleWithTheCode()
        {
            var userRoles = kernel.Get<IP6DemoRepository<UserRole>>();
            // No Role row is inserted, so the answers below rest on the RoleCode stored in the
            // UserRole row.
            userRoles.Insert(new UserRole { UserId = "someone", RoleId = "r", RoleCode = "auditor" });
            userRoles.Commit();
            var users = kernel.Get<IUserService>();
            Assert.True(users.IsInRole("someone", "auditor"));
            Assert.False(users.IsInRole("someone", "manager"));
            Assert.False(users.IsInRole("another", "auditor"));
        }
    }
}
