using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// Outlook's main window as an owner for the add-in's message boxes and dialogs.
    /// </summary>
    public class OutlookWin32Window : IWin32Window
    {
        private IntPtr _Handle;

        public OutlookWin32Window(IntPtr handle)
        {
            _Handle = handle;
        }

        public IntPtr Handle
        {
            get { return _Handle; }
        }

        /// <summary>
        /// Outlook hosts the add-in, so its main window is the main window of this process. Null
        /// where the process shows no main window, so a message box then has no owner.
        /// </summary>
        public static IWin32Window GetOutlookWindow()
        {
            IntPtr handle = Process.GetCurrentProcess().MainWindowHandle;
            return handle == IntPtr.Zero ? null : new OutlookWin32Window(handle);
        }
    }
}
