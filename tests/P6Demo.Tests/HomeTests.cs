/*
 * Checks sign-in messages, the redirect to login for anonymous requests, the menu entries and
 * sign-out against the shared running app. Each test opens its own clients: Open(null) stays
 * anonymous, Open() signs in as admin, and Open(code, password) signs in as another user and
 * asserts success.
 */
using System.Net;
using Xunit;

namespace P6Demo.Tests
{
    [Collection("web")]
    public class HomeTests
    {
        private readonly WebApp app;

        public HomeTests(WebApp app)
        {
            this.app = app;
        }

        [DbFact]
        public void SignInLandsOnTheMainPageAndRefusesWrongPasswordsAndUnknownUsers()
        {
            var client = app.Open(null);
            // A wrong password and an unknown user code get different messages.
            Assert.Equal("用户名或密码是否记错了，好好想想！", client.Post("/Home/Login", "userCode", "admin", "password", "wrong")["Msg"]);
            var unknown = client.Post("/Home/Login", "userCode", "nobody", "password", "admin");
            Assert.False(unknown["IsSuccess"]);
            Assert.Equal("用户名不存在!", unknown["Msg"]);
            var admin = app.Open();
            Assert.Contains("系统管理员", admin.Page("/Home/Index"));
            // A user whose organization has been deleted must still sign in and see the main page.
            var org = OrgTests.AddOrg(admin, "临时部", "LSB");
            UserTests.AddUser(admin, "orphan", "pw", org);
            admin.Ok("/Org/Delete", "Id", org);
            Assert.Contains("orphan", app.Open("orphan", "pw").Page("/Home/Index"));
        }

        [DbFact]
        public void PagesAskedForWithoutSigningInLeadToTheLoginPage()
        {
            // The client does not follow redirects, so the 302 and its Location header can be
            // checked.
            var response = app.Open(null).Get("/Org/Index");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Contains("/Home/Login?ReturnUrl=", response.Headers.Location.OriginalString);
        }

        [DbFact]
        public void TheMenuOpensEachManagementScreen()
        {
            var client = app.Open();
            var menu = client.Page("/Home/Menu");
            // Each management screen URL must appear as a "value" entry in the menu text.
            foreach (var url in new[] { "/Org/Index", "/User/Index", "/Role/Index", "/Privilege/Index", "/Enum/Index", "/Enum/EnumType" })
                Assert.Contains("\"value\":\"" + url + "\"", menu);
            Assert.Contains("P6Demo", client.Page("/Home/Portal"));
        }

        [DbFact]
        public void LogoutEndsTheSession()
        {
            var client = app.Open();
            // After logout the same client is redirected from the main page.
            Assert.EndsWith("/Home/Login", client.Get("/Home/Logout").Headers.Location.OriginalString);
            Assert.Equal(HttpStatusCode.Found, client.Get("/Home/Index").StatusCode);
        }
    }
}
