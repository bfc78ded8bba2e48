/*
 * Builds the test environment: DbFact skips database tests off x86-64, WebApp copies the P6Demo
 * site to a temporary folder and starts it with start.sh on a free loopback port, and Client is a
 * cookie-keeping HTTP client that posts form fields and reads JSON answers. Every class in the
 * 'web' collection shares one WebApp, created before their first test and disposed after their
 * last. The constructor waits until the login page answers, so tests may start at once; Dispose
 * stops the process and deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

namespace P6Demo.Tests
{
    /// <summary>A test that needs the database: skipped where SQLite's native library (x86-64 only) cannot load.</summary>
    public class DbFactAttribute : FactAttribute
    {
        public DbFactAttribute()
        {
            // The skip reason is what the test runner reports for each DbFact test here.
            if (RuntimeInformation.OSArchitecture != Architecture.X64) Skip = "SQLite's native library here is x86-64 only";
        }
    }

    [CollectionDefinition("web")]
    public class WebCollection : ICollectionFixture<WebApp>
    {
    }

    /// <summary>
    /// The application started by start.sh on a free loopback port, serving a copy of P6Demo
    /// with a fresh database made from the SQL file.
    /// </summary>
    public class WebApp : IDisposable
    {
        /// <summary>
        /// Found once by walking up from the test binaries to the first folder holding start.sh.
        /// </summary>
        public static readonly string Repo = FindRepo();
        private readonly string root = Path.Combine(Path.GetTempPath(), "p6demo-test-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;
        public readonly string BaseUrl;

        public WebApp()
        {
            // Off x86-64 nothing is started: BaseUrl and process stay null, DbFact skips the tests
            // that would use them, and Dispose returns early.
            if (RuntimeInformation.OSArchitecture != Architecture.X64) return;
            Copy(Path.Combine(Repo, "P6Demo"), root);
            // Binding port 0 lets the system pick a free port, which is read back and released for
            // start.sh to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            // start.sh gets the port and the web root through the environment variables below.
            var start = new ProcessStartInfo("bash", Path.Combine(Repo, "start.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["P6DEMO_PORT"] = port.ToString();
            start.EnvironmentVariables["P6DEMO_WEBROOT"] = root;
            process = Process.Start(start);
            var client = new HttpClient();
            // Polls the login page up to 120 times, 500 ms apart (about a minute); a refused
            // connection surfaces as AggregateException from Result and is retried.
            for (var i = 0; i < 120; i++)
            {
                try
                {
                    if (client.GetAsync(BaseUrl + "/Home/Login").Result.IsSuccessStatusCode) return;
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(500);
            }
            throw new InvalidOperationException("P6Demo did not start on " + BaseUrl);
        }

        private static string FindRepo()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            // Folders named App_Data, obj or src are not copied, at any depth.
            foreach (var dir in Directory.GetDirectories(from).Where(d => !new[] { "App_Data", "obj", "src" }.Contains(Path.GetFileName(d))))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>A browser-like client, signed in when a user code is given.</summary>
        public Client Open(string userCode = "admin", string password = "admin")
        {
            var client = new Client(BaseUrl);
            // The cast makes a missing or non-bool IsSuccess a failed assertion instead of an
            // exception.
            if (userCode != null) Assert.True(client.Post("/Home/Login", "userCode", userCode, "password", password)["IsSuccess"] as bool?);
            return client;
        }

        public void Dispose()
        {
            if (process == null) return;
            // Sends SIGTERM through kill and waits up to 20 seconds for the app to exit before
            // deleting its folder.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(20000);
            Directory.Delete(root, true);
        }
    }

    public class Client
    {
        private readonly string baseUrl;
        private readonly HttpClient http;

        public Client(string baseUrl)
        {
            this.baseUrl = baseUrl;
            // The cookie container keeps the session between calls; redirects are not followed so
            // tests can see 302 responses and their Location.
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
            // Marks every request as an XMLHttpRequest, as a page script would send it.
            http.DefaultRequestHeaders.Add("X-Requested-With", "XMLHttpRequest");
        }

        public HttpResponseMessage Get(string path)
        {
            return http.GetAsync(baseUrl + path).Result;
        }

        public string Page(string path)
        {
            var response = Get(path);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>POSTs name, value pairs and gives the answer's text.</summary>
        public string PostText(string path, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            // fields alternate name and value: ("Id", id, "OrgCode", "CWB") gives two pairs; an
            // odd count throws on the missing value.
            for (var i = 0; i < fields.Length; i += 2) pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return Send(path, new FormUrlEncodedContent(pairs));
        }

        public string Send(string path, HttpContent content)
        {
            var response = http.PostAsync(baseUrl + path, content).Result;
            // Any status other than 200 fails the test.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public dynamic Post(string path, params string[] fields)
        {
            // JavaScriptSerializer gives dictionaries for JSON objects and object arrays for
            // lists, which tests then index dynamically.
            return new JavaScriptSerializer().DeserializeObject(PostText(path, fields));
        }

        /// <summary>Posts and checks that the AjaxMessage answer is successful.</summary>
        public void Ok(string path, params string[] fields)
        {
            var message = Post(path, fields);
            // The server's Msg becomes the failure message.
            Assert.True(message["IsSuccess"], (string)message["Msg"]);
        }

        /// <summary>The node with the id in a JsonTreeNode list and its ChildNodes, or null.</summary>
        public static Dictionary<string, object> Node(object nodes, string id)
        {
            // Depth first: each node is compared before its ChildNodes are searched, and the first
            // match is returned.
            foreach (Dictionary<string, object> node in (object[])nodes)
            {
                var found = (string)node["id"] == id ? node : Node(node["ChildNodes"], id);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The grid rows of a list action.</summary>
        public object[] Rows(string path, params string[] fields)
        {
            // PageSize 100 is appended so up to 100 rows come back in one page.
            return (object[])Post(path, fields.Concat(new[] { "PageSize", "100" }).ToArray())["rows"];
        }
    }
}
