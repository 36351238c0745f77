/*
 * Defines two lookup enums: help topic ids with explicit numbers, and resource image names
 * numbered implicitly.
 */
namespace TorleRen.Utils
{
	public partial class Enums
	{
		#region Enums Bloc

		#region HelpTopicIds

		/// <summary>
		/// Represent help topic id
		/// </summary>
		public enum HelpTopicIds
		{
			/// <summary>
			/// Most ids step by 100 from 10, with 2010 skipped between 1910 and 2110; since every
			/// value is explicit, moving a member does not change its number.
			/// </summary>
			IDH_TOPIC_INLOOK_TIME_MANAGEMENT = 10,
			IDH_TOPIC_QUICK_CONFIGURATION = 110,
			IDH_TOPIC_SMART_ARCHIVING = 210,
			IDH_TOPIC_CONFIGURING_AUTOMATIC_ARCHIVING_RULES = 310,
			IDH_TOPIC_ADVANCED_INBOX_CLEANER_SETTINGS_WINDOW = 410,
			IDH_TOPIC_ARCHIVING_SIMULATION_WINDOW = 510,
			IDH_TOPIC_SUGGEST_FOLDER_WINDOW = 610,
			IDH_TOPIC_EMAIL_PRIORITIZATION = 710,
			IDH_TOPIC_SETTING_UP_PRIORITIES = 810,
			IDH_TOPIC_MANAGING_INLOOK_PRIORITIES = 910,
			IDH_TOPIC_MONITORING_DEFINED_PRIORITY_RULES = 1010,
			IDH_TOPIC_MANAGING_IGNORE_LISTS = 1110,
			IDH_TOPIC_ANALYTICS = 1210,
			IDH_TOPIC_GET_ACQUAINTED_WITH_INLOOK_ANALYTICS = 1310,
			IDH_TOPIC_CHANGING_TIME_FILTERS = 1410,
			IDH_TOPIC_CHANGING_GRAPH_TYPE = 1510,
			IDH_TOPIC_EXPORTING_RESULTS = 1610,
			IDH_TOPIC_ANALYZING_EMAILS = 1710,
			IDH_TOPIC_ANALYZING_MEETINGS = 1810,
			IDH_TOPIC_ANALYZING_CUSTOMER_ACTIVITIES = 1910,
			IDH_TOPIC_1_CLICK_EMAIL_HANDLING = 2110,
			IDH_TOPIC_TASK_IT_ = 2210,
			IDH_TOPIC_SCHEDULE_IT_ = 2310,
			IDH_TOPIC_ASSIGN_IT_ = 2410,
			IDH_TOPIC_CLEAN_IT_ = 2510,
			IDH_TOPIC_DEFER_IT_ = 2610,
			IDH_TOPIC_SETTINGS = 2710,
			/// <summary>
			/// Its value 1000 falls between 910 and 1010, out of order with the members listed
			/// around it.
			/// </summary>
			IDH_TOPIC_GENERAL_SETTINGS = 1000,
			IDH_TOPIC_CONFIGURING_INDEXING = 2810,
			IDH_TOPIC_CONFIGURING_ANALYZED_CONTENT = 2910,
			IDH_TOPIC_CHANGING_THE_FISCAL_YEAR = 3010,			
			IDH_TOPIC_PURCHASING = 3110,
			IDH_TOPIC_SUPPORTED_ENVIORNMENTS = 3210
		};

		#endregion

		#region ResourcesImages

		/// <summary>
		/// This is the option for images in InLook Application
		/// </summary>
		public enum ResourcesImages
		{
			/// <summary>
			/// Implicit numbering starts at NONE = 0, so inserting a member shifts each later
			/// value; person is now 18 and memo 19.
			/// </summary>
			NONE,
			IMG_PREFERENCES,
			IMG_WIZARD,
			Help,
			Analytics,
			Inlook,
			Performance,
			Support,
			/// <summary>
			/// The ten wizard feature images hold values 8 through 17.
			/// </summary>
			WizardFeatureContent1,
			WizardFeatureContent2,
			WizardFeatureContent3,
			WizardFeatureContent4,
			WizardFeatureContent5,
			WizardFeatureContent6,
			WizardFeatureContent7,
			WizardFeatureContent8,
			WizardFeatureContent9,
			WizardFeatureContent10,
			person,
			memo

		};
		#endregion

		#endregion
	}
}
