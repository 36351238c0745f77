/*
 * Reads and writes the MailIndex table of the SQLite database named by the
 * TorleRenConnectionString setting. It offers one insert, one duplicate-count query and two bulk
 * deletes. The adapter, the connection and the array of query commands are each built lazily on
 * first access, and every command is bound to that one shared connection. Each public method fills
 * its command's parameters by position, opens the connection only if it is not already open, runs
 * the command, and closes the connection afterwards only if it had found it closed. A caller that
 * opens Connection beforehand therefore keeps it open across several calls.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// A component with direct command methods only: no Fill or Update over DataTables is offered,
    /// and each public method runs exactly one SQL statement. DataObjectAttribute marks the class
    /// as a data object for designer data-source binding.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class MailIndexTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Receives only an InsertCommand in InitAdapter. No SelectCommand, UpdateCommand or table
        /// mapping is set here, so it serves as the holder of the insert statement rather than as a
        /// Fill or Update engine.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// Null until the first read through Connection or an assignment through its setter. Once
        /// set, it is the single connection shared by the insert command and all three query
        /// commands.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Slot 0 counts matching mail, slot 1 empties the table and slot 2 removes rows older than
        /// two months. Each method reads its slot by a fixed index, so reordering
        /// InitCommandCollection would send a method to the wrong statement.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MailIndexTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            // The first access runs InitAdapter, which itself reads Connection, so the connection
            // object exists before the insert command is bound to it.
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            // The first read creates an unopened connection from the application setting. Opening
            // is left to each method at the moment it runs a command.
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // _connection is stored before anything else so that, if the Adapter or
            // CommandCollection getters below trigger lazy initialization, the new commands pick
            // up this value through the Connection getter instead of building a connection from
            // the setting.
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                // Reading CommandCollection here creates the commands if they do not exist yet,
                // and the loop then rebinds every one of them. The null check lets the loop
                // tolerate an array slot that was never filled.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::System.Data.SQLite.SQLiteCommand[] CommandCollection {
            get {
                // Built once on first use. After that, the same command objects and their
                // parameter values are reused by every call on this instance.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// Builds the insert command with fifteen parameters at positions 0 to 14, in the column
        /// order of the INSERT text. Insert assigns values by these positions, so adding, removing
        /// or reordering a parameter here must be mirrored there.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [MailIndex] ([EntryID], [Subject], [CreationTime], [MessageClass], [ReceivedTime], [Size], [UnRead], [SenderEmailAddress], [HasAttachments], [FolderEntryId], [FolderStoreId], [SentOn], [Importance], [ConversationIndex], [ConversationTopic]) VALUES (@EntryID, @Subject, @CreationTime, @MessageClass, @ReceivedTime, @Size, @UnRead, @SenderEmailAddress, @HasAttachments, @FolderEntryId, @FolderStoreId, @SentOn, @Importance, @ConversationIndex, @ConversationTopic)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            // SourceColumn names the DataRow column a data adapter would read for this parameter
            // during an update. Insert below assigns Value itself.
            parameter.SourceColumn = "EntryID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Subject";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Subject";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CreationTime";
            // CreationTime, ReceivedTime and SentOn are bound as DbType.DateTime, so the provider
            // decides how each DateTime is written. The duplicate check binds ReceivedTime the
            // same way, and its equality match depends on both bindings agreeing.
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "CreationTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MessageClass";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MessageClass";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Size";
            // Size and Importance are Int32 to match the int? arguments of Insert and the casts
            // made there.
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "Size";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@UnRead";
            // UnRead and HasAttachments are bound as Boolean, matching Insert's bool? arguments.
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "UnRead";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@HasAttachments";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "HasAttachments";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderEntryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderEntryId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderStoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderStoreId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SentOn";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "SentOn";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Importance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "Importance";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ConversationIndex";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ConversationIndex";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ConversationTopic";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ConversationTopic";
            this._adapter.InsertCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // Only the connection string is set here. Constructing the connection does not touch
            // the database file; that happens when a method opens it.
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The array length of 3 must match the number of slots filled below, because the
            // Connection setter loops over the whole array.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[3];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Counts rows matching the triple Subject, ReceivedTime and SenderEmailAddress.
            // EntryID is not part of the match, so rows that share the triple but differ in
            // EntryID are all counted.
            this._commandCollection[0].CommandText = @"SELECT COUNT(*) FROM [MailIndex] WHERE ([Subject] = @Subject) AND ([ReceivedTime] = @ReceivedTime) AND ([SenderEmailAddress] = @SenderEmailAddress)";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Subject";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Subject";
            this._commandCollection[0].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            this._commandCollection[0].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._commandCollection[0].Parameters.Add(parameter);
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // An unfiltered delete that empties the whole table, whatever its age or folder.
            this._commandCollection[1].CommandText = "DELETE FROM MailIndex";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // SQLite's date('now', '-2 months') yields the current UTC date minus two months as
            // YYYY-MM-DD text, with no time part. Rows whose ReceivedTime compares below that
            // value are deleted.
            this._commandCollection[2].CommandText = "DELETE FROM [MailIndex] WHERE ([ReceivedTime] < date('now', '-2 months'))";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Returns the COUNT(*) scalar boxed as an object, so callers must convert it before
        /// testing it against zero. The null result is produced only when the scalar itself comes
        /// back null or DBNull.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual object CheckIfMailItemExists(string Subject, System.DateTime ReceivedTime, string SenderEmailAddress) {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[0];
            // A null Subject or SenderEmailAddress is bound as SQL NULL. Because NULL = NULL is
            // not true in SQL, such a call matches no rows and the count is 0.
            if ((Subject == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((string)(Subject));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((System.DateTime)(ReceivedTime));
            if ((SenderEmailAddress == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[2])).Value = ((string)(SenderEmailAddress));
            }
            // The state before the call decides cleanup. A connection the caller already opened is
            // left open when this method finishes.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested. For a closed connection
            // the state is 0, 0 & Open gives 0, which differs from Open, so Open() is called.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            object returnValue;
            try {
                returnValue = command.ExecuteScalar();
            }
            finally {
                // Runs in finally so that an exception from ExecuteScalar still closes a
                // connection this method opened. It closes only when the state was exactly Closed
                // before the call.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            // COUNT(*) returns one row even for an empty table, so normally the count itself comes
            // back, for example 0 for no match or 2 for two matching rows.
            if (((returnValue == null) 
                        || (returnValue.GetType() == typeof(global::System.DBNull)))) {
                return null;
            }
            else {
                return ((object)(returnValue));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteAllQuery() {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[1];
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteMoreThan2MonthsQuery() {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[2];
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Sets all fifteen parameters on every call, so no value from an earlier insert lingers on
        /// the shared command. Returns ExecuteNonQuery's affected-row count, which is 1 when the
        /// row is stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string EntryID, string Subject, System.DateTime CreationTime, string MessageClass, System.DateTime ReceivedTime, System.Nullable<int> Size, System.Nullable<bool> UnRead, string SenderEmailAddress, System.Nullable<bool> HasAttachments, string FolderEntryId, string FolderStoreId, System.Nullable<System.DateTime> SentOn, System.Nullable<int> Importance, string ConversationIndex, string ConversationTopic) {
            // EntryID is the only argument rejected when null. It is checked before any parameter
            // is assigned or the connection is opened, so a failed call leaves the database
            // untouched.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(EntryID));
            }
            // A null string is bound as DBNull, so the column receives SQL NULL rather than an
            // empty string.
            if ((Subject == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(Subject));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((System.DateTime)(CreationTime));
            if ((MessageClass == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(MessageClass));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((System.DateTime)(ReceivedTime));
            // A nullable value without a value is bound as DBNull. CreationTime and ReceivedTime,
            // bound just above, are plain DateTime values and so always carry a value.
            if ((Size.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((int)(Size.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            if ((UnRead.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((bool)(UnRead.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((SenderEmailAddress == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((string)(SenderEmailAddress));
            }
            if ((HasAttachments.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((bool)(HasAttachments.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((FolderEntryId == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((string)(FolderEntryId));
            }
            if ((FolderStoreId == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((string)(FolderStoreId));
            }
            // SentOn is the only time column that may be stored as NULL.
            if ((SentOn.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((System.DateTime)(SentOn.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            if ((Importance.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((int)(Importance.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((ConversationIndex == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((string)(ConversationIndex));
            }
            if ((ConversationTopic == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((string)(ConversationTopic));
            }
            // Uses the same open-if-needed, close-if-opened steps as the query methods, here on
            // the insert command's connection, which the Connection setter keeps equal to the
            // shared one.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
    }
}
