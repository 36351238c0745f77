using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using static TorleRen.Utils.Enums;
using TorleRen.Outlook.Logic;
using static TorleRen.WebCommon.Enums;

namespace TorleRen.WPFClient
{
	/// <summary>
	/// The Left pane control
	/// </summary>
	public partial class LeftPane : UserControl
	{
		// CTOR
		public LeftPane()
		{
			// Set before InitializeComponent so the Telerik controls created from the markup pick
			// up the theme.
			Telerik.Windows.Controls.StyleManager.ApplicationTheme = WPFUIUtils.ApplicationTheme;

			this.InitializeComponent();
		}

		// Public Methods

		/// <summary>
		/// Perform any embedded initialization that requires the OOrig loaded.
		/// </summary>
		public void Init()
		{
			// Stops selection changes from being forwarded until LoadingDone is called.
			_isLoading = true;

            if (AddInManager.Instance.LicenseManager.LicenseInfo.LicenseLevel == LicenseLevel.LimitedVersion)
            {
                //Hide the organization analysis for freemium
                this.OrganizationsOutlookItem.Visibility = System.Windows.Visibility.Hidden;
            }

			// Init must run before SetDefaultReport or SelectedChartType, which use these fields.
			_PeopleReportSelection = (PersonAnalysisReportSelector)this.PeopleOutlookItem.Content;
			_OrganizationReportSelection = (OrganizationAnalysisReportSelector)this.OrganizationsOutlookItem.Content;

			// Wire event handlers to sub-controls
			_PeopleReportSelection.ChangeChart +=new PersonAnalysisReportSelector.ChangeChartHandler(ReportSelection_ChangeChart);
			// Both selectors feed one handler, so listeners subscribe only to this pane's
			// ChangeChart.
			_OrganizationReportSelection.ChangeChart += new OrganizationAnalysisReportSelector.ChangeChartHandler(ReportSelection_ChangeChart);
		}

		/// <summary>
		/// to be called on loading done.
		/// </summary>
		public void LoadingDone()
		{
			_isLoading = false;
		}

		/// <summary>
		/// Called if one of the sub-controls requests a chart change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="cce"></param>
		void ReportSelection_ChangeChart(object sender, ChartTypeChangedArgs cce)
		{
            // Invoke the change
			if(ChangeChart!=null)
			{
				// Re-raised with this pane as sender, carrying only the chart type.
				ChangeChart(this, new ChartTypeChangedArgs(cce.ChartType) );
			}
		}

		/// <summary>
		/// set the default selected report
		/// </summary>
		public void SetDefaultReport()
		{
			// Only the people selector is given a default report.
			_PeopleReportSelection.SetDefaultReport();
		}

		// Public Properties

		public AnalysisTypes SelectedChartType
		{
			get 
            {
                if (this.PeopleOutlookItem.IsSelected)
                {
                    return this._PeopleReportSelection.SelectedReport; 
                }
                else
                {
                    // Any state other than the people item being selected falls through to the
                    // organization report.
                    return this._OrganizationReportSelection.SelectedReport; 
                }
            }
		}

		// Private Members
		PersonAnalysisReportSelector _PeopleReportSelection;    // handles People Analysis selection
		OrganizationAnalysisReportSelector _OrganizationReportSelection;    // handles Organization analysis selction

		bool _isLoading;		// prevents selection changed

		// Event definitions

		public delegate void ChangeHandler(object sender, ChartTypeChangedArgs cce);

		/// <summary>
		/// Happens when a chart type change has been requested.
		/// </summary>
		public event ChangeHandler ChangeChart;

		/// <summary>
		/// Happens when selection changed on Outlook bar
		/// </summary>
		public event ChangeHandler MoveToPeopleAnalysis;
		public event ChangeHandler MoveToOrganizationAnalysis;

		/// <summary>
		/// taking care of outlook bar event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void outlookBar_SelectionChanged(object sender, RoutedEventArgs e)
		{
			// Have to block the change on the general loading
			if (_isLoading)
				return;

			// Return which type of request has been made.
			if (this.PeopleOutlookItem.IsSelected)
			{
				if (MoveToPeopleAnalysis != null)
				{
					// These events pass null arguments, so handlers must not read them.
					MoveToPeopleAnalysis(this, null);
				}
			}
			else 
			{
				if (MoveToOrganizationAnalysis != null)
				{
					MoveToOrganizationAnalysis(this, null);
				}
			}

		}
    }
}
