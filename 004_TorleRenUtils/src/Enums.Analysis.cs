/*
 * Defines enums that describe an analysis: the dimension it groups by, the kind of data it covers,
 * and the specific report.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region AnalysisDimension

		/// <summary>
		/// Members take implicit values, ByPerson 0 and ByDomain 1.
		/// </summary>
		public enum AnalysisDimension
		{
			ByPerson,
			ByDomain
		};

		#endregion

		#region AnalysisType

		public enum AnalysisType
		{
			Email = 1,
			Calendar = 2,
			/// <summary>
			/// Its value equals Email plus Calendar, 1 + 2 = 3.
			/// </summary>
			EmailAndCalendar = 3
		};

		#endregion

		#region AnalysisTypes

		public enum AnalysisTypes
		{
			/// <summary>
			/// None is 0, so an unset field reads as None; the reports take explicit values 1 to
			/// 27.
			/// </summary>
			None = 0,
			// Meetings
			CalendarTimeSpent = 1,
			Calendar1on1 = 2,
			CalendarRecurring = 3,
			CalendarWhoSchedules = 4,
			CalendarAboveXParticipants = 5,
			// Email
			EmailSentRecieved = 6,
			EmailSenders = 7,
			EmailReciepients = 8,
			SentEmailLargeDistributionLists = 9,
			TimeEmailImportance = 10,
			TimeEmailImportanceTrend = 11,
			TimeMeetingImportance = 12,
			TimeMeetingImportanceTrend = 13,
			ReceivedEmailLargeDistributionLists = 14,
			InboxTrend = 15,
			ResponseTimeTrend = 16,
			DomainEmailsSummary = 17,
			DomainResponseTime = 18,
			DomainSentEmails = 19,
			DomainReceivedEmails = 20,
			DomainMeetings = 21,
			DomainEmailsImportance = 22,
			DomainEmailImportanceTrend = 23,
			DomainMeetingImportance = 24,
			DomainMeetingImportanceTrend = 25,
			DomainMeetingsSummary = 26,
			DomainNotInNetwork = 27,
		};

		#endregion
		
		#endregion
	}
}
