/*
 * Carries the newly chosen analysis type to handlers of a chart-type change event.
 */
using System;
using static TorleRen.Utils.Enums;

namespace TorleRen.WPFClient
{
    public class ChartTypeChangedArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, so it cannot change afterwards.
        /// </summary>
        private AnalysisTypes m_chartType;

        public ChartTypeChangedArgs(AnalysisTypes chartType)
        {
            m_chartType = chartType;
        }

        public AnalysisTypes ChartType
        {
            get
            {
                return m_chartType;
            }
        }
    }
}
