#pragma warning disable 1591

namespace TorleRen.Data {
    
    
    public partial class TorleRenDS : global::System.Data.DataSet {
        public partial class RecipientsDataTable : global::System.Data.TypedTableBase<RecipientsRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RecipientsRow AddRecipientsRow(string EntryID, string Name, short DisplayType, string Address, short ParentType, string ParentEntryId, decimal IndexInMessage, bool IsOptional, System.DateTime ParentStartTime, bool IsCC, bool IsBCC, decimal ToEnumeration) {
                RecipientsRow rowRecipientsRow = ((RecipientsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        EntryID,
                        Name,
                        DisplayType,
                        Address,
                        ParentType,
                        ParentEntryId,
                        IndexInMessage,
                        IsOptional,
                        ParentStartTime,
                        IsCC,
                        IsBCC,
                        ToEnumeration};
                rowRecipientsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRecipientsRow);
                return rowRecipientsRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RecipientsRow FindByEntryIDParentEntryIdParentStartTime(string EntryID, string ParentEntryId, System.DateTime ParentStartTime) {
                return ((RecipientsRow)(this.Rows.Find(new object[] {
                            EntryID,
                            ParentEntryId,
                            ParentStartTime})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RecipientsDataTable cln = ((RecipientsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RecipientsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnEntryID = base.Columns["EntryID"];
                this.columnName = base.Columns["Name"];
                this.columnDisplayType = base.Columns["DisplayType"];
                this.columnAddress = base.Columns["Address"];
                this.columnParentType = base.Columns["ParentType"];
                this.columnParentEntryId = base.Columns["ParentEntryId"];
                this.columnIndexInMessage = base.Columns["IndexInMessage"];
                this.columnIsOptional = base.Columns["IsOptional"];
                this.columnParentStartTime = base.Columns["ParentStartTime"];
                this.columnIsCC = base.Columns["IsCC"];
                this.columnIsBCC = base.Columns["IsBCC"];
                this.columnToEnumeration = base.Columns["ToEnumeration"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnEntryID = new global::System.Data.DataColumn("EntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntryID);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDisplayType = new global::System.Data.DataColumn("DisplayType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayType);
                this.columnAddress = new global::System.Data.DataColumn("Address", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAddress);
                this.columnParentType = new global::System.Data.DataColumn("ParentType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentType);
                this.columnParentEntryId = new global::System.Data.DataColumn("ParentEntryId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentEntryId);
                this.columnIndexInMessage = new global::System.Data.DataColumn("IndexInMessage", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndexInMessage);
                this.columnIsOptional = new global::System.Data.DataColumn("IsOptional", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsOptional);
                this.columnParentStartTime = new global::System.Data.DataColumn("ParentStartTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentStartTime);
                this.columnIsCC = new global::System.Data.DataColumn("IsCC", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCC);
                this.columnIsBCC = new global::System.Data.DataColumn("IsBCC", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsBCC);
                this.columnToEnumeration = new global::System.Data.DataColumn("ToEnumeration", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToEnumeration);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnEntryID,
                                this.columnParentEntryId,
                                this.columnParentStartTime}, true));
                this.columnEntryID.AllowDBNull = false;
                this.columnEntryID.MaxLength = 1024;
                this.columnName.MaxLength = 256;
                this.columnAddress.MaxLength = 256;
                this.columnParentEntryId.AllowDBNull = false;
                this.columnParentEntryId.MaxLength = 1024;
                this.columnParentStartTime.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RecipientsRow NewRecipientsRow() {
                return ((RecipientsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RecipientsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RecipientsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.recipientsRowChangedHandler != null)) {
                    this.recipientsRowChangedHandler(this, new RecipientsRowChangeEvent(((RecipientsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.recipientsRowChangingHandler != null)) {
                    this.recipientsRowChangingHandler(this, new RecipientsRowChangeEvent(((RecipientsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.recipientsRowDeletedHandler != null)) {
                    this.recipientsRowDeletedHandler(this, new RecipientsRowChangeEvent(((RecipientsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.recipientsRowDeletingHandler != null)) {
                    this.recipientsRowDeletingHandler(this, new RecipientsRowChangeEvent(((RecipientsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRecipientsRow(RecipientsRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                TorleRenDS ds = new TorleRenDS();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "RecipientsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CachedRecipientsRow : global::System.Data.DataRow {
            
            private CachedRecipientsDataTable tableCachedRecipients;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CachedRecipientsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCachedRecipients = ((CachedRecipientsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ID {
                get {
                    return ((string)(this[this.tableCachedRecipients.IDColumn]));
                }
                set {
                    this[this.tableCachedRecipients.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RecipientInfo {
                get {
                    try {
                        return ((string)(this[this.tableCachedRecipients.RecipientInfoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RecipientInfo\' in table \'CachedRecipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCachedRecipients.RecipientInfoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    try {
                        return ((string)(this[this.tableCachedRecipients.FullNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullName\' in table \'CachedRecipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCachedRecipients.FullNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MailAddress {
                get {
                    try {
                        return ((string)(this[this.tableCachedRecipients.MailAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MailAddress\' in table \'CachedRecipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCachedRecipients.MailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ignore {
                get {
                    return ((bool)(this[this.tableCachedRecipients.IgnoreColumn]));
                }
                set {
                    this[this.tableCachedRecipients.IgnoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MailImportance {
                get {
                    return ((int)(this[this.tableCachedRecipients.MailImportanceColumn]));
                }
                set {
                    this[this.tableCachedRecipients.MailImportanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CalendarImportance {
                get {
                    return ((int)(this[this.tableCachedRecipients.CalendarImportanceColumn]));
                }
                set {
                    this[this.tableCachedRecipients.CalendarImportanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Domain {
                get {
                    try {
                        return ((string)(this[this.tableCachedRecipients.DomainColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Domain\' in table \'CachedRecipients\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCachedRecipients.DomainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecipientInfoNull() {
                return this.IsNull(this.tableCachedRecipients.RecipientInfoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRecipientInfoNull() {
                this[this.tableCachedRecipients.RecipientInfoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullNameNull() {
                return this.IsNull(this.tableCachedRecipients.FullNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullNameNull() {
                this[this.tableCachedRecipients.FullNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMailAddressNull() {
                return this.IsNull(this.tableCachedRecipients.MailAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMailAddressNull() {
                this[this.tableCachedRecipients.MailAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDomainNull() {
                return this.IsNull(this.tableCachedRecipients.DomainColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDomainNull() {
                this[this.tableCachedRecipients.DomainColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CalendarIndexRow : global::System.Data.DataRow {
            
            private CalendarIndexDataTable tableCalendarIndex;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CalendarIndexRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCalendarIndex = ((CalendarIndexDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EntryID {
                get {
                    return ((string)(this[this.tableCalendarIndex.EntryIDColumn]));
                }
                set {
                    this[this.tableCalendarIndex.EntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Subject {
                get {
                    try {
                        return ((string)(this[this.tableCalendarIndex.SubjectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Subject\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.SubjectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreationTime {
                get {
                    return ((global::System.DateTime)(this[this.tableCalendarIndex.CreationTimeColumn]));
                }
                set {
                    this[this.tableCalendarIndex.CreationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MessageClass {
                get {
                    try {
                        return ((string)(this[this.tableCalendarIndex.MessageClassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MessageClass\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.MessageClassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRecurring {
                get {
                    try {
                        return ((bool)(this[this.tableCalendarIndex.IsRecurringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsRecurring\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.IsRecurringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime StartTime {
                get {
                    return ((global::System.DateTime)(this[this.tableCalendarIndex.StartTimeColumn]));
                }
                set {
                    this[this.tableCalendarIndex.StartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EndTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableCalendarIndex.EndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EndTime\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.EndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Duration {
                get {
                    try {
                        return ((decimal)(this[this.tableCalendarIndex.DurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Duration\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.DurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Importance {
                get {
                    try {
                        return ((int)(this[this.tableCalendarIndex.ImportanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Importance\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.ImportanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentFolderEntryId {
                get {
                    try {
                        return ((string)(this[this.tableCalendarIndex.ParentFolderEntryIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentFolderEntryId\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.ParentFolderEntryIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentFolderStoreId {
                get {
                    try {
                        return ((string)(this[this.tableCalendarIndex.ParentFolderStoreIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentFolderStoreId\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.ParentFolderStoreIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MeetingOrganizer {
                get {
                    try {
                        return ((string)(this[this.tableCalendarIndex.MeetingOrganizerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MeetingOrganizer\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.MeetingOrganizerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NumberOfOccurrences {
                get {
                    try {
                        return ((decimal)(this[this.tableCalendarIndex.NumberOfOccurrencesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberOfOccurrences\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.NumberOfOccurrencesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BusyStatus {
                get {
                    try {
                        return ((short)(this[this.tableCalendarIndex.BusyStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BusyStatus\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.BusyStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Sensitivity {
                get {
                    try {
                        return ((short)(this[this.tableCalendarIndex.SensitivityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sensitivity\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.SensitivityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllDayEvent {
                get {
                    try {
                        return ((bool)(this[this.tableCalendarIndex.AllDayEventColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AllDayEvent\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.AllDayEventColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ignore {
                get {
                    return ((bool)(this[this.tableCalendarIndex.IgnoreColumn]));
                }
                set {
                    this[this.tableCalendarIndex.IgnoreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConversationIndex {
                get {
                    try {
                        return ((string)(this[this.tableCalendarIndex.ConversationIndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConversationIndex\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.ConversationIndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConversationTopic {
                get {
                    try {
                        return ((string)(this[this.tableCalendarIndex.ConversationTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConversationTopic\' in table \'CalendarIndex\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalendarIndex.ConversationTopicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubjectNull() {
                return this.IsNull(this.tableCalendarIndex.SubjectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubjectNull() {
                this[this.tableCalendarIndex.SubjectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMessageClassNull() {
                return this.IsNull(this.tableCalendarIndex.MessageClassColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMessageClassNull() {
                this[this.tableCalendarIndex.MessageClassColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsRecurringNull() {
                return this.IsNull(this.tableCalendarIndex.IsRecurringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsRecurringNull() {
                this[this.tableCalendarIndex.IsRecurringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEndTimeNull() {
                return this.IsNull(this.tableCalendarIndex.EndTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEndTimeNull() {
                this[this.tableCalendarIndex.EndTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDurationNull() {
                return this.IsNull(this.tableCalendarIndex.DurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDurationNull() {
                this[this.tableCalendarIndex.DurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImportanceNull() {
                return this.IsNull(this.tableCalendarIndex.ImportanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImportanceNull() {
                this[this.tableCalendarIndex.ImportanceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentFolderEntryIdNull() {
                return this.IsNull(this.tableCalendarIndex.ParentFolderEntryIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentFolderEntryIdNull() {
                this[this.tableCalendarIndex.ParentFolderEntryIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentFolderStoreIdNull() {
                return this.IsNull(this.tableCalendarIndex.ParentFolderStoreIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentFolderStoreIdNull() {
                this[this.tableCalendarIndex.ParentFolderStoreIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMeetingOrganizerNull() {
                return this.IsNull(this.tableCalendarIndex.MeetingOrganizerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMeetingOrganizerNull() {
                this[this.tableCalendarIndex.MeetingOrganizerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfOccurrencesNull() {
                return this.IsNull(this.tableCalendarIndex.NumberOfOccurrencesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumberOfOccurrencesNull() {
                this[this.tableCalendarIndex.NumberOfOccurrencesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusyStatusNull() {
                return this.IsNull(this.tableCalendarIndex.BusyStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBusyStatusNull() {
                this[this.tableCalendarIndex.BusyStatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSensitivityNull() {
                return this.IsNull(this.tableCalendarIndex.SensitivityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSensitivityNull() {
                this[this.tableCalendarIndex.SensitivityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAllDayEventNull() {
                return this.IsNull(this.tableCalendarIndex.AllDayEventColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAllDayEventNull() {
                this[this.tableCalendarIndex.AllDayEventColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConversationIndexNull() {
                return this.IsNull(this.tableCalendarIndex.ConversationIndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConversationIndexNull() {
                this[this.tableCalendarIndex.ConversationIndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConversationTopicNull() {
                return this.IsNull(this.tableCalendarIndex.ConversationTopicColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConversationTopicNull() {
                this[this.tableCalendarIndex.ConversationTopicColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CategoriesRow : global::System.Data.DataRow {
            
            private CategoriesDataTable tableCategories;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CategoriesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCategories = ((CategoriesDataTable)(this.Table));
            }
        }
    }
}

#pragma warning restore 1591
