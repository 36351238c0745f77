/*
 * Reads, writes and prunes the Recipients table in the same SQLite database. Each row links a
 * recipient EntryID to a parent through ParentEntryId, ParentType and ParentStartTime. The
 * adapter, the connection and four query commands are created lazily and share one connection,
 * which is opened per call only when it is closed and closed again afterwards. FindByPK is the
 * only read: it points the adapter's SelectCommand at the first query and fills a fresh typed
 * table. The remaining methods insert one row or bulk-delete rows, either all of them, by parent
 * type, or by the age of the parent mail in MailIndex.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// Unlike the mail index adapter, this one carries a table mapping, so its adapter can fill a
    /// typed RecipientsDataTable as well as run direct commands.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class RecipientsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Holds the table mapping and the InsertCommand. Its SelectCommand is assigned only when
        /// FindByPK runs.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// Null until the first read or an assignment. It is shared by the insert command and all
        /// four query commands.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Slot 0 looks up rows by the three key columns, slot 1 deletes everything, slot 2 deletes
        /// ParentType 1 rows and slot 3 deletes rows belonging to old mail. Each method reads its
        /// slot by a fixed index.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RecipientsTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            get {
                // The first access runs InitAdapter, which reads Connection, so the connection
                // exists before the insert command is bound to it.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            get {
                // Creates, but does not open, a connection from the same setting the mail index
                // adapter uses.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // Stored first so that lazy initialization, if the getters below trigger it, binds
                // new commands to this value instead of a connection built from the setting.
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                // Touching CommandCollection creates the four commands if needed; each non-null
                // slot is then rebound.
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
                // Built once; the same command objects and parameter values are reused by every
                // later call on this instance.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// Creates the mapping used by Fill and the twelve-parameter insert command. Parameter
        /// positions 0 to 11 follow the INSERT column list, and Insert indexes into exactly these
        /// positions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name a data adapter gives the first result set. Mapping it to
            // Recipients with same-named column mappings lets Fill place each selected column into
            // the matching column of the typed table.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Recipients";
            tableMapping.ColumnMappings.Add("EntryID", "EntryID");
            tableMapping.ColumnMappings.Add("Name", "Name");
            tableMapping.ColumnMappings.Add("DisplayType", "DisplayType");
            tableMapping.ColumnMappings.Add("Address", "Address");
            tableMapping.ColumnMappings.Add("ParentType", "ParentType");
            tableMapping.ColumnMappings.Add("ParentEntryId", "ParentEntryId");
            tableMapping.ColumnMappings.Add("IndexInMessage", "IndexInMessage");
            tableMapping.ColumnMappings.Add("IsOptional", "IsOptional");
            tableMapping.ColumnMappings.Add("ParentStartTime", "ParentStartTime");
            tableMapping.ColumnMappings.Add("IsCC", "IsCC");
            tableMapping.ColumnMappings.Add("IsBCC", "IsBCC");
            tableMapping.ColumnMappings.Add("ToEnumeration", "ToEnumeration");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [Recipients] ([EntryID], [Name], [DisplayType], [Address], [ParentType], [ParentEntryId], [IndexInMessage], [IsOptional], [ParentStartTime], [IsCC], [IsBCC], [ToEnumeration]) VALUES (@EntryID, @Name, @DisplayType, @Address, @ParentType, @ParentEntryId, @IndexInMessage, @IsOptional, @ParentStartTime, @IsCC, @IsBCC, @ToEnumeration)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Name";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@DisplayType";
            // DisplayType and ParentType are bound as Int16 to match the short? arguments and
            // casts in Insert, so the DbType and the casts have to change together.
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.SourceColumn = "DisplayType";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Address";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Address";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ParentType";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.SourceColumn = "ParentType";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ParentEntryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ParentEntryId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IndexInMessage";
            // IndexInMessage and ToEnumeration are bound as Decimal, matching Insert's decimal?
            // arguments.
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "IndexInMessage";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsOptional";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsOptional";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ParentStartTime";
            // ParentStartTime is bound as DateTime here and in the lookup command, so the value
            // FindByPK compares is converted the same way as the value stored.
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ParentStartTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsCC";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsCC";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsBCC";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsBCC";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ToEnumeration";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "ToEnumeration";
            this._adapter.InsertCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // Both adapters read the same setting, so they reach the same database unless
            // Connection is replaced on one of them.
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The length of 4 must match the slots filled below, because the Connection setter
            // walks the whole array.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[4];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Matches with = on all three of EntryID, ParentEntryId and ParentStartTime.
            // ParentStartTime must therefore equal the stored value exactly; no range is applied.
            this._commandCollection[0].CommandText = @"SELECT [EntryID], [Name], [DisplayType], [Address], [ParentType], [ParentEntryId], [IndexInMessage], [IsOptional], [ParentStartTime], [IsCC], [IsBCC], [ToEnumeration] FROM [Recipients] WHERE ([EntryID] = @EntryID) AND ([ParentEntryId] = @ParentEntryId) AND ([ParentStartTime] = @ParentStartTime)";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._commandCollection[0].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ParentEntryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ParentEntryId";
            this._commandCollection[0].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ParentStartTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ParentStartTime";
            this._commandCollection[0].Parameters.Add(parameter);
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Unfiltered: removes every recipient row, whatever its parent type.
            this._commandCollection[1].CommandText = "DELETE FROM Recipients";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // ParentType is 1 for appointment recipients and 0 for mail recipients.
            this._commandCollection[2].CommandText = "DELETE FROM [Recipients] WHERE ([ParentType] = 1)";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[3].Connection = this.Connection;
            // Deletes recipients whose ParentEntryId equals the EntryID of a MailIndex row older
            // than the date('now', '-2 months') cut-off, the same cut-off the mail index delete
            // uses. Rows whose ParentEntryId is not an EntryID in MailIndex are not affected.
            this._commandCollection[3].CommandText = @"DELETE FROM [Recipients] WHERE ([ParentEntryId] IN (SELECT [EntryID] FROM [MailIndex] WHERE ([ReceivedTime] < date('now', '-2 months'))))";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Returns a new table that is empty when nothing matches and may hold several rows, since
        /// the query does not limit its result. Fill opens a closed connection itself and closes it
        /// again when done.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.RecipientsDataTable FindByPK(string EntryID, string ParentEntryId, System.DateTime ParentStartTime) {
            // SelectCommand is reassigned on every call, so the adapter always selects with this
            // lookup. The parameter values set below stay on the shared command until the next
            // call overwrites them.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A null EntryID or ParentEntryId throws ArgumentNullException before the query runs,
            // so a null key never reaches the database as NULL.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(EntryID));
            }
            if ((ParentEntryId == null)) {
                throw new global::System.ArgumentNullException("ParentEntryId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = ((string)(ParentEntryId));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[2])).Value = ((System.DateTime)(ParentStartTime));
            // A fresh table is created on each call, so results from separate calls never
            // accumulate in one table.
            TorleRenDS.RecipientsDataTable dataTable = new TorleRenDS.RecipientsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteAllQuery() {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[1];
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // The flags test sees the Open bit clear for a closed connection (state 0) and opens
            // it. A connection the caller opened stays open after the call.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Closes only what this call opened, and does so in finally so a failing delete
                // does not leave it open.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteCalendarRecipients() {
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
        public virtual int DeleteMoreThan2MonthQuery() {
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
        
        /// <summary>
        /// Sets all twelve parameters on each call. EntryID and ParentEntryId are rejected when
        /// null, while the other reference or nullable inputs are stored as NULL. Returns the
        /// affected-row count, which is 1 for a stored row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string EntryID, string Name, System.Nullable<short> DisplayType, string Address, System.Nullable<short> ParentType, string ParentEntryId, System.Nullable<decimal> IndexInMessage, System.Nullable<bool> IsOptional, System.DateTime ParentStartTime, System.Nullable<bool> IsCC, System.Nullable<bool> IsBCC, System.Nullable<decimal> ToEnumeration) {
            // Checked first, so a null EntryID throws before any parameter is assigned or the
            // connection is touched.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(EntryID));
            }
            // Null strings are bound as DBNull, so Name and Address may be stored as SQL NULL.
            if ((Name == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(Name));
            }
            // A short? without a value is bound as DBNull, so an unknown DisplayType or ParentType
            // is stored as NULL. A NULL ParentType is not matched by the ParentType = 1 delete.
            if ((DisplayType.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((short)(DisplayType.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            if ((Address == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(Address));
            }
            if ((ParentType.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((short)(ParentType.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            // Checked only after parameters 0 to 4 are set. A throw here leaves those values on
            // the insert command, but the next call overwrites all twelve before executing.
            if ((ParentEntryId == null)) {
                throw new global::System.ArgumentNullException("ParentEntryId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((string)(ParentEntryId));
            }
            // decimal? values without a value are stored as NULL. The cast to decimal matches the
            // parameter's DbType.Decimal.
            if ((IndexInMessage.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((decimal)(IndexInMessage.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((IsOptional.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((bool)(IsOptional.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((System.DateTime)(ParentStartTime));
            // ParentStartTime, bound just above, is a plain DateTime and so is never NULL. It is
            // the value FindByPK later has to match exactly.
            if ((IsCC.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((bool)(IsCC.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            if ((IsBCC.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((bool)(IsBCC.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            if ((ToEnumeration.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((decimal)(ToEnumeration.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            // If a caller opened Connection beforehand, previousConnectionState is Open and the
            // finally block leaves the connection open. If it was Closed, this call opens it and
            // closes it again.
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
                // Runs even when ExecuteNonQuery throws, for example on a constraint error, so a
                // connection opened by this call is not left open.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
    }
}
