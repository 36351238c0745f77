-- The TorleRen database (SQLite). DBUpgrade.Initialize runs this on every start, so each
-- statement leaves an existing table and its rows as they are.
-- Column types are those of TorleRenDS: System.Data.SQLite reads nvarchar/ntext as string,
-- datetime as DateTime (stored as sortable text, see Consts.UNIFIED_FORMAT), bit as bool,
-- smallint as short, int as int and numeric as decimal.

CREATE TABLE IF NOT EXISTS Folders (EntryID nvarchar(4000) NOT NULL, Name nvarchar(256) NULL, Description nvarchar(4000) NULL, FullFolderPath nvarchar(4000) NULL, FolderType smallint NULL, StoreId nvarchar(4000) NULL, IsShared bit NULL, SharedFolderName nvarchar(256) NULL, LastIndexDate datetime NULL, IsDeffered bit NOT NULL DEFAULT 0, CONSTRAINT PK_Folders PRIMARY KEY (EntryID));

CREATE TABLE IF NOT EXISTS MailIndex (EntryID nvarchar(4000) NOT NULL, Subject nvarchar(4000) NULL, CreationTime datetime NOT NULL, MessageClass nvarchar(256) NULL, ReceivedTime datetime NOT NULL, Size int NULL, UnRead bit NULL, SenderEmailAddress nvarchar(256) NULL, HasAttachments bit NULL, FolderEntryId nvarchar(4000) NULL, FolderStoreId nvarchar(4000) NULL, SentOn datetime NULL, Importance int NULL, ConversationIndex nvarchar(4000) NULL, ConversationTopic nvarchar(4000) NULL, ResponseTime int NULL, CONSTRAINT PK_MailIndex PRIMARY KEY (EntryID));

CREATE TABLE IF NOT EXISTS CalendarIndex (EntryID nvarchar(4000) NOT NULL, Subject nvarchar(4000) NULL, CreationTime datetime NOT NULL, MessageClass nvarchar(256) NULL, IsRecurring bit NULL, StartTime datetime NOT NULL, EndTime datetime NULL, Duration numeric(19) NULL, Importance int NULL, ParentFolderEntryId nvarchar(4000) NULL, ParentFolderStoreId nvarchar(4000) NULL, MeetingOrganizer nvarchar(256) NULL, NumberOfOccurrences numeric(19) NULL, BusyStatus smallint NULL, Sensitivity smallint NULL, AllDayEvent bit NULL, Ignore bit NOT NULL DEFAULT 0, ConversationIndex nvarchar(4000) NULL, ConversationTopic nvarchar(4000) NULL, CONSTRAINT PK_CalendarIndex PRIMARY KEY (EntryID, StartTime));

-- ParentType: 0 mail, 1 appointment. ToEnumeration: Enums.ToEnumeration (To 0 .. Optional 4).
CREATE TABLE IF NOT EXISTS Recipients (EntryID nvarchar(1024) NOT NULL, Name nvarchar(256) NULL, DisplayType smallint NULL, Address nvarchar(256) NULL, ParentType smallint NULL, ParentEntryId nvarchar(1024) NOT NULL, IndexInMessage numeric(19) NULL, IsOptional bit NULL, ParentStartTime datetime NOT NULL, IsCC bit NULL, IsBCC bit NULL, ToEnumeration numeric(19) NULL, CONSTRAINT PK_Recipients PRIMARY KEY (EntryID, ParentEntryId, ParentStartTime));

-- RecipientInfo: the recipient as JSON. Importance 999 means none.
CREATE TABLE IF NOT EXISTS CachedRecipients (ID nvarchar(1024) NOT NULL, RecipientInfo ntext NULL, FullName nvarchar(256) NULL, MailAddress nvarchar(256) NULL, Ignore bit NOT NULL DEFAULT 0, MailImportance int NOT NULL DEFAULT 999, CalendarImportance int NOT NULL DEFAULT 999, Domain nvarchar(256) NULL);

CREATE TABLE IF NOT EXISTS Categories (CategoryId nvarchar(256) NOT NULL, Name nvarchar(256) NOT NULL, Color int NOT NULL, ShortcutKey int NOT NULL, Importance int NOT NULL, CONSTRAINT PK_Categories PRIMARY KEY (Name));

-- ItemType: 0 mail (or the organizer of an appointment), 1 meeting attendee.
CREATE TABLE IF NOT EXISTS DomainItems (EntryId nvarchar(4000) NOT NULL, Domain nvarchar(256) NOT NULL, ItemType smallint NOT NULL, CONSTRAINT PK_DomainItems PRIMARY KEY (EntryId, Domain));

CREATE TABLE IF NOT EXISTS InboxMails (dtDate datetime NOT NULL, iNumberOfEmails int NULL, dtTimestamp datetime NULL, CONSTRAINT PK_InboxMails PRIMARY KEY (dtDate));

-- RuleContent: the rule as compressed JSON (DataUtil.Compress).
CREATE TABLE IF NOT EXISTS tblRule (Name nvarchar(256) NOT NULL, RuleContent ntext NOT NULL, CONSTRAINT PK_tblRule PRIMARY KEY (Name));

CREATE TABLE IF NOT EXISTS UserArchivedFolders (FolderEntryID nvarchar(4000)  NOT NULL,SenderEmailAddress nvarchar(256) NOT NULL,FolderStoreId nvarchar(4000)  NOT NULL,NumberOfEmails numeric(19) DEFAULT 0,FolderName nvarchar(256) NULL,ReceivedTime datetime ,CONSTRAINT PK__UserArchivedFolders__00000000000001F5 PRIMARY KEY (FolderEntryID ,SenderEmailAddress, FolderStoreId ));

CREATE TABLE IF NOT EXISTS SubjectArchiveFolders (FolderEntryID nvarchar(4000)  NOT NULL,Subject nvarchar(256) NOT NULL,FolderStoreId nvarchar(4000)  NOT NULL,NumberOfEmails numeric(19) DEFAULT 0,FolderName nvarchar(256) NULL,ReceivedTime datetime ,CONSTRAINT PK_SubjectArchiveFolders PRIMARY KEY (FolderEntryID ,Subject, FolderStoreId ));

CREATE TABLE IF NOT EXISTS tblDomainInfo (Domain nvarchar(256) NOT NULL, bIgnore bit NOT NULL DEFAULT 0, CONSTRAINT PK_tblDomainInfo PRIMARY KEY (Domain));

-- MailItemId: the EntryID of a mail or appointment, or a domain name.
CREATE TABLE IF NOT EXISTS tblMailItemsCategories (CatId nvarchar(256) NOT NULL, MailItemId nvarchar(4000) NOT NULL, CONSTRAINT PK_tblMailItemsCategories PRIMARY KEY (CatId, MailItemId));

-- Rebuilt from CalendarIndex and Recipients (tblAggregatedMeetingsTableAdapter).
CREATE TABLE IF NOT EXISTS tblAggregatedMeetings (iNumberOfParticipants int NULL, Subject nvarchar(4000) NULL, IsRecurring bit NULL, StartTime datetime NULL, Duration numeric(19) NULL, EntryID nvarchar(4000) NULL, Ignore bit NULL, BusyStatus smallint NULL);

-- Rebuilt from MailIndex, Recipients and CachedRecipients (tblAggregatedEmailsTableAdapter).
CREATE TABLE IF NOT EXISTS tblAggregatedEmails (NumberOfRecipients numeric(19) NOT NULL, EntryID nvarchar(4000) NOT NULL, SenderEmailAddress nvarchar(256) NOT NULL, FullName nvarchar(256) NULL, SentOn datetime NULL, ReceivedTime datetime NOT NULL);

-- SettingsValue: one GlobalSettings section as JSON, under its PersistKeyName.
CREATE TABLE IF NOT EXISTS tblSettings (SettingsKey nvarchar(256) NOT NULL, SettingsValue ntext NOT NULL, CONSTRAINT PK_tblSettings PRIMARY KEY (SettingsKey));

-- Scratch tables of the reports (TorleRenLogic), filled by INSERT ... SELECT in this column order.
CREATE TABLE IF NOT EXISTS OneOnOne (MeetingID nvarchar(4000) NULL, Subject nvarchar(4000) NULL, StartTime datetime NULL, Duration numeric(19) NULL, Name nvarchar(256) NULL, UserID nvarchar(1024) NULL, EmailAddress nvarchar(256) NULL);

CREATE TABLE IF NOT EXISTS LargeMeetings (Subject nvarchar(4000) NULL, Duration numeric(19) NULL, MeetingID nvarchar(4000) NULL, StartTime datetime NULL);

-- Mails sent by the user to recipients of mail importance 1 or 2 (CacheManager.CalculateMailImportance).
CREATE TABLE IF NOT EXISTS MailImportance (MailID nvarchar(4000) NOT NULL, Importance int NOT NULL);

-- One row per key performance indicator (Enums.KPI); TorleRenLogic.CalcutateKPI updates its values.
CREATE TABLE IF NOT EXISTS KPI (ID int NOT NULL, LastWeek numeric(19) NULL, LastMonth numeric(19) NULL, CONSTRAINT PK_KPI PRIMARY KEY (ID));
INSERT OR IGNORE INTO KPI (ID) VALUES (1);
INSERT OR IGNORE INTO KPI (ID) VALUES (2);
INSERT OR IGNORE INTO KPI (ID) VALUES (3);
INSERT OR IGNORE INTO KPI (ID) VALUES (4);
