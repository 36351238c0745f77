/*
 * Plain holder for a folder's entry ID, store ID and name. All three are set by the constructor,
 * can be changed later through the properties, and are not checked.
 */
namespace TorleRen.Utils
{
    public class InternalFolderIdentifier
    {
        private string _FolderEntryId;
        private string _FolderStoreId;
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string FolderEntryId
        {
            get { return _FolderEntryId; }
            set { _FolderEntryId = value; }
        }

        public string FolderStoreId
        {
            get { return _FolderStoreId; }
            set { _FolderStoreId = value; }
        }

        public InternalFolderIdentifier(string folderEntryId, string folderStoreId, string name)
        {
            _FolderEntryId = folderEntryId;
            _FolderStoreId = folderStoreId;
            _Name = name;
        }
    }
}
