/*
 * Holds the settings of a rule: a recipient, a category, an analysis type, an apply-to target, a
 * subject, an optional item subtype and domain, and a flag that defaults to running the rule
 * backward. User, AnalysisType and ApplyRuleTo have no public setters, so they come from a
 * constructor or from a subclass writing the protected fields.
 */
using System;

namespace TorleRen.Common
{
    public class RuleDefinition
    {
        protected InternalRecipient _User;
        protected InternalCategory _Category;
        protected Utils.Enums.AnalysisType _AnalysisType;
        protected Utils.Enums.RuleApplyTo _ApplyRuleTo;
        /// <summary>
        /// Null unless set by the second constructor or the ItemSubType setter.
        /// </summary>
        protected Type _ItemSubType;
        protected string _Subject = string.Empty;
        protected bool _RunRuleBackward = true;//Used when creating rule / updating rule
        protected string _Domain = string.Empty;

        public RuleDefinition()
        {
        }

        /// <summary>
        /// The three constructors differ only in the extra field they set (none, ItemSubType or
        /// _Domain); the rest keep their defaults, RunRuleBackward true and _Domain empty.
        /// </summary>
        public RuleDefinition(Utils.Enums.AnalysisType analysisType, InternalRecipient user, InternalCategory cat, Utils.Enums.RuleApplyTo applyRuleTo, string subject)
        {
            _User = user;
            _Category = cat;
            _AnalysisType = analysisType;
            _ApplyRuleTo = applyRuleTo;
            _Subject = subject;
        }

        public RuleDefinition(Utils.Enums.AnalysisType analysisType, InternalRecipient user, InternalCategory cat, Utils.Enums.RuleApplyTo applyRuleTo,string subject, Type itemSubType)
        {
            _User = user;
            _Category = cat;
            _AnalysisType = analysisType;
            _ApplyRuleTo = applyRuleTo;
            _Subject = subject;
            _ItemSubType = itemSubType;
        }

        public RuleDefinition(Utils.Enums.AnalysisType analysisType, InternalRecipient user, InternalCategory cat, Utils.Enums.RuleApplyTo applyRuleTo, string subject,string domain)
        {
            _User = user;
            _Category = cat;
            _AnalysisType = analysisType;
            _ApplyRuleTo = applyRuleTo;
            _Subject = subject;
            _Domain = domain;
        }

        public Type ItemSubType
        {
            get { return _ItemSubType; }
            set { _ItemSubType = value; }
        }

        public bool RunRuleBackward { get { return _RunRuleBackward; } set { _RunRuleBackward = value; } }

        public string Subject { get { return _Subject; } set { _Subject = value; } }

        /// <summary>
        /// A set user overrides _Domain, which is only reached when User is null.
        /// </summary>
        public string Domain { get { return User != null ? _User.Domain : _Domain; } }
        public InternalRecipient User { get { return _User; } }

        public InternalCategory Category { get { return _Category; } set { _Category = value; } }

        public Utils.Enums.AnalysisType AnalysisType { get { return _AnalysisType; } }

        public Utils.Enums.RuleApplyTo ApplyRuleTo { get { return _ApplyRuleTo; } }

        public override string ToString()
        {
            // A null user prints 'None' and a null subject prints empty.
            return string.Format("Rule Definition: user = {0}, Category = {1}, AnalysisType = {2}, ApplyRuleTo = {3}, Subject = {4}, Run Backward: {5}",
                _User == null ? "None" : _User.ToString(),
                _Category.ToString(),
                _AnalysisType.ToString(),
                _ApplyRuleTo.ToString(),
                string.IsNullOrEmpty(_Subject) ? string.Empty : _Subject,
                _RunRuleBackward.ToString()
                );
        }
    }
}
