/*
 * Reads and writes rows of an SQLite table named InboxMails, each holding a date, an email count
 * and a timestamp. The adapter and connection are both built lazily. Reading Adapter runs
 * InitAdapter, which reads Connection, which runs InitConnection with the connection string from
 * the application settings. InitAdapter prepares only an insert and an update command. Insert and
 * Update fill those commands' parameters by position, open the shared connection only when it is
 * not already open, run the command, and close the connection again only if it was closed
 * beforehand.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class InboxMailsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Stays null until Adapter is first read. Insert and Update index its commands' parameters
        /// by position, so their order here is part of the contract.
        /// </summary>
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        /// <summary>
        /// The insert and update commands share this connection. It stays null until Connection is
        /// read, unless a caller assigns one first.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InboxMailsTableAdapter() {
        }
        
        /// <summary>
        /// Builds the adapter on first access, so callers never see a null adapter. This also
        /// creates the default connection if none was assigned.
        /// </summary>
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
            // The field is assigned before Adapter is touched, and that order matters. If the
            // adapter does not exist yet, reading Adapter here runs InitAdapter, which already
            // picks up the new connection, so no settings-based connection is created. If the
            // adapter does exist, both commands are repointed.
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [InboxMails] ([dtDate], [iNumberOfEmails], [dtTimestamp]) VALUES (@dtDate, @iNumberOfEmails, @dtTimestamp)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@dtDate";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "dtDate";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@iNumberOfEmails";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "iNumberOfEmails";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@dtTimestamp";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "dtTimestamp";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            // The WHERE clause matches only on the stored date, so dtDate acts as the row key.
            // Every row whose dtDate equals the old value is rewritten. The date itself can
            // change, because the new value goes in @dtDate and the old one in @Original_dtDate.
            this._adapter.UpdateCommand.CommandText = @"UPDATE [InboxMails] SET [dtDate] = @dtDate, [iNumberOfEmails] = @iNumberOfEmails, [dtTimestamp] = @dtTimestamp WHERE (([dtDate] = @Original_dtDate))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@dtDate";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "dtDate";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@iNumberOfEmails";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.SourceColumn = "iNumberOfEmails";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@dtTimestamp";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "dtTimestamp";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_dtDate";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "dtDate";
            // This makes a row-driven update use the value from before the row was edited. A row
            // moved from day A to day B is still found under day A.
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // The connection is only created and configured here; it is opened later, by Insert or
            // Update, when needed.
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        /// <summary>
        /// Returns the count from ExecuteNonQuery. A single-row VALUES insert gives 1 when it
        /// succeeds. Nullable arguments without a value are written as SQL NULL.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(System.DateTime dtDate, System.Nullable<int> iNumberOfEmails, System.Nullable<System.DateTime> dtTimestamp) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((System.DateTime)(dtDate));
            // A missing count is stored as NULL, not 0, so readers can tell an unknown count from
            // zero mail.
            if ((iNumberOfEmails.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((int)(iNumberOfEmails.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            if ((dtTimestamp.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((System.DateTime)(dtTimestamp.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            // The state is captured before anything is opened, so the finally block can restore
            // it. If the caller opened the connection, it is neither reopened nor closed here. If
            // it was Closed, it is opened now and closed afterwards.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested with a mask rather than
            // by equality.
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // The close runs in finally, so a Closed connection is closed again even when
                // ExecuteNonQuery throws.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        /// <summary>
        /// Sets the new values and uses Original_dtDate to find the row. For example, Update(dayB,
        /// 5, null, dayA) moves the dayA row to dayB with count 5 and a NULL timestamp. The result
        /// is the number of rows matched. A result of 0 means no row had that date; no exception is
        /// raised.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(System.DateTime dtDate, System.Nullable<int> iNumberOfEmails, System.Nullable<System.DateTime> dtTimestamp, System.DateTime Original_dtDate) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((System.DateTime)(dtDate));
            if ((iNumberOfEmails.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((int)(iNumberOfEmails.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            if ((dtTimestamp.HasValue == true)) {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((System.DateTime)(dtTimestamp.Value));
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((System.DateTime)(Original_dtDate));
            // Uses the same open-only-if-needed and close-only-if-it-was-closed pattern as Insert,
            // so a caller can batch several calls on one open connection.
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
