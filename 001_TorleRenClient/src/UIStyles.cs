/*
 * Shared static Verdana 8.25-point fonts for grid text and grid headers.
 */
#region using

using System.Drawing;

#endregion

namespace TorleRen.Client
{
    internal class UIStyles
    {
        public static Font GridTextFont = new Font("Verdana", 8.25f);
        public static Font GridHeaderTextFont = new Font("Verdana", 8.25f);
    }
}
