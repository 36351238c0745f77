using System;
using TorleRen.Utils;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TorleRen
{
    /// <summary>
    /// The add-in as Outlook loads it: Outlook hands it its Application, raises Startup once the
    /// add-in is loaded and Shutdown when Outlook closes.
    /// </summary>
    public partial class ThisAddIn
    {
        public Outlook.Application Application { get; private set; }

        public ThisAddIn(Outlook.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("Begin ThisAddIn Startup");
            OutlookUtils.OutlookApplication = Application;
            LogWriter.GetLogger().WriteInfo("End ThisAddIn Startup");
        }

        public void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("ThisAddIn Shutdown");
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
