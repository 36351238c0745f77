/*
 * Builds the reporting data for a mail and calendar analysis add-in. Most public methods open
 * their own SQLite connection from PluginCustomConfiguration.ConnectionString, run one or more SQL
 * statements over the indexed mail, calendar, recipient, category and domain tables, and return a
 * DataTable, a list, a date or nothing. Date ranges are spliced into the SQL as text formatted
 * with Consts.UNIFIED_FORMAT, and the current account's address is spliced in through
 * AccountUserFilter. Many results pass through ConvertMinuteToHour or ConvertToOle before they are
 * returned, and the response-time trends trim outlying days with CalcStandardDeviation. Some
 * methods also write: OneOnOneMeetings and TopXLargestMeetings empty and refill scratch tables,
 * UpdateInboxCount stores the daily row that HowManyEmailsIHaveInMyInbox reads back, and
 * CalcutateKPI updates the KPI table.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Collections;
using System.ComponentModel;

using System.Collections.Generic;
using System.Windows.Forms;
using TorleRen.Client;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using Outlook = Microsoft.Office.Interop.Outlook;
using TorleRen.Common;

namespace TorleRen.Client.Logic
{
    /// <summary>
    /// Holds no instance state. Every query builds its own connection, command and adapter as
    /// locals, so the single object handed out by Instance() only serves as a shared access point
    /// for the methods below.
    /// </summary>
    public class TorleRenLogic
    {
        /// <summary>
        /// Backing field for Instance(). It stays null until the first call creates the object.
        /// </summary>
        private static TorleRenLogic m_TorleRenLogic = null;		 
        /// <summary>
        /// Private so that no caller can construct the class directly and every caller goes through
        /// Instance().
        /// </summary>
        private TorleRenLogic()
        {
        }
        
        /// <summary>
        /// return instance of the class
        /// </summary>
        public static TorleRenLogic Instance()
        {
            // Lazy creation: the first call allocates the object, and every later call returns
            // that same reference.
            if(m_TorleRenLogic == null)
            {
                m_TorleRenLogic = new TorleRenLogic();
            }
            return m_TorleRenLogic;
        }

        /// <summary>
        /// Sums meeting minutes into five buckets over the inclusive range and returns them as
        /// (MeetingType, Number) rows in hours. The first three buckets come from
        /// tblAggregatedMeetings and split by participant count: exactly 2, above
        /// LargeMeetingParticipant, and from 3 up to that threshold. With a threshold of 10, a 3-
        /// to 10-person meeting is counted as standard and an 11-person meeting as large. The last
        /// two buckets read CalendarIndex and are not subtracted from the first three.
        /// </summary>
        public DataTable HoursSpentInMeetings(DateTime dtFrom, DateTime dtTo)
        {
            // Declared outside the try so the finally block can still see it and close it if an
            // exception leaves it open.
            SQLiteConnection oConnection = null;
            try
            {
                // Constructing the connection does not open it; it is opened once, just before the
                // first scalar query.
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                object objRet = null;
                // The TYPES prefix makes the provider return the SUM as a REAL, and that is what
                // lets the (double) casts below succeed. StartTime is compared as text against the
                // formatted bounds, and both ends are inclusive.
                string SQLQuery ="TYPES REAL;" + @"SELECT SUM(Duration) AS Duration
                                FROM tblAggregatedMeetings
                                WHERE (iNumberOfParticipants = 2 AND Ignore = 0 AND
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"' ) ";

                // One command object serves all five scalar queries. Only CommandText changes
                // between runs, and all of them share the one open connection.
                SQLiteCommand cmdCommand = new SQLiteCommand(SQLQuery, oConnection);

                oConnection.Open();
                // ExecuteScalar returns the first column of the first row, which is the single SUM
                // value.
                objRet = cmdCommand.ExecuteScalar();

                double oneOnOneMeetings = 0;
                // SUM over no matching rows yields NULL, which arrives as DBNull. The bucket then
                // stays 0 instead of failing the cast.
                if (objRet != DBNull.Value)
                {
                    oneOnOneMeetings = (double)objRet;
                }

                // The participant count must be strictly above the configured threshold. A meeting
                // exactly at the threshold therefore falls into the standard bucket, not this one.
                SQLQuery = "TYPES REAL;" + @"SELECT SUM(Duration) AS Duration
                                FROM tblAggregatedMeetings
                                WHERE (iNumberOfParticipants > " + GlobalSettings.AnalysisOptions.LargeMeetingParticipant + @" AND 
                                Ignore = 0 AND
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"' ) ";

                // Reusing the command keeps the connection and its open state; only the SQL text
                // is swapped.
                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();

                double largeMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    largeMeetings = (double)objRet;
                }

                // The lower bound of 2 is exclusive and the threshold is inclusive. Together with
                // the two queries above, this leaves no gap and no overlap between the three
                // participant buckets.
                SQLQuery = "TYPES REAL;" + @"SELECT SUM(Duration) AS Duration
                                FROM tblAggregatedMeetings
                                WHERE (iNumberOfParticipants > 2  AND iNumberOfParticipants <= " + GlobalSettings.AnalysisOptions.LargeMeetingParticipant + @" AND
                                Ignore = 0 AND
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"' ) ";

                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();

                double smallMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    smallMeetings = (double)objRet;
                }

                // Reads CalendarIndex rather than the aggregated table and applies no participant
                // filter. All-day entries are excluded, and the total of BusyStatus 0 entries is
                // reported under the MEETING_TYPE_MANY_FREE label.
                SQLQuery = "TYPES REAL;" + @"SELECT SUM(Duration) AS Duration
                                FROM CalendarIndex
                                WHERE BusyStatus =  0 AND
                                AllDayEvent = 0 AND
                                Ignore = 0 AND
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"' ";

                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();

                double busyMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    busyMeetings = (double)objRet;
                }

                // Sums Sensitivity 2 entries in range, reported under MEETING_TYPE_MANY_PRIVATE.
                // These entries are not removed from the participant buckets above.
                SQLQuery = "TYPES REAL;" + @"SELECT SUM(Duration) AS Duration
                                FROM CalendarIndex
                                WHERE (Sensitivity =  2 AND
                                Ignore = 0 AND
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"' ) ";

                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();

                double PrivateMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    PrivateMeetings = (double)objRet;
                }

                // Closes the connection as soon as all five scalars are read. The state check in
                // the finally block then skips a second close.
                oConnection.Close();

                // Built in memory, so its schema is fixed here. The order of the Rows.Add calls
                // below sets the order of the result: one-on-one, large, standard, private, free.
                DataTable dt = new DataTable("tblMeetings");
                dt.Columns.Add("MeetingType", typeof(string));
                dt.Columns.Add("Number", typeof(double));

                dt.Rows.Add(new object[] { ResourceManager.GetString(ResourcesStrings.MEETING_TYPE_ONE_ON_ONE),  oneOnOneMeetings});
                dt.Rows.Add(new object[] { ResourceManager.GetString(ResourcesStrings.MEETING_TYPE_MANY_PARTICIPANTS),  largeMeetings});
                dt.Rows.Add(new object[] { ResourceManager.GetString(ResourcesStrings.MEETING_TYPE_MANY_STANDARD),  smallMeetings });
                dt.Rows.Add(new object[] { ResourceManager.GetString(ResourcesStrings.MEETING_TYPE_MANY_PRIVATE),  PrivateMeetings });
                dt.Rows.Add(new object[] { ResourceManager.GetString(ResourcesStrings.MEETING_TYPE_MANY_FREE),  busyMeetings});

                // The one-argument overload converts every numeric column, which here is only
                // Number. For example, 150 minutes becomes 2.5 and 100 minutes becomes 1.7 after
                // rounding to one decimal.
                return ConvertMinuteToHour(dt);
            }
            catch (Exception ex)
            {
                // Wraps the cause under a fixed message; the original error stays reachable
                // through InnerException.
                throw new Exception("Failed to load meetings data", ex);
            }
            finally
            {
                // Runs on success and on failure. Closing only when the state is Open avoids
                // acting on a connection that never opened or is already closed.
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Lists one-on-one meetings in range, each with the other person's name, cached user ID
        /// and address, summed per meeting and person and converted to hours. The OneOnOne table
        /// serves as scratch space: it is emptied, refilled from a join, and then grouped, all on
        /// one open connection.
        /// </summary>
        public DataTable OneOnOneMeetings(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                //delete the data from the one one one table
                string SQLQuery = "DELETE FROM OneOnOne";
                // The DELETE must run before the INSERT. Without it, rows left by the previous
                // call, possibly for another date range, would be summed into this result.
                SQLiteCommand cmdCommand = new SQLiteCommand(SQLQuery, oConnection);
                oConnection.Open();
                // The statement returns no rows; it is executed only for its effect on the table.
                cmdCommand.ExecuteScalar();

                // The joins yield one row per recipient. DISTINCT removes exact duplicates.
                // Because T3.Ignore = 0 is in the WHERE clause, a recipient with no
                // CachedRecipients match has NULL there and is dropped despite the LEFT join.
                SQLQuery = @"INSERT INTO OneOnOne
                                    SELECT distinct T1.EntryID as MeetingID, T1.Subject, T1.StartTime, T1.Duration, T2.Name,T3.ID as UserID,T2.Address AS EmailAddress
                                    FROM tblAggregatedMeetings AS T1 INNER JOIN
                                    Recipients AS T2 ON T1.EntryID = T2.ParentEntryId LEFT OUTER JOIN CachedRecipients T3 ON T2.Address = T3.MailAddress
                                    WHERE (T1.iNumberOfParticipants = 2) AND T1.Ignore = 0 AND StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + 
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + 
                                    @"'  AND T3.Ignore = 0
                                    ORDER BY T1.Subject";
                cmdCommand.CommandText = SQLQuery;
                // Runs the INSERT on the same open connection, so the SELECT that follows sees the
                // freshly written rows.
                cmdCommand.ExecuteScalar();

                // Expr1 counts the occurrences per meeting and person, and Duration totals their
                // minutes. The TYPES list matches the seven selected columns in order, so Duration
                // arrives as a double that ConvertMinuteToHour will convert.
                SQLQuery = "TYPES TEXT,TEXT,INT,REAL,TEXT,TEXT,TEXT;" + @"SELECT     MeetingID, Subject, COUNT(StartTime) AS Expr1, SUM(Duration) AS Duration, Name, UserID, EmailAddress
                             FROM         OneOnOne
                             GROUP BY MeetingID, Subject, UserID, EmailAddress, Name
                             ORDER BY Duration DESC";

                // The connection is already open here, so Fill uses it as it is, and the finally
                // block closes it.
                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Converts only Duration, to hours rounded to one decimal. The converted
                    // column is moved to the end of the table.
                    return ConvertMinuteToHour(ds.Tables[0], new string[] { "Duration" });
                }

                // Reached only if Fill produced no table at all. A query that matches nothing
                // still yields an empty table, which is returned above.
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load one on one meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the raw one-on-one rows that TopXOneOnOneMeetings groups: one row per meeting
        /// occurrence and recipient, with Duration still in minutes and the current account not yet
        /// filtered out. The connection is never opened explicitly; Fill opens it and closes it
        /// again itself.
        /// </summary>
        public DataTable TopOneOnOneMeetings(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

               
                // The TYPES list makes Duration a double, which ConvertMinuteToHour needs in order
                // to convert it after grouping. The ORDER BY here does not drive the grouping,
                // because the caller re-sorts the rows by Address.
                string SQLQuery = "TYPES TEXT,DATETIME,TEXT,TEXT,TEXT,TEXT,REAL;" + @"SELECT distinct T1.EntryID,T1.StartTime,T1.Subject, T2.Name,T3.ID as UserID,T2.Address,T1.Duration
                                    FROM tblAggregatedMeetings AS T1 INNER JOIN
                                    Recipients AS T2 ON T1.EntryID = T2.ParentEntryId LEFT OUTER JOIN CachedRecipients T3 ON T2.Address = T3.MailAddress
                                    WHERE (T1.iNumberOfParticipants = 2) AND T1.Ignore = 0 AND StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'  AND T3.Ignore = 0
                                    ORDER BY T3.ID";
               
                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                // The DataSet receives one table, named by the adapter, holding every matching
                // row.
                da.Fill(ds);                
                    return ds.Tables[0];
                    
               
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load one on one meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Groups one-on-one occurrences by the other person's address, counts them and sums their
        /// time, converts the totals to hours, and keeps the iNumberOfResults longest. The grouping
        /// runs in memory over rows sorted by Address, not in SQL.
        /// </summary>
        public DataTable TopXOneOnOneMeetings(DateTime dtFrom, DateTime dtTo, Int32 iNumberOfResults)
        {

            try
            {
                // Fetches the per-occurrence rows with Duration in minutes; a failure inside is
                // already wrapped once and is wrapped again by this method's catch.
                DataTable dt = TopOneOnOneMeetings(dtFrom, dtTo);
                //filter the account user
                DataView view = new DataView(dt, "Address" + " <> " + AccountUserFilter, "Address", DataViewRowState.Unchanged);
                // ToTable materialises the filtered, sorted view, so index positions below follow
                // the Address order.
                DataTable distinctValues = view.ToTable();

                // Clone copies only the schema. Removing the per-occurrence columns leaves Name,
                // UserID and Duration, and Number is added to hold the occurrence count.
                DataTable NewTable = distinctValues.Clone();
                NewTable.Columns.Remove("Address");
                NewTable.Columns.Remove("EntryID");
                NewTable.Columns.Remove("Subject");
                NewTable.Columns.Remove("StartTime");

                // The new Number column is int, which the (int) unboxing when incrementing relies
                // on.
                NewTable.Columns.Add(new DataColumn("Number", typeof(int)));

                // If no one-on-one rows remain for other people, the empty grouped table is
                // returned.
                if (distinctValues.Rows.Count == 0)
                    return NewTable;

                // Seeds the first group from the first sorted row. emailAddress holds the key of
                // the group currently being built.
                string emailAddress = distinctValues.Rows[0]["Address"].ToString();

                DataRow newRow = NewTable.NewRow();
                newRow["UserID"] = distinctValues.Rows[0]["UserID"].ToString();
                newRow["Name"] = distinctValues.Rows[0]["Name"];
                newRow["Duration"] = distinctValues.Rows[0]["Duration"];
                // Each group starts with a count of 1 for the row that opened it.
                newRow["Number"] = 1;
                NewTable.Rows.Add(newRow);
                if (distinctValues.Rows.Count == 1)
                    return NewTable;
                
                // h walks the sorted rows once. A row with the current group's address adds its
                // Duration and increments Number. A new address starts a fresh row and breaks out
                // to the outer loop. Trace: addresses a, a, b with durations 30, 30, 45 give a
                // with 60 and Number 2, and b with 45 and Number 1.
                int h = 1;
                for (int i = 0; i < distinctValues.Rows.Count; i++)
                {
                    while (h < distinctValues.Rows.Count)
                    {
                        string newAddress = distinctValues.Rows[h]["Address"].ToString();
                        if (emailAddress == newAddress)
                        {
                            newRow["Duration"] = Convert.ToDouble(newRow["Duration"]) + Convert.ToDouble(distinctValues.Rows[h]["Duration"]);
                            newRow["Number"] = (int)newRow["Number"] + 1;
                            h++;
                        }
                        else
                        {
                            // j keeps the index of the row that opens the new group. h is already
                            // advanced, so the next inner pass starts after it.
                            int j = h;
                            h++;
                            emailAddress = distinctValues.Rows[j]["Address"].ToString();
                            newRow = NewTable.NewRow();
                            newRow["UserID"] = distinctValues.Rows[j]["UserID"].ToString();
                            // Name is stored as text here, while the seed row copies the boxed
                            // value directly; both land in the cloned Name column.
                            newRow["Name"] = distinctValues.Rows[j]["Name"].ToString();
                            newRow["Duration"] = Convert.ToDouble(distinctValues.Rows[j]["Duration"]);
                            newRow["Number"] = 1;
                            NewTable.Rows.Add(newRow);
                            // Setting i to the new group's row and letting the for increment run
                            // makes i equal h. The outer condition then matches the inner one, so
                            // grouping continues until h reaches the end.
                            i = j;
                            break;
                        }
                    }
                }

                // Converts the summed minutes to hours. AcceptChanges then marks the rows
                // Unchanged; otherwise the Unchanged row-state filter in the next DataView would
                // skip these newly added rows.
                DataTable retval = ConvertMinuteToHour(NewTable, new string[] { "Duration" });
                retval.AcceptChanges();

                // Uses an empty filter and a descending sort on the hour totals. ToTable
                // materialises that order, so the trimming below removes the shortest totals.
                DataView view2 = new DataView(retval, "", "Duration" + " DESC", DataViewRowState.Unchanged);
                retval = view2.ToTable();
                // Only the iNumberOfResults longest are asked for.
                while (retval.Rows.Count > iNumberOfResults)
                {
                    // Removes rows from the end, which holds the smallest totals. A count of zero
                    // or less empties the table.
                    retval.Rows.RemoveAt(retval.Rows.Count - 1);
                }
                return retval;
             
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load top X one on one meetings data", ex);
            }
        }

        /// <summary>
        /// Totals recurring calendar entries per EntryID and organizer. Exper1 is the number of
        /// occurrences in range, and Duration is their summed minutes, converted to hours before
        /// returning. The INNER JOIN on MeetingOrganizer keeps only entries whose organizer has a
        /// CachedRecipients row with Ignore = 0.
        /// </summary>
        public DataTable RecurringMeetings(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                // Grouping by EntryID gathers all occurrences that share one entry ID into a
                // single row. Entries with a NULL subject are excluded, and results come out
                // longest first.
                string SQLQuery = "TYPES TEXT,TEXT,INT,REAL,TEXT,TEXT;" + @"SELECT     T1.EntryID, T1.Subject, COUNT(T1.StartTime) AS Exper1 , SUM(T1.Duration) AS Duration, T3.FullName AS Name, T3.ID AS UserID
                                    FROM         CalendarIndex AS T1 INNER JOIN
                                    CachedRecipients AS T3 ON T1.MeetingOrganizer = T3.MailAddress
                                    WHERE     (T1.IsRecurring = 1) AND (T1.Ignore = 0) AND (T1.Subject IS NOT NULL) AND 
                                    T1.StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + 
                                    @"' AND 
                                    T1.StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + 
                                    @"'  AND T3.Ignore=0 
                                    GROUP BY T1.EntryID, T1.Subject, T3.ID, T3.FullName
                                    Order By Duration DESC ";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // The Tables.Count check guards the index below; an empty result still arrives as
                // a table with no rows.
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ConvertMinuteToHour(ds.Tables[0], new string[] { "Duration" });
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load recurring meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Ranks organizers by how many recurring occurrences they have in range and returns at
        /// most iNumberOfResults rows of (Number, Name, UserID). The value is a count, not minutes,
        /// so it is not converted to hours.
        /// </summary>
        public DataTable TopXRecurringMeetings(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                // The caller's count is spliced in as the LIMIT text. SQLite treats a negative
                // LIMIT as no limit, and zero returns no rows.
                string SQLQuery = "TYPES INT,TEXT,TEXT;" + @"SELECT COUNT(T3.ID) AS Number, T3.FullName AS Name ,T3.ID as UserID
                                    FROM   CalendarIndex AS T2 LEFT OUTER JOIN CachedRecipients T3 ON T2.MeetingOrganizer = T3.MailAddress
                                    WHERE     (T2.IsRecurring = 1) AND
                                    (T2.Subject IS NOT NULL) AND
                                    T2.StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    T2.StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    T3.Ignore = 0 AND 
                                    T2.Ignore = 0 
                                    GROUP BY T3.FullName,T3.ID
                                    ORDER BY Number DESC 
                                    LIMIT (" + iNumberOfResults.ToString() + ")";


                // Fill opens the closed connection for the query and closes it again afterwards.
                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load top X recurring meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts meetings in range per organizer name and cached ID, most frequent first. With no
        /// TYPES prefix, the column types are whatever the provider infers. Organizers without a
        /// cache row with Ignore = 0 are removed by the WHERE clause even though the join is LEFT.
        /// </summary>
        public DataTable WhoSchedulesMyMeetings(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT     COUNT(MeetingOrganizer) AS NumberOfMeetings, FullName AS MeetingOrganizer, T2.ID
                                    FROM         CalendarIndex T1 LEFT OUTER JOIN CachedRecipients T2 ON T1.MeetingOrganizer = T2.MailAddress
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'   AND
                                    (Subject IS NOT NULL) AND
                                    T2.Ignore = 0 AND 
                                    T1.Ignore = 0
                                    GROUP BY FullName,T2.ID
                                    ORDER BY NumberOfMeetings DESC ";


                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                // The returned table has the columns NumberOfMeetings, MeetingOrganizer (the
                // cached full name) and ID.
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load who schedules my meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Performs the same count as WhoSchedulesMyMeetings, cut to iNumberOfResults rows, with
        /// the ID column named UserID.
        /// </summary>
        public DataTable TopXMeetingsSchedulers(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT COUNT(T1.MeetingOrganizer) AS NumberOfMeetings , T2.FullName AS MeetingOrganizer , T2.ID as UserID
                                    FROM CalendarIndex T1 LEFT OUTER JOIN CachedRecipients T2 ON T1.MeetingOrganizer = T2.MailAddress WHERE
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'   AND
                                    (Subject IS NOT NULL) AND
                                    T2.Ignore = 0 AND
                                    T1.Ignore = 0 
                                    GROUP BY T2.FullName,T2.ID
                                    ORDER BY NumberOfMeetings DESC 
                                    LIMIT (" + iNumberOfResults.ToString() + @")";


                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load the top X meetings schedulers data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Lists meetings with more than five participants, summed per EntryID and subject and
        /// converted to hours. The EXISTS clause keeps a meeting only if at least one of its
        /// recipients has a cached entry with Ignore = 0, without multiplying rows the way a join
        /// would.
        /// </summary>
        public DataTable LargeMeetings(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                // Expr1 counts the occurrences per meeting. The TYPES list makes Duration, the
                // second column, a REAL so the hour conversion applies to it.
                string SQLQuery = "TYPES TEXT,REAL,TEXT,INT;" + @"SELECT     Subject, SUM(Duration) AS Duration, EntryID AS ID, COUNT(StartTime) AS Expr1
                                    FROM         tblAggregatedMeetings AS T1
                                    WHERE     (iNumberOfParticipants > 5) AND (Ignore = 0) AND
                                    (StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + @"') AND 
                                    (StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"') AND 
                                    EXISTS
                                    (SELECT     NULL AS Expr1
                                     FROM          Recipients AS T2 LEFT OUTER JOIN
                                                   CachedRecipients AS T3 ON T2.Address = T3.MailAddress
                                     WHERE      (T1.EntryID = T2.ParentEntryId) AND (T3.Ignore = 0))
                                     GROUP BY EntryID, Subject
                                     ORDER BY Duration DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // After conversion, Duration moves to the last column, behind Subject, ID and
                    // Expr1.
                    return ConvertMinuteToHour(ds.Tables[0], new string[] { "Duration" });
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load large meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Ranks meetings with more participants than LargeMeetingParticipant by their total time
        /// in range and returns the top iNumberOfResults in hours. Like OneOnOneMeetings, it
        /// empties and refills a scratch table, here LargeMeetings, on one open connection before
        /// aggregating.
        /// </summary>
        public DataTable TopXLargestMeetings(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {

            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                //delete the data from the large meetings table
                string SQLQuery = "DELETE FROM LargeMeetings";
                // Clearing the table first keeps rows from an earlier call out of the sums.
                SQLiteCommand cmdCommand = new SQLiteCommand(SQLQuery, oConnection);
                oConnection.Open();
                cmdCommand.ExecuteScalar();

                // The join yields one row per recipient. DISTINCT over subject, duration, ID and
                // start time folds those back into one row per occurrence. Trace: a 60-minute
                // meeting held 3 times with 8 recipients gives 24 joined rows, 3 distinct rows, a
                // SUM of 180 and 3.0 hours.
                SQLQuery = @"INSERT INTO LargeMeetings
                                    SELECT DISTINCT  T1.Subject, T1.Duration ,T1.EntryID as MeetingID,T1.StartTime
                                    FROM tblAggregatedMeetings AS T1 INNER JOIN
                                    Recipients AS T2 ON T1.EntryID = T2.ParentEntryId AND T1.iNumberOfParticipants > " + GlobalSettings.AnalysisOptions.LargeMeetingParticipant + @" LEFT OUTER JOIN CachedRecipients T3 ON T2.Address = T3.MailAddress
                                    WHERE (T1.iNumberOfParticipants > " + GlobalSettings.AnalysisOptions.LargeMeetingParticipant + @") AND 
                                    T1.Ignore = 0 AND
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND T3.Ignore = 0 
                                    ORDER BY Duration DESC ";


                cmdCommand.CommandText = SQLQuery;
                // The INSERT must finish before the SELECT below, which reads only the scratch
                // table.
                cmdCommand.ExecuteScalar();

                // Sums the occurrences per meeting and keeps the longest iNumberOfResults.
                // Duration is typed REAL, so ConvertMinuteToHour will convert it.
                SQLQuery = "TYPES TEXT,REAL,TEXT;" + @"       SELECT Subject, SUM (Duration) AS Duration ,MeetingID
                                    FROM LargeMeetings 
                                    Group By MeetingID , Subject
                                    ORDER BY Duration DESC 
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ConvertMinuteToHour(ds.Tables[0], new string[] { "Duration" });
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load large meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts the mails sent from the current account per calendar day and returns (Date,
        /// Number) rows in date order.
        /// </summary>
        public DataTable HowManyEmailISend(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                // strftime('%s') turns the stored time into Unix seconds, and date(...,
                // 'unixepoch') turns that back into a YYYY-MM-DD string, so all timestamps on one
                // day share a group. TYPES then returns that string as a DateTime. Rows are
                // selected by SentOn but bucketed by the day of ReceivedTime.
                string SQLQuery = "TYPES DATETIME,INT;" + @"SELECT date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch') AS Date, COUNT(EntryID) AS Number
                                    FROM MailIndex
                                    WHERE SenderEmailAddress = " + AccountUserFilter +
                                   @" AND
                                    SentOn >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    SentOn <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch') ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // Days with no mail have no row at all; the series is sparse, not zero-filled.
                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts, per day, the mails sent to the current account by someone else. The Recipients
        /// join finds the account's address among each mail's recipients, and the sender must have
        /// a CachedRecipients row with Ignore = 0.
        /// </summary>
        public DataTable HowManyEmailIReceived(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,INT; " + @"SELECT  date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch')  AS Date, COUNT(T1.EntryID) AS Number
                                    FROM MailIndex T1 LEFT OUTER JOIN CachedRecipients T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    INNER JOIN Recipients T3 ON T1.EntryID = T3.ParentEntryID 
                                    WHERE SenderEmailAddress <> " + AccountUserFilter +
                                   @" AND
                                    T3.Address = " + AccountUserFilter +
                                   @" AND 
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND T2.Ignore = 0 
                                    GROUP BY date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch') ORDER BY Date";

                // A mail is counted once for every recipient row that matches the account's
                // address.
                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Performs the same per-day count as HowManyEmailIReceived, split further by
        /// ToEnumeration, with the Date column turned into OLE Automation numbers. Returns null
        /// instead of an empty table when nothing matches.
        /// </summary>
        public DataTable HowManyEmailIReceivedInToCCField(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                // TYPES makes Date come back as a DateTime for ConvertToOle to cast. Rows are
                // grouped per day and per ToEnumeration value.
                string SQLQuery = "TYPES DATETIME,INT,INT;" + @"SELECT  date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch')  AS Date, COUNT(T1.EntryID) AS Number,ToEnumeration
                                    FROM MailIndex T1 LEFT OUTER JOIN CachedRecipients T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    INNER JOIN Recipients T3 ON T1.EntryID = T3.ParentEntryID
                                    WHERE SenderEmailAddress <> " + AccountUserFilter +
                                   @" AND
                                    T3.Address = " + AccountUserFilter +
                                   @" AND 
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND T2.Ignore = 0 
                                    GROUP BY date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch'),ToEnumeration ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // The Rows.Count check matters here because ConvertToOle would otherwise return an
                // empty converted table instead of null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // ConvertToOle edits this table in place and moves Date to the last column,
                    // after Number and ToEnumeration.
                    return ConvertToOle(ds.Tables[0], "Date");
                }
                return null;

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts, per sender, the received mails in tblAggregatedEmails whose recipient count is
        /// strictly above ManyEmailParticipants; a mail exactly at the setting is not counted. The
        /// account's own mail is excluded, and senders need a cached row with Ignore = 0.
        /// </summary>
        public DataTable WhoSendsMeEmailsWithMoreThanXRecipients(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT T1.FullName, SenderEmailAddress, COUNT(EntryID) AS Number,T2.ID as UserID
                                    FROM tblAggregatedEmails T1 INNER JOIN CachedRecipients T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    NumberOfRecipients > " + GlobalSettings.AnalysisOptions.ManyEmailParticipants + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                   @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND T2.Ignore = 0
                                    GROUP BY T2.ID,T1.FullName, SenderEmailAddress
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                // Info log entries surround the Fill call.
                LogWriter.GetLogger().WriteInfo("Start");
                da.Fill(ds);
                LogWriter.GetLogger().WriteInfo("Start");
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults of the WhoSendsMeEmailsWithMoreThanXRecipients counts,
        /// with FullName output as Name. SenderEmailAddress is still part of the grouping though
        /// not selected, so one name with two addresses yields two rows.
        /// </summary>
        public DataTable TopXReceivedEmailsWithLotsOfParticipants(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT T1.FullName AS Name, COUNT(EntryID) AS Number , T2.ID AS UserID
                                    FROM tblAggregatedEmails T1 LEFT OUTER JOIN CachedRecipients T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    NumberOfRecipients > " + GlobalSettings.AnalysisOptions.ManyEmailParticipants + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                   @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND T2.Ignore = 0
                                    GROUP BY T1.FullName, SenderEmailAddress,T2.ID
                                    ORDER BY Number DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                LogWriter.GetLogger().WriteInfo("Start");
                da.Fill(ds);
                LogWriter.GetLogger().WriteInfo("End");
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts, per recipient name and recipient EntryID, the mails sent by the current account
        /// with more than ManyEmailParticipants recipients. Each such mail adds one to every
        /// recipient on it. No cache or Ignore filter applies, and T2.EntryID is returned under the
        /// name UserID.
        /// </summary>
        public DataTable ToWhomISendEmailsWithMoreThanXRecipients(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT  T2.Name, T2.EntryID AS UserID, COUNT(T2.EntryID) AS Number
                                    FROM  tblAggregatedEmails AS T1 INNER JOIN
                                    Recipients AS T2 ON T1.EntryID = T2.ParentEntryId
                                    WHERE SenderEmailAddress = " + AccountUserFilter + @" AND
                                    NumberOfRecipients > " + GlobalSettings.AnalysisOptions.ManyEmailParticipants + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                   @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY T2.Name, T2.EntryID
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                LogWriter.GetLogger().WriteInfo("Start");
                da.Fill(ds);
                LogWriter.GetLogger().WriteInfo("End");
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults of ToWhomISendEmailsWithMoreThanXRecipients, with the
        /// same columns and ordering.
        /// </summary>
        public DataTable TopXSentEmailsWithLotsOfParticipants(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT T2.Name, T2.EntryID AS UserID, COUNT(T2.EntryID) AS Number
                                    FROM  tblAggregatedEmails AS T1 INNER JOIN
                                    Recipients AS T2 ON T1.EntryID = T2.ParentEntryId
                                    WHERE SenderEmailAddress = " + AccountUserFilter + @" AND
                                    NumberOfRecipients > " + GlobalSettings.AnalysisOptions.ManyEmailParticipants + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                   @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY T2.Name, T2.EntryID
                                    ORDER BY Number DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                LogWriter.GetLogger().WriteInfo("Start");
                da.Fill(ds);
                LogWriter.GetLogger().WriteInfo("End");
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts received mail per sender over all of MailIndex, not only mail with many
        /// recipients, most frequent first. Senders without a cache row with Ignore = 0 are removed
        /// by the WHERE clause.
        /// </summary>
        public DataTable ReceivedEmailAnalysis(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT DISTINCT T2.FullName , COUNT(T1.EntryID) AS Number, T2.ID
                                    FROM  MailIndex AS T1 LEFT OUTER JOIN
                                    CachedRecipients AS T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    WHERE T1.SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                   @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"' AND T2.Ignore = 0
                                    GROUP BY T2.FullName,T2.ID
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults of the ReceivedEmailAnalysis counts, with columns named
        /// Name, Number and UserID.
        /// </summary>
        public DataTable TopXEmailsSender(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT T2.FullName AS Name, COUNT(T1.EntryID) AS Number,T2.ID AS UserID
                                    FROM MailIndex AS T1 LEFT OUTER JOIN CachedRecipients AS T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T2.Ignore = 0
                                    GROUP BY T2.FullName,T2.ID
                                    ORDER BY Number DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts the mails sent by the current account per recipient and keeps the top
        /// iNumberOfResults. The cache is matched on the recipient's EntryID against
        /// CachedRecipients.ID rather than on the address, and the Ignore = 0 condition drops
        /// recipients with no match.
        /// </summary>
        public DataTable TopXEmailRecipients(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT T2.Name,T2.EntryID AS UserID ,COUNT(T1.EntryID) AS Number
                                    FROM MailIndex AS T1 INNER JOIN Recipients AS T2 ON T1.EntryID = T2.ParentEntryID
                                    LEFT OUTER JOIN CachedRecipients AS T3 ON T2.EntryID = T3.ID
                                    WHERE T1.SenderEmailAddress = " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND T3.Ignore = 0
                                    GROUP BY T2.EntryID,T2.Name
                                    ORDER BY Number DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the full list behind TopXEmailRecipients, except that it groups by the cached
        /// T3.ID and returns that as ID, not the recipient EntryID.
        /// </summary>
        public DataTable SentEmailAnalysis(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT T2.Name, COUNT(T1.EntryID) AS Number, T3.ID
                                    FROM MailIndex AS T1 INNER JOIN Recipients AS T2 ON T1.EntryID = T2.ParentEntryID
                                    LEFT OUTER JOIN CachedRecipients AS T3 ON T2.EntryID = T3.ID
                                    WHERE T1.SenderEmailAddress = " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + 
                                    @"' AND T3.Ignore = 0
                                    GROUP BY T3.ID,T2.Name
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts calendar entries per day and category name; an entry with two categories counts
        /// once under each. Returns null when the range has no categorised entries.
        /// </summary>
        public DataTable MeetingTrendByCategories(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,INT,TEXT;" +  @"SELECT DISTINCT date(FLOOR(strftime('%s', T1.StartTime)), 'unixepoch') AS Date, COUNT(T1.EntryID) AS Number, T3.Name
                                    FROM   CalendarIndex AS T1 INNER JOIN
                                    tblMailItemsCategories AS T2 ON T1.EntryID = T2.MailItemId INNER JOIN
                                    Categories AS T3 ON T2.CatId = T3.CategoryId
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + 
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T1.Ignore = 0
                                    GROUP BY date(FLOOR(strftime('%s', T1.StartTime)), 'unixepoch'), T3.Name
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // The row check turns an empty result into null, which callers of this method must
                // handle.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns every row of Categories as (CategoryId, Name), with no filter and no ordering.
        /// </summary>
        public DataTable GetCategories()
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT CategoryId,Name From Categories";
                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load categories data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Collects every column name and passes them to the two-argument overload, which converts
        /// only the int, decimal and double columns. Text columns pass through untouched.
        /// </summary>
        public DataTable ConvertMinuteToHour(DataTable table)
        {
            string[] columns = new string[table.Columns.Count];
            for (int i = 0; i < columns.Length; i++)
            {
                // Names are copied into an array first because the overload removes and adds
                // columns on its copy while iterating.
                columns[i] = table.Columns[i].ColumnName;
            }
            return ConvertMinuteToHour(table, columns);
        }

        /// <summary>
        /// Returns a converted copy and leaves the caller's table unchanged. Each listed numeric
        /// column is replaced by a double holding minutes divided by 60, rounded to one decimal
        /// through a string round trip: 50 minutes gives 0.8333, formatted as "0.8" and parsed back
        /// as 0.8. Every listed name must exist in the table, because col is dereferenced without a
        /// check.
        /// </summary>
        public DataTable ConvertMinuteToHour(DataTable table, string[] columns)
        {
            // Copy duplicates both the schema and the rows, so all edits below touch only the
            // copy.
            DataTable dt = table.Copy();
            foreach (string column in columns)
            {
                // The type test reads the source table, whose schema still matches the copy for
                // this column.
                DataColumn col = table.Columns[column];
                if ((col.DataType == typeof(int)) || (col.DataType == typeof(decimal)) || (col.DataType == typeof(double)))
                {
                    // tmp is appended last. After the original column is removed it takes the
                    // original name, so each converted column ends up last, and the next listed
                    // column can reuse the name tmp.
                    dt.Columns.Add("tmp", typeof(double));
                    foreach (DataRow dr in dt.Rows)
                    {
                        double min = Convert.ToDouble(dr[col.ColumnName]);
                        dr[dt.Columns.Count - 1] = Convert.ToDouble((min / 60).ToString("n1"));
                    }
                    // Removing the original column before the rename avoids a clash between two
                    // columns with the same name.
                    dt.Columns.Remove(col.ColumnName);
                    dt.Columns[dt.Columns.Count - 1].ColumnName = col.ColumnName;
                }
            }
            return dt;
        }

        /// <summary>
        /// Replaces a DateTime column with a double holding its OLE Automation date, edits the
        /// table it is given, and returns that same table. Every cell must hold a DateTime because
        /// each one is cast; noon on a given day maps to that day's whole number plus 0.5.
        /// </summary>
        public DataTable ConvertToOle(DataTable table, string strColumn)
        {
            DateTime dts = DateTime.MinValue;
            // The name "temp" plus the column name keeps the new column distinct from the original
            // until the rename.
            table.Columns.Add("temp" + strColumn, typeof(double));
            foreach (DataRow dr in table.Rows)
            {
                // A DBNull cell fails this cast, and the exception propagates, since this method
                // has no catch.
                dts = (DateTime)dr[strColumn];
                dr[table.Columns.Count - 1] = dts.ToOADate();
            }
            table.Columns.Remove(strColumn);
            // Renaming the appended column back means callers still find it under strColumn,
            // though now in the last position.
            table.Columns[table.Columns.Count - 1].ColumnName = strColumn;
            return table;
        }

        /// <summary>
        /// Counts the received mails in range by the MailImportance stored for their sender.
        /// Senders marked 999 are reported as "Un Categorized" and senders marked 1 to 5 as
        /// "Categorized". Mail from senders with any other value, or with no cache row, appears in
        /// neither count. Returns two (Category, Number) rows, Categorized first.
        /// </summary>
        public DataTable LoadEmailCategoryCoverage(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT     COUNT(T1.EntryID) AS TotalSenders
                                    FROM         MailIndex AS T1 INNER JOIN
                                    CachedRecipients AS T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    WHERE     (T2.MailImportance = 999) AND 
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                        @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                     @"' ";

                SQLiteCommand cmdCommand = new SQLiteCommand(SQLQuery, oConnection);
                // Opened explicitly because both counts share this connection through one command
                // object.
                oConnection.Open();

                object objRet = cmdCommand.ExecuteScalar();
                int UnCategorizedSenders = 0;
                if (objRet != DBNull.Value)
                {
                    // COUNT never returns NULL; the provider returns it as Int64.
                    UnCategorizedSenders = Convert.ToInt32(objRet);
                }


                 // Uses the same command and open connection with new text. The range bounds are
                 // identical, so the two counts cover the same mails.
                 SQLQuery = @"SELECT     COUNT(T1.EntryID) AS TotalSenders
                                    FROM         MailIndex AS T1 INNER JOIN
                                    CachedRecipients AS T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    WHERE     (T2.MailImportance >= 1 AND T2.MailImportance <= 5) AND 
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                 @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                 @"' ";

                 cmdCommand.CommandText = SQLQuery;

                 objRet = cmdCommand.ExecuteScalar();
                 int Categorized = 0;
                 if (objRet != DBNull.Value)
                 {
                     Categorized = Convert.ToInt32(objRet);
                 }

                 // Built in memory, so the schema is fixed here and Number is an int.
                 DataTable dt = new DataTable();
                 dt.Columns.Add("Category", typeof(string));
                 dt.Columns.Add("Number", typeof(int));

                 // The English labels are literals here, not resource strings as in
                 // HoursSpentInMeetings.
                 dt.Rows.Add(new object[] { "Categorized", Categorized });
                 dt.Rows.Add(new object[] { "Un Categorized", UnCategorizedSenders });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails category coverage data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Meeting counterpart of LoadEmailCategoryCoverage: it classifies calendar entries by
        /// their organizer's CalendarImportance, 999 against 1 to 5. The row order is reversed,
        /// with the uncategorised count first, and the labels differ from the mail version.
        /// </summary>
        public DataTable LoadMeetingsCategoryCoverage(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT     COUNT(T1.EntryID) AS TotalSchedulers
                                    FROM         CalendarIndex AS T1 INNER JOIN
                                    CachedRecipients AS T2 ON T1.MeetingOrganizer = T2.MailAddress
                                    WHERE     (T2.CalendarImportance = 999) AND 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                        @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                        @"' ";

                SQLiteCommand cmdCommand = new SQLiteCommand(SQLQuery, oConnection);
                oConnection.Open();

                object objRet = cmdCommand.ExecuteScalar();
                int UnCategorizedSenders = 0;
                if (objRet != DBNull.Value)
                {
                    UnCategorizedSenders = Convert.ToInt32(objRet);
                }


                SQLQuery = @"SELECT     COUNT(T1.EntryID) AS TotalSchedulers
                             FROM         CalendarIndex AS T1 INNER JOIN
                             CachedRecipients AS T2 ON T1.MeetingOrganizer = T2.MailAddress
                             WHERE     (T2.CalendarImportance >= 1 AND T2.CalendarImportance <= 5) AND 
                             StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                @"' AND 
                             StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                @"' ";

                cmdCommand.CommandText = SQLQuery;

                // Reuses the open connection; the range bounds match the first count.
                objRet = cmdCommand.ExecuteScalar();
                int Categorized = 0;
                if (objRet != DBNull.Value)
                {
                    Categorized = Convert.ToInt32(objRet);
                }

                DataTable dt = new DataTable();
                dt.Columns.Add("Category", typeof(string));
                dt.Columns.Add("Number", typeof(int));

                // The row order differs from the mail version: uncategorised first, then
                // categorised.
                dt.Rows.Add(new object[] { "UnCategorizedMeetings", UnCategorizedSenders });
                dt.Rows.Add(new object[] { "CategorizedMeetings", Categorized });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load meetings category coverage data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Records today's total number of mails in folders named 'Inbox' as one row of InboxMails,
        /// which HowManyEmailsIHaveInMyInbox later reads. The count covers all indexed mail in
        /// those folders, with no date range.
        /// </summary>
        public void UpdateInboxCount()
        {
            SQLiteConnection oConnection = null;
            try
            {

                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);
                // DateTime.Today has no time part, so the date key is the same on every call
                // during one day.
                DateTime dt = DateTime.Today;
                string SQLQuery = @"SELECT     COUNT(T1.EntryID) AS Expr1
                                    FROM         MailIndex AS T1 INNER JOIN
                                    Folders AS T2 ON T1.FolderEntryId = T2.EntryID
                                    WHERE     T2.Name = 'Inbox' ";

                SQLiteCommand cmdCommand = new SQLiteCommand(SQLQuery, oConnection);
                oConnection.Open();
                // COUNT always yields a number, so the conversion below normally runs.
                object objRet = cmdCommand.ExecuteScalar();
                int InboxCount = 0;
                if (objRet != DBNull.Value)
                {
                    InboxCount = Convert.ToInt32(objRet);
                }

                // Deleting today's row before inserting keeps repeated calls on one day from
                // stacking up rows for that date.
                SQLQuery = @"DELETE FROM InboxMails
                             WHERE dtDate = '" + dt.ToString(Consts.UNIFIED_FORMAT) + @"'";

                cmdCommand.CommandText = SQLQuery;
                cmdCommand.ExecuteScalar();

                // The parameter is attached to the shared command before the INSERT that uses
                // @Date; the DELETE above used spliced text instead.
                cmdCommand.Parameters.Add("@Date", DbType.DateTime).Value = dt;

                // InboxCount is an int, so its ToString() splices in as a plain number literal.
                SQLQuery = @"INSERT INTO InboxMails
                             (dtDate, iNumberOfEmails)
                              VALUES     (@Date, " + InboxCount.ToString() + @" )";

                cmdCommand.CommandText = SQLQuery;
                cmdCommand.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to update number of emails in inbox", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Picks, from a sample of weeks over roughly the last two months, the week whose mail and
        /// meeting counts rank highest together, and returns that week's start date. Each sampled
        /// week is ranked separately by mail count and by meeting count, and the two ranks are
        /// added. The first week with the largest sum wins, and if every sum is 0, today is
        /// returned.
        /// </summary>
        public DateTime GetBestWeek()
        {
            SQLiteConnection oConnection = null;
            try
            {
                // DayOfWeek counts from Sunday as 0, so subtracting it lands on the Sunday on or
                // before today; on a Sunday, that is today itself.
                int day = (int)System.DateTime.Today.DayOfWeek;
                DateTime dtPrevMonday = System.DateTime.Today.AddDays(-day);
                // Starts two calendar months before that Sunday; the loop walks forward from here.
                DateTime dtPrevDate = dtPrevMonday.AddMonths(-2);// bring me data from 2 months previous. 

                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                //i want to bring data from the last two months.

                SQLiteCommand cmdCommand = new SQLiteCommand();
                // The command is bound once and its text replaced for each query in the loop.
                cmdCommand.Connection = oConnection;
                oConnection.Open();
                string SQLQuery = "";

                // entries and meetings map each sampled start date first to its count and later to
                // its rank. The two ArrayLists hold the raw counts for sorting, and weeksDates
                // keeps the sampled dates in order.
                Hashtable entries = new Hashtable();
                Hashtable meetings = new Hashtable();
                ArrayList entriesInt = new ArrayList();
                ArrayList meetingsInt = new ArrayList();
                ArrayList weeksDates = new ArrayList();
                object objRet = null;
                // Steps forward 14 days on each pass, so only every second week is sampled. Each
                // sample covers the 7 days after its start, with both bounds exclusive.
                while (dtPrevDate < dtPrevMonday)
                {
                    weeksDates.Add(dtPrevDate);
                    SQLQuery = @"SELECT COUNT(EntryID) AS Number
                                 FROM  MailIndex
                                 WHERE 
                                 ReceivedTime > '" + dtPrevDate.ToString(Consts.UNIFIED_FORMAT) +
                                 @"' AND
                                 ReceivedTime < '" + dtPrevDate.AddDays(7).ToString(Consts.UNIFIED_FORMAT) + @"'";

                    cmdCommand.CommandText = SQLQuery;
                    objRet = cmdCommand.ExecuteScalar();
                    // COUNT always returns a number, so both maps get an entry for every sampled
                    // date, which the later unboxing casts rely on.
                    if (objRet != DBNull.Value)
                    {
                        entries[dtPrevDate] = Convert.ToInt32(objRet);
                        entriesInt.Add(Convert.ToInt32(objRet));
                    }

                    // Meeting counts skip ignored entries, unlike the mail count above.
                    SQLQuery = @"SELECT COUNT(EntryID) AS Number
                                 FROM  CalendarIndex
                                 WHERE 
                                 Ignore = 0 AND
                                 StartTime  > '" + dtPrevDate.ToString(Consts.UNIFIED_FORMAT) +
                                 @"' AND
                                 StartTime  < '" + dtPrevDate.AddDays(7).ToString(Consts.UNIFIED_FORMAT) + @"'";

                    cmdCommand.CommandText = SQLQuery;
                    objRet = cmdCommand.ExecuteScalar();
                    if (objRet != DBNull.Value)
                    {
                        meetings[dtPrevDate] = Convert.ToInt32(objRet);
                        meetingsInt.Add(Convert.ToInt32(objRet));
                    }
                    dtPrevDate = dtPrevDate.AddDays(14);
                }
                // After sorting, a count's position in the list is its rank, with 0 for the
                // smallest.
                meetingsInt.Sort();
                entriesInt.Sort();
                foreach (DateTime date in weeksDates)
                {
                    // IndexOf returns the first match, so equal counts share the lower rank.
                    // Trace: meeting counts 5, 2 and 9 sort to 2, 5, 9 and get ranks 1, 0 and 2.
                    meetings[date] = meetingsInt.IndexOf((int)meetings[date]);
                    entries[date] = entriesInt.IndexOf((int)entries[date]);
                }

                // Because the comparison is strictly greater-than, a later week wins only with a
                // higher sum, and a sum of 0 never replaces the default of today.
                DateTime dtBest = System.DateTime.Today;
                int maxVal = 0;
                foreach (DateTime date in weeksDates)
                {
                    if ((int)meetings[date] + (int)entries[date] > maxVal)
                    {
                        maxVal = (int)meetings[date] + (int)entries[date];
                        dtBest = date;
                    }

                }
                return dtBest;

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to find best week for Demo", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Computes four KPI values over the last week or last month and writes each one into the
        /// matching column of the KPI table. Any period other than LastMonth is treated as last
        /// week. The range runs from seven days or one month before today up to today.
        /// </summary>
        public void CalcutateKPI(KPIPeriod period)
        {
            DateTime dtFrom;
            // Today at midnight is the upper bound for every query below.
            DateTime dtTo = System.DateTime.Today;
            string DBColumn = "";
            if (period == KPIPeriod.LastMonth)
            {
                dtFrom = System.DateTime.Today.AddMonths(-1);
                // Bracketed so the name can be spliced straight into the UPDATE statements as a
                // column identifier.
                DBColumn = "[LastMonth]";
            }
            else
            {
                dtFrom = System.DateTime.Today.AddDays(-7);
                DBColumn = "[LastWeek]";
            }

            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);
                // Opened up front because every query and update below shares this connection.
                oConnection.Open();
                object objRet = null;
                //get the quantity of meetings in busy status(blocked).
                string SQLQuery = @"SELECT     COUNT(T1.EntryID) AS NumberOfMeetings
                      FROM         CalendarIndex AS T1 INNER JOIN
                      Recipients AS T2 ON T1.EntryID = T2.ParentEntryId INNER JOIN
                      tblMailItemsCategories AS T3 ON T1.EntryID = T3.MailItemId INNER JOIN
                      Categories AS T4 ON T3.CatId = T4.CategoryId
                      WHERE     (T1.BusyStatus = 2) AND (T4.Importance >=3)AND
                      T1.Ignore = 0 AND
                      StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) + 
                      @"' AND 
                      StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                      @"'";

                // The count joins Recipients and categories, so each entry counts once per
                // recipient-and-category pair. The total below uses the same joins, which keeps
                // the ratio on the same footing.
                SQLiteCommand cmdCommand = new SQLiteCommand(SQLQuery, oConnection);
                objRet = cmdCommand.ExecuteScalar();
                int busyMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    busyMeetings = Convert.ToInt32(objRet);
                }
                //get the quantity of meetings.
                SQLQuery = @"SELECT     COUNT(T1.EntryID) AS NumberOfMeetings
                      FROM         CalendarIndex AS T1 INNER JOIN
                      Recipients AS T2 ON T1.EntryID = T2.ParentEntryId INNER JOIN
                      tblMailItemsCategories AS T3 ON T1.EntryID = T3.MailItemId INNER JOIN
                      Categories AS T4 ON T3.CatId = T4.CategoryId
                      WHERE     (T4.Importance >= 3)AND
                      T1.Ignore = 0 AND
                      StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                      @"' AND 
                      StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                      @"'";

                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();
                int numberOfMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    numberOfMeetings = Convert.ToInt32(objRet);
                }


                // Integer percentage of importance-3-or-higher entries that have BusyStatus 2,
                // truncated: 3 out of 8 gives 300 / 8 = 37. A zero denominator leaves it at 0.
                int bloclMeetingsPercent = 0;
                if (numberOfMeetings != 0)
                {
                    bloclMeetingsPercent = (busyMeetings * 100) / numberOfMeetings;
                }


                // Total minutes of BusyStatus 2 meetings with more than one participant. This is
                // the denominator for both time percentages below.
                SQLQuery = @" SELECT SUM(Duration) AS Duration
                                FROM tblAggregatedMeetings
                                WHERE (iNumberOfParticipants > 1 AND 
                                BusyStatus = 2 AND Ignore = 0 AND
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                 @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                 @"' ) ";

                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();
                // Convert.ToDecimal accepts whatever numeric type the untyped SUM returns.
                decimal busyTimeMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    busyTimeMeetings = Convert.ToDecimal(objRet);
                }

                // The numerator covers only meetings above the configured large-meeting threshold,
                // a subset of the total above.
                SQLQuery = @" SELECT SUM(Duration) AS Duration
                                FROM tblAggregatedMeetings
                                WHERE (iNumberOfParticipants > "+GlobalSettings.AnalysisOptions.LargeMeetingParticipant +@" AND 
                                BusyStatus = 2 AND Ignore = 0 AND
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                @"' ) ";

                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();
                decimal busyTimeLargeMeetings = 0;
                if (objRet != DBNull.Value)
                {
                    busyTimeLargeMeetings = Convert.ToDecimal(objRet);
                }

                // Decimal division, then truncation on the cast: 90 of 240 busy minutes gives
                // 37.5, stored as 37.
                int bloclLargeMeetingsPercent = 0;
                if (busyTimeMeetings != 0)
                {
                    bloclLargeMeetingsPercent = (int)((busyTimeLargeMeetings * 100) / busyTimeMeetings);
                }

                // Two-person BusyStatus 2 meetings, also a subset of the busy total.
                SQLQuery = @"SELECT SUM(Duration) AS Duration
                                FROM tblAggregatedMeetings
                                WHERE iNumberOfParticipants = 2 AND  
                                BusyStatus = 2 AND 
                                Ignore = 0 AND 
                                StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                @"' AND 
                                StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                @"'";

                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();
                decimal busyTimeOneOnOne = 0;
                if (objRet != DBNull.Value)
                {
                    busyTimeOneOnOne = Convert.ToDecimal(objRet);
                }

                // Share of busy multi-participant time spent in two-person meetings, computed the
                // same way as the large-meeting share.
                int bloclOneOnOLargeMeetingsPercent = 0;
                if (busyTimeMeetings != 0)
                {
                    bloclOneOnOLargeMeetingsPercent = (int)((busyTimeOneOnOne * 100) / busyTimeMeetings);
                }

                // Averages ResponseTime over received mails whose MailImportance row has
                // Importance 1. No account filter or ResponseTime > 0 filter applies here, unlike
                // in the trend methods.
                SQLQuery = @"SELECT     AVG(ResponseTime) AS AVG
                            FROM         MailIndex AS T1 INNER JOIN MailImportance T2 ON T1.EntryID = T2.MailID 
                            WHERE     (T2.Importance = 1) AND
                            ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                            @"' AND 
                            ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                            @"' ";


                cmdCommand.CommandText = SQLQuery;
                objRet = cmdCommand.ExecuteScalar();
                int responseTime = 0;
                if (objRet != DBNull.Value)
                {
                    // Convert.ToInt32 rounds a fractional average to the nearest whole number,
                    // sending halves to the even neighbour: 12.5 becomes 12 and 13.5 becomes 14.
                    responseTime = Convert.ToInt32(objRet);
                }

                //update the important emails response time
                SQLQuery = @"UPDATE    KPI
                          SET " + DBColumn + @" = " + responseTime.ToString() + @"
                          WHERE ID = " + ((int)KPI.AverageResponseTimeForImportantMails).ToString();

                // Each UPDATE targets the KPI row whose ID is the matching KPI enum value. The
                // response-time average goes to AverageResponseTimeForImportantMails.
                cmdCommand.CommandText = SQLQuery;
                cmdCommand.ExecuteScalar();

                //update the large meetings percent
                SQLQuery = @"UPDATE    KPI
                          SET " + DBColumn + @" = " + bloclLargeMeetingsPercent.ToString() + @"
                          WHERE ID = " + ((int)KPI.TimeISpendInLargeMeetings).ToString();

                // The large-meeting time share is written to the TimeISpendInLargeMeetings row.
                cmdCommand.CommandText = SQLQuery;
                cmdCommand.ExecuteScalar();

                //update the blocl meetings percent
                SQLQuery = @"UPDATE    KPI
                          SET " + DBColumn + @" = " + bloclMeetingsPercent.ToString()+ @"
                          WHERE ID = " + ((int)KPI.PercentOfNotImportantMeetingIAttended).ToString();

                // bloclMeetingsPercent, the busy share of important-category entries, is written
                // to the PercentOfNotImportantMeetingIAttended row.
                cmdCommand.CommandText = SQLQuery;
                cmdCommand.ExecuteScalar();

                //update the one on one meetings percent
                SQLQuery = @"UPDATE    KPI
                          SET " + DBColumn + @" = " + bloclOneOnOLargeMeetingsPercent.ToString() + @"
                          WHERE ID = " + ((int)KPI.TimeISpendInOneOnOneMeetings).ToString();

                // The one-on-one time share is written to the TimeISpendInOneOnOneMeetings row.
                cmdCommand.CommandText = SQLQuery;
                cmdCommand.ExecuteScalar();
                // Closes explicitly after the last write; the finally check then finds the
                // connection already closed.
                oConnection.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load KPI data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Reads back the daily inbox counts stored by UpdateInboxCount, in date order, as (Date,
        /// Number) with Date typed DATETIME.
        /// </summary>
        public DataTable HowManyEmailsIHaveInMyInbox(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,INT;" + @"SELECT dtDate AS Date, iNumberOfEmails AS Number
                                    FROM InboxMails
                                    WHERE 
                                    dtDate >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    dtDate <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load inbox emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the daily average response time, divided by 60 and rounded to two decimals, for
        /// Importance 1 mails sent by the current account with a positive ResponseTime, after
        /// dropping days far from the overall mean. Returns null when no days exist or none survive
        /// the filter.
        /// </summary>
        public DataTable ImportantEmailResponseTimeTrend(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"TYPES DATETIME,REAL;SELECT date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch') AS Date,  ROUND(AVG(T1.ResponseTime /60), 2) 
                                    AS Duration
                                    FROM         MailIndex T1 INNER JOIN MailImportance T2 ON T1.EntryID = T2.MailID
                                    WHERE     (ResponseTime > 0) AND (SenderEmailAddress = " + AccountUserFilter + @" ) AND (T2.Importance = 1) AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch')
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    double dAVG = 0;
                    // Column 1 is Duration; TYPES made it a REAL, which the (double) casts inside
                    // CalcStandardDeviation require.
                    double dStd = CalcStandardDeviation(ds.Tables[0], 1, out dAVG);

                    //In order to reject strange values we need to filter.
                    string strFilter = @"Duration  <= " + (dAVG + (2 * dStd)).ToString(new System.Globalization.CultureInfo("en-US")) + @" AND Duration  >= " + (dAVG - (AnalysisDetails.STDFilter * dStd)).ToString(new System.Globalization.CultureInfo("en-US"));

                    DataRow[] rows;
                    // The kept band runs from the mean minus STDFilter standard deviations up to
                    // the mean plus two. With a mean of 3.0 and a deviation of 1.0, the upper
                    // bound is 5.0. The en-US culture forces a "." decimal point, which the
                    // DataTable filter syntax expects whatever the user's locale.
                    rows = ds.Tables[0].Select(strFilter, "Date");

                    DataSet dsTemp = new DataSet();
                    // Merge copies the selected rows with their schema into a new table, so the
                    // result is separate from the queried DataSet.
                    dsTemp.Merge(rows);
                    if (dsTemp != null && dsTemp.Tables.Count > 0 && dsTemp.Tables[0].Rows.Count > 0)
                    {
                        return dsTemp.Tables[0];
                    }
                    // Every day fell outside the band.
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load response time data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the same outlier-trimmed daily trend as ImportantEmailResponseTimeTrend, over
        /// all mails sent by the current account with a positive ResponseTime, not only Importance
        /// 1.
        /// </summary>
        public DataTable EmailResponseTimeTrend(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"TYPES DATETIME,REAL;SELECT date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch') AS Date,  ROUND(AVG(ResponseTime / 60), 2) 
                                    AS Duration
                                    FROM         MailIndex
                                    WHERE     (ResponseTime > 0) AND (SenderEmailAddress = " + AccountUserFilter + @" ) AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch')
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    double dAVG = 0;
                    double dStd = CalcStandardDeviation(ds.Tables[0], 1, out dAVG);

                    //In order to reject strange values we need to filter.
                    string strFilter = @"Duration  <= " + (dAVG + (2 * dStd)).ToString(new System.Globalization.CultureInfo("en-US")) + @" AND Duration  >= " + (dAVG - (AnalysisDetails.STDFilter * dStd)).ToString(new System.Globalization.CultureInfo("en-US"));

                    DataRow[] rows;
                    // Select returns the surviving days, ordered by Date.
                    rows = ds.Tables[0].Select(strFilter, "Date");

                    DataSet dsTemp = new DataSet();
                    dsTemp.Merge(rows);
                    if (dsTemp != null && dsTemp.Tables.Count > 0 && dsTemp.Tables[0].Rows.Count > 0)
                    {
                        return dsTemp.Tables[0];
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load response time data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts mail not sent by the current account per category name, over the SentOn range,
        /// largest first; a mail in several categories counts under each.
        /// </summary>
        public DataTable CategoriesDistributionOfEmailIReceive(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT COUNT(T1.EntryID) AS Number, T3.Name
                                    FROM         MailIndex AS T1 INNER JOIN
                                    tblMailItemsCategories AS T2 ON T1.EntryID = T2.MailItemId INNER JOIN
                                    Categories AS T3 ON T2.CatId = T3.CategoryId
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    SentOn >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    SentOn <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY T3.Name
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load categories emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts non-ignored calendar entries per category name in the StartTime range, largest
        /// first.
        /// </summary>
        public DataTable CategoriesDistributionOfMeetingsIHave(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT COUNT(T1.EntryID) AS Number, T3.Name
                                    FROM  CalendarIndex  AS T1 INNER JOIN
                                    tblMailItemsCategories AS T2 ON T1.EntryID = T2.MailItemId INNER JOIN
                                    Categories AS T3 ON T2.CatId = T3.CategoryId
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T1.Ignore = 0
                                    GROUP BY T3.Name
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load categories meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns per-day, per-category counts of received mail from other senders, bucketed by
        /// the day of ReceivedTime. An empty result comes back as an empty table, not null.
        /// </summary>
        public DataTable RecivedEmailTrendByCategories(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,INT,TEXT;" + @"SELECT date(FLOOR(strftime('%s', T1.ReceivedTime)), 'unixepoch') AS Date, COUNT(T1.EntryID) AS Number, T3.Name
                                    FROM   MailIndex AS T1 INNER JOIN
                                    tblMailItemsCategories AS T2 ON T1.EntryID = T2.MailItemId INNER JOIN
                                    Categories AS T3 ON T2.CatId = T3.CategoryId
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY date(FLOOR(strftime('%s', T1.ReceivedTime)), 'unixepoch'), T3.Name
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load email data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        #region UI methods

        public DataTable EmailResponseTimeTrendByDomain(DateTime dtFrom, DateTime dtTo, string strDomain)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"TYPES DATETIME,REAL;SELECT date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch') AS Date,  ROUND(AVG(ResponseTime /60), 2) 
                                    AS Duration
                                    FROM         MailIndex T1 INNER JOIN DomainItems T2 ON T1.EntryID = T2.EntryID
                                    WHERE     T2.Domain = @Domain AND (ResponseTime > 0) AND (SenderEmailAddress = " + AccountUserFilter + @" ) AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'
                                    GROUP BY date(FLOOR(strftime('%s', ReceivedTime)), 'unixepoch')
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                // Binds the domain value to the adapter's select command before Fill runs it.
                da.SelectCommand.Parameters.AddWithValue("@Domain", strDomain);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // Tables is never null, so this branch always runs. With no rows,
                // CalcStandardDeviation returns 0 with a mean of 0, Select finds nothing, and null
                // is returned below.
                if (ds != null && ds.Tables != null)
                {
                    double dAVG = 0;
                    double dStd = CalcStandardDeviation(ds.Tables[0], 1, out dAVG);

                    //In order to reject strange values we need to filter.
                    string strFilter = @"Duration  <= " + (dAVG + (2 * dStd)).ToString(new System.Globalization.CultureInfo("en-US")) + @" AND Duration  >= " + (dAVG - (AnalysisDetails.STDFilter * dStd)).ToString(new System.Globalization.CultureInfo("en-US"));

                    DataRow[] rows;
                    rows = ds.Tables[0].Select(strFilter, "Date");

                    // Unlike the sibling methods, the row count is checked before the merge, and
                    // null is returned when no day survives.
                    if (rows.Length > 0)
                    {
                        DataSet dsTemp = new DataSet();
                        dsTemp.Merge(rows);
                        return dsTemp.Tables[0];
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load response time data by domain", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts mail per day for one domain, with no filter on who sent it. Only senders with a
        /// CachedRecipients row with Ignore = 0 are counted, and an empty result returns null.
        /// </summary>
        public DataTable EmailTrendByDomain(DateTime dtFrom, DateTime dtTo, string strDomain)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,INT;" + @"SELECT date(FLOOR(strftime('%s', T1.ReceivedTime)), 'unixepoch') AS Date, COUNT(T1.EntryID) AS Number
                                    FROM MailIndex AS T1 INNER JOIN CachedRecipients AS T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    INNER JOIN DomainItems T3 ON T1.EntryID = T3.EntryID
                                    WHERE T3.Domain = @Domain AND 
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND                                    
                                    T2.Ignore = 0 
                                    GROUP BY date(FLOOR(strftime('%s', T1.ReceivedTime)), 'unixepoch')
                                    ORDER BY Date";


                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                da.SelectCommand.Parameters.AddWithValue("@Domain", strDomain);
                DataSet ds = new DataSet();

                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load email trend by domain", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the per-day number of non-ignored calendar entries for one domain. The column is
        /// named Duration and typed REAL, but it holds COUNT(T1.Duration), the number of entries
        /// with a non-null Duration, not a sum of minutes.
        /// </summary>
        public DataTable MeetingTrendByDomain(DateTime dtFrom, DateTime dtTo, string strDomain)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,REAL;" + @"SELECT DISTINCT date(FLOOR(strftime('%s', T1.StartTime)), 'unixepoch') AS Date, COUNT(T1.Duration) AS Duration
                                    FROM   CalendarIndex AS T1 INNER JOIN
                                    DomainItems T2 ON T1.EntryID = T2.EntryID 
                                    WHERE T2.Domain = @Domain AND
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T1.Ignore = 0
                                    GROUP BY date(FLOOR(strftime('%s', T1.StartTime)), 'unixepoch')
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                da.SelectCommand.Parameters.AddWithValue("@Domain", strDomain);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Gives the category distribution of received mail where the category is attached to the
        /// domain: tblMailItemsCategories.MailItemId is matched against the domain string rather
        /// than a mail ID. Domains with a nonzero bIgnore in tblDomainInfo are skipped, and domains
        /// with no info row are kept.
        /// </summary>
        public DataTable CategoriesDistributionOfEmailIReceivePerDomain(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES INT,TEXT;" + @"SELECT COUNT(T1.EntryID) AS Number, T4.Name
                                    FROM         MailIndex AS T1 INNER JOIN
                                    DomainItems AS T2 ON T1.EntryID = T2.EntryID INNER JOIN
                                    tblMailItemsCategories AS T3 ON T2.Domain = T3.MailItemId INNER JOIN
                                    Categories AS T4 ON T3.CatId = T4.CategoryId LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    SentOn >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    SentOn <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    (T5.bIgnore IS NULL OR T5.bIgnore = 0)
                                    GROUP BY T4.Name
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load categories emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Meeting counterpart of the per-domain category distribution: it counts non-ignored
        /// calendar entries per category assigned to their domains, skipping ignored domains.
        /// </summary>
        public DataTable CategoriesByDomainDistributionOfMeetingsIHave(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES INT,TEXT;" + @"SELECT COUNT(T1.EntryID) AS Number, T4.Name
                                    FROM  CalendarIndex  AS T1 INNER JOIN 
                                    DomainItems AS T2 ON T1.EntryID = T2.EntryID INNER JOIN
                                    tblMailItemsCategories AS T3 ON T2.Domain = T3.MailItemId INNER JOIN
                                    Categories AS T4 ON T3.CatId = T4.CategoryId LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T1.Ignore = 0 AND (T5.bIgnore IS NULL OR T5.bIgnore = 0)
                                    GROUP BY T4.Name
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load categories meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns per-day, per-domain-category counts of mail from other senders, skipping ignored
        /// domains. Returns null when empty.
        /// </summary>
        public DataTable RecivedEmailTrendByDomainCategories(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,INT,TEXT;" + @"SELECT date(FLOOR(strftime('%s', T1.ReceivedTime)), 'unixepoch') AS Date, COUNT(T1.EntryID) AS Number, T4.Name
                                    FROM   MailIndex AS T1 INNER JOIN
                                    DomainItems AS T2 ON T1.EntryID = T2.EntryID INNER JOIN
                                    tblMailItemsCategories AS T3 ON T2.Domain = T3.MailItemId INNER JOIN
                                    Categories AS T4 ON T3.CatId = T4.CategoryId LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    (T5.bIgnore IS NULL OR T5.bIgnore = 0)
                                    GROUP BY date(FLOOR(strftime('%s', T1.ReceivedTime)), 'unixepoch'), T4.Name
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load email data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns per-day, per-domain-category counts of non-ignored calendar entries, skipping
        /// ignored domains. Returns null when empty.
        /// </summary>
        public DataTable MeetingTrendByDomainCategories(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES DATETIME,INT,TEXT;" + @"SELECT DISTINCT date(FLOOR(strftime('%s', T1.StartTime)), 'unixepoch') AS Date, COUNT(T1.EntryID) AS Number, T4.Name
                                    FROM   CalendarIndex AS T1 INNER JOIN
                                    DomainItems AS T2 ON T1.EntryID = T2.EntryID INNER JOIN
                                    tblMailItemsCategories AS T3 ON T2.Domain = T3.MailItemId INNER JOIN
                                    Categories AS T4 ON T3.CatId = T4.CategoryId LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T1.Ignore = 0 AND (T5.bIgnore IS NULL OR T5.bIgnore = 0) 
                                    GROUP BY date(FLOOR(strftime('%s', T1.StartTime)), 'unixepoch') , T4.Name
                                    ORDER BY Date";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts the mail sent by the current account per linked domain, largest first. Because
        /// the cache join is on the sender, the account's own CachedRecipients row must exist with
        /// Ignore = 0 for anything to be counted.
        /// </summary>
        public DataTable SentEmailAnalysisByDomain(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES TEXT,INT;" + @"SELECT T2.Domain, COUNT(T1.EntryID) AS Number
                                    FROM MailIndex AS T1 INNER JOIN DomainItems AS T2 ON T1.EntryID = T2.EntryID
                                    INNER JOIN CachedRecipients AS T3 ON T1.SenderEmailAddress = T3.MailAddress LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE T1.SenderEmailAddress = " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T3.Ignore = 0 AND (T5.bIgnore IS NULL OR T5.bIgnore = 0)
                                    GROUP BY T2.Domain
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts mail from other senders per linked domain, keeping only cached, non-ignored
        /// senders and non-ignored domains.
        /// </summary>
        public DataTable ReceivedEmailAnalysisByDomain(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES TEXT,INT;" + @"SELECT T2.Domain, COUNT(T1.EntryID) AS Number
                                    FROM MailIndex AS T1 INNER JOIN DomainItems AS T2 ON T1.EntryID = T2.EntryID
                                    INNER JOIN CachedRecipients AS T3 ON T1.SenderEmailAddress = T3.MailAddress LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE T1.SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) + @"' AND 
                                    T3.Ignore = 0 AND (T5.bIgnore IS NULL OR T5.bIgnore = 0)
                                    GROUP BY T2.Domain
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts non-ignored calendar entries per domain. As in MeetingTrendByDomain, the Duration
        /// column holds a COUNT, not a time total, and it is returned without hour conversion.
        /// </summary>
        public DataTable MeetingAnalysisByDomain(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES TEXT,REAL;" + @"SELECT T2.Domain, COUNT(T1.Duration) AS Duration 
                                    FROM CalendarIndex AS T1 INNER JOIN DomainItems AS T2 ON T1.EntryID = T2.EntryID LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T1.Ignore = 0 AND (T5.bIgnore IS NULL OR T5.bIgnore = 0)
                                    GROUP BY T2.Domain
                                    ORDER BY Duration DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load meetings data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults domains by mail received from other cached, non-ignored
        /// senders, with the domain output as Name.
        /// </summary>
        public DataTable TopXEmailsSenderByDomain(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES TEXT,INT;" + @"SELECT T2.Domain AS Name, COUNT(T1.EntryID) AS Number
                                    FROM MailIndex AS T1 INNER JOIN DomainItems AS T2 ON T1.EntryID = T2.EntryID
                                    INNER JOIN CachedRecipients AS T3 ON T1.SenderEmailAddress = T3.MailAddress
                                    LEFT JOIN tblMailItemsCategories T4 ON T2.Domain = T4.MailItemId LEFT JOIN
                                    tblDomainInfo T5 ON T2.Domain = T5.Domain
                                    WHERE SenderEmailAddress <> " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T3.Ignore = 0 AND (T5.bIgnore IS NULL OR T5.bIgnore = 0)
                                    GROUP BY T2.Domain
                                    ORDER BY Number DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults domains by mail sent from the current account, as Name
        /// and Number.
        /// </summary>
        public DataTable TopXEmailRecipientsByDomain(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES TEXT,INT;" + @"SELECT T2.Domain AS Name, COUNT(T1.EntryID) AS Number
                                    FROM MailIndex AS T1 INNER JOIN DomainItems AS T2 ON T1.EntryID = T2.EntryID
                                    INNER JOIN CachedRecipients AS T3 ON T1.SenderEmailAddress = T3.MailAddress LEFT JOIN
                                    tblDomainInfo T4 ON T2.Domain = T4.Domain
                                    WHERE SenderEmailAddress = " + AccountUserFilter + @" AND
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T3.Ignore = 0 AND (T4.bIgnore IS NULL OR T4.bIgnore = 0) 
                                    GROUP BY T2.Domain
                                    ORDER BY Number DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults domains by number of non-ignored calendar entries with
        /// a subject, together with their summed minutes. After ConvertMinuteToHour, Duration is in
        /// hours and has moved from first to last, so the column order becomes NumberOfMeetings,
        /// Name, Duration.
        /// </summary>
        public DataTable TopXMeetingsByDomain(DateTime dtFrom, DateTime dtTo, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES REAL,INT,TEXT;" + @"SELECT SUM(T1.Duration) AS Duration ,Count(T1.EntryID) AS NumberOfMeetings, T2.Domain AS Name
                                    FROM CalendarIndex T1 INNER JOIN DomainItems T2 ON T1.EntryID = T2.EntryID LEFT JOIN
                                    tblDomainInfo T3 ON T2.Domain = T3.Domain
                                    WHERE
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'   AND
                                    (Subject IS NOT NULL) AND
                                    T1.Ignore = 0 AND (T3.bIgnore IS NULL OR T3.bIgnore = 0)
                                    GROUP BY T2.Domain
                                    ORDER BY NumberOfMeetings DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";


                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ConvertMinuteToHour(ds.Tables[0], new string[] { "Duration" });
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load the top X meetings schedulers data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults senders by mail count among mail linked to strDomain.
        /// Senders need a cached row with Ignore = 0.
        /// </summary>
        public DataTable TopXEmailsForDomain(DateTime dtFrom, DateTime dtTo, string strDomain, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES TEXT,INT,TEXT;" + @"SELECT T2.FullName AS Name, COUNT(T1.EntryID) AS Number,T2.ID AS UserID
                                    FROM MailIndex AS T1 INNER JOIN CachedRecipients AS T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    INNER JOIN DomainItems T3 ON T1.EntryID = T3.EntryID
                                    WHERE 
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T2.Ignore = 0 AND T3.Domain = @Domain
                                    GROUP BY T2.FullName,T2.ID
                                    ORDER BY Number DESC
                                    LIMIT (" + iNumberOfResults.ToString() + ")";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                da.SelectCommand.Parameters.AddWithValue("@Domain", strDomain);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the same per-sender counts as TopXEmailsForDomain, without the LIMIT.
        /// </summary>
        public DataTable TopEmailsForDomain(DateTime dtFrom, DateTime dtTo, string strDomain)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES TEXT,INT,TEXT;" + @"SELECT T2.FullName AS Name, COUNT(T1.EntryID) AS Number,T2.ID AS UserID
                                    FROM MailIndex AS T1 INNER JOIN CachedRecipients AS T2 ON T1.SenderEmailAddress = T2.MailAddress
                                    INNER JOIN DomainItems T3 ON T1.EntryID = T3.EntryID
                                    WHERE 
                                    ReceivedTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    ReceivedTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    T2.Ignore = 0 AND T3.Domain = @Domain
                                    GROUP BY T2.FullName,T2.ID
                                    ORDER BY Number DESC";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                da.SelectCommand.Parameters.AddWithValue("@Domain", strDomain);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load emails data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Counts meetings per organizer whose CachedRecipients row carries the given Domain. Here
        /// the domain comes from the organizer's cache entry, not from DomainItems.
        /// </summary>
        public DataTable TopMeetingsForDomain(DateTime dtFrom, DateTime dtTo, string strDomain)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES INT,TEXT,TEXT ;" + @"SELECT COUNT(MeetingOrganizer) AS NumberOfMeetings, FullName AS MeetingOrganizer, T2.ID
                                    FROM CalendarIndex T1 LEFT OUTER JOIN CachedRecipients T2 ON T1.MeetingOrganizer = T2.MailAddress
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'   AND
                                    (Subject IS NOT NULL) AND
                                    T2.Ignore = 0 AND 
                                    T1.Ignore = 0 AND
                                    T2.Domain = @Domain
                                    GROUP BY FullName,T2.ID
                                    ORDER BY NumberOfMeetings DESC ";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                da.SelectCommand.Parameters.AddWithValue("@Domain", strDomain);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load the top X meetings schedulers data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the top iNumberOfResults (subject, organizer) pairs by total meeting time for
        /// one domain, converted to hours. Duration again ends up as the last column.
        /// </summary>
        public DataTable TopXMeetingsForDomain(DateTime dtFrom, DateTime dtTo, string strDomain, int iNumberOfResults)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = "TYPES REAL,TEXT,TEXT,TEXT;" + @"SELECT SUM(T1.Duration) AS Duration , T1.Subject , T3.FullName AS MeetingOrganizer , T3.ID as UserID
                                    FROM CalendarIndex T1 INNER JOIN DomainItems T2 ON T1.EntryId = T2.EntryId
                                    INNER JOIN CachedRecipients T3 ON T1.MeetingOrganizer = T3.MailAddress WHERE
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'   AND
                                    (Subject IS NOT NULL) AND
                                    T2.Domain = @Domain AND
                                    T1.Ignore = 0 AND T3.Ignore = 0 
                                    GROUP BY T1.Subject,T3.FullName,T3.ID
                                    ORDER BY Duration DESC
                                    LIMIT (" + iNumberOfResults.ToString() + @")";


                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                da.SelectCommand.Parameters.AddWithValue("@Domain", strDomain);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ConvertMinuteToHour(ds.Tables[0], new string[] { "Duration" });
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load the top X meetings schedulers data", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        /// <summary>
        /// Returns the sorted, duplicate-free list of non-ignored domains that have a calendar
        /// entry starting in range or a mail sent in range.
        /// </summary>
        public ArrayList LoadDomains(DateTime dtFrom, DateTime dtTo)
        {
            SQLiteConnection oConnection = null;
            try
            {
                oConnection = new SQLiteConnection(PluginCustomConfiguration.ConnectionString);

                string SQLQuery = @"SELECT DISTINCT T1.Domain
                                    FROM   DomainItems T1 INNER JOIN CalendarIndex T2 ON T1.EntryID = T2.EntryID LEFT JOIN
                                    tblDomainInfo T3 ON T1.Domain = T3.Domain 
                                    WHERE 
                                    StartTime >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    StartTime <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"'  AND
                                    (T3.bIgnore IS NULL OR T3.bIgnore = 0)
                                    ORDER BY T1.Domain";

                SQLiteDataAdapter da = new SQLiteDataAdapter(SQLQuery, oConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);

                // The mail side filters on SentOn, while the calendar side above filters on
                // StartTime.
                SQLQuery = @"SELECT DISTINCT T1.Domain
                                    FROM   DomainItems T1 INNER JOIN MailIndex T2 ON T1.EntryID = T2.EntryID LEFT JOIN
                                    tblDomainInfo T3 ON T1.Domain = T3.Domain 
                                    WHERE 
                                    SentOn >= '" + dtFrom.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND 
                                    SentOn <= '" + dtTo.ToString(Consts.UNIFIED_FORMAT) +
                                    @"' AND
                                    (T3.bIgnore IS NULL OR T3.bIgnore = 0)
                                    ORDER BY T1.Domain";

                // Reuses the adapter by swapping its command text. The connection stays the same,
                // and Fill opens and closes it for each run.
                da.SelectCommand.CommandText = SQLQuery;

                DataSet ds2 = new DataSet();
                da.Fill(ds2);

                // Keys are the domain strings, so Contains filters out duplicates across both
                // queries. Enumeration follows key order under the default comparer, which for
                // strings follows the current culture, not the order the queries returned.
                SortedList domains = new SortedList();

                if (ds2 != null && ds2.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds2.Tables[0].Rows)
                    {
                        // The cast assumes a string value in the first column.
                        string strDomain = (string)dr[0];
                        if (!domains.Contains(strDomain))
                        {
                            domains.Add(strDomain, strDomain);
                        }

                    }
                }

                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string strDomain = (string)dr[0];
                        if (!domains.Contains(strDomain))
                        {
                            domains.Add(strDomain, strDomain);
                        }
                    }
                }

                // Copying the values out in enumeration order keeps the sorted order in the
                // returned list.
                ArrayList retVal = new ArrayList();
                foreach (DictionaryEntry entry in domains)
                {
                    retVal.Add(entry.Value);
                }

                return retVal;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load domains", ex);
            }
            finally
            {
                if (oConnection != null &&
                    oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
            }
        }

        #endregion

        #region Data methods

        /// <summary>
        /// this method will return standard deviation value of one dimensional value in a data table.
        /// </summary>
        /// <returns>standard deviation</returns>
        public double CalcStandardDeviation(DataTable dtTable, int iColumnIndex, out double dAVG)
        {
            // Computes the population standard deviation: the squared deviations are divided by
            // the row count, not the count minus one. Trace: the values 1, 2 and 3 give a mean of
            // 2, squared deviations summing to 2, and sqrt(2 / 3) ≈ 0.816.
            double sum = 0;
            double avg = 0;
            // dAVG is assigned up front because an out parameter must be set on every path,
            // including the empty and failure returns that leave it at 0.
            dAVG = 0;

            try
            {
                // An empty table returns 0 before the division below, which would otherwise divide
                // by zero.
                if (dtTable.Rows.Count == 0)
                    return 0.0f;

                foreach (DataRow dr in dtTable.Rows)
                {
                    // The cast needs each cell to be a boxed double; a null cell or another
                    // numeric type throws and ends in the catch below.
                    avg += (double)dr[iColumnIndex];
                }
                avg = avg / dtTable.Rows.Count;

                foreach (DataRow dr in dtTable.Rows)
                {
                    sum += (((double)dr[iColumnIndex]) - avg) * (((double)dr[iColumnIndex]) - avg);
                }

                // The mean is published only after both passes succeed, so a failure midway leaves
                // dAVG at 0.
                double dRes = System.Math.Sqrt(sum / dtTable.Rows.Count);
                dAVG = avg;
                return dRes;
            }
            catch (System.Exception)
            {
                // Any failure is swallowed and reported as a deviation of 0, with dAVG still 0.
                return 0.0f;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// return the account user filter for search
        /// </summary>
        public string AccountUserFilter
        {
            get
            {
                // Wraps the default Exchange account's trimmed address in single quotes and
                // doubles any quote inside it, giving a SQL string literal ready to splice: the
                // value ab'c becomes 'ab''c'. It is recomputed on every read.
                return "'" + TorleRen.Outlook.Logic.AddInManager.Instance.GetDefaultExchangeAccount().AccountAddress.Trim().Replace("'", "''") + "'"; 
            }
        }

        /// <summary>
        /// Adds up, one day at a time from dtStart through dtEnd, the minutes outside working
        /// hours: a working day contributes 1440 minus the Outlook working-hours total, and any
        /// other day contributes all 1440. Trace with 540 working minutes from Sunday to Saturday:
        /// five working days of 900 plus two days of 1440 give 7380. If dtEnd's time of day is
        /// earlier than dtStart's, the last calendar day is skipped, and dtStart after dtEnd gives
        /// 0.
        /// </summary>
        private int NumberOfNunWorkingMinutes(DateTime dtStart, DateTime dtEnd)
        {
            COutlookWorkingHours outWorkingHours = new COutlookWorkingHours();

            // The cast truncates any fractional part of the working-hours total before the
            // subtraction.
            int iMinutePerDay = 24 * 60 - (int)outWorkingHours.OutlookTotalMinutesWorkingHours;
            int iNoneWorkMinutes = 0;
            for (DateTime dtTemp = dtStart; dtTemp <= dtEnd; dtTemp = dtTemp.AddDays(1))
            {
                if (IsWorkingDay(dtTemp))
                {
                    iNoneWorkMinutes += iMinutePerDay;
                }
                else
                {
                    iNoneWorkMinutes += 60 * 24;
                }
            }

            return iNoneWorkMinutes;
        }

        /// <summary>
        /// Treats Sunday through Thursday as working days and Friday and Saturday as non-working.
        /// The list is rebuilt on every call and matched against the boxed DayOfWeek value.
        /// </summary>
        private bool IsWorkingDay(DateTime dtDate)
        {
            ArrayList nWnorkingDay = new ArrayList();
            nWnorkingDay.AddRange(new object[] { DayOfWeek.Sunday, DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday });
            if (nWnorkingDay.Contains(dtDate.DayOfWeek))
            {
                return true;
            }

            return false;
        }
        #endregion

    }
}
