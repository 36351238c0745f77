using System;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using TorleRen.UI;
using TorleRen.Utils;
using Application = Microsoft.Office.Interop.Outlook.Application;

// The tests reach the add-in as the host does, through Globals.ThisAddIn.
[assembly: InternalsVisibleTo("TorleRen.Tests")]

namespace TorleRen
{
    /// <summary>
    /// The add-in as Outlook loads it: Outlook hands it its Application, asks it for its ribbon
    /// (RequestService), raises Startup once the add-in is loaded and Shutdown when Outlook closes.
    /// Outlook 2007 and older get the command-bar UI (OutlookUIManager), later ones the ribbon.
    /// </summary>
    public partial class ThisAddIn
    {
        public static OutlookUIManager _UIManager;

        public Application Application { get; private set; }

        /// <summary>
        /// The ribbon handed to Outlook (null on the command-bar path).
        /// </summary>
        public RibbonManager RibbonManager { get; private set; }

        public ThisAddIn(Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        /// <summary>
        /// True for Outlook 2007 and older, which have command bars instead of the ribbon.
        /// </summary>
        public bool IsCommandBarVersion
        {
            get { return Enums.GetOutlookVersionEnum(Application.Version) <= Enums.OutlookVersions.OL2007; }
        }

        /// <summary>
        /// Outlook asks for the add-in's services before Startup; the ribbon is one of them.
        /// </summary>
        public object RequestService(Guid serviceGuid)
        {
            if (serviceGuid == typeof(IRibbonExtensibility).GUID)
                return CreateRibbonExtensibilityObject();
            return null;
        }

        protected IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            if (IsCommandBarVersion)
                return null;
            if (RibbonManager == null)
                RibbonManager = new RibbonManager(Application);
            return RibbonManager;
        }

        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("Begin ThisAddIn Startup");
            OutlookUtils.OutlookApplication = Application;
            _UIManager = new OutlookUIManager(Application);
            _UIManager.Initialize();
            if (CreateRibbonExtensibilityObject() != null)
                Application.ItemSend += RibbonManager._Application_ItemSend;
            else
                _UIManager.BuildCommandBars();
            LogWriter.GetLogger().WriteInfo("End ThisAddIn Startup");
        }

        public void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            LogWriter.GetLogger().WriteInfo("ThisAddIn Shutdown");
            if (RibbonManager != null)
                Application.ItemSend -= RibbonManager._Application_ItemSend;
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
