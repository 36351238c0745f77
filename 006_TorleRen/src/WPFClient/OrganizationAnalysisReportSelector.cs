/*
 * Lets the user pick one organization-level analysis report with a set of radio buttons, and tells
 * listeners which report was chosen. Each button's click handler passes a fixed AnalysisTypes
 * value to HandleClick. HandleClick ignores a repeat of the current choice, stores the new one and
 * raises ChangeChart with it. SelectedReport exposes the stored choice. The constructor sets the
 * Telerik application theme before InitializeComponent creates the controls from markup, so those
 * controls use it.
 */
namespace TorleRen.WPFClient
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    using static TorleRen.Utils.Enums;

    using Telerik.Windows.Controls;

    public partial class OrganizationAnalysisReportSelector
    {
        #region Fields

        /// <summary>
        /// Starts at the default AnalysisTypes value, so a first click on the button for that value
        /// raises no event.
        /// </summary>
        private AnalysisTypes m_chartType;

        #endregion

        #region Constructors and Destructors

        public OrganizationAnalysisReportSelector()
        {
            Telerik.Windows.Controls.StyleManager.ApplicationTheme = WPFUIUtils.ApplicationTheme;
            InitializeComponent();
        }

        #endregion

        #region Delegates

        public delegate void ChangeChartHandler(object sender, ChartTypeChangedArgs cce);

        #endregion

        #region Public Properties

        public AnalysisTypes SelectedReport
        {
            get
            {
                return this.m_chartType;
            }
        }

        #endregion

        #region Public Events

        public event ChangeChartHandler ChangeChart;

        #endregion

        #region Methods

        /// <summary>
        /// The field is updated before ChangeChart is raised, so handlers that read SelectedReport
        /// see the new value. If raising the event throws, the field keeps the new value and the
        /// exception goes to WPFUIUtils.HandleException instead of propagating out of the click.
        /// </summary>
        private void HandleClick(AnalysisTypes newChartType)
        {
            try
            {
                if (this.m_chartType == newChartType)
                {
                    return;
                }

                this.m_chartType = newChartType;
                this.ChangeChart(this, new ChartTypeChangedArgs(this.m_chartType));
            }
            catch (Exception e)
            {
                WPFUIUtils.HandleException("Failed to load report", e);
            }
        }

        private void RadRadioButtonResponseTime_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainResponseTime);

        }

        private void RadRadioButtonSentEmails_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainSentEmails);
        }

        private void RadRadioRecievedEmails_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainReceivedEmails);
        }

        private void RadRadioButtonMeetings_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainMeetings);
        }
        private void RadRadioButtonEmailImportance_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainEmailsImportance);
        }

        private void RadRadioButtonEmailImportanceTrend_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainEmailImportanceTrend);
        }

        private void RadRadioButtonMeetingImportance_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainMeetingImportance);
        }

        private void RadRadioButtonMeetingImportanceTrend_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainMeetingImportanceTrend);
        }

        /// <summary>
        /// This handler and the next map to DomainMeetingsSummary and DomainNotInNetwork, whatever
        /// their handler names suggest.
        /// </summary>
        private void TimeSpent_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainMeetingsSummary);
        }

        private void RadRadioButton_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.DomainNotInNetwork);
        }

        #endregion
    }
}
