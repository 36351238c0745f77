namespace TorleRen.Data {
    
    
    public partial class TorleRenDS : global::System.Data.DataSet {
        public partial class CategoriesRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CategoryId {
                get {
                    return ((string)(this[this.tableCategories.CategoryIdColumn]));
                }
                set {
                    this[this.tableCategories.CategoryIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableCategories.NameColumn]));
                }
                set {
                    this[this.tableCategories.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Color {
                get {
                    return ((int)(this[this.tableCategories.ColorColumn]));
                }
                set {
                    this[this.tableCategories.ColorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortcutKey {
                get {
                    return ((int)(this[this.tableCategories.ShortcutKeyColumn]));
                }
                set {
                    this[this.tableCategories.ShortcutKeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Importance {
                get {
                    return ((int)(this[this.tableCategories.ImportanceColumn]));
                }
                set {
                    this[this.tableCategories.ImportanceColumn] = value;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DomainItemsRow : global::System.Data.DataRow {
            private DomainItemsDataTable tableDomainItems;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DomainItemsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDomainItems = ((DomainItemsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EntryId {
                get {
                    return ((string)(this[this.tableDomainItems.EntryIdColumn]));
                }
                set {
                    this[this.tableDomainItems.EntryIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Domain {
                get {
                    return ((string)(this[this.tableDomainItems.DomainColumn]));
                }
                set {
                    this[this.tableDomainItems.DomainColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ItemType {
                get {
                    return ((short)(this[this.tableDomainItems.ItemTypeColumn]));
                }
                set {
                    this[this.tableDomainItems.ItemTypeColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FoldersRow : global::System.Data.DataRow {
            private FoldersDataTable tableFolders;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FoldersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFolders = ((FoldersDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EntryID {
                get {
                    return ((string)(this[this.tableFolders.EntryIDColumn]));
                }
                set {
                    this[this.tableFolders.EntryIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFolders.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableFolders.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullFolderPath {
                get {
                    try {
                        return ((string)(this[this.tableFolders.FullFolderPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullFolderPath\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.FullFolderPathColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short FolderType {
                get {
                    try {
                        return ((short)(this[this.tableFolders.FolderTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderType\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.FolderTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StoreId {
                get {
                    try {
                        return ((string)(this[this.tableFolders.StoreIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StoreId\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.StoreIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShared {
                get {
                    try {
                        return ((bool)(this[this.tableFolders.IsSharedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsShared\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.IsSharedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SharedFolderName {
                get {
                    try {
                        return ((string)(this[this.tableFolders.SharedFolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SharedFolderName\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.SharedFolderNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastIndexDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFolders.LastIndexDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastIndexDate\' in table \'Folders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFolders.LastIndexDateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeffered {
                get {
                    return ((bool)(this[this.tableFolders.IsDefferedColumn]));
                }
                set {
                    this[this.tableFolders.IsDefferedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableFolders.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableFolders.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableFolders.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableFolders.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullFolderPathNull() {
                return this.IsNull(this.tableFolders.FullFolderPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullFolderPathNull() {
                this[this.tableFolders.FullFolderPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderTypeNull() {
                return this.IsNull(this.tableFolders.FolderTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderTypeNull() {
                this[this.tableFolders.FolderTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStoreIdNull() {
                return this.IsNull(this.tableFolders.StoreIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStoreIdNull() {
                this[this.tableFolders.StoreIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsSharedNull() {
                return this.IsNull(this.tableFolders.IsSharedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsSharedNull() {
                this[this.tableFolders.IsSharedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSharedFolderNameNull() {
                return this.IsNull(this.tableFolders.SharedFolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSharedFolderNameNull() {
                this[this.tableFolders.SharedFolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastIndexDateNull() {
                return this.IsNull(this.tableFolders.LastIndexDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastIndexDateNull() {
                this[this.tableFolders.LastIndexDateColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InboxMailsRow : global::System.Data.DataRow {
            private InboxMailsDataTable tableInboxMails;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InboxMailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInboxMails = ((InboxMailsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime dtDate {
                get {
                    return ((global::System.DateTime)(this[this.tableInboxMails.dtDateColumn]));
                }
                set {
                    this[this.tableInboxMails.dtDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int iNumberOfEmails {
                get {
                    try {
                        return ((int)(this[this.tableInboxMails.iNumberOfEmailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'iNumberOfEmails\' in table \'InboxMails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInboxMails.iNumberOfEmailsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime dtTimestamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableInboxMails.dtTimestampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'dtTimestamp\' in table \'InboxMails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInboxMails.dtTimestampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiNumberOfEmailsNull() {
                return this.IsNull(this.tableInboxMails.iNumberOfEmailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiNumberOfEmailsNull() {
                this[this.tableInboxMails.iNumberOfEmailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdtTimestampNull() {
                return this.IsNull(this.tableInboxMails.dtTimestampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdtTimestampNull() {
                this[this.tableInboxMails.dtTimestampColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblRuleRow : global::System.Data.DataRow {
            private tblRuleDataTable tabletblRule;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblRuleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblRule = ((tblRuleDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblRule.NameColumn]));
                }
                set {
                    this[this.tabletblRule.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RuleContent {
                get {
                    return ((string)(this[this.tabletblRule.RuleContentColumn]));
                }
                set {
                    this[this.tabletblRule.RuleContentColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UserArchivedFoldersRow : global::System.Data.DataRow {
            private UserArchivedFoldersDataTable tableUserArchivedFolders;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UserArchivedFoldersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUserArchivedFolders = ((UserArchivedFoldersDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderEntryID {
                get {
                    return ((string)(this[this.tableUserArchivedFolders.FolderEntryIDColumn]));
                }
                set {
                    this[this.tableUserArchivedFolders.FolderEntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SenderEmailAddress {
                get {
                    return ((string)(this[this.tableUserArchivedFolders.SenderEmailAddressColumn]));
                }
                set {
                    this[this.tableUserArchivedFolders.SenderEmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderStoreId {
                get {
                    return ((string)(this[this.tableUserArchivedFolders.FolderStoreIdColumn]));
                }
                set {
                    this[this.tableUserArchivedFolders.FolderStoreIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NumberOfEmails {
                get {
                    try {
                        return ((decimal)(this[this.tableUserArchivedFolders.NumberOfEmailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberOfEmails\' in table \'UserArchivedFolders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserArchivedFolders.NumberOfEmailsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderName {
                get {
                    try {
                        return ((string)(this[this.tableUserArchivedFolders.FolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderName\' in table \'UserArchivedFolders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserArchivedFolders.FolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ReceivedTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableUserArchivedFolders.ReceivedTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReceivedTime\' in table \'UserArchivedFolders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserArchivedFolders.ReceivedTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfEmailsNull() {
                return this.IsNull(this.tableUserArchivedFolders.NumberOfEmailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumberOfEmailsNull() {
                this[this.tableUserArchivedFolders.NumberOfEmailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderNameNull() {
                return this.IsNull(this.tableUserArchivedFolders.FolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderNameNull() {
                this[this.tableUserArchivedFolders.FolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReceivedTimeNull() {
                return this.IsNull(this.tableUserArchivedFolders.ReceivedTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReceivedTimeNull() {
                this[this.tableUserArchivedFolders.ReceivedTimeColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblDomainInfoRow : global::System.Data.DataRow {
            private tblDomainInfoDataTable tabletblDomainInfo;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblDomainInfoRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblDomainInfo = ((tblDomainInfoDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Domain {
                get {
                    return ((string)(this[this.tabletblDomainInfo.DomainColumn]));
                }
                set {
                    this[this.tabletblDomainInfo.DomainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool bIgnore {
                get {
                    return ((bool)(this[this.tabletblDomainInfo.bIgnoreColumn]));
                }
                set {
                    this[this.tabletblDomainInfo.bIgnoreColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblMailItemsCategoriesRow : global::System.Data.DataRow {
            private tblMailItemsCategoriesDataTable tabletblMailItemsCategories;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblMailItemsCategoriesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblMailItemsCategories = ((tblMailItemsCategoriesDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CatId {
                get {
                    return ((string)(this[this.tabletblMailItemsCategories.CatIdColumn]));
                }
                set {
                    this[this.tabletblMailItemsCategories.CatIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MailItemId {
                get {
                    return ((string)(this[this.tabletblMailItemsCategories.MailItemIdColumn]));
                }
                set {
                    this[this.tabletblMailItemsCategories.MailItemIdColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblAggregatedMeetingsRow : global::System.Data.DataRow {
            private tblAggregatedMeetingsDataTable tabletblAggregatedMeetings;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblAggregatedMeetingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblAggregatedMeetings = ((tblAggregatedMeetingsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string iNumberOfParticipants {
                get {
                    try {
                        return ((string)(this[this.tabletblAggregatedMeetings.iNumberOfParticipantsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'iNumberOfParticipants\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.iNumberOfParticipantsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Subject {
                get {
                    try {
                        return ((string)(this[this.tabletblAggregatedMeetings.SubjectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Subject\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.SubjectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecurring {
                get {
                    try {
                        return ((bool)(this[this.tabletblAggregatedMeetings.IsRecurringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsRecurring\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.IsRecurringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime StartTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblAggregatedMeetings.StartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StartTime\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.StartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Duration {
                get {
                    try {
                        return ((decimal)(this[this.tabletblAggregatedMeetings.DurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Duration\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.DurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EntryID {
                get {
                    try {
                        return ((string)(this[this.tabletblAggregatedMeetings.EntryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EntryID\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.EntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ignore {
                get {
                    try {
                        return ((bool)(this[this.tabletblAggregatedMeetings.IgnoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Ignore\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.IgnoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BusyStatus {
                get {
                    try {
                        return ((short)(this[this.tabletblAggregatedMeetings.BusyStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BusyStatus\' in table \'tblAggregatedMeetings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedMeetings.BusyStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiNumberOfParticipantsNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.iNumberOfParticipantsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiNumberOfParticipantsNull() {
                this[this.tabletblAggregatedMeetings.iNumberOfParticipantsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubjectNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.SubjectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubjectNull() {
                this[this.tabletblAggregatedMeetings.SubjectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsRecurringNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.IsRecurringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsRecurringNull() {
                this[this.tabletblAggregatedMeetings.IsRecurringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStartTimeNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.StartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStartTimeNull() {
                this[this.tabletblAggregatedMeetings.StartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDurationNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.DurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDurationNull() {
                this[this.tabletblAggregatedMeetings.DurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEntryIDNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.EntryIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEntryIDNull() {
                this[this.tabletblAggregatedMeetings.EntryIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIgnoreNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.IgnoreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIgnoreNull() {
                this[this.tabletblAggregatedMeetings.IgnoreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusyStatusNull() {
                return this.IsNull(this.tabletblAggregatedMeetings.BusyStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBusyStatusNull() {
                this[this.tabletblAggregatedMeetings.BusyStatusColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblAggregatedEmailsRow : global::System.Data.DataRow {
            private tblAggregatedEmailsDataTable tabletblAggregatedEmails;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblAggregatedEmailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblAggregatedEmails = ((tblAggregatedEmailsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NumberOfRecipients {
                get {
                    return ((decimal)(this[this.tabletblAggregatedEmails.NumberOfRecipientsColumn]));
                }
                set {
                    this[this.tabletblAggregatedEmails.NumberOfRecipientsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EntryID {
                get {
                    return ((string)(this[this.tabletblAggregatedEmails.EntryIDColumn]));
                }
                set {
                    this[this.tabletblAggregatedEmails.EntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SenderEmailAddress {
                get {
                    return ((string)(this[this.tabletblAggregatedEmails.SenderEmailAddressColumn]));
                }
                set {
                    this[this.tabletblAggregatedEmails.SenderEmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    try {
                        return ((string)(this[this.tabletblAggregatedEmails.FullNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullName\' in table \'tblAggregatedEmails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedEmails.FullNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime SentOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblAggregatedEmails.SentOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SentOn\' in table \'tblAggregatedEmails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblAggregatedEmails.SentOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ReceivedTime {
                get {
                    return ((global::System.DateTime)(this[this.tabletblAggregatedEmails.ReceivedTimeColumn]));
                }
                set {
                    this[this.tabletblAggregatedEmails.ReceivedTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullNameNull() {
                return this.IsNull(this.tabletblAggregatedEmails.FullNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullNameNull() {
                this[this.tabletblAggregatedEmails.FullNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSentOnNull() {
                return this.IsNull(this.tabletblAggregatedEmails.SentOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSentOnNull() {
                this[this.tabletblAggregatedEmails.SentOnColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SubjectArchiveFoldersRow : global::System.Data.DataRow {
            private SubjectArchiveFoldersDataTable tableSubjectArchiveFolders;
        }
    }
}

#pragma warning restore 1591
