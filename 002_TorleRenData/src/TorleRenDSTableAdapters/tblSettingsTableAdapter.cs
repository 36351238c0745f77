/*
 * Reads, adds and changes key/value rows in the SQLite table tblSettings. The connection comes
 * from the application's connection-string setting. It is shared by an adapter holding the insert
 * and update commands and by a one-command array holding the select, and each of these is built on
 * first access and then reused. GetData fills a new typed tblSettings table with every row, and
 * Insert adds one pair. Update rewrites the row found by an original key, which lets a caller
 * change a value and rename its key in one statement. Insert and Update open the connection only
 * when it is not open, and close it afterward only if it was closed before.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// A design-tool component whose public methods go through the lazily built adapter, connection
    /// and single select command.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class tblSettingsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Holds the table mapping plus the insert and update commands. GetData assigns its
        /// SelectCommand on every call.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// One slot: index 0 is the select used by GetData.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public tblSettingsTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            // The first read builds the adapter, which creates the connection through the
            // Connection property if needed.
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
            // _connection is set first so that lazy builds triggered below use the new connection.
            // Each adapter command is rebound by name, so a command added to InitAdapter needs its
            // own assignment here, or it keeps the old connection.
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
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
            // Maps the default result name "Table" to tblSettings, with SettingsKey and
            // SettingsValue mapped to columns of the same name, so Fill fills the typed table's
            // columns.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "tblSettings";
            tableMapping.ColumnMappings.Add("SettingsKey", "SettingsKey");
            tableMapping.ColumnMappings.Add("SettingsValue", "SettingsValue");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO [tblSettings] ([SettingsKey], [SettingsValue]) VALUES (@SettingsKey, @SettingsValue)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Insert fills these parameters by index (0 = SettingsKey, 1 = SettingsValue), so the
            // order of the Add calls matters.
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SettingsKey";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SettingsKey";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SettingsValue";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SettingsValue";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // The WHERE clause matches on the key as it was before the edit, so the SET may
            // replace the key itself. For example, @SettingsKey 'B', @SettingsValue 'x' and
            // @Original_SettingsKey 'A' turn the row keyed 'A' into key 'B' with value 'x'.
            this._adapter.UpdateCommand.CommandText = @"UPDATE [tblSettings] SET [SettingsKey] = @SettingsKey, [SettingsValue] = @SettingsValue WHERE (([SettingsKey] = @Original_SettingsKey))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SettingsKey";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SettingsKey";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SettingsValue";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SettingsValue";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            // SourceVersion Original makes row-based adapter updates use the key as loaded rather
            // than as edited. The Update method below sets Value directly, so there the key is
            // whatever the caller passes.
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_SettingsKey";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SettingsKey";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // Only the select exists; nothing in this adapter deletes settings.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[1];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Every setting is read, with no filter and no ordering.
            this._commandCollection[0].CommandText = "SELECT [SettingsKey], [SettingsValue] FROM [tblSettings]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual TorleRenDS.tblSettingsDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            TorleRenDS.tblSettingsDataTable dataTable = new TorleRenDS.tblSettingsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string SettingsKey, string SettingsValue) {
            if ((SettingsKey == null)) {
                throw new global::System.ArgumentNullException("SettingsKey");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(SettingsKey));
            }
            if ((SettingsValue == null)) {
                throw new global::System.ArgumentNullException("SettingsValue");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(SettingsValue));
            }
            // The connection is opened only if closed, and closed in the finally block only if it
            // was opened here, even when the insert throws.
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string SettingsKey, string SettingsValue, string Original_SettingsKey) {
            if ((SettingsKey == null)) {
                throw new global::System.ArgumentNullException("SettingsKey");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((string)(SettingsKey));
            }
            if ((SettingsValue == null)) {
                throw new global::System.ArgumentNullException("SettingsValue");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(SettingsValue));
            }
            if ((Original_SettingsKey == null)) {
                throw new global::System.ArgumentNullException("Original_SettingsKey");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(Original_SettingsKey));
            }
            // The update command uses the shared connection, so a connection opened here is closed
            // in the finally block, even if the UPDATE throws.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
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
