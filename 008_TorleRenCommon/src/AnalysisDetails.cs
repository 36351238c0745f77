namespace TorleRen.Common
{
    using System;
    using TorleRen.Utils;
    using static TorleRen.Utils.Enums;

    /// <summary>
    /// Analysis details
    /// </summary>
    public class AnalysisDetails
    {
        #region private members

        /// <summary>
        /// Start date
        /// </summary>
        private DateTime m_StartDate;

        /// <summary>
        /// End date
        /// </summary>
        private DateTime m_EndDate;

        /// <summary>
        /// Analysis type
        /// </summary>
        private AnalysisTypes m_AnalysisType;

        /// <summary>
        /// Analysis Mode
        /// </summary>
        private AnalysisModes m_AnalysisMode = AnalysisModes.Analytics;

        /// <summary>
        /// Domain
        /// </summary>
        private string m_Domain = string.Empty;
        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets Start date
        /// </summary>
        public DateTime StartDate
        {
            get { return this.m_StartDate; }
            set { this.m_StartDate = value; }
        }

        /// <summary>
        /// Gets or sets End date
        /// </summary>
        public DateTime EndDate
        {
            get { return this.m_EndDate; }
            set { this.m_EndDate = value; }
        }

        /// <summary>
        /// Gets or sets Analysis type
        /// </summary>
        public AnalysisTypes AnalysisType
        {
            get { return this.m_AnalysisType; }
            set { this.m_AnalysisType = value; }
        }

        /// <summary>
        /// Gets or sets analysis mode
        /// </summary>
        public AnalysisModes AnalysisMode
        {
            get { return this.m_AnalysisMode; }
            set { this.m_AnalysisMode = value; }
        }

        public string Domain
        {
            get { return m_Domain; }
            set { m_Domain = value; }
        }
        /// <summary>
        /// Standard deviation limit
        /// </summary>
        public static double STDFilter
        {
            get
            {
                // The limit is fixed at 2 and has no setter, so any change means changing this
                // code.
                return 2;
            }
        }
        #endregion
    }
}
