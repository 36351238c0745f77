/*
 * Reads and writes the SQLite CachedRecipients table for the typed dataset. The connection, the
 * data adapter with its table mapping and insert command, and an array of eleven query commands
 * are each built on first use; the adapter and the array take their connection from the Connection
 * property. Select methods point the adapter's SelectCommand at one array entry, bind its
 * parameters and fill a new CachedRecipientsDataTable. Update and insert methods bind parameters
 * by position, open the connection only if it is not open, execute, and close it again only if it
 * was closed before. Parameter values are stored on the shared command objects, so calls from
 * several threads use the same objects.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    /// <summary>
    /// The class holds no rows itself, only the connection and the commands. Each query method
    /// returns either a new table or a count of changed rows.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class CachedRecipientsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// The adapter's SelectCommand is reassigned by every select method, so it holds the
        /// command of the last query that ran.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// This stays null until Connection is first read or its setter assigns a connection.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// The commands are indexed by position, and each query method uses a fixed index.
        /// Inserting or reordering entries in InitCommandCollection therefore shifts the command
        /// that every method runs.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        /// <summary>
        /// The constructor builds nothing; the connection, adapter and commands are created by
        /// their properties on first read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CachedRecipientsTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected internal global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            // Reading this for the first time also creates the connection, because InitAdapter
            // reads Connection for the insert command.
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
                // On the first read a connection is built from the TorleRenConnectionString
                // setting, and later reads reuse it.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is set before Adapter and CommandCollection are touched, because their
                // first read builds them from Connection. This order makes a first-time build use
                // the new connection instead of creating one from the settings.
                this._connection = value;
                // The adapter itself only ever holds the insert command here; its SelectCommand is
                // always one of the array entries, so updating the array covers it.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                // Every command in the array moves to the new connection. The null check skips
                // empty slots, though InitCommandCollection fills all eleven.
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
                // The array is built once; later reads return the same command objects, carrying
                // whatever parameter values the last call left in them.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // The adapter gets a table mapping and an insert command only. No update or delete
            // command is set, so row changes go through the query methods below.
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // Fill names its first result set "Table", and mapping it to CachedRecipients with
            // same-named columns lets a plain SELECT fill the typed table.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "CachedRecipients";
            tableMapping.ColumnMappings.Add("ID", "ID");
            tableMapping.ColumnMappings.Add("RecipientInfo", "RecipientInfo");
            tableMapping.ColumnMappings.Add("FullName", "FullName");
            tableMapping.ColumnMappings.Add("MailAddress", "MailAddress");
            tableMapping.ColumnMappings.Add("Ignore", "Ignore");
            tableMapping.ColumnMappings.Add("MailImportance", "MailImportance");
            tableMapping.ColumnMappings.Add("CalendarImportance", "CalendarImportance");
            tableMapping.ColumnMappings.Add("Domain", "Domain");
            this._adapter.TableMappings.Add(tableMapping);
            // The insert lists all eight columns. Its parameters are added in the same order,
            // because Insert sets them by index 0 to 7.
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            // Reading Connection here creates the connection if this is its first use.
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [CachedRecipients] ([ID], [RecipientInfo], [FullName], [MailAddress], [Ignore], [MailImportance], [CalendarImportance], [Domain]) VALUES (@ID, @RecipientInfo, @FullName, @MailAddress, @Ignore, @MailImportance, @CalendarImportance, @Domain)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ID";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@RecipientInfo";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "RecipientInfo";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FullName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullName";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MailAddress";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Ignore";
            // Ignore is bound as a Boolean, and the queries below compare the stored value with 0
            // and 1.
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "Ignore";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MailImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "MailImportance";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CalendarImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "CalendarImportance";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Domain";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "Domain";
            this._adapter.InsertCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            // The connection is only configured here, not opened. Fill and the query methods open
            // it when they need it.
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The index map is: 0 all rows, 1 ignored rows, 2 by ID or address, 3 by full name, 4
            // clear every Ignore flag, 5 set Ignore by ID, 6 and 7 set mail or calendar importance
            // by address, 8 and 9 move every row from one importance value to another, and 10
            // rewrite a recipient's info.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[11];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            // The column order matches the table mapping and the insert, so every select returns
            // the full row shape that CachedRecipientsDataTable expects.
            this._commandCollection[0].CommandText = @"SELECT [ID], [RecipientInfo], [FullName], [MailAddress], [Ignore], [MailImportance], [CalendarImportance], [Domain] FROM [CachedRecipients]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Only rows whose Ignore flag is 1 are returned; GetIgnoredList runs this command.
            this._commandCollection[1].CommandText = @"SELECT [ID], [RecipientInfo], [FullName], [MailAddress], [Ignore], [MailImportance], [CalendarImportance], [Domain] FROM [CachedRecipients] WHERE ([Ignore] = 1)";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            // A null ID or address matches nothing, so either one alone finds the recipient.
            this._commandCollection[2].CommandText = @"SELECT [ID], [RecipientInfo], [FullName], [MailAddress], [Ignore], [MailImportance], [CalendarImportance], [Domain] FROM [CachedRecipients] WHERE ([ID] = @ID) OR ([MailAddress] = @MailAddress)";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@ID";
            parameter.DbType = global::System.Data.DbType.String;
            // SourceColumn is used only when parameters are filled from a DataRow, and the methods
            // here set Value directly.
            parameter.SourceColumn = "ID";
            this._commandCollection[2].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MailAddress";
            this._commandCollection[2].Parameters.Add(parameter);
            this._commandCollection[3] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[3].Connection = this.Connection;
            // This is an exact match on FullName. A null name is sent as DBNull, and = NULL is
            // never true in SQL, so it returns no rows.
            this._commandCollection[3].CommandText = @"SELECT [ID], [RecipientInfo], [FullName], [MailAddress], [Ignore], [MailImportance], [CalendarImportance], [Domain] FROM [CachedRecipients] WHERE ([FullName] = @FullName)";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FullName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullName";
            this._commandCollection[3].Parameters.Add(parameter);
            this._commandCollection[4] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[4].Connection = this.Connection;
            // This command has no parameters. Every row with Ignore = 1 is set to 0 in one
            // statement, and the result is how many rows were cleared.
            this._commandCollection[4].CommandText = "UPDATE [CachedRecipients] SET [Ignore] = 0 WHERE ([Ignore] = 1)";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[5] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[5].Connection = this.Connection;
            // The match is by ID only. A DBNull ID would match nothing, and UpdateIgnoreRecipient
            // refuses a null ID before this command runs.
            this._commandCollection[5].CommandText = "UPDATE [CachedRecipients] SET [Ignore] = @Ignore WHERE ([ID] = @Original_ID)";
            this._commandCollection[5].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Ignore";
            parameter.DbType = global::System.Data.DbType.Boolean;
            parameter.SourceColumn = "Ignore";
            this._commandCollection[5].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_ID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ID";
            // The Original row version is a DataRow binding setting. The method passes the ID as
            // an argument, so the argument value is what the WHERE compares.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[5].Parameters.Add(parameter);
            this._commandCollection[6] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[6].Connection = this.Connection;
            // The match is by MailAddress, so every row with that address gets the new mail
            // importance.
            this._commandCollection[6].CommandText = "UPDATE [CachedRecipients] SET [MailImportance] = @MailImportance WHERE ([MailAddress] = @Original_MailAddress)";
            this._commandCollection[6].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MailImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "MailImportance";
            this._commandCollection[6].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_MailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MailAddress";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[6].Parameters.Add(parameter);
            this._commandCollection[7] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[7].Connection = this.Connection;
            this._commandCollection[7].CommandText = @"UPDATE [CachedRecipients] SET [CalendarImportance] = @CalendarImportance WHERE ([MailAddress] = @Original_MailAddress)";
            this._commandCollection[7].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CalendarImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "CalendarImportance";
            this._commandCollection[7].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_MailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MailAddress";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[7].Parameters.Add(parameter);
            this._commandCollection[8] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[8].Connection = this.Connection;
            // Every row holding one importance value is changed to another. For example,
            // UpdateExistingMailImportanceQuery(5, 2) turns each MailImportance of 2 into 5 and
            // returns how many rows changed; rows with other values are untouched.
            this._commandCollection[8].CommandText = @"UPDATE [CachedRecipients] SET [MailImportance] = @MailImportance WHERE ([MailImportance] = @Original_MailImportance)";
            this._commandCollection[8].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MailImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "MailImportance";
            this._commandCollection[8].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_MailImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "MailImportance";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[8].Parameters.Add(parameter);
            this._commandCollection[9] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[9].Connection = this.Connection;
            // This is the calendar counterpart of command 8; it changes CalendarImportance only
            // and leaves mail importance as it is.
            this._commandCollection[9].CommandText = @"UPDATE [CachedRecipients] SET [CalendarImportance] = @CalendarImportance WHERE ([CalendarImportance] = @Original_CalendarImportance)";
            this._commandCollection[9].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CalendarImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "CalendarImportance";
            this._commandCollection[9].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_CalendarImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "CalendarImportance";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[9].Parameters.Add(parameter);
            this._commandCollection[10] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[10].Connection = this.Connection;
            // Matched like GetRecipient: by ID, or by address when the ID is null.
            this._commandCollection[10].CommandText = @"UPDATE [CachedRecipients] SET [RecipientInfo] = @RecipientInfo, [FullName] = @FullName, [MailImportance] = @MailImportance, [CalendarImportance] = @CalendarImportance WHERE ([ID] = @Original_ID) OR ([MailAddress] = @Original_MailAddress)";
            // Parameters 0 to 5 are added in the order UpdateRecipientInfo fills them: info, name,
            // both importances, then the ID and address used in the WHERE.
            this._commandCollection[10].CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@RecipientInfo";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "RecipientInfo";
            this._commandCollection[10].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@FullName";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "FullName";
            this._commandCollection[10].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@MailImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "MailImportance";
            this._commandCollection[10].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@CalendarImportance";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "CalendarImportance";
            this._commandCollection[10].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_ID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "ID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[10].Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_MailAddress";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "MailAddress";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[10].Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual TorleRenDS.CachedRecipientsDataTable GetData() {
            // The shared adapter's SelectCommand is switched to command 0 on each call. Fill opens
            // a closed connection and closes it again, so no explicit open is needed.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A new table is filled on each call, so tables returned to callers earlier are left
            // unchanged.
            TorleRenDS.CachedRecipientsDataTable dataTable = new TorleRenDS.CachedRecipientsDataTable();
            // Fill uses the table mapping from InitAdapter to place the result columns into the
            // typed table.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.CachedRecipientsDataTable GetIgnoredList() {
            // A new table with only the rows flagged Ignore = 1 is returned, and it is empty when
            // no row is flagged.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            TorleRenDS.CachedRecipientsDataTable dataTable = new TorleRenDS.CachedRecipientsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.CachedRecipientsDataTable GetRecipient(string ID, string MailAddress) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            // A null ID is sent as DBNull, so the ID clause matches no row and the lookup falls to
            // the address. GetRecipient in the dataset turns empty strings into null before
            // calling this method.
            if ((ID == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(ID));
            }
            // Parameters are set by index in the order InitCommandCollection added them: 0 is @ID
            // and 1 is @MailAddress. With both arguments null, the table comes back empty.
            if ((MailAddress == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = ((string)(MailAddress));
            }
            TorleRenDS.CachedRecipientsDataTable dataTable = new TorleRenDS.CachedRecipientsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual TorleRenDS.CachedRecipientsDataTable GetRecipientByName(string FullName) {
            // This follows the same pattern with command 3 and one parameter. The result can hold
            // several rows when names repeat, and the dataset's GetRecipientByName keeps the first
            // one.
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((FullName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((string)(FullName));
            }
            TorleRenDS.CachedRecipientsDataTable dataTable = new TorleRenDS.CachedRecipientsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int ResetIgnoreList() {
            // Command 4 runs directly instead of through the adapter. The open and close handling
            // below is the same in every non-query method of this class.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[4];
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // The bitwise test checks the Open flag, so a connection in any other state is opened
            // here before the command executes.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // The result is the number of rows whose flag was cleared, and 0 when no recipient
                // was ignored.
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // The connection is closed only if it was Closed on entry, and this happens even
                // when the command throws. A caller that opened it beforehand gets it back open,
                // so several calls can share one open connection.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateIgnoreRecipient(bool Ignore, string Original_ID) {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[5];
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((bool)(Ignore));
            // A null ID throws ArgumentNullException before the connection is opened.
            if ((Original_ID == null)) {
                throw new global::System.ArgumentNullException("Original_ID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((string)(Original_ID));
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // The result is the number of rows carrying that ID, and 0 when no recipient has
                // it.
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
        public virtual int UpdateUserMailImportance(int MailImportance, string Original_MailAddress) {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[6];
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((int)(MailImportance));
            // Unlike the ID update, a null address is allowed here. It is sent as DBNull, matches
            // no row, and the method returns 0.
            if ((Original_MailAddress == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((string)(Original_MailAddress));
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // The result is how many rows carried that address; all of them get the new value.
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
        public virtual int UpdateUserCalendarImportance(int CalendarImportance, string Original_MailAddress) {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[7];
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((int)(CalendarImportance));
            // This handles a null address the same way as the mail importance update, using
            // command 7 and CalendarImportance.
            if ((Original_MailAddress == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((string)(Original_MailAddress));
            }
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
        public virtual int UpdateExistingMailImportanceQuery(int MailImportance, int Original_MailImportance) {
            // MailImportance is the new value and Original_MailImportance is the value to replace;
            // both are ints, so both are always bound.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[8];
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((int)(MailImportance));
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((int)(Original_MailImportance));
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                // Example: with three rows at importance 2, the call (4, 2) returns 3, and a later
                // (4, 2) returns 0 because no row still holds 2.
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
        public virtual int UpdateExistingCalendarImportanceQuery(int CalendarImportance, int Original_CalendarImportance) {
            // This is the calendar counterpart of UpdateExistingMailImportanceQuery, using command
            // 9 and the same argument order.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[9];
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((int)(CalendarImportance));
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((int)(Original_CalendarImportance));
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
        public virtual int UpdateRecipientInfo(string RecipientInfo, string FullName, int MailImportance, int CalendarImportance, string Original_ID, string Original_MailAddress) {
            // PersistCachedRecipients calls this method and inserts the recipient when it returns
            // 0.
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[10];
            // A null RecipientInfo or FullName is written as NULL into the matched rows.
            if ((RecipientInfo == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((string)(RecipientInfo));
            }
            if ((FullName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[1])).Value = ((string)(FullName));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[2])).Value = ((int)(MailImportance));
            ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[3])).Value = ((int)(CalendarImportance));
            // A null Original_ID becomes DBNull, so the ID clause matches nothing and the row is
            // found by Original_MailAddress alone. For example, the call (info, name, 2, 1, null,
            // address) updates only rows holding that address.
            if ((Original_ID == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[4])).Value = ((string)(Original_ID));
            }
            // When both an ID and an address are given, any row matching either one is updated, so
            // the count can be greater than 1.
            if ((Original_MailAddress == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[5])).Value = ((string)(Original_MailAddress));
            }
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
        public virtual int Insert(string ID, string RecipientInfo, string FullName, string MailAddress, bool Ignore, int MailImportance, int CalendarImportance, string Domain) {
            // ID is the only argument that may not be null. This check throws before any parameter
            // or the connection is touched, so a recipient with no ID cannot be inserted through
            // this method.
            if ((ID == null)) {
                throw new global::System.ArgumentNullException("ID");
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(ID));
            }
            // The other string arguments become DBNull when null, which leaves those columns NULL
            // in the new row.
            if ((RecipientInfo == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(RecipientInfo));
            }
            if ((FullName == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(FullName));
            }
            if ((MailAddress == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(MailAddress));
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((bool)(Ignore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((int)(MailImportance));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((int)(CalendarImportance));
            if ((Domain == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((string)(Domain));
            }
            // The insert command belongs to the adapter rather than the command array, but it uses
            // the same handling: open if needed, and close only if it was closed.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // The result is 1 for the inserted row. A database error propagates to the caller
                // after the finally block has closed a connection that was closed on entry.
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
