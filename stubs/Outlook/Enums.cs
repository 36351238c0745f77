// Stand-in for the Outlook host's object model (Microsoft.Office.Interop.Outlook): the enums the
// add-in uses, with Outlook's own numbers, so values stored by the add-in mean the same thing.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }
    public enum OlBusyStatus { olFree = 0, olTentative = 1, olBusy = 2, olOutOfOffice = 3, olWorkingElsewhere = 4 }
    public enum OlSensitivity { olNormal = 0, olPersonal = 1, olPrivate = 2, olConfidential = 3 }
    public enum OlDisplayType { olUser = 0, olDistList = 1, olForum = 2, olAgent = 3, olOrganization = 4, olPrivateDistList = 5, olRemoteUser = 6 }
    public enum OlExchangeStoreType { olPrimaryExchangeMailbox = 0, olExchangeMailbox = 1, olExchangePublicFolder = 2, olNotExchange = 3, olExchangeAdditionalMailbox = 4 }
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3, olJournalItem = 4, olNoteItem = 5, olPostItem = 6, olDistributionListItem = 7 }
    public enum OlCategoryColor
    {
        olCategoryColorNone = 0, olCategoryColorRed = 1, olCategoryColorOrange = 2, olCategoryColorPeach = 3, olCategoryColorYellow = 4,
        olCategoryColorGreen = 5, olCategoryColorTeal = 6, olCategoryColorOlive = 7, olCategoryColorBlue = 8, olCategoryColorPurple = 9,
        olCategoryColorMaroon = 10, olCategoryColorSteel = 11, olCategoryColorDarkSteel = 12, olCategoryColorGray = 13, olCategoryColorDarkGray = 14,
        olCategoryColorBlack = 15, olCategoryColorDarkRed = 16, olCategoryColorDarkOrange = 17, olCategoryColorDarkPeach = 18, olCategoryColorDarkYellow = 19,
        olCategoryColorDarkGreen = 20, olCategoryColorDarkTeal = 21, olCategoryColorDarkOlive = 22, olCategoryColorDarkBlue = 23, olCategoryColorDarkPurple = 24,
        olCategoryColorDarkMaroon = 25
    }
    public enum OlCategoryShortcutKey
    {
        olCategoryShortcutKeyNone = 0, olCategoryShortcutKeyCtrlF2 = 1, olCategoryShortcutKeyCtrlF3 = 2, olCategoryShortcutKeyCtrlF4 = 3,
        olCategoryShortcutKeyCtrlF5 = 4, olCategoryShortcutKeyCtrlF6 = 5, olCategoryShortcutKeyCtrlF7 = 6, olCategoryShortcutKeyCtrlF8 = 7,
        olCategoryShortcutKeyCtrlF9 = 8, olCategoryShortcutKeyCtrlF10 = 9, olCategoryShortcutKeyCtrlF11 = 10, olCategoryShortcutKeyCtrlF12 = 11
    }
    public enum OlAccountType { olExchange = 0, olImap = 1, olPop3 = 2, olHttp = 3, olEas = 4, olOtherAccount = 5 }
    /// <summary>
    /// Only two of Outlook's task delegation states are here; Outlook also has accepted and
    /// declined states.
    /// </summary>
    public enum OlTaskDelegationState { olTaskNotDelegated = 0, olTaskDelegationUnknown = 1 }
    public enum OlTaskStatus { olTaskNotStarted = 0, olTaskInProgress = 1, olTaskComplete = 2, olTaskWaiting = 3, olTaskDeferred = 4 }
    public enum OlDaysOfWeek { olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64 }
    public enum OlRecurrenceType { olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6 }
    /// <summary>
    /// Only some of Outlook's default folders are listed; others, such as Junk Email, have no
    /// member here.
    /// </summary>
    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9,
        olFolderContacts = 10, olFolderJournal = 11, olFolderNotes = 12, olFolderTasks = 13, olFolderDrafts = 16, olFolderSyncIssues = 20
    }
    public enum OlNavigationModuleType { olModuleMail = 0, olModuleCalendar = 1, olModuleContacts = 2, olModuleTasks = 3, olModuleJournal = 4, olModuleNotes = 5, olModuleFolderList = 6, olModuleShortcuts = 7, olModuleSolutions = 8 }
    public enum OlGroupType { olCustomFoldersGroup = 0, olMyFoldersGroup = 1, olPeopleFoldersGroup = 2, olOtherFoldersGroup = 3, olFavoriteFoldersGroup = 4, olRoomsGroup = 5, olReadOnlyGroup = 6 }
    public enum OlShowItemCount { olNoItemCount = 0, olShowUnreadItemCount = 1, olShowTotalItemCount = 2 }
    public enum OlMeetingStatus { olNonMeeting = 0, olMeeting = 1, olMeetingReceived = 3, olMeetingCanceled = 5, olMeetingReceivedAndCanceled = 7 }
    public enum OlTableContents { olUserItems = 0, olHiddenItems = 1 }
    public enum OlAddressEntryUserType
    {
        olExchangeUserAddressEntry = 0, olExchangeDistributionListAddressEntry = 1, olExchangePublicFolderAddressEntry = 2, olExchangeAgentAddressEntry = 3,
        olExchangeOrganizationAddressEntry = 4, olExchangeRemoteUserAddressEntry = 5, olOutlookContactAddressEntry = 10, olOutlookDistributionListAddressEntry = 11,
        olLdapAddressEntry = 20, olSmtpAddressEntry = 30, olOtherAddressEntry = 40
    }
    public enum OlExchangeConnectionMode
    {
        olNoExchange = 0, olOffline = 100, olCachedOffline = 200, olDisconnected = 300, olCachedDisconnected = 400,
        olCachedConnectedHeaders = 500, olCachedConnectedDrizzle = 600, olCachedConnectedFull = 700, olOnline = 800
    }
    /// <summary>
    /// Only the text type is given, where Outlook's enum also has number, date, yes/no and other
    /// property types.
    /// </summary>
    public enum OlUserPropertyType { olText = 1 }
    public enum OlFormatText { olFormatTextText = 1 }
}
