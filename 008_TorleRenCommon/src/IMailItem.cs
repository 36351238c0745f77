/*
 * Describes a mail item through read-only identifiers, subject, creation time, message class and
 * parent folder keys.
 */
using System;

namespace TorleRen.Common
{
    public interface IMailItem
    {
        String EntryId { get; }
        String Subject { get; }
        DateTime CreationTime { get; }
        String MessageClass { get; }

        String ParentFolderStoreId { get; }
        String ParentFolderEntryId { get; }
    }
}
