/*
 * Reads and writes the SQLite table Folders. Each row is keyed by EntryID and carries a name,
 * description, path, type, store id, shared-folder data, a last index date and an IsDeffered flag.
 * Three select methods fill a new FoldersDataTable through the shared adapter, swapping its
 * SelectCommand before each Fill. The other methods bind parameters by index and run a single
 * command. They open the shared connection only if it is not already open, and close it afterwards
 * only if it started Closed. Insert, Update and Delete run the adapter's own commands, while the
 * select, count, delete-all and date-update queries come from a six-slot command array. All
 * commands share one connection, and assigning Connection pushes the new one into every command.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// These attributes only let design-time tools list the class and its data methods. They do not
    /// change the SQL.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class FoldersTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Unlike the DomainItems adapter, this one has a table mapping and delete, insert and
        /// update commands. Its SelectCommand is replaced by every select method.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// Created from the settings string on first read unless a caller assigns a connection
        /// first.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Slots are read by fixed index: 0 selects all, 1 counts by EntryID, 2 deletes all, 3
        /// selects deferred folders, 4 searches by name, and 5 updates LastIndexDate.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public FoldersTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            get {
                // Building the adapter also reads Connection, so the first Adapter access creates
                // the connection as well.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            get {
                // The connection is created here but never opened. Fill and the query methods open
                // it on demand.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // Assigned before Adapter and CommandCollection are read. If those are built here,
                // their init already sees the new connection, and the code after this line assigns
                // it to them again.
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection builds all six commands if they do not exist yet, so
                // the new connection reaches them too.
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
            // Maps the default result-set name "Table" to "Folders", with every column mapped to
            // the column of the same name. Renaming a column means changing both sides here.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Folders";
            tableMapping.ColumnMappings.Add("EntryID", "EntryID");
            tableMapping.ColumnMappings.Add("Name", "Name");
            tableMapping.ColumnMappings.Add("Description", "Description");
            tableMapping.ColumnMappings.Add("FullFolderPath", "FullFolderPath");
            tableMapping.ColumnMappings.Add("FolderType", "FolderType");
            tableMapping.ColumnMappings.Add("StoreId", "StoreId");
            tableMapping.ColumnMappings.Add("IsShared", "IsShared");
            tableMapping.ColumnMappings.Add("SharedFolderName", "SharedFolderName");
            tableMapping.ColumnMappings.Add("LastIndexDate", "LastIndexDate");
            tableMapping.ColumnMappings.Add("IsDeffered", "IsDeffered");
            this._adapter.TableMappings.Add(tableMapping);
            // The row to delete is found by EntryID alone, so no other column value has to match.
            this._adapter.DeleteCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM [Folders] WHERE (([EntryID] = @Original_EntryID))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            // SourceVersion matters only when the adapter fills this parameter from a DataRow.
            // Delete below sets the value directly.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            // Ten placeholders, added below in the same order. Insert fills them by index 0 to 9,
            // so the order of the adds must not change.
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [Folders] ([EntryID], [Name], [Description], [FullFolderPath], [FolderType], [StoreId], [IsShared], [SharedFolderName], [LastIndexDate], [IsDeffered]) VALUES (@EntryID, @Name, @Description, @FullFolderPath, @FolderType, @StoreId, @IsShared, @SharedFolderName, @LastIndexDate, @IsDeffered)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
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
            parameter.ParameterName = "@Description";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Description";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FullFolderPath";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullFolderPath";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderType";
            // Bound as Int16, matching the short that Insert and Update accept.
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.SourceColumn = "FolderType";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@StoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "StoreId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsShared";
            // IsShared and IsDeffered are bound as Boolean.
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsShared";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SharedFolderName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SharedFolderName";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@LastIndexDate";
            // LastIndexDate is bound as DateTime. A null from the caller becomes DBNull.
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "LastIndexDate";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsDeffered";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsDeffered";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // EntryID itself is in the SET list, so an update can change a folder's key. For
            // example, EntryID "B" with Original_EntryID "A" moves that row from key A to key B.
            this._adapter.UpdateCommand.CommandText = @"UPDATE [Folders] SET [EntryID] = @EntryID, [Name] = @Name, [Description] = @Description, [FullFolderPath] = @FullFolderPath, [FolderType] = @FolderType, [StoreId] = @StoreId, [IsShared] = @IsShared, [SharedFolderName] = @SharedFolderName, [LastIndexDate] = @LastIndexDate, [IsDeffered] = @IsDeffered WHERE (([EntryID] = @Original_EntryID))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Name";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Description";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Description";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FullFolderPath";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullFolderPath";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FolderType";
            parameter.DbType = global::System.Data.DbType.Int16;
            parameter.SourceColumn = "FolderType";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@StoreId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "StoreId";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsShared";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsShared";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SharedFolderName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SharedFolderName";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@LastIndexDate";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "LastIndexDate";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@IsDeffered";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "IsDeffered";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            // Added last, so it sits at index 10, after the ten new values at 0 to 9.
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            // Uses the same settings string as the other table adapters. It is not opened here.
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The size is fixed at six. Adding a query means enlarging the array and using the new
            // index in its method.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[6];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Every column and every row, in no set order.
            this._commandCollection[0].CommandText = @"SELECT [EntryID], [Name], [Description], [FullFolderPath], [FolderType], [StoreId], [IsShared], [SharedFolderName], [LastIndexDate], [IsDeffered] FROM [Folders]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // COUNT(*) returns zero rather than no row when the EntryID is absent.
            this._commandCollection[1].CommandText = "SELECT COUNT(*) FROM [Folders] WHERE ([EntryID] = @EntryID)";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._commandCollection[1].Parameters.Add(parameter);
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // Has no WHERE clause, so the whole table is emptied.
            this._commandCollection[2].CommandText = "DELETE FROM Folders";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[3].Connection = this.Connection;
            // Picks rows whose IsDeffered column equals 1.
            this._commandCollection[3].CommandText = @"SELECT [EntryID], [Name], [Description], [FullFolderPath], [FolderType], [StoreId], [IsShared], [SharedFolderName], [LastIndexDate], [IsDeffered] FROM [Folders] WHERE ([IsDeffered] = 1)";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[4] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[4].Connection = this.Connection;
            // Folders whose name contains the given text.
            this._commandCollection[4].CommandText = @"SELECT [EntryID], [Name], [Description], [FullFolderPath], [FolderType], [StoreId], [IsShared], [SharedFolderName], [LastIndexDate], [IsDeffered] FROM [Folders] WHERE ([Name] LIKE '%' || @Name || '%') ORDER BY [Name]";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Name";
            this._commandCollection[4].Parameters.Add(parameter);
            this._commandCollection[5] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[5].Connection = this.Connection;
            // Changes only LastIndexDate and leaves all other columns alone.
            this._commandCollection[5].CommandText = "UPDATE [Folders] SET [LastIndexDate] = @LastIndexDate WHERE ([EntryID] = @Original_EntryID)";
            this._commandCollection[5].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@LastIndexDate";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "LastIndexDate";
            this._commandCollection[5].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            // This is bound directly by UpdateFolderLastIndexDate as index 1. The Original version
            // setting has no effect there.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[5].Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual TorleRenDS.FoldersDataTable GetData() {
            // Replaces the shared SelectCommand. The adapter keeps pointing at whichever select
            // method ran last.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            TorleRenDS.FoldersDataTable dataTable = new TorleRenDS.FoldersDataTable();
            // Fill opens a closed connection and closes it again when done, so this method needs
            // no open/close code of its own.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual object CheckFolderExists(string EntryID) {
            // Returns a boxed count: zero when the folder is absent, and otherwise the number of
            // rows with that EntryID. A null EntryID throws before any database access.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[1];
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((string)(EntryID));
            }
            // A connection the caller opened stays open, and one that started Closed is closed
            // again in the finally block.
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
            // For this COUNT query the number passes through unchanged.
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.FoldersDataTable GetDefferedFolders() {
            // Returns a fresh table on each call. An empty table means no folder is marked
            // deferred.
            this.Adapter.SelectCommand = this.CommandCollection[3];
            TorleRenDS.FoldersDataTable dataTable = new TorleRenDS.FoldersDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.FoldersDataTable GetSearchedFolder(string Name) {
            // The parameter is set after SelectCommand is swapped, so it goes to the search
            // command in slot 4.
            this.Adapter.SelectCommand = this.CommandCollection[4];
            // A null Name is sent as DBNull, which makes the LIKE pattern NULL and returns an
            // empty table rather than every folder.
            if ((Name == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(Name));
            }
            // Rows arrive sorted by Name, as the query orders them.
            TorleRenDS.FoldersDataTable dataTable = new TorleRenDS.FoldersDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateFolderLastIndexDate(System.Nullable<System.DateTime> LastIndexDate, string Original_EntryID) {
            // Returns the number of rows changed, which is zero when no folder has that EntryID.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[5];
            // A null date is sent as DBNull, which clears the stored LastIndexDate.
            if ((LastIndexDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((System.DateTime)(LastIndexDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = global::System.DBNull.Value;
            }
            // This check runs after the date parameter is already bound. A null id throws with
            // that earlier value left on the command.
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
                // The count is returned before the finally block closes the connection.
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
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(string Original_EntryID) {
            // Runs the adapter's DeleteCommand directly. It returns one when the folder existed
            // and zero when it did not.
            if ((Original_EntryID == null)) {
                throw new global::System.ArgumentNullException("Original_EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((string)(Original_EntryID));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                // Only the EntryID match decides which row goes.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string EntryID, string Name, string Description, string FullFolderPath, System.Nullable<short> FolderType, string StoreId, System.Nullable<bool> IsShared, string SharedFolderName, System.Nullable<System.DateTime> LastIndexDate, bool IsDeffered) {
            // Only EntryID is required, and a null one throws at once. Every other reference or
            // nullable argument becomes DBNull when null.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(EntryID));
            }
            // Null strings are sent as DBNull, which stores NULL rather than an empty string.
            if ((Name == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(Name));
            }
            if ((Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(Description));
            }
            if ((FullFolderPath == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(FullFolderPath));
            }
            // Nullable value types are unwrapped when set and sent as DBNull when empty, like the
            // strings.
            if ((FolderType.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((short)(FolderType.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((StoreId == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((string)(StoreId));
            }
            if ((IsShared.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((bool)(IsShared.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((SharedFolderName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((string)(SharedFolderName));
            }
            if ((LastIndexDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((System.DateTime)(LastIndexDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((bool)(IsDeffered));
            // Runs the adapter's InsertCommand with the values just bound. It opens the connection
            // only if needed and closes it only if it started Closed.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // Returns the number of rows inserted. The method does not check for an existing
                // EntryID; CheckFolderExists counts matches for that.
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
        public virtual int Update(string EntryID, string Name, string Description, string FullFolderPath, System.Nullable<short> FolderType, string StoreId, System.Nullable<bool> IsShared, string SharedFolderName, System.Nullable<System.DateTime> LastIndexDate, bool IsDeffered, string Original_EntryID) {
            // Overwrites all ten columns of the row whose key is Original_EntryID. Nullable
            // arguments left null clear their columns, so a partial update must pass the current
            // values back in.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((string)(EntryID));
            }
            if ((Name == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(Name));
            }
            if ((Description == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(Description));
            }
            if ((FullFolderPath == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(FullFolderPath));
            }
            if ((FolderType.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((short)(FolderType.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            if ((StoreId == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((string)(StoreId));
            }
            if ((IsShared.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((bool)(IsShared.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            if ((SharedFolderName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((string)(SharedFolderName));
            }
            if ((LastIndexDate.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((System.DateTime)(LastIndexDate.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((bool)(IsDeffered));
            // Checked only after the other ten parameters are bound. A null here throws with those
            // values left on the command.
            if ((Original_EntryID == null)) {
                throw new global::System.ArgumentNullException("Original_EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((string)(Original_EntryID));
            }
            // Follows the same open/close pattern as the other methods, on the UpdateCommand's
            // connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                // Returns the number of rows changed, which is zero when no row has
                // Original_EntryID.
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
