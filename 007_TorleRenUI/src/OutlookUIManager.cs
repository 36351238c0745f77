using Microsoft.Office.Interop.Outlook;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;

namespace TorleRen.UI
{
    /// <summary>
    /// The add-in's Outlook side: it owns the AddInManager that the ribbon and toolbars work
    /// through.
    /// </summary>
    public class OutlookUIManager
    {
        public AddInManager AddInManagerProp { get; private set; }

        public OutlookUIManager(Application application)
        {
            AddInManagerProp = new AddInManager(application);
        }

        public void Initialize()
        {
            LogWriter.GetLogger().WriteInfo("Begin OutlookUIManager Initialize");
            AddInManagerProp.Initialize();
            LogWriter.GetLogger().WriteInfo("End OutlookUIManager Initialize");
        }

        public void Shutdown()
        {
            AddInManagerProp.Shutdown();
        }
    }
}
