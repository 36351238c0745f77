using System.Runtime.InteropServices;

namespace TorleRen.Utils
{
    public static class ComUtils
    {
        /// <summary>
        /// Releases every reference to an Outlook COM object. Objects that are not COM objects
        /// hold no such reference and are left alone.
        /// </summary>
        public static int FinalReleaseComObject(object o)
        {
            return Marshal.IsComObject(o) ? Marshal.FinalReleaseComObject(o) : 0;
        }
    }
}
