/*
 * Reads and maintains the Categories table in SQLite through a lazily built data adapter, one
 * shared connection and two select commands. GetData and GetCategoryById fill a new
 * CategoriesDataTable after placing one of the two selects into the adapter. Update(DataRow) lets
 * the adapter pick its insert, update or delete command from the row's state, while Delete and
 * Insert run those same commands directly with argument values bound by position. Update and
 * delete locate rows by the Name they had when loaded, not by CategoryId. Direct calls open the
 * connection only when it is closed and close it only if they opened it.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// Component that holds no rows of its own: each select returns a new table and each write
    /// returns a count of affected rows. Parameter values are written onto the adapter's shared
    /// command objects on each call.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class CategoriesTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Created on the first read of Adapter with insert, update and delete commands. GetData
        /// and GetCategoryById each set its SelectCommand before filling.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CategoriesTableAdapter() {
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
                // Assigned before Adapter is read, because reading it may run InitAdapter, which
                // takes this.Connection; commands built at that point then start on the new
                // connection.
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                // The delete and update commands are re-pointed along with the insert command, so
                // Update(DataRow) runs all three against the same connection.
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Both select commands move as well; reading CommandCollection creates them if
                // needed.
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
            // Builds the adapter, maps the default result name "Table" onto the Categories table
            // column by column, and creates the three write commands on the shared connection.
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Categories";
            tableMapping.ColumnMappings.Add("CategoryId", "CategoryId");
            tableMapping.ColumnMappings.Add("Name", "Name");
            tableMapping.ColumnMappings.Add("Color", "Color");
            tableMapping.ColumnMappings.Add("ShortcutKey", "ShortcutKey");
            tableMapping.ColumnMappings.Add("Importance", "Importance");
            this._adapter.TableMappings.Add(tableMapping);
            // Rows are deleted by Name, so every stored category with that name is removed;
            // CategoryId plays no part in finding the row.
            this._adapter.DeleteCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM [Categories] WHERE (([Name] = @Original_Name))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_Name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Name";
            // Original version: when Update(DataRow) processes a row marked deleted, the name
            // bound is the one it had when loaded, which is the only version a deleted row still
            // has.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            // Parameter order 0 to 4 matches the VALUES list and the indexes Insert uses.
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [Categories] ([CategoryId], [Name], [Color], [ShortcutKey], [Importance]) VALUES (@CategoryId, @Name, @Color, @ShortcutKey, @Importance)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CategoryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "CategoryId";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Name";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Color";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "Color";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ShortcutKey";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "ShortcutKey";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Importance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "Importance";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            // Updates every column, including CategoryId and Name themselves, of the row found by
            // its original name.
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE [Categories] SET [CategoryId] = @CategoryId, [Name] = @Name, [Color] = @Color, [ShortcutKey] = @ShortcutKey, [Importance] = @Importance WHERE (([Name] = @Original_Name))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CategoryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "CategoryId";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Name";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Color";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "Color";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ShortcutKey";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "ShortcutKey";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Importance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "Importance";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_Name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Name";
            // Binding the original Name is what lets renames work. A row loaded as Work and
            // renamed to Office runs SET Name = 'Office' with WHERE Name = 'Work', while @Name
            // carries the current value.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // Created but not opened; Fill and the direct write methods open it when needed.
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // Index 0 returns all categories and index 1 a single id; the select methods use these
            // fixed positions.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[2];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT [CategoryId], [Name], [Color], [ShortcutKey], [Importance] FROM [Categories]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Filtered by CategoryId, unlike the write commands, which match on Name.
            this._commandCollection[1].CommandText = @"SELECT [CategoryId], [Name], [Color], [ShortcutKey], [Importance] FROM [Categories] WHERE ([CategoryId] = @CategoryId)";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CategoryId";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "CategoryId";
            this._commandCollection[1].Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual TorleRenDS.CategoriesDataTable GetData() {
            // Swaps in the unfiltered select; the assignment persists until another select method
            // replaces it.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            TorleRenDS.CategoriesDataTable dataTable = new TorleRenDS.CategoriesDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.CategoriesDataTable GetCategoryById(string CategoryId) {
            // The filtered select is put in place before the null check. A null id throws
            // ArgumentNullException without querying, and an id that matches nothing returns an
            // empty table.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((CategoryId == null)) {
                throw new global::System.ArgumentNullException("CategoryId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(CategoryId));
            }
            TorleRenDS.CategoriesDataTable dataTable = new TorleRenDS.CategoriesDataTable();
            // Fill opens and closes the connection itself when it is closed, so this method has no
            // explicit connection handling.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // The row is wrapped in a one-element array and handed to the adapter, which picks the
            // command from its RowState. Added runs the insert, Modified the update and Deleted
            // the delete, while Unchanged rows are skipped with a result of 0. If an update or
            // delete affects no row, for example because no stored row has the original Name, the
            // adapter throws DBConcurrencyException. On success the row's changes are accepted.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(string Original_Name) {
            // A null name throws before anything runs.
            if ((Original_Name == null)) {
                throw new global::System.ArgumentNullException("Original_Name");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((string)(Original_Name));
            }
            // Runs the adapter's delete command directly: the connection is opened only if it is
            // closed, and closed in finally only if this method opened it.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                // Returns rows deleted. A name with no match gives 0 and, unlike Update(DataRow),
                // no exception.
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
        public virtual int Insert(string CategoryId, string Name, int Color, int ShortcutKey, int Importance) {
            // CategoryId and Name are required and throw when null. Color, ShortcutKey and
            // Importance are ints and are bound as given, 0 included.
            if ((CategoryId == null)) {
                throw new global::System.ArgumentNullException("CategoryId");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(CategoryId));
            }
            if ((Name == null)) {
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(Name));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((int)(Color));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((int)(ShortcutKey));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((int)(Importance));
            // Same connection handling as Delete, on the insert command's connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                // Returns 1 for a successful insert; database errors are thrown after the finally
                // block restores the connection state.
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
