/*
 * Static helpers for the add-in's WinForms UI. They load embedded bitmaps such as category icons,
 * with a fallback error image. They shorten text to fit a pixel width and map Outlook category
 * colors to System.Drawing colors and back. They look up InternalCategory entries in Hashtables
 * and build importance-ordered lists, give a default 30-day date range, and log errors while
 * showing them over the Outlook window. They also check the inbox cleaner options in
 * GlobalSettings, either silently or with a prompt that opens the settings window.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using Outlook = Microsoft.Office.Interop.Outlook;

using TorleRen.Common;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Client.Controls;
using TorleRen.Outlook.Logic;

using TorleRen.Client.Settings;

namespace TorleRen.Client
{
    public class UIUtils
    {

        /// <summary>
        /// Threshold used by CheckIfNeedCalendarAnalysis; it is compared with the total cell count
        /// of the returned item array.
        /// </summary>
        private const int MIN_MEETINGS = 20;

        /// <summary>
        /// Resource names are built as "TorleRen.Client.Resources." plus fileName and must match
        /// the embedded name exactly. If that resource is missing, ErrorImage.bmp is used instead;
        /// if that is missing too, a null stream reaches Image.FromStream. The stream is left open,
        /// which GDI+ requires for the lifetime of the returned image.
        /// </summary>
        public static Image GetImageFromResourceFile(string fileName)
        {
            
            Stream iconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("TorleRen.Client.Resources." + fileName);
            if (iconStream == null)
            {// load default error image
                iconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("TorleRen.Client.Resources.ErrorImage.bmp");
            }
            return Image.FromStream(iconStream);
        }

        public static Image CreateOutlookStyleColorIcon(Microsoft.Office.Interop.Outlook.OlCategoryColor color)
        {
            // The file name carries the enum's numeric value, so a color whose enum value is 5
            // loads OutlookCategory5.bmp.
            string strColorFileName = "OutlookCategory" + Convert.ToInt32(color).ToString() + ".bmp";

            Image iconImage = GetImageFromResourceFile(strColorFileName);
            return iconImage;
        }

        public static Image CreateOutlookStyleColorIcon(InternalCategory cat)
        {
            string strColorFileName;

            // Only IGNORE_CATEGORY gets its own picture; every other category,
            // NO_SELECTION_CATEGORY included, is looked up by its color number.
            if (cat != InternalCategory.IGNORE_CATEGORY)
            {
                strColorFileName = "OutlookCategory" + Convert.ToInt32(cat.Color).ToString() + ".bmp";
            }
            else
            {// IGNORE_CATEGORY has specific picture
                strColorFileName = "IgnoreItem.bmp";
            }

            Image iconImage = GetImageFromResourceFile(strColorFileName);
            return iconImage;
        }

        /// <summary>
        /// Edits the passed table in place and returns that same instance. columnToUpdateResult
        /// must already exist in the table, and each row gets the shortened text with "..."
        /// appended when a cut was needed.
        /// </summary>
        static public DataTable SetTextMaximumSize(DataTable data, string columnToHandle, string columnToUpdateResult, int iMaxPixels, Font fontUsedFotText)
        {
            Label label1 = new System.Windows.Forms.Label();
            System.Drawing.Graphics graphics = label1.CreateGraphics();

            foreach (DataRow row in data.Rows)
            {
                // DBNull.ToString() gives an empty string, which FitText returns unchanged as long
                // as pixels is positive.
                row[columnToUpdateResult] = FitText(row[columnToHandle].ToString(), iMaxPixels, fontUsedFotText, "...");
            }
            return data;
        }

        /// <summary>
        /// Returns text unchanged when it measures narrower than pixels. Otherwise it repeatedly
        /// cuts the string to fit pixels minus one minus the suffix width, and appends the trimmed
        /// suffix only if a cut happened.
        /// </summary>
        static public string FitText(string text, int pixels, Font thisFont, string addAfter)
        {
            // this var displays the string that has been fitted
            string parsedText;

            // The label exists only to supply a Graphics for measuring and a default font; both
            // are disposed when the using blocks end.
            using (Label label1 = new System.Windows.Forms.Label())
            using (System.Drawing.Graphics graphics = label1.CreateGraphics())
            {

            // if there's a default font available, use it; otherwise, use the system default
            if (thisFont == null)
            {
                thisFont = label1.Font;

            }

            SizeF size = graphics.MeasureString(text, thisFont);

            // Strict comparison: text whose width exactly equals pixels still goes through the
            // trimming path.
            if (size.Width < pixels)
            {
                return text;
            }

            float adjustedWidth = pixels - 1;       // subtract one to handle any padding you need
            bool resized = false;                   // did the string get fitted?
            parsedText = string.Empty;              // init

            // A suffix that is empty or only whitespace reserves no width and is never appended.
            if (addAfter.Trim().Length > 0)
            {
                adjustedWidth -= graphics.MeasureString(addAfter.Trim(), thisFont).Width;
            }


            // When the suffix alone is wider than the space left, adjustedWidth is zero or less
            // and the method returns an empty string.
            if (adjustedWidth > 0)
            {
                parsedText = text;
                // Each pass cuts proportionally and then measures again, because glyph widths
                // vary. Example: 40 characters measuring 174px against an adjustedWidth of 87 are
                // cut to 40*87/174 = 20 characters. If those 20 still measure wider than 87, the
                // loop cuts again.
                do
                {
                    // calculate the size of this string
                    size = graphics.MeasureString(parsedText, thisFont);

                    // if the width of the string is greater than the allowed width,
                    // shorten it and recalculate
                    if (size.Width > adjustedWidth)
                    {
                        // cut the string to the proportional length
                        parsedText = parsedText.Substring(0, (int)(parsedText.Length * adjustedWidth / size.Width));
                        resized = true;	// the text has been resized
                    }

                } while (size.Width > adjustedWidth);

                // if the text has been resized, add the addAfter string
                if (resized && addAfter.Trim().Length > 0)
                {
                    // With pixels 100 and a 12px "...", the text must fit in 87px before "..." is
                    // added, leaving room for the suffix and the one-pixel margin.
                    parsedText += addAfter.Trim();
                }

            }

            return parsedText;
            }
        }

        /// <summary>
        /// Maps each Outlook category color to a display color. Shades with no named .NET color use
        /// fixed ARGB values, which must stay identical to the literals in
        /// ConvertColorToOlCategoryColor for the round trip to work. Any value not listed falls
        /// back to DarkBlue.
        /// </summary>
        static public System.Drawing.Color ConvertOlCategoryColorToColor(Microsoft.Office.Interop.Outlook.OlCategoryColor OlColor)
        {
            Microsoft.Office.Interop.Outlook.OlCategoryColor color = OlColor;

            switch (color)
            {
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorNone:
                    return System.Drawing.Color.White;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorRed:
                    return System.Drawing.Color.Red;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorOrange:
                    return System.Drawing.Color.Orange;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorPeach:
                    return System.Drawing.Color.PeachPuff;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorYellow:
                    return System.Drawing.Color.Yellow;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorGreen:
                    return System.Drawing.Color.Green;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorTeal:
                    return System.Drawing.Color.Teal;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorOlive:
                    return System.Drawing.Color.Olive;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorBlue:
                    return System.Drawing.Color.Blue;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorPurple:
                    return System.Drawing.Color.Purple;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorMaroon:
                    return System.Drawing.Color.Maroon;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorSteel:
                    return System.Drawing.Color.SteelBlue;

                // Custom RGB for a shade without a matching named color; the reverse method tests
                // for this exact triple.
                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkSteel:
                    return System.Drawing.Color.FromArgb(72, 88, 120);

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorGray:
                    return System.Drawing.Color.Gray;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkGray:
                    return System.Drawing.Color.DarkGray;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorBlack:
                    return System.Drawing.Color.Black;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkRed:
                    return System.Drawing.Color.DarkRed;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkOrange:
                    return System.Drawing.Color.DarkOrange;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkPeach:
                    return System.Drawing.Color.FromArgb(192, 144, 32);

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkYellow:
                    return System.Drawing.Color.FromArgb(168, 168, 0);

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkGreen:
                    return System.Drawing.Color.DarkGreen;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkTeal:
                    return System.Drawing.Color.FromArgb(48, 152, 120);

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkOlive:
                    return System.Drawing.Color.DarkOliveGreen;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkBlue:
                    return System.Drawing.Color.DarkBlue;

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkPurple:
                    return System.Drawing.Color.FromArgb(104, 72, 176);

                case Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkMaroon:
                    return System.Drawing.Color.FromArgb(152, 64, 112);

                default:
                    return System.Drawing.Color.DarkBlue;
            }
        }

        /// <summary>
        /// Reverses ConvertOlCategoryColorToColor by testing each Color in turn.
        /// System.Drawing.Color equality compares the known-color and name state as well as ARGB,
        /// so Color.FromArgb(255, 0, 0) does not equal Color.Red and falls through to
        /// olCategoryColorNone. White and every unmatched color both return olCategoryColorNone.
        /// </summary>
        static public Microsoft.Office.Interop.Outlook.OlCategoryColor ConvertColorToOlCategoryColor(Color color)
        {
            if (color == Color.White)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorNone;
            }
            else if (color == Color.Red)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorRed;
            }
            else if (color == Color.Orange)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorOrange;
            }
            else if (color == Color.PeachPuff)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorPeach;
            }
            else if (color == Color.Yellow)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorYellow;
            }
            else if (color == Color.Green)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorGreen;
            }
            else if (color == Color.Teal)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorTeal;
            }
            else if (color == Color.Olive)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorOlive;
            }
            else if (color == Color.Blue)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorBlue;
            }
            else if (color == Color.Purple)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorPurple;
            }
            else if (color == Color.Maroon)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorMaroon;
            }
            else if (color == Color.SteelBlue)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorSteel;
            }
            else if (color == Color.FromArgb(72, 88, 120))
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkSteel;
            }
            else if (color == Color.Gray)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorGray;
            }
            else if (color == Color.DarkGray)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkGray;
            }
            else if (color == Color.Black)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorBlack;
            }
            else if (color == Color.DarkRed)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkRed;
            }
            else if (color == Color.DarkOrange)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkOrange;
            }
            else if (color == Color.FromArgb(192, 144, 32))
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkPeach;
            }
            else if (color == Color.FromArgb(168, 168, 0))
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkYellow;
            }
            else if (color == Color.DarkGreen)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkGreen;
            }
            else if (color == Color.FromArgb(48, 152, 120))
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkTeal;
            }
            else if (color == Color.DarkOliveGreen)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkOlive;
            }
            else if (color == Color.DarkBlue)
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkBlue;
            }
            else if (color == Color.FromArgb(104, 72, 176))
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkPurple;
            }
            else if (color == Color.FromArgb(152, 64, 112))
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorDarkMaroon;
            }
            else
            {
                return Microsoft.Office.Interop.Outlook.OlCategoryColor.olCategoryColorNone;
            }
        }

        // find max width of results rows (for list view update)
        static public int CalculateMaxCategoryWidth(Hashtable categories)
        {
            // Measures each category name and the localized no-selection text in
            // UIStyles.GridTextFont, keeps the widest, and adds 50px for the icon and padding.
            Label label1 = new System.Windows.Forms.Label();
            System.Drawing.Graphics graphics = label1.CreateGraphics();
            float maxWidth = 0;

            foreach (object cat in categories.Values)
            {
                InternalCategory category = (InternalCategory)cat;
                SizeF textSize = graphics.MeasureString(category.Name, UIStyles.GridTextFont);

                if (textSize.Width > maxWidth)
                {
                    maxWidth = textSize.Width;
                }
            }

            // check the "no category" text
            SizeF noCategorySize = graphics.MeasureString(ResourceManager.GetString(ResourcesStrings.NO_SELECTION), UIStyles.GridTextFont);

            if (noCategorySize.Width > maxWidth)
            {
                maxWidth = noCategorySize.Width;
            }

            // add the width of the image and some padding
            maxWidth = maxWidth + 50;

            // Convert.ToInt32 on a float rounds to the nearest integer (ties to even), so a widest
            // text of 120.6px gives 170.6 and returns 171.
            return Convert.ToInt32(maxWidth);
        }


        /// <summary>
        /// Turns a data column name into its localized header. Matching is exact and
        /// case-sensitive, and unknown names give an empty string. "MeetingOrganizer" and
        /// "NumberOfMeetings" are the column names MeetingSchedulers passes to its chart.
        /// </summary>
        static public string ConvertDBColumnToAlias(string columnName)
        {
            string strAlias;

            switch (columnName)
            {
                case "MeetingOrganizer":
                    strAlias = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_MEETING_ORGANIZER);
                    break;

                case "NumberOfMeetings":
                    strAlias = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_NUMBER_OF_MEETINGS);
                    break;

                case "colCategory":
                    strAlias = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_CATEGORY);
                    break;

                case "colCategoryPicker":
                    strAlias = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_CATEGORY_PICKER);
                    break;

                case "Name":
                    strAlias = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_NAME);
                    break;

                case "Number":
                    strAlias = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_NUMBER);
                    break;

                case "UserID":
                    strAlias = ResourceManager.GetString(ResourcesStrings.COLUMN_TITLE_USER_ID);
                    break;

                default:
                    strAlias = "";
                    break;
            }

            return strAlias;
        }

        /// <summary>
        /// Linear scan using ordinal, case-sensitive string equality. Hashtable enumeration order
        /// is not defined, so if two categories share a name, either may be returned. Returns null
        /// when there is no match.
        /// </summary>
        static public InternalCategory FindInternalCategoryFromName(Hashtable availCats, string name)
        {
            foreach (object o in availCats.Values)
            {
                InternalCategory cat = (InternalCategory)o;

                if (cat.Name == name)
                {
                    return cat;
                }
            }

            return null;
        }

        /// <summary>
        /// Same scan by color; several categories may share a color, and which one comes back then
        /// depends on Hashtable order. Returns null when there is no match.
        /// </summary>
        static public InternalCategory FindInternalCategoryFromOlColor(Hashtable availCats, Microsoft.Office.Interop.Outlook.OlCategoryColor color)
        {
            foreach (object o in availCats.Values)
            {
                InternalCategory cat = (InternalCategory)o;

                if (cat.Color == color)
                {
                    return cat;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a list keyed by Importance, with NO_SELECTION_CATEGORY at key 0 and
        /// IGNORE_CATEGORY at key 1000. They are first and last only if every Importance lies
        /// strictly between 0 and 1000. SortedList.Add throws ArgumentException on a duplicate key,
        /// so two categories with equal Importance, or one using 0 or 1000, make this call fail.
        /// </summary>
        static public SortedList CreateInternalCategoryList(Hashtable priorities)
        {
            SortedList tmpPriorities = new SortedList();

            // add the no selection category
            tmpPriorities.Add(0, InternalCategory.NO_SELECTION_CATEGORY);

            // add the other priorities
            foreach (System.Collections.DictionaryEntry de in priorities)
            {
                InternalCategory cat = (InternalCategory)de.Value;
                tmpPriorities.Add(cat.Importance, cat);
            }

            // add the ignore category
            tmpPriorities.Add(1000, InternalCategory.IGNORE_CATEGORY);

            return tmpPriorities;
        }

        /// <summary>
        /// Same ordering without the two sentinel entries; duplicate Importance values still throw.
        /// </summary>
        static public SortedList GetPrioritiesByImportance(Hashtable priorities)
        {
            SortedList tmpPriorities = new SortedList();

            // add the other priorities
            foreach (System.Collections.DictionaryEntry de in priorities)
            {
                InternalCategory cat = (InternalCategory)de.Value;
                tmpPriorities.Add(cat.Importance, cat);
            }

            return tmpPriorities;
        }

        /// <summary>
        /// Local time 30 days before now; together with GetDefaultEndTime it forms the default
        /// analysis window. The two methods read the clock separately, so the span is slightly over
        /// 30 days.
        /// </summary>
        static public DateTime GetDefaultStartTime()
        {
            return DateTime.Now - new TimeSpan(30, 0, 0, 0);
        }

        static public DateTime GetDefaultEndTime()
        {
            return DateTime.Now;
        }


        /// <summary>
        /// Writes the error and exception to the log first, then shows a critical message box owned
        /// by the Outlook main window.
        /// </summary>
        static public void HandleException(string strError, Exception e)
        {
            LogWriter.GetLogger().WriteError(strError, e);

            InlookMessageBox.ShowCriticalMessageBox(strError, OutlookWin32Window.GetOutlookWindow());
        }

        static public void HandleException(string strError)
        {
            LogWriter.GetLogger().WriteError(strError);

            InlookMessageBox.ShowCriticalMessageBox(strError, OutlookWin32Window.GetOutlookWindow());
        }

        /// <summary>
        /// Fails when neither read nor unread mail is selected for archiving. The user may open the
        /// settings window on the inbox cleaner tab, but the method still returns false afterwards,
        /// so the caller stops even if the options were corrected. Returns true otherwise.
        /// </summary>
        static public bool HandleInboxCleanerReadUnreadValdidationCheck(IWin32Window win)
        {
            if (false == GlobalSettings.InboxCleanerOptions.ArchiveReadEmails
                && false == GlobalSettings.InboxCleanerOptions.ArchiveUnreadEmails)
            {
                // The win argument owns only this message box; the settings dialog below is shown
                // without an owner.
                DialogResult result = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.NO_SELECTED_READ_UNREAD_FOR_CLEANING_MOVE_TO_SETTINGS, win);

                if (result == DialogResult.Yes)
                {
                     SettingsWindow settings = new SettingsWindow(false, SettingsWindowTabs.INBOX_CLEANER_TAB);
                     settings.ShowDialog();
                }
                return false;
            }

            return true;
        }

        static public bool HandleInboxCleanerTargetValdidationCheck(IWin32Window win)
        {
            // The null test on ArchiveRootFolderEntryID must stay first: short-circuit evaluation
            // is what prevents the field reads after it from throwing on a null object. The target
            // counts as unset if any of the entry id, store id or name is null or empty.
            if (GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID == null 
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderEntryId == null
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderStoreId == null 
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.Name == null 
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderEntryId == String.Empty 
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderStoreId == String.Empty 
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.Name == String.Empty)
            {
                // Answering Yes opens the settings modally, but false is returned either way.
                DialogResult result = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.NO_SELECTED_TARGET_FOLDER_FOR_CLEANING_MOVE_TO_SETTINGS, win);

                if (result == DialogResult.Yes)
                {
                    SettingsWindow settings = new SettingsWindow(false, SettingsWindowTabs.INBOX_CLEANER_TAB);
                    settings.ShowDialog();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same seven checks as HandleInboxCleanerTargetValdidationCheck with no UI, for callers
        /// that must not prompt.
        /// </summary>
        static public bool SilentHandleInboxCleanerTargetValdidationCheck()
        {
            if (GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID == null
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderEntryId == null
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderStoreId == null
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.Name == null
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderEntryId == String.Empty
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.FolderStoreId == String.Empty
                || GlobalSettings.InboxCleanerOptions.ArchiveRootFolderEntryID.Name == String.Empty)
            {
                return false;
            }

            return true;
        }

        static public bool CheckIfNeedCalendarAnalysis()
        {
            // Queries calendar items for the default 30-day window through the rules manager held
            // by AddInManager.
            object[,] data = AddInManager.Instance.RulesManagerProp.GetItems(GetDefaultStartTime(), GetDefaultEndTime(), String.Empty, AnalysisType.Calendar);

            if (data == null)
            {// nothing on our arrays
                return false;
            }
            else if(data.Length < MIN_MEETINGS)
            {// not enough records to check for 
                return false;
            }

            return true;
        }

    }
}
