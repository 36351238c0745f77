/*
 * Stores and reads per-folder, per-sender summary rows in the SQLite table UserArchivedFolders;
 * each row holds a mail count, the folder name and the latest received time. The connection, the
 * data adapter and an array of four prepared commands are each built on first use, and they all
 * share one connection made from the settings connection string. The two Get methods point the
 * adapter's select command at one of the prepared queries and fill a new typed table.
 * DeleteAllQuery empties the table and AggregateUserArchiveInfo appends rows computed from
 * MailIndex and Folders, so a rebuild calls them in that order. Insert and Update bind their
 * arguments by position to the adapter's own commands, and every executing method restores the
 * connection's open or closed state afterwards.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class UserArchivedFoldersTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built by InitAdapter on first read of Adapter. Its insert and update commands stay
        /// fixed, while its select command is replaced by whichever query method ran last.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// Created but never opened by InitConnection. Executing methods open it only for their own
        /// call, and Fill does the same.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Fixed slots: 0 selects by sender, 1 selects by full key, 2 deletes all rows, 3 appends
        /// aggregated rows. Methods reach them by index, so reordering the array silently swaps
        /// which SQL each method runs.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UserArchivedFoldersTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                // Reading Adapter here can run InitAdapter, which reads Connection and so picks up
                // the value just stored in _connection.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // The select command needs no separate rebinding because every query method sets
                // it to one of these commands.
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
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // Fill names the first result set "Table", so this mapping routes query results into
            // the UserArchivedFolders data table with same-named columns.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "UserArchivedFolders";
            tableMapping.ColumnMappings.Add("FolderEntryID", "FolderEntryID");
            tableMapping.ColumnMappings.Add("SenderEmailAddress", "SenderEmailAddress");
            tableMapping.ColumnMappings.Add("FolderStoreId", "FolderStoreId");
            tableMapping.ColumnMappings.Add("NumberOfEmails", "NumberOfEmails");
            tableMapping.ColumnMappings.Add("FolderName", "FolderName");
            tableMapping.ColumnMappings.Add("ReceivedTime", "ReceivedTime");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // The six parameters are added in column order, and Insert assigns values by index 0
            // to 5, so the Add order below must match that numbering.
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [UserArchivedFolders] ([FolderEntryID], [SenderEmailAddress], [FolderStoreId], [NumberOfEmails], [FolderName], [ReceivedTime]) VALUES (@FolderEntryID, @SenderEmailAddress, @FolderStoreId, @NumberOfEmails, @FolderName, @ReceivedTime)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderEntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderEntryID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderStoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderStoreId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@NumberOfEmails";
            // The count is typed as Decimal to match the Nullable<decimal> argument in Insert and
            // Update.
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "NumberOfEmails";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderName";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // Rows are located by the three key columns as they were before the edit. If no row
            // has that original key, the statement changes nothing and Update returns 0.
            this._adapter.UpdateCommand.CommandText = @"UPDATE [UserArchivedFolders] SET [FolderEntryID] = @FolderEntryID, [SenderEmailAddress] = @SenderEmailAddress, [FolderStoreId] = @FolderStoreId, [NumberOfEmails] = @NumberOfEmails, [FolderName] = @FolderName, [ReceivedTime] = @ReceivedTime WHERE (([FolderEntryID] = @Original_FolderEntryID) AND ([SenderEmailAddress] = @Original_SenderEmailAddress) AND ([FolderStoreId] = @Original_FolderStoreId))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderEntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderEntryID";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderStoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderStoreId";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@NumberOfEmails";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "NumberOfEmails";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderName";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            // These three parameters read the Original row version when the adapter updates
            // DataRows, so a changed key still finds the stored row; Update fills them at indexes
            // 6 to 8.
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_FolderEntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderEntryID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_FolderStoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderStoreId";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // The connection string is read from the settings once, when the connection is first
            // needed; later changes to the setting do not reach an already created connection.
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // All four commands are bound to the shared connection as they are created.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[4];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Results come back with the largest mail count first, so a sender with 12 mails in
            // folder A and 3 in folder B gets A's row ahead of B's.
            this._commandCollection[0].CommandText = @"SELECT [FolderEntryID], [SenderEmailAddress], [FolderStoreId], [NumberOfEmails], [FolderName], [ReceivedTime] FROM [UserArchivedFolders] WHERE ([SenderEmailAddress] = @SenderEmailAddress) ORDER BY [NumberOfEmails] DESC";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._commandCollection[0].Parameters.Add(parameter);
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Filters on the same three columns that the update statement uses as its key, so it
            // fetches the stored row for one folder, store and sender.
            this._commandCollection[1].CommandText = @"SELECT [FolderEntryID], [SenderEmailAddress], [FolderStoreId], [NumberOfEmails], [FolderName], [ReceivedTime] FROM [UserArchivedFolders] WHERE ([FolderEntryID] = @FolderEntryID) AND ([FolderStoreId] = @FolderStoreId) AND ([SenderEmailAddress] = @SenderEmailAddress)";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderEntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderEntryID";
            this._commandCollection[1].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderStoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FolderStoreId";
            this._commandCollection[1].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._commandCollection[1].Parameters.Add(parameter);
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // No WHERE clause and no parameters: every row in the table is removed, whatever its
            // sender.
            this._commandCollection[2].CommandText = "DELETE FROM UserArchivedFolders";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3] = new global::System.Data.SQLite.SQLiteCommand();
            // Because of the inner join, mail whose folder has no Folders row is left out, and
            // COUNT(T1.EntryID) counts only mails with a non-null EntryID.
            this._commandCollection[3].Connection = this.Connection;
            // Rebuilds the table from the indexed mail: per folder and sender, how many mails are there
            // and when the last arrived. The Inbox and deferred folders are no archive folders. Run
            // DeleteAllQuery first, as this appends.
            this._commandCollection[3].CommandText = @"INSERT INTO UserArchivedFolders
                         (FolderEntryID, SenderEmailAddress, FolderStoreId, NumberOfEmails, FolderName, ReceivedTime)
SELECT        T1.FolderEntryId, T1.SenderEmailAddress, T1.FolderStoreId, COUNT(T1.EntryID) AS NumberOfEmails, T2.Name, MAX(T1.ReceivedTime) AS ReceivedTime
FROM            MailIndex AS T1 INNER JOIN
                         Folders AS T2 ON T1.FolderEntryId = T2.EntryID
WHERE        (T2.Name <> 'Inbox') AND (T2.IsDeffered = 0) AND (T1.SenderEmailAddress IS NOT NULL) AND (T1.FolderStoreId IS NOT NULL)
GROUP BY T1.FolderEntryId, T1.SenderEmailAddress, T1.FolderStoreId, T2.Name";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.UserArchivedFoldersDataTable GetUserArchiveFolderByMail(string SenderEmailAddress) {
            // The shared adapter's select command is switched before the argument check, so it
            // stays pointed at query 0 even when the method throws.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(SenderEmailAddress));
            }
            TorleRenDS.UserArchivedFoldersDataTable dataTable = new TorleRenDS.UserArchivedFoldersDataTable();
            // Fill opens a closed connection for the read and closes it again, and leaves an
            // already open connection open.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.UserArchivedFoldersDataTable GetUserSpecificArchiveInfo(string FolderEntryID, string FolderStoreId, string SenderEmailAddress) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((FolderEntryID == null)) {
                throw new global::System.ArgumentNullException("FolderEntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(FolderEntryID));
            }
            if ((FolderStoreId == null)) {
                throw new global::System.ArgumentNullException("FolderStoreId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = ((string)(FolderStoreId));
            }
            if ((SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[2])).Value = ((string)(SenderEmailAddress));
            }
            TorleRenDS.UserArchivedFoldersDataTable dataTable = new TorleRenDS.UserArchivedFoldersDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteAllQuery() {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[2];
            // The state before the call decides at the end whether this method closes the
            // connection.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // Open is tested as a flag, so any state without the Open bit causes an Open call
            // here.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Closes only a connection that this call opened; a caller that opens the
                // connection once can run DeleteAllQuery and then AggregateUserArchiveInfo on it
                // without reconnecting between them.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int AggregateUserArchiveInfo() {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[3];
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // On an exception the finally block still restores the connection state before the
                // error reaches the caller.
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
        public virtual int Insert(System.Nullable<decimal> NumberOfEmails, string FolderEntryID, string FolderName, string SenderEmailAddress, System.Nullable<System.DateTime> ReceivedTime, string FolderStoreId) {
            if ((FolderEntryID == null)) {
                throw new global::System.ArgumentNullException("FolderEntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(FolderEntryID));
            }
            if ((SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(SenderEmailAddress));
            }
            if ((FolderStoreId == null)) {
                throw new global::System.ArgumentNullException("FolderStoreId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(FolderStoreId));
            }
            // A null count becomes DBNull rather than zero, so readers of the table must handle
            // missing counts.
            if ((NumberOfEmails.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((decimal)(NumberOfEmails.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            if ((FolderName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(FolderName));
            }
            if ((ReceivedTime.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((System.DateTime)(ReceivedTime.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            // Same open-only-if-needed pattern as the other executing methods, applied to the
            // insert command's connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // Returns the rows affected by the single-row INSERT.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(System.Nullable<decimal> NumberOfEmails, string FolderEntryID, string FolderName, string SenderEmailAddress, System.Nullable<System.DateTime> ReceivedTime, string FolderStoreId, string Original_FolderEntryID, string Original_SenderEmailAddress, string Original_FolderStoreId) {
            if ((FolderEntryID == null)) {
                throw new global::System.ArgumentNullException("FolderEntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((string)(FolderEntryID));
            }
            if ((SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(SenderEmailAddress));
            }
            if ((FolderStoreId == null)) {
                throw new global::System.ArgumentNullException("FolderStoreId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(FolderStoreId));
            }
            if ((NumberOfEmails.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((decimal)(NumberOfEmails.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            if ((FolderName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(FolderName));
            }
            if ((ReceivedTime.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((System.DateTime)(ReceivedTime.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            // The original key parts are all required; a null among them throws instead of running
            // an update that could match no row.
            if ((Original_FolderEntryID == null)) {
                throw new global::System.ArgumentNullException("Original_FolderEntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((string)(Original_FolderEntryID));
            }
            if ((Original_SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("Original_SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((string)(Original_SenderEmailAddress));
            }
            if ((Original_FolderStoreId == null)) {
                throw new global::System.ArgumentNullException("Original_FolderStoreId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((string)(Original_FolderStoreId));
            }
            // Restores the connection's prior state after the update, even when ExecuteNonQuery
            // throws.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                // Returns how many rows matched the original key, so 0 means nothing was changed.
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
    }
}
