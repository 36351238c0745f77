using Microsoft.Office.Interop.Outlook;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;

namespace TorleRen.UI
{
    /// <summary>
    /// The add-in's Outlook side: it owns the AddInManager that the ribbon and toolbars work
    /// through.
    /// </summary>
    public partial class OutlookUIManager
    {
        public AddInManager AddInManagerProp { get; private set; }

        private readonly Application _Application;

        public OutlookUIManager(Application application)
        {
            _Application = application;
            AddInManagerProp = new AddInManager(application);
        }

        public void Initialize()
        {
            LogWriter.GetLogger().WriteInfo("Begin OutlookUIManager Initialize");
            AddInManagerProp.Initialize();
            LogWriter.GetLogger().WriteInfo("End OutlookUIManager Initialize");
        }

        /// <summary>
        /// The Outlook 2007 command bars (OutlookUIManager.CommandBars.cs).
        /// </summary>
        public void BuildCommandBars()
        {
            BuildCommandBarsPartial();
        }

        partial void BuildCommandBarsPartial();

        public void Shutdown()
        {
            AddInManagerProp.Shutdown();
        }
    }
}
