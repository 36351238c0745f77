/*
 * Rebuilds and maintains tblAggregatedMeetings, a per-occurrence summary of calendar meetings in
 * the SQLite database, by running four fixed SQL commands directly rather than through a
 * DataTable. All four share one lazily created connection and one lazily built command array,
 * indexed 0 to 3 in the order delete, insert, reset, update. A rebuild clears the table with
 * DeleteAllQuery before InsertAggregateMeetingResults appends fresh rows, and the two ignore
 * methods then adjust the Ignore column. Each public method opens the shared connection only if it
 * is not already open and closes it only if it found it closed, so a caller that holds it open can
 * run several methods on one open connection.
 */
namespace TorleRen.Data.TorleRenDSTableAdapters {
    
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DataObjectAttribute(true)]
    [System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class tblAggregatedMeetingsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Created on the first read of Connection from the configured connection string, or
        /// replaced through the setter; every command in _commandCollection uses it.
        /// </summary>
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        /// <summary>
        /// Filled on the first read of CommandCollection; each public method picks its command by a
        /// fixed index, so reordering the array means changing those indices too.
        /// </summary>
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public tblAggregatedMeetingsTableAdapter() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // The new connection is stored first, so if the command array is not built yet,
            // InitCommandCollection (run by the CommandCollection getter) reads this value back
            // and every command still ends up on it.
            set {
                this._connection = value;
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
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::TorleRen.Data.Properties.Settings.Default.TorleRenConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // Slot order matters: DeleteAllQuery uses 0, InsertAggregateMeetingResults 1,
            // ResetIgnoredMeetings 2 and UpdateIgnoreStateForAppointment 3.
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[4];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "DELETE From tblAggregatedMeetings";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            // One row per meeting occurrence, with the number of its recipients as participants. The
            // counterpart of tblAggregatedEmailsTableAdapter.InsertAggregatedEmailsResults; run
            // DeleteAllQuery first, as this appends.
            this._commandCollection[1].CommandText = @"INSERT INTO tblAggregatedMeetings
                         (iNumberOfParticipants, Subject, IsRecurring, StartTime, Duration, EntryID, Ignore, BusyStatus)
SELECT        COUNT(T2.EntryID) AS iNumberOfParticipants, T1.Subject, T1.IsRecurring, T1.StartTime, T1.Duration, T1.EntryID, T1.Ignore, T1.BusyStatus
FROM            CalendarIndex AS T1 INNER JOIN
                         Recipients AS T2 ON T1.EntryID = T2.ParentEntryId AND T1.StartTime = T2.ParentStartTime
GROUP BY T1.EntryID, T1.StartTime, T1.Subject, T1.IsRecurring, T1.Duration, T1.Ignore, T1.BusyStatus";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[2] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[2].Connection = this.Connection;
            this._commandCollection[2].CommandText = "UPDATE [tblAggregatedMeetings] SET [Ignore] = 0 WHERE ([Ignore] = 1)";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[3].Connection = this.Connection;
            // Copies the ignore state already stored in CalendarIndex for the same occurrence.
            this._commandCollection[3].CommandText = @"UPDATE [tblAggregatedMeetings] SET [Ignore] = (SELECT [Ignore] FROM [CalendarIndex] WHERE ([CalendarIndex].[EntryID] = [tblAggregatedMeetings].[EntryID]) AND ([CalendarIndex].[StartTime] = [tblAggregatedMeetings].[StartTime])) WHERE ([EntryID] = @Original_EntryID)";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            // The only parameter; UpdateIgnoreStateForAppointment sets its value by position as
            // Parameters[0].
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@Original_EntryID";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "EntryID";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._commandCollection[3].Parameters.Add(parameter);
        }
        
        /// <summary>
        /// Removes every row of tblAggregatedMeetings and returns how many were deleted, which is 0
        /// on an empty table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteAllQuery() {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[0];
            // Remembering the prior state lets the finally block restore it: a connection the
            // caller opened stays open, and one opened here is closed even if ExecuteNonQuery
            // throws.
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
        /// Runs command 1 and returns the number of rows inserted. Grouping by EntryID and
        /// StartTime yields one row per occurrence: a recurring meeting stored in CalendarIndex as
        /// three occurrences, each joined to four Recipients rows, gives three rows with
        /// iNumberOfParticipants 4. The inner join drops any occurrence with no matching Recipients
        /// row, so that occurrence gets no aggregated row at all.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InsertAggregateMeetingResults() {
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
        
        /// <summary>
        /// Clears the ignore flag on the aggregated rows and returns how many rows changed. Only
        /// rows whose Ignore is exactly 1 are touched, so a row holding NULL or another value keeps
        /// it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int ResetIgnoredMeetings() {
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
        
        /// <summary>
        /// Re-reads Ignore from CalendarIndex for every aggregated row of one appointment and
        /// matches each row to its own occurrence by StartTime, so an EntryID with occurrences at
        /// 09:00 and 10:00 gets each occurrence's own CalendarIndex value. An occurrence missing
        /// from CalendarIndex gets NULL from the subquery. Returns the number of aggregated rows
        /// carrying that EntryID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateIgnoreStateForAppointment(string Original_EntryID) {
            global::System.Data.SQLite.SQLiteCommand command = this.CommandCollection[3];
            // A null id is sent as DBNull; a comparison with NULL is never true in SQL, so no row
            // matches and 0 is returned.
            if ((Original_EntryID == null)) {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.SQLite.SQLiteParameter)(command.Parameters[0])).Value = ((string)(Original_EntryID));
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
    }
}
