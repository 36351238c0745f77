/*
 * Extends RuleDefinition with a time window. It keeps the source rule in RuleDef, copies that
 * rule's user, category, analysis type, target and subject into the inherited fields, and adds
 * StartTime and EndTime.
 */
using System;
namespace TorleRen.Common
{
    public class BackwardRuleDefinition : RuleDefinition
    {
        private RuleDefinition _RuleDef;
        private DateTime _StartTime;
        private DateTime _EndTime;

        public RuleDefinition RuleDef { get { return _RuleDef; } set { _RuleDef =value; } }
        public DateTime StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public DateTime EndTime { get { return _EndTime; } set { _EndTime = value; } }

        public BackwardRuleDefinition() { }

        public BackwardRuleDefinition(RuleDefinition ruleDef, DateTime startTime, DateTime endTime)
        {
            _RuleDef = ruleDef;
            // ruleDef must not be null; ItemSubType and RunRuleBackward are not copied and keep
            // their defaults here.
            _User = ruleDef.User;
            _Category = ruleDef.Category;
            _AnalysisType = ruleDef.AnalysisType;
            _ApplyRuleTo = ruleDef.ApplyRuleTo;
            _Subject = ruleDef.Subject;
            _StartTime = startTime;
            _EndTime = endTime;
        }
    }
}
