#pragma warning disable 1591

namespace TorleRen.Data {
    
    
    public partial class TorleRenDS : global::System.Data.DataSet {
        
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TorleRenDS() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(true)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableCachedRecipients = ((CachedRecipientsDataTable)(base.Tables["CachedRecipients"]));
            if ((initTable == true)) {
                if ((this.tableCachedRecipients != null)) {
                    this.tableCachedRecipients.InitVars();
                }
            }
            this.tableCalendarIndex = ((CalendarIndexDataTable)(base.Tables["CalendarIndex"]));
            if ((initTable == true)) {
                if ((this.tableCalendarIndex != null)) {
                    this.tableCalendarIndex.InitVars();
                }
            }
            this.tableCategories = ((CategoriesDataTable)(base.Tables["Categories"]));
            if ((initTable == true)) {
                if ((this.tableCategories != null)) {
                    this.tableCategories.InitVars();
                }
            }
            this.tableDomainItems = ((DomainItemsDataTable)(base.Tables["DomainItems"]));
            if ((initTable == true)) {
                if ((this.tableDomainItems != null)) {
                    this.tableDomainItems.InitVars();
                }
            }
            this.tableFolders = ((FoldersDataTable)(base.Tables["Folders"]));
            if ((initTable == true)) {
                if ((this.tableFolders != null)) {
                    this.tableFolders.InitVars();
                }
            }
            this.tableInboxMails = ((InboxMailsDataTable)(base.Tables["InboxMails"]));
            if ((initTable == true)) {
                if ((this.tableInboxMails != null)) {
                    this.tableInboxMails.InitVars();
                }
            }
            this.tabletblRule = ((tblRuleDataTable)(base.Tables["tblRule"]));
            if ((initTable == true)) {
                if ((this.tabletblRule != null)) {
                    this.tabletblRule.InitVars();
                }
            }
            this.tableUserArchivedFolders = ((UserArchivedFoldersDataTable)(base.Tables["UserArchivedFolders"]));
            if ((initTable == true)) {
                if ((this.tableUserArchivedFolders != null)) {
                    this.tableUserArchivedFolders.InitVars();
                }
            }
            this.tabletblDomainInfo = ((tblDomainInfoDataTable)(base.Tables["tblDomainInfo"]));
            if ((initTable == true)) {
                if ((this.tabletblDomainInfo != null)) {
                    this.tabletblDomainInfo.InitVars();
                }
            }
            this.tabletblMailItemsCategories = ((tblMailItemsCategoriesDataTable)(base.Tables["tblMailItemsCategories"]));
            if ((initTable == true)) {
                if ((this.tabletblMailItemsCategories != null)) {
                    this.tabletblMailItemsCategories.InitVars();
                }
            }
            this.tabletblAggregatedMeetings = ((tblAggregatedMeetingsDataTable)(base.Tables["tblAggregatedMeetings"]));
            if ((initTable == true)) {
                if ((this.tabletblAggregatedMeetings != null)) {
                    this.tabletblAggregatedMeetings.InitVars();
                }
            }
            this.tabletblAggregatedEmails = ((tblAggregatedEmailsDataTable)(base.Tables["tblAggregatedEmails"]));
            if ((initTable == true)) {
                if ((this.tabletblAggregatedEmails != null)) {
                    this.tabletblAggregatedEmails.InitVars();
                }
            }
            this.tableSubjectArchiveFolders = ((SubjectArchiveFoldersDataTable)(base.Tables["SubjectArchiveFolders"]));
            if ((initTable == true)) {
                if ((this.tableSubjectArchiveFolders != null)) {
                    this.tableSubjectArchiveFolders.InitVars();
                }
            }
            this.tabletblSettings = ((tblSettingsDataTable)(base.Tables["tblSettings"]));
            if ((initTable == true)) {
                if ((this.tabletblSettings != null)) {
                    this.tabletblSettings.InitVars();
                }
            }
            this.tableMailIndex = ((MailIndexDataTable)(base.Tables["MailIndex"]));
            if ((initTable == true)) {
                if ((this.tableMailIndex != null)) {
                    this.tableMailIndex.InitVars();
                }
            }
            this.tableRecipients = ((RecipientsDataTable)(base.Tables["Recipients"]));
            if ((initTable == true)) {
                if ((this.tableRecipients != null)) {
                    this.tableRecipients.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "TorleRenDS";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/TorleRenDS.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableCachedRecipients = new CachedRecipientsDataTable();
            base.Tables.Add(this.tableCachedRecipients);
            this.tableCalendarIndex = new CalendarIndexDataTable();
            base.Tables.Add(this.tableCalendarIndex);
            this.tableCategories = new CategoriesDataTable();
            base.Tables.Add(this.tableCategories);
            this.tableDomainItems = new DomainItemsDataTable();
            base.Tables.Add(this.tableDomainItems);
            this.tableFolders = new FoldersDataTable();
            base.Tables.Add(this.tableFolders);
            this.tableInboxMails = new InboxMailsDataTable();
            base.Tables.Add(this.tableInboxMails);
            this.tabletblRule = new tblRuleDataTable();
            base.Tables.Add(this.tabletblRule);
            this.tableUserArchivedFolders = new UserArchivedFoldersDataTable();
            base.Tables.Add(this.tableUserArchivedFolders);
            this.tabletblDomainInfo = new tblDomainInfoDataTable();
            base.Tables.Add(this.tabletblDomainInfo);
            this.tabletblMailItemsCategories = new tblMailItemsCategoriesDataTable();
            base.Tables.Add(this.tabletblMailItemsCategories);
            this.tabletblAggregatedMeetings = new tblAggregatedMeetingsDataTable();
            base.Tables.Add(this.tabletblAggregatedMeetings);
            this.tabletblAggregatedEmails = new tblAggregatedEmailsDataTable();
            base.Tables.Add(this.tabletblAggregatedEmails);
            this.tableSubjectArchiveFolders = new SubjectArchiveFoldersDataTable();
            base.Tables.Add(this.tableSubjectArchiveFolders);
            this.tabletblSettings = new tblSettingsDataTable();
            base.Tables.Add(this.tabletblSettings);
            this.tableMailIndex = new MailIndexDataTable();
            base.Tables.Add(this.tableMailIndex);
            this.tableRecipients = new RecipientsDataTable();
            base.Tables.Add(this.tableRecipients);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        public delegate void RecipientsRowChangeEventHandler(object sender, RecipientsRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class CachedRecipientsDataTable : global::System.Data.TypedTableBase<CachedRecipientsRow> {
            
            private global::System.Data.DataColumn columnID;
            
            private global::System.Data.DataColumn columnRecipientInfo;
            
            private global::System.Data.DataColumn columnFullName;
            
            private global::System.Data.DataColumn columnMailAddress;
            
            private global::System.Data.DataColumn columnIgnore;
            
            private global::System.Data.DataColumn columnMailImportance;
            
            private global::System.Data.DataColumn columnCalendarImportance;
            
            private global::System.Data.DataColumn columnDomain;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CachedRecipientsDataTable() {
                this.TableName = "CachedRecipients";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RecipientInfoColumn {
                get {
                    return this.columnRecipientInfo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullNameColumn {
                get {
                    return this.columnFullName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MailAddressColumn {
                get {
                    return this.columnMailAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IgnoreColumn {
                get {
                    return this.columnIgnore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MailImportanceColumn {
                get {
                    return this.columnMailImportance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalendarImportanceColumn {
                get {
                    return this.columnCalendarImportance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DomainColumn {
                get {
                    return this.columnDomain;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CachedRecipientsRow this[int index] {
                get {
                    return ((CachedRecipientsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnRecipientInfo = base.Columns["RecipientInfo"];
                this.columnFullName = base.Columns["FullName"];
                this.columnMailAddress = base.Columns["MailAddress"];
                this.columnIgnore = base.Columns["Ignore"];
                this.columnMailImportance = base.Columns["MailImportance"];
                this.columnCalendarImportance = base.Columns["CalendarImportance"];
                this.columnDomain = base.Columns["Domain"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnRecipientInfo = new global::System.Data.DataColumn("RecipientInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecipientInfo);
                this.columnFullName = new global::System.Data.DataColumn("FullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.columnMailAddress = new global::System.Data.DataColumn("MailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMailAddress);
                this.columnIgnore = new global::System.Data.DataColumn("Ignore", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIgnore);
                this.columnMailImportance = new global::System.Data.DataColumn("MailImportance", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMailImportance);
                this.columnCalendarImportance = new global::System.Data.DataColumn("CalendarImportance", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalendarImportance);
                this.columnDomain = new global::System.Data.DataColumn("Domain", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDomain);
                this.columnID.AllowDBNull = false;
                this.columnIgnore.AllowDBNull = false;
                this.columnMailImportance.AllowDBNull = false;
                this.columnCalendarImportance.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CachedRecipientsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CachedRecipientsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class CalendarIndexDataTable : global::System.Data.TypedTableBase<CalendarIndexRow> {
            
            private global::System.Data.DataColumn columnEntryID;
            
            private global::System.Data.DataColumn columnSubject;
            
            private global::System.Data.DataColumn columnCreationTime;
            
            private global::System.Data.DataColumn columnMessageClass;
            
            private global::System.Data.DataColumn columnIsRecurring;
            
            private global::System.Data.DataColumn columnStartTime;
            
            private global::System.Data.DataColumn columnEndTime;
            
            private global::System.Data.DataColumn columnDuration;
            
            private global::System.Data.DataColumn columnImportance;
            
            private global::System.Data.DataColumn columnParentFolderEntryId;
            
            private global::System.Data.DataColumn columnParentFolderStoreId;
            
            private global::System.Data.DataColumn columnMeetingOrganizer;
            
            private global::System.Data.DataColumn columnNumberOfOccurrences;
            
            private global::System.Data.DataColumn columnBusyStatus;
            
            private global::System.Data.DataColumn columnSensitivity;
            
            private global::System.Data.DataColumn columnAllDayEvent;
            
            private global::System.Data.DataColumn columnIgnore;
            
            private global::System.Data.DataColumn columnConversationIndex;
            
            private global::System.Data.DataColumn columnConversationTopic;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalendarIndexDataTable() {
                this.TableName = "CalendarIndex";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EntryIDColumn {
                get {
                    return this.columnEntryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubjectColumn {
                get {
                    return this.columnSubject;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreationTimeColumn {
                get {
                    return this.columnCreationTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MessageClassColumn {
                get {
                    return this.columnMessageClass;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsRecurringColumn {
                get {
                    return this.columnIsRecurring;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StartTimeColumn {
                get {
                    return this.columnStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EndTimeColumn {
                get {
                    return this.columnEndTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DurationColumn {
                get {
                    return this.columnDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImportanceColumn {
                get {
                    return this.columnImportance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentFolderEntryIdColumn {
                get {
                    return this.columnParentFolderEntryId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentFolderStoreIdColumn {
                get {
                    return this.columnParentFolderStoreId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MeetingOrganizerColumn {
                get {
                    return this.columnMeetingOrganizer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberOfOccurrencesColumn {
                get {
                    return this.columnNumberOfOccurrences;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BusyStatusColumn {
                get {
                    return this.columnBusyStatus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SensitivityColumn {
                get {
                    return this.columnSensitivity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AllDayEventColumn {
                get {
                    return this.columnAllDayEvent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IgnoreColumn {
                get {
                    return this.columnIgnore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConversationIndexColumn {
                get {
                    return this.columnConversationIndex;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConversationTopicColumn {
                get {
                    return this.columnConversationTopic;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnEntryID = base.Columns["EntryID"];
                this.columnSubject = base.Columns["Subject"];
                this.columnCreationTime = base.Columns["CreationTime"];
                this.columnMessageClass = base.Columns["MessageClass"];
                this.columnIsRecurring = base.Columns["IsRecurring"];
                this.columnStartTime = base.Columns["StartTime"];
                this.columnEndTime = base.Columns["EndTime"];
                this.columnDuration = base.Columns["Duration"];
                this.columnImportance = base.Columns["Importance"];
                this.columnParentFolderEntryId = base.Columns["ParentFolderEntryId"];
                this.columnParentFolderStoreId = base.Columns["ParentFolderStoreId"];
                this.columnMeetingOrganizer = base.Columns["MeetingOrganizer"];
                this.columnNumberOfOccurrences = base.Columns["NumberOfOccurrences"];
                this.columnBusyStatus = base.Columns["BusyStatus"];
                this.columnSensitivity = base.Columns["Sensitivity"];
                this.columnAllDayEvent = base.Columns["AllDayEvent"];
                this.columnIgnore = base.Columns["Ignore"];
                this.columnConversationIndex = base.Columns["ConversationIndex"];
                this.columnConversationTopic = base.Columns["ConversationTopic"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnEntryID = new global::System.Data.DataColumn("EntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntryID);
                this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubject);
                this.columnCreationTime = new global::System.Data.DataColumn("CreationTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreationTime);
                this.columnMessageClass = new global::System.Data.DataColumn("MessageClass", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMessageClass);
                this.columnIsRecurring = new global::System.Data.DataColumn("IsRecurring", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRecurring);
                this.columnStartTime = new global::System.Data.DataColumn("StartTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStartTime);
                this.columnEndTime = new global::System.Data.DataColumn("EndTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEndTime);
                this.columnDuration = new global::System.Data.DataColumn("Duration", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDuration);
                this.columnImportance = new global::System.Data.DataColumn("Importance", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImportance);
                this.columnParentFolderEntryId = new global::System.Data.DataColumn("ParentFolderEntryId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentFolderEntryId);
                this.columnParentFolderStoreId = new global::System.Data.DataColumn("ParentFolderStoreId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentFolderStoreId);
                this.columnMeetingOrganizer = new global::System.Data.DataColumn("MeetingOrganizer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMeetingOrganizer);
                this.columnNumberOfOccurrences = new global::System.Data.DataColumn("NumberOfOccurrences", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfOccurrences);
                this.columnBusyStatus = new global::System.Data.DataColumn("BusyStatus", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBusyStatus);
                this.columnSensitivity = new global::System.Data.DataColumn("Sensitivity", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSensitivity);
                this.columnAllDayEvent = new global::System.Data.DataColumn("AllDayEvent", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllDayEvent);
                this.columnIgnore = new global::System.Data.DataColumn("Ignore", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIgnore);
                this.columnConversationIndex = new global::System.Data.DataColumn("ConversationIndex", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConversationIndex);
                this.columnConversationTopic = new global::System.Data.DataColumn("ConversationTopic", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConversationTopic);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnEntryID,
                                this.columnStartTime}, true));
                this.columnEntryID.AllowDBNull = false;
                this.columnCreationTime.AllowDBNull = false;
                this.columnStartTime.AllowDBNull = false;
                this.columnIgnore.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CalendarIndexRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CalendarIndexRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class CategoriesDataTable : global::System.Data.TypedTableBase<CategoriesRow> {
            
            private global::System.Data.DataColumn columnCategoryId;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnColor;
            
            private global::System.Data.DataColumn columnShortcutKey;
            
            private global::System.Data.DataColumn columnImportance;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CategoriesDataTable() {
                this.TableName = "Categories";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CategoryIdColumn {
                get {
                    return this.columnCategoryId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColorColumn {
                get {
                    return this.columnColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShortcutKeyColumn {
                get {
                    return this.columnShortcutKey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImportanceColumn {
                get {
                    return this.columnImportance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CategoriesRow FindByName(string Name) {
                return ((CategoriesRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCategoryId = base.Columns["CategoryId"];
                this.columnName = base.Columns["Name"];
                this.columnColor = base.Columns["Color"];
                this.columnShortcutKey = base.Columns["ShortcutKey"];
                this.columnImportance = base.Columns["Importance"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCategoryId = new global::System.Data.DataColumn("CategoryId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategoryId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnColor = new global::System.Data.DataColumn("Color", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColor);
                this.columnShortcutKey = new global::System.Data.DataColumn("ShortcutKey", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortcutKey);
                this.columnImportance = new global::System.Data.DataColumn("Importance", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImportance);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnName}, true));
                this.columnCategoryId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnColor.AllowDBNull = false;
                this.columnShortcutKey.AllowDBNull = false;
                this.columnImportance.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CategoriesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CategoriesRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class DomainItemsDataTable : global::System.Data.TypedTableBase<DomainItemsRow> {
            
            private global::System.Data.DataColumn columnEntryId;
            
            private global::System.Data.DataColumn columnDomain;
            
            private global::System.Data.DataColumn columnItemType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DomainItemsDataTable() {
                this.TableName = "DomainItems";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EntryIdColumn {
                get {
                    return this.columnEntryId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DomainColumn {
                get {
                    return this.columnDomain;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItemTypeColumn {
                get {
                    return this.columnItemType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnEntryId = base.Columns["EntryId"];
                this.columnDomain = base.Columns["Domain"];
                this.columnItemType = base.Columns["ItemType"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnEntryId = new global::System.Data.DataColumn("EntryId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntryId);
                this.columnDomain = new global::System.Data.DataColumn("Domain", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDomain);
                this.columnItemType = new global::System.Data.DataColumn("ItemType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemType);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnEntryId,
                                this.columnDomain}, true));
                this.columnEntryId.AllowDBNull = false;
                this.columnDomain.AllowDBNull = false;
                this.columnItemType.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DomainItemsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DomainItemsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class FoldersDataTable : global::System.Data.TypedTableBase<FoldersRow> {
            
            private global::System.Data.DataColumn columnEntryID;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnDescription;
            
            private global::System.Data.DataColumn columnFullFolderPath;
            
            private global::System.Data.DataColumn columnFolderType;
            
            private global::System.Data.DataColumn columnStoreId;
            
            private global::System.Data.DataColumn columnIsShared;
            
            private global::System.Data.DataColumn columnSharedFolderName;
            
            private global::System.Data.DataColumn columnLastIndexDate;
            
            private global::System.Data.DataColumn columnIsDeffered;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FoldersDataTable() {
                this.TableName = "Folders";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EntryIDColumn {
                get {
                    return this.columnEntryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullFolderPathColumn {
                get {
                    return this.columnFullFolderPath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderTypeColumn {
                get {
                    return this.columnFolderType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StoreIdColumn {
                get {
                    return this.columnStoreId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsSharedColumn {
                get {
                    return this.columnIsShared;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SharedFolderNameColumn {
                get {
                    return this.columnSharedFolderName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastIndexDateColumn {
                get {
                    return this.columnLastIndexDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsDefferedColumn {
                get {
                    return this.columnIsDeffered;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FoldersRow FindByEntryID(string EntryID) {
                return ((FoldersRow)(this.Rows.Find(new object[] {
                            EntryID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnEntryID = base.Columns["EntryID"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnFullFolderPath = base.Columns["FullFolderPath"];
                this.columnFolderType = base.Columns["FolderType"];
                this.columnStoreId = base.Columns["StoreId"];
                this.columnIsShared = base.Columns["IsShared"];
                this.columnSharedFolderName = base.Columns["SharedFolderName"];
                this.columnLastIndexDate = base.Columns["LastIndexDate"];
                this.columnIsDeffered = base.Columns["IsDeffered"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnEntryID = new global::System.Data.DataColumn("EntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntryID);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnFullFolderPath = new global::System.Data.DataColumn("FullFolderPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullFolderPath);
                this.columnFolderType = new global::System.Data.DataColumn("FolderType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderType);
                this.columnStoreId = new global::System.Data.DataColumn("StoreId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoreId);
                this.columnIsShared = new global::System.Data.DataColumn("IsShared", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsShared);
                this.columnSharedFolderName = new global::System.Data.DataColumn("SharedFolderName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSharedFolderName);
                this.columnLastIndexDate = new global::System.Data.DataColumn("LastIndexDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastIndexDate);
                this.columnIsDeffered = new global::System.Data.DataColumn("IsDeffered", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsDeffered);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnEntryID}, true));
                this.columnEntryID.AllowDBNull = false;
                this.columnEntryID.Unique = true;
                this.columnIsDeffered.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FoldersRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(FoldersRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class InboxMailsDataTable : global::System.Data.TypedTableBase<InboxMailsRow> {
            
            private global::System.Data.DataColumn columndtDate;
            
            private global::System.Data.DataColumn columniNumberOfEmails;
            
            private global::System.Data.DataColumn columndtTimestamp;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InboxMailsDataTable() {
                this.TableName = "InboxMails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn dtDateColumn {
                get {
                    return this.columndtDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn iNumberOfEmailsColumn {
                get {
                    return this.columniNumberOfEmails;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn dtTimestampColumn {
                get {
                    return this.columndtTimestamp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columndtDate = base.Columns["dtDate"];
                this.columniNumberOfEmails = base.Columns["iNumberOfEmails"];
                this.columndtTimestamp = base.Columns["dtTimestamp"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columndtDate = new global::System.Data.DataColumn("dtDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndtDate);
                this.columniNumberOfEmails = new global::System.Data.DataColumn("iNumberOfEmails", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columniNumberOfEmails);
                this.columndtTimestamp = new global::System.Data.DataColumn("dtTimestamp", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndtTimestamp);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columndtDate}, true));
                this.columndtDate.AllowDBNull = false;
                this.columndtDate.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InboxMailsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(InboxMailsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class tblRuleDataTable : global::System.Data.TypedTableBase<tblRuleRow> {
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnRuleContent;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblRuleDataTable() {
                this.TableName = "tblRule";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleContentColumn {
                get {
                    return this.columnRuleContent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnRuleContent = base.Columns["RuleContent"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnRuleContent = new global::System.Data.DataColumn("RuleContent", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleContent);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnRuleContent.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblRuleRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblRuleRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class UserArchivedFoldersDataTable : global::System.Data.TypedTableBase<UserArchivedFoldersRow> {
            
            private global::System.Data.DataColumn columnFolderEntryID;
            
            private global::System.Data.DataColumn columnSenderEmailAddress;
            
            private global::System.Data.DataColumn columnFolderStoreId;
            
            private global::System.Data.DataColumn columnNumberOfEmails;
            
            private global::System.Data.DataColumn columnFolderName;
            
            private global::System.Data.DataColumn columnReceivedTime;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UserArchivedFoldersDataTable() {
                this.TableName = "UserArchivedFolders";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderEntryIDColumn {
                get {
                    return this.columnFolderEntryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SenderEmailAddressColumn {
                get {
                    return this.columnSenderEmailAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderStoreIdColumn {
                get {
                    return this.columnFolderStoreId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberOfEmailsColumn {
                get {
                    return this.columnNumberOfEmails;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderNameColumn {
                get {
                    return this.columnFolderName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReceivedTimeColumn {
                get {
                    return this.columnReceivedTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnFolderEntryID = base.Columns["FolderEntryID"];
                this.columnSenderEmailAddress = base.Columns["SenderEmailAddress"];
                this.columnFolderStoreId = base.Columns["FolderStoreId"];
                this.columnNumberOfEmails = base.Columns["NumberOfEmails"];
                this.columnFolderName = base.Columns["FolderName"];
                this.columnReceivedTime = base.Columns["ReceivedTime"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnFolderEntryID = new global::System.Data.DataColumn("FolderEntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderEntryID);
                this.columnSenderEmailAddress = new global::System.Data.DataColumn("SenderEmailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSenderEmailAddress);
                this.columnFolderStoreId = new global::System.Data.DataColumn("FolderStoreId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderStoreId);
                this.columnNumberOfEmails = new global::System.Data.DataColumn("NumberOfEmails", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfEmails);
                this.columnFolderName = new global::System.Data.DataColumn("FolderName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderName);
                this.columnReceivedTime = new global::System.Data.DataColumn("ReceivedTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReceivedTime);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFolderEntryID,
                                this.columnSenderEmailAddress,
                                this.columnFolderStoreId}, true));
                this.columnFolderEntryID.AllowDBNull = false;
                this.columnFolderEntryID.MaxLength = 4000;
                this.columnSenderEmailAddress.AllowDBNull = false;
                this.columnSenderEmailAddress.MaxLength = 256;
                this.columnFolderStoreId.AllowDBNull = false;
                this.columnFolderStoreId.MaxLength = 4000;
                this.columnFolderName.MaxLength = 256;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new UserArchivedFoldersRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(UserArchivedFoldersRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class tblDomainInfoDataTable : global::System.Data.TypedTableBase<tblDomainInfoRow> {
            
            private global::System.Data.DataColumn columnDomain;
            
            private global::System.Data.DataColumn columnbIgnore;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblDomainInfoDataTable() {
                this.TableName = "tblDomainInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DomainColumn {
                get {
                    return this.columnDomain;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn bIgnoreColumn {
                get {
                    return this.columnbIgnore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnDomain = base.Columns["Domain"];
                this.columnbIgnore = base.Columns["bIgnore"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDomain = new global::System.Data.DataColumn("Domain", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDomain);
                this.columnbIgnore = new global::System.Data.DataColumn("bIgnore", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbIgnore);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDomain}, true));
                this.columnDomain.AllowDBNull = false;
                this.columnDomain.Unique = true;
                this.columnbIgnore.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblDomainInfoRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblDomainInfoRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class tblMailItemsCategoriesDataTable : global::System.Data.TypedTableBase<tblMailItemsCategoriesRow> {
            
            private global::System.Data.DataColumn columnCatId;
            
            private global::System.Data.DataColumn columnMailItemId;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblMailItemsCategoriesDataTable() {
                this.TableName = "tblMailItemsCategories";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CatIdColumn {
                get {
                    return this.columnCatId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MailItemIdColumn {
                get {
                    return this.columnMailItemId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCatId = base.Columns["CatId"];
                this.columnMailItemId = base.Columns["MailItemId"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCatId = new global::System.Data.DataColumn("CatId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCatId);
                this.columnMailItemId = new global::System.Data.DataColumn("MailItemId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMailItemId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCatId,
                                this.columnMailItemId}, true));
                this.columnCatId.AllowDBNull = false;
                this.columnMailItemId.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblMailItemsCategoriesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblMailItemsCategoriesRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class tblAggregatedMeetingsDataTable : global::System.Data.TypedTableBase<tblAggregatedMeetingsRow> {
            
            private global::System.Data.DataColumn columniNumberOfParticipants;
            
            private global::System.Data.DataColumn columnSubject;
            
            private global::System.Data.DataColumn columnIsRecurring;
            
            private global::System.Data.DataColumn columnStartTime;
            
            private global::System.Data.DataColumn columnDuration;
            
            private global::System.Data.DataColumn columnEntryID;
            
            private global::System.Data.DataColumn columnIgnore;
            
            private global::System.Data.DataColumn columnBusyStatus;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblAggregatedMeetingsDataTable() {
                this.TableName = "tblAggregatedMeetings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn iNumberOfParticipantsColumn {
                get {
                    return this.columniNumberOfParticipants;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubjectColumn {
                get {
                    return this.columnSubject;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsRecurringColumn {
                get {
                    return this.columnIsRecurring;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StartTimeColumn {
                get {
                    return this.columnStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DurationColumn {
                get {
                    return this.columnDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EntryIDColumn {
                get {
                    return this.columnEntryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IgnoreColumn {
                get {
                    return this.columnIgnore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BusyStatusColumn {
                get {
                    return this.columnBusyStatus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columniNumberOfParticipants = base.Columns["iNumberOfParticipants"];
                this.columnSubject = base.Columns["Subject"];
                this.columnIsRecurring = base.Columns["IsRecurring"];
                this.columnStartTime = base.Columns["StartTime"];
                this.columnDuration = base.Columns["Duration"];
                this.columnEntryID = base.Columns["EntryID"];
                this.columnIgnore = base.Columns["Ignore"];
                this.columnBusyStatus = base.Columns["BusyStatus"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columniNumberOfParticipants = new global::System.Data.DataColumn("iNumberOfParticipants", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columniNumberOfParticipants);
                this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubject);
                this.columnIsRecurring = new global::System.Data.DataColumn("IsRecurring", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRecurring);
                this.columnStartTime = new global::System.Data.DataColumn("StartTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStartTime);
                this.columnDuration = new global::System.Data.DataColumn("Duration", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDuration);
                this.columnEntryID = new global::System.Data.DataColumn("EntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntryID);
                this.columnIgnore = new global::System.Data.DataColumn("Ignore", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIgnore);
                this.columnBusyStatus = new global::System.Data.DataColumn("BusyStatus", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBusyStatus);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblAggregatedMeetingsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblAggregatedMeetingsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class tblAggregatedEmailsDataTable : global::System.Data.TypedTableBase<tblAggregatedEmailsRow> {
            
            private global::System.Data.DataColumn columnNumberOfRecipients;
            
            private global::System.Data.DataColumn columnEntryID;
            
            private global::System.Data.DataColumn columnSenderEmailAddress;
            
            private global::System.Data.DataColumn columnFullName;
            
            private global::System.Data.DataColumn columnSentOn;
            
            private global::System.Data.DataColumn columnReceivedTime;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblAggregatedEmailsDataTable() {
                this.TableName = "tblAggregatedEmails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberOfRecipientsColumn {
                get {
                    return this.columnNumberOfRecipients;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EntryIDColumn {
                get {
                    return this.columnEntryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SenderEmailAddressColumn {
                get {
                    return this.columnSenderEmailAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullNameColumn {
                get {
                    return this.columnFullName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SentOnColumn {
                get {
                    return this.columnSentOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReceivedTimeColumn {
                get {
                    return this.columnReceivedTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNumberOfRecipients = base.Columns["NumberOfRecipients"];
                this.columnEntryID = base.Columns["EntryID"];
                this.columnSenderEmailAddress = base.Columns["SenderEmailAddress"];
                this.columnFullName = base.Columns["FullName"];
                this.columnSentOn = base.Columns["SentOn"];
                this.columnReceivedTime = base.Columns["ReceivedTime"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNumberOfRecipients = new global::System.Data.DataColumn("NumberOfRecipients", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfRecipients);
                this.columnEntryID = new global::System.Data.DataColumn("EntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntryID);
                this.columnSenderEmailAddress = new global::System.Data.DataColumn("SenderEmailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSenderEmailAddress);
                this.columnFullName = new global::System.Data.DataColumn("FullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.columnSentOn = new global::System.Data.DataColumn("SentOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSentOn);
                this.columnReceivedTime = new global::System.Data.DataColumn("ReceivedTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReceivedTime);
                this.columnNumberOfRecipients.AllowDBNull = false;
                this.columnEntryID.AllowDBNull = false;
                this.columnSenderEmailAddress.AllowDBNull = false;
                this.columnReceivedTime.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblAggregatedEmailsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblAggregatedEmailsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class SubjectArchiveFoldersDataTable : global::System.Data.TypedTableBase<SubjectArchiveFoldersRow> {
            
            private global::System.Data.DataColumn columnFolderEntryID;
            
            private global::System.Data.DataColumn columnSubject;
            
            private global::System.Data.DataColumn columnFolderStoreId;
            
            private global::System.Data.DataColumn columnNumberOfEmails;
            
            private global::System.Data.DataColumn columnFolderName;
            
            private global::System.Data.DataColumn columnReceivedTime;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SubjectArchiveFoldersDataTable() {
                this.TableName = "SubjectArchiveFolders";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderEntryIDColumn {
                get {
                    return this.columnFolderEntryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberOfEmailsColumn {
                get {
                    return this.columnNumberOfEmails;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderNameColumn {
                get {
                    return this.columnFolderName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnFolderEntryID = base.Columns["FolderEntryID"];
                this.columnSubject = base.Columns["Subject"];
                this.columnFolderStoreId = base.Columns["FolderStoreId"];
                this.columnNumberOfEmails = base.Columns["NumberOfEmails"];
                this.columnFolderName = base.Columns["FolderName"];
                this.columnReceivedTime = base.Columns["ReceivedTime"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnFolderEntryID = new global::System.Data.DataColumn("FolderEntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderEntryID);
                this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubject);
                this.columnFolderStoreId = new global::System.Data.DataColumn("FolderStoreId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderStoreId);
                this.columnNumberOfEmails = new global::System.Data.DataColumn("NumberOfEmails", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfEmails);
                this.columnFolderName = new global::System.Data.DataColumn("FolderName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderName);
                this.columnReceivedTime = new global::System.Data.DataColumn("ReceivedTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReceivedTime);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFolderEntryID,
                                this.columnSubject,
                                this.columnFolderStoreId}, true));
                this.columnFolderEntryID.AllowDBNull = false;
                this.columnFolderEntryID.MaxLength = 4000;
                this.columnSubject.AllowDBNull = false;
                this.columnSubject.MaxLength = 256;
                this.columnFolderStoreId.AllowDBNull = false;
                this.columnFolderStoreId.MaxLength = 4000;
                this.columnFolderName.MaxLength = 256;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SubjectArchiveFoldersRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SubjectArchiveFoldersRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class tblSettingsDataTable : global::System.Data.TypedTableBase<tblSettingsRow> {
            
            private global::System.Data.DataColumn columnSettingsKey;
            
            private global::System.Data.DataColumn columnSettingsValue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblSettingsDataTable() {
                this.TableName = "tblSettings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SettingsKeyColumn {
                get {
                    return this.columnSettingsKey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SettingsValueColumn {
                get {
                    return this.columnSettingsValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSettingsKey = base.Columns["SettingsKey"];
                this.columnSettingsValue = base.Columns["SettingsValue"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSettingsKey = new global::System.Data.DataColumn("SettingsKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSettingsKey);
                this.columnSettingsValue = new global::System.Data.DataColumn("SettingsValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSettingsValue);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSettingsKey}, true));
                this.columnSettingsKey.AllowDBNull = false;
                this.columnSettingsKey.Unique = true;
                this.columnSettingsValue.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblSettingsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblSettingsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        public partial class MailIndexDataTable : global::System.Data.TypedTableBase<MailIndexRow> {
            
            private global::System.Data.DataColumn columnEntryID;
            
            private global::System.Data.DataColumn columnSubject;
            
            private global::System.Data.DataColumn columnCreationTime;
            
            private global::System.Data.DataColumn columnMessageClass;
            
            private global::System.Data.DataColumn columnReceivedTime;
            
            private global::System.Data.DataColumn columnSize;
            
            private global::System.Data.DataColumn columnUnRead;
            
            private global::System.Data.DataColumn columnSenderEmailAddress;
            
            private global::System.Data.DataColumn columnHasAttachments;
            
            private global::System.Data.DataColumn columnFolderEntryId;
            
            private global::System.Data.DataColumn columnFolderStoreId;
            
            private global::System.Data.DataColumn columnSentOn;
            
            private global::System.Data.DataColumn columnImportance;
            
            private global::System.Data.DataColumn columnConversationIndex;
            
            private global::System.Data.DataColumn columnConversationTopic;
            
            private global::System.Data.DataColumn columnResponseTime;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MailIndexDataTable() {
                this.TableName = "MailIndex";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnEntryID = base.Columns["EntryID"];
                this.columnSubject = base.Columns["Subject"];
                this.columnCreationTime = base.Columns["CreationTime"];
                this.columnMessageClass = base.Columns["MessageClass"];
                this.columnReceivedTime = base.Columns["ReceivedTime"];
                this.columnSize = base.Columns["Size"];
                this.columnUnRead = base.Columns["UnRead"];
                this.columnSenderEmailAddress = base.Columns["SenderEmailAddress"];
                this.columnHasAttachments = base.Columns["HasAttachments"];
                this.columnFolderEntryId = base.Columns["FolderEntryId"];
                this.columnFolderStoreId = base.Columns["FolderStoreId"];
                this.columnSentOn = base.Columns["SentOn"];
                this.columnImportance = base.Columns["Importance"];
                this.columnConversationIndex = base.Columns["ConversationIndex"];
                this.columnConversationTopic = base.Columns["ConversationTopic"];
                this.columnResponseTime = base.Columns["ResponseTime"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnEntryID = new global::System.Data.DataColumn("EntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntryID);
                this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubject);
                this.columnCreationTime = new global::System.Data.DataColumn("CreationTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreationTime);
                this.columnMessageClass = new global::System.Data.DataColumn("MessageClass", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMessageClass);
                this.columnReceivedTime = new global::System.Data.DataColumn("ReceivedTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReceivedTime);
                this.columnSize = new global::System.Data.DataColumn("Size", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSize);
                this.columnUnRead = new global::System.Data.DataColumn("UnRead", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnRead);
                this.columnSenderEmailAddress = new global::System.Data.DataColumn("SenderEmailAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSenderEmailAddress);
                this.columnHasAttachments = new global::System.Data.DataColumn("HasAttachments", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHasAttachments);
                this.columnFolderEntryId = new global::System.Data.DataColumn("FolderEntryId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderEntryId);
                this.columnFolderStoreId = new global::System.Data.DataColumn("FolderStoreId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderStoreId);
                this.columnSentOn = new global::System.Data.DataColumn("SentOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSentOn);
                this.columnImportance = new global::System.Data.DataColumn("Importance", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImportance);
                this.columnConversationIndex = new global::System.Data.DataColumn("ConversationIndex", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConversationIndex);
                this.columnConversationTopic = new global::System.Data.DataColumn("ConversationTopic", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConversationTopic);
                this.columnResponseTime = new global::System.Data.DataColumn("ResponseTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponseTime);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnEntryID}, true));
                this.columnEntryID.AllowDBNull = false;
                this.columnEntryID.Unique = true;
                this.columnCreationTime.AllowDBNull = false;
                this.columnReceivedTime.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MailIndexRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(MailIndexRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RecipientsDataTable : global::System.Data.TypedTableBase<RecipientsRow> {
            
            private global::System.Data.DataColumn columnEntryID;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnDisplayType;
            
            private global::System.Data.DataColumn columnAddress;
            
            private global::System.Data.DataColumn columnParentType;
            
            private global::System.Data.DataColumn columnParentEntryId;
            
            private global::System.Data.DataColumn columnIndexInMessage;
            
            private global::System.Data.DataColumn columnIsOptional;
            
            private global::System.Data.DataColumn columnParentStartTime;
            
            private global::System.Data.DataColumn columnIsCC;
            
            private global::System.Data.DataColumn columnIsBCC;
            
            private global::System.Data.DataColumn columnToEnumeration;
            
            private RecipientsRowChangeEventHandler recipientsRowChangingHandler;
            
            private RecipientsRowChangeEventHandler recipientsRowChangedHandler;
            
            private RecipientsRowChangeEventHandler recipientsRowDeletingHandler;
            
            private RecipientsRowChangeEventHandler recipientsRowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RecipientsDataTable() {
                this.TableName = "Recipients";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }
    }
}

#pragma warning restore 1591
