// The add-in's images: blank placeholders of the sizes the names tell (no image files ship).
using System.Drawing;

namespace TorleRen.Properties
{
    /// <summary>
    /// Each property builds a new square Bitmap on every read, so two reads give two distinct
    /// objects, and a caller owns only the one it received.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The size sets both width and height. The Bitmap(int, int) constructor throws
        /// ArgumentException for zero or negative sizes, and every call here passes 16, 30 or 32.
        /// </summary>
        static Bitmap Blank(int size) { return new Bitmap(size, size); }

        /// <summary>
        /// Names ending in 32X32 or _32_X_32 get Blank(32) and those ending in 16X16 get Blank(16).
        /// Names with no size suffix, such as BackToInbox, CleanUp, HelpIcon, Prioritize and
        /// Support, also get 16.
        /// </summary>
        internal static Bitmap Analytics32X32 { get { return Blank(32); } }
        internal static Bitmap AssignTask16X16 { get { return Blank(16); } }
        internal static Bitmap AssignTask32X32 { get { return Blank(32); } }
        internal static Bitmap BackToInbox { get { return Blank(16); } }
        internal static Bitmap CleanUp { get { return Blank(16); } }
        internal static Bitmap CleanUp32X32 { get { return Blank(32); } }
        internal static Bitmap CreateTask16X16 { get { return Blank(16); } }
        internal static Bitmap CreateTask32X32 { get { return Blank(32); } }
        internal static Bitmap Dalbenex_32_X_32 { get { return Blank(32); } }
        internal static Bitmap DeferTask16X16 { get { return Blank(16); } }
        /// <summary>
        /// This is the same 16-pixel size as DeferTask16X16, but it is a separate object on every
        /// read.
        /// </summary>
        internal static Bitmap DeferTask16X16NoTransparent { get { return Blank(16); } }
        internal static Bitmap DeferTask32X32 { get { return Blank(32); } }
        internal static Bitmap Facebook32X32 { get { return Blank(32); } }
        internal static Bitmap Followup16X16 { get { return Blank(16); } }
        internal static Bitmap Followup32X32 { get { return Blank(32); } }
        internal static Bitmap HelpIcon { get { return Blank(16); } }
        internal static Bitmap Performance32X32 { get { return Blank(32); } }
        internal static Bitmap Preferences_32_X_32 { get { return Blank(32); } }
        internal static Bitmap Prioritize { get { return Blank(16); } }
        internal static Bitmap Prioritize16X16 { get { return Blank(16); } }
        internal static Bitmap RemoveMeeting16X16 { get { return Blank(16); } }
        /// <summary>
        /// This is the only 30-pixel image; all the others are 16 or 32.
        /// </summary>
        internal static Bitmap RemoveMeeting30X30 { get { return Blank(30); } }
        internal static Bitmap ScheduleTask16X16 { get { return Blank(16); } }
        internal static Bitmap ScheduleTask32X32 { get { return Blank(32); } }
        internal static Bitmap Support { get { return Blank(16); } }
        internal static Bitmap TellAFriend32X32 { get { return Blank(32); } }
        internal static Bitmap Wizard32X32 { get { return Blank(32); } }
        internal static Bitmap note32x32 { get { return Blank(32); } }
        internal static Bitmap notes32x32 { get { return Blank(32); } }
    }
}
