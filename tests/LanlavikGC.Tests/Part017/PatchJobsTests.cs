using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Lanlavik.Progiciel.Deployment.Patch.Installer;
using Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger;
using Xunit;

namespace LanlavikGC.Tests.Part017
{
    /// <summary>
    /// Each job runs the installer through Program.Main on a configuration folder made for it:
    /// one package whose revision 1 brings Foo.dll and revision 2 fr/Foo.resources.dll into app/.
    /// The program "running from the application's folder" is a copy of /bin/sleep named
    /// Foo.Application.exe.
    /// </summary>
    public class PatchJobsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "patch017-" + Guid.NewGuid().ToString("N"));
        private readonly StringWriter _trace = new StringWriter();
        private readonly TextWriterTraceListener _listener;

        public PatchJobsTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "cfg", "ClientPackage", "files"));
            Directory.CreateDirectory(App);
            File.WriteAllText(Path.Combine(App, "Foo.dll"), "old");
            File.WriteAllText(Path.Combine(_root, "cfg", "ClientPackage", "files", "Foo.dll"), "new");
            File.WriteAllText(Path.Combine(_root, "cfg", "ClientPackage", "files", "Foo.resources.dll"), "fr");
            File.WriteAllText(Path.Combine(Cfg, "Install.xml"),
                "<Install><Layer Path='../app' Package='ClientPackage' /></Install>");
            File.WriteAllText(Path.Combine(Cfg, "ClientPackage", "Package.xml"),
                "<Package Layer='Client' RadicalApplication='Foo'>" +
                "<Patch Revision='1'><File Source='files/Foo.dll' /></Patch>" +
                "<Patch Revision='2'><File Source='files/Foo.resources.dll' TargetPath='fr' /></Patch></Package>");
            _listener = new TextWriterTraceListener(_trace);
            Trace.Listeners.Add(_listener);
        }

        private string Cfg
        {
            get { return Path.Combine(_root, "cfg"); }
        }

        private string App
        {
            get { return Path.Combine(_root, "app"); }
        }

        private string AppFile
        {
            get { return File.ReadAllText(Path.Combine(App, "Foo.dll")); }
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(_listener);
            Directory.Delete(_root, true);
        }

        private static void RunInstaller(params string[] args)
        {
            typeof(CommandLineOptions).Assembly
                .GetType("Lanlavik.Progiciel.Deployment.Patch.Installer.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { args });
        }

        private Process StartProgramInApp()
        {
            var program = Path.Combine(App, "Foo.Application.exe");
            File.Copy("/bin/sleep", program);
            var process = Process.Start(new ProcessStartInfo(program, "600") { UseShellExecute = false });
            Thread.Sleep(300);
            return process;
        }

        [Fact]
        public void QuietUpdateAppliesEachRevisionOnce()
        {
            RunInstaller("/Q", "/Dir:" + Cfg);

            Assert.Equal("new", AppFile);
            Assert.Equal("fr", File.ReadAllText(Path.Combine(App, "fr", "Foo.resources.dll")));
            Assert.Equal(new[] { "Revisions=1;2" }, File.ReadAllLines(Path.Combine(Cfg, "patch.tmp")));

            File.WriteAllText(Path.Combine(App, "Foo.dll"), "changed since");
            RunInstaller("/Q", "/Dir:" + Cfg);
            Assert.Equal("changed since", AppFile);
        }

        [Fact]
        public void ForcedUpdateEndsTheRunningProgram()
        {
            var program = StartProgramInApp();

            RunInstaller("/Q", "/F", "/Dir:" + Cfg);

            Assert.True(program.WaitForExit(5000));
            Assert.Equal("new", AppFile);
            Assert.Contains("Sessions=", File.ReadAllText(Path.Combine(Cfg, "patch.tmp")));
        }

        [Fact]
        public void QuietUpdateStopsWhileTheProgramKeepsRunning()
        {
            var program = StartProgramInApp();
            try
            {
                RunInstaller("/Q", "/Dir:" + Cfg);

                Assert.Contains("ApplicationStillRunning", _trace.ToString());
                Assert.Equal("old", AppFile);
                Assert.Equal(new[] { "Foo.Application.exe", "Foo.dll" },
                    Array.ConvertAll(Directory.GetFileSystemEntries(App), Path.GetFileName));
                Assert.False(File.Exists(Path.Combine(Cfg, "patch.tmp")));
            }
            finally
            {
                program.Kill();
            }
        }

        [Fact]
        public void UnknownCultureIsTracedAndTheDefaultStays()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;

            RunInstaller("/Q", "/Cul:xx-XX", "/Dir:" + Cfg);

            Assert.Contains("CultureNotFoundException", _trace.ToString());
            Assert.Null(ResourceHelper.ForcedCulture);
            Assert.Equal(culture, Thread.CurrentThread.CurrentUICulture);
            Assert.Equal("new", AppFile);
        }
    }
}
