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
