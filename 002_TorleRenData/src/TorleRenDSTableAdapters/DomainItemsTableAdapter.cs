/*
 * Gives access to the SQLite table DomainItems, which pairs an EntryId with a Domain and a short
 * ItemType. It offers an insert, a count of matching pairs, and three bulk deletes. The
 * connection, the adapter and the command array are each built on first access, and all of them
 * share one connection whose string comes from the application settings. Every query method binds
 * its parameters by index and opens the connection only if it is not already open. It runs one
 * command and closes the connection in a finally block only when it was Closed before the call. A
 * caller that opens the connection first can therefore run many calls on it without reopening it
 * each time.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// Deriving from Component and carrying these attributes lets design-time tools list the class
    /// and its methods. None of the attributes changes how the SQL runs.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class DomainItemsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Holds only an InsertCommand, with no SelectCommand, mappings, update or delete command,
        /// so only Insert goes through it.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// One connection object serves the insert command and all four collection commands. It is
        /// created from the settings string on first read unless a caller assigns one before that.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Four slots read by fixed index: 0 is the pair count, 1 deletes everything, 2 deletes
        /// rows with no MailIndex entry, and 3 deletes rows for mail received more than two months
        /// ago.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DomainItemsTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            get {
                // Built on first use, so constructing the adapter touches neither the settings nor
                // the database.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            get {
                // The first read creates the connection but does not open it; each query method
                // opens it as needed.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is assigned first because reading Adapter and CommandCollection below
                // builds them if needed, and their init reads Connection. This way they already
                // pick up the new value, and the code after this line assigns it to them again.
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                // The null check skips empty slots, although InitCommandCollection fills all four.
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
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // Parameters are added in the order EntryId, Domain, ItemType, and Insert sets them by
            // index 0, 1 and 2. Reordering the adds here would bind the wrong value to each
            // placeholder.
            this._adapter.InsertCommand.CommandText = "INSERT INTO [DomainItems] ([EntryId], [Domain], [ItemType]) VALUES (@EntryId, @Domain, @ItemType)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Domain";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Domain";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ItemType";
            // Bound as Int16 to match the short that Insert takes.
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.SourceColumn = "ItemType";
            this._adapter.InsertCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            // Only the string is set here. Opening happens later in the query methods.
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The size is fixed at four. A new query needs a larger array and a new index used by
            // its method.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[4];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Both parameters must match, so a given EntryId with a different Domain counts as a
            // separate pair.
            this._commandCollection[0].CommandText = "SELECT COUNT(*) FROM [DomainItems] WHERE ([EntryId] = @EntryId) AND ([Domain] = @Domain)";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryId";
            this._commandCollection[0].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Domain";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Domain";
            this._commandCollection[0].Parameters.Add(parameter);
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Has no WHERE clause, so every row is removed.
            this._commandCollection[1].CommandText = "DELETE FROM DomainItems";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // Appointments store their organizer's domain with ItemType 0 too, so calendar rows are the
            // ones that belong to no indexed mail. This works after CalendarIndex was emptied.
            this._commandCollection[2].CommandText = "DELETE FROM [DomainItems] WHERE ([EntryId] NOT IN (SELECT [EntryID] FROM [MailIndex]))";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[3].Connection = this.Connection;
            // date('now', '-2 months') is SQLite's current UTC date moved back two months, written
            // as a date with no time part. Only rows whose EntryId appears in MailIndex with an
            // older ReceivedTime are removed. Rows with no MailIndex entry are left alone.
            this._commandCollection[3].CommandText = @"DELETE FROM [DomainItems] WHERE ([EntryId] IN (SELECT [EntryID] FROM [MailIndex] WHERE ([ReceivedTime] < date('now', '-2 months'))))";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual object CheckIfDomainForItemExists(string EntryId, string Domain) {
            // COUNT(*) always yields one row, so when nothing matches the result is a boxed zero,
            // not null. Callers must compare it as a number. A null EntryId or Domain throws
            // before the connection is touched.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[0];
            if ((EntryId == null)) {
                throw new global::System.ArgumentNullException("EntryId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((string)(EntryId));
            }
            if ((Domain == null)) {
                throw new global::System.ArgumentNullException("Domain");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((string)(Domain));
            }
            // Records the state before the call. A connection the caller had already opened is
            // then left open afterwards.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            object returnValue;
            try {
                returnValue = command.ExecuteScalar();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            // Left in place for scalar queries in general. For this COUNT it passes the number
            // through.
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
            // Returns the number of rows deleted, which is zero on an empty table.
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
        public virtual int DeleteAllCalendarItems() {
            // Returns how many rows were removed. Any row whose EntryId still appears in MailIndex
            // survives.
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteMoreThan2MonthsQuery() {
            // Returns the number of rows removed. A row survives when it has no MailIndex entry,
            // or when its mail is newer than the cutoff.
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string EntryId, string Domain, short ItemType) {
            // Writes one row straight through the insert command, without going through a
            // DataTable. It does not check whether the pair already exists;
            // CheckIfDomainForItemExists counts matches for that. EntryId is bound before Domain
            // is checked, so a null Domain throws after the first parameter is already set.
            if ((EntryId == null)) {
                throw new global::System.ArgumentNullException("EntryId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(EntryId));
            }
            if ((Domain == null)) {
                throw new global::System.ArgumentNullException("Domain");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(Domain));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((short)(ItemType));
            // Follows the same pattern as the other methods: open only if needed, and in the
            // finally block close only if the connection started Closed. ExecuteNonQuery returns
            // the count of inserted rows.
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
