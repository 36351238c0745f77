using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using Xunit;

namespace TorleRen.Tests
{
    public class StartTests
    {
        /// <summary>The README's start command: the host starts and stops the add-in on the sample mailbox.</summary>
        [Fact]
        public void HostStartsAndStopsTheAddInOnTheSampleMailbox()
        {
            string mailbox = Path.GetTempFileName();
            File.Copy(Path.Combine(Paths.Root, "stubs/OutlookHost/sample-mailbox.json"), mailbox, true);

            // The host runs in a domain of its own, as in a process of its own.
            AppDomain host = AppDomain.CreateDomain("OutlookHost", null, AppDomain.CurrentDomain.SetupInformation);
            int exitCode = host.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookHost.exe"), new[] { mailbox });
            host.DoCallBack(WhatTheStartLeft);
            object[] started = (object[])host.GetData("started");
            AppDomain.Unload(host);

            Assert.Equal(0, exitCode);
            Assert.Equal((long)Regex.Matches(File.ReadAllText(Path.Combine(Paths.Root, "002_TorleRenData/Schema.sql")), "CREATE TABLE").Count, started[0]);
            Assert.Equal(new object[] { true, true, true }, started.Skip(1));
        }

        /// <summary>Runs in the host's domain: the database's tables, the trial, the managers, the ribbon handed to the host.</summary>
        static void WhatTheStartLeft()
        {
            LicenseSettings licence = GlobalSettings.LicensingOptions;
            AppDomain.CurrentDomain.SetData("started", new object[] { RunningAddIn.Count("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'"),
                !licence.IsFirstTimeInstall && licence.IsTrialVersion, AddInManager.Instance.IsInitalized, Globals.ThisAddIn.RibbonManager != null });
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
