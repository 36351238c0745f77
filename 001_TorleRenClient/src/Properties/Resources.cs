/*
 * Gives typed access to the client's bitmaps. Each one is read by name from the assembly's
 * embedded resources through one shared ResourceManager.
 */
using System.Drawing;

namespace TorleRen.Client.Properties
{
    /// <summary>
    /// The images the client's controls draw, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the embedded resources' full name, or the getters throw
        /// MissingManifestResourceException.
        /// </summary>
        private static System.Resources.ResourceManager _ResourceManager =
            new System.Resources.ResourceManager("TorleRen.Client.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Each getter looks up its image by name. An absent name returns null, and an object that
        /// isn't a Bitmap throws InvalidCastException.
        /// </summary>
        internal static Bitmap GridComboDropDownArrowColor1
        {
            get { return (Bitmap)_ResourceManager.GetObject("GridComboDropDownArrowColor1"); }
        }

        internal static Bitmap GridComboDropDownArrowColor2
        {
            get { return (Bitmap)_ResourceManager.GetObject("GridComboDropDownArrowColor2"); }
        }

        internal static Bitmap DropDownArrow
        {
            get { return (Bitmap)_ResourceManager.GetObject("DropDownArrow"); }
        }

        internal static Bitmap DisabledDropDownArrow
        {
            get { return (Bitmap)_ResourceManager.GetObject("DisabledDropDownArrow"); }
        }

        internal static Bitmap Maximize
        {
            get { return (Bitmap)_ResourceManager.GetObject("Maximize"); }
        }
    }
}
