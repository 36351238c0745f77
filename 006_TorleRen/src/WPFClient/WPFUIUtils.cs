/*
 * Helpers that connect Outlook category data to the WPF client's appearance. Two lookups scan a
 * Hashtable of InternalCategory values, one by name and one by Outlook colour. ApplicationTheme
 * supplies the Telerik theme that the report selectors apply. The rest convert Outlook category
 * colours to System.Drawing and WPF colours. The WPF colour conversion goes through the
 * System.Drawing one, so the two always agree.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Office.Interop.Outlook;

using TorleRen.Common;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using System.Drawing;


namespace TorleRen.WPFClient
{
    partial class WPFUIUtils
    {
        /// <summary>
        /// Scans the table's values in a linear pass and ignores its keys. Every value must be an
        /// InternalCategory or the foreach cast throws. Returns null when nothing matches.
        /// Hashtable order is not defined, so if several entries share a name, which one comes back
        /// is not defined either.
        /// </summary>
        public static InternalCategory FindInternalCategoryFromName(Hashtable availCats, string name)
        {
            foreach (InternalCategory cat in availCats.Values)
            {
                if (cat.Name == name)
                {
                    return cat;
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan as FindInternalCategoryFromName, but it compares Color with ==. The first
        /// match in the table's unordered enumeration wins, and null means no category has that
        /// colour.
        /// </summary>
        public static InternalCategory FindInternalCategoryFromOlColor(Hashtable availCats, OlCategoryColor color)
        {
            foreach (InternalCategory cat in availCats.Values)
            {
                if (cat.Color == color)
                {
                    return cat;
                }
            }
            return null;
        }

        public static Theme ApplicationTheme
        {
            get
            {
                // A new theme instance is created on every read.
                return new Office_BlueTheme();
            }
        }

        public static System.Drawing.Color ConvertOlCategoryColorToColor(OlCategoryColor OlColor)
        {
            System.Drawing.Color colour;

            switch (OlColor)
            {
                case OlCategoryColor.olCategoryColorNone: { colour = System.Drawing.Color.White; break; }
                case OlCategoryColor.olCategoryColorRed: { colour = System.Drawing.Color.Red; break; }
                case OlCategoryColor.olCategoryColorOrange: { colour = System.Drawing.Color.Orange; break; }
                case OlCategoryColor.olCategoryColorPeach: { colour = System.Drawing.Color.PeachPuff; break; }
                case OlCategoryColor.olCategoryColorYellow: { colour = System.Drawing.Color.Yellow; break; }
                case OlCategoryColor.olCategoryColorGreen: { colour = System.Drawing.Color.Green; break; }
                case OlCategoryColor.olCategoryColorTeal: { colour = System.Drawing.Color.Teal; break; }
                case OlCategoryColor.olCategoryColorOlive: { colour = System.Drawing.Color.Olive; break; }
                case OlCategoryColor.olCategoryColorBlue: { colour = System.Drawing.Color.Blue; break; }
                case OlCategoryColor.olCategoryColorPurple: { colour = System.Drawing.Color.Purple; break; }
                case OlCategoryColor.olCategoryColorMaroon: { colour = System.Drawing.Color.Maroon; break; }
                case OlCategoryColor.olCategoryColorSteel: { colour = System.Drawing.Color.SteelBlue; break; }
                // Entries built with FromArgb(r, g, b) get alpha 255, the same as the named
                // colours.
                case OlCategoryColor.olCategoryColorDarkSteel: { colour = System.Drawing.Color.FromArgb(72, 88, 120); break; }
                case OlCategoryColor.olCategoryColorGray: { colour = System.Drawing.Color.Gray; break; }
                case OlCategoryColor.olCategoryColorDarkGray: { colour = System.Drawing.Color.DarkGray; break; }
                case OlCategoryColor.olCategoryColorBlack: { colour = System.Drawing.Color.Black; break; }
                case OlCategoryColor.olCategoryColorDarkRed: { colour = System.Drawing.Color.DarkRed; break; }
                case OlCategoryColor.olCategoryColorDarkOrange: { colour = System.Drawing.Color.DarkOrange; break; }
                case OlCategoryColor.olCategoryColorDarkPeach: { colour = System.Drawing.Color.FromArgb(192, 144, 32); break; }
                case OlCategoryColor.olCategoryColorDarkYellow: { colour = System.Drawing.Color.FromArgb(168, 168, 0); break; }
                case OlCategoryColor.olCategoryColorDarkGreen: { colour = System.Drawing.Color.DarkGreen; break; }
                case OlCategoryColor.olCategoryColorDarkTeal: { colour = System.Drawing.Color.FromArgb(48, 152, 120); break; }
                case OlCategoryColor.olCategoryColorDarkOlive: { colour = System.Drawing.Color.DarkOliveGreen; break; }
                case OlCategoryColor.olCategoryColorDarkBlue: { colour = System.Drawing.Color.DarkBlue; break; }
                case OlCategoryColor.olCategoryColorDarkPurple: { colour = System.Drawing.Color.FromArgb(104, 72, 176); break; }
                case OlCategoryColor.olCategoryColorDarkMaroon: { colour = System.Drawing.Color.FromArgb(152, 64, 112); break; }
                // Any value not listed falls back to DarkBlue, the same result as
                // olCategoryColorDarkBlue.
                default: { colour = System.Drawing.Color.DarkBlue; break; }
            }

            return colour;
        }

        public static System.Windows.Media.Color ConvertOlCategoryColorToMediaColor(OlCategoryColor OlColor)
        {
            var drawingColor = ConvertOlCategoryColorToColor(OlColor);
            // Copies the four channels one to one. For example, olCategoryColorDarkSteel becomes A
            // 255, R 72, G 88, B 120.
            return System.Windows.Media.Color.FromArgb(drawingColor.A, drawingColor.R, drawingColor.G, drawingColor.B);
        }
    }
}
