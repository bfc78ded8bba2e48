using System;
using System.Diagnostics;
using System.IO;
using System.Web.Mvc;
using P6Demo.Models;
using Xunit;

namespace P6Demo.Tests
{
    [CollectionDefinition("kernel")]
    public class KernelCollection : ICollectionFixture<Kernel>
    {
    }

    /// <summary>
    /// The kernel that Application_Start builds, in the test process, over a fresh database made
    /// from the SQL file (App.config names it).
    /// </summary>
    public class Kernel : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p6demo-kernel-" + Guid.NewGuid().ToString("N"));

        public Kernel()
        {
            Directory.CreateDirectory(dir);
            var sqlite = Process.Start(new ProcessStartInfo("bash", "-c \"sqlite3 '" + dir + "/P6Demo.db' < '" + WebApp.Repo + "/P6Demo.Models/P6Demo.sql'\"") { UseShellExecute = false });
            sqlite.WaitForExit();
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            MvcApplication.RegisterDependencies();
        }

        public T Get<T>()
        {
            return DependencyResolver.Current.GetService<T>();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
