/*
 * Lets the user pick one person-level analysis report, from email, calendar and time-importance
 * groups, with radio buttons, and tells listeners which report was chosen. Each click handler
 * passes a fixed AnalysisTypes value to HandleClick. HandleClick skips a repeat of the current
 * choice, stores the new one and raises ChangeChart. SelectedReport exposes the stored choice.
 * SetDefaultReport drives the same path from code to select Sent / Received. The theme is set
 * before InitializeComponent, so the controls created from markup use it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace TorleRen.WPFClient
{
    using System;

    using static TorleRen.Utils.Enums;

    using Telerik.Windows.Controls;

    public partial class PersonAnalysisReportSelector
    {
        #region Fields

        /// <summary>
        /// Starts at the default AnalysisTypes value, so a click or a SetDefaultReport call for
        /// that value raises no event.
        /// </summary>
        private AnalysisTypes m_chartType;

        #endregion

        #region Constructors and Destructors

        public PersonAnalysisReportSelector()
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
        /// The field is assigned before the event is raised, so handlers reading SelectedReport see
        /// the new report. An exception from raising ChangeChart goes to WPFUIUtils.HandleException
        /// and the field keeps the new value, so clicking the same button again raises nothing.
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
        #region Folders Category
        private void RadRadioButtonSenders_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.EmailSenders);
        }
        private void RadRadioButtonSentRecieved_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.EmailSentRecieved);
        }
        private void RadRadioButtonSentTo_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.EmailReciepients);
        }
        private void RadRadioButtonInbox_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.InboxTrend);
        }
         private void RadRadioButtonResponseTime_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.ResponseTimeTrend);
        }
        #endregion



        /// <summary>
        /// From here on, the handlers map to the calendar reports and then to the time-importance
        /// reports, one AnalysisTypes value per button.
        /// </summary>
        private void RadRadioButtonHoursSpent_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.CalendarTimeSpent);
        }

        private void RadRadioButton1on1_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.Calendar1on1);  
        }

        private void RadRadioButtonRecurring_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.CalendarRecurring);
        }

        private void RadRadioButtonSchedulers_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.CalendarWhoSchedules);
        }

        private void RadRadioButtonEmailImportance_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.TimeEmailImportance);
        }

        private void RadRadioButtonEmailImportanceTrend_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.TimeEmailImportanceTrend);
        }

        private void RadRadioButtonMeetingImportance_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.TimeMeetingImportance);
        }

        private void RadRadioButtonMeetingImportanceTrend_Click(object sender, RoutedEventArgs e)
        {
            this.HandleClick(AnalysisTypes.TimeMeetingImportanceTrend);
        }

        /// <summary>
        /// Selects Sent / Received by checking its button and calling the click handler directly
        /// with null args; the handler ignores them. If Sent / Received is already current, no
        /// event is raised.
        /// </summary>
        internal void SetDefaultReport()
        {
            // Setting IsChecked from code raises Checked but not Click, so the handler call on the
            // next line is what updates the selection and raises ChangeChart.
            this.btnSendRecieve.IsChecked = true;
            this.RadRadioButtonSentRecieved_Click(this, null);
        }

        #endregion

    }
}
