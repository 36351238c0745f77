using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace TorleRen.Tests
{
    public class StartTests
    {
        /// <summary>The README's start command: the host starts and stops the add-in on the sample mailbox and saves it.</summary>
        [Fact]
        public void HostStartsAndStopsTheAddInOnTheSampleMailbox()
        {
            string mailbox = Path.GetTempFileName();
            File.Copy(Path.Combine(Paths.Root, "stubs/OutlookHost/sample-mailbox.json"), mailbox, true);

            // The host runs in a domain of its own, as in a process of its own.
            AppDomain host = AppDomain.CreateDomain("OutlookHost", null, AppDomain.CurrentDomain.SetupInformation);
            int exitCode = host.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookHost.exe"), new[] { mailbox });
            AppDomain.Unload(host);

            Assert.Equal(0, exitCode);
            Application saved = Application.Load(mailbox);
            Assert.Equal(2, saved.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Items.Count);
            Assert.Equal(2, saved.Session.Categories.Count);
        }
    }

    static class Paths
    {
        /// <summary>The repository's root, found upwards from the test assembly.</summary>
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "TorleRen.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string Data(string name) { return Path.Combine(Root, "tests/TorleRen.Tests/data", name); }
    }
}
