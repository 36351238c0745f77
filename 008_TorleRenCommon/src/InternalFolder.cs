/*
 * Captures an Outlook folder's entry id, path, name, description, default item type, store id and
 * item count at construction. Three constructors read these from a live folder and differ in what
 * else they record: an indent level and last index date, a PST-root flag, or a shared-folder name
 * and index date. Each of those three adds its item count to a static running total that
 * CountRatioOutOfTotal divides by. The fourth builds a deferred entry from stored values without
 * touching Outlook and leaves the total unchanged.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TorleRen.Common
{
    public class InternalFolder
    {
        private string _entryID;
        private string _folderFullPath;
        private string _name;
        private string _desc;
        private Outlook.OlItemType _folderItemType;
        private string _StoreId;
        private string _ShareFolderName;
        private bool _IsSharedFolder;
        private int _OutlookCount;
        private int _FilteredItemsCount;
        private int _IndentLevel;
        /// <summary>
        /// Shared by all instances; the three live-folder constructors add to it and nothing here
        /// resets it, so a new scan needs it set to 0 through TotalItemsInFolderCount first.
        /// </summary>
        private static int _TotalOutlookFolderCount = 0;
        /// <summary>
        /// Changed only through TotalFiltererItemsInFolderCount; no constructor touches it.
        /// </summary>
        private static int _TotalFiltererFolderCount = 0;
        private bool _IsDeffered;
        private bool _IsPSTRootFolder;

        public bool IsPSTRootFolder
        {
            get { return _IsPSTRootFolder; }
            set { _IsPSTRootFolder = value; }
        }
        public bool IsDeffered
        {
            get { return _IsDeffered; }
            set { _IsDeffered = value; }
        }


        /// <summary>
        /// Stays DateTime.MinValue for the PST-root and deferred constructors, which take no index
        /// date.
        /// </summary>
        private DateTime _LastFolderIndexDate = DateTime.MinValue;
        public DateTime LastFolderIndexDate
        {
            get { return _LastFolderIndexDate; }
            set { _LastFolderIndexDate = value; }
        }



        /// <summary>
        /// Set only by the first constructor; other instances report 0.
        /// </summary>
        public int IndentLevel { get { return _IndentLevel; } }

        public static int TotalItemsInFolderCount
        {
            get { return _TotalOutlookFolderCount; }
            set { _TotalOutlookFolderCount = value; }
        }

        public static int TotalFiltererItemsInFolderCount
        {
            get { return _TotalFiltererFolderCount; }
            set { _TotalFiltererFolderCount = value; }
        }


        public int OutlookCount
        {
            get { return _OutlookCount; }
            set { _OutlookCount = value; }
        }

        /// <summary>
        /// The folder's share of the total as a whole percentage (e.g. 40 of 200 gives 20).
        /// </summary>
        public int CountRatioOutOfTotal
        {
            get
            {
                if (_TotalOutlookFolderCount == 0) return 0;

                // Integer division truncates, so 1 of 3 gives 33; a zero total returns 0 instead
                // of dividing by zero.
                return _OutlookCount * 100 / _TotalOutlookFolderCount;
            }
        }

        public string StoreId { get { return _StoreId; } }

        public string EntryID { get { return _entryID; } }

        public string FolderFullPath { get { return _folderFullPath; } }

        public string Name { get { return _name; } }

        public string Desc { get { return _desc; } }

        public Outlook.OlItemType FolderItemType { get { return _folderItemType; } }

        public bool IsSharedFolder { get { return _IsSharedFolder; } }

        public string ShareFolderName
        {
            get
            {
                // Returns empty unless the folder was built as shared, even if a name was passed.
                if (_IsSharedFolder) return _ShareFolderName;

                return string.Empty;
            }
        }

        public InternalFolder(Outlook.Folder outlookFolder, int indentLevel, DateTime lastIndexDate)
        {
            _entryID = outlookFolder.EntryID;
            _folderFullPath = outlookFolder.FullFolderPath;
            _name = outlookFolder.Name;
            _desc = outlookFolder.Description;
            _folderItemType = outlookFolder.DefaultItemType;
            _StoreId = outlookFolder.StoreID;
            // Items.Count is read once here, so later changes to the folder are not reflected.
            _OutlookCount = outlookFolder.Items.Count;

            _TotalOutlookFolderCount += _OutlookCount;
            _IndentLevel = indentLevel;

            _LastFolderIndexDate = lastIndexDate;
        }

        public InternalFolder(Outlook.Folder outlookFolder, bool isPSTRootFolder)
        {
            _entryID = outlookFolder.EntryID;
            _folderFullPath = outlookFolder.FullFolderPath;
            _name = outlookFolder.Name;
            _desc = outlookFolder.Description;
            _folderItemType = outlookFolder.DefaultItemType;
            _StoreId = outlookFolder.StoreID;
            _OutlookCount = outlookFolder.Items.Count;

            _TotalOutlookFolderCount += _OutlookCount;
            _IsPSTRootFolder = isPSTRootFolder;
        }

        public InternalFolder(Outlook.Folder outlookFolder, bool isSharedFolder, string shareFolderName, DateTime lastIndexDate)
        {
            _entryID = outlookFolder.EntryID;
            _folderFullPath = outlookFolder.FullFolderPath;
            _name = outlookFolder.Name;
            _desc = outlookFolder.Description;
            _folderItemType = outlookFolder.DefaultItemType;
            _StoreId = outlookFolder.StoreID;
            _IsSharedFolder = isSharedFolder;
            _ShareFolderName = shareFolderName;
            _OutlookCount = outlookFolder.Items.Count;

            _TotalOutlookFolderCount += _OutlookCount;

            _LastFolderIndexDate = lastIndexDate;
            
        }
        /// <summary>
        /// Used for wrapping a deferred folder and keeping reference objects for the folders
        /// </summary>
        public InternalFolder(string entryId, string name, string desc, string folderFullPath,int defaultItemType, string storeId, bool isDeffered)
        {
            _entryID = entryId;
            _folderFullPath = folderFullPath;
            _name = name;
            _desc = desc;
            // Enum.Parse on the numeric text accepts any integer, even one with no named
            // OlItemType member. No item count is read, so the static total stays unchanged.
            _folderItemType = (Outlook.OlItemType)Enum.Parse(typeof(Outlook.OlItemType), defaultItemType.ToString());
            _StoreId = storeId;
            _IsDeffered = isDeffered;
            
        }

        public override string ToString()
        {
            return string.Format("Folder {0}, Folder Path {1}, default Item type {2}, Total Outlook count {3}, Last Index Date {4}",
                _name, 
                _folderFullPath, 
                _folderItemType.ToString(), 
                _OutlookCount.ToString(),
                _LastFolderIndexDate.ToString());
        }

    }
}
