using System;
using TorleRen.UI;
using TorleRen.Utils;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace TorleRen
{
    /// <summary>
    /// The add-in as Outlook loads it: Outlook hands it its Application, raises Startup once the
    /// add-in is loaded and Shutdown when Outlook closes.
    /// </summary>
    public partial class ThisAddIn
    {
        public static OutlookUIManager _UIManager;

        public Application Application { get; private set; }

        public ThisAddIn(Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("Begin ThisAddIn Startup");
            OutlookUtils.OutlookApplication = Application;
            _UIManager = new OutlookUIManager(Application);
            _UIManager.Initialize();
            LogWriter.GetLogger().WriteInfo("End ThisAddIn Startup");
        }

        public void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("ThisAddIn Shutdown");
            _UIManager.Shutdown();
        }
    }

    /// <summary>
    /// The add-in's entry points for the rest of its code.
    /// </summary>
    internal static class Globals
    {
        public static ThisAddIn ThisAddIn { get; internal set; }
    }
}
