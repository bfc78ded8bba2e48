/*
 * Tests user maintenance through the running app: the organization-filtered grid, the edit form,
 * code suggestion and uniqueness, keeping the stored password when the field is blank, deletion,
 * locking and CSV import. AddUser is public and static for the role, organization and home tests;
 * it saves a Normal user whose name equals its code. Sign-in is checked through WebApp.Open, which
 * asserts the login succeeded, so a bare Open call is itself an assertion.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Xunit;

namespace P6Demo.Tests
{
    [Collection("web")]
    public class UserTests
    {
        private readonly WebApp app;
        private readonly Client client;

        public UserTests(WebApp app)
        {
            this.app = app;
            client = app.Open();
        }

        /// <summary>
        /// Returns the new user's GUID; without orgId the user goes under OrgTests.Root.
        /// </summary>
        public static string AddUser(Client client, string code, string password, string orgId = OrgTests.Root)
        {
            var id = Guid.NewGuid().ToString();
            client.Ok("/User/Save", "Id", id, "OrgId", orgId, "UserName", code, "UserCode", code, "Password", password, "AccountState", "Normal");
            return id;
        }

        /// <summary>
        /// The user's row in the list filtered by orgId, or null; the empty default lists every
        /// user.
        /// </summary>
        private dynamic Row(string id, string orgId = "")
        {
            return client.Rows("/User/List", "orgId", orgId).Cast<dynamic>().SingleOrDefault(r => r["Id"] == id);
        }

        [DbFact]
        public void TheUsersGridListsEveryUserOrTheSelectedOrganizations()
        {
            var org = OrgTests.AddOrg(client, "用户组", "YHZ");
            var id = AddUser(client, "inorg", "pw", org);
            Assert.Contains("所有用户", client.PostText("/User/OrgTree"));
            Assert.NotNull(Row(id));
            Assert.NotNull(Row(id, org));
            // A user of an organization under Root is not listed for Root, so the filter takes the
            // given organization only.
            Assert.Null(Row(id, OrgTests.Root));
        }

        [DbFact]
        public void AUserIsAddedAndEditedKeepingACodeOfItsOwnAndTheStoredPasswordWhenLeftBlank()
        {
            var form = client.Page("/User/Edit?orgId=" + OrgTests.Root);
            Assert.Contains("value=\"总部\"", form);
            Assert.Contains("<option selected=\"selected\" value=\"Normal\">正常</option>", form);
            // GetDefaultUserCode is expected to give 'zhaoliu' for this name.
            Assert.Equal("zhaoliu", client.Post("/User/GetDefaultUserCode", "name", "赵六")["Data"]);
            var id = AddUser(client, "zhaoliu", "secret");
            // Open asserts that the login succeeds, which checks the password saved above.
            app.Open("zhaoliu", "secret");
            Assert.Equal("false", client.PostText("/User/ValidUserCode", "Id", Guid.NewGuid().ToString(), "UserCode", "zhaoliu"));
            Assert.Equal("true", client.PostText("/User/ValidUserCode", "Id", id, "UserCode", "zhaoliu"));
            // A blank Password must keep the stored one, as the sign-in afterwards checks.
            client.Ok("/User/Save", "Id", id, "UserName", "赵六", "UserCode", "zhaoliu", "Password", "", "AccountState", "Normal");
            Assert.Equal("赵六", Row(id)["UserName"]);
            app.Open("zhaoliu", "secret");
        }

        [DbFact]
        public void UsersAreDeletedOneOrSeveralAtOnce()
        {
            var ids = new[] { AddUser(client, "del1", "pw"), AddUser(client, "del2", "pw"), AddUser(client, "del3", "pw") };
            client.Ok("/User/Delete", "Id", ids[0]);
            client.Ok("/User/DeleteAll", "Ids", ids[1] + "," + ids[2]);
            Assert.All(ids, id => Assert.Null(Row(id)));
        }

        [DbFact]
        public void LockingAUserDisablesTheAccount()
        {
            var id = AddUser(client, "locked", "pw");
            // SetUserState with only the id is expected to turn a Normal account Disabled.
            client.Ok("/User/SetUserState", "Id", id);
            Assert.Equal("Disabled", Row(id)["AccountState"]);
        }

        [DbFact]
        public void ImportedUsersCanSignInWithThePasswordInTheirRow()
        {
            var page = client.Page("/User/Import?excelKey=UserInfo");
            Assert.Contains("/Content/ExcelTemplates/UserInfo.csv", page);
            Assert.Contains("用户账号,用户姓名,账号密码", client.Page("/Content/ExcelTemplates/UserInfo.csv"));
            var upload = new MultipartFormDataContent();
            upload.Add(new StringContent("UserInfo"), "ExcelKey");
            // Columns follow the template header: user code, name, password and state text.
            upload.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("用户账号,用户姓名,账号密码,账号状态\nimported,导入,pw9,正常\n")), "file", "users.csv");
            Assert.Contains("\"IsSuccess\":true", client.Send("/User/Import", upload));
            app.Open("imported", "pw9");
        }
    }
}
