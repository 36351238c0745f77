/*
 * Builds a Telerik stacked bar chart of meeting durations per participant from a meeting
 * DataTable. Init can first fold consecutive rows that share a merge-column value. It then drops
 * the default Exchange account's rows unless asked to keep them, and numbers each participant's
 * meetings in order. The totals and the capped table from DataUtil.FilterData are ranked by
 * FillSortColumn, and the result becomes one series per meeting position, so each participant's
 * meetings stack into one bar. Checkbox handlers add and remove chart filter descriptors, and
 * ChartUISettings is a plain holder of display options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using TorleRen.Outlook.Logic;
using TorleRen.WPFClient;

namespace TorleRen.Client.WPFClient
{
    public partial class StackedBarChart : UserControl
    {
        /// <summary>
        /// Passed to DataUtil.FilterData together with the per-name duration totals, which are
        /// ordered by TotalDuration descending.
        /// </summary>
        const int MAX_BARS_TO_DISPLAY = 9;
        /// <summary>
        /// Column name spelled as it stands; Init adds it to the working table as a string column.
        /// </summary>
        private const string FORMATTED_NAME_COLUMN = "FormatedName";
        private const string DURATION_NAME_COLUMN = "Duration";
        private const string SUBJECT_NAME_COLUMN = "Subject";

        /// <summary>
        /// Set by Init from its mergeColumnName argument.
        /// </summary>
        private string _secondaryIDColumnName;

        /// <summary>
        /// Final ranked table from the last Init call that found rows; an Init call that finds no
        /// rows leaves the previous value in place.
        /// </summary>
        private DataTable m_Data;
        public delegate void ChartUpdatedHandler(Object sender, ChartUpdatedArgs cu);
        public event ChartUpdatedHandler ChartUpdated;
        /// <summary>
        /// Renders the chart into an in-memory stream and loads it back as a System.Drawing bitmap
        /// so callers outside WPF can use the image.
        /// </summary>
        public Bitmap ExportChart()
        {
            MemoryStream ms = new MemoryStream();
            radChart1.ExportToImage(ms);
            // Rewinds the stream after writing, because Image.FromStream reads from the current
            // position, which would otherwise be at the end of the data.
            ms.Position = 0;
            Bitmap returnBitmap=(Bitmap)System.Drawing.Image.FromStream(ms);
            return returnBitmap;
        }
        /// <summary>
        /// The title setters are write-only and forward straight to the chart's default view, so no
        /// value is kept in this class.
        /// </summary>
        public string ChartTitle
        {
            set
            {
                radChart1.DefaultView.ChartTitle.Content = value;
            }
        }
        
        public string AxisXTitle
        {
            set
            {
                radChart1.DefaultView.ChartArea.AxisX.Title = value;
            }
        }
        public string AxisYTitle
        {
            set
            {
                radChart1.DefaultView.ChartArea.AxisY.Title = value;
            }
        }

        /// <summary>
        /// Set by Init from mainIDColumnName.
        /// </summary>
        private string m_IDField = "";

        /// <summary>
        /// Styles the title as a 22-pixel strip with a dark background and white Verdana 10.5 text,
        /// and with zero borders, padding and margin. Also tilts X-axis labels by 30 degrees, takes
        /// the no-data text from resources and docks the legend at the bottom, though Init later
        /// collapses the legend.
        /// </summary>
        public StackedBarChart()
        {
            InitializeComponent();

            System.Windows.Media.Color backgroundClr = System.Windows.Media.Color.FromArgb(255, 15, 30, 53);
            System.Windows.Media.Color foreGroundClr = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
            radChart1.DefaultView.ChartTitle.Background = new SolidColorBrush(backgroundClr);
            radChart1.DefaultView.ChartTitle.Foreground = new SolidColorBrush(foreGroundClr);
            radChart1.DefaultView.ChartTitle.BorderThickness = new Thickness(0, 0, 0, 0);
            radChart1.DefaultView.ChartTitle.OuterBorderThickness = new Thickness(0, 0, 0, 0);
            radChart1.DefaultView.ChartTitle.Padding = new System.Windows.Thickness(0, 0, 0, 0);
            radChart1.DefaultView.ChartTitle.FontFamily = new System.Windows.Media.FontFamily("Verdana");
            radChart1.DefaultView.ChartTitle.FontWeight = FontWeights.Normal;
            radChart1.DefaultView.ChartTitle.FontSize =10.5;
            radChart1.DefaultView.ChartTitle.Height = 22;
            radChart1.DefaultView.ChartTitle.Margin = new Thickness(0, 0, 0, 0);
            radChart1.DefaultView.ChartTitle.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;

            radChart1.DefaultView.ChartArea.AxisX.LabelRotationAngle = 30;
            radChart1.DefaultView.ChartArea.NoDataString = ResourceManager.GetString(ResourcesStrings.NO_AVAILABLE_DATA);
            radChart1.DefaultView.ChartLegendPosition = System.Windows.Controls.Dock.Bottom;
        }

        /// <summary>
        /// Expects columns Name, EmailAddress, Subject and a double Duration. Any exception is
        /// rethrown wrapped as "Failed to init chart" with the original as its inner exception.
        /// </summary>
        public void Init(ChartUISettings settings, DataTable tblMeetingData, bool bIncludeAccountName, bool bMergeSimilarItems, string mergeColumnName, string mainIDColumnName)
        {
            try
            {
                m_IDField = mainIDColumnName;
                _secondaryIDColumnName = mergeColumnName;
               
                // Merging runs before anything else, so the counting and totals below see one row
                // per merged run.
                if (bMergeSimilarItems)
                {
                    tblMeetingData = MergeSimilarItems(tblMeetingData, mergeColumnName);
                }

                if (tblMeetingData != null && tblMeetingData.Rows.Count > 0)
                {

                    //1. Filter user's data;
                    DataRow[] row = null;
                    // An empty filter returns every row, and the sort by Name descending matters
                    // because the numbering loop below only counts equal names that sit next to
                    // each other.
                    if (bIncludeAccountName)
                    {
                        row = tblMeetingData.Select("", "Name DESC");
                    }
                    else
                    {
                        // Excludes rows whose address matches the default account, doubling single
                        // quotes so the address stays one literal inside the filter expression.
                        row = tblMeetingData.Select("EmailAddress <>'" + AddInManager.Instance.GetDefaultExchangeAccount().AccountAddress.Trim().Replace("'", "''") + "'", "Name DESC");
                    }

                    if (row != null && row.Length > 0)
                    {
                        //2. Preare data for chart
                        System.Data.DataSet dsData = new System.Data.DataSet();
                        // Copies the selected rows into a new table, Tables[0], so the added
                        // columns do not touch the caller's table; the numbering loop assumes the
                        // Name DESC order holds there.
                        dsData.Merge(row);
                        // Column name spelled as it stands; it holds each row's 1-based position
                        // within its run of equal names.
                        dsData.Tables[0].Columns.Add("ParticipantMeetingMumber", typeof(System.Int32));
                        dsData.Tables[0].Columns.Add("SortColumn", typeof(System.Int32));
                        dsData.Tables[0].Columns.Add(FORMATTED_NAME_COLUMN, typeof(System.String));

                        int currentNumOfParticipant = 1;
                        int maxNumOfParticipant = 1;

                        // The inner while walks past equal neighbours and the for's own increment
                        // moves to the next run. Example: names A, A, B give numbers 1, 2, 1 and
                        // maxNumOfParticipant 2.
                        for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                        {
                            dsData.Tables[0].Rows[i]["ParticipantMeetingMumber"] = currentNumOfParticipant;

                            while (i + 1 < dsData.Tables[0].Rows.Count)
                            {
                                string participant = (string)(dsData.Tables[0].Rows[i])["Name"];

                                string nextParticipant = (string)(dsData.Tables[0].Rows[i + 1])["Name"];

                                if (participant == nextParticipant)
                                {
                                    currentNumOfParticipant++;
                                    if (currentNumOfParticipant > maxNumOfParticipant)
                                    {
                                        maxNumOfParticipant = currentNumOfParticipant;
                                    }
                                    (dsData.Tables[0].Rows[i + 1])["ParticipantMeetingMumber"] = currentNumOfParticipant;
                                    i++;
                                }
                                else
                                {
                                    currentNumOfParticipant = 1;
                                    break;
                                }
                            }
                        }

                        // Totals Duration per Name; Field<double> requires the column to hold
                        // non-null doubles.
                        var rankedParticipants = dsData.Tables[0].AsEnumerable().GroupBy(participant => participant.Field<string>("Name"))
                            .Select(g => new { TotalDuration = g.Sum(participant => participant.Field<double>(StackedBarChart.DURATION_NAME_COLUMN)), Name = g.Key });

                        // Hands the working table and the per-name totals to DataUtil.FilterData
                        // with the bar cap, the TotalDuration key and DESC order; only the
                        // returned table is ranked and charted.
                        DataTable dtFinalResults = DataUtil.FilterData(dsData.Tables[0], rankedParticipants, "Name", MAX_BARS_TO_DISPLAY, "TotalDuration", "DESC");

                        // Gives every row of a participant the same rank, ordered by that
                        // participant's highest meeting number.
                        dtFinalResults = FillSortColumn("SortColumn", "ParticipantMeetingMumber", "Name", dtFinalResults);

                        #region seting result into chart control

                        m_Data = dtFinalResults;

                        // Clears earlier series so repeated Init calls replace the chart rather
                        // than add to it.
                        radChart1.DefaultView.ChartArea.DataSeries.Clear();
                        radChart1.DefaultView.ChartLegend.Visibility = System.Windows.Visibility.Collapsed;

                        // Series i holds every participant's i-th meeting, so stacking series 1
                        // through max builds each bar. Example: if A has two meetings and B one,
                        // series 1 has A and B and series 2 has only A.
                        for (int i = 1; i <= maxNumOfParticipant; i++)
                        {
                            DataView dv = new DataView(dtFinalResults);
                            dv.RowFilter = "ParticipantMeetingMumber = " + i.ToString();
                            // Sorting by rank keeps the categories in the same order in every
                            // series, so the stacked segments line up under one bar per name.
                            dv.Sort = "SortColumn ASC";

                            DataSeries ds = new DataSeries();
                            ds.Definition = new StackedBarSeriesDefinition();
                            ds.Definition.ShowItemLabels = true;
                            ds.Definition.ShowItemToolTips = true;
                            ds.Definition.Appearance.Cursor = System.Windows.Input.Cursors.Hand;

                            foreach (DataRow drow in dv.ToTable().Rows)
                            {
                                // The category is the participant name and the value is the
                                // duration. The tooltip shows the subject and the raw duration
                                // followed by "Hours".
                                DataPoint dp = new DataPoint(drow["Name"].ToString(), Convert.ToDouble(drow[StackedBarChart.DURATION_NAME_COLUMN]));
                                dp.Tooltip = "Meeting Subject: " + drow[StackedBarChart.SUBJECT_NAME_COLUMN].ToString() +
                                    System.Environment.NewLine + "Duration: " + drow[StackedBarChart.DURATION_NAME_COLUMN].ToString() + " Hours";
                                ds.Add(dp);

                            }

                            radChart1.DefaultView.ChartArea.DataSeries.Add(ds);
                        }
                        #endregion

                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Failed to init chart",e);
            }
        }

        /// <summary>
        /// Measures with the Graphics of a throwaway WinForms Label. Text narrower than pixels is
        /// returned unchanged. Otherwise the budget is pixels minus one, less the width of the
        /// trimmed suffix, and text is cut in proportion: 100 chars measuring 400 px with a 199 px
        /// budget become 49 chars, which are measured again until they fit. The suffix is then
        /// appended. A budget of zero or less returns an empty string, and addAfter must not be
        /// null because it is trimmed.
        /// </summary>
        public string FitText(string text, int pixels, Font thisFont, String addAfter)
        {
            var myLabel = new System.Windows.Forms.Label();
            var g = myLabel.CreateGraphics();

            // A null font falls back to the label's default font.
            if (thisFont == null) thisFont = myLabel.Font;

            var stringSize = g.MeasureString(text, thisFont);

            if (stringSize.Width < pixels)
            {
                return text;
            }

            float totalSize = (float)(pixels - 1);

            bool bAdded = false;

            string original = String.Empty;

            //if we have to save some pixels to add somethign after the text, let's calc that
            if (addAfter.Trim().Length > 0)
                totalSize -= g.MeasureString(addAfter.Trim(), thisFont).Width;

            if (totalSize > 0)
            {
                original = text;
                do
                {
                    stringSize = g.MeasureString(original, thisFont);
                    if (stringSize.Width > totalSize)
                    {
                        original = original.Substring(0, (int)((original.Length * totalSize) / stringSize.Width));
                        bAdded = true;
                    }
                } while (stringSize.Width > totalSize);

                if (bAdded)
                {
                    original += addAfter.Trim();
                }
            }
            return original;
        }

        /// <summary>
        /// Undoes CheckBox_Unchecked by removing every filter descriptor whose value equals the
        /// checkbox's content, which brings those items back.
        /// </summary>
        void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var checkBox = e.OriginalSource as CheckBox;

            Queue<ChartFilterDescriptor> descriptorsToRemove = new Queue<ChartFilterDescriptor>();
            foreach (ChartFilterDescriptor filterDescriptor in this.radChart1.FilterDescriptors)
            {
                if (filterDescriptor.Value.Equals(checkBox.Content))
                {
                    // Removing in a separate loop. Cannot remove while we iterate the collection
                    descriptorsToRemove.Enqueue(filterDescriptor);
                }
            }

            foreach (ChartFilterDescriptor filterDescriptor in descriptorsToRemove)
            {
                this.radChart1.FilterDescriptors.Remove(filterDescriptor);
            }
        }

        /// <summary>
        /// Hides chart items whose Country value equals the checkbox's content; CheckBox_Checked
        /// removes the descriptor again.
        /// </summary>
        void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = e.OriginalSource as CheckBox;
            
            this.radChart1.FilterDescriptors.Add(new ChartFilterDescriptor("Country", typeof(string), Telerik.Windows.Data.FilterOperator.IsNotEqualTo, checkBox.Content));
        }
        /// <summary>
        /// Returns a new table sorted by sortedByColumn descending and gives each distinct
        /// groupByColumn value a rank 1, 2, … in order of first appearance. Example: if A reaches
        /// meeting number 3 and B only 1, A appears first and gets rank 1, and B gets rank 2.
        /// </summary>
        protected DataTable FillSortColumn(string sortColumnToFill, string sortedByColumn, string groupByColumn, DataTable data)
        {
            Hashtable hash = new Hashtable();

            DataView dv = new DataView(data);
            dv.RowFilter = "";
            dv.Sort = sortedByColumn + " DESC ";

            DataTable res = dv.ToTable();

            //Calculating the group rank
            int counter = 0;
            foreach (DataRow row in res.Rows)
            {
                if (!hash.ContainsKey((string)row[groupByColumn]))
                {
                    counter++;
                    hash.Add((string)row[groupByColumn], counter);
                }
                // Every row of a group gets the rank its group received on first sight.
                row[sortColumnToFill] = hash[(string)row[groupByColumn]];
            }
            return res;
        }

        /// <summary>
        /// Folds only adjacent rows with the same mergeColumnName value, so matching values that
        /// are not adjacent stay separate. Each run becomes a copy of its last row with Duration
        /// set to the run's sum: X 1.0, X 0.5, Y 2.0 become X 1.5 and Y 2.0. Duration must hold
        /// boxed doubles for the casts.
        /// </summary>
        private DataTable MergeSimilarItems(DataTable tblData, string mergeColumnName)
        {
            DataTable tblNew = tblData.Clone();

            DataRow row;

            string curFriendlyName = "";
            string nextFriendlyName = "";
            double duration = 0;
            for (int i = 0; i < tblData.Rows.Count; i++)
            {
                curFriendlyName = (string)tblData.Rows[i][mergeColumnName];
                // The last row compares against null, so it always closes its run and is written
                // out.
                nextFriendlyName = i + 1 < tblData.Rows.Count ? (string)tblData.Rows[i + 1][mergeColumnName] : null;
                if (curFriendlyName == nextFriendlyName)
                {
                    duration += (double)tblData.Rows[i]["Duration"];
                }
                else
                {
                    duration += (double)tblData.Rows[i]["Duration"];
                    row = tblNew.NewRow();
                    for (int j = 0; j < tblData.Columns.Count; j++)
                    {
                        row[j] = tblData.Rows[i][j];
                    }
                    row["Duration"] = duration;
                    tblNew.Rows.Add(row);
                    // Resets the running sum so the next run starts from zero.
                    duration = 0;
                }
            }
            return tblNew;
        }

        /// <summary>
        /// Writes FitText's result with a "..." suffix into columnToUpdateResult for every row,
        /// changing the passed table in place and returning that same table.
        /// </summary>
        private DataTable SetTextMaximumSize(DataTable data, string columnToHandle, string columnToUpdateResult, int iMaxPixels, Font fontUsedFotText)
        {
            var origBody = new System.Windows.Forms.Label();
            var g = origBody.CreateGraphics();



            foreach (DataRow row in data.Rows)
            {
                row[columnToUpdateResult] = FitText(row[columnToHandle].ToString(), iMaxPixels, fontUsedFotText, "...");
            }
            return data;
        }
    }
    /// <summary>
    /// Plain bag of chart display options; each property reads and writes its own backing field
    /// with no checks.
    /// </summary>
    public class ChartUISettings {
        private AnalysisType _analysisType;
        private RuleApplyTo _ruleApplyTo;
        private ChartUIType _UIType;
        private bool _showIgnoreUser;
        private bool _showIgnoreMeeting;
        

        public ChartUISettings() {
        }
        public AnalysisType AnalysisType {
            get {
            	return _analysisType;
            }
            set {
            	_analysisType = value;
            }
        }
        public RuleApplyTo RuleApplyTo {
            get {
            	return _ruleApplyTo;
            }
            set {
            	_ruleApplyTo = value;
            }
        }
        public ChartUIType UIType {
            get {
            	return _UIType;
            }
            set {
            	_UIType = value;
            }
        }
        public bool ShowIgnoreUser {
            get {
            	return _showIgnoreUser;
            }
            set {
            	_showIgnoreUser = value;
            }
        }
        public bool ShowIgnoreMeeting {
            get {
            	return _showIgnoreMeeting;
            }
            set {
            	_showIgnoreMeeting = value;
            }
        }
    }
}
