#pragma warning disable 1591

namespace TorleRen.Data {
    
    
    public partial class TorleRenDS : global::System.Data.DataSet {

        public partial class SubjectArchiveFoldersRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SubjectArchiveFoldersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSubjectArchiveFolders = ((SubjectArchiveFoldersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderEntryID {
                get {
                    return ((string)(this[this.tableSubjectArchiveFolders.FolderEntryIDColumn]));
                }
                set {
                    this[this.tableSubjectArchiveFolders.FolderEntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Subject {
                get {
                    return ((string)(this[this.tableSubjectArchiveFolders.SubjectColumn]));
                }
                set {
                    this[this.tableSubjectArchiveFolders.SubjectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderStoreId {
                get {
                    return ((string)(this[this.tableSubjectArchiveFolders.FolderStoreIdColumn]));
                }
                set {
                    this[this.tableSubjectArchiveFolders.FolderStoreIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NumberOfEmails {
                get {
                    try {
                        return ((decimal)(this[this.tableSubjectArchiveFolders.NumberOfEmailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberOfEmails\' in table \'SubjectArchiveFolders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSubjectArchiveFolders.NumberOfEmailsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderName {
                get {
                    try {
                        return ((string)(this[this.tableSubjectArchiveFolders.FolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderName\' in table \'SubjectArchiveFolders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSubjectArchiveFolders.FolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ReceivedTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSubjectArchiveFolders.ReceivedTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReceivedTime\' in table \'SubjectArchiveFolders\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSubjectArchiveFolders.ReceivedTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfEmailsNull() {
                return this.IsNull(this.tableSubjectArchiveFolders.NumberOfEmailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumberOfEmailsNull() {
                this[this.tableSubjectArchiveFolders.NumberOfEmailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderNameNull() {
                return this.IsNull(this.tableSubjectArchiveFolders.FolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderNameNull() {
                this[this.tableSubjectArchiveFolders.FolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReceivedTimeNull() {
                return this.IsNull(this.tableSubjectArchiveFolders.ReceivedTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReceivedTimeNull() {
                this[this.tableSubjectArchiveFolders.ReceivedTimeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblSettingsRow : global::System.Data.DataRow {
            
            private tblSettingsDataTable tabletblSettings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblSettingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblSettings = ((tblSettingsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SettingsKey {
                get {
                    return ((string)(this[this.tabletblSettings.SettingsKeyColumn]));
                }
                set {
                    this[this.tabletblSettings.SettingsKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SettingsValue {
                get {
                    return ((string)(this[this.tabletblSettings.SettingsValueColumn]));
                }
                set {
                    this[this.tabletblSettings.SettingsValueColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MailIndexRow : global::System.Data.DataRow {
            
            private MailIndexDataTable tableMailIndex;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MailIndexRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMailIndex = ((MailIndexDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EntryID {
                get {
                    return ((string)(this[this.tableMailIndex.EntryIDColumn]));
                }
                set {
                    this[this.tableMailIndex.EntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Subject {
                get {
                    try {
                        return ((string)(this[this.tableMailIndex.SubjectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Subject\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.SubjectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreationTime {
                get {
                    return ((global::System.DateTime)(this[this.tableMailIndex.CreationTimeColumn]));
                }
                set {
                    this[this.tableMailIndex.CreationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MessageClass {
                get {
                    try {
                        return ((string)(this[this.tableMailIndex.MessageClassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MessageClass\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.MessageClassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ReceivedTime {
                get {
                    return ((global::System.DateTime)(this[this.tableMailIndex.ReceivedTimeColumn]));
                }
                set {
                    this[this.tableMailIndex.ReceivedTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Size {
                get {
                    try {
                        return ((int)(this[this.tableMailIndex.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Size\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.SizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UnRead {
                get {
                    try {
                        return ((bool)(this[this.tableMailIndex.UnReadColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnRead\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.UnReadColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SenderEmailAddress {
                get {
                    try {
                        return ((string)(this[this.tableMailIndex.SenderEmailAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SenderEmailAddress\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.SenderEmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasAttachments {
                get {
                    try {
                        return ((bool)(this[this.tableMailIndex.HasAttachmentsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HasAttachments\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.HasAttachmentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderEntryId {
                get {
                    try {
                        return ((string)(this[this.tableMailIndex.FolderEntryIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderEntryId\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.FolderEntryIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderStoreId {
                get {
                    try {
                        return ((string)(this[this.tableMailIndex.FolderStoreIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderStoreId\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.FolderStoreIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime SentOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableMailIndex.SentOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SentOn\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.SentOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Importance {
                get {
                    try {
                        return ((int)(this[this.tableMailIndex.ImportanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Importance\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.ImportanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConversationIndex {
                get {
                    try {
                        return ((string)(this[this.tableMailIndex.ConversationIndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConversationIndex\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.ConversationIndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConversationTopic {
                get {
                    try {
                        return ((string)(this[this.tableMailIndex.ConversationTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConversationTopic\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.ConversationTopicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ResponseTime {
                get {
                    try {
                        return ((int)(this[this.tableMailIndex.ResponseTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseTime\' in table \'MailIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMailIndex.ResponseTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubjectNull() {
                return this.IsNull(this.tableMailIndex.SubjectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubjectNull() {
                this[this.tableMailIndex.SubjectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMessageClassNull() {
                return this.IsNull(this.tableMailIndex.MessageClassColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMessageClassNull() {
                this[this.tableMailIndex.MessageClassColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSizeNull() {
                return this.IsNull(this.tableMailIndex.SizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSizeNull() {
                this[this.tableMailIndex.SizeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnReadNull() {
                return this.IsNull(this.tableMailIndex.UnReadColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnReadNull() {
                this[this.tableMailIndex.UnReadColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSenderEmailAddressNull() {
                return this.IsNull(this.tableMailIndex.SenderEmailAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSenderEmailAddressNull() {
                this[this.tableMailIndex.SenderEmailAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHasAttachmentsNull() {
                return this.IsNull(this.tableMailIndex.HasAttachmentsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHasAttachmentsNull() {
                this[this.tableMailIndex.HasAttachmentsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderEntryIdNull() {
                return this.IsNull(this.tableMailIndex.FolderEntryIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderEntryIdNull() {
                this[this.tableMailIndex.FolderEntryIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderStoreIdNull() {
                return this.IsNull(this.tableMailIndex.FolderStoreIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderStoreIdNull() {
                this[this.tableMailIndex.FolderStoreIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSentOnNull() {
                return this.IsNull(this.tableMailIndex.SentOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSentOnNull() {
                this[this.tableMailIndex.SentOnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImportanceNull() {
                return this.IsNull(this.tableMailIndex.ImportanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImportanceNull() {
                this[this.tableMailIndex.ImportanceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConversationIndexNull() {
                return this.IsNull(this.tableMailIndex.ConversationIndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConversationIndexNull() {
                this[this.tableMailIndex.ConversationIndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConversationTopicNull() {
                return this.IsNull(this.tableMailIndex.ConversationTopicColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConversationTopicNull() {
                this[this.tableMailIndex.ConversationTopicColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResponseTimeNull() {
                return this.IsNull(this.tableMailIndex.ResponseTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResponseTimeNull() {
                this[this.tableMailIndex.ResponseTimeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RecipientsRow : global::System.Data.DataRow {
            
            private RecipientsDataTable tableRecipients;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RecipientsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRecipients = ((RecipientsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EntryID {
                get {
                    return ((string)(this[this.tableRecipients.EntryIDColumn]));
                }
                set {
                    this[this.tableRecipients.EntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableRecipients.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DisplayType {
                get {
                    try {
                        return ((short)(this[this.tableRecipients.DisplayTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayType\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.DisplayTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address {
                get {
                    try {
                        return ((string)(this[this.tableRecipients.AddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.AddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ParentType {
                get {
                    try {
                        return ((short)(this[this.tableRecipients.ParentTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentType\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.ParentTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentEntryId {
                get {
                    return ((string)(this[this.tableRecipients.ParentEntryIdColumn]));
                }
                set {
                    this[this.tableRecipients.ParentEntryIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal IndexInMessage {
                get {
                    try {
                        return ((decimal)(this[this.tableRecipients.IndexInMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IndexInMessage\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.IndexInMessageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOptional {
                get {
                    try {
                        return ((bool)(this[this.tableRecipients.IsOptionalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsOptional\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.IsOptionalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ParentStartTime {
                get {
                    return ((global::System.DateTime)(this[this.tableRecipients.ParentStartTimeColumn]));
                }
                set {
                    this[this.tableRecipients.ParentStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCC {
                get {
                    try {
                        return ((bool)(this[this.tableRecipients.IsCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsCC\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.IsCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBCC {
                get {
                    try {
                        return ((bool)(this[this.tableRecipients.IsBCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsBCC\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.IsBCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ToEnumeration {
                get {
                    try {
                        return ((decimal)(this[this.tableRecipients.ToEnumerationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ToEnumeration\' in table \'Recipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRecipients.ToEnumerationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableRecipients.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableRecipients.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayTypeNull() {
                return this.IsNull(this.tableRecipients.DisplayTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayTypeNull() {
                this[this.tableRecipients.DisplayTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddressNull() {
                return this.IsNull(this.tableRecipients.AddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddressNull() {
                this[this.tableRecipients.AddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentTypeNull() {
                return this.IsNull(this.tableRecipients.ParentTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentTypeNull() {
                this[this.tableRecipients.ParentTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIndexInMessageNull() {
                return this.IsNull(this.tableRecipients.IndexInMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIndexInMessageNull() {
                this[this.tableRecipients.IndexInMessageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsOptionalNull() {
                return this.IsNull(this.tableRecipients.IsOptionalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsOptionalNull() {
                this[this.tableRecipients.IsOptionalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsCCNull() {
                return this.IsNull(this.tableRecipients.IsCCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsCCNull() {
                this[this.tableRecipients.IsCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsBCCNull() {
                return this.IsNull(this.tableRecipients.IsBCCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsBCCNull() {
                this[this.tableRecipients.IsBCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsToEnumerationNull() {
                return this.IsNull(this.tableRecipients.ToEnumerationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetToEnumerationNull() {
                this[this.tableRecipients.ToEnumerationColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RecipientsRowChangeEvent : global::System.EventArgs {
            
            private RecipientsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RecipientsRowChangeEvent(RecipientsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
        }
    }
}

#pragma warning restore 1591
