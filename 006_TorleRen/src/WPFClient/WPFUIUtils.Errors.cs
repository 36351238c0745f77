using System;
using System.Windows;
using TorleRen.Utils;

namespace TorleRen.WPFClient
{
    partial class WPFUIUtils
    {
        /// <summary>
        /// Writes the error to the log before showing it in a critical message box.
        /// </summary>
        public static void HandleException(string strError, Exception e)
        {
            LogWriter.GetLogger().WriteError(strError, e);

            MessageBox.Show(strError, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
