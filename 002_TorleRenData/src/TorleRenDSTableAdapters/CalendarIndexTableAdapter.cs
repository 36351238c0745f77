/*
 * Reads and writes the CalendarIndex table of a SQLite database through one lazily created
 * connection, data adapter and array of five prepared commands. The connection, the adapter's
 * insert command and the command array are each built on first access, and all of them share the
 * one connection. Replacing Connection re-points the insert command and every command in the
 * array. Query methods pick a command by its array index and bind argument values to its
 * parameters by position. They open the connection only if it is not already open, run the
 * command, and close the connection again only if it was closed before. Rows flagged Ignore = 1
 * can be listed, cleared in bulk or set per EntryID, and new rows are added through Insert and
 * counted by EntryID and StartTime.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// Table adapter component that holds no rows itself: each select returns a new table and each
    /// write returns a count. Parameter values are written onto the same command objects on every
    /// call, and each call overwrites them before running.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class CalendarIndexTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built on the first read of Adapter. It holds the table mapping and the insert command,
        /// and GetIgnoredAppointments replaces its SelectCommand.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// The single connection shared by the adapter's insert command and all five query
        /// commands. It is created from settings on first read unless a caller assigns one through
        /// the Connection setter first.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Index 0 selects ignored rows, 1 counts rows by EntryID and StartTime, 2 deletes every
        /// row, 3 clears all Ignore flags, and 4 sets Ignore for one EntryID. The public methods
        /// refer to these positions directly, so reordering the array breaks them.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CalendarIndexTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            get {
                // On first access this runs InitAdapter, which in turn reads Connection and may
                // create it.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            get {
                // Created on first use from the stored connection string; later reads return the
                // same instance.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is assigned before Adapter and CommandCollection are read below,
                // because reading them may run InitAdapter or InitCommandCollection, which take
                // this.Connection. Assigning first makes any newly built commands start on the new
                // connection rather than create a default one from settings.
                this._connection = value;
                // Reading Adapter here builds it if needed, so the insert command ends up on the
                // new connection either way.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                // Every command in the array moves to the new connection; reading
                // CommandCollection first creates all five if they did not exist yet.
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
                // The five commands are created together the first time any one of them is needed.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // Reading this.Connection further down is what creates the connection if no caller has
            // set one yet.
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // Maps the adapter's default result name "Table" onto the dataset's CalendarIndex
            // table, with each column mapped to the identically named column, so a filled
            // CalendarIndexDataTable receives values by column name.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "CalendarIndex";
            tableMapping.ColumnMappings.Add("EntryID", "EntryID");
            tableMapping.ColumnMappings.Add("Subject", "Subject");
            tableMapping.ColumnMappings.Add("CreationTime", "CreationTime");
            tableMapping.ColumnMappings.Add("MessageClass", "MessageClass");
            tableMapping.ColumnMappings.Add("IsRecurring", "IsRecurring");
            tableMapping.ColumnMappings.Add("StartTime", "StartTime");
            tableMapping.ColumnMappings.Add("EndTime", "EndTime");
            tableMapping.ColumnMappings.Add("Duration", "Duration");
            tableMapping.ColumnMappings.Add("Importance", "Importance");
            tableMapping.ColumnMappings.Add("ParentFolderEntryId", "ParentFolderEntryId");
            tableMapping.ColumnMappings.Add("ParentFolderStoreId", "ParentFolderStoreId");
            tableMapping.ColumnMappings.Add("MeetingOrganizer", "MeetingOrganizer");
            tableMapping.ColumnMappings.Add("NumberOfOccurrences", "NumberOfOccurrences");
            tableMapping.ColumnMappings.Add("BusyStatus", "BusyStatus");
            tableMapping.ColumnMappings.Add("Sensitivity", "Sensitivity");
            tableMapping.ColumnMappings.Add("AllDayEvent", "AllDayEvent");
            tableMapping.ColumnMappings.Add("Ignore", "Ignore");
            tableMapping.ColumnMappings.Add("ConversationIndex", "ConversationIndex");
            tableMapping.ColumnMappings.Add("ConversationTopic", "ConversationTopic");
            this._adapter.TableMappings.Add(tableMapping);
            // The adapter gets only an insert command here. Row changes go through the explicit
            // query methods such as UpdateIgnoreStateForAppointment and DeleteAllQuery instead.
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [CalendarIndex] ([EntryID], [Subject], [CreationTime], [MessageClass], [IsRecurring], [StartTime], [EndTime], [Duration], [Importance], [ParentFolderEntryId], [ParentFolderStoreId], [MeetingOrganizer], [NumberOfOccurrences], [BusyStatus], [Sensitivity], [AllDayEvent], [Ignore], [ConversationIndex], [ConversationTopic]) VALUES (@EntryID, @Subject, @CreationTime, @MessageClass, @IsRecurring, @StartTime, @EndTime, @Duration, @Importance, @ParentFolderEntryId, @ParentFolderStoreId, @MeetingOrganizer, @NumberOfOccurrences, @BusyStatus, @Sensitivity, @AllDayEvent, @Ignore, @ConversationIndex, @ConversationTopic)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameters are added in the same order as the VALUES list, and Insert fills them by
            // index 0 to 18 in that order. Adding, removing or reordering one here means changing
            // every later index in Insert. SourceColumn ties each parameter to a row column for
            // when the adapter binds rows itself.
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Subject";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Subject";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CreationTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "CreationTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MessageClass";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MessageClass";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsRecurring";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsRecurring";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@StartTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "StartTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EndTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "EndTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Duration";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "Duration";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Importance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "Importance";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ParentFolderEntryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ParentFolderEntryId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ParentFolderStoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ParentFolderStoreId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MeetingOrganizer";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MeetingOrganizer";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@NumberOfOccurrences";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "NumberOfOccurrences";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@BusyStatus";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.SourceColumn = "BusyStatus";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Sensitivity";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.SourceColumn = "Sensitivity";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@AllDayEvent";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "AllDayEvent";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Ignore";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "Ignore";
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
            // The connection string comes from the application settings. The connection is only
            // created here, not opened; the query methods open and close it as needed.
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // Exactly five slots; the public methods index into them by fixed position.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[5];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Index 0 returns every column of rows whose Ignore flag is 1, in the same column
            // order as the table mapping.
            this._commandCollection[0].CommandText = @"SELECT [EntryID], [Subject], [CreationTime], [MessageClass], [IsRecurring], [StartTime], [EndTime], [Duration], [Importance], [ParentFolderEntryId], [ParentFolderStoreId], [MeetingOrganizer], [NumberOfOccurrences], [BusyStatus], [Sensitivity], [AllDayEvent], [Ignore], [ConversationIndex], [ConversationTopic] FROM [CalendarIndex] WHERE ([Ignore] = 1)";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Index 1 counts rows matching both EntryID and StartTime, so occurrences sharing an
            // EntryID are told apart by their start time. Its parameters are bound by position: 0
            // is EntryID, 1 is StartTime.
            this._commandCollection[1].CommandText = "SELECT COUNT(*) FROM [CalendarIndex] WHERE ([EntryID] = @EntryID) AND ([StartTime] = @StartTime)";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._commandCollection[1].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@StartTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "StartTime";
            this._commandCollection[1].Parameters.Add(parameter);
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // Index 2 has no WHERE clause and removes every row in CalendarIndex.
            this._commandCollection[2].CommandText = "DELETE FROM CalendarIndex";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[3].Connection = this.Connection;
            // Index 3 clears the flag on every flagged row. Rows already at 0 are not touched and
            // are not counted in the result.
            this._commandCollection[3].CommandText = "UPDATE [CalendarIndex] SET [Ignore] = 0 WHERE ([Ignore] = 1)";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[4] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[4].Connection = this.Connection;
            // Every occurrence of the appointment shares its EntryID, so all of them change together.
            this._commandCollection[4].CommandText = "UPDATE [CalendarIndex] SET [Ignore] = @Ignore WHERE ([EntryID] = @Original_EntryID)";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Ignore";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "Ignore";
            this._commandCollection[4].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            // SourceVersion Original only affects binding from a DataRow through the adapter.
            // UpdateIgnoreStateForAppointment sets the value directly, so the argument it receives
            // is what the WHERE clause compares against.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[4].Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.CalendarIndexDataTable GetIgnoredAppointments() {
            // The adapter has a single select slot, so the ignored-rows command is swapped in
            // before each fill and stays assigned after the call returns.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            TorleRenDS.CalendarIndexDataTable dataTable = new TorleRenDS.CalendarIndexDataTable();
            // Fill receives a fresh table on each call, so results never merge with an earlier
            // call's rows. Fill opens the connection itself when it is closed and closes it again
            // afterwards. An empty result gives a table with zero rows.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual object CheckIfAppointmentExists(string EntryID, System.DateTime StartTime) {
            // Takes the shared count command at index 1; its parameter values from the previous
            // call are overwritten below.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[1];
            // A null EntryID throws before the connection is touched; StartTime is a value type
            // and needs no check.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((string)(EntryID));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((System.DateTime)(StartTime));
            // The state before the call is saved so the finally block can leave the connection as
            // it found it. If a caller had already opened it, for example to run several queries
            // in a row, it stays open.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // Testing the Open bit rather than comparing for equality treats any state that
            // includes Open as already open.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            object returnValue;
            try {
                // COUNT(*) yields one row with one value. The result is a boxed count, such as 0
                // when nothing matches or 2 when two rows share this EntryID and StartTime, and a
                // value above 0 means at least one matching row.
                returnValue = command.ExecuteScalar();
            }
            finally {
                // Runs even if ExecuteScalar throws, so a connection this method opened is closed
                // again. One that was open before, or in another state such as Broken, is left as
                // it was.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            // With COUNT(*) a value comes back for every call, so callers of this method receive
            // the count rather than null.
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
            // Uses command 2 and follows the same pattern as the other query methods: open only if
            // closed, and close only if this method opened it.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[2];
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // The number of rows deleted, for example 12 for a table holding 12 rows and 0 for
                // an empty one.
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int ResetIgnoredMeetings() {
            // Clears every Ignore flag in one statement. With three flagged rows the method
            // returns 3, and a second call right after returns 0 because no row still matches
            // Ignore = 1.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[3];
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateIgnoreStateForAppointment(bool Ignore, string Original_EntryID) {
            // Parameter 0 is @Ignore and parameter 1 is @Original_EntryID, matching the order they
            // were added in InitCommandCollection.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[4];
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((bool)(Ignore));
            // A null EntryID throws ArgumentNullException before any SQL runs.
            if ((Original_EntryID == null)) {
                throw new global::System.ArgumentNullException("Original_EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((string)(Original_EntryID));
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // Returns how many rows changed. An appointment with four stored occurrences
                // returns 4, and an EntryID with no rows returns 0 without an error.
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string EntryID, string Subject, System.DateTime CreationTime, string MessageClass, System.Nullable<bool> IsRecurring, System.DateTime StartTime, System.Nullable<System.DateTime> EndTime, System.Nullable<decimal> Duration, System.Nullable<int> Importance, string ParentFolderEntryId, string ParentFolderStoreId, string MeetingOrganizer, System.Nullable<decimal> NumberOfOccurrences, System.Nullable<short> BusyStatus, System.Nullable<short> Sensitivity, System.Nullable<bool> AllDayEvent, bool Ignore, string ConversationIndex, string ConversationTopic) {
            // EntryID is the one required text value; every other reference-type argument becomes
            // DBNull when null. CreationTime, StartTime and Ignore are value types and are bound
            // as given.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(EntryID));
            }
            // Each of the 19 parameters is assigned on every call that gets past the EntryID
            // check, so no value from an earlier insert carries over.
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
            // Nullable value types are checked with HasValue. IsRecurring = null stores NULL while
            // false stores false, so the two stay distinct in the table.
            if ((IsRecurring.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((bool)(IsRecurring.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((System.DateTime)(StartTime));
            if ((EndTime.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((System.DateTime)(EndTime.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((Duration.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((decimal)(Duration.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            if ((Importance.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((int)(Importance.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            if ((ParentFolderEntryId == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((string)(ParentFolderEntryId));
            }
            if ((ParentFolderStoreId == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((string)(ParentFolderStoreId));
            }
            if ((MeetingOrganizer == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((string)(MeetingOrganizer));
            }
            if ((NumberOfOccurrences.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((decimal)(NumberOfOccurrences.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            if ((BusyStatus.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((short)(BusyStatus.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            if ((Sensitivity.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((short)(Sensitivity.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            if ((AllDayEvent.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((bool)(AllDayEvent.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((bool)(Ignore));
            if ((ConversationIndex == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((string)(ConversationIndex));
            }
            if ((ConversationTopic == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((string)(ConversationTopic));
            }
            // Same connection handling as the query methods, applied to the insert command's
            // connection, which is the shared one.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // Returns rows affected, 1 for a successful insert. Any database error is thrown
                // from ExecuteNonQuery after the finally block has restored the connection state.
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
