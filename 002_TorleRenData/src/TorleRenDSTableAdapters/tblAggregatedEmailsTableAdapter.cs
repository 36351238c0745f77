/*
 * Reads and writes rows of the SQLite table tblAggregatedEmails and rebuilds that table from the
 * MailIndex, Recipients and CachedRecipients tables. A SQLiteDataAdapter, a SQLiteConnection and
 * an array of three query commands are each created on first access, and all of them share one
 * connection, which the Connection and Transaction setters push down to every command. Fill and
 * GetData run the plain SELECT. The Update overloads that take a table, data set or rows hand
 * pending row changes to the adapter's INSERT, UPDATE and DELETE commands, while Insert, Delete
 * and the value-based Update fill those same commands' parameters by position and run them
 * directly. DeleteAllQuery empties the table, and InsertAggregatedEmailsResults only appends, so
 * rows from an earlier run stay unless DeleteAllQuery runs first.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// Component that owns one adapter, one connection, an optional transaction and the query
    /// command array, and builds each of them lazily through its property getter rather than in the
    /// constructor.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class tblAggregatedEmailsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Null until the Adapter getter first calls InitAdapter; it then holds the table mapping
        /// and the DELETE, INSERT and UPDATE commands, while its SelectCommand is assigned again by
        /// Fill and GetData on each call.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// Null until the Connection getter first runs or the setter assigns it; every command
        /// built by InitAdapter and InitCommandCollection takes its connection from here.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Stays null unless the Transaction setter is used; the constructor does not set it.
        /// </summary>
        private global::System.Data.SQLite.SQLiteTransaction _transaction;
        
        /// <summary>
        /// Holds three commands at fixed indexes: 0 is the full SELECT, 1 deletes every row, 2
        /// rebuilds the aggregate; Fill, GetData, DeleteAllQuery and InsertAggregatedEmailsResults
        /// pick their command by these indexes.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        /// <summary>
        /// Read only by Fill; the constructor starts it at true.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public tblAggregatedEmailsTableAdapter() {
            // With this default a Fill replaces the table's rows instead of adding to them.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            // Reading this property is what triggers InitAdapter, and InitAdapter reads
            // Connection, so the first access can also create the connection from the settings
            // string.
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
            // Storing the field before touching Adapter or CommandCollection matters: if those are
            // still unbuilt, their init methods read Connection and so pick up the new value
            // instead of creating a connection from settings.
            set {
                this._connection = value;
                // Each adapter command is checked for null before being repointed; reading Adapter
                // here has already run InitAdapter if needed.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Repoints the SELECT, delete-all and aggregate-insert commands, skipping any null
                // entry.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteTransaction Transaction {
            // Returns null if the setter was never called.
            get {
                return this._transaction;
            }
            set {
                // Assigning a transaction forces both the command array and the adapter to be
                // built, then stamps the transaction on all of them.
                this._transaction = value;
                // The SELECT at index 0 gets the transaction here, and since Fill and GetData
                // install that same command object as SelectCommand, reads also join the
                // transaction.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                // The adapter's delete, insert and update commands receive the same transaction,
                // so table-based Update calls and the direct Insert, Delete and Update run inside
                // it too.
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::System.Data.SQLite.SQLiteCommand[] CommandCollection {
            get {
                // The array and its three commands are created together on the first read.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // Builds the adapter with one table mapping and three parameterised commands whose
            // parameter order is relied on by index in Delete, Insert and Update.
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            // DataAdapter.Fill names the first result set "Table", so this mapping sends it to the
            // tblAggregatedEmails DataTable.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "tblAggregatedEmails";
            // Column names map one to one; a column renamed on either side must be renamed here or
            // it will not be loaded or written.
            tableMapping.ColumnMappings.Add("NumberOfRecipients", "NumberOfRecipients");
            tableMapping.ColumnMappings.Add("EntryID", "EntryID");
            tableMapping.ColumnMappings.Add("SenderEmailAddress", "SenderEmailAddress");
            tableMapping.ColumnMappings.Add("FullName", "FullName");
            tableMapping.ColumnMappings.Add("SentOn", "SentOn");
            tableMapping.ColumnMappings.Add("ReceivedTime", "ReceivedTime");
            // The same mapping lets Update(dataSet) find the rows via the "tblAggregatedEmails"
            // table name.
            this._adapter.TableMappings.Add(tableMapping);
            // Deletes use optimistic concurrency: the WHERE clause matches a row only if every
            // column still equals the value read earlier, so a row changed in the database
            // meanwhile is not deleted and zero rows are affected, which the DataAdapter reports
            // as a concurrency error during a table-based Update.
            this._adapter.DeleteCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // For the nullable FullName and SentOn columns an equality test alone cannot match
            // NULL, so a flag parameter selects the IS NULL branch instead; for example, an
            // original FullName of NULL gives @IsNull_FullName = 1 and matches rows whose FullName
            // IS NULL.
            this._adapter.DeleteCommand.CommandText = "DELETE FROM [tblAggregatedEmails] WHERE (([NumberOfRecipients] = @Original_Number" +
                "OfRecipients) AND ([EntryID] = @Original_EntryID) AND ([SenderEmailAddress] = @" +
                "Original_SenderEmailAddress) AND ((@IsNull_FullName = 1 AND [FullName] IS NULL) " +
                "OR ([FullName] = @Original_FullName)) AND ((@IsNull_SentOn = 1 AND [SentOn] IS " +
                "NULL) OR ([SentOn] = @Original_SentOn)) AND ([ReceivedTime] = @Original_Receive" +
                "dTime))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameter order here is 0 NumberOfRecipients, 1 EntryID, 2 SenderEmailAddress, 3
            // IsNull_FullName, 4 FullName, 5 IsNull_SentOn, 6 SentOn, 7 ReceivedTime, and Delete
            // writes to them by these indexes.
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_NumberOfRecipients";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "NumberOfRecipients";
            // Original makes the adapter take the value the row had when loaded or last accepted,
            // not its edited value.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            // With SourceColumnNullMapping set, ADO.NET supplies 1 when the original FullName is
            // DBNull and 0 otherwise, which drives the IS NULL branch of the WHERE clause.
            parameter.ParameterName = "@IsNull_FullName";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "FullName";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_FullName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullName";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            // Same null-flag mechanism for SentOn, feeding the IS NULL branch for that column.
            parameter.ParameterName = "@IsNull_SentOn";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "SentOn";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            // Holds the SentOn compared when the flag is 0; with flag 1 its value is ignored by
            // the OR.
            parameter.ParameterName = "@Original_SentOn";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "SentOn";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            // Inserts take the current row values, since these parameters leave SourceVersion at
            // its default; their order 0 to 5 follows the column list and Insert fills them by
            // index.
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO [tblAggregatedEmails] ([NumberOfRecipients], [EntryID], [SenderEmailA" +
                "ddress], [FullName], [SentOn], [ReceivedTime]) VALUES (@NumberOfRecipients, @Ent" +
                "ryID, @SenderEmailAddress, @FullName, @SentOn, @ReceivedTime)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@NumberOfRecipients";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "NumberOfRecipients";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FullName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullName";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SentOn";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "SentOn";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            // Writes all six columns, including the ones used to find the row, and finds the row
            // with the same optimistic WHERE clause as the delete, so a concurrent change makes it
            // affect zero rows.
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE [tblAggregatedEmails] SET [NumberOfRecipients] = @NumberOfRecipients, [EntryID] = @EntryID, [SenderEmailAddress] = @SenderEmailAddress, [FullName] = @FullName, [SentOn] = @SentOn, [ReceivedTime] = @ReceivedTime WHERE (([NumberOfRecipients] = @Original_NumberOfRecipients) AND ([EntryID] = @Original_EntryID) AND ([SenderEmailAddress] = @Original_SenderEmailAddress) AND ((@IsNull_FullName = 1 AND [FullName] IS NULL) OR ([FullName] = @Original_FullName)) AND ((@IsNull_SentOn = 1 AND [SentOn] IS NULL) OR ([SentOn] = @Original_SentOn)) AND ([ReceivedTime] = @Original_ReceivedTime))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // Parameters 0 to 5 carry the new values in column order; 6 to 13 carry the originals
            // in the same order as the delete command's 0 to 7.
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@NumberOfRecipients";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "NumberOfRecipients";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FullName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullName";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@SentOn";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "SentOn";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            // The original-value block starts at index 6, and the value-based Update writes to
            // indexes 6 to 13.
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_NumberOfRecipients";
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.DbType = global::System.Data.DbType.Decimal;
            parameter.SourceColumn = "NumberOfRecipients";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_SenderEmailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "SenderEmailAddress";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            // Null flag for FullName on the update, computed from the row's original value as in
            // the delete.
            parameter.ParameterName = "@IsNull_FullName";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "FullName";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_FullName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullName";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            // Null flag for SentOn on the update, computed from the row's original value.
            parameter.ParameterName = "@IsNull_SentOn";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "SentOn";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            parameter.SourceColumnNullMapping = true;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_SentOn";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "SentOn";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_ReceivedTime";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "ReceivedTime";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // Only creates the connection object; it is opened later by the methods that run
            // commands.
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            // The connection string comes from application settings, so changing the database file
            // means changing that setting or assigning Connection.
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // Exactly three slots, matching the fixed indexes used by the query methods.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[3];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Selects the six columns by name in the same order the table mapping lists them.
            this._commandCollection[0].CommandText = "SELECT [NumberOfRecipients], [EntryID], [SenderEmailAddress], [FullName], [SentOn" +
                "], [ReceivedTime] FROM [tblAggregatedEmails]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Has no WHERE clause and no parameters, so it removes every row in the table.
            this._commandCollection[1].CommandText = "DELETE From tblAggregatedEmails";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // The inner joins drop any message with no row in Recipients or whose sender address
            // has no match in CachedRecipients. COUNT(T2.EntryID) counts joined recipient rows per
            // group: a message with 3 recipient rows and one matching cached sender yields one row
            // with 3, but two cached rows for that address with the same FullName double it to 6.
            // The insert has no column list, so the select's column order must match the table's
            // declared column order.
            this._commandCollection[2].CommandText = @"INSERT INTO tblAggregatedEmails
SELECT        COUNT(T2.EntryID) AS NumberOfRecipients, T1.EntryID, T1.SenderEmailAddress, T3.FullName, T1.SentOn, T1.ReceivedTime
FROM            MailIndex AS T1 INNER JOIN
                         Recipients AS T2 ON T1.EntryID = T2.ParentEntryId INNER JOIN
                         CachedRecipients AS T3 ON T1.SenderEmailAddress = T3.MailAddress
GROUP BY T1.EntryID, T1.SenderEmailAddress, T3.FullName, T1.SentOn, T1.ReceivedTime
ORDER BY NumberOfRecipients DESC";
            // The ORDER BY only sets insertion order; readers that need a sorted result must sort
            // themselves.
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(TorleRenDS.tblAggregatedEmailsDataTable dataTable) {
            // The select command is reassigned on every call, so it follows any connection or
            // transaction set on the command array.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With ClearBeforeFill false the existing rows are kept and the fetched rows are
            // loaded alongside them.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // DataAdapter.Fill opens a closed connection and closes it again afterwards; the
            // return value is the number of rows loaded.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual TorleRenDS.tblAggregatedEmailsDataTable GetData() {
            // Always fills a newly created table, so existing data elsewhere is never cleared or
            // merged.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            TorleRenDS.tblAggregatedEmailsDataTable dataTable = new TorleRenDS.tblAggregatedEmailsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(TorleRenDS.tblAggregatedEmailsDataTable dataTable) {
            // The adapter walks the rows by RowState, running InsertCommand for added rows,
            // UpdateCommand for modified rows and DeleteCommand for deleted rows, and returns how
            // many rows it saved.
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(TorleRenDS dataSet) {
            // Uses the table mapping's DataSetTable name to find the rows inside the data set.
            return this.Adapter.Update(dataSet, "tblAggregatedEmails");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            // Wraps the single row in an array so the same row-array path is used.
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Only the given rows are sent, whatever other pending changes their table holds.
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes one row identified by all its original column values, filling the delete
        /// command's parameters by index instead of taking them from a DataRow.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(decimal Original_NumberOfRecipients, string Original_EntryID, string Original_SenderEmailAddress, string Original_FullName, System.Nullable<System.DateTime> Original_SentOn, System.DateTime Original_ReceivedTime) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((decimal)(Original_NumberOfRecipients));
            // EntryID and SenderEmailAddress may not be null, and the ArgumentNullException is
            // thrown before the connection is touched.
            if ((Original_EntryID == null)) {
                throw new global::System.ArgumentNullException("Original_EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((string)(Original_EntryID));
            }
            if ((Original_SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("Original_SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((string)(Original_SenderEmailAddress));
            }
            // A null FullName sets the flag to 1 and the value to DBNull, so only rows whose
            // FullName IS NULL match; otherwise the flag is 0 and the name is compared for
            // equality.
            if ((Original_FullName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((string)(Original_FullName));
            }
            // The flag is the inverse of HasValue: a SentOn value gives flag 0 and an equality
            // test, no value gives flag 1 and an IS NULL match.
            if ((Original_SentOn.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((System.DateTime)(Original_SentOn.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((System.DateTime)(Original_ReceivedTime));
            // The prior state is kept so the finally block can restore it.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // Tests the Open bit of the state flags; a connection the caller already opened is
            // reused without reopening.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                // Returns the number of rows removed, 0 when no row matched every original value.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Closes only a connection this method opened, leaving a caller-opened connection
                // open for its further work.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Inserts one row from plain values, filling the insert command's six parameters by index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(decimal NumberOfRecipients, string EntryID, string SenderEmailAddress, string FullName, System.Nullable<System.DateTime> SentOn, System.DateTime ReceivedTime) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((decimal)(NumberOfRecipients));
            // EntryID and SenderEmailAddress are required; null throws before any SQL runs.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(EntryID));
            }
            if ((SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(SenderEmailAddress));
            }
            // A null FullName is stored as a database NULL.
            if ((FullName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(FullName));
            }
            // A SentOn without a value is stored as a database NULL; ReceivedTime is not nullable
            // here and is always written.
            if ((SentOn.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((System.DateTime)(SentOn.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((System.DateTime)(ReceivedTime));
            // Same open-if-needed, close-only-if-we-opened pattern as Delete.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // Returns the number of rows inserted.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Updates one row from plain values: new values go to parameters 0 to 5 and the values
        /// used to find the row go to 6 to 13.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(decimal NumberOfRecipients, string EntryID, string SenderEmailAddress, string FullName, System.Nullable<System.DateTime> SentOn, System.DateTime ReceivedTime, decimal Original_NumberOfRecipients, string Original_EntryID, string Original_SenderEmailAddress, string Original_FullName, System.Nullable<System.DateTime> Original_SentOn, System.DateTime Original_ReceivedTime) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((decimal)(NumberOfRecipients));
            // Null checks cover both the new and the original EntryID and SenderEmailAddress.
            if ((EntryID == null)) {
                throw new global::System.ArgumentNullException("EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(EntryID));
            }
            if ((SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(SenderEmailAddress));
            }
            // New null FullName and SentOn values are written as database NULLs.
            if ((FullName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(FullName));
            }
            if ((SentOn.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((System.DateTime)(SentOn.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((System.DateTime)(ReceivedTime));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((decimal)(Original_NumberOfRecipients));
            // The original-value parameters start at index 6, matching the order built in
            // InitAdapter.
            if ((Original_EntryID == null)) {
                throw new global::System.ArgumentNullException("Original_EntryID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((string)(Original_EntryID));
            }
            if ((Original_SenderEmailAddress == null)) {
                throw new global::System.ArgumentNullException("Original_SenderEmailAddress");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((string)(Original_SenderEmailAddress));
            }
            // A null original FullName sets flag index 9 to 1 so the WHERE clause matches a NULL
            // column; otherwise index 10 carries the name.
            if ((Original_FullName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((string)(Original_FullName));
            }
            // Same inverse flag logic for SentOn at indexes 11 and 12.
            if ((Original_SentOn.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(0));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((System.DateTime)(Original_SentOn.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((object)(1));
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((System.DateTime)(Original_ReceivedTime));
            // The connection handling matches Delete and Insert.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                // Returns the rows changed, 0 when no row still holds all the original values.
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Changes only FullName and SentOn: the other four columns are written back with their
        /// original values. For example, a row with 3 recipients gets NumberOfRecipients = 3 again
        /// while FullName takes the new name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string FullName, System.Nullable<System.DateTime> SentOn, decimal Original_NumberOfRecipients, string Original_EntryID, string Original_SenderEmailAddress, string Original_FullName, System.Nullable<System.DateTime> Original_SentOn, System.DateTime Original_ReceivedTime) {
            // Delegates to the twelve-argument Update, reusing each original key value as both the
            // new and the matching value.
            return this.Update(Original_NumberOfRecipients, Original_EntryID, Original_SenderEmailAddress, FullName, SentOn, Original_ReceivedTime, Original_NumberOfRecipients, Original_EntryID, Original_SenderEmailAddress, Original_FullName, Original_SentOn, Original_ReceivedTime);
        }
        
        /// <summary>
        /// Empties the table with the index 1 command and returns the number of rows deleted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteAllQuery() {
            // Uses the shared command, so any connection or transaction set earlier applies to it.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[1];
            // Remembers whether the connection was closed so it is closed again only in that case.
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
        public virtual int InsertAggregatedEmailsResults() {
            // Runs on the same shared connection and any transaction, so wrapping this and
            // DeleteAllQuery in one transaction makes the rebuild all-or-nothing.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[2];
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // Returns the number of aggregate rows inserted, 0 when the joins produce no
                // matches.
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Closes the connection only if it was closed before the call.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
    }
}
