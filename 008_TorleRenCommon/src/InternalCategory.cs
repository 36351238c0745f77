/*
 * Represents an Outlook category as an id, a display name, a color, a shortcut key and an
 * importance number, plus a HasUpdated flag. Two shared instances stand for the ignore and
 * no-selection choices, with names taken from the resource strings and importances -2 and -1.
 */
using TorleRen.Utils;
using System.Text;
using Outlook = Microsoft.Office.Interop.Outlook;
using Resources = TorleRen.Utils.Enums.ResourcesStrings;

namespace TorleRen.Common
{
    public class InternalCategory
    {
        /// <summary>
        /// These are shared static instances with public setters, so changing one changes it
        /// everywhere; the copy constructor gives an independent copy. Color and shortcut 0 mean
        /// none, and the resource names are read when the type initializes.
        /// </summary>
        public static InternalCategory IGNORE_CATEGORY = new InternalCategory("Ignore", ResourceManager.GetString(Resources.IGNORE), 0, 0,-2);
        public static InternalCategory NO_SELECTION_CATEGORY = new InternalCategory("NoSelection", ResourceManager.GetString(Resources.NO_SELECTION), 0, 0,-1);

        private string _CategoryId;
        private string _Name;
        private Outlook.OlCategoryColor _Color;
        private Outlook.OlCategoryShortcutKey _ShortcutKey;
        private int _Importance;
        //Flag for CategoryViewer usage. this will be set when the user wishes to save rule changes and thus in the ManipulatedItem he will find his own version of categorie
        private bool _HasUpdated;

        public bool HasUpdated { get { return _HasUpdated; }set { _HasUpdated = value; } }
        public int Importance { get { return _Importance; } set { _Importance = value; } }
        public string CategoryId { get { return _CategoryId; } set { _CategoryId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public Outlook.OlCategoryColor Color { get { return _Color; } set { _Color = value; } }
        public Outlook.OlCategoryShortcutKey ShortcutKey { get { return _ShortcutKey; } set { _ShortcutKey = value; } }

        /// <summary>
        /// Copies every field except HasUpdated, which starts false on the copy.
        /// </summary>
        public InternalCategory(InternalCategory cat)
        {
            _CategoryId = cat.CategoryId;
            _Name = cat.Name;
            _Color = cat.Color;
            _ShortcutKey = cat.ShortcutKey;
            _Importance = cat.Importance;
        }

        /// <summary>
        /// Casts the integers without range checks, so any value becomes a color or shortcut.
        /// </summary>
        public InternalCategory(string categoryId, string name,int color, int shortcutKey, int importance)
        {
            _CategoryId = categoryId;
            _Name = name;
            _Color = (Outlook.OlCategoryColor)color;
            _ShortcutKey = (Outlook.OlCategoryShortcutKey)shortcutKey;
            _Importance = importance;
        }

        public InternalCategory()
        { }

        public override string ToString()
        {
            return string.Format("Category ID: {0} Name: {1} Color: {2} ShortcutKey: {3} Importance: {4}"
                ,_CategoryId, _Name, _Color.ToString(), _ShortcutKey.ToString(), _Importance.ToString());
        }
    }
}
