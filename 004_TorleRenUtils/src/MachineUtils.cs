/*
 * Reads machine identifiers through WMI: a volume serial number, the MAC address of the first
 * IP-enabled network adapter and the first processor's ID. It also declares user32 functions for
 * finding a window by caption, showing it and bringing it to the top. The methods are independent
 * and return the WMI values as strings.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace TorleRen.Utils
{
	/// <summary>
	/// Summary description for MachineUtils.
	/// </summary>
    public class MachineUtils
    {
        #region Native Methods
  [DllImport("user32.dll", EntryPoint="ShowWindow")] 
            public static extern bool ShowWindow(IntPtr hWnd,
            int nCmdShow);

        /// <summary>
        /// Pass IntPtr.Zero as the first argument so the window class is not restricted and the
        /// window is matched by caption alone; a zero result means no window matched.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        public static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "BringWindowToTop", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hWnd);
        #endregion
        /// <summary>
        /// Expects a bare drive letter; null or an empty string falls back to C.
        /// </summary>
        public static string GetVolumeSerial(string strDriveLetter)
        {
            //check if the passed Drive letter is null
            if (strDriveLetter == "" || strDriveLetter == null)
                strDriveLetter = "C";
            // The colon is appended here, so "D" becomes deviceid="D:", while passing "D:" would
            // give "D::".
            ManagementObject disk =
                new ManagementObject(@"win32_logicaldisk.deviceid=""" + strDriveLetter + @":""");
            // Get loads the instance's properties from WMI before the indexer below reads one.
            disk.Get();

            return disk["VolumeSerialNumber"].ToString();
        
        }

        public static string GetMACAddress()
        {
            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
            string physicalAddress = string.Empty;

            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                // Only the first adapter with IP enabled is used; later adapters are skipped but
                // still disposed.
                if (physicalAddress == string.Empty && (bool)managementObject["IPEnabled"])
                {
                    physicalAddress = managementObject["MacAddress"].ToString();
                }

                managementObject.Dispose();
            }

            //Remove the ":" in the Mac address
            physicalAddress = physicalAddress.Replace(":", "");
            // Six colon-separated pairs become twelve hex digits. An empty string is returned when
            // no adapter has IP enabled.
            return physicalAddress;
        }

        public static string GetCPUId()
        {
            string cpuInfo = String.Empty;
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (cpuInfo == String.Empty)
                {// only return cpuInfo from first CPU

                    // Only the first processor's ProcessorId is kept; the loop keeps running over
                    // any further processors without changing it.
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }

            }
            return cpuInfo;
        }

    }
}
