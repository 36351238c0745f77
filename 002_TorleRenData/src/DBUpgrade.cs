/*
 * Sets up and fills the add-in's SQLite database, whose location comes from
 * PluginCustomConfiguration.ConnectionString. Constructing DBUpgrade runs a SQL script embedded in
 * the assembly against that database in one transaction. CopyDataFromMSCompact moves data from an
 * older SQL Server Compact (.sdf) file into SQLite, but only when that file exists. It reads five
 * tables into typed DataTables, then writes each non-empty table into SQLite on its own
 * connection. Two private methods check sqlite_master for an archive table and create it when
 * absent. Failures are written to the shared LogWriter and not rethrown, so callers never learn
 * whether a step succeeded.
 */
using System;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.IO;

namespace TorleRen.Data
{
    /// <summary>
    /// Holds no fields; every method builds its own connection from the configured connection
    /// strings, so no state carries over between calls.
    /// </summary>
    public class DBUpgrade
    {
        /// <summary>
        /// Because the constructor runs Initialize, creating an instance writes to the database at
        /// once. Any failure is only logged, so the object is still created if the schema step
        /// fails.
        /// </summary>
        public DBUpgrade()
        {
            Initialize();
        }

        /// <summary>
        /// Creates every table the add-in uses that the database does not hold yet (the schema
        /// shipped in this assembly), so a new, empty database file works on first use.
        /// </summary>
        private void Initialize()
        {
            SQLiteConnection Conn = null;
            try
            {
                // Start and end markers bracket the work, so an "End" entry missing from the log
                // shows the script did not complete.
                TorleRen.Utils.LogWriter.GetLogger().WriteInfo("Begin DBUpgrade Initialize");
                string strSQL;
                // The resource name must match the embedded file's namespace-qualified name. If it
                // does not, GetManifestResourceStream returns null, the StreamReader constructor
                // throws, and the error lands in the catch below without touching the database.
                using (StreamReader reader = new StreamReader(typeof(DBUpgrade).Assembly.GetManifestResourceStream("TorleRen.Data.Schema.sql")))
                {
                    strSQL = reader.ReadToEnd();
                }

                // Conn is declared outside the try so the finally block can close it even when
                // Open or the script throws.
                Conn = new SQLiteConnection(TorleRen.Utils.PluginCustomConfiguration.ConnectionString);
                Conn.Open();
                using (SQLiteTransaction tran = Conn.BeginTransaction())
                {
                    // The whole script goes out as a single command text; SQLite runs each
                    // statement in it in turn. If one fails, Commit is never reached and disposing
                    // the transaction rolls back the statements before it.
                    SQLiteCommand cmd = new SQLiteCommand(strSQL, Conn);
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                }
                TorleRen.Utils.LogWriter.GetLogger().WriteInfo("End DBUpgrade Initialize");
            }
            catch (Exception ex)
            {
                TorleRen.Utils.LogWriter.GetLogger().WriteError("DBUpgrade Initialize failed", ex);
            }
            finally
            {
                // The null check covers a failure before the connection was created, for example
                // when the resource stream is missing.
                if (Conn != null && Conn.State != System.Data.ConnectionState.Closed)
                    Conn.Close();
            }
        }
        
        /// <summary>
        /// Checks whether UserArchivedFolders exists and creates it if not. The connection is
        /// opened before the try, so a failure to open propagates to the caller instead of being
        /// logged.
        /// </summary>
        private void VerifyUserArchiveInfoExists()
        {
            SQLiteConnection Conn = new SQLiteConnection();
            Conn.ConnectionString = TorleRen.Utils.PluginCustomConfiguration.ConnectionString;

            // A freshly constructed connection is always Closed, so this check always opens it.
            if (Conn.State == System.Data.ConnectionState.Closed)
                Conn.Open();

            string strSQL;

            // sqlite_master has one row per schema object. COUNT gives 1 when a table with this
            // exact name exists and 0 otherwise, which decides whether to run the CREATE below.
            strSQL = "SELECT COUNT(name) AS Expr1 FROM sqlite_master WHERE (type = 'table' AND name = 'UserArchivedFolders')";

            SQLiteCommand cmd = new SQLiteCommand(strSQL, Conn);
            try
            {
                int intCount = 0;
                intCount = Convert.ToInt32(cmd.ExecuteScalar());

                if (intCount == 0)
                {
                    // The primary key spans FolderEntryID, SenderEmailAddress and FolderStoreId,
                    // so the same folder may appear once per sender and store. NumberOfEmails
                    // starts at 0 when omitted.
                    strSQL = @"CREATE TABLE UserArchivedFolders (FolderEntryID nvarchar(4000)  NOT NULL,SenderEmailAddress nvarchar(256) NOT NULL,FolderStoreId nvarchar(4000)  NOT NULL,NumberOfEmails numeric(19) DEFAULT 0,FolderName nvarchar(256) NULL,ReceivedTime datetime ,CONSTRAINT PK__UserArchivedFolders__00000000000001F5 PRIMARY KEY (FolderEntryID ,SenderEmailAddress, FolderStoreId ))";

                    cmd = new SQLiteCommand(strSQL, Conn);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SQLiteException exq)
            {
                // Both catch blocks log the same message, so the log does not show whether the
                // error came from SQLite or elsewhere.
                TorleRen.Utils.LogWriter.GetLogger().WriteError("VerifyArchiveInfoExists failed", exq);
            }
            catch (Exception ex)
            {
                TorleRen.Utils.LogWriter.GetLogger().WriteError("VerifyArchiveInfoExists failed", ex);
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Does the same check-then-create as VerifyUserArchiveInfoExists, but for
        /// SubjectArchiveFolders, which is keyed by Subject instead of sender address.
        /// </summary>
        private void VerifySubjectArchiveInfoExists()
        {
            SQLiteConnection Conn = new SQLiteConnection();
            Conn.ConnectionString = TorleRen.Utils.PluginCustomConfiguration.ConnectionString;

            if (Conn.State == System.Data.ConnectionState.Closed)
                Conn.Open();

            string strSQL;

            strSQL = "SELECT COUNT(name) AS Expr1 FROM sqlite_master WHERE (type = 'table' AND name = 'SubjectArchiveFolders')";

            SQLiteCommand cmd = new SQLiteCommand(strSQL, Conn);
            try
            {
                int intCount = 0;
                intCount = Convert.ToInt32(cmd.ExecuteScalar());

                if (intCount == 0)
                {
                    // Composite key FolderEntryID, Subject and FolderStoreId: a row such as ("F1",
                    // "Invoices", "S1") can exist only once.
                    strSQL = @"CREATE TABLE SubjectArchiveFolders (FolderEntryID nvarchar(4000)  NOT NULL,Subject nvarchar(256) NOT NULL,FolderStoreId nvarchar(4000)  NOT NULL,NumberOfEmails numeric(19) DEFAULT 0,FolderName nvarchar(256) NULL,ReceivedTime datetime ,CONSTRAINT PK_SubjectArchiveFolders PRIMARY KEY (FolderEntryID ,Subject, FolderStoreId ))";

                    cmd = new SQLiteCommand(strSQL, Conn);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SQLiteException exq)
            {
                TorleRen.Utils.LogWriter.GetLogger().WriteError("VerifySubjectArchiveInfoExists failed", exq);
            }
            catch (Exception ex)
            {
                TorleRen.Utils.LogWriter.GetLogger().WriteError("VerifySubjectArchiveInfoExists failed", ex);
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Copy order is Categories, InboxMails, deferred Folders, rules, then settings. Each block
        /// opens and closes its own SQLite connection, so a failure in one block does not stop the
        /// later blocks.
        /// </summary>
        public void CopyDataFromMSCompact()
        {
            try
            {
                var _curPath = TorleRen.Utils.PluginCustomConfiguration.ApplicationPath;

                // The path is built by plain concatenation, so ApplicationPath must already end
                // with a directory separator. If the .sdf file is absent, the method does nothing.
                if (File.Exists(_curPath + TorleRen.Utils.PluginCustomConfiguration._DBFileName + ".sdf"))
                {
                    SqlCeConnection compact_cn = null;

                    try
                    {
                        // The connection is never opened here: each Fill opens a closed connection
                        // itself and closes it again afterwards.
                        compact_cn = new SqlCeConnection(TorleRen.Utils.PluginCustomConfiguration.OldConnectionString);

                        SqlCeCommand CECom = new SqlCeCommand("SELECT * FROM TBLRULE", compact_cn);

                        SqlCeCommand CECom2 = new SqlCeCommand("SELECT * FROM tblSettings", compact_cn);

                        // Only folders flagged IsDeffered = 1 are read, so other folder rows from
                        // the old file are not migrated.
                        SqlCeCommand CECom3 = new SqlCeCommand("SELECT * FROM Folders WHERE (IsDeffered = 1)", compact_cn);

                        SqlCeCommand CECom4 = new SqlCeCommand("SELECT * FROM InboxMails", compact_cn);

                        SqlCeCommand CECom5 = new SqlCeCommand("SELECT * FROM Categories", compact_cn);

                        SqlCeDataAdapter CEAdapter = new SqlCeDataAdapter(CECom);
                        TorleRenDS.tblRuleDataTable ceTable = new TorleRenDS.tblRuleDataTable();

                        SqlCeDataAdapter CEAdapter3 = new SqlCeDataAdapter(CECom3);
                        TorleRenDS.FoldersDataTable ceTable3 = new TorleRenDS.FoldersDataTable();

                        SqlCeDataAdapter CEAdapter2 = new SqlCeDataAdapter(CECom2);
                        TorleRenDS.tblSettingsDataTable ceTable2 = new TorleRenDS.tblSettingsDataTable();

                        SqlCeDataAdapter CEAdapter4 = new SqlCeDataAdapter(CECom4);
                        TorleRenDS.InboxMailsDataTable ceTable4 = new TorleRenDS.InboxMailsDataTable();

                        SqlCeDataAdapter CEAdapter5 = new SqlCeDataAdapter(CECom5);
                        TorleRenDS.CategoriesDataTable ceTable5 = new TorleRenDS.CategoriesDataTable();

                        // Each Fill is wrapped and its error discarded, so a table missing from
                        // the old file leaves its DataTable empty. Its copy block below is then
                        // skipped by the row-count check.
                        try
                        {
                            CEAdapter.Fill(ceTable);
                        }
                        catch
                        { }

                        try
                        {
                            CEAdapter2.Fill(ceTable2);
                        }
                        catch
                        { }

                        try
                        {
                            CEAdapter3.Fill(ceTable3);
                        }
                        catch
                        { }

                        try
                        {
                            CEAdapter4.Fill(ceTable4);
                        }
                        catch
                        { }

                        try
                        {
                            CEAdapter5.Fill(ceTable5);
                        }
                        catch
                        { }

                        // This block runs only when at least one category row was read; the same
                        // pattern guards each table that follows.
                        if (ceTable5.Rows.Count > 0)
                        {
                            SQLiteConnection cn = null;

                            try
                            {
                                cn = new SQLiteConnection(TorleRen.Utils.PluginCustomConfiguration.ConnectionString);
                                cn.Open();

                                // Each row gets its own transaction. A row that fails, for example
                                // on a duplicate key, is logged and skipped while the rest still
                                // commit.
                                foreach (TorleRenDS.CategoriesRow dr in ceTable5.Rows)
                                {
                                    try
                                    {
                                        using (SQLiteTransaction tran = cn.BeginTransaction())
                                        {
                                            SQLiteCommand com = new SQLiteCommand("INSERT INTO Categories (Name, CategoryId,Color, ShortcutKey, Importance) VALUES (@name,@categoryId,@color,@shortcutKey,@importance)", cn);
                                            // Every category column is converted to a string
                                            // before insertion, whatever its type in the old
                                            // table.
                                            com.Parameters.AddWithValue("@name", Convert.ToString(dr.Name));
                                            com.Parameters.AddWithValue("@categoryId", Convert.ToString(dr.CategoryId));
                                            com.Parameters.AddWithValue("@color", Convert.ToString(dr.Color));
                                            com.Parameters.AddWithValue("@shortcutKey", Convert.ToString(dr.ShortcutKey));
                                            com.Parameters.AddWithValue("@importance", Convert.ToString(dr.Importance));
                                            com.ExecuteNonQuery();
                                            tran.Commit();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact Insert Category row failed", ex);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact Categories failed", ex);
                            }
                            finally
                            {
                                if (cn != null && cn.State != System.Data.ConnectionState.Closed)
                                    cn.Close();
                            }
                        }

                        if (ceTable4.Rows.Count > 0)
                        {
                            SQLiteConnection cn = null;

                            try
                            {
                                cn = new SQLiteConnection(TorleRen.Utils.PluginCustomConfiguration.ConnectionString);
                                cn.Open();

                                foreach (TorleRenDS.InboxMailsRow dr in ceTable4.Rows)
                                {
                                    try
                                    {
                                        using (SQLiteTransaction tran = cn.BeginTransaction())
                                        {
                                            // Unlike the category insert, these parameters keep
                                            // their typed values (dates and a count), so SQLite
                                            // stores them as dates and numbers rather than text.
                                            SQLiteCommand com = new SQLiteCommand("INSERT INTO InboxMails (dtDate, iNumberOfEmails,dtTimestamp) VALUES (@dtDate,@iNumberOfEmails,@tsDate)", cn);

                                            com.Parameters.AddWithValue("@dtDate", dr.dtDate);
                                            com.Parameters.AddWithValue("@iNumberOfEmails", dr.iNumberOfEmails);
                                            com.Parameters.AddWithValue("@tsDate", dr.dtTimestamp);

                                            com.ExecuteNonQuery();

                                            tran.Commit();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact Insert Inbox Mail row failed", ex);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact InboxMails failed", ex);
                            }
                            finally
                            {
                                if (cn != null && cn.State != System.Data.ConnectionState.Closed)
                                    cn.Close();
                            }
                        }

                        if (ceTable3.Rows.Count > 0)
                        {
                            SQLiteConnection cn = null;

                            try
                            {
                                cn = new SQLiteConnection(TorleRen.Utils.PluginCustomConfiguration.ConnectionString);
                                cn.Open();

                                foreach (TorleRenDS.FoldersRow dr in ceTable3.Rows)
                                {
                                    try
                                    {
                                        using (SQLiteTransaction tran = cn.BeginTransaction())
                                        {
                                            string description = string.Empty;

                                            // Description is read through the untyped indexer and
                                            // checked for DBNull, because the typed property
                                            // throws on a null column. A null description becomes
                                            // an empty string. A null in the other typed columns
                                            // throws from its property, and that row is logged and
                                            // skipped.
                                            if (!Convert.IsDBNull(dr["Description"]))
                                            {
                                                description = dr["Description"].ToString();
                                            }

                                            // This is a positional insert with ten values, so the
                                            // SQLite Folders table must have exactly these ten
                                            // columns in this order.
                                            SQLiteCommand com = new SQLiteCommand("INSERT INTO Folders VALUES (@entryId,@name,@description,@fullFolderPath,@folderType,@storeId,@isShared,@sharedFolderName,@lastIndexDate,@isDeffered)", cn);
                                            // The flags and LastIndexDate keep their types, so
                                            // IsDeffered = 1 and the date comparisons match.
                                            com.Parameters.AddWithValue("@entryId", Convert.ToString(dr.EntryID));
                                            com.Parameters.AddWithValue("@name", Convert.ToString(dr.Name));
                                            com.Parameters.AddWithValue("@description", description);
                                            com.Parameters.AddWithValue("@fullFolderPath", Convert.ToString(dr.FullFolderPath));
                                            com.Parameters.AddWithValue("@folderType", Convert.ToString(dr.FolderType));
                                            com.Parameters.AddWithValue("@storeId", Convert.ToString(dr.StoreId));
                                            com.Parameters.AddWithValue("@isShared", dr.IsShared);
                                            com.Parameters.AddWithValue("@sharedFolderName", Convert.ToString(dr.SharedFolderName));
                                            com.Parameters.AddWithValue("@lastIndexDate", dr.LastIndexDate);
                                            com.Parameters.AddWithValue("@isDeffered", dr.IsDeffered);
                                            com.ExecuteNonQuery();
                                            tran.Commit();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact Insert Differed Folder failed", ex);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact DifferedFolders failed", ex);
                            }
                            finally
                            {
                                if (cn != null && cn.State != System.Data.ConnectionState.Closed)
                                    cn.Close();
                            }
                        }

                        if (ceTable.Rows.Count > 0)
                        {
                            SQLiteConnection cn = null;

                            try
                            {
                                cn = new SQLiteConnection(TorleRen.Utils.PluginCustomConfiguration.ConnectionString);
                                cn.Open();

                                foreach (TorleRenDS.tblRuleRow dr in ceTable.Rows)
                                {
                                    try
                                    {
                                        using (SQLiteTransaction tran = cn.BeginTransaction())
                                        {
                                            // This is a positional insert of two values, so
                                            // TblRule's columns must be in the order name, then
                                            // content. A null name or content is stored as an
                                            // empty string.
                                            SQLiteCommand com = new SQLiteCommand("INSERT INTO TblRule VALUES (@name,@ruleContent)", cn);
                                            com.Parameters.AddWithValue("@name", dr.Name ?? string.Empty);
                                            com.Parameters.AddWithValue("@ruleContent", dr.RuleContent ?? string.Empty);
                                            com.ExecuteNonQuery();
                                            tran.Commit();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact InsertRule failed", ex);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact InsertRules failed", ex);
                            }
                            finally
                            {
                                if (cn != null && cn.State != System.Data.ConnectionState.Closed)
                                    cn.Close();
                            }
                        }

                        if (ceTable2.Rows.Count > 0)
                        {
                            SQLiteConnection cn = null;

                            try
                            {
                                cn = new SQLiteConnection(TorleRen.Utils.PluginCustomConfiguration.ConnectionString);
                                cn.Open();

                                // Settings are replaced rather than merged: existing rows are
                                // deleted and the old ones inserted in one transaction. If the
                                // DELETE throws, the outer catch logs it and the uncommitted
                                // transaction rolls back, leaving the current settings untouched.
                                using (SQLiteTransaction tran = cn.BeginTransaction())
                                {
                                    SQLiteCommand com = new SQLiteCommand("DELETE FROM tblSettings", cn);
                                    com.ExecuteNonQuery();

                                    foreach (TorleRenDS.tblSettingsRow dr in ceTable2.Rows)
                                    {
                                        // A failed setting insert is only logged, and the
                                        // transaction still commits. The result can be a settings
                                        // table missing that key, because the earlier DELETE
                                        // already removed it.
                                        try
                                        {
                                            SQLiteCommand com2 = new SQLiteCommand("INSERT INTO tblSettings VALUES (@settingsKey,@settingsValue)", cn);
                                            com2.Parameters.AddWithValue("@settingsKey", dr.SettingsKey ?? string.Empty);
                                            com2.Parameters.AddWithValue("@settingsValue", dr.SettingsValue ?? string.Empty);
                                            com2.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact InsertSetting failed", ex);
                                        }
                                    }

                                    tran.Commit();
                                }
                            }
                            catch (Exception ex)
                            {
                                TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact InsertSettings failed", ex);
                            }
                            finally
                            {
                                if (cn != null && cn.State != System.Data.ConnectionState.Closed)
                                    cn.Close();
                            }
                        }
                    }
                    finally
                    {
                        // Because Fill closes the connection it opened, this close only matters if
                        // the connection was left open some other way.
                        if (compact_cn != null && compact_cn.State != System.Data.ConnectionState.Closed)
                            compact_cn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer catch handles a failure in the file-existence check and anything
                // thrown outside the per-table handlers, such as building the SQL Server Compact
                // connection.
                TorleRen.Utils.LogWriter.GetLogger().WriteError("CopyDataFromMSCompact failed", ex);
            }
        }
    }
}
